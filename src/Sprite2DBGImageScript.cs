/*
 * Draws the background image and any event or opening movie through OnGUI. It letterboxes a
 * 1280×720 area with offsets whenever the game is fullscreen. ChangeBG and PlayOpMovie set the
 * shared static chenge_bg_prosses to 1. Update then moves it to 2 and back to 0 over two frames,
 * re-enabling the message window on the way. Sprite2DTestScript hides the characters while that
 * value is not 0. A movie is armed first and starts 0.9 s later from Update. In flash mode, a
 * non-looping first clip is followed by a looping second clip that is already playing.
 */
using UnityEngine;
using System.IO;

public class Sprite2DBGImageScript : MonoBehaviour
{
	public static Sprite2DBGImageScript instanse;

	public SpriteRenderer sr_bg;

	public static Texture2D t2d;
	Texture2D bgblack;

	bool blsw;
	bool oldFscreen;

	bool movie_sw;
	bool movie_rady_sw;

	float movie_cnt;

	float flash_cnt;

	bool whiteflash;
	bool loadwait;

	bool OnShotMoviesw;

	/// <summary>
	/// Outside the declaration, only the values 0, 1 and 2 are assigned.
	/// </summary>
	public static int chenge_bg_prosses = 0;//0なし　１１度背景を閉じる　２クリックまち　３次の表示開始まち

	/// <summary>
	/// LoadTexture2D writes url too, so it holds whichever path was built last.
	/// </summary>
	static string url;//元ファイル
	static string url2;//元ファイル

	static string movie_name = string.Empty;
	static string file_name = string.Empty;
	/// <summary>
	/// This is the last background loaded; ChangeBG skips the reload and the fade when the name is
	/// unchanged.
	/// </summary>
	static string old_name = string.Empty;

	/// <summary>
	/// These offsets centre the 1280×720 picture on a fullscreen display of another aspect, and
	/// they are 0 when windowed.
	/// </summary>
	float winaspx = 0; 
	float winaspy = 0;

	MovieTexture movieTexture;
	MovieTexture movieNext;

	WWW www;
	WWW www2;

