using UnityEngine;

public class TitleMovie : MonoBehaviour
{
	public static TitleMovie instanse;
	private string file_name = string.Empty;
	private Texture2D bgblack;//Ｚオーダーの同じ黒画像を使いまわす
	private bool blsw = false;
	private bool oldFscreen;
	private bool movie_sw = false;//再生の成否
	private bool movie_rady_sw = false;//動画準備フラグ　このフラグが無いと、動画準備完了前にロードが開始され、モーションスクリプトの改変が必要な不具合が発生する
	private float movie_cnt = 0;//フェードインカウント用変数
	private float flash_cnt = 0;//フラッシュカウント用変数
	private bool whiteflash;//フラッシュフラグ
	private bool loadwait = false;//ディレイロード用ブール
	private bool OnShotMoviesw = false;//OnGUI用
	private bool look_play = false;//終了を判定して発行するＢＯＯＬ値
	private static string url;
	private static string url2;
	private float winaspx;
	private float winaspy;
	private bool endsw = false;
	private MovieTexture movieTexture;
	private MovieTexture movieNext;
	private WWW www;
	private WWW www2;
	
	private void Awake ()
	{
		Camera.main.orthographicSize = 360f;
		instanse = this;

		oldFscreen = Screen.fullScreen;

		if (Screen.fullScreen) {//感動元フォームがフルスクリーン設定なら
			// On a 1920x1200 full screen, h is 800 and winaspy becomes (800-720)/2 = 40, centring
			// the frame vertically; winaspx stays 0.
			if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {//フルスクリーン時の解像度はは縦サイズの為、1.7777に
				float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
				winaspy = (h - 720) / 2f;
			} else {
				float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
				winaspx = (w - 1280) / 2f;//Xを少し……つまりスクロールが発生している解像度をオーバースペックにして切る
			}
			
		}

	}
	 
	private void Start ()
	{
		OnShotMoviesw = false;
		endsw = false;
		bgblack = new Texture2D (0, 0);//空のテクスチャを作る
		bgblack = FileLoad.LoadTexture2D ("bgimage", "black");//BGモードの黒画像
	}
	
	private void Update ()
	{
		if (OnShotMoviesw) {//再生が始まった場合の処理ブロック
			if (movieTexture.isPlaying) {
				look_play = true;
			} else if (look_play && !movieTexture.isPlaying) {
				// When a movie that was seen playing stops, the switch is cleared here. The rest
				// of the block still runs this frame, so the final else below calls EndOfMovie
				// once.
				look_play = false;//２重発行阻止
				OnShotMoviesw = false;//再生終了
			}
			
			// movie_cnt starts at 0.9 in PlayOpMovie and counts down by frame time, clamped at 0.
			// Until it reaches 0, neither skipping nor end detection runs.
			if (movie_cnt != 0) {
				movie_cnt = movie_cnt - Time.deltaTime;
				if (movie_cnt < 0) {
					movie_cnt = 0;
				}
			} else if (movieTexture.isPlaying) {
				
				if (Input.GetKeyDown (KeyCode.Return) || Input.GetMouseButtonUp(0)) {
					movieTexture.Stop ();
					TitleScript.instanse.EndOfMovie();
					OnShotMoviesw = false;

				}
				// endsw and blsw are set on every frame the movie plays, so a later stop is
				// treated as the end rather than a reason to restart.
				endsw = true;//再生終了まで　TitleMovie.instanse.endsw　が　true　のまま止まる
				TitleScript.instanse.blsw = false;//ブラックイン開始
			} else if (!endsw) {
				// Not playing and not yet started: Play is retried each frame until the texture
				// reports playing.
				movieTexture.Play ();
			} else {//再生終了
				OnShotMoviesw = false;
				Debug.Log ("end of movie");
				TitleScript.instanse.EndOfMovie();
			}

		}
		//停止、再生の切り替え
		
		if (movieTexture != null && Input.GetKeyDown (KeyCode.X)) {
			if (movieTexture.isPlaying) {
				movieTexture.Stop ();
			} else {
				movieTexture.Play ();
			}
		}
		
		ChackFullScreen ();
	}
	
	private void ChackFullScreen ()
	{
		// Margins are recomputed only when full screen changes; going windowed zeroes both.
		if (oldFscreen != Screen.fullScreen) {//変化が無ければ　素通り
			oldFscreen = Screen.fullScreen;
			if (Screen.fullScreen) {
				if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9) {//フルスクリーン時の解像度はは縦サイズの為、1.7777に
					float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
					winaspy = (h - 720) / 2f;
				} else {
					float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
					winaspx = (w - 1280) / 2f;//Xを少し……つまりスクロールが発生している解像度をオーバースペックにして切る
				}
			} else {
				winaspx = 0;
				winaspy = 0;
			}
		}
	}

	public void PlayOpMovie (string fn)
	{
		movie_rady_sw = false;
		movie_sw = false;
		file_name = fn;
		Resources.UnloadUnusedAssets ();//メモリ中の使われていないアセットを解放して処理を速める
		url = Application.dataPath + "/../GameMaterial/video/" + file_name +  ".ogv";
		if (!System.IO.File.Exists (url)) {//動画が存在する場合だけ
			// A missing file leaves url empty, so nothing plays and OnShotMoviesw stays false.
			url = string.Empty;
		}
		if (url != string.Empty) {
			url = "file://" + url;//初期値ではhttpがついて、ファイルをWWWしてくれない為、修正。
			OnShotMoviesw = true;//OnGUI処理開始用スイッチ
			www = new WWW (url);
			movieTexture = www.movie;//ムービーの種別
			movieTexture.loop = false;//ループ
			
			movieTexture.Play ();
			
			movie_rady_sw = true;//動画再生準備完了
			movie_cnt = 0.9f;
	
		}
	}
	
	private void OnGUI ()
	{
		GUI.depth = 4;//全てのオブジェクト表示層の上に表示
		if (OnShotMoviesw) {
			if (movieTexture.isPlaying) {
				GUI.DrawTexture (new Rect (winaspx, winaspy, 1280f, 720f), movieTexture);//動画を出す
				
			} else if (!look_play) {
				// Before the movie first plays, look_play is false, so the black image fills the
				// same rectangle.
				GUI.DrawTexture (new Rect (winaspx, winaspy, 1280f, 720f), bgblack);//動画を出す
				
			}
		}
	}
}
