/*
 * A Unity coroutine scene script built on shared FlagManager values and the "0BGM5" track.
 * SilverThreadExec sets flags, starts "0BGM5", waits for event 5 to finish, then plays a fixed run
 * of dialogue lines. LUN_TOWEROUT_ENTERMAIN speaks one line chosen from flag value 3, several
 * boolean flags and tool availability. LUN_TOWEROUT_REGMAIN fades out and releases "0BGM5", waits
 * for events 3 and 51, plays video "moon02", resizes the windows, starts "0BGM4" and sets value 3
 * to 3. Each method ends by re-enabling menu operation.
 */
using UnityEngine;
using System.Collections;

public partial class LunScript : MonoBehaviour, ISilverChapter
{
	public IEnumerator SilverThreadExec()
	{
		FlagManager.SetValue(13,1);
		FlagManager.SetValue(15,-2);
		FlagManager.SetValue(14,1);
		FlagManager.SetValue(16,-2);
		
		//フラグ初期化
		FlagManager.SetValue(1,0);
		FlagManager.SetValue(8,LunConst.SCN_TOWER1F_ENTER);
		FlagManager.SetValue(4,0);
		
		Common.WindowGeneric < int > . CloseB();
		SystemWindowManager.CurtainCloseB();
		yield return null;
		
		// "0BGM5" is created and opened here but only played once event 5 ends;
		// LUN_TOWEROUT_REGMAIN later fades, stops and closes this same key, so it expects the
		// track to exist.
		BGMManager.Create("0BGM5");
		BGMManager.Get("0BGM5").Open();
		
		// Event 5 starts before the fade-in and curtain opening, so those run while the event is
		// active; the gun tool is made selectable before the wait begins.
		ScriptManager.EventCall(5);
		
		Common.WindowGeneric < int > . FadeIn(0);
		SystemWindowManager.CurtainOpenB();
		yield return null;
		
		SilverMenu.MenuTool.SetSelectable("TOOL_GUN",1);
		// Checks once per frame until event 5 reports inactive; if the event never ends, the
		// coroutine stays here.
		while(ScriptManager.GetEventState(5)==true)
		{
			yield return null;
		}
		
		ScriptManager.EventCall(6);
		BGMManager.Get("0BGM5").BGM_Play();
		
		SolneVik.Window3DGeneric < int > . Visible("LUN_SCN_TOWER1F", 1);
		// This 288x232 size is the one LUN_TOWEROUT_REGMAIN restores at the end of its own
		// sequence.
		Common.WindowGeneric < int > . SetWH(288 , 232);
		Common.WindowGeneric < int > . OpenB();
		yield return null;
		
		FaceContact.SetStayViewPoint("INOMATA", - 2);
		FaceContact.SetStayViewPoint("SAKAMOTO", - 2);
		FaceContact.EventId("INOMATA", 65);
		FaceContact.EventId("SAKAMOTO", 64);
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_E3", "STR_CAULIFLOWER", "STR_1F");
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_1F", "JIMAKU_NODISP", true);
		yield return null;
		
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
		
		// The face mode is set once for the whole conversation; each Speak is followed by a frame
		// yield, so the lines go out strictly in the listed order.
		FaceManager.SetFaceMode("NATSUME",FaceManager.FACE_MODE.FACE_MUSEN);
		MessageWindowManager.Speak("SRF_NT_S00P03S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P03S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P03S01_0020");
		yield return null;
		
		MessageWindowManager.Speak("SRF_IN_S00P03S01_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P03S01_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S00P03S01_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P03S01_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S00P03S01_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P03S01_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S00P03S01_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P03S01_0060");
		yield return null;
		
		MessageWindowManager.Speak("SRF_IN_S00P03S01_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S00P03S01_0070");
		yield return null;
		
		// Menu operation returns only after the last dialogue line.
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}
	
