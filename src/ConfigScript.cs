using UnityEngine;
using System.IO;
using System.Text;

/// <summary>
/// The config screen (scene GameConfig): the ten settings of SaveData/SystemData, in its line
/// order, each with its value and buttons to change it. True/False settings toggle, the two
/// speeds step through 1 to 4 and the volumes by 0.1 from 0 to 1. Every change is written to
/// SystemData at once and the volumes go to the players; Back returns to where the player came
/// from (the title, play or the map).
/// </summary>
public class ConfigScript : MonoBehaviour
{
	// SystemData's lines, as QSaveQLoadScript.LoadSystem reads them: NonReadSkip, MessegeColor,
	// WordSpeed, AutoSpeed, VoiceBGMDown, VoiceOffChangePage, ScreenWindow, BGMvol, SEvol, CVMvol.
	private string[] names = { "既読のみスキップ", "名前ごとの文字色", "文字の速さ", "オートの速さ", "ボイス中もBGMそのまま", "ページ送りでボイス継続", "ウィンドウモード", "BGM音量", "効果音量", "ボイス音量" };
	private string[] context;
	private string GameFrom;
	private string levelname = string.Empty;
	private float acrosstimer = -1;
	private Texture2D bgblack;
	private GUIStyle style = new GUIStyle ();
	private float winaspx;
	private float winaspy;
	private bool oldFscreen;

	void Start ()
	{
		FadeInOutScript.StartAlphaFade (Color.black, true, 0.5f, 0.1f);
		GameFrom = PlayerPrefs.GetString ("from");
		PlayerPrefs.SetString ("from", "GameConfig");
		bgblack = FileLoad.LoadTexture2D ("bgimage", "black");
		context = File.ReadAllText (Application.dataPath + "/../GameMaterial/SaveData/SystemData", Encoding.UTF8).Split (new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		style.fontSize = 22;
		style.alignment = TextAnchor.MiddleLeft;
		style.normal.textColor = Color.white;
	}

	void Update ()
	{
		SaveScript.ChackFullScreen (ref oldFscreen, ref winaspx, ref winaspy);
		if (acrosstimer >= 0) {
			acrosstimer -= Time.deltaTime;
			if (acrosstimer < 0) {
				Application.LoadLevel (levelname);
			}
		}
	}

	// One step of setting num, up or down.
	private void Change (int num, bool up)
	{
		if (num < 2 || num == 4 || num == 5 || num == 6) {
			context[num] = context[num] == "True" ? "False" : "True";
		} else if (num < 4) {
			int speed = int.Parse (context[num]) + (up ? 1 : -1);
			context[num] = string.Empty + Mathf.Clamp (speed, 1, 4);
		} else {
			float vol = Mathf.Clamp (float.Parse (context[num]) + (up ? 0.1f : -0.1f), 0, 1);
			context[num] = (System.Math.Round (vol * 10) / 10).ToString ();
			CreateSoundScript.instanse.ChackBGMVol (float.Parse (context[7]));
			CreateSeScript.instanse.ChackSEVol (float.Parse (context[8]));
			CreateVoiceScript.instanse.ChackVoiceVol (float.Parse (context[9]));
		}
		StreamWriter sw = new StreamWriter (Application.dataPath + "/../GameMaterial/SaveData/SystemData", false, Encoding.UTF8);
		for (int i = 0; i < 10; i++) {
			sw.WriteLine (context[i]);
		}
		sw.Flush ();
		sw.Close ();
		CreateSeScript.instanse.LoadSE ("sys_yes");
	}

	void OnGUI ()
	{
		GUI.depth = 1;
		GUI.DrawTexture (new Rect (winaspx, winaspy, bgblack.width, bgblack.height), bgblack);
		for (int i = 0; i < 10; i++) {
			float y = 100 + 50 * i + winaspy;
			GUI.Label (new Rect (300 + winaspx, y, 300, 40), names[i], style);
			GUI.Label (new Rect (620 + winaspx, y, 120, 40), context[i], style);
			if (GUI.Button (new Rect (760 + winaspx, y, 40, 40), "<", style) && acrosstimer < 0) {
				Change (i, false);
			}
			if (GUI.Button (new Rect (820 + winaspx, y, 40, 40), ">", style) && acrosstimer < 0) {
				Change (i, true);
			}
		}
		if (GUI.Button (new Rect (1051 + winaspx, 662 + winaspy, 160, 40), "Back", style) && acrosstimer < 0) {
			CreateSeScript.instanse.LoadSE ("sys_yes");
			if (GameFrom == "CMap1") {
				levelname = "ClickableMap";
			} else if (GameFrom == "GameMain") {
				levelname = "GameMain";
			} else {
				levelname = "GameTitle";
			}
			FadeInOutScript.StartAlphaFade (Color.black, false, 1.0f, 0);
			acrosstimer = 0.5f;
		}
	}
}
