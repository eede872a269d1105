/*
 * Runs a CG gallery scene in Unity's immediate-mode GUI. Start reads layout and image names from
 * syscg, the entry list from CGset and the unlocked names from DidCG, then ChackSet turns them
 * into per-entry counts and unlocked flags that drive a grid of twenty thumbnails per page. Update
 * advances a state machine held in typenum (1 short wait, 3 browsing, 10 leaving the scene, 11
 * stepping through one entry's unlocked images), while OnGUI draws what that state needs and turns
 * clicks into state changes. HoverChack reads the hovered button's tooltip each OnGUI pass to swap
 * textures and play a sound. ChackFullScWin follows fullscreen toggles over several frames and
 * recomputes the offsets that SetPos adds to every position.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;

/// <summary>
/// Much of the state below is static, so it is shared by every instance of the component and keeps
/// its values between loads of the scene.
/// </summary>
public class CGModeScript : MonoBehaviour {

	/// <summary>
	/// Start stores the running component here.
	/// </summary>
	public static CGModeScript instanse;
	private static int text_num;
	private static string[] texts;
	private string[] soundname;

	/// <summary>
	/// nowflg and didflg are indexed by the tooltip number of a button (2-4 tabs, 5-24 grid slots,
	/// 29-32 page buttons). nowflg is the hover state seen in the current pass, and didflg is the
	/// state last acted on. A difference between them is what triggers a texture swap and the hover
	/// sound.
	/// </summary>
	private int[] nowflg = new int[55];
	private int[] didflg = new int[55];
	/// <summary>
	/// Entry id of each CGset line, in file order. ChackSet replaces the array with one sized to
	/// the longer of CGset and DidCG.
	/// </summary>
	private static int[] cgid = new int[200];
	/// <summary>
	/// cgfname[id, k] holds the k-th unlocked image name of entry id, in CGset order. Ids must stay
	/// below 200 and per-entry counts below 100.
	/// </summary>
	private static string[,] cgfname = new string[200,100];
	/// <summary>
	/// Number of unlocked images per entry id. ShowCG steps through exactly this many images before
	/// it leaves the viewer.
	/// </summary>
	private static int[] cgfcnt = new int[200];
	/// <summary>
	/// Number of CGset lines per entry id. A grid slot is drawn only when this is nonzero, and the
	/// viewer counter shows it as the total.
	/// </summary>
	private static int[] countofcg = new int[200];
	/// <summary>
	/// 1 when an entry has at least one unlocked image. It decides whether the real thumbnail or
	/// cg_hide is shown, whether a click opens the viewer, and whether the slot is dimmed.
	/// </summary>
	private static int[] cgsamnesw = new int[200];
	private static int CGnumCount = 0;
	/// <summary>
	/// Highest entry id seen, not a page count. Page buttons appear when it exceeds 20, 40 and 60;
	/// for example, a highest id of 45 shows the buttons for pages 1 to 3.
	/// </summary>
	private static int MaxPageNum = 0;
	private static int MaxCgNum = 0;

	private static int AllDidNum = 0;
	/// <summary>
	/// Integer percentage of CGset lines that are unlocked, drawn as a label by OnGUI.
	/// </summary>
	private static int parnum = 0;
	/// <summary>
	/// True until the first ShowCG call of a viewing session, which starts the fade-in and clears
	/// it. The viewer's exit sets it back to true.
	/// </summary>
	private static bool  sw2 = true;
	/// <summary>
	/// 0 while not viewing, 1 to cgfcnt for the image being shown, and 100 or more to request
	/// leaving the viewer.
	/// </summary>
	private static int CGstate = 0;
	/// <summary>
	/// Scene state read by Update and OnGUI: 1 waits and then loads BGM, 3 is the interactive grid,
	/// 10 leaves the scene, and 11 shows an entry. States 1, 2, 10 and 11 draw the grid without
	/// buttons.
	/// </summary>
	public  static int typenum = 0;
	
	private string levelname = string.Empty;
	private int pagenum = 1;
	int size =30;
	string hover = string.Empty;
	/// <summary>
	/// pos[0] is the background, 1-4 are the mode tabs, 5-24 are grid slots in rows of five, and 25
	/// is the origin of the full-size CG. SetPos rebuilds the whole array.
	/// </summary>
	Vector2[] pos = new Vector2[26];
	/// <summary>
	/// Only indexes 4-7 are drawn; they hold the buttons for pages 1 to 4.
	/// </summary>
	Vector2[] buttonpos = new Vector2[8];
	private Texture2D bgblack;
	/// <summary>
	/// When true, OnGUI draws bgblack over everything as its last step.
	/// </summary>
	private bool blsw;
	private bool oldFscreen;
	private int CursorNum;
	private string bgmname;
	private Texture2D clear;

	/// <summary>
	/// Seconds left in state 10 before the target scene loads. PushEsc sets it to zero.
	/// </summary>
	private float acrosstimer = 1;
	private float timecount;
	/// <summary>
	/// Entry id being viewed, computed as (page-1)*20 plus the slot's position on the page. 0 means
	/// no entry is selected.
	/// </summary>
	private static int callCG = 0;
	private static string url;
	private static int fignum_num;
	private static string[] figtexts;
	private string[] Thumbnail= new string[200];
	/// <summary>
	/// 1 keeps the 1280x720 layout with letterbox offsets in fullscreen. 2 zeroes the offsets and
	/// uses the same coordinates as cgbuttonset 0.
	/// </summary>
	private int prj_size = 1;
	/// <summary>
	/// Tooltip number (29-32) of the page button under the mouse, or 0. OnGUI uses 29 and 30 to
	/// draw the lit texture over those two buttons.
	/// </summary>
	private int pagebuttonhover;
	/// <summary>
	/// Current step of the fullscreen-switch sequence in ChackFullScWin; 0 means idle.
	/// </summary>
	private int cfwcnt;
	/// <summary>
	/// Seconds left of the fade-out started at step 0. It is clamped to exactly zero so that step
	/// 1's equality test can succeed.
	/// </summary>
	private float feedcnt;

	/// <summary>
	/// Slot roles: 0 background, 1 this mode's lit tab, 2-4 the other tabs, 5-24 thumbnails, 25 the
	/// viewed CG (black otherwise), and 26 a 1x1 40% black dimmer.
	/// </summary>
	private static Texture2D[] t2d;
	//button image
	private static Texture2D[] pagebutton;

	float countnum;
	private static GUIStyle style;
	private static GUIStyle numstyle;
	private static GUIStyle Buttonstyle = new GUIStyle();
	
	private static string GameFrom;
	private string[] system;
	private string CGpage;
	private string Mode_CG;
	private string Mode_CG_on;
	private string Mode_Scene;
	private string Mode_Scene_on;
	private string Mode_Sound;
	private string Mode_Sound_on;
	private string Mode_Back;
	private string Mode_Back_on;
	private string cg_hide;
	/// <summary>
	/// Layout selector read from the first line of syscg. SetPos and the percent label handle the
	/// values 0 and 1.
	/// </summary>
	private int cgbuttonset;
	/// <summary>
	/// Pixel offsets that centre the fixed 1280x720 layout on the screen. They are zero when
	/// windowed and are added by SetPos and by direct draws in OnGUI.
	/// </summary>
	private float winaspx;
	private float winaspy;
	public static int acrossnum = 0;
	/// <summary>
	/// 0 until AcrossScene has run for the current stay in state 10. Update resets it when the grid
	/// becomes active again.
	/// </summary>
	private static int acrosssw = 0;

	void Awake(){
		// The offsets are computed only when the game starts fullscreen; a windowed start leaves
		// both at zero. Seeding oldFscreen here keeps ChackFullScWin from treating the first frame
		// as a toggle.
		if (Screen.fullScreen) {
			oldFscreen = Screen.fullScreen;
			// Checks whether the screen is taller than 16:9 without dividing (h*16 > w*9). For
			// 1280x1024, h = 1280*1024/1280 = 1024, so winaspy = (1024-720)/2 = 152 and the
			// 1280x720 layout is centred vertically.
			if ((Screen.currentResolution.height * 16) > (Screen.currentResolution.width * 9)) {
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy = (h - 720) / 2;
			}
			else{
				//横長
				// On a wider screen the offset goes on x instead. For 2560x1080, w =
				// 720*2560/1080 ≈ 1706.7, so winaspx ≈ 213.3.
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx = (w - 1280) / 2;
			}
		}
	}
	// Use this for initialization
	void Start () {
		// GameFrom keeps the previous scene's tag for the BGM decision in Update. The new value
		// written to "from" tells the next scene that it came from here.
		GameFrom = PlayerPrefs.GetString("from");
		PlayerPrefs.SetString("from", "CGMode");
		FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 0.1f);//起動時フェードイン 
		instanse = this;
		// size is 30, which covers slots 0 to 26.
		t2d = new Texture2D[size];
		for(int i=0;i<size;i++){
			t2d[i] = new Texture2D(0, 0);
		}
		// These arrays are static, and ChackSet appends to cgfname at position cgfcnt[id]. They
		// must therefore be cleared before ChackSet runs again on a reload.
		for (int i=0;i<200;i++){
			cgfcnt[i]= 0;
			for(int ii=0;ii<100;ii++){
				cgfname[i,ii] = string.Empty;
			}
			countofcg[i]= 0;
			Thumbnail[i]= string.Empty;
		}
		// LoadTexture2D returns this 1x1 transparent texture for any missing file, so a missing
		// image draws nothing instead of failing.
		clear = new Texture2D(1, 1);
		clear.SetPixel( 0, 0, new Color( 0.0f, 0.0f, 0.0f, 0.0f ) );
		clear.Apply();
		// With countnum at 1, the first Update does not wait: the typenum 1 branch sees that
		// countnum is not below 1 and switches straight to browsing.
		countnum=1;
		typenum = 1;
		sw2 = true;
		callCG = 0;
		CGstate = 0;
		// systemRead must run before any texture load and before SetPos, because the image names
		// and cgbuttonset come from syscg.
		systemRead ();
		pagebutton = new Texture2D[16];
		for(int i=0;i<16;i++){
			pagebutton[i] = new Texture2D(0, 0);
		}
		bgblack = new Texture2D(0,0);
		bgblack = LoadTexture2D("bgimage", "black");
		// Slots 5-23 start as cg_hide here. ReadThumbnail at the end of Start then replaces slots
		// 5-24 with the current page's thumbnails.
		t2d [0] = LoadTexture2D("recallimage", CGpage);
		t2d [1] = LoadTexture2D("recallimage", Mode_CG_on);
		t2d [2] = LoadTexture2D("recallimage", Mode_Scene);
		t2d [3] = LoadTexture2D("recallimage", Mode_Sound);
		t2d [4] = LoadTexture2D("recallimage", Mode_Back);
		t2d [5] = LoadTexture2D("recallimage", cg_hide);
		t2d [6] = LoadTexture2D("recallimage", cg_hide);
		t2d [7] = LoadTexture2D("recallimage", cg_hide);
		t2d [8] = LoadTexture2D("recallimage", cg_hide);
		t2d [9] = LoadTexture2D("recallimage", cg_hide);
		t2d [10] = LoadTexture2D("recallimage", cg_hide);
		t2d [11] = LoadTexture2D("recallimage", cg_hide);
		t2d [12] = LoadTexture2D("recallimage", cg_hide);
		t2d [13] = LoadTexture2D("recallimage", cg_hide);
		t2d [14] = LoadTexture2D("recallimage", cg_hide);
		t2d [15] = LoadTexture2D("recallimage", cg_hide);
		t2d [16] = LoadTexture2D("recallimage", cg_hide);
		t2d [17] = LoadTexture2D("recallimage", cg_hide);
		t2d [18] = LoadTexture2D("recallimage", cg_hide);
		t2d [19] = LoadTexture2D("recallimage", cg_hide);
		t2d [20] = LoadTexture2D("recallimage", cg_hide);
		t2d [21] = LoadTexture2D("recallimage", cg_hide);
		t2d [22] = LoadTexture2D("recallimage", cg_hide);
		t2d [23] = LoadTexture2D("recallimage", cg_hide);
		// Slot 25 stays black until ShowCG loads an entry image into it.
		t2d [25] = LoadTexture2D("bgimage", "black");
		// The 1x1 texture is stretched over a slot to dim it, at 40% alpha.
		t2d [26] = new Texture2D(1, 1);
		t2d [26].SetPixel(0, 0, new Color(0, 0, 0, 0.4f));
        t2d [26].Apply();
		SetPos();
		SoundNameRead();
		style = new GUIStyle();
		style.fontSize = 32;
		style.richText = true;
		style.wordWrap = false;
		style.alignment = TextAnchor.MiddleCenter;
		style.normal.textColor = Color.white;
		
		numstyle = new GUIStyle();
		numstyle.fontSize = 32;
		numstyle.richText = true;
		numstyle.wordWrap = false;
		numstyle.alignment = TextAnchor.MiddleCenter;
		numstyle.normal.textColor = Color.black;
		// Order matters here. CGset and DidCG must be read before ChackSet. ChackSet must finish
		// before the page buttons load, because they depend on MaxPageNum, and before
		// ReadThumbnail, because it depends on cgsamnesw.
		LoadCGConfig ();
		LoadCGData();
		ChackSet ();
		// A page's button textures load only when that page can exist. Otherwise the slots keep
		// their 0x0 textures, which OnGUI never draws because of the same thresholds.
		if (MaxPageNum > 20) {
			pagebutton [8] = LoadTexture2D("recallimage", "Page_btn1");
			pagebutton [9] = LoadTexture2D("recallimage", "Page_btn1_on");
			pagebutton [10] = LoadTexture2D("recallimage", "Page_btn2");
			pagebutton [11] = LoadTexture2D("recallimage", "Page_btn2_on");
		}
		if (MaxPageNum > 40) {
			pagebutton [12] = LoadTexture2D("recallimage", "Page_btn3");
			pagebutton [13] = LoadTexture2D("recallimage", "Page_btn3_on");
		}
		if (MaxPageNum > 60) {
			pagebutton [14] = LoadTexture2D("recallimage", "Page_btn4");
			pagebutton [15] = LoadTexture2D("recallimage", "Page_btn4_on");
		}
		ReadThumbnail ();
	}
    /// <summary>
    /// Positions are rebuilt from constants on every call and only then shifted by winaspx/winaspy.
    /// Calling it again after the offsets change therefore does not add the offsets twice. With
    /// prj_size 1 and a cgbuttonset other than 0 or 1, pos keeps its earlier values apart from the
    /// shift.
    /// </summary>
    private void SetPos(){
		//ここに位置を登録――――――――――――――			
		buttonpos[0]　= new Vector2(4,152);
		buttonpos[1]　= new Vector2(4,191);
		buttonpos[2]　= new Vector2(4,152);
		buttonpos[3]　= new Vector2(4,152);
		buttonpos[4]　= new Vector2(995,523);
		buttonpos[5]　= new Vector2(1075,523);
		buttonpos[6]　= new Vector2(1155,523);
		buttonpos[7]　= new Vector2(4,272);

		// Grid spacing is 182 px across and 109 px down. For example, slot 12 is the third column
		// of the second row, at (687,185) before the offset.
		if (prj_size == 2) {
			pos [0] = new Vector2 (0, 0);
			pos [1] = new Vector2 (505, 662);
			pos [2] = new Vector2 (687, 662);
			pos [3] = new Vector2 (869, 662);
			pos [4] = new Vector2 (1051, 662);
			/*hiddenCG*/
			pos [5] = new Vector2 (323, 76);
			pos [6] = new Vector2 (505, 76);
			pos [7] = new Vector2 (687, 76);
			pos [8] = new Vector2 (869, 76);
			pos [9] = new Vector2 (1051, 76);
			
			pos [10] = new Vector2 (323, 185);
			pos [11] = new Vector2 (505, 185);
			pos [12] = new Vector2 (687, 185);
			pos [13] = new Vector2 (869, 185);
			pos [14] = new Vector2 (1051, 185);
			
			pos [15] = new Vector2 (323, 294);
			pos [16] = new Vector2 (505, 294);
			pos [17] = new Vector2 (687, 294);
			pos [18] = new Vector2 (869, 294);
			pos [19] = new Vector2 (1051, 294);
			
			pos [20] = new Vector2 (323, 403);
			pos [21] = new Vector2 (505, 403);
			pos [22] = new Vector2 (687, 403);
			pos [23] = new Vector2 (869, 403);
			pos [24] = new Vector2 (1051, 403);
			pos [25] = new Vector2 (0, 0);
		} else if (cgbuttonset == 0) {

			pos [0] = new Vector2(0,0);
			pos [1] = new Vector2(505,662);
			pos [2] = new Vector2(687,662);
			pos [3] = new Vector2(869,662);
			pos [4] = new Vector2(1051,662);
			/*hiddenCG*/
			pos [5] = new Vector2(323,76);
			pos [6] = new Vector2(505,76);
			pos [7] = new Vector2(687,76);
			pos [8] = new Vector2(869,76);
			pos [9] = new Vector2(1051,76);
			
			pos [10] = new Vector2(323,185);
			pos [11] = new Vector2(505,185);
			pos [12] = new Vector2(687,185);
			pos [13] = new Vector2(869,185);
			pos [14] = new Vector2(1051,185);
			
			pos [15] = new Vector2(323,294);
			pos [16] = new Vector2(505,294);
			pos [17] = new Vector2(687,294);
			pos [18] = new Vector2(869,294);
			pos [19] = new Vector2(1051,294);
			
			pos [20] = new Vector2(323,403);
			pos [21] = new Vector2(505,403);
			pos [22] = new Vector2(687,403);
			pos [23] = new Vector2(869,403);
			pos [24] = new Vector2(1051,403);
			pos [25] = new Vector2(0,0);
		} else if (cgbuttonset == 1) {
			pos [0] = new Vector2(0,0);
			pos [1] = new Vector2(1118,319);
			pos [2] = new Vector2(1118,399);
			pos [3] = new Vector2(1118,479);
			pos [4] = new Vector2(1118,559);
			/*hiddenCG*/
			pos [5] = new Vector2(66,127);
			pos [6] = new Vector2(266,127);
			pos [7] = new Vector2(466,127);
			pos [8] = new Vector2(666,127);
			pos [9] = new Vector2(866,127);
			
			pos [10] = new Vector2(66,247);
			pos [11] = new Vector2(266,247);
			pos [12] = new Vector2(466,247);
			pos [13] = new Vector2(666,247);
			pos [14] = new Vector2(866,247);
			
			pos [15] = new Vector2(66,367);
			pos [16] = new Vector2(266,367);
			pos [17] = new Vector2(466,367);
			pos [18] = new Vector2(666,367);
			pos [19] = new Vector2(866,367);
			
			pos [20] = new Vector2(66,487);
			pos [21] = new Vector2(266,487);
			pos [22] = new Vector2(466,487);
			pos [23] = new Vector2(666,487);
			pos [24] = new Vector2(866,487);
			pos [25] = new Vector2(0,0);
		}
		// pos and buttonpos share the same offsets, so the whole screen moves as one block.
		for(int i = 0; i < 26; i++){
			pos[i].x += winaspx;
			pos[i].y += winaspy;
		}
		for(int i = 0; i < 8; i++){
			buttonpos[i].x += winaspx;
			buttonpos[i].y += winaspy;
		}

	}
	/// <summary>
	/// Parses CGset lines of the form "id name" (space or '=' separated). It records each line's
	/// entry id in cgid and marks an entry as unlocked when its name appears in DidCG. Unlocked
	/// names are collected per id, in CGset order, into cgfname. Throws if either file failed to
	/// load or a line has fewer than two tokens.
	/// </summary>
	static void ChackSet(){
		string line = " ";
		string[] subtexts ;
		char[] splitWord = new char[]{' ','='};
		int hitcount = 0;
		MaxCgNum = texts.Length;
		AllDidNum = figtexts.Length;

		// cgid is sized to the longer of the two lists. Any slots past MaxCgNum stay 0 and are
		// counted under id 0 below.
		if (MaxCgNum < AllDidNum) {
			cgid = new int[AllDidNum];
		}else {
			cgid = new int[MaxCgNum];
		}

		//各CGページの値を入れる。
		for (int ci=0;ci<MaxCgNum;ci++){
			cgid[ci] = 0;
		}
		// int.Parse throws when the first token of a line is not a number. MaxPageNum only grows
		// here, so it becomes the highest id in CGset.
		for (int ci=0;ci<MaxCgNum;ci++){
			line = texts[ci];
			subtexts = line.Split(splitWord, StringSplitOptions.RemoveEmptyEntries);
			cgid[ci] = int.Parse(subtexts[0]);
			if(MaxPageNum < cgid[ci]){
				MaxPageNum = cgid[ci];
			}
		}

		//texts,figtextsを比べて取得状態をチャック
		for (int ci=0;ci<MaxCgNum;ci++){
			line = texts[ci];
			subtexts = line.Split(splitWord, StringSplitOptions.RemoveEmptyEntries);
			// Each DidCG line is compared with the name exactly. A name listed twice in DidCG adds
			// twice to hitcount and to cgfname for that entry.
			for(int cci=0;cci<AllDidNum;cci++){
				if(subtexts[1]== figtexts[cci]){
					hitcount++;
					cgsamnesw[cgid[ci]] = 1;
					int id = int.Parse(subtexts[0]);
					cgfname[id,cgfcnt[id]] = figtexts[cci];
					cgfcnt[id]++;
				}
			}
		}

		// Counts lines per id. For example, CGset lines "1 a", "1 b" and "2 c" give countofcg[1]=2
		// and countofcg[2]=1.
		for (int ci=0;ci<cgid.Length;ci++){
			countofcg[cgid[ci]]++;
		}
		//数確認
		CGnumCount = 0;
		// For each ci from 0 to 23, this scans cgid; a match counts once and moves ci on, so ids
		// found in increasing order along the array are counted in one pass. For example, cgid
		// {1,1,2} gives 2. The result only reaches the log below.
		for (int ci=0;ci<24;ci++){
			for (int cci=0;cci<cgid.Length;cci++){
				if (MaxPageNum < cgid[cci]){
					MaxPageNum = cgid[cci];
				}
				if (cgid[cci] == ci){
					CGnumCount++;
					ci++;
				}
			}
		}
		Debug.Log("CGnumCount="+CGnumCount);
		Debug.Log("count = "+ hitcount+ " mn = " + MaxCgNum);
		// Integer percentage; for example, 45 matches over 60 lines gives 75. An empty CGset makes
		// MaxCgNum zero, and this line then throws DivideByZeroException.
		parnum = hitcount*100/MaxCgNum;
	}

	/// <summary>
	/// Page p covers entry ids p*20-19 to p*20 and fills t2d[5..24] in that order. Thumbnail index
	/// (p-1)*20+j equals id-1, so entry 21 on page 2 reads Thumbnail[20], set from the syscg key
	/// Thum21. Locked entries get cg_hide instead.
	/// </summary>
	private void ReadThumbnail(){
		//GameMaterial/Thumbnail/20.png
		string loadfile = string.Empty;
		int j=0;
		for (int ci= pagenum * 20 - 19; ci< pagenum * 20 + 1; ci++) {
			if(cgsamnesw[ci] ==1){
			t2d [5 + j] = LoadTexture2D("Thumbnail", Thumbnail[((pagenum - 1) * 20) + j]);
			}else{
			t2d [5 + j] = LoadTexture2D("Thumbnail", cg_hide);
			}
			j++;
		}
	}
	
	// Update is called once per frame	
	void Update () {
		// State 1 waits until countnum reaches 1 second. After that, BGM starts only when the
		// scene was entered from the title or the sound mode. ShowCG sets GameFrom to "CGMode", so
		// returning from the viewer does not restart the music.
		if (typenum == 1) {
			if (countnum < 1) {
				countnum += Time.deltaTime;
			} else {
				if (GameFrom == "GameTitle" || GameFrom == "SoundMode") {
					CreateSoundScript.instanse.LoadSound (bgmname);
				}
				// Resets the viewer slot to black, so the last viewed CG is not shown when the
				// next entry opens.
				t2d [25] = LoadTexture2D ("bgimage", "black");
				countnum = 0;
				typenum = 3;
				// Resets acrosssw so the next switch to state 10 calls AcrossScene once again.
				acrosssw=0;
			}
		}
		// State 10: the first frame picks the target scene and starts the fade-out. Later frames
		// count acrosstimer down and then load the scene. Any key or click meanwhile raises the
		// black cover. If levelname is empty, the scene never loads.
		if (typenum == 10) {
			if (acrosssw == 0) {
				AcrossScene();
				acrosssw = 1;
			} else {
				if (Input.GetMouseButtonDown (0) || Input.anyKeyDown) {
					blsw = true;
				}
				acrosstimer -= Time.deltaTime;
				if (acrosstimer < 0 && levelname != string.Empty) {
					Application.LoadLevel (levelname);
					acrosstimer = 1;
				}
			}
		}
		if (typenum == 11) {  //CG_call　CGが出る
			// A click on a locked entry goes straight back to the grid, because cgsamnesw is not
			// 1.
			if(callCG !=0){
				if (cgsamnesw [callCG] == 1) {
					// The first frame of viewing opens image 1 and restarts the input delay.
					if (CGstate == 0) {
						CGstate = 1;
						countnum = 0;
						ShowCG();
					}
					
					countnum += Time.deltaTime;
					// Input is ignored for 0.2 s after opening or advancing. Return or a
					// left-button release steps to the next image; a right-button release jumps to
					// 100, which ShowCG treats as the exit.
					if (countnum > 0.2) {
						if (Input.GetKeyDown (KeyCode.Return) || Input.GetMouseButtonUp (0)) {
							CGstate++;
							countnum = 0;
							ShowCG();
						} else if(Input.GetMouseButtonUp (1)) {
							CGstate = 100;
							ShowCG();
						}
					}
				} else {
					typenum = 3;
					callCG = 0;
				}
			}
		}
		// Runs every frame whatever the state, so a fullscreen toggle is caught even while viewing
		// or leaving.
		ChackFullScWin ();
	}
	/// <summary>
	/// Handles a fullscreen toggle over several frames, one else-if step per call. Step 0 notices
	/// the change, starts a 1.5 s fade-out and sets feedcnt to 0.8. Step 1 waits for feedcnt to
	/// reach zero and raises the black cover. Step 2 goes windowed at 1280x720. Step 3 sets the
	/// final resolution for the recorded mode and reruns SetPos. Step 4 drops the cover and fades
	/// back in.
	/// </summary>
	private void ChackFullScWin(){
		if(feedcnt != 0){
			feedcnt-=Time.deltaTime;
			if(feedcnt < 0){
				feedcnt = 0;
			}
		}
		if (cfwcnt == 5) {
			oldFscreen = Screen.fullScreen;
			cfwcnt = 0;
		} else if (cfwcnt == 4) {
			cfwcnt = 0;
			blsw = false;
			FadeInOutScript.StartAlphaFade (Color.black, true, 1f, 0.1f);//起動時フェードイン 
		} else if (cfwcnt == 3) {
			// For a fullscreen target with prj_size 1, one axis is fixed and the other follows the
			// monitor's aspect. For 1920x1200, 19200 > 17280, so h = 1280*1200/1920 = 800, the
			// resolution becomes 1280x800, and winaspy = 40.
			if (oldFscreen) {
				if (prj_size == 1) {
					if ((Screen.currentResolution.height * 16) > (Screen.currentResolution.width * 9)) {
						//縦長
						float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
						Screen.SetResolution (1280, (int)h, true);
						winaspy = (h - 720) / 2;
					}else {
						//横長
						float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
						Screen.SetResolution ((int)w, 720, true);
						winaspx = (w - 1280) / 2;
					}
				} else if (prj_size == 2) {
					winaspx = 0;
					winaspy = 0;
					Screen.SetResolution (1280, 720, true);
				}
				SetPos ();
			} else {
				Screen.SetResolution (1280, 720, false);
				winaspx = 0;
				winaspy = 0;
				SetPos ();
			}
			cfwcnt = 4;
		} else if (cfwcnt == 2) {
			Screen.SetResolution (1280, 720, false);
			cfwcnt = 3;
		} else if (cfwcnt == 1 && feedcnt == 0) {
			blsw = true;
			cfwcnt = 2;
		} else if (oldFscreen != Screen.fullScreen && cfwcnt == 0) {
			oldFscreen = Screen.fullScreen;
			cfwcnt = 1;
			
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.5f, 0.1f);
			feedcnt = 0.8f;
			if (oldFscreen) {
				Screen.SetResolution (1280, 720, false);
			} else {
				if (prj_size == 1) {
					if ((Screen.currentResolution.height * 16) > (Screen.currentResolution.width * 9)) {
						//縦長
						float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
						Screen.SetResolution (1280, (int)h, true);
						winaspy = (h - 720) / 2;
					}else {
						//横長
						float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
						Screen.SetResolution ((int)w, 720, true);
						winaspx = (w - 1280) / 2;
					}
				} else if (prj_size == 2) {
					winaspx = 0;
					winaspy = 0;
					Screen.SetResolution (1280, 720, true);
				}
			}
		}
	}
	/// <summary>
	/// Single-call variant of the fullscreen handling. Entering fullscreen first sets windowed
	/// 1280x720 and then the target size. Leaving fullscreen sets feedcnt to 1 second.
	/// </summary>
	private void ChackFullScreen(){
		if(feedcnt != 0){
			feedcnt-=Time.deltaTime;
			if(feedcnt < 0){
				feedcnt = 0;
			}
		}
		if (oldFscreen != Screen.fullScreen) {
			oldFscreen = Screen.fullScreen;
			if (Screen.fullScreen) {
				if (prj_size == 1) {
					if ((Screen.currentResolution.height * 16) > (Screen.currentResolution.width * 9)) {
						//縦長
						float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
						Screen.SetResolution (1280, 720, false);
						Screen.SetResolution (1280, (int)h, true);
						winaspy = (h - 720) / 2;
					}else {
						//横長
						float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
						Screen.SetResolution (1280, 720, false);
						Screen.SetResolution ((int)w, 720, true);
						winaspx = (w - 1280) / 2;
					}
				} else if (prj_size == 2) {
					// prj_size 2 compares against 4:3 instead of 16:9. For 1280x1024, 4096 > 3840,
					// so the taller branch is chosen.
					if ((Screen.currentResolution.height * 4) > (Screen.currentResolution.width * 3)) {
						//縦長
						float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
						Screen.SetResolution (1280, 720, false);
						Screen.SetResolution (1280, (int)h, true);
						winaspy = (h - 720) / 2;
					}else {
						//横長
						float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
						Screen.SetResolution (1280, 720, false);
						Screen.SetResolution ((int)w, 720, true);
						winaspx = (w - 1280) / 2;
					}
				}
				SetPos ();
			} else {
				Screen.SetResolution (1280, 720, false);
				feedcnt = 1.0f;
				winaspx = 0;
				winaspy = 0;
				SetPos ();
			}
		}
	}
	/// <summary>
	/// Keyboard navigation of CursorNum: 0 means nothing is selected, 2-4 are tabs, and 5-24 are
	/// slots in rows of five. Any arrow from 0 selects 2. Up and down move by 5 within the grid;
	/// right from the last column jumps to tab 2, and left from any tab jumps to slot 5. For
	/// example, from 13, Down gives 18, Right gives 14, and Right again gives 2.
	/// </summary>
	void CursorControll(){
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			if (CursorNum == 0) {
				CursorNum = 2;
			} else if (CursorNum == 3) {
				CursorNum = 2;
			} else if (CursorNum == 4) {
				CursorNum = 3;
			} else if (CursorNum == 10 | CursorNum == 11 | CursorNum == 12 | CursorNum == 13 | CursorNum == 14) {
				CursorNum = CursorNum - 5;
			} else if (CursorNum == 15 | CursorNum == 16 | CursorNum == 17 | CursorNum == 18 | CursorNum == 19) {
				CursorNum = CursorNum - 5;
			} else if (CursorNum == 20 | CursorNum == 21 | CursorNum == 22 | CursorNum == 23 | CursorNum == 24) {
				CursorNum = CursorNum - 5;
			}
		} else if (Input.GetKeyDown (KeyCode.DownArrow)) {
			if (CursorNum == 0) {
				CursorNum = 2;
			} else if (CursorNum == 2) {
				CursorNum = 3;
			} else if (CursorNum == 3) {
				CursorNum = 4;
			} else if (CursorNum == 5 | CursorNum == 6 | CursorNum == 7 | CursorNum == 8 | CursorNum == 9) {
				CursorNum = CursorNum + 5;
			} else if (CursorNum == 10 | CursorNum == 11 | CursorNum == 12 | CursorNum == 13 | CursorNum == 14) {
				CursorNum = CursorNum + 5;
			} else if (CursorNum == 15 | CursorNum == 16 | CursorNum == 17 | CursorNum == 18 | CursorNum == 19) {
				CursorNum = CursorNum + 5;
			} 
		} else if (Input.GetKeyDown (KeyCode.RightArrow)) {
			if (CursorNum == 0) {
				CursorNum = 2;
			} else if (CursorNum == 9 | CursorNum == 14 | CursorNum == 19 | CursorNum == 24) {
				CursorNum = 2;
			} else if (CursorNum == 5 | CursorNum == 6 | CursorNum == 7 | CursorNum == 8) {
				CursorNum = CursorNum + 1;
			} else if (CursorNum == 10 | CursorNum == 11 | CursorNum == 12 | CursorNum == 13) {
				CursorNum = CursorNum + 1;
			} else if (CursorNum == 15 | CursorNum == 16 | CursorNum == 17 | CursorNum == 18) {
				CursorNum = CursorNum + 1;
			} else if (CursorNum == 20 | CursorNum == 21 | CursorNum == 22 | CursorNum == 23) {
				CursorNum = CursorNum + 1;
			}
		} else if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			if (CursorNum == 0) {
				CursorNum = 2;
			} else if (CursorNum == 2 | CursorNum == 3 | CursorNum == 4) {
				CursorNum = 5;
			} else if (CursorNum == 6 | CursorNum == 7 | CursorNum == 8 | CursorNum == 9) {
				CursorNum = CursorNum - 1;
			} else if (CursorNum == 11 | CursorNum == 12 | CursorNum == 13 | CursorNum == 14) {
				CursorNum = CursorNum - 1;
			} else if (CursorNum == 16 | CursorNum == 17 | CursorNum == 18 | CursorNum == 19) {
				CursorNum = CursorNum - 1;
			} else if (CursorNum == 21 | CursorNum == 22 | CursorNum == 23 | CursorNum == 24) {
				CursorNum = CursorNum - 1;
			}
		}
	}
	/// <summary>
	/// pagenum must already hold the new page, because ReadThumbnail derives the entry ids from it.
	/// </summary>
	private void ResetPage(){

		ReadThumbnail ();
	}
	//シーン移動
	private void AcrossScene(){
		// acrossnum is set by the button that was pressed, or by PushEsc. Any other value leaves
		// levelname empty, so Update never loads a scene.
		if (acrossnum == 1) {
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0);//終了時、フェードアウト
			levelname = "CGMode";
		} else if (acrossnum == 2) {
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0);//終了時、フェードアウト
			levelname = "SceneMode";
		} else if (acrossnum == 3) {
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0);//終了時、フェードアウト
			levelname = "SoundMode";
		} else if (acrossnum == 4) {
			FadeInOutScript.StartAlphaFade(Color.black, false, 1.0f, 0);//終了時、フェードアウト
			levelname = "GameTitle";
		}
	}
	
	/// <summary>
	/// Loads the image for CGstate into t2d[25] and ends viewing once CGstate passes the entry's
	/// unlocked count. For cgfcnt 3, CGstate 1, 2 and 3 load cgfname[id,0..2]. CGstate 4 equals
	/// cgfcnt+1, so it becomes 100, and setting i to 40 ends the loop.
	/// </summary>
	private void ShowCG(){
		// Runs once per viewing session; the exit below restores the flag.
		if (sw2) {
			sw2 = false;
			FadeInOutScript.StartAlphaFade(Color.black, true, 2.0f, 0.5f);
			GameFrom = "CGMode";
		}

		if (callCG != 0) { //1～
			for(int i =1;i<cgfcnt[callCG]+2;i++){
				if(CGstate == cgfcnt[callCG]+1){
					CGstate = 100;
					i = 40;
				}

				if(CGstate == i){
		            t2d [25] = LoadTexture2D ("bgimage", cgfname[callCG,i-1]);
	            }
			}
		}
		//CGモード終了条件
		if (CGstate > 99) {
			// The exit returns to state 1 with countnum 0, so the grid stays inactive for one
			// second. UnloadUnusedAssets lets Unity release textures that nothing references any
			// more, such as replaced CG images.
			sw2 = true;
			typenum = 1;
			callCG = 0;
			CGstate = 0;
			countnum = 0;
			Resources.UnloadUnusedAssets();
			FadeInOutScript.StartAlphaFade(Color.black, true, 1f, 0.5f);//起動時フェードイン 
		}
	}

	/// <summary>
	/// Later draws cover earlier ones. The order is the background, then the interactive grid
	/// (state 3) or its static copy (1, 2, 10, 11), then the percent label, then the viewer in
	/// state 11, and last the black cover. HoverChack runs last because it reads the tooltip set by
	/// the buttons drawn above.
	/// </summary>
	void OnGUI() {
		GUI.DrawTexture(new Rect(winaspx,winaspy, t2d[0].width, t2d[0].height), t2d[0]);

		if (typenum == 3) {
			// The current page's button is drawn as its plain lit texture, and the others are
			// clickable buttons with tooltips 29-32. A click counts only when GUI.Button is true
			// and the left button is released in the same pass.
			if (MaxPageNum > 20) {

				if (pagenum == 2 || pagenum == 3 || pagenum == 4) {
					if (GUI.Button (new Rect (buttonpos [4].x, buttonpos [4].y, pagebutton [8].width, pagebutton [8].height), new GUIContent (pagebutton [8], "29"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
						pagenum = 1;
						ResetPage ();
					}
				} else if (pagenum == 1) {
					GUI.DrawTexture (new Rect (buttonpos [4].x, buttonpos [4].y, pagebutton [9].width, pagebutton [9].height), pagebutton [9]);
				}
				if (pagenum == 1 || pagenum == 3 || pagenum == 4) {
					if (GUI.Button (new Rect (buttonpos [5].x, buttonpos [5].y, pagebutton [10].width, pagebutton [10].height), new GUIContent (pagebutton [10], "30"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
						pagenum = 2;
						ResetPage ();
					}
				} else if (pagenum == 2) {
					GUI.DrawTexture (new Rect (buttonpos [5].x, buttonpos [5].y, pagebutton [11].width, pagebutton [11].height), pagebutton [11]);
				}
			}
			if (MaxPageNum > 40) {
				if (pagenum == 1 || pagenum == 2 || pagenum == 4) {
					if (GUI.Button (new Rect (buttonpos [6].x, buttonpos [6].y, pagebutton [12].width, pagebutton [12].height), new GUIContent (pagebutton [12], "31"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
						pagenum = 3;
						ResetPage ();
					}
				} else if (pagenum == 3) {
					GUI.DrawTexture (new Rect (buttonpos [6].x, buttonpos [6].y, pagebutton [13].width, pagebutton [13].height), pagebutton [13]);
				}
			}
			if (MaxPageNum > 60) {
				if (pagenum == 1 || pagenum == 2 || pagenum == 3) {
					if (GUI.Button (new Rect (buttonpos [7].x, buttonpos [7].y, pagebutton [14].width, pagebutton [14].height), new GUIContent (pagebutton [14], "32"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
						pagenum = 4;
						ResetPage ();
					}
				} else if (pagenum == 4) {
					GUI.DrawTexture (new Rect (buttonpos [7].x, buttonpos [7].y, pagebutton [15].width, pagebutton [15].height), pagebutton [15]);
				}
			}

			// The lit page-button texture on hover exists only for the buttons of pages 1 and 2.
			// For example, hovering the page 1 button while on page 2 draws pagebutton[9] over it.
			if (pagebuttonhover == 29 && pagenum == 2) {
				GUI.DrawTexture (new Rect (buttonpos [4].x, buttonpos [4].y, pagebutton [9].width, pagebutton [9].height), pagebutton [9]);
			} 
			if (pagebuttonhover == 30 && pagenum == 1) {
				GUI.DrawTexture (new Rect (buttonpos [5].x, buttonpos [5].y, pagebutton [11].width, pagebutton [11].height), pagebutton [11]);
			}

			// A slot is a button whenever its entry has CGset lines, locked or not. The click sets
			// state 11 with callCG, and Update sends locked entries straight back to the grid.
			if(countofcg[pagenum*20-19] !=0){
				if (GUI.Button (new Rect (pos [5].x, pos [5].y, t2d [5].width, t2d [5].height), new GUIContent (t2d [5], "5"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 1;
				}
			}
			if(countofcg[pagenum*20-18] !=0){
				if (GUI.Button (new Rect (pos [6].x, pos [6].y, t2d [6].width, t2d [6].height), new GUIContent (t2d [6], "6"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 2;
				}
			}
			if(countofcg[pagenum*20-17] !=0){
				if (GUI.Button (new Rect (pos [7].x, pos [7].y, t2d [7].width, t2d [7].height), new GUIContent (t2d [7], "7"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 3;
				}
			}
			if(countofcg[pagenum*20-16] !=0){
				if (GUI.Button (new Rect (pos [8].x, pos [8].y, t2d [8].width, t2d [8].height), new GUIContent (t2d [8], "8"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 4;
				}
			}
			if(countofcg[pagenum*20-15] !=0){
				if (GUI.Button (new Rect (pos [9].x, pos [9].y, t2d [9].width, t2d [9].height), new GUIContent (t2d [9], "9"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 5;
				}
			}
			if(countofcg[pagenum*20-14] !=0){
				if (GUI.Button (new Rect (pos [10].x, pos [10].y, t2d [10].width, t2d [10].height), new GUIContent (t2d [10], "10"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 6;
				}
			}
			if(countofcg[pagenum*20-13] !=0){
				if (GUI.Button (new Rect (pos [11].x, pos [11].y, t2d [11].width, t2d [11].height), new GUIContent (t2d [11], "11"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 7;
				}
			}
			if(countofcg[pagenum*20-12] !=0){
				if (GUI.Button (new Rect (pos [12].x, pos [12].y, t2d [12].width, t2d [12].height), new GUIContent (t2d [12], "12"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 8;
				}
			}
			if(countofcg[pagenum*20-11] !=0){
				if (GUI.Button (new Rect (pos [13].x, pos [13].y, t2d [13].width, t2d [13].height), new GUIContent (t2d [13], "13"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 9;
				}
			}
			if(countofcg[pagenum*20-10] !=0){
				if (GUI.Button (new Rect (pos [14].x, pos [14].y, t2d [14].width, t2d [14].height), new GUIContent (t2d [14], "14"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 10;
				}
			}
			if(countofcg[pagenum*20-9] !=0){
				if (GUI.Button (new Rect (pos [15].x, pos [15].y, t2d [15].width, t2d [15].height), new GUIContent (t2d [15], "15"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 11;
				}
			}
			if(countofcg[pagenum*20-8] !=0){
				if (GUI.Button (new Rect (pos [16].x, pos [16].y, t2d [16].width, t2d [16].height), new GUIContent (t2d [16], "16"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 12;
				}
			}
			if(countofcg[pagenum*20-7] !=0){
				if (GUI.Button (new Rect (pos [17].x, pos [17].y, t2d [17].width, t2d [17].height), new GUIContent (t2d [17], "17"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 13;
				}
			}
			if(countofcg[pagenum*20-6] !=0){
				if (GUI.Button (new Rect (pos [18].x, pos [18].y, t2d [18].width, t2d [18].height), new GUIContent (t2d [18], "18"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 14;
				}
			}
			if(countofcg[pagenum*20-5] !=0){
				if (GUI.Button (new Rect (pos [19].x, pos [19].y, t2d [19].width, t2d [19].height), new GUIContent (t2d [19], "19"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 15;
				}
			}
			if(countofcg[pagenum*20-4] !=0){
				if (GUI.Button (new Rect (pos [20].x, pos [20].y, t2d [20].width, t2d [20].height), new GUIContent (t2d [20], "20"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 16;
				}
			}
			if(countofcg[pagenum*20-3] !=0){
				if (GUI.Button (new Rect (pos [21].x, pos [21].y, t2d [21].width, t2d [21].height), new GUIContent (t2d [21], "21"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 17;
				}
			}
			if(countofcg[pagenum*20-2] !=0){
				if (GUI.Button (new Rect (pos [22].x, pos [22].y, t2d [22].width, t2d [22].height), new GUIContent (t2d [22], "22"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 18;
				}
			}
			if(countofcg[pagenum*20-1] !=0){
				if (GUI.Button (new Rect (pos [23].x, pos [23].y, t2d [23].width, t2d [23].height), new GUIContent (t2d [23], "23"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 19;
				}
			}
			if(countofcg[pagenum*20] !=0){
				if (GUI.Button (new Rect (pos [24].x, pos [24].y, t2d [24].width, t2d [24].height), new GUIContent (t2d [24], "24"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
					typenum = 11;
					callCG = ((pagenum-1) * 20) + 20;
				}
			}

			// Slot i on page p is entry id p*20-24+i; for example, page 1 slot 5 is id 1. Each
			// unlocked slot that is not hovered is dimmed. Locked slots keep cg_hide undimmed, and
			// hovering them never sets nowflg.
			for (int i=5;i<25;i++){
				if (nowflg[i] == 0) {
					if(cgsamnesw[pagenum * 20 -24 + i] == 1){
						GUI.DrawTexture (new Rect (pos [i].x, pos [i].y, t2d [i].width, t2d [i].height), t2d [26]);
					}
				}
			}

			// This mode's own tab is a plain texture and cannot be clicked.
			GUI.DrawTexture (new Rect(pos [1].x, pos [1].y, t2d [1].width, t2d [1].height), t2d [1]);

			// The tabs set the target in acrossnum and switch to state 10. The lit texture is
			// loaded at once so it stays visible while the scene fades out.
			if (GUI.Button (new Rect (pos [2].x, pos [2].y, t2d [2].width, t2d [2].height), new GUIContent (t2d [2], "2"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
				acrossnum = 2;
				typenum = 10;
				Debug.Log ("Load");
				t2d [2] = LoadTexture2D("recallimage", Mode_Scene_on);
				CreateSeScript.instanse.LoadSE ("sys_yes");
			}
			if (GUI.Button (new Rect (pos [3].x, pos [3].y, t2d [3].width, t2d [3].height), new GUIContent (t2d [3], "3"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
				acrossnum = 3;
				typenum = 10;
				Debug.Log ("config");
				t2d [3] = LoadTexture2D("recallimage", Mode_Sound_on);
				CreateSeScript.instanse.LoadSE ("sys_yes");

			}
			if (GUI.Button (new Rect (pos [4].x, pos [4].y, t2d [4].width, t2d [4].height), new GUIContent (t2d [4], "4"), Buttonstyle) && Input.GetMouseButtonUp (0)) {
				acrossnum = 4;
				typenum = 10;
				Debug.Log ("gyaraly");
				t2d [4] = LoadTexture2D("recallimage", Mode_Back_on);
				CreateSeScript.instanse.LoadSE ("sys_yes");
			}
		}
		// Non-interactive copy of the grid. Slots 6-24 use the size of t2d[5], and every unlocked
		// slot is dimmed because hover is not tracked outside state 3.
		if (typenum == 1 || typenum == 2 || typenum == 10 || typenum == 11) {
			if (MaxPageNum > 20) {

				if (pagenum == 2 || pagenum == 3 || pagenum == 4) {
					GUI.DrawTexture (new Rect (buttonpos [4].x, buttonpos [4].y, pagebutton [8].width, pagebutton [8].height), pagebutton [8]);
				} else if (pagenum == 1) {
					GUI.DrawTexture (new Rect (buttonpos [4].x, buttonpos [4].y, pagebutton [9].width, pagebutton [9].height), pagebutton [9]);
				}
				if (pagenum == 1 || pagenum == 3 || pagenum == 4) {
					GUI.DrawTexture (new Rect (buttonpos [5].x, buttonpos [5].y, pagebutton [10].width, pagebutton [10].height), pagebutton [10]);
				} else if (pagenum == 2) {
					GUI.DrawTexture (new Rect (buttonpos [5].x, buttonpos [5].y, pagebutton [11].width, pagebutton [11].height), pagebutton [11]);
				}
			}
			if (MaxPageNum > 40) {
				if (pagenum == 1 || pagenum == 2 || pagenum == 4) {
					GUI.DrawTexture (new Rect (buttonpos [6].x, buttonpos [6].y, pagebutton [12].width, pagebutton [12].height), pagebutton [12]);
				} else if (pagenum == 3) {
					GUI.DrawTexture (new Rect (buttonpos [6].x, buttonpos [6].y, pagebutton [13].width, pagebutton [13].height), pagebutton [13]);
				}
			}
			if (MaxPageNum > 60) {
				if (pagenum == 1 || pagenum == 2 || pagenum == 3) {
					GUI.DrawTexture (new Rect (buttonpos [7].x, buttonpos [7].y, pagebutton [14].width, pagebutton [14].height), pagebutton [14]);
				} else if (pagenum == 4) {
					GUI.DrawTexture (new Rect (buttonpos [7].x, buttonpos [7].y, pagebutton [15].width, pagebutton [15].height), pagebutton [15]);
				}
			}


			GUI.DrawTexture (new Rect (pos [1].x, pos [1].y, t2d [1].width, t2d [1].height), t2d [1]);
			GUI.DrawTexture (new Rect (pos [2].x, pos [2].y, t2d [2].width, t2d [2].height), t2d [2]);
			GUI.DrawTexture (new Rect (pos [3].x, pos [3].y, t2d [3].width, t2d [3].height), t2d [3]);
			GUI.DrawTexture (new Rect (pos [4].x, pos [4].y, t2d [4].width, t2d [4].height), t2d [4]);
			if (countofcg [pagenum * 20 - 19] != 0) {
				GUI.DrawTexture (new Rect (pos [5].x, pos [5].y, t2d [5].width, t2d [5].height), t2d [5]);
			}
			if (countofcg [pagenum * 20 - 18] != 0) {
				GUI.DrawTexture (new Rect (pos [6].x, pos [6].y, t2d [5].width, t2d [5].height), t2d [6]);
			}
			if (countofcg [pagenum * 20 - 17] != 0) {
				GUI.DrawTexture (new Rect (pos [7].x, pos [7].y, t2d [5].width, t2d [5].height), t2d [7]);
			}
			if (countofcg [pagenum * 20 - 16] != 0) {
				GUI.DrawTexture (new Rect (pos [8].x, pos [8].y, t2d [5].width, t2d [5].height), t2d [8]);
			}
			if (countofcg [pagenum * 20 - 15] != 0) {
				GUI.DrawTexture (new Rect (pos [9].x, pos [9].y, t2d [5].width, t2d [5].height), t2d [9]);
			}
			if (countofcg [pagenum * 20 - 14] != 0) {
				GUI.DrawTexture (new Rect (pos [10].x, pos [10].y, t2d [5].width, t2d [5].height), t2d [10]);
			}
			if (countofcg [pagenum * 20 - 13] != 0) {
				GUI.DrawTexture (new Rect (pos [11].x, pos [11].y, t2d [5].width, t2d [5].height), t2d [11]);
			}
			if (countofcg [pagenum * 20 - 12] != 0) {
				GUI.DrawTexture (new Rect (pos [12].x, pos [12].y, t2d [5].width, t2d [5].height), t2d [12]);
			}
			if (countofcg [pagenum * 20 - 11] != 0) {
				GUI.DrawTexture (new Rect (pos [13].x, pos [13].y, t2d [5].width, t2d [5].height), t2d [13]);
			}
			if (countofcg [pagenum * 20 - 10] != 0) {
				GUI.DrawTexture (new Rect (pos [14].x, pos [14].y, t2d [5].width, t2d [5].height), t2d [14]);
			}
			if (countofcg [pagenum * 20 - 9] != 0) {
				GUI.DrawTexture (new Rect (pos [15].x, pos [15].y, t2d [5].width, t2d [5].height), t2d [15]);
			}
			if (countofcg [pagenum * 20 - 8] != 0) {
				GUI.DrawTexture (new Rect (pos [16].x, pos [16].y, t2d [5].width, t2d [5].height), t2d [16]);
			}
			if (countofcg [pagenum * 20 - 7] != 0) {
				GUI.DrawTexture (new Rect (pos [17].x, pos [17].y, t2d [5].width, t2d [5].height), t2d [17]);
			}
			if (countofcg [pagenum * 20 - 6] != 0) {
				GUI.DrawTexture (new Rect (pos [18].x, pos [18].y, t2d [5].width, t2d [5].height), t2d [18]);
			}
			if (countofcg [pagenum * 20 - 5] != 0) {
				GUI.DrawTexture (new Rect (pos [19].x, pos [19].y, t2d [5].width, t2d [5].height), t2d [19]);
			}
			if (countofcg [pagenum * 20 - 4] != 0) {
				GUI.DrawTexture (new Rect (pos [20].x, pos [20].y, t2d [5].width, t2d [5].height), t2d [20]);
			}
			if (countofcg [pagenum * 20 - 3] != 0) {
				GUI.DrawTexture (new Rect (pos [21].x, pos [21].y, t2d [5].width, t2d [5].height), t2d [21]);
			}
			if (countofcg [pagenum * 20 - 2] != 0) {
				GUI.DrawTexture (new Rect (pos [22].x, pos [22].y, t2d [5].width, t2d [5].height), t2d [22]);
			}
			if (countofcg [pagenum * 20 - 1] != 0) {
				GUI.DrawTexture (new Rect (pos [23].x, pos [23].y, t2d [5].width, t2d [5].height), t2d [23]);
			}
			if (countofcg [pagenum * 20] != 0) {
				GUI.DrawTexture (new Rect (pos [24].x, pos [24].y, t2d [5].width, t2d [5].height), t2d [24]);
			}

			for (int i=5;i<25;i++){
				if(cgsamnesw[pagenum * 20 -24 + i] == 1){
					GUI.DrawTexture (new Rect (pos [i].x, pos [i].y, t2d [i].width, t2d [i].height), t2d [26]);
				}
			}
		}		
		// The label position follows the active layout and shifts with the offsets.
		if (prj_size == 2) {
			GUI.Label (new Rect (16 + winaspx, 553 + winaspy, 60, 20), string.Empty + parnum, style);
		} else if (cgbuttonset == 0) {
			GUI.Label (new Rect (184 + winaspx, 177 + winaspy, 50, 20), string.Empty + parnum, style);
		} else if (cgbuttonset == 1) {
			GUI.Label (new Rect (202 + winaspx, 47 + winaspy, 20, 20), string.Empty + parnum, style);
		}


		// The counter divides CGstate by countofcg, the entry's total CGset lines, which can
		// exceed the unlocked count cgfcnt that limits stepping. The text is drawn twice, black 2
		// px lower-right under white, as a shadow.
		if (typenum == 11) {
			if (callCG != 0) {
				GUI.DrawTexture (new Rect (pos [25].x, pos [25].y, t2d [25].width, t2d [25].height), t2d [25]);
				GUI.Label (new Rect (52 + winaspx, 652 + winaspy, 20, 20), string.Empty + CGstate + " / " + countofcg [callCG], numstyle);

				GUI.Label (new Rect (50 + winaspx, 650 + winaspy, 20, 20), string.Empty + CGstate + " / " + countofcg [callCG], style);
			}
		}

		// Drawn after everything else, so it hides the whole screen during scene changes and
		// fullscreen switches.
		if (blsw) {
			GUI.DrawTexture (new Rect (winaspx, winaspy, bgblack.width, bgblack.height), bgblack);
		}
		//ホバー処理
		HoverChack();
	}
	//ホバー判定をチャック
	private void HoverChack() {
		//ここでホバーしている。
		hover = GUI.tooltip;
		//ホバーしているならば
		if (hover != string.Empty) {
			// GUI.tooltip holds the tooltip of the control under the mouse, here the button
			// numbers "2" to "32". Any hover restarts the 0.3 s grace timer that the else branch
			// counts down before clearing the flags.
			timecount = 0.3f;
			// Flags are set only while browsing. A slot's flag rises only for an unlocked entry,
			// so a locked thumbnail never plays the hover sound.
			if (typenum == 3) {
				//ホバーしているとnowflg=1
				if (hover == "2") {
					this.nowflg [2] = 1;
				} else {
					this.nowflg [2] = 0;
				}
				if (hover == "3") { 
					this.nowflg [3] = 1;
				} else {
					this.nowflg [3] = 0;
				}
				if (hover == "4") { 
					this.nowflg [4] = 1;
				} else {
					this.nowflg [4] = 0;
				}
				if (hover == "5" && (cgsamnesw [pagenum * 20 - 19] == 1) ) {
					this.nowflg [5] = 1;
				} else {
					this.nowflg [5] = 0;
				}
				if (hover == "6" && cgsamnesw [pagenum * 20 - 18] == 1) {
					this.nowflg [6] = 1;
				} else {
					this.nowflg [6] = 0;
				}
				if (hover == "7" && cgsamnesw [pagenum * 20 - 17] == 1) {
					this.nowflg [7] = 1;
				} else {
					this.nowflg [7] = 0;
				}
				if (hover == "8" && cgsamnesw [pagenum * 20 - 16] == 1) {
					this.nowflg [8] = 1;
				} else {
					this.nowflg [8] = 0;
				}
				if (hover == "9" && cgsamnesw [pagenum * 20 - 15] == 1) {
					this.nowflg [9] = 1;
				} else {
					this.nowflg [9] = 0;
				}
				if (hover == "10" && cgsamnesw [pagenum * 20 - 14] == 1) {
					this.nowflg [10] = 1;
				} else {
					this.nowflg [10] = 0;
				}
				if (hover == "11" && cgsamnesw [pagenum * 20 - 13] == 1) {
					this.nowflg [11] = 1;
				} else {
					this.nowflg [11] = 0;
				}
				if (hover == "12" && cgsamnesw [pagenum * 20 - 12] == 1) {
					this.nowflg [12] = 1;
				} else {
					this.nowflg [12] = 0;
				}
				if (hover == "13" && cgsamnesw [pagenum * 20 - 11] == 1) {
					this.nowflg [13] = 1;
				} else {
					this.nowflg [13] = 0;
				}
				if (hover == "14" && cgsamnesw [pagenum * 20 - 10] == 1) {
					this.nowflg [14] = 1;
				} else {
					this.nowflg [14] = 0;
				}
				if (hover == "15" && cgsamnesw [pagenum * 20 - 9] == 1) {
					this.nowflg [15] = 1;
				} else {
					this.nowflg [15] = 0;
				}
				if (hover == "16" && cgsamnesw [pagenum * 20 - 8] == 1) {
					this.nowflg [16] = 1;
				} else {
					this.nowflg [16] = 0;
				}
				if (hover == "17" && cgsamnesw [pagenum * 20 - 7] == 1) {
					this.nowflg [17] = 1;
				} else {
					this.nowflg [17] = 0;
				}
				if (hover == "18" && cgsamnesw [pagenum * 20 - 6] == 1) {
					this.nowflg [18] = 1;
				} else {
					this.nowflg [18] = 0;
				}
				if (hover == "19" && cgsamnesw [pagenum * 20 - 5] == 1) {
					this.nowflg [19] = 1;
				} else {
					this.nowflg [19] = 0;
				}
				if (hover == "20" && cgsamnesw [pagenum * 20 - 4] == 1) {
					this.nowflg [20] = 1;
				} else {
					this.nowflg [20] = 0;
				}
				if (hover == "21" && cgsamnesw [pagenum * 20 - 3] == 1) {
					this.nowflg [21] = 1;
				} else {
					this.nowflg [21] = 0;
				}
				if (hover == "22" && cgsamnesw [pagenum * 20 - 2] == 1) {
					this.nowflg [22] = 1;
				} else {
					this.nowflg [22] = 0;
				}
				if (hover == "23" && cgsamnesw [pagenum * 20 - 1] == 1) {
					this.nowflg [23] = 1;
				} else {
					this.nowflg [23] = 0;
				}
				if (hover == "24" && cgsamnesw [pagenum * 20] == 1) {
					this.nowflg [24] = 1;
				} else {
					this.nowflg [24] = 0;
				}
				if (hover == "25") {
					this.nowflg [25] = 1;
				} else {
					this.nowflg [25] = 0;
				}
				if (hover == "26") {
					this.nowflg [26] = 1;
				} else {
					this.nowflg [26] = 0;
				}
				if (hover == "27") {
					this.nowflg [27] = 1;
				} else {
					this.nowflg [27] = 0;

				}
				if (hover == "28") {
					this.nowflg [28] = 1;
				} else {
					this.nowflg [28] = 0;

				}
				if (hover == "29") {
					this.nowflg [29] = 1;
				} else {
					this.nowflg [29] = 0;

				}
				if (hover == "30") {
					this.nowflg [30] = 1;
				} else {
					this.nowflg [30] = 0;

				}
				if (hover == "31") {
					this.nowflg [31] = 1;
				} else {
					this.nowflg [31] = 0;

				}
				if (hover == "32") {
					this.nowflg [32] = 1;
				} else {
					this.nowflg [32] = 0;
				}
				// Textures and the sound change only in the pass where a flag flips. For example,
				// moving from tab 2 onto tab 3 in one pass swaps both textures back and plays
				// sys_over once.
				int hover_if_ruler = 0; //フラグのホバー判定
				//nowflgとdidflg
				if (this.nowflg [2] != this.didflg [2]) {
					this.didflg [2] = this.nowflg [2];
					if (hover == "2") {
						hover_if_ruler = 1;
						t2d [2] = LoadTexture2D("recallimage", Mode_Scene_on);
					}else {
						t2d [2] = LoadTexture2D("recallimage", Mode_Scene);
					}
				}
				if (this.nowflg [3] != this.didflg [3]) {
					this.didflg [3] = this.nowflg [3];
					if (hover == "3") {
						hover_if_ruler = 1;
						
						t2d [3] = LoadTexture2D("recallimage", Mode_Sound_on);
					}else {
						t2d [3] = LoadTexture2D("recallimage", Mode_Sound);
					}
				}
				if (this.nowflg [4] != this.didflg [4]) {
					this.didflg [4] = this.nowflg [4];
					if (hover == "4") {
						hover_if_ruler = 1;
						
						t2d [4] = LoadTexture2D("recallimage", Mode_Back_on);
					}else {
						t2d [4] = LoadTexture2D("recallimage", Mode_Back);
					}
				}
				// For slots, didflg is updated here only for unlocked entries; the loop further
				// down then copies every slot flag.
				for (int i=0;i<20;i++){
					if (this.nowflg [i + 5] != this.didflg [i + 5] && (cgsamnesw [pagenum * 20 - 19 + i] == 1)) { //シーンを見ていないならばホバーしても発動させない
						this.didflg [i + 5] = this.nowflg [i + 5];
						if (hover == (string.Empty + (i+5))) {
							hover_if_ruler = 1;
						}
					}
				}
				// Any tooltip other than a page button clears pagebuttonhover. Without this, a lit
				// page-button texture would stay after the mouse moved to another button.
				if (hover != "25" && hover != "26" && hover != "27" && hover != "28" && hover != "29" && hover != "30" && hover != "31" && hover != "32" || hover == (string.Empty)) {
					pagebuttonhover = 0;
				}

				if (this.nowflg [29] != this.didflg [29]) {
					this.didflg [29] = this.nowflg [29];
					if (hover == "29") {
						hover_if_ruler = 1;
						pagebuttonhover = 29;
					}
				}
				if (this.nowflg [30] != this.didflg [30]) {
					this.didflg [30] = this.nowflg [30];
					if (hover == "30") {
						hover_if_ruler = 1;
						pagebuttonhover = 30;
					}
				}
				if (this.nowflg [31] != this.didflg [31]) {
					this.didflg [31] = this.nowflg [31];
					if (hover == "31") {
						hover_if_ruler = 1;
						pagebuttonhover = 31;
					}
				}
				if (this.nowflg [32] != this.didflg [32]) {
					this.didflg [32] = this.nowflg [32];
					if (hover == "32") {
						hover_if_ruler = 1;
						pagebuttonhover = 32;
					}
				}
				// hover_if_ruler collects all the flips of this pass, so the sound plays at most
				// once per pass.
				if (hover_if_ruler == 1) {
					//ここに音“sys_over”
					CreateSeScript.instanse.LoadSE ("sys_over");
				}

				// Copies the slot flags for locked entries as well, so no stale difference carries
				// into the next pass.
				for (int i = 1; i < 21; i++) {
					if (this.nowflg [i + 4] != this.didflg [i + 4]) {
						this.didflg [i + 4] = this.nowflg [i + 4];
					}
				}
			}
		} else {
			// With no tooltip for 0.3 s, lit tabs go back to their normal textures and all flags
			// clear. A shorter gap, such as moving between adjacent buttons, changes nothing.
			timecount -= Time.deltaTime;
			if (timecount < 0) {
				pagebuttonhover = 0;
				timecount = 0.3f;
				//nowflg全リセット
				if (this.didflg [2] == 1) {
					this.nowflg [2] = 0;
					this.didflg [2] = 0;
					t2d [2] = LoadTexture2D("recallimage", Mode_Scene);
				}
				if (this.didflg [3] == 1) {
					this.nowflg [3] = 0;
					this.didflg [3] = 0;
					t2d [3] = LoadTexture2D("recallimage", Mode_Sound);
				}
				if (this.didflg [4] == 1) {
					this.nowflg [4] = 0;
					this.didflg [4] = 0;
					t2d [4] = LoadTexture2D("recallimage", Mode_Back);
				}
				for (int i=5;i<33;i++){
					if (this.didflg [i] == 1) {
						this.nowflg[i] = 0;
						this.didflg[i] = 0;
					}
				}
			}
		}
	}
	/// <summary>
	/// Jumps to the leaving state with the title as target and raises the black cover. With
	/// acrosstimer at zero, the load happens on the frame after AcrossScene runs.
	/// </summary>
	public void PushEsc(){
		typenum = 10; 
		acrossnum = 4;
		blsw = true;
		acrosstimer = 0;
	}
	public void InfoReset(){
	}

	private void ChangeBG(string file_name){
	}

	//ファイルデータ読み込み
	private static byte[] LoadBytes(string path) {
		// Reads the whole file in one call; the length is cast to int. Closing the reader also
		// closes the stream.
		FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
		BinaryReader br = new BinaryReader(fs);
		byte[] bytes = br.ReadBytes((int)br.BaseStream.Length);
		br.Close();

		return bytes;
	}
	//暗号化ファイルデータ読み込み
	private static byte[] LoadBytesDec(string path) {
		// A missing path is only logged, so the FileStream below still throws
		// FileNotFoundException.
		if (!File.Exists (path)) {
			Debug.Log ("path="+path);
		}
		FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
		BinaryReader br = new BinaryReader(fs);
		byte[] bytes = br.ReadBytes((int)br.BaseStream.Length);
		br.Close();
		//100引く
		bytes[0] = (byte)(bytes[0] - 100);
		return bytes;
	}
	/// <summary>
	/// Looks for folder/file.png in GameMaterial next to the data folder, then for .psm read
	/// through LoadBytesDec. When neither exists, it logs and returns the shared clear texture, so
	/// every missing image gives the same 1x1 instance. LoadImage resizes the texture to the image.
	/// </summary>
	private Texture2D LoadTexture2D(string folder_name, string file_name) {
		//とりあえず、pngとpsmの二つをロードしに行ってあったらロードするように
		Texture2D texture2d = new Texture2D(0, 0);
		string loadfile = string.Empty;
		loadfile = Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".png";
		if (System.IO.File.Exists (loadfile)) {
			//ここで読む
			texture2d.LoadImage(LoadBytes(loadfile));
		}else {
			loadfile = Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".psm";	
			if (System.IO.File.Exists (loadfile)) {
				//ここで読む
				texture2d.LoadImage(LoadBytesDec(loadfile));
			}else{
				Debug.Log (folder_name +" "+ file_name);
				texture2d = clear;
			}
		}
		return texture2d;
	}
		
	//初期化データ読み込み
	private void systemRead(){
		// Reads syscg as non-empty lines whose tokens are split on spaces and '='.
		FileInfo fi = new FileInfo(Application.dataPath + "/../GameMaterial/system/syscg");
		try {
			using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8)) {
				system = sr.ReadToEnd().Split(new[]{'\r', '\n'},
					StringSplitOptions.RemoveEmptyEntries);
			}
		} catch (FileNotFoundException) {
			UnityEngine.Debug.Log("ファイルが見つかりません。");
		}
		// If syscg was missing, system is still null here and the loop throws
		// NullReferenceException.
		string[] sysworkstr;
		char[] splitWord = new char[]{' ','='};
		for (int n = 0; n < system.Length; n++) {
			sysworkstr = system[n].Split (splitWord, StringSplitOptions.RemoveEmptyEntries);
			if (n == 0) {
				cgbuttonset = int.Parse (sysworkstr [0]);
			}else if (n == 1) {
				CGpage = sysworkstr [0];
			} else if (n == 2) {
				Mode_CG = sysworkstr [0];
				Mode_CG_on = sysworkstr [1];
			} else if (n == 3) {
				Mode_Scene = sysworkstr [0];
				Mode_Scene_on = sysworkstr [1];
			} else if (n == 4) {
				Mode_Sound = sysworkstr [0];
				Mode_Sound_on = sysworkstr [1];
			} else if (n == 5) {
				Mode_Back = sysworkstr [0];
				Mode_Back_on = sysworkstr [1];
			} else if (sysworkstr [0] == "cg_hide" ) {
				cg_hide = sysworkstr [1];
			}
			// Every line, the first six included, is tested against the keys Thum1 to Thum200. For
			// example, "Thum21 = pic" stores Thumbnail[20], which ReadThumbnail uses for entry 21.
			for (int b = 1; b < 201; b++) {
				if (sysworkstr [0] == "Thum" + b) {
					Thumbnail [b - 1] = sysworkstr [1];
				}
			}
		}
	}

	//テキスト読み込み
	private static void LoadCGConfig() {
		// CGset holds one "id name" entry per line, parsed by ChackSet. If the file is missing,
		// texts keeps its earlier value, which is null on the first load.
		FileInfo fi = new FileInfo(Application.dataPath + "/../GameMaterial/recallimage/CGset");
		try {
			using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8)) {
				texts = sr.ReadToEnd().Split(new[]{'\r', '\n'},
				                             StringSplitOptions.RemoveEmptyEntries);
			}
		} catch (FileNotFoundException) {
			UnityEngine.Debug.Log("シナリオファイルが見つかりません。");
		}
	}

	private static void LoadCGData(){
		// DidCG lists one unlocked image name per line. Lines are not trimmed, so a trailing space
		// keeps a name from matching CGset in ChackSet.
		FileInfo fi = new FileInfo(Application.dataPath + "/../GameMaterial/SaveData/DidCG");
		try {
			using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8)) {
				figtexts = sr.ReadToEnd().Split(new[]{'\r', '\n'},
				                                StringSplitOptions.RemoveEmptyEntries);
			}
		} catch (FileNotFoundException) {
			UnityEngine.Debug.Log("シナリオファイルが見つかりません。");
		}
	}

	private void SoundNameRead(){
		// Only the bgm file's second line is used, and its second token becomes bgmname; a line "1
		// = name" yields "name". The file needs at least two lines, or indexing throws.
		FileInfo fi = new FileInfo(Application.dataPath + "/../GameMaterial/system/bgm");
		try {
			using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8)) {
				soundname = sr.ReadToEnd().Split(new[]{'\r', '\n'},
				                                 StringSplitOptions.RemoveEmptyEntries);
			}
		} catch (FileNotFoundException) {
			UnityEngine.Debug.Log("ファイルが見つかりません。");
		}
		string[] sysworkstr;
		char[] splitWord = new char[]{' ','='};
		sysworkstr = soundname[1].Split (splitWord, StringSplitOptions.RemoveEmptyEntries);
		bgmname = sysworkstr[1];
	}      
}
