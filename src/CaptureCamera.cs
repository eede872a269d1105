/*
 * Shows a background picture with a finder frame that sweeps across it on its own, counts down,
 * then lets one mouse click freeze the frame and judge the shot by its position against per-map
 * bounds. After the click, the result picks a return label, which is looked up in the scenario
 * lines, and the save file is rewritten to resume there before fading out and loading GameMain.
 * The field typenum works as the phase number and countnum as the timer within a phase. Start must
 * run LoadScenario and LoadText first, because getjump reads texts and SaveSystem reads text.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

public class CaptureCamera : MonoBehaviour {
	/// <summary>
	/// Phase number: 0 to 4 are one-second countdown steps (1 to 4 draw count images), 5 waits for
	/// the click, 6 resolves the label, 7 saves and starts the fade, and 8 waits and then loads the
	/// level.
	/// </summary>
	int typenum = 0;
	int jumpnum = 0;
	/// <summary>
	/// Sweep direction per axis: 0 moves toward 0, 1 moves toward the negative limit, and 2 stops
	/// movement because no branch handles it. sweep2 drives y, and only on the third map.
	/// </summary>
	int sweep = 0;
	int sweep2 = 0;
	/// <summary>
	/// Wraps every 1.5 s; OnGUI shows the click prompt while it is under 1, so the prompt blinks.
	/// </summary>
	float timer = 0;
	Texture2D bgblack;
	Texture2D bgwhite;
	bool blsw = false;
	Texture2D[] t2d;
	string[] texts;
	string[] text;
	int mapnum;
	int text_num = 0;
	int size = 10;
	int colornum = 1;
	string mapnumtxt = string.Empty;
	int[] map_flag_num = new int[46];
	bool[] map_flag_sw = new bool[46];
	float countnum = 0;
	/// <summary>
	/// Starts true and is only cleared by a click outside the map's zone.
	/// </summary>
	bool sucsess=true;
	string url=string.Empty;
	int heroine_num = 0;
	int selectmapnum;
	string levelname=string.Empty;
	int cfwcnt=0;
	Vector2[] pos = new Vector2[30];
	float feedcnt = 0;
	Color[] colorval = new Color[30];
	int  hoverold = 0;
	Color oldcolor = new Color();
	Color nowcolor = Color.white;
	Vector2 nowpos = new Vector2();
	bool voice_sw = false;
	Vector2 cursol = new Vector2();
	float timecnt = 0.7f;
	/// <summary>
	/// Delay between the fade-out starting and the level load request; resetting it to 1 spaces
	/// further requests a second apart.
	/// </summary>
	float acrosstimer = 0.2f;
	bool oldFscreen=false;
	/// <summary>
	/// Offsets that centre the 1280x720 layout in full screen; they stay 0 in a window.
	/// </summary>
	float winaspx=0;
	float winaspy=0;
	
	void Awake(){
		oldFscreen=Screen.fullScreen;
		if(Screen.fullScreen){
			// Compares aspect ratios without division. For example, at 1280x1024, 16384 > 11520,
			// so h = 1024 and winaspy = (1024-720)/2 = 152.
			if((Screen.currentResolution.height*16)>(Screen.currentResolution.width*9)){
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy=(h-720)/2;
			}
			else{
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx=(w-1280)/2;
			}
		}
	}
	
	void Start(){
		FadeInOutScript.StartAlphaFade( Color.black, true, 1.0f, 0.1f);
		
		LoadScenario();
		LoadText();
		mapnumtxt = PlayerPrefs.GetString("map");
		Debug.Log("mapnumtxt="+mapnumtxt);
		// int.Parse throws if the "map" pref is empty or not numeric; any value other than 1 or 2
		// takes the third-map branches everywhere.
		mapnum=int.Parse(mapnumtxt);

		// Slots 0 to 7 are filled below; slots 8 and 9 keep empty textures.
		t2d = new Texture2D[size];
		for(int i=0;i<size;i++){
			t2d[i] = new Texture2D(0, 0);
		}
		bgblack = new Texture2D(1, 1);
		bgblack.SetPixel(0, 0, new Color(0f,0f,0f,1.0f));
		bgblack.Apply();
		bgwhite = new Texture2D(1, 1);
		bgwhite.SetPixel(0, 0, new Color(1f,1f,1f,1.0f));
		bgwhite.Apply();
		cursol = new Vector2(0,0);	
		// Per-map starting offset of the finder relative to the background.
		if(mapnum==1){
			t2d[0] = LoadTexture2D("bgimage","ev_01_0");
			cursol.y=-100;
		}
		else if(mapnum==2){
			t2d[0] = LoadTexture2D("bgimage","ev_12_a");
			cursol.x=-170;
		}
		else{
			t2d[0] = LoadTexture2D("bgimage","ev_13_a");
		}
		t2d[1] = LoadTexture2D("map","finder");
		t2d[2] = LoadTexture2D("map","count_3");
		t2d[3] = LoadTexture2D("map","count_2");
		t2d[4] = LoadTexture2D("map","count_1");
		t2d[5] = LoadTexture2D("map","count_0");
		t2d[6] = LoadTexture2D("map","click");
		t2d[7] = LoadTexture2D("map","chance");
	}

	void Update(){
		timer+=Time.deltaTime;
		if(timer>1.5f){timer-=1.5f;}
		// Each countdown step ends when countnum passes 1, so the phases before 5 take about five
		// seconds.
		if(typenum<5){
			if(countnum<1.0f){
				countnum+=Time.deltaTime;
			}
			else{
				typenum+=1;
				countnum=0;
			}
		}
		if(typenum==5){
			// countnum is 0 only until the click. Setting it to 1 makes the white flash show until
			// 1.1 and moves to phase 6 past 2, about one second later.
			if(countnum==0){
				if(Input.GetMouseButtonDown(0)){
					CreateSeScript.instanse.LoadSE("se015");
					countnum=1.0f;
					sweep=2;
					sweep2=2;
					// These failure bounds must match the ones OnGUI uses to show the chance
					// overlay: map 1 fails left of -530, map 2 fails below -70 in y, and map 3
					// fails if y < -180 or x > -200.
					if(mapnum==1){
						if(cursol.x<-530){
							sucsess=false;
						}
					}
					else if(mapnum==2){
						if(cursol.y>-70){
							sucsess=false;
						}
					}
					else{
						if(cursol.y<-180){
							sucsess=false;
						}
						if(cursol.x>-200){
							sucsess=false;
						}
					}
				}
			}
			if(countnum!=0){
				countnum+=Time.deltaTime;
			}
			if(countnum>2){
				typenum=6;
			}
		}
		if(typenum==6){
			// SaveSystem calls getjump again; both calls give the same text_num because sucsess
			// and mapnum no longer change.
			getjump();	
			typenum=7;	
		}
		if(typenum==7){
			levelname="GameMain";
			PlayerPrefs.SetString("from","LoadScene");
			PlayerPrefs.SetString("base","GameMain");
			SaveSystem();
			FadeInOutScript.StartAlphaFade( Color.black, false, 1.5f, 0f);
			typenum=8;
		}
		if(typenum==8){
			if(Input.GetMouseButtonDown(0)||Input.anyKeyDown){
				blsw=true;
			}
			acrosstimer-=Time.deltaTime;
			if(acrosstimer<0){
				// levelname is set in phase 7, so this branch runs once acrosstimer expires.
				if(levelname!=string.Empty){
					Debug.Log("lebelname = "+levelname);
					Application.LoadLevel(levelname);
					acrosstimer=1;
				}
			}
		}
		// The finder moves 5 pixels per frame, so its speed depends on frame rate. Map 1 bounces x
		// between 0 and -655, map 2 bounces y between 0 and -365, and map 3 bounces both axes
		// independently.
		if(mapnum==1){
			if(sweep==0){
				cursol.x+=5;
				if(cursol.x>0){
					sweep=1;
					cursol.x=0;
				}
			}
			else if(sweep==1){
				cursol.x-=5;
				if(cursol.x<-655){
					sweep=0;
					cursol.x=-655;
				}
			}
		}
		else if(mapnum==2){
			if(sweep==0){
				cursol.y+=5;
				if(cursol.y>0){
					sweep=1;
					cursol.y=0;
				}
			}
			else if(sweep==1){
				cursol.y-=5;
				if(cursol.y<-365){
					sweep=0;
					cursol.y=-365;
				}
			}
		}
		else{
			if(sweep==0){
				cursol.x+=5;
				if(cursol.x>0){
					sweep=1;
					cursol.x=0;
				}
			}
			else if(sweep==1){
				cursol.x-=5;
				if(cursol.x<-655){
					sweep=0;
					cursol.x=-655;
				}
			}
			if(sweep2==0){
				cursol.y+=5;
				if(cursol.y>0){
					sweep2=1;
					cursol.y=0;
				}
			}
			else if(sweep2==1){
				cursol.y-=5;
				if(cursol.y<-365){
					sweep2=0;
					cursol.y=-365;
				}
			}
		}
		// Final clamp back into the ranges the sweeps use.
		if(cursol.x>1){
			cursol.x=0;
		}
		if(cursol.x<-656){
			cursol.x=-655;
		}
		if(cursol.y>1){
			cursol.y=0;
		}
		if(cursol.y<-365){
			cursol.y=-365;
		}
	}

	void OnGUI () {
		// Draw order sets layering: background first, then the finder, then the flash and overlays
		// on top. Both images are drawn at native pixel size.
		GUI.DrawTexture(new Rect(winaspx, winaspy, t2d[0].width, t2d[0].height), t2d[0]);
		
		GUI.DrawTexture(new Rect(winaspx+cursol.x, winaspy+cursol.y, t2d[1].width, t2d[1].height), t2d[1]);
		
		if(typenum==5){
			if(countnum!=0){
				if(countnum<1.1f){
					// The flash covers the screen while countnum rises from 1.0 to 1.1, about a
					// tenth of a second.
					GUI.DrawTexture(new Rect(winaspx, winaspy, Screen.width, Screen.height), bgwhite);
				}
			}
		}

		if(typenum<5){
			if(typenum==1){
				if(countnum<0.4f){
					// The count image drops at 2000 px/s from -620. At countnum 0.4 it reaches
					// 800-620 = 180, the resting y used in the else branch, so there is no jump.
					GUI.DrawTexture(new Rect(winaspx+(Screen.width-t2d[2].width)/2, winaspy+countnum*2000-620, t2d[2].width, t2d[2].height), t2d[2]);
				}
				else{
					GUI.DrawTexture(new Rect(winaspx+(Screen.width-t2d[2].width)/2, winaspy+180, t2d[2].width, t2d[2].height), t2d[2]);
				}
			}
			else if(typenum==2){
				if(countnum<0.4f){
					GUI.DrawTexture(new Rect(winaspx+(Screen.width-t2d[3].width)/2, winaspy+countnum*2000-620, t2d[3].width, t2d[3].height), t2d[3]);
				}
				else{
					GUI.DrawTexture(new Rect(winaspx+(Screen.width-t2d[3].width)/2, winaspy+180, t2d[3].width, t2d[3].height), t2d[3]);
				}
			}
			else if(typenum==3){
				if(countnum<0.4f){
					GUI.DrawTexture(new Rect(winaspx+(Screen.width-t2d[4].width)/2, winaspy+countnum*2000-620, t2d[4].width, t2d[4].height), t2d[4]);
				}
				else{
					GUI.DrawTexture(new Rect(winaspx+(Screen.width-t2d[4].width)/2, winaspy+180, t2d[4].width, t2d[4].height), t2d[4]);
				}
			}
			else if(typenum==4){
				if(countnum<0.4f){
					GUI.DrawTexture(new Rect(winaspx+(Screen.width-t2d[5].width)/2, winaspy+countnum*2000-620, t2d[5].width, t2d[5].height), t2d[5]);
				}
				else{
					GUI.DrawTexture(new Rect(winaspx+(Screen.width-t2d[5].width)/2, winaspy+180, t2d[5].width, t2d[5].height), t2d[5]);
				}
			}
		}
		if(typenum==5){
			if(timer<1){
				GUI.DrawTexture(new Rect(winaspx+20, winaspy+20, t2d[6].width, t2d[6].height), t2d[6]);
			}

			// Empty branches mean the finder is outside the success zone; the chance overlay is
			// drawn only inside it.
			if(mapnum==1){
				if(cursol.x<-530){
				}
				else{
					GUI.DrawTexture(new Rect(winaspx, winaspy, t2d[7].width, t2d[7].height), t2d[7]);
				}
			}
			else if(mapnum==2){
				if(cursol.y>-70){
				}
				else{
					GUI.DrawTexture(new Rect(winaspx, winaspy, t2d[7].width, t2d[7].height), t2d[7]);
				}
			}
			else{
				if(cursol.y<-180){
				}
				else if(cursol.x>-200){
				}
				else{
					GUI.DrawTexture(new Rect(winaspx, winaspy, t2d[7].width, t2d[7].height), t2d[7]);
				}
			}
		}
	}
	
	/// <summary>
	/// Chooses the label from sucsess and mapnum, then searches texts linearly for a line exactly
	/// equal to it and stores that index in text_num.
	/// </summary>
	void getjump(){
		int num=0;
		string label=string.Empty;
		Debug.Log("mapnum = "+mapnum);
		if(sucsess){//成功
			if(mapnum==1){
				label="*Return001";
			}
			if(mapnum==2){
				label="*Return002";
			}
			if(mapnum==3){
				label="*Return003";
			}
		}
		else{//失敗
			if(mapnum==1){
				label="*Return004";
			}
			if(mapnum==2){
				label="*Return005";
			}
			if(mapnum==3){
				label="*Return006";
			}
		}
		Debug.Log("stg= "+label);
		// texts must contain label. If it does not, num runs past the end and throws
		// IndexOutOfRangeException. That includes a mapnum outside 1 to 3, since label stays empty
		// and blank lines were removed.
		while(true){
			if(texts[num].Equals(label)){
				text_num=num;
				break;
			}
			num++;
		}
		Debug.Log ("jump sarch end");
	}
	
	void LoadScenario(){
		// A plain data.txt takes priority over the encrypted data.dsm. Splitting on CR and LF with
		// empty entries removed drops blank lines, so indices count non-blank lines only.
		string strFullPath = Application.dataPath + "/../GameMaterial/data.txt";
		if(File.Exists(strFullPath)){
			FileInfo datafile = new FileInfo(strFullPath);
			try{
				using(StreamReader sr = new StreamReader(datafile.OpenRead(), System.Text.Encoding.UTF8)){
					char[] splitter={'\r','\n'};
					texts = sr.ReadToEnd().Split(splitter,StringSplitOptions.RemoveEmptyEntries);
				}
			}
			catch (FileNotFoundException) {
				Debug.Log("シナリオファイルが見つかりません。");
			}
		}else{
			// This path is not checked for existence, so StreamReader throws if the file is
			// missing.
			strFullPath = Application.dataPath + "/../GameMaterial/data.dsm";
			//暗号化してあるファイルを読みこむ
			StreamReader textdata = new StreamReader(strFullPath);
			String encryptText = textdata.ReadToEnd();
			textdata.Close();
			
			//デコードする
			String decryptText = DecryptString(encryptText, "pass");
			char[] splitter={'\r','\n'};
			texts = decryptText.Split(splitter,StringSplitOptions.RemoveEmptyEntries);
		}
	}
	
	void LoadText(){
		// Loads the save slot into text; if the file is missing, text stays null, and SaveSystem
		// needs it to be non-null.
		FileInfo datafile = new FileInfo(Application.dataPath + "/../GameMaterial/SaveData/savedata99d");
		try{
			using(StreamReader sr = new StreamReader(datafile.OpenRead(), System.Text.Encoding.UTF8)){
				char[] splitter={'\r','\n'};
				text = sr.ReadToEnd().Split(splitter,StringSplitOptions.RemoveEmptyEntries);
			}
		}
		catch (FileNotFoundException) {
			Debug.Log("シナリオファイルが見つかりません。");
		}
	}
	
	void SaveSystem(){
		getjump();
		StreamWriter sw = new StreamWriter( Application.dataPath + "/../GameMaterial/SaveData/savedata99d", false, System.Text.Encoding.UTF8 );
		string nowtext="nowtext 写真を１枚撮った。";
		string bg=string.Empty;
		if(mapnum==1){
			bg="BG ev_01_0 ev_01_0";
		}
		for(int i=0; i<text.Length; i++ ) {
			if(i==1){
				sw.WriteLine("text_num "+text_num);
			}
			else if(i==2){
				if(mapnum==1){
					sw.WriteLine(bg);
				}
				else{
					sw.WriteLine(text[i]);
				}
			}
			else if(i==11) {
				sw.WriteLine("name empty");
			}
			else if(i==12) {
				sw.WriteLine(nowtext);
			}
			else if(i==13) {
				sw.WriteLine("from GameMain");
			}
			else{
				sw.WriteLine(text[i]);
			}
		}
		sw.Flush();
		sw.Close();	
	}

	//復号化
	public static string DecryptString(string sourceString, string password){
		//RijndaelManagedオブジェクトを作成
		RijndaelManaged rijndael = new RijndaelManaged();
		
		//パスワードから共有キーと初期化ベクタを作成
		byte[] iv;
		byte[] key;
		// Key and IV both come from the password, so the same password always gives the same pair.
		// With RijndaelManaged defaults (256-bit key, 128-bit block) they are 32 and 16 bytes. The
		// input is Base64, and a wrong key or padding makes TransformFinalBlock throw.
		GenerateKeyFromPassword(password, rijndael.KeySize, out key, rijndael.BlockSize, out iv);
		rijndael.Key = key;
		rijndael.IV = iv;
		
		//文字列をBase64からbyte[]に戻す
		byte[] strBytes = System.Convert.FromBase64String(sourceString);
		
		//復号するためのICryptoTransformオブジェクトを作成
		ICryptoTransform decryptor = rijndael.CreateDecryptor();
		//byte型配列を復号し、復号したものをbyte型配列に変換する
		byte[] decBytes = decryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
		//ICryptoTransformオブジェクトを解放
		decryptor.Dispose();
		
		//byte型配列を文字列に戻して返す
		return Encoding.UTF8.GetString(decBytes);
	}

	//パスワードから共有キーと初期化ベクタを生成する
	private static void GenerateKeyFromPassword(string password, int keySize, out byte[] key, int blockSize, out byte[] iv)
	{
		//saltを決める
		byte[] salt = Encoding.UTF8.GetBytes("saltは必ず8バイト以上");
		
		//Rfc2898DeriveBytesオブジェクトを作成する
		Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, salt);
		
		//反復処理回数を指定する デフォルトで1000回
		deriveBytes.IterationCount = 1000;
		
		//共有キーと初期化ベクタを生成する
		key = deriveBytes.GetBytes(keySize / 8);
		// The IV is taken from the same derived byte stream right after the key, so swapping these
		// two calls would change both values.
		iv = deriveBytes.GetBytes(blockSize / 8);
	}


	//画像の読み込み
	byte[] LoadBytes(string path)
	{
		// Reads the whole file at once; the length is cast to int.
		FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
		BinaryReader reader = new BinaryReader(stream);
		byte[] img_byte = reader.ReadBytes((int) reader.BaseStream.Length);
		reader.Close();
		return img_byte;
	} 

	//復号化
	byte[] LoadBytesDec(string path)
	{
		// A missing file is only logged here; FileStream then throws FileNotFoundException.
		if(!System.IO.File.Exists(path)){
			Debug.Log("path="+path);
		}
		FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
		BinaryReader reader = new BinaryReader(stream);
		byte[] img_byte = reader.ReadBytes((int) reader.BaseStream.Length);
		reader.Close();
		// Only the first byte is shifted, with byte wraparound: a stored 30 gives (30-100) = -70,
		// cast to 186.
		img_byte[0]=(byte)(img_byte[0]-100);
		return img_byte;
	} 
	
	/// <summary>
	/// Prefers the .png file and falls back to .psm through LoadBytesDec. LoadImage resizes the 0x0
	/// texture to the image size, and url is overwritten on each call.
	/// </summary>
	Texture2D LoadTexture2D(string folder_name,string file_name){
		Texture2D tex = new Texture2D(0, 0);
		url = Application.dataPath + "/../GameMaterial/" + folder_name + "/"+file_name+".png";
		if(File.Exists(url)){
			tex.LoadImage(LoadBytes(url));
		}
		else{
			url = Application.dataPath + "/../GameMaterial/" + folder_name + "/"+file_name+".psm";
			tex.LoadImage(LoadBytesDec(url));
		}
		return tex;
	}
}
