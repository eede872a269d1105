/*
 * Keeps the visual-novel session state and saves it to, and loads it from, plain text files under
 * GameMaterial/SaveData next to the data folder. AutoSave is fed each script command and tracks
 * the current background, the five standing-picture slots, BGM, SE, voice, speaker name and last
 * text in static fields. SaveGameData writes those fields and the scenario flags in a fixed line
 * order, and loaddata reads them back by line index and pushes them to the display, sound and
 * scenario scripts. Slot 99 works as a live pause record: slot saves, slot loads and the quick
 * save copy files into or out of it. Other methods keep separate files for seen CGs, seen scenes,
 * read text, the backlog, ending flags and system settings.
 */
using UnityEngine;

//C#関連
using System;
using System.IO;//20-06-30
using System.Text;//20-07-02

public class QSaveQLoadScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so it stays unset until this component's Start has run.
    /// </summary>
    public static QSaveQLoadScript instanse;

	/// <summary>
	/// Defaults that apply until LoadSystem overwrites them from SystemData during Start.
	/// </summary>
	public bool MessegeColor=true;
	public int WordSpeed=2;
	public int AutoSpeed=2;
	public bool VoiceBGMDown=true;
	public bool VoiceOffChangePage=true;
	public bool ScreenWindow=true;
	public float BGMvol=0.8f;
	public float SEvol=1f;
	public float CVMvol=1f;
	
	public bool didbgano;
	public bool NonReadSkip;//未読スキップ発注。　タイトルから開始としてオン　それ以外はオフ

	private static  string[] WinName;
	private static  string[] did_read;
	private static  string[] clflgname;
	private static  string[] readed;
	private static  string[] backlogtext;
	private static int bl_num;
	/// <summary>
	/// Each backlog buffer holds 100 entries, the same count SaveBackLog writes and LoadBackLog
	/// reads back.
	/// </summary>
	private static  int[] bl_vs=new int[100];
	private static  string[] bl_text=new string[100];
	private static  string[] bl_voice=new string[100];
	
	private static  string[] cgtext;
	private static  string[] scenetext;
	/// <summary>
	/// Shared line buffer. Each read method overwrites it with the non-empty lines of the file it
	/// reads, and loaddata and the copy methods use whatever the latest read left here, so the read
	/// must come first.
	/// </summary>
	private static  string[] texts;
	private static  int[] scenenum;
	private static int text_num;

	/// <summary>
	/// Set when a BG or Event command arrives and cleared by the next cpg or cpg1 command.
	/// </summary>
	private static bool ChangeBgFlag=true;
	private static string bgpastname = string.Empty; 			//20-06-30 ポーズデータのBGの種類
	private static string backgroundname=string.Empty;			//20-06-30 ポーズデータのBG
	private static string standCname=string.Empty;				//20-06-30 ポーズデータの標準画像の名前C
	private static string standCface=string.Empty;				//20-06-30 ポーズデータの標準画像の表情C
	private static string standLLname=string.Empty;				//20-06-30 ポーズデータの標準画像の名前LL
	private static string standLLface=string.Empty;				//20-06-30 ポーズデータの標準画像の表情LL
	private static string standRRname=string.Empty;				//20-06-30 ポーズデータの標準画像の名前RR
	private static string standRRface=string.Empty;				//20-06-30 ポーズデータの標準画像の表情RR
	private static string standLname=string.Empty;				//20-06-30 ポーズデータの標準画像の名前L
	private static string standLface=string.Empty;				//20-06-30 ポーズデータの標準画像の表情L
	private static string standRname=string.Empty;				//20-06-30 ポーズデータの標準画像の名前R
	private static string standRface=string.Empty;				//20-06-30 ポーズデータの標準画像の表情R

	private static string charaname = string.Empty;				//20-06-30 ポーズデータのキャラ名前	ほぼクイックのやつ
	private static string bgmname = string.Empty;				//20-06-30 ポーズデータのbgmの名前	あえて使う
	private static string sename = string.Empty;				//20-06-30 ポーズデータのseの名前	ほぼクイックのやつ
	private static string voicename = string.Empty;				//20-06-30 ポーズデータのボイスの名前 最終表示ボイス

	private static string nowtext=string.Empty;					//20-06-30 ポーズデータの文章
	/// <summary>
	/// Flag slots 0 to 99. A name of "empty" marks an unused slot, and SaveGameData skips such
	/// slots.
	/// </summary>
	private static int[] VariableNum=new int[100];				//20-07-10 フラグの番号たち
	private static string[] VariableName=new string[100];			// フラグの名前たち。

	void Awake ()
	{
	}

    /// <summary>
    /// Registers the instance and applies the system settings before it clears the flag tables, so
    /// LoadSystem never sees stale flags.
    /// </summary>
    private void Start()
    {
        instanse = this;

		LoadSystem();

		for(int i = 0 ;i<100 ;i++){
			VariableNum[i] = 0;
			VariableName[i]="empty";
		}
    }
	/// <summary>
	/// Stores the text shown most recently. SaveGameData writes it as the nowtext line, and
	/// CallFirstlog puts it into the first backlog entry.
	/// </summary>
	public void SendLastText(string now){
	nowtext = now;
	}
	
	public  string ReturnVoicename(){
		return voicename;
	}
	public  string ReturnText(){
		return nowtext;
	}
	public  string ReturnName(){
		return charaname;
	}


	//autosave用関数
	public void AutoSave(string[] macro_arrey){
		// A new background or event picture clears all five standing pictures, because a scene
		// change removes every figure.
		if(macro_arrey[0].Equals("BG")==true||macro_arrey[0].Equals("Event")==true)
		{
			bgpastname = backgroundname;
			backgroundname = macro_arrey[2];
			standCname=string.Empty;		
			standCface=string.Empty;		
			standLLname=string.Empty;		
			standLLface=string.Empty;		
			standRRname=string.Empty;		
			standRRface=string.Empty;		
			standLname=string.Empty;		
			standLface=string.Empty;		
			standRname=string.Empty;		
			standRface=string.Empty;	
			ChangeBgFlag = true;	
		}
		else if(macro_arrey[0].Equals("FG")==true)
		{
				// Slot names are compared without regard to case, so "c" and "C" both select the
				// centre slot; each test checks for an exact match, so "L" never matches "LL".
				if(string.Compare("C", macro_arrey[6], true) == 0){						
				standCname=macro_arrey[2];			
				standCface=macro_arrey[4];					
				}
				if(string.Compare("LL", macro_arrey[6], true) == 0){						
				standLLname=macro_arrey[2];			
				standLLface=macro_arrey[4];					
				}				
				if(string.Compare("RR", macro_arrey[6], true) == 0){						
				standRRname=macro_arrey[2];			
				standRRface=macro_arrey[4];					
				}					
				if(string.Compare("L", macro_arrey[6], true) == 0){						
				standLname=macro_arrey[2];			
				standLface=macro_arrey[4];						
				}				
				if(string.Compare("R", macro_arrey[6], true) == 0){						
				standRname=macro_arrey[2];			
				standRface=macro_arrey[4];						
				}			
		}
		else if(macro_arrey[0].Equals("FO")==true)
		{
				// A fade-out command carries its slot at token 2 rather than token 6 and clears
				// both the name and the face of that slot.
				if(string.Compare("C", macro_arrey[2], true) == 0){						
				standCname=string.Empty;			
				standCface=string.Empty;					
				}					
				if(string.Compare("LL", macro_arrey[2], true) == 0){						
				standLLname=string.Empty;			
				standLLface=string.Empty;					
				}	
				if(string.Compare("RR", macro_arrey[2], true) == 0){						
				standRRname=string.Empty;			
				standRRface=string.Empty;					
				}						
				if(string.Compare("L", macro_arrey[2], true) == 0){						
				standLname=string.Empty;			
				standLface=string.Empty;					
				}	
				if(string.Compare("R", macro_arrey[2], true) == 0){						
				standRname=string.Empty;			
				standRface=string.Empty;					
				}						
		}
		else if(macro_arrey[0].Equals("plbgm")==true)
		{
		bgmname = macro_arrey[2];
		}
		else if(macro_arrey[0].Equals("stbgm")==true)
		{
		bgmname = string.Empty;
		}
		else if(macro_arrey[0].Equals("ps")==true)
		{
		sename = macro_arrey[2];
		}
		else if(macro_arrey[0].Equals("stse")==true)
		{
		sename = string.Empty;
		}
		else if(macro_arrey[0].Equals("pv")==true)
		{
		voicename = macro_arrey[2];
		}		
		else if(macro_arrey[0].Equals("cpg")==true)
		{		
			voicename = string.Empty;
			charaname = string.Empty;
			bgpastname = backgroundname;
			if(ChangeBgFlag){
				ChangeBgFlag = false;
				bgpastname = backgroundname;
			}
		}	
		else if(macro_arrey[0].Equals("cpg1")==true)
		{		
			voicename = string.Empty;
			charaname = string.Empty;
			bgpastname = backgroundname;
			if(ChangeBgFlag){
				ChangeBgFlag = false;
				bgpastname = backgroundname;
			}
		}					
		else if(macro_arrey[0].Equals("OnName")==true)
		{		
			charaname = macro_arrey[2];
		}				
	}	


	/// <summary>
	/// Copies slot 99 line by line into slot 0, dropping blank lines, so the quick save is a
	/// snapshot of the current pause record.
	/// </summary>
	public void Qsavewrite(){
		//ファイルについて----
		FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/SaveData/savedata99d");
		//ファイルについて----
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		texts = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");}

		// Opened with append set to false, so any earlier slot 0 file is replaced.
		StreamWriter sw = new StreamWriter(Application.dataPath +"/../GameMaterial/SaveData/savedata00d", false, Encoding.UTF8);
		//データ書き込み
		for(int i = 0 ;i<texts.Length ;i++){
			sw.WriteLine(texts[i]);
		}
		//書き込み終了
		sw.Flush();
		sw.Close();
	}
	
	/// <summary>
	/// Turns every blank field into "empty" (the backgrounds into "black") so each saved line keeps
	/// the number of tokens that loaddata indexes.
	/// </summary>
	private void ChackSaveInit(){
			if(bgpastname==null||bgpastname==string.Empty)bgpastname="black";
			if(backgroundname==null||backgroundname==string.Empty)backgroundname="black";
			if(standCname==null||standCname==string.Empty)standCname="empty";
			if(standCface==null||standCface==string.Empty)standCface="empty";
			if(standLLname==null||standLLname==string.Empty)standLLname="empty";
			if(standLLface==null||standLLface==string.Empty)standLLface="empty";
			if(standRRname==null||standRRname==string.Empty)standRRname="empty";
			if(standRRface==null||standRRface==string.Empty)standRRface="empty";
			if(standLname==null||standLname==string.Empty)standLname="empty";
			if(standLface==null||standLface==string.Empty)standLface="empty";
			if(standRname==null||standRname==string.Empty)standRname="empty";
			if(standRface==null||standRface==string.Empty)standRface="empty";
			if(charaname==null||charaname==string.Empty)charaname="empty";
			if(bgmname==null||bgmname==string.Empty)bgmname="empty";
			if(sename==null||sename==string.Empty)sename="empty";
			if(voicename==null||voicename==string.Empty)voicename="empty";
			if(nowtext==null||nowtext==string.Empty)nowtext="empty";
			for(int i=0 ;i<100 ;i++){
				if(VariableName[i]==null||VariableName[i]==string.Empty)VariableName[i]="empty";
			}
	}

	/// <summary>
	/// Takes the current flag numbers and names from the scenario script just before a save.
	/// </summary>
	private void ChackGameFlg(){
	VariableNum=LoadScenarioScript.SendVNum();
	VariableName=LoadScenarioScript.SendVName();
	}

	/// <summary>
	/// Quick load: reads slot 0 and applies all of it, since type 0 runs both halves of loaddata.
	/// </summary>
	public void QloadData(){
		ReadloadFile(0);
		loaddata(0);
	}

	/// <summary>
	/// Slot numbers below 10 are zero-padded. Slot 3 becomes "/savedata03d" and slot 12 becomes
	/// "/savedata12d", the same names ReadloadFile builds.
	/// </summary>
	public void SaveGameData(int num){//書き込みたいデータ。
	string filename = string.Empty;
		if(num<10){
			filename = "/savedata0" + num + "d";
		}
		else{
			filename = "/savedata" + num + "d";
		}
		
		// Blank fields must become "empty" before writing. Otherwise lines like "FGC  " split into
		// fewer tokens and loaddata's subtexts[1]/subtexts[2] reads fail.
		ChackSaveInit();//保存チャック
		ChackGameFlg();//保存チャック2

		StreamWriter sw = new StreamWriter(Application.dataPath +"/../GameMaterial/SaveData" + filename, false, Encoding.UTF8);
		
		text_num = LoadScenarioScript.ReturnTextNum();

		//データ書き込み
		sw.WriteLine("savedata " + num);
		sw.WriteLine("text_num " + text_num );
	sw.WriteLine("BG " + backgroundname + " " + bgpastname);
	sw.WriteLine("FGC " + standCname + " " + standCface);
	sw.WriteLine("FGLL " + standLLname + " " + standLLface);
	sw.WriteLine("FGRR " + standRRname + " " + standRRface);
	sw.WriteLine("FGL " + standLname + " " + standLface);
	sw.WriteLine("FGR " + standRname + " " + standRface);
	sw.WriteLine("bgm " + bgmname);
	sw.WriteLine("se " + sename);
	sw.WriteLine("voice " + voicename);
	sw.WriteLine("name " + charaname);
	sw.WriteLine("nowtext " + nowtext);

	// Blank PlayerPrefs values are saved as "empty", so the from and mapnum lines always keep two
	// tokens.
	string _from = PlayerPrefs.GetString("from");
	if(_from == null || _from == string.Empty)_from = "empty";
	sw.WriteLine("from " + _from);
	string _map = PlayerPrefs.GetString("map");
	if(_map == null || _map == string.Empty)_map = "empty";	
	sw.WriteLine("mapnum " + _map);

	// Only slots in use are written, and their index is padded to two digits. Slot 5 named "met"
	// with value 2 becomes "flag05 met 2".
	for(int i = 0; i < 100; i ++ ){
		if(VariableName[i]!="empty"){
			if(i<10){
			sw.WriteLine("flag0" + i+ " "+VariableName[i] + " " +VariableNum[i]);
			}else{
			sw.WriteLine("flag" + i+ " "+VariableName[i] + " " +VariableNum[i]);
			}
		}
	}
	

		//書き込み終了
		sw.Flush();
		sw.Close();
	}

	/// <summary>
	/// Loads a numbered slot and applies every part of it to the scene.
	/// </summary>
	public void LoadGameData(int num){

		ReadloadFile(num);
		loaddata(0);

	}

	/// <summary>
	/// Restores only the background, the BGM and a possible map jump from the pause record, then
	/// stops SE, voice and the running scenario.
	/// </summary>
	public void AgainGameData1(){
		ReadloadFile(99);
		loaddata(1);
		CreateSeScript.instanse.LoadSE("se000");						//SEを止める
		CreateVoiceScript.instanse.StopVoice();//ボイスを止める			//ボイスを止める
		CreateMessageWindowGUIScript.instanse.stopscenario();			//シナリオを停止。ここがうごくたびにシナリオがループしたりそういう。
		Debug.Log("call 1");
	}

	/// <summary>
	/// Stops SE first, then restores the stand pictures, voice, speaker and text from the pause
	/// record, the half that AgainGameData1 leaves out.
	/// </summary>
	public void AgainGameData2(){

		CreateSeScript.instanse.StopSE();	//セリフが流れるそのちょっと前にSEがきれる
		Debug.Log("call 2");
		ReadloadFile(99);
		loaddata(2);
	}	
	
	/// <summary>
	/// Fills texts from the numbered save file. When the file does not exist, only a log message is
	/// written and texts keeps its previous contents.
	/// </summary>
	private void ReadloadFile(int data){
		string filename = string.Empty;
		if(data<10){
			filename = "/savedata0" + data + "d";
		}
		else{
			filename = "/savedata" + data + "d";
		}

		FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/SaveData" + filename);
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		texts = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");}

	}
	/// <summary>
	/// Type 0 applies everything. Type 1 skips the foreground block, and type 2 skips the
	/// background block. The text position and the flags are applied for every type.
	/// </summary>
	private void loaddata(int typenum){
		string[] subtexts={};
			char[] deli= { ' ','='};

			// Splitting on spaces and '=' means only the token after each key is used, so a value
			// that contains a space yields just its first word.
			subtexts = texts[1].Split(deli, StringSplitOptions.RemoveEmptyEntries);
		
			// With the line "text_num 152", subtexts[1] is "152" and the scenario is sent position
			// 152.
			text_num = int.Parse(subtexts[1]);		//テキストの番号
			LoadScenarioScript.SendTextNum( text_num);//シナリオスクリプトに送る
			
			if(typenum!=2){
			//背景途中データ
			subtexts = texts[2].Split(deli, StringSplitOptions.RemoveEmptyEntries);
			// The BG line stores the current background at token 1 and the past background at
			// token 2.
			bgpastname = subtexts[2];
			backgroundname = subtexts[1];
			didbgano = false;
			// The background name goes to the image script before the start call runs.
			Sprite2DBGImageScript.instanse.ChangeBG(subtexts[1]);
			Sprite2DBGImageScript.instanse.QChengeBGStart();
			
			//BGMの名前が入ったデータ
			subtexts = texts[8].Split(deli, StringSplitOptions.RemoveEmptyEntries);
			bgmname = subtexts[1];
			// The whole line is compared, so only the exact text "bgm empty" stops the music; any
			// other value is loaded as a sound.
			if(texts[8].Equals("bgm empty")==true){
			CreateSoundScript.instanse.StopSound();
			}
			else{
			CreateSoundScript.instanse.LoadSound(subtexts[1]);
			}


			//とりあえずのフォロー
				if(texts[13].Equals("from CMap1")==true){
					PlayerPrefs.SetString("map", "CMap1");	//マッピング用
					Application.LoadLevel("ClickableMap");
				}

			}
			if(typenum!=1){
			//フォアグラウンドデータ
			subtexts = texts[3].Split(deli, StringSplitOptions.RemoveEmptyEntries);	//フォアC
			standCname = subtexts[1];
			standCface = subtexts[2];
			// The saved placeholders decide visibility: "FGC empty empty" hides the centre
			// picture, and any other pair is shown with its name and face.
			if(texts[3].Equals("FGC empty empty")==true){
				Sprite2DTestScript.instanseC.HideFGImage();
			}
			else{
				Sprite2DTestScript.instanseC.ShowFGImage(subtexts[1], subtexts[2]);
			}
			subtexts = texts[4].Split(deli, StringSplitOptions.RemoveEmptyEntries);	//フォアLL
			standLLname = subtexts[1];
			standLLface = subtexts[2];		
						if(texts[4].Equals("FGLL empty empty")==true){
				Sprite2DTestScript.instanseLL.HideFGImage();
			}
			else{
				Sprite2DTestScript.instanseLL.ShowFGImage(subtexts[1], subtexts[2]);
			}
			
			subtexts = texts[5].Split(deli, StringSplitOptions.RemoveEmptyEntries);	//フォアRR
			standRRname = subtexts[1];
			standRRface = subtexts[2];	
						if(texts[5].Equals("FGRR empty empty")==true){
				Sprite2DTestScript.instanseRR.HideFGImage();
			}
			else{
						Debug.Log(texts[5]);
				Sprite2DTestScript.instanseRR.ShowFGImage(subtexts[1], subtexts[2]);
			}
			
			
			subtexts = texts[6].Split(deli, StringSplitOptions.RemoveEmptyEntries);	//フォアL
			standLname = subtexts[1];
			standLface = subtexts[2];		
						if(texts[6].Equals("FGL empty empty")==true){
				Sprite2DTestScript.instanseL.HideFGImage();
			}
			else{
				Sprite2DTestScript.instanseL.ShowFGImage(subtexts[1], subtexts[2]);
			}
			
			subtexts = texts[7].Split(deli, StringSplitOptions.RemoveEmptyEntries);	//フォアR
			standRname = subtexts[1];
			standRface = subtexts[2];		
						if(texts[7].Equals("FGR empty empty")==true){
				Sprite2DTestScript.instanseR.HideFGImage();
			}
			else{
				Sprite2DTestScript.instanseR.ShowFGImage(subtexts[1], subtexts[2]);
			}
			
			
			//効果音データ
			subtexts = texts[9].Split(deli, StringSplitOptions.RemoveEmptyEntries);	//効果音ちゅうで
			// The SE name is only stored here; no sound is started from it.
			sename = subtexts[1];
			
			subtexts = texts[10].Split(deli, StringSplitOptions.RemoveEmptyEntries);	//ボイス名
			voicename = subtexts[1];
			if(texts[10].Equals("voice empty")==true){
				CreateVoiceScript.instanse.StopVoice();
			}
			else{
				CreateVoiceScript.instanse.LoadSound(subtexts[1]);
			}
			
			//キャラ名データ
			subtexts = texts[11].Split(deli, StringSplitOptions.RemoveEmptyEntries);	//キャラ名
			charaname = subtexts[1];
			// An empty speaker line leaves the name display unchanged.
			if(texts[11].Equals("name empty")==true){

			}
			else{
				CreateMessageWindowGUIScript.instanse.ShowName(subtexts[1]);
				
			}


			//ノーテキストデータ
			subtexts = texts[12].Split(deli, StringSplitOptions.RemoveEmptyEntries);	//最終文章
			nowtext = subtexts[1];
			if(texts[12].Equals("nowtext empty")==true){
			
			}
			else{
				CreateMessageWindowGUIScript.instanse.LoadScenario(subtexts[1]);
			}
			
			//とりあえずのフォロー
				if(texts[13].Equals("from CMap1")==true){
					// In this block the map name is read from the mapnum line at index 14, not
					// fixed to CMap1 as in the background block.
					subtexts = texts[14].Split(deli, StringSplitOptions.RemoveEmptyEntries);	//from
					PlayerPrefs.SetString("map", subtexts[1]);//マッピング用
					Application.LoadLevel("ClickableMap");
				}


			}
			
		// Every flag slot is cleared before parsing, so flags missing from the file end up as
		// "empty" with value 0.
		for(int i = 0 ;i<100 ;i++){
			VariableNum[i] = 0;
			VariableName[i]="empty";
		}
		
		for(int i = 0 ;i<texts.Length ;i++){
		subtexts = texts[i].Split(deli, StringSplitOptions.RemoveEmptyEntries);
		for(int j=0; j<100 ;j++){
			if(subtexts!=null){
			if(j<10){
			 // Slot j is found by looking for its padded label in the line. "flag05 met 2" sets
			 // VariableName[5] to "met" and VariableNum[5] to 2.
			 if(texts[i].IndexOf("flag0"+j)!=-1){
			VariableName[j]=subtexts[1];
			VariableNum[j]=int.Parse(subtexts[2]);
			 }
			}else{
			 if(texts[i].IndexOf("flag"+ j)!=-1){
			VariableName[j]=subtexts[1];
			VariableNum[j]=int.Parse(subtexts[2]);
			 }
			}
			}
		}
		}
		// The rebuilt flag tables are handed back to the scenario script after all lines are
		// scanned.
		LoadScenarioScript.CatchVNum(VariableNum);
		LoadScenarioScript.CatchVName(VariableName);

	}
	/// <summary>
	/// Seeds the backlog with one entry made from the restored state. The voice marker is set only
	/// when a voice exists, and the speaker name, when present, comes right before the text with
	/// nothing between them.
	/// </summary>
	public void CallFirstlog(){
			LoadScenarioScript.log_voice[0] = voicename;
			if(voicename!="empty"){
			LoadScenarioScript.logs_vs[0] = 1;
			}
				if(charaname=="empty"){
			LoadScenarioScript.logs[0] = nowtext;
				}else{
			LoadScenarioScript.logs[0] = charaname + string.Empty +nowtext;
				}
			LoadScenarioScript.log_num = 1;
	}

	/// <summary>
	/// Rewrites the DidCG list so that it contains cgname once. Existing lines are written back in
	/// order, and the name is added at the end only when no line matches it exactly.
	/// </summary>
	public void SaveDidCG(string cgname){
	int cgcount = 0;
	bool found = false;
	bool nofile = false;

	//1回読み取ってみて配列結合してそっからあたらしくしあげる。
	FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/SaveData/DidCG");
	try{
	using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
	cgtext = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
	}
	}
	catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");nofile = true;}

	//このCGを見たことがなかったらならcgtext配列に追加する
	if(nofile == false){
	cgcount = cgtext.Length;
	if(cgcount!=0){
	for(int i = 0 ; i < cgtext.Length;i ++){
	if(cgtext[i]==cgname){//もし存在したなら
	found = true;//存在した
	// Setting i to the length ends the search at the first match.
	i = cgtext.Length;
	}
	}
	}
	}

	StreamWriter sw = new StreamWriter(Application.dataPath +"/../GameMaterial/SaveData/DidCG", false, Encoding.UTF8);
	
	if(nofile == false){//セーブファイルが存在した時のみ
	if(cgcount==0){//arrayが0なら、1行目だったら元のファイルに直接加える
	sw.WriteLine(cgname);
	}else{
	//arrayがあれば、今までのデータを取り出し、
	//その場合でも新規だったら最後にくわえてやる。
	for(int i = 0 ; i < cgtext.Length;i ++){
	sw.WriteLine(cgtext[i]);
	}
	if(found==false)sw.WriteLine(cgname);
	}
	}else{//セーブファイルが存在しない時のみ
	sw.WriteLine(cgname);
	}
	
	
	sw.Flush();//書き込み始め
	sw.Close();//終わり
	}

	/// <summary>
	/// Marks one scene as seen in DidScene, which keeps one "0" or "1" line per scene, with scene n
	/// on line n.
	/// </summary>
	public void SaveDidScene(string scenename){
	bool nofile = false;
	string[] subtexts = new string[200];
	
	//1回読み取ってみて配列結合してそっからあたらしくしあげる。
	FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/SaveData/DidScene");
	try
	{
	using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
	scenetext = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		
	}
	}
	catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");nofile = true;for(int i=0;i<subtexts.Length;i++){subtexts[i]=string.Empty;}}

	string sceneno = scenename.Substring(3,2);

	StreamWriter sw = new StreamWriter(Application.dataPath +"/../GameMaterial/SaveData/DidScene", false, Encoding.UTF8);
		
	if(nofile==true)
	{
		for(int i = 0 ; i < subtexts.Length;i ++){
			if(i+1==int.Parse(sceneno)){
				sw.WriteLine("1");
			}
			else if(subtexts[i] == string.Empty){
				sw.WriteLine("0");
			}else{
			sw.WriteLine(subtexts[i]);
			}
		}
	}else
	{
		// With an existing file, only as many lines as it already has are written, and all lines
		// other than the marked one are kept.
		for(int i = 0 ; i < scenetext.Length;i ++){
			if(i+1==int.Parse(sceneno)){
				sw.WriteLine("1");
			}else
			if(scenetext[i] == string.Empty){
				sw.WriteLine("0");
			}else{
			sw.WriteLine(scenetext[i]);
			}
		}
	}
	sw.Flush();//書き込み始め
	sw.Close();//終わり
	}
	
	
	/// <summary>
	/// Rewrites the pause record so that every line containing "from " reads "from GameMain"; all
	/// other lines are copied unchanged.
	/// </summary>
	public void ResetFrom(){
	
		//ファイルについて----
		FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/SaveData/savedata99d");
		//ファイルについて----
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		texts = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");}

		StreamWriter sw = new StreamWriter(Application.dataPath +"/../GameMaterial/SaveData/savedata99d", false, Encoding.UTF8);
		//データ書き込み
		for(int i = 0 ;i<texts.Length ;i++){
		if(texts[i].IndexOf("from ")!=-1){
		sw.WriteLine("from GameMain");
		}else{
			sw.WriteLine(texts[i]);
		}
		}
		//書き込み終了
		sw.Flush();
		sw.Close();
	
	}
	
	/// <summary>
	/// Saves into slot num by copying the pause record, replacing the from line with the given
	/// origin and the mapnum line with the current PlayerPrefs map.
	/// </summary>
	public void SavePageSave(int num,string from){
	string filename = string.Empty;
		//ポーズしてるデータを読み込む
		FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/SaveData/savedata99d");
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		texts = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");}
		
		
		if(num<10){
			filename = "/savedata0" + num + "d";
		}
		else{
			filename = "/savedata" + num + "d";
		}

		// These calls refresh the fields and flags, but what gets written below comes only from
		// the copied pause record.
		ChackSaveInit();//保存チャック
		ChackGameFlg();//保存チャック2

		StreamWriter sw = new StreamWriter(Application.dataPath +"/../GameMaterial/SaveData" + filename, false, Encoding.UTF8);
		//データ書き込み
		//テキスト以外の状態をsave99dから読み込んで張り付ける

		string _map = PlayerPrefs.GetString("map");
		for(int i = 0 ;i<texts.Length ;i++){
		if(texts[i].IndexOf("from ")!=-1){
		sw.WriteLine("from " + from);
		}else if(texts[i].IndexOf("mapnum ")!=-1){
		sw.WriteLine("mapnum " + _map);//ポーズデータにマップナンバー保存
		}
		else{
		sw.WriteLine(texts[i]);
		}
		}

		//書き込み終了
		sw.Flush();
		sw.Close();

	}
	
	
	/// <summary>
	/// Copies slot num into the pause record so that the AgainGameData methods can restore from
	/// slot 99. A missing slot returns before the record is opened, so it is left untouched.
	/// </summary>
	public void LoadPageLoad( int num){//読み込んできたセーブデータを99dに張り付ける

	string filename = string.Empty;
		if(num<10){
			filename = "/savedata0" + num + "d";
		}
		else{
			filename = "/savedata" + num + "d";
		}
	
		FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/SaveData" + filename);
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		texts = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");return;}

		StreamWriter sw = new StreamWriter(Application.dataPath +"/../GameMaterial/SaveData/savedata99d", false, Encoding.UTF8);
		//読み取ったデータを張り付ける
		for(int i = 0 ;i<texts.Length ;i++){
		sw.WriteLine(texts[i]);
		}

		//書き込み終了
		sw.Flush();
		sw.Close();



	
	}
	public void SaveDidRead(){//既読既読は
		//、タイトルシーンで飛ばしてもいいぞと打ち出す開始信号がある。
		//その開始信号がゲームをプレイし始めたタイミング。
		//時間管理はしていないので、avgを起動入力した段階で、既読がよみこまれてる
		
		
		StreamWriter sw = new StreamWriter(Application.dataPath +"/../GameMaterial/SaveData/Didread", false, Encoding.UTF8);
		// Every entry from the scenario script is written on its own line.
		did_read = LoadScenarioScript.SenddidreadNum();//ロードシナリオからとってくる
		for(int i = 0 ;i<did_read.Length ;i++){
		sw.WriteLine(did_read[i]);
		}
		//書き込み終了
		sw.Flush();
		sw.Close();
	}

	/// <summary>
	/// Hands the saved read marks to the scenario script. When no Didread file exists, nothing is
	/// sent.
	/// </summary>
	public void LoadDidRead(){
			string didfilepath= Application.dataPath +"/../GameMaterial/SaveData/Didread";
		
			
			if(!System.IO.File.Exists(didfilepath)){
			return;//ゲーム開始から挟むことがなかった場合はローディングをしない
			}
		//ファイルについて----
		FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/SaveData/Didread");
		//ファイルについて----
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		readed = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");}
		
		LoadScenarioScript.SendDidLoadData(readed);
	}
	
	
	public void SaveBackLog(){//書き込みは途中で抜けてもいいけど100まで書き込むほうが良い雰囲気。
		//ファイルについて----
		StreamWriter sw = new StreamWriter(Application.dataPath +"/../GameMaterial/SaveData/BackLog", false, Encoding.UTF8);
		string buff = string.Empty;
		bl_num = LoadScenarioScript.log_num;//ロードシナリオからとってくる
		// Arrays are references, so after these assignments the backlog fields and the scenario
		// script's log arrays are the same arrays.
		bl_vs = LoadScenarioScript.logs_vs;//ロードシナリオからとってくる
		bl_text = LoadScenarioScript.logs;//ロードシナリオからとってくる
		bl_voice = LoadScenarioScript.log_voice;//ロードシナリオからとってくる
		for(int i=0;i<100;i++){
		buff = bl_vs[i] + " " + bl_text[i] + " " + bl_voice[i];//1行書き込み
		sw.WriteLine(buff);
		}
		sw.WriteLine(bl_num);
		//ファイルについて----
		
		//書き込み終了
		sw.Flush();
		sw.Close();
	}
	
	
	public void LoadBackLog(){
		//ファイルについて----
		FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/SaveData/BackLog");
		//ファイルについて----
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		backlogtext = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");}
		
		bl_num = int.Parse(backlogtext[100]);
		
		string[] subtexts={};
		char[] deli= { ' ','='};
		
		// All entries are reset first, so lines with fewer than three tokens keep "empty".
		for(int j=0 ;j<100 ;j++){//数値の初期化
			bl_vs[j]=0;
			bl_text[j]="empty";
			bl_voice[j]="empty";
		}
		
		for(int j=0 ;j<100 ;j++){
			if(j==bl_num){
			bl_vs[j]=0;
			bl_text[j]="empty";
			bl_voice[j]="empty";
			}
			subtexts = backlogtext[j].Split(deli, StringSplitOptions.RemoveEmptyEntries);
			// A line such as "1 hello v001" fills all three arrays, but a text containing spaces
			// splits into more tokens and only its first word is kept.
			if(subtexts.Length > 2){
			bl_vs[j]=int.Parse(subtexts[0]);
			bl_text[j]=subtexts[1];
			bl_voice[j]=subtexts[2];
			}
		}
				

		// When entry 0 is entirely blank, every entry moves up one place and the count drops by
		// one. For example, with a count of 5 and an empty first line, the count becomes 4.
		if(bl_vs[0] == 0){
		if(bl_text[0] == string.Empty || bl_text[0] == "empty"){
		if(bl_voice[0] == string.Empty || bl_voice[0] == "empty"){
		//1行目が何も入ってないときのみ以下の動作
			for(int j=0 ;j<99 ;j++){//1行＋
				bl_vs[j]=bl_vs[j+1];
				bl_text[j]=bl_text[j+1];
				bl_voice[j]=bl_voice[j+1];
			}
				
		bl_num--;		
				
		}
		}
		}
		
		// The loaded buffers and count replace the scenario script's log fields.
		LoadScenarioScript.log_num = bl_num;				//ロードシナリオに送る
		LoadScenarioScript.logs_vs = bl_vs;					//ロードシナリオに送る
		LoadScenarioScript.logs = bl_text;						//ロードシナリオに送る
		LoadScenarioScript.log_voice = bl_voice;					//ロードシナリオに送る
	}

	/// <summary>
	/// Adds name to the end of the CLF list, after all lines already there, even when the name is
	/// already listed.
	/// </summary>
	public void EndingFlgSave(string name){
	string filepath;
	bool exists = false;
	filepath = Application.dataPath +"/../GameMaterial/SaveData/CLF";
	//1回読み取ってみて配列結合してそっからあたらしくしあげる。
		
		if(System.IO.File.Exists(filepath)){
		FileInfo f = new FileInfo(filepath);
		exists=true;
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		clflgname = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		Debug.Log(clflgname[0]);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");}
		}
		
		
		StreamWriter sw = new StreamWriter(filepath, false, Encoding.UTF8);
		if(exists){
		for(int i = 0 ;i<clflgname.Length ;i++){
			sw.WriteLine(clflgname[i]);
		}
		}
		sw.WriteLine(name);
		
		//書き込み終了
		sw.Flush();
		sw.Close();
	}
	/// <summary>
	/// Returns true only when some line in CLF equals name exactly. Without the file, the result is
	/// false.
	/// </summary>
	public bool ChackEndingFlg(string name){
	string filepath;
	bool found = false;
		filepath = Application.dataPath +"/../GameMaterial/SaveData/CLF";
		if(System.IO.File.Exists(filepath)){//セーブファイルがないならfalseを返して終了
		FileInfo f = new FileInfo(filepath);
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		clflgname = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");}
		for(int i = 0 ;i<clflgname.Length ;i++){
			if(name==clflgname[i]){
				found = true;
			}
		}
		}
		return found;
	}
	
	/// <summary>
	/// Reads the settings from SystemData by line: 0 NonReadSkip, 1 MessegeColor, 2 WordSpeed, 3
	/// AutoSpeed, 4 VoiceBGMDown, 5 VoiceOffChangePage, 6 ScreenWindow, 7 to 9 the BGM, SE and
	/// voice volumes.
	/// </summary>
	private void LoadSystem(){
		FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/SaveData/SystemData");
		//ファイルについて----
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		texts = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");}

			
		// Only the exact text "True", which is how a bool prints, turns a switch on; any other
		// text, including "true", turns it off.
		if(texts[0]=="True"){
			NonReadSkip = true;
		}
		else{
			NonReadSkip = false;
		}
		if(texts[1]=="True"){
			MessegeColor = true;
		}
		else{
			MessegeColor = false;
		}
		WordSpeed = int.Parse(texts[2]);
		AutoSpeed = int.Parse(texts[3]);
		if(texts[4]=="True"){
			VoiceBGMDown = true;
		}
		else{
			VoiceBGMDown = false;
		}
		if(texts[5]=="True"){
			VoiceOffChangePage = true;
		}
		else{
			VoiceOffChangePage = false;
		}
		if(texts[6]=="True"){
			ScreenWindow = true;
		}
		else{
			ScreenWindow = false;
		}
		BGMvol = float.Parse(texts[7]);
		SEvol = float.Parse(texts[8]);
		CVMvol = float.Parse(texts[9]);
	}
	
	/// <summary>
	/// Returns the non-empty lines of the system name file. On a missing file it returns whatever
	/// WinName held before.
	/// </summary>
	public string[] LoadCharaName(){
		FileInfo f = new FileInfo(Application.dataPath +"/../GameMaterial/system/name");
		try
		{
		using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8)){
		WinName = sr.ReadToEnd().Split(new char[] { '\r', '\n' },StringSplitOptions.RemoveEmptyEntries);
		}
		}
		catch (FileNotFoundException){Debug.Log("ファイルが見つかりません。");}
	
		return WinName;
	}
}
