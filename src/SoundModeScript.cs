/*
 * Runs a sound-test menu that reads its layout and image names from GameMaterial/system/syssound
 * and its track names from GameMaterial/system/sound, loads PNG button images from disk, and draws
 * them with IMGUI each frame. Clicking a track button swaps its image to the "on" version and asks
 * CreateSoundScript to play the matching track name. Clicking a mode button sets acrossnum and
 * switches typenum to 10, after which Update fades out and loads the chosen scene about a second
 * later. Update and OnGUI share typenum as the screen phase, and SetPos adds the letterbox offsets
 * winaspx and winaspy to every button position. Start must call systemRead before it loads
 * textures or calls SetPos, because both depend on the names and the layout number read there.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;


// サウンドモード管理プログラム（サウンド[1]～サウンド[12]）
public class SoundModeScript : MonoBehaviour
{

	// Static
	public static SoundModeScript instanse = null;
	/// <summary>
	/// Screen phase read by both Update and OnGUI: 1 is the fade-in wait, 2 is a fade-in that also
	/// reloads the frame image, 3 is interactive, and 10 is leaving the scene.
	/// </summary>
	public static int typenum;
	/// <summary>
	/// Chooses the scene AcrossScene loads once typenum reaches 10. The mode buttons set 1, 2 or 4
	/// here, and PushEsc sets 4.
	/// </summary>
	public static int acrossnum; // モードチェンジ用
	private static string[] recalldata;

	// Texture2D
	private Texture2D bgblack;
	/// <summary>
	/// Index layout: 0 is the frame, 1 to 4 are the CG, Scene, Sound and Back buttons, and 6 to 17
	/// are track buttons 1 to 12. Index 5 and indices 18 to 22 are never loaded, so they stay as
	/// the empty textures made in Start.
	/// </summary>
	private Texture2D[] t2d;
	private Texture2D[] topsoundname;

	// bool
	private bool blsw = false;

	// int
	private int size = 23;
	/// <summary>
	/// Hover state per t2d index. nowflg holds what HoverChack sees on this pass and didflg holds
	/// what was last applied, so a button image is reloaded only when the two differ.
	/// </summary>
	private int[] nowflg = new int[20];
	private int[] didflg = new int[20];
	private int CursorNum = 0;
	/// <summary>
	/// Number (1 to 12) of the selected track, or 0 while none is selected. The selected button is
	/// drawn as a plain texture, and HoverChack skips it so its "on" image stays.
	/// </summary>
	private int playsound;
	/// <summary>
	/// Current step of the full-screen toggle sequence in ChackFullScWin. 0 means idle, and each
	/// later step runs on its own frame.
	/// </summary>
	private int cfwcnt;
	/// <summary>
	/// Stays 0 until the first frame of typenum 10 calls AcrossScene. After that, later frames only
	/// count down acrosstimer.
	/// </summary>
	private int acrosssw;
	/// <summary>
	/// Counts ResetSound calls. The sixth call resets the counter and runs an extra
	/// UnloadUnusedAssets.
	/// </summary>
	private int MemoryResetCount;

	// float
	private float timecount;
	/// <summary>
	/// Seconds left before LoadLevel while leaving. It starts at 1, the same length as the fade-out
	/// begun in AcrossScene.
	/// </summary>
	private float acrosstimer = 1;
	/// <summary>
	/// Start sets this to 1.0, so the first Update in phase 1 takes the else branch at once and
	/// goes straight to phase 3 (1 is not &lt; 1).
	/// </summary>
	private float countnum;
	/// <summary>
	/// Delay in seconds after a full-screen toggle is detected. Step 1 of ChackFullScWin waits
	/// until this has counted down to exactly 0.
	/// </summary>
	private float feedcnt;
	/// <summary>
	/// Letterbox offsets in pixels, added to the 1280x720 design coordinates. Both are 0 when
	/// windowed.
	/// </summary>
	private float winaspx;
	private float winaspy;

	// bool
	private bool oldFscreen;

	// string
	private string levelname = string.Empty;
	/// <summary>
	/// Lines of the sound file with blank lines removed. Entry n-1 is the name passed to LoadSound
	/// for track n, so the file needs at least as many non-blank lines as the highest track
	/// clicked.
	/// </summary>
	private string[] soundname;
	/// <summary>
	/// Lines of the syssound file with blank lines removed, so blank lines do not count toward the
	/// positional indices in systemRead.
	/// </summary>
	private string[] system;
	/// <summary>
	/// Layout number from the first syssound line. SetPos places buttons for 0, 1 and 3. Any other
	/// value leaves every position at (0,0) plus the letterbox offset.
	/// </summary>
	private int soundbuttonset;
	private string Soundpage;
	/// <summary>
	/// Each name pair below holds the normal and "_on" image names (without .png) from syssound.
	/// They are loaded from the recallimage folder.
	/// </summary>
	private string Mode_CG;
	private string Mode_CG_on;
	private string Mode_Scene;
	private string Mode_Scene_on;
	private string Mode_Sound;
	private string Mode_Sound_on;
	private string Mode_Back;
	private string Mode_Back_on;
	private string Sound_01;
	private string Sound_01_on;
	private string Sound_02;
	private string Sound_02_on;
	private string Sound_03;
	private string Sound_03_on;
	private string Sound_04;
	private string Sound_04_on;
	private string Sound_05;
	private string Sound_05_on;
	private string Sound_06;
	private string Sound_06_on;
	private string Sound_07;
	private string Sound_07_on;
	private string Sound_08;
	private string Sound_08_on;
	private string Sound_09;
	private string Sound_09_on;
	private string Sound_10;
	private string Sound_10_on;
	private string Sound_11;
	private string Sound_11_on;
	private string Sound_12;
	private string Sound_12_on;

	// GUIStyle
	private GUIStyle Buttonstyle = new GUIStyle();

	// Vector2
	private Vector2[] pos = new Vector2[25];

	void Awake()
	{
		// Records the starting mode so that ChackFullScWin can detect a later full-screen toggle
		// by comparison.
		oldFscreen = Screen.fullScreen;
		if (Screen.fullScreen == true) {
			// Letterbox offset in a 1280x720 design space. If the screen is taller than 16:9,
			// width is pinned at 1280 and the extra height is split top and bottom; e.g. 1280x1024
			// gives h = 1280*1024/1280 = 1024, so winaspy = (1024-720)/2 = 152.
			if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {		// 高さが16:9より上
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;

				winaspy = (h - 720) / 2;
			} else {																				// 幅が16:9より上
				// The screen is 16:9 or wider, so the height is pinned at 720. For example,
				// 2560x1080 gives w = 720*2560/1080 ≈ 1706.67, so winaspx ≈ 213.33. An exact 16:9
				// screen such as 1920x1080 lands here with w = 1280, giving an offset of 0.
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;

				winaspx = (w - 1280) / 2;
			}
		}
	}

	void Start()
	{
		// Starts the fade-in from black. Control input is not accepted until typenum reaches 3.
		FadeInOutScript.StartAlphaFade(Color.black, true, 1, 0.1f);
		PlayerPrefs.SetString("from", "SoundMode");

		// Set in Start rather than Awake, so other scripts can reach this instance only after it
		// has started.
		instanse = this;

		// Texture2Dの初期化
		t2d = new Texture2D[size];
		// Fills every slot with an empty texture, so slots that are never loaded (5 and 18 to 22)
		// are non-null.
		for (int i = 0; i < size; i++) {
			t2d[i] = new Texture2D(0, 0);
		}
		topsoundname = new Texture2D[13];
		for (int i = 0; i < 13; i++) {
			topsoundname[i] = new Texture2D(0, 0);
		}

		// 変数の初期化
		countnum = 1.0f;
		// Together with countnum = 1, this makes the first Update move straight to phase 3.
		typenum = 1;

		// システムファイルの読み込み
		systemRead();

		//画像の初期化
		bgblack = new Texture2D(0, 0);
		// Full black image. OnGUI draws it over everything at the letterbox offset whenever blsw
		// is true.
		bgblack = LoadTexture2D("bgimage", "black");

		// ふち、選択肢読み込み
		t2d[0] = LoadTexture2D("recallimage", Soundpage);
		t2d[1] = LoadTexture2D("recallimage", Mode_CG);
		t2d[2] = LoadTexture2D("recallimage", Mode_Scene);
		// The Sound mode button starts in its "on" image. OnGUI only draws it and never makes it
		// clickable, because this screen is the sound mode.
		t2d[3] = LoadTexture2D("recallimage", Mode_Sound_on);
		t2d[4] = LoadTexture2D("recallimage", Mode_Back);
		// All twelve track buttons start in their normal image, because no track is selected until
		// ResetSound runs.
		t2d[6] = LoadTexture2D("recallimage", Sound_01);
		t2d[7] = LoadTexture2D("recallimage", Sound_02);
		t2d[8] = LoadTexture2D("recallimage", Sound_03);
		t2d[9] = LoadTexture2D("recallimage", Sound_04);
		t2d[10] = LoadTexture2D("recallimage", Sound_05);
		t2d[11] = LoadTexture2D("recallimage", Sound_06);
		t2d[12] = LoadTexture2D("recallimage", Sound_07);
		t2d[13] = LoadTexture2D("recallimage", Sound_08);
		t2d[14] = LoadTexture2D("recallimage", Sound_09);
		t2d[15] = LoadTexture2D("recallimage", Sound_10);
		t2d[16] = LoadTexture2D("recallimage", Sound_11);
		t2d[17] = LoadTexture2D("recallimage", Sound_12);

		//各ボタンの座標初期化
		SetPos();

		// サウンドネーム読み込み
		SoundNameRead();

		// サウンドの初期化
		CreateSoundScript.instanse.StopSound();
	}

	/// <summary>
	/// Rebuilds all button positions for the current layout and letterbox offsets. Every entry is
	/// cleared first, so calling this again after the offsets change does not stack old offsets. In
	/// layouts 0 and 1 only tracks 1 to 4 get coordinates, and tracks 5 to 12 sit at the offset
	/// origin.
	/// </summary>
	void SetPos()
	{
		//各ボタンの座標初期化
		for (int i = 0; i < pos.Length; i++) {
			pos[i] = new Vector2(0, 0);
		}
		if (soundbuttonset == 0) {
			pos[0] = new Vector2(0, 0);			//ふちの座標
			pos[1] = new Vector2(693, 0);		//CGモードボタン
			pos[2] = new Vector2(838, 0);		//シーンモードボタン
			pos[3] = new Vector2(983, 0);		//サウンドモードボタン
			pos[4] = new Vector2(1128, 0);		//戻るボタン
			pos[5] = new Vector2(0, 0);

			pos[6] = new Vector2(415, 138);		//1番サウンドボタン
			pos[7] = new Vector2(415, 258);		//2番サウンドボタン
			pos[8] = new Vector2(415, 378);		//3番サウンドボタン
			pos[9] = new Vector2(415, 498);		//4番サウンドボタン
		} else if (soundbuttonset == 1) {
			pos[0] = new Vector2(0, 0);			//ふちの座標
			pos[1] = new Vector2(1118, 319);	//CGモードボタン
			pos[2] = new Vector2(1118, 399);	//シーンモードボタン
			pos[3] = new Vector2(1118, 479);	//サウンドモードボタン
			pos[4] = new Vector2(1118, 559);	//戻るボタン
			pos[5] = new Vector2(0, 0);

			pos[6] = new Vector2(415, 138);		//1番サウンドボタン
			pos[7] = new Vector2(415, 258);		//2番サウンドボタン
			pos[8] = new Vector2(415, 378);		//3番サウンドボタン
			pos[9] = new Vector2(415, 498);		//4番サウンドボタン
			pos[10] = new Vector2(0, 0);
		} else if (soundbuttonset == 3) {
			pos[0] = new Vector2(0, 0);			//ふちの座標
			pos[1] = new Vector2(505, 662);		//CGモードボタン
			pos[2] = new Vector2(687, 662);		//シーンモードボタン
			pos[3] = new Vector2(869, 662);		//サウンドモードボタン
			pos[4] = new Vector2(1051, 662);	//戻るボタン
			pos[5] = new Vector2(0, 0);

			pos[6] = new Vector2(505, 133);		//1番サウンドボタン
			pos[7] = new Vector2(505, 201);		//2番サウンドボタン
			pos[8] = new Vector2(505, 269);		//3番サウンドボタン
			pos[9] = new Vector2(505, 337);		//4番サウンドボタン

			pos[10] = new Vector2(505, 405);
			pos[11] = new Vector2(505, 473);

			pos[12] = new Vector2(887, 133);
			pos[13] = new Vector2(887, 201);
			pos[14] = new Vector2(887, 269);
			pos[15] = new Vector2(887, 337);

			pos[16] = new Vector2(887, 405);
			pos[17] = new Vector2(887, 473);

			pos[18] = new Vector2(398, 120);
		}
		// Only indices 0 to 19 receive the offset. Indices 20 to 24 keep their raw zero values.
		for (int i = 0; i < 20; i++) {
			pos[i].x += winaspx;
			pos[i].y += winaspy;
		}
	}

	//毎フレームごとに処理
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
		}

		// フェードインチェック
		if (typenum == 1) {
			// Phase 1 waits until countnum reaches 1 second and then enables input by switching to
			// phase 3.
			if (countnum < 1) {
				countnum += Time.deltaTime;
			} else {
				countnum = 0;
				typenum = 3;
			}
		}

		// Phase 2 works like phase 1, but on finishing it reloads the Soundpage frame into t2d[0],
		// replacing any background set through ChangeBG.
		if (typenum == 2) {
			if (countnum < 1) {
				countnum += Time.deltaTime;
			} else {
				countnum = 0;
				typenum = 3;
				t2d[0] = LoadTexture2D("recallimage", Soundpage);
				Debug.Log(countnum);
			}
		}

		if (typenum == 3) {
		}

		// On the first frame of phase 10, AcrossScene starts the fade and picks levelname. Later
		// frames count acrosstimer down from 1 second and then load that level. A click or key
		// press sets blsw, so the black overlay covers the screen.
		if (typenum == 10) {
			if (acrosssw == 0) {
				AcrossScene();
				acrosssw = 1;
			} else {
				if (Input.GetMouseButtonDown(0) || Input.anyKeyDown) {			//アクロスシーン黒べた
					blsw = true;
				}
				acrosstimer -= Time.deltaTime;
				if (acrosstimer < 0) {
					Application.LoadLevel(levelname);
					// Rearms the timer, so that if this object keeps running, the next LoadLevel
					// request comes only after another second.
					acrosstimer = 1;
				}
			}

			if (Input.GetMouseButtonDown(0) || Input.anyKeyDown) {
				blsw = true;
			}
		}

		// Advances the full-screen toggle sequence by at most one step each frame.
		ChackFullScWin();

		// When windowed, any resize by the user is snapped back to 1280x720 on the next frame.
		if (Screen.fullScreen == false) {
			if (Screen.width != 1280 || Screen.height != 720) {
				Screen.SetResolution(1280, 720, false);
			}
		}
	}

	// チェック
	void ChackFullScWin()
	{
		// Counts feedcnt down and clamps it at 0, so the exact equality test in step 1 eventually
		// passes.
		if (feedcnt != 0) {
			feedcnt -= Time.deltaTime;
			if (feedcnt < 0) {
				feedcnt = 0;
			}
		}

		// Step order after a detected toggle: step 1 waits for feedcnt and shows the black
		// overlay, step 2 forces windowed 1280x720, step 3 applies the mode stored in oldFscreen
		// with fresh offsets and positions, and step 4 fades back in and removes the overlay.
		if (cfwcnt == 5) {
			oldFscreen = Screen.fullScreen;
			cfwcnt = 0;
		} else if (cfwcnt == 4) {
			cfwcnt = 0;
			blsw = false;
			FadeInOutScript.StartAlphaFade(Color.black, true, 1, 0.1f);
		} else if (cfwcnt == 3) {
			if (oldFscreen == true) {
				// Recomputes the full-screen size and offset from the current desktop resolution.
				// The same 16:9 comparison is used as in Awake.
				if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {		// 高さが16:9より上
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;

					Screen.SetResolution(1280, (int)h, true);
					winaspy = (h - 720) / 2;
				} else {																				// 幅が16:9より上
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;

					Screen.SetResolution((int)w, 720, true);
					winaspx = (w - 1280) / 2;
				}
				// Must follow the offset update, because SetPos bakes winaspx and winaspy into
				// every position.
				SetPos();
			} else {
				Screen.SetResolution(1280, 720, false);
				// Windowed mode has no letterbox, so the offsets are cleared before the positions
				// are rebuilt.
				winaspx = 0;
				winaspy = 0;
				SetPos();
			}
			cfwcnt = 4;
		} else if (cfwcnt == 2) {
			Screen.SetResolution(1280, 720, false);
			cfwcnt = 3;
		} else if (cfwcnt == 1 && feedcnt == 0) {
			blsw = true;
			cfwcnt = 2;
		} else if (oldFscreen != Screen.fullScreen && cfwcnt == 0) {
			oldFscreen = Screen.fullScreen;
			cfwcnt = 1;
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.5f, 0.1f);
			feedcnt = 0.8f;
			// oldFscreen now holds the new mode, so this branch sets the opposite mode while the
			// fade runs. Step 3 later applies the new mode itself.
			if (oldFscreen == true) {
				Screen.SetResolution(1280, 720, false);
			} else {
				if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {		// 高さが16:9より上
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;

					Screen.SetResolution(1280, (int)h, true);
					winaspy = (h - 720) / 2;
				} else {																				// 幅が16:9より上
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;

					Screen.SetResolution((int)w, 720, true);
					winaspx = (w - 1280) / 2;
				}
			}
		}
	}

	void ChackFullScreen()
	{
		// Does the whole switch in one call when the mode changes. On entering full screen it
		// first sets windowed 1280x720, then the full-screen size, and in both directions it
		// finishes by rebuilding positions with the new offsets.
		if (oldFscreen != Screen.fullScreen) {
			oldFscreen = Screen.fullScreen;
			if (Screen.fullScreen == true) {
				if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {		// 高さが16:9より上
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;

					Screen.SetResolution(1280, 720, false);
					Screen.SetResolution(1280, (int)h, true);
					winaspy = (h - 720) / 2;
				} else {																				// 幅が16:9より上
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;

					Screen.SetResolution(1280, 720, false);
					Screen.SetResolution((int)w, 720, true);
					winaspx = (w - 1280) / 2;
				}
				SetPos();
			} else {
				Screen.SetResolution(1280, 720, false);
				winaspx = 0;
				winaspy = 0;
				SetPos();
			}
		}
	}

	/// <summary>
	/// Moves a keyboard cursor index between buttons. Any arrow moves it from 0 to 1. Up and down
	/// step within the mode buttons or down the first track buttons, left jumps from mode buttons
	/// 1, 2 or 4 to track 6, and right jumps from tracks 6 to 9 back to 1.
	/// </summary>
	void CursorControll()
	{
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			if (CursorNum == 0) {
				CursorNum = 1;
			} else if (CursorNum == 2) {
				CursorNum = 1;
			} else if (CursorNum == 3) {
				CursorNum = 2;
			} else if (CursorNum == 4) {
				CursorNum = 3;
			} else if (CursorNum == 5) {
				CursorNum = 4;
			} else if (CursorNum == 6) {
				CursorNum = 5;
			}
		} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
			if (CursorNum == 0) {
				CursorNum = 1;
			} else if (CursorNum == 1) {
				CursorNum = 2;
			} else if (CursorNum == 2) {
				CursorNum = 4;
			} else if (CursorNum == 6) {
				CursorNum = 7;
			} else if (CursorNum == 7) {
				CursorNum = 8;
			} else if (CursorNum == 8) {
				CursorNum = 9;
			}
		} else if (Input.GetKeyDown(KeyCode.RightArrow)) {
			if (CursorNum == 0) {
				CursorNum = 1;
			} else if (CursorNum == 6 || CursorNum == 7 || CursorNum == 8 || CursorNum == 9) {
				CursorNum = 1;
			}
		} else if (Input.GetKeyDown(KeyCode.LeftArrow)) {
			if (CursorNum == 0) {
				CursorNum = 1;
			} else if (CursorNum == 1 || CursorNum == 2 || CursorNum == 4) {
				CursorNum = 6;
			}
		} else if (Input.GetKeyDown(KeyCode.Return)) {
			if (CursorNum == 1 || CursorNum == 2 || CursorNum == 3) {
			}
		}
	}

	//どのシーンへワープするか決める
	void AcrossScene()
	{
		// acrossnum picks the target: 1 = CGMode, 2 = SceneMode, 3 = SoundMode, 4 = GameTitle. Any
		// other value leaves levelname empty.
		if (acrossnum == 1) {
			// The fade-out is 1 second long, matching acrosstimer, so the level loads after the
			// screen has gone dark.
			FadeInOutScript.StartAlphaFade(Color.black, false, 1, 0.0f);
			levelname = "CGMode";
		} else if (acrossnum == 2) {
			FadeInOutScript.StartAlphaFade(Color.black, false, 1, 0.0f);
			levelname = "SceneMode";
		} else if (acrossnum == 3) {
			FadeInOutScript.StartAlphaFade(Color.black, false, 1, 0.0f);
			levelname = "SoundMode";
		} else if (acrossnum == 4) {
			FadeInOutScript.StartAlphaFade(Color.black, false, 1, 0.0f);
			levelname = "GameTitle";
		}
	}

	// BGMを切り替えていく部分
	void ResetSound(int num)
	{
		// Frees unreferenced assets before twelve fresh textures are loaded below. Each
		// LoadTexture2D call creates a new Texture2D, leaving the previous ones unreferenced.
		Resources.UnloadUnusedAssets();
		playsound = num;
		//全部のサウンドボタン画像を通常に戻す
		t2d[6] = LoadTexture2D("recallimage", Sound_01);
		t2d[7] = LoadTexture2D("recallimage", Sound_02);
		t2d[8] = LoadTexture2D("recallimage", Sound_03);
		t2d[9] = LoadTexture2D("recallimage", Sound_04);
		t2d[10] = LoadTexture2D("recallimage", Sound_05);
		t2d[11] = LoadTexture2D("recallimage", Sound_06);
		t2d[12] = LoadTexture2D("recallimage", Sound_07);
		t2d[13] = LoadTexture2D("recallimage", Sound_08);
		t2d[14] = LoadTexture2D("recallimage", Sound_09);
		t2d[15] = LoadTexture2D("recallimage", Sound_10);
		t2d[16] = LoadTexture2D("recallimage", Sound_11);
		t2d[17] = LoadTexture2D("recallimage", Sound_12);

		if (playsound == 1) {
			t2d[6] = LoadTexture2D("recallimage", Sound_01_on);
			// Track n plays soundname[n-1]. For example, clicking track 3 loads soundname[2].
			CreateSoundScript.instanse.LoadSound(soundname[0]);
		}

		if (playsound == 2) {
			t2d[7] = LoadTexture2D("recallimage", Sound_02_on);
			CreateSoundScript.instanse.LoadSound(soundname[1]);
		}

		if (playsound == 3) {
			t2d[8] = LoadTexture2D("recallimage", Sound_03_on);
			CreateSoundScript.instanse.LoadSound(soundname[2]);
		}

		if (playsound == 4) {
			t2d[9] = LoadTexture2D("recallimage", Sound_04_on);
			CreateSoundScript.instanse.LoadSound(soundname[3]);
		}

		if (playsound == 5) {
			t2d[10] = LoadTexture2D("recallimage", Sound_05_on);
			CreateSoundScript.instanse.LoadSound(soundname[4]);
		}

		if (playsound == 6) {
			t2d[11] = LoadTexture2D("recallimage", Sound_06_on);
			CreateSoundScript.instanse.LoadSound(soundname[5]);
		}

		if (playsound == 7) {
			t2d[12] = LoadTexture2D("recallimage", Sound_07_on);
			CreateSoundScript.instanse.LoadSound(soundname[6]);
		}

		if (playsound == 8) {
			t2d[13] = LoadTexture2D("recallimage", Sound_08_on);
			CreateSoundScript.instanse.LoadSound(soundname[7]);
		}

		if (playsound == 9) {
			t2d[14] = LoadTexture2D("recallimage", Sound_09_on);
			CreateSoundScript.instanse.LoadSound(soundname[8]);
		}

		if (playsound == 10) {
			t2d[15] = LoadTexture2D("recallimage", Sound_10_on);
			CreateSoundScript.instanse.LoadSound(soundname[9]);
		}

		if (playsound == 11) {
			t2d[16] = LoadTexture2D("recallimage", Sound_11_on);
			CreateSoundScript.instanse.LoadSound(soundname[10]);
		}

		if (playsound == 12) {
			t2d[17] = LoadTexture2D("recallimage", Sound_12_on);
			CreateSoundScript.instanse.LoadSound(soundname[11]);
		}

		// The counter goes 1, 2, …, 6. On the sixth call 6 > 5, so it resets to 0 and runs the
		// extra unload.
		MemoryResetCount++;
		if (MemoryResetCount > 5) {
			MemoryResetCount = 0;
			Resources.UnloadUnusedAssets();
		}
	}

	//GUIの表示
	void OnGUI()
	{
		//ふち
		GUI.DrawTexture(new Rect(winaspx, winaspy, t2d[0].width, t2d[0].height), t2d[0]);

		// The frame image is drawn first, so all buttons appear over it, and its size comes from
		// the loaded PNG.
		if (CursorNum != 0) {
		}

		if (typenum == 3) {
			// The selected track is drawn as a plain texture, so it cannot be clicked again. Each
			// button's tooltip is its t2d index as text, which HoverChack reads back through
			// GUI.tooltip.
			if (playsound == 1) {
				GUI.DrawTexture(new Rect(pos[6].x, pos[6].y, t2d[6].width, t2d[6].height), t2d[6]);
			} else if (GUI.Button(new Rect(pos[6].x, pos[6].y, t2d[6].width, t2d[6].height), new GUIContent(t2d[6], "6"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(1);
			}
			if (playsound == 2) {
				GUI.DrawTexture(new Rect(pos[7].x, pos[7].y, t2d[7].width, t2d[7].height), t2d[7]);
			} else if (GUI.Button(new Rect(pos[7].x, pos[7].y, t2d[7].width, t2d[7].height), new GUIContent(t2d[7], "7"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(2);
			}
			if (playsound == 3) {
				GUI.DrawTexture(new Rect(pos[8].x, pos[8].y, t2d[8].width, t2d[8].height), t2d[8]);
			} else if (GUI.Button(new Rect(pos[8].x, pos[8].y, t2d[8].width, t2d[8].height), new GUIContent(t2d[8], "8"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(3);
			}
			if (playsound == 4) {
				GUI.DrawTexture(new Rect(pos[9].x, pos[9].y, t2d[9].width, t2d[9].height), t2d[9]);
			} else if (GUI.Button(new Rect(pos[9].x, pos[9].y, t2d[9].width, t2d[9].height), new GUIContent(t2d[9], "9"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(4);
			}
			if (playsound == 5) {
				GUI.DrawTexture(new Rect(pos[10].x, pos[10].y, t2d[10].width, t2d[10].height), t2d[10]);
			} else if (GUI.Button(new Rect(pos[10].x, pos[10].y, t2d[10].width, t2d[10].height), new GUIContent(t2d[10], "10"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(5);
			}
			if (playsound == 6) {
				GUI.DrawTexture(new Rect(pos[11].x, pos[11].y, t2d[11].width, t2d[11].height), t2d[11]);
			} else if (GUI.Button(new Rect(pos[11].x, pos[11].y, t2d[11].width, t2d[11].height), new GUIContent(t2d[11], "11"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(6);
			}
			if (playsound == 7) {
				GUI.DrawTexture(new Rect(pos[12].x, pos[12].y, t2d[12].width, t2d[12].height), t2d[12]);
			} else if (GUI.Button(new Rect(pos[12].x, pos[12].y, t2d[12].width, t2d[12].height), new GUIContent(t2d[12], "12"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(7);
			}
			if (playsound == 8) {
				GUI.DrawTexture(new Rect(pos[13].x, pos[13].y, t2d[13].width, t2d[13].height), t2d[13]);
			} else if (GUI.Button(new Rect(pos[13].x, pos[13].y, t2d[13].width, t2d[13].height), new GUIContent(t2d[13], "13"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(8);
			}
			if (playsound == 9) {
				GUI.DrawTexture(new Rect(pos[14].x, pos[14].y, t2d[14].width, t2d[14].height), t2d[14]);
			} else if (GUI.Button(new Rect(pos[14].x, pos[14].y, t2d[14].width, t2d[14].height), new GUIContent(t2d[14], "14"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(9);
			}
			if (playsound == 10) {
				GUI.DrawTexture(new Rect(pos[15].x, pos[15].y, t2d[15].width, t2d[15].height), t2d[15]);
			} else if (GUI.Button(new Rect(pos[15].x, pos[15].y, t2d[15].width, t2d[15].height), new GUIContent(t2d[15], "15"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(10);
			}
			if (playsound == 11) {
				GUI.DrawTexture(new Rect(pos[16].x, pos[16].y, t2d[16].width, t2d[16].height), t2d[16]);
			} else if (GUI.Button(new Rect(pos[16].x, pos[16].y, t2d[16].width, t2d[16].height), new GUIContent(t2d[16], "16"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(11);
			}
			if (playsound == 12) {
				GUI.DrawTexture(new Rect(pos[17].x, pos[17].y, t2d[17].width, t2d[17].height), t2d[17]);
			} else if (GUI.Button(new Rect(pos[17].x, pos[17].y, t2d[17].width, t2d[17].height), new GUIContent(t2d[17], "17"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				ResetSound(12);
			}

		}

		//モード切替・タイトルへ戻るボタン
		if (typenum == 3) {
			// A click needs both GUI.Button to report the press and the left mouse button to be
			// released this frame. It then records the target, enters phase 10, shows the pressed
			// image and plays the "sys_yes" effect.
			if (GUI.Button(new Rect(pos[1].x, pos[1].y, t2d[1].width, t2d[1].height), new GUIContent(t2d[1], "1"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				acrossnum = 1;
				typenum = 10;
				Debug.Log("CGmode");
				t2d[1] = LoadTexture2D("recallimage", Mode_CG_on);
				CreateSeScript.instanse.LoadSE("sys_yes");
			}

			if (GUI.Button(new Rect(pos[2].x, pos[2].y, t2d[2].width, t2d[2].height), new GUIContent(t2d[2], "2"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				acrossnum = 2;
				typenum = 10;
				Debug.Log("Load");
				t2d[2] = LoadTexture2D("recallimage", Mode_Scene_on);
				CreateSeScript.instanse.LoadSE("sys_yes");
			}

			// The Sound mode button is only drawn, because this screen is already the sound mode.
			GUI.DrawTexture(new Rect(pos[3].x, pos[3].y, t2d[3].width, t2d[3].height), t2d[3]);

			if (GUI.Button(new Rect(pos[4].x, pos[4].y, t2d[4].width, t2d[4].height), new GUIContent(t2d[4], "4"), Buttonstyle) && Input.GetMouseButtonUp(0)) {
				acrossnum = 4;
				typenum = 10;
				t2d[4] = LoadTexture2D("recallimage", Mode_Back_on);
				CreateSeScript.instanse.LoadSE("sys_yes");
			}
		}

		//フェードイン
		if (typenum == 1 || typenum == 2 || typenum == 10) {
			// During phases 1, 2 and 10 every button is drawn as a plain texture, so no clicks
			// register while fading in or leaving.
			GUI.DrawTexture(new Rect(pos[1].x, pos[1].y, t2d[1].width, t2d[1].height), t2d[1]);
			GUI.DrawTexture(new Rect(pos[2].x, pos[2].y, t2d[2].width, t2d[2].height), t2d[2]);
			GUI.DrawTexture(new Rect(pos[3].x, pos[3].y, t2d[3].width, t2d[3].height), t2d[3]);
			GUI.DrawTexture(new Rect(pos[4].x, pos[4].y, t2d[4].width, t2d[4].height), t2d[4]);

			GUI.DrawTexture(new Rect(pos[6].x, pos[6].y, t2d[6].width, t2d[6].height), t2d[6]);
			GUI.DrawTexture(new Rect(pos[7].x, pos[7].y, t2d[7].width, t2d[7].height), t2d[7]);
			GUI.DrawTexture(new Rect(pos[8].x, pos[8].y, t2d[8].width, t2d[8].height), t2d[8]);
			GUI.DrawTexture(new Rect(pos[9].x, pos[9].y, t2d[9].width, t2d[9].height), t2d[9]);
			GUI.DrawTexture(new Rect(pos[10].x, pos[10].y, t2d[10].width, t2d[10].height), t2d[10]);
			GUI.DrawTexture(new Rect(pos[11].x, pos[11].y, t2d[11].width, t2d[11].height), t2d[11]);
			GUI.DrawTexture(new Rect(pos[12].x, pos[12].y, t2d[12].width, t2d[12].height), t2d[12]);
			GUI.DrawTexture(new Rect(pos[13].x, pos[13].y, t2d[13].width, t2d[13].height), t2d[13]);
			GUI.DrawTexture(new Rect(pos[14].x, pos[14].y, t2d[14].width, t2d[14].height), t2d[14]);
			GUI.DrawTexture(new Rect(pos[15].x, pos[15].y, t2d[15].width, t2d[15].height), t2d[15]);
			GUI.DrawTexture(new Rect(pos[16].x, pos[16].y, t2d[16].width, t2d[16].height), t2d[16]);
			GUI.DrawTexture(new Rect(pos[17].x, pos[17].y, t2d[17].width, t2d[17].height), t2d[17]);
		}

		// Drawn after all buttons, so the black image covers the whole menu.
		if (blsw == true) {
			GUI.DrawTexture(new Rect(winaspx, winaspy, bgblack.width, bgblack.height), bgblack);
		}

		// Runs after all buttons are drawn, so GUI.tooltip reflects the control under the mouse in
		// this OnGUI pass.
		HoverChack();
	}

	void HoverChack()
	{
		// The tooltip is empty unless the mouse is over a button with a tooltip. Its text equals
		// the hovered button's t2d index.
		string name = GUI.tooltip;
		if (name != string.Empty) {
			// While hovering, this keeps the reset countdown at 0.3 seconds. Once the mouse leaves
			// every button, hover images revert about 0.3 seconds later.
			timecount = 0.3f;

			if (typenum == 3) {
				if (name == "1") {
					nowflg[1] = 1;
				} else {
					nowflg[1] = 0;
				}

				if (name == "2") {
					nowflg[2] = 1;
				} else {
					nowflg[2] = 0;
				}

				if (name == "4") {
					nowflg[4] = 1;
				} else {
					nowflg[4] = 0;
				}

				for (int i = 6; i < 18; i++) {
					// Builds the strings "6" to "17", matching the tooltips that OnGUI gives the
					// track buttons.
					if (name == string.Empty + i) {
						nowflg[i] = 1;
					} else {
						nowflg[i] = 0;
					}
				}

				// Set when any button becomes newly hovered on this pass. The "sys_over" effect is
				// then played once, even if several images changed.
				int playvoice = 0;

				if (nowflg[1] != didflg[1]) {
					didflg[1] = nowflg[1];
					if (name == "1") {
						playvoice = 1;
						t2d[1] = LoadTexture2D("recallimage", Mode_CG_on);
					} else {
						t2d[1] = LoadTexture2D("recallimage", Mode_CG);
					}
				}

				if (nowflg[2] != didflg[2]) {
					didflg[2] = nowflg[2];
					if (name == "2") {
						playvoice = 1;
						t2d[2] = LoadTexture2D("recallimage", Mode_Scene_on);
					} else {
						t2d[2] = LoadTexture2D("recallimage", Mode_Scene);
					}
				}

				if (nowflg[4] != didflg[4]) {
					didflg[4] = nowflg[4];
					if (name == "4") {
						playvoice = 1;
						t2d[4] = LoadTexture2D("recallimage", Mode_Back_on);
					} else {
						t2d[4] = LoadTexture2D("recallimage", Mode_Back);
					}
				}
				/////////////////////////////////////////
				if (nowflg[6] != didflg[6] && playsound != 1) {
					didflg[6] = nowflg[6];
					if (name == "6") {
						playvoice = 1;
						t2d[6] = LoadTexture2D("recallimage", Sound_01_on);
					} else {
						t2d[6] = LoadTexture2D("recallimage", Sound_01);
					}
				}

				if (nowflg[7] != didflg[7] && playsound != 2) {
					didflg[7] = nowflg[7];
					if (name == "7") {
						playvoice = 1;
						t2d[7] = LoadTexture2D("recallimage", Sound_02_on);
					} else {
						t2d[7] = LoadTexture2D("recallimage", Sound_02);
					}
				}

				if (nowflg[8] != didflg[8] && playsound != 3) {
					didflg[8] = nowflg[8];
					if (name == "8") {
						playvoice = 1;
						t2d[8] = LoadTexture2D("recallimage", Sound_03_on);
					} else {
						t2d[8] = LoadTexture2D("recallimage", Sound_03);
					}
				}

				if (nowflg[9] != didflg[9] && playsound != 4) {
					didflg[9] = nowflg[9];
					if (name == "9") {
						playvoice = 1;
						t2d[9] = LoadTexture2D("recallimage", Sound_04_on);
					} else {
						t2d[9] = LoadTexture2D("recallimage", Sound_04);
					}
				}

				if (nowflg[10] != didflg[10] && playsound != 5) {
					didflg[10] = nowflg[10];
					if (name == "10") {
						playvoice = 1;
						t2d[10] = LoadTexture2D("recallimage", Sound_05_on);
					} else {
						t2d[10] = LoadTexture2D("recallimage", Sound_05);
					}
				}

				if (nowflg[11] != didflg[11] && playsound != 6) {
					didflg[11] = nowflg[11];
					if (name == "11") {
						playvoice = 1;
						t2d[11] = LoadTexture2D("recallimage", Sound_06_on);
					} else {
						t2d[11] = LoadTexture2D("recallimage", Sound_06);
					}
				}

				if (nowflg[12] != didflg[12] && playsound != 7) {
					didflg[12] = nowflg[12];
					if (name == "12") {
						playvoice = 1;
						t2d[12] = LoadTexture2D("recallimage", Sound_07_on);
					} else {
						t2d[12] = LoadTexture2D("recallimage", Sound_07);
					}
				}

				if (nowflg[13] != didflg[13] && playsound != 8) {
					didflg[13] = nowflg[13];
					if (name == "13") {
						playvoice = 1;
						t2d[13] = LoadTexture2D("recallimage", Sound_08_on);
					} else {
						t2d[13] = LoadTexture2D("recallimage", Sound_08);
					}
				}

				if (nowflg[14] != didflg[14] && playsound != 9) {
					didflg[14] = nowflg[14];
					if (name == "14") {
						playvoice = 1;
						t2d[14] = LoadTexture2D("recallimage", Sound_09_on);
					} else {
						t2d[14] = LoadTexture2D("recallimage", Sound_09);
					}
				}

				if (nowflg[15] != didflg[15] && playsound != 10) {
					didflg[15] = nowflg[15];
					if (name == "15") {
						playvoice = 1;
						t2d[15] = LoadTexture2D("recallimage", Sound_10_on);
					} else {
						t2d[15] = LoadTexture2D("recallimage", Sound_10);
					}
				}

				if (nowflg[16] != didflg[16] && playsound != 11) {
					didflg[16] = nowflg[16];
					if (name == "16") {
						playvoice = 1;
						t2d[16] = LoadTexture2D("recallimage", Sound_11_on);
					} else {
						t2d[16] = LoadTexture2D("recallimage", Sound_11);
					}
				}

				if (nowflg[17] != didflg[17] && playsound != 12) {
					didflg[17] = nowflg[17];
					if (name == "17") {
						playvoice = 1;
						t2d[17] = LoadTexture2D("recallimage", Sound_12_on);
					} else {
						t2d[17] = LoadTexture2D("recallimage", Sound_12);
					}
				}
				if (playvoice == 1) {
					CreateSeScript.instanse.LoadSE("sys_over");
				}
			}
		} else {
			// With nothing hovered, the timer counts down. When it drops below 0 it is reset to 1,
			// and any button still marked as hovered returns to its normal image.
			timecount -= Time.deltaTime;
			if (timecount < 0) {
				timecount = 1;

				// 名前表示欄
				if (didflg[1] == 1) {
					nowflg[1] = 0;
					didflg[1] = 0;
					t2d[1] = LoadTexture2D("recallimage", Mode_CG);
				}

				if (didflg[2] == 1) {
					nowflg[2] = 0;
					didflg[2] = 0;
					t2d[2] = LoadTexture2D("recallimage", Mode_Scene);
				}

				if (didflg[4] == 1) {
					nowflg[4] = 0;
					didflg[4] = 0;
					t2d[4] = LoadTexture2D("recallimage", Mode_Back);
				}

				// The selected track keeps its "on" image here too, because playsound excludes it
				// from the reset.
				if (didflg[6] == 1 && playsound != 1) {
					nowflg[6] = 0;
					didflg[6] = 0;
					t2d[6] = LoadTexture2D("recallimage", Sound_01);
				}

				if (didflg[7] == 1 && playsound != 2) {
					nowflg[7] = 0;
					didflg[7] = 0;
					t2d[7] = LoadTexture2D("recallimage", Sound_02);
				}

				if (didflg[8] == 1 && playsound != 3) {
					nowflg[8] = 0;
					didflg[8] = 0;
					t2d[8] = LoadTexture2D("recallimage", Sound_03);
				}

				if (didflg[9] == 1 && playsound != 4) {
					nowflg[9] = 0;
					didflg[9] = 0;
					t2d[9] = LoadTexture2D("recallimage", Sound_04);
				}

				if (didflg[10] == 1 && playsound != 5) {
					nowflg[10] = 0;
					didflg[10] = 0;
					t2d[10] = LoadTexture2D("recallimage", Sound_05);
				}

				if (didflg[11] == 1 && playsound != 6) {
					nowflg[11] = 0;
					didflg[11] = 0;
					t2d[11] = LoadTexture2D("recallimage", Sound_06);
				}

				if (didflg[12] == 1 && playsound != 7) {
					nowflg[12] = 0;
					didflg[12] = 0;
					t2d[12] = LoadTexture2D("recallimage", Sound_07);
				}

				if (didflg[13] == 1 && playsound != 8) {
					nowflg[13] = 0;
					didflg[13] = 0;
					t2d[13] = LoadTexture2D("recallimage", Sound_08);
				}

				if (didflg[14] == 1 && playsound != 9) {
					nowflg[14] = 0;
					didflg[14] = 0;
					t2d[14] = LoadTexture2D("recallimage", Sound_09);
				}

				if (didflg[15] == 1 && playsound != 10) {
					nowflg[15] = 0;
					didflg[15] = 0;
					t2d[15] = LoadTexture2D("recallimage", Sound_10);
				}

				if (didflg[16] == 1 && playsound != 11) {
					nowflg[16] = 0;
					didflg[16] = 0;
					t2d[16] = LoadTexture2D("recallimage", Sound_11);
				}

				if (didflg[17] == 1 && playsound != 12) {
					nowflg[17] = 0;
					didflg[17] = 0;
					t2d[17] = LoadTexture2D("recallimage", Sound_12);
				}
			}
		}
	}

	/// <summary>
	/// Leaves for the title scene (acrossnum 4) through the same phase-10 path as the Back button.
	/// Unlike the Back button, it covers the screen with black at once.
	/// </summary>
	public void PushEsc()
	{
		typenum = 10;
		acrossnum = 4;
		blsw = true;
	}

	// bgimageフォルダから指定された画像を背景として読み込む
	public void ChangeBG(string file_name)
	{
		// Replaces the frame with an image from bgimage instead of recallimage. Finishing phase 2
		// in Update puts the Soundpage frame back.
		t2d[0] = LoadTexture2D("bgimage", file_name);
	}

	// システムファイル読み込み
	private void systemRead()
	{
		//////////////コンテンツ読み込み開始///////////////
		FileInfo fi = new FileInfo(Application.dataPath + "/../GameMaterial/system/syssound");
		try {
			using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8)) {
				// Splits the file on CR and LF and drops empty entries, so CRLF and LF files both
				// work and blank lines are removed before indexing.
				system = sr.ReadToEnd().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			}
		} catch (FileNotFoundException) {
			Debug.Log("ファイルが見つかりません。");
		}
		//////////////コンテンツ読み込み終了///////////////

		//////////////コンテンツ読み込み開始///////////////
		string[] temp;
		for (int i = 0; i < system.Length; i++) {
			// Tokens are separated by spaces and "=", so "sound3 = track3 track3_on" yields
			// ["sound3", "track3", "track3_on"].
			temp = system[i].Split(new char[] { ' ', '=' }, StringSplitOptions.RemoveEmptyEntries);
			if (i == 0) {
				soundbuttonset = int.Parse(temp[0]);
			} else if (i == 1) {
				Soundpage = temp[0];
			} else if (i == 2) {
				Mode_CG = temp[0];
				Mode_CG_on = temp[1];
			} else if (i == 3) {
				Mode_Scene = temp[0];
				Mode_Scene_on = temp[1];
			} else if (i == 4) {
				Mode_Sound = temp[0];
				Mode_Sound_on = temp[1];
			} else if (i == 5) {
				Mode_Back = temp[0];
				Mode_Back_on = temp[1];
			} else if (temp[0] == "sound1") {
				Sound_01 = temp[1];
				Sound_01_on = temp[2];
			} else if (temp[0] == "sound2") {
				Sound_02 = temp[1];
				Sound_02_on = temp[2];
			} else if (temp[0] == "sound3") {
				Sound_03 = temp[1];
				Sound_03_on = temp[2];
			} else if (temp[0] == "sound4") {
				Sound_04 = temp[1];
				Sound_04_on = temp[2];
			} else if (temp[0] == "sound5") {
				Sound_05 = temp[1];
				Sound_05_on = temp[2];
			} else if (temp[0] == "sound6") {
				Sound_06 = temp[1];
				Sound_06_on = temp[2];
			} else if (temp[0] == "sound7") {
				Sound_07 = temp[1];
				Sound_07_on = temp[2];
			} else if (temp[0] == "sound8") {
				Sound_08 = temp[1];
				Sound_08_on = temp[2];
			} else if (temp[0] == "sound9") {
				Sound_09 = temp[1];
				Sound_09_on = temp[2];
			} else if (temp[0] == "sound10") {
				Sound_10 = temp[1];
				Sound_10_on = temp[2];
			} else if (temp[0] == "sound11") {
				Sound_11 = temp[1];
				Sound_11_on = temp[2];
			} else if (temp[0] == "sound12") {
				Sound_12 = temp[1];
				Sound_12_on = temp[2];
			}
		}
		//////////////コンテンツ読み込み終了///////////////
	}

	// 画像ロード
	private byte[] LoadBytes(string path)
	{
		// Reads the whole file into one array. The stream length is cast to int, and errors such
		// as a missing file pass to the caller.
		FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
		BinaryReader binaryReader = new BinaryReader(fileStream);
		byte[] bytes = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
		binaryReader.Close();
		return (bytes);
	}

	// 画像ロード
	public Texture2D LoadTexture2D(string folder_name, string file_name)
	{
		// LoadImage resizes the texture to the PNG's dimensions, so OnGUI's button rectangles take
		// their sizes from the image files. Paths resolve to GameMaterial beside the application's
		// data folder.
		Texture2D tex2d = new Texture2D(0, 0);
		tex2d.LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".png"));
		return (tex2d);
	}

	// サウンドネーム読み込み
	private void SoundNameRead()
	{
		//////////////コンテンツ読み込み開始///////////////
		FileInfo fi = new FileInfo(Application.dataPath + "/../GameMaterial/system/sound");
		try {
			using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8)) {
				// Blank lines are removed, so the nth non-blank line becomes the name for track n.
				soundname = sr.ReadToEnd().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			}
		} catch (FileNotFoundException) {
			Debug.Log("ファイルが見つかりません。");
		}
		//////////////コンテンツ読み込み終了///////////////
	}
}
