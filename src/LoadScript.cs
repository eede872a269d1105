/*
 * Runs a load screen that shows save slots four at a time on pages chosen by pagenum, drawn each
 * frame with Unity's immediate-mode GUI. Start reads a text config of image names, loads PNGs from
 * the GameMaterial folder beside the data path, scans the SaveData folder to flag which slot
 * numbers have files, and fills the four visible rows. Update runs a state machine in typenum (1
 * and 2 are timed intro states, 3 takes input, 4 is leaving), with acmv picking the destination
 * scene. OnGUI turns clicks into touchbox, pagenum, ButtonChack and acmv values that the next
 * Update consumes. Window and fullscreen changes go through a multi-frame counter that fades, sets
 * the resolution and recomputes the winaspx and winaspy offsets added to every drawn position.
 */
using UnityEngine;
using System.Text;
using System.Linq;
using System;
using System.IO;

public class LoadScript : MonoBehaviour
{
		
	/// <summary>
	/// Full-screen black image that OnGUI draws last, over everything else, while blsw is true.
	/// </summary>
	private Texture2D bgblack; //黒背景の画像
	/// <summary>
	/// When true, OnGUI covers the screen with bgblack. It is set by a key or click while a scene
	/// load is pending, by PushEsc and by step 1 of ChackFullScWin, and cleared at step 4 of that
	/// sequence.
	/// </summary>
	private bool blsw;                      //フェードアウトフェードイン
	/// <summary>
	/// Request flag: the next Update calls Resources.UnloadUnusedAssets once and clears it, so
	/// textures replaced by reloads are released.
	/// </summary>
	private bool resetswitch;               //リセット系判定フラグ
	/// <summary>
	/// Static handle to the most recent instance, assigned in Start rather than Awake, so it is
	/// null until this object's Start has run.
	/// </summary>
	public static LoadScript instanse = null;
	/// <summary>
	/// Fullscreen state last acted on; ChackFullScWin compares it with Screen.fullScreen each frame
	/// to detect a switch.
	/// </summary>
	private bool oldFscreen;                 //切り替えチェック
	
	//2DテクスチャUI用cs
	private Texture2D[] t2d;
	
	//ボタンの文字列格納先
	private GUIStyle fstyle = new GUIStyle(); //文字列設定
	/// <summary>
	/// Default-constructed style used for every GUI.Button, so each button shows only its image
	/// content and its GUIContent tooltip.
	/// </summary>
	private GUIStyle gstyle = new GUIStyle();
	
	//各種カウント
	private float countnum;
	/// <summary>
	/// Countdown before Application.LoadLevel in the acmv 10 state; it starts at 0, so the first
	/// wait is a single frame.
	/// </summary>
	float acrosstimer;
	/// <summary>
	/// Screen state: 1 and 2 are intro timers, 3 accepts clicks and hover, 4 locks input while a
	/// transition or load runs; OnGUI also treats 10 and 11 as interactive.
	/// </summary>
	public static int typenum;                 //処理行為を区分け
	/// <summary>
	/// Action chosen in state 4: 1 start button, 2 save button, 3 back, 5 title, 10 waiting to load
	/// levelname, 11 handed to InformationScript.LogBaclTitle.
	/// </summary>
	public static int acmv;
	/// <summary>
	/// Row clicked on screen, 1 to 4 from top to bottom, or 0 for none; it is a row, not a slot
	/// number.
	/// </summary>
	int touchbox;                              //枠選択
	/// <summary>
	/// Current page; page p shows slots 4p-3 to 4p, so page 3 shows slots 9 to 12.
	/// </summary>
	int pagenum = 1;                //現在のページ
	/// <summary>
	/// Set to 1 by a page button in OnGUI; the next Update calls ResetPage and clears it, keeping
	/// texture reloads out of the GUI pass.
	/// </summary>
	int ButtonChack;                //ボタン押したかチェック
	
	//セーブデータ情報
	private int[] savedata;           //セーブデータがあるかチェック
	/// <summary>
	/// Only indices 0 to 3 are written, one per visible row, by ResetPage.
	/// </summary>
	private string[] savetext;        //セーブデータのテキスト
	
	//ファイル読み込み用の置き場
	private string[] pbtn_sel = new string[10];
	/// <summary>
	/// Highlighted image names for the same page buttons, taken from the third token of each page
	/// line.
	/// </summary>
	private string[] pbtn_sel_on = new string[10]; 
	
	//ボタン・背景変数
	string wall_save;
	string wall_load;
	string btn_save;
	string btn_save_on;
	string btn_load;
	string btn_load_on;
	string btn_start;
	string btn_start_on;
	string btn_back;
	string btn_back_on;
	string pbtn_sel1;
	string pbtn_sel1_on;
	string pbtn_sel2;
	string pbtn_sel2_on;
	string pbtn_sel3;
	string pbtn_sel3_on;
	string pbtn_sel4;
	string pbtn_sel4_on;
	string pbtn_sel5;
	string pbtn_sel5_on;
	string sl_sam_bg;
	string sl_hide;
	string sl_waku;
	string number_0;
	string number_1;
	string number_2;
	string number_3;
	string number_4;
	string number_5;
	string number_6;
	string number_7;
	string number_8;
	string number_9;
	
	//ROLLOVER系
	float timecount;                          //ロールオーバーカウント
	/// <summary>
	/// Hover state this GUI pass, indexed by the tooltip number of each control (1 to 12 match t2d
	/// indices).
	/// </summary>
	int[] nowflg = new int[50];               //現在ロールオーバー対象
	/// <summary>
	/// Hover state already applied to textures; a texture is reloaded only when nowflg and didflg
	/// differ for that index.
	/// </summary>
	int[] didflg = new int[50];               //既にロールオーバー対象
	
	//初期化データファイル
	string[] loadsystem;
	
	//座標関係
	private Vector2[] pos = new Vector2[26];
	
	//数字座標
	private Vector2[] numpos = new Vector2[12];
	
	//文字列
	private int size = 5*8+1;
	/// <summary>
	/// Digit images 0 to 9, drawn as slot numbers beside each row.
	/// </summary>
	private Texture2D[] buttonnum = new Texture2D[10];
	
	//読み込んであるシーン数
	private string levelname = string.Empty;
	
	//次回読み込む数
	private int will_loadnum;
	
	//委譲
	static int text_num;//処理行数
	/// <summary>
	/// Lines of the last file read by LoadSaveData, shared by every call because the field is
	/// static.
	/// </summary>
	static string[] texts;
	/// <summary>
	/// Origin scene read from the "from" PlayerPref in Start; it decides whether the save and back
	/// buttons appear and where back goes.
	/// </summary>
	public static string GameFrom;              //どこから来たか？
	
	//表示座標を比例させるため
	private float winaspx;
	/// <summary>
	/// Vertical offset for fullscreen resolutions taller than 16:9; 0 when windowed.
	/// </summary>
	private float winaspy;
	
	///<summary>
	/// Awake.
	/// </summary>
	void Awake()
	{
		// Runs before Start, so SetPos already sees these offsets; in windowed mode both stay 0
		// and the layout sits at the top-left.
		oldFscreen = Screen.fullScreen;
		if(Screen.fullScreen)
	    {
			// Screens taller than 16:9 keep the width at 1280 and get a vertical offset. For
			// 1920x1200, 1200*16 = 19200 > 1920*9 = 17280, so h = 1280*1200/1920 = 800 and winaspy
			// = (800-720)/2 = 40.
			if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
			{
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy = (h - 720) / 2;
			}
			else
			{
			    // Screens wider than 16:9 keep the height at 720 and get a horizontal offset. For
			    // 2560x1080, w = 720*2560/1080 ≈ 1706.7, so winaspx ≈ 213.3, which centres the
			    // 1280 layout.
			    float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx = (w - 1280) / 2;
			}
		}
	}
	
