/*
 * Draws a full-screen backlog of past message lines over the game and lets the player replay
 * voiced lines from it. Update toggles the backlog with H, Shift+Up, a forward wheel scroll (open
 * only) or a right-click release (close only), scrolls it with the arrow keys, and watches for
 * fullscreen changes. OnGUI reads the log from LoadScenarioScript every frame and lays it out as a
 * scroll view of rows margin pixels tall, with speaker buttons on voiced rows. HoverChack then
 * uses the tooltip those buttons set to pick the hover image and play a hover sound. The layout is
 * authored for 1280x720, and winaspx/winaspy offset it to stay centered when fullscreen adds bars.
 */
using System;
using System.Text;
using System.IO;

using UnityEngine;

public class CreateScrollViewGUIScript : MonoBehaviour {
	/// <summary>
	/// Static, so it is read and written as CreateScrollViewGUIScript.show_flag; Start resets it to
	/// false.
	/// </summary>
	public static bool show_flag = false;
	public GUISkin skin;
	/// <summary>
	/// Scroll offset of the log view in pixels from the top of the content; the content is margin
	/// times the log length tall.
	/// </summary>
	public Vector2 scrollViewVector = new Vector2(0.0f, 500.0f);
	public GUIContent[] contents;
	/// <summary>
	/// Set when the log is toggled, so the Up arrow held for Shift+Up does not also scroll until it
	/// is released.
	/// </summary>
	private bool firstupkey = false;
	GUIStyle logstyle = new GUIStyle();
	GUIStyle buttonstyle = new GUIStyle();

	/// <summary>
	/// Per-row hover state indexed by log row, for rows 0 to 109: nowflg selects the speaker image,
	/// didflg keeps the last state so the hover sound plays only on a change.
	/// </summary>
	private int[] nowflg = new int[110];
	private int[] didflg = new int[110];

	/// <summary>
	/// Set by a toggle in Update so OnGUI jumps to the bottom, and cleared again by the next
	/// Update.
	/// </summary>
	private bool changechack = false;
	private bool oldFscreen;
	/// <summary>
	/// Pixel offsets of the 1280x720 layout inside a fullscreen display of another aspect; both are
	/// 0 when windowed.
	/// </summary>
	private float winaspx = 0;
	private float winaspy = 0;

	private string[] system;
	private string backlog_bg;
	private string backlog_min;
	private string Sys_speaker;
	private string Sys_speaker_on;

	/// <summary>
	/// Row height in pixels; with 10 log entries the scroll content is 1300 px tall.
	/// </summary>
	private int margin = 130;
	/// <summary>
	/// Number of texture slots; Start fills slots 0 to 6.
	/// </summary>
	private int size = 10;
	private float scroll = 0.0f;
	private float timecount = 0f;

	private Texture2D[] t2d;
	private GUIStyleState[] styleState;

	/// <summary>
	/// Reads the whole file into memory for Texture2D.LoadImage; the FileStream constructor throws
	/// if the file is absent.
	/// </summary>
	byte[] LoadBytes(string path) {
		FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
		var reader = new BinaryReader(stream);
		var result = reader.ReadBytes((int)reader.BaseStream.Length);
		reader.Close();
		return result;
	}
		
	// 端末の標準解像度を数値にして確認するにはここ
	// ただしフルスクリーンにしたときなどだけね
	void Awake () {
		oldFscreen = Screen.fullScreen;
		if (Screen.fullScreen) {
			// height*16 > width*9 means the screen is taller than 16:9, so bars go top and bottom.
			// Example: 1280x1024 gives h = 1280*1024/1280 = 1024, so winaspy = (1024-720)/2 =
			// 152.
			if (Screen.currentResolution.height*16 > Screen.currentResolution.width*9) {
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy = (h - 720)/2;
			}else{
				// The screen is wider than 16:9 or exactly 16:9. Example: 2560x1080 gives w =
				// 720*2560/1080 ≈ 1706.7, so winaspx ≈ 213.3. At exactly 16:9 the offset is 0.
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx = (w - 1280)/2;
			}
		}
	}

