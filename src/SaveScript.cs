using UnityEngine;
using System.Text;
using System.IO;

/// <summary>
/// The save screen (scene SaveScene), in the manner of LoadScript: five pages of four slots. A
/// click on a slot copies the paused play in savedata99d into that slot (SavePageSave) with the
/// screenshot taken on leaving play as its thumbnail (savedataNNt.png, which LoadScript draws).
/// Load goes to the load screen, Back returns to play (or to the map), Title asks first.
/// </summary>
public class SaveScript : MonoBehaviour
{
	public static SaveScript instanse = null;
	public static int typenum;                 //1 開始待ち 3 操作可 4 移動
	public static int acmv;                    //2 ロードへ 3 戻る 5 タイトルへ 10 移動中 11 確認中

	private Texture2D bgblack;
	private bool blsw;
	private Texture2D[] t2d = new Texture2D[8];
	private Texture2D[] t2d_on = new Texture2D[8];
	private Texture2D[] pagebtn = new Texture2D[5];
	private Texture2D[] pagebtn_on = new Texture2D[5];
	private Texture2D[] thumb = new Texture2D[4];
	private Texture2D[] buttonnum = new Texture2D[10];
	private GUIStyle fstyle = new GUIStyle();
	private GUIStyle gstyle = new GUIStyle();

	private float countnum;
	private float acrosstimer;
	private int pagenum = 1;
	private int[] savedata = new int[41];     //1～40 セーブデータがあるか
	private string[] savetext = new string[4];
	private string levelname = string.Empty;
	private string GameFrom;                   //どこから来たか
	private string hover = string.Empty;
	private string[] loadsystem;
	private string sl_hide;                    //空き枠の画像
	private float winaspx;
	private float winaspy;
	private bool oldFscreen;

