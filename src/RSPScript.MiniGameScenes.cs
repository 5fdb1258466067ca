/*
 * Japanese-summaried story scenes around a minigame are staged here as Unity coroutines on
 * RSPScript, each scripting one scene through static managers for screen, 3D field, music,
 * subtitles, messages, desktop and mail. Each scene first writes a value into FlagManager slot 0,
 * then steps through its commands with yield return null between them, so one step runs per frame.
 * Some scenes wait in loops on camera, subtitle, event or mailer state. Music and 3D scenes are
 * shared across methods by name: U1BGM5 is created in S02T490 and released in S02T490B, U1BGM9 is
 * created in S02T500 and released in S02T520, and RSP_U_TKO_ROOM3 is created in S02T490 and
 * destroyed in S02T490B.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public partial class RSPScript : MonoBehaviour, ISilverChapter
{
	// ================================================================= //
	//   Event
	// ================================================================= //

    /// <summary>
    /// S02T480ミニゲーム前後のワンシーン.
    /// </summary>
    public IEnumerator S02T480() 
    {
        // Slot 0 is set before any visual step, so the value is written even if the coroutine is
        // stopped partway through.
        FlagManager.SetValue(0, 44 );

        // All four location fields are cleared and the screen is put out before the curtain opens,
        // so no stale location text shows while the bar room is built.
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainOpenB();

        yield return null;

		MiniMapWindowManager.MiniMap(MapDefine.eMap._51 );

		yield return null;

		// The 3D scene is created a frame after the minimap call and a frame before the music and
		// window size are set up, so each manager call lands in its own frame.
		SolneVik.Window3DGeneric<int>.CreateB("RSP_U_BAR_ROOM");

		yield return null;

		BGMManager.Create( "U1BGM6" );
		BGMManager.Get( "U1BGM6" ).Open();
		Common.WindowGeneric<int>.SetWH( 288 , 232 );

		yield return null;

		// Camera 10 starts at time 0.0 in the same frame the main window opens.
		SolneVik.Window3DGeneric<int>.CameraPlay( 10 , 0.0f );
        Common.WindowGeneric<int>.OpenB();

		yield return null;

		// The track is opened two frames earlier but only faded in here, together with ScreenIn
		// and the new location and subtitle text.
		BGMManager.Get( "U1BGM6" ).BGM_FadeIn( 1 , 127 );
        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_06_3", "NO_LOCINFO");
        SystemWindowManager.ScreenIn();
		JimakuManager.SetLocation( "JIMAKU_38_1" , "JIMAKU_38_2" , "JIMAKU_38_3" , "JIMAKU_NODISP" , true );

		yield return null;
		
        // The dialogue alternates TK and BT keys from 0000 to 0060 with a frame between each line
        // and ends on TK 0070; a new line means a new Speak call in this pattern.
        MessageWindowManager.Speak("SRF_TK_S02T480_0000");

		yield return null;

        MessageWindowManager.Speak("SRF_BT_S02T480_0000");

		yield return null;

        MessageWindowManager.Speak("SRF_TK_S02T480_0010");

		yield return null;

        MessageWindowManager.Speak("SRF_BT_S02T480_0010");

		yield return null;

        MessageWindowManager.Speak("SRF_TK_S02T480_0020");

		yield return null;

        MessageWindowManager.Speak("SRF_BT_S02T480_0020");

		yield return null;

        MessageWindowManager.Speak("SRF_TK_S02T480_0030");

		yield return null;

        MessageWindowManager.Speak("SRF_BT_S02T480_0030");

		yield return null;

        MessageWindowManager.Speak("SRF_TK_S02T480_0040");

		yield return null;

        MessageWindowManager.Speak("SRF_BT_S02T480_0040");

		yield return null;

        MessageWindowManager.Speak("SRF_TK_S02T480_0050");

		yield return null;

        MessageWindowManager.Speak("SRF_BT_S02T480_0050");

		yield return null;

        MessageWindowManager.Speak("SRF_TK_S02T480_0060");

		yield return null;

        MessageWindowManager.Speak("SRF_BT_S02T480_0060");

		yield return null;

        MessageWindowManager.Speak("SRF_TK_S02T480_0070");

		yield return null;

		// Teardown runs in the reverse order of setup: music fade and curtain, then window close,
		// then the 3D scene is destroyed and the track is stopped, closed and released by name
		// before ExecFunc(26) passes control on.
		BGMManager.Get( "U1BGM6" ).FadeOut( 60 , 127 );
        SystemWindowManager.CurtainCloseB();

		yield return null;

        Common.WindowGeneric<int>.CloseB();

		yield return null;

		SolneVik.Window3DGeneric<int>.Destroy( "RSP_U_BAR_ROOM" );
		BGMManager.Get( "U1BGM6" ).Stop();
		BGMManager.Get( "U1BGM6" ).Close();
		BGMManager.Close( "U1BGM6" );
		ScriptManager.ExecFunc( 26 );

		yield return null;

        yield break;
    }

    /// <summary>
    /// ミニゲームクリア時のシーン.
    /// </summary>
    public IEnumerator S02T490()
    {
        FlagManager.SetValue(0, 45);

        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.CurtainOpenB();

        yield return null;

        // Allocation is disabled only while the minimap is placed at 176,56 and re-enabled two
        // frames later, after the tycoon building scene has been created.
        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        MiniMapWindowManager.SetXY(176, 56);
        MiniMapWindowManager.MiniMap(MapDefine.eMap._17);

        yield return null;

        SolneVik.Window3DGeneric<int>.CreateB("RSP_U_TYFOON_BILL2");

        yield return null;

        BGMManager.Create("U1BGM5");
        BGMManager.Get("U1BGM5").Open();

        MiniMapWindowManager.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        Common.WindowGeneric<int>.SetWH(288, 232);

        yield return null;

        // Camera 2 starts paused and is released one frame after OpenB, so its motion begins once
        // the window is open.
        SolneVik.Window3DGeneric<int>.CameraPlay(2, 0.0f);
        SolneVik.Window3DGeneric<int>.CameraPause(true);
        Common.WindowGeneric<int>.OpenB();

        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPause(false);
        JimakuManager.SetLocation("JIMAKU_39_1", "JIMAKU_39_2", "JIMAKU_NODISP", "JIMAKU_NODISP", false);

        // The first loop waits for camera 2 to stop. Only then are the music faded in and camera 1
        // started, so the two cuts play one after the other.
        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        BGMManager.Get("U1BGM5").BGM_FadeIn(650, 127);
        SolneVik.Window3DGeneric<int>.CameraPlay(1, 0.0f);

        // The scene does not move on until both the subtitles and camera 1 have finished; if the
        // subtitles end first, the second loop still holds for the camera.
        while (JimakuManager.CheckJimaku())
        {
            yield return null;
        }

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        Common.WindowGeneric<int>.CloseB();

        yield return null;

        // The building scene is destroyed and the room scene is created in the same frame, while
        // the main window is closed.
        SolneVik.Window3DGeneric<int>.Destroy("RSP_U_TYFOON_BILL2");
        SolneVik.Window3DGeneric<int>.CreateB("RSP_U_TKO_ROOM3");

        yield return null;

        SolneVik.Window3DGeneric<int>.CameraSetField(1024);
        // Visibility is set to MODE_NOMAL first and switched to MODE_CHECK_FIELD a frame later, in
        // the frame the window opens.
        SolneVik.Window3DGeneric<int>.Visible("RSP_U_TKO_ROOM3", (int)SolneVik.FieldAnimation.FIELD_VISIBLE.MODE_NOMAL);
        SystemWindowManager.SetLocation("ADD_24", "ADD_D4", "ADD_01_3", "ADD_01_4");
        SystemWindowManager.ScreenIn();
        Common.WindowGeneric<int>.SetWH(288, 232);

        yield return null;

        SolneVik.Window3DGeneric<int>.Visible("RSP_U_TKO_ROOM3", (int)SolneVik.FieldAnimation.FIELD_VISIBLE.MODE_CHECK_FIELD);
        SolneVik.Window3DGeneric<int>.CameraSetViewPoint(0, 0);
        Common.WindowGeneric<int>.OpenB();

        yield return null;

        JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "JIMAKU_TKROOM", "JIMAKU_NODISP", true);

        yield return null;

        // The coroutine ends with menu operation enabled, and the next scene, S02T490B, starts by
        // disabling it again.
        SilverMenu.Menu.OperateEnable();

        yield return null;

        yield break;
    }

    /// <summary>
    /// S02T490後のワンシーン.
    /// </summary>
    public IEnumerator S02T490B()
    {
        FlagManager.SetValue(0, 452);

        // U1BGM5 is only faded out here; Stop, Close and release follow after the desktop is open.
        BGMManager.Get("U1BGM5").FadeOut(60, 127);
        SilverMenu.Menu.OperateDisableB();

        yield return null;

        Common.WindowGeneric<int>.CloseB();

        yield return null;

        // The message window maximum is raised to 288x335 while the desktop is shown and is
        // restored by SetSrfWinDefMaxSize before the closing line is spoken.
        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();

        yield return null;

        SystemManager.TimeWait(100);

        yield return null;

        BGMManager.Get("U1BGM5").Stop();
        BGMManager.Get("U1BGM5").Close();
        BGMManager.Close("U1BGM5");
        // The auto-display flag is turned on around the mail open and off again after event 59 has
        // finished, so it covers only this one mail.
        DesktopManager.SetRMailAutoDispFlag(true);
        DesktopManager.SetReceiveRMailNum(1);
        DesktopManager.RMailDblClickB();

        yield return null;

        SystemManager.TimeWait(50);

        yield return null;

        MailManager.DblClick(59);

        yield return null;

        // The loop waits while event 59 still reports as running, then closes the mail view.
        while (ScriptManager.GetEventState(59))
        {
            yield return null;
        }

        DesktopManager.SetRMailAutoDispFlag(false);
        DesktopManager.RMailCloseB();

        yield return null;

        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        Common.WindowGeneric<int>.OpenB();

        yield return null;

        MessageWindowManager.SetSrfWinDefMaxSize();
        MessageWindowManager.Speak("SRF_TK_S02T490_0000");

        yield return null;

        SystemWindowManager.ScreenFadeOutB();

        yield return null;

        // This close uses the MessageWindowManager.WindowType form of WindowGeneric, while the
        // rest of the scene uses the int form.
        Common.WindowGeneric<MessageWindowManager.WindowType>.CloseB();
        SolneVik.Window3DGeneric<int>.Destroy("RSP_U_TKO_ROOM3");
        ScriptManager.ExecFunc(28);

        yield return null;

        yield break;
    }

    /// <summary>
    /// S02T500~S02T510ミニゲーム途中のシーン.
    /// </summary>
    public IEnumerator S02T500()
    {
        // S02T500 creates no 3D scene and uses whatever 3D window is already active, starting
        // camera 3 paused.
        FlagManager.SetValue(0, 51);

        SolneVik.Window3DGeneric<int>.CameraPlay(3, 0.0f);
        SolneVik.Window3DGeneric<int>.CameraPause(true);
        // The 3D image is made fully transparent before the window opens. Once the window has been
        // faded out over 1 and the alpha set back to 1, FadeIn(30) reveals the image, with the
        // camera still paused.
        SolneVik.Window3DGeneric<int>.SetRawImageColor(new Color(1.0f, 1.0f, 1.0f, 0.0f));
        Common.WindowGeneric<int>.OpenB();

        yield return null;

        BGMManager.Create("U1BGM9");
        BGMManager.Get("U1BGM9").Open();

        SystemWindowManager.ScreenFadeInB();

        yield return null;

        BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);

        SystemManager.TimeWait(60);

        yield return null;

        Common.WindowGeneric<int>.FadeOut(1);

        yield return null;

        SolneVik.Window3DGeneric<int>.SetRawImageColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
        Common.WindowGeneric<int>.FadeIn(30);

        yield return null;

        SystemManager.TimeWait(200);

        yield return null;

        // The camera is only unpaused after the fade and a wait of 200, so its move plays on a
        // fully visible image.
        SolneVik.Window3DGeneric<int>.CameraPause(false);

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        MessageWindowManager.Speak("SRF_TK_S02T500_0000");

        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(4, 0.0f);

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        // The lighter sound plays as the VS01 visual scene opens; the breath sound plays as it
        // closes, and it is destroyed a frame later.
        SoundPlayer.PlayOnceSE("SE_ZIPPO", 1.0f, 1.0f);
        VisualSceneManager.OpenB("VS01");

        yield return null;

        MessageWindowManager.Speak("SRF_TK_S02T510_0000");

        yield return null;

        SoundPlayer.PlayOnceSE("SE_IKI_HAKU", 1.0f, 1.0f);
        VisualSceneManager.CloseB("VS01");

        yield return null;

        VisualSceneManager.Destroy("VS01");
        JimakuManager.SetLocation("JIMAKU_40_1", "JIMAKU_40_2", "JIMAKU_40_3", "JIMAKU_NODISP", true);

        yield return null;

        SolneVik.Window3DGeneric<int>.CameraPlay(2, 0.0f);

        while (SolneVik.Window3DGeneric<int>.IsCameraMove())
        {
            yield return null;
        }

        // Menu operation is handed back only after camera 2 has stopped, and each later scene in
        // this file starts by disabling it.
        SilverMenu.Menu.OperateEnable();

        yield return null;

        yield break;
    }

    /// <summary>
    /// クリア後のメールを受け取るイベント.
    /// </summary>
    public IEnumerator S02T510()
    {
        FlagManager.SetValue(0, 512);

        // U1BGM9 is faded out but not stopped, so the same track can be faded back in at the end
        // of this scene.
        BGMManager.Get("U1BGM9").BGM_FadeOut(60, 127);
        SilverMenu.Menu.OperateDisableB();

        yield return null;

        Common.WindowGeneric<int>.CloseB();

        yield return null;

        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();

        yield return null;

        SystemManager.TimeWait(100);

        yield return null;

        DesktopManager.SetRMailAutoDispFlag(true);
        // The received count here is 2, where S02T490B used 1, and mail 59 is replaced by mail 60.
        DesktopManager.SetReceiveRMailNum(2);
        DesktopManager.RMailDblClickB();

        yield return null;

        SystemManager.TimeWait(50);

        yield return null;

        MailManager.DblClick(60);

        yield return null;

        while (ScriptManager.GetEventState(60))
        {
            yield return null;
        }

        DesktopManager.SetRMailAutoDispFlag(false);
        DesktopManager.RMailCloseB();

        yield return null;

        DesktopManager.OpenB();

        yield return null;

        SystemManager.TimeWait(50);

        yield return null;

        DesktopManager.TMailClickB();

        yield return null;

        SystemManager.TimeWait(70);

        yield return null;

        SystemManager.TimeWait(10);

        yield return null;

        // The mode is MAIL_WRITE only while event 81 runs; after the wait it returns to NORMAL
        // before the next Speak.
        MessageWindowManager.mode = MessageWindowManager.MODE.MAIL_WRITE;
        ScriptManager.EventCall(81);

        yield return null;

        while (ScriptManager.GetEventState(81))
        {
            yield return null;
        }

        MessageWindowManager.mode = MessageWindowManager.MODE.NORMAL;
        MessageWindowManager.Speak("SRF_TK_S02T000_1000");

        yield return null;

        SystemManager.TimeWait(50);

        yield return null;

        // The second reply starts with TMailDblClickB(82) and is followed by event 93; the wait
        // loop keeps the desktop up until that event ends.
        DesktopManager.TMailDblClickB(82);

        yield return null;

        ScriptManager.EventCall(93);

        yield return null;

        while (ScriptManager.GetEventState(93))
        {
            yield return null;
        }

        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        Common.WindowGeneric<int>.OpenB();

        yield return null;

        MessageWindowManager.SetSrfWinDefMaxSize();
        // The default window size is restored and U1BGM9 resumes before the menu is enabled.
        BGMManager.Get("U1BGM9").BGM_FadeIn(1, 127);
        SilverMenu.Menu.OperateEnable();

        yield return null;

        yield break;
    }

    /// <summary>
    /// A VS04 visual scene is shown beside a narrowed main window for one line of dialogue. The
    /// main window shrinks to 156 width, and VS04 is opened, pinned with allocation disabled,
    /// effects on the right, and moved to 176,56. After the line is spoken, every change is undone
    /// in reverse order before VS04 is destroyed and the menu is enabled again.
    /// </summary>
    public IEnumerator S02T510B()
    {
        FlagManager.SetValue(0, 513);

        VisualSceneManager.Create("VS04");
        SilverMenu.Menu.OperateDisableB();

        yield return null;

        Common.WindowGeneric<int>.Size(156, 232);
        VisualSceneManager.OpenB("VS04");

        yield return null;

        VisualSceneManager.SetAllocMode("VS04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        VisualSceneManager.SetFXPos("VS04", FilmWindowBase.FX_POS.FX_RIGHT);
        VisualSceneManager.MoveB("VS04", 176, 56);
        MessageWindowManager.Speak("SRF_TK_S02T520_0000");

        yield return null;

        VisualSceneManager.CloseB("VS04");

        yield return null;

        Common.WindowGeneric<int>.SizeB(288, 232);
        VisualSceneManager.SetFXPos("VS04", FilmWindowBase.FX_POS.FX_AUTO);
        VisualSceneManager.SetAllocMode("VS04", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
        VisualSceneManager.Destroy("VS04");
        SilverMenu.Menu.OperateEnable();

        yield return null;

        yield break;
    }

    /// <summary>
    /// The menu is disabled and U1BGM9 faded out. On the desktop, memo 83 is opened and the
    /// coroutine waits until the mailer reports Closed. It then closes the curtain, restores the
    /// message window size, destroys RSP_U_TKO_ROOM2 and calls ExecFunc(33).
    /// </summary>
    public IEnumerator S02T520()
    {
        FlagManager.SetValue(0, 514);

        BGMManager.Get("U1BGM9").FadeOut(60, 127);
        SilverMenu.Menu.OperateDisableB();

        yield return null;

        Common.WindowGeneric<int>.CloseB();

        yield return null;

        MessageWindowManager.SetSrfWinMaxSize(288, 335);
        BGMManager.Get("U1BGMP").BGM_FadeIn(1, 127);
        DesktopManager.OpenB();

        yield return null;

        SystemManager.TimeWait(100);

        yield return null;

        // U1BGM9 is fully stopped, closed and released here, unlike S02T510, which only faded it.
        BGMManager.Get("U1BGM9").Stop();
        BGMManager.Get("U1BGM9").Close();
        BGMManager.Close("U1BGM9");
        DesktopManager.MemoDblClickB(83, false);

        yield return null;

        // The loop compares against State.Closed rather than an event state; if the mailer never
        // reaches Closed, the scene stays in this loop.
        while (DesktopManager.GetMailerState() != DesktopManager.State.Closed)
        {
            yield return null;
        }

        BGMManager.Get("U1BGMP").FadeOut(60, 127);
        SystemWindowManager.CurtainCloseB();

        yield return null;

        MessageWindowManager.SetSrfWinDefMaxSize();
        SolneVik.Window3DGeneric<int>.Destroy("RSP_U_TKO_ROOM2");
        ScriptManager.ExecFunc(33);

        yield return null;

        yield break;
    }
}