	// Use this for initialization
	void Start () {
		// Must run first, because the image names used below come from the gamewindow file.
		systemRead ();

	    show_flag = false;
		t2d = new Texture2D[size];
		styleState = new GUIStyleState[size];
		for (int i = 0; i < size; i ++) {
			// Zero-sized placeholders; LoadImage replaces the contents and resizes each texture to
			// its PNG.
			t2d[i] = new Texture2D(0,0);
			styleState[i] = new GUIStyleState ();
		}
		// Slots: 0 backlog background, 1 row frame, 2 and 3 up and down arrows, 4 and 5 speaker
		// normal and hover, 6 scrollbar track.
		t2d[0].LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/sysimage/"+ backlog_bg + ".png"));
		t2d[1].LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/sysimage/"+ backlog_min +".png"));

		t2d[2].LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/sysimage/sb_up.png"));
		t2d[3].LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/sysimage/sb_down.png"));

		t2d[4].LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/sysimage/"+ Sys_speaker +".png"));
		t2d[5].LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/sysimage/"+ Sys_speaker_on +".png"));

		t2d[6].LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/sysimage/sb_bar.png"));

		logstyle = new GUIStyle(); 
		logstyle.fontSize = 20 ;
		// Rich text lets markup inside log strings render as styled text.
		logstyle.richText = true;
		logstyle.wordWrap = true;
		logstyle.alignment = TextAnchor.UpperLeft;
		logstyle.normal.textColor = Color.white;
	}

	void Update () {
		scroll = Input.GetAxis("Mouse ScrollWheel");
		// Negated so a forward wheel scroll, which gives a positive axis value, becomes negative
		// and opens the log in the test below.
		scroll *= -1;

		// All backlog input is ignored while the message window's DialogSwitch is set; the
		// fullscreen check still runs.
		if (!CreateMessageWindowGUIScript.instanse.DialogSwitch) {
			if (changechack) {
				if (show_flag) {
					changechack = false;
				}
				changechack = false;
			}

			// && binds tighter than ||, so H and Shift+Up toggle either way, a right-button
			// release only closes and a forward wheel only opens.
			if (Input.GetKeyDown (KeyCode.H) || Input.GetMouseButtonUp (1) && show_flag || scroll < 0 && !show_flag || (Input.GetKey (KeyCode.RightShift)||Input.GetKey (KeyCode.LeftShift)) && Input.GetKeyDown (KeyCode.UpArrow)) {
				// メッセージウインドウは消せない
				if (!CreateMessageWindowGUIScript.instanse.TutoWait) {
					CreateSeScript.instanse.LoadSE ("sys_no");
					// Given the old show_flag, so opening the log (false) hides the message window
					// and closing it (true) shows it again.
					CreateMessageWindowGUIScript.instanse.show_msg_window = show_flag;
					CreateMessageWindowGUIScript.instanse.ChengeActive (show_flag);
					show_flag = !show_flag;
					changechack = true;
					firstupkey = true;
				}
			}
			if (firstupkey) {
				if (!Input.GetKey(KeyCode.UpArrow)) {
					firstupkey = false;
				} 
			}else{		
				// Four rows take 520 px and fit the 640 px view; from five rows (650 px) on the
				// log can scroll.
				if (LoadScenarioScript.ShowLogLength () > 4) {
					// GetKeyDown is tested before GetKey so the press frame moves only once; each
					// later frame the key is held moves another 20 px.
					if (Input.GetKeyDown (KeyCode.UpArrow)) {
						if (scrollViewVector.y > 0) {
							scrollViewVector.y -= 20;
						}
					} else if (Input.GetKeyDown (KeyCode.DownArrow)) {
						// y grows only while below margin times the row count, e.g. 1300 for 10
						// rows.
						if (scrollViewVector.y < margin * LoadScenarioScript.ShowLogLength ()) {
							scrollViewVector.y += 20;
						}
					} else if (Input.GetKey (KeyCode.UpArrow)) {
							if (scrollViewVector.y > 0) {
								scrollViewVector.y -= 20;
							}
					} else if (Input.GetKey (KeyCode.DownArrow)) {
							if (scrollViewVector.y < margin*LoadScenarioScript.ShowLogLength ()) {
								scrollViewVector.y += 20;
							}
					}
				}
			}
		}


		ChackFullScreen ();
	}

