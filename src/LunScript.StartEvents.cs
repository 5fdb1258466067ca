using UnityEngine;
using System.Collections;

public partial class LunScript : MonoBehaviour , ISilverChapter {
	
	/// <summary>
	/// Setting flag 0 to 9 before starting TASK_3D2 lets that task's wait for flag 0 &gt;= 9 pass
	/// at once. Later writes to flag 0 drive the other waiting tasks.
	/// </summary>
	public IEnumerator PROCESS2_START_EVENT(){
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 9);
		ScriptManager.TaskCall(TASK_3D2());
		SystemManager.TimeWait(120);
		yield return null;
		
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		//フラッシュ再生
		if(SystemManager.GetLanguage() == 0)		SilverVideo.Video.LoadB("moon01");
		else										SilverVideo.Video.LoadB("moon01_EN");
		yield return null;
		// Auto allocation is turned off so the fixed position set next is kept while the video
		// plays. It is turned back on after the window closes, so other windows are placed
		// automatically again.
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(80, 152);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
		yield return null;
		SilverVideo.Video.PlayB();
		yield return null;
		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
		yield return null;
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		// Flag 23 is cleared here so the wait after the narration blocks until something else sets
		// it to a non-zero value.
		FlagManager.SetValue(23,0);
		// PROCESS4_START_EVENT waits for flag 0 >= 1 before it starts its looping overlay
		// animation, so this write releases it.
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 1);
		// The narration window size limits apply only to the six lines below. They are put back to
		// the defaults right after, so later dialogue is unaffected.
		MessageWindowManager.SetSrfWinMaxSize(-1,370);
		MessageWindowManager.SetSrfWinMinSize(-1,380);
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_NA_S00P00S00_0150");
		yield return null;
		MessageWindowManager.SetSrfWinDefMaxSize();
		MessageWindowManager.SetSrfWinDefMinSize();
		// This stays blocked until flag 23 becomes non-zero. If nothing sets it, the script stops
		// here.
		while(FlagManager.GetValue(23) == 0){
			yield return null;
		}
		
		MiniMapWindowManager.MiniMap(MapDefine.eMap._02);
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		

		//ＢＧＭ再生
		BGMManager.Create("0BGM2");
		BGMManager.Get("0BGM2").Open();

		
		BGMManager.Create("0BGM0");
		BGMManager.Get("0BGM0").Open();


		SystemWindowManager.ScreenIn();
		VisualSceneManager.Create("VS08");
		SystemWindowManager.SetLocation("STR_24WARD" , "STR_AREA_E3" , "NO_LOCINFO" , "NO_LOCINFO" );
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 0);
		SystemManager.TimeWait(240);
		yield return null;
		



		// The trailing true is passed the same way to every caption call in this scene.
		JimakuManager.SetLocation( "STRJ_DOTE2_DATE" , "STRJ_DOTE2_TIME" , "STRJ_DOTE2_PLACE1" , "STRJ_DOTE2_PLACE2" , true );
		yield return null;
		// The engine sound is faded here, and again later with different values once the car is
		// shown.
		SoundPlayer.VolumeFadeSE("SE_CARENGINKOUAN" , 90 , 32 , 60 );
		SystemManager.TimeWait(60);
		yield return null;

		Common.WindowGeneric<int>.Size(200,232);
		MessageWindowManager.Speak("SRF_NT_S00P02S01_0000");
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 1);
		SystemManager.TimeWait(60);
		yield return null;
		JimakuManager.SetLocation( "JIMAKU_NODISP" , "JIMAKU_NODISP" , "STRJ_CAULI1_PLACE2" , "JIMAKU_NODISP" , true );
		yield return null;
		SystemManager.TimeWait(180);
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P02S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P02S01_0020");
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 2);
		// The script waits for the picture window to finish closing before it is resized, so the
		// new size is not applied to a window that is still closing.
		while(Common.WindowGeneric<int>.GetState() != FilmWindowManager.WINSTATE.WINDOW_STATE_CLOSE){
			yield return null;
		}
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 3);
		Common.WindowGeneric<int>.SetWH(288,232);
		// ScriptManager.SetBlock(true, -1) is called between stages, each time after flag 0 is
		// changed.
		ScriptManager.SetBlock(true , -1);
		yield return null;
		SoundPlayer.VolumeFadeSE("SE_CARENGINKOUAN" , 90 , 64 , 30 );
		SystemManager.TimeWait(120);
		yield return null;
		Common.WindowGeneric<int>.Size(220,232);
		MessageWindowManager.Speak("SRF_SA_S00P02S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P02S01_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P02S01_0010");
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 4);
		SystemManager.TimeWait(30);
		yield return null;
		Common.WindowGeneric<int>.Size(288,232);
		MessageWindowManager.Speak("SRF_NT_S00P02S01_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P02S01_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P02S01_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S00P02S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P02S01_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S00P02S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P02S01_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P02S01_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P02S01_0080");
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 5);
		VisualSceneManager.OpenB("VS08");
		yield return null;
		// A face highlight needs its X, Y, W and H set before its flag turns it on. The same steps
		// repeat for each character and shot below.
		FaceManager.SetLockOnX("SAKAMOTO" , 14);
		FaceManager.SetLockOnY("SAKAMOTO" , 27);
		FaceManager.SetLockOnW("SAKAMOTO" , 57);
		FaceManager.SetLockOnH("SAKAMOTO" , 33);
		FaceManager.SetLockOnFlag("SAKAMOTO" , true);
		FaceManager.SetLockOnWindow("SAKAMOTO" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("INOMATA" , 104);
		FaceManager.SetLockOnY("INOMATA" , 57);
		FaceManager.SetLockOnW("INOMATA" , 38);
		FaceManager.SetLockOnH("INOMATA" , 31);
		FaceManager.SetLockOnFlag("INOMATA" , true);
		FaceManager.SetLockOnWindow("INOMATA" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		// Before each line, the placement order is switched between UL_DL_DR_UR and UL_DR_UR_DL,
		// so the two speakers' windows appear in different corners. Keep each order paired with
		// the same speaker when adding lines.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SA_S00P02S01_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		
		MessageWindowManager.Speak("SRF_IN_S00P02S01_0020");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SA_S00P02S01_0050");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_IN_S00P02S01_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SA_S00P02S01_0060");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_IN_S00P02S01_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SA_S00P02S01_0070");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_IN_S00P02S01_0050");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SA_S00P02S01_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P02S01_0090");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		// Highlights are switched off before the visual window closes, so none is left on the
		// closed window.
		FaceManager.SetLockOnFlag("SAKAMOTO" , false);
		FaceManager.SetLockOnFlag("INOMATA" , false);
		VisualSceneManager.CloseB("VS08");
		yield return null;
		Common.WindowGeneric<int>.SetWH(280,232);
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 7);
		ScriptManager.SetBlock(true , -1);
		yield return null;
		// TASK_3D3 waits for flag 0 >= 9 before it does anything, so starting it here has no
		// visible effect until then.
		ScriptManager.TaskCall(TASK_3D3());
		SystemWindowManager.CurtainCloseB();
		yield return null;
		// While the curtain is closed, the location text is cleared and the screen is put out.
		// After that, the curtain opens on the new shot.
		Common.WindowGeneric<int>.FadeIn(0);
		SystemWindowManager.SetLocation("NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" , "NO_LOCINFO" );
		SystemWindowManager.ScreenOut();
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 6);
		SystemWindowManager.CurtainOpenB();
		//車が来るのを待つ
		yield return null;
		SystemManager.TimeWait(120);
		yield return null;
		JimakuManager.SetLocation( "STRJ_CAULIARRIVE_DATE" , "STRJ_CAULIARRIVE_TIME" , "STRJ_CAULIARRIVE_PLACE1" , "STRJ_CAULIARRIVE_PLACE2" , true );
		yield return null;
		ScriptManager.SetBlock(true , -1);
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P02S02_0000");
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 5);
		SystemManager.TimeWait(60);
		yield return null;
		SystemWindowManager.CurtainCloseB();
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 7);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 8);
		ScriptManager.SetBlock(true , -1);
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P02S02_0001");
		yield return null;
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 6);
		ScriptManager.SetBlock(true , -1);
		yield return null;
		//BGM止める
		BGMManager.Get("0BGM2").FadeOut(600 , 127);
		//車から出てくる奴ら
		VisualSceneManager.WindowAdjustTexSize("VS08" , 1);
		VisualSceneManager.SetAnimation("VS08" , 0 , 1);
		VisualSceneManager.OpenB("VS08");
		yield return null;
		FaceManager.SetLockOnX("SAKAMOTO" , 7);
		FaceManager.SetLockOnY("SAKAMOTO" , 24);
		FaceManager.SetLockOnW("SAKAMOTO" , 56);
		FaceManager.SetLockOnH("SAKAMOTO" , 138);
		FaceManager.SetLockOnFlag("SAKAMOTO" , true);
		FaceManager.SetLockOnX("INOMATA" , 109);
		FaceManager.SetLockOnY("INOMATA" , 63);
		FaceManager.SetLockOnW("INOMATA" , 77);
		FaceManager.SetLockOnH("INOMATA" , 87);
		FaceManager.SetLockOnFlag("INOMATA" , true);
		MessageWindowManager.Speak("SRF_NT_S00P02S02_0000");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_SA_S00P02S02_0000");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_NT_S00P02S02_0010");
		yield return null;
		//BGM止める
		BGMManager.Get("0BGM2").BGM_Stop();

		FaceManager.SetLockOnFlag("SAKAMOTO" , false);
		FaceManager.SetLockOnFlag("INOMATA" , false);
		
		VisualSceneManager.CloseB("VS08");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P02S02_0010");
		yield return null;
		//何かドア開ける
		VisualSceneManager.WindowAdjustTexSize("VS08" , 2);
		VisualSceneManager.SetAnimation("VS08" , 0 , 2);
		VisualSceneManager.OpenB("VS08");
		yield return null;
		FaceManager.SetLockOnX("NATSUME" , 23);
		FaceManager.SetLockOnY("NATSUME" , 143);
		FaceManager.SetLockOnW("NATSUME" , 50);
		FaceManager.SetLockOnH("NATSUME" , 106);
		FaceManager.SetLockOnFlag("NATSUME" , true);
		FaceManager.SetLockOnWindow("NATSUME" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		MessageWindowManager.Speak("SRF_NT_S00P02S02_0020");
		yield return null;
		FaceManager.SetLockOnFlag("NATSUME" , false);
		VisualSceneManager.CloseB("VS08");

		yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		//ＢＧＭ復活
		BGMManager.Create("0BGM0");
		BGMManager.Get("0BGM0").Open();
		BGMManager.Get("0BGM0").BGM_FadeIn(1 , 127);
		SystemManager.TimeWait(180);
		yield return null;
		VisualSceneManager.WindowAdjustTexSize("VS08" , 3);
		VisualSceneManager.SetAnimation("VS08" , 0 , 3);
		VisualSceneManager.OpenB("VS08");
		yield return null;
		// H = 255 is the largest highlight height used in this scene.
		FaceManager.SetLockOnX("NATSUME" , 0);
		FaceManager.SetLockOnY("NATSUME" , 24);
		FaceManager.SetLockOnW("NATSUME" , 50);
		FaceManager.SetLockOnH("NATSUME" , 255);
		FaceManager.SetLockOnFlag("NATSUME" , true);
		FaceManager.SetLockOnX("KUSABI" , 48);
		FaceManager.SetLockOnY("KUSABI" , 122);
		FaceManager.SetLockOnW("KUSABI" , 56);
		FaceManager.SetLockOnH("KUSABI" , 116);
		FaceManager.SetLockOnFlag("KUSABI" , true);
		FaceManager.SetLockOnWindow("KUSABI" , FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0000");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0000");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0010");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0010");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0020");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0020");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0050");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0050");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0060");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0060");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0070");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0070");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0080");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0080");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0090");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0090");
		
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SA_S00P02S03_0000");
		yield return null;
		// The message window is pinned to a fixed lower-left spot for this one line. Automatic
		// size and allocation are switched back on right after it.
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetDL(16,440);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0100");
		yield return null;
		MessageWindowManager.SetSrfWinSizeMode(MessageWindowManager.WINSIZE.SRF_AUTOWINSIZE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_SA_S00P02S03_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0100");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_NT_S00P02S03_0110");
		yield return null;
		//BGM止める
		BGMManager.Get("0BGM0").FadeOut(360 , 127);
		SystemManager.TimeWait(120);
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		MessageWindowManager.Speak("SRF_KS_S00P02S03_0110");
		yield return null;
		FaceManager.SetLockOnFlag("NATSUME" , false);
		FaceManager.SetLockOnFlag("KUSABI" , false);
		VisualSceneManager.CloseB("VS08");
		yield return null;
		// Face contacts are released only after the visual window is closed and destroyed. All
		// four characters shown in this scene are released here.
		VisualSceneManager.Destroy("VS08");
		FaceContact.FaceRelease("KUSABI");
		FaceContact.FaceRelease("NATSUME");
		FaceContact.FaceRelease("SAKAMOTO");
		FaceContact.FaceRelease("INOMATA");
		//ここから最終処理
		FlagManager.SetValue(FlagManager.ID.LocalFlag, 7);
		ScriptManager.SetBlock(true , -1);
		yield return null;
		
		//BGM止める
		BGMManager.Get("0BGM2").Close();
		BGMManager.Close("0BGM2");
		BGMManager.Get("0BGM0").BGM_Stop();
		BGMManager.Get("0BGM0").Close();
		BGMManager.Close("0BGM0");
		
		// The next event is called only after all windows, faces and music are released.
		ScriptManager.EventCall( 2 );
