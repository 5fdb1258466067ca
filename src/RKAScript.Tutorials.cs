/*
 * Runs the tutorial sequences as coroutines on a partial MonoBehaviour. Lesson1 and TutoB stage
 * the same opening scene: they reset flags, create music tracks, a 3D view and visual scenes, and
 * drive a camera path before re-enabling the menu. Lesson2 and TutoC clear flag 4, fire event 7
 * and wait for flag 4 to turn true, then tear that scene down and hand off through ExecFunc. TutoA
 * and TutoD open desktop mails and memos by number and poll GetEventState for that number before
 * moving on. Single yields separate steps across frames, and loops poll a state until it changes.
 */
using System.Collections;
using SolneVik;
using Common;

public partial class RKAScript:UnityEngine.MonoBehaviour,ISilverChapter {

	/// <summary>
	/// Resets flag values 0-3 and flags 0-3, and creates VS01, two tracks and the RKA_SC_TKOR_D
	/// view. It then runs camera paths 3, 4 and 2 and three single moves, and shows VS04 before
	/// handing operation back to the menu.
	/// </summary>
	IEnumerator Lesson1 ()
	{
		FlagManager.SetValue(0,4);	//OFFICESTATION滞在フラグ
		FlagManager.SetValue(1,1);	//お客さん情報メール開封フラグ
		FlagManager.SetValue(2,0);	//社長のメール開封フラグ
		FlagManager.SetValue(3,1);	//まだここにいるかFW開封フラグ
		FlagManager.SetFlag(0,false);
		FlagManager.SetFlag(1,false);
		FlagManager.SetFlag(2,false);
		FlagManager.SetFlag(3,false);

		VisualSceneManager.Create("VS01");

		BGMManager.Create("U1BGMC");
		BGMManager.Get("U1BGMC").Open();

		BGMManager.Create("U1BGMM5");
		BGMManager.Get("U1BGMM5").Open();

		Window3DGeneric<int>.CreateB("RKA_SC_TKOR_D");

		yield return null;

		Window3DGeneric<int>.CameraSetField(1024);

		SystemWindowManager.CurtainOpenB();

		yield return null;

		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("S_24WARD","S_AREAD4","S_TYPHOON","S_HOME");

		// Camera path 3 is started and paused at once. It stays still through the fade and the
		// first spoken line, and resumes only at CameraPause(false) below.
		Window3DGeneric<int>.CameraPlay(3,0.0f);
		Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.SetWH(288,232);
		Common.WindowGeneric<int>.FadeOut(1);

		yield return null;

		Common.WindowGeneric<int>.OpenB();

		yield return null;

		BGMManager.Get("U1BGMC").BGM_Play();

		// TOKIO's face is disabled for this first line only and set back to normal right after.
		FaceManager.SetFaceMode("TOKIO",FaceManager.FACE_MODE.FACE_DISABLE);
		MessageWindowManager.Speak("SRF_TK_S04T260_0000");

		yield return null;

		FaceManager.SetFaceMode("TOKIO",FaceManager.FACE_MODE.FACE_NORMAL);

		SystemManager.TimeWait(60);

		yield return null;

		Common.WindowGeneric<int>.FadeIn(10);

		SystemManager.TimeWait(30);

		yield return null;

		Window3DGeneric<int>.CameraPause(false);
		// Polls each frame until the unpaused path ends; if IsCameraMove never returns false, the
		// coroutine never proceeds.
		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		SystemManager.TimeWait(60);

		yield return null;

		// Path 4 starts without waiting, so VS01 plays while the camera moves. The loop after
		// Destroy("VS01") waits for path 4 to finish before path 2 starts.
		Window3DGeneric<int>.CameraPlay(4,0.0f);

		BGMManager.Get("U1BGMC").FadeOut(120,127);

		JimakuManager.SetLocation("S4_1_1","S4_1_2","S1_1_3","JIMAKU_NODISP",true);

		yield return null;

		SystemManager.TimeWait(30);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_ZIPPO",1.0f,1.0f);
		VisualSceneManager.OpenB("VS01");

		yield return null;

		SystemManager.TimeWait(90);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_IKI_HAKU",1.0f,1.0f);
		SystemManager.TimeWait(180);

		yield return null;

		VisualSceneManager.CloseB("VS01");

		yield return null;

		VisualSceneManager.Destroy("VS01");

		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		Window3DGeneric<int>.CameraPlay(2,0.0f);

		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		// U1BGMC is stopped, closed and released by name, in that order. Nothing in this file gets
		// it again until TutoB creates it anew.
		BGMManager.Get("U1BGMC").BGM_Stop();
		BGMManager.Get("U1BGMC").Close();
		BGMManager.Close("U1BGMC");

		BGMManager.Get("U1BGMM5").BGM_Play();
		VisualSceneManager.Create("VS04");

		// The three moves run strictly in sequence. Each MoveTo is followed by a yield and a wait
		// loop, so the next move starts only once IsCameraMove reports false.
		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_RIGHT,true);