	// フルスクリーン切り替え検出
	void ChackFullScreen () {
		// Acts only on a change in Screen.fullScreen, so the resolution is set once per switch.
		if (oldFscreen != Screen.fullScreen) {
			oldFscreen = Screen.fullScreen;
			if (Screen.fullScreen) {
				if (Screen.currentResolution.height*16 > Screen.currentResolution.width*9) {
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					// Resets to windowed 1280x720 and then goes fullscreen at 1280 wide with the
					// display's aspect; a 1920x1200 display gives h = 800 and winaspy = 40.
					Screen.SetResolution (1280, 720, false);
					Screen.SetResolution (1280, (int)h, true);
					winaspy = (h - 720)/2;
				}else{
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution (1280, 720, false);
					// Wider displays keep 720 px height instead; a 1920x1080 display gives w =
					// 1280 and winaspx = 0.
					Screen.SetResolution ((int)w, 720, true);
					winaspx = (w - 1280)/2;
				}
			}else{
				// Leaving fullscreen returns to windowed 1280x720 with no centering offset.
				Screen.SetResolution(1280,720,false);
				winaspx = 0;
				winaspy = 0;
			}
		}
	}
		
	void OnGUI() {
		// A depth of 1 draws behind GUI at depth 0.
		GUI.depth = 1;
		if (show_flag) {
			GUI.DrawTexture (new Rect (winaspx,winaspy,t2d [0].width,t2d [0].height), t2d [0]);

			if (LoadScenarioScript.ShowLogLength () > 4) {
				// The scrollbar track sits at the right edge, 638 px tall inside the view's 60 to
				// 700 px band.
				GUI.DrawTexture (new Rect (1280 - t2d [6].width+winaspx, 61+winaspy, t2d [6].width, 638), t2d [6]);
			}

			// The view is 1280x640 beneath a 60 px top strip; the returned vector keeps the user's
			// scroll position.
			scrollViewVector = GUI.BeginScrollView (new Rect (winaspx,winaspy+60, 1280, 640), scrollViewVector, new Rect(0, 0, 1180, margin * LoadScenarioScript.ShowLogLength ()));
			if (changechack) {
				// On the frame of a toggle the view jumps to the bottom of the content; the scroll
				// view keeps the offset in range.
				scrollViewVector.y = margin * LoadScenarioScript.ShowLogLength ();
			}
			for (int i = 0; i < LoadScenarioScript.ShowLogLength (); i++) {
				// Each row frame is centered horizontally at y = i*margin, and its label is inset
				// 20 px from the left and 15 px from the top.
				GUI.DrawTexture (new Rect ((1280 - t2d [1].width) / 2, i * margin, t2d [1].width, t2d [1].height), t2d [1]);
				GUI.Label (new Rect ((1280 - t2d [1].width) / 2 + 20, i * margin + 15, t2d [1].width - 40, t2d [1].height - 40), LoadScenarioScript.ShowLog (i), logstyle);
			
				// Only rows where ShowLogi returns 1 get a speaker button, placed 20 px left of
				// the frame and centered on it vertically.
				if (LoadScenarioScript.ShowLogi (i) == 1) {
					if (nowflg [i] == 0) {
						// The tooltip is the row index as a string, which HoverChack matches to
						// find the hovered row.
						if (GUI.Button (new Rect ((1280 - t2d [1].width) / 2 - t2d [4].width - 20, i * margin + (t2d [1].height - t2d [4].height) / 2, t2d [4].width, t2d [4].height), new GUIContent (t2d [4], ""+ i), buttonstyle)) {
							// The extra check for a left-button release plays the row's ShowLogv
							// voice through the voice player.
							if (Input.GetMouseButtonUp (0)) {
								CreateVoiceScript.instanse.LoadSound (LoadScenarioScript.ShowLogv (i));
							}
						}
					} else {
						if (GUI.Button (new Rect ((1280 - t2d [1].width) / 2 - t2d [5].width - 20, i * margin + (t2d [1].height - t2d [5].height) / 2, t2d [5].width, t2d [5].height), new GUIContent (t2d [5], ""+i), buttonstyle)) {
							if (Input.GetMouseButtonUp (0)) {
								CreateVoiceScript.instanse.LoadSound (LoadScenarioScript.ShowLogv (i));
							}
						}
					}
				}
			}

			GUI.EndScrollView ();

			if (LoadScenarioScript.ShowLogLength () > 4) {
				// The up arrow shows whenever the view is not at the top.
				if (scrollViewVector.y != 0) {
					GUI.DrawTexture (new Rect (1280 - t2d [2].width + winaspx, 60 + winaspy, t2d [2].width, t2d [2].height), t2d [2]);
				}

				// The down arrow is hidden once the view is scrolled to the bottom of the content.
				if (margin * LoadScenarioScript.ShowLogLength () - 640 > scrollViewVector.y) {
					// With 10 rows the content is 1300 px, so the arrow shows while y is below
					// 660.
					GUI.DrawTexture (new Rect (1280 - t2d [3].width + winaspx, 700 - t2d [3].height + winaspy, t2d [3].width, t2d [3].height), t2d [3]);
				}
			}

			// Called after EndScrollView so GUI.tooltip reflects the speaker buttons drawn in this
			// pass.
			HoverChack ();
		}
	}

