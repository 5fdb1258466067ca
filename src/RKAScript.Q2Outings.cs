/*
 * Runs a stretch of scripted scenes as Unity coroutines on RKAScript. RKAQ2, RKARK1 and RKARK2
 * each build a location (a 3D view, music tracks, window size, flag and value slots), play
 * subtitles, speech, memos or chats, tear it all down, and hand on through ScriptManager.ExecFunc
 * with 14, 15 or 16. RKAD4 and RKAClear form a pair. RKAD4 creates the RKA_SC_TKOR_D view and the
 * U1BGMM5 track and ends by enabling operation rather than calling ExecFunc; RKAClear, the only
 * routine here that removes them, later finishes the scene and hands on with 20. Most open, close
 * and Speak calls are followed by one yield return null, which lets a frame pass, and longer waits
 * poll a state each frame (mailer closed, script event over, camera stopped, flag 4 set). The
 * nested constant classes name flag, value and event numbers, while the routines themselves pass
 * literal numbers.
 */
using UnityEngine;

/// <summary>
/// RKA シナリオスクリプト
/// </summary>
public partial class RKAScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Width used with BASEPIXELHEIGHT_232 for the standard 288 by 232 message window, which every
    /// routine but RKAClear sets through SetWH or SizeB.
    /// </summary>
    private const int BASEPIXELWIDTH_288 = 288;
    /// <summary>
    /// Narrower width used only in RKAD4 while VS04 is open: the window goes from 288 to 154 pixels
    /// wide, 134 fewer, with the height kept at 232, then back to 288.
    /// </summary>
    private const int BASEPIXELWIDTH_154 = 154;
    private const int BASEPIXELHEIGHT_232 = 232;

    // The names the scene routines give to the chapter's flag and value slots (FlagManager.Init(6,
    // 61)): each group names the scene progress in values 0 to 3 and the flags 0 to 4 that the
    // table's routines set by number.
    class FlagManager : global::FlagManager
    {
        /// <summary>
        /// Names for flag slots 0 to 4. The routines below pass literal numbers to SetFlag and
        /// GetFlag, so renaming these constants changes nothing in them.
        /// </summary>
        public static class Flag
        {
            public const int FLAG_0 = 0;
            public const int FLAG_1 = 1;
            public const int FLAG_2 = 2;
            public const int FLAG_3 = 3;
            public const int FLAG_4 = 4;
        }

        /// <summary>
        /// Uses the same numbers 0 to 3 as VALUE_ID and the first half of eValue, so these names
        /// and those refer to the same value slots.
        /// </summary>
        public static class ValueId
        {
            public const int FLAG_MAP_ID = 0;
            public const int FLAG_ROOM_ID = 1;
            public const int FLAG_FLOOR_ID = 2;
            public const int FLAG_SCENE_ID = 3;
        }

        public static class FLAG_ID
        {
            public const int MESSAGE_RESERVE = 0;
            public const int UNKNOW_01 = 1;
            public const int UNKNOW_02 = 2;
            public const int UNKNOW_03 = 3;
            // Set when the chapter-end event is over, as flag 4 is after event 7.
            public const int CHAPTER_END_REQ = 4;
        }

        public static class VALUE_ID
        {
            public const int NEWS_LEVEL = 0;
            public const int MESSAGE_LEVEL = 1;
            public const int MESSAGE_BOX_ANIM_TARGET = 2;
            public const int MESSAGE_WIN_ANIM_TARGET = 3;
        }

        /// <summary>
        /// Two name sets share the numbers 0 to 4. 浅倉JOB_ポーズ中 and BtnMailer are both slot 0, and
        /// 共通_汎用 and SysMessage are both slot 4, so a slot written under one name reads back under
        /// the other.
        /// </summary>
        public static class eFlag
        {
            public const int 浅倉JOB_ポーズ中 = 0;
            public const int 浅倉JOB_カメラ移動中 = 1;
            public const int 浅倉JOB_BR = 2;
            public const int 浅倉JOB_汎用フラグ = 3;
            public const int 共通_汎用 = 4;
            public const int BtnMailer = 0;
            public const int BtnMap = 1;
            public const int BtnFolder = 2;
            public const int BtnMenu = 3;
            public const int SysMessage = 4;
        }

        /// <summary>
        /// As in eFlag, each number from 0 to 3 is used twice: Ward shares 0 with 浅倉JOB_ポーズ, and
        /// Area shares 3 with 浅倉JOB_周回.
        /// </summary>
        public static class eValue
        {
            public const int 浅倉JOB_ポーズ = 0;
            public const int 浅倉JOB_継続時間 = 1;
            public const int 浅倉JOB_セットフレーム = 2;
            public const int 浅倉JOB_周回 = 3;
            public const int Ward = 0;
            public const int City = 1;
            public const int District = 2;
            public const int Area = 3;
        }
    }

    // The events that the monitor routines of RKAScript.MonitorMails name: the telephone's event of day 8,
    // scene 1 and the scene's end, as the computer's and the aquarium's branches of that day call
    // them by number.
    static class SilverEvent
    {
        /// <summary>
        /// Both members take the value RKAConst.E_8_1_TEL, which C# allows. A TK made from that
        /// number cannot tell which name was meant, and its string form may show either name.
        /// </summary>
        public enum TK
        {
            SECOND_CLASSROOM_03_00 = RKAConst.E_8_1_TEL,
            INVESTIGATION_TEL = RKAConst.E_8_1_TEL,
        }

        /// <summary>
        /// Unlike TK, the two members here map to two different RKAConst events.
        /// </summary>
        public enum Common
        {
            CHAPTER_END = RKAConst.E_8_1_E,
            BG_STILL_ST = RKAConst.E_1_1,
        }
    }

    // The mails, memos and chat that the flyer scene (チラシ読む) opens: event n is 事象_n.
    static class EventDefine
    {
        /// <summary>
        /// 事象_95 to 事象_100 map in order onto E_M_36 to E_M_41 (for example, 事象_97 is E_M_38);
        /// 事象_103 leaves that run and maps to E_C_3.
        /// </summary>
        public static class eScriptEvent
        {
            public const int 事象_95 = RKAConst.E_M_36;
            public const int 事象_96 = RKAConst.E_M_37;
            public const int 事象_97 = RKAConst.E_M_38;
            public const int 事象_98 = RKAConst.E_M_39;
            public const int 事象_99 = RKAConst.E_M_40;
            public const int 事象_100 = RKAConst.E_M_41;
            public const int 事象_103 = RKAConst.E_C_3;
        }
    }

    // The scenes and events that RKAScript.RagCop's routines hand on to: the next scene of days 5 to 7
    // (RKB to RKD), the message event that sets SysMessage (as event 7 sets flag 4), and the chat,
    // mail, sent mail and memo each routine opens.
    static class ScenarioDefine
    {
        /// <summary>
        /// RKB maps to E_5_3, while RKC and RKD map to the first events of their days, E_6_1 and
        /// E_7_1.
        /// </summary>
        public static class FILE2CHAPTER
        {
            public const int RKB = RKAConst.E_5_3;
            public const int RKC = RKAConst.E_6_1;
            public const int RKD = RKAConst.E_7_1;
        }

        /// <summary>
        /// The three S04T390 names map to the consecutive memo events E_M_26 to E_M_28; the other
        /// two map to E_MAILVIEW2 and E_C_2.
        /// </summary>
        public static class SCRIPT_EVENT_TYPE
        {
            public const int M06E_S04T350 = RKAConst.E_MAILVIEW2;
            public const int M06T_S04T360 = RKAConst.E_C_2;
            public const int M06R_S04T390 = RKAConst.E_M_26;
            public const int M06T_S04T390 = RKAConst.E_M_27;
            public const int M06M_S04T390 = RKAConst.E_M_28;
        }
    }

    //*************************
    // Q2出口前
    //*************************
    private System.Collections.IEnumerator RKAQ2()
    {
        // 環境構築
        FlagManager.SetValue(0, 1);
        // Inside RKAScript the name FlagManager means the nested class above, so these calls reach
        // the global::FlagManager members through it. Value 1 is set to 4 here, 5 in RKARK1 and 6
        // in RKARK2.
        FlagManager.SetValue(1, 4);
        FlagManager.SetValue(2, 0);
        FlagManager.SetValue(3, 3);
        // Flags 0 to 3 all start true here, as in RKARK1 and RKARK2, whereas RKAD4 starts them
        // false.
        FlagManager.SetFlag(0, true);
        FlagManager.SetFlag(1, true);
        FlagManager.SetFlag(2, true);
        FlagManager.SetFlag(3, true);

        // BGM
        BGMManager.Create("U1BGM5");
        // Each track is created and then opened through Get before any play or fade. U1BGMD is
        // prepared now although it only fades in after memo event 63.
        BGMManager.Get("U1BGM5").Open();             

        BGMManager.Create("U1BGMD");
        BGMManager.Get("U1BGMD").Open();             

        // タマキ登場
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_TKOR_N");
        // The yield after CreateB gives the new 3D view one frame before the camera field is set
        // on it and the curtain opens.
        yield return null;

        // カメラ固定視点
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);

        // カーテンオープン通常
        SystemWindowManager.CurtainOpenB();
        yield return null;

        // システムオープン
        SystemWindowManager.ScreenIn();
        // The same four location strings appear in RKARK2 and RKAD4. RKARK1 uses its own set and
        // at its end clears all four to NO_LOCINFO.
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");

        //-----------------------------------------------------------------
        // オープニング
        //-----------------------------------------------------------------

        // BGM再生
        BGMManager.Get("U1BGM5").BGM_Play();
        yield return null;

        // メッセージウィンドウを開く
        SolneVik.Window3DGeneric<int>.CameraPlay(11, 0f);
        // Camera track 11 starts before the window opens, so the subtitles play over the moving
        // view. The size is set before OpenB so that the window opens at 288 by 232.
        Common.WindowGeneric<int>.SetWH(BASEPIXELWIDTH_288, BASEPIXELHEIGHT_232);
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        // Subtitle keys fill four positions, and JIMAKU_NODISP leaves a position empty. The final
        // true is the same in every call in this file.
        JimakuManager.SetLocation("S1_2_1", "S1_4_2", "S1_1_3", "JIMAKU_NODISP", true);
        yield return null;

        // メッセージ終了
        Common.WindowGeneric<int>.CloseB();
        yield return null;

        //-----------------------------------------------------------------
        // デスクトップ
        //-----------------------------------------------------------------

        // カメラ復帰
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);

        // BGM切り替え
        BGMManager.Get("U1BGM5").FadeOut(120, 127);
        // A crossfade: U1BGM5 fades out while U1BGMP fades in, both with 120 and 127, so one falls
        // as the other rises.
        BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);

        // デスクトップを開く
        DesktopManager.OpenB();
        yield return null;

        // ビジュアルビューポイント生成
        VisualSceneManager.Create("VS01");

        // メモを読む
        DesktopManager.MemoDblClickB(63, false);
        // The routine waits twice after opening memo 63. It first waits for the mailer to report
        // Closed, then for script event 63 to finish, so the scene resumes only after both are
        // over.
        yield return null;

        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed) yield return null;

        // メッセージウィンドウ最大サイズを設定
        MessageWindowManager.SetSrfWinMaxSize(280, 338);

        // メモイベントを待つ
        while (ScriptManager.GetEventState(63)) yield return null;

        // BGM止める
        BGMManager.Get("U1BGM5").BGM_Stop();
        // A track is released in three steps: stop it, close the instance through Get, then call
        // BGMManager.Close by name. This routine does not use the name again afterwards, while
        // U1BGMP fades out into U1BGMD.
        BGMManager.Get("U1BGM5").Close();
        BGMManager.Close("U1BGM5");
        BGMManager.Get("U1BGMP").FadeOut(120, 127);
        BGMManager.Get("U1BGMD").BGM_FadeIn(120, 127);

        // デスクトップを開く
        DesktopManager.OpenB();
        // The desktop is opened again before the chat, just as it is before each memo or chat in
        // this file.
        yield return null;

        // チャットを読む
        DesktopManager.ChatDblClickB(101);
        // Chat 101 follows the same two waits as memo 63. The larger window size set before event
        // 63 stays in force through event 101 and is restored only after it.
        yield return null;

        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed) yield return null;

        // チャットイベントを待つ
        while (ScriptManager.GetEventState(101)) yield return null;

        // メッセージウィンドウ最大サイズを戻す
        MessageWindowManager.SetSrfWinDefMaxSize();


        // 音鳴らす
        BGMManager.Get("U1BGMD").FadeOut(120, 127);
        // The fade-out of U1BGMD is followed by TimeWait(60) and a one-frame yield before SE_ZIPPO
        // plays.
        SystemManager.TimeWait(60);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_ZIPPO", 1.0f, 1.0f);

        // 順番を変える
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR);

        // ビジュアルビューを開く
        VisualSceneManager.SetAllocMode("VS01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
        // VS01 is placed at x 232, y 249 (160 plus 72 and 160 plus 89). Its alloc mode,
        // reallocation order and FX side are changed before OpenB and each is put back after
        // CloseB.
        VisualSceneManager.SetXY("VS01", 160 + 72, 160 + 89);
        VisualSceneManager.WindowAdjustTexSize("VS01", 0);
        VisualSceneManager.SetFXPos("VS01", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.OpenB("VS01");
        yield return null;

        // 呼び出し音待ち
        SystemManager.TimeWait(90);
        yield return null;

        // Two waits of 90, each with a one-frame yield, space out SE_ZIPPO, SE_IKI_HAKU and the
        // message that follows.
        SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1.0f, 1.0f);

        // 呼び出し音とトロトロ音待ち
        SystemManager.TimeWait(90);
        yield return null;



        //-----------------------------------------
        // エフェクトを抑止して通話
        //-----------------------------------------

        // エフェクトの無し宣言
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_NONE);

        // メッセージスタート
        MessageWindowManager.Speak("SRF_TK_S04T100_0000");
        // The message is spoken with window effects off. FX_AUTO is put back straight afterwards,
        // so windows opened after this use effects again.
        yield return null;

        // エフェクトの宣言を戻す
        Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);

        // メッセージが終了したらビジュアルビューを閉じる
        VisualSceneManager.CloseB("VS01");
        yield return null;

        // ビジュアルのエフェクト宣言を戻す
        VisualSceneManager.SetFXPos("VS01", FilmWindowBase.FX_POS.FX_AUTO);

        // 順番を戻す
        VisualSceneManager.SetAllocMode("VS01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        // Alloc mode and order are restored before VS01 is destroyed, which leaves UL_DR_UR_DL,
        // the same order RKAD4 returns to.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

        // ビジュアルビューポイントを消す
        VisualSceneManager.Destroy("VS01");

        // メッセージ終了
        Common.WindowGeneric<int>.CloseB();
        // The message window closes once VS01 is gone; U1BGMP then fades in again, having faded
        // out before the chat.
        yield return null;

        // 音戻す
        BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);

        //-----------------------------------------------
        // 終了後、シナリオ分岐
        //-----------------------------------------------
        FlagManager.SetFlag(4, false);

        // Flag 4 is cleared first so that a true left by an earlier scene cannot let the wait loop
        // below exit at once. Event 7 is then called, and the loop polls each frame until flag 4
        // is true again. RKARK2 and RKAClear use the same handshake.
        ScriptManager.EventCall(7);                                                                   // イベントを待つ
        yield return null;

        while (!FlagManager.GetFlag(4)) yield return null;                                            // ブロック中(イベントで切り替わる)

        //-------------------------------------
        // 3D消去
        //-------------------------------------
        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_N");

        // 音を止める
        BGMManager.Get("U1BGMD").BGM_Stop();
        // U1BGMD is released in the same three steps as U1BGM5, but U1BGMP is only stopped, not
        // closed, in this routine.
        BGMManager.Get("U1BGMD").Close();
        BGMManager.Close("U1BGMD");
        BGMManager.Get("U1BGMP").BGM_Stop();

        // カーテン
        SystemWindowManager.CurtainCloseB();
        // The curtain closes and a frame passes before ExecFunc(14) hands on. RKARK1 and RKARK2
        // end the same way with 15 and 16.
        yield return null;

        //リバーシブル呼び出し
        ScriptManager.ExecFunc(14);
        yield return null;
    }

    //*******************************
    // バー
    //*******************************
    private System.Collections.IEnumerator RKARK1()
    {
        // マップ
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        // The minimap is taken out of window allocation and placed at (90, 120) before the curtain
        // opens. ENABLE is restored only after the bar view exists, and RKARK2 does the same at
        // (16, 56).
        MiniMapWindowManager.SetXY(90, 120);

        // カーテンオープン
        SystemWindowManager.CurtainOpenB();
        yield return null;

        // minimapをオープン
        MiniMapWindowManager.MiniMap(MapDefine.eMap._51);
        // Map _51 opens on the minimap here, whereas RKARK2 opens _17.
        yield return null;


        // BGM
        BGMManager.Create("U1BGM6");
        BGMManager.Get("U1BGM6").Open();             

        // バービューOpen
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_BAR");
        // Here the location display and flags are set after the 3D view is built, as in RKARK2,
        // whereas RKAQ2 and RKAD4 set their flags first.
        yield return null;

        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

        // system open
        SystemWindowManager.ScreenIn();
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAC4", "S_JACKHAMMER", "NO_LOCINFO");


        // Only values 0 to 2 are set here, so value 3 keeps whatever an earlier scene left in it.
        // Value 1 becomes 5.
        FlagManager.SetValue(0, 1);
        FlagManager.SetValue(1, 5);
        FlagManager.SetValue(2, 0);
        FlagManager.SetFlag(0, true);
        FlagManager.SetFlag(1, true);
        FlagManager.SetFlag(2, true);
        FlagManager.SetFlag(3, true);

        // 窓サイズ
        Common.WindowGeneric<int>.SetWH(BASEPIXELWIDTH_288, BASEPIXELHEIGHT_232);

        // BGM再生
        BGMManager.Get("U1BGM6").BGM_Play();
        yield return null;

        // メッセージ
        SolneVik.Window3DGeneric<int>.CameraPlay(0, 0f);
        // Camera track 0 runs under the subtitles. Track 1 follows them, and the first line waits
        // until it stops.
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        JimakuManager.SetLocation("S1_2_1", "S1_5_2", "S1_5_3", "JIMAKU_NODISP", true);
        yield return null;

        // camera move
        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;

        // The first line is spoken only after the IsCameraMove loop reports that the camera has
        // stopped.
        MessageWindowManager.Speak("SRF_TK_S04T110_0000");
        yield return null;

        // 会話
        MessageWindowManager.Speak("SRF_BT_S04T120_0000");
        // The bar conversation alternates BT and TK keys: BT from 0000 to 0100 (eleven lines) and
        // TK from 0000 to 0090 (ten lines), each Speak followed by one yield. An added line keeps
        // that alternation and its yield.
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S04T120_0000");
        yield return null;
        MessageWindowManager.Speak("SRF_BT_S04T120_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S04T120_0010");
        yield return null;
        MessageWindowManager.Speak("SRF_BT_S04T120_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S04T120_0020");
        yield return null;
        MessageWindowManager.Speak("SRF_BT_S04T120_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S04T120_0030");
        yield return null;
        MessageWindowManager.Speak("SRF_BT_S04T120_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S04T120_0040");
        yield return null;
        MessageWindowManager.Speak("SRF_BT_S04T120_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S04T120_0050");
        yield return null;
        MessageWindowManager.Speak("SRF_BT_S04T120_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S04T120_0060");
        yield return null;
        MessageWindowManager.Speak("SRF_BT_S04T120_0070");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S04T120_0070");
        yield return null;
        MessageWindowManager.Speak("SRF_BT_S04T120_0080");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S04T120_0080");
        yield return null;
        MessageWindowManager.Speak("SRF_BT_S04T120_0090");
        yield return null;
        MessageWindowManager.Speak("SRF_TK_S04T120_0090");
        yield return null;
        MessageWindowManager.Speak("SRF_BT_S04T120_0100");
        yield return null;
        // 会話ここまで

        // バーテンの顔を消す
        FaceContact.FaceRelease("BARTEN");

        // BGM
        BGMManager.Get("U1BGM6").FadeOut(60, 127);

        // カーテン
        SystemWindowManager.ScreenOut();
        // All four location positions are cleared to NO_LOCINFO as the screen goes out, while
        // U1BGM6 is already fading over 60.
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");


        // タマキクローズ
        Common.WindowGeneric<int>.CloseB();
        // The message window closes before the bar view is destroyed and the curtain closes.
        yield return null;

        // バービュー消去
        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_BAR");
        SystemWindowManager.CurtainCloseB();
        yield return null;

        // 音を止める
        BGMManager.Get("U1BGM6").BGM_Stop();
        BGMManager.Get("U1BGM6").Close();
        // U1BGM6 is fully released after the curtain closes, and ExecFunc(15) then hands on.
        BGMManager.Close("U1BGM6");

        // リバーシブル呼び出し
        ScriptManager.ExecFunc(15);
        yield return null;
    }


    //*******************************
    // ペットショッピ
    //*******************************
    private System.Collections.IEnumerator RKARK2()
    {
        // マップ操作を止める
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        MiniMapWindowManager.SetXY(16, 56);

        // カーテン
        SystemWindowManager.CurtainOpenB();
        yield return null;

        // minimapをオープン
        MiniMapWindowManager.MiniMap(MapDefine.eMap._17);
        yield return null;

        // BGM
        BGMManager.Create("U1BGM5");
        BGMManager.Get("U1BGM5").Open();             

        // ペットビューOpen
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_PSYCHO_N");
        // RKA_SC_PSYCHO_N is this routine's first view. It is destroyed after the subtitles and
        // replaced by RKA_SC_TKOR_N for the desktop part.
        yield return null;

        Common.WindowGeneric<int>.SetWH(BASEPIXELWIDTH_288, BASEPIXELHEIGHT_232);

        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

        // system open
        SystemWindowManager.ScreenIn();
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");

        FlagManager.SetValue(0, 1);
        // Value 1 becomes 6, and value 3 is set to 3 as in RKAQ2.
        FlagManager.SetValue(1, 6);
        FlagManager.SetValue(2, 0);
        FlagManager.SetValue(3, 3);
        FlagManager.SetFlag(0, true);
        FlagManager.SetFlag(1, true);
        FlagManager.SetFlag(2, true);
        FlagManager.SetFlag(3, true);

        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        yield return null;

        // カメラ再生とメッセージ
        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0f);
        // Track 1 starts and the window opens, then CameraPause(false) keeps the camera running
        // while U1BGM5 fades in over 360, three times the 120 used by the crossfades in this file.
        Common.WindowGeneric<int>.OpenB();
        yield return null;


        // カメラ再開
        SolneVik.Window3DGeneric<int>.CameraPause(false);
        BGMManager.Get("U1BGM5").BGM_FadeIn(360, 127);

        JimakuManager.SetLocation("S1_2_1", "S1_6_2", "JIMAKU_NODISP", "JIMAKU_NODISP", true);
        yield return null;

        // メッセージ終了
        Common.WindowGeneric<int>.CloseB();
        yield return null;


        //-------------------------------------
        // ペットショピ・3D消去
        //-------------------------------------
        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_PSYCHO_N");

        //----------------------
        // タマキビューを構築
        //----------------------
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_TKOR_N");
        // The new RKA_SC_TKOR_N view stays until the flag 4 handshake at the end of the routine is
        // over.
        yield return null;

        // カメラ固定視点
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);

        // ビジュアル：タマキ配置
        SolneVik.Window3DGeneric<int>.Visible("RKA_SC_TKOR_N", 0);
        SolneVik.Window3DGeneric<int>.Visible("RKA_SC_TKOR_N", 1);
        yield return null;


        // 窓サイズ
        Common.WindowGeneric<int>.SetWH(BASEPIXELWIDTH_288, BASEPIXELHEIGHT_232);

        // カメラ復帰
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(1, 0);

        // 開く
        Common.WindowGeneric<int>.OpenB();
        yield return null;


        // Only the third subtitle position shows text in this call.
        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "S1_1_3", "JIMAKU_NODISP", true);
        yield return null;

        // メッセージ終了
        Common.WindowGeneric<int>.CloseB();
        yield return null;

        // BGM切り替え
        BGMManager.Get("U1BGM5").FadeOut(120, 127);
        BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);

        // デスクトップを開く
        DesktopManager.OpenB();
        yield return null;

        // メモを読む
        DesktopManager.MemoDblClickB(64, false);
        // Memos 64 and 65 each follow RKAQ2's pattern: open the desktop, wait for Closed, then
        // wait for the event. The larger window size spans both events.
        yield return null;

        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed) yield return null;

        // メッセージウィンドウ最大サイズを設定
        MessageWindowManager.SetSrfWinMaxSize(280, 338);

        // メモイベントを待つ
        while (ScriptManager.GetEventState(64)) yield return null;

        // BGM止める
        BGMManager.Get("U1BGM5").Stop();
        // U1BGM5 is released between the two memos, while U1BGMP, faded in above, keeps playing
        // until the end of the routine.
        BGMManager.Get("U1BGM5").Close();
        BGMManager.Close("U1BGM5");

        // デスクトップを開く
        DesktopManager.OpenB();
        yield return null;

        // メモを読む
        DesktopManager.MemoDblClickB(65, false);
        yield return null;

        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed) yield return null;

        // メモイベントを待つ
        while (ScriptManager.GetEventState(65)) yield return null;

        // メッセージウィンドウ最大サイズを戻す
        MessageWindowManager.SetSrfWinDefMaxSize();

        // メッセージスタート
        MessageWindowManager.Speak("SRF_TK_S04T130_0000");
        // After memo 65 the default size is back, and one more TK line is spoken before the window
        // closes.
        yield return null;

        // メッセージを閉じる
        Common.WindowGeneric<int>.CloseB();
        yield return null;



        //-----------------------------------------------
        // 終了後、シナリオ分岐
        //-----------------------------------------------
        FlagManager.SetFlag(4, false);

        // The same flag 4 and event 7 handshake as in RKAQ2.
        ScriptManager.EventCall(7);                                                                   // イベントを待つ
        yield return null;

        while (!FlagManager.GetFlag(4)) yield return null;                                            // ブロック中(イベントで切り替わる)

        //-------------------------------------
        // 3D消去
        //-------------------------------------
        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_N");

        // BGM
        BGMManager.Get("U1BGMP").BGM_Stop();

        // カーテン
        SystemWindowManager.CurtainCloseB();
        // Only U1BGMP needs stopping here, since U1BGM5 was released earlier; ExecFunc(16) then
        // hands on.
        yield return null;

        // リバーシブル呼び出し
        ScriptManager.ExecFunc(16);
        yield return null;
    }


    //*******************************************
    // 地下鉄Q２前
    //*******************************************
    private System.Collections.IEnumerator RKAD4()
    {
        // 環境構築
        FlagManager.SetValue(0, 2);
        // Value 0 becomes 2, value 1 becomes 1 and value 3 becomes 1, and flags 0 to 3 all start
        // false, the reverse of the other setup routines.
        FlagManager.SetValue(1, 1);
        FlagManager.SetValue(2, 0);
        FlagManager.SetValue(3, 1);
        FlagManager.SetFlag(0, false);
        FlagManager.SetFlag(1, false);
        FlagManager.SetFlag(2, false);
        FlagManager.SetFlag(3, false);

        // ビジュアルビューポイント生成
        VisualSceneManager.Create("VS01");

        //BGM
        BGMManager.Create("U1BGMC");
        // U1BGMC plays the opening and the narration. U1BGMM5 starts after it and is still playing
        // when this routine returns, so that RKAClear can fade it out and release it.
        BGMManager.Get("U1BGMC").Open();             

        BGMManager.Create("U1BGMM5");
        BGMManager.Get("U1BGMM5").Open();

        //-----------------------------------------------------------------
        // オープニング
        //-----------------------------------------------------------------
        // タマキ登場
        SolneVik.Window3DGeneric<int>.CreateB("RKA_SC_TKOR_D");
        // RKA_SC_TKOR_D outlives this routine; RKAClear destroys it.
        yield return null;

        // カメラ固定視点
        SolneVik.Window3DGeneric<int>.CameraSetField(1024);

        // カーテンオープン
        SystemWindowManager.CurtainOpenB();
        yield return null;

        // システムオープン
        SystemWindowManager.ScreenIn();
        SystemWindowManager.SetLocation("S_24WARD", "S_AREAD4", "S_TYPHOON", "S_HOME");

        // カメラ再生して一時停止
        SolneVik.Window3DGeneric<int>.CameraPlay(3, 0f);
        // Track 3 is started and paused at once, so the view holds still until CameraPause(false),
        // after the face change and the window fade-in.
        SolneVik.Window3DGeneric<int>.CameraPause(true);

        // 窓サイズ
        Common.WindowGeneric<int>.SetWH(BASEPIXELWIDTH_288, BASEPIXELHEIGHT_232);

        // フェードアウト
        Common.WindowGeneric<int>.FadeOut(1);
        // FadeOut(1) and the later FadeIn(10) bracket the first line, and the window opens while
        // faded.
        yield return null;

        // メッセージ
        Common.WindowGeneric<int>.OpenB();
        yield return null;

        BGMManager.Get("U1BGMC").BGM_Play();

        // 顔差分変更
        FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_DISABLE);
        // TOKIO's face is disabled for this first line only and set back to normal straight after
        // it.
        MessageWindowManager.Speak("SRF_TK_S04T140_0000");
        yield return null;

        // フェイス差分変更
        FaceManager.SetFaceMode("TOKIO", FaceManager.FACE_MODE.FACE_NORMAL);

        // 顔が表示されるまでちょっとあける
        SystemManager.TimeWait(60);
        yield return null;

        // フェードイン
        Common.WindowGeneric<int>.FadeIn(10);

        SystemManager.TimeWait(30);
        yield return null;

        // タマキ前進開始
        SolneVik.Window3DGeneric<int>.CameraPause(false);

        // 接近中
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;

        // The second line waits until track 3 has finished its move.
        MessageWindowManager.Speak("SRF_TK_S04T140_0010");
        yield return null;

        //-------------------------------------
        // ナレーション開始
        //-------------------------------------
        // カメラ引き開始
        SolneVik.Window3DGeneric<int>.CameraPlay(4, 0f);

        // Track 4 and the U1BGMC fade start together and run under the subtitles and the VS01
        // sound sequence.
        BGMManager.Get("U1BGMC").FadeOut(120, 127);

        JimakuManager.SetLocation("S2_1_1", "S2_1_2", "S1_1_3", "JIMAKU_NODISP", true);
        yield return null;

        SystemManager.TimeWait(30);
        yield return null;

        // VS01 opens after SE_ZIPPO and closes after waits of 90 and 180, the second twice RKAQ2's
        // 90. It is destroyed here, as in RKAQ2.
        SoundPlayer.PlayOnceSE("SE_ZIPPO", 1.0f, 1.0f);

        // ３D
        VisualSceneManager.OpenB("VS01");
        yield return null;

        // 呼び出し音待ち
        SystemManager.TimeWait(90);
        yield return null;

        SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1.0f, 1.0f);

        // 呼び出し音とトロトロ音待ち
        SystemManager.TimeWait(180);
        yield return null;

        // ３D
        VisualSceneManager.CloseB("VS01");
        // After VS01 closes, the routine waits for track 4 to stop before starting track 2, so the
        // two camera tracks never overlap.
        yield return null;

        // ビジュアルビューポイントを消す
        VisualSceneManager.Destroy("VS01");

        // 停止待ち
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;

        // タマキ後進開始
        SolneVik.Window3DGeneric<int>.CameraPlay(2, 0f);

        // 後進中監視
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;

        //-------------------------------------
        // ナレーションここまで
        //-------------------------------------
        BGMManager.Get("U1BGMC").BGM_Stop();
        // U1BGMC is released only after the camera has come back, and U1BGMM5 then takes over.
        BGMManager.Get("U1BGMC").Close();
        BGMManager.Close("U1BGMC");

        BGMManager.Get("U1BGMM5").BGM_Play();

        // VS04 is created before the three camera slides and opened only after them.
        VisualSceneManager.Create("VS04");           //ViewPointを生成

        // カメラ右方向にスライドさせる
        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_RIGHT, true);
        // Each slide, right, then forward, then left, starts only after the previous slide's
        // IsCameraMove loop ends.
        yield return null;

        // 移動終了を待つ
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;

        // カメラ前方向にスライドさせる
        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_FORWARD, true);
        yield return null;

        // 移動終了を待つ
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;

        // カメラ左方向にスライドさせる
        SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_LEFT, true);
        yield return null;

        // 移動終了を待つ
        while (SolneVik.Window3DGeneric<int>.IsCameraMove()) yield return null;

        // カメラが停止したらカメラ操作UIを停止
        SilverMenu.Menu.MoveStop();

        // ビジュアルサイズを設定
        Common.WindowGeneric<int>.SizeB(BASEPIXELWIDTH_154, BASEPIXELHEIGHT_232);

        // 順番を変える
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);

        // ビジュアルビューを開く
        VisualSceneManager.OpenB("VS04");
        // While VS04 is open the window is 154 wide and the order is UL_UR_DR_DL. Both go back to
        // 288 and UL_DR_UR_DL once VS04 is destroyed.
        yield return null;


        //---------------------
        // キーワード・タマキ
        //---------------------
        MessageWindowManager.Speak("SRF_TK_S04T150_0000");
        yield return null;


        // ビジュアルビューを閉じる
        VisualSceneManager.CloseB("VS04");
        yield return null;

        VisualSceneManager.Destroy("VS04");

        // ビジュアルサイズを戻す
        Common.WindowGeneric<int>.SizeB(BASEPIXELWIDTH_288, BASEPIXELHEIGHT_232);

        // 順番を戻す
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

        FlagManager.SetFlag(0, false);

        // 操作を活性化
        SilverMenu.Menu.OperateEnableB(null);
        // The routine ends by enabling operation rather than calling ExecFunc. It leaves
        // RKA_SC_TKOR_D, U1BGMM5 and the open message window for RKAClear.
        yield return null;
    }


    //*******************************************
    // Q2出口前　帰還
    //*******************************************
    private System.Collections.IEnumerator RKAClear()
    {
        // メッセージを閉じる
        Common.WindowGeneric<int>.CloseB();
        // Relies on RKAD4's state: it closes the window that RKAD4 left open and fades out
        // U1BGMM5, the track RKAD4 started.
        yield return null;

        // BGM切り替え
        BGMManager.Get("U1BGMM5").FadeOut(120, 127);
        BGMManager.Get("U1BGMP").BGM_FadeIn(120, 127);

        //-----------------------------------------------
        // 終了後、シナリオ分岐
        //-----------------------------------------------
        FlagManager.SetFlag(4, false);

        // The same flag 4 and event 7 handshake as in RKAQ2 and RKARK2.
        ScriptManager.EventCall(7);                                                                   // イベントを待つ
        yield return null;

        while (!FlagManager.GetFlag(4)) yield return null;                                            // ブロック中(イベントで切り替わる)


        //-------------------------------------
        // 3D消去
        //-------------------------------------
        SolneVik.Window3DGeneric<int>.Destroy("RKA_SC_TKOR_D");

        // 音を止める
        BGMManager.Get("U1BGMM5").BGM_Stop();
        BGMManager.Get("U1BGMM5").Close();
        BGMManager.Close("U1BGMM5");
        // U1BGMM5 is released in three steps and U1BGMP is only stopped, before the curtain closes
        // and ExecFunc(20) hands on.
        BGMManager.Get("U1BGMP").BGM_Stop();

        // カーテン
        SystemWindowManager.CurtainCloseB();
        yield return null;

        //リバーシブル呼び出し
        ScriptManager.ExecFunc(20);
        yield return null;
    }
}   // end class
