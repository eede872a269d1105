/*
 * Runs once at launch: it makes sure the SaveData folder and its default files exist under
 * GameMaterial and rebuilds the back log. Update then steps a small state machine, one step per
 * frame, driven by cfwcnt to settle the screen size and choose the next scene. The ed flag file
 * decides the route: when it is set, the flag is cleared and GameMain loads with the GameTitle
 * keys filled in. Otherwise GameTitle loads. Meanwhile OnGUI keeps the bgimage/black picture on
 * screen.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class FirstScript : MonoBehaviour
{
	private string[] texts;
	private string url;
	private static Texture2D t2d; //画像本体
	private bool ChackEditStart;
	/// <summary>
	/// The steps are 11 (check the edit flag), 1 and 2 (resize for full screen), 0 (title), and -1
	/// then -2 (game). ChackSystemDatas sets this to 1 in Start when launched full screen; that
	/// path goes on to 11 after the resize.
	/// </summary>
	private int cfwcnt = 11;//初期起動進行制御
	
	private void Start ()
	{
		t2d = LoadTexture2D ("bgimage", "black");
		// ChackSaveData runs before the other file steps so the SaveData folder exists when they
		// open files in it.
		ChackSaveData ();
		// Must run before the first Update, because in full screen it moves cfwcnt to 1 so that
		// the resize steps come before step 11.
		ChackSystemDatas ();
		ChackCg();
		ChackScene();
		CreateBackLog();
		ChackEditStart = false;
		// These keys start as First; the edit route overwrites from and base with GameTitle before
		// GameMain is requested.
		PlayerPrefs.SetString ("from", "First");
		PlayerPrefs.SetString ("base", "First");
		PlayerPrefs.SetInt ("SLPageN", 1);
	}
	
	void Update ()
	{
		//開始の制御
		if (cfwcnt == -2) {
			// States 0 and -2 never change cfwcnt, so LoadLevel is requested again each frame
			// until the scene switch happens.
			Application.LoadLevel ("GameMain");
		} else if (cfwcnt == -1) {
			cfwcnt = -2;
			PlayerPrefs.SetString ("from", "GameTitle");
			PlayerPrefs.SetString ("base", "GameTitle");
			PlayerPrefs.SetString ("jumptarget", string.Empty);//初期化
		} else if (cfwcnt == 0) {
		    Application.LoadLevel ("GameTitle");
		} else if (cfwcnt == 11) {
			ChackEdit ();
			if (ChackEditStart) {
				cfwcnt = -1;
			} else {
				cfwcnt = 0;
			}
		} else if (cfwcnt == 1) {
			// Step 1 forces a 1280x720 window first; step 2 picks the full-screen size on the next
			// frame, then hands over to 11.
			Screen.SetResolution (1280, 720, false);//起動中に設定ウィンドウが消えない不具合の解消
			cfwcnt = 2;
		} else if (cfwcnt == 2) {
			cfwcnt = 11;
			// Compares aspect without dividing. A 1920x1200 display gives 19200 > 17280, so it is
			// taller than 16:9: width stays 1280 and h = 1280*1200/1920 = 800. A 2560x1080 display
			// takes the else branch with w = 720*2560/1080 ≈ 1706.67, cast down to 1706.
			if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {//フルスクリーン時の解像度はは縦サイズの為、1.7777に
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				Screen.SetResolution (1280, (int)h, true);//Yを少し……つまりスクロールが発生している解像度をオーバースペックにして切る
			} else {
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				Screen.SetResolution ((int)w, 720, true);//Xを少し……つまりスクロールが発生している解像度をオーバースペックにして切る
			}
		}
	}

	void OnGUI ()
	{
		// Draws at the texture's own pixel size from the top-left corner, without stretching to
		// the screen.
		GUI.DrawTexture (new Rect (0, 0 , t2d.width, t2d.height), t2d);
	}

	//ファイルを読み込みバイト配列にして返す
	//返り値：バイト配列
	//引数１：読み込みたいファイルの相対パス
	private static byte[] LoadBytes (string path) 
	{
		// FileMode.Open throws when the file is missing; closing the reader below also closes this
		// stream.
		FileStream fs = new FileStream (path, FileMode.Open, FileAccess.Read);
		BinaryReader bin = new BinaryReader (fs);
		byte[] value = bin.ReadBytes ((int)bin.BaseStream.Length);
		bin.Close ();
		return value;
	}
		
	private static Texture2D LoadTexture2D (string folder_name, string file_name )
	{
		// LoadImage replaces the size and pixels with those of the decoded PNG, so the 0x0 size
		// here does not last.
		Texture2D tex2d = new	Texture2D (0, 0);//画像データから、テクスチャを作る
		//外部ファイルを読み込む場合
		tex2d.LoadImage (LoadBytes (Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".png"));
		return tex2d;
	}
	
//編集ファイルが立っていれば開く
	private void ChackEdit ()
	{
		url = Application.dataPath + "/../GameMaterial/system/ed";

		try
		{
			FileInfo cfi = new FileInfo (url);
			
			using (StreamReader sr = new StreamReader(cfi.OpenRead(), System.Text.Encoding.UTF8)) {
				char[] separator = {'\r', '\n'};
				// Splitting on CR and LF with empty entries removed makes texts[0] the first
				// non-blank line, whatever the line endings are.
				texts = sr.ReadToEnd ().Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
			}
			if (texts != null && texts.Length > 0) {
				if (texts [0] == "True" || texts [0] == "true") {
					ChackEditStart = true;
					// Overwriting the flag with false makes the edit start a one-time request: the
					// next launch goes to the title as usual.
					StreamWriter sw = new StreamWriter (url, false, System.Text.Encoding.UTF8);//書き込むファイルを開く
					sw.WriteLine ("false");
					sw.Flush ();
					sw.Close ();
				}
			}

		}
		catch (FileNotFoundException) {
			Debug.Log ("ファイルが見つかりません。");
		}
	}


	//SaveDataフォルダがあるか確かめて、なければ作る
	private void ChackSaveData ()
	{
		url = Application.dataPath + "/../GameMaterial/SaveData";
		if (!File.Exists (url)) {
			DirectoryInfo di = new DirectoryInfo (url); //フォルダの作成
			di.Create ();
			StreamWriter sw = new StreamWriter (Application.dataPath + "/../GameMaterial/SaveData/BackLog", false,	System.Text.Encoding.UTF8);//書き込むファイルを開く
			sw.WriteLine (string.Empty);
			sw.Flush ();
			sw.Close ();//ファイルを閉じる
		}
	}
		

	//SystemDataファイルがあるか確かめて、なければ作る
	private void ChackSystemDatas ()
	{
		// The two checks read Screen.fullScreen separately: windowed launches are sized to
		// 1280x720 here, while full-screen ones are left to the Update steps.
		if (!Screen.fullScreen) {//フルスクリーンが無効の時
			Screen.SetResolution(1280, 720, false);
		}
		if (Screen.fullScreen) {//フルスクリーン時はウィンドウ化してから起動するように
			cfwcnt = 1;
		}

		FileInfo cfi = new FileInfo (Application.dataPath + "/../GameMaterial/SaveData/SystemData");
		
		try
		{
			using (StreamReader sr = new StreamReader(cfi.OpenRead(), System.Text.Encoding.UTF8)) {
				//行単位での読み込み
				char[] separator = {'\r', '\n'};
				texts = sr.ReadToEnd ().Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
			}

		}
		catch (FileNotFoundException) {
			Debug.Log ("シナリオファイルが見つかりません。");
			// Each default goes on its own line in a fixed order, matching the per-line split used
			// when the file is read above.
			StreamWriter sw = new StreamWriter (Application.dataPath + "/../GameMaterial/SaveData/SystemData", false, System.Text.Encoding.UTF8);//書き込むファイルを開く
			sw.WriteLine ("True");//テキスト表示をAuto
			sw.WriteLine ("True");//選択肢スキップをAuto
			sw.WriteLine ("2");//未読スキップを許可
			sw.WriteLine ("2");//CGモードスキップを許可
			sw.WriteLine ("True");//ウインドウ（true＝有効、false＝無効）
			sw.WriteLine ("False");//テキスト背景３（True＝有効、false＝無効）
			sw.WriteLine ("True");//次回起動はこのコンフィグから（true＝有効、false＝無効）
			sw.WriteLine ("0.7");//BGMボリューム
			sw.WriteLine ("1");//SEボリューム
			sw.WriteLine ("1");//ボイスボリューム
			sw.Flush ();
			sw.Close ();//ファイルを閉じる
		}
	}
		

	private void ChackRead ()
	{
		url = Application.dataPath + "/../GameMaterial/SaveData/Didread";
		if (!File.Exists (url)) {
			StreamWriter sw = new StreamWriter (Application.dataPath + "/../GameMaterial/SaveData/BackLog", false, System.Text.Encoding.UTF8);//書き込むファイルを開く
			sw.WriteLine (string.Empty);
			sw.Flush ();
			sw.Close ();//ファイルを閉じる
		}
	}
	
	//CGフラグが無かったら、空のファイルを作成する
	private void ChackCg ()
	{
		url = Application.dataPath + "/../GameMaterial/SaveData/DidCG";
		if (!File.Exists (url)) {
			StreamWriter sw = new StreamWriter (Application.dataPath + "/../GameMaterial/SaveData/DidCG", false,	System.Text.Encoding.UTF8);//書き込むファイルを開く
			sw.WriteLine (string.Empty);
			sw.Flush ();
			sw.Close ();//ファイルを閉じる
		}
	}
		
	//Sceneフラグが無かったら、空のファイルを作成する
	private void ChackScene ()
	{
		url = Application.dataPath + "/../GameMaterial/SaveData/DidScene";
		if (!File.Exists (url)) {
			StreamWriter sw = new StreamWriter (Application.dataPath + "/../GameMaterial/SaveData/DidScene", false,	System.Text.Encoding.UTF8);//書き込むファイルを開く
			// Writes 200 lines of 0, and only when DidScene is missing, so existing contents are
			// kept.
			for (int i = 0; i < 200; i++) {
				sw.WriteLine ("0");
			}
			sw.Flush ();
			sw.Close ();//ファイルを閉じる
		}
	}
	
	private void CreateBackLog ()
	{		
		// Unlike the other file steps, this runs on every launch: the back log is rebuilt as 100
		// lines of "0 empty empty" followed by a final line holding 1.
		StreamWriter sw = new StreamWriter (Application.dataPath + "/../GameMaterial/SaveData/BackLog", false,	System.Text.Encoding.UTF8);//書き込むファイルを開いて元々のログを消す
		for (int i = 0; i < 100; i++) {
			sw.WriteLine ("0 empty empty");
		}
		sw.WriteLine ("1");

		sw.Flush ();
		sw.Close ();//ファイルを閉じる
	}

}