		yield return null;

		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD,true);

		yield return null;

		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_LEFT,true);

		yield return null;

		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		// Menu movement is stopped and the window is narrowed from 288 to 154 wide while VS04 is
		// shown. The width and the film window order are both restored once VS04 is destroyed.
		SilverMenu.Menu.MoveStop();
		Common.WindowGeneric<int>.SizeB(154,232);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		VisualSceneManager.OpenB("VS04");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S04T270_0000");

		yield return null;

		VisualSceneManager.CloseB("VS04");

		yield return null;

		VisualSceneManager.Destroy("VS04");
		Common.WindowGeneric<int>.SizeB(288,232);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		FlagManager.SetFlag(0,false);
		// Clearing flag 0 and re-enabling menu operation are the last steps of the sequence.
		SilverMenu.Menu.OperateEnableB();

		yield return null;

	}

	/// <summary>
	/// Closes the window and waits on event 7, then releases the 3D view and the U1BGMM5 track that
	/// Lesson1 created, and continues with ExecFunc(30).
	/// </summary>
	IEnumerator Lesson2()
	{
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		// Flag 4 is cleared before EventCall, so a true value left from earlier cannot end the
		// wait loop at once. The loop below ends only when some other code sets flag 4.
		FlagManager.SetFlag(4,false);
		ScriptManager.EventCall(7);
		yield return null;

		while(FlagManager.GetFlag(4)==false){
			yield return null;
		}

		Window3DGeneric<int>.Destroy("RKA_SC_TKOR_D");
		BGMManager.Get("U1BGMM5").BGM_Stop();
		BGMManager.Get("U1BGMM5").Close();
		BGMManager.Close("U1BGMM5");
		BGMManager.Get("U1BGMP").BGM_Stop();
		// Only this path fades U1BGMB; TutoC skips it.
		BGMManager.Get("U1BGMB").FadeOut(60,127);

		SystemWindowManager.CurtainCloseB();
		yield return null;

		ScriptManager.ExecFunc(30);

		yield return null;

	}

	/// <summary>
	/// First desktop walkthrough. Each mail or memo is opened by number, and the coroutine then
	/// polls GetEventState with that same number until it is false, so every item finishes before
	/// the next one opens.
	/// </summary>
	IEnumerator TutoA()
	{
		DesktopManager.OpenB();
		yield return null;

		// Auto display is on only for the received-mail step, with the receive count set to 2. It
		// is switched off again before the list is closed.
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.SetReceiveRMailNum(2);
		DesktopManager.RMailDblClickB();
		yield return null;

		MailManager.DblClick(75);	//社長のメールDBL
		yield return null;

		while(ScriptManager.GetEventState(75)==true){
			yield return null;
		}
		MessageWindowManager.Speak("SRF_TK_S04T280_0000");
		yield return null;

		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();
		yield return null;

		DesktopManager.OpenB();
		yield return null;
		// For a memo, the code waits for the mailer to report Closed, then enlarges the speech
		// window to 280x338, then waits for event 76. That size stays in place through mail 77 and
		// returns to default only after event 77 ends.
		DesktopManager.MemoDblClickB(76,false);
		yield return null;

		while(DesktopManager.GetMailerState()!=DesktopManager.State.Closed){
			yield return null;
		}

		MessageWindowManager.SetSrfWinMaxSize(280,338);

		while(ScriptManager.GetEventState(76)==true){
			yield return null;
		}

		DesktopManager.OpenB();
		yield return null;
		DesktopManager.TMailDblClickB(77);
		yield return null;

		while(ScriptManager.GetEventState(77)==true){
			yield return null;
		}

		MessageWindowManager.SetSrfWinDefMaxSize();

		DesktopManager.OpenB();
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S04T290_0000");

		yield return null;

		// VS01 is created before mail 78 but opened only after event 78 ends and the desktop
		// reopens.
		VisualSceneManager.Create("VS01");
		MessageWindowManager.SetSrfWinMaxSize(280,338);

		yield return null;

		DesktopManager.TMailDblClickB(78);
		yield return null;

		while(ScriptManager.GetEventState(78)==true){
			yield return null;
		}

		MessageWindowManager.SetSrfWinDefMaxSize();

		DesktopManager.OpenB();
		yield return null;

		SystemManager.TimeWait(30);
		yield return null;

		// The DR_UL_DL_UR order holds only while VS01 is shown, and UL_DR_UR_DL is set again right
		// after VS01 is destroyed.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR_UL_DL_UR);
		SoundPlayer.PlayOnceSE("SE_ZIPPO",1.0f,1.0f);
		VisualSceneManager.WindowAdjustTexSize("VS01",0);
		VisualSceneManager.OpenB("VS01");
		yield return null;

		SystemManager.TimeWait(90);
		yield return null;

		SoundPlayer.PlayOnceSE("SE_IKI_HAKU",1.0f,1.0f);
		SystemManager.TimeWait(180);

		yield return null;

		VisualSceneManager.CloseB("VS01");

		yield return null;

		VisualSceneManager.Destroy("VS01");

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

		// Memos 79 and 80 use the same three-step wait as memo 76: mailer Closed, resize, then
		// event end.
		DesktopManager.MemoDblClickB(79,false);
		yield return null;

		while(DesktopManager.GetMailerState()!=DesktopManager.State.Closed){
			yield return null;
		}

		MessageWindowManager.SetSrfWinMaxSize(280,338);

		while(ScriptManager.GetEventState(79)==true){
			yield return null;
		}

		DesktopManager.OpenB();
		yield return null;

		DesktopManager.MemoDblClickB(80,false);
		yield return null;

		while(DesktopManager.GetMailerState()!=DesktopManager.State.Closed){
			yield return null;
		}

		MessageWindowManager.SetSrfWinMaxSize(280,338);

		while(ScriptManager.GetEventState(80)==true){
			yield return null;
		}

		MessageWindowManager.SetSrfWinDefMaxSize();

		// The sequence ends with flag 0 true and flag 1 false; TutoD ends with the same pair.
		FlagManager.SetFlag(0,true);
		FlagManager.SetFlag(1,false);

		yield return null;

	}

	/// <summary>
	/// Repeats Lesson1's staging with some differences. Value slot 0 is set to 5, the speech and
	/// caption keys differ, there is one extra yield after the first wait, and flag 1 is also
	/// cleared at the end.
	/// </summary>
	IEnumerator TutoB()
	{
		FlagManager.SetValue(0,5);	//OFFICESTATION滞在フラグ
		FlagManager.SetValue(1,1);	//お客さん情報メール開封フラグ
		FlagManager.SetValue(2,0);	//社長のメール開封フラグ
		FlagManager.SetValue(3,1);	//まだここにいるかFW開封フラグ
		FlagManager.SetFlag(0,false);
		FlagManager.SetFlag(1,false);
		FlagManager.SetFlag(2,false);
		FlagManager.SetFlag(3,false);

		VisualSceneManager.Create("VS01");

		BGMManager.Create("U1BGMC");
		BGMManager.Get("U1BGMC").Open();

		BGMManager.Create("U1BGMM5");
		BGMManager.Get("U1BGMM5").Open();

		Window3DGeneric<int>.CreateB("RKA_SC_TKOR_D");
		yield return null;

		Window3DGeneric<int>.CameraSetField(1024);

		SystemWindowManager.CurtainOpenB();

		yield return null;

		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("S_24WARD","S_AREAD4","S_TYPHOON","S_HOME");

		Window3DGeneric<int>.CameraPlay(3,0.0f);
		Window3DGeneric<int>.CameraPause(true);
		Common.WindowGeneric<int>.SetWH(288,232);
		Common.WindowGeneric<int>.FadeOut(1);

		yield return null;

		Common.WindowGeneric<int>.OpenB();

		yield return null;

		BGMManager.Get("U1BGMC").BGM_Play();

		FaceManager.SetFaceMode("TOKIO",FaceManager.FACE_MODE.FACE_DISABLE);
		MessageWindowManager.Speak("SRF_TK_S04T300_0000");

		yield return null;

		FaceManager.SetFaceMode("TOKIO",FaceManager.FACE_MODE.FACE_NORMAL);

		SystemManager.TimeWait(60);

		yield return null;

		yield return null;

		Common.WindowGeneric<int>.FadeIn(10);

		SystemManager.TimeWait(30);

		yield return null;

		Window3DGeneric<int>.CameraPause(false);
		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		SystemManager.TimeWait(60);

		yield return null;

		Window3DGeneric<int>.CameraPlay(4,0.0f);

		BGMManager.Get("U1BGMC").FadeOut(120,127);

		JimakuManager.SetLocation("S5_1_1","S5_1_2","S1_1_3","JIMAKU_NODISP",true);

		yield return null;

		SystemManager.TimeWait(30);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_ZIPPO",1.0f,1.0f);
		VisualSceneManager.OpenB("VS01");

		yield return null;

		SystemManager.TimeWait(90);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_IKI_HAKU",1.0f,1.0f);
		SystemManager.TimeWait(180);

		yield return null;

		VisualSceneManager.CloseB("VS01");

		yield return null;

		VisualSceneManager.Destroy("VS01");

		// Same as in Lesson1, this loop waits for path 4 to end before path 2 starts.
		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		Window3DGeneric<int>.CameraPlay(2,0.0f);

		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		BGMManager.Get("U1BGMC").BGM_Stop();
		BGMManager.Get("U1BGMC").Close();
		BGMManager.Close("U1BGMC");

		BGMManager.Get("U1BGMM5").BGM_Play();
		VisualSceneManager.Create("VS04");

		// The moves run one at a time, with each waiting for IsCameraMove to turn false.
		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_RIGHT,true);

		yield return null;

		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD,true);

		yield return null;

		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_LEFT,true);

		yield return null;

		while(Window3DGeneric<int>.IsCameraMove()==true){
			yield return null;
		}

		SilverMenu.Menu.MoveStop();
		Common.WindowGeneric<int>.SizeB(154,232);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		VisualSceneManager.OpenB("VS04");

		yield return null;

		MessageWindowManager.Speak("SRF_TK_S04T310_0000");

		yield return null;

		VisualSceneManager.CloseB("VS04");

		yield return null;

		VisualSceneManager.Destroy("VS04");
		Common.WindowGeneric<int>.SizeB(288,232);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		FlagManager.SetFlag(0,false);
		FlagManager.SetFlag(1,false);
		SilverMenu.Menu.OperateEnableB();

		yield return null;

	}

	/// <summary>
	/// Same teardown as Lesson2, including the flag 4 wait on event 7, but U1BGMB is not faded and
	/// control continues with ExecFunc(33) instead of 30.
	/// </summary>
	IEnumerator TutoC()
	{
		Common.WindowGeneric<int>.CloseB();
		yield return null;
		FlagManager.SetFlag(4,false);
		ScriptManager.EventCall(7);
		yield return null;

		while(FlagManager.GetFlag(4)==false){
			yield return null;
		}

		Window3DGeneric<int>.Destroy("RKA_SC_TKOR_D");
		BGMManager.Get("U1BGMM5").BGM_Stop();
		BGMManager.Get("U1BGMM5").Close();
		BGMManager.Close("U1BGMM5");
		BGMManager.Get("U1BGMP").BGM_Stop();
		SystemWindowManager.CurtainCloseB();
		yield return null;

		ScriptManager.ExecFunc(33);
		yield return null;
	}

	/// <summary>
	/// Second desktop walkthrough. The speech window is enlarged up front and received mails 81 and
	/// 82 are opened with a receive count of 3. After that, desktop mails 83 and 84 are opened,
	/// each waited on through its event state.
	/// </summary>
	IEnumerator TutoD()
	{
		MessageWindowManager.SetSrfWinMaxSize(280,338);
		DesktopManager.OpenB();
		yield return null;

		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.SetReceiveRMailNum(3);
		DesktopManager.RMailDblClickB();
		yield return null;

		MailManager.DblClick(81);
		yield return null;

		while(ScriptManager.GetEventState(81)==true){
			yield return null;
		}

		MessageWindowManager.SetSrfWinMaxSize(280,338);
		MailManager.DblClick(82);
		yield return null;

		while(ScriptManager.GetEventState(82)==true){
			yield return null;
		}

		MessageWindowManager.SetSrfWinDefMaxSize();

		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();
		yield return null;

		DesktopManager.OpenB();
		yield return null;

		MessageWindowManager.Speak("SRF_TK_S04T320_0000");

		yield return null;

		// The enlarged size covers both 83 and 84 and returns to default only after event 84 ends,
		// just before the closing line.
		MessageWindowManager.SetSrfWinMaxSize(280,338);
		DesktopManager.TMailDblClickB(83);
		yield return null;

		while(ScriptManager.GetEventState(83)==true){
			yield return null;
		}

		DesktopManager.OpenB();
		yield return null;
		DesktopManager.TMailDblClickB(84);
		yield return null;

		while(ScriptManager.GetEventState(84)==true){
			yield return null;
		}



		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.Speak("SRF_TK_S04T330_0000");
		yield return null;

		FlagManager.SetFlag(0,true);
		FlagManager.SetFlag(1,false);

		yield return null;

	}

	/// <summary>
	/// Yields once and then forever, so this coroutine never completes. Anything waiting for it to
	/// end waits indefinitely.
	/// </summary>
	IEnumerator BigErr()
	{
		yield return null;


		while(true)
		{
			yield return null;
		}

	}

}
