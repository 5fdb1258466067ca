/*
 * Coroutines that pick a dialogue line from story flag values, give the player a comic item and
 * show it once, or let the player reopen a comic until Submit is pressed. Each comic coroutine
 * runs the same scene lifecycle: Create then OpenB, a yield, CloseB, a yield, then Destroy,
 * followed by Menu.OperateEnableB. The pamphlet viewers also call Menu.OperateDisableB first.
 * SecondComeComic reads the selectable state that FirstComeComic sets to decide on an achievement.
 */
using System;
using System.Collections;
using Common;
using DG.Tweening;
using SolneVik;
using SilverMenu;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Speaks at most one line, and only when flag values 20 and 19 are 3 and 3 or 7 and 1. In the
	/// first case value 4 must be 1, 6, 19, 47 or 52. For 6, 19, 47 and 52 the first set flag in a
	/// fixed order picks the A3, A1 or A2 key, falling back to A2.
	/// </summary>
	private IEnumerator SAKURA_CONTACT_TALK()
	{
		if (FlagManager.GetValue(20) == 3 && FlagManager.GetValue(19) == 3)
		{
			// Example: with value 4 at 19 and flags 7 and 8 both set, flag 7 is tested first, so
			// the A3 line is spoken.
			if (FlagManager.GetValue(4) == 1)
			{
				MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A2");
				yield return null;
			}
			else if (FlagManager.GetValue(4) == 6)
			{
				if (FlagManager.GetFlag(5))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A3");
					yield return null;
				}
				else if (FlagManager.GetFlag(4))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A1");
					yield return null;
				}
				else if (FlagManager.GetFlag(29))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A2");
					yield return null;
				}
				else
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A2");
					yield return null;
				}
			}
			else if (FlagManager.GetValue(4) == 19)
			{
				if (FlagManager.GetFlag(7))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A3");
					yield return null;
				}
				else if (FlagManager.GetFlag(8))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A1");
					yield return null;
				}
				else if (FlagManager.GetFlag(6))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A2");
					yield return null;
				}
				else if (FlagManager.GetFlag(30))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A2");
					yield return null;
				}
				else
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A2");
					yield return null;
				}
			}
			else if (FlagManager.GetValue(4) == 47)
			{
				if (FlagManager.GetFlag(11))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A3");
					yield return null;
				}
				else if (FlagManager.GetFlag(10))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A1");
					yield return null;
				}
				else if (FlagManager.GetFlag(31))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A2");
					yield return null;
				}
				else
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A2");
					yield return null;
				}
			}
			else if (FlagManager.GetValue(4) == 52)
			{
				if (FlagManager.GetFlag(13))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A3");
					yield return null;
				}
				else if (FlagManager.GetFlag(12))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A1");
					yield return null;
				}
				else if (FlagManager.GetFlag(32))
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A2");
					yield return null;
				}
				else
				{
					MessageWindowManager.Speak("SRF_SK_S05P03S03_0000_A2");
					yield return null;
				}
			}
		}
		else if (FlagManager.GetValue(20) == 7 && FlagManager.GetValue(19) == 1)
		{
			MessageWindowManager.Speak("SRF_SK_S05P07S01_0000");
			yield return null;
		}
		// Reached on every path, including when no value matched and nothing was spoken, so the
		// menu is re-enabled whichever branch ran.
		Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator FirstComeComic()
	{
		MenuTool.SetSelectable("TOOL_MAGAZINE", 1);
		SolneVik.Window3DGeneric<int>.MotionSetModelFlag(0, 0, false);
		SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_KINJOF", 6, 0);
		VisualSceneManager.Create("COMIC_DANCE_1");
		VisualSceneManager.OpenB("COMIC_DANCE_1");
		yield return null;

		SoundPlayer.PlayOnceSE("SE_ITEM_GET");
		// The message effect is moved left only for the pickup message and set back to FX_AUTO
		// right after, so later messages do not stay on that side.
		MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		MessageWindowManager.Speak("MES_COMIC_GET");
		yield return null;

		MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.CloseB("COMIC_DANCE_1");
		yield return null;

		VisualSceneManager.Destroy("COMIC_DANCE_1");
		Menu.OperateEnableB();
		yield return null;
	}

	/// <summary>
	/// Same flow as FirstComeComic for the second comic, using TOOL_MAGAZINE2 and a different block
	/// in LIF_SC_SSQUARE.
	/// </summary>
	private IEnumerator SecondComeComic()
	{
		MenuTool.SetSelectable("TOOL_MAGAZINE2", 1);
		SolneVik.Window3DGeneric<int>.MotionSetModelFlag(0, 0, false);
		SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable("LIF_SC_SSQUARE", 1, 0);
		VisualSceneManager.Create("COMIC_DANCE_2");
		VisualSceneManager.OpenB("COMIC_DANCE_2");
		yield return null;

		SoundPlayer.PlayOnceSE("SE_ITEM_GET");
		MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_LEFT);
		MessageWindowManager.Speak("MES_COMIC_GET");
		yield return null;

		MessageWindowManager.SetFXPos(FilmWindowBase.FX_POS.FX_AUTO);
		VisualSceneManager.CloseB("COMIC_DANCE_2");
		yield return null;

		VisualSceneManager.Destroy("COMIC_DANCE_2");
		Menu.OperateEnableB();
		yield return null;

		// TOOL_MAGAZINE2 was made selectable at the start, so this passes only when the first
		// comic was also obtained. The achievement is unlocked once both are held, after the menu
		// is already re-enabled.
		if (MenuTool.GetSelectable("TOOL_MAGAZINE"))
		{
			SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_KURAYAMI_DANCE.ToString());
		}
	}

	/// <summary>
	/// Menu operation stays disabled for the whole time the comic is open and is re-enabled only
	/// after Destroy.
	/// </summary>
	private IEnumerator WatchPamphlet1()
	{
		Menu.OperateDisableB();
		yield return null;

		VisualSceneManager.Create("COMIC_DANCE_1");
		VisualSceneManager.OpenB("COMIC_DANCE_1");
		yield return null;

		// Polls every frame; Submit held from the opening press must be released first.
		while (SilverInput.GetButton("Submit"))
		{
			yield return null;
		}
		while (!SilverInput.GetButton("Submit"))
		{
			yield return null;
		}

		VisualSceneManager.CloseB("COMIC_DANCE_1");
		yield return null;

		VisualSceneManager.Destroy("COMIC_DANCE_1");
		Menu.OperateEnableB();
		yield return null;
	}

	private IEnumerator WatchPamphlet2()
	{
		Menu.OperateDisableB();
		yield return null;

		VisualSceneManager.Create("COMIC_DANCE_2");
		VisualSceneManager.OpenB("COMIC_DANCE_2");
		yield return null;

		// GetButton reads the held state, so without this loop a Submit still held from opening
		// would satisfy the next loop at once and close the comic a frame later.
		while (SilverInput.GetButton("Submit"))
		{
			yield return null;
		}
		while (!SilverInput.GetButton("Submit"))
		{
			yield return null;
		}

		VisualSceneManager.CloseB("COMIC_DANCE_2");
		yield return null;

		VisualSceneManager.Destroy("COMIC_DANCE_2");
		Menu.OperateEnableB();
		yield return null;
	}
}
