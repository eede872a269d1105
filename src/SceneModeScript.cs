/*
 * Runs the scene-recall screen, a paged grid of 20 thumbnails per page built from a scene list and
 * a seen-flags save file, and replays a chosen scene by handing a jump label to GameMain. Start
 * reads a system layout file, loads every texture from PNG files beside the build, then joins the
 * scene list with the flags into Scenesamnesw. Update drives a small state machine in typenum (1
 * and 2 lead-in, 3 interactive, 10 leave to another mode, 11 replay a scene) and watches for
 * fullscreen changes. OnGUI draws and takes clicks, and HoverChack reads GUI.tooltip to swap hover
 * textures and play the hover sound.
 */
using System;
using System.IO;
using UnityEngine;

public class SceneModeScript : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so other scripts reach this screen through it only after Start has run.
	/// </summary>
	public static SceneModeScript instanse;
	int text_num = 0;	
	string[] texts;	
	/// <summary>
	/// Per scene slot: -1 means no entry in the scene list (not drawn), 0 means listed but not seen
	/// (drawn as hidden, not clickable), and any other value is the seen flag number, which also
	/// becomes the replay label in Update.
	/// </summary>
	int[] Scenesamnesw = new int[250];
	int fignum_num = 0;		
	string[] figtexts;
	string[] soundname;
	string bgmname;
	
	private string levelname = string.Empty;
    private int pagenum = 1;
	private int size = 27;
	private float timecount= 0f;
	
	private Texture2D bgblack;
	/// <summary>
	/// Texture slots: 0 background, 1 to 4 the CG, Scene, Sound and Back menu entries, 5 to 24 the
	/// twenty thumbnails of the current page, 25 black, 26 a 1x1 semi-transparent black overlay.
	/// </summary>
	private Texture2D[] t2d;
	private GUIStyle Buttonstyle = new GUIStyle();
	/// <summary>
	/// Indices 4 to 6 place the three page buttons; SetPos fills this array and shifts it by the
	/// letterbox offsets.
	/// </summary>
	private Vector2[] buttonpos = new Vector2[8];
	/// <summary>
	/// Index 1 to 4 are the menu entries and 5 to 24 the thumbnail grid, matching the t2d slots of
	/// the same index.
	/// </summary>
	private Vector2[] pos = new Vector2[26];
	
	bool oldFscreen;
	bool blsw = false;
	private int CursorNum = 0;
	private float acrosstimer = 1f;
	string[] Thumbnail = new string[250];
	int MaxSceneNum = 0;
	int AllDidNum = 0;
	int parnum = 0;
    /// <summary>
    /// Hover state indexed by tooltip number: nowflg is this frame's hover and didflg the last
    /// handled one, so HoverChack reacts only when they differ.
    /// </summary>
    int[]   nowflg = new int[35];
	int[]   didflg = new int[35];
    int     pagebuttonhover = 0;
    private Texture2D[] pagebutton;
	
	float countnum = 0f;	
	int count = 0;
	int cfwcnt = 0;	float feedcnt = 0f;
	public int typenum = 1;
	int callScene = 0;
	private GUIStyle style;
	private string[] system;
	
	/// <summary>
	/// Layout chosen by the first line of the system file: 0 puts the menu in a bottom row, 1 in a
	/// right-hand column, and it also moves the completion label.
	/// </summary>
	int			cenbuttonset		    = 0;
	string		Scenepage				= string.Empty;
	string 		Mode_CG					= string.Empty;
	string 		Mode_CG_on				= string.Empty;
	string 		Mode_Scene				= string.Empty;
	string 		Mode_Scene_on			= string.Empty;
	string 		Mode_Sound				= string.Empty;
	string 		Mode_Sound_on			= string.Empty;
	string 		Mode_Back				= string.Empty;
	string 		Mode_Back_on			= string.Empty;
	string		sen_hide				= string.Empty;
	public  int acrossnum		    			= 0;
	int			acrosssw			 	        = 0;
	string		GameFrom;
	
	/// <summary>
	/// Offsets that centre the 1280x720 layout inside a fullscreen resolution of another aspect;
	/// both stay 0 in windowed mode.
	/// </summary>
	private	float winaspx;
	private	float winaspy;
	//══　　━┳┳━　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　／Unity
	//　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　/⌒Q標準設定
	void Awake()
	{
		// Only a fullscreen start needs offsets; oldFscreen keeps its default false otherwise,
		// which ChackFullScWin compares against later.
		if (Screen.fullScreen == true)
		{
			oldFscreen = Screen.fullScreen;
			// Taller than 16:9 gives bars above and below, e.g. 1920x1200: h = 1280*1200/1920 =
			// 800, winaspy = (800-720)/2 = 40. Wider, e.g. 2560x1080: w = 720*2560/1080 ≈ 1706.7,
			// winaspx ≈ 213.3.
			if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
			{
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy = (h - 720)/2;
			}
			else
			{
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx = (w - 1280)/2;
			}
		}
	}
	
	void Start () 
	{
		FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 0.1f);	
		// The jump label is cleared on entry and only set again when a scene is picked for replay
		// in Update.
		PlayerPrefs.SetString("jumptarget", string.Empty);
		GameFrom = PlayerPrefs.GetString("from");
		// Records this screen as the source for whichever scene loads next, after reading where we
		// came from.
		PlayerPrefs.SetString("from", "SceneMode");
		instanse = this;
		// (img) ゲーム素材ロード(ローカル)
		t2d  = new Texture2D[size];
		for(int i = 0; i < size; i++){
			t2d[i] = new Texture2D(0,0);
		}
		for(int i = 0; i < Thumbnail.Length; i++){
			Thumbnail[i] = string.Empty;
		}
		for(int i = 0; i < Scenesamnesw.Length; i++){
			Scenesamnesw[i] = -1;
		}
		// The page is restored only when coming back from GameMain or GameConfig; Update stores it
		// under ScenePage before a replay.
		if(GameFrom == "GameMain" || GameFrom == "GameConfig"){
			pagenum = PlayerPrefs.GetInt("ScenePage");
		}
		callScene 	= 0;
		countnum    = 1;
		typenum    	= 1;
		count    	= 0;
		acrosssw			= 0;
		
		// Must run before the texture loads and SetPos below, since it supplies the file names and
		// cenbuttonset they use.
		systemRead();
			
        pagebutton      = new Texture2D[16];
        for (int index = 0; index < 16; ++index){
            pagebutton[index]   = new Texture2D(0,0);
        }
        pagebutton[ 8]      = LoadTexture2D("recallimage","Page_btn1");
        pagebutton[ 9]      = LoadTexture2D("recallimage","Page_btn1_on");
        pagebutton[10]      = LoadTexture2D("recallimage","Page_btn2");
        pagebutton[11]      = LoadTexture2D("recallimage","Page_btn2_on");
        pagebutton[12]      = LoadTexture2D("recallimage","Page_btn3");
        pagebutton[13]      = LoadTexture2D("recallimage","Page_btn3_on");
        // LoadTexture2D resizes each 0x0 texture to the PNG's size, and OnGUI draws with those
        // widths and heights, so images appear at native size.
        bgblack=new Texture2D(0,0);

        bgblack=LoadTexture2D("bgimage","black");
        t2d[0]=LoadTexture2D("recallimage",Scenepage);
		t2d[1]=LoadTexture2D("recallimage",Mode_CG);
		// The Scene entry uses its highlighted image from the start because this screen is the
		// Scene mode.
		t2d[2]=LoadTexture2D("recallimage",Mode_Scene_on);
		t2d[3]=LoadTexture2D("recallimage",Mode_Sound);
		t2d[4]=LoadTexture2D("recallimage",Mode_Back);
		// Thumbnail slots start with the hidden image; ReadThumbnail replaces them once the scene
		// data is known.
		t2d[5]=LoadTexture2D("recallimage",sen_hide);
		t2d[6]=LoadTexture2D("recallimage",sen_hide);
		t2d[7]=LoadTexture2D("recallimage",sen_hide);
		t2d[8]=LoadTexture2D("recallimage",sen_hide);
		t2d[9]=LoadTexture2D("recallimage",sen_hide);
		t2d[10]=LoadTexture2D("recallimage",sen_hide);
		t2d[11]=LoadTexture2D("recallimage",sen_hide);
		t2d[12]=LoadTexture2D("recallimage",sen_hide);
		t2d[13]=LoadTexture2D("recallimage",sen_hide);
		t2d[14]=LoadTexture2D("recallimage",sen_hide);
		t2d[15]=LoadTexture2D("recallimage",sen_hide);
		t2d[16]=LoadTexture2D("recallimage",sen_hide);
		t2d[17]=LoadTexture2D("recallimage",sen_hide);
		t2d[18]=LoadTexture2D("recallimage",sen_hide);
		t2d[19]=LoadTexture2D("recallimage",sen_hide);
		t2d[20]=LoadTexture2D("recallimage",sen_hide);
		t2d[21]=LoadTexture2D("recallimage",sen_hide);
		t2d[22]=LoadTexture2D("recallimage",sen_hide);
		t2d[23]=LoadTexture2D("recallimage",sen_hide);
		t2d[24]=LoadTexture2D("recallimage",sen_hide);
		
		t2d[25]=LoadTexture2D("bgimage","black");//ボタン非表示用　ウインドウ表示用
		// A 1x1 texture stretched by DrawTexture to cover a thumbnail, dimming it with 40% black.
		t2d[26]=new Texture2D(1,1);
		t2d[26].SetPixel(0,0,new Color(0, 0, 0, 0.4f));
		t2d[26].Apply();
		SetPos();
		SoundNameRead();
		// (end) ゲーム素材ロード(ローカル)  // (end)
		
		// (style) スタイル作成
		style = new GUIStyle();
		style.fontSize			= 32;
		style.richText			= true;
		style.wordWrap          = false;
		style.alignment			= TextAnchor.MiddleCenter;
		style.normal.textColor  = Color.white;
		// (end) スタイル作成
		
		// (func) シナリオ読み込み
		LoadSceneConfig();
		// Order matters: ChackSet needs both texts and figtexts, and ReadThumbnail needs the
		// Scenesamnesw and Thumbnail arrays that ChackSet fills.
		LoadSceneData();
		ChackSet();
		ReadThumbnail();
		// (end) シナリオ読み込み
	}
	
	//　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　/⌒★特殊メソッド1
	void SetPos()
	{
		// Rows 0 to 3 of buttonpos are set here but only indices 4 to 6 are read by OnGUI.
		buttonpos[0]=new Vector2(70,157);
		buttonpos[1]=new Vector2(70,218);
		buttonpos[2]=new Vector2(70,279);
		buttonpos[3]=new Vector2(70,340);
		
		buttonpos[4]=new Vector2(995,523); // ページ関連　戻るボタン
		buttonpos[5]=new Vector2(1075,523);
		buttonpos[6]=new Vector2(1155,523);
		buttonpos[7]=new Vector2(0,0); // ページ表示
		
		if(cenbuttonset == 0){
			pos[0]=new Vector2(0,0);
			pos[1]=new Vector2(505,662);
			pos[2]=new Vector2(687,662);
			pos[3]=new Vector2(869,662);
			pos[4]=new Vector2(1051,662);
			// Grid of 5 columns by 4 rows, 182 px apart across and 109 px down from (323,76), so
			// thumbnail k of the page sits at column (k-1)%5, row (k-1)/5.
			pos[5]=new Vector2(0+323,0+76);
			pos[6]=new Vector2(182+323,0+76);
			pos[7]=new Vector2(364+323,0+76);
			pos[8]=new Vector2(546+323,0+76);
			pos[9]=new Vector2(728+323,0+76);
			pos[10]=new Vector2(0+323,0+185);
			pos[11]=new Vector2(182+323,0+185);
			pos[12]=new Vector2(364+323,0+185);
			pos[13]=new Vector2(546+323,0+185);
			pos[14]=new Vector2(728+323,0+185);
			pos[15]=new Vector2(0+323,0+294);
			pos[16]=new Vector2(182+323,0+294);
			pos[17]=new Vector2(364+323,0+294);
			pos[18]=new Vector2(546+323,0+294);
			pos[19]=new Vector2(728+323,0+294);
			pos[20]=new Vector2(0+323,0+403);
			pos[21]=new Vector2(182+323,0+403);
			pos[22]=new Vector2(364+323,0+403);
			pos[23]=new Vector2(546+323,0+403);
			pos[24]=new Vector2(728+323,0+403);
			pos[25]=new Vector2(0,0);
		}
		else if(cenbuttonset == 1){
			pos[0]=new Vector2(0,0);
			pos[1]=new Vector2(1118,319);
			pos[2]=new Vector2(1118,399);
			pos[3]=new Vector2(1118,479);
			pos[4]=new Vector2(1118,559);
			// Same 5 by 4 grid, 200 px across and 120 px down from (66,127).
			pos[5]=new Vector2(66,127);
			pos[6]=new Vector2(266,127);
			pos[7]=new Vector2(466,127);
			pos[8]=new Vector2(666,127);
			pos[9]=new Vector2(866,127);
			pos[10]=new Vector2(66,247);
			pos[11]=new Vector2(266,247);
			pos[12]=new Vector2(466,247);
			pos[13]=new Vector2(666,247);
			pos[14]=new Vector2(866,247);
			pos[15]=new Vector2(66,367);
			pos[16]=new Vector2(266,367);
			pos[17]=new Vector2(466,367);
			pos[18]=new Vector2(666,367);
			pos[19]=new Vector2(866,367);
			pos[20]=new Vector2(66,487);
			pos[21]=new Vector2(266,487);
			pos[22]=new Vector2(466,487);
			pos[23]=new Vector2(666,487);
			pos[24]=new Vector2(866,487);
			pos[25]=new Vector2(0,0);
		}
		// Offsets are added to fresh base values, so calling SetPos again after a resolution
		// change never stacks the shift.
		for (int i = 0; i < 26; ++i) {
			pos[i].x=pos[i].x+winaspx;
			pos[i].y=pos[i].y+winaspy;
		}
		for (int i = 0; i < 8; ++i) {
			buttonpos[i].x=buttonpos[i].x+winaspx;
			buttonpos[i].y=buttonpos[i].y+winaspy;
		}
	}
	void ChackSet()
	{
		// Each SceneSet line is "slot flag thumbnail" split on spaces and '='; DidScene line n-1
		// holds "1" when flag n has been seen.
		MaxSceneNum = (texts.Length);
		AllDidNum = (figtexts.Length);
		string line=string.Empty;
		string[] subtexts;
		char[] delimiter = { ' ', '=' };
		int slot = 0;
		int flag = 0;
		
		for(int i = 0; i < texts.Length; i++){
			Debug.Log("texts=" + texts);
			line=texts[i];
			subtexts = line.Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
			slot = int.Parse(subtexts[0]);
			flag = int.Parse(subtexts[1]);
			// Slots of 250 or more are skipped, as the arrays hold 250 entries.
			if(slot<250){
				Thumbnail[slot]=subtexts[2];
				Scenesamnesw[slot] = 0;
				// Listed scenes start at 0 (hidden); only when the flag's line in DidScene is "1"
				// does the slot take the flag number and count toward completion.
				if(flag < figtexts.Length+1 && figtexts[flag-1] == "1"){
					Scenesamnesw[slot] = int.Parse(subtexts[1]);
					count++;
				}
			}
		}
		// Integer percentage, truncated: 7 seen of 30 listed gives 700/30 = 23.
		parnum=((count)*100)/(MaxSceneNum);
		
		Debug.Log("count= "+count+" MaxSceneNum = "+MaxSceneNum);
		
	}
	void ReadThumbnail() {
		for(int i=1;i<21;i++) {
			// Page p, cell i maps to slot i+(p-1)*20 and texture t2d[i+4]; e.g. page 2, cell 1 is
			// slot 21 in t2d[5]. Unseen or unlisted slots get the hidden image.
			if (Scenesamnesw[i+((pagenum-1)*20)]==0 || Scenesamnesw[i+((pagenum-1)*20)]==-1) t2d[i+4]=LoadTexture2D("Thumbnail",sen_hide);
			else t2d[i+4]=LoadTexture2D("Thumbnail",Thumbnail[i+((pagenum-1)*20)]);
		}
	}
	void ResetPage() {
		ReadThumbnail();
	}
	//　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　/⌒★更新
	void Update () 
	{
		// Start sets countnum to 1, so state 1 passes on the first frame, playing the BGM only
		// when arriving from the title, sound mode or GameMain, then opens input with state 3.
		if(typenum==1){
			if(countnum < 1 ){
				countnum=countnum+Time.deltaTime;
			}
			else{
				if (GameFrom=="GameTitle" || GameFrom=="SoundMode" || GameFrom=="GameMain") {
					CreateSoundScript.instanse.LoadSound(bgmname);
				}
				countnum    = 0;
				typenum     = 3;
			}
		}
		// Waits about one second of frame time before opening input.
		if(typenum==2){
			if(countnum < 1 ){
				countnum=countnum+Time.deltaTime;
			}
			else{
				countnum    = 0;
				typenum     = 3;
			}
		}
		//　先にカーソル制御しとけ
		if(typenum==3){
			CursorControll();
		}
		if(typenum==10){
			// (func) モード切り替え
			if(acrosssw == 0){
				AcrossScene();
				acrosssw=1;
			}
			else{
				// Any click or key during the transition sets blsw, which makes OnGUI draw the
				// full black cover.
				if(Input.GetMouseButtonDown(0) || Input.anyKeyDown)
				{
					blsw = true;
				}
				acrosstimer-=Time.deltaTime;	
				// levelname stays empty until AcrossScene or the replay branch sets it. Resetting
				// the timer to 1 stops LoadLevel from being called on every following frame.
				if(acrosstimer < 0 && levelname!=string.Empty) {
					Application.LoadLevel(levelname);
					acrosstimer = 1f;
				}
			}
			// (end) モード切り替え
			if(Input.GetMouseButtonDown(0) || Input.anyKeyDown)
			{
				blsw = true;
			}
		}
		if(typenum==11){
			if(acrosssw == 0){
				string label=string.Empty;
				// Builds a two-digit label from the seen flag number, e.g. 7 gives "*Scene07" and
				// 42 "*Scene42"; 100 or more leaves the label empty.
				if(Scenesamnesw[callScene] < 10){
					label ="*Scene0" + Scenesamnesw[callScene];
				}
				else if(Scenesamnesw[callScene] < 100){
					label ="*Scene" + Scenesamnesw[callScene];
				}
				Debug.Log(label);
				PlayerPrefs.SetString("jumptarget", label);
				// Saving the page lets Start reopen this page when the player returns from
				// GameMain.
				PlayerPrefs.SetInt("ScenePage",pagenum);
				Debug.Log(Scenesamnesw[callScene] + " =call ");
				FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0.0f);
				levelname = "GameMain";
				acrosssw=1;
			}
			else{
				if(Input.GetMouseButtonDown(0) || Input.anyKeyDown)
				{
					blsw = true;
				}
				acrosstimer-=Time.deltaTime;	
				if(acrosstimer < 0 && levelname!=string.Empty) {
					Application.LoadLevel(levelname);
					acrosstimer = 1f;
				}
			}
			if(Input.GetMouseButtonDown(0) || Input.anyKeyDown)
			{
				blsw = true;
			}
		}
		if(typenum==11){
			if(Input.GetMouseButtonDown(0) || Input.anyKeyDown)
			{
				blsw = true;
			}
		}
		//　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　/⌒Q強制的にウィンドウを
		ChackFullScWin();
		if(!Screen.fullScreen){
			// In windowed mode any other window size is forced back to 1280x720.
			if(!(Screen.width==1280 && Screen.height==720)){
				Screen.SetResolution(1280, 720, false);
			}
		}
	}
	/// <summary>
	/// Spreads a fullscreen toggle over several frames using cfwcnt: 0 detects the change and fades
	/// out, 1 waits for feedcnt to reach 0 then sets blsw, 2 drops to a 1280x720 window, 3 applies
	/// the final mode and offsets, 4 lifts the black cover and fades in.
	/// </summary>
	void ChackFullScWin()
	{
		// feedcnt is a countdown clamped at 0, so step 1 advances only once the 0.8 s fade-out
		// time has passed.
		if(feedcnt!=0){
			feedcnt=feedcnt-Time.deltaTime;
			if(feedcnt<0){
				feedcnt=0;
			}
		}
		// Step 5 only resyncs oldFscreen with the current mode.
		if(cfwcnt == 5){
			oldFscreen = Screen.fullScreen;
			cfwcnt=0;
		}
		else if(cfwcnt==4){
			cfwcnt=0;
			blsw = false;
			FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 0.1f);	
		}
		else if(cfwcnt == 3){
			// oldFscreen holds the newly chosen mode here, so true means finish in fullscreen at
			// the aspect-matched resolution, with the layout re-placed by SetPos.
			if(oldFscreen == true)
			{
				if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
				{
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280, (int)h, true);
					winaspy = (h - 720)/2;
				}
				else
				{
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution((int)w, 720, true);
					winaspx = (w - 1280)/2;
				}
				SetPos();
			}
			else
			{
				// Windowed mode has no bars, so both offsets return to 0 before SetPos.
				Screen.SetResolution(1280, 720, false);
				winaspx=0;
				winaspy=0;
				SetPos();
			}
			cfwcnt++;
		}
		else if(cfwcnt == 2){
			Screen.SetResolution(1280, 720, false);
			cfwcnt++;
		}
		else if(cfwcnt == 1 && feedcnt == 0){
			blsw = true;
			cfwcnt++;
		}
		else if(oldFscreen != Screen.fullScreen && cfwcnt == 0)
		{	
			oldFscreen = Screen.fullScreen;
			cfwcnt=1;
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.5f, 0.1f);	
			feedcnt=0.8f;
			// oldFscreen now holds the new mode; going fullscreen first sets a plain window, and
			// the final resolution is applied at step 3.
			if(oldFscreen == true)
			{
				Screen.SetResolution(1280, 720, false);
			}
			else
			{
				if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
				{
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280, (int)h, true);
					winaspy = (h - 720)/2;
				}
				else
				{
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution((int)w, 720, true);
					winaspx = (w - 1280)/2;
				}
			}
		}
	}
	void ChackFullScreen()
	{
		if(oldFscreen != Screen.fullScreen)
		{	
			oldFscreen = Screen.fullScreen;
			if(Screen.fullScreen == true)
			{
				if(Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
				{
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution(1280, 720, false);
					Screen.SetResolution(1280, (int)h, true);
					winaspy = (h - 720)/2;
				}
				else
				{
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution(1280, 720, false);
					Screen.SetResolution((int)w, 720, true);
					winaspx = (w - 1280)/2;
				}
				SetPos();
			}
			else
			{
				Screen.SetResolution(1280, 720, false);
				winaspx=0;
				winaspy=0;
				SetPos();
			}
		}
	}
	void CursorControll() {
		// Any arrow from 0 selects 1; up steps 5 to 4 to 3 to 2 to 1 and down steps 2 to 3 to 4 to
		// 5, leaving 1 and 5 at their ends for up and down respectively.
		if(Input.GetKeyDown(KeyCode.UpArrow)){ // 上移動指定
			if(CursorNum == 0){
				CursorNum = 1;
			}
			else if(CursorNum == 2){
				CursorNum = 1;
			}
			else if (CursorNum == 3) {
				CursorNum = 2;
			}
			else if (CursorNum == 4) {
				CursorNum = 3;
			}
			else if (CursorNum == 5) {
				CursorNum = 4;
			}
		}
		else if(Input.GetKeyDown(KeyCode.DownArrow)){ // 下移動指定
			if(CursorNum == 0){
				CursorNum = 1;
			}
			else if (CursorNum == 2) {
				CursorNum = 3;
			}
			else if (CursorNum == 3) {
				CursorNum = 4;
			}
			else if (CursorNum == 4) {
				CursorNum = 5;
			}
		}
		else if(Input.GetKeyDown(KeyCode.RightArrow)){ // 右移動指定
			if(CursorNum == 0){
				CursorNum = 1;
			}
		}
		else if(Input.GetKeyDown(KeyCode.LeftArrow)){ // 左移動指定
			if(CursorNum == 0){
				CursorNum = 1;
			}
		}
		else if(Input.GetKeyDown(KeyCode.Return)){
			if(CursorNum == 1){
			}
			else if(CursorNum == 2){
			}
			else if (CursorNum == 3) {
			} 
		}
	}
	/// <summary>
	/// Maps acrossnum to a scene name and starts a fade to black; Update loads the scene once
	/// acrosstimer runs out. Value 2 reloads this same screen, and other values leave levelname
	/// empty so nothing loads.
	/// </summary>
	void AcrossScene() {
		if(acrossnum == 1){
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0.0f);	
			levelname = "CGMode";
		}
		else if(acrossnum == 2){
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0.0f);	
			levelname = "SceneMode";
		}
		else if(acrossnum == 3){
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0.0f);	
			levelname = "SoundMode";
		}
		else if(acrossnum == 4){
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0.0f);	
			levelname = "GameTitle";
		}
	}
	//　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　/⌒★OnGUI処理
	
	//═══════════　Unityの描画
	void OnGUI()
	{
		// Background is drawn first at the offset origin so everything after lands on top of it.
		GUI.DrawTexture(new Rect(winaspx, winaspy, t2d[0].width, t2d[0].height), t2d[0]);
		if(CursorNum!=0){
		}
		
		// State 3 draws live buttons; every other state draws the same screen as plain textures so
		// nothing can be clicked mid-transition.
		if(typenum==3){//
            
            if(pagenum==2 || pagenum==3){
                // The tooltip text is what HoverChack uses to tell which control the pointer is
                // over: "29", "30" and "31" for pages 1 to 3.
                if(GUI.Button (new Rect (buttonpos[4].x, buttonpos[4].y, pagebutton[8].width, pagebutton[8].height),new GUIContent(pagebutton[8], "29"), Buttonstyle) ){
                    // Acts only when the left button was released this frame; the current page's
                    // button is drawn as its highlighted image and is not clickable.
                    if(Input.GetMouseButtonUp(0)){
                        pagenum = 1;
                        ResetPage();
                    }
                }
            }else if(pagenum == 1){
                GUI.DrawTexture (new Rect(buttonpos[4].x, buttonpos[4].y, pagebutton[9].width, pagebutton[9].height), pagebutton[9]);
            }
            if(pagenum == 1 || pagenum == 3){
                if(GUI.Button (new Rect (buttonpos[5].x, buttonpos[5].y, pagebutton[10].width, pagebutton[10].height),new GUIContent(pagebutton[10], "30"), Buttonstyle) ){
                    if(Input.GetMouseButtonUp(0)){
                        pagenum = 2;
                        ResetPage();
                    }
                }
            }else if(pagenum == 2){
                GUI.DrawTexture (new Rect(buttonpos[5].x, buttonpos[5].y, pagebutton[11].width, pagebutton[11].height), pagebutton[11]);
            }
            if(pagenum == 1 || pagenum == 2){
                if(GUI.Button (new Rect (buttonpos[6].x, buttonpos[6].y, pagebutton[12].width, pagebutton[12].height),new GUIContent(pagebutton[12], "31"), Buttonstyle) ){
                    if(Input.GetMouseButtonUp(0)){
                        pagenum = 3;
                        ResetPage();
                    }
                }
            }else if(pagenum == 3){
                GUI.DrawTexture (new Rect(buttonpos[6].x, buttonpos[6].y, pagebutton[13].width, pagebutton[13].height), pagebutton[13]);
            }
            //hover
            if(pagebuttonhover == 29){
                GUI.DrawTexture (new Rect(buttonpos[4].x, buttonpos[4].y, pagebutton[9].width, pagebutton[9].height), pagebutton[9]);
            }
            if(pagebuttonhover == 30){
                GUI.DrawTexture (new Rect(buttonpos[5].x, buttonpos[5].y, pagebutton[11].width, pagebutton[11].height), pagebutton[11]);
            }
            if(pagebuttonhover == 31){
                GUI.DrawTexture (new Rect(buttonpos[6].x, buttonpos[6].y, pagebutton[13].width, pagebutton[13].height), pagebutton[13]);
            }
            
			for(int i = 1; i < 21; i++){
				// Unlisted slots leave their cell empty, unseen ones draw the hidden image without
				// a button, and only seen ones become buttons whose tooltip is the texture index
				// i+4.
				if(Scenesamnesw[i+((pagenum-1)*20)]==-1)continue;
				if(Scenesamnesw[i+((pagenum-1)*20)]==0)GUI.DrawTexture (new Rect(pos[i+4].x,pos[i+4].y,t2d[i+4].width,t2d[i+4].height), t2d[i+4]);
				else if(GUI.Button (new Rect (pos[i+4].x,pos[i+4].y,t2d[i+4].width,t2d[i+4].height),new GUIContent(t2d[i+4], string.Empty+(i+4)), Buttonstyle) ){
					if(Input.GetMouseButtonUp(0)){
						typenum = 11;
						// Slot number of the picked cell; Update's state 11 turns its seen flag
						// into the jump label.
						callScene = i+((pagenum-1)*20);
					}
				}
			}
			for(int i = 5; i < 25; i++){
				// pagenum*20-24+i equals (i-4)+(pagenum-1)*20, the slot shown in cell t2d[i]; seen
				// thumbnails not under the pointer are dimmed, so the hovered one stands out.
				if (nowflg[i]==0 && Scenesamnesw[pagenum*20-24+i]!=-1 && Scenesamnesw[pagenum*20-24+i]!=0){
					GUI.DrawTexture (new Rect (pos[i].x, pos[i].y, t2d[i].width, t2d[i].height), t2d[26]);
				}
			}

			//メニュー
			if(GUI.Button (new Rect (pos[1].x,pos[1].y,t2d[1].width,t2d[1].height),new GUIContent(t2d[1], "1"), Buttonstyle) ){
				if(Input.GetMouseButtonUp(0)){
					acrossnum 	= 1;
					typenum = 10;
					Debug.Log ("CGmode");
					// The pressed entry switches to its highlighted image before the fade, and
					// state 10 leaves the menu out of the live branch so it stays lit.
					t2d[1]=LoadTexture2D("recallimage",Mode_CG_on);
					CreateSeScript.instanse.LoadSE("sys_yes");
				}
			}
			GUI.DrawTexture (new Rect (pos[2].x, pos[2].y, t2d[2].width, t2d[2].height), t2d[2]);
			if(GUI.Button (new Rect (pos[3].x,pos[3].y,t2d[3].width,t2d[3].height),new GUIContent(t2d[3], "3"), Buttonstyle) ){
				if(Input.GetMouseButtonUp(0)){
					acrossnum 	= 3;
					typenum = 10;
					Debug.Log ("config");
					t2d[3]=LoadTexture2D("recallimage",Mode_Sound_on);
					CreateSeScript.instanse.LoadSE("sys_yes");
				}
			}
			if(GUI.Button (new Rect (pos[4].x,pos[4].y,t2d[4].width,t2d[4].height),new GUIContent(t2d[4], "4"), Buttonstyle) ){
				if(Input.GetMouseButtonUp(0)){
					acrossnum 	= 4;
					typenum = 10;
					Debug.Log ("gyaraly");
					t2d[4]=LoadTexture2D("recallimage",Mode_Back_on);
					CreateSeScript.instanse.LoadSE("sys_yes");
				}
			}
			}//typenumカット
		// Static drawing for non-interactive states: the current page button highlighted, and
		// every seen thumbnail dimmed because no hover is tracked here.
		if(typenum==1 || typenum==2 || typenum==10 || typenum==11){
            if(pagenum == 2 || pagenum == 3 || pagenum == 4){
                GUI.DrawTexture (new Rect(buttonpos[4].x, buttonpos[4].y, pagebutton[8].width, pagebutton[8].height), pagebutton[8]);
            }else if(pagenum == 1){
                GUI.DrawTexture (new Rect(buttonpos[4].x, buttonpos[4].y, pagebutton[9].width, pagebutton[9].height), pagebutton[9]);
            }
            if(pagenum == 1 || pagenum == 3 || pagenum == 4){
                GUI.DrawTexture (new Rect(buttonpos[5].x, buttonpos[5].y, pagebutton[10].width, pagebutton[10].height), pagebutton[10]);
            }else if(pagenum == 2){
                GUI.DrawTexture (new Rect(buttonpos[5].x, buttonpos[5].y, pagebutton[11].width, pagebutton[11].height), pagebutton[11]);
            }
            if(pagenum == 1 || pagenum == 2 || pagenum == 4){
                GUI.DrawTexture (new Rect(buttonpos[6].x, buttonpos[6].y, pagebutton[12].width, pagebutton[12].height), pagebutton[12]);
            }else if(pagenum == 3){
                GUI.DrawTexture (new Rect(buttonpos[6].x, buttonpos[6].y, pagebutton[13].width, pagebutton[13].height), pagebutton[13]);
            }

            //CG
			GUI.DrawTexture (new Rect (pos[1].x, pos[1].y, t2d[1].width, t2d[1].height), t2d[1]);
			//話
			GUI.DrawTexture (new Rect (pos[2].x, pos[2].y, t2d[2].width, t2d[2].height), t2d[2]);
			//音
			GUI.DrawTexture (new Rect (pos[3].x, pos[3].y, t2d[3].width, t2d[3].height), t2d[3]);
			//戻る
			GUI.DrawTexture (new Rect (pos[4].x, pos[4].y, t2d[4].width, t2d[4].height), t2d[4]);

			//その他
			for(int i = 5; i < 25; i++){
				if(Scenesamnesw[pagenum*20-24+i]!=-1){
				GUI.DrawTexture (new Rect (pos[i].x, pos[i].y, t2d[i].width, t2d[i].height), t2d[i]);
				if (Scenesamnesw[pagenum*20-24+i]!=0){
					GUI.DrawTexture (new Rect (pos[i].x, pos[i].y, t2d[i].width, t2d[i].height), t2d[26]);
				}}
			}
		}
		if(cenbuttonset == 0){
			// Completion percentage from ChackSet, placed per layout and shifted by the letterbox
			// offsets.
			GUI.Label(new Rect ( 184 + winaspx, 177 + winaspy,  50,20), string.Empty + parnum,style);
		}else if(cenbuttonset == 1){
			GUI.Label(new Rect ( 202 + winaspx, 47 + winaspy,  20,20), string.Empty + parnum,style);
		}
		//黒くイン
        if(blsw){
			GUI.DrawTexture (new Rect (winaspx, winaspy, bgblack.width, bgblack.height), bgblack);
		}
		
		//　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　/⌒Q当たり判定
		HoverChack();
		
	}
	/// <summary>
	/// GUI.tooltip holds the tooltip of the control under the pointer, so it must be read after all
	/// controls in OnGUI have been drawn.
	/// </summary>
	void HoverChack()
	{
		string shot = GUI.tooltip;
		if(shot!=string.Empty){
			// While something is hovered the grace timer is held at 0.3 s; once nothing is hovered
			// it counts down before clearing hover states.
			timecount = 0.3f;
			if(typenum==3){
				if (shot == "1") {
					nowflg[1] = 1;
				}else{
					nowflg[1] = 0;
				}
				if (shot == "3") {
					nowflg[3] = 1;
				}else{
					nowflg[3] = 0;
				}
				// Covers thumbnails 5 to 24 and page buttons 29 to 31; also rewrites index 4,
				// which is the Back entry.
				for	(int i = 4; i < 32; i++)
				{
					if (shot == string.Empty+i) {
						nowflg[i] = 1;
					}else{
						nowflg[i] = 0;
					}
				}
				int hover=0;
				// Textures are reloaded only when the hover state flips, not every frame, and each
				// flip marks the sound to be played once.
				if (nowflg[1]!=didflg[1]) {
					hover = 1;
					didflg[1] = nowflg[1];
					if (shot == "1") {
						t2d[1]=LoadTexture2D("recallimage",Mode_CG_on);
					}else{
						t2d[1]=LoadTexture2D("recallimage",Mode_CG);
					}
				}
				if (nowflg[3]!=didflg[3]) {
					hover = 1;
					didflg[3] = nowflg[3];
					if (shot == "3") {
						t2d[3]=LoadTexture2D("recallimage",Mode_Sound_on);
					}else{
						t2d[3]=LoadTexture2D("recallimage",Mode_Sound);
					}
				}
				if (nowflg[4]!=didflg[4]) {
					hover = 1;
					didflg[4] = nowflg[4];
					if (shot == "4") {
						t2d[4]=LoadTexture2D("recallimage",Mode_Back_on);
					}else{
						t2d[4]=LoadTexture2D("recallimage",Mode_Back);
					}
				}
				for(int i = 5; i < 25; i++){
					if (nowflg[i]!=didflg[i]) {
						hover = 1;
						didflg[i] = nowflg[i];
					}
				}
				//ページボタン
				if(shot!="25"&&shot!="26"&&shot!="27"&&shot!="28"&&shot!="29"&&shot!="30"&&shot!="31"||shot==string.Empty){
					pagebuttonhover = 0;
				}
				if(nowflg[25]!=didflg[25]){
					didflg[25]=nowflg[25];
					if (shot=="25") {
						hover = 1;
						pagebuttonhover = 25;
					}
				}
				if(nowflg[26]!=didflg[26]){
					didflg[26]=nowflg[26];
					if (shot=="26") {
						hover = 1;
						pagebuttonhover = 26;
					}
				}
				if(nowflg[27]!=didflg[27]){
					didflg[27]=nowflg[27];
					if (shot=="27") {
						hover = 1;
						pagebuttonhover = 27;
					}
				}
				if(nowflg[28]!=didflg[28]){
					didflg[28]=nowflg[28];
					if (shot=="28") {
						hover = 1;
						pagebuttonhover = 28;
					}
				}
				if(nowflg[29]!=didflg[29]){
					didflg[29]=nowflg[29];
					if (shot=="29") {
						hover = 1;
						pagebuttonhover = 29;
					}
				}
				if(nowflg[30]!=didflg[30]){
					didflg[30]=nowflg[30];
					if (shot=="30") {
						hover = 1;
						pagebuttonhover = 30;
					}
				}
				if(nowflg[31]!=didflg[31]){
					didflg[31]=nowflg[31];
					if (shot=="31") {
						hover = 1;
						pagebuttonhover = 31;
					}
				}
				// One hover sound per frame however many states changed together.
				if (hover==1) {
					CreateSeScript.instanse.LoadSE("sys_over");
				}
			}
		}else{
			timecount -= Time.deltaTime;
			// After the grace time every hovered menu entry returns to its normal image and all
			// flags reset; the timer restarts at 1 s for the next idle countdown.
			if(timecount < 0){
				pagebuttonhover = 0;
				timecount=1f;
				if(didflg[1]==1){
					nowflg[1]=0;
					didflg[1]=0;
					t2d[1]=LoadTexture2D("recallimage",Mode_CG);
				}
				if(didflg[3]==1){
					nowflg[3]=0;
					didflg[3]=0;
					t2d[3]=LoadTexture2D("recallimage",Mode_Sound);
				}
				if(didflg[4]==1){
					nowflg[4]=0;
					didflg[4]=0;
					t2d[4]=LoadTexture2D("recallimage",Mode_Back);
				}
				for(int i = 5; i < 32; i++){
					if(didflg[i]==1){
						nowflg[i]=0;
						didflg[i]=0;
					}
				}
			}
		}
	}
	
	//　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　/⌒Qエスケープキー処理
	public void PushEsc()
	{
		typenum = 10;
		acrossnum 	= 4;
		blsw = true;
	}
	public void InfoReset()
	{
	}
	//　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　/⌒★ファイル作成
	
	//処理
	void systemRead()
	{
		System.IO.FileInfo fi = new System.IO.FileInfo(Application.dataPath + "/../GameMaterial/system/sysscene");
		try {
			using (System.IO.StreamReader sr = new System.IO.StreamReader(fi.OpenRead(), System.Text.Encoding.UTF8)){
				char[] delimiter = { '\r', '\n' };
				system = sr.ReadToEnd().Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
			}
		}
		catch(System.IO.FileNotFoundException) {
			Debug.Log("ファイルが見つかりません。");
		}
		
		string[] subtexts;
		char[] delimiter2 = { ' ', '=' };
		for(int i = 0; i < system.Length; i++){
			subtexts = system[i].Split(delimiter2, System.StringSplitOptions.RemoveEmptyEntries);
			if(i==0){
				cenbuttonset = int.Parse(subtexts[0]);
			}else if(i==1){
				Scenepage = subtexts[0];
			}else if(i==2){
				Mode_CG = subtexts[0];
				Mode_CG_on=subtexts[1];
			}else if(i==3){
				Mode_Scene = subtexts[0];
				Mode_Scene_on=subtexts[1];
			}else if(i==4){
				Mode_Sound = subtexts[0];
				Mode_Sound_on=subtexts[1];
			}else if(i==5){
				Mode_Back = subtexts[0];
				Mode_Back_on=subtexts[1];
			}else if(subtexts[0] == "sen_hide"){
				sen_hide = subtexts[1];
			}
		}
	}
	//外部ファイルパス読み込み　バイナリモード
	static byte[] LoadBytes(string path)
    {
        // Reads the whole file into memory; the length is cast to int for ReadBytes.
        System.IO.FileStream stream 	= new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read); // ファイルを開く
        System.IO.BinaryReader reader 	= new System.IO.BinaryReader(stream); 		// ファイルサイズはreader.BaseStream.Lengthで調べられる
		byte[] result = reader.ReadBytes ((int)reader.BaseStream.Length);	
        reader.Close();												// ファイルを閉じる
        return result;
    }	
	Texture2D LoadTexture2D(string folder_name,string file_name)
	{
		// LoadImage replaces the 0x0 placeholder's size and contents with the decoded PNG.
		Texture2D texture 	= new Texture2D(0,0);
        // Paths are relative to the folder above Application.dataPath, so the assets sit beside
        // the build rather than inside it.
        texture.LoadImage(LoadBytes(Application.dataPath+"/../GameMaterial/"+folder_name+"/"+file_name+".png"));
		return texture;
	}
	//シナリオファイル等
	void LoadSceneConfig()
	{
		System.IO.FileInfo fi = new System.IO.FileInfo(Application.dataPath + "/../GameMaterial/recallimage/SceneSet");
		try {
			using (System.IO.StreamReader sr = new System.IO.StreamReader(fi.OpenRead(), System.Text.Encoding.UTF8)){
				char[] delimiter = { '\r', '\n' };
				// Blank lines vanish because both CR and LF are delimiters with empty entries
				// removed, so each entry is one scene line.
				texts = sr.ReadToEnd().Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
			}
		}
		catch(System.IO.FileNotFoundException) {
			Debug.Log("シナリオファイルが見つかりません。");
		}
	}
	void LoadSceneData()
	{
		System.IO.FileInfo fi = new System.IO.FileInfo(Application.dataPath + "/../GameMaterial/SaveData/DidScene");
		try {
			using (System.IO.StreamReader sr = new System.IO.StreamReader(fi.OpenRead(), System.Text.Encoding.UTF8)){
				char[] delimiter = { '\r', '\n' };
				// Line order is significant: ChackSet reads flag n from entry n-1.
				figtexts = sr.ReadToEnd().Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
			}
		}
		catch(System.IO.FileNotFoundException) {
			Debug.Log("シナリオファイルが見つかりません。");
		}
	}
	void SoundNameRead()
	{
		System.IO.FileInfo fi = new System.IO.FileInfo(Application.dataPath + "/../GameMaterial/system/bgm");
		try {
			using (System.IO.StreamReader sr = new System.IO.StreamReader(fi.OpenRead(), System.Text.Encoding.UTF8)){
				char[] delimiter = { '\r', '\n' };
				soundname = sr.ReadToEnd().Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
			}
		}
		catch(System.IO.FileNotFoundException) {
			Debug.Log("ファイルが見つかりません。");
		}
		string[] subtexts;
		char[] delimiter2 = { ' ', '=' };
		// Only the second line is used, and its second token after splitting on spaces and '='
		// becomes the BGM name, so "key = name" yields name.
		subtexts = soundname[1].Split(delimiter2, System.StringSplitOptions.RemoveEmptyEntries);
		bgmname = subtexts[1];
	}
}
