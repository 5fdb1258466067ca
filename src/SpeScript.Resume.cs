/*
 * Drives one chapter's scenario as a single coroutine and lets a saved game resume partway through
 * it. Start plays a fixed sequence of numbered steps. Each step writes the SCENE and CHILD_SCENE
 * values, sets the location text and waits on a script event. GetResumeStep maps a saved
 * SCENE/CHILD_SCENE pair back through ResumeTable to the step where Start continues. After the
 * last step, or earlier when FLAG_HALON is set after step 6, the chapter ending and a video play.
 * mFlagSet reacts to a forward camera move by swapping the 3D space for certain BEAT values and
 * sets SPE_FLAG_CAMERA, which Start clears at steps 13 and 25.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Common;
using SolneVik;


public partial class SpeScript : MonoBehaviour , ISilverChapter
{
	// Resume table rows: scene, child scene, first step to play.
	// Lookup starts at the first row of the saved scene and takes the first matching child scene after it.
	static readonly int[,] ResumeTable = {
		{ 1, 1, 1 },
		{ 2, 1, 2 }, { 2, 2, 3 }, { 2, 4, 4 }, { 2, 5, 5 },
		{ 3, 2, 6 }, { 3, 11, 7 }, { 3, 12, 8 },
		{ 4, 1, 9 }, { 4, 2, 10 }, { 4, 4, 11 }, { 4, 5, 12 }, { 4, 6, 13 },
		{ 5, 1, 14 }, { 5, 2, 15 }, { 5, 3, 15 },
		{ 6, 1, 16 }, { 6, 2, 17 }, { 6, 3, 18 }, { 6, 5, 19 }, { 6, 7, 20 }, { 6, 9, 21 }, { 6, 10, 22 },
		{ 7, 1, 23 }, { 7, 2, 24 }, { 7, 4, 25 },
		{ 8, 1, 26 }, { 8, 2, 27 },
	};

	// Step past the last scene block; goes straight to the chapter ending
	const int EndStep = 28;

	/// <summary>
	/// Finds the first row whose scene matches, then scans forward from there for the first row
	/// whose child scene matches and returns that row's step. Example: for scene 3, child scene 11,
	/// the first scene-3 row is {3, 2, 6}, which does not match, and the next row {3, 11, 7} does,
	/// so the result is 7. It returns 1, a full replay, when no row from the start point matches.
	/// </summary>
	static int GetResumeStep(int scene, int childScene)
	{
	    int rows = ResumeTable.GetLength(0);
	    // Stays 0 when no row has the scene, so the second scan then covers the whole table.
	    int start = 0;
	    for(int i = 0; i < rows; i++) {
	        if(ResumeTable[i, 0] == scene) {
	            start = i;
	            break;
	        }
	    }
	    // The scan runs on to the table's end rather than stopping at the scene's block. Because
	    // rows are ordered by scene, the saved scene's own rows are tried first.
	    for(int i = start; i < rows; i++) {
	        if(ResumeTable[i, 1] == childScene) {
	            return ResumeTable[i, 2];
	        }
	    }
	    return 1;
	}

	// Use this for initialization
	IEnumerator Start()
	{
		// Registers the scenario load handler for the whole chapter; the only removal is inside
		// step 27.
		ScriptManager.OnLoadAddFunction(LoadFuncID.SPE_ScenarioLoadProc);
		// A value of 1 plays every step; a resume replaces it with the step found from the saved
		// pair.
		int step = 1;
		// A nonzero SPE_SCENE_FLAG is taken as resuming a save. The screen is faded in at once,
		// and the saved SCENE and CHILD_SCENE choose the first step to play.
		if(FlagManager.GetValue(FlagValueID.SPE_SCENE_FLAG) != 0){
		    SystemWindowManager.ScreenFadeInIM();
		    step = GetResumeStep(FlagManager.GetValue(FlagValueID.SCENE), FlagManager.GetValue(FlagValueID.CHILD_SCENE));
		}
		// Each block runs when step is at or below its number, so starting at N plays block N and
		// then every later block in order. Each block first writes SCENE and CHILD_SCENE, the pair
		// that a save made during its event records. ResumeTable maps these pairs back to the
		// block's step, so changing a written pair means changing its table row too.
		if(step <= 1){
		    FlagManager.SetValue(FlagValueID.SCENE, 1);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 1);
		    ScriptManager.EventCall(3);
		    // Polls once per frame until event 3 finishes, so the next block cannot overwrite the
		    // scene values while the event is still running; every block waits the same way.
		    while(ScriptManager.GetEventState(3)) {
		        yield return null;
		    }
		}
		if(step <= 2){
		    FlagManager.SetValue(FlagValueID.SCENE, 2);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 1);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_B1", "INFO_3_DVSS", "INFO_4_YUKI");
		    ScriptManager.EventCall(4);
		    while(ScriptManager.GetEventState(4)) {
		        yield return null;
		    }
		}
		if(step <= 3){
		    FlagManager.SetValue(FlagValueID.SCENE, 2);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 2);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_B2", "INFO_3_DV12", "INFO_4_HOME");
		    // In this block and others like it, FLAG_NEXT is cleared before the event starts and
		    // LoadFlagSet/LoadFlagRemove bracket the wait, so LoadFlagRemove runs only after the
		    // event has finished.
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    ScriptManager.EventCall(42);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(42)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 4){
		    FlagManager.SetValue(FlagValueID.SCENE, 2);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 4);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_B2", "INFO_3_DV12", "INFO_4_HOME");
		    ScriptManager.EventCall(10);
		    while(ScriptManager.GetEventState(10)) {
		        yield return null;
		    }
		}
		if(step <= 5){
		    FlagManager.SetValue(FlagValueID.SCENE, 2);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 5);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_1F");
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    ScriptManager.EventCall(50);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(50)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 6){
		    FlagManager.SetValue(FlagValueID.SCENE, 3);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 2);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_A3", "INFO_3_PREC", "INFO_4_DPT1");
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    ScriptManager.EventCall(72);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(72)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		    // Setting step to EndStep (28) exceeds every later block's bound and is not 22. All
		    // remaining blocks are therefore skipped, and control goes straight to the ending at
		    // the bottom.
		    if(FlagManager.GetFlag(FlagID.FLAG_HALON)){
		        step = EndStep;
		    }
		}
		if(step <= 7){
		    FlagManager.SetValue(FlagValueID.SCENE, 3);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 11);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "NO_LOCINFO");
		    ScriptManager.EventCall(26);
		    while(ScriptManager.GetEventState(26)) {
		        yield return null;
		    }
		}
		if(step <= 8){
		    FlagManager.SetValue(FlagValueID.SCENE, 3);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 12);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_1F");
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    ScriptManager.EventCall(50);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(50)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 9){
		    FlagManager.SetValue(FlagValueID.SCENE, 4);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 1);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_B1", "INFO_3_DVSS", "INFO_4_YUKI");
		    ScriptManager.EventCall(5);
		    while(ScriptManager.GetEventState(5)) {
		        yield return null;
		    }
		}
		if(step <= 10){
		    FlagManager.SetValue(FlagValueID.SCENE, 4);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 2);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_4F");
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    ScriptManager.EventCall(62);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(62)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 11){
		    FlagManager.SetValue(FlagValueID.SCENE, 4);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 4);
		    ScriptManager.EventCall(28);
		    while(ScriptManager.GetEventState(28)) {
		        yield return null;
		    }
		}
		if(step <= 12){
		    FlagManager.SetValue(FlagValueID.SCENE, 4);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 5);
		    ScriptManager.EventCall(29);
		    while(ScriptManager.GetEventState(29)) {
		        yield return null;
		    }
		}
		if(step <= 13){
		    FlagManager.SetValue(FlagValueID.SCENE, 4);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 6);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_4F");
		    // Clears the flag that mFlagSet sets after a forward camera move, so it starts false
		    // for this event; step 25 does the same.
		    FlagManager.SetFlag(FlagID.SPE_FLAG_CAMERA, false);
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    ScriptManager.EventCall(62);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(62)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 14){
		    FlagManager.SetValue(FlagValueID.SCENE, 5);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 1);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_B1", "INFO_3_DVSS", "INFO_4_YUKI");
		    ScriptManager.EventCall(6);
		    while(ScriptManager.GetEventState(6)) {
		        yield return null;
		    }
		}
		// This block does not write SCENE or CHILD_SCENE: event 6 (S02P05_S07) has set the saved
		// pair to scene 5, child scene 2 and then 3, and both {5, 2} and {5, 3} in the table resume
		// here at 15.
		if(step <= 15){
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    ScriptManager.EventCall(31);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(31)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 16){
		    FlagManager.SetValue(FlagValueID.SCENE, 6);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 1);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_B1", "INFO_3_DVSS", "INFO_4_YUKI");
		    ScriptManager.EventCall(7);
		    while(ScriptManager.GetEventState(7)) {
		        yield return null;
		    }
		}
		if(step <= 17){
		    FlagManager.SetValue(FlagValueID.SCENE, 6);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 2);
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_B2", "INFO_3_DV12", "INFO_4_HOME");
		    ScriptManager.EventCall(42);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(42)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 18){
		    FlagManager.SetValue(FlagValueID.SCENE, 6);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 3);
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_B2", "INFO_3_DV12", "INFO_4_HOME");
		    ScriptManager.EventCall(72);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(72)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 19){
		    FlagManager.SetValue(FlagValueID.SCENE, 6);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 5);
		    ScriptManager.EventCall(33);
		    while(ScriptManager.GetEventState(33)) {
		        yield return null;
		    }
		}
		if(step <= 20){
		    FlagManager.SetValue(FlagValueID.SCENE, 6);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 7);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_APRI", "INFO_4_ALLE");
		    ScriptManager.EventCall(34);
		    while(ScriptManager.GetEventState(34)) {
		        yield return null;
		    }
		}
		if(step <= 21){
		    FlagManager.SetValue(FlagValueID.SCENE, 6);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 9);
		    // The panorama intro plays only when SPE_SCENE_FLAG is 0, the same test that at start
		    // chose a fresh run over a resume. The event 50 part below runs either way.
		    if(FlagManager.GetValue(FlagValueID.SPE_SCENE_FLAG) == 0){
		        // Event 85 is started without waiting. The panorama window is built and its camera
		        // paused while the event runs, and the loop below waits for the event to end
		        // before the window opens and the camera resumes.
		        ScriptManager.EventCall(85);
		        yield return null;
		        BGMManager.Create("2BGM3");
		        BGMManager.Get("2BGM3").Open();
		        SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "NO_LOCINFO");
		        Window3DGeneric<int>.CreateB("SPE_SPC_TYP_PANORAMA");
		        // Two frames pass after CreateB before the window is sized and the camera is
		        // played.
		        yield return null;
		        yield return null;
		        WindowGeneric<int>.SetWH(156, 364);
		        Window3DGeneric<int>.CameraPlay(4, 0f);
		        Window3DGeneric<int>.CameraPause(true);
		        while(ScriptManager.GetEventState(85)) {
		            yield return null;
		        }
		        WindowGeneric<int>.OpenB();
		        yield return null;
		        Window3DGeneric<int>.CameraPause(false);
		        yield return null;
		        JimakuManager.SetLocation("TTL_D_SAME", "TTL_T_55", "TTL_P_TYPOON", "JIMAKU_NODISP", true);
		        yield return null;
		        SystemManager.TimeWait(120);
		        yield return null;
		        BGMManager.Get("2BGM3").BGM_FadeIn(720, 127);
		        yield return null;
		        // The window is closed and its space destroyed, then the location line is reset
		        // before event 50 starts.
		        WindowGeneric<int>.CloseB();
		        yield return null;
		        Window3DGeneric<int>.Destroy("SPE_SPC_TYP_PANORAMA");
		        SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_1F");
		    }
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    ScriptManager.EventCall(50);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(50)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		// Only reached when resuming directly at this child scene
		if(step == 22){
		    // The blocks above never change step, so a run that started below 22 skips this block.
		    // A resume at 22 plays event 81 and then continues into step 23, because the later
		    // tests use <= again.
		    FlagManager.SetValue(FlagValueID.SCENE, 6);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 10);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_D4", "INFO_3_TYP", "INFO_4_4F");
		    ScriptManager.EventCall(81);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(81)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 23){
		    FlagManager.SetValue(FlagValueID.SCENE, 7);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 1);
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    ScriptManager.EventCall(37);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(37)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 24){
		    FlagManager.SetValue(FlagValueID.SCENE, 7);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 2);
		    FlagManager.SetFlag(FlagID.FLAG_NEXT, false);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_A3", "INFO_3_PREC", "INFO_4_LOUN");
		    ScriptManager.EventCall(74);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(74)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 25){
		    FlagManager.SetValue(FlagValueID.SCENE, 7);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 4);
		    FlagManager.SetFlag(FlagID.SPE_FLAG_CAMERA, false);
		    ScriptManager.EventCall(59);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(59)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		}
		if(step <= 26){
		    FlagManager.SetValue(FlagValueID.SCENE, 8);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 1);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_B1", "INFO_3_DVSS", "INFO_4_YUKI");
		    ScriptManager.EventCall(8);
		    while(ScriptManager.GetEventState(8)) {
		        yield return null;
		    }
		}
		if(step <= 27){
		    FlagManager.SetValue(FlagValueID.SCENE, 8);
		    FlagManager.SetValue(FlagValueID.CHILD_SCENE, 2);
		    SystemWindowManager.SetLocation("INFO_1", "INFO_2_A3", "INFO_3_PREC", "INFO_4_DPT1");
		    ScriptManager.EventCall(40);
		    LoadFlagSet();
		    while(ScriptManager.GetEventState(40)) {
		        yield return null;
		    }
		    LoadFlagRemove();
		    // The load handler registered at the top of Start is dropped here, after the final
		    // event.
		    ScriptManager.OnLoadRemoveFunction(LoadFuncID.SPE_ScenarioLoadProc);
		}
		// The ending runs for every starting step, including EndStep. It fades out with no
		// location text, ends the chapter, plays the film2 video full screen and then reports the
		// scenario cleared. The null yields let a frame pass between stages.
		SystemWindowManager.SetScreenFadeSpeed(4);
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOutIM();
		SystemManager.TimeWait(20);
		yield return null;
		SystemWindowManager.ChapterEnd();
		yield return null;
		SilverVideo.Video.LoadB("film2");
		yield return null;
		SilverVideo.Video.SetFullScreen(1);
		SilverVideo.Video.PlayB();
		yield return null;
		SilverChapter.ChapterManager.ScenarioClear();
		yield break;
	}
	/// <summary>
	/// Acts only after a forward camera move. For BEAT 11 and 31 it swaps a room space for the
	/// matching typhoon floor space and reopens the window at a fixed view point. For BEAT 42 it
	/// does the same with a scripted move and fades, unless the scene cancels it. Any other BEAT
	/// ends with no change. SPE_FLAG_CAMERA is set true only on paths that reach the bottom: BEAT
	/// 11, BEAT 31, and BEAT 42 outside scenes 4, 6 and 7.
	/// </summary>
	IEnumerator mFlagSet()
	{
	    if(Window3DGeneric<int>.CameraGetMoveOption() != Camera3D.MoveOption.MOVE_FORWARD){
	        yield break;
	    }
	    if(FlagManager.GetValue(FlagValueID.BEAT) == 11){
	        // The window is closed and a frame passes before the old space is destroyed and the
	        // new one created. The new space is then sized and opened at view point 2, 2.
	        WindowGeneric<int>.CloseB();
	        yield return null;
	        Window3DGeneric<int>.Destroy("SPE_SPC_5_TROOM101");
	        Window3DGeneric<int>.CreateB("SPE_SPC_2_TYPHOON1F");
	        yield return null;
	        WindowGeneric<int>.SetWH(140, 380);
	        Window3DGeneric<int>.CameraSetViewPoint(2, 2);
	        WindowGeneric<int>.OpenB();
	        yield return null;
	    }
	    else {
	        if(FlagManager.GetValue(FlagValueID.BEAT) == 31){
	            WindowGeneric<int>.CloseB();
	            yield return null;
	            Window3DGeneric<int>.Destroy("SPE_SPC_5_TROOM301");
	            Window3DGeneric<int>.CreateB("SPE_SPC_2_TYPHOON3F");
	            yield return null;
	            yield return null;
	            WindowGeneric<int>.SetWH(140, 380);
	            Window3DGeneric<int>.CameraSetViewPoint(6, 2);
	            WindowGeneric<int>.OpenB();
	            yield return null;
	        }
	        else {
	            if(FlagManager.GetValue(FlagValueID.BEAT) != 42){
	                yield break;
	            }
	            // In scene 4 the move goes ahead only once FLAG_THHERE is true, while scenes 6 and
	            // 7 always cancel it. Each cancel returns before SPE_FLAG_CAMERA is set.
	            if(FlagManager.GetValue(FlagValueID.SCENE) == 4 && FlagManager.GetFlag(FlagID.FLAG_THHERE) == false){
	                SilverMenu.Menu.CameraMoveCancel();
	                yield break;
	            }
	            if(FlagManager.GetValue(FlagValueID.SCENE) == 7){
	                SilverMenu.Menu.CameraMoveCancel();
	                yield break;
	            }
	            if(FlagManager.GetValue(FlagValueID.SCENE) == 6){
	                SilverMenu.Menu.CameraMoveCancel();
	                yield break;
	            }
	            // Player input is disabled through the scripted forward move, fade out, space swap
	            // and fade in, and the operate flag is set back to 1 afterwards.
	            SilverMenu.Menu.SetOperateFlag(0);
	            SilverMenu.Menu.OperateDisable();
	            SystemManager.TimeWait(2);
	            yield return null;
	            SystemManager.TimeWait(2);
	            yield return null;
	            yield return null;
	            Window3DGeneric<int>.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, false);
	            SystemManager.TimeWait(160);
	            yield return null;
	            WindowGeneric<int>.FadeOut(6);
	            SystemManager.TimeWait(30);
	            yield return null;
	            WindowGeneric<int>.CloseB();
	            yield return null;
	            Window3DGeneric<int>.Destroy("SPE_SPC_5_TROOM402");
	            Window3DGeneric<int>.CreateB("SPE_SPC_2_TYPHOON4F");
	            yield return null;
	            yield return null;
	            WindowGeneric<int>.SetWH(140, 380);
	            Window3DGeneric<int>.CameraSetViewPoint(3, 2);
	            WindowGeneric<int>.OpenB();
	            yield return null;
	            WindowGeneric<int>.FadeIn(6);
	            SilverMenu.Menu.SetOperateFlag(1);
	            // In scene 4, input is re-enabled and a view point symbol is shown, and the method
	            // returns here, leaving SPE_FLAG_CAMERA unchanged. Other scenes that reach this
	            // point fall through and set it.
	            if(FlagManager.GetValue(FlagValueID.SCENE) == 4){
	                SilverMenu.Menu.OperateEnable();
	                SilverMenu.Menu.SetViewPointSymbolDisp(2, 1);
	                yield break;
	            }
	        }
	    }
	    // Marks that the space swap happened; Start clears this flag at steps 13 and 25.
	    FlagManager.SetFlag(FlagID.SPE_FLAG_CAMERA, true);
	    yield break;
	}
}
