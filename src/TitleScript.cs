/*
 * Runs the title screen as a MonoBehaviour state machine keyed on titletype: a timed logo
 * sequence, an opening movie, a main menu, a gallery submenu that slides in its place, and the
 * hand-off to other scenes. Start reads the title, bgm and SystemData text files under
 * GameMaterial before loading any button texture, because those files supply the image names,
 * layout, colours and volumes. Update advances timers and states each frame. OnGUI draws the
 * background, buttons and black cover, then runs HoverChack on the tooltips those buttons set, and
 * CursorControll offers the same choices from the keyboard. ChackFullScWin, called from Update,
 * walks a per-frame step counter whenever fullscreen mode changes, resizing the window and
 * recomputing the letterbox offsets that SetPos adds to every button position.
 */
using UnityEngine;
using System.IO;

/*
 * 基本的にゲーム画面はTextureの表示として描写する。
 * その際ウィンドウサイズは1280x720で。
 */

public class TitleScript : MonoBehaviour
{
	
	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static TitleScript instanse;  // ユニティちゃんとして誰からもアクセスできるようstaticに
	
	// 配列定義
	int[] nowflg = new int[20];
	/// <summary>
	/// nowflg records whether each button's tooltip is hovered in this pass, and didflg records the
	/// state whose image was last loaded; HoverChack swaps a texture only when the two differ.
	/// Indices 1–5 serve the main menu and 7–10 the gallery menu, matching t2d and pos.
	/// </summary>
	int[] didflg = new int[20];
	/// <summary>
	/// Length of t2d: slot 0 is the background, 1–5 the main menu, 7–10 the gallery menu and 12 a
	/// second title page; slots 6 and 11 keep the blank textures Start creates.
	/// </summary>
	int size = 13;
	
	// 内部変数定義
	float timecount, titlecount;
	/// <summary>
	/// A single black pixel that OnGUI stretches over the whole screen while blsw is true.
	/// </summary>
	Texture2D bgblack;
	/// <summary>
	/// When true, OnGUI covers everything with bgblack. It is raised on keyboard selections, on
	/// returns from gameplay scenes and during fullscreen switches, and cleared when the movie
	/// starts or a switch finishes.
	/// </summary>
	public bool blsw; // for infomation
	/// <summary>
	/// Scene name chosen by AcrossScene; Update calls Application.LoadLevel only once this is
	/// non-empty.
	/// </summary>
	string levelname = string.Empty;
	/// <summary>
	/// Keyboard cursor: 0 means none, 1–5 select main-menu items and 2–5 select gallery items, as
	/// mapped in CursorControll.
	/// </summary>
	int CursorNum;
	/// <summary>
	/// acrosstimer counts down from 0.5 seconds before a scene load; tmcount is the horizontal
	/// offset added to every button x while the menus slide.
	/// </summary>
	float acrosstimer = 0.5f,tmcount;
	/// <summary>
	/// Second token of the first bgm file line, passed to CreateSoundScript.LoadSound when the menu
	/// is reached.
	/// </summary>
	string bgmname;
	public static string ComeFrom = "GameTitle";
	/// <summary>
	/// True while the slide driven by tmcount in Update is running; cleared once tmcount is back at
	/// 0.
	/// </summary>
	bool changeswitch;
	/// <summary>
	/// Set by AcrossScene only when a scene load is queued; it enables the countdown in Update.
	/// </summary>
	bool acrossnow;
	/// <summary>
	/// Last fullscreen flag seen; a mismatch with Screen.fullScreen starts the resize sequence in
	/// ChackFullScWin.
	/// </summary>
	bool oldFscreen;
	/// <summary>
	/// Read and written only by ChackFullScreen, which uses it to apply the window size again once
	/// feedcnt reaches 0.
	/// </summary>
	bool windowresetflg;
	/// <summary>
	/// Cursor box colour as red, green, blue and alpha on a 0–255 scale, read from the first line
	/// of the title file.
	/// </summary>
	float[] buttonbg = new float[4];
	/// <summary>
	/// Seconds left before a fullscreen switch can move past step 1; it is clamped at 0 so the
	/// equality tests on 0 can succeed.
	/// </summary>
	float feedcnt;
	
	/// <summary>
	/// Non-empty lines of SaveData/SystemData; LoadSystem reads entries 7 and 8 as volumes.
	/// </summary>
	string[] context;
	string[] soundname;
	string[] titlesystem;
	
	Texture2D[] t2d; // タイトル文字一覧用
	Texture2D cursorbox;
	
	// アトラスに関する記述
	public SpriteRenderer[] sr; //アトラススプライト取得用
	
	/// <summary>
	/// A new GUIStyle has no background, so each button draws only its texture.
	/// </summary>
	GUIStyle[] style = new GUIStyle[11];
	/// <summary>
	/// Top-left position for each slot, already shifted by winaspx and winaspy. OnGUI draws the
	/// background at the offsets directly rather than at pos[0].
	/// </summary>
	Vector2[] pos = new Vector2[11];
	
	/// <summary>
	/// acrossnum is the chosen item (1–3 a scene, 4 exit in the main menu); acrosssw is the
	/// one-shot latch used in Update.
	/// </summary>
	int acrossnum,acrosssw;
	
	// titleに関する記述。
	int titletype; //0 1は初期画面 20起動 1 OP
	/// <summary>
	/// Button layout from the title file: 0 is a column at x 936 and 1 a column at x 0; the layout
	/// also sets which way the menus slide.
	/// </summary>
	int titlebuttonset;
	/// <summary>
	/// logo_cnt is the titlepage number being shown, logo_num is the last logo page given by the
	/// title file, and title_rnd_num is added to logo_cnt when the sequence ends (0 as set in
	/// Start).
	/// </summary>
	int logo_cnt = 1,logo_num,title_rnd_num;
	
	// ランダムタイトル画像のテキスト取得用
	string title_bg;
	/// <summary>
	/// Image file names for each button, left as "empty" unless the title file names them.
	/// </summary>
	string title_start,title_load,title_config,title_gallery,title_exit,title_gallery2,title_cg,title_scene,title_sound,title_back;
	
	// カーソル合わせた時の画像用
	string title_start_on,title_load_on,title_config_on,title_gallery_on,title_exit_on,title_gallery2_on,title_cg_on,title_scene_on,title_sound_on,title_back_on;
	
	// フルスクリーン切替字のウィンドウリサイズに関する記述。
	int cfwcnt;
	
	/// <summary>
	/// The "from" preference as it was before Start overwrote it; it decides where the title screen
	/// begins.
	/// </summary>
	string GameFrom;

