/*
 * Coroutines of a partial MonoBehaviour chapter script that play short scripted scenes: one opens
 * a run of room windows with their location captions, and the others lock the menu, speak one
 * message and unlock it again. Most steps are separated by yield return null, so each engine call
 * lands on its own frame.
 */
using SolneVik;
using SilverChapter;
using SilverMenu;
using Common;
using SilverSaveLoad;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class RLIScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Repeats one block five times: create a room window, size it to 288 by 232, open it, fade the
	/// screen in, then set the location text. Only the first block calls CameraSetField(1024).
	/// </summary>
	private IEnumerator ShowRoomLocations()
	{
		Window3DGeneric<int>.CreateB("RLI_U_TKO_ROOM2");
		yield return null;
		Window3DGeneric<int>.CameraSetField(1024);
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.ScreenIn();
		// These four keys are the same in every block; only the caption keys passed to
		// JimakuManager change from block to block.
		SystemWindowManager.SetLocation("ADR_24W", "ADR_AD4", "ADR_301", "ADR_401");
		JimakuManager.SetLocation("JIMAKU106_1", "JIMAKU106_2", "JIMAKU106_3", "JIMAKU_NODISP", true);
		yield return null;
		Window3DGeneric<int>.CreateB("RLI_U_TKO_ROOM5");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("ADR_24W", "ADR_AD4", "ADR_301", "ADR_401");
		JimakuManager.SetLocation("JIMAKU110_1", "JIMAKU110_2", "JIMAKU110_3", "JIMAKU_NODISP", true);
		yield return null;
		Window3DGeneric<int>.CreateB("RLI_U_TKO_ROOM2");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("ADR_24W", "ADR_AD4", "ADR_301", "ADR_401");
		JimakuManager.SetLocation("JIMAKU113_1", "JIMAKU113_2", "JIMAKU113_3", "JIMAKU_NODISP", true);
		yield return null;
		Window3DGeneric<int>.CreateB("RLI_U_TKO_ROOM3");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("ADR_24W", "ADR_AD4", "ADR_301", "ADR_401");
		JimakuManager.SetLocation("JIMAKU117_1", "JIMAKU117_2", "JIMAKU117_3", "JIMAKU_NODISP", true);
		yield return null;
		Window3DGeneric<int>.CreateB("RLI_U_TKO_ROOM2");
		yield return null;
		WindowGeneric<int>.SetWH(288, 232);
		yield return null;
		WindowGeneric<int>.OpenB();
		yield return null;
		SystemWindowManager.ScreenIn();
		SystemWindowManager.SetLocation("ADR_24W", "ADR_AD4", "ADR_301", "ADR_401");
		JimakuManager.SetLocation("JIMAKU119_1", "JIMAKU119_2", "JIMAKU119_3", "JIMAKU_NODISP", true);
		yield return null;
		// The second yield adds one more frame before the coroutine ends.
		yield return null;
		yield break;
	}

	private IEnumerator CheckAkamimiAndSpeak()
	{
		// A return of 50 or more unlocks ACH_AKAMIMI, and 49 does not; the achievement is passed
		// by its enum name string.
		if (SaveLoad.AddCommonValue() >= 50)
		{
			SteamStatsAndAchievements.Instance.UnlockAchievement(Enum.GetName(typeof(SteamStatsAndAchievements.Achievement), SteamStatsAndAchievements.Achievement.ACH_AKAMIMI));
		}
		// When flag 0 equals 112, ExecFunc(12) runs in place of the speech, and the menu is never
		// disabled on that path.
		if (FlagManager.GetValue(0) == 112)
		{
			ScriptManager.ExecFunc(12);
		}
		else
		{
			// Disabling the menu before Speak and enabling it after keeps input blocked while the
			// message is shown.
			Menu.OperateDisableB(null);
			yield return null;
			MessageWindowManager.Speak("SRF_TK_SUI_00105");
			yield return null;
			Menu.OperateEnableB(null);
			yield return null;
		}
		yield break;
	}

	private IEnumerator SpeakTelephone()
	{
		// Same lock, speak and unlock order as the else branch above, with the telephone message
		// key.
		Menu.OperateDisableB(null);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_TEL_00005");
		yield return null;
		Menu.OperateEnableB(null);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Same pattern again, with the window message key.
	/// </summary>
	private IEnumerator SpeakWindow()
	{
		Menu.OperateDisableB(null);
		yield return null;
		MessageWindowManager.Speak("SRF_TK_WIN_0010");
		yield return null;
		Menu.OperateEnableB(null);
		yield return null;
		yield break;
	}
}