	/// <summary>
	/// Each branch speaks exactly one line. For example, with value 3 at 0, flags 2 and 1 true, the
	/// magazine selectable and flag 3 false, the result is "SRF_SA_DUMMY_11". A value 3 other than
	/// 0, 1 or 2 speaks nothing.
	/// </summary>
	IEnumerator LUN_TOWEROUT_ENTERMAIN()
	{
		if(FlagManager.GetValue(3)==0)
		{
			if(FlagManager.GetFlag(2)==true)
			{
				if(FlagManager.GetFlag(1)==true)
				{
					if(SilverMenu.MenuTool.GetSelectable("TOOL_MAGAZINE")==true)
					{
						if(FlagManager.GetFlag(3)==true)
						{
							if(SilverMenu.MenuTool.GetSelectable("TOOL_HANDYCONPANE")==true)
							{
								MessageWindowManager.Speak("SRF_SA_DUMMY_12");
								yield return null;
							}
							else
							{
								MessageWindowManager.Speak("SRF_SA_DUMMY_13");
								yield return null;
							}
						}
						else
						{
							MessageWindowManager.Speak("SRF_SA_DUMMY_11");
							yield return null;
						}
					}
					else
					{
						MessageWindowManager.Speak("SRF_SA_DUMMY6");
						yield return null;
					}
				}
				else
				{
					MessageWindowManager.Speak("SRF_SA_DUMMY_10");
					yield return null;
				}
			}
			else
			{
				MessageWindowManager.Speak("SRF_SA_S00P03S01_0030");
				yield return null;
			}
		}
		else if(FlagManager.GetValue(3)==1)
		{
			// In stage 1, flag 5 splits the tree; when it is false, only flag 4 decides the line.
			if(FlagManager.GetFlag(5)==true)
			{
				if(SilverMenu.MenuTool.GetSelectable("TOOL_HANDYCONPANE")==true)
				{
					if(FlagManager.GetFlag(6)==true)
					{
						if(FlagManager.GetFlag(8)==true)
						{
							MessageWindowManager.Speak("SRF_SA_DUMMY_22");
							yield return null;
						}
						else
						{
							MessageWindowManager.Speak("SRF_SA_DUMMY_21");
							yield return null;
						}
					}
					else
					{
						MessageWindowManager.Speak("SRF_SA_DUMMY_23");
						yield return null;
					}
				}
				else
				{
					MessageWindowManager.Speak("SRF_SA_DUMMY7");
					yield return null;
				}
			}
			else
			{
				if(FlagManager.GetFlag(4)==true)
				{
					MessageWindowManager.Speak("SRF_SA_DUMMY4");
					yield return null;
				}
				else
				{
					MessageWindowManager.Speak("SRF_SA_DUMMY3");
					yield return null;
				}
			}
		}
		else if(FlagManager.GetValue(3)==2)
		{
			// Only stage 2 resets this face mode, and it does so before any line is chosen.
			FaceManager.SetFaceMode("SAKAMOTO",FaceManager.FACE_MODE.FACE_NORMAL);
			
			if(FlagManager.GetFlag(9)==true)
			{
				if(FlagManager.GetFlag(24)==true)
				{
					if(FlagManager.GetFlag(10)==true)
					{
						MessageWindowManager.Speak("SRF_SA_DUMMY_34");
						yield return null;
					}
					else
					{
						MessageWindowManager.Speak("SRF_SA_DUMMY_33");
						yield return null;
					}
				}
				else
				{
					MessageWindowManager.Speak("SRF_SA_DUMMY_32");
					yield return null;
				}
			}
			else
			{
				MessageWindowManager.Speak("SRF_SA_DUMMY_31");
				yield return null;
			}
		}
		
		// Runs for every stage value, including 3, which LUN_TOWEROUT_REGMAIN sets and which has
		// no branch above.
		SilverMenu.Menu.OperateEnableB(null);
		
		yield return null;
	}
	