	// ゲームビューのズレ補正
	float winaspx;
	/// <summary>
	/// winaspx and winaspy are the pixels added to every drawn position to centre the 1280x720
	/// layout when the fullscreen resolution has a different aspect ratio; both are zero in a
	/// window.
	/// </summary>
	float winaspy;
	
	/// <summary>
	/// Computes the offsets before the first OnGUI, and only when starting fullscreen; it changes
	/// no resolution, and later switches go through ChackFullScWin.
	/// </summary>
	void Awake(){
		// フルスクリーン処理。
		oldFscreen = Screen.fullScreen;
		if (Screen.fullScreen) {
			// Compares aspect ratios without dividing: height*16 > width*9 means taller than 16:9.
			// For 1280x1024, 16384 > 11520, so h = 1024 and winaspy = (1024-720)/2 = 152. A
			// 2560x1080 screen takes the else branch: w = 720*2560/1080 ≈ 1706.7 and winaspx ≈
			// 213.3. Exactly 16:9 gives offsets of 0.
			if (Screen.currentResolution.height*16 > Screen.currentResolution.width*9) {
				//縦-黒画面
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy=(h-720)/2;
			} else {
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx=(w-1280)/2;
			}
		}
	}
	
	/// <summary>
	/// Order matters here: the three file reads must come before the texture loads, because the
	/// title_* names, logo_num, titlebuttonset and buttonbg come from them. SetPos runs last
	/// because it needs buttonbg and titlebuttonset.
	/// </summary>
	void Start () {
		FadeInOutScript.StartAlphaFade(Color.black, true,2.0f,0.0f);
		// The previous scene's "from" is read before it is overwritten with "GameTitle", so the
		// next scene sees the title as its origin.
		GameFrom = PlayerPrefs.GetString("from");

		PlayerPrefs.SetString("from","GameTitle");
		PlayerPrefs.SetString("jumptarget",string.Empty);

		instanse = this;
		
		// Every slot gets a blank texture so OnGUI can read width and height even for slots never
		// loaded.
		t2d = new Texture2D[size];
		for (int i=0; i<size; i++) {
			t2d[i] = new Texture2D(0,0);
			
		}
		for (int i=0; i<20; i++) {
			nowflg[i] = 0;
			didflg[i] = 0;
		}
		
		title_rnd_num = 0; 
		titlecount = 0;
		
		// Default path: a skippable 3-second startup wait, then the logo sequence in Update.
		titletype = 20;
		
		// 真っ黒画像作成
		bgblack = new Texture2D(1,1);
		bgblack.SetPixel(0,0, new Color(0,0,0,1));
		bgblack.Apply();
		
		// "empty" is LoadTexture2D's marker for a blank 0x0 texture, so buttons the title file
		// does not list draw nothing.
		title_start = "empty";
		title_load = "empty";
		title_config = "empty";
		title_gallery = "empty";
		title_exit = "empty";
		title_gallery2 = "empty";
		title_cg = "empty";
		title_scene = "empty";
		title_sound = "empty";
		title_back = "empty";
		title_start_on = "empty";
		title_load_on = "empty";
		title_config_on = "empty";
		title_gallery_on = "empty";
		title_exit_on = "empty";
		title_gallery2_on = "empty";
		title_cg_on = "empty";
		title_scene_on = "empty";
		title_sound_on = "empty";
		title_back_on = "empty";
	
		titlesystemRead();
		SoundNameRead();
		LoadSystem();

		t2d[0] = LoadTexture2D("titleimage","titlepage1");
		t2d[1] = LoadTexture2D("titleimage",title_start);
		t2d[2] = LoadTexture2D("titleimage",title_load);
		t2d[3] = LoadTexture2D("titleimage",title_config);
		t2d[4] = LoadTexture2D("titleimage",title_gallery);
		t2d[5] = LoadTexture2D("titleimage",title_exit);
		t2d[7] = LoadTexture2D("titleimage",title_cg);
		t2d[8] = LoadTexture2D("titleimage",title_scene);
		t2d[9] = LoadTexture2D("titleimage",title_sound);
		t2d[10] = LoadTexture2D("titleimage",title_back);
		
		t2d[12] = LoadTexture2D("titleimage","titlepage2");


		// With a single logo the sequence is skipped: state 1 shows title_bg and starts the movie
		// after 1 second.
		if (logo_num == 1) {
			// 普通のロゴ
			titletype = 1;
			t2d[0] = LoadTexture2D("titleimage",title_bg);
		}
		
		// Returning from gameplay or the load, save or config scenes skips the logos and keeps the
		// black cover up until state 1 starts the movie.
		if (GameFrom == "GameMain" || GameFrom == "GameConfig" || GameFrom == "LoadScene" || GameFrom == "SaveScene") {
			titletype = 1;
			blsw = true;
			t2d[0] = LoadTexture2D ("titleimage", title_bg);
			logo_cnt = 5;
			if(PlayerPrefs.GetString("base") != "GameTitle"){
				PlayerPrefs.SetString("base","GameTitle");	
			}
		}	

		// Returning from a gallery mode opens the gallery submenu directly (state 5) over
		// titlepage5. The music starts here because state 1, which normally starts it, is skipped.
		if (GameFrom == "CGMode" || GameFrom == "SceneMode" || GameFrom == "SoundMode") {
			titletype = 5;
			logo_cnt = 5;
			t2d[0] = LoadTexture2D ("titleimage", "titlepage"+logo_cnt);
			CreateSoundScript.instanse.LoadSound (bgmname);
		}	

		
		
		
		for (int i=0; i<11; i++) {
			style[i] = new GUIStyle();
			style[i].fontSize = 22;
		}
		
		SetPos();
		
	}
	
