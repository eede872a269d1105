/*
 * Plays an ending slideshow and then returns to the title. A system file gives the interval and
 * the image names; images advance on a timer or on Enter/click; then the scene fades to black,
 * lowers the BGM in steps and loads GameTitle. Start reads the files and fills t2d before Update
 * walks through the typenum stages. When the CLF flag is found, one more image is appended,
 * recorded in DidCG, and a different BGM is chosen. Update also runs ChackFullScWin each frame,
 * which spreads a fullscreen switch over several frames under a black cover, and OnGUI draws the
 * current image at the winaspx/winaspy offsets both of them maintain.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class EndingScript : MonoBehaviour
{
    Texture2D bgblack;              //黒背景
    /// <summary>
    /// When true, OnGUI draws bgblack over the image; the end-sequence fade callback and fullscreen
    /// step 1 set it, and fullscreen step 4 clears it.
    /// </summary>
    bool blsw;                      //黒背景描画フラグ
    bool endskip;                   //スキップフラグ

    string bgmname;                 //BGMファイル名
    string[] soundname;             //ファイル読み込み用

    string[] CLname;                //読み込みテキストファイル用
    string[] cgtext;                //読み込みテキストファイル用
    bool CLF;                       //クリア済みフラグ

    /// <summary>
    /// Stage value checked in Update: 1 waits out the opening fade, 3 runs the slideshow, and 6 is
    /// set once the last image is done.
    /// </summary>
    int typenum = 1;                //演出名
    /// <summary>
    /// Index into t2d of the image OnGUI draws; it starts at 0, so the first image is on screen
    /// before any advance happens.
    /// </summary>
    int titlenum;                   //表示ナンバー
    /// <summary>
    /// Seconds counted by whichever stage is running; every stage change resets it to 0.
    /// </summary>
    float countnum;                 //時間カウント
    /// <summary>
    /// BGM volume read in Start; the end sequence scales it down in steps and sets it back before
    /// GameTitle loads.
    /// </summary>
    float vol;                      //音量保存変数
    Texture2D[] t2d;                //背景リソース
    /// <summary>
    /// Becomes true once every image has been shown; it stops the slideshow block and routes Update
    /// into the volume fade and scene change.
    /// </summary>
    bool endsw;                     //背景終了
    int size = 21;                  //背景表示最大数

    GUIStyle gstyle = new GUIStyle();   //GUI用スタイル
    string levelname = string.Empty;    //GUI用文字列
    float acrosstimer = 0.1f;           //横ずらしタイマー

    /// <summary>
    /// Step of the fullscreen switch run by ChackFullScWin: 0 is idle, and once a switch starts,
    /// steps 1 to 4 run one per frame before it returns to 0.
    /// </summary>
    int cfwcnt = 0;            //フルスクリーン変更用ブロック変数
    /// <summary>
    /// Seconds left before step 1 may continue; counted down in ChackFullScWin and clamped at 0.
    /// </summary>
    float feedcnt = 0;         //フェード時間カウント
    /// <summary>
    /// Last fullscreen state acted on; a difference from Screen.fullScreen is what starts a switch.
    /// </summary>
    bool oldFscreen;           //初期フルスクリーンフラグ
    /// <summary>
    /// Offsets that center the 1280x720 picture when a fullscreen resolution has another aspect
    /// ratio; both are 0 in a window.
    /// </summary>
    float winaspx = 0, winaspy = 0;   //Windowモード時の座標調整用変数

    string[] system;                 //システムファイル読み込み用
    /// <summary>
    /// Seconds each image stays before the automatic advance; replaced by the first line of the
    /// ending system file.
    /// </summary>
    float Intervaltime = 4.0f;       //演出待機時間
    /// <summary>
    /// Image names read from the ending system file; room for at most 100 names.
    /// </summary>
    string[] edname = new string[100]; //エンディング名
    /// <summary>
    /// Number of images to show; counted in systemRead and raised by one in Start when CLF is set.
    /// </summary>
    int bgnum = 0;                    //演出数

    void Awake()
    {
        // Only a fullscreen start gets offsets here; a windowed start keeps both at 0 and
        // oldFscreen false, which matches Screen.fullScreen, so ChackFullScWin stays idle.
        if (Screen.fullScreen)
        {
            oldFscreen = Screen.fullScreen;
            // height*16 > width*9 means the display is taller than 16:9, so the width is scaled to
            // 1280 and the spare height is split top and bottom; otherwise the height is scaled to
            // 720 and the spare width is split left and right.
            if (Screen.currentResolution.height * 16 >
                Screen.currentResolution.width * 9)
            {
                float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
                // Example: 1280x1024 gives h = 1280*1024/1280 = 1024, so winaspy = (1024-720)/2
                // = 152 pixels of top offset.
                winaspy = (h - 720) / 2;
            }
            else
            {
                float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
                // Example: 2560x1080 gives w = 720*2560/1080 ≈ 1706.7, so winaspx ≈ 213.3 pixels
                // of left offset.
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

        //音を止める
        CreateSoundScript.instanse.StopSound();

        //音量保存
        vol = CreateSoundScript.instanse.CallVol();

        //システムファイルを読み込む
        systemRead();

        // The empty texture is replaced at once by the loaded black image, which OnGUI uses both
        // as the full-screen backdrop and as the cover drawn while blsw is set.
        bgblack = new Texture2D(0, 0);
        bgblack = LoadTexture2D("bgimage", "black");
        //ファイル名読み込み
        SoundNameRead();

        //クリア済み確認
        LoadCLF();
        Debug.Log("CLF=" + CLF);
        // The extra image goes into the spare slot systemRead left at t2d[bgnum], so it becomes
        // the last image shown; this depends on systemRead having run first and allocated t2d with
        // bgnum + 1 entries.
        if (CLF)
        {
            t2d[bgnum] = new Texture2D(0, 0);
            t2d[bgnum] = LoadTexture2D("bgimage", "ev_50_0");
            bgnum++;
            //セーブデータに書き込む
            SaveDidCG();
            CreateSoundScript.instanse.LoadSound("bg_ed");
        }
        else
        {
            CreateSoundScript.instanse.LoadSound("bg_e2");
        }


        //バック用文字列
        PlayerPrefs.SetString("from", "First");
        PlayerPrefs.SetString("base", "First");
    }

    // Update is called once per frame
    void Update()
    {
        // Stage 1 waits one second, the length of the fade-in started in Start, before the
        // slideshow timer begins.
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
        if (!endsw)
        {
            // Worked timing with Intervaltime 4 and bgnum 3: t2d[0] shows from the start, advances
            // happen about 5, 9 and 13 seconds in, and the third advance makes titlenum equal
            // bgnum, which starts the end sequence.
            if (typenum == 3)
            {
                if (countnum < Intervaltime)
                {
                    countnum += Time.deltaTime;
                }
                else if (titlenum < bgnum)
                {
                    //演出存在しているときのみ不透明の点滅用のフェード実行
                    TexFadeScript.instanse.StartAlphaFade(0, 0, t2d[(titlenum)], true, 2.0f);
                    // The current image is handed to TexFadeScript and titlenum moves on, so OnGUI
                    // draws the next image while the previous one is faded.
                    titlenum++;
                    countnum = 0;
                    typenum = 3;
                }
            }

            if (titlenum < bgnum)
            {
                // Enter or a mouse release advances immediately and restarts the interval timer,
                // but not in the frame of an automatic advance (countnum is 0 then), so auto and
                // manual advances never double up in one frame.
                if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonUp(0)) && countnum > 0)
                {
                    TexFadeScript.instanse.StartAlphaFade(0, 0, t2d[(titlenum)], true, 2.0f);
                    titlenum++;
                    countnum = 0;
                }
            }
        }

        //全演出が終了したときにタイトルに戻る準備
        if (titlenum == bgnum)
        {
            // Runs once: titlenum is pulled back to the last image so OnGUI keeps showing it, and
            // the 5 second fade's callback sets blsw so the black cover stays after the fade ends.
            // Since titlenum no longer equals bgnum, later frames take the endsw branch.
            titlenum = (bgnum - 1);
            endsw = true;
            countnum = 0;
            typenum = 6;
            FadeInOutScript.StartAlphaFade(Color.black,
                    false, 5, 0.1f, () =>
                    {
                        blsw = true;
                    });
        }

        //全演出が終了したのでタイトルに戻る
        else if (endsw)
        {
            // A press at any point during the wait sets endskip for the rest of it.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonUp(0))
            {
                endskip = true;
            }
            if (countnum < 9.0f)
            {
                countnum += Time.deltaTime;
                if(endskip)
                {
                    // With endskip the counter gains three times deltaTime per frame, so the 9
                    // second wait takes about 3 seconds; pressed midway, only the remaining part
                    // speeds up.
                    countnum += (Time.deltaTime * 2);
                }
                // Volume ladder: each 0.4 second band lowers the BGM by a tenth of vol, reaching
                // silence after 4 seconds; for example countnum 2.5 falls in the > 2.4 band and
                // sets vol * 0.4. Below 0.4 seconds the volume is left as it was.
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
                // Stopping the sound and then setting the volume back to vol leaves the saved
                // level in place when GameTitle loads.
                countnum = 0;
                CreateSoundScript.instanse.StopSound();
                CreateSoundScript.instanse.ChackBGMVol(vol);
                Application.LoadLevel("GameTitle");
            }
        }
        // Runs in every stage, so a fullscreen toggle is handled during the slideshow and the end
        // sequence alike.
        ChackFullScWin();

        // While windowed, any window size other than 1280x720 is reset on every frame.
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
        // feedcnt is nonzero only after a switch starts; clamping it to 0 matters because step 1
        // waits for it to equal 0 exactly.
        if (feedcnt != 0)
        {
            //フェードの時間カウント
            feedcnt -= Time.deltaTime;
            if (feedcnt < 0)
            {
                feedcnt = 0;
            }
        }


        // The branches are tested from the highest step down, so only one step runs per frame: 0
        // sees the change, 1 waits for feedcnt, 2 forces a 1280x720 window, 3 applies the final
        // mode and 4 removes the cover and fades back in.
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

            // blsw is the same flag the end-sequence fade callback sets, so this step also clears
            // that cover if a switch happens after the last image.
            FadeInOutScript.StartAlphaFade(Color.black,
                    true, 1f, 0.1f);
        }
        else if (cfwcnt == 3)
        {
            // oldFscreen already holds the new state here. Example: 1920x1200 gives h =
            // 1280*1200/1920 = 800, so the mode becomes 1280x800 with winaspy = 40.
            if (oldFscreen)
            {
                if (Screen.currentResolution.height * 16 >
                    Screen.currentResolution.width * 9)
                {
                    float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
                    //宣言した横サイズ、宣言した縦サイズ、フルスクリーンフラグ
                    Screen.SetResolution(1280, (int)h, true);
                    winaspy = (h - 720) / 2;
                }
                else
                {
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
                // Offsets are cleared because the window is exactly 1280x720.
                winaspx = 0;
                winaspy = 0;
            }
            cfwcnt = 4;
        }
        else if (cfwcnt == 2)
        {
            //宣言した横サイズ、宣言した縦サイズ、フルスクリーンフラグ
            Screen.SetResolution(1280, 720, false);
            // Every switch passes through a 1280x720 window here, one frame before step 3 sets the
            // final mode.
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
            // Step 1 resumes after 0.8 seconds, before the 1.5 second fade to black started below
            // has finished.
            cfwcnt = 1;

            //フェードで画面変更を見せないようブロック
            FadeInOutScript.StartAlphaFade(Color.black,
                    false, 1.5f, 0.1f);

            //処理を戻すまでの時間
            feedcnt = 0.8f;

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
        // Applies a change of fullscreen state in one call, without the fade or the per-frame
        // steps; going fullscreen first sets a 1280x720 window and then the scaled fullscreen
        // mode.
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
        // Drawing order is black over the whole screen to fill the bands, then the current image
        // at the offsets, then the cover when blsw is set; every image is drawn at t2d[0]'s size.
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgblack);
        //背景表示
        GUI.Label(new Rect(winaspx, winaspy, t2d[0].width, t2d[0].height), t2d[titlenum], gstyle);

        if (blsw)
        {
            // The cover uses bgblack's own size from the offset point, not the screen size.
            GUI.DrawTexture(new Rect(winaspx, winaspy, bgblack.width, bgblack.height), bgblack);
        }
    }

    /// <summary>
    /// エンディングシステムファイル読み込み
    /// </summary>
    void systemRead()
    {
        // Lines are split on CR and LF with empty entries dropped, so blank lines and CRLF pairs
        // never count as lines.
        FileInfo fi = new FileInfo(Application.dataPath +
                                    "/../GameMaterial/system/ending");
        try
        {
            using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8))
            {
                //行を改行コードで区切り配列化
                char[] splitChar1 = { '\r', '\n' };
                system = sr.ReadToEnd().Split(splitChar1,
                             System.StringSplitOptions.RemoveEmptyEntries);
            }
        }
        catch (FileNotFoundException ex)
        {
            Debug.Log("ファイルが見つかりません。");
        }

        //一行分の読み取り
        for (int i = 0; i < system.Length; i++)
        {
            string[] sData;
            //「=」か「半角ｽﾍﾟｰｽ」で区切る
            char[] splitChar2 = { ' ', '=' };
            // Each line is split on spaces and '=' and only the first token is kept, so anything
            // after it on the line is ignored.
            sData = (system[i].Split(splitChar2, System.StringSplitOptions.RemoveEmptyEntries));
            Debug.Log("name = " + sData[0]);
            // The first line must be the interval in seconds, written with a "." decimal point;
            // every later line names one image in endingdata.
            if (i == 0)
            {
                Intervaltime = float.Parse(sData[0], System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                edname[bgnum] = sData[0];
                bgnum++;
            }
        }

        //背景リソース
        t2d = new Texture2D[bgnum + 1];

        // t2d has one slot more than the names read, left unloaded here for the image Start adds
        // when CLF is set. Example: 7 lines give an interval and 6 names, so t2d has 7 slots with
        // 0 to 5 loaded.
        for (int i = 0; i < bgnum; i++)
        {
            t2d[i] = new Texture2D(0, 0);
            t2d[i] = LoadTexture2D("endingdata", edname[i]);
        }
    }

    /// <summary>
    /// CryptedPngの復号化ファイル読み込み用
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    byte[] LoadBytesDec(string path)
    {
        // Reads the whole file and lowers its first byte by 100 before returning; byte arithmetic
        // wraps, so a first byte below 100 wraps around.
        var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
        var reader = new BinaryReader(fileStream);
        var bytes = reader.ReadBytes((int)reader.BaseStream.Length);
        reader.Close();

        bytes[0] -= 100;

        return bytes;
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
    /// Texture読み込み用
    /// </summary>
    /// <param name="folder_name"></param>
    /// <param name="file_name"></param>
    /// <returns></returns>
    Texture2D LoadTexture2D(string folder_name, string file_name)
    {
        Texture2D sampleTexture = new Texture2D(0, 0);
        string strPath = string.Empty;
        strPath = Application.dataPath +
                    "/../GameMaterial/" + folder_name + "/" + file_name + ".png";
        // A .png is loaded as is; otherwise the same name with .psm is read through LoadBytesDec,
        // and if that file is missing too, opening it throws.
        if (File.Exists(strPath))
        {
            sampleTexture.LoadImage(LoadBytes(strPath));
        }
        else
        {
            strPath = Application.dataPath +
                        "/../GameMaterial/" + folder_name + "/" + file_name + ".psm";
            sampleTexture.LoadImage(LoadBytesDec(strPath));
        }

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
        // Takes the third non-empty line of the bgm file and keeps its second token; a line such
        // as "x = y" splits into "x" and "y", so bgmname becomes "y".
        sData = (soundname[2].Split(splitChar2, System.StringSplitOptions.RemoveEmptyEntries));
        bgmname = sData[1];
    }

    /// <summary>
    /// クリア済み存在確認読み込み
    /// </summary>
    void LoadCLF()
    {
        FileInfo fi = new FileInfo(Application.dataPath +
                                       "/../GameMaterial/SaveData/CLF");
        try
        {
            using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8))
            {
                //行を改行コードで区切り配列化
                char[] splitChar1 = { '\r', '\n' };
                CLname = sr.ReadToEnd().Split(splitChar1,
                             System.StringSplitOptions.RemoveEmptyEntries);

                string[] sData;
                //「=」か「半角ｽﾍﾟｰｽ」で区切る
                char[] splitChar2 = { ' ', '=' };
                // CLF becomes true only if some line is exactly "harlem"; a missing file is logged
                // and leaves CLF false.
                for (int i = 0; i < CLname.Length; i++)
                {
                    if (CLname[i] == "harlem")
                    {
                        CLF = true;
                    }
                }
            }
        }
        catch (FileNotFoundException ex)
        {
            Debug.Log("ファイルが見つかりません。");
        }
    }

    /// <summary>
    /// セーブデータ書き込み
    /// </summary>
    void SaveDidCG()
    {
        string CGName = "ev_50_0";
        int cgcount = 0;
        bool found = false;
        bool nofile = false;

        // Rewrites DidCG so that it lists ev_50_0 once. Example: lines a and b are written back as
        // a, b, ev_50_0; lines a and ev_50_0 are written back unchanged; a missing file yields
        // just ev_50_0.
        FileInfo fi = new FileInfo(Application.dataPath +
                                       "/../GameMaterial/SaveData/DidCG");

        try
        {
            using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8))
            {
                //行を改行コードで区切り配列化
                char[] splitChar1 = { '\r', '\n' };
                // An existing file with no non-empty lines gives an empty array, which is handled
                // below as cgcount == 0.
                cgtext = sr.ReadToEnd().Split(splitChar1,
                             System.StringSplitOptions.RemoveEmptyEntries);
            }
        }
        catch (FileNotFoundException ex)
        {
            Debug.Log("ファイルが見つかりません。");
            nofile = true;
        }

        if (!nofile)
        {
            cgcount = cgtext.Length;
            if (cgcount != 0)
            {
                for (int i = 0; i < cgtext.Length; i++)
                {
                    if (cgtext[i] == CGName)
                    {
                        found = true;
                        // Setting i to the length ends the loop after the first match.
                        i = cgtext.Length;
                    }
                }
            }
        }

        //テキストファイルを書き込みモードで書き出し。
        StreamWriter sw = new StreamWriter(Application.dataPath +
                                            "/../GameMaterial/SaveData/DidCG",
                                            false, System.Text.Encoding.UTF8);
        // The writer was opened with append false, so the file is replaced by what is written
        // below; blank lines from the old file are not kept, since the read dropped them.
        if (!nofile)
        {
            if (cgcount == 0)
            {
                sw.WriteLine(CGName);
            }
            else
            {
                for (int i = 0; i < cgtext.Length; i++)
                {
                    sw.WriteLine(cgtext[i]);
                }
                if (!found)
                {
                    sw.WriteLine(CGName);
                }
            }
        }
        else
        {
            sw.WriteLine(CGName);
        }
        sw.Flush();

        //閉じる。
        sw.Close();
    }
}
