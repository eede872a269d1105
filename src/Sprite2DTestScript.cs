/*
 * Shows a character as a body image with blinking face frames, drawn through OnGUI at a position
 * chosen by the GameObject's tag. Start registers the component in one of five static slots by tag
 * and sizes the texture and sprite arrays from eye_num. ShowFGImage reads the face offset from a
 * text file, loads the body and three face frames with FileLoad.LoadTexture2D and places the body
 * bottom-aligned. Update cycles the eye frame on a random timer. OnGUI draws only while a
 * character is loaded, the message window's oneshot1 is off and no background change is in
 * progress.
 */
using UnityEngine;
using System;
using System.IO;

public class Sprite2DTestScript : MonoBehaviour
{
	
	[Header ("■体と表情のスプライトレンダラー")]
	public SpriteRenderer sr_body;
	
	public SpriteRenderer sr_face;
	
	[Header ("■体のテクスチャと表情(目パチ)のテクスチャ")]
	public Texture2D[] t2d;
	
	[Header ("■目パチのスプライト")]
	public Sprite[] e_sprite;

	Vector2 pos;

	public static Sprite2DTestScript instanseC;
	public static Sprite2DTestScript instanseLL;
	public static Sprite2DTestScript instanseRR;
	public static Sprite2DTestScript instanseL;
	public static Sprite2DTestScript instanseR;

	int eye;
	float oldTime;
	
	bool oldFscreen;
	float winaspx = 0; 
	float winaspy = 0;

	bool on_load;
	
	[Header ("■ヘッダー名(ここなら日本語が使えるっ！)")]
	public int hugu;
	
	[Space(10f)]
	public int aaa;
	
	[Header ("■目パチ数")]
	public int eye_num=3;
	
	[Header ("■表情の座標")]
	public Vector2 face_pos=new Vector2(256,139);
	
	float INTERVAL=0.5f;
	
	int MemoryResetCount;