	IEnumerator LUN_TOWEROUT_REGMAIN()
	{
		// The wait uses the same 300 as the fade length, and the stop and close calls come after
		// it.
		BGMManager.Get("0BGM5").FadeOut(300,127);
		SystemManager.TimeWait(300);
		yield return null;
		
		BGMManager.Get("0BGM5").BGM_Stop();
		BGMManager.Get("0BGM5").Close();
		BGMManager.Close("0BGM5");
		// Flags 11 and 7 are read back later as the camera viewpoint, so they must be written
		// before that call.
		FlagManager.SetValue(11,LunConst.SCN_TOWERROOF_STAIRS);
		FlagManager.SetValue(7,2);
		
		// Events 3 and 51 run one after the other, each polled every frame until inactive.
		ScriptManager.EventCall(3);
		
		while(ScriptManager.GetEventState(3)==true)
		{
			yield return null;
		}
		
		ScriptManager.EventCall(51);
		
		while(ScriptManager.GetEventState(51)==true)
		{
			yield return null;
		}
		
		// The video is loaded here, then shown and played later through its own window type.
		SilverVideo.Video.LoadB("moon02");
		yield return null;
		
		SolneVik.Window3DGeneric < int > . Visible("LUN_SCN_TOWERROOF", 1);
		SolneVik.Window3DGeneric < int > . CameraSetViewPoint(FlagManager.GetValue(11),FlagManager.GetValue(7));
		
		SilverMenu.Menu.SetViewPointSymbolDisp(LunConst.SCN_TOWERROOF_HIDDENROOM,1);
		
		Common.WindowGeneric < int > . Open();
		yield return null;
		
		Common.WindowGeneric < int > . FadeIn(30);
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_E3", "STR_CAULIFLOWER", "STR_ROOF");
		JimakuManager.SetLocation("JIMAKU_NODISP", "JIMAKU_NODISP", "STRJ_ROOF", "JIMAKU_NODISP", true);
		yield return null;
		
		Common.WindowGeneric < int > . OpenB();
		yield return null;
		
		SystemManager.TimeWait(60);
		yield return null;
		
		// The window shrinks to 160x176 and closes. SetWH then takes 160,176 and 288,232 before
		// the window reopens, and it is sized back to 288x232 further down.
		Common.WindowGeneric < int > . SizeB(160 , 176);
		yield return null;
		
		Common.WindowGeneric < int > . CloseB();
		yield return null;
		
		Common.WindowGeneric < SilverVideo.Video.WindowType > . OpenB();
		yield return null;
		
		SilverVideo.Video.PlayB();
		yield return null;
		
		Common.WindowGeneric < SilverVideo.Video.WindowType > . CloseB();
		yield return null;
		
		Common.WindowGeneric < SilverVideo.Video.WindowType > . SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		
		SolneVik.Window3DGeneric < int > . SetWH(160 , 176, 288 , 232);
		Common.WindowGeneric < int > . OpenB();
		yield return null;
		
		// Flag 12 acts as a countdown from 32, losing one per pass with a TimeWait of 2 and a
		// frame yield. The loop runs 32 passes, ending when the value goes from 1 to 0, and other
		// code reading flag 12 sees it fall.
		FlagManager.SetValue(12,32);
		
		while(FlagManager.GetValue(12)>0)
		{
			FlagManager.SetValue(12,FlagManager.GetValue(12)-1);
			SystemManager.TimeWait(2);
			yield return null;
		}
		
		Common.WindowGeneric < int > . SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		
		FaceManager.SetFaceMode("NATSUME",FaceManager.FACE_MODE.FACE_MUSEN);
		MessageWindowManager.Speak("SRF_NT_S00P04S01_0000");
		yield return null;
		
		// "0BGM4" is opened during the resize and only played after the following frame.
		BGMManager.Create("0BGM4");
		BGMManager.Get("0BGM4").Open();
		Common.WindowGeneric < int > . SizeB(288 , 232);
		yield return null;
		
		BGMManager.Get("0BGM4").BGM_Play();
		
		// Setting value 3 to 3 leaves LUN_TOWEROUT_ENTERMAIN with no matching branch.
		FlagManager.SetValue(3,3);
		
		VisualSceneManager.Create("VS16");
		
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}
}