	/// <summary>
	/// Rebuilds cursorbox and pos from constants on every call, so calling it again after winaspx
	/// or winaspy change never stacks offsets. Colour example: buttonbg 255, 255, 255, 128 gives
	/// (1, 1, 1, about 0.5).
	/// </summary>
	void SetPos ()
	{
		// ボタン下絵の色。
		float r = buttonbg[0];
		float g = buttonbg[1];
		float b = buttonbg[2];
		float a = buttonbg[3];
		cursorbox = new Texture2D(1,1);
		cursorbox.SetPixel(0,0, new Color(r/255,g/255,b/255,a/255));
		cursorbox.Apply();
		
		// pos[0]はゲーム画像
		pos[0] = new Vector2(0,0);
		// 汎用的に
		if (titlebuttonset == 0) {
			// Layout 0 is one column at x 936 with rows 90 pixels apart. Slots 6–10 reuse the rows
			// of 1–5, so the gallery menu appears where the main menu was.
			pos[1] = new Vector2(936f,149f);
			pos[2] = new Vector2(936f,239f);
			pos[3] = new Vector2(936f,329f);
			pos[4] = new Vector2(936f,419f);
			pos[5] = new Vector2(936f,509f);
			pos[6] = new Vector2(936f,149f);
			pos[7] = new Vector2(936f,239f);
			pos[8] = new Vector2(936f,329f);
			pos[9] = new Vector2(936f,419f);
			pos[10]= new Vector2(936f,509f);
		} else if (titlebuttonset == 1) {
			pos[1] = new Vector2(0f,351f);
			pos[2] = new Vector2(0f,417f);
			pos[3] = new Vector2(0f,483f);
			pos[5] = new Vector2(0f,549f);
			pos[4] = new Vector2(0f,3615f);
			pos[6] = new Vector2(0f,351f);
			pos[7] = new Vector2(0f,417f);
			pos[8] = new Vector2(0f,483f);
			pos[9] = new Vector2(0f,549f);
			pos[10]= new Vector2(0f,615f);
		}
		// The offset is added last, so every slot, including 0, is shifted by the letterbox
		// margins.
		for (int i=0; i<11; i++) {
			pos[i].x = pos[i].x + winaspx;
			pos[i].y = pos[i].y + winaspy;
		}
		
	}
	
	/// <summary>
	/// States: 20 startup, 22/23 logo fade-in and hold, 24–28 a fixed page chain, 1 pre-movie wait,
	/// 2 movie, 3 main menu, 4 slide to gallery, 5 gallery menu, 6 slide back, 10/11 scene change.
	/// The checks run top to bottom in one pass, so a state entered early in the pass also runs its
	/// own check in the same frame.
	/// </summary>
	void Update () {
		// タイトルスキップ用 （マウスを2回くらいクリックすると至近でとばせる。ワザと)
		// 初期話面は飛ばしたいと思わない限りスキップしない
		if (titletype > 19) {
			// Setting titlecount to 10 exceeds every threshold from 1 to 5 seconds, so the current
			// wait in any state above 19 ends this frame.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonUp(0)) {
				titlecount = 10; 
			}
		}			
		
		// 起動時間消化
		if (titletype == 20) {
			if (titlecount < 3.0f) {
				titlecount += Time.deltaTime;
			} else {
				titlecount = 0;
				titletype = 22;
				logo_cnt = 2;
				FadeInOutScript.StartAlphaFade(Color.black, false,2.0f,0.0f);
			}
		}
		
		// 汎用ロゴフェードイン・2枚目からここを通る。
		if (titletype == 22) {
			if (titlecount < 1.0f) {
				titlecount += Time.deltaTime;
			} else {
				titlecount = 0;
				// Trace with logo_num 3: state 22 with logo_cnt 2 shows titlepage2 and enters 23.
				// After 5 seconds logo_cnt becomes 3 and control returns to 22. After 1 second
				// logo_cnt equals logo_num, so titlepage3 is shown and state 1 follows.
				if (logo_num == logo_cnt) {
					// 終わり
					titletype =1;
					logo_cnt += title_rnd_num;
					Debug.Log("1 ni site rnd = "+title_rnd_num);
				} else {
					titletype = 23;
				
				}
				// Loaded after the branch, so when the sequence ends, logo_cnt already includes
				// title_rnd_num.
				t2d[0] = LoadTexture2D("titleimage","titlepage"+logo_cnt);
				FadeInOutScript.StartAlphaFade(Color.black, true,2.0f,1.0f);
			}
		}
		
		// 汎用ロゴフェードアウト。
		if (titletype == 23) {
			if (titlecount < 5.0f) {
				titlecount += Time.deltaTime;
			} else {
				if (logo_num > logo_cnt) {
					logo_cnt ++;
					titletype = 22;
				}
				titlecount = 0;
				FadeInOutScript.StartAlphaFade(Color.black, false,2.0f,0.0f);
			}
		}

		// A fixed chain alternating a 1-second gap with a 5-second hold for titlepage3, 4 and 5,
		// ending in state 1.
		if (titletype == 24) {
			if (titlecount < 1.0f) {
				titlecount += Time.deltaTime;
			} else {
				titletype = 25;
				titlecount = 0;
				t2d[0] = LoadTexture2D("titleimage","titlepage3");
				FadeInOutScript.StartAlphaFade(Color.black, true,2.0f,1.0f);
			}
		}
		
		if (titletype == 25) {
			if (titlecount < 5.0f) {
				titlecount += Time.deltaTime;
			} else {
				titletype = 26;
				titlecount = 0;
				FadeInOutScript.StartAlphaFade(Color.black, false,2.0f,0.0f);
			}
		}
		
		if (titletype == 26) {
			if (titlecount < 1.0f) {
				titlecount += Time.deltaTime;
			} else {
				titletype = 27;
				titlecount = 0;
				t2d[0] = LoadTexture2D("titleimage","titlepage4");
				FadeInOutScript.StartAlphaFade(Color.black, true,2.0f,1.0f);
			}
		}
		
		if (titletype == 27) {
			if (titlecount < 5.0f) {
				titlecount += Time.deltaTime;
			} else {
				titletype = 28;
				titlecount = 0;
				FadeInOutScript.StartAlphaFade(Color.black, false,2.0f,0.0f);
			}
		}
		
		if (titletype == 28) {
			if (titlecount < 1.0f) {
				titlecount += Time.deltaTime;
			} else {
				titletype = 1;
				titlecount = 0;
				t2d[0] = LoadTexture2D("titleimage","titlepage5");
				FadeInOutScript.StartAlphaFade(Color.black, true,2.0f,1.0f);
			}
		}

		// Clearing blsw here lifts the black cover set for returns from gameplay scenes; state 2
		// then waits for EndOfMovie.
		if (titletype==1) {
			if(titlecount < 1.0f){
				titlecount += Time.deltaTime;
			}else{
				CreateSoundScript.instanse.LoadSound(bgmname);
				titlecount=0;
				titletype = 2;
				TitleMovie.instanse.PlayOpMovie("title");
				Debug.Log ("Call Movie");
				blsw = false;
			}
		}
		
		
		if (titletype==2) {
			
			// 移動中、無視する
			
		}

		
		// The 0.6-second wait covers the slide, which moves 2000 pixels per second and reaches 400
		// in about 0.2 seconds. The pressed button is reset to its normal image, so it is not lit
		// when its menu reappears.
		if (titletype==4) {
			if(titlecount < 0.6){
				titlecount += Time.deltaTime;
			}else{
				titlecount = 0.0f;
				titletype = 5;
				t2d[4] = LoadTexture2D("titleimage",title_gallery);
			}
		}
		