	//start
	void Start () {
		
		// Fades in from black over 0.5 seconds as the screen opens.
		FadeInOutScript.StartAlphaFade(Color.black, true, 0.5f, 0.1f);          //暗転度合い、暗転とフェード明転のどっちか、時間、フェード度合い
		
		// PlayerPrefs.GetInt returns 0 when the key is absent, so on a first visit pagenum is 0
		// and no page button is highlighted.
		pagenum = PlayerPrefs.GetInt("SLPageN");
		// The origin is read before being overwritten, so that later reads of "from" see
		// LoadScene, unless the save button path replaces it with CMap1.
		GameFrom = PlayerPrefs.GetString("from");
		PlayerPrefs.SetString("from", "LoadScene");
		
		// Other scripts reach this screen through instanse, for example for PushEsc, InfoReset and
		// InfoDoLoad.
		instanse = this;
		
		//データの初期化
        t2d = new Texture2D[size];
		// Every slot is given an empty texture and string, so indices Start never loads still hold
		// non-null values when read.
		savedata = new int[size];
		savetext = new string[size];
		
		for(int i = 0; i < size; i++)
		{
			t2d[i] = new Texture2D(0,0);
			savetext[i] = string.Empty;
			savedata[i] = 0;
		}
		
		// countnum starts at 1.0, so state 1 ends on the first Update and state 2 then lasts about
		// 0.4 seconds before input is accepted in state 3.
		countnum = 1.0f;                //一連の処理のタイミング調整用。
		typenum = 1;                    //開始時の状態
		
		//ファイル呼び出し用
		LoadsystemRead();
		
		bgblack = new Texture2D(0,0);
		// The 0x0 texture assigned just above is replaced here by the loaded image.
		bgblack = LoadTexture2D("bgimage",("black"));
		
		//画像の呼び出し
		//呼び出すインデックスはリストを参考に。
		t2d[0] = LoadTexture2D("saveloadimage",(wall_load));
		t2d[1] = LoadTexture2D("saveloadimage",(btn_start));
		t2d[2] = LoadTexture2D("saveloadimage",(btn_save));
		t2d[3] = LoadTexture2D("saveloadimage",(btn_back));
		t2d[4] = LoadTexture2D("saveloadimage",(pbtn_sel[0]));
		t2d[5] = LoadTexture2D("saveloadimage",(pbtn_sel[1]));
		t2d[6] = LoadTexture2D("saveloadimage",(pbtn_sel[2]));
		t2d[7] = LoadTexture2D("saveloadimage",(pbtn_sel[3]));
		t2d[8] = LoadTexture2D("saveloadimage",(pbtn_sel[4]));
		t2d[20] = LoadTexture2D("saveloadimage",(pbtn_sel[5]));
		t2d[21] = LoadTexture2D("saveloadimage",(pbtn_sel[6]));
		t2d[22] = LoadTexture2D("saveloadimage",(pbtn_sel[7]));
		t2d[23] = LoadTexture2D("saveloadimage",(pbtn_sel[8]));
		t2d[24] = LoadTexture2D("saveloadimage",(pbtn_sel[9]));
		
		//現在のページ色
		if(pagenum == 1)
		{
			//最初はpage1開始
			t2d[4] = LoadTexture2D("saveloadimage",(pbtn_sel_on[0]));
		}
		if(pagenum == 2)
		{
			t2d[5] = LoadTexture2D("saveloadimage",(pbtn_sel_on[1]));
		}
		if(pagenum == 3)
		{
			t2d[6] = LoadTexture2D("saveloadimage",(pbtn_sel_on[2]));
		}
		if(pagenum == 4)
		{
			t2d[7] = LoadTexture2D("saveloadimage",(pbtn_sel_on[3]));
		}
		if(pagenum == 5)
		{
			t2d[8] = LoadTexture2D("saveloadimage",(pbtn_sel_on[4]));
		}
		if(pagenum == 6)
		{
			t2d[20] = LoadTexture2D("saveloadimage",(pbtn_sel_on[5]));
		}
		if(pagenum == 7)
		{
			t2d[21] = LoadTexture2D("saveloadimage",(pbtn_sel_on[6]));
		}
		if(pagenum == 8)
		{
			t2d[22] = LoadTexture2D("saveloadimage",(pbtn_sel_on[7]));
		}
		if(pagenum == 9)
		{
			t2d[23] = LoadTexture2D("saveloadimage",(pbtn_sel_on[8]));
		}
		if(pagenum == 10)
		{
			t2d[24] = LoadTexture2D("saveloadimage",(pbtn_sel_on[9]));
		}
		// All four slot frames share one image; they differ only by position.
		t2d[9] = LoadTexture2D("saveloadimage",(sl_sam_bg));
		t2d[10] = LoadTexture2D("saveloadimage",(sl_sam_bg));
		t2d[11] = LoadTexture2D("saveloadimage",(sl_sam_bg));
		t2d[12] = LoadTexture2D("saveloadimage",(sl_sam_bg));
		t2d[13] = LoadTexture2D("recallimage",(sl_hide));
		t2d[14] = LoadTexture2D("recallimage",(sl_hide));
		t2d[15] = LoadTexture2D("recallimage",(sl_hide));
		t2d[16] = LoadTexture2D("recallimage",(sl_hide));
		// The selection frame image is loaded by the fixed name "waku" rather than the name read
		// into sl_waku.
		t2d[17] = LoadTexture2D("saveloadimage",("waku"));
		// t2d[18] is only read for its width and height, which size every thumbnail drawn in
		// OnGUI.
		t2d[18] = LoadTexture2D("recallimage",(sl_hide));
		
		//number用
		buttonnum[0] = LoadTexture2D("recallimage",(number_0));
		buttonnum[1] = LoadTexture2D("recallimage",(number_1));
		buttonnum[2] = LoadTexture2D("recallimage",(number_2));
		buttonnum[3] = LoadTexture2D("recallimage",(number_3));
		buttonnum[4] = LoadTexture2D("recallimage",(number_4));
		buttonnum[5] = LoadTexture2D("recallimage",(number_5));
		buttonnum[6] = LoadTexture2D("recallimage",(number_6));
		buttonnum[7] = LoadTexture2D("recallimage",(number_7));
		buttonnum[8] = LoadTexture2D("recallimage",(number_8));
		buttonnum[9] = LoadTexture2D("recallimage",(number_9));
		
		//座標代入
		SetPos();
		
		//文字列設定
		fstyle.fontSize = 16;  //フォントサイズ設定
		// Rich text lets tags inside the save text change style when drawn by GUI.Label.
		fstyle.richText = true;//タグ効かせる場合はtrue
		fstyle.wordWrap = true;//折り返し
		fstyle.alignment = TextAnchor.UpperLeft;//左上揃え
		fstyle.normal.textColor = Color.white;//色
		// Must run before ResetPage, which chooses between a save thumbnail and the hide image
		// from the savedata flags.
		ReadSaveData();
		ResetPage();
	}
	
	//座標設定
	//座標マジックナンバー
	private void SetPos()
	{
		// Each call first writes the base 1280x720 coordinates and then adds the offsets, so
		// calling SetPos again after a resolution change does not stack offsets.
		pos[0] = new Vector2(0, 0); //背景x,y
		
		pos[2] = new Vector2(687,662);				   //セーブへ
		pos[1] = new Vector2(869,662);				   //閉じる
		pos[3] = new Vector2(1051,662);				   //戻る
		
		pos[4] = new Vector2(432,0);				   //ページ1
		pos[5] = new Vector2(512,0);				   //ページ2
		
		pos[6] = new Vector2(592,0);				   //ページ3
		
		pos[7] = new Vector2(672,0);				   //ページ4
		pos[8] = new Vector2(752,0);				   //ページ5
		// Page 6 to 10 positions start at index 19, while their textures start at t2d[20], so the
		// two arrays are one apart for these buttons.
		pos[19] = new Vector2(752,672);				   //ページ6
		pos[20] = new Vector2(835,672);				   //ページ7
		pos[21] = new Vector2(918,672);				   //ページ8
		pos[22] = new Vector2(1001,672);				   //ページ9
		pos[23] = new Vector2(1084,672);				   //ページ10
				
		// Slot frames are 120 pixels apart vertically; WakuMove and HoverChack use the same 123,
		// 243, 363 and 483.
		pos[9] = new Vector2(284,123);                //データ1
		pos[10] = new Vector2(284,243);                //データ2
		pos[11] = new Vector2(284,363);                //データ3
		pos[12] = new Vector2(284,483);                //データ4
		// These are offsets inside a slot frame, added to pos[9] to pos[12] when drawing, so they
		// must not get the screen offset.
		pos[13] = new Vector2(44,7);                   //データ1画像
		pos[14] = new Vector2(44,7);                   //データ2画像
		pos[15] = new Vector2(44,7);                   //データ3画像
		pos[16] = new Vector2(44,7);                  //データ4画像
		
		// Parks the selection frame off-screen at 2000,2000 until a slot is hovered or clicked.
		pos[17] = new Vector2(2000,2000);               //boxキソ
		pos[18] = new Vector2(19,19);                  //番号キソ
		
		numpos[0] = new Vector2(287,153);
		numpos[1] = new Vector2(287,273);
		numpos[2] = new Vector2(287,393);
		numpos[3] = new Vector2(287,513);
		numpos[4] = new Vector2(276,153);
		numpos[5] = new Vector2(293,153);
		numpos[6] = new Vector2(276,273);
		numpos[7] = new Vector2(293,273);
		numpos[8] = new Vector2(276,393);
		numpos[9] = new Vector2(293,393);
		numpos[10] = new Vector2(276,513);
		numpos[11] = new Vector2(293,513);               //データ4番号
		
		//座標を比例させるために以下の設定を追加。
		for(int i=0; i<24; i++) //マジックナンバー設定した範囲に応じて値を設定する必要がある。
		{
			if(i==13)
			{
				i=19;
			}
			pos[i].x += winaspx;
			pos[i].y += winaspy;
		}
		for(int i=0; i<12; i++) //マジックナンバー設定した範囲に応じて値を設定する必要がある。
		{
			// Every digit position is absolute, so all twelve get both offsets.
			numpos[i].x += winaspx;
			numpos[i].y += winaspy;
		}
	}
	
	//セーブデータファイルが存在するか調べる
	private void ReadSaveData()
	{
		// Searches subfolders too, so a matching file anywhere under SaveData sets its slot's
		// flag.
		string[] files = System.IO.Directory.GetFiles(Application.dataPath + "/../GameMaterial/SaveData", "*", System.IO.SearchOption.AllDirectories);
		if (files != null) 
		{
            for (var i=0;i < files.Length;i++) 
			{
                for (var j=1;j < 41;j++) 
				{
                    // Matches both padded and plain names; "savedata07d" flags slot 7 and
                    // "savedata23d" flags slot 23. Thumbnail files end in "t" and do not match the
                    // trailing "d".
                    if(files[i].IndexOf("savedata0" + j + "d") >= 0 || files[i].IndexOf("savedata" + j + "d") >= 0) 
					{
						// Only flags are set here; the save text and thumbnail are read later by
						// ResetPage, and only for the visible page.
						savedata[j] = 1;
					}
				}
			}
		}
	}
    
