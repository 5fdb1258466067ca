/*
 * Drives scripted scene sequences as Unity coroutines that call static window, camera, sound, face
 * and flag managers frame by frame. The shelter entry points create the three 3D windows
 * LIF_SC_SHELTERS, LIF_SC_SHELTER and LIF_SC_SHELTERB hidden. They then show one of them and hand
 * control back to the player through SilverMenu flags. ElevatorToVM plays a cutscene and runs
 * ElevatorLoop alongside it. The two coordinate through flag LIF__0X, which the cutscene sets to 0
 * before starting the loop and to 1 after its dialogue. Most steps are followed by yield return
 * null, so each call gets at least one frame before the next.
 */
using UnityEngine;
using System.Collections;
using SolneVik;
using Common;

public partial class LifScript : MonoBehaviour, ISilverChapter {
/// <summary>
/// Starts LifasProgram as a coroutine and returns 0 at once, so the return value says nothing about
/// whether the sequence has run.
/// </summary>
int ISilverChapter.SilverMain() {
    StartCoroutine(LifasProgram());
		return 0;
	}

	private IEnumerator LifasProgram() {
	    // When the camera move option is not 0, everything here is skipped and the coroutine ends
	    // without changing any state.
	    if(Window3DGeneric<int>.CameraGetMoveOption()==0){
	        // Operation is switched off first and re-enabled only after the new window is open, so
	        // the window swap runs between the two calls.
	        SilverMenu.Menu.OperateDisableB();
        yield return null;
				// 5BGMI is the track LifasResetProgram creates and opens; here it is faded, not
				// stopped.
				BGMManager.Get("5BGMI").FadeOut(60,127);


        WindowGeneric<int>.CloseB();
        yield return null;
        // LIF_SC_SHELTER is hidden before LIF_SC_SHELTERS is shown, so only one of them is visible
        // when the window reopens.
        Window3DGeneric<int>.Visible("LIF_SC_SHELTER",0);
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);
        Window3DGeneric<int>.Visible("LIF_SC_SHELTERS",1);
        WindowGeneric<int>.SetWH(288,232);
        WindowGeneric<int>.OpenB();
        yield return null;
				// Leaves the player with movement off and contact-only on, the reverse of the pair
				// LoadLifasStartProgram sets; both flags are set before OperateEnableB.
				SilverMenu.Menu.SetMovementOperateFlag(0);
				SilverMenu.Menu.SetContactOnlyFlag(1);
        SilverMenu.Menu.OperateEnableB();
        yield return null;
	    }
		}

    /// <summary>
    /// Restores the LIF_SC_SHELTER view: hides SHELTERB, resets the north direction, shows SHELTER
    /// and places the camera at the viewpoint held in flags 13 and 12, then moves forward and
    /// resizes to 288x232. RChangePos uses flags 10 and 9 for the same viewpoint call.
    /// </summary>
    public IEnumerator LoadLifasProgram() {
		    Window3DGeneric<int>.Visible("LIF_SC_SHELTERB",0);
				SilverMenu.Menu.SetNorthDir(0);
        Window3DGeneric<int>.Visible("LIF_SC_SHELTER",1);
        Window3DGeneric<int>.CameraSetViewPoint(FlagManager.GetValue(13),FlagManager.GetValue(12));
				SystemManager.TimeWait(5);
				yield return null;

				Window3DGeneric<int>.CameraMoveToB(Camera3D.MoveOption.MOVE_FORWARD);
			
				yield return null;
				WindowGeneric<int>.SizeB(288,232);
				yield return null;
	    }

public void R_ChangePos() {
	StartCoroutine(RChangePos());
	}