		if (titletype==6) {
			if(titlecount < 0.6){
				titlecount += Time.deltaTime;
			}else{
				titlecount = 0.0f;
				titletype = 3;
				t2d[10] = LoadTexture2D("titleimage",title_back);
			}
		}
		
		if (titletype == 10 || titletype == 11) {
			
			// acrosssw latches AcrossScene and the start sound to one call per selection;
			// InfoReset clears it so a later selection can run again.
			if (acrosssw == 0) {
				AcrossScene();
				acrosssw = 1;
				CreateSeScript.instanse.LoadSE ("sys_start");
			}
			else if(acrossnow){
				
				if ((Input.GetMouseButtonDown(0) || Input.anyKeyDown)) {
					blsw = true;
				}
				
				acrosstimer -= Time.deltaTime;
				// levelname must be non-empty before loading; acrosstimer starts at 0.5 so the
				// load comes about half a second after AcrossScene, and it is set to 1 so a second
				// load does not fire on the next frame.
				if( acrosstimer < 0 && levelname != string.Empty){
					Application.LoadLevel(levelname);
					acrosstimer = 1;
				}
			}
			
			// Outside an InformationScript dialog, any click or key raises the black cover.
			if(!InformationScript.instanse.showDaialog){
				if (Input.GetMouseButtonDown(0) || Input.anyKeyDown) {
					blsw = true;
				}
			}
		}
		
		// Layout 0: in states 4 and 6, tmcount grows by 2000 per second until it passes 400,
		// pushing the buttons right; in states 5 and 3 it shrinks back to 0, then changeswitch
		// clears. Layout 1 does the same leftwards down to -600. At 60 frames per second each step
		// is about 33 pixels, about 12 frames to reach 400; the test comes before the add, so
		// tmcount can end slightly past 400.
		if (changeswitch) {
			if (titlebuttonset == 0) {
				if (titletype == 4 || titletype == 6) {
					if(tmcount < 400){
						tmcount += Time.deltaTime*2000;
					}
				}
				
				if (titletype == 5 || titletype == 3) {
					if (tmcount > 0) {
						tmcount -= Time.deltaTime*2000;
						if (tmcount < 0) {
							tmcount = 0;
						}
					}
					else {
						changeswitch = false;
					}
					
				}
			}
				else if (titlebuttonset == 1) {
					if (titletype == 4 || titletype == 6) {
						if(tmcount > -600){
							tmcount -= Time.deltaTime*2000;
						}
					}
				
					if (titletype == 5 || titletype == 3) {
						if (tmcount < 0) {
							tmcount += Time.deltaTime*2000;
							if (tmcount > 0) {
								tmcount = 0;
							}
						}
						else {
							changeswitch = false;
						}
					}
				}
			
		}
		
		// Escape in either menu moves to state 10 and hands ending the game to InformationScript.
		if (titletype == 5 || titletype == 3) {
			if(Input.GetKey(KeyCode.Escape)){
				titletype = 10;
				InformationScript.instanse.LogEndGame();
			}
		
			CursorControll();
		}
		
		ChackFullScWin();
		