	byte[] LoadBytes (string path)
	{
		FileStream fs = new System.IO.FileStream (path,FileMode.Open, FileAccess.Read);
		BinaryReader bin = new BinaryReader (fs);
		byte[] result = bin.ReadBytes ((int)bin.BaseStream.Length);
		bin.Close ();
		
		return result;
	}
	void Awake(){
		oldFscreen = Screen.fullScreen;
		if (Screen.fullScreen) {
			//縦
			if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy = (h - 720) / 2;
			} else {
				//横
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx = (w - 1280) / 2;
			}
		}
	}
	void Start ()
	{
		if (gameObject.tag == "charaC")
		{
			instanseC = this;
		}
		else if(gameObject.tag == "charaLL")
		{
			instanseLL = this;
		}
		else if (gameObject.tag == "charaRR")
		{
			instanseRR = this;
		}	
		else if (gameObject.tag == "charaL")
		{
			instanseL = this;
		}	
		else if (gameObject.tag == "charaR")
		{
			instanseR = this;
		}	
		

		// These arrays replace whatever was assigned in the Inspector.
		t2d = new Texture2D[eye_num+1];
		e_sprite = new Sprite[eye_num];
	
		for(int i=0;i<t2d.Length;i++){
			t2d [i] = new Texture2D (0, 0);
		}
		for(int i=0;i<e_sprite.Length;i++){
			e_sprite[i] = new Sprite();
		}
		// The renderers are kept hidden; drawing is done by OnGUI.
		sr_face.gameObject.SetActive (false);
		sr_body.gameObject.SetActive (false);
	}
	
	void Update ()
	{
		if (on_load) {
		
			float nowTime = Time.realtimeSinceStartup - oldTime;
		
			if (nowTime >= INTERVAL) {
				if (eye == 0) {
					eye = 1;
					oldTime = Time.realtimeSinceStartup;
					INTERVAL = 0.1f;
				} else if (eye == 1) {
					eye = 2;
					oldTime = Time.realtimeSinceStartup;
					INTERVAL = 0.1f;
				} else if (eye == 2) {
					eye = 0;
					oldTime = Time.realtimeSinceStartup;
					
					int r = UnityEngine.Random.Range(0,10);
					
					if(r < 7){
						INTERVAL = UnityEngine.Random.Range (1.0f,2.5f);
					}else{
						INTERVAL = 0.1f;
					}
				}
				
				
			
				// Each frame change is also copied to the face renderer's sprite.
				sr_face.sprite = e_sprite [eye];
			}
		} else {
		
			sr_face.gameObject.SetActive (false);
			sr_body.gameObject.SetActive (false);
		}

		ChackFullScreen ();	
	}

	void ChackFullScreen ()
	{
		if (oldFscreen != Screen.fullScreen) {
			oldFscreen = Screen.fullScreen;
			if (Screen.fullScreen) {
				//縦
				if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					Screen.SetResolution (1280, 720, false);
					Screen.SetResolution (1280, (int)h, true);
					winaspy = (h - 720) / 2;
				} else {
					//横
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					Screen.SetResolution (1280, 720, false);
					Screen.SetResolution ((int)w, 720, true);
					winaspx = (w - 1280) / 2;
				}
			} else {
				Screen.SetResolution (1280, 720, false);
				winaspx = 0;
				winaspy = 0;
			}
		}
	}


	public	void ShowFGImage(string fileName,string faceNum){
		
		
		on_load = true;
		// With fileName "A" and faceNum "2", this reads fgimage/A_a_2/0.asd, loads body A_a and
		// frames A_a_2/1 to A_a_2/3.
		string bodyname = fileName + "_a";
		string facefolder = bodyname + "_"+ faceNum;
		
		FileInfo fi = new FileInfo (Application.dataPath + "/../GameMaterial/fgimage/" + facefolder + "/0.asd");
		
		// Only a missing file is caught, and then face_pos keeps its previous value; a missing
		// folder or a non-numeric line is not caught.
		try {
			
			using(StreamReader   sr = new StreamReader(fi.OpenRead(),System.Text.Encoding.UTF8))
			{
				// 一行ずつ読み込んで配列の各要素に代入
				char[] sp={'\r','\n'};
				// Empty entries are dropped, so the first two non-empty lines are x and y whatever
				// line endings are used.
				string   [] lines = sr.ReadToEnd().Split(sp,StringSplitOptions.RemoveEmptyEntries);
				
				
				face_pos = new Vector2(int.Parse(lines[0]),int.Parse(lines[1]));
			}
			
		}
		catch(System.IO.FileNotFoundException){
			Debug.Log("asdファイルが見つかりません。");
		}
		
		
		t2d [0] = FileLoad.LoadTexture2D ("fgimage", bodyname);
		t2d [1] = FileLoad.LoadTexture2D ("fgimage", facefolder + "/" + 1);
		t2d [2] = FileLoad.LoadTexture2D ("fgimage", facefolder + "/" + 2);
		t2d [3] = FileLoad.LoadTexture2D ("fgimage", facefolder + "/" + 3);
		
		
		//サイズ
		if (gameObject.tag == "charaC") {
			// A 500×650 body gives pos (390, 70). The other tags shift this by ±280 or ±400 px.
			pos.x = 640 - t2d [0].width / 2;
			pos.y = 720 - t2d [0].height;
		} else if (gameObject.tag == "charaLL") {
			pos.x = 640 - t2d [0].width / 2 - 400;
			pos.y = 720 - t2d [0].height;
		} else if (gameObject.tag == "charaRR") {
			pos.x = 640 - t2d [0].width / 2 + 400;
			pos.y = 720 - t2d [0].height;
		} else if (gameObject.tag == "charaR") {
			pos.x = 640 - t2d [0].width / 2 + 280;
			pos.y = 720 - t2d [0].height;
		} else if (gameObject.tag == "charaL") {
			pos.x = 640 - t2d [0].width / 2 - 280;
			pos.y = 720 - t2d [0].height;
		}

		MemoryResetCount ++;
		// Unused assets are freed on every sixth call.
		if (MemoryResetCount > 5) {
						MemoryResetCount=0;
						Resources.UnloadUnusedAssets ();
				}
		}
	
		public void HideFGImage ()
		{
			on_load = false;
		}

	void OnGUI ()
	{
		GUI.depth = 3;
		if (on_load) {
			if (!CreateMessageWindowGUIScript.instanse.oneshot1) {
				if (Sprite2DBGImageScript.chenge_bg_prosses == 0) {

					GUI.DrawTexture (new Rect (pos.x + winaspx, pos.y + winaspy, t2d [0].width, t2d [0].height), t2d [0]);
			
			
					// The loop draws only the texture eye + 1, so eye 0 to 2 shows textures 1 to 3
					// at face_pos.
					for (int i=0; i<5; i++) {
			
						if (i == eye) {

							GUI.DrawTexture (new Rect (pos.x + face_pos.x + winaspx, pos.y + face_pos.y + winaspy, t2d [eye + 1].width, t2d [eye + 1].height), t2d [eye + 1]);
			
						}
					}
				}
			}
		}
	}
}