yield return null;}
	
	//タスククラス
	public IEnumerator STARTEVENT(){
		
		// The outer loop runs the password checker again each time the inner wait ends and the
		// finish flag is still false. Menu input stays disabled while the checker runs.
		while( !MiniGameManager.GetTaskPwChkerFinish() ){
			SilverMenu.Menu.OperateDisableB();
			MiniGameManager.TASK_PWCHKER( true );
			while( !MiniGameManager.GetTaskPwChkerFinish() ){			//エラーチェックなど
				yield return null;
			}
			// The checker object is destroyed before menu input is enabled again.
			MiniGameManager.TaskObjDestroy();
			SilverMenu.Menu.OperateEnableB();
			yield return null;						//終わったら続行のため
		}
		
		yield return null;
		
		// The opening runs on in this slot: the task it starts releases slot 0 (SetBlock(false, 0)).
		IEnumerator opening = Sequence();
		while( opening.MoveNext() ){
			yield return opening.Current;
		}
	}
	
#if false	// A second copy of the 3D tasks and their helpers: LunScript.OpeningStage, .SecondStage and .ThirdStage hold the copy that builds, which moves the opening's stages and releases its blocks.
	/// <summary>
	/// This loop never ends on its own. Flag 3 values 0 to 3 each start one event; any other value
	/// starts nothing and the loop only yields a frame.
	/// </summary>
	public IEnumerator TASK_3D(){
		
		while(true){
			if(FlagManager.GetValue(3) == 0){
				ScriptManager.EventCall(7);
			}
			else if(FlagManager.GetValue(3) == 1){
				ScriptManager.EventCall(23);
			}
			else if(FlagManager.GetValue(3) == 2){
				ScriptManager.EventCall(38);
			}
			else if(FlagManager.GetValue(3) == 3){
				ScriptManager.EventCall(53);
			}
			


			// The loop waits until the started event ends, so the same event is not started again
			// on every frame.
			while(ScriptManager.EventIsActive()==true){
				yield return null;
			}
			yield return null;
		}
	}
	
	
	//メソッド
	
	private IEnumerator BankMove(){

		SilverMenu.Menu.OperateDisableB();

		MessageWindowManager.Speak("SRF_IN_DUMMY");
		yield return null;
		SilverMenu.Menu.OperateEnableB();
yield return null;}
	
	private IEnumerator CloneLightRotation(){
yield return null;}
	
	private IEnumerator CarAnimation(){

		SilverMenu.Menu.OperateDisableB();

		yield return null;
		//車登場して登場口が開く
		VisualSceneManager.Create("VS_BEAM");
		Common.WindowGeneric<int>.SizeB(164,232);
		yield return null;
		VisualSceneManager.OpenB("VS_BEAM");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		MessageWindowManager.Speak("MES_MAGAZINE_USE");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.CloseB("VS_BEAM");
		yield return null;
		VisualSceneManager.Destroy("VS_BEAM");
		Common.WindowGeneric<int>.SizeB(288,232);
		SilverMenu.Menu.OperateEnableB();

		yield return null;
		
	}

	public IEnumerator TASK_3D2(){
		
		// This passes at once when flag 0 is already 9 or more, as PROCESS2_START_EVENT sets it
		// before starting this task.
		while(FlagManager.GetValue(0) < 9){
			yield return null;
		}
		ScriptManager.TaskCall(CloneLightRotation());
		// The PROGRESS timer in slot 0 is also used by TASK_3D3. Starting both at the same time
		// would share one counter.
		TimerManager.Wait( 30 , TIMERCALLBACK_ID.PROGRESS , 0 );
		while(TimerManager.IsCount( TIMERCALLBACK_ID.PROGRESS , 0 )){
			yield return null;
		}
		ScriptManager.TaskCall(CarAnimation());
		yield return null;

		
	}	//TASK_3D2の記述終わり

	private IEnumerator CarAnimation2(){

		SilverMenu.Menu.OperateDisableB();

		// This waits for flag 0 >= 6.
		while(FlagManager.GetValue(0) < 6){
			yield return null;
		}
		//出てくる
		VisualSceneManager.Create("VS08");
		// Flag 0 is set to 10 here, which also meets any wait for flag 0 >= 9.
		FlagManager.SetValue(0, 10);
		yield return null;
		VisualSceneManager.Destroy("VS08");
		SilverMenu.Menu.OperateEnableB();

		yield return null;
	
	}	//CarAnimation2の記述終わり
	
	public IEnumerator TASK_3D3(){
		
		while(FlagManager.GetValue(0) < 9){
			yield return null;
		}
		ScriptManager.TaskCall(MoveBank2());
		TimerManager.Wait( 150 , TIMERCALLBACK_ID.PROGRESS , 0 );
		while(TimerManager.IsCount( TIMERCALLBACK_ID.PROGRESS , 0 )){
			yield return null;
		}
		ScriptManager.TaskCall(CarAnimation2());
		yield return null;
		}	//TASK_3D3の記述終わり

	private IEnumerator MoveBank2(){
		SilverMenu.Menu.OperateDisableB();
		MessageWindowManager.Speak("SRF_IN_DUMMY");
		yield return null;
		SilverMenu.Menu.OperateEnableB();
yield return null;}

	/// <summary>
	/// Uses the same flag 3 to event table as TASK_3D, but runs it once without waiting. Keep both
	/// tables in step.
	/// </summary>
	private IEnumerator CarAnimation3(){
		if(FlagManager.GetValue(3) == 0){
			ScriptManager.EventCall(7);
		}
		else if(FlagManager.GetValue(3) == 1){
			ScriptManager.EventCall(23);
		}
		else if(FlagManager.GetValue(3) == 2){
			ScriptManager.EventCall(38);
		}
		else if(FlagManager.GetValue(3) == 3){
			ScriptManager.EventCall(53);
		}
		yield return null;
		
	}	//CarAnimation3の記述終わり
