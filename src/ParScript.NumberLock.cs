/*
 * Coroutines that drive one scene's puzzle steps. Two clue coroutines each play a sound, show two
 * messages, store a value and raise flag 8 or 9. UpdateCoroutine raises flag 10 once both of those
 * are set. CardGetCoroutine gives out the card tool only while flag 10 is clear.
 * NumberLockCoroutine runs the TASK_IN4NUM mini-game only from one camera viewpoint and direction,
 * and on success switches to a new 3D scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;
using SolneVik;

public partial class ParScript : MonoBehaviour, ISilverChapter
{
	private IEnumerator NumberLockCoroutine()
	{
		if (Window3DGeneric<int>.GetCameraViewpointIndex() == 7 && Window3DGeneric<int>.GetCameraDirection() == 2)
		{
			// Input stays disabled for the whole mini-game, and each of the three branches below
			// re-enables it before ending.
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			MiniGameManager.TASK_IN4NUM();
			// Polls once per frame with no timeout, so the coroutine waits for as long as the task
			// is not Finish.
			while (Task_In4Num.GetState() != Task_In4Num.State.Finish)
			{
				yield return null;
			}
			MiniGameManager.TaskObjDestroy();
			yield return null;
			// Only a result of 1 unlocks the way on; any other value just gives control back.
			if (MiniGameManager.GetResult() == 1)
			{
				Window3DGeneric<int>.SetAdvanceEnabled("PAR_SOUKO_ROOM", 7, 2, 1);
				SilverMenu.MenuTool.SetSelectable("TOOL_CARD", 0);
				Window3DGeneric<int>.OpenObstacle(3);
				SystemManager.TimeWait(180);
				yield return null;
				Window3DGeneric<int>.CameraMoveToB(Camera3D.MoveOption.MOVE_FORWARD, true);
				yield return null;
				SystemManager.TimeWait(180);
				yield return null;
				BGMManager.Get("3BGM0").FadeOut(60, 127);
				WindowGeneric<int>.CloseB();
				yield return null;
				FaceContact.SetStayViewPoint("KUSABI", -1);
				// The old room is destroyed before the base scene is created and resized.
				Window3DGeneric<int>.Destroy("PAR_SOUKO_ROOM");
				SystemWindowManager.SetLocation("_24_WARD", "AREA_D2", "SHED_YUKIMURA", "MUSEUM");
				Window3DGeneric<int>.CreateB("PAR_SOUKO_BASE");
				yield return null;
				WindowGeneric<int>.SetWH(288, 220);
				yield return null;
				// A second, shorter fade is followed by stopping the track and closing it on the
				// instance and then in the manager.
				BGMManager.Get("3BGM0").FadeOut(30, 127);
				SystemManager.TimeWait(30);
				yield return null;
				BGMManager.Get("3BGM0").BGM_Stop();
				BGMManager.Get("3BGM0").Close();
				BGMManager.Close("3BGM0");
				WindowGeneric<int>.OpenB();
				yield return null;
				FlagManager.SetFlag(11, false);
				FlagManager.SetValue(4, 0);
				FlagManager.SetValue(11, 5);
				if (!FlagManager.GetFlag(11))
				{
					Window3DGeneric<int>.SceneSetBlockSelectable("PAR_SOUKO_BASE", 6, 0);
				}
				MessageWindowManager.SetSrfWinMaxSize(-1, 306);
				FaceContact.SetStayViewPoint("KUSABI", -2);
				FaceContact.EventId("KUSABI", 64);
				SilverMenu.Menu.OperateEnableB();
				yield return null;
			}
			else
			{
				SilverMenu.Menu.OperateEnableB();
				yield return null;
			}
		}
		else
		{
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
	}

	private IEnumerator UpdateCoroutine()
	{
		// Flag 10 is only ever set here, never cleared.
		if (FlagManager.GetFlag(8) && FlagManager.GetFlag(9))
		{
			FlagManager.SetFlag(10, true);
		}
		yield break;
	}

	private IEnumerator SecondClueCoroutine()
	{
		yield return null;
		SoundPlayer.PlayOnce("Sound/SE_NAZO");
		MessageWindowManager.Speak("MSG_S3P09S02_0020");
		yield return null;
		MessageWindowManager.Speak("MSG_S3P09S02_0030");
		yield return null;
		FlagManager.SetValue(5, 32);
		FlagManager.SetFlag(9, true);
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator FuncCoroutine()
	{
		SoundPlayer.PlayOnce("Sound/SE_NAZO");
		MessageWindowManager.Speak("MSG_S3P09S02_0000");
		yield return null;
		MessageWindowManager.Speak("MSG_S3P09S02_0010");
		yield return null;
		FlagManager.SetValue(5, 31);
		FlagManager.SetFlag(8, true);
		SilverMenu.Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator CardGetCoroutine()
	{
		// Setting flag 10 below means the card is granted once.
		if (!FlagManager.GetFlag(10))
		{
			SilverMenu.Menu.OperateDisableB();
			yield return null;
			MessageWindowManager.Speak("MSG_S3P09S02_0040");
			yield return null;
			SoundPlayer.PlayOnceSE("SE_ITEM_GET");
			SilverMenu.MenuTool.SetSelectable("TOOL_CARD", 1);
			FlagManager.SetFlag(10, true);
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
	}
}
