/*
 * Plays an Ogg movie named by the url path, with its sound through the object's AudioSource, and
 * lets Space load a fixed demo video, Fire1 play and Fire2 pause. Start builds textures and a text
 * style, then runs MovieReady. MovieReady waits for the WWW download before taking its movie and
 * starting picture and sound. OnGUI draws the current movie at its own size from the top-left.
 */
using UnityEngine;
using System.IO;
using System.Collections;
 
public class MovieTest : MonoBehaviour
{
	Texture2D[] t2d;
	int size=30;
 
 
  public string url;
	Texture2D vivid;
	Texture2D vivi2d;
	string vividtext;
	float colorvivid;
	int vivinum;
	Color nowcolor;
	bool mmovieReady;
  public MovieTexture movieTexture;
  WWW www;
	GUIStyle style = new GUIStyle();
 
  void Awake() {
    movieTexture.Stop();
    GetComponent<AudioSource>().Stop();
  }
  IEnumerator Start() {
		t2d = new Texture2D[size];
		for(int i=0;i<size;i++){
			t2d[i] = new Texture2D(0,0);
		}
		vivid = new Texture2D(0,0);
		vivid = t2d[4];
		vivi2d = t2d[4];
		style.fontSize = 16;	//テキストサイズ
		style.richText = true;	//リッチテキスト
		style.wordWrap = true;	//文章の折り返し
		style.alignment = TextAnchor.UpperLeft;	//文字寄せ位置
		style.normal.textColor = Color.white;	//文字色
		
   return MovieReady();
  }
  IEnumerator MovieReady(){
    Debug.Log("url = "+url);
    Debug.Log("file found = " + File.Exists(url));
    url = "file://" + url;
    www = new WWW(url);
    // Waits for the download, so that the error is known and the movie is ready to play.
    yield return www;
    Debug.Log("url = "+www.url);
    Debug.Log("error = "+www.error);
    if(www == null){
      Debug.Log("www = null");
    }
    
		movieTexture = www.movie;
    if (www.error != null) {
      Debug.Log("Error: " + www.error);
      yield break;
    } 
  
    // 動画の音声再生
    GetComponent<AudioSource>().clip = movieTexture.audioClip;
		movieTexture.Play();
    GetComponent<AudioSource>().Play();
  }
 
  void Update() {
    // スペースで再生
    if (Input.GetKeyDown(KeyCode.Space))
    {
      Debug.Log("Space");
			movieTexture.Stop();
			// Unlike MovieReady, this request is not awaited before its movie is fetched and
			// played, and the AudioSource clip is left as it was.
			url = Application.dataPath + "/../GameMaterial/video/demo_01.ogv";
 
      url = "file://" + url;
			www = new WWW(url);
			movieTexture = www.movie;
			movieTexture.Play();
    }
    // Fire1 reattaches the current movie's audio clip before playing both, so after a Space swap
    // the new sound is picked up; Fire2 pauses only the picture.
    if (Input.GetButtonDown("Fire1")) {
      GetComponent<AudioSource>().clip = movieTexture.audioClip;
			movieTexture.Play();
      GetComponent<AudioSource>().Play();
			Debug.Log("Click1");
    }else if(Input.GetButtonDown("Fire2")){
      Debug.Log("Click2");
      movieTexture.Pause();
    }
	}
	/// <summary>
	/// Each call raises colorvivid by 0.1 and writes it as the alpha of every pixel of vivid, which
	/// is also set as this renderer's texture. Once the value passes 1 it restarts at 0, and vivid
	/// swaps between t2d[4] and t2d[5].
	/// </summary>
	void Resetcolor(){
		if(colorvivid > 1){
			colorvivid=0;
			if(vivinum==0){
				vivinum=1;
				vivid = t2d[5];
				vivi2d=t2d[5];
			}else{
				vivinum=0;
				vivid = t2d[4];
				vivi2d=t2d[4];
			}
		}
		colorvivid+=0.1f;
		Texture2D colors = new Texture2D(0,0);
		colors = vivid;
		this.GetComponent<Renderer>().material.mainTexture = colors;
		for(int y =0;y<colors.height;y++){
			for(int x=0;x<colors.width;x++){
				Color color = colors.GetPixel(x,y);
				color.a = colorvivid;
				colors.SetPixel(x,y,color);
				
			}
		}
		vivi2d=colors;
		colors.Apply();	
	}
 
  void OnGUI(){
		GUI.DrawTexture(new Rect(0,0,movieTexture.width,movieTexture.height),movieTexture);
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
