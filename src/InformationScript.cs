/*
 * Shows a modal yes/no window over the game and routes the answer to the screen script that asked
 * for it. A Log method stores a dialog type, plus the calling screen for type 3, and raises
 * showDaialog. OnGUI then draws the window on every call until Answer clears the flag, plays the
 * confirm sound and calls into the title, message window, save or load script. Update forwards
 * Escape to every open gallery, save or load screen, but only while no dialog is up.
 */
using UnityEngine;

/// <summary>
/// Persistent confirmation dialog, made once in the First scene (with Dontdestroy). Each Log call
/// opens it with its question; Yes and No run that question's answer. showDaialog is true while
/// it is open.
/// </summary>
public class InformationScript : MonoBehaviour
{
	public static InformationScript instanse;
	public bool showDaialog;

	private int dialogtype;//1 ゲーム終了 2 タイトルへ戻る 3 セーブ・ロード画面からタイトルへ 4 ロードする
	/// <summary>
	/// Answer treats only "load" as the load screen; any other value, including the empty start
	/// value, goes to SaveScript.
	/// </summary>
	private string screen = string.Empty;//load か save
	private string message = string.Empty;
	private Texture2D bgwindow;
	private GUIStyle[] style = new GUIStyle[3];

	void Start ()
	{
		instanse = this;
		// A single 80%-opaque black pixel, which DrawTexture stretches to fill the whole 480x180
		// window.
		bgwindow = new Texture2D (1, 1);
		bgwindow.SetPixel (0, 0, new Color (0, 0, 0, 0.8f));
		bgwindow.Apply ();
		// Style 0 is the question and styles 1 and 2 are the Yes and No buttons; separate objects
		// let each button change colour on its own.
		for (int i = 0; i < 3; i++) {
			style[i] = new GUIStyle ();
			style[i].fontSize = 22;
			style[i].richText = true;
			style[i].wordWrap = true;
			style[i].alignment = TextAnchor.MiddleCenter;
			style[i].normal.textColor = Color.white;
		}
	}

	// タイトル：ゲームを終了するか
	public void LogEndGame ()
	{
		OpenDialog (1, "ゲームを終了しますか？");
	}

	// ゲーム中：タイトルへ戻るか
	public void LogEndGameMain ()
	{
		OpenDialog (2, "タイトルに戻りますか？");
	}

	// セーブ・ロード画面：タイトルへ戻るか
	public void LogBaclTitle (string from)
	{
		screen = from;
		OpenDialog (3, "タイトルに戻りますか？");
	}

	// ロード画面：このデータをロードするか
	public void LogDoLoad ()
	{
		OpenDialog (4, "このデータをロードしますか？");
	}

	// While no dialog is open, Escape leaves the screen that is shown.
	void Update ()
	{
		if (!showDaialog && Input.GetKeyDown (KeyCode.Escape)) {
			if (LoadScript.instanse != null) {
				LoadScript.instanse.PushEsc ();
			}
			if (SaveScript.instanse != null) {
				SaveScript.instanse.PushEsc ();
			}
			if (CGModeScript.instanse != null) {
				CGModeScript.instanse.PushEsc ();
			}
			if (SceneModeScript.instanse != null) {
				SceneModeScript.instanse.PushEsc ();
			}
			if (SoundModeScript.instanse != null) {
				SoundModeScript.instanse.PushEsc ();
			}
		}
	}

	void OpenDialog (int type, string text)
	{
		dialogtype = type;
		message = text;
		showDaialog = true;
	}

	void OnGUI ()
	{
		if (!showDaialog) {
			return;
		}
		GUI.depth = -10;//ゲーム画面の上、フェードの下
		// Centres the window. At 1280x720 it sits at (400,270), with Yes at (460,390) and No at
		// (660,390).
		float x = (Screen.width - 480) / 2f;
		float y = (Screen.height - 180) / 2f;
		GUI.DrawTexture (new Rect (x, y, 480, 180), bgwindow);
		GUI.Label (new Rect (x, y + 30, 480, 60), message, style[0]);
		if (GUI.Button (new Rect (x + 60, y + 120, 160, 30), new GUIContent ("はい", "1"), style[1])) {
			// Answers only when the left button is released over the button, so a press alone does
			// nothing.
			if (Input.GetMouseButtonUp (0)) {
				Answer (true);
			}
		}
		if (GUI.Button (new Rect (x + 260, y + 120, 160, 30), new GUIContent ("いいえ", "2"), style[2])) {
			if (Input.GetMouseButtonUp (0)) {
				Answer (false);
			}
		}
		// The hover colour is set after both buttons are drawn, so it shows from the next OnGUI
		// call on. The tooltips "1" and "2" tell which button is under the mouse.
		style[1].normal.textColor = GUI.tooltip == "1" ? Color.cyan : Color.white;
		style[2].normal.textColor = GUI.tooltip == "2" ? Color.cyan : Color.white;
	}

	void Answer (bool yes)
	{
		// Cleared before the dispatch so that the window is gone on the next OnGUI, whatever the
		// answer was.
		showDaialog = false;
		CreateSeScript.instanse.LoadSE ("sys_yes");
		if (dialogtype == 1) {
			if (yes) {
				Application.Quit ();
			} else {
				// A No answer hands control back to the asking screen through its InfoReset or
				// DiaReset.
				TitleScript.instanse.InfoReset ();
			}
		} else if (dialogtype == 2) {
			if (yes) {
				FadeInOutScript.StartAlphaFade (Color.black, false, 1.0f, 0.0f, () => Application.LoadLevel ("GameTitle"));
			} else {
				CreateMessageWindowGUIScript.instanse.DiaReset ();
			}
		} else if (dialogtype == 3) {
			// The screen leaves for the title by its own way (acmv 5).
			if (screen == "load") {
				if (yes) {
					LoadScript.acmv = 5;
				} else {
					LoadScript.instanse.InfoReset ();
				}
			} else {
				if (yes) {
					SaveScript.acmv = 5;
				} else {
					SaveScript.instanse.InfoReset ();
				}
			}
		} else if (dialogtype == 4) {
			if (yes) {
				LoadScript.instanse.InfoDoLoad ();
			} else {
				LoadScript.instanse.InfoReset ();
			}
		}
	}
}
