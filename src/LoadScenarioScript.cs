/*
 * Runs a line-based scenario script. Awake loads the script text into texts, and GetShowText then
 * walks the lines from the shared cursor text_num. It skips comment and label lines, sends
 * bracketed commands through CheckProgram, and returns the next dialogue line after adding it to a
 * 100-entry backlog. Most state is static: the lines, the cursor, the read flags, the variables
 * and the backlog. Other scripts read and restore it through the Show, Send and Catch methods.
 * Branch commands move text_num by scanning texts for marker lines. Scene changes set levelname
 * and acrossnow, and Update polls them to load the level after a timer.
 */
using UnityEngine;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System;

public class LoadScenarioScript : MonoBehaviour {

	private static string jumptarget=string.Empty;

	/// <summary>
	/// text_num indexes texts and is the cursor shared with saving and loading through
	/// ReturnTextNum and SendTextNum. GetShowTextLength adds changenum to its next result once,
	/// then zeroes it.
	/// </summary>
	private static int text_num,changenum=0;
	/// <summary>
	/// Empty lines are dropped when the script is split, so indices count only non-empty lines;
	/// didreadnum uses the same indices.
	/// </summary>
	private static string[] texts;

	/// <summary>
	/// log_num is the backlog slot the next dialogue line will fill.
	/// </summary>
	public static int log_num;
	/// <summary>
	/// Parallel backlog arrays: logs holds the text, log_voice the voice clip name and logs_vs a 1
	/// when a voice is attached. They have 101 entries, but the code here uses indices 0 to 99.
	/// </summary>
	public static string[] logs= new string[101],log_voice= new string[101];
	public static int[] logs_vs = new int[101],didreadnum;
	
	/// <summary>
	/// Variables live in parallel name and value arrays of 100 slots, and a name of "empty" marks a
	/// free slot.
	/// </summary>
	static int[] VariableNum = new int[100];
	static string[] jumpstg= new string[100];
	static string[] VariableName = new string[100];

	private static string GameFrom;
	bool first = true;
	static string LastName = string.Empty;
	int cfwcnt=0;
	static string levelname = string.Empty;
	/// <summary>
	/// acrossnow marks a pending scene load to levelname; Update counts acrosstimer down while it
	/// is set.
	/// </summary>
	static bool acrossnow = false;
	static float acrosstimer=0.1f;
	float feedcnt;
	/// <summary>
	/// Awake runs before Start, so texts is loaded by the time Start may jump to a label.
	/// </summary>
	void Awake(){
		text_num=0;
		log_num=0;
		ResetVariable();
		ReadFile();
	}
	void Start () {
		GameFrom = PlayerPrefs.GetString("from");
		jumptarget = PlayerPrefs.GetString("jumptarget");
		// In scene replay mode playback starts at the stored jump target. A non-empty jumptarget
		// also makes SceneEnd return to SceneMode.
		if(GameFrom=="SceneMode")
		{
			SenarioJump(jumptarget);
		}
		for(int i=0;i<100;i++){
			logs_vs[i]=0;
			logs[i]="empty";
			log_voice[i]="empty";
		}
		levelname = string.Empty;
		acrossnow = false;
		// Update loads once the timer drops below 0.5, so this gives about half a second of fade;
		// commands that set acrosstimer to 0 load on the next frame.
		acrosstimer=1f;
	}
	
	void Update () {
		if(first){
			first = false;
		}
		// acrossnow is not cleared here; Start resets it when this component starts again. The
		// read flags are saved on every frame until then.
		if(acrossnow){
			acrosstimer-=Time.deltaTime;
			QSaveQLoadScript.instanse.SaveDidRead();
			if (acrosstimer<0.5&&levelname!=string.Empty) {
				Application.LoadLevel(levelname);
				acrosstimer=1f;
			}
		}
		// Any click or key press also saves the read flags.
		if (Input.GetMouseButtonUp(0)||Input.anyKeyDown) {
			QSaveQLoadScript.instanse.SaveDidRead();
		}
	}

