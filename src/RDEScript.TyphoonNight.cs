/*
 * Drives scripted story scenes as coroutines on a partial MonoBehaviour. Each method writes its
 * own value to the system flag, builds a 3D window and its music, and steps through camera moves
 * and dialogue keys with frame yields. It polls camera movement, subtitles or mailer state where
 * it must wait. Start, WakeUpScene and BarbaDenhaus end by tearing down and calling
 * ScriptManager.ExecFunc, while TYfoonScene and TKOScene end by enabling menu operation instead.
 * The room and U1BGM5 music that TYfoonScene creates are only released in WakeUpScene, so
 * WakeUpScene needs TYfoonScene to have run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolneVik;
using Common;
using SilverMenu;

public partial class RDEScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// Unity runs a MonoBehaviour's IEnumerator Start as a coroutine, so every yield return null
    /// below suspends the scene until the next frame.
    /// </summary>
    IEnumerator Start()
    {
        //旅行鞄TOP

        //フラグ
        FlagManager.SetValue(FlagManager.FLAG.SystemFlag, 34);

        //旅行鞄の外TOP化
        Window3DGeneric<int>.CreateB("RDE_U_KIS_ROOM");
        // Creation, sizing and opening are each separated by a frame, which keeps the order create
        // window, set size, start camera and music, open.
        yield return null;

        //サイズセット
        WindowGeneric<int>.SetWH(288, 232);
        yield return null;

        //カメラパン
        Window3DGeneric<int>.CameraPlay(0);

        //BGM
        BGMManager.Get("U1BGM4").BGM_FadeIn(1, 127);

        //黒幕解除
        WindowGeneric<int>.OpenB();
        yield return null;

        //インフォメーションセット
        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_07_3", "NO_LOCINFO");

        //場面切り替え幕引き
        SystemWindowManager.ScreenIn();

        //雑貨屋の店内TOP、タバコ展開
        VisualSceneManager.Create("VS01");

        //字幕場所セット
        JimakuManager.SetLocation("JIMAKU_08_1", "JIMAKU_08_2", "JIMAKU_08_3", "JIMAKU_NODISP");

        // From here every Speak call is followed by exactly one frame yield, so the keys play in
        // the listed order with no other wait between them.
        yield return null;

        MessageWindowManager.Speak("SRF_NA_S01T220_0000");

        yield return null;

        //カメラパン
        Window3DGeneric<int>.CameraPlay(1);
        // Polls each frame until camera move 1 stops, so the sound and the sign opening come only
        // after the pan; if the camera never stops, the coroutine stays in this loop.
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        //ジッポーの音
        SoundPlayer.PlayOnceSE("SE_ZIPPO", 1.0f, 1.0f);

        //店内の看板展開
        VisualSceneManager.OpenB("VS01");

        yield return null;

        // The effect position is forced left for the next two lines and set back to FX_AUTO
        // further down; any line inserted between them also gets the left setting.
        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);

        MessageWindowManager.Speak("SRF_NA_S01T225_0000");

        yield return null;

        //合いの手
        SoundPlayer.PlayOnceSE("SE_KISSATEN_BELL", 1.0f, 1.0f);

        MessageWindowManager.Speak("SRF_NA_S01T230_0000");

        yield return null;

        WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);

        //音
        SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1.0f, 1.0f);

        //店内の看板
        VisualSceneManager.CloseB("VS01");

        yield return null;

        // VS01 goes through Create, OpenB, CloseB and Destroy in that order, with one frame
        // between closing and destroying.
        VisualSceneManager.Destroy("VS01");

        MessageWindowManager.Speak("SRF_NA_S01T240_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_NA_S01T240_0010");

        yield return null;

        MessageWindowManager.Speak("SRF_NA_S01T240_0020");

        yield return null;

        // Keys from here alternate between the SRF_EN and SRF_TK prefixes and end on an EN key
        // before the NA lines; reordering them changes the order of the exchange.
        MessageWindowManager.Speak("SRF_EN_S01T250_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T250_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T250_0010");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T250_0010");

        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T250_0020");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T250_0020");

        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T250_0030");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T250_0030");

        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T250_0040");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T250_0040");

        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T250_0050");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T250_0050");

        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T250_0060");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T250_0060");

        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T250_0070");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T250_0070");

        yield return null;

        MessageWindowManager.Speak("SRF_EN_S01T250_0080");

        yield return null;

        MessageWindowManager.Speak("SRF_NA_S01T260_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_NA_S01T260_0010");

        yield return null;

        MessageWindowManager.Speak("SRF_NA_S01T260_0020");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T265_0000");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T265_0010");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T265_0020");

        yield return null;

        //BGM
        BGMManager.Get("U1BGM4").FadeOut(60, 127);

        //フェードアウト
        SystemWindowManager.ScreenFadeOutB();
        yield return null;

        //場面切り替え幕下ろし
        SystemWindowManager.ScreenOut();

        //インフォメーション
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

        //黒幕
        WindowGeneric<int>.CloseB();
        yield return null;

        //旅行鞄の外を破棄
        Window3DGeneric<int>.Destroy("RDE_U_KIS_ROOM");

        //BGMを破棄
        BGMManager.Get("U1BGM4").Stop();
        // The music is stopped and its fetched instance closed before the name itself is closed on
        // the manager; the same three steps release U1BGM5 in WakeUpScene and U1BGM6 in
        // BarbaDenhaus.
        BGMManager.Get("U1BGM4").Close();
        BGMManager.Close("U1BGM4");

        //ファイルの破棄
        ScriptManager.ExecFunc(19);

        yield return null;
    }

    //カメラ
    IEnumerator TYfoonScene()
    {
        //フラグ
        FlagManager.SetValue(FlagManager.FLAG.SystemFlag, 41);

        //カメラパン
        Window3DGeneric<int>.CameraPlay(2);

        //カメラポーズ
        Window3DGeneric<int>.CameraPause(true);

        //BGM
        BGMManager.Create("U1BGM5");
        // U1BGM5 is created and opened here but only faded in after the first camera move ends;
        // WakeUpScene releases this same music.
        BGMManager.Get("U1BGM5").Open();

        //場面切り替え幕上げ
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        //黒幕
        WindowGeneric<int>.OpenB();
        yield return null;

        // Camera move 2 was started paused before the screen fade-in and window open, and is
        // released only after OpenB's frame.
        Window3DGeneric<int>.CameraPause(false);

        //字幕場所セット
        JimakuManager.SetLocation("JIMAKU_09_1", "JIMAKU_09_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);

        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        BGMManager.Get("U1BGM5").BGM_FadeIn(650, 127);

        //カメラパン
        Window3DGeneric<int>.CameraPlay(9);

        // Waits for the subtitles first and then for camera move 9, so the scene continues only
        // once both are done; if the camera finished earlier, the second loop exits at once.
        while (JimakuManager.CheckJimaku())
        {
            yield return null;
        }

        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        //黒幕
        WindowGeneric<int>.CloseB();
        yield return null;

        //サイン会ブース外の看板を破棄
        Window3DGeneric<int>.Destroy("RDE_U_TYFOON_BILL2");

        //TKの部屋TOP
        Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM3");
        // TYFOON_BILL2 is destroyed while the window is closed and RDE_U_TKO_ROOM3 is created in
        // its place; that room stays alive until WakeUpScene destroys it.
        yield return null;

        //インフォメーションセット
        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");

        //場面切り替え幕引き
        SystemWindowManager.ScreenIn();

        //サイズセット
        WindowGeneric<int>.SetWH(288, 232);
        yield return null;

        //カメラTOP
        Window3DGeneric<int>.CameraSetField(1024);
        // Field 1024 and viewpoint (0, 0) are set before camera move 4 is started and paused at
        // once, so move 4 is held until the pause is lifted below.
        Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        Window3DGeneric<int>.CameraPlay(4);
        Window3DGeneric<int>.CameraPause(true);

        //黒
        Window3DGeneric<int>.SetRawImageColor(new Color(0, 0, 0, 1));

        //黒幕解除
        WindowGeneric<int>.OpenB();
        yield return null;

        //字幕場所セット
        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP");

        yield return null;

        //フェードアウト
        WindowGeneric<int>.FadeOut(1);

        // The raw image was tinted opaque black (0,0,0,1) before opening, and the reset to opaque
        // white (1,1,1,1) falls between the two fades, one frame after FadeOut(1) and just before
        // FadeIn(30).
        yield return null;

        //色を元に戻す
        Window3DGeneric<int>.SetRawImageColor(new Color(1, 1, 1, 1));

        //フェードイン
        WindowGeneric<int>.FadeIn(30);

        yield return null;

        SystemManager.TimeWait(200);

        yield return null;

        // The held move 4 is released and waited out, then move 3 runs to completion, all before
        // the first spoken line.
        Window3DGeneric<int>.CameraPause(false);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }
        Window3DGeneric<int>.CameraPlay(3);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        MessageWindowManager.Speak("SRF_TK_S01T270_0000");

        yield return null;

        //オペレート可能？
        Menu.OperateEnable();

        // No teardown follows; the room, U1BGM5 and the camera state are left for WakeUpScene.
        yield return null;
    }

    //起床
    IEnumerator WakeUpScene()
    {
        //フラグ
        FlagManager.SetValue(FlagManager.FLAG.SystemFlag, 412);

        //BGM
        BGMManager.Get("U1BGM5").FadeOut(60, 127);

        //オペレート禁止
        Menu.OperateDisableB();
        // Fades U1BGM5 and disables menu operation, the counterpart of the OperateEnable that
        // ended TYfoonScene.
        yield return null;

        //音
        SoundPlayer.PlayOnceSE("SE_WAKE_UP", 1.0f, 1.0f);

        //黒幕
        WindowGeneric<int>.CloseB();
        yield return null;

        //下段生成
        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        // The message window max size is raised to 288 by 335 here and restored to its default
        // only after the mailer closes, so the lines spoken in between use the larger limit.
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();
        yield return null;
        SystemManager.TimeWait(100);
        yield return null;

        // U1BGM5 is torn down only after the desktop opens and TimeWait(100) has had its frame;
        // its fade-out started at the top of this method.
        BGMManager.Get("U1BGM5").Stop();
        BGMManager.Get("U1BGM5").Close();
        BGMManager.Close("U1BGM5");

        //ユルスナールからのメール
        DesktopManager.SetReceiveRMailNum(1);
        // One received mail is set before the mail is opened by double click.
        DesktopManager.RMailDblClickB();
        yield return null;

        //オペレート禁止
        FlagManager.SetFlag(FlagManager.FLAG.MenuCancel, true);
        // MenuCancel is held true only while RMailOperateEnableB and its frame run, and is cleared
        // before RMailOperateDisable; keep the pair together so the flag is not left set.
        DesktopManager.RMailOperateEnableB();
        yield return null;

        //オペレート可能
        FlagManager.SetFlag(FlagManager.FLAG.MenuCancel, false);
        DesktopManager.RMailOperateDisable();
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T280_0000");
        yield return null;

        SystemManager.TimeWait(50);
        yield return null;

        DesktopManager.OpenB();
        yield return null;

        //カウンタの隅っこのメモ
        DesktopManager.MemoDblClickB(86, false);
        yield return null;

        // Waits frame by frame until the mailer state is Closed after memo 86 is opened; if it
        // never reaches Closed, the coroutine stays here.
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }

        //BGM
        BGMManager.Get("U1BGMP").FadeOut(60, 127);

        WindowGeneric<int>.OpenB();
        yield return null;

        // Restores the default max size, ending the enlarged span begun before the desktop opened.
        MessageWindowManager.SetSrfWinDefMaxSize();

        MessageWindowManager.Speak("SRF_TK_S01T290_0000");
        yield return null;

        // The curtain and window close before ROOM3, created in TYfoonScene, is destroyed and
        // ExecFunc(22) runs.
        SystemWindowManager.CurtainCloseB();
        yield return null;

        WindowGeneric<int>.CloseB();
        yield return null;

        //TKの部屋3を破棄
        Window3DGeneric<int>.Destroy("RDE_U_TKO_ROOM3");

        //ファイルの破棄
        ScriptManager.ExecFunc(22);
        yield return null;
    }

    //バーデンハウスのVS
    IEnumerator BarbaDenhaus()
    {
        //フラグ
        FlagManager.SetValue(FlagManager.FLAG.SystemFlag, 42);

        //場面切り替え幕引き
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        // Location info is cleared before ScreenOut and the curtain opens, then minimap _51 is
        // shown for a frame before the bar room is built.
        SystemWindowManager.ScreenOut();

        //マップ場面転換の幕上げ
        SystemWindowManager.CurtainOpenB();
        yield return null;

        //マップ表示
        MiniMapWindowManager.MiniMap(MapDefine.eMap._51);
        yield return null;

        //トロイカ閉じ
        Window3DGeneric<int>.CreateB("RDE_U_BAR_ROOM");
        // The new room is hidden with Visible 0 while the music is created and the window resized,
        // then shown with Visible 1 after that frame.
        yield return null;

        //トロイカ非表示
        Window3DGeneric<int>.Visible("RDE_U_BAR_ROOM", 0);

        //BGM
        BGMManager.Create("U1BGM6");
        BGMManager.Get("U1BGM6").Open();

        //サイズセット
        WindowGeneric<int>.SetWH(288, 232);
        yield return null;

        //トロイカ表示
        Window3DGeneric<int>.Visible("RDE_U_BAR_ROOM", 1);

        //BGM
        BGMManager.Get("U1BGM6").BGM_FadeIn(1, 127);

        //合いの手
        SoundPlayer.PlayOnceSE("SE_KISSATEN_BELL", 1.0f, 1.0f);

        //カメラパン
        Window3DGeneric<int>.CameraPlay(1);

        //黒幕
        WindowGeneric<int>.OpenB();
        yield return null;

        //インフォメーションセット
        SystemWindowManager.SetLocation("ADD_24", "ADD_C4", "ADD_06_3", "NO_LOCINFO");

        //場面切り替え幕引き
        SystemWindowManager.ScreenIn();

        //字幕場所セット
        JimakuManager.SetLocation("JIMAKU_10_1", "JIMAKU_10_2", "JIMAKU_10_3", "JIMAKU_NODISP");

        yield return null;

        // Lines alternate SRF_TK and SRF_BT keys, one frame apart, from T300 through T310_0060.
        MessageWindowManager.Speak("SRF_TK_S01T300_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_BT_S01T310_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T310_0000");
        yield return null;

        MessageWindowManager.Speak("SRF_BT_S01T310_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T310_0010");
        yield return null;

        MessageWindowManager.Speak("SRF_BT_S01T310_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T310_0020");
        yield return null;

        MessageWindowManager.Speak("SRF_BT_S01T310_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T310_0030");
        yield return null;

        MessageWindowManager.Speak("SRF_BT_S01T310_0040");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T310_0040");
        yield return null;

        MessageWindowManager.Speak("SRF_BT_S01T310_0050");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T310_0050");
        yield return null;

        MessageWindowManager.Speak("SRF_BT_S01T310_0060");
        yield return null;

        MessageWindowManager.Speak("SRF_TK_S01T310_0060");
        yield return null;

        //BGM
        BGMManager.Get("U1BGM6").FadeOut(60, 127);

        //フェードアウト
        SystemWindowManager.ScreenFadeOutB();
        yield return null;

        //場面切り替え幕下ろし
        SystemWindowManager.ScreenOut();

        //インフォメーション
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");

        //黒幕
        WindowGeneric<int>.CloseB();
        yield return null;

        //トロイカ入り口を破棄
        Window3DGeneric<int>.Destroy("RDE_U_BAR_ROOM");

        //BGMを破棄
        BGMManager.Get("U1BGM6").Stop();
        // Teardown mirrors the end of Start, using U1BGM6 and ExecFunc(23).
        BGMManager.Get("U1BGM6").Close();
        BGMManager.Close("U1BGM6");

        //ファイルの破棄
        ScriptManager.ExecFunc(23);

        yield return null;
    }

    //TKの部屋2
    IEnumerator TKOScene()
    {
        //フラグ
        FlagManager.SetValue(FlagManager.FLAG.SystemFlag, 51);

        //カメラパン
        Window3DGeneric<int>.CameraPlay(1);

        //カメラポーズ
        Window3DGeneric<int>.CameraPause(true);

        //BGM
        BGMManager.Create("U1BGM0");
        // Follows TYfoonScene's shape with flag 51, camera move 1, U1BGM0 and subtitle set 11;
        // this music is started with FadeIn rather than BGM_FadeIn.
        BGMManager.Get("U1BGM0").Open();

        //場面切り替え幕上げ
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        //黒幕
        WindowGeneric<int>.OpenB();
        yield return null;

        Window3DGeneric<int>.CameraPause(false);

        //字幕場所セット
        JimakuManager.SetLocation("JIMAKU_11_1", "JIMAKU_11_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);

        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        BGMManager.Get("U1BGM0").FadeIn(650, 127);

        //カメラパン
        Window3DGeneric<int>.CameraPlay(9);

        while (JimakuManager.CheckJimaku())
        {
            yield return null;
        }

        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        //黒幕
        WindowGeneric<int>.CloseB();
        yield return null;

        //サイン会ブース外の看板を破棄
        Window3DGeneric<int>.Destroy("RDE_U_TYFOON_BILL");

        //TKの部屋TOP
        Window3DGeneric<int>.CreateB("RDE_U_TKO_ROOM2");
        // RDE_U_TYFOON_BILL is destroyed and RDE_U_TKO_ROOM2 created; only the field is set here,
        // with no viewpoint call, and the held camera move is 1 rather than 4.
        yield return null;

        //パースペリスコープ
        Window3DGeneric<int>.CameraSetField(1024);

        //インフォメーションセット
        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");

        //場面切り替え幕引き
        SystemWindowManager.ScreenIn();

        //サイズセット
        WindowGeneric<int>.SetWH(288, 232);
        yield return null;

        //カメラTOP
        Window3DGeneric<int>.CameraPlay(1);
        Window3DGeneric<int>.CameraPause(true);

        //黒
        Window3DGeneric<int>.SetRawImageColor(new Color(0, 0, 0, 1));

        //黒幕解除
        WindowGeneric<int>.OpenB();
        yield return null;

        //字幕場所セット
        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP");

        yield return null;

        //フェードアウト
        WindowGeneric<int>.FadeOut(1);

        yield return null;

        //色を元に戻す
        Window3DGeneric<int>.SetRawImageColor(new Color(1, 1, 1, 1));

        //フェードイン
        WindowGeneric<int>.FadeIn(30);

        yield return null;

        SystemManager.TimeWait(200);

        yield return null;

        // After the held move 1 ends, the line is spoken and move 2 runs to completion before menu
        // operation is enabled; this method releases neither ROOM2 nor U1BGM0.
        Window3DGeneric<int>.CameraPause(false);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        MessageWindowManager.Speak("SRF_TK_S01T320_0000");

        yield return null;

        Window3DGeneric<int>.CameraPlay(2);
        while (Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        //オペレート可能？
        Menu.OperateEnable();

        yield return null;
    }
}
