/*
 * Plays a fixed two-picture ending. After a one-second fade-in, ED00 stays until Enter or a click;
 * the screen then fades to black, and about a second later ED00_a fades in and stays until the
 * next Enter or click. That press starts the end sequence: a five-second fade to black, a stepped
 * BGM fade and a load of GameTitle. typenum drives the picture stages, and titlenum serves only as
 * the end-sequence marker with values 14 and 15. ChackFullScWin runs each frame to handle
 * fullscreen switches behind a black cover, sharing blsw and the offsets with OnGUI.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class EndingScriptasd : MonoBehaviour
{
    Texture2D bgblack;              //黒背景
    /// <summary>
    /// OnGUI draws bgblack over the picture while this is true; it is set by the stage 4 skip, by
    /// the end fade callback and by fullscreen step 1.
    /// </summary>
    bool blsw;                      //黒背景描画フラグ
    bool endskip;                   //スキップフラグ

    string bgmname;                 //BGMファイル名
    string[] soundname;             //ファイル読み込み用

    /// <summary>
    /// 1 waits for the fade-in, 3 waits for input, 4 covers the change of picture, 5 shows the
    /// second picture and 6 marks the end sequence; OnGUI picks the picture from it.
    /// </summary>
    int typenum = 1;                //演出名
    /// <summary>
    /// Not an image index here: 14 asks for the end sequence to start and 15 means it is running.
    /// </summary>
    int titlenum;                   //表示ナンバー
    float countnum;                 //時間カウント
    float vol;                      //音量保存変数
    Texture2D[] t2d;                //背景リソース
    /// <summary>
    /// Length of t2d; Start loads entries 0 to 14 and leaves the remaining ones as empty textures,
    /// while OnGUI only ever draws entries 0 and 1.
    /// </summary>
    int size = 21;                  //背景表示最大数

    GUIStyle gstyle = new GUIStyle();   //GUI用スタイル
    string levelname = string.Empty;    //GUI用文字列
    float acrosstimer = 0.1f;           //横ずらしタイマー

    int cfwcnt = 0;            //フルスクリーン変更用ブロック変数
    float feedcnt = 0;         //フェード時間カウント
    bool oldFscreen;           //初期フルスクリーンフラグ
    float winaspx = 0, winaspy = 0;   //Windowモード時の座標調整用変数

    void Awake()
    {
        if (Screen.fullScreen)
        {
            oldFscreen = Screen.fullScreen;
            if (Screen.currentResolution.height * 16 >
                Screen.currentResolution.width * 9)
            {
                float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
                winaspy = (h - 720) / 2;
            }
            else
            {
                float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
                winaspx = (w - 1280) / 2;
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        //フェードを黒から指定秒かけて通常表示へ
        FadeInOutScript.StartAlphaFade(Color.black,
                    true, 1f, 0.1f);

        //音量保存
        vol = CreateSoundScript.instanse.CallVol();

        // Every slot gets an empty texture first, so slots that are not loaded below are never
        // null.
        t2d = new Texture2D[size];
        for (int i = 0; i < size; i++)
        {
            t2d[i] = new Texture2D(0, 0);
        }
        bgblack = new Texture2D(0, 0);
        bgblack = LoadTexture2D("bgimage", "black");
        t2d[0] = LoadTexture2D("endingdata", "ED00");
        t2d[1] = LoadTexture2D("endingdata", "ED00_a");
        t2d[2] = LoadTexture2D("endingdata", "ED01");
        t2d[3] = LoadTexture2D("endingdata", "ED01_a");
        t2d[4] = LoadTexture2D("endingdata", "ED02");
        t2d[5] = LoadTexture2D("endingdata", "ED02_a");
        t2d[6] = LoadTexture2D("endingdata", "ED03");
        t2d[7] = LoadTexture2D("endingdata", "ED03_a");
        t2d[8] = LoadTexture2D("endingdata", "ED04");
        t2d[9] = LoadTexture2D("endingdata", "ED04_a");
        t2d[10] = LoadTexture2D("endingdata", "ED05");
        t2d[11] = LoadTexture2D("endingdata", "ED05_a");
        t2d[12] = LoadTexture2D("endingdata", "ED06");
        t2d[13] = LoadTexture2D("endingdata", "ED06_a");
        t2d[14] = LoadTexture2D("endingdata", "ED06_a");
        //ファイル名読み込み
        SoundNameRead();

        // The name comes from the third line of the bgm file read just above, so SoundNameRead
        // must run before this call.
        CreateSoundScript.instanse.LoadSound(bgmname);

        //バック用文字列
        PlayerPrefs.SetString("from", "First");
        PlayerPrefs.SetString("base", "First");
    }

    // Update is called once per frame
    void Update()
    {
        // Stage 1 waits one second, matching the fade-in started in Start.
        if (typenum == 1)
        {
            //フェードアウト待機
            if (countnum < 1.0f)
            {
                countnum += Time.deltaTime;
            }
            else
            {
                countnum = 0;
                typenum = 3;
            }
        }
        //エンディング演出準備
        if (typenum == 3)
        {
            // Stage 4 moves on after 1 second, halfway through the 2 second fade to black started
            // here.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonUp(0))
            {
                typenum = 4;
                countnum = 0;
                FadeInOutScript.StartAlphaFade(Color.black,
                        false, 2f, 0.1f);
            }
        }
        else if (typenum == 4)
        {
            if (countnum < 1.0f)
            {
                countnum += Time.deltaTime;
                // A key press during the wait pushes countnum past 1 and sets blsw, so the next
                // frame switches pictures at once behind the black cover; stage 5 then clears the
                // cover.
                if (Input.GetKeyDown(KeyCode.Return) || Input.anyKeyDown)
                {
                    countnum = 10.0f;
                    blsw = true;
                }
            }
            else
            {
                // Moving to stage 5 makes OnGUI draw t2d[1] from this frame on, under the 1 second
                // fade-in.
                FadeInOutScript.StartAlphaFade(Color.black,
                        true, 1f, 0.1f);
                countnum = 0;
                typenum = 5;
                blsw = false;
            }
        }
        else if (typenum == 5)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonUp(0))
            {
                // The end-sequence check follows in this same Update call, so the hand-over
                // happens on this frame.
                titlenum = 14;
                countnum = 0;
            }
        }

        //全演出が終了したときにタイトルに戻る準備
        if (titlenum == 14)
        {
            // Runs once: titlenum 15 keeps later frames in the branch below, typenum 6 ends the
            // input stages, and the 5 second fade's callback sets blsw to hold the black cover.
            titlenum = 15;
            countnum = 0;
            typenum = 6;
            FadeInOutScript.StartAlphaFade(Color.black,
                    false, 5, 0.1f, () =>
                    {
                        blsw = true;
                    });
        }
        //全演出が終了したのでタイトルに戻る
        else if (titlenum == 15)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonUp(0))
            {
                endskip = true;
            }
            if (countnum < 9.0f)
            {
                countnum += Time.deltaTime;
                if(endskip)
                {
                    // With endskip countnum gains three times deltaTime, cutting the 9 second wait
                    // to about 3 seconds.
                    countnum += (Time.deltaTime * 2);
                }
                // Each 0.4 seconds lowers the BGM by a tenth of vol; for example countnum 1.0 lies
                // in the > 0.8 band and gives vol * 0.8, and from 4 seconds on it is silent.
                if (countnum > 4.0)
                {
                    CreateSoundScript.instanse.ChackBGMVol(0.0f);
                }
                else if (countnum > 3.6)
                {
                    CreateSoundScript.instanse.ChackBGMVol(vol * 0.1f);
                }
                else if (countnum > 3.2)
                {
                    CreateSoundScript.instanse.ChackBGMVol(vol * 0.2f);
                }
                else if (countnum > 2.8)
                {
                    CreateSoundScript.instanse.ChackBGMVol(vol * 0.3f);
                }
                else if (countnum > 2.4)
                {
                    CreateSoundScript.instanse.ChackBGMVol(vol * 0.4f);
                }
                else if (countnum > 2.0)
                {
                    CreateSoundScript.instanse.ChackBGMVol(vol * 0.5f);
                }
                else if (countnum > 1.6)
                {
                    CreateSoundScript.instanse.ChackBGMVol(vol * 0.6f);
                }
                else if (countnum > 1.2)
                {
                    CreateSoundScript.instanse.ChackBGMVol(vol * 0.7f);
                }
                else if (countnum > 0.8)
                {
                    CreateSoundScript.instanse.ChackBGMVol(vol * 0.8f);
                }
                else if (countnum > 0.4)
                {
                    CreateSoundScript.instanse.ChackBGMVol(vol * 0.9f);
                }
            }
            else
            {
                // Stopping the sound and then restoring vol leaves the saved volume set when
                // GameTitle loads.
                countnum = 0;
                CreateSoundScript.instanse.StopSound();
                CreateSoundScript.instanse.ChackBGMVol(vol);
                Application.LoadLevel("GameTitle");
            }
        }
        // Fullscreen switches are handled in every stage, including the end sequence.
        ChackFullScWin();

        if (!Screen.fullScreen)
        {
            if (Screen.width != 1280 || Screen.height != 720)
            {
                Screen.SetResolution(1280, 720, false);
            }
        }
    }

    /// <summary>
    /// 全画面切り替えと画面サイズ調整
    /// </summary>
    void ChackFullScWin()
    {
        if (feedcnt != 0)
        {
            //フェードの時間カウント
            feedcnt -= Time.deltaTime;
            if (feedcnt < 0)
            {
                feedcnt = 0;
            }
        }


        // One step per frame: 0 detects the change, 1 waits for feedcnt to reach 0 and covers the
        // screen, 2 sets a 1280x720 window, 3 sets the final mode and offsets, and 4 uncovers and
        // fades in.
        if (cfwcnt == 5)
        {
            //フルスクリーン更新
            oldFscreen = Screen.fullScreen;
            //変更処理終了
            cfwcnt = 0;
        }
        else if (cfwcnt == 4)
        {
            //変更処理終了
            cfwcnt = 0;
            //背景描画OFF
            blsw = false;

            // Clearing blsw here also removes the end-sequence cover if a switch happens after
            // that cover was set.
            FadeInOutScript.StartAlphaFade(Color.black,
                    true, 1f, 0.1f);
        }
        else if (cfwcnt == 3)
        {
            if (oldFscreen)
            {
                if (Screen.currentResolution.height * 16 >
                    Screen.currentResolution.width * 9)
                {
                    // Example: 1600x1200 gives h = 1280*1200/1600 = 960, so the mode becomes
                    // 1280x960 with winaspy = 120.
                    float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
                    //宣言した横サイズ、宣言した縦サイズ、フルスクリーンフラグ
                    Screen.SetResolution(1280, (int)h, true);
                    winaspy = (h - 720) / 2;
                }
                else
                {
                    // An exact 16:9 display takes this branch because the test above is strict:
                    // 1920x1080 gives w = 1280 and winaspx = 0.
                    float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
                    //宣言した横サイズ、宣言した縦サイズ、フルスクリーンフラグ
                    Screen.SetResolution((int)w, 720, true);
                    winaspx = (w - 1280) / 2;
                }
            }
            else
            {
                //宣言した横サイズ、宣言した縦サイズ、フルスクリーンフラグ
                Screen.SetResolution(1280, 720, false);
                winaspx = 0;
                winaspy = 0;
            }
            cfwcnt = 4;
        }
        else if (cfwcnt == 2)
        {
            //宣言した横サイズ、宣言した縦サイズ、フルスクリーンフラグ
            Screen.SetResolution(1280, 720, false);
            cfwcnt = 3;
        }
        else if (cfwcnt == 1 && feedcnt == 0)
        {
            //背景描画ON
            blsw = true;
            cfwcnt = 2;
        }
        else if (oldFscreen != Screen.fullScreen && cfwcnt == 0)
        {
            //フルスクリーン変更処理開始
            oldFscreen = Screen.fullScreen;
            cfwcnt = 1;

            //フェードで画面変更を見せないようブロック
            FadeInOutScript.StartAlphaFade(Color.black,
                    false, 1.5f, 0.1f);

            //処理を戻すまでの時間
            feedcnt = 0.8f;

            // Step 1 resumes after 0.8 seconds, before the 1.5 second fade to black has finished.
            if (oldFscreen)
            {
                //宣言した横サイズ、宣言した縦サイズ、フルスクリーンフラグ
                Screen.SetResolution(1280, 720, false);
            }
            else if (Screen.currentResolution.height * 16 >
                    Screen.currentResolution.width * 9)
            {
                float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
                Screen.SetResolution(1280, (int)h, true);
                winaspy = (h - 720) / 2;
            }
            else
            {
                float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
                Screen.SetResolution((int)w, 720, true);
                winaspx = (w - 1280) / 2;
            }
        }
    }

    /// <summary>
    /// フルスクリーン時に画面サイズを調整する
    /// </summary>
    void ChackFullScreen()
    {
        // Applies a fullscreen change in one call, without the fade or the per-frame steps.
        if (oldFscreen != Screen.fullScreen)
        {
            //フルスクリーン更新
            oldFscreen = Screen.fullScreen;
            if (Screen.fullScreen)
            {
                if (Screen.currentResolution.height * 16 >
                    Screen.currentResolution.width * 9)
                {
                    float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
                    //宣言した横サイズ、宣言した縦サイズ、フルスクリーンフラグ
                    Screen.SetResolution(1280, 720, false);
                    Screen.SetResolution(1280, (int)h, true);
                    winaspy = (h - 720) / 2;
                }
                else
                {
                    float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
                    //宣言した横サイズ、宣言した縦サイズ、フルスクリーンフラグ
                    Screen.SetResolution(1280, 720, false);
                    Screen.SetResolution((int)w, 720, true);
                    winaspx = (w - 1280) / 2;
                }
            }
            else
            {
                //宣言した横サイズ、宣言した縦サイズ、フルスクリーンフラグ
                Screen.SetResolution(1280, 720, false);
                winaspx = 0;
                winaspy = 0;
            }
        }
    }

    void OnGUI()
    {
        //背景表示
        if (typenum < 5)
        {
            // Stages 1 to 4 show t2d[0]; stage 5 onward, the end sequence included, shows t2d[1],
            // each at its own size from the offsets.
            GUI.Label(new Rect(winaspx, winaspy, t2d[0].width, t2d[0].height), t2d[0], gstyle);
        }
        else
        {
            GUI.Label(new Rect(winaspx, winaspy, t2d[1].width, t2d[1].height), t2d[1], gstyle);
        }
        if (blsw)
        {
            // The cover is sized by bgblack itself, starting at the offsets.
            GUI.DrawTexture(new Rect(winaspx, winaspy, bgblack.width, bgblack.height), bgblack);
        }
    }

    /// <summary>
    /// ファイル読み込み用
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    byte[] LoadBytes(string path)
    {
        var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
        var reader = new BinaryReader(fileStream);
        var bytes = reader.ReadBytes((int)reader.BaseStream.Length);
        reader.Close();

        return bytes;
    }
    /// <summary>
    /// Loads only the .png form; there is no .psm fallback here, so a missing file makes the
    /// FileStream in LoadBytes throw.
    /// </summary>
    public Texture2D LoadTexture2D(string folder_name, string file_name)
    {
        Texture2D sampleTexture = new Texture2D(0, 0);
        sampleTexture.LoadImage(LoadBytes(Application.dataPath +
                    "/../GameMaterial/" + folder_name + "/" + file_name + ".png"));

        return sampleTexture;
    }

    /// <summary>
    /// コマンド用ファイル読み込み
    /// </summary>
    void SoundNameRead()
    {
        FileInfo fi = new FileInfo(Application.dataPath +
                                    "/../GameMaterial/system/bgm");
        try
        {
            using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8))
            {
                //行を改行コードで区切り配列化
                char[] splitChar1 = { '\r', '\n' };
                soundname = sr.ReadToEnd().Split(splitChar1,
                             System.StringSplitOptions.RemoveEmptyEntries);
            }
        }
        catch (FileNotFoundException ex)
        {
            Debug.Log("ファイルが見つかりません。");
        }

        string[] sData;
        //「=」か「半角ｽﾍﾟｰｽ」で区切る
        char[] splitChar2 = { ' ', '=' };
        // Takes the third non-empty line and keeps its second token after splitting on spaces and
        // '='.
        sData = (soundname[2].Split(splitChar2, System.StringSplitOptions.RemoveEmptyEntries));
        bgmname = sData[1];
    }
}