	/// <summary>
	/// Prefers the plain data.txt beside the data folder and otherwise decrypts data.dsm. Both
	/// paths split on CR and LF with RemoveEmptyEntries, so CRLF pairs and blank lines leave no
	/// empty entries, and both size didreadnum to the line count.
	/// </summary>
	private void ReadFile()
	{
		string url = Application.dataPath + "/../GameMaterial/data.txt";
		if (File.Exists(url))
		{
			FileInfo fi = new FileInfo(url);

			try
			{
				using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8))
				{
					//改行で分割し，リストに格納
					texts = sr.ReadToEnd().Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
					//既読フラグの初期化
					didreadnum = new int[texts.Length];
				}
			}
			catch (FileNotFoundException)
			{
				Debug.Log("シナリオファイルが見つかりません。");
			}
		}
		else
		{
			url = Application.dataPath + "/../GameMaterial/data.dsm";

			//暗号文を読み込む
			StreamReader reader = new StreamReader(url);
			string str = reader.ReadToEnd();
			reader.Close();

			//復号して
			string decryptedString = DecryptString(str, "pass");

			//改行で分割し，リストに格納
			texts = decryptedString.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
			//既読フラグの初期化
			didreadnum = new int[texts.Length];
		}
		
		
		// Every read flag starts at 0; the save data can overwrite them later through
		// SendDidLoadData.
		for (int i=0 ; i < didreadnum.Length ; i++) {
			didreadnum[i] = 0;
		}
		
	}

	/// <summary>
	/// 復号
	/// </summary>
	public static string DecryptString(string sourceString, string password)
	{
		//AES暗号(RijndaelはAESの原型)オブジェクトの作成
		var aes = new RijndaelManaged();

		//共通鍵と初期化ベクトルの作成
		byte[] key, iv;
		// With the RijndaelManaged defaults of KeySize 256 and BlockSize 128, this asks for a
		// 32-byte key and a 16-byte IV.
		GenerateKeyFromPassword(password, aes.KeySize, out key, aes.BlockSize, out iv);

		aes.Key = key;
		aes.IV = iv;

		//文字列をバイト型配列に戻す
		byte[] src = System.Convert.FromBase64String(sourceString);

		//復号するためのICryptoTransformオブジェクトを取得
		ICryptoTransform decryptor = aes.CreateDecryptor();
		byte[] dest = decryptor.TransformFinalBlock(src, 0, src.Length);
		decryptor.Dispose();

		//バイト型配列を文字列に戻して返す
		return System.Text.Encoding.UTF8.GetString(dest);
	}

	/// <summary>
	/// パスワードから共通鍵と初期化ベクトルを生成
	/// </summary>
	private static void GenerateKeyFromPassword(string password, int keySize, out byte[] key, int blockSize, out byte[] iv)
	{
		//saltを作る
		byte[] salt = System.Text.Encoding.UTF8.GetBytes("saltは必ず8バイト以上");

		//Rfc2898DeriveBytesオブジェクトを作成する
		var deriveBytes = new Rfc2898DeriveBytes(password, salt);

		//反復処理回数を指定する
		deriveBytes.IterationCount = 1000;

		//共通鍵と初期化ベクトルを生成する
		key = deriveBytes.GetBytes(keySize / 8);
		iv = deriveBytes.GetBytes(blockSize / 8);
	}
	
	void OnApplicationQuit(){
		QSaveQLoadScript.instanse.SaveDidRead();
	}
	/// <summary>
	/// Measures texts[text_num] at call time, so it must be called while the cursor still rests on
	/// the dialogue line that GetShowText returned.
	/// </summary>
	public static int GetShowTextLength(){
		int extra = changenum;
		changenum = 0;
		return texts[text_num].Length+extra;
	}

	/// <summary>
	/// Loops until it reaches a dialogue line, which it returns without advancing text_num;
	/// ShowTextNumPlus advances it later. Lines that pause or change scene return string.Empty and
	/// leave the cursor where the special case put it.
	/// </summary>
	public static string GetShowText(){
		string returnstg = " ";
		string wtime = "0";
		while(true){
			returnstg = texts[text_num];
			// Each line has at least one character because ReadFile drops empty entries, so
			// Substring(0,1) is safe.
			string head=returnstg.Substring(0,1);
			Debug.Log("num="+text_num+" t="+texts[text_num]+"");
			didreadnum[text_num]=1;
			// This reads the read flag of the following line; the last line counts as followed by
			// an unread one.
			int nextread = text_num+1 < didreadnum.Length ? didreadnum[text_num+1] : 0;
			CreateMessageWindowGUIScript.instanse.didc = nextread;
			// Lines starting with ";", "*", "@" or "/" are comments or labels and are skipped.
			if(head.Equals(";")||head.Equals("*")||head.Equals("@")||head.Equals("/"))text_num++;
			else{
				// IndexOf matches anywhere in the line. Because this runs before the general "["
				// branch, a SceneEnd line reaches CheckProgram only when jumptarget is empty.
				if(returnstg.IndexOf("SceneEnd")!=-1&&jumptarget!=string.Empty){
					CreateMessageWindowGUIScript.instanse.stopscenario();
					FadeInOutScript.StartAlphaFade(Color.black, false, 2f,0.0f);
					levelname="SceneMode";
					acrossnow = true;
					wtime="3000";
					CreateMessageWindowGUIScript.instanse.WaitTime(wtime);
					return string.Empty;
				}else if(returnstg.IndexOf("[Cmap")!=-1){
					CreateVoiceScript.instanse.StopVoice();
					CreateMessageWindowGUIScript.instanse.stopscenario();
					// Moves the cursor back one line before SaveBackLog and SaveGameData(99) run.
					ShowTextNumMinas();
					PlayerPrefs.SetString("map",mapnum(returnstg));
					QSaveQLoadScript.instanse.SaveBackLog();
					QSaveQLoadScript.instanse.SaveGameData(99);
					FadeInOutScript.StartAlphaFade(Color.black, false, 2f,0.0f);
					levelname="ClickableMap";
					acrossnow = true;
					wtime="3000";
					CreateMessageWindowGUIScript.instanse.WaitTime(wtime);
					return string.Empty;
				}else if(returnstg.IndexOf("[Camera")!=-1){
					CreateMessageWindowGUIScript.instanse.stopscenario();
					ShowTextNumMinas();
					PlayerPrefs.SetString("map",mapnum(returnstg));
					QSaveQLoadScript.instanse.SaveBackLog();
					QSaveQLoadScript.instanse.SaveGameData(99);
					FadeInOutScript.StartAlphaFade(Color.black, false, 2f,0.0f);
					levelname="Tousatu";
					acrossnow = true;
					wtime="3000";
					CreateMessageWindowGUIScript.instanse.WaitTime(wtime);
					return string.Empty;
				}else if(returnstg.IndexOf("[wait time=")!=-1){
					CreateMessageWindowGUIScript.instanse.show_msg_window=false;
					CreateMessageWindowGUIScript.instanse.show_name_window=false;
					// See WaitTimeCount for how the duration is taken from the line.
					wtime=WaitTimeCount(returnstg);
					CreateMessageWindowGUIScript.instanse.WaitTime(wtime);
					return string.Empty;
				}else if(returnstg.Equals("[tutowait]")){
					CreateMessageWindowGUIScript.instanse.show_msg_window=false;
					CreateMessageWindowGUIScript.instanse.show_name_window=false;
					CreateMessageWindowGUIScript.instanse.TutoWait=true;
					CreateMessageWindowGUIScript.instanse.TutoWaitsw();
					wtime="1000";
					CreateMessageWindowGUIScript.instanse.WaitTime(wtime);
					return string.Empty;
				}
				else if(returnstg.Equals("[SQ]")){
					CreateMessageWindowGUIScript.instanse.show_skip = false;
					// SelectDialog leaves the cursor on the "[s]" line. selectreturn then walks
					// back to one line before "[SQ]", and cpgreturn walks back to one line before
					// the nearest earlier line containing "[cpg". wtime is still "0" here.
					SelectDialog();
					selectreturn();
					cpgreturn();
					CreateMessageWindowGUIScript.instanse.stopscenario();
					CreateMessageWindowGUIScript.instanse.WaitTime(wtime);
					return string.Empty;
				}else if(head.Equals("[")){
					returnstg=returnstg.Replace("[",string.Empty);
					returnstg=returnstg.Replace("]",string.Empty);
					CheckProgram(returnstg);
					text_num++;
				}else{
					if(log_num<0){
						log_num=0;	
					}
					// Half-width spaces become full-width spaces (U+3000).
					returnstg=returnstg.Replace(" ","　");
					logs[log_num]=string.Empty+LastName+string.Empty+returnstg;
					log_num++;
					// Once the backlog is full, entries 1 to 99 move down one slot. For example,
					// after writing slot 99, log_num becomes 100, the shift runs and log_num
					// returns to 99, so the next line overwrites slot 99.
					if(log_num>99)
					{
						for(int i=0;i<99;i++)
						{
							logs[i]=logs[i+1];
							logs_vs[i] = logs_vs[i+1];
							log_voice[i] = log_voice[i+1];
						}
							log_num= 99;
					}
					// If slot 0 still holds the "empty" placeholder, entries 1 to 5 move down one
					// slot and log_num drops by one.
					if(logs[0] == "empty"){
						for(int j=0;j<5;j++){
							logs[j]=logs[j+1];
							logs_vs[j] = logs_vs[j+1];
							log_voice[j] = log_voice[j+1];
						}
							log_num--;
					}
					// Clears the voice data in slot 99 so it does not carry over to the next entry
					// written there.
					logs_vs[99] = 0;
					log_voice[99] = "empty";
					break;
				}
			}
		}
		QSaveQLoadScript.instanse.SendLastText(returnstg);
		// The speaker name applies to one line only; a new OnName must come before the next line.
		LastName = string.Empty;
		return returnstg;
	}

	
	/// <summary>
	/// Quotes, straight or curly, become spaces, and the line is split on spaces and "=". So
	/// arr[2], arr[4] and arr[6] are the first, second and third attribute values: for "FG a=x b=y
	/// c=C", arr[2]="x", arr[4]="y" and arr[6]="C".
	/// </summary>
	private static void CheckProgram(string stg){
		char[]  separator    = new char[] { ' ' , '='};
		stg = stg.Replace('\'',' ');
		stg = stg.Replace('"',' ');
		stg = stg.Replace('“',' ');
		stg = stg.Replace('”',' ');
		string[] arr    = stg.Split(separator,System.StringSplitOptions.RemoveEmptyEntries);
		// AutoSave receives every parsed command before it is dispatched.
		QSaveQLoadScript.instanse.AutoSave(arr);
		if(arr[0].Equals("BG")){
			if(arr[2]!="empty"){
				Sprite2DBGImageScript.instanse.ChangeBG(arr[2],false);
				// This fixed list of backgrounds calls Upsys(false); every other background calls
				// Upsys(true).
				if(arr[2]=="b_10_2"||arr[2]=="b_09_2"||arr[2]=="b_08_4"||arr[2]=="b_07_4"||arr[2]=="b_07_1"||arr[2]=="black"||arr[2]=="white"){
					CreateMessageWindowGUIScript.instanse.Upsys(false);
				}else{
					CreateMessageWindowGUIScript.instanse.Upsys(true);
				}
			}
		}else if(arr[0].Equals("Event")){
			CreateMessageWindowGUIScript.instanse.Upsys (false);
			// Both branches record the CG as seen. Only a second value of true, True or TRUE also
			// plays the movie named by the third value.
			if(arr[4]=="true"||arr[4]=="True"||arr[4]=="TRUE"){
				QSaveQLoadScript.instanse.SaveDidCG(arr[2]);
				Sprite2DBGImageScript.instanse.ChangeBG(arr[2],false);
				Sprite2DBGImageScript.instanse.PlayEventMovie(arr[6]);
			}
			else{
				QSaveQLoadScript.instanse.SaveDidCG(arr[2]);
				Sprite2DBGImageScript.instanse.ChangeBG(arr[2],false);
			}
		}else if(arr[0].Equals("FG")){

			// Each of the five positions is tested separately and case-insensitively, so "c" and
			// "C" both show the centre sprite.
			if(string.Compare("C",arr[6],true)==0){
				Sprite2DTestScript.instanseC.ShowFGImage(arr[2],arr[4]);
			}
			if(string.Compare("LL",arr[6],true)==0){
				Sprite2DTestScript.instanseLL.ShowFGImage(arr[2],arr[4]);
			}
			if(string.Compare("RR",arr[6],true)==0){
				Sprite2DTestScript.instanseRR.ShowFGImage(arr[2],arr[4]);
			}
			if(string.Compare("L",arr[6],true)==0){
				Sprite2DTestScript.instanseL.ShowFGImage(arr[2],arr[4]);
			}
			if(string.Compare("R",arr[6],true)==0){
				Sprite2DTestScript.instanseR.ShowFGImage(arr[2],arr[4]);
			}

		}else if(arr[0].Equals("FO")){
			if(string.Compare("C",arr[2],true)==0)Sprite2DTestScript.instanseC.HideFGImage();
			if(string.Compare("LL",arr[2],true)==0)Sprite2DTestScript.instanseLL.HideFGImage();
			if(string.Compare("RR",arr[2],true)==0)Sprite2DTestScript.instanseRR.HideFGImage();
			if(string.Compare("L",arr[2],true)==0)Sprite2DTestScript.instanseL.HideFGImage();
			if(string.Compare("R",arr[2],true)==0)Sprite2DTestScript.instanseR.HideFGImage();
		}else if(arr[0].Equals("plbgm")){
			CreateSoundScript.instanse.LoadSoundIn(arr[2]);
		}else if(arr[0].Equals("stbgm")){
			CreateSoundScript.instanse.StopSound();
		}else if(arr[0].Equals("ps")){
			CreateSeScript.instanse.LoadSE(arr[2]);
		}else if(arr[0].Equals("stse")){
			CreateSeScript.instanse.StopSE();
		}else if(arr[0].Equals("pv")){
			// The voice goes to slot log_num, the slot the next dialogue line will fill, so it
			// stays paired with that line.
			logs_vs[log_num]=1;
			log_voice[log_num] = arr[2];
			CreateVoiceScript.instanse.LoadSound(arr[2]);
		}else if(arr[0].Equals("OnName")){
			LastName = arr[2];
			CreateMessageWindowGUIScript.instanse.ShowName(arr[2]);
		}else if(arr[0].Equals("cpg1")){
				CreateMessageWindowGUIScript.instanse.show_name_window = false;
		}else if(arr[0].Equals("cpg")){
				CreateMessageWindowGUIScript.instanse.show_name_window = false;
		}else if(arr[0].Equals("cpgQ")){
				
		}else if(arr[0].Equals("OnMes")){
			CreateMessageWindowGUIScript.instanse.show_msg_window = true;
			CreateMessageWindowGUIScript.instanse.show_name_window = false;
		}else if(arr[0].Equals("jump")){
			// The cursor lands on the label line, and GetShowText's increment then moves past it.
			SenarioJump(arr[2]);
			CreateMessageWindowGUIScript.instanse.resetCalennum();
		}else if(arr[0].Equals("SQ")){
			SelectDialog();
		}else if(arr[0].Equals(";//")){
			
		}else if(arr[0].Equals(";")){
			
		}else if(arr[0].Equals("end")){
			CreateMessageWindowGUIScript.instanse.show_msg_window = false;
			CreateMessageWindowGUIScript.instanse.show_name_window = false;
			CreateMessageWindowGUIScript.instanse.stopscenario();
			CreateMessageWindowGUIScript.instanse.callbk();
			FadeInOutScript.StartAlphaFade(Color.black, false, 2f,0.0f);
			levelname="EndingScene";
			// A timer of 0 makes Update load EndingScene on the next frame.
			acrosstimer = 0f;
			acrossnow = true;
		}else if(arr[0].Equals("badend")){
			CreateMessageWindowGUIScript.instanse.show_msg_window = false;
			CreateMessageWindowGUIScript.instanse.show_name_window = false;
			CreateMessageWindowGUIScript.instanse.stopscenario();
			CreateMessageWindowGUIScript.instanse.callbk();
			FadeInOutScript.StartAlphaFade(Color.black, false, 2f,0.0f);
			levelname="GameTitle";
			acrosstimer = 0f;
			acrossnow = true;
			CreateVoiceScript.instanse.StopVoice();
		}else if(arr[0].Equals("Ending_SetUp")){
			CreateMessageWindowGUIScript.instanse.show_msg_window = false;
			CreateMessageWindowGUIScript.instanse.show_name_window = false;
			QSaveQLoadScript.instanse.EndingFlgSave(arr[2]);
			CreateMessageWindowGUIScript.instanse.stopscenario();
			CreateMessageWindowGUIScript.instanse.callbk();
			FadeInOutScript.StartAlphaFade(Color.black, false, 2f,0.0f);
			levelname="EndingScene";
			acrosstimer = 0f;
			acrossnow = true;
		}else if(arr[0].Equals("clif")){
			// Unless the named ending flag is set, the cursor jumps to the next "[endif]".
			ConditionalClearBranch(arr[2]);
		}else if(arr[0].Equals("if")){
			ConditionalBranch();
		}else if(arr[0].Equals("calendar")){
		    if(jumptarget == string.Empty){}
		}else if(arr[0].Equals("endif")){
			
		}else if(arr[0].Equals("compare3")){
			VariableCompare();
		}else if(arr[0].Equals("s")){
			CreateMessageWindowGUIScript.instanse.stopscenario();
		}else if(arr[0].Equals("SceneEnd")){
			if(jumptarget!=string.Empty){
				CreateMessageWindowGUIScript.instanse.WaitTime("1000");
				FadeInOutScript.StartAlphaFade(Color.black, false, 2f,0.0f);
				levelname="SceneMode";
				acrossnow = true;
				Resources.UnloadUnusedAssets();
			}else{
				// During normal play (empty jumptarget), this records the scene as seen.
				QSaveQLoadScript.instanse.SaveDidScene(arr[2]);
			}
		}else if(arr[0].Equals("wait")){
			
		}else if(arr[0].Equals("DQ")){
			
		}else if(arr[0].Equals("eval")){
			VariableOperate();
		}else if(arr[0].Equals("sysbtopt")){
			
		}else if(arr[0].Equals("position")){
			
		}else if(arr[0].Equals("wm")){
			Debug.Log("call");
		}else if(arr[0].Equals("current")){
			
		}else if(arr[0].Equals("Debug")){
			DebugFlgs();
		}else{
			// Unknown commands are logged as errors with their tokens joined by spaces.
			string command = string.Empty;
			for(int i=0;i<arr.Length;i++){
				command+=arr[i];
				command+=" ";
			}
			Debug.LogError("error : "+command);
		}
	}

	public static void ShowTextNumMinas(){
		text_num--;
	}
	/// <summary>
	/// Marks the displayed dialogue line as read and advances past it; GetShowText does not do this
	/// for dialogue.
	/// </summary>
	public static void ShowTextNumPlus(){
		didreadnum[text_num]=1;
		text_num++;
	}

	public static int ShowLogLength(){
		return log_num;
	}
	public static string ShowLog(int num){
		return logs[num];
	}
	public static int ShowLogi(int num){
		return logs_vs[num];
	}
	public static string ShowLogv(int num){
		return log_voice[num];
	}

	public static int ReturnTextNum(){
		return text_num;
	}

	public static void SendTextNum(int sendnum){
		text_num = sendnum;
	}
	
	private static void selectreturn(){
		while(true){
			if(texts[text_num].Equals("[SQ]")){
				break;
			}else{
				text_num--;
			}
		}
		text_num--;
	}
	private static void cpgreturn(){
		Debug.Log("tn1="+text_num);
		while(true){
			if(texts[text_num].IndexOf("[cpg")!=-1){
				break;
			}else{
				text_num--;
			}
		}
		text_num--;
		Debug.Log("tn2="+text_num);
	}

	/// <summary>
	/// Turns the read flags into strings for saving.
	/// </summary>
	public static string[] SenddidreadNum(){
		string[] num = new string[didreadnum.Length];
		for(int i=0;i<didreadnum.Length;i++){
			num[i]=string.Empty+didreadnum[i];
		}
		return num;	
	}
	/// <summary>
	/// Copies only as many flags as both arrays hold, so a script of a different length leaves the
	/// extra flags unchanged. A null input counts as empty, and a non-numeric entry makes int.Parse
	/// throw a FormatException.
	/// </summary>
	public static void SendDidLoadData(string[] readedcom){
		if(readedcom==null)readedcom=new string[0];
		for(int i=0;i<readedcom.Length&&i<didreadnum.Length;i++){
			didreadnum[i] = int.Parse(readedcom[i]);
		}
	}
	public static int[] SendVNum(){
		return VariableNum;
	}
	public static string[] SendVName(){
		return VariableName;
	}
	/// <summary>
	/// Stores the array reference itself, so the caller's array becomes the live variable store.
	/// </summary>
	public static void CatchVNum(int[] num){
		VariableNum = num;
	}
	public static void CatchVName(string[] name){
		VariableName = name;
	}
	
	public static void resetlog(){
		for(int i=0;i<100;i++){
			logs_vs[i]=0;
			logs[i]="empty";
			log_voice[i]="empty";
		}
		log_num=0;
	}

	public static void SenarioJump(string stg){
		int i=0;
		while(true){
			if(texts[i].Equals(stg)){
				text_num = i;
				break;
			}else{
				i++;
			}
		}
		i=0;
	}

	/// <summary>
	/// Gathers the lines from the current one through the first "[s]" inclusive. For example, with
	/// text_num 10 and "[s]" at 13, end becomes 14, four lines go to CreateDialog and text_num
	/// becomes 13.
	/// </summary>
	static void SelectDialog(){
		int start,end,cnt=0;
		start=text_num;
		end=text_num;
		while(true){
			if(texts[end].Equals("[s]")){
				end++;
				break;
			}else{
				end++;
			}
		}
		string[] stgs= new string[end-start];
		for(int i=start;i<end;i++){
			stgs[cnt]=texts[i];
			cnt++;
		}
		jumpstg = CreateDialogScript.instanse.CreateDialog(cnt,stgs);
		CreateMessageWindowGUIScript.instanse.Callselectdialog(jumpstg);
		text_num = end-1;
	}

	/// <summary>
	/// Scans forward for the first line containing "[endif]". With nested blocks, that match is the
	/// inner block's end.
	/// </summary>
	static void ConditionalClearBranch(string name){
		int num;
		num = text_num;
		if(!QSaveQLoadScript.instanse.ChackEndingFlg(name)){
			while(true){
				if(texts[num].IndexOf("[endif]")!=-1){
					text_num = num;
					break;
				}else{
					num++;
				}
			}
		}
	}
	
	/// <summary>
	/// Reads three variable names from "[compare3 a b c]". Let v1, v2 and v3 be their values. The
	/// cursor stays put when v2&lt;v3&lt;v1, or when v3&lt;=v2 and v2&lt;v1. It jumps to "[com2]"
	/// when v2&lt;v3 and v1&lt;=v3, and to "[com1]" otherwise. For example, v1=2, v2=1 and v3=3
	/// jump to "[com2]".
	/// </summary>
	static void VariableCompare(){
		int num = text_num;
		char[]  separator    = new char[] { ' ' , '='};
		string[] arr;
		int id1,id2,id3;
		int cntControl=0;
		string tempstg = texts[text_num];
		tempstg=tempstg.Replace("[",string.Empty);
		tempstg=tempstg.Replace("]",string.Empty);
		arr = tempstg.Split(separator,System.StringSplitOptions.RemoveEmptyEntries);
		
		id1 = VariableNamechack(arr[1]);
		id2 = VariableNamechack(arr[2]);
		id3 = VariableNamechack(arr[3]);
		
		if(VariableNum[id2] < VariableNum[id3]){
			if(VariableNum[id3] < VariableNum[id1]){
			}else{
				while(true){
					if(texts[num].Equals("[com2]")){
						text_num = num;
						break;
					}else{
						num++;
					}
					cntControl++;
				}
			}
		}else if(VariableNum[id2] < VariableNum[id1]){
		}else{
			while(true){
				if(texts[num].Equals("[com1]")){
					text_num = num;
					break;
				}else{
					num++;
				}
				cntControl++;
			}
		}
		num=0;
		
	}

	static void ConditionalBranch(){
		int num = text_num;
		if(Conditional()==false){
			while(true){
				if(texts[num].IndexOf("[endif]")!=-1){
					text_num = num;
					break;
				}else{
					num++;
				}
			}
		}
		num=0;
	}

	
	/// <summary>
	/// Strips the wrapper and every "&lt;", "&gt;" and "=", then splits, so the operator must be
	/// set off by spaces. For example, [if exp="f.x &gt;= 3"] leaves "f.x  3", which splits into
	/// ["f.x", "3"].
	/// </summary>
	static bool Conditional(){
		string[] arrcom;
		char[]  separator    = new char[] { ' ' , '='};
		int value=0;
		string tempstg = texts[text_num];
		bool result=false;
		tempstg=tempstg.Replace("[if exp=\"",string.Empty);
		tempstg=tempstg.Replace("\"]",string.Empty);
		tempstg=tempstg.Replace("<",string.Empty);
		tempstg=tempstg.Replace(">",string.Empty);
		tempstg=tempstg.Replace("==",string.Empty);
		tempstg=tempstg.Replace("=",string.Empty);
		
		arrcom= tempstg.Split(separator,System.StringSplitOptions.RemoveEmptyEntries);

		int nameNum = VariableNamechack(arrcom[0]);
		if(nameNum < 100){
			Debug.Log("比較するよ"+texts[text_num]+" "+arrcom[0]+" "+arrcom[1]+" "+VariableNum[nameNum]+" ");
		}else{
			Debug.Log("新規だからifしないよ "+texts[text_num]);
		}
		if(nameNum < 100){
			value=int.Parse(arrcom[1]);
			// The operator is read from the raw line, and the two-character forms are tested
			// before their one-character prefixes. "exp=" always contains "=", so a line with no
			// other operator falls through to the equality check.
			if(texts[text_num].Contains("==")){
				if(VariableNum[nameNum] == value){
					result=true;
				}
			}else if(texts[text_num].Contains("<=")){
				if(VariableNum[nameNum] <= value){
					result=true;
				}
			}else if(texts[text_num].Contains("<")){
				if(VariableNum[nameNum] < value){
					result=true;
				}
			}else if(texts[text_num].Contains(">=") ){
				if(VariableNum[nameNum] >= value){
					result=true;
				}
			}else if(texts[text_num].Contains(">")){
				if(VariableNum[nameNum] > value){
					result=true;
				}
			}else if(texts[text_num].Contains("=")){
				if(VariableNum[nameNum] == value){
					result=true;
				}
			}
		}
		
		return result;
	}

	/// <summary>
	/// Marks every slot free with the value 0.
	/// </summary>
	static void ResetVariable(){
		for(int i =0 ; i<100 ; i++){
			VariableNum[i] = 0;
			VariableName[i] = "empty";
		}
	}
		
	/// <summary>
	/// Splits the raw line with its brackets still attached, then logs the named variable's value;
	/// for a new name, it logs the value in the free slot instead.
	/// </summary>
	private static void DebugFlgs(){
		string[] arrcom;
		char[]  separator    = new char[] { ' ' , '='};
		string tempstg = texts[text_num];
		arrcom= tempstg.Split(separator,System.StringSplitOptions.RemoveEmptyEntries);
		int nameNum = VariableNamechack(arrcom[1]);
		Debug.Log("NameNum = "+nameNum);
		if(nameNum < 100){
			Debug.Log(arrcom[1]+" flg = "+VariableNum[nameNum]+" NameNum = "+nameNum);
		}else{
			Debug.Log(arrcom[1]+" flg = "+VariableNum[nameNum-100]+" NameNum = "+nameNum);
		}
	}

	
	/// <summary>
	/// Strips the wrapper and every "+" and "-". For example, [eval exp="f.x += 2"] leaves "f.x =
	/// 2", which splits into ["f.x", "2"], and the raw line then decides between add, subtract and
	/// assign.
	/// </summary>
	static void VariableOperate(){
		int value=0;
		string[] arrcom;
		char[]  separator    = new char[] { ' ' , '='};
		string tempstg = texts[text_num];
		Debug.Log("Val = "+tempstg);
		tempstg = tempstg.Replace("[eval exp=\"",string.Empty);
		tempstg = tempstg.Replace("\"]",string.Empty);
		tempstg = tempstg.Replace("+",string.Empty);
		tempstg = tempstg.Replace("-",string.Empty);
		arrcom= tempstg.Split(separator,System.StringSplitOptions.RemoveEmptyEntries);
	
		int nameNum = VariableNamechack(arrcom[0]);
	
		// Adding and subtracting act only on existing variables; unknown names are ignored.
		if(texts[text_num].Contains("+=")){
			if(nameNum < 100){
				value = int.Parse(arrcom[1]);
				VariableNum[nameNum] = VariableNum[nameNum]+value;
			}
		}
		else if(texts[text_num].Contains("-=")){
			if(nameNum < 100){
				value = int.Parse(arrcom[1]);
				VariableNum[nameNum] = VariableNum[nameNum]-value;
			}
		}
		else if(texts[text_num].Contains("=")){
			// A plain assignment to a new name claims the free slot (index minus 100). The result
			// 1000 means every slot is taken, and the assignment is skipped.
			if(nameNum != 1000){
				if(nameNum < 100){
					value = int.Parse(arrcom[1]);
					VariableNum[nameNum] = value;
				}else{
					VariableName[nameNum-100] = arrcom[0];
					value = int.Parse(arrcom[1]);
					VariableNum[nameNum-100] = value;
				}
			}
		}
	}
	
	public static int ReturnDay(){
		int num = VariableNamechack("f.day_count");
		int day = VariableNum[num];
		return day;
	}
	
	/// <summary>
	/// This returns the slot index (0 to 99) when the name exists. For a new name it returns the
	/// first free ("empty") slot plus 100, and it returns 1000 when all 100 slots are taken.
	/// Callers treat values below 100 as an existing variable.
	/// </summary>
	static int VariableNamechack(string stg){
		for(int i =0 ; i<100 ; i++){
			if(VariableName[i].Equals(stg)){
				return i;
			}
		}
		for(int j =0 ; j<100 ; j++){
			if(VariableName[j].Equals("empty")){
				return j+100;
			}
		}
		return 1000;
	}

	/// <summary>
	/// Returns the first attribute value: "[Cmap a=3]" becomes "Cmap a 3" after stripping and
	/// splitting, and the method returns "3".
	/// </summary>
	static string mapnum(string line){
		char[]  separator    = new char[] { ' ' , '='};
		string[] arr;
		line=line.Replace("[",string.Empty);
		line=line.Replace("]",string.Empty);
		line = line.Replace('\'',' ');
		line = line.Replace('"',' ');
		line = line.Replace('“',' ');
		line = line.Replace('”',' ');
		arr = line.Split(separator,System.StringSplitOptions.RemoveEmptyEntries);
		return arr[2];
	}
	
	/// <summary>
	/// Only "]" is removed, so "[wait time=500]" splits into ["[wait", "time", "500"], and the
	/// method returns "500".
	/// </summary>
	static string WaitTimeCount(string line){
		char[]  separator    = new char[] { ' ' , '='};
		string[] arr;
		line=line.Replace("]",string.Empty);
		line = line.Replace('\'',' ');
		line = line.Replace('"',' ');
		line = line.Replace('“',' ');
		line = line.Replace('”',' ');
		arr = line.Split(separator,System.StringSplitOptions.RemoveEmptyEntries);

		return arr[2];
	}
}
