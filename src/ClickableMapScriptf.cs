/*
 * Loads a background and three map images from the GameMaterial folder and records the distinct
 * colours found in one map. Every frame it logs the colour of another map under the mouse and
 * draws a third at the letterbox offset. Awake works out the offsets, and Start loads t2d before
 * SetColorMap scans t2d[3]. Update and OnGUI share the offsets and the nowcolor field.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class ClickableMapScriptf : MonoBehaviour{
	
	/// <summary>
	/// Start replaces only slots 0 to 3; the other nine stay empty 0x0 textures.
	/// </summary>
	Texture2D[] t2d;
	int size = 13;

	string[] texts;
	
	Color		oldcolor;
	Color           nowcolor;
	Vector2 nowpos;
	bool oldFscreen;
	int colornum=1;
	Color[] colorval = new Color[30];
	/// <summary>
	/// Offsets of the 1280x720 area inside a fullscreen display; they stay 0 when windowed, and
	/// Update subtracts them from the mouse while OnGUI adds them to the draw position.
	/// </summary>
	float winaspx=0,winaspy=0;
	
	void Awake(){
		oldFscreen = Screen.fullScreen;
		
		if(Screen.fullScreen == true){
			// Taller than 16:9: fit 1280 wide and centre vertically; 1280x1024 gives h 1024,
			// winaspy 152.
			if(Screen.currentResolution.height*16 > Screen.currentResolution.width * 9){
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy = (h-720)/2;
			}
			else{
				// Otherwise fit 720 high and centre horizontally; 2560x1080 gives w about
				// 1706.7, winaspx about 213.3.
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx = (w-1280)/2;
			}
		
		}
		
	}
	void Start () {
		t2d = new Texture2D[size];
		for(int i=0;i<size;i++){
			t2d[i] = new Texture2D(0,0);
		}
		
		t2d[0] = LoadTexture2D("bgimage","black");
		t2d[1] = LoadTexture2D("map","bg_ans");
		t2d[2] = LoadTexture2D("map","bg_p");
		t2d[3] = LoadTexture2D("map","bg_c");
		
		
		SetColorMap();
	
	}
	/// <summary>
	/// A pixel is stored only when it differs from every slot up to colornum-1, the last of which
	/// still holds the default clear colour. For example, a first red pixel differs from
	/// colorval[0], so count 1 equals colornum 1, red goes to slot 0 and colornum becomes 2. A
	/// second red pixel matches slot 0, so count is 1, not 2, and nothing is added.
	/// </summary>
	void SetColorMap(){
		int count=0;
		for(int x=0;x<t2d[3].width;x++){
			for(int y=0;y<t2d[3].height;y++){
				nowcolor = t2d[3].GetPixel(x,y);
				for(int c=0;c<colornum;c++){
					if(nowcolor != colorval[c]){
						count++;
					}
				}
				// Colours past the table's last slot are not stored.
				if(colornum==count && colornum < colorval.Length){
					colorval[colornum-1] = nowcolor;
					colornum++;
				}
				count=0;
			}
		}
		Debug.Log("colornum="+colornum);
	}
	
	void Update () {
		
		nowpos = Input.mousePosition;
		// Mouse y counts from the bottom, as GetPixel does; only the letterbox offset is removed.
		nowpos.x -= winaspx;
		nowpos.y -= winaspy;
		
		ChackPixel();
	}
	void ChackPixel(){
		nowcolor = t2d[2].GetPixel((int)nowpos.x,(int)nowpos.y);
		Debug.Log("nowcolor= "+nowcolor);
	}
	void OnGUI(){
		GUI.DrawTexture(new Rect(winaspx,winaspy,t2d[1].width,t2d[1].height),t2d[1]);
	}
	
	
	
	void SaveSystem(){
		StreamWriter writer = new StreamWriter( @Application.dataPath +"/../GameMaterial/SaveData/SystemData", false, System.Text.Encoding.UTF8);
		writer.Flush();
		writer.Close();
		
	}
	void LoadSystem(){
		
		FileInfo info = new FileInfo( Application.dataPath +"/../GameMaterial/SaveData/SystemData");
		try{
			using ( StreamReader reader = new StreamReader( info.OpenRead() , System.Text.Encoding.UTF8)){
				
				// Splitting on CR and LF separately and dropping empty entries means files with
				// CRLF endings give no blank lines.
				texts = reader.ReadToEnd().Split(new string[]{"\r","\n"},System.StringSplitOptions.RemoveEmptyEntries);
			}
		} catch( FileNotFoundException){
			
			Debug.Log( "シナリオファイルが見つかりません。");
		}
	}

	
	private byte[] LoadBytes( string path ){
		FileStream fs = new FileStream( path, System.IO.FileMode.Open, System.IO.FileAccess.Read );
		BinaryReader bin = new BinaryReader(fs);
		byte[] bytes = bin.ReadBytes( (int)bin.BaseStream.Length );
		
		bin.Close();
		return bytes;
	}
	
	public Texture2D LoadTexture2D( string folder_name , string file_name ){
		
		Texture2D texture = new Texture2D(0,0);
		texture.LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/"+folder_name+"/"+file_name+".png"));
		return texture;
	}
}
