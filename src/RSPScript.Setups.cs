/*
 * Coroutines of RSPScript that run single scene steps, with a one-frame yield between calls. The
 * setup and back methods create a 3D window, set the window to 288 by 232 and then pass control to
 * a numbered script function through ScriptManager.ExecFunc. The PUBLIC methods speak one message
 * and then enable mail operation. RSP_TK_TEL picks a script function from flag value 0.
 * RSP_TK_TEL_RING_ON rings repeatedly until flag 1 is set, and RSPsetup3 clears that flag.
 */
using UnityEngine;
using System.Collections;
using Common;
using SolneVik;
using SilverMenu;

// Token: 0x02000DDC RID: 3548
public partial class RSPScript : MonoBehaviour, ISilverChapter
{
	// Token: 0x06007120 RID: 28960
	private IEnumerator RSP_PUBLIC_05_NEW()
	{
		// The message is spoken first; mail operation is enabled one frame later.
		MessageWindowManager.Speak("SMAIL_S2_0050");
		yield return null;
		DesktopManager.RMailOperateEnableB();
		yield return null;
		yield break;
	}

	// Token: 0x06007121 RID: 28961
	private IEnumerator RSP_PUBLIC_09_NEW()
	{
		MessageWindowManager.Speak("SMAIL_S2_0060");
		yield return null;
		DesktopManager.RMailOperateEnableB();
		yield return null;
		yield break;
	}

	// Token: 0x06007122 RID: 28962
	private IEnumerator RSP_PUBLIC_07_NEW()
	{
		MessageWindowManager.Speak("SMAIL_S2_0070");
		yield return null;
		DesktopManager.RMailOperateEnableB();
		yield return null;
		yield break;
	}

	// Token: 0x06007123 RID: 28963
	private IEnumerator RSP_PUBLIC_08_NEW()
	{
		MessageWindowManager.Speak("SMAIL_S2_0080");
		yield return null;
		DesktopManager.RMailOperateEnableB();
		yield return null;
		yield break;
	}

	// Token: 0x06007124 RID: 28964
	private IEnumerator RSPsetup3()
	{
		BGMManager.Create("U1BGMP");
		BGMManager.Get("U1BGMP").Open();
		VisualSceneManager.Create("VS01");
		// The same bill window and the same 288 by 232 size are used again by RSP_BACK, RSP_BACK2
		// and RSP_BACK3.
		Window3DGeneric<int>.CreateB("RSP_U_TYFOON_BILL");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		// Clears flag 1, the stop signal checked by RSP_TK_TEL_RING_ON, so a ringing loop started
		// after this setup is not ended at once.
		FlagManager.SetFlag(1, false);
		ScriptManager.ExecFunc(2);
		yield return null;
		yield break;
	}

	// Token: 0x06007125 RID: 28965
	private IEnumerator RSP_BACK2()
	{
		Window3DGeneric<int>.CreateB("RSP_U_TYFOON_BILL");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		ScriptManager.ExecFunc(6);
		yield return null;
		yield break;
	}

	// Token: 0x06007126 RID: 28966
	private IEnumerator RSP_TV_Camera()
	{
		Window3DGeneric<int>.CreateB("RSP_U_TKO_ROOM2");
		yield return null;
		// Field and size are set a frame after creation, and viewpoint 0 a frame later still; the
		// ring loop plays softer while viewpoint 0 is current.
		Window3DGeneric<int>.CameraSetField(1024);
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		Window3DGeneric<int>.CameraSetViewPoint(0, 0);
		ScriptManager.ExecFunc(11);
		yield return null;
		yield break;
	}

	// Token: 0x06007127 RID: 28967
	private IEnumerator RSP_BACK3()
	{
		Window3DGeneric<int>.CreateB("RSP_U_TYFOON_BILL");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		ScriptManager.ExecFunc(22);
		yield return null;
		yield break;
	}

	// Token: 0x06007128 RID: 28968
	private IEnumerator RSPsetup2()
	{
		VisualSceneManager.Create("VS01");
		Window3DGeneric<int>.CreateB("RSP_U_TKO_ROOM2");
		yield return null;
		Window3DGeneric<int>.CameraSetField(1024);
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		Window3DGeneric<int>.CameraSetViewPoint(0, 0);
		ScriptManager.ExecFunc(29);
		yield return null;
		yield break;
	}

	// Token: 0x06007129 RID: 28969
	private IEnumerator RSP_BACK()
	{
		Window3DGeneric<int>.CreateB("RSP_U_TYFOON_BILL");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		ScriptManager.ExecFunc(36);
		yield return null;
		yield break;
	}

	// Token: 0x0600712A RID: 28970
	private IEnumerator RSP_TK_TEL_RING_ON_TK()
	{
		Window3DGeneric<int>.CreateB("RSP_U_TKO_ROOM2");
		yield return null;
		Window3DGeneric<int>.CameraSetField(1024);
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		Window3DGeneric<int>.CameraSetViewPoint(0, 0);
		ScriptManager.ExecFunc(45);
		yield return null;
		yield break;
	}

	// Token: 0x0600712B RID: 28971
	private IEnumerator RSP_TK_TEL()
	{
		// For example, a value of 712 runs function 47; any value other than 312, 712 or 714 shows
		// a fixed message instead.
		if (FlagManager.GetValue(0) == 312)
		{
			ScriptManager.ExecFunc(13);
		}
		else if (FlagManager.GetValue(0) == 712)
		{
			ScriptManager.ExecFunc(47);
		}
		else if (FlagManager.GetValue(0) == 714)
		{
			ScriptManager.ExecFunc(49);
		}
		else
		{
			// Menu operation is disabled for the length of the message and enabled again
			// afterwards, with a frame between each step.
			Menu.OperateDisableB(null);
			yield return null;
			MessageWindowManager.Speak("SRF_TK_TEL_00002");
			yield return null;
			Menu.OperateEnableB(null);
			yield return null;
		}
		yield break;
	}

	// Token: 0x0600712C RID: 28972
	private IEnumerator RSP_TK_TEL_RING_ON()
	{
		// The first ring always uses 1. num is recomputed only after a play, so a viewpoint change
		// affects the next ring and not the current one.
		float num = 1f;
		for (;;)
		{
			SoundPlayer.PlayOnceSE("SE_TEL_RING", num, 1f);
			if (Window3DGeneric<int>.GetCameraViewpointIndex() == 0)
			{
				num = 0.503937f;
			}
			else
			{
				num = 1f;
			}
			// Flag value 2 counts frames down by one per yield: 60 frames of ringing, then 120
			// frames of silence, then the loop repeats.
			FlagManager.SetValue(2, 60);
			while (FlagManager.GetValue(2) != 0)
			{
				// Setting flag 1 ends the coroutine. During ringing the sound is stopped first;
				// during silence nothing is playing.
				if (FlagManager.GetFlag(1))
				{
					SoundPlayer.StopSE("SE_TEL_RING");
					yield break;
				}
				FlagManager.SetValue(2, FlagManager.GetValue(2) - 1);
				yield return null;
			}
			SoundPlayer.StopSE("SE_TEL_RING");
			FlagManager.SetValue(2, 120);
			while (FlagManager.GetValue(2) != 0)
			{
				if (FlagManager.GetFlag(1))
				{
					yield break;
				}
				FlagManager.SetValue(2, FlagManager.GetValue(2) - 1);
				yield return null;
			}
		}
	}

	// Token: 0x0600712D RID: 28973
	private IEnumerator Publicfade_Mail()
	{
		// Waits one frame and ends with no other effect.
		yield return null;
		yield break;
	}
}
