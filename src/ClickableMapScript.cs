/*
 * Shows a clickable map screen: a visible map image is paired with a colour-coded copy, and the
 * pixel colour under the mouse decides which hotspot is hovered or clicked. Start loads every
 * image into one texture array, reads the scenario lines and the save file, pulls numeric flags
 * from the save, collects the hotspot colours, and rewrites the save file. Update runs a state
 * machine held in typenum (fade timing, the interactive map, waits and scene loads), and OnGUI
 * draws the layers for the current state and hovered hotspot. Choosing a place writes a save whose
 * text position points at a matching label in the scenario, then loads the main game scene.
 * Full-screen changes are handled over several frames, recomputing the letterbox offsets and
 * moving every draw position.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class ClickableMapScript : MonoBehaviour
{
    /// <summary>
    /// State machine value shared by Update, JumpMap and OnGUI. Start sets 2, 2 becomes 3
    /// (interactive map), 4→5→7 and 8→9→3 are timed fade pairs, 6 and 10→11 wait and then load
    /// levelname, and 12 does nothing. OnGUI picks its layers from this value.
    /// </summary>
    int typenum;
    /// <summary>
    /// Index into colorval of the colour under the last click. JumpMap and getjump both branch on
    /// it.
    /// </summary>
    int jumpnum = 0;
    /// <summary>
    /// Length of t2d. Start fills indices 0–13 and 15–67, so index 14 and 68–79 stay as the empty
    /// 0x0 textures created first.
    /// </summary>
    int size = 80;
    /// <summary>
    /// One more than the number of colours SetColorMap has stored. It starts at 1 so the first
    /// colour found goes into slot 0.
    /// </summary>
    int colornum = 1;
    /// <summary>
    /// colorval index of the hotspot under the mouse. nowcolorreturn1 sets it to -1 when no slot
    /// above 0 matches. OnGUI swaps button and portrait images on it.
    /// </summary>
    int hovernum;

    /// <summary>
    /// Every image used by the screen, addressed by fixed index. OnGUI draws from it and the colour
    /// lookups sample t2d[2], t2d[3] and t2d[5].
    /// </summary>
    Texture2D[] t2d;
    Texture2D bgblack;
    /// <summary>
    /// While true, OnGUI draws a black image over everything else. A click or key during the
    /// scene-load waits sets it, full-screen step 1 sets it, and step 4 clears it.
    /// </summary>
    bool blsw;

    /// <summary>
    /// Scenario lines from LoadScenario. getjump searches them for a place label.
    /// </summary>
    string[] texts;
    /// <summary>
    /// Save file lines from LoadText. SaveChange and SaveSystem write them back, replacing some
    /// lines by index.
    /// </summary>
    string[] text;
    string mapnumtxt = string.Empty;
    int mapnum;
    /// <summary>
    /// Index in texts of the label found by getjump. SaveSystem writes it as the text_num line.
    /// </summary>
    int text_num;

    int keepnum;
    int countnum;
    int fieldnum;
    int levelnum;
    /// <summary>
    /// Numeric flags from the save file. LoadText fills slots 1–11 by flag name, and Start copies
    /// slots 1–4 into keepnum, countnum, fieldnum and levelnum.
    /// </summary>
    int[] map_flag_num = new int[46];

    string levelname = string.Empty;

    /// <summary>
    /// Screen positions of draw layers in 1280x720 map coordinates. SetPos shifts them by the
    /// letterbox offsets.
    /// </summary>
    Vector2[] pos = new Vector2[30];
    int heroine_num;
    int selectmapnum;
    /// <summary>
    /// Whether each hotspot index is enabled. SetSelectMap sets it, and JumpMap, Update and OnGUI
    /// read it.
    /// </summary>
    bool[] map_flag_sw = new bool[46];

    /// <summary>
    /// Distinct colours of the hidden click map. The slot index is the hotspot number. Slot 0
    /// receives the first colour met by the scan, which starts at pixel (0,0), and every lookup
    /// skips slot 0 with j != 0.
    /// </summary>
    Color[] colorval = new Color[30];

    /// <summary>
    /// Step of the multi-frame full-screen switch in ChackFullScWin. 0 means idle, and steps 1 to 4
    /// run one per frame once started.
    /// </summary>
    int cfwcnt;
    /// <summary>
    /// Countdown in seconds, set to 0.8 when a switch starts. Step 1 waits until it reaches exactly
    /// 0, which the clamp in ChackFullScWin guarantees.
    /// </summary>
    float feedcnt;

    /// <summary>
    /// Timer shared by the states. It starts at 0.7, which is already not above 1.0, so state 2
    /// moves to 3 on the first Update. In states 3 and 7 it limits hover checks to one every 0.1 s.
    /// </summary>
    float timecnt = 0.7f;
    /// <summary>
    /// Delay before LoadLevel in states 6 and 11. It starts at 0.2 s and is reset to 1.0 after each
    /// load call, so while the scene changes the call repeats at most once a second.
    /// </summary>
    float acrosstimer = 0.2f;

    /// <summary>
    /// hovernum value last acted on, so the hover sound plays once per change and not every 0.1 s.
    /// </summary>
    int hoverold;
    Color oldcolor;
    Color nowcolor;
    /// <summary>
    /// Mouse position minus the letterbox offsets, in map coordinates. Input.mousePosition and
    /// Texture2D.GetPixel both count from the bottom-left, so no vertical flip is needed.
    /// </summary>
    Vector2 nowpos;
    bool voice_sw;

    /// <summary>
    /// Full-screen state last seen, compared each frame with Screen.fullScreen to detect a change.
    /// </summary>
    bool oldFscreen;
    /// <summary>
    /// Half the extra width (x) or height (y) beyond 1280x720 when a full-screen display is not
    /// 16:9. It is added to draw positions and subtracted from the mouse position.
    /// </summary>
    float winaspx;
    float winaspy;

    /// <summary>
    /// Computes the letterbox offset before Start so that SetPos can apply it.
    /// </summary>
    void Awake()
    {
        oldFscreen = Screen.fullScreen;

        if (Screen.fullScreen == true)
        {
            // The display is taller than 16:9 when height*16 exceeds width*9. For 1920x1200, 19200
            // > 17280, so h = 1280*1200/1920 = 800 and winaspy = (800-720)/2 = 40. For 2560x1080
            // the else branch gives w ≈ 1706.7 and winaspx ≈ 213.3.
            if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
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
        FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 0.1f);
        // Both keys are set to the same value on entry. JumpMap later overwrites them when leaving
        // for another scene.
        PlayerPrefs.SetString("base", "CMap1");
        PlayerPrefs.SetString("from", "CMap1");

        // Every slot gets an empty texture first, so indices never loaded below hold a 0x0 texture
        // and not null.
        t2d = new Texture2D[size];
        for (int i = 0; i < size; i++)
        {
            t2d[i] = new Texture2D(0, 0);
        }

        bgblack = new Texture2D(0, 0);
        bgblack = LoadTexture2D("bgimage", "black");
        t2d[0] = LoadTexture2D("bgimage", "black");

        // t2d[1] is drawn, t2d[2] is sampled for hover and clicks in state 3, and t2d[3] is
        // scanned for the colour list. The lookups match only where t2d[2] uses the same colours
        // as t2d[3].
        t2d[1] = LoadTexture2D("map", "map_bg");        //白背景のマップ
        t2d[2] = LoadTexture2D("map", "map_bg_p");      //クリック位置カラーのマップ
        t2d[3] = LoadTexture2D("map", "map_bg_c");      //クリック位置不可視のマップ

        t2d[4] = LoadTexture2D("map", "s1_save");       //セーブ画像
        t2d[5] = LoadTexture2D("map", "s1_save_on");    //セーブ画像

        t2d[6] = LoadTexture2D("map", "s2_load");       //ロード画像
        t2d[7] = LoadTexture2D("map", "s2_load_on");    //ロード画像

        t2d[8] = LoadTexture2D("map", "s3_qsave");      //クイックセーブ画像
        t2d[9] = LoadTexture2D("map", "s3_qsave_on");   //クイックセーブ画像

        t2d[10] = LoadTexture2D("map", "s4_qload");     //クイックロード画像
        t2d[11] = LoadTexture2D("map", "s4_qload_on");  //クイックロード画像

        t2d[12] = LoadTexture2D("map", "s5_game");      //ゲームに戻る画像
        t2d[13] = LoadTexture2D("map", "s5_game_on");   //ゲームに戻る画像

        // Index 14 is skipped and keeps its empty texture.
        t2d[15] = LoadTexture2D("map", "character_1"); //恋人キャラクターちゃ？
        t2d[16] = LoadTexture2D("map", "character_2"); //恋人キャラクターちゃ？
        t2d[17] = LoadTexture2D("map", "character_3"); //恋人キャラクターちゃ？
        t2d[18] = LoadTexture2D("map", "character_4"); //恋人キャラクターちゃ？
        t2d[19] = LoadTexture2D("map", "character_5"); //恋人キャラクターちゃ？

        t2d[20] = LoadTexture2D("map", "Area1_off");    //キャラボタン確定色ちゃ？
        t2d[21] = LoadTexture2D("map", "Area1_keep");   //キャラボタン確定色ちゃ？
        t2d[22] = LoadTexture2D("map", "Area2_off");    //キャラボタン確定色ちゃ？
        t2d[23] = LoadTexture2D("map", "Area2_keep");   //キャラボタン確定色ちゃ？
        t2d[24] = LoadTexture2D("map", "Area3_out");    //キャラボタン確定色ちゃ？
        t2d[25] = LoadTexture2D("map", "Area3_keep");   //キャラボタン確定色ちゃ？
        t2d[26] = LoadTexture2D("map", "Area4_off");    //キャラボタン確定色ちゃ？
        t2d[27] = LoadTexture2D("map", "Area4_keep");   //キャラボタン確定色ちゃ？
        t2d[28] = LoadTexture2D("map", "Area5_out");    //キャラボタン確定色ちゃ？
        t2d[29] = LoadTexture2D("map", "Area5_keep");   //キャラボタン確定色ちゃ？

        t2d[30] = LoadTexture2D("map", "keep_1_on");    //キャラボタン確定画像
        t2d[31] = LoadTexture2D("map", "keep_1");       //キャラボタン確定画像
        t2d[32] = LoadTexture2D("map", "keep_2_on");    //キャラボタン確定画像
        t2d[33] = LoadTexture2D("map", "keep_2");       //キャラボタン確定画像
        t2d[34] = LoadTexture2D("map", "keep_3_on");    //キャラボタン確定画像
        t2d[35] = LoadTexture2D("map", "keep_3");       //キャラボタン確定画像
        t2d[36] = LoadTexture2D("map", "keep_4_on");    //キャラボタン確定画像
        t2d[37] = LoadTexture2D("map", "keep_4");       //キャラボタン確定画像
        t2d[38] = LoadTexture2D("map", "keep_5_on");    //キャラボタン確定画像
        t2d[39] = LoadTexture2D("map", "keep_5");       //キャラボタン確定画像
        t2d[40] = LoadTexture2D("map", "count_0");       //日数フラグ
        t2d[41] = LoadTexture2D("map", "count_1");       //日数フラグ
        t2d[42] = LoadTexture2D("map", "count_2");       //日数フラグ
        t2d[43] = LoadTexture2D("map", "count_3");       //日数フラグ
        t2d[44] = LoadTexture2D("map", "count_4");       //日数フラグ
        t2d[45] = LoadTexture2D("map", "count_5");       //日数フラグ
        t2d[46] = LoadTexture2D("map", "count_6");       //日数フラグ
        t2d[47] = LoadTexture2D("map", "count_7");       //日数フラグ
        t2d[48] = LoadTexture2D("map", "count_8");       //日数フラグ
        t2d[49] = LoadTexture2D("map", "count_9");       //日数フラグ
        t2d[50] = LoadTexture2D("map", "Level_0");       //日数フラグ
        t2d[51] = LoadTexture2D("map", "Level_1");       //日数フラグ
        t2d[52] = LoadTexture2D("map", "Level_2");       //日数フラグ
        t2d[53] = LoadTexture2D("map", "Level_3");       //日数フラグ
        t2d[54] = LoadTexture2D("map", "Level_4");       //日数フラグ
        t2d[55] = LoadTexture2D("map", "Level_5");       //日数フラグ
        t2d[56] = LoadTexture2D("map", "field_car");     //topの場所
        t2d[57] = LoadTexture2D("map", "field_lane");     //topの場所
        t2d[58] = LoadTexture2D("map", "field_town_1");      //topの場所
        t2d[59] = LoadTexture2D("map", "field_town_2");      //topの場所
        t2d[60] = LoadTexture2D("map", "field_town_3");      //topの場所
        t2d[61] = LoadTexture2D("map", "field_town_4");      //topの場所
        t2d[62] = LoadTexture2D("map", "field_town_5");      //topの場所

        t2d[63] = LoadTexture2D("map", "character_1_keep"); //恋人キャラクターちゃ？
        t2d[64] = LoadTexture2D("map", "character_2_keep"); //恋人キャラクターちゃ？
        t2d[65] = LoadTexture2D("map", "character_3_keep"); //恋人キャラクターちゃ？
        t2d[66] = LoadTexture2D("map", "character_4_keep"); //恋人キャラクターちゃ？
        t2d[67] = LoadTexture2D("map", "character_5_keep"); //恋人キャラクターちゃ？

        // Must run after Awake has set winaspx and winaspy, or the positions are not shifted.
        SetPos();

        LoadScenario();
        // LoadText must run before the flag copies below, which read map_flag_num.
        LoadText();
        // Needs t2d[3] loaded above. It scans every pixel, so its cost grows with image size times
        // the number of colours found.
        SetColorMap();

        mapnum = 0;
        typenum = 2;
        heroine_num = 0;
        selectmapnum = 0;

        // PlayerPrefs.GetString returns an empty string for a missing key, and int.Parse throws on
        // that.
        mapnumtxt = PlayerPrefs.GetString("map");
        mapnum = int.Parse(mapnumtxt);

        // Slot 1 is the kept place (0 for none), slot 2 picks the day image, slot 3 the field
        // image and slot 4 the level image. OnGUI uses all four as offsets.
        keepnum = map_flag_num[1];
        countnum = map_flag_num[2];
        fieldnum = map_flag_num[3];
        levelnum = map_flag_num[4];
        // Must follow the keepnum assignment, because hotspot 11 is disabled when keepnum is 0.
        SetSelectMap();
        // Rewrites the save file at once with its from line changed. This relies on text from
        // LoadText.
        SaveChange();
        CreateVoiceScript.instanse.StopVoice();

        CreateSoundScript.instanse.LoadSound("bg_d3");
    }

    /// <summary>
    /// Fills the draw positions. Slots 0 to 25 are reset to base values first, so each call applies
    /// the current offsets to them once.
    /// </summary>
    void SetPos()
    {
        pos[0] = new Vector2(107, 152);     //save移動位置セット
        pos[1] = new Vector2(501, 77);     //枚数確認移動位置セット
        pos[2] = new Vector2(863, 156);     //save移動位置セット
        pos[3] = new Vector2(1169, 457);     //save移動位置セット
        pos[4] = new Vector2(1169, 490);     //save移動位置セット
        pos[5] = new Vector2(1169, 524);     //save移動位置セット
        pos[6] = new Vector2(1169, 558);     //save移動位置セット
        pos[7] = new Vector2(1169, 592);     //save移動位置セット
        pos[8] = new Vector2(17, 98);     //システムボタン左上からの位置
        pos[9] = new Vector2(15, 565);     //システムボタン左上からの位置
        pos[10] = new Vector2(0, 0);     //システムボタン左上からの位置
        pos[11] = new Vector2(424, 395);     //keepフラグが立つときの移動位置
        pos[12] = new Vector2(694, 261);     //keepフラグが立つときの移動位置
        pos[13] = new Vector2(809, 333);     //keepフラグが立つときの移動位置
        pos[14] = new Vector2(469, 117);     //keepフラグが立つときの移動位置
        pos[15] = new Vector2(517, 197);     //keepフラグが立つときの移動位置
        pos[16] = new Vector2(493, 307);     //keepフラグが立つときの移動位置
        pos[17] = new Vector2(172, 153);     //moveGUI_1が立つときの移動位置
        pos[18] = new Vector2(50, 260);     //moveGUI_2が立つときの移動位置
        pos[19] = new Vector2(72, 153);     //moveGUI_3が立つときの移動位置
        pos[20] = new Vector2(265, 165);     //moveGUI_4が立つときの移動位置
        pos[21] = new Vector2(0, 18);     //moveGUI_5が立つときの移動位置
        pos[22] = new Vector2(386, 18);     //moveGUI_5が立つときの移動位置
        pos[23] = new Vector2(819, 18);     //moveGUI_5が立つときの移動位置

        pos[24] = new Vector2(0, 0);     //moveGUI_5が立つときの移動位置
        pos[25] = new Vector2(0, 0);     //moveGUI_5が立つときの移動位置

        // Slots never given a value above stay at zero before the shift, so they end up at exactly
        // the offset.
        for (int i = 0; i < 30; i++)
        { 
            pos[i].x = pos[i].x + winaspx;
            pos[i].y = pos[i].y + winaspy;
        }
    }

    /// <summary>
    /// Enables hotspot slots 0–29, then turns off 3 and 5. Slots 30–45 keep their default false.
    /// </summary>
    void SetSelectMap()
    {
        for (int i = 0; i < 30; i++)
        {
            map_flag_sw[i] = true;
        }
        map_flag_sw[3] = false;
        map_flag_sw[5] = false;
        // Hotspot 11 acts on the kept place, so it is off when nothing is kept.
        if (keepnum == 0)
        {
            map_flag_sw[11] = false;
        }
    }

    /// <summary>
    /// Builds colorval from t2d[3], column by column. A pixel is new when it differs from every
    /// stored colour, and then it is appended.
    /// </summary>
    void SetColorMap()
    {
        int count = 0;
        for (int i = 0; i < t2d[3].width; i++)
        {
            for (int j = 0; j < t2d[3].height; j++)
            {
                nowcolor = t2d[3].GetPixel(i, j);
                // The loop also compares against the next, still-empty slot, which holds
                // Color(0,0,0,0). A fully transparent black pixel therefore never reaches count ==
                // colornum and is never stored. For example, with 2 colours stored (colornum 3), a
                // new colour differs from slots 0, 1 and 2, giving count 3.
                for (int k = 0; k < colornum; k++)
                {
                    if (nowcolor == colorval[k])
                    {
                        //同じカラーがあった
                    }
                    else
                    {
                        count++;
                    }
                }
                if (colornum == count && colornum < colorval.Length)
                {
                    // colorval has 30 slots. Colours past the 29th of a click map are not stored.
                    colorval[colornum - 1] = nowcolor;
                    colornum++;
                }
                // Reset for the next pixel.
                count = 0;
            }
        }
    }

    void Update()
    {
        // Letterbox offsets are removed so that the position indexes the 1280x720 click maps
        // directly.
        nowpos = Input.mousePosition;
        nowpos.x -= winaspx;
        nowpos.y -= winaspy;

        // Start sets timecnt to 0.7, so this state passes to 3 on the first frame.
        if (typenum == 2)                   //フェードイン終了
        {
            if (timecnt > 1.0f)
            {
                timecnt -= Time.deltaTime;
            }
            else
            {
                typenum = 3;
            }
        }

        if (typenum == 3)
        {
            // The click is handled with the hover value from the previous check, before the 0.1 s
            // refresh below.
            if (Input.GetMouseButtonDown(0))            //combボタンをクリック
            {
                GetPixelColor1();
            }
            if (timecnt > 0f)
            {
                timecnt -= Time.deltaTime;
            }
            else
            {
                // Hover sampling is limited to every 0.1 s, not every frame.
                timecnt = 0.1f;
                nowcolorreturn1();

                if (hovernum != hoverold)
                {
                    hoverold = hovernum;
                    if (hovernum != -1)
                    {
                        // The sound plays on entering an enabled hotspot or any index above 11,
                        // and not on -1 or on a disabled place.
                        if (map_flag_sw[hovernum] == true || hovernum > 11)
                        {
                            CreateSeScript.instanse.LoadSE("sys_over");
                        }
                    }
                    
                }
            }
        }
        // State 7 samples t2d[5] in place of t2d[2]. hovernum is not reset there, so it keeps its
        // last match.
        if (typenum == 7)
        {
            if (Input.GetMouseButtonDown(0))            //combボタンをクリック
            {
                GetPixelColor2();
            }
            if (timecnt > 0f)
            {
                timecnt -= Time.deltaTime;
            }
            else
            {
                timecnt = 0.1f;
                nowcolorreturn2();

                if (hovernum != hoverold)
                {
                    // Both branches record the new value and play the sound, so every change of
                    // hovernum sounds here with no enable check.
                    if (hovernum == 14)
                    {
                        hoverold = hovernum;
                        CreateSeScript.instanse.LoadSE("sys_over");
                    }
                    else
                    {
                        hoverold = hovernum;
                        CreateSeScript.instanse.LoadSE("sys_over");
                    }
                }
            }
        }
        // Single-frame state: it starts a 1.5 s fade and moves to 5 with a 0.5 s wait.
        if (typenum == 4)                   //フェードインマップ画面
        {
            typenum = 5;
            FadeInOutScript.StartAlphaFade(Color.black, false, 1.5f, 0.0f);
            timecnt = 0.5f;
        }
        else if (typenum == 5)              //フェードイン終了
        {
            // The wait ends after 0.5 s or on any click or key, whichever comes first. Both paths
            // go to state 7 with the same fade.
            if (timecnt > 0.0f)
            {
                timecnt -= Time.deltaTime;
                if (Input.GetMouseButtonDown(0) ||
                    Input.anyKeyDown)               //閉じる
                {
                    typenum = 7;
                    FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 0.0f);
                }
            }
            else
            {
                typenum = 7;
                FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 0.0f);
            }
        }
        else if (typenum == 6)                  //クリック後
        {
            if (Input.GetMouseButtonDown(0) || Input.anyKeyDown)   //閉じる
            {
                // Covers the screen black at once if the player clicks during the wait.
                blsw = true;
            }
            acrosstimer -= Time.deltaTime;
            if (acrosstimer < 0f && levelname != string.Empty)
            {
                Debug.Log("lebelname = " + levelname);
                Application.LoadLevel(levelname);
                acrosstimer = 1.0f;
            }
        }

        // Same timing as the 4/5 pair, but it returns to the interactive map, state 3.
        if (typenum == 8)                   //フェードインマップ画面
        {
            typenum = 9;
            FadeInOutScript.StartAlphaFade(Color.black, false, 1.5f, 0.0f);
            timecnt = 0.5f;
        }
        else if (typenum == 9)              //フェードイン終了
        {
            if (timecnt > 0.0f)
            {
                timecnt -= Time.deltaTime;
                if (Input.GetMouseButtonDown(0) ||
                    Input.anyKeyDown)               //閉じる
                {
                    typenum = 3;
                    FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 0.0f);
                }
            }
            else
            {
                typenum = 3;
                FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 0.0f);
            }
        }

        // Entered from JumpMap for save, load and config. This state starts a 3 s fade and hands
        // over to 11.
        if (typenum == 10)              //フェードアウト
        {
            typenum = 11;
            FadeInOutScript.StartAlphaFade(Color.black, false, 3.0f, 0.0f);
        }
        else if (typenum == 11)         //フェードアウト終了
        {
            if (Input.GetMouseButtonDown(0) || Input.anyKeyDown)   //閉じる
            {
                blsw = true;
            }
            // Same wait-and-load as state 6, keyed on the levelname set by JumpMap.
            acrosstimer -= Time.deltaTime;
            if (acrosstimer < 0f && levelname != string.Empty)
            {
                Application.LoadLevel(levelname);
                acrosstimer = 1.0f;
            }
        }

        if (typenum == 12)              //待機
        {

        }

        // Runs every frame in every state, so a mode change is noticed even during fades.
        ChackFullScWin();
        if (Screen.fullScreen == false)
        {
            // Outside full screen the window is pulled back to 1280x720 whenever its size differs.
            if (Screen.width != 1280 || Screen.height != 720)
            {
                Screen.SetResolution(1280, 720, false);
            }
        }
    }

    /// <summary>
    /// Advances a full-screen switch by one step per call. On a change it records the new mode,
    /// starts a fade, sets a 0.8 s countdown and requests a resolution. Step 1 waits for the
    /// countdown and covers the screen black. Step 2 goes windowed 1280x720. Step 3 applies the
    /// final resolution, recomputes the offsets and calls SetPos. Step 4 removes the cover and
    /// fades back.
    /// </summary>
    void ChackFullScWin()
    {
        // Counts down and clamps at 0, so that the exact equality test for step 1 can succeed.
        if (feedcnt != 0)
        {
            feedcnt -= Time.deltaTime;
            if (feedcnt < 0)
            {
                feedcnt = 0;
            }
        }

        if (cfwcnt == 5)
        {
            oldFscreen = Screen.fullScreen;
            cfwcnt = 0;
        }
        else if (cfwcnt == 4)
        {
            cfwcnt = 0;
            blsw = false;
            FadeInOutScript.StartAlphaFade(Color.black, true, 1.0f, 0.1f);
        }
        else if (cfwcnt == 3)
        {
            // oldFscreen holds the mode recorded when the switch began, and that mode is the one
            // applied now.
            if (oldFscreen == true)
            {
                if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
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
                SetPos();
            }
            else
            {
                Screen.SetResolution(1280, 720, false);
                // Windowed mode has no letterbox, so both offsets are cleared before SetPos.
                winaspx = 0;
                winaspy = 0;
                SetPos();
            }
            cfwcnt = 4;
        }
        else if (cfwcnt == 2)
        {
            Screen.SetResolution(1280, 720, false);
            cfwcnt = 3;
        }
        else if (cfwcnt == 1 && feedcnt == 0)
        {
            blsw = true;
            cfwcnt = 2;
        }
        else if (oldFscreen != Screen.fullScreen && cfwcnt == 0)
        {
            oldFscreen = Screen.fullScreen;
            cfwcnt = 1;
            FadeInOutScript.StartAlphaFade(Color.black, false, 1.5f, 0.1f);
            feedcnt = 0.8f;

            // oldFscreen was just updated to the new mode. When that mode is full screen, a
            // windowed 1280x720 is requested here. Otherwise a full-screen size matching the
            // display aspect is requested, and step 3 applies the final mode either way.
            if (oldFscreen == true)
            {
                Screen.SetResolution(1280, 720, false);
            }
            else
            {
                if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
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
    }

    /// <summary>
    /// Handles a full-screen change in one call, without fades or black cover. When entering full
    /// screen it first sets windowed 1280x720 and then requests the aspect-matched full-screen
    /// size.
    /// </summary>
    void ChackFullScreen()
    {
        if (oldFscreen != Screen.fullScreen)
        {
            oldFscreen = Screen.fullScreen;
            if (Screen.fullScreen == true)
            {
                if (Screen.currentResolution.height * 16 > Screen.currentResolution.width * 9)
                {
                    float h = 1280f * Screen.currentResolution.height / Screen.currentResolution.width;
                    Screen.SetResolution(1280, 720, false);
                    Screen.SetResolution(1280, (int)h, true);
                    winaspy = (h - 720) / 2;

                }
                else
                {
                    float w = 720f * Screen.currentResolution.width / Screen.currentResolution.height;
                    Screen.SetResolution(1280, 720, false);
                    Screen.SetResolution((int)w, 720, true);
                    winaspx = (w - 1280) / 2;
                }
                SetPos();
            }
            else
            {
                Screen.SetResolution(1280, 720, false);
                winaspx = 0;
                winaspy = 0;
                SetPos();
            }
        }
    }

    /// <summary>
    /// Sets hovernum from t2d[2] at the mouse. Unfilled colorval slots hold Color(0,0,0,0), so a
    /// fully transparent pixel matches the first of them.
    /// </summary>
    void nowcolorreturn1()                           //今現在の色をとる
    {
        hovernum = -1;
        nowcolor = t2d[2].GetPixel((int)nowpos.x, (int)nowpos.y);
        // Slot 0 is skipped, so the colour first met by SetColorMap is never a hotspot.
        for (int j = 0; j < colorval.Length; j++)
        {
            if (colorval[j] == nowcolor)
            {
                if (j != 0)
                {
                    hovernum = j;
                    // Pushing j past the end stops the loop at the first match. Unlike
                    // nowcolorreturn2, hovernum is reset to -1 when nothing matches.
                    j = colorval.Length + 1;
                }
            }
        }
    }
    /// <summary>
    /// Lookup against t2d[5] for state 7. With no early exit, the last matching slot wins.
    /// </summary>
    void nowcolorreturn2()                           //今現在の色をとる
    {
        // hovernum is not reset here, so the last hotspot index stays set while the mouse is over a
        // colour with no match.
        nowcolor = t2d[5].GetPixel((int)nowpos.x, (int)nowpos.y);
        for (int j = 0; j < colorval.Length; j++)
        {
            if (colorval[j] == nowcolor)
            {
                if (j != 0)
                {
                    hovernum = j;
                }
            }
        }
    }

    /// <summary>
    /// Handles a click in state 3. jumpnum is set before each JumpMap call because JumpMap reads
    /// it, and slot 0 is ignored as in the hover lookup.
    /// </summary>
    void GetPixelColor1()                   //選択場所のカラーを取る
    {
        nowcolor = t2d[2].GetPixel((int)nowpos.x, (int)nowpos.y);
        for (int j = 0; j < colorval.Length; j++)
        {
            if (colorval[j] == nowcolor)
            {
                if (j != 0)
                {
                    jumpnum = j;
                    JumpMap();
                }
            }
        }
    }
    /// <summary>
    /// Called only from state 7. JumpMap acts only when typenum is 3, so clicks here set jumpnum
    /// and log it, with no other effect.
    /// </summary>
    void GetPixelColor2()                   //選択場所のカラーを取る
    {
        nowcolor = t2d[5].GetPixel((int)nowpos.x, (int)nowpos.y);
        for (int j = 0; j < colorval.Length; j++)
        {
            if (colorval[j] == nowcolor)
            {
                if (j != 0)
                {
                    jumpnum = j;
                    JumpMap();
                }
            }
        }
    }
    /// <summary>
    /// Acts on jumpnum in state 3. Places 1–5 and the kept-place hotspot 11 go to the game if
    /// enabled. 6, 7 and 10 take a screenshot and fade out to a scene. 8 quick-saves and stays on
    /// the map. 9 quick-loads and waits in state 6. Other indices only log.
    /// </summary>
    void JumpMap()
    {
        bool bsw = false;
        Debug.Log("jumpnum = " + jumpnum);
        if (typenum == 3)           //システムボタン
        {
            // && binds tighter than ||, so this reads (1 to 5) or 11.
            if (jumpnum > 0 && jumpnum < 6 || jumpnum == 11)
            {
                if (map_flag_sw[jumpnum] == true)
                {
                    Debug.Log("jump " + hovernum);
                    bsw = true;
                }
            }
            else if (jumpnum == 6)  //save
            {
                // The thumbnail is requested before the state change. CaptureScreenshot writes at
                // the end of the frame.
                Screenshotcap();
                typenum = 10;
                levelname = "SaveScene";

                CreateSeScript.instanse.LoadSE("sys_yes");
            }
            else if (jumpnum == 7)  //load
            {
                Screenshotcap();
                typenum = 10;
                levelname = "LoadScene";

                CreateSeScript.instanse.LoadSE("sys_yes");
            }
            else if (jumpnum == 8)  //qsave
            {
                // Quick save leaves typenum unchanged, so the map stays interactive.
                QSaveQLoadScript.instanse.Qsavewrite();
                CreateSeScript.instanse.LoadSE("sys_yes");
            }
            else if (jumpnum == 9)  //qload
            {
                typenum = 6;
                levelname = "GameMain";
                QSaveQLoadScript.instanse.LoadPageLoad(0);
                PlayerPrefs.SetString("from", "GameMap");
                PlayerPrefs.SetString("base", "LoadGame");

                CreateSeScript.instanse.LoadSE("sys_yes");
            }
            else if (jumpnum == 10)  //config
            {
                Screenshotcap();
                typenum = 10;
                levelname = "GameConfig";

                CreateSeScript.instanse.LoadSE("sys_yes");
            }
            // Order matters here: SaveSystem calls getjump, which needs jumpnum, and the written
            // save is what GameMain will read.
            if (bsw == true)            //各ボタンにかんする次のシーンへ
            {
                CreateSeScript.instanse.LoadSE("sys_start");
                typenum = 6;
                levelname = "GameMain";
                PlayerPrefs.SetString("from", "LoadScene");
                PlayerPrefs.SetString("base", "GameMain");

                SaveSystem();
                FadeInOutScript.StartAlphaFade(Color.black, false, 1.5f, 0f);
            }
        }
    }

    /// <summary>
    /// Logs the click-map colour under the mouse, to help work out hotspot colours.
    /// </summary>
    void ChackPixel()
    {
        nowcolor = t2d[2].GetPixel((int)nowpos.x, (int)nowpos.y);
        Debug.Log("nowcolor= " + nowcolor);
    }

    //スクリーンキャプチャ
    void Screenshotcap()
    {
        // Writes to the SaveData folder next to the game's data folder. A later save, load or
        // config visit overwrites the same file name.
        Application.CaptureScreenshot(Application.dataPath + "/../GameMaterial/SaveData/" + "thumbnail" + "99" + ".png");
    }

    /// <summary>
    /// Draws in order, so later images cover earlier ones. States 3, 4, 5, 10, 11 and 12 show the
    /// map, states 6 to 9 show the other layout, and the black cover is always last.
    /// </summary>
    void OnGUI()
    {
        if(typenum == 3 ||
           typenum == 4 ||
           typenum == 5||
           typenum == 10 ||
           typenum == 11 ||
           typenum == 12)                                            //通常マップ画面
        {
            // The background sits at the letterbox offset, while all other layers use pos, which
            // SetPos has already shifted.
            GUI.DrawTexture(new Rect(winaspx, winaspy, t2d[1].width, t2d[1].height), t2d[1]);                //白背景のマップ
            // Images are picked by offset. countnum 0 draws t2d[41], which is count_1, and
            // countnum 2 draws t2d[43]. Field and level images start at 56 and 50.
            GUI.DrawTexture(new Rect(pos[21].x, pos[21].y, t2d[41 + countnum].width, t2d[41 + countnum].height), t2d[41 + countnum]);
            GUI.DrawTexture(new Rect(pos[22].x, pos[22].y, t2d[56 + fieldnum].width, t2d[56 + fieldnum].height), t2d[56 + fieldnum]);
            GUI.DrawTexture(new Rect(pos[23].x, pos[23].y, t2d[50 + levelnum].width, t2d[50 + levelnum].height), t2d[50 + levelnum]);

            // The kept place shows its keep area. Hovering hotspot 11 adds the keep portrait at
            // pos[8] and swaps the keep button at pos[9] for its _on image. If the place is
            // disabled, only its off image is drawn.
            if (keepnum == 1)                      //亮keep
            {
                if (map_flag_sw[1] == true)
                {
                    GUI.DrawTexture(new Rect(pos[11].x, pos[11].y, t2d[21].width, t2d[21].height), t2d[21]);
                    if(hovernum == 11)
                        GUI.DrawTexture(new Rect(pos[8].x, pos[8].y, t2d[63].width, t2d[63].height), t2d[63]);
                    if (hovernum == 11)
                        GUI.DrawTexture(new Rect(pos[9].x, pos[9].y, t2d[30].width, t2d[30].height), t2d[30]);
                    else
                        GUI.DrawTexture(new Rect(pos[9].x, pos[9].y, t2d[31].width, t2d[31].height), t2d[31]);
                }
                else
                {
                    GUI.DrawTexture(new Rect(pos[11].x, pos[11].y, t2d[20].width, t2d[20].height), t2d[20]);
                }

            }
            if (keepnum == 2)                      //明莉keep
            {
                if (map_flag_sw[2] == true)
                {
                    GUI.DrawTexture(new Rect(pos[12].x, pos[12].y, t2d[23].width, t2d[23].height), t2d[23]);
                    if (hovernum == 11)
                        GUI.DrawTexture(new Rect(pos[8].x, pos[8].y, t2d[64].width, t2d[64].height), t2d[64]);
                    if (hovernum == 11)
                        GUI.DrawTexture(new Rect(pos[9].x, pos[9].y, t2d[32].width, t2d[32].height), t2d[32]);
                    else
                        GUI.DrawTexture(new Rect(pos[9].x, pos[9].y, t2d[33].width, t2d[33].height), t2d[33]);
                }
                else
                {
                    GUI.DrawTexture(new Rect(pos[12].x, pos[12].y, t2d[22].width, t2d[22].height), t2d[22]);
                }

            }
            // These two areas are drawn unconditionally, and there is no keep branch for keepnum 3
            // or 5.
            if (true)                      //Täme
            {
                GUI.DrawTexture(new Rect(pos[13].x, pos[13].y, t2d[24].width, t2d[24].height), t2d[24]);

            }
            if (keepnum == 4)                      //仁香keep
            {
                if (map_flag_sw[4] == true)
                {
                    GUI.DrawTexture(new Rect(pos[14].x, pos[14].y, t2d[27].width, t2d[27].height), t2d[27]);
                    if (hovernum == 11)
                        GUI.DrawTexture(new Rect(pos[8].x, pos[8].y, t2d[66].width, t2d[66].height), t2d[66]);
                    if (hovernum == 11)
                        GUI.DrawTexture(new Rect(pos[9].x, pos[9].y, t2d[36].width, t2d[36].height), t2d[36]);
                    else
                        GUI.DrawTexture(new Rect(pos[9].x, pos[9].y, t2d[37].width, t2d[37].height), t2d[37]);
                }
                else
                {
                    GUI.DrawTexture(new Rect(pos[14].x, pos[14].y, t2d[26].width, t2d[26].height), t2d[26]);
                }

            }
            if (true)                      //nine_are
            {
                GUI.DrawTexture(new Rect(pos[15].x, pos[15].y, t2d[28].width, t2d[28].height), t2d[28]);

            }

            // A portrait is shown only for an enabled place that is not the kept one. Because
            // SetSelectMap disables 3 and 5, their portraits stay hidden unless map_flag_sw
            // changes.
            if (map_flag_sw[1] == true && keepnum != 1 && hovernum == 1)
            {
                GUI.DrawTexture(new Rect(pos[8].x, pos[8].y, t2d[15].width, t2d[15].height), t2d[15]);
            }
            if (map_flag_sw[2] == true && keepnum != 2 && hovernum == 2)
            {
                GUI.DrawTexture(new Rect(pos[8].x, pos[8].y, t2d[16].width, t2d[16].height), t2d[16]);
            }
            if (map_flag_sw[3] == true && keepnum != 3 && hovernum == 3)
            {
                GUI.DrawTexture(new Rect(pos[8].x, pos[8].y, t2d[17].width, t2d[17].height), t2d[17]);
            }
            if (map_flag_sw[4] == true && keepnum != 4 && hovernum == 4)
            {
                GUI.DrawTexture(new Rect(pos[8].x, pos[8].y, t2d[18].width, t2d[18].height), t2d[18]);
            }
            if (map_flag_sw[5] == true && keepnum != 5 && hovernum == 5)
            {
                GUI.DrawTexture(new Rect(pos[8].x, pos[8].y, t2d[19].width, t2d[19].height), t2d[19]);
            }

            // System buttons 6 to 10 each pair a normal image with an _on image shown while
            // hovered, at pos[3] to pos[7].
            if (hovernum == 6)
            {
                GUI.DrawTexture(new Rect(pos[3].x, pos[3].y, t2d[5].width, t2d[5].height), t2d[5]);
            }
            else
            {
                GUI.DrawTexture(new Rect(pos[3].x, pos[3].y, t2d[4].width, t2d[4].height), t2d[4]);
            }
            if (hovernum == 7)
            {
                GUI.DrawTexture(new Rect(pos[4].x, pos[4].y, t2d[7].width, t2d[7].height), t2d[7]);
            }
            else
            {
                GUI.DrawTexture(new Rect(pos[4].x, pos[4].y, t2d[6].width, t2d[6].height), t2d[6]);
            }
            if (hovernum == 8)
            {
                GUI.DrawTexture(new Rect(pos[5].x, pos[5].y, t2d[9].width, t2d[9].height), t2d[9]);
            }
            else
            {
                GUI.DrawTexture(new Rect(pos[5].x, pos[5].y, t2d[8].width, t2d[8].height), t2d[8]);
            }
            if (hovernum == 9)
            {
                GUI.DrawTexture(new Rect(pos[6].x, pos[6].y, t2d[11].width, t2d[11].height), t2d[11]);
            }
            else
            {
                GUI.DrawTexture(new Rect(pos[6].x, pos[6].y, t2d[10].width, t2d[10].height), t2d[10]);
            }
            if (hovernum == 10)
            {
                GUI.DrawTexture(new Rect(pos[7].x, pos[7].y, t2d[13].width, t2d[13].height), t2d[13]);
            }
            else
            {
                GUI.DrawTexture(new Rect(pos[7].x, pos[7].y, t2d[12].width, t2d[12].height), t2d[12]);
            }
        }
        else if (typenum == 6 ||
                 typenum == 7 ||
                 typenum == 8 ||
                 typenum == 9)                                            //save load画面
        {
            // Also drawn in state 6, which follows a place choice or quick load, so this layout
            // shows during the wait before the scene loads.
            GUI.DrawTexture(new Rect(winaspx, winaspy, t2d[4].width, t2d[4].height), t2d[4]);                //save背景

            // The image at pos[10] depends on whether hotspot 2 is enabled and hovered. pos[10] is
            // (0,0) plus the offsets.
            if (map_flag_sw[2] == true)
            {
                if (hovernum == 2)
                {
                    GUI.DrawTexture(new Rect(pos[10].x, pos[10].y, t2d[16].width, t2d[16].height), t2d[16]);
                }
                else
                {
                    GUI.DrawTexture(new Rect(pos[10].x, pos[10].y, t2d[15].width, t2d[15].height), t2d[15]);
                }
            }
            else
            {
                GUI.DrawTexture(new Rect(pos[10].x, pos[10].y, t2d[17].width, t2d[17].height), t2d[17]);
            }

            // Hover index 18 swaps the image at pos[22].
            if (hovernum == 18)
            {
                GUI.DrawTexture(new Rect(pos[22].x, pos[22].y, t2d[8].width, t2d[8].height), t2d[8]);
            }
            else
            {
                GUI.DrawTexture(new Rect(pos[22].x, pos[22].y, t2d[7].width, t2d[7].height), t2d[7]);
            }
        }
        // Drawn last so that it hides everything during scene waits and full-screen switches.
        if (blsw)   //クリック後黒くする
        {
            GUI.DrawTexture(new Rect(winaspx, winaspy, bgblack.width, bgblack.height), bgblack);
        }
    }

    /// <summary>
    /// Turns jumpnum, or keepnum when jumpnum is 11, into a label and finds the first scenario line
    /// equal to it. That index becomes text_num.
    /// </summary>
    void getjump()
    {
        int i = 0;
        string label = string.Empty;
        if (jumpnum == 1)           //霧矢
        {
            label += "*b_hachi";
        }
        else if (jumpnum == 2)           //舞衣
        {
            label += "*b_akiba";
        }
        else if (jumpnum == 3)           //楓
        {
            label += "*b_tyuou";
        }
        else if (jumpnum == 4)           //穂乃
        {
            label += "*b_ikebu";
        }
        else if (jumpnum == 5)           //美奈
        {
            label += "*b_sinzy";
        }
        else if (jumpnum == 11)         //キープ番号から自動取得
        {
            if (keepnum == 1)           //霧矢
            {
                label += "*b_hachi";
            }
            else if (keepnum == 2)           //舞衣
            {
                label += "*b_akiba";
            }
            else if (keepnum == 3)           //楓
            {
                label += "*b_tyuou";
            }
            else if (keepnum == 4)           //穂乃
            {
                label += "*b_ikebu";
            }
            else if (keepnum == 5)           //美奈
            {
                label += "*b_sinzy";
            }
        }
        Debug.Log("stg= " + label);
        // The whole line must match, and the split in LoadScenario removed only line breaks. If no
        // line equals the label, i runs past the end and the array access throws.
        while (true)
        {
            if (texts[i].Equals(label))
            {
                text_num = i;                   //テキスト初期位置をセットする
                break;
            }
            i++;
        }
        Debug.Log("jump sarch end");
    }

    void SaveChange()
    {
        StreamWriter sw = new StreamWriter(Application.dataPath + "/../GameMaterial/SaveData/" + "savedata" + "99" + "d"
                                       , false
                                       , System.Text.Encoding.UTF8);
        for (int i = 0; i < text.Length; i++)
        {
            if(i == 13)
            {
                sw.WriteLine("from " + "CMap1");
            }
            else
            {
                sw.WriteLine(text[i]);
            }
        }
        sw.Flush();
        sw.Close();
    }

    void SaveSystem()
    {
        getjump();
        StreamWriter sw = new StreamWriter(Application.dataPath + "/../GameMaterial/SaveData/" + "savedata" + "99" + "d"
                               ,false
                               , System.Text.Encoding.UTF8);

        string nowtext = "nowtext 仕掛ける場所は・・・。";
        nowtext = "nowtext ターゲットは…。";

        for (int i = 0; i < text.Length; i++)
        {
            if (i == 1)
            {
                sw.WriteLine("text_num " + text_num.ToString());
            }
            else if (i == 10)
            {
                sw.WriteLine("voice empty");
            }
            else if (i == 11)
            {
                sw.WriteLine("name empty");
            }
            else if (i == 12)
            {
                sw.WriteLine(nowtext);
            }
            else if(i == 13)
            {
                sw.WriteLine("from " + "GameMain");
            }
            else
            {
                sw.WriteLine(text[i]);
            }
        }
        sw.Flush();
        sw.Close();
    }

    /// <summary>
    /// Prefers the plain data.txt. If it is absent, data.dsm is read, decrypted and split the same
    /// way. Blank lines are dropped either way.
    /// </summary>
    void LoadScenario()
    {
        var path = Application.dataPath + "/../GameMaterial/data.txt";
        if (System.IO.File.Exists(path) == true)
        {
            var file = new System.IO.FileInfo(path);
            try
            {
                using (var sr = new System.IO.StreamReader(file.OpenRead(), System.Text.Encoding.UTF8))
                {
                    var splitter = new char[] { '\r', '\n' };
                    texts = sr.ReadToEnd().Split(splitter, System.StringSplitOptions.RemoveEmptyEntries);
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                Debug.Log("シナリオファイルが見つかりません。");
            }
        }
        else
        {
            path = Application.dataPath + "/../GameMaterial/data.dsm";
            StreamReader sr = new StreamReader(path);
            string encrypted = sr.ReadToEnd();
            sr.Close();
            string decrypted = DecryptString(encrypted, "pass");
            var splitter = new char[] { '\r', '\n' };
            texts = decrypted.Split(splitter, System.StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>
    /// Decodes the Base64 text and decrypts it with RijndaelManaged, whose defaults are a 256-bit
    /// key, 128-bit block, CBC and PKCS7 padding. Key and IV both come from the password, so the
    /// same password always gives the same pair.
    /// </summary>
    public static string DecryptString(string sourceString, string password)
    {
        var rijndaelManaged = new RijndaelManaged();
        byte[] key, iv;
        GenerateKeyFromPassword(password, rijndaelManaged.KeySize, out key, rijndaelManaged.BlockSize, out iv);
        rijndaelManaged.Key = key;
        rijndaelManaged.IV = iv;

        byte[] sourceBytes = System.Convert.FromBase64String(sourceString);
        var decryptor = rijndaelManaged.CreateDecryptor();
        var decryptBytes = decryptor.TransformFinalBlock(sourceBytes, 0, sourceBytes.Length);
        decryptor.Dispose();
        return Encoding.UTF8.GetString(decryptBytes);
    }
    /// <summary>
    /// Derives key and IV with PBKDF2 (Rfc2898DeriveBytes) at 1000 iterations. Consecutive GetBytes
    /// calls continue one output stream, so with the defaults the key is the first 32 bytes and the
    /// IV the next 16.
    /// </summary>
    static void GenerateKeyFromPassword(string password, int keySize, out byte[] key, int blockSize, out byte[] iv)
    {
        var rgbSalt = Encoding.UTF8.GetBytes("saltは必ず8バイト以上");

        //キーとIVを生成する
        var rfc2898 = new Rfc2898DeriveBytes(password, rgbSalt);
        rfc2898.IterationCount = 1000;
        key = rfc2898.GetBytes(keySize / 8);
        iv = rfc2898.GetBytes(blockSize / 8);
    }

    /// <summary>
    /// Reads the save file into text, then takes numeric values from every line containing flag.
    /// Names not listed below are ignored.
    /// </summary>
    void LoadText()
    {
        var fileInfosave = new System.IO.FileInfo(Application.dataPath + "/../GameMaterial/SaveData/" + "savedata" + "99" + "d");
        try
        {
            using (var sr = new System.IO.StreamReader(fileInfosave.OpenRead(), System.Text.Encoding.UTF8))
            {
                var splitter = new char[] { '\r', '\n' };
                text = sr.ReadToEnd().Split(splitter, System.StringSplitOptions.RemoveEmptyEntries);
            }
        }
        catch (System.IO.FileNotFoundException)
        {
            Debug.Log("シナリオファイルが見つかりません。");
        }
        string[] subtexts;
        char[] splitter2 = { ' ', '=' };
        for (int i = 0; i < text.Length; i++)
        {
            // A flag line is split on spaces and '=', so "flag keep_num = 2" gives subtexts[1] as
            // the name and subtexts[2] as the value. Any line containing "flag" with fewer than
            // three tokens throws here.
            if (text[i].IndexOf("flag") != -1)
            {
                subtexts = text[i].Split(splitter2, System.StringSplitOptions.RemoveEmptyEntries);
                if (subtexts[1] == "keep_num")
                {
                    map_flag_num[1] = int.Parse(subtexts[2]);
                }
                else if (subtexts[1] == "day_count")
                {
                    map_flag_num[2] = int.Parse(subtexts[2]);
                }
                else if (subtexts[1] == "fieldnum")
                {
                    map_flag_num[3] = int.Parse(subtexts[2]);
                }
                else if (subtexts[1] == "levelnum")
                {
                    map_flag_num[4] = int.Parse(subtexts[2]);
                }
                else if (subtexts[1] == "yuzu_hachi")
                {
                    map_flag_num[5] = int.Parse(subtexts[2]);
                }
                else if (subtexts[1] == "maih_akiba")
                {
                    map_flag_num[6] = int.Parse(subtexts[2]);
                }
                else if (subtexts[1] == "kaed_tyuou")
                {
                    map_flag_num[7] = int.Parse(subtexts[2]);
                }
                else if (subtexts[1] == "hono_ikebu")
                {
                    map_flag_num[8] = int.Parse(subtexts[2]);
                }
                else if (subtexts[1] == "mina_sinzy")
                {
                    map_flag_num[9] = int.Parse(subtexts[2]);
                }
                else if (subtexts[1] == "f.Get10")
                {
                    map_flag_num[10] = int.Parse(subtexts[2]);
                }
                else if (subtexts[1] == "f.Get11")
                {
                    map_flag_num[11] = int.Parse(subtexts[2]);
                }
            }
        }
    }

    /// <summary>
    /// Reads a whole file into memory. Closing the BinaryReader also closes the FileStream beneath
    /// it, and a missing file throws from the FileStream constructor.
    /// </summary>
    byte[] LoadBytes(string path)
    {
        System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        byte[] result = reader.ReadBytes((int)reader.BaseStream.Length);
        reader.Close();
        return result;
    }
    /// <summary>
    /// Loads a PNG from GameMaterial/&lt;folder&gt;/&lt;name&gt;.png beside the data folder.
    /// LoadImage resizes the 0x0 texture to the image's own size.
    /// </summary>
    public Texture2D LoadTexture2D(string folder_name, string file_name)
    {
        Texture2D tex = new Texture2D(0, 0);
        tex.LoadImage(LoadBytes(Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".png"));

        return tex;
    }
}