	//---------------------------------
	void Awake ()
	{
		// An orthographic size of half the 720-pixel height gives one world unit per pixel.
		Camera.main.orthographicSize = 360;
		instanse = this;

		oldFscreen = Screen.fullScreen;
		if (Screen.fullScreen) {
			//縦
			if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy = (h - 720) / 2;
			} else {
				//横
				// On a wider display the height stays 720 and the width grows; at 2560×1080, w is
				// 720*2560/1080 ≈ 1706.7, giving a left offset of about 213.
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx = (w - 1280) / 2;
			}
		}
	}
	
	void Start ()
	{

		OnShotMoviesw = false;


		file_name = "black";
		old_name = string.Empty;
		// t2d must be loaded here because OnGUI reads its width unconditionally.
		ChengeBGStart ();

		bgblack = new Texture2D (0, 0);
		bgblack = LoadTexture2D ("bgimage", "black");

	}
	
	void Update ()
	{


		//背景、場面転換処理
		if (chenge_bg_prosses != 0) {
			if (chenge_bg_prosses == 1) {
				//背景差し替え・入力待ち
				if (Input.GetMouseButtonDown (0) || Input.anyKeyDown) {
					// In state 1, the stage moves to 2 in the same frame with or without input;
					// the input only adds the fade call.
					TexFadeScript.instanse.AcsessActive ();
					chenge_bg_prosses = 2;
				}
				chenge_bg_prosses = 2;//クリック割りこみ
				QChengeBGStart ();
				blsw = false;

				//メッセーウィンドウ裏表示

				CreateMessageWindowGUIScript.instanse.BKout ();

			} else if (chenge_bg_prosses == 2) {
				//入力受付・背景描画待ち

				if (Input.GetMouseButtonDown (0) || Input.anyKeyDown) {
					TexFadeScript.instanse.AcsessActive ();
					chenge_bg_prosses = 2;
					CreateMessageWindowGUIScript.instanse.ChengeActive (true);
				}

				// State 2 always ends on its first frame and hands clicks back to the message
				// window.
				chenge_bg_prosses = 0;
				
				CreateMessageWindowGUIScript.instanse.ChengeActive (true);//次のクリックうけつけ
				
			}

			if (CreateMessageWindowGUIScript.instanse.show_skip) {
			}
		}


		if (movie_rady_sw) {
			if (flash_cnt != 0) {
				flash_cnt -= Time.deltaTime;
				if (flash_cnt < 0) {
					flash_cnt = 0;
				}
			}

			// movie_cnt counts down the 0.9 s set by the Play methods, about 57 frames at 60 fps.
			// Once it goes negative, movie_sw turns on. It is reset to 0 only when the clip is
			// ready, so a slow load retries every frame.
			if (movie_cnt != 0) {

				movie_cnt -= Time.deltaTime;
				if (movie_cnt < 0) {
					// OnGUI draws a movie only when flash_cnt is 0, which holds back the first
					// drawn frame until this value has counted down.
					flash_cnt = 0.01f;
					movie_sw = true;

					if (movieTexture.isReadyToPlay) {
						movie_cnt = 0;
						movieTexture.Play ();
						if (whiteflash) {
							movieNext.Play ();
						}
					}
				}

			} else {
				//白割り込み準備
				if (whiteflash) {
					// whiteflash is cleared once the first clip has stopped and is ready again.
					if (!movieTexture.isPlaying) {
						if (loadwait) {
							loadwait = false;
						}
						if (movieTexture.isReadyToPlay) {
							whiteflash = false;
						}

					}

				}


			}
		} else {
			// ChangeBG clears movie_rady_sw, and this branch is what stops a running movie
			// afterwards.
			if (movieTexture != null) {
				if (movieTexture.isPlaying) {
					movieTexture.Stop ();
				}
			}
		}

		if (OnShotMoviesw) {
			if (movie_cnt != 0) {
				movie_cnt -= Time.deltaTime;
				if (movie_cnt < 0) {
					movie_cnt = 0;
				}
			} else {
				// Once playing, Return or a mouse release ends the one-shot movie and resumes the
				// message window, scenario and sound. A finished clip is started again, so it
				// keeps running until skipped.
				if (movieTexture.isPlaying) {
			
					if (Input.GetKeyDown (KeyCode.Return) || Input.GetMouseButtonUp (0)) {
						movieTexture.Stop ();
						CreateMessageWindowGUIScript.instanse.show_msg_window = true;//テキスト出す
						CreateMessageWindowGUIScript.instanse.waittime = 0;
						LoadScenarioScript.ShowTextNumPlus ();
						CreateMessageWindowGUIScript.instanse.CallClick ();
						OnShotMoviesw = false;

						//======================================================================================================音
						CreateSoundScript.instanse.StopSound ();

					}
			
				} else {
					movieTexture.Play ();
				}
			}
		
		}

		// The X key toggles whatever movie was last opened.
		if (Input.GetKeyDown (KeyCode.X) && movieTexture != null) {
			if (movieTexture.isPlaying) {
				movieTexture.Stop ();
			} else {
				movieTexture.Play ();
			}
		}

		ChackFullScreen ();
	}



	void ChackFullScreen ()
	{
		// This acts only when the fullscreen state changes. It first drops to a 1280×720 window,
		// then sets fullscreen keeping either 1280 wide or 720 high. For example, 2560×1080 gives
		// 1706×720 and a left offset of about 213.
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


	//-------------------------背景セット-------------------------------
	public void ChangeBG (string fn)
	{
		// This overload always clears flash mode; the two-argument one sets it from its flag.
		whiteflash = false;
		
		movie_rady_sw = false;
		movie_sw = false;
		
		//メモリ解放。
		Resources.UnloadUnusedAssets ();
		
		chenge_bg_prosses = 1;//背景チェンジ
		file_name = fn;
		CreateMessageWindowGUIScript.instanse.ChengeActive (false);
		//裏表示ルーチン
		if (old_name != file_name) {
			if (!CreateMessageWindowGUIScript.instanse.show_skip) {
				// The fade receives the outgoing t2d, because t2d is reassigned only below; it is
				// skipped while message skipping is on.
				TexFadeScript.instanse.StartAlphaFade (0, 0, t2d, true, 0.8f);
			}
			old_name = file_name;
			t2d = new Texture2D (0, 0);
			t2d = LoadTexture2D ("bgimage", file_name);
		}
	}

	public void ChangeBG (string fn, bool flash)
	{
		movie_rady_sw = false;
		movie_sw = false;
		//メモリ解放。
		Resources.UnloadUnusedAssets ();
		
		chenge_bg_prosses = 1;//背景チェンジ
		file_name = fn;
		if (flash) {
			whiteflash = true;
		} else {
			whiteflash = false;
		}
		CreateMessageWindowGUIScript.instanse.ChengeActive (false);
		//裏表示ルーチン
		if (old_name != file_name) {
			if (!CreateMessageWindowGUIScript.instanse.show_skip) {
				TexFadeScript.instanse.StartAlphaFade (0, 0, t2d, true, 0.8f);
			}
			old_name = file_name;
			t2d = new Texture2D (0, 0);
			t2d = LoadTexture2D ("bgimage", file_name);
		}
	}

	//--------------------------------ムービー再生----------------------	
	public void PlayEventMovie (string flash)
	{
		Resources.UnloadUnusedAssets ();
		
		// Only these three spellings turn on flash mode.
		if (flash == "true" || flash == "True" || flash == "TRUE") {
			whiteflash = true;
			
			// The name comes from the current background, so a ChangeBG must come first: "room"
			// gives room1_ani.ogv and room2_ani.ogv. The casings _ani, _Ani and _ANI are tried in
			// turn, and url is emptied if none exists. url2 follows the casing of url but is never
			// checked.
			url = Application.dataPath + "/../GameMaterial/video/" + file_name + "1_ani.ogv";
			url2 = Application.dataPath + "/../GameMaterial/video/" + file_name + "2_ani.ogv";
			if (!File.Exists (url)) {
				url = Application.dataPath + "/../GameMaterial/video/" + file_name + "1_Ani.ogv";
				url2 = Application.dataPath + "/../GameMaterial/video/" + file_name + "2_Ani.ogv";

				if (!File.Exists (url)) {
					url = Application.dataPath + "/../GameMaterial/video/" + file_name + "1_ANI.ogv";
					url2 = Application.dataPath + "/../GameMaterial/video/" + file_name + "2_ANI.ogv";
				}
				if (!File.Exists (url)) {
					url = string.Empty;
				}
			}
		} else {
			whiteflash = false;
			
			url = Application.dataPath + "/../GameMaterial/video/" + file_name + "_ani.ogv";
			if (!File.Exists (url)) {
				url = Application.dataPath + "/../GameMaterial/video/" + file_name + "_Ani.ogv";
				if (!File.Exists (url)) {
					url = Application.dataPath + "/../GameMaterial/video/" + file_name + "_ANI.ogv";
				}
				if (!File.Exists (url)) {
					url = string.Empty;
				}
			}
		}
		
		//ムービー再生処理----------------------
		if (url != string.Empty) {
			
			url = "file://" + url;
			www = new WWW (url);
			movieTexture = www.movie;

			if (whiteflash) {
				loadwait = true;
				movieTexture.loop = false;
				
				url2 = "file://" + url2;
				www2 = new WWW (url2);
				movieNext = www2.movie;
				movieNext.loop = true;
				
				// The looping second clip starts now so it is already running when the non-looping
				// first one ends and OnGUI switches to it.
				movieNext.Play ();//先にセットしとく
				
				
				flash_cnt = 0.11f;
				
				Debug.Log ("SetSecond");
			}

			if (!whiteflash) {
				movieTexture.loop = true;
			}
			movie_rady_sw = true;
			movie_cnt = 0.9f;
			movie_name = file_name;
		}
	}



	//-----------------------オープニングムービー処理----------------------------
	public void PlayOpMovie (string fn)
	{
		// The stage change and the disabled message window happen even when the movie file is
		// missing.
		movie_rady_sw = false;
		movie_sw = false;
		
		chenge_bg_prosses = 1;//背景チェンジ
		file_name = fn;
		CreateMessageWindowGUIScript.instanse.ChengeActive (false);
		//メモリ解放。
		Resources.UnloadUnusedAssets ();
		
		url = Application.dataPath + "/../GameMaterial/video/" + file_name + ".ogv";
		if (!File.Exists (url)) {
			url = string.Empty;
		}
		
		//ムービー再生処理----------------------
		if (url != string.Empty) {
			url = "file://" + url;
			OnShotMoviesw = true;
			
			www = new WWW (url);
			movieTexture = www.movie;
			movieTexture.loop = false;
			
			// The clip starts at once, and Update's one-shot branch keeps it playing until
			// skipped.
			movieTexture.Play ();
			
			movie_rady_sw = true;
			movie_cnt = 0.9f;
			movie_name = file_name;
		}
	}

	//----------------------------------------------------------
	void ChengeBGStart ()
	{
		t2d = new Texture2D (0, 0);
		t2d = LoadTexture2D ("bgimage", file_name);
	}

	public void QChengeBGStart ()
	{

		if (old_name != file_name) {
			
		}


	}
	
	void OnGUI ()
	{	
		// Lower GUI.depth draws on top, so characters at depth 3 appear over this background at 4.
		GUI.depth = 4;
		// bgblack is stretched over the whole screen to fill the letterbox bars, and the
		// background sits on top of it at its own size.
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bgblack);
		
		GUI.DrawTexture (new Rect (winaspx, winaspy, t2d.width, t2d.height), t2d);
		
		//ムービー再生　描画処理。
		if (movie_sw) {
			
			// A movie is drawn over the background only after flash_cnt reaches 0, showing the
			// first clip while it plays and the second otherwise.
			if (whiteflash) {
				if (flash_cnt == 0) {
					if (movieTexture.isPlaying) {
						GUI.DrawTexture (new Rect (winaspx, winaspy, t2d.width, t2d.height), movieTexture);
					} else {
					
						GUI.DrawTexture (new Rect (winaspx, winaspy, t2d.width, t2d.height), movieNext);
					}
				
					if (loadwait) {
					}
				
				}
				
			} else {
			
				if (flash_cnt == 0) {
					if (movieTexture.isPlaying) {
						GUI.DrawTexture (new Rect (winaspx, winaspy, t2d.width, t2d.height), movieTexture);
					} else {
						GUI.DrawTexture (new Rect (winaspx, winaspy, t2d.width, t2d.height), movieNext);
					}
				
				}

			
			}
		}



		if (OnShotMoviesw) {
			// The one-shot movie is drawn at the background's size.
			GUI.DrawTexture (new Rect (winaspx, winaspy, t2d.width, t2d.height), movieTexture);
		}

		if (blsw) {
			GUI.DrawTexture (new Rect (winaspx, winaspy, bgblack.width, bgblack.height), bgblack);
		}
	}


	//--------------------------------------------------

	static byte[] LoadBytesDec (string path)
	{
		FileStream fs = new System.IO.FileStream (path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
		BinaryReader bin = new BinaryReader (fs);
		byte[] result = bin.ReadBytes ((int)bin.BaseStream.Length);
		bin.Close ();
		
		// This lowers the first byte by 100 before LoadImage decodes the data, wrapping below 0.
		result [0] -= 100;//判別用
		
		return result;
	}
	
	static byte[] LoadBytes (string path)
	{
		FileStream fs = new System.IO.FileStream (path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
		BinaryReader bin = new BinaryReader (fs);
		byte[] result = bin.ReadBytes ((int)bin.BaseStream.Length);
		bin.Close ();
		
		return result;
	}


	/// <summary>
	/// Every texture this returns is created new and is not destroyed when replaced.
	/// </summary>
	static Texture2D LoadTexture2D (string folder_name, string file_name)
	{
		Texture2D tex = new Texture2D (0, 0);
		
		url = Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".png";
		if (File.Exists (url)) {
			tex.LoadImage (LoadBytes (url));
		} else {
			url = Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".psm";
			tex.LoadImage (LoadBytesDec (url));
		}
		return tex;
	}
}