		// In windowed mode, any size other than 1280x720 is forced back every frame.
		if(!Screen.fullScreen){
			if(Screen.width!=1280 || Screen.height!=720){
				Screen.SetResolution (1280,720,false);
			}
		}
	}
	
	// ムービー終了時にメニュー解放
	public void EndOfMovie(){
		// State 2 waits for this call to open the main menu.
		titletype = 3;
	}

	/// <summary>
	/// One step per frame through cfwcnt. Step 0 detects a change and starts a 1.5-second fade and
	/// a 0.8-second delay. Step 1 waits out the delay and raises blsw. Step 2 sets a 1280x720
	/// window. Step 3 sets the final mode from oldFscreen, updates the offsets and calls SetPos.
	/// Step 4 lowers blsw and fades back in. The else-if chain lets only one step run per call.
	/// </summary>
	void ChackFullScWin(){
		
		// フルスクリーン仕切りなおしのディレイを演算
		if (feedcnt != 0) {
			feedcnt -= Time.deltaTime;
			if (feedcnt < 0) {
				feedcnt = 0;
			}
		}
		
		
		// 画像フェード(5)
		if (cfwcnt == 5) {
			oldFscreen = Screen.fullScreen;
			cfwcnt = 0;
		}
		
		
		// リセットウィンドウ化 & GUIおよび内部変数リサイズ(4)
		else if (cfwcnt == 4) {
			cfwcnt =0;
			blsw = false;
			FadeInOutScript.StartAlphaFade(Color.black, true,1.0f,0.1f);
		}
		
		// Width/height「けいさんします」(3)
		else if (cfwcnt == 3) {
			// Same aspect calculation as Awake, now also applied to the resolution. The (int) cast
			// truncates, so a width of 1706.67 becomes 1706 while winaspx keeps 213.33. Going
			// windowed sets both offsets to 0.
			if (oldFscreen) {
				if (Screen.currentResolution.height*16 > Screen.currentResolution.width*9) {
					//縦-黒画面
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280, (int)h, true);
					winaspy=(h-720)/2;
				} else {
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution((int)w, 720, true);
					winaspx=(w-1280)/2;
				}
				SetPos();
			} else {
				Screen.SetResolution(1280, 720, false);
				winaspx = 0;
				winaspy = 0;
				SetPos();
			}
			cfwcnt = 4;
		}
		
		// リセットウィンドウ化(2)
		else if (cfwcnt == 2) {
			Screen.SetResolution(1280, 720, false);
			cfwcnt = 3;
		}
		
		// フェードアウトの間にウィンドウバー復活させないといけないので、フェードアウト化（1）
		else if (cfwcnt == 1 && feedcnt == 0) {
			blsw = true;
			cfwcnt = 2;
		}
		
		// フルスクリーン変更チェック
		else if(oldFscreen != Screen.fullScreen && cfwcnt == 0){
			// oldFscreen takes the new mode before the branch, so this branch and step 3 both read
			// the new mode.
			oldFscreen = Screen.fullScreen;
			cfwcnt =1;
			FadeInOutScript.StartAlphaFade(Color.black, false,1.5f,0.1f);
			feedcnt = 0.8f;
			
			if (oldFscreen) {
				Screen.SetResolution(1280, 720, false);
			}else {
				if (Screen.currentResolution.height*16 > Screen.currentResolution.width*9) {
					//縦-黒画面
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280, (int)h, true);
					winaspy=(h-720)/2;
				} else {
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution((int)w, 720, true);
					winaspx=(w-1280)/2;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Handles a fullscreen change in a single pass. Entering fullscreen applies the aspect-matched
	/// resolution and offsets at once. Leaving it sets a 1280x720 window, zeroes the offsets and
	/// starts a 1-second feedcnt with windowresetflg, so the window size is applied again when the
	/// delay runs out. It shares feedcnt and oldFscreen with ChackFullScWin.
	/// </summary>
	void ChackFullScreen(){
		
		// フルスクリーン仕切りなおしのディレイを演算
		if (feedcnt != 0) {
			feedcnt -= Time.deltaTime;
			if (feedcnt < 0) {
				feedcnt = 0;
			}
		}
		
		// ディレイが０になったらウィンドウに戻す
		if (windowresetflg && feedcnt == 0) {
			Screen.SetResolution(1280, 720, false);
			windowresetflg = false;
		}
		
		// フルスクリーン変更チェック
		if(oldFscreen != Screen.fullScreen){
			oldFscreen = Screen.fullScreen;
			if(Screen.fullScreen){
				// window -> フルスクリーンに
				if (Screen.currentResolution.height*16 > Screen.currentResolution.width*9) {
					//縦-黒画面
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280, (int)h, true);
					winaspy=(h-720)/2;
				} else {
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution(1280,720, false);
					Screen.SetResolution((int)w, 720, true);
					winaspx=(w-1280)/2;
				}
				SetPos();
			}else{
				// フルスクリーン -> window
				Screen.SetResolution(1280, 720, false);
				windowresetflg = true;
				feedcnt = 1.0f; // ディレイ演算はここで初期化 さっきのロジックにはとおりません。
				
				winaspx = 0;
				winaspy = 0;
				SetPos();
			}
		}
		
	}
	
	/// <summary>
	/// Handles one of up, down or Return per frame, in that priority. Up and down move CursorNum by
	/// one within 1–5 in the main menu and 2–5 in the gallery, stopping at the ends; from 0 the
	/// first press lands on the top item. In layout 0, gallery values 2–5 use pos slots on the same
	/// rows as gallery buttons 7–10.
	/// </summary>
	void CursorControll () {
		
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			if (titletype == 3) {
				if (CursorNum == 0) {
					CursorNum = 1;
				} else {
					if (CursorNum == 2) {
						CursorNum = 1;
					} else {
						if (CursorNum == 3) {
							CursorNum = 2;
						} else {
							if (CursorNum == 4) {
								CursorNum = 3;
							} else {
								 if (CursorNum == 5) {
								 	CursorNum = 4;
								}
							}
						}
					}
				}
			}
			
			if (titletype == 5) {
				if (CursorNum == 0) {
					CursorNum = 2;
				} else {
					if (CursorNum == 3) {
						CursorNum = 2;
					} else {
						if (CursorNum == 4) {
							CursorNum = 3;
						} else {
							if(CursorNum == 5) {
								CursorNum = 4;
							}
						}
					}
				}
			}
		} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
			
			
			
			if (titletype == 3) {
				if (CursorNum == 0) {
					CursorNum = 1;
				} else {
					if (CursorNum == 1) {
						CursorNum = 2;
					} else {
						if (CursorNum == 2) {
							CursorNum = 3;
						} else {
							if ( CursorNum == 3) {
								CursorNum = 4;
							} else {
								if (CursorNum == 4) {
									CursorNum = 5;
								}
							}
						}
					}
				}
			}
			
			if (titletype == 5) {
				if (CursorNum == 0) {
					CursorNum = 2;
				} else {
					if (CursorNum == 2) {
						CursorNum = 3;
					} else {
						if (CursorNum == 3) {
							CursorNum = 4;
						} else {
							if (CursorNum == 4) {
								CursorNum = 5;
							}
						}
					}
				}
			}
		} else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.LeftArrow)) {
			
		} else if (Input.GetKeyDown(KeyCode.Return)) {
			
			
			// Items 1–3 queue a scene change (state 10) under the black cover, 4 starts the slide
			// to the gallery and clears the cursor, and 5 queues exit without the cover. Because
			// this block moves titletype to 10 or 4, the gallery block below does not also run.
			if (titletype == 3) {
				if(CursorNum == 1) {
					acrossnum = 1;
					titletype = 10;
					blsw = true;
					t2d[1] = LoadTexture2D("titleimage",title_start_on);
				} else {
					if (CursorNum == 2) {
						acrossnum = 2;
						titletype = 10;
						blsw = true;
						t2d[2] = LoadTexture2D("titleimage",title_load_on);
					} else {
						if (CursorNum == 3) {
							acrossnum = 3;
							titletype = 10;
							blsw = true;
							t2d[3] = LoadTexture2D("titleimage",title_config_on);
						} else {
							if (CursorNum == 4) {
								t2d[4] = LoadTexture2D("titleimage",title_gallery_on);
								titletype = 4;
								CursorNum = 0;
								changeswitch = true;
							} else {
								if (CursorNum == 5) {
									acrossnum = 4;
									titletype = 10;
									t2d[5] = LoadTexture2D("titleimage",title_exit_on);
								}
							}
						}
					}
				}
			}
			
			// Gallery items 2–4 map to acrossnum 1–3 (the CG, scene and sound modes), and 5 slides
			// back to the main menu.
			if (titletype == 5) {
				if (CursorNum == 2) {
					acrossnum = 1;
					titletype = 11;
					blsw = true;
					t2d[7] = LoadTexture2D("titleimage",title_cg_on);
				} else {
					if (CursorNum == 3) {
						acrossnum = 2;
						titletype = 11;
						blsw = true;
						t2d[8] = LoadTexture2D("titleimage",title_scene_on);
					} else {
						if (CursorNum == 4) {
							acrossnum = 3;
							titletype = 11;
							blsw = true;
							t2d[9] = LoadTexture2D("titleimage",title_sound_on);
						} else {
							if (CursorNum == 5) {
								titletype = 6;
								changeswitch = true;
								CursorNum = 0;
								t2d[10] = LoadTexture2D("titleimage",title_back_on);
							}
						}
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// GUI.tooltip holds the tooltip ("1"–"10") of the hovered button among those OnGUI drew before
	/// this call. While one is hovered, timecount stays at 0.3 and only buttons whose hover state
	/// changed reload their image; a newly hovered button plays sys_over. Moving straight from "1"
	/// to "2" reverts 1 and lights 2 in the same call, with a single sound.
	/// </summary>
	void HoverChack(){
		string current = GUI.tooltip;
		if (current != string.Empty) {
			timecount = 0.3f; // 自動キャンセルを0.3秒おきに
			int checker = 0;
			if (titletype == 3) {
				if (current == "1") {
					nowflg[1] = 1;
				} else {
					nowflg[1] = 0;
				}
				
				if (current == "2") {
					nowflg[2] = 1;
				} else {
					nowflg[2] = 0;
				}
				
				if (current == "3") {
					nowflg[3] = 1;
				} else {
					nowflg[3] = 0;
				}
				
				if (current == "4") {
					nowflg[4] = 1;
				} else {
					nowflg[4] = 0;
				}
				
				if (current == "5") {
					nowflg[5] = 1;
				} else {
					nowflg[5] = 0;
				}
				
				
				
				
				if (nowflg[1] != didflg[1]) {
					didflg[1] = nowflg[1];
					if (current == "1") {
						checker = 1;
						t2d[1] = LoadTexture2D("titleimage",title_start_on);
					} else {
						t2d[1] = LoadTexture2D("titleimage",title_start);
					}
				}
				
				if (nowflg[2] != didflg[2]) {
					didflg[2] = nowflg[2];
					if (current == "2") {
						checker = 1;
						t2d[2] = LoadTexture2D("titleimage",title_load_on);
					} else {
						t2d[2] = LoadTexture2D("titleimage",title_load);
					}
				}
				
				if (nowflg[3] != didflg[3]) {
					didflg[3] = nowflg[3];
					if (current == "3") {
						checker = 1;
						t2d[3] = LoadTexture2D("titleimage",title_config_on);
					} else {
						t2d[3] = LoadTexture2D("titleimage",title_config);
					}
				}
				
				if (nowflg[4] != didflg[4]) {
					didflg[4] = nowflg[4];
					if (current == "4") {
						checker = 1;
						t2d[4] = LoadTexture2D("titleimage",title_gallery_on);
					} else {
						t2d[4] = LoadTexture2D("titleimage",title_gallery);
					}
				}
				
				if (nowflg[5] != didflg[5]) {
					didflg[5] = nowflg[5];
					if (current == "5") {
						checker = 1;
						t2d[5] = LoadTexture2D("titleimage",title_exit_on);
					} else {
						t2d[5] = LoadTexture2D("titleimage",title_exit);
					}
				}
			}
			
			if (titletype == 5) {
				if (current == "7") {
					nowflg[7] = 1;
				} else {
					nowflg[7] = 0;
				}
				
				if (current == "8") {
					nowflg[8] = 1;
				} else {
					nowflg[8] = 0;
				}
				
				if (current == "9") {
					nowflg[9] = 1;
				} else {
					nowflg[9] = 0;
				}
				
				if (current == "10") {
					nowflg[10] = 1;
				} else {
					nowflg[10] = 0;
				}
				
				
				
				
				if (nowflg[7] != didflg[7]) {
					didflg[7] = nowflg[7];
					if (current == "7") {
						checker = 1;
						t2d[7] = LoadTexture2D("titleimage",title_cg_on);
					} else {
						t2d[7] = LoadTexture2D("titleimage",title_cg);
					}
				}
				
				if (nowflg[8] != didflg[8]) {
					didflg[8] = nowflg[8];
					if (current == "8") {
						checker = 1;
						t2d[8] = LoadTexture2D("titleimage",title_scene_on);
					} else {
						t2d[8] = LoadTexture2D("titleimage",title_scene);
					}
				}
				
				if (nowflg[9] != didflg[9]) {
					didflg[9] = nowflg[9];
					if (current == "9") {
						checker = 1;
						t2d[9] = LoadTexture2D("titleimage",title_sound_on);
					} else {
						t2d[9] = LoadTexture2D("titleimage",title_sound);
					}
				}
				
				if (nowflg[10] != didflg[10]) {
					didflg[10] = nowflg[10];
					if (current == "10") {
						checker = 1;
						t2d[10] = LoadTexture2D("titleimage",title_back_on);
					} else {
						t2d[10] = LoadTexture2D("titleimage",title_back);
					}
				}
			}
			
			
			if (checker == 1) {
				
				CreateSeScript.instanse.LoadSE ("sys_over");
				
			}
			
			
			
			
			
		} else {
			// With nothing hovered, timecount counts down; when it drops below 0, every lit button
			// in the current menu reverts and the timer restarts at 1 second. A button left from
			// hover therefore reverts about 0.3 seconds later.
			timecount -= Time.deltaTime;
			if (timecount < 0) {
				timecount = 1;
				// 一定時間で自動キャンセル
				if (titletype == 3) {
					if (didflg[1] == 1) {
						nowflg[1] = 0;
						didflg[1] = 0;
						t2d[1] = LoadTexture2D("titleimage",title_start);
					}
					if (didflg[2] == 1) {
						nowflg[2] = 0;
						didflg[2] = 0;
						t2d[2] = LoadTexture2D("titleimage",title_load);
					}
					if (didflg[3] == 1) {
						nowflg[3] = 0;
						didflg[3] = 0;
						t2d[3] = LoadTexture2D("titleimage",title_config);
					}
					if (didflg[4] == 1) {
						nowflg[4] = 0;
						didflg[4] = 0;
						t2d[4] = LoadTexture2D("titleimage",title_gallery);
					}
					if (didflg[5] == 1) {
						nowflg[5] = 0;
						didflg[5] = 0;
						t2d[5] = LoadTexture2D("titleimage",title_exit);
					}
				}else if (titletype == 5) {
					if (didflg[7] == 1) {
						nowflg[7] = 0;
						didflg[7] = 0;
						t2d[7] = LoadTexture2D("titleimage",title_cg);
					}
					if (didflg[8] == 1) {
						nowflg[8] = 0;
						didflg[8] = 0;
						t2d[8] = LoadTexture2D("titleimage",title_scene);
					}
					if (didflg[9] == 1) {
						nowflg[9] = 0;
						didflg[9] = 0;
						t2d[9] = LoadTexture2D("titleimage",title_sound);
					}
					if (didflg[10] == 1) {
						nowflg[10] = 0;
						didflg[10] = 0;
						t2d[10] = LoadTexture2D("titleimage",title_back);
					}
				}
				
				// タイトル関係のボタン画像変更関係はここまで
			}
		}
		
	}
	
	/// <summary>
	/// Starts the scene change chosen by acrossnum for titletype 10 (main menu) or 11 (gallery
	/// menu); only acrossnum 1 to 3 set levelname and acrossnow, so Update loads nothing for exit
	/// (acrossnum 4) and the fade stays with InformationScript.
	/// </summary>
	void AcrossScene () {
		PlayerPrefs.SetString("base","GameTitle");
		if (titletype == 10) {
			if (acrossnum == 1) {
				FadeInOutScript.StartAlphaFade(Color.black, false,1.0f,0.0f);
				levelname = "GameMain";
				acrossnow = true;
			} else {
				if (acrossnum == 2) {
					FadeInOutScript.StartAlphaFade(Color.black, false,1.0f,0.0f);
					levelname = "LoadScene";
					acrossnow =true;
				} else {
					if (acrossnum == 3) {
						FadeInOutScript.StartAlphaFade(Color.black, false,1.0f,0.0f);
						levelname = "GameConfig";
						acrossnow = true;
					} else {
						if (acrossnum == 4) {
							InformationScript.instanse.LogEndGame();
						}
					}
				}
			}
		}
		
		if (titletype == 11) {
			if (acrossnum == 1) {
				FadeInOutScript.StartAlphaFade(Color.black, false,1.0f,0.0f);
				levelname = "CGMode";
				acrossnow = true;
			} else {
				if (acrossnum == 2) {
					FadeInOutScript.StartAlphaFade(Color.black, false,1.0f,0.0f);
					levelname = "SceneMode";
					acrossnow =true;
				} else {
					if (acrossnum == 3) {
						FadeInOutScript.StartAlphaFade(Color.black, false,1.0f,0.0f);
						levelname = "SoundMode";
						acrossnow = true;
					}
				}
			}
		}
		
	}
	
	// 基本的に画像は2次元の画像素在するのでそれをはめたときのサイズにドロー
	// 画像の原点は基本的に0 ズレ補正が必要な場合は原点に足すようにすればOK
	void OnGUI() {
		// Draw order sets the layering: background, cursor box, buttons, then the black cover on
		// top. HoverChack must come after the buttons so that GUI.tooltip reflects them.
		GUI.depth = 5;
		
		GUI.DrawTexture (new Rect(winaspx, winaspy, t2d[0].width, t2d[0].height), t2d[0]); 
		// The box is one pixel larger on every side than the texture in slot CursorNum and is
		// drawn beneath the button. It ignores tmcount, so it does not slide.
		if (0 < CursorNum && CursorNum < 10) {
			GUI.DrawTexture (new Rect(pos[CursorNum].x-1, pos[CursorNum].y-1, t2d[CursorNum].width+2, t2d[CursorNum].height+2), cursorbox);
		}
		
		if (titletype == 3) {
			// GUI.Button reports a click on mouse release, and the extra GetMouseButtonUp(0) test
			// limits selection to the left button. Unlike the keyboard path, mouse choices do not
			// raise blsw.
			if(GUI.Button(new Rect(pos[1].x+tmcount,pos[1].y,t2d[1].width,t2d[1].height),new GUIContent(t2d[1],"1"),style[1])){
				if (Input.GetMouseButtonUp(0)) {
					acrossnum = 1;
					titletype = 10;
					t2d[1] = LoadTexture2D("titleimage",title_start_on);
				}
			}
			
			if(GUI.Button(new Rect(pos[2].x+tmcount,pos[2].y,t2d[2].width,t2d[2].height),new GUIContent(t2d[2],"2"),style[2])){
				if (Input.GetMouseButtonUp(0)) {
					acrossnum = 2;
					titletype = 10;
					t2d[2] = LoadTexture2D("titleimage",title_load_on);
				}
			}
			
			if(GUI.Button(new Rect(pos[3].x+tmcount,pos[3].y,t2d[3].width,t2d[3].height),new GUIContent(t2d[3],"3"),style[3])){
				if (Input.GetMouseButtonUp(0)) {
					acrossnum = 3;
					titletype = 10;
					t2d[3] = LoadTexture2D("titleimage",title_config_on);
				}
			}
			
			if(GUI.Button(new Rect(pos[4].x+tmcount,pos[4].y,t2d[4].width,t2d[4].height),new GUIContent(t2d[4],"4"),style[4])){
				if (Input.GetMouseButtonUp(0)) {
					t2d[4] = LoadTexture2D("titleimage",title_gallery_on);
					titletype = 4;
					changeswitch = true;
				}
			}
			
			if(GUI.Button(new Rect(pos[5].x+tmcount,pos[5].y,t2d[5].width,t2d[5].height),new GUIContent(t2d[5],"5"),style[5])){
				if (Input.GetMouseButtonUp(0)) {
					acrossnum = 4;
					titletype = 10;
					t2d[5] = LoadTexture2D("titleimage",title_exit_on);
				}
			}
			
		} else {
			// In states 1, 2, 4 and 10 the main-menu buttons are drawn as plain images, so they
			// cannot be clicked; in the logo states no buttons are drawn.
			if (titletype == 1 || titletype == 2 || titletype == 4 || titletype == 10) {
				GUI.DrawTexture (new Rect(pos[1].x+tmcount,pos[1].y,t2d[1].width,t2d[1].height),t2d[1]);
				GUI.DrawTexture (new Rect(pos[2].x+tmcount,pos[2].y,t2d[2].width,t2d[2].height),t2d[2]);
				GUI.DrawTexture (new Rect(pos[3].x+tmcount,pos[3].y,t2d[3].width,t2d[3].height),t2d[3]);
				GUI.DrawTexture (new Rect(pos[4].x+tmcount,pos[4].y,t2d[4].width,t2d[4].height),t2d[4]);
				GUI.DrawTexture (new Rect(pos[5].x+tmcount,pos[5].y,t2d[5].width,t2d[5].height),t2d[5]);
			} else {
				if (titletype == 5) {
					if(GUI.Button(new Rect(pos[7].x+tmcount,pos[7].y,t2d[7].width,t2d[7].height),new GUIContent(t2d[7],"7"),style[7])){
						if (Input.GetMouseButtonUp(0)) {
							
							acrossnum = 1;
							titletype = 11;
							Debug.Log ("CGmode");
							t2d[7] = LoadTexture2D("titleimage",title_cg_on);
						}
					}
					
					if(GUI.Button(new Rect(pos[8].x+tmcount,pos[8].y,t2d[8].width,t2d[8].height),new GUIContent(t2d[8],"8"),style[8])){
						if (Input.GetMouseButtonUp(0)) {
							acrossnum = 2;
							titletype = 11;
							Debug.Log ("scene");
							t2d[8] = LoadTexture2D("titleimage",title_scene_on);
						}
					}
					
					if(GUI.Button(new Rect(pos[9].x+tmcount,pos[9].y,t2d[9].width,t2d[9].height),new GUIContent(t2d[9],"9"),style[9])){
						if (Input.GetMouseButtonUp(0)) {
							acrossnum = 3;
							titletype = 11;
							Debug.Log ("sound");
							t2d[9] = LoadTexture2D("titleimage",title_sound_on);
						}
					}
					
					if(GUI.Button(new Rect(pos[10].x+tmcount,pos[10].y,t2d[10].width,t2d[10].height),new GUIContent(t2d[10],"10"),style[10])){
						if (Input.GetMouseButtonUp(0)) {
							Debug.Log ("TitleBack");
							t2d[10] = LoadTexture2D("titleimage",title_back_on);
							titletype = 6;
							changeswitch = true;
						}
					}
				} else {
					// Gallery counterpart for the slide back (6) and a gallery scene change (11).
					if (titletype == 6 || titletype == 11) {
						GUI.DrawTexture (new Rect(pos[7].x+tmcount,pos[7].y,t2d[7].width,t2d[7].height),t2d[7]);
						GUI.DrawTexture (new Rect(pos[8].x+tmcount,pos[8].y,t2d[8].width,t2d[8].height),t2d[8]);
						GUI.DrawTexture (new Rect(pos[9].x+tmcount,pos[9].y,t2d[9].width,t2d[9].height),t2d[9]);
						GUI.DrawTexture (new Rect(pos[10].x+tmcount,pos[10].y,t2d[10].width,t2d[10].height),t2d[10]);
					}
				}
			}
		}
		
		if (blsw) {
			GUI.DrawTexture(new Rect(winaspx,winaspy,Screen.width,Screen.height),bgblack);
		}
		
		HoverChack();
		
	}
	
	// タイトルでジャンルを戻したい時などに。
	public void InfoReset () {
		// Clearing acrosssw lets the next selection run AcrossScene again; the menu returns to
		// state 3 with the exit button on its normal image.
		acrosssw = 0;
		titletype = 3;
		t2d[5] = LoadTexture2D("titleimage",title_exit);
	}
	
	/// <summary>
	/// Loads from the bgimage folder rather than titleimage; OnGUI draws the new texture at its own
	/// size at the letterbox offset.
	/// </summary>
	public void ChangeBG (string file_name) {
		t2d[0] = LoadTexture2D("bgimage",file_name);
	}
	
	/// <summary>
	/// Reads the whole file in one call; a missing file throws from the FileStream constructor to
	/// the caller.
	/// </summary>
	byte[] LoadBytes (string path){
		FileStream fs = new FileStream(path,FileMode.Open, FileAccess.Read);
		BinaryReader r = new BinaryReader(fs);
		byte[] bytes = r.ReadBytes((int)fs.Length);
		r.Close();
		return bytes;
	}
	
	/// <summary>
	/// Example: folder "titleimage" and name "btn" give Application.dataPath +
	/// "/../GameMaterial/titleimage/btn.png", a GameMaterial folder beside the data folder.
	/// LoadImage resizes the 0x0 texture to the PNG's size, and each call creates a new Texture2D.
	/// </summary>
	public Texture2D LoadTexture2D (string folder_name,string file_name) {
		// 基本コード
		Texture2D texture = new Texture2D(0,0);
		if(file_name == "empty")
		{
			return texture;
		}
		else
		{
			texture.LoadImage(LoadBytes(Application.dataPath +"/../GameMaterial/"+folder_name+"/"+file_name+".png"));
			return texture;
		}
		
	}
	
	void titlesystemRead () {
		FileInfo fi = new FileInfo(Application.dataPath+"/../GameMaterial/system/title");
		try {
            using (StreamReader sr = new StreamReader( fi.OpenRead(), System.Text.Encoding.UTF8)) {
                titlesystem = sr.ReadToEnd().Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            }
        } catch (FileNotFoundException) {
            Debug.Log("ファイルが見つかりません。");
        }
		
		string[] subtexts;
		for (int i=0; i<titlesystem.Length; i++) {
			subtexts = titlesystem[i].Split(new[] { ' ', '=' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (i == 0) {
				buttonbg[0] = float.Parse(subtexts[0]);
				buttonbg[1] = float.Parse(subtexts[1]);
				buttonbg[2] = float.Parse(subtexts[2]);
				buttonbg[3] = float.Parse(subtexts[3]);
			}else if (i == 1) {
				titlebuttonset = int.Parse(subtexts[0]);
			}else if (i == 2) {
				title_bg = subtexts[0];
				logo_num = int.Parse(subtexts[1]);
			} else {
				if (subtexts[0] == "start") {
					title_start = subtexts[1];
					title_start_on = subtexts[2];
				} else if(subtexts[0] == "load") {
					title_load = subtexts[1];
					title_load_on = subtexts[2];
				} else if(subtexts[0] == "config") {
					title_config = subtexts[1];
					title_config_on = subtexts[2];
				} else if(subtexts[0] == "gallery") {
					title_gallery = subtexts[1];
					title_gallery_on = subtexts[2];
				} else if(subtexts[0] == "exit") {
					title_exit = subtexts[1];
					title_exit_on = subtexts[2];
				} else if(subtexts[0] == "gallery2") {
					title_gallery2 = subtexts[1];
					title_gallery2_on = subtexts[2];
				}else if(subtexts[0] == "cg") {
					title_cg = subtexts[1];
					title_cg_on = subtexts[2];
				}else if(subtexts[0] == "scene"){
					title_scene = subtexts[1];
					title_scene_on = subtexts[2];
				}else if(subtexts[0] == "sound"){
					title_sound = subtexts[1];
					title_sound_on = subtexts[2];
				}else if(subtexts[0] == "back"){
					title_back = subtexts[1];
					title_back_on = subtexts[2];
				}
			}
		}
	}
	
	/// <summary>
	/// Only the first non-empty line is used: "title = bgm01" yields bgmname "bgm01".
	/// </summary>
	void SoundNameRead(){
		FileInfo fi = new FileInfo(Application.dataPath+"/../GameMaterial/system/bgm");
		try {
            using (StreamReader sr = new StreamReader( fi.OpenRead(), System.Text.Encoding.UTF8)) {
                soundname = sr.ReadToEnd().Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            }
        } catch (FileNotFoundException) {
            Debug.Log("ファイルが見つかりません。");
        }
		string[] subtexts;
		subtexts = soundname[0].Split(new[] { ' ', '=' }, System.StringSplitOptions.RemoveEmptyEntries);
		bgmname = subtexts[1];
	}
	
	/// <summary>
	/// Entries 7 and 8 of the non-empty SystemData lines are parsed as the BGM and SE volumes and
	/// passed to the sound scripts, whose instanse fields must already be set.
	/// </summary>
	void LoadSystem (){
		FileInfo fi = new FileInfo(Application.dataPath+"/../GameMaterial/SaveData/SystemData");
		try {
            using (StreamReader sr = new StreamReader( fi.OpenRead(), System.Text.Encoding.UTF8)) {
                context = sr.ReadToEnd().Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            }
        } catch (FileNotFoundException) {
            Debug.Log("シナリオファイルが見つかりません。");
        }
		CreateSoundScript.instanse.ChackBGMVol(float.Parse(context[7]));
		CreateSeScript.instanse.ChackSEVol(float.Parse(context[8]));
	}
	
}