/// <summary>
/// Clears hotel mode before raising event 81, then sets the camera viewpoint; yield break ends it
/// in the same frame.
/// </summary>
private IEnumerator RChangePos() {

	FlagManager.SetFlag(F_HOTELMODE,false);
	ScriptManager.EventCall(81);
	Window3DGeneric<int>.CameraSetViewPoint(FlagManager.GetValue(10),FlagManager.GetValue(9));
    yield break;
	}
        /// <summary>
        /// Flag id for SetFlag; RChangePos and LoadLifasStartProgram both clear it just before
        /// ScriptManager.EventCall(81).
        /// </summary>
        private const int F_HOTELMODE = 26;// ホテルモード





        /// <summary>
        /// リフサ初期ロードプログラム
        /// </summary>
        public IEnumerator LoadLifasStartProgram() {
        // Each 3D window is created, given a frame, then hidden, so every Visible call runs on the
        // frame after its CreateB.
        Window3DGeneric<int>.CreateB("LIF_SC_SHELTERS");
        yield return null;
        Window3DGeneric<int>.Visible("LIF_SC_SHELTERS",0);
        Window3DGeneric<int>.CreateB("LIF_SC_SHELTER");
        yield return null;
        Window3DGeneric<int>.Visible("LIF_SC_SHELTER",0);
        Window3DGeneric<int>.CreateB("LIF_SC_SHELTERB");
        yield return null;
        Window3DGeneric<int>.Visible("LIF_SC_SHELTERB",0);


        VisualSceneManager.Create("VS20");


		SystemWindowManager.SetLocation("S_24WARD","S_AREAE2","S_SHELTER_CIRCUS","S_ROUTE");


        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        WindowGeneric<int>.SetWH(288,232);
        SystemWindowManager.ScreenFadeInB();
        yield return null;
        yield return null;
        // Only LIF_SC_SHELTER is made visible, with the camera at viewpoint (0,0); SHELTERS and
        // SHELTERB stay hidden.
        Window3DGeneric<int>.Visible("LIF_SC_SHELTER",1);
        Window3DGeneric<int>.CameraSetViewPoint(0,0);

        WindowGeneric<int>.OpenB();
        yield return null;

        // Flag 15 picks the fourth subtitle id: 1 gives S7_2_4B, 2 gives S7_2_4C, up to 10 giving
        // S7_2_4K, so 3 selects S7_2_4D. Any other value, including 0, makes no SetLocation call
        // and skips the extra frame.
        if(FlagManager.GetValue(15)==1){
            JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S7_2_3B","S7_2_4B",false);
            yield return null;
        }
        else if(FlagManager.GetValue(15)==2){
            JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S7_2_3B","S7_2_4C",false);
            yield return null;
        }
        else if(FlagManager.GetValue(15)==3){
            JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S7_2_3B","S7_2_4D",false);
            yield return null;
        }
        else if(FlagManager.GetValue(15)==4){
            JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S7_2_3B","S7_2_4E",false);
            yield return null;
        }
        else if(FlagManager.GetValue(15)==5){
            JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S7_2_3B","S7_2_4F",false);
            yield return null;
        }
        else if(FlagManager.GetValue(15)==6){
            JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S7_2_3B","S7_2_4G",false);
            yield return null;
        }
        else if(FlagManager.GetValue(15)==7){
            JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S7_2_3B","S7_2_4H",false);
            yield return null;
        }
        else if(FlagManager.GetValue(15)==8){
            JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S7_2_3B","S7_2_4I",false);
            yield return null;
        }
        else if(FlagManager.GetValue(15)==9){
            JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S7_2_3B","S7_2_4J",false);
            yield return null;
        }
        else if(FlagManager.GetValue(15)==10){
            JimakuManager.SetLocation("JIMAKU_NODISP","JIMAKU_NODISP","S7_2_3B","S7_2_4K",false);
            yield return null;
        }
        SystemManager.TimeWait(60);
        yield return null;
			
        // Opens the player up to movement (contact-only 0, movement 1), the reverse of
        // LifasProgram and LifasResetProgram2.
        SilverMenu.Menu.SetContactOnlyFlag(0);
		SilverMenu.Menu.SetMovementOperateFlag(1);
        SilverMenu.Menu.OperateEnableB();
        yield return null;
		FlagManager.SetFlag(F_HOTELMODE,false);
		ScriptManager.EventCall(81);
	}







    /// <summary>
    /// リフサ初期ロードプログラム
    /// </summary>
    public IEnumerator LifasResetProgram() {
		// Sets LIF__0Y to 2 and creates and opens 5BGMI, the track LifasProgram later fades out.
		FlagManager.SetValue(FlagManager.ID.LIF__0Y,2);

		BGMManager.Create("5BGMI");
		BGMManager.Get("5BGMI").Open();

        Window3DGeneric<int>.CreateB("LIF_SC_SHELTERS");
        yield return null;
        Window3DGeneric<int>.Visible("LIF_SC_SHELTERS",0);
        Window3DGeneric<int>.CreateB("LIF_SC_SHELTER");
        yield return null;
        Window3DGeneric<int>.Visible("LIF_SC_SHELTER",0);
        Window3DGeneric<int>.CreateB("LIF_SC_SHELTERB");
        yield return null;
        Window3DGeneric<int>.Visible("LIF_SC_SHELTERB",0);

		// The fade frame count of 300 is set just before this fade-in; the speed of 4 is set only
		// after it has started.
		SystemWindowManager.ScreenSetFadeFrame(300);
		SystemWindowManager.ScreenFadeInB();
        yield return null;

        SystemWindowManager.SetScreenFadeSpeed(4);
		ScriptManager.ExecFunc(68);
		yield return null;
		        
		yield break;
	}


        /// <summary>
        /// リフサ初期ロードプログラム
        /// </summary>
        public IEnumerator LifasResetProgram2() {
        // Same window setup and player flags as the body of LifasProgram, without its
        // camera-option check, operation disable or BGM fade.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DL_UL_DR);

        Window3DGeneric<int>.Visible("LIF_SC_SHELTERS",1);
        WindowGeneric<int>.SetWH(288,232);
        WindowGeneric<int>.OpenB();
        yield return null;


			
		SilverMenu.Menu.SetMovementOperateFlag(0);
		SilverMenu.Menu.SetContactOnlyFlag(1);
		SilverMenu.Menu.OperateEnableB();
        yield return null;
		yield break;
	}



        public IEnumerator ElevatorToVM() {
        // Fixes KUSABI's face contact at stay viewpoint -2 and event id -1 for the cutscene; the
        // end of the method sets the viewpoint to -1 and releases the face.
        FaceContact.SetStayViewPoint("KUSABI",-2);
        FaceContact.EventId("KUSABI",-1);

        Window3DGeneric<int>.CreateB("LIF_SC_ELEVATOR");
        yield return null;
        WindowGeneric<int>.SetWH(288,232);
        Window3DGeneric<int>.CameraSetField(1024);
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        SystemWindowManager.SetLocation("S_24WARD","S_AREAE2","S_UNDERGROUND","S_ELEVATOR");
        SystemWindowManager.ScreenIn();
        yield return null;
        WindowGeneric<int>.OpenB();
        yield return null;
        // Camera tracks 3 and then 4 each run to completion: the loop polls IsCameraMove every
        // frame and moves on only once it returns false.
        Window3DGeneric<int>.CameraPlay(3,0);
        while(Window3DGeneric<int>.IsCameraMove()==true){
            yield return null;
        }
        Window3DGeneric<int>.CameraPlay(4,0);
        while(Window3DGeneric<int>.IsCameraMove()==true){
            yield return null;
        }

        SystemManager.TimeWait(30);
        yield return null;

        // The looping elevator SE starts here and keeps playing until ElevatorLoop's VolumeFadeSE
        // call in its second phase.
        SoundPlayer.PlayLoopSE("SE_EREVETOR5");
        SoundPlayer.PlayOnceSE("SE_EREVETOR5_START");

        Window3DGeneric<int>.CameraPlay(1,0);
        // LIF__0X must be 0 before the loop starts, or ElevatorLoop would leave its first phase at
        // once. The loop then runs beside this cutscene while camera track 1 is awaited here.
        FlagManager.SetValue(FlagManager.ID.LIF__0X,0);
        IEnumerator elevatorLoop = ElevatorLoop();
        StartCoroutine(elevatorLoop);
        while(Window3DGeneric<int>.IsCameraMove()==true){
            yield return null;
        }

        VisualSceneManager.Create("VS21");

        BGMManager.Create("5BGM6");
        BGMManager.Get("5BGM6").Open();

        SystemWindowManager.SetLocation("S_24WARD","S_AREAE2","S_UNDERGROUND","S_OBSERVATORY");

        // KUSABI's face is locked to the 13,0,89,220 rectangle of the visual window while the
        // first VS21 line is spoken, then unlocked.
        FaceManager.SetLockOnWindow("KUSABI",FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("KUSABI",13);
        FaceManager.SetLockOnY("KUSABI",0);
        FaceManager.SetLockOnW("KUSABI",89);
        FaceManager.SetLockOnH("KUSABI",220);
        FaceManager.SetLockOnFlag("KUSABI",true);

        WindowGeneric<int>.SizeB(174,232);
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        // Each dialogue beat passes the same index (0 to 4 in turn) to WindowAdjustTexSize and
        // SetAnimation, opens VS21, speaks one line and closes it again.
        VisualSceneManager.WindowAdjustTexSize("VS21",0);
        VisualSceneManager.SetAnimation("VS21",0,0);
        VisualSceneManager.SetFXPos("VS21",FilmWindowBase.FX_POS.FX_RIGHT);

        VisualSceneManager.OpenB("VS21");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S05P08S01_0000");
        yield return null;

        FaceManager.SetLockOnFlag("KUSABI",false);
        VisualSceneManager.CloseB("VS21");

        yield return null;

        VisualSceneManager.SetFXPos("VS21",FilmWindowBase.FX_POS.FX_AUTO);
        FaceManager.SetLockOnFlag("KUSABI",false);
        WindowGeneric<int>.CloseB();
        yield return null;

        VisualSceneManager.WindowAdjustTexSize("VS21",1);
        VisualSceneManager.SetAnimation("VS21",0,1);
        VisualSceneManager.OpenB("VS21");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S05P08S01_0010");
        yield return null;
        VisualSceneManager.CloseB("VS21");
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        VisualSceneManager.WindowAdjustTexSize("VS21",2);
        VisualSceneManager.SetAnimation("VS21",0,2);
        VisualSceneManager.OpenB("VS21");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S05P08S01_0020");
        yield return null;
        VisualSceneManager.CloseB("VS21");
        yield return null;

        VisualSceneManager.WindowAdjustTexSize("VS21",3);
        VisualSceneManager.SetAnimation("VS21",0,3);
        VisualSceneManager.OpenB("VS21");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S05P08S01_0030");
        yield return null;
        SystemManager.TimeWait(60);
        yield return null;
        VisualSceneManager.CloseB("VS21");
        yield return null;

        SystemManager.TimeWait(30);
        yield return null;

        WindowGeneric<int>.Size(288,232);

        SoundPlayer.VolumeFadeSE("SE_EREVETOR5",64,127,15);

        WindowGeneric<int>.OpenB();
        yield return null;
        SystemManager.TimeWait(60);
        yield return null;

        MessageWindowManager.Speak("SRF_KS_S05P08S01_0035");
        yield return null;
        SystemManager.TimeWait(180);
        yield return null;
        // Setting LIF__0X to 1 moves ElevatorLoop from its wrapping first phase into the descent;
        // ElevatorLoop ends with SetBlock(false,96), the counterpart of the SetBlock(true,-1)
        // below.
        FlagManager.SetValue(FlagManager.ID.LIF__0X,1);

        ScriptManager.SetBlock(true,-1);
        yield return null;

        BGMManager.Get("5BGM6").FadeOut(360,127);
        BGMManager.Get("5BGM").Stop();
        BGMManager.Get("5BGM").Close();
        BGMManager.Close("5BGM");

        SystemManager.TimeWait(30);
        yield return null;
        WindowGeneric<int>.CloseB();
        yield return null;

        VisualSceneManager.WindowAdjustTexSize("VS21",4);
        VisualSceneManager.SetAnimation("VS21",0,4);
        VisualSceneManager.OpenB("VS21");
        yield return null;
        MessageWindowManager.Speak("SRF_KS_S05P08S01_0040");

        yield return null;

        // 5BGM6 is stopped and closed only after the last line, following the fade-out started
        // before it.
        BGMManager.Get("5BGM6").Stop();
        BGMManager.Get("5BGM6").Close();
        BGMManager.Close("5BGM6");

        VisualSceneManager.CloseB("VS21");
        yield return null;
        // VS21 is destroyed after its CloseB frame; the face is then released and the elevator 3D
        // window destroyed before the screen fades out and function 97 runs.
        VisualSceneManager.Destroy("VS21");


        FaceContact.SetStayViewPoint("KUSABI",-1);
        FaceContact.FaceRelease("KUSABI");

        WindowGeneric<int>.CloseB();
        yield return null;

        Window3DGeneric<int>.Destroy("LIF_SC_ELEVATOR");

        SystemWindowManager.SetLocation("NO_LOCINFO","NO_LOCINFO","NO_LOCINFO","NO_LOCINFO");
        SystemWindowManager.ScreenOut();
        SystemWindowManager.ScreenFadeOutB();
        yield return null;
        ScriptManager.ExecFunc(97);
        yield return null;
        yield break;
    }

    /// <summary>
    /// Moves models 0, 1 and 2 in three phases; every step is scaled by Time.deltaTime, so the
    /// rates are units per second.
    /// </summary>
    public IEnumerator ElevatorLoop() {
        var Bu00_y = 0.0f;
        var Bu02_y = 20.0f;
        var Bu03_z = 5.0f;
        // Phase one repeats while LIF__0X is 0. Bu00_y falls 3 per second and wraps by +8 below
        // -8, staying in [-8,0); Bu03_z falls at the same rate and wraps by +10 below -5, staying
        // in [-5,5). At 60 fps each moves about 0.05 per frame.
        while(FlagManager.GetValue(FlagManager.ID.LIF__0X)==0){
            Bu00_y -= 3.0f * Time.deltaTime;
            if(Bu00_y < -8.0f){
                Bu00_y += 8.0f;
            }
            Window3DGeneric<int>.MotionSetModelPos(0,0,0,Bu00_y,0);

            Bu03_z -= 3.0f * Time.deltaTime;
            if(Bu03_z < -5.0f){
                Bu03_z += 10.0f;
            }
            Window3DGeneric<int>.MotionSetModelPos(2,0,0,Bu03_z,-10.5f);
            yield return null;
        }
        var SeFlag = false;
        var BgmFlag = false;
        // Phase two stops wrapping Bu00_y. From at most 0 it needs at least 10/3 s to reach -18,
        // which plays camera track 0 and fades the SE; about 2.3 s later, -25 starts 5BGM6. The
        // two bool flags keep each trigger to a single call.
        while(true){
            Bu00_y -= 3.0f * Time.deltaTime;
            Window3DGeneric<int>.MotionSetModelPos(0,0,0,Bu00_y,0);

            if(Bu00_y <= -18.0f&&SeFlag == false){
                SeFlag = true;
                Window3DGeneric<int>.CameraPlay(0,0);
                SoundPlayer.VolumeFadeSE("SE_EREVETOR5",127,0,60);
            }
            if(Bu00_y <= -25.0f&&BgmFlag == false){
                BgmFlag = true;
                BGMManager.Get("5BGM6").BGM_Play();
            }

            Bu03_z -= 3.0f * Time.deltaTime;
            if(Bu03_z < -5.0f){
                Bu03_z += 10.0f;
            }
            Window3DGeneric<int>.MotionSetModelPos(2,0,0,Bu03_z,-10.5f);
            // Model 1 moves only after the -18 trigger: Bu02_y falls 0.5 per second from 20, so
            // the break comes about 20 s later, well after the -25 trigger.
            if(SeFlag==true){
                Bu02_y -= 0.5f * Time.deltaTime;
                Window3DGeneric<int>.MotionSetModelPos(1,0,0,Bu02_y,23);
                if(Bu02_y< 10){
                    break;
                }
            }
            yield return null;
        }
        yield return null;
        // Phase three restarts Bu00_y at 15 and eases out: speed stays 1.0 down to 9, then steps
        // from 0.9 to 0.2 as each whole number is passed. At 4.5, for example, speed is 0.5 and it
        // falls 1.5 per second; the last 2 units at 0.6 per second take about 3.3 s. Bu03_z and
        // Bu02_y slow by the same factor.
        Bu00_y = 15.0f;
        Window3DGeneric<int>.MotionSetModelPos(0,0,0,0,0);
        var speed = 1.0f;
        while(Bu00_y > 0){
            if(Bu00_y<2){
                speed = 0.2f;
            } else if(Bu00_y<3){
                speed = 0.3f;
            } else if(Bu00_y<4){
                speed = 0.4f;
            } else if(Bu00_y<5){
                speed = 0.5f;
            } else if(Bu00_y<6){
                speed = 0.6f;
            } else if(Bu00_y<7){
                speed = 0.7f;
            } else if(Bu00_y<8){
                speed = 0.8f;
            } else if(Bu00_y<9){
                speed = 0.9f;
            }
            Bu00_y -= 3.0f * Time.deltaTime * speed;
            Window3DGeneric<int>.MotionSetModelPos(0,0,0,Bu00_y,0);

            Bu03_z -= 3.0f * Time.deltaTime * speed;
            Window3DGeneric<int>.MotionSetModelPos(2,0,0,Bu03_z,-10.5f);
            Bu02_y -= 0.5f * Time.deltaTime * speed;
            Window3DGeneric<int>.MotionSetModelPos(1,0,0,Bu02_y,23);
            yield return null;
        }
        // Once the stop SE has finished and camera track 2 has ended, SetBlock(false,96) is the
        // loop's last action.
        SoundPlayer.PlayOnceSE("SE_ERE_STOP");
        while(SoundPlayer.IsPlaySE("SE_ERE_STOP")==true){
            yield return null;
        }
        Window3DGeneric<int>.CameraPlay(2,0);
        while(Window3DGeneric<int>.IsCameraMove()==true){
            yield return null;
        }
        ScriptManager.SetBlock(false,96);
    }

    }