	//update
	void Update () {
		
		// Releasing assets here, instead of where the textures are replaced, means the unload runs
		// once per frame at most.
		if (resetswitch) 
		{
			//どこからでも処理可能なのが魅力
			resetswitch = false;
			Resources.UnloadUnusedAssets();       //未使用のアセットを捨てる
		}
		
		//画像準備
		if (typenum == 1) 
		{
			// With countnum starting at 1.0, this branch falls straight to the else on the first
			// frame; then state 2 adds deltaTime in the same frame.
			if (countnum < 1.0f) 
			{
                countnum += Time.deltaTime;
			}
			else
			{
				countnum = 0;
				typenum = 2;
			}
		}
		// Reached in the same Update that state 1 ends, since these checks are separate ifs, not
		// an else chain.
		if (typenum == 2) 
		{
			if (countnum < 0.4) 
			{
                countnum += Time.deltaTime;
			}
			else 
			{
				countnum = 0;
				typenum = 3;
			}
		}
		// Each acmv action below sets acmv to 10 or 11 at once, so it runs only one frame; 10 then
		// waits for the level load.
		if (typenum == 4) 
		{
			
			// Coming from the game or the save screen, the start button goes through
			// InformationScript.LogBaclTitle and acmv 11. From any other origin it fades out and
			// loads the title scene.
			if (acmv == 1) 
			{
				if(GameFrom.Equals("GameMain") || GameFrom.Equals("SaveScene"))
				{
					InformationScript.instanse.LogBaclTitle("load");
					acmv = 11;
				}
				else
				{
				    acmv = 10;
			        FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0);
				    levelname = "GameTitle";
				    resetswitch = true;
				}
			}
			else if(acmv == 2)
			{
				// Save button: fade out and switch to the save scene.
				acmv = 10;
		        FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0);
				levelname = "SaveScene";
				// The CMap1 origin is written into "from", replacing the LoadScene value written
				// in Start.
				if(GameFrom.Equals("CMap1"))
				{
					PlayerPrefs.SetString("from",("CMap1"));               //SaveDataのものを使う（「次回「〜以降」処理を抑制）
				}
				resetswitch = true;
			}
			else if (acmv == 3) 
			{
				//RETURN
				acmv = 10;
		        // Back button: return to the clickable map when the origin was CMap1, otherwise to
		        // GameMain.
		        FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0);
				if(GameFrom.Equals("CMap1"))
				{
					levelname = "ClickableMap";
				}
				else
				{
				    levelname = "GameMain";
				}
				resetswitch = true;
			}
			else if(acmv == 5)
			{
				//タイトルへ
				acmv = 10;
		        // Title exit, set by PushEsc when the origin is not one of the in-game scenes.
		        FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0);
				levelname = "GameTitle";
				resetswitch = true;
			}
			else if(acmv == 10)
			{
				//ちょっと待機（空ロード終了）
                acrosstimer -= Time.deltaTime;
                // acrosstimer starts at 0, so the scene load fires on the first frame after
                // levelname is set. Setting it back to 1 keeps LoadLevel from being called every
                // frame while the level switches.
                if (acrosstimer < 0 && levelname != string.Empty)
                {
                    // Application.LoadLevel is the scene switch used here, so the scene named by
                    // levelname must be in the build.
                    Application.LoadLevel(levelname);
                    acrosstimer = 1;
                }
			}
			
			// While a load is pending and InformationScript shows no dialog, any key or left click
			// puts up the black cover.
			if (acmv == 10 && !InformationScript.instanse.showDaialog) 
			{
				//任意のキーかクリックで黒背景を表示
				if(Input.GetMouseButtonDown(0) || Input.anyKeyDown)
				{
					blsw = true;
				}
			}
		}
		
		// ResetPage runs here instead of inside OnGUI, one frame after the page button was
		// pressed.
		if (ButtonChack == 1) 
		{
			ResetPage();
			ButtonChack = 0;
		}
		
		//ここから枠番号が押されたとき
		if(touchbox != 0)
		{
			// Set only when the clicked row holds a save; each condition pairs
			// savedata[(pagenum-1)*4 + row] with that row, and && binds tighter than ||.
			bool loadchk = false;
			
			//とりあえず共通処理行いましょうか。
			WakuMove();
			
			//現在ページ確認
			if(pagenum==1)
			{
				//空白確認後、ロードへ
				if(savedata[1] == 1 && touchbox == 1 || savedata[2] == 1 && touchbox == 2 || savedata[3] == 1 && touchbox == 3 || savedata[4] == 1 && touchbox == 4)
				{
				    loadchk = true;
				}
			}
			// Page 2 uses slots 5 to 8; the checks for pages 3 to 10 below follow the same 4-slot
			// stride.
			if(pagenum==2)
			{
				//空白確認後、ロードへ
				if(savedata[5] == 1 && touchbox == 1 || savedata[6] == 1 && touchbox == 2 || savedata[7] == 1 && touchbox == 3 || savedata[8] == 1 && touchbox == 4)
				{
				    loadchk = true;
				}
			}
			if(pagenum==3)
			{
				//空白確認後、ロードへ
				if(savedata[9] == 1 && touchbox == 1 || savedata[10] == 1 && touchbox == 2 || savedata[11] == 1 && touchbox == 3 || savedata[12] == 1 && touchbox == 4)
				{
				    loadchk = true;
				}
			}
			if(pagenum==4)
			{
				//空白確認後、ロードへ
				if(savedata[13] == 1 && touchbox == 1 || savedata[14] == 1 && touchbox == 2 || savedata[15] == 1 && touchbox == 3 || savedata[16] == 1 && touchbox == 4)
				{
				    loadchk = true;
				}
			}
			if(pagenum==5)
			{
				//空白確認後、ロードへ
				if(savedata[17] == 1 && touchbox == 1 || savedata[18] == 1 && touchbox == 2 || savedata[19] == 1 && touchbox == 3 || savedata[20] == 1 && touchbox == 4)
				{
				    loadchk = true;
				}
			}
			if(pagenum==6)
			{
				//空白確認後、ロードへ
				if(savedata[21] == 1 && touchbox == 1 || savedata[22] == 1 && touchbox == 2 || savedata[23] == 1 && touchbox == 3 || savedata[24] == 1 && touchbox == 4)
				{
				    loadchk = true;
				}
			}
			if(pagenum==7)
			{
				//空白確認後、ロードへ
				if(savedata[25] == 1 && touchbox == 1 || savedata[26] == 1 && touchbox == 2 || savedata[27] == 1 && touchbox == 3 || savedata[28] == 1 && touchbox == 4)
				{
				    loadchk = true;
				}
			}
			if(pagenum==8)
			{
				//空白確認後、ロードへ
				if(savedata[29] == 1 && touchbox == 1 || savedata[30] == 1 && touchbox == 2 || savedata[31] == 1 && touchbox == 3 || savedata[32] == 1 && touchbox == 4)
				{
				    loadchk = true;
				}
			}
			if(pagenum==9)
			{
				//空白確認後、ロードへ
				if(savedata[33] == 1 && touchbox == 1 || savedata[34] == 1 && touchbox == 2 || savedata[35] == 1 && touchbox == 3 || savedata[36] == 1 && touchbox == 4)
				{
				    loadchk = true;
				}
			}
			if(pagenum==10)
			{
				//空白確認後、ロードへ
				if(savedata[37] == 1 && touchbox == 1 || savedata[38] == 1 && touchbox == 2 || savedata[39] == 1 && touchbox == 3 || savedata[40] == 1 && touchbox == 4)
				{
				    loadchk = true;
				}
			}
			
			//ロードできる場合の読み込み
			if(loadchk)
			{
				// State 4 locks slot and button input. Because acmv is not changed here, the
				// Update branch for state 4 takes no action until InfoDoLoad or InfoReset is
				// called.
				typenum = 4;
				// Turns page and row into a slot number; page 10, row 4 gives 40 + 4 - 4 = 40. If
				// the row is empty, only the selection frame moves.
				will_loadnum = (pagenum * 4) + touchbox - 4;
				// InformationScript is asked to handle the load request; this screen continues
				// through InfoDoLoad or returns to state 3 through InfoReset.
				InformationScript.instanse.LogDoLoad();
			}
			
			//タッチボックス処理を終了
			touchbox = 0;
		}
		
		//切り替えを確認する
		ChackFullScWin();
		
		//ウインドウ時に1280×720以外で出てたら合わせる
		if(!Screen.fullScreen)
	    {
			// Windowed mode is forced back to 1280x720 on any frame it differs, so the window
			// cannot keep another size.
			if(Screen.width != 1280 || Screen.height != 720)
			{
				Screen.SetResolution(1280, 720, false);
			}
		}
	}
	
	//切り替え時の座標調整
	//フルウインドウ切り替え時に画面の背景が消えるのを防ぐため。
	private float feedcnt;               //フェードタイミング用カウント
	/// <summary>
	/// Step counter for the fullscreen switch: 0 idle, 1 wait for feedcnt to run out, 2 set
	/// windowed, 3 set final mode and positions, 4 fade back in.
	/// </summary>
	private int cfwcnt;                  //スイッチ兼カウント
	/// <summary>
	/// Runs once per Update; the else-if chain lets at most one step run per frame, so each
	/// Screen.SetResolution is applied on its own frame before the next step.
	/// </summary>
	private void ChackFullScWin()
	{
		//フルスクリーン選択後の切り替えのずれ
		if(feedcnt!=0)
		{
			// feedcnt is clamped at exactly 0, because step 1 waits for feedcnt == 0 and a
			// negative value would never match.
			feedcnt-=Time.deltaTime;
			if(feedcnt<0)
			{
				feedcnt=0;
			}
		}
		
		//最後の座標、canvas調整
		if(cfwcnt==5)
		{
			//フルウインドウの座標調整後に行う処理
			oldFscreen = Screen.fullScreen;
			// Step 5 records the current fullscreen state and returns to idle.
			cfwcnt=0;
		}
		
		//フルウインドウの明転
		else if(cfwcnt==4)
		{
			cfwcnt = 0;
			// Removes the black cover and fades in over one second, ending the sequence at cfwcnt
			// 0.
			blsw = false;      //明転開始
			FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 0.1f);
		}
		
		//フルスクリーン化の場合の座標調整
		else if(cfwcnt==3)
		{
			// The mode is chosen from oldFscreen, which step 0 set to the new state, so this step
			// applies the final resolution and offsets.
			if(oldFscreen)
			{
				if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
				{
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					// Same aspect test as Awake. For 1366x768, 768*16 = 12288 is not above 1366*9
					// = 12294, so the wide branch runs: w = 1280.625, (int)w = 1280 and winaspx =
					// 0.3125.
					Screen.SetResolution(1280, (int)h, true);
					winaspy = (h - 720) / 2;
				}
				else
				{
				    float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution((int)w, 720, true);
					winaspx = (w - 1280) / 2;
				}
				SetPos();
			}
			else
			{
				Screen.SetResolution(1280, 720, false);
				// Windowed layout has no offsets; SetPos rebuilds positions from the base values.
				winaspx = 0;
				winaspy = 0;
				SetPos();
			}
			// Step 4 fades in on the next frame.
			cfwcnt = 4;
		}
		
		//ウインドウ化の場合で最初の処理（解像度戻す）
		else if(cfwcnt==2)
		{
			// Every switch passes through windowed 1280x720 before step 3 sets the final mode.
			Screen.SetResolution(1280, 720, false);
			cfwcnt = 3;
		}
		
		//まだスイッチがオンの場合（1）
		else if(cfwcnt==1 && feedcnt==0)
		{
			// The black cover goes up once the 0.8 second delay has passed, while the 1.5 second
			// fade-out is still running.
			blsw = true;//黒背景表示開始（OnGUI）
			cfwcnt=2;
		}
		
		//切り替え後は画面の解像度を16：9へ（ゲームファイルは1280 x 720）
		else if(oldFscreen != Screen.fullScreen && cfwcnt==0)
		{
			//次はステージのスイッチ（座標調整）
			oldFscreen = Screen.fullScreen;
			// Records the new state first, so the same switch is not detected again while the
			// steps run.
			cfwcnt=1;
			// feedcnt delays step 1 by 0.8 seconds.
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.5f, 0.1f);
			feedcnt=0.8f;
			if(oldFscreen)
			{
				// Step 3 sets the final mode from oldFscreen, so the resolution set in this block
				// is replaced there.
				Screen.SetResolution(1280, 720, false);
			}
			else
			{
				if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
				{
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280, (int)h, true);
					winaspy = (h - 720) / 2;
				}
				else
				{
				    float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution((int)w, 720, true);
					winaspx = (w - 1280) / 2;
				}
			}
		}
	}
	
	//フルスクリーン切り替え時の座標調整
	private void ChackFullScreen()
	{
		// Applies a fullscreen change in a single call, with no fade or step counter; entering
		// fullscreen sets windowed 1280x720 first and then the fullscreen size.
		if(oldFscreen != Screen.fullScreen)
		{
			oldFscreen = Screen.fullScreen;
			if(Screen.fullScreen)
			{
				if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
				{
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280, 720, false);
					Screen.SetResolution(1280, (int)h, true);
					// Same offset rule as Awake; only one of winaspx and winaspy is recomputed,
					// and the other keeps its previous value.
					winaspy = (h - 720) / 2;
				}
				else
				{
				    float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution(1280, 720, false);
					Screen.SetResolution((int)w, 720, true);
					winaspx = (w - 1280) / 2;
				}
				SetPos();
			}
			else
			{
				Screen.SetResolution(1280, 720, false);
				winaspx = 0;
				winaspy = 0;
				SetPos();
			}
		}
	}
	
	//ページを戻す時や切り替え時用
	//saveloadpageの１ページ初期状態
	private void ResetPage()
	{
		//ボタンリセット
		if(pagenum != 1)
		{
			// Restores plain images for page buttons 1 to 5 that are not current; the current page
			// keeps its highlight, and buttons 6 to 10 are not touched here.
			t2d[4] = LoadTexture2D("saveloadimage",(pbtn_sel[0]));
		}
		if(pagenum != 2)
		{
			t2d[5] = LoadTexture2D("saveloadimage",(pbtn_sel[1]));
		}
		if(pagenum != 3)
		{
			t2d[6] = LoadTexture2D("saveloadimage",(pbtn_sel[2]));
		}
		if(pagenum != 4)
		{
			t2d[7] = LoadTexture2D("saveloadimage",(pbtn_sel[3]));
		}
		if(pagenum != 5)
		{
			t2d[8] = LoadTexture2D("saveloadimage",(pbtn_sel[4]));
		}
		
		//セーブデータ（各ページ1～4）
		for(int i=pagenum*4 - 3; i < pagenum*4 + 1; i++)
		{
			// Slots below 10 use zero-padded names: page 3 runs i from 9 to 12, giving
			// "savedata09" and then "savedata10" to "savedata12".
			if(i < 10)
			{
				// i % 4 picks the row: 9 % 4 = 1 is row 1 (t2d[13], savetext[0]) and 12 % 4 = 0 is
				// row 4 (t2d[16], savetext[3]).
				if(i%4==1)
				{
					// An empty slot gets the hide image. Its savetext entry is left as it was, but
					// OnGUI draws text only when the savedata flag is set.
					if(savedata[i]==1)
				    {
					    // The "t" file is read as a PNG thumbnail; the "d" file is read by
					    // LoadSaveData for its summary line.
					    t2d[13] = LoadTexture2D("SaveData", "savedata0" + i + "t");    //決められたのを呼ぶ
					    savetext[0] = LoadSaveData("savedata0" + i + "d");  //決められたのを呼ぶ
				    }
				    else
				    {
					    t2d[13] = LoadTexture2D("recallimage",(sl_hide));
				    }
				}
				if(i%4==2)
				{
					if(savedata[i]==1)
				    {
					    t2d[14] = LoadTexture2D("SaveData", "savedata0" + i + "t");    //決められたのを呼ぶ
					    savetext[1] = LoadSaveData("savedata0" + i + "d");  //決められたのを呼ぶ
				    }
				    else
				    {
					    t2d[14] = LoadTexture2D("recallimage",(sl_hide));
				    }
				}
				if(i%4==3)
				{
					if(savedata[i]==1)
				    {
					    t2d[15] = LoadTexture2D("SaveData", "savedata0" + i + "t");    //決められたのを呼ぶ
					    savetext[2] = LoadSaveData("savedata0" + i + "d");  //決められたのを呼ぶ
				    }
				    else
				    {
					    t2d[15] = LoadTexture2D("recallimage",(sl_hide));
				    }
				}
				if(i%4==0)
				{
					if(savedata[i]==1)
				    {
					    t2d[16] = LoadTexture2D("SaveData", "savedata0" + i + "t");    //決められたのを呼ぶ
					    savetext[3] = LoadSaveData("savedata0" + i + "d");  //決められたのを呼ぶ
				    }
				    else
				    {
					    t2d[16] = LoadTexture2D("recallimage",(sl_hide));
				    }
				}
			}
			else
			{
				// Slots 10 and above use unpadded names such as "savedata10t".
				if(i%4==1)
				{
					if(savedata[i]==1)
				    {
					    t2d[13] = LoadTexture2D("SaveData", "savedata" + i + "t");    //決められたのを呼ぶ
					    savetext[0] = LoadSaveData("savedata" + i + "d");  //決められたのを呼ぶ
				    }
				    else
				    {
					    t2d[13] = LoadTexture2D("recallimage",(sl_hide));
				    }
				}
				if(i%4==2)
				{
					if(savedata[i]==1)
				    {
					    t2d[14] = LoadTexture2D("SaveData", "savedata" + i + "t");    //決められたのを呼ぶ
					    savetext[1] = LoadSaveData("savedata" + i + "d");  //決められたのを呼ぶ
				    }
				    else
				    {
					    t2d[14] = LoadTexture2D("recallimage",(sl_hide));
				    }
				}
				if(i%4==3)
				{
					if(savedata[i]==1)
				    {
					    t2d[15] = LoadTexture2D("SaveData", "savedata" + i + "t");    //決められたのを呼ぶ
					    savetext[2] = LoadSaveData("savedata" + i + "d");  //決められたのを呼ぶ
				    }
				    else
				    {
					    t2d[15] = LoadTexture2D("recallimage",(sl_hide));
				    }
				}
				if(i%4==0)
				{
					if(savedata[i]==1)
				    {
					    t2d[16] = LoadTexture2D("SaveData", "savedata" + i + "t");    //決められたのを呼ぶ
					    savetext[3] = LoadSaveData("savedata" + i + "d");  //決められたのを呼ぶ
				    }
				    else
				    {
					    t2d[16] = LoadTexture2D("recallimage",(sl_hide));
				    }
				}
			}
		}
		// Textures replaced in this pass are released by the next Update.
		resetswitch = true;
	}
	
	//選択した枠へ移動
	private void WakuMove()
	{
		// Moves the selection frame to the clicked row, using the base frame coordinates plus the
		// current offsets.
		if(touchbox == 1)
		{
			pos[17].x = 284 + winaspx;                   //データ1 x
			pos[17].y = 123 + winaspy;                   //データ1 y
		}
		if(touchbox == 2)
		{
			pos[17].x = 284 + winaspx;                  //データ2 x
			pos[17].y = 243 + winaspy;                   //データ2 y
		}
		if(touchbox == 3)
		{
			pos[17].x = 284 + winaspx;                   //データ3 x
			pos[17].y = 363 + winaspy;                   //データ3 y
		}
		if(touchbox == 4)
		{
			pos[17].x = 284 + winaspx;                   //データ4 x
			pos[17].y = 483 + winaspy;                   //データ4 y
		}
	}
	
	//選択したセーブデータを読み込んでゲーム画面へ
	private void LoadActive()
	{
		// Logs the slot number chosen in Update.
		Debug.Log("across number="+will_loadnum);
		// QSaveQLoadScript does the actual load of will_loadnum; this method then only sets up the
		// scene change.
		QSaveQLoadScript.instanse.LoadPageLoad(will_loadnum);          //ロードファイル呼び出し
		touchbox = 0;
		// Stores "LoadGame" under "base" before the switch to GameMain.
		PlayerPrefs.SetString ("base", ("LoadGame"));   //saveファイル参照のためBaseの情報保存
		levelname = "GameMain";
		
		//画面暗転
		FadeInOutScript.StartAlphaFade(Color.black, false, 2.0f, 0);
		
		acmv = 10;
		// typenum 4 together with acmv 10 means the next Update counts down and then loads
		// levelname, which is GameMain here.
		typenum = 4;    //ロードでこの処理に入ったため
	}
	
	/// ★★★★★描画処理★★★★★
	void OnGUI()
	{
		// Sets this GUI's depth to 1.
		GUI.depth = 1;  //とりあえず何も無い奥は1に設定しておく
		
		//背景
		GUI.DrawTexture(new Rect(winaspx , winaspy , t2d[0].width, t2d[0].height), t2d[0]);
		
		// Page buttons appear in every state up to 4; the current page is drawn as a plain image
		// and the others as buttons.
		if (typenum == 1 || typenum == 2 || typenum == 3 || typenum == 4)
		{
			//ページ切りかえ
			if(pagenum==1)
			{
				//ページの背景番号
				GUI.DrawTexture(new Rect(pos[4].x , pos[4].y , t2d[4].width, t2d[4].height), t2d[4]);
			}
			// Only pages 1 to 5 have a drawn indicator here.
			if(pagenum==2)
			{
				//ページの背景番号
				GUI.DrawTexture(new Rect(pos[5].x , pos[5].y , t2d[5].width, t2d[5].height), t2d[5]);
			}
			if(pagenum==3)
			{
				//ページの背景番号
				GUI.DrawTexture(new Rect(pos[6].x , pos[6].y , t2d[6].width, t2d[6].height), t2d[6]);
			}
			if(pagenum==4)
			{
				//ページの背景番号
				GUI.DrawTexture(new Rect(pos[7].x , pos[7].y , t2d[7].width, t2d[7].height), t2d[7]);
			}
			if(pagenum==5)
			{
				//ページの背景番号
				GUI.DrawTexture(new Rect(pos[8].x , pos[8].y , t2d[8].width, t2d[8].height), t2d[8]);
			}
			
			//ロードボタンの切り替え
			for(int i=1;i<6;i++)
			{
				if(i<6)
				{
					// The current page is skipped, because it is already drawn as a plain image
					// above.
					if(pagenum != i)
					{
						// The tooltip is the t2d index as text (4 to 8), which HoverChack reads
						// through GUI.tooltip to pick the button to highlight.
						if(GUI.Button(new Rect(pos[i + 3].x , pos[i + 3].y, t2d[i + 3].width, t2d[i + 3].height), new GUIContent(t2d[i + 3], (i + 3)+""), gstyle))
						{
							// GUI.Button returns true on the mouse-up event; the extra check
							// limits the action to the left button.
							if(Input.GetMouseButtonUp(0))
							{
								pagenum = i;           //今のページ変化
								ButtonChack = 1;       //ボタン押した時にふるページへ
								Debug.Log("Page:"+i);
						        // Highlights the new page now, and ResetPage restores the old one
						        // in the next Update.
						        t2d[i+3] = LoadTexture2D("saveloadimage",(pbtn_sel_on[i-1]));
								
								//常駐化するものに記録（基本不変の値を記録する）
								PlayerPrefs.SetInt("SLPageN", pagenum);                      //ページを指定
								//ＳＥロード
								CreateSeScript.instanse.LoadSE("sys_yes");
							}
						}
					}
				}
				else //ページが増えたためにPoint_17[13]から（番号指定から後の番号は自由）
				{
					if(pagenum != i)
					{
						if(GUI.Button(new Rect(pos[13 + i].x , pos[13 + i].y, t2d[14 + i].width, t2d[14 + i].height), new GUIContent(t2d[14 + i], (7 + i)+""), gstyle))
						{
							if(Input.GetMouseButtonUp(0))
							{
								pagenum = i;           //今のページ変化
								ButtonChack = 1;       //ボタン押した時にふるページへ
								t2d[14+i] = LoadTexture2D("saveloadimage",(pbtn_sel_on[i-1]));
								
								//常駐化するものに記録（基本不変の値を記録する）
								PlayerPrefs.SetInt("SLPageN", pagenum);                      //ページを指定
								//ＳＥロード
								CreateSeScript.instanse.LoadSE("sys_yes");
							}
						}
					}
				}
			}
		}
		
		// States 3, 10 and 11 draw real buttons; states 1, 2 and 4 draw the same images below as
		// plain textures, so the layout does not change while input is off.
		if (typenum == 3 || typenum == 10 || typenum == 11)
		{
			//ロードボタン
			if(GUI.Button(new Rect(pos[1].x , pos[1].y, t2d[1].width, t2d[1].height), new GUIContent(t2d[1], 1+""), gstyle))
		    {
				if(Input.GetMouseButtonUp(0))
				{
					// Locks input and asks Update for the start button action; the pressed image
					// is shown at once.
					typenum = 4;
					t2d[1] = LoadTexture2D("saveloadimage",(btn_start_on)); 
					acmv=1; 
					//ＳＥロード
				    CreateSeScript.instanse.LoadSE("sys_yes");
				}
			}
			
			//欠損寄せつで行えるようにしてみる。
			if(GameFrom.Equals("GameMain") || GameFrom.Equals("SaveScene") || GameFrom.Equals("CMap1"))
			{
				// Save and back buttons exist only when the screen was opened from GameMain,
				// SaveScene or CMap1; other origins show only the start button.
				if(GUI.Button(new Rect(pos[2].x , pos[2].y, t2d[2].width, t2d[2].height), new GUIContent(t2d[2], 2+""), gstyle))
				{
					if(Input.GetMouseButtonUp(0))
					{
						//保存に指定
						typenum = 4;       //セーブの場合は必須
						acmv=2;
						Debug.Log("Load");
						t2d[2] = LoadTexture2D("saveloadimage",(btn_save_on));
						//ＳＥロード
						CreateSeScript.instanse.LoadSE("sys_yes");
					}
				}
				
				//戻るボタン
				if(GUI.Button(new Rect(pos[3].x , pos[3].y, t2d[3].width, t2d[3].height), new GUIContent(t2d[3], 3+""), gstyle))
				{
					if(Input.GetMouseButtonUp(0))
					{
						typenum = 4;
						acmv=3;
						//ゲーム画面へ戻るのみ。
						Debug.Log("config");
						t2d[3] = LoadTexture2D("saveloadimage",(btn_back_on));
						//ＳＥロード
						CreateSeScript.instanse.LoadSE("sys_yes");
					}
				}
			}
			// Slot frames carry tooltips 9 to 12, which HoverChack uses to move the selection
			// frame to the hovered row.
			if(GUI.Button(new Rect(pos[9].x , pos[9].y, t2d[9].width, t2d[9].height), new GUIContent(t2d[9], 9+""), gstyle))
			{
				if(Input.GetMouseButtonUp(0))
				{
					// touchbox is handled and then cleared in the next Update; the values 1 to 4
					// are screen rows, not save numbers.
					touchbox = 1;
				}
			}
			if(GUI.Button(new Rect(pos[10].x , pos[10].y, t2d[10].width, t2d[10].height), new GUIContent(t2d[10], 10+""), gstyle))
			{
				if(Input.GetMouseButtonUp(0))
				{
					touchbox = 2;
				}
			}
			if(GUI.Button(new Rect(pos[11].x , pos[11].y, t2d[11].width, t2d[11].height), new GUIContent(t2d[11], 11+""), gstyle))
			{
				if(Input.GetMouseButtonUp(0))
				{
					touchbox = 3;
				}
			}
			if(GUI.Button(new Rect(pos[12].x , pos[12].y, t2d[12].width, t2d[12].height), new GUIContent(t2d[12], 12+""), gstyle))
			{
				if(Input.GetMouseButtonUp(0))
				{
					touchbox = 4;
				}
			}
			
			//SaveData鯖部分
			GUI.DrawTexture(new Rect(pos[9].x+pos[13].x , pos[9].y+pos[13].y , t2d[18].width, t2d[18].height), t2d[13]);
			// Thumbnails sit at their frame position plus the (44,7) offset and are sized by
			// t2d[18]. Row 2 therefore starts at (328, 250) before screen offsets.
			GUI.DrawTexture(new Rect(pos[10].x+pos[14].x , pos[10].y+pos[14].y , t2d[18].width, t2d[18].height), t2d[14]);
			GUI.DrawTexture(new Rect(pos[11].x+pos[15].x , pos[11].y+pos[15].y , t2d[18].width, t2d[18].height), t2d[15]);
			GUI.DrawTexture(new Rect(pos[12].x+pos[16].x , pos[12].y+pos[16].y , t2d[18].width, t2d[18].height), t2d[16]);
			
			//枠呼び出し
			GUI.DrawTexture(new Rect(pos[17].x , pos[17].y, t2d[17].width, t2d[17].height), t2d[17]);
		}
		
		// Same layout without input during the intro and transition states.
		if (typenum == 1 || typenum == 2 || typenum == 4)
		{
			//ロードボタン
			GUI.DrawTexture(new Rect(pos[1].x , pos[1].y, t2d[1].width, t2d[1].height), t2d[1]);
			
			//欠損寄せつで行えるようにしてみる。
			if(GameFrom.Equals("GameMain") || GameFrom.Equals("SaveScene") || GameFrom.Equals("CMap1"))
			{
				// The save button only appears for the same three origins as above.
				GUI.DrawTexture(new Rect(pos[2].x , pos[2].y, t2d[2].width, t2d[2].height), t2d[2]);
			}
			
			if(GameFrom.Equals("GameMain") || GameFrom.Equals("SaveScene") || GameFrom.Equals("CMap1"))
			{
				GUI.DrawTexture(new Rect(pos[3].x , pos[3].y, t2d[3].width, t2d[3].height), t2d[3]);
			}
			GUI.DrawTexture(new Rect(pos[9].x , pos[9].y, t2d[9].width, t2d[9].height), t2d[9]);
			GUI.DrawTexture(new Rect(pos[10].x , pos[10].y, t2d[10].width, t2d[10].height), t2d[10]);
			GUI.DrawTexture(new Rect(pos[11].x , pos[11].y, t2d[11].width, t2d[11].height), t2d[11]);
			GUI.DrawTexture(new Rect(pos[12].x , pos[12].y, t2d[12].width, t2d[12].height), t2d[12]);
			
			//SaveData鯖部分
			GUI.DrawTexture(new Rect(pos[9].x+pos[13].x , pos[9].y+pos[13].y , t2d[18].width, t2d[18].height), t2d[13]);
			GUI.DrawTexture(new Rect(pos[10].x+pos[14].x , pos[10].y+pos[14].y , t2d[18].width, t2d[18].height), t2d[14]);
			GUI.DrawTexture(new Rect(pos[11].x+pos[15].x , pos[11].y+pos[15].y , t2d[18].width, t2d[18].height), t2d[15]);
			GUI.DrawTexture(new Rect(pos[12].x+pos[16].x , pos[12].y+pos[16].y , t2d[18].width, t2d[18].height), t2d[16]);
			
			//枠呼び出し
			GUI.DrawTexture(new Rect(pos[17].x , pos[17].y, t2d[17].width, t2d[17].height), t2d[17]);
		}
		
		//savetext
		if(pagenum == 1)
		{
			// Text starts 220 pixels right and 20 pixels down inside its frame and wraps to the
			// frame width minus 230; only rows with a save file get text.
			if(savedata[1]==1)
			{
			    GUI.Label (new Rect(pos[9].x+220, pos[9].y+20, t2d[10].width-230, t2d[9].height-30), savetext[0] , fstyle);
			}
			if(savedata[2]==1)
			{
			    GUI.Label (new Rect(pos[10].x+220, pos[10].y+20, t2d[10].width-230, t2d[10].height-30), savetext[1] , fstyle);
			}
			if(savedata[3]==1)
			{
			    GUI.Label (new Rect(pos[11].x+220, pos[11].y+20, t2d[11].width-230, t2d[11].height-30), savetext[2] , fstyle);
			}
			if(savedata[4]==1)
			{
			    GUI.Label (new Rect(pos[12].x+220, pos[12].y+20, t2d[12].width-230, t2d[12].height-30), savetext[3] , fstyle);
			}
			// Page 1 labels its rows 1 to 4 with single digits at numpos[0] to [3].
			GUI.DrawTexture(new Rect(numpos[0].x, numpos[0].y, buttonnum[0].width, buttonnum[0].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[1].x, numpos[1].y, buttonnum[1].width, buttonnum[1].height), buttonnum[2]);
			GUI.DrawTexture(new Rect(numpos[2].x, numpos[2].y, buttonnum[2].width, buttonnum[2].height), buttonnum[3]);
			GUI.DrawTexture(new Rect(numpos[3].x, numpos[3].y, buttonnum[3].width, buttonnum[3].height), buttonnum[4]);
		}
		else if(pagenum == 2)
		{
			if(savedata[5]==1)
			{
			    GUI.Label (new Rect(pos[9].x+220, pos[9].y+20, t2d[10].width-230, t2d[9].height-30), savetext[0] , fstyle);
			}
			if(savedata[6]==1)
			{
			    GUI.Label (new Rect(pos[10].x+220, pos[10].y+20, t2d[10].width-230, t2d[10].height-30), savetext[1] , fstyle);
			}
			if(savedata[7]==1)
			{
			    GUI.Label (new Rect(pos[11].x+220, pos[11].y+20, t2d[11].width-230, t2d[11].height-30), savetext[2] , fstyle);
			}
			if(savedata[8]==1)
			{
			    GUI.Label (new Rect(pos[12].x+220, pos[12].y+20, t2d[12].width-230, t2d[12].height-30), savetext[3] , fstyle);
			}
			// Page 2 labels its rows 5 to 8.
			GUI.DrawTexture(new Rect(numpos[0].x, numpos[0].y, buttonnum[0].width, buttonnum[0].height), buttonnum[5]);
			GUI.DrawTexture(new Rect(numpos[1].x, numpos[1].y, buttonnum[1].width, buttonnum[1].height), buttonnum[6]);
			GUI.DrawTexture(new Rect(numpos[2].x, numpos[2].y, buttonnum[2].width, buttonnum[2].height), buttonnum[7]);
			GUI.DrawTexture(new Rect(numpos[3].x, numpos[3].y, buttonnum[3].width, buttonnum[3].height), buttonnum[8]);
		}
		else if(pagenum == 3)
		{
			if(savedata[9]==1)
			{
			    GUI.Label (new Rect(pos[9].x+220, pos[9].y+20, t2d[10].width-230, t2d[9].height-30), savetext[0] , fstyle);
			}
			if(savedata[10]==1)
			{
			    GUI.Label (new Rect(pos[10].x+220, pos[10].y+20, t2d[10].width-230, t2d[10].height-30), savetext[1] , fstyle);
			}
			if(savedata[11]==1)
			{
			    GUI.Label (new Rect(pos[11].x+220, pos[11].y+20, t2d[11].width-230, t2d[11].height-30), savetext[2] , fstyle);
			}
			if(savedata[12]==1)
			{
			    GUI.Label (new Rect(pos[12].x+220, pos[12].y+20, t2d[12].width-230, t2d[12].height-30), savetext[3] , fstyle);
			}
			// Page 3 mixes both forms: row 1 shows the single digit 9, and rows 2 to 4 use tens
			// and ones pairs to show 10, 11 and 12.
			GUI.DrawTexture(new Rect(numpos[0].x, numpos[0].y, buttonnum[9].width, buttonnum[9].height), buttonnum[9]);
			GUI.DrawTexture(new Rect(numpos[6].x, numpos[6].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[7].x, numpos[7].y, buttonnum[0].width, buttonnum[0].height), buttonnum[0]);
			GUI.DrawTexture(new Rect(numpos[8].x, numpos[8].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[9].x, numpos[9].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[10].x, numpos[10].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[11].x, numpos[11].y, buttonnum[2].width, buttonnum[2].height), buttonnum[2]);
		}
		else if(pagenum == 4)
		{
			if(savedata[13]==1)
			{
			    GUI.Label (new Rect(pos[9].x+220, pos[9].y+20, t2d[10].width-230, t2d[9].height-30), savetext[0] , fstyle);
			}
			if(savedata[14]==1)
			{
			    GUI.Label (new Rect(pos[10].x+220, pos[10].y+20, t2d[10].width-230, t2d[10].height-30), savetext[1] , fstyle);
			}
			if(savedata[15]==1)
			{
			    GUI.Label (new Rect(pos[11].x+220, pos[11].y+20, t2d[11].width-230, t2d[11].height-30), savetext[2] , fstyle);
			}
			if(savedata[16]==1)
			{
			    GUI.Label (new Rect(pos[12].x+220, pos[12].y+20, t2d[12].width-230, t2d[12].height-30), savetext[3] , fstyle);
			}
			// Page 4 draws 13 to 16 with the pairs at numpos[4] to [11].
			GUI.DrawTexture(new Rect(numpos[4].x, numpos[4].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[5].x, numpos[5].y, buttonnum[3].width, buttonnum[3].height), buttonnum[3]);
			GUI.DrawTexture(new Rect(numpos[6].x, numpos[6].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[7].x, numpos[7].y, buttonnum[4].width, buttonnum[4].height), buttonnum[4]);
			GUI.DrawTexture(new Rect(numpos[8].x, numpos[8].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[9].x, numpos[9].y, buttonnum[5].width, buttonnum[5].height), buttonnum[5]);
			GUI.DrawTexture(new Rect(numpos[10].x, numpos[10].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[11].x, numpos[11].y, buttonnum[6].width, buttonnum[6].height), buttonnum[6]);
		}
		else if(pagenum == 5)
		{
			if(savedata[17]==1)
			{
			    GUI.Label (new Rect(pos[9].x+220, pos[9].y+20, t2d[10].width-230, t2d[9].height-30), savetext[0] , fstyle);
			}
			if(savedata[18]==1)
			{
			    GUI.Label (new Rect(pos[10].x+220, pos[10].y+20, t2d[10].width-230, t2d[10].height-30), savetext[1] , fstyle);
			}
			if(savedata[19]==1)
			{
			    GUI.Label (new Rect(pos[11].x+220, pos[11].y+20, t2d[11].width-230, t2d[11].height-30), savetext[2] , fstyle);
			}
			if(savedata[20]==1)
			{
			    GUI.Label (new Rect(pos[12].x+220, pos[12].y+20, t2d[12].width-230, t2d[12].height-30), savetext[3] , fstyle);
			}
			// Page 5 draws 17 to 20. Pages 6 to 10 have no text or number block in this chain.
			GUI.DrawTexture(new Rect(numpos[4].x, numpos[4].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[5].x, numpos[5].y, buttonnum[7].width, buttonnum[7].height), buttonnum[7]);
			GUI.DrawTexture(new Rect(numpos[6].x, numpos[6].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[7].x, numpos[7].y, buttonnum[8].width, buttonnum[8].height), buttonnum[8]);
			GUI.DrawTexture(new Rect(numpos[8].x, numpos[8].y, buttonnum[1].width, buttonnum[1].height), buttonnum[1]);
			GUI.DrawTexture(new Rect(numpos[9].x, numpos[9].y, buttonnum[9].width, buttonnum[9].height), buttonnum[9]);
			GUI.DrawTexture(new Rect(numpos[10].x, numpos[10].y, buttonnum[2].width, buttonnum[2].height), buttonnum[2]);
			GUI.DrawTexture(new Rect(numpos[11].x, numpos[11].y, buttonnum[0].width, buttonnum[0].height), buttonnum[0]);
		}
		
		if (blsw)		//明転/暗転の処理達
		{
			// Drawn after everything else, so the black cover hides all controls; it is sized by
			// the image, not the screen.
			GUI.DrawTexture(new Rect(winaspx, winaspy, bgblack.width, bgblack.height), bgblack);
		}
		//ホバレ処理
        HoverChack();
    }
    
	//ロールオーバー確認
    void HoverChack()
	{
        // GUI.tooltip holds the tooltip of the control under the mouse from this OnGUI pass, and
        // is empty when none is hovered.
        string strFocused = GUI.tooltip;
        if(strFocused != string.Empty)
		{
			// Holds the release timer while anything is hovered, so the release branch starts 0.3
			// seconds after the pointer leaves all controls.
			timecount = 0.3f;
			
			//記録検査（masterページ）
			if(typenum == 3)
			{
			    //このビューブロックとりあえず共通条件式。
			    if(strFocused == "1")
			    {
					// Exactly one nowflg entry can be 1 per pass, namely the one whose number
					// equals the tooltip.
					nowflg[1] = 1;
			    }
			    else
			    {
					nowflg[1] = 0;
			    }
			    if(strFocused == "2")
			    {
					nowflg[2] = 1;
			    }
			    else
			    {
					nowflg[2] = 0;
			    }
			    if(strFocused == "3")
			    {
					nowflg[3] = 1;
			    }
			    else
			    {
					nowflg[3] = 0;
			    }
			    if(strFocused == "4")
			    {
					nowflg[4] = 1;
			    }
			    else
			    {
					nowflg[4] = 0;
			    }
			    if(strFocused == "5")
			    {
					nowflg[5] = 1;
			    }
			    else
			    {
					nowflg[5] = 0;
			    }
			    if(strFocused == "6")
			    {
					nowflg[6] = 1;
			    }
			    else
			    {
					nowflg[6] = 0;
			    }
			    if(strFocused == "7")
			    {
					nowflg[7] = 1;
			    }
			    else
			    {
					nowflg[7] = 0;
			    }
			    if(strFocused == "8")
			    {
					nowflg[8] = 1;
			    }
			    else
			    {
					nowflg[8] = 0;
			    }
			    if(strFocused == "13") //セーブ番号テクスチ1
			    {
					nowflg[13] = 1;
			    }
			    else
			    {
					nowflg[13] = 0;
			    }
			    if(strFocused == "14") //セーブ番号テクスチ2
			    {
					nowflg[14] = 1;
			    }
			    else
			    {
					nowflg[14] = 0;
			    }
			    if(strFocused == "15") //セーブ番号テクスチ3
			    {
					nowflg[15] = 1;
			    }
			    else
			    {
					nowflg[15] = 0;
			    }
			    if(strFocused == "16") //セーブ番号テクスチ4
			    {
					nowflg[16] = 1;
			    }
			    else
			    {
					nowflg[16] = 0;
			    }
			    if(strFocused == "17") //セーブ枠テクスチ
			    {
					nowflg[17] = 1;
			    }
			    else
			    {
					nowflg[17] = 0;
			    }
			    if(strFocused == "9")
			    {
					nowflg[9] = 1; //セーブ1ボタン
			    }
			    else
			    {
					nowflg[9] = 0;
			    }
			    if(strFocused == "10")
			    {
					nowflg[10] = 1; //セーブ2ボタン
			    }
			    else
			    {
					nowflg[10] = 0;
			    }
			    if(strFocused == "11")
			    {
					nowflg[11] = 1; //セーブ3ボタン
			    }
			    else
			    {
					nowflg[11] = 0;
			    }
			    if(strFocused == "12")
			    {
					nowflg[12] = 1; //セーブ4ボタン
			    }
			    else
			    {
					nowflg[12] = 0;
			    }
			    
			    //タイトル順にホバーフラグを付けるが、現在のページが場合はスキップし、共通の音付き。
			    //mastertitle
			    int hoversw = 0;     //音のために必要（多分）
			    // Comparing with didflg reloads a texture only when the hover state changes, not
			    // on every OnGUI pass, and hoversw makes the hover sound play once per change.
			    if(nowflg[1] != didflg[1])
			    {
					// The hover sound plays once per change, even if several buttons change in one
					// pass.
					hoversw = 1;
					didflg[1] = nowflg[1];
				    if(strFocused == "1")
				    {
					    t2d[1] = LoadTexture2D("saveloadimage",(btn_start_on));
				    }
				    else
				    {
					    t2d[1] = LoadTexture2D("saveloadimage",(btn_start));
				    }
				}
			    if(nowflg[2] != didflg[2])
			    {
					hoversw = 1;
					didflg[2] = nowflg[2];
				    if(strFocused == "2")
				    {
					    t2d[2] = LoadTexture2D("saveloadimage",(btn_save_on));
				    }
				    else
				    {
					    t2d[2] = LoadTexture2D("saveloadimage",(btn_save));
				    }
				}
			    if(nowflg[3] != didflg[3])
			    {
					hoversw = 1;
					didflg[3] = nowflg[3];
				    if(strFocused == "3")
				    {
					    t2d[3] = LoadTexture2D("saveloadimage",(btn_back_on));
				    }
				    else
				    {
					    t2d[3] = LoadTexture2D("saveloadimage",(btn_back));
				    }
				}
			    
			    //masterpage（ページは今が場合はスキップ）
			    if(nowflg[4] != didflg[4])
			    {
					// The current page's button is skipped so it keeps its highlight; its didflg
					// is not updated, so the check repeats each pass.
					if(pagenum != 1)
					{
					    hoversw = 1;
				        didflg[4] = nowflg[4];
				        if(strFocused == "4")
				        {
					        t2d[4] = LoadTexture2D("saveloadimage",(pbtn_sel_on[0]));
				        }
				        else
				        {
					        t2d[4] = LoadTexture2D("saveloadimage",(pbtn_sel[0]));
				        }
					}
				}
			    if(nowflg[5] != didflg[5])
			    {
					if(pagenum != 2)
					{
					    hoversw = 1;
					    didflg[5] = nowflg[5];
				        if(strFocused == "5")
				        {
					        t2d[5] = LoadTexture2D("saveloadimage",(pbtn_sel_on[1]));
				        }
				        else
				        {
					        t2d[5] = LoadTexture2D("saveloadimage",(pbtn_sel[1]));
				        }
					}
				}
			    if(nowflg[6] != didflg[6])
			    {
					if(pagenum != 3)
					{
					    hoversw = 1;
					    didflg[6] = nowflg[6];
				        if(strFocused == "6")
				        {
					        t2d[6] = LoadTexture2D("saveloadimage",(pbtn_sel_on[2]));
				        }
				        else
				        {
					        t2d[6] = LoadTexture2D("saveloadimage",(pbtn_sel[2]));
				        }
					}
				}
			    if(nowflg[7] != didflg[7])
			    {
					if(pagenum != 4)
					{
					    hoversw = 1;
					    didflg[7] = nowflg[7];
				        if(strFocused == "7")
				        {
					        t2d[7] = LoadTexture2D("saveloadimage",(pbtn_sel_on[3]));
				        }
				        else
				        {
					        t2d[7] = LoadTexture2D("saveloadimage",(pbtn_sel[3]));
				        }
					}
				}
			    if(nowflg[8] != didflg[8])
			    {
					if(pagenum != 5)
					{
					    hoversw = 1;
					    didflg[8] = nowflg[8];
				        if(strFocused == "8")
				        {
					        t2d[8] = LoadTexture2D("saveloadimage",(pbtn_sel_on[4]));
				        }
				        else
				        {
					        t2d[8] = LoadTexture2D("saveloadimage",(pbtn_sel[4]));
				        }
					}
				}
			    
			    //セーブページ（変更保留、変更良し）置き換え式。
			    if(nowflg[9] != didflg[9])
			    {
			        // didflg[9] to [12] are not set to 1 in this method, so a hovered row's nowflg
			        // of 1 always differs and the frame follows the hovered slot on every pass.
			        pos[17].x = 284 + winaspx;                   //データ1 x
			        pos[17].y = 123 + winaspy;                   //データ1 y
			    }
			    if(nowflg[10] != didflg[10])
			    {
			        pos[17].x = 284 + winaspx;                  //データ2 x
			        pos[17].y = 243 + winaspy;                   //データ2 y
			    }
			    if(nowflg[11] != didflg[11])
			    {
			        pos[17].x = 284 + winaspx;                   //データ3 x
			        pos[17].y = 363 + winaspy;                   //データ3 y
			    }
			    if(nowflg[12] != didflg[12])
			    {
			        pos[17].x = 284 + winaspx;                   //データ4 x
			        pos[17].y = 483 + winaspy;                   //データ4 y
			    }
			    
			    // LoadSE is called with the hover sound name only when some highlight changed in
			    // this pass.
			    if(hoversw==1)
			    {
				    //ＳＥロード
				    CreateSeScript.instanse.LoadSE("sys_over");
				}
			}
		}
		else
		{
			//タイマー動作
			timecount -= Time.deltaTime;
			// This branch runs only when nothing is hovered; after 0.3 seconds every highlighted
			// button is restored, and further checks follow every 1.0 second.
			if(timecount < 0)
			{
				timecount = 1.0f;
				
				//masterタイトル
				if(didflg[1] == 1)
				{
					nowflg[1] = 0;
					didflg[1] = 0;
					t2d[1] = LoadTexture2D("saveloadimage",(btn_start));
				}
				if(didflg[2] == 1)
				{
					nowflg[2] = 0;
					didflg[2] = 0;
					t2d[2] = LoadTexture2D("saveloadimage",(btn_save));
				}
				if(didflg[3] == 1)
				{
					nowflg[3] = 0;
					didflg[3] = 0;
					t2d[3] = LoadTexture2D("saveloadimage",(btn_back));
				}
				
				//masterpage
				if(didflg[4] == 1)
				{
					// The current page's highlight is kept, matching the skip in the hover branch.
					if(pagenum != 1)
					{
				        nowflg[4] = 0;
				        didflg[4] = 0;
					    t2d[4] = LoadTexture2D("saveloadimage",(pbtn_sel[0]));
					}
				}
				if(didflg[5] == 1)
				{
					if(pagenum != 2)
					{
				        nowflg[5] = 0;
				        didflg[5] = 0;
					    t2d[5] = LoadTexture2D("saveloadimage",(pbtn_sel[1]));
					}
				}
				if(didflg[6] == 1)
				{
					if(pagenum != 3)
					{
				        nowflg[6] = 0;
				        didflg[6] = 0;
					    t2d[6] = LoadTexture2D("saveloadimage",(pbtn_sel[2]));
					}
				}
				if(didflg[7] == 1)
				{
					if(pagenum != 4)
					{
				        nowflg[7] = 0;
				        didflg[7] = 0;
					    t2d[7] = LoadTexture2D("saveloadimage",(pbtn_sel[3]));
					}
				}
				if(didflg[8] == 1)
				{
					if(pagenum != 5)
					{
				        nowflg[8] = 0;
				        didflg[8] = 0;
					    t2d[8] = LoadTexture2D("saveloadimage",(pbtn_sel[4]));
					}
				}
				
				//saveslot
				if(didflg[9] == 1)
				{
					nowflg[9] = 0;
					didflg[9] = 0;
				}
				if(didflg[10] == 1)
				{
					nowflg[10] = 0;
					didflg[10] = 0;
				}
				if(didflg[11] == 1)
				{
					nowflg[11] = 0;
					didflg[11] = 0;
				}
				if(didflg[12] == 1)
				{
					nowflg[12] = 0;
					didflg[12] = 0;
				}
				// With all slot flags at 0, the selection frame is parked off-screen again.
				if(didflg[9] == 0 && didflg[10] == 0 && didflg[11] == 0 && didflg[12] == 0)
				{
			        pos[17].x = 2000;               //boxキソ
			        pos[17].y = 2000;               //boxキソ
				}
			}
		}
	}
	
	//Escボタンを押したら
	public void PushEsc()
	{
		// The black cover is shown at once, and Update handles the exit: back to the game for
		// in-game origins (acmv 3), to the title otherwise (acmv 5).
		blsw = true;                      //フェードアウトへ
		if(GameFrom == "GameMain" || GameFrom == "SaveScene" || GameFrom.Equals("CMap1") )
		{
			typenum = 4;
		    acmv=3;
		}
		else
		{
			typenum = 4;
		    acmv=5;
		}
	}
	
	/// <summary>
	/// InfoReset.
	/// </summary>
	public void InfoReset()
	{
		// Returns to the input state after an outside prompt ends, clears the clicked row and
		// restores the plain start button image.
		typenum = 3;                   //state3
		touchbox = 0;                 //番号リセット
		t2d[1] = LoadTexture2D("saveloadimage",(btn_start));
	}
	
	/// <summary>
	/// InfoDoLoad.
	/// </summary>
	public void InfoDoLoad()
	{
		// Public entry that continues a pending load through LoadActive, using the will_loadnum
		// set when the slot was clicked.
		LoadActive();
	}
	
	/// <summary>
	/// ChangeBG.
	/// </summary>
	/// <param name="file_name">背景のファイル名</param>
	public void ChangeBG(string file_name)
	{
		// Replaces the background with an image from the bgimage folder; the name is used as
		// given, with ".png" added.
		t2d[0] = LoadTexture2D("bgimage",(file_name));
	}
	
	//syokikaFile
	private void LoadsystemRead()
	{
		// The config path is relative to the data folder; lines are split on CR and LF with
		// empties removed, so blank lines do not count toward the positional lines below.
		FileInfo fileInfo = new FileInfo(Application.dataPath + "/../GameMaterial/system/saveload");
		
		try
		{
			using (StreamReader reader = new StreamReader(fileInfo.OpenRead(), Encoding.UTF8))
		    {
		    	char[] delimiter = new char[] { '\r', '\n' };       //区切り文字
			    loadsystem = reader.ReadToEnd().Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
            }
		}
		catch (FileNotFoundException)
		{
			Debug.Log("ファイルが見つかりません。");
		}
		
		// Tokens are split on spaces and '=', so "page1 = a b" becomes ["page1", "a", "b"].
		char[] delimiter2 = new char[] { ' ','=' };          //区切り文字
		string[] each_line_textf;
		
		for(int i=0;i<loadsystem.Length;i++)
		{
			each_line_textf = loadsystem[i].Split(delimiter2, System.StringSplitOptions.RemoveEmptyEntries);
			// The first six non-blank lines are read by position and hold values only: for example
			// a third line "a b" gives btn_save = "a" and btn_save_on = "b".
			if(i==0)
			{
				wall_save = each_line_textf[0];
			}
			else if(i==1)
			{
				wall_load = each_line_textf[0];
			}
			else if(i==2)
			{
				btn_save = each_line_textf[0];
				btn_save_on = each_line_textf[1];
			}
			else if(i==3)
			{
				btn_load = each_line_textf[0];
				btn_load_on = each_line_textf[1];
			}
			else if(i==4)
			{
				btn_start = each_line_textf[0];
				btn_start_on = each_line_textf[1];
			}
			else if(i==5)
			{
				btn_back = each_line_textf[0];
				btn_back_on = each_line_textf[1];
			}
			else if(each_line_textf[0] == "page1")
			{
				pbtn_sel[0] = each_line_textf[1];
				pbtn_sel_on[0] = each_line_textf[2];
			}
			else if(each_line_textf[0] == "page2")
			{
				pbtn_sel[1] = each_line_textf[1];
				pbtn_sel_on[1] = each_line_textf[2];
			}
			else if(each_line_textf[0] == "page3")
			{
				pbtn_sel[2] = each_line_textf[1];
				pbtn_sel_on[2] = each_line_textf[2];
			}
			else if(each_line_textf[0] == "page4")
			{
				pbtn_sel[3] = each_line_textf[1];
				pbtn_sel_on[3] = each_line_textf[2];
			}
			else if(each_line_textf[0] == "page5")
			{
				pbtn_sel[4] = each_line_textf[1];
				pbtn_sel_on[4] = each_line_textf[2];
			}
			else if(each_line_textf[0] == "page6")
			{
				pbtn_sel[5] = each_line_textf[1];
				pbtn_sel_on[5] = each_line_textf[2];
			}
			else if(each_line_textf[0] == "page7")
			{
				pbtn_sel[6] = each_line_textf[1];
				pbtn_sel_on[6] = each_line_textf[2];
			}
			else if(each_line_textf[0] == "page8")
			{
				pbtn_sel[7] = each_line_textf[1];
				pbtn_sel_on[7] = each_line_textf[2];
			}
			else if(each_line_textf[0] == "page9")
			{
				pbtn_sel[8] = each_line_textf[1];
				pbtn_sel_on[8] = each_line_textf[2];
			}
			else if(each_line_textf[0] == "page10")
			{
				pbtn_sel[9] = each_line_textf[1];
				pbtn_sel_on[9] = each_line_textf[2];
			}
			else if(each_line_textf[0] == "sam_bg")
			{
				sl_sam_bg = each_line_textf[1];
			}
			else if(each_line_textf[0] == "hide")
			{
				sl_hide = each_line_textf[1];
			}
			else if(each_line_textf[0] == "waku")
			{
				sl_waku = each_line_textf[1];
			}
			else if(each_line_textf[0] == "num0")
			{
				number_0 = each_line_textf[1];
			}
			else if(each_line_textf[0] == "num1")
			{
				number_1 = each_line_textf[1];
			}
			else if(each_line_textf[0] == "num2")
			{
				number_2 = each_line_textf[1];
			}
			else if(each_line_textf[0] == "num3")
			{
				number_3 = each_line_textf[1];
			}
			else if(each_line_textf[0] == "num4")
			{
				number_4 = each_line_textf[1];
			}
			else if(each_line_textf[0] == "num5")
			{
				number_5 = each_line_textf[1];
			}
			else if(each_line_textf[0] == "num6")
			{
				number_6 = each_line_textf[1];
			}
			else if(each_line_textf[0] == "num7")
			{
				number_7 = each_line_textf[1];
			}
			else if(each_line_textf[0] == "num8")
			{
				number_8 = each_line_textf[1];
			}
			else if(each_line_textf[0] == "num9")
			{
				number_9 = each_line_textf[1];
			}
		}
	}
	
	//ファイル読み込み（ディレクトリ/ファイル名＋拡張子）
	//ファイル読み込み様関数
    private byte[] LoadBytes(string path) 
	{
		// Reads the whole file into memory; FileMode.Open throws if the file does not exist.
		FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
		BinaryReader reader = new BinaryReader(stream);
		byte[] buffer = reader.ReadBytes((int)reader.BaseStream.Length);
		// Closing the BinaryReader also closes the FileStream under it.
		reader.Close();
        return buffer;
    }
    
	//画像読み込み
	public Texture2D LoadTexture2D(string folder_name, string file_name)
	{
		// Texture2D.LoadImage resizes the 0x0 texture to the decoded PNG. Folder "saveloadimage"
		// and name "x" read GameMaterial/saveloadimage/x.png beside the data folder.
		Texture2D texture = new Texture2D(0, 0);
		texture.LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".png"));
		return texture;
	}
	
	//クイックロード部分
	/// <summary>
	/// LoadSaveData.
	/// </summary>
	/// <returns>The save data.</returns>
	private static string LoadSaveData(string filename)
	{
		// Static, and stores the lines in the static texts field, so every call replaces the lines
		// of the previous one.
		FileInfo fileInfo = new FileInfo(Application.dataPath + "/../GameMaterial/SaveData/" + filename);
		
		try
		{
			using (StreamReader reader = new StreamReader(fileInfo.OpenRead(), Encoding.UTF8))
		    {
		    	char[] delimiter = new char[] { '\r', '\n' };       //区切り文字
			    texts = reader.ReadToEnd().Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
            }
		}
		catch (FileNotFoundException)
		{
			Debug.Log("シナリオファイルが見つかりません。");
		}
		//ゲームファイルを一部移すためにHUD時の表記にする。
		string save_texts = texts[12];
		// Replace removes every occurrence of "nowtext ", not only a leading one; "nowtext Hello"
		// becomes "Hello".
		save_texts = save_texts.Replace("nowtext ", string.Empty);
		return save_texts;
	}
}
