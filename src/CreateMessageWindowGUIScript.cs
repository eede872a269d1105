using UnityEngine;
using System;
using System.IO;
using System.Text;

public class CreateMessageWindowGUIScript : MonoBehaviour {
	public static CreateMessageWindowGUIScript instanse;
	private string[] system;
	private string mes_window;
	private string name_window;
	private string Sys_auto;
	private string Sys_auto_on;
	private string Sys_autoN;
	private string Sys_skip;
	private string Sys_skip_on;
	private string Sys_skipN;
	private string Sys_config;
	private string Sys_config_on;
	private string Sys_configN;
	private string Sys_qsave;
	private string Sys_qsave_on;
	private string Sys_qsaveN;
	private string Sys_qload;
	private string Sys_qload_on;
	private string Sys_qloadN;
	private string Sys_save;
	private string Sys_save_on;
	private string Sys_saveN;
	private string Sys_load;
	private string Sys_load_on;
	private string Sys_loadN;
	public SpriteRenderer[] sr=new SpriteRenderer[3];

	private string show_message = "empty";
	public string show_name = string.Empty;

	private float winaspx = 0f;//=winaspy
	private float winaspy = 0f;
	private Vector2[] pos = new Vector2 [3];

	private int[] nowflg = new int[20];//それぞれのシステムボタンのホバーフラグ
	private int[] didflg =new int[20];//それぞれのシステムボタンのホバーチェック用フラグ

	private int size = 4;//背景,メッセージウィンドウ,ネームウィンドウ,セレクターウィンドウ
	private Texture2D[] t2d;//背景,メッセージウィンドウ,ネームウィンドウ,セレクターウィンドウ
	private Texture2D[] t3d;

	private string[] cl_text;
	private bool cl_sw;
	private int cl_daycount=0;
	private int cl_levelnum=0;
	private Texture2D[] c2d;
	private Texture2D bgblack;
	private bool blsw;

	private bool acrossnow=false;//全ての行動で値をTRUEにしときーフェードアウトにかかる時間はフェードの秒数。
	private float acrosstimer=0.1f;//フェードの時間。使いたいフェードの時間と合わせる。
	private string levelname= string.Empty;//セーブ済みのシナリオをロードさせる場合、ここをゲード入れて
							//上のように修正
	private bool oldFscreen=false;
	private int CursorNum=0;
	private float timecount=0f;
	private float feedcnt=0f;

	private int buttonMargin=24;
	private int buttonsize=7;//音、スキップ,,二文字ずつの時は6に変更
	private Vector2[] bpos=new Vector2[7];

	private Texture2D[] btn;
	private string hover="";
	private int hosw=0;

	private int CalenderPosx=-1000;
	private float Calenderf=0f;

	private int cfwcnt=0;

	private float scroll;

	private GUIStyle[] style = new GUIStyle[3];
	private GUIStyle Buttonstyle=new GUIStyle();
	private GUIStyle[] selectstyle = new GUIStyle[10];

	private int[] msw_margin = new int[4]{25,15,70,40};
	private int[] naw_margin = new int[4];

	private int[] sel_margin2 = new int[5]{10,20,30,60,110};
	private int[] sel_margin3 = new int[6]{10,20,30,50,90,130};
	private int[] sel_margin4 = new int[7]{10,20,30,50,80,110,140};

	private int m_textPos = 0;
	private int m_curTim = 0;
	private static string[] jumpstg=new string[20];
	private static int speed = 100;
	public int didc = 0;
	private int WordSpeed = 1;
	private int AutoSpeed = 1;
	public float waittime = 0f;
	public float autotime = 0f;
	public float clickbuttontimer = 0f;
	private Color didcolor=new Color(0f,0f,0f);
	private string GameFrom = string.Empty;

	// メッセージウィンドウを開いているか
	public bool DialogSwitch = false;
	// シナリオ管理を止める
	public bool stop_scenario = false;

	public bool TypeScene = false;
	// 選択肢中か
	public bool wait_select = false;
	// クリック中か
	public bool clickbutton = false;
	// メッセージウィンドウを表示するか
	public bool show_msg_window = false;
	// ネームウィンドウを表示するか
	public bool show_name_window = false;
	// すでにテキストが表示されたか
	public bool show_next_text = false;
	// スキップ状態か
	public bool show_skip = false;
	public bool System_show_skip = false;
	public bool AutoModeSwitch = false;
	bool FirstSystem=false;
	bool Qloadsw=true;
	bool LogFirstResetSwitch= false;
	//音
	public bool TutoWait = false;//チュートリアル専用処理
	public bool oneshot1 =false;
	private float oneshottime=0f;
	private int oneshotpoint=0;
	// メッセージウィンドウ内にすでに表示された文章
	string text = "";
	int text_num;
	// Use this for initialization