	/// <summary>
	/// While a button is hovered, that row's nowflg becomes 1 and all others 0, and each index that
	/// differs from didflg plays "sys_over" and is copied over; timecount is held at 0.3. With no
	/// tooltip the timer counts down, and once it passes zero all hover flags clear without a sound
	/// and the timer restarts at 1.0.
	/// </summary>
	void HoverChack () {
		string tool_index = GUI.tooltip;
		if (tool_index != "") {
			timecount = 0.3f;
			for (int i = 0; i < 110; i++) {
				// Only tooltips "0" to "109" can match, so rows beyond 109 never show a hover
				// state.
				if(tool_index == ""+i){
					nowflg [i] = 1;
				} else {
					nowflg [i] = 0;
				}
				if (nowflg[i] != didflg[i]) {
					didflg[i] = nowflg[i];
					CreateSeScript.instanse.LoadSE ("sys_over");
				}
			}
		} else {
			timecount -= Time.deltaTime;
			if (timecount < 0) {
				timecount = 1.0f;
				for (int i = 0; i < 110; i++) {
					if (didflg [i] == 1) {
						nowflg [i] = 0;
						didflg [i] = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads "key = value" lines from the gamewindow file. The speaker line needs two values,
	/// normal and hover, or subtexts[2] throws. If the file is missing, system stays null and the
	/// loop throws.
	/// </summary>
	void systemRead () {
		// The gamewindow file has no extension and sits in GameMaterial/system next to the data
		// folder.
		FileInfo fi = new FileInfo (Application.dataPath + "/../GameMaterial/system/" + "gamewindow");
		try
		{
			using (StreamReader sr = new StreamReader (fi.OpenRead (), Encoding.UTF8))
			{
				// ファイルを最後まで読み込む
				system = sr.ReadToEnd ().Split (new char[]{ '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
			}
		}
		catch (FileNotFoundException)
		{
			Debug.Log ("ファイルが見つかりません。");
		}

		string[] subtexts;
		for (int i = 0; i < system.Length; i++) {
			// Spaces and '=' are both separators, so "bl_bg = name" and "bl_bg=name" both give
			// bl_bg and name; keys not listed below are ignored.
			subtexts = system [i].Split (new char[]{ ' ', '=' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (subtexts [0] == "bl_bg") {
				backlog_bg = subtexts [1];
			} else if (subtexts [0] == "bl_mi") {
				backlog_min = subtexts [1];
			} else if (subtexts [0] == "speaker") {
				Sys_speaker = subtexts [1];
				Sys_speaker_on = subtexts [2];
			}
		}
	}
}