#endif
	
	public IEnumerator TEST_EVENT(){
	yield return null;}

	public IEnumerator PROCESS3_START_EVENT(){
		// Process 3 is the tower: SilverThreadExec enters its first floor (routines 5 and 6).
		IEnumerator tower = SilverThreadExec();
		while( tower.MoveNext() ){
			yield return tower.Current;
		}
		yield return null;}
	
	public IEnumerator SK_SPEAK_EVENT(){
		// SAKAMOTO's line for the floor and what has been found there: LUN_TOWEROUT_ENTERMAIN.
		IEnumerator speak = LUN_TOWEROUT_ENTERMAIN();
		while( speak.MoveNext() ){
			yield return speak.Current;
		}
		yield return null;}
	
	
	public IEnumerator TRANSITION_CREATE_EVENT(){
		
		MessageWindowManager.Left( "K1BuF_04" );
		
		yield return null;
		
	}
	
	public IEnumerator TRANSITION_RELEASE_EVENT(){
		yield return null;}
	
	public IEnumerator PROCESS4_START_EVENT(){
		// These alphas are the starting colours. The loops below rebuild alpha each step from the
		// index.
		Color tmpColor = new Color( 1 , 1 , 1 , 0.101953125f );
		Color tmpColor2 = new Color( 1 , 1 , 1 , 0 );
		Color tmpColor3 = new Color( 1 , 1 , 1 , 0.08515625f );

		SystemWindowManager.ScreenFadeInB();
		yield return null;
		Common.WindowGeneric<int> tmpWindow = new Common.WindowGeneric<int>();

		tmpWindow.TextureWidth(512);
		tmpWindow.TextureHeight(256);
		tmpWindow.TextureAddFile( 0 , "VS_Z_51" );

		// Position and size are set through the static calls; frame and colour are set on this
		// instance.
		Common.WindowGeneric<int>.SetXY(162,34);
		Common.WindowGeneric<int>.SetWH(30,30);
		tmpWindow.SetImageFrame( 0 );
		tmpWindow.SetColor( tmpColor );

		tmpWindow.Open();
		tmpWindow.FadeInB();
		tmpWindow.MoveRectB( 18 , 128 , 30);
		tmpWindow.FadeInB(1);
		tmpWindow.MoveRectB( 18 , 112 , 120 );
		BGMManager.Create("0BGM0");
		BGMManager.Get("0BGM0").Open();

		// The overlay waits for flag 0 >= 1, which PROCESS2_START_EVENT sets after the intro
		// video.
		while(FlagManager.GetValue(FlagManager.ID.LocalFlag) < 1){
			yield return null;
		}
		// This runs once for i = 3 to 51 to ramp in. For example, i = 3 gives 3/50 * 0.502734375 ≈
		// 0.0302, and i = 26 gives 0.52 * 0.1674921875 + 0.3353125 ≈ 0.4224.
		for(int i = 3; i < 52; i++){
			// Steps below 26 use a move time of 330, and the rest use 430, to match the two alpha
			// curves.
			int tmpTime = i < 26 ? 330 : 430;
			// At i = 51 the frame wraps to 0 and alpha is forced to 0, so the last step of the
			// ramp shows frame 0 fully clear.
			int tmpFrame = i % 51;
			tmpColor.a = tmpFrame == 0 ? 0 : (float)i / 50;
			if(i < 26){
				tmpColor.a *= 0.502734375f;
			}
			else{
				tmpColor.a = tmpColor.a * 0.1674921875f + 0.3353125f;
			}
			tmpColor.a = (tmpColor.a > 1) ? 1 : tmpColor.a;
			tmpWindow.SetImageFrame( tmpFrame );
			tmpWindow.SetColor( tmpColor );
			tmpWindow.MoveRectB( 18 , 112 , tmpTime );
			yield return null;
		}
		// This loops forever: down from 49 to 0, then up from -1 to 49. Only the upward pass
		// changes the image frame, so the downward pass fades on the last frame shown.
		while(true){
			for(int i = 49; i >= 0; i--){
				int tmpTime = i >= 26 ? 430 : 330;
				tmpColor.a = (float)i / 50;
				if(i >= 26){
					tmpColor.a *= 0.1674921875f;
					tmpColor.a += 0.3353125f;
				}
				else{
					tmpColor.a *= 0.502734375f;
				}
				tmpColor.a = (tmpColor.a > 1) ? 1 : tmpColor.a;
				tmpWindow.SetColor( tmpColor );
				tmpWindow.MoveRectB( 18 , 112 , tmpTime );
				yield return null;
			}
			for(int i = -1; i < 50; i++){
				int tmpTime = i < 26 ? 330 : 430;
				// At i = -1 the frame is held at 0 while alpha is computed from -1/50.
				int tmpFrame = ( i == -1 ) ? 0 : i;
				tmpColor.a = (float)i / 50;
				if(i < 26){
					tmpColor.a *= 0.502734375f;
				}
				else{
					tmpColor.a = tmpColor.a * 0.1674921875f + 0.3353125f;
				}
				tmpColor.a = (tmpColor.a > 1) ? 1 : tmpColor.a;
				tmpWindow.SetImageFrame( tmpFrame ) ;
				tmpWindow.SetColor( tmpColor );
				tmpWindow.MoveRectB( 18 , 112 , tmpTime );
				yield return null;
			}
		}
	}
}