	void Awake()
	{
		oldFscreen=Screen.fullScreen;
		if (Screen.fullScreen) {
			if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9){
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy=(h-720)/2;
			}else{
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx=(w-1280)/2;
			}
		}
	}

	void Start () {
		GameObject MainCamera = GameObject.Find("Main Camera");
		GameFrom = PlayerPrefs.GetString("from");
		PlayerPrefs.SetString("from","GameMain");
		if (PlayerPrefs.GetString ("jumptarget") != string.Empty) {//恐らくキャラ配置再生用の奴
			TypeScene = true;//チェンジして終了
		}
		instanse = this;
		FirstSystem=true;
		System_show_skip = QSaveQLoadScript.instanse.NonReadSkip;
		t2d=new Texture2D[size];
		t3d=new Texture2D[size];//色付き背景のねーんねじgーいる」
		for (int i = 0; i < size; i++) {
			t3d[i] = new Texture2D(0,0);
			t2d[i] = new Texture2D(0,0);
		}
		for (int i = 0; i < 20; i++) {
			nowflg[i]=0;
			didflg[i]=0;
			jumpstg[i]=string.Empty;
		}
		c2d=new Texture2D[5];
		for (int i = 0; i < 5; i++) {
			c2d[i] = new Texture2D(0,0);
		}

		systemRead();
		bgblack = new Texture2D (0, 0);
		bgblack = FileLoad.LoadTexture2D ("bgimage", "black");
		//もろもろ設定諸おオブジェクト代入
		t2d[0] = FileLoad.LoadTexture2D("sysimage", mes_window);
		t2d[1] = FileLoad.LoadTexture2D("sysimage", name_window);
		t2d[2] = FileLoad.LoadTexture2D("sysimage", "choice_window");
		SetPos();//諸々の座標のセット
		//SpriteRenderer%%%%%%%
		sr[0].sprite = Sprite.Create(t2d[0], new Rect(0,0,t2d[0].width,t2d[0].height), new Vector2(0,1), 1.0f);
		sr[0].transform.localPosition = new Vector3(-640f + pos[0].x, 360f - pos[0].y, 0.0f);
		sr[1].sprite = Sprite.Create(t2d[1], new Rect(0,0,t2d[1].width,t2d[1].height), new Vector2(0,1), 1.0f);
		sr[1].transform.localPosition = new Vector3(-640f + pos[1].x, 360f - pos[1].y, 0.0f);
		sr[2].sprite = Sprite.Create(t2d[2], new Rect(0,0,t2d[2].width,t2d[2].height), new Vector2(0,1), 1.0f);
		sr[2].transform.localPosition = new Vector3(-640f + pos[2].x, 360f - pos[2].y, 0.0f);
		style[0] = new GUIStyle();
		style[0].fontSize = 26;
		style[0].richText = true;
		style[0].wordWrap = true;
		style[0].alignment = TextAnchor.UpperLeft;
		style[0].normal.textColor = Color.white;

		style[1] = new GUIStyle();
		style[1].fontSize = 22;
		style[1].richText = true;
		style[1].wordWrap = false;
		style[1].alignment = TextAnchor.MiddleCenter;
		style[1].normal.textColor = Color.white;


		style[2] = new GUIStyle();
		style[2].fontSize = 22;
		sr[0].GetComponent<Renderer>().enabled = false;
		sr[1].GetComponent<Renderer>().enabled = false;
		sr[2].GetComponent<Renderer>().enabled = false;

		btn = new Texture2D[buttonsize];
		for (int i = 0; i < buttonsize; i++) {
			btn[i] = new Texture2D(0,0);
		}
		btn[0] = FileLoad.LoadTexture2D("sysimage", Sys_auto);//ファイルから呼び出し。右は仮の名前、ten名前で
		btn[1] = FileLoad.LoadTexture2D("sysimage", Sys_skip);
		btn[2] = FileLoad.LoadTexture2D("sysimage", Sys_config);
		btn[3] = FileLoad.LoadTexture2D("sysimage", Sys_qsave);
		btn[4] = FileLoad.LoadTexture2D("sysimage", Sys_qload);
		btn[5] = FileLoad.LoadTexture2D("sysimage", Sys_save);
		btn[6] = FileLoad.LoadTexture2D("sysimage", Sys_load);
		if (TypeScene) {
			btn[3] = FileLoad.LoadTexture2D("sysimage", Sys_qsaveN);//ファイルから呼び出し。右は仮の名前、ten名前で
			btn[4] = FileLoad.LoadTexture2D("sysimage", Sys_qloadN);
			btn[5] = FileLoad.LoadTexture2D("sysimage", Sys_saveN);
			btn[6] = FileLoad.LoadTexture2D("sysimage", Sys_loadN);
		}
		//クイックロードできるかチェック用
		string path  = string.Empty;
		#if UNITY_EDITOR
		path = Application.dataPath + "/../GameMaterial/SaveData/savedata00d";
		#else
		path = Application.dataPath + "/../GameMaterial/SaveData/savedata00d";
		#endif
		if (!File.Exists(path)) {
			Qloadsw = false;
		}

		for (int i = 0; i < 10; i++) {
			selectstyle[i] = new GUIStyle();
			selectstyle[i].fontSize = 22;
			selectstyle[i].richText = true;
			selectstyle[i].wordWrap = true;
			selectstyle[i].alignment = TextAnchor.UpperCenter;
			selectstyle[i].normal.textColor = Color.white;
		}
		//キャラクタの名前を読み込み
		CharaNameSet();
		if (GameFrom == "GameTitle" || GameFrom=="SceneMode") {
			show_next_text = false;//最初の呼び出しの時だけはかなりのところでブチ切れる
			m_textPos = 0;
			CreateSoundScript.instanse.StopSound();
			LoadScenarioScript.ShowTextNumPlus();
			text = LoadScenarioScript.GetShowText();
			text_num = LoadScenarioScript.GetShowTextLength();
			FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 1.1f);
			string voicename = string.Empty;
			voicename = QSaveQLoadScript.instanse.ReturnVoicename();
			string logtext = string.Empty;
			logtext = QSaveQLoadScript.instanse.ReturnText();
			string name = string.Empty;
			name = QSaveQLoadScript.instanse.ReturnName();
			if(voicename!=string.Empty && voicename != "empty"){
				LoadScenarioScript.log_voice[0]=voicename;
				LoadScenarioScript.logs_vs[0]=1;
			}else{
				LoadScenarioScript.log_voice[0]="empty";
				LoadScenarioScript.logs_vs[0]=0;
			}
			LoadScenarioScript.log_num = 1;
			if(name =="empty"){
				LoadScenarioScript.logs[0] =logtext;
			}else{
				LoadScenarioScript.logs[0] =name + string.Empty + logtext;
			}
		}
		if(GameFrom=="SaveScene" || GameFrom=="LoadScene"||GameFrom=="GameConfig"){
			blsw=true;
			QSaveQLoadScript.instanse.LoadBackLog();
			QSaveQLoadScript.instanse.AgainGameData1();
			QSaveQLoadScript.instanse.AgainGameData2();
			CreateVoiceScript.instanse.StopVoice();
			show_msg_window = true;
			show_next_text = true;
			clickbutton = false;
			wait_select = false;
			show_skip=false;
			clickbutton = false;
		}
		if(GameFrom=="GameMap"){
			blsw=true;
			QSaveQLoadScript.instanse.LoadBackLog();
			QSaveQLoadScript.instanse.AgainGameData1();
			QSaveQLoadScript.instanse.AgainGameData2();
			CreateVoiceScript.instanse.StopVoice();
			clickbutton = false;
			string voicename = string.Empty;
			voicename = QSaveQLoadScript.instanse.ReturnVoicename();
			string text = string.Empty;
			text = QSaveQLoadScript.instanse.ReturnText();
			Debug.Log(voicename);
			if(voicename!=string.Empty && voicename != "empty"){
				LoadScenarioScript.log_voice[LoadScenarioScript.log_num]=voicename;
				LoadScenarioScript.logs_vs[LoadScenarioScript.log_num]=1;
			}else{
				LoadScenarioScript.log_voice[LoadScenarioScript.log_num]="empty";
				LoadScenarioScript.logs_vs[LoadScenarioScript.log_num]=0;
			}
			LoadScenarioScript.logs[LoadScenarioScript.log_num] =text;
			LoadScenarioScript.log_num ++;
		}
		if (PlayerPrefs.GetString ("base") != "GameMain") {
			LoadScenarioScript.resetlog ();
			LogFirstResetSwitch = true;
		}
		if (PlayerPrefs.GetString ("base") == "LoadGame" || PlayerPrefs.GetString("base") == "GameTitle") {
			string voicename = string.Empty;
			voicename = QSaveQLoadScript.instanse.ReturnVoicename ();
			string text = string.Empty;
			text = QSaveQLoadScript.instanse.ReturnText ();
			string name = string.Empty;
			name = QSaveQLoadScript.instanse.ReturnName ();
			Debug.Log (voicename);
			if (voicename != string.Empty && voicename != "empty") {
				LoadScenarioScript.log_voice [0] = voicename;
				LoadScenarioScript.logs_vs [0] = 1;
			} else {
				LoadScenarioScript.log_voice [0] = "empty";
				LoadScenarioScript.logs_vs [0] = 0;
			}
			LoadScenarioScript.log_num = 1;
			if (name == "empty") {
				LoadScenarioScript.logs [0] = text;
			} else {
				LoadScenarioScript.logs [0] = name + string.Empty + text;
			}
		}
		PlayerPrefs.SetString ("base", "GameMain");
		WordSpeed = QSaveQLoadScript.instanse.WordSpeed;
		AutoSpeed = QSaveQLoadScript.instanse.AutoSpeed;
		QSaveQLoadScript.instanse.LoadDidRead ();

		Debug.Log ("startend");
	}
	private void SetPos(){
		pos[2] = new Vector2(640-t2d[2].width/2, 360-t2d[2].height);
		pos[0]=new Vector2(37,530);
		pos[1]=new Vector2(57,476);
		for (int j = 0; j < 3; j++) {
			pos[j].x += winaspx;
			pos[j].y += winaspy;
		}
		//ボタンの座標
		bpos[0] = new Vector2(298, 698);
		bpos[1] = new Vector2(394, 698);
		bpos[2] = new Vector2(490, 698);
		bpos[3] = new Vector2(586, 698);
		bpos[4] = new Vector2(682, 698);
		bpos[5] = new Vector2(778, 698);
		bpos[6] = new Vector2(874, 698);
		for (int j = 0; j < buttonsize; j++) {
			bpos[j].x += winaspx;
			bpos[j].y += winaspy;
		}
	}

	private void CharaNameSet(){
		string[] subletters;
		float re = 0f;
		float gr = 0f;
		float bl = 0f;
		char[] delimiterChars = {' ', '=' };
		string[] letters = QSaveQLoadScript.instanse.LoadCharaName ();
		CharaName = new string[letters.Length];
		NameColor = new Color[letters.Length];
		for (int j = 0; j < letters.Length; j++) {
			subletters = letters [j].Split (delimiterChars, System.StringSplitOptions.RemoveEmptyEntries);
			CharaName [j] = subletters [0];
			re = float.Parse(subletters [1]);
			gr = float.Parse(subletters [2]);
			bl = float.Parse(subletters [3]);
			NameColor [j] = new Color (re / 255, gr / 255, bl / 255, 1.0f);
		}
	}

	private string[] CharaName;
	private Color[] NameColor;

	void Update () {
		scroll = Input.GetAxis("Mouse ScrollWheel");
		scroll *= -1.0f;

		if (Sprite2DBGImageScript.chenge_bg_prosses == 0 && !DialogSwitch) {//だめなときは止める
			if (QSaveQLoadScript.instanse.didbgano && oneshotpoint == 4 && oneshot1) {
				show_msg_window = false;
				if (oneshottime == 1f) {
					FadeInOutScript.StartAlphaFade (Color.black, false, 2.0f, 0.1f);
				}
				if (oneshottime != 0f) {
					oneshottime -= Time.deltaTime;
					if (oneshottime < 0f) {
						oneshottime = 0f;
					}
				} else {
					QSaveQLoadScript.instanse.AgainGameData2();
					if (LoadScenarioScript.log_num < 2) {
						LoadScenarioScript.log_num = 0;
						LoadScenarioScript.logs_vs[0] = 0;
					} else {
						LoadScenarioScript.logs_vs[LoadScenarioScript.log_num - 2] = 0;
						LoadScenarioScript.log_num -= 2;
					}
					oneshotpoint = 0;
					oneshot1 = false;
					show_msg_window = true;
					FadeInOutScript.StartAlphaFade (Color.black, true, 2.0f, 0.1f);
				}
			}
			if (!CreateScrollViewGUIScript.show_flag && !stop_scenario) {
				// 文章を更新
				if (!show_msg_window) {
					if (Input.GetKeyDown (KeyCode.Return) || Input.GetMouseButtonDown (0) && !clickbutton) {
						show_msg_window = true;
						ChengeActive (show_msg_window);
					}
				}
				if (Input.GetKeyDown (KeyCode.Space) || Input.GetMouseButtonDown (1)) {//メッセージウィンドウの表示切替
					show_msg_window = !show_msg_window;
					ChengeActive (show_msg_window);
				} else if ((Input.GetKeyDown (KeyCode.Return) || scroll > 0f || Input.GetMouseButtonDown (0) && !clickbutton) && show_msg_window && show_next_text && !wait_select && !show_skip && hosw > 4) {//次の文章へ切り替え
					if(!QSaveQLoadScript.instanse.VoiceOffChangePage){
						CreateVoiceScript.instanse.StopVoice();
					}

					didcolor = style[0].normal.textColor;
					style[0].normal.textColor = Color.white;
					show_next_text = false;
					m_textPos = 0;
					LoadScenarioScript.ShowTextNumPlus ();
					text = LoadScenarioScript.GetShowText ();
					text_num = LoadScenarioScript.GetShowTextLength ();
				} else if (Input.GetKeyDown (KeyCode.Return) || scroll > 0f || Input.GetMouseButtonDown (0) && !clickbutton) {//文章を最後まで表示
					if (show_msg_window && !show_next_text && !wait_select && !show_skip) {
						m_textPos = text.Length;
						show_message = text;
					}
				}
				if (oneshot1) {
					if (oneshotpoint == 5) {
						oneshotpoint=4;
						show_msg_window = false;
		
					}
					if (oneshotpoint == 0) {
						QSaveQLoadScript.instanse.AgainGameData2();
						QSaveQLoadScript.instanse.LoadBackLog();
						oneshot1=false;
						blsw=false;
						clickbutton=false;
						show_msg_window=true;
						show_next_text = true;
						wait_select = false;
						show_skip = false;
						if(LogFirstResetSwitch){
							QSaveQLoadScript.instanse.CallFirstlog();
							LogFirstResetSwitch = false;
						}
						FadeInOutScript.StartAlphaFade (Color.black, true, 1.0f, 0.1f);
					}
				}
					
				if (waittime == 0f && !TutoWait) {//一文字ずつ表示
					if (show_msg_window && !show_next_text) {
						int t = (int)(Time.realtimeSinceStartup * 1000);//デフォ3600
						if (WordSpeed == 1) {
							speed = 120;
						}
						if (WordSpeed == 2) {
							speed = 70;
						}
						if (WordSpeed == 3) {
							speed = 30;
						}
						if (WordSpeed == 4) {
							speed = 1;
						}
						if (t - m_curTim >= speed) {//一文字入れ込む
							m_curTim = t;//デフォ3600
							if (m_textPos <= text_num) {
								if (text != null) {
									show_message = text.Substring (0, m_textPos);
								}
								m_textPos++;
							} else {
								show_next_text = true;
							}
						}
					}
				} else if(!TutoWait) {
					if (Input.GetKeyDown (KeyCode.Return)|| scroll > 0f || Input.GetMouseButtonDown (0) && !clickbutton) {//waitを飛ばす
						waittime = 0;
					}
					show_message = string.Empty;
					waittime -= Time.deltaTime;
					if (waittime < 0f) {
						waittime = 0;
						didcolor = style[0].normal.textColor;
						style[0].normal.textColor = Color.white;
						show_next_text = false;
						m_textPos = 0;
						LoadScenarioScript.ShowTextNumPlus ();
						text = LoadScenarioScript.GetShowText ();//これがない
						text_num = LoadScenarioScript.GetShowTextLength ();
					}
				}

				if (Input.GetKeyDown (KeyCode.Return) || scroll > 0f || Input.GetMouseButtonDown (0) || Input.GetKeyDown (KeyCode.A)) {//auto解除
					if (AutoModeSwitch && !clickbutton) {
						clickbuttontimer = 0.1f;
						AutoModeSwitch = false;
						btn [0] = FileLoad.LoadTexture2D ("sysimage", Sys_auto);
					}
				}
				if (AutoModeSwitch && show_next_text && !wait_select) {
					autotime += Time.deltaTime;
					if (autotime > 4f/AutoSpeed) {//かりなのでバランス調整するとき忘れんように(お。おう。あれだろ、dpiの設定をきっちりきめれば
						autotime = 0;
						didcolor = style[0].normal.textColor;
						style[0].normal.textColor = Color.white;
						show_next_text = false;
						m_textPos = 0;
						LoadScenarioScript.ShowTextNumPlus ();
						text = LoadScenarioScript.GetShowText ();
						text_num = LoadScenarioScript.GetShowTextLength ();
					}
				}
			
				if (Input.GetKeyDown (KeyCode.Return) || scroll > 0f || Input.GetMouseButtonDown (0) || Input.GetKeyDown (KeyCode.K) || Input.GetKeyDown (KeyCode.A) || Input.GetKeyDown (KeyCode.S) || Input.GetKeyDown (KeyCode.L) || Input.GetKeyDown (KeyCode.C) || Input.GetKeyDown (KeyCode.F1) || Input.GetKeyDown (KeyCode.F2)) {//skip解除
					if (!Input.GetKey (KeyCode.LeftControl) && !Input.GetKey (KeyCode.RightControl)) {//ctrl+xは別の動作なので
						if (show_skip && !wait_select) {//スキップモードは飛ばなくてもスキップモードが解除できないと不具合なため
							didcolor = style[0].normal.textColor;
							style[0].normal.textColor = Color.white;
							show_next_text = false;
							m_textPos = 0;
							clickbuttontimer = 0.1f;
							show_name_window = false;
							text = LoadScenarioScript.GetShowText ();
							text_num = LoadScenarioScript.GetShowTextLength ();
							if (!wait_select) {

								show_skip = false;
								m_textPos = text.Length;
								show_message = text;
							}
						}
						btn [1] = FileLoad.LoadTexture2D ("sysimage", Sys_skip);
						if (clickbuttontimer == 0f) {//ボタンクリックした後の無理なクリックを解除
							show_skip = false;
							clickbutton = false;
						}
					}
				}
				if (Input.GetMouseButtonUp (0)) {//ボタンクリックした後の無理なクリックを解除
					clickbutton = false;
				}
			
				if (Input.GetKeyDown (KeyCode.LeftControl) || Input.GetKeyDown (KeyCode.RightControl)) {//スキップの解除范囲
					if (!wait_select && show_msg_window) {
						show_skip = true;
						clickbuttontimer = 0.1f;
						show_next_text = false;
						waittime = 0f;
						m_textPos = 0;
						show_name_window = false;
						LoadScenarioScript.ShowTextNumPlus ();
					}
				}
				if (Input.GetKeyUp (KeyCode.LeftControl) || Input.GetKeyUp (KeyCode.RightControl)) {//スキップの解除
					if (show_skip) {
						LoadScenarioScript.ShowTextNumMinas ();
					}
					show_skip = false;
					show_msg_window = true;
				}

				if (show_skip && !wait_select) {//スキップの実行
					if (clickbuttontimer < 0.5) {
						style[0].normal.textColor = Color.white;
					}
					show_next_text = false;
					waittime = 0f;
					m_textPos = 0;
					text = LoadScenarioScript.GetShowText ();
					if (!wait_select) {
						show_message = text;
					}
					text_num = LoadScenarioScript.GetShowTextLength ();
					m_textPos = LoadScenarioScript.GetShowTextLength ();
					LoadScenarioScript.ShowTextNumPlus ();
					Sprite2DBGImageScript.chenge_bg_prosses = 0;//回想用背景の表示をいらなくするための処理
					Sprite2DBGImageScript.instanse.QChengeBGStart ();//有無を言わさず終わらせる
				}

				if (didc == 0 && System_show_skip && show_skip) {//純粋にsysが終わったのに勝手にボタンがnull解除になるのを防ぐ
					show_skip = false;
					LoadScenarioScript.ShowTextNumMinas ();
					btn [1] = FileLoad.LoadTexture2D ("sysimage", Sys_skip);
					didc = 1;
				}
				//音声BGMを小さくするか大きくするか
				if (!QSaveQLoadScript.instanse.VoiceBGMDown) {
					if (CreateVoiceScript.instanse.VoicePlayNow ()) {
						CreateSoundScript.instanse.low_switch = true;
					} else {
						CreateSoundScript.instanse.low_switch = false;
					}
				}
				if (show_msg_window && !wait_select && !show_skip && !clickbutton && clickbuttontimer == 0f) {// ステートによる分岐
					KeyBoardControll ();
				}
			}
			if (clickbuttontimer != 0) {
				clickbuttontimer -= Time.deltaTime;
				if (clickbuttontimer < 0) {
					clickbuttontimer = 0;
				}
			}
		}
			
		if (TutoWait) {
			if (Input.GetMouseButtonDown(0) || Input.GetKeyDown (KeyCode.Return) ) {
				LoadScenarioScript.ShowTextNumPlus();
				LoadScenarioScript.GetShowText();
				show_next_text=true;
				clickbutton=false;
			}
			show_msg_window=false;
			show_name_window=false;
		}

		if (wait_select) {//選択肢だけのキーボード操作
			CursorControll();
		}

		if (oneshot1) {
			CreateVoiceScript.instanse.StopVoice();
		}

		if (FirstSystem) {
			CreateSoundScript.instanse.ChackBGMVol(QSaveQLoadScript.instanse.BGMvol);
			CreateSeScript.instanse.ChackSEVol(QSaveQLoadScript.instanse.SEvol);
			CreateVoiceScript.instanse.ChackVoiceVol(QSaveQLoadScript.instanse.CVMvol);
			FirstSystem=false;
		}

		if (acrossnow) {
			if (Input.GetMouseButtonDown(0) || Input.anyKeyDown) {
				blsw = true;
			}
			acrosstimer -= Time.deltaTime;
			if (acrosstimer < 0f && levelname != string.Empty) {
				Application.LoadLevel (levelname);
				//アクティブレベルの変更
				acrosstimer = 1f;
			}
		}

		if (Input.GetKeyDown (KeyCode.Escape)&& !DialogSwitch && Sprite2DBGImageScript.chenge_bg_prosses == 0 && clickbuttontimer == 0f) {
			DialogSwitch = true;
			InformationScript.instanse.LogEndGameMain ();
		}

		ChackFullScWin ();
		if (!Screen.fullScreen){
			if(Screen.width != 1280 || Screen.height != 720){
				Screen.SetResolution(1280,720,false);
			}
		}
	}

	private void ChackFullScWin(){
		if (feedcnt != 0f){//切り替え待機
			feedcnt -= Time.deltaTime;
			if (feedcnt < 0f) {
				feedcnt = 0f;
			}
		}
		if (cfwcnt == 5) {//消すフェーズ
			oldFscreen = Screen.fullScreen;
			cfwcnt = 0;
		}else if (cfwcnt == 4) {//フェードするフェーズ
			cfwcnt = 0;
			blsw = false;
			FadeInOutScript.StartAlphaFade (Color.black, true, 1.0f, 0.1f);
		}else if (cfwcnt == 3) {//メインに戻るフェーズ
			if (oldFscreen) {
				if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9){
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280,(int)h,true);
					winaspy=(h-720)/2;
				}else{
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution((int)w, 720, true);
					winaspx=(w-1280)/2;
				}
				SetPos();
			}else{
				Screen.SetResolution(1280,720,false);
				winaspx=0;
				winaspy=0;
				SetPos();
			}
			cfwcnt = 4;
		}else if (cfwcnt == 2) {//提督がやらかす
			Screen.SetResolution(1280,720,false);
			cfwcnt = 3;
		}else if (cfwcnt == 1 && feedcnt == 0f) {//フェードを切る
			blsw = true;
			cfwcnt = 2;
		}else if (oldFscreen != Screen.fullScreen && cfwcnt == 0) {//ポーズと切り替えスタート
			oldFscreen = Screen.fullScreen;
			cfwcnt = 1;
			FadeInOutScript.StartAlphaFade (Color.black, false, 2.0f, 0.1f);
			feedcnt = 0.8f;
			if (oldFscreen) {
				Screen.SetResolution(1280,720,false);
			} else {
				if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9){
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280, (int)h, true);
					winaspy=(h-720)/2;
				}else{
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution((int)w, 720, true);
					winaspx=(w-1280)/2;
				}
			}
		}
	}

	private void ChackFullScreen(){//一時的に停止中
		if (oldFscreen != Screen.fullScreen) {
			oldFscreen = Screen.fullScreen;
			//=2を解除する方法(Screen.fullScreen = false　するか適当にする
			//=3にしたら画像制御をオフ(画面が黒くなる)に切替スクリプトをオン
			if (Screen.fullScreen) {
				if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9){
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280,720,false);
					Screen.SetResolution(1280,(int)h,true);
					winaspy=(h-720)/2;
				}else{
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution(1280,720,false);
					Screen.SetResolution((int)w, 720, true);
					winaspx=(w-1280)/2;
				}
				SetPos();
			}else{
				Screen.SetResolution(1280,720,false);
				winaspx=0;
				winaspy=0;
				SetPos();
			}
		}
	}

	private void KeyBoardControll(){//システムキーボードの操作
		if (Input.GetKeyDown (KeyCode.F1)) {//Qsave
			CreateSeScript.instanse.LoadSE("sys_yes");
			clickbuttontimer = 0.4f;
			QSaveQLoadScript.instanse.SaveGameData(0);
			Qloadsw = true;
		}
		if (Qloadsw && Input.GetKeyDown (KeyCode.F2)) {//Qload
			CreateSeScript.instanse.LoadSE("sys_yes");
			clickbuttontimer = 0.4f;
			wait_select = false;
			AutoModeSwitch = false;
			QSaveQLoadScript.instanse.LoadPageLoad(0);
			PlayerPrefs.SetString("from","LoadScene");//ロード用にフラグを
			PlayerPrefs.SetString("base","LoadGame");//ロード用にフラグを
			acrossnow = true;
			stopscenario();
			FadeInOutScript.StartAlphaFade(Color.black, false, 2.0f, 0.0f);
			levelname = "GameMain";
		}
		if (Input.GetKeyDown (KeyCode.A)) {//Auto
			if (!AutoModeSwitch) {
				CreateSeScript.instanse.LoadSE("sys_yes");
				Debug.Log ("Auto");
				AutoModeSwitch = true;
				clickbuttontimer = 0.4f;
				btn[0] = FileLoad.LoadTexture2D("sysimage", Sys_auto_on);
			} else {
				AutoModeSwitch = false;
			}
		}
		if (Input.GetKeyDown (KeyCode.K)) {//Skip
			if (!show_skip) {
				show_next_text = false;//keyboardでスキップ状態に入ったときの非重複チェック
				waittime = 0;
				m_textPos = 0;
				show_name_window = false;
				LoadScenarioScript.ShowTextNumPlus ();

				CreateSeScript.instanse.LoadSE("sys_yes");
				Debug.Log ("Skip");
				show_skip = true;
				clickbuttontimer = 0.4f;
				btn[1] = FileLoad.LoadTexture2D("sysimage", Sys_skip_on);
				btn[0] = FileLoad.LoadTexture2D("sysimage", Sys_auto);
			} else {
				show_skip = false;
			}
		}
		if (Input.GetKeyDown (KeyCode.C)) {//Config
			CreateSeScript.instanse.LoadSE("sys_yes");
			clickbuttontimer = 0.4f;
			btn[2] = FileLoad.LoadTexture2D("sysimage", Sys_config_on);
			QSaveQLoadScript.instanse.SaveBackLog ();
			QSaveQLoadScript.instanse.SaveGameData(99);
			Screenshotcap();
			acrossnow = true;
			stopscenario();
			FadeInOutScript.StartAlphaFade(Color.black, false, 2.0f, 0.0f);
			levelname = "GameConfig";
		}
		if (Input.GetKeyDown (KeyCode.S)) {//Save
			CreateSeScript.instanse.LoadSE("sys_yes");
			clickbuttontimer = 0.4f;
			QSaveQLoadScript.instanse.SaveGameData(99);
			QSaveQLoadScript.instanse.SaveBackLog ();//最終はセーブと一緒に呼んでバックログが判定やら何やらをバグらせないように。
			Screenshotcap();
			acrossnow = true;
			stopscenario();
			FadeInOutScript.StartAlphaFade(Color.black, false, 2.0f, 0.0f);
			levelname = "SaveScene";
			Resources.UnloadUnusedAssets();
		}
		if (Input.GetKeyDown (KeyCode.L)) {//Load
			CreateSeScript.instanse.LoadSE("sys_yes");
			clickbuttontimer = 0.4f;
			QSaveQLoadScript.instanse.SaveGameData(99);
			QSaveQLoadScript.instanse.SaveBackLog ();//最終はセーブと一緒に呼んでバックログが判定やら何やらをバグらせないように。
			Screenshotcap();
			acrossnow = true;
			stopscenario();
			FadeInOutScript.StartAlphaFade(Color.black, false, 2.0f, 0.0f);
			levelname = "LoadScene";
			Resources.UnloadUnusedAssets();
		}
	}

	private void CursorControll(){
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			if (CursorNum == 0) {
				CursorNum = 1;
			}else if (CursorNum == 2) {
				CursorNum = 1;
			}else if (CursorNum == 3) {
				CursorNum = 2;
			}else if (CursorNum == 4) {
				CursorNum = 3;
			}else if (CursorNum == 5) {
				CursorNum = 4;
			}
		}else if (Input.GetKeyDown (KeyCode.DownArrow)) {
			if (CursorNum == 0) {
				CursorNum = 1;
			}else if (CursorNum == 1) {
				CursorNum = 2;
			}else if (CursorNum == 2 && (jumpstg[0] == "7" || jumpstg[0] == "9")) {
				CursorNum = 3;
			}else if (CursorNum == 3 && jumpstg[0] == "9") {
				CursorNum = 4;
			}else if (CursorNum == 4 && jumpstg[0] == "11") {
				CursorNum = 5;
			}
		}else if (Input.GetKeyDown (KeyCode.Return)) {
			string target = string.Empty;
			if (CursorNum == 1) {
				clickbutton = true;
				wait_select = false;
				stop_scenario = false;
				target = jumpstg [1];
				LoadScenarioScript.SenarioJump (string.Empty + target);
				CallClick ();
			}else if (CursorNum == 2) {
				clickbutton = true;
				wait_select = false;
				stop_scenario = false;
				target = jumpstg [3];
				LoadScenarioScript.SenarioJump (string.Empty + target);
				CallClick ();
			}else if (CursorNum == 3) {
				clickbutton = true;
				wait_select = false;
				stop_scenario = false;
				target = jumpstg [5];
				LoadScenarioScript.SenarioJump (string.Empty + target);
				CallClick ();
			}else if (CursorNum == 4) {
				clickbutton = true;
				wait_select = false;
				stop_scenario = false;
				target = jumpstg [7];
				LoadScenarioScript.SenarioJump (string.Empty + target);
				CallClick ();
			}else if (CursorNum == 5) {
				clickbutton = true;
				wait_select = false;
				stop_scenario = false;
				target = jumpstg [9];
				LoadScenarioScript.SenarioJump (string.Empty + target);
				CallClick ();
			}
		}
	}
	public void DiaReset(){
		DialogSwitch = false;
		clickbuttontimer = 0.1f;
	}
	private void Screenshotcap(){
		#if UNITY_EDITOR
		Application.CaptureScreenshot(Application.dataPath + "/../GameMaterial/SaveData/thumbnail99.png");
		#else
		Application.CaptureScreenshot(Application.dataPath + "/../GameMaterial/SaveData/thumbnail99.png");
		#endif
	}

	private void HoverChack(){
		hover = GUI.tooltip;
		if (hover != string.Empty) {
			hosw = 0;
			timecount = 0.3f;
			if (show_msg_window && Sprite2DBGImageScript.chenge_bg_prosses == 0) {
				if (hover == "1") {
					nowflg[1] = 1;
				} else {
					nowflg[1] = 0;
				}
				if (hover == "2") {
					nowflg[2] = 1;
				} else {
					nowflg[2] = 0;
				}
				if (hover == "3") {
					nowflg[3] = 1;
				} else {
					nowflg[3] = 0;
				}
				if (hover == "4") {
					nowflg[4] = 1;
				} else {
					nowflg[4] = 0;
				}
				if (hover == "5") {
					nowflg[5] = 1;
				} else {
					nowflg[5] = 0;
				}
				if (hover == "6") {
					nowflg[6] = 1;
				} else {
					nowflg[6] = 0;
				}
				if (hover == "7") {
					nowflg[7] = 1;
				} else {
					nowflg[7] = 0;
				}
				if (hover == "11") {
					nowflg[11] = 1;
				} else {
					nowflg[11] = 0;
				}
				if (hover == "12") {
					nowflg[12] = 1;
				} else {
					nowflg[12] = 0;
				}
				if (hover == "13") {
					nowflg[13] = 1;
				} else {
					nowflg[13] = 0;
				}
				if (hover == "14") {
					nowflg[14] = 1;
				} else {
					nowflg[14] = 0;
				}
				if (nowflg [1] != didflg [1] && !AutoModeSwitch) {
					didflg [1] = nowflg [1];
					if (hover == "1") {
						btn [0] = FileLoad.LoadTexture2D ("sysimage", Sys_auto_on);
						CreateSeScript.instanse.LoadSE ("sys_over");
					} else {
						btn [0] = FileLoad.LoadTexture2D ("sysimage", Sys_auto);
					}
				}
				if (nowflg [2] != didflg [2] && !show_skip) {
					didflg [2] = nowflg [2];
					if (hover == "2") {
						btn [1] = FileLoad.LoadTexture2D ("sysimage", Sys_skip_on);
						CreateSeScript.instanse.LoadSE ("sys_over");
					} else {
						btn [1] = FileLoad.LoadTexture2D ("sysimage", Sys_skip);
					}
				}
				if (nowflg [3] != didflg [3]) {
					didflg [3] = nowflg [3];
					if (hover == "3") {
						btn [2] = FileLoad.LoadTexture2D ("sysimage", Sys_config_on);
						CreateSeScript.instanse.LoadSE ("sys_over");
					} else {
						btn [2] = FileLoad.LoadTexture2D ("sysimage", Sys_config);
					}
				}
				if (nowflg [4] != didflg [4]) {
					didflg [4] = nowflg [4];
					if (hover == "4") {
						btn [3] = FileLoad.LoadTexture2D ("sysimage", Sys_qsave_on);
						CreateSeScript.instanse.LoadSE ("sys_over");
					} else {
						btn [3] = FileLoad.LoadTexture2D ("sysimage", Sys_qsave);
					}
				}
				if (nowflg [5] != didflg [5]) {
					didflg [5] = nowflg [5];
					if (hover == "5") {
						btn [4] = FileLoad.LoadTexture2D ("sysimage", Sys_qload_on);
						CreateSeScript.instanse.LoadSE ("sys_over");
					} else {
						btn [4] = FileLoad.LoadTexture2D ("sysimage", Sys_qload);
					}
				}
				if (nowflg [6] != didflg [6]) {
					didflg [6] = nowflg [6];
					if (hover == "6") {
						btn [5] = FileLoad.LoadTexture2D ("sysimage", Sys_save_on);
						CreateSeScript.instanse.LoadSE ("sys_over");
					} else {
						btn [5] = FileLoad.LoadTexture2D ("sysimage", Sys_save);
					}
				}
				if (nowflg [7] != didflg [7]) {
					didflg [7] = nowflg [7];
					if (hover == "7") {
						btn [6] = FileLoad.LoadTexture2D ("sysimage", Sys_load_on);
						CreateSeScript.instanse.LoadSE ("sys_over");
					} else {
						btn [6] = FileLoad.LoadTexture2D ("sysimage", Sys_load);
					}
				}
				if (nowflg [11] != didflg [11]) {
					didflg [11] = nowflg [11];
					if (hover == "11") {
						SelectHover();
						selectstyle [0].normal.textColor = Color.cyan;
					} else {
						selectstyle [0].normal.textColor = Color.white;
					}
				}
				if (nowflg [12] != didflg [12]) {
					didflg [12] = nowflg [12];
					if (hover == "12") {
						SelectHover();
						selectstyle [1].normal.textColor = Color.cyan;
					} else {
						selectstyle [1].normal.textColor = Color.white;
					}
				}
				if (nowflg [13] != didflg [13]) {
					didflg [13] = nowflg [13];
					if (hover == "13") {
						SelectHover();
						selectstyle [2].normal.textColor = Color.cyan;
					} else {
						selectstyle [2].normal.textColor = Color.white;
					}
				}
				if (nowflg [14] != didflg [14]) {
					didflg [14] = nowflg [14];
					if (hover == "14") {
						SelectHover();
						selectstyle [3].normal.textColor = Color.cyan;
					} else {
						selectstyle [3].normal.textColor = Color.white;
					}
				}
			}
		} else {
			hosw++;
			timecount -= Time.deltaTime;
			if (timecount < 0f) {
				timecount = 1f;
				if (didflg [1] == 1 && !AutoModeSwitch) {
					nowflg [1] = 0;
					didflg [1] = 0;
					btn [0] = FileLoad.LoadTexture2D ("sysimage", Sys_auto);
				}
				if (didflg [2] == 1 && !show_skip) {
					nowflg [2] = 0;
					didflg [2] = 0;
					btn [1] = FileLoad.LoadTexture2D ("sysimage", Sys_skip);
				}
				if (didflg [3] == 1) {
					nowflg [3] = 0;
					didflg [3] = 0;
					btn [2] = FileLoad.LoadTexture2D ("sysimage", Sys_config);
				}
				if (didflg [4] == 1) {
					nowflg [4] = 0;
					didflg [4] = 0;
					btn [3] = FileLoad.LoadTexture2D ("sysimage", Sys_qsave);
				}
				if (didflg [5] == 1) {
					nowflg [5] = 0;
					didflg [5] = 0;
					btn [4] = FileLoad.LoadTexture2D ("sysimage", Sys_qload);
				}
				if (didflg [6] == 1) {
					nowflg [6] = 0;
					didflg [6] = 0;
					btn [5] = FileLoad.LoadTexture2D ("sysimage", Sys_save);
				}
				if (didflg [7] == 1) {
					nowflg [7] = 0;
					didflg [7] = 0;
					btn [6] = FileLoad.LoadTexture2D ("sysimage", Sys_load);
				}
				if (didflg [11] == 1) {
					nowflg [11] = 0;
					didflg [11] = 0;
					selectstyle [0].normal.textColor = Color.white;
				}
				if (didflg [12] == 1) {
					nowflg [12] = 0;
					didflg [12] = 0;
					selectstyle [1].normal.textColor = Color.white;
				}
				if (didflg [13] == 1) {
					nowflg [13] = 0;
					didflg [13] = 0;
					selectstyle [2].normal.textColor = Color.white;
				}
				if (didflg [14] == 1) {
					nowflg [14] = 0;
					didflg [14] = 0;
					selectstyle [3].normal.textColor = Color.white;
				}
			}
			if (CursorNum != 0) {
				if (CursorNum == 1) {
					selectstyle [0].normal.textColor = Color.cyan;
				} else {
					selectstyle [0].normal.textColor = Color.white;
				}
				if (CursorNum == 2) {
					selectstyle [1].normal.textColor = Color.cyan;
				} else {
					selectstyle [1].normal.textColor = Color.white;
				}
				if (CursorNum == 3) {
					selectstyle [2].normal.textColor = Color.cyan;
				} else {
					selectstyle [2].normal.textColor = Color.white;
				}
				if (CursorNum == 4) {
					selectstyle [3].normal.textColor = Color.cyan;
				} else {
					selectstyle [3].normal.textColor = Color.white;
				}
				if (CursorNum == 5) {
					selectstyle [4].normal.textColor = Color.cyan;
				} else {
					selectstyle [4].normal.textColor = Color.white;
				}
			}
		}
	}
	private void SelectHover(){//選択肢のホバーチェック
		CreateSeScript.instanse.LoadSE("sys_over");
		CursorNum = 0;
		selectstyle[0].normal.textColor = Color.white;
		selectstyle[1].normal.textColor = Color.white;
		selectstyle[2].normal.textColor = Color.white;
		selectstyle[3].normal.textColor = Color.white;
		selectstyle[4].normal.textColor = Color.white;
	}
	private void OnGUI() {
		GUI.depth = 2;
		if (show_msg_window && Sprite2DBGImageScript.chenge_bg_prosses == 0) {
			GUI.DrawTexture (new Rect (pos [0].x, pos [0].y, t2d [0].width, t2d [0].height), t2d [0]);
			GUI.Label (new Rect (pos [0].x + msw_margin [0], pos [0].y + msw_margin [1], t2d [0].width - msw_margin [2], t2d [0].height - msw_margin [3]), show_message, style [0]);
			if (show_name_window) {
				GUI.DrawTexture (new Rect (pos [1].x, pos [1].y, t2d [1].width, t2d [1].height), t2d [1]);
				GUI.Label (new Rect (pos [1].x + naw_margin [0], pos [1].y + naw_margin [1], t2d [1].width - naw_margin [2], t2d [1].height - naw_margin [2]), show_name, style [1]);
			}//00 97 02 120 は座標の計算
			if (clickbuttontimer == 0 && !DialogSwitch) {
				if (GUI.Button (new Rect (bpos [0].x, bpos [0].y, btn [0].width, btn [0].height), new GUIContent (btn [0], "1"), Buttonstyle)) {//auto
					clickbutton = true;
					if (Input.GetMouseButtonUp (0) && !AutoModeSwitch) {
						CreateSeScript.instanse.LoadSE("sys_yes");
						Debug.Log ("Auto");
						AutoModeSwitch = true;
						clickbutton = true;
						clickbuttontimer = 1;
						btn[0] = FileLoad.LoadTexture2D("sysimage", Sys_auto_on);
					}
				}
				if (GUI.Button (new Rect (bpos [1].x, bpos [1].y, btn [1].width, btn [1].height), new GUIContent (btn [1], "2"), Buttonstyle)) {//skip
					clickbutton = true;
					if (Input.GetMouseButtonUp (0)) {
						CreateSeScript.instanse.LoadSE("sys_yes");
						Debug.Log ("Skip");
						show_skip = true;
						LoadScenarioScript.ShowTextNumPlus ();
						clickbutton = true;
						clickbuttontimer = 1;
						btn[1] = FileLoad.LoadTexture2D("sysimage", Sys_skip_on);
						btn[0] = FileLoad.LoadTexture2D("sysimage", Sys_auto);
					}
				}
				if (GUI.Button (new Rect (bpos [2].x, bpos [2].y, btn [2].width, btn [2].height), new GUIContent (btn [2], "3"), Buttonstyle)) {//config
					clickbutton = true;
					if (Input.GetMouseButtonUp (0)) {
						CreateSeScript.instanse.LoadSE("sys_yes");
						clickbutton = true;
						clickbuttontimer = 1;
						btn[2] = FileLoad.LoadTexture2D("sysimage", Sys_config_on);
						//---タグ追加
						QSaveQLoadScript.instanse.SaveBackLog ();
						QSaveQLoadScript.instanse.SaveGameData(99);
						Screenshotcap();
						acrossnow = true;
						stopscenario();
						FadeInOutScript.StartAlphaFade(Color.black, false, 2.0f, 0.0f);
						levelname = "GameConfig";
					}
				}
				if (TypeScene) {
					GUI.DrawTexture (new Rect (bpos [3].x, bpos [3].y, btn [3].width, btn [3].height), btn [3]);//typeのため常にそこにあるボタン
					GUI.DrawTexture (new Rect (bpos [4].x, bpos [4].y, btn [4].width, btn [4].height), btn [4]);
					GUI.DrawTexture (new Rect (bpos [5].x, bpos [5].y, btn [5].width, btn [5].height), btn [5]);
					GUI.DrawTexture (new Rect (bpos [6].x, bpos [6].y, btn [6].width, btn [6].height), btn [6]);
				} else {
					if (GUI.Button (new Rect (bpos [3].x, bpos [3].y, btn [3].width, btn [3].height), new GUIContent (btn [3], "4"), Buttonstyle)) {//qsave
						clickbutton = true;
						if (Input.GetMouseButtonUp (0)) {
							CreateSeScript.instanse.LoadSE("sys_yes");
							clickbutton = true;
							clickbuttontimer = 1;
							QSaveQLoadScript.instanse.SaveGameData(0);
							Qloadsw = true;
						}
					}
					if (GUI.Button (new Rect (bpos [4].x, bpos [4].y, btn [4].width, btn [4].height), new GUIContent (btn [4], "5"), Buttonstyle)) {//qload
						clickbutton = true;
						if (Qloadsw && Input.GetMouseButtonUp (0)) {
							CreateSeScript.instanse.LoadSE("sys_yes");
							clickbutton = true;
							clickbuttontimer = 1;
							wait_select = false;
							AutoModeSwitch = false;
							QSaveQLoadScript.instanse.LoadPageLoad(0);
							PlayerPrefs.SetString("from","LoadScene");//ロード用にフラグを
							PlayerPrefs.SetString("base","LoadGame");//ロード用にフラグを
							acrossnow = true;
							stopscenario();
							FadeInOutScript.StartAlphaFade(Color.black, false, 2.0f, 0.0f);
							levelname = "GameMain";
						}
					}
					if (GUI.Button (new Rect (bpos [5].x, bpos [5].y, btn [5].width, btn [5].height), new GUIContent (btn [5], "6"), Buttonstyle)) {//save
						clickbutton = true;
						if (Input.GetMouseButtonUp (0)) {
							CreateSeScript.instanse.LoadSE("sys_yes");
							clickbutton = true;
							clickbuttontimer = 1;
							QSaveQLoadScript.instanse.SaveGameData(99);
							QSaveQLoadScript.instanse.SaveBackLog ();
							Screenshotcap();
							acrossnow = true;
							stopscenario();
							FadeInOutScript.StartAlphaFade(Color.black, false, 2.0f, 0.0f);
							levelname = "SaveScene";
							Resources.UnloadUnusedAssets();
						}
					}
					if (GUI.Button (new Rect (bpos [6].x, bpos [6].y, btn [6].width, btn [6].height), new GUIContent (btn [6], "7"), Buttonstyle)) {//Load
						clickbutton = true;
						if (Input.GetMouseButtonUp (0)) {
							CreateSeScript.instanse.LoadSE("sys_yes");
							clickbutton = true;
							clickbuttontimer = 1;
							QSaveQLoadScript.instanse.SaveGameData(99);
							QSaveQLoadScript.instanse.SaveBackLog ();
							Screenshotcap();
							acrossnow = true;
							stopscenario();
							FadeInOutScript.StartAlphaFade(Color.black, false, 2.0f, 0.0f);
							levelname = "LoadScene";
							Resources.UnloadUnusedAssets();
						}
					}
				}
			} else {
				GUI.DrawTexture (new Rect (bpos [0].x, bpos [0].y, btn [0].width, btn [0].height), btn [0]);
				GUI.DrawTexture (new Rect (bpos [1].x, bpos [1].y, btn [1].width, btn [1].height), btn [1]);
				GUI.DrawTexture (new Rect (bpos [2].x, bpos [2].y, btn [2].width, btn [2].height), btn [2]);
				GUI.DrawTexture (new Rect (bpos [3].x, bpos [3].y, btn [3].width, btn [3].height), btn [3]);
				GUI.DrawTexture (new Rect (bpos [4].x, bpos [4].y, btn [4].width, btn [4].height), btn [4]);
				GUI.DrawTexture (new Rect (bpos [5].x, bpos [5].y, btn [5].width, btn [5].height), btn [5]);
				GUI.DrawTexture (new Rect (bpos [6].x, bpos [6].y, btn [6].width, btn [6].height), btn [6]);
			}
			if (wait_select) {
				string target = string.Empty;
				GUI.DrawTexture (new Rect (pos [2].x, pos [2].y, t2d [2].width, t2d [2].height), t2d [2]);
				//----↓汎用性弱い
				if (jumpstg [0] == "5") {
					if (GUI.Button (new Rect (pos [2].x + sel_margin2 [0], pos [2].y + sel_margin2 [3], t2d [2].width - sel_margin2 [1], 30), new GUIContent (jumpstg [2], "11"), selectstyle [0])) {
						if (Input.GetMouseButtonUp (0)) {
							clickbutton = true;
							wait_select = false;
							stop_scenario = false;
							target = jumpstg [1];
							LoadScenarioScript.SenarioJump (string.Empty + target);
							CallClick ();
						}
					}
					if (GUI.Button (new Rect (pos [2].x + sel_margin2 [0], pos [2].y + sel_margin2 [4], t2d [2].width - sel_margin2 [1], 30), new GUIContent (jumpstg [4], "12"), selectstyle [1])) {
						if (Input.GetMouseButtonUp (0)) {
							clickbutton = true;
							wait_select = false;
							stop_scenario = false;
							target = jumpstg [3];
							LoadScenarioScript.SenarioJump (string.Empty + target);
							CallClick ();
						}
					}
				}
				if (jumpstg [0] == "7") {
					if (GUI.Button (new Rect (pos [2].x + sel_margin3 [0], pos [2].y + sel_margin3 [3], t2d [2].width - sel_margin3 [1], 30), new GUIContent (jumpstg [2], "11"), selectstyle [0])) {
						if (Input.GetMouseButtonUp (0)) {
							clickbutton = true;
							wait_select = false;
							stop_scenario = false;
							target = jumpstg [1];
							LoadScenarioScript.SenarioJump (string.Empty + target);
							CallClick ();
						}
					}
					if (GUI.Button (new Rect (pos [2].x + sel_margin3 [0], pos [2].y + sel_margin3 [4], t2d [2].width - sel_margin3 [1], 30), new GUIContent (jumpstg [4], "12"), selectstyle [1])) {
						if (Input.GetMouseButtonUp (0)) {
							clickbutton = true;
							wait_select = false;
							stop_scenario = false;
							target = jumpstg [3];
							LoadScenarioScript.SenarioJump (string.Empty + target);
							CallClick ();
						}
					}
					if (GUI.Button (new Rect (pos [2].x + sel_margin3 [0], pos [2].y + sel_margin3 [5], t2d [2].width - sel_margin3 [1], 30), new GUIContent (jumpstg [6], "13"), selectstyle [2])) {
						if (Input.GetMouseButtonUp (0)) {
							clickbutton = true;
							wait_select = false;
							stop_scenario = false;
							target = jumpstg [5];
							LoadScenarioScript.SenarioJump (string.Empty + target);
							CallClick ();
						}
					}
				}
				if (jumpstg [0] == "9") {
					if (GUI.Button (new Rect (pos [2].x + sel_margin4 [0], pos [2].y + sel_margin4 [3], t2d [2].width - sel_margin4 [1], 30), new GUIContent (jumpstg [2], "11"), selectstyle [0])) {
						if (Input.GetMouseButtonUp (0)) {
							clickbutton = true;
							wait_select = false;
							stop_scenario = false;
							target = jumpstg [1];
							LoadScenarioScript.SenarioJump (string.Empty + target);
							CallClick ();
						}
					}
					if (GUI.Button (new Rect (pos [2].x + sel_margin4 [0], pos [2].y + sel_margin4 [4], t2d [2].width - sel_margin4 [1], 30), new GUIContent (jumpstg [4], "12"), selectstyle [1])) {
						if (Input.GetMouseButtonUp (0)) {
							clickbutton = true;
							wait_select = false;
							stop_scenario = false;
							target = jumpstg [3];
							LoadScenarioScript.SenarioJump (string.Empty + target);
							CallClick ();
						}
					}
					if (GUI.Button (new Rect (pos [2].x + sel_margin4 [0], pos [2].y + sel_margin4 [5], t2d [2].width - sel_margin4 [1], 30), new GUIContent (jumpstg [6], "13"), selectstyle [2])) {
						if (Input.GetMouseButtonUp (0)) {
							clickbutton = true;
							wait_select = false;
							stop_scenario = false;
							target = jumpstg [5];
							LoadScenarioScript.SenarioJump (string.Empty + target);
							CallClick ();
						}
					}
					if (GUI.Button (new Rect (pos [2].x + sel_margin4 [0], pos [2].y + sel_margin4 [6], t2d [2].width - sel_margin4 [1], 30), new GUIContent (jumpstg [8], "14"), selectstyle [3])) {
						if (Input.GetMouseButtonUp (0)) {
							clickbutton = true;
							wait_select = false;
							stop_scenario = false;
							target = jumpstg [7];
							LoadScenarioScript.SenarioJump (string.Empty + target);
							CallClick ();
						}
					}
				}
			}
		}
		if (cl_sw && cl_daycount != 0) {//Viewで減った分
			//30上から
			GUI.DrawTexture(new Rect(winaspx, winaspy+18, c2d[0].width, c2d[0].height), c2d[0]);
			GUI.DrawTexture(new Rect(winaspx+1280-460-1, winaspy+18, c2d[1].width, c2d[1].height), c2d[1]);
		}
		if (Calenderf != 0f) {
			Calenderf -= Time.deltaTime * 200;
			if(Calenderf > 1700f){
				CalenderPosx=(int)(5100f - (Calenderf*3f));
			}else if(Calenderf > 300f){
				CalenderPosx=0;
			}else if(Calenderf > 0){
				CalenderPosx=(int)(Calenderf*1.5f-450f);
			}
			if (Calenderf < 0f) {
				Calenderf = 0f;
			}
			GUI.DrawTexture(new Rect(winaspx+CalenderPosx, winaspy+10, c2d[0].width, c2d[0].height), c2d[0]);
			GUI.DrawTexture(new Rect(winaspx+CalenderPosx+9, winaspy+37, c2d[1].width, c2d[1].height), c2d[1]);
			GUI.DrawTexture(new Rect(winaspx+CalenderPosx+94, winaspy+68, c2d[2].width, c2d[2].height), c2d[2]);
			GUI.DrawTexture(new Rect(winaspx+CalenderPosx+133, winaspy+68, c2d[3].width, c2d[3].height), c2d[3]);
			GUI.DrawTexture(new Rect(winaspx+CalenderPosx+216, winaspy+89, c2d[4].width, c2d[4].height), c2d[4]);
		}
		if (blsw) {
			GUI.DrawTexture(new Rect(winaspx,winaspy,bgblack.width,bgblack.height), bgblack);
		}
		HoverChack();
	}

	public void BKon(){
		if (!oneshot1) {
			if (!show_skip) {
				if (Input.GetKey (KeyCode.Return)) {
					FadeInOutScript.StartAlphaFade (Color.black, false, 3.0f, 0.1f);
				} else {
					FadeInOutScript.StartAlphaFade (Color.black, false, 2.0f, 0.1f);
				}
			} else {
				FadeInOutScript.StartAlphaFade (Color.black, false, 0.1f, 0.1f);
			}
		}
	}
	public void BKout(){
		if (!oneshot1) {
			blsw = false;
		}
	}

	public void SelectWindow(int num, string select1, string jump1, string select2, string jump2){
		//select1の見た目をつくる
		selectstyle[0].fontSize = 26;
		selectstyle[0].richText = true;
		selectstyle[0].wordWrap = true;
		selectstyle[0].alignment = TextAnchor.UpperLeft;
		selectstyle[0].normal.textColor = Color.black;
	}

	//シナリオとか

	public void ShowName(string name) {//名前ウィンドウ表示情報を取得
			show_name_window = true;
			//如何なる理由で空を渡されようが表示はする
			show_name = name;
			bool found = false;
			if (QSaveQLoadScript.instanse.MessegeColor) {
				style [1].normal.textColor = Color.white;
				for (int j = 0; j < CharaName.Length; j++) {
					if (name == CharaName [j]) {
						style [0].normal.textColor = NameColor [j];
						style [1].normal.textColor = NameColor [j];//クラインとか。キャラの口調だし、こっちだよな
						found = true;
					}
				}
				if (!found) {
					for (int j = 0; j < CharaName.Length; j++) {
						if ("その他" == CharaName [j]) {
							style [0].normal.textColor = NameColor [j];
							style [1].normal.textColor = NameColor [j];
							found = true;
						}
					}
				}
			}
	}

	public void ChengeActive (bool sw){
		sr[0].gameObject.SetActive (sw);
		sr[1].gameObject.SetActive (sw);
		sr[2].gameObject.SetActive (sw);
	}

	public void resetCalennum(){
		if (Calenderf != 0f) {
			Calenderf = 0f;
		}
	}

	public void Upsys(bool sw){//最終日の情報を取得(数、画像。数は今日書き換える)
		QSaveQLoadScript.instanse.SaveGameData (99);
		if (sw) {
			cl_sw = true;
			cl_daycount = 0;
			cl_levelnum = 0;
			#if UNITY_EDITOR
			FileInfo fi = new FileInfo(Application.dataPath + "/../GameMaterial/SaveData/savedata99d");
			#else
			FileInfo fi = new FileInfo(Application.dataPath + "/../GameMaterial/SaveData/savedata99d");
			#endif
			try {
				using (StreamReader sr = new StreamReader(fi.OpenRead(), System.Text.Encoding.UTF8)) {
					char[] delimiterChars = {'\r', '\n'};
					cl_text = sr.ReadToEnd().Split(delimiterChars, System.StringSplitOptions.RemoveEmptyEntries);
				}
				string[] subtexts;
				char[] splitChars = {' ','='};
				for (int j = 0; j < cl_text.Length; j++) {
					if(cl_text[j].IndexOf("flag") != -1){
						subtexts = cl_text[j].Split(splitChars, System.StringSplitOptions.RemoveEmptyEntries);
						if(subtexts[1] =="day_count"){
							cl_daycount = int.Parse(subtexts[2]);
						}else if(subtexts[1] =="levelnum"){
							cl_levelnum = int.Parse(subtexts[2]);
						}
					}
				}
			} catch (FileNotFoundException) {
				UnityEngine.Debug.Log("シナリオファイルが見つかりません。");
			}
		} else {
			cl_sw = false;
			cl_daycount = 0;
			cl_levelnum = 0;
		}
		c2d[0] = FileLoad.LoadTexture2D ("map", "count_" + cl_daycount);
		c2d[1] = FileLoad.LoadTexture2D ("map", "Level_" + cl_levelnum);
	}

	public void LoadScenario(string wind) {//シナリオ読み込み

		if (wind.Length > 30) {
			string magostr = wind.Substring (30, 1);
			string mainstr = wind.Substring (29, 1);
			string gatestr1 = string.Empty;
			string gatestr2 = string.Empty;
			string gatestr3 = string.Empty;
			string gatestr4 = string.Empty;
			string gatestr5 = string.Empty;
			if (magostr.Equals ("、") || magostr.Equals ("。") || magostr.Equals ("）") || magostr.Equals ("」") || mainstr.Equals ("（") || mainstr.Equals ("「")) {
				gatestr1 = wind.Substring (0, 29);
				gatestr2 = wind.Substring (29);
				if (gatestr2.Length > 30) {
					magostr = gatestr2.Substring (30, 1);
					mainstr = gatestr2.Substring (29, 1);
					if (magostr.Equals ("、") || magostr.Equals ("。") || magostr.Equals ("）") || magostr.Equals ("」") || mainstr.Equals ("（") || mainstr.Equals ("「")) {
						gatestr3 = gatestr2.Substring (29);
						gatestr2 = gatestr2.Substring (0, 29);
						if (gatestr3.Length > 30) {
							magostr = gatestr3.Substring (30, 1);
							mainstr = gatestr3.Substring (29, 1);
							if (magostr.Equals ("、") || magostr.Equals ("。") || magostr.Equals ("）") || magostr.Equals ("」") || mainstr.Equals ("（") || mainstr.Equals ("「")) {
								gatestr4 = gatestr3.Substring (29);
								gatestr3 = gatestr3.Substring (0, 29);
								if (gatestr4.Length > 30) {
									magostr = gatestr4.Substring (30, 1);
									mainstr = gatestr4.Substring (29, 1);
									if (magostr.Equals ("、") || magostr.Equals ("。") || magostr.Equals ("）") || magostr.Equals ("」") || mainstr.Equals ("（") || mainstr.Equals ("「")) {
										gatestr5 = gatestr4.Substring (29);
										gatestr4 = gatestr4.Substring (0, 29);
									}
								}
							}	
						}
					}
				}
				wind = gatestr1 + "\n" + gatestr2 + "\n" + gatestr3 + "\n" + gatestr4 + "\n" + gatestr5;
			}
		}

		show_message = wind;
		waittime = 0f;
		show_msg_window = true;
		show_next_text = true;
		wait_select = false;
		stop_scenario = false;
		show_skip = false;
	}
	public void TutoWaitsw(){
		TutoWait=true;
	}

	public void stopscenario(){
		show_next_text = true;
		clickbutton = true;
		if (!oneshot1) {
			stop_scenario = true;//ここは呼ぶ場所を帰ると置かないと
		}
	}
	public void callbk(){
		blsw = true;
	}

	public void Callselectdialog(string[] arrey){//選択肢を読み込むための大元
		show_next_text = true;
		clickbutton = true;
		wait_select = true;
		style [0].normal.textColor = didcolor;
		jumpstg = arrey;
		for (int i = 0; i < 10; i++) {//ブロードキャストから戻ったらcallclickで次の文章表示。
			selectstyle[i] = new GUIStyle();
			selectstyle[i].fontSize = 22;
			selectstyle[i].richText = true;
			selectstyle[i].wordWrap = true;
			selectstyle[i].alignment = TextAnchor.UpperCenter;
			selectstyle[i].normal.textColor = Color.white;
		}
	}

	public void CallClick(){
		//ボタンをおせばここに来るからシナリオ停止解除に使う万能っぷり
		show_next_text = false;
		CursorNum = 0;
		m_textPos = 0;
		text = LoadScenarioScript.GetShowText();
		text_num = LoadScenarioScript.GetShowTextLength();
	}

	public void WaitTime(string t) {//waitを読み込む
		waittime = float.Parse(t) / 1000.0f;
		clickbutton = true;//シナリオのタイマーが自由に作動したらここのチェックはいらなくなる
	}

	public void CalendarPv (string week) {//カレンダーアニメーション
		int wday = int.Parse (week)+3;
		int month = 0;
		int[] firstdays= new int[60];
		int dcnt = LoadScenarioScript.ReturnDay ();
		c2d[0] = FileLoad.LoadTexture2D("sysimage", "k_day");
		if (dcnt == 17) {
			if (wday == 4) {
				c2d [4] = FileLoad.LoadTexture2D ("sysimage", "k_d-thu");
			} else if (wday == 5) {
				c2d [4] = FileLoad.LoadTexture2D ("sysimage", "k_d-fri");
			} else if (wday == 6) {
				c2d [4] = FileLoad.LoadTexture2D ("sysimage", "k_d-sat");
			}
		} else {
			if (wday == 4) {
				c2d [4] = FileLoad.LoadTexture2D ("sysimage", "k_d-fri");
			} else if (wday == 5) {
				c2d [4] = FileLoad.LoadTexture2D ("sysimage", "k_d-sat");
			} else if (wday == 6) {
				c2d [4] = FileLoad.LoadTexture2D ("sysimage", "k_d-sun");
			}
		}
		if (dcnt <= 4) {
			month = 4;
		}else if (dcnt <= 9) {
			month = 5;
		}else if (dcnt <= 13) {
			month = 6;
		}else if (dcnt <= 17) {
			month = 7;
		}else if (dcnt <= 22) {
			month = 8;
		}else if (dcnt <= 26) {
			month = 9;
		}else if (dcnt <= 31) {
			month = 10;
		}else if (dcnt <= 35) {
			month = 11;
		}else if (dcnt <= 39) {
			month = 12;
		}else if (dcnt <= 44) {
			month = 1;
		}else if (dcnt <= 48) {
			month = 2;
		}else {
			month = 3;
		}
		firstdays [0] = 0;
		firstdays [1] = 4;
		firstdays [2] = 11;
		firstdays [3] = 18;
		firstdays [4] = 25;
		firstdays [5] = 2;
		firstdays [6] = 9;
		firstdays [7] = 16;
		firstdays [8] = 23;
		firstdays [9] = 30;
		firstdays [10] = 6;
		firstdays [11] = 13;
		firstdays [12] = 20;
		firstdays [13] = 27;
		firstdays [14] = 4;
		firstdays [15] = 11;
		firstdays [16] = 18;
		firstdays [17] = 25;
		firstdays [18] = 1;
		firstdays [19] = 8;
		firstdays [20] = 15;
		firstdays [21] = 22;
		firstdays [22] = 29;
		firstdays [23] = 5;
		firstdays [24] = 12;
		firstdays [25] = 19;
		firstdays [26] = 26;
		firstdays [27] = 3;
		firstdays [28] = 10;
		firstdays [29] = 17;
		firstdays [30] = 24;
		firstdays [31] = 31;
		firstdays [32] = 7;
		firstdays [33] = 14;
		firstdays [34] = 21;
		firstdays [35] = 28;
		firstdays [36] = 5;
		firstdays [37] = 12;
		firstdays [38] = 19;
		firstdays [39] = 26;
		firstdays [40] = 2;
		firstdays [41] = 9;
		firstdays [42] = 16;
		firstdays [43] = 23;
		firstdays [44] = 30;
		firstdays [45] = 6;
		firstdays [46] = 13;
		firstdays [47] = 20;
		firstdays [48] = 27;
		firstdays [49] = 6;
		firstdays [50] = 13;
		firstdays [51] = 20;
		int cday = firstdays[dcnt];
		cday += wday;
		if (dcnt == 17) {
			cday--;
		}
		if (month == 4 || month == 6 || month == 9 || month == 11) {
			if (cday > 30) {
				month++;
				cday-=30;
			}
		}else if (month == 5 || month == 7 || month == 8 || month == 10 || month == 1) {
			if (cday > 31) {
				month++;
				cday-=31;
			}
		}else if (month == 12) {
			if (cday > 31) {
				month=1;
				cday-=31;
			}
		}else if (month == 2) {
			if (cday > 28) {
				month=3;
				cday-=28;
			}
		}
		c2d[1] = FileLoad.LoadTexture2D("sysimage", "k_m-"+month);
		if(cday/10 == 0){
			c2d [2] = new Texture2D (0,0);
		}else if(cday/10 == 1){
			c2d [2] = FileLoad.LoadTexture2D ("sysimage", "k_m-1");
		}else if(cday/10 == 2){
			c2d [2] = FileLoad.LoadTexture2D ("sysimage", "k_m-2");
		}else if(cday/10 == 3){
			c2d [2] = FileLoad.LoadTexture2D ("sysimage", "k_m-3");
		}
		if(cday%10 == 0){
			c2d [3] = FileLoad.LoadTexture2D ("sysimage", "k_m-0");
		}else if(cday%10 == 1){
			c2d [3] = FileLoad.LoadTexture2D ("sysimage", "k_m-1");
		}else if(cday%10 == 2){
			c2d [3] = FileLoad.LoadTexture2D ("sysimage", "k_m-2");
		}else if(cday%10 == 3){
			c2d [3] = FileLoad.LoadTexture2D ("sysimage", "k_m-3");
		}else if(cday%10 == 4){
			c2d [3] = FileLoad.LoadTexture2D ("sysimage", "k_m-4");
		}else if(cday%10 == 5){
			c2d [3] = FileLoad.LoadTexture2D ("sysimage", "k_m-5");
		}else if(cday%10 == 6){
			c2d [3] = FileLoad.LoadTexture2D ("sysimage", "k_m-6");
		}else if(cday%10 == 7){
			c2d [3] = FileLoad.LoadTexture2D ("sysimage", "k_m-7");
		}else if(cday%10 == 8){
			c2d [3] = FileLoad.LoadTexture2D ("sysimage", "k_m-8");
		}else if(cday%10 == 9){
			c2d [3] = FileLoad.LoadTexture2D ("sysimage", "k_m-9");
		}
		Calenderf = 2000;
		CalenderPosx=-1000;
	}

	private void systemRead(){
		#if UNITY_EDITOR//何かしら情報が必要な時
		FileInfo fi = new FileInfo(Application.dataPath + "/../GameMaterial/system/gamewindow");
		#else
		FileInfo fi = new FileInfo(Application.dataPath + "/../GameMaterial/system/gamewindow");
		#endif
		try {
			using (StreamReader sr = new StreamReader(fi.OpenRead(), System.Text.Encoding.UTF8)) {
				char[] delimiterChars = {'\r', '\n'};
				system = sr.ReadToEnd().Split(delimiterChars, System.StringSplitOptions.RemoveEmptyEntries);
			}
		} catch (FileNotFoundException) {
			UnityEngine.Debug.Log ("ファイルが見つかりません。");
		}
		string[] subtexts;
		char[] splitkigou = { ' ', '=' };
		for (int i = 0; i < system.Length; i++) {
			subtexts = system[i].Split (splitkigou, System.StringSplitOptions.RemoveEmptyEntries);
			if(subtexts[0] == "mes_win"){
				mes_window=subtexts[1];
			}else if (subtexts[0] == "name_win") {
				name_window=subtexts[1];
			}else if (subtexts[0] == "auto") {
				Sys_auto=subtexts[1];
				Sys_auto_on=subtexts[2];
				Sys_autoN=subtexts[3];
			}else if (subtexts[0] == "skip") {
				Sys_skip=subtexts[1];
				Sys_skip_on=subtexts[2];
				Sys_skipN=subtexts[3];
			}else if (subtexts[0] == "config") {
				Sys_config=subtexts[1];
				Sys_config_on=subtexts[2];
				Sys_configN=subtexts[3];
			}else if (subtexts[0] == "q_save") {
				Sys_qsave=subtexts[1];
				Sys_qsave_on=subtexts[2];
				Sys_qsaveN=subtexts[3];
			}else if (subtexts[0] == "q_load") {
				Sys_qload=subtexts[1];
				Sys_qload_on=subtexts[2];
				Sys_qloadN=subtexts[3];
			}else if (subtexts[0] == "save") {
				Sys_save=subtexts[1];
				Sys_save_on=subtexts[2];
				Sys_saveN=subtexts[3];
			}else if (subtexts[0] == "load") {
				Sys_load=subtexts[1];
				Sys_load_on=subtexts[2];
				Sys_loadN=subtexts[3];
			}
		}
	}
}