	// As Sprite2DBGImageScript does: the resolution and the letterbox follow Screen.fullScreen
	// whenever it changes (and on the first frame, when the screen is already full). The config
	// screen keeps its own three fields and calls this too.
	internal static void ChackFullScreen (ref bool oldFscreen, ref float winaspx, ref float winaspy)
	{
		if (oldFscreen != Screen.fullScreen) {
			oldFscreen = Screen.fullScreen;
			if (Screen.fullScreen) {
				if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution (1280, 720, false);
					Screen.SetResolution (1280, (int)h, true);
					winaspy = (h - 720) / 2;
				} else {
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution (1280, 720, false);
					Screen.SetResolution ((int)w, 720, true);
					winaspx = (w - 1280) / 2;
				}
			} else {
				Screen.SetResolution (1280, 720, false);
				winaspx = 0;
				winaspy = 0;
			}
		}
	}

	void Start ()
	{
		FadeInOutScript.StartAlphaFade (Color.black, true, 0.5f, 0.1f);
		pagenum = PlayerPrefs.GetInt ("SLPageN");
		GameFrom = PlayerPrefs.GetString ("from");
		// The map keeps CMap1, so that the load screen and the saved slot still lead back to it.
		if (GameFrom != "CMap1") {
			PlayerPrefs.SetString ("from", "SaveScene");
		}
		instanse = this;
		typenum = 1;
		acmv = 0;
		countnum = 0;

		LoadsystemRead ();
		bgblack = FileLoad.LoadTexture2D ("bgimage", "black");
		ReadSaveData ();
		ResetPage ();
		fstyle.fontSize = 16;
		fstyle.richText = true;
		fstyle.wordWrap = true;
		fstyle.alignment = TextAnchor.UpperLeft;
		fstyle.normal.textColor = Color.white;
	}

	void Update ()
	{
		ChackFullScreen (ref oldFscreen, ref winaspx, ref winaspy);
		if (typenum == 1) {
			countnum += Time.deltaTime;
			if (countnum >= 0.4f) {
				typenum = 3;
			}
		}
		if (typenum == 4) {
			if (acmv == 2 || acmv == 3 || acmv == 5) {
				if (acmv == 2) {
					levelname = "LoadScene";
				} else if (acmv == 3) {
					levelname = GameFrom == "CMap1" ? "ClickableMap" : "GameMain";
				} else {
					levelname = "GameTitle";
				}
				acmv = 10;
				acrosstimer = 0;
				FadeInOutScript.StartAlphaFade (Color.black, false, 1.0f, 0);
			} else if (acmv == 10) {
				acrosstimer -= Time.deltaTime;
				if (acrosstimer < 0) {
					Application.LoadLevel (levelname);
					acrosstimer = 1;
				}
			}
		}
	}

	// The slot number on the page: page 2, slot 1 is save 5.
	private int SlotNumber (int slot)
	{
		return pagenum * 4 + slot - 4;
	}

	private string SlotName (int num)
	{
		return num < 10 ? "savedata0" + num : "savedata" + num;
	}

	// A slot is filled when a file named savedataNNd is in SaveData.
	private void ReadSaveData ()
	{
		for (int j = 1; j < 41; j++) {
			savedata[j] = File.Exists (Application.dataPath + "/../GameMaterial/SaveData/" + SlotName (j) + "d") ? 1 : 0;
		}
	}

	// The thumbnails and texts of the page's four slots.
	private void ResetPage ()
	{
		for (int k = 0; k < 4; k++) {
			int num = SlotNumber (k + 1);
			if (savedata[num] == 1) {
				thumb[k] = FileLoad.LoadTexture2D ("SaveData", SlotName (num) + "t");
				savetext[k] = LoadSaveData (SlotName (num) + "d");
			} else {
				thumb[k] = FileLoad.LoadTexture2D ("recallimage", sl_hide);
				savetext[k] = string.Empty;
			}
		}
	}

	// Saves the paused play into a slot of this page.
	private void SaveSlot (int slot)
	{
		int num = SlotNumber (slot);
		QSaveQLoadScript.instanse.SavePageSave (num, GameFrom);
		File.Copy (Application.dataPath + "/../GameMaterial/SaveData/thumbnail99.png", Application.dataPath + "/../GameMaterial/SaveData/" + SlotName (num) + "t.png", true);
		savedata[num] = 1;
		ResetPage ();
		CreateSeScript.instanse.LoadSE ("sys_yes");
	}

	// A button with its hover picture; true when it is clicked.
	private bool Button (float x, float y, int index, string tip)
	{
		Texture2D tex = hover == tip ? t2d_on[index] : t2d[index];
		return GUI.Button (new Rect (x + winaspx, y + winaspy, tex.width, tex.height), new GUIContent (tex, tip), gstyle) && Input.GetMouseButtonUp (0) && typenum == 3;
	}

	void OnGUI ()
	{
		GUI.depth = 1;
		GUI.DrawTexture (new Rect (winaspx, winaspy, t2d[0].width, t2d[0].height), t2d[0]);
		for (int i = 0; i < 5; i++) {
			Texture2D tex = pagenum == i + 1 || hover == "p" + i ? pagebtn_on[i] : pagebtn[i];
			if (GUI.Button (new Rect (432 + 80 * i + winaspx, winaspy, tex.width, tex.height), new GUIContent (tex, "p" + i), gstyle) && Input.GetMouseButtonUp (0) && typenum == 3) {
				pagenum = i + 1;
				PlayerPrefs.SetInt ("SLPageN", pagenum);
				ResetPage ();
				CreateSeScript.instanse.LoadSE ("sys_yes");
			}
		}
		if (Button (687, 662, 1, "load")) {
			typenum = 4;
			acmv = 2;
			CreateSeScript.instanse.LoadSE ("sys_yes");
		}
		if (Button (869, 662, 2, "title")) {
			typenum = 4;
			acmv = 11;
			CreateSeScript.instanse.LoadSE ("sys_yes");
			InformationScript.instanse.LogBaclTitle ("save");
		}
		if (Button (1051, 662, 3, "back")) {
			typenum = 4;
			acmv = 3;
			CreateSeScript.instanse.LoadSE ("sys_yes");
		}
		for (int k = 0; k < 4; k++) {
			float y = 123 + 120 * k;
			if (Button (284, y, 4, "s" + k)) {
				SaveSlot (k + 1);
			}
			GUI.DrawTexture (new Rect (284 + 44 + winaspx, y + 7 + winaspy, t2d[5].width, t2d[5].height), thumb[k]);
			string num = string.Empty + SlotNumber (k + 1);
			for (int d = 0; d < num.Length; d++) {
				Texture2D digit = buttonnum[num[d] - '0'];
				GUI.DrawTexture (new Rect ((num.Length == 1 ? 287 : 276 + 17 * d) + winaspx, y + 30 + winaspy, digit.width, digit.height), digit);
			}
			if (savedata[SlotNumber (k + 1)] == 1) {
				GUI.Label (new Rect (284 + 220 + winaspx, y + 20 + winaspy, t2d[4].width - 230, t2d[4].height - 30), savetext[k], fstyle);
			}
		}
		if (hover != GUI.tooltip && GUI.tooltip != string.Empty) {
			CreateSeScript.instanse.LoadSE ("sys_over");
		}
		hover = GUI.tooltip;
		if (blsw) {
			GUI.DrawTexture (new Rect (winaspx, winaspy, bgblack.width, bgblack.height), bgblack);
		}
	}

	// Escape: back to where the player came from.
	public void PushEsc ()
	{
		blsw = true;
		typenum = 4;
		acmv = 3;
	}

	// The title dialog was answered No.
	public void InfoReset ()
	{
		typenum = 3;
		acmv = 0;
	}

	// system/saveload: line 0 the wall, 3 to the load screen, 4 title, 5 back (name, hover name),
	// then key=value lines: page1..page5, sam_bg (slot), hide (empty slot), num0..num9.
	private void LoadsystemRead ()
	{
		FileInfo fileInfo = new FileInfo (Application.dataPath + "/../GameMaterial/system/saveload");
		using (StreamReader reader = new StreamReader (fileInfo.OpenRead (), Encoding.UTF8)) {
			loadsystem = reader.ReadToEnd ().Split (new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		}
		string[] line;
		t2d[0] = FileLoad.LoadTexture2D ("saveloadimage", loadsystem[0].Split (' ', '=')[0]);
		for (int i = 3; i < 6; i++) {
			line = loadsystem[i].Split (new char[] { ' ', '=' }, System.StringSplitOptions.RemoveEmptyEntries);
			t2d[i - 2] = FileLoad.LoadTexture2D ("saveloadimage", line[0]);
			t2d_on[i - 2] = FileLoad.LoadTexture2D ("saveloadimage", line[1]);
		}
		for (int i = 6; i < loadsystem.Length; i++) {
			line = loadsystem[i].Split (new char[] { ' ', '=' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (line[0].StartsWith ("page") && int.Parse (line[0].Substring (4)) <= 5) {
				int p = int.Parse (line[0].Substring (4)) - 1;
				pagebtn[p] = FileLoad.LoadTexture2D ("saveloadimage", line[1]);
				pagebtn_on[p] = FileLoad.LoadTexture2D ("saveloadimage", line[2]);
			} else if (line[0] == "sam_bg") {
				t2d[4] = FileLoad.LoadTexture2D ("saveloadimage", line[1]);
				t2d_on[4] = FileLoad.LoadTexture2D ("saveloadimage", "waku");
			} else if (line[0] == "hide") {
				sl_hide = line[1];
				t2d[5] = FileLoad.LoadTexture2D ("recallimage", sl_hide);
			} else if (line[0].StartsWith ("num")) {
				buttonnum[int.Parse (line[0].Substring (3))] = FileLoad.LoadTexture2D ("recallimage", line[1]);
			}
		}
	}

	// The text shown with a slot: save line 12, the line that play showed.
	private static string LoadSaveData (string pas)
	{
		string[] texts = File.ReadAllLines (Application.dataPath + "/../GameMaterial/SaveData/" + pas, Encoding.UTF8);
		return texts[12].Replace ("nowtext ", string.Empty);
	}
}
