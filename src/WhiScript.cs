/*
 * Runs one chapter as a chain of coroutine scenes. Awake loads the chapter's messages, colours,
 * flag storage, prefabs and tool menu, then registers each coroutine with ScriptManager under a
 * numeric id. Launch starts id 2, and each story scene ends by starting the next id, so the order
 * is 2, 0, 1, 3. P04_LOOP then ends the chapter once the frame-watching task reports state 5.
 * Scenes share state only through static managers: named BGM entries, visual scenes and 3D scenes
 * are created in one step and released later, sometimes in another method, and FlagManager value 1
 * works as a small state machine shared by P04_LOOP and P04_LOOP_TASK.
 */
using System.Collections;
using UnityEngine;
using SilverChapter;

/// <summary>
/// Implements ISilverChapter, whose Launch starts the chain; every scene is a public IEnumerator
/// handed to ScriptManager.AddFunc by method group.
/// </summary>
public class WhiScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Sets up everything the scenes below read: the message table, window and cursor colours,
	/// FlagManager storage, face and background prefabs, the tool list and the id table for
	/// ScriptManager.
	/// </summary>
	void Awake()
	{
		MessageManager.LoadFromJson("WhiMessage");
		// The same pink (225,115,146) and yellow (255,250,55) are passed to ColorManager below as
		// its first two colours, so a palette change has to be made in both places.
		FilmWindowManager.SetFrameColor(new Color32(225, 115, 146, 255));
		FilmWindowManager.SetLockonCursorColor(new Color32(255, 250, 55, 255));
		// The P04 coroutines use FlagManager value 1 as the loop state, value 2 as the latest 3D
		// frame, and flag 1 as the gate for the last state change.
		FlagManager.Init(2, 3);
		TELRIMEX.ColorManager.SetColor(new Color32(225, 115, 146, 255), new Color32(255, 250, 55, 255), new Color32(255, 255, 255, 255));

		// Resources.Load returns null for a path that does not resolve, and Instantiate then
		// raises an error, so these prefab paths must match assets under a Resources folder.
		Instantiate(Resources.Load("Chapter/Whi_FaceManager", typeof(GameObject)) as GameObject);
		Instantiate(Resources.Load("Chapter/WHI_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);

		SilverMenu.MenuTool.LoadItemList(SystemManager.Chapter.T07_Whiteout);
		// The flyer tool starts unselectable (0), and P04_POSTER_FIND_EVENT sets it to 1. Function
		// id 7 is the id that P04_POSTER_USE_EVENT is registered under below.
		SilverMenu.MenuTool.SetSelectable("TOOL_FLYER", 0);
		SilverMenu.MenuTool.SetFunctionId("TOOL_FLYER", 7);

		// ExecFunc, EventCall and EventStop all refer to these ids. The story chain uses 2, 0, 1,
		// 3 in that order, and P04_LOOP starts and stops id 5 itself, so renumbering means
		// updating every one of those calls.
		ScriptManager.AddFunc(P01_BATTING_EVENT, 0);
		ScriptManager.AddFunc(P02_TELEPHONE_EVENT, 1);
		ScriptManager.AddFunc(P03_ROOKEY_SHIROYABU_EVENT, 2);
		ScriptManager.AddFunc(P04_TRIANGLE_ENTER_EVENT, 3);
		ScriptManager.AddFunc(P04_LOOP, 4);
		ScriptManager.AddFunc(P04_LOOP_TASK, 5);
		ScriptManager.AddFunc(P04_POSTER_FIND_EVENT, 6);
		ScriptManager.AddFunc(P04_POSTER_USE_EVENT, 7);
	}

	public void Launch()
	{
		// Starts at id 2 (P03_ROOKEY_SHIROYABU_EVENT), not id 0; that scene starts id 0 when it
		// ends.
		ScriptManager.ExecFunc(2);
	}

	public IEnumerator P01_BATTING_EVENT()
	{
		// Opens the 3D room and VS_00 and plays two exchanges between MN and KK around a short
		// VS_01 insert. It then releases everything, fades out and starts id 1. SE_BATTING is
		// created and opened here, before the curtain closes, and is played only after the camera
		// starts. Its whole life is inside this method.
		BGMManager.Create("SE_BATTING");
		BGMManager.Get("SE_BATTING").Open();

		SystemWindowManager.CurtainCloseB();
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_C4", "STR_HARAKIRI_BC", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();

		// WHI_SCN_BAT_ROOM is destroyed near the end of this method. The window starts at 288x232
		// and is later shrunk to 288x116, half its height.
		SolneVik.Window3DGeneric<int>.CreateB("WHI_SCN_BAT_ROOM");
		yield return null;

		Common.WindowGeneric<int>.SetWH(288, 232);
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		SystemWindowManager.CurtainOpenB();
		yield return null;

		VisualSceneManager.Create("VS_00");

		SolneVik.Window3DGeneric<int>.CameraPlay(0, 0.0f);
		BGMManager.Get("SE_BATTING").BGM_Play();

		Common.WindowGeneric<int>.OpenB();

		yield return null;

		// Passes all four location strings. P04_TRIANGLE_ENTER_EVENT passes JIMAKU_NODISP in the
		// third slot instead.
		JimakuManager.SetLocation("STR_BAT_DATE", "STR_BAT_TIME", "STR_BAT_PLACE", "STR_BAT_SITUATION", true);

		yield return null;

		Common.WindowGeneric<int>.SizeB(288, 116);
		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		VisualSceneManager.OpenB("VS_00");

		yield return null;

		// Lock-on rectangles are given as X, Y, width and height against WINDOW_VISUAL. KOUSAKA's
		// 186,2,25,70 is set again with the same numbers in P02_TELEPHONE_EVENT. Both flags are
		// cleared before VS_00 closes.
		FaceManager.SetLockOnFlag("MUNAKATA", true);
		FaceManager.SetLockOnWindow("MUNAKATA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("MUNAKATA", 77);
		FaceManager.SetLockOnY("MUNAKATA", 50);
		FaceManager.SetLockOnW("MUNAKATA", 42);
		FaceManager.SetLockOnH("MUNAKATA", 62);

		FaceManager.SetLockOnFlag("KOUSAKA", true);
		FaceManager.SetLockOnWindow("KOUSAKA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KOUSAKA", 186);
		FaceManager.SetLockOnY("KOUSAKA", 2);
		FaceManager.SetLockOnW("KOUSAKA", 25);
		FaceManager.SetLockOnH("KOUSAKA", 70);

		MessageWindowManager.Speak("SRF_MN_S07P01S01_0000");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S01_0000");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S01_0010");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S01_0010");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S01_0020");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S01_0020");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S01_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S01_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S01_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S01_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S01_0050");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S01_0050");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S01_0060");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S01_0060");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S01_0070");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S01_0070");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S01_0080");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S01_0081");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S01_0080");
		yield return null;

		// SE_BATTING fades out over 60 while VS_00 closes and fades back in over the same 60 when
		// VS_00 reopens, so the two calls bracket the VS_01 insert.
		BGMManager.Get("SE_BATTING").BGM_FadeOut(60, 127);
		VisualSceneManager.CloseB("VS_00");

		yield return null;

		VisualSceneManager.Create("VS_01");

		yield return null;
		SystemManager.TimeWait(30);
		yield return null;

		// VS_01 is placed at the fixed point (100,200) in pseudo mode and set back to
		// WINDOW_ALLOC_ENABLE before it is destroyed. Every pseudo placement in this class is
		// undone the same way inside its own method.
		VisualSceneManager.SetAllocMode("VS_01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS_01", 100, 200);
		VisualSceneManager.OpenB("VS_01");
		yield return null;

		// After the paper sound the insert stays for a wait of 180. The waits of 30 on either side
		// separate it from VS_00 closing and reopening.
		SoundPlayer.PlayOnceSE("SE_PAPER_OPEN", 1.0f, 1.0f);
		SystemManager.TimeWait(180);
		yield return null;

		VisualSceneManager.CloseB("VS_01");
		yield return null;

		VisualSceneManager.SetAllocMode("VS_01", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_01");
		SystemManager.TimeWait(30);
		yield return null;

		BGMManager.Get("SE_BATTING").BGM_FadeIn(60, 127);
		VisualSceneManager.OpenB("VS_00");
		yield return null;

		// The second exchange keeps the same pairing of speaker and order. Extra waits of 80, 10
		// and 30 are placed between some lines.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0000");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0000");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0010");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0010");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0020");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0020");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0050");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0050");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0060");
		yield return null;
		SystemManager.TimeWait(80);
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0060");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0070");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0070");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0080");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0080");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0090");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0090");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0100");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0100");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0110");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0110");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0120");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0120");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0130");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0130");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0140");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0140");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0150");
		yield return null;
		SystemManager.TimeWait(10);
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0151");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0150");
		yield return null;
		SystemManager.TimeWait(10);
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_DR_DL_UL);
		MessageWindowManager.Speak("SRF_MN_S07P01S02_0151");
		yield return null;
		SystemManager.TimeWait(30);
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		MessageWindowManager.Speak("SRF_KK_S07P01S02_0160");
		yield return null;

		// The lock-ons are switched off before the visual that holds them closes. VS_00 and the 3D
		// room are then released in the reverse of their creation order.
		FaceManager.SetLockOnFlag("MUNAKATA", false);
		FaceManager.SetLockOnFlag("KOUSAKA", false);

		VisualSceneManager.CloseB("VS_00");

		yield return null;

		VisualSceneManager.Destroy("VS_00");
		Common.WindowGeneric<int>.CloseB();

		yield return null;

		SolneVik.Window3DGeneric<int>.Destroy("WHI_SCN_BAT_ROOM");
		// The location is cleared to NO_LOCINFO in all four slots before ScreenOut, matching the
		// four-argument call made on entry.
		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();

		// The fade frame count must be set before ScreenFadeOut. Decrescendo and the wait after it
		// use the same 120.
		SystemWindowManager.ScreenSetFadeFrame(120);
		SystemWindowManager.ScreenFadeOut();

		yield return null;

		BGMManager.Get("SE_BATTING").Decrescendo(120, 48);
		SystemManager.TimeWait(120);

		yield return null;

		// Stop, close the entry, then close the name in BGMManager: every BGM entry in this class
		// is released with these three steps.
		BGMManager.Get("SE_BATTING").BGM_Stop();
		BGMManager.Get("SE_BATTING").Close();
		BGMManager.Close("SE_BATTING");

		// Continues the chain with id 1, P02_TELEPHONE_EVENT.
		ScriptManager.ExecFunc(1);

		yield return null;
	}

	//-----------------------------------------------------------------
	// 電話
	//-----------------------------------------------------------------
	public IEnumerator P02_TELEPHONE_EVENT()
	{
		// Starts 3BGM1 and plays dial and ring sounds before the screen fades in. Next come a KK
		// and SK exchange over VS_04 and hang-up sounds, then VS_03 at a fixed position with three
		// SK lines. It ends by starting id 3. Both BGM entries created here, 3BGM1 and U1BGMH, are
		// released before the method ends.
		BGMManager.Create("3BGM1");
		BGMManager.Get("3BGM1").Open();
		BGMManager.Get("3BGM1").BGM_Play();
		SystemManager.TimeWait(240);

		yield return null;

		// Three presses with gaps of 10, 40 and 60. SE_TEL_OWN then plays twice with 60 on and 60
		// off, and a third time for only 20 before SE_DIAL.
		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
		SystemManager.TimeWait(10);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
		SystemManager.TimeWait(40);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_DIAL_PUSH", 1.0f, 1.0f);
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_OWN", 1.0f, 1.0f);
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.StopSE("SE_TEL_OWN");
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_OWN", 1.0f, 1.0f);
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.StopSE("SE_TEL_OWN");
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_OWN", 1.0f, 1.0f);
		SystemManager.TimeWait(20);

		yield return null;

		SoundPlayer.StopSE("SE_TEL_OWN");
		SoundPlayer.PlayOnceSE("SE_DIAL", 1.0f, 1.0f);
		SystemManager.TimeWait(60);

		yield return null;

		SystemWindowManager.ScreenSetFadeFrame(60);
		SystemWindowManager.ScreenFadeInB();

		yield return null;

		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_C4", "STR_HARAKIRI_BC", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();

		VisualSceneManager.Create("VS_04");

		yield return null;

		VisualSceneManager.OpenB("VS_04");

		yield return null;

		FaceManager.SetLockOnFlag("KOUSAKA", true);
		FaceManager.SetLockOnWindow("KOUSAKA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("KOUSAKA", 186);
		FaceManager.SetLockOnY("KOUSAKA", 2);
		FaceManager.SetLockOnW("KOUSAKA", 25);
		FaceManager.SetLockOnH("KOUSAKA", 70);

		SystemManager.TimeWait(20);
		yield return null;

		// The speaker pairing works as in P01_BATTING_EVENT, but with other orders: UL_UR_DR_DL
		// before KK lines and UR_UL_DR_DL before SK lines.
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_KK_S07P02S01_0000");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DR_DL);
		MessageWindowManager.Speak("SRF_SK_S07P02S01_0000");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_KK_S07P02S01_0010");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DR_DL);
		MessageWindowManager.Speak("SRF_SK_S07P02S01_0010");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_KK_S07P02S01_0020");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DR_DL);
		MessageWindowManager.Speak("SRF_SK_S07P02S01_0020");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_KK_S07P02S01_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DR_DL);
		MessageWindowManager.Speak("SRF_SK_S07P02S01_0030");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_KK_S07P02S01_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DR_DL);
		MessageWindowManager.Speak("SRF_SK_S07P02S01_0040");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_KK_S07P02S01_0050");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DR_DL);
		MessageWindowManager.Speak("SRF_SK_S07P02S01_0050");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_KK_S07P02S01_0060");
		yield return null;
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DR_DL);
		MessageWindowManager.Speak("SRF_SK_S07P02S01_0060");
		yield return null;

		SystemManager.TimeWait(20);
		yield return null;

		// 3BGM1 starts its 180 fade as the hang-up sounds begin. It is stopped only after the
		// screen fade-out and the wait that follows it.
		BGMManager.Get("3BGM1").BGM_FadeOut(180, 127);

		SoundPlayer.PlayOnceSE("SE_DIAL", 1.0f, 1.0f);
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_DOWN", 1.0f, 1.0f);
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_DOWN", 1.0f, 1.0f);
		SystemManager.TimeWait(60);

		yield return null;

		SoundPlayer.PlayOnceSE("SE_TEL_DOWN", 1.0f, 1.0f);
		SystemManager.TimeWait(60);

		yield return null;

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DR_DL);
		MessageWindowManager.Speak("SRF_KK_S07P02S01_0070");
		yield return null;

		// A screen fade-out of 120 is followed by a wait of the same length. 3BGM1, the location
		// and VS_04 are released only after that.
		SystemWindowManager.ScreenSetFadeFrame(120);
		SystemWindowManager.ScreenFadeOut();

		yield return null;

		SystemManager.TimeWait(120);

		yield return null;

		BGMManager.Get("3BGM1").BGM_Stop();
		BGMManager.Get("3BGM1").Close();
		BGMManager.Close("3BGM1");

		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();

		VisualSceneManager.CloseB("VS_04");
		yield return null;
		VisualSceneManager.Destroy("VS_04");

		yield return null;
		// VS_03 is created and pinned at (70,30) in pseudo mode before it opens. The message
		// window is later pinned at (70,370), which uses the same X.
		VisualSceneManager.Create("VS_03");
		VisualSceneManager.SetAllocMode("VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS_03", 70, 30);

		yield return null;
		VisualSceneManager.OpenB("VS_03");

		yield return null;

		BGMManager.Create("U1BGMH");
		BGMManager.Get("U1BGMH").Open();
		BGMManager.Get("U1BGMH").BGM_Play();
		SystemManager.TimeWait(240);

		yield return null;

		// The fade-in length and the wait after it are both 360.
		SystemWindowManager.ScreenSetFadeFrame(360);
		SystemWindowManager.ScreenFadeIn();

		yield return null;

		SystemManager.TimeWait(360);

		yield return null;

		// SAKURA's rectangle is 36,60,52,147. It is cleared again once VS_03 has faded.
		FaceManager.SetLockOnFlag("SAKURA", true);
		FaceManager.SetLockOnWindow("SAKURA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("SAKURA", 36);
		FaceManager.SetLockOnY("SAKURA", 60);
		FaceManager.SetLockOnW("SAKURA", 52);
		FaceManager.SetLockOnH("SAKURA", 147);

		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(70, 370);

		MessageWindowManager.Speak("SRF_SK_S07P02S02_0000");
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S07P02S02_0010");
		yield return null;
		MessageWindowManager.Speak("SRF_SK_S07P02S02_0020");
		yield return null;

		SystemManager.TimeWait(90);

		yield return null;

		// The music fade and the VS_03 fade both use 240.
		BGMManager.Get("U1BGMH").BGM_FadeOut(240, 127);
		VisualSceneManager.FadeOut("VS_03", 240, true);

		yield return null;

		FaceManager.SetLockOnFlag("SAKURA", false);

		// Both pseudo placements for this section are undone before VS_03 closes, and UR_UL_DR_DL
		// is set as the order for that close.
		VisualSceneManager.SetAllocMode("VS_03", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UR_UL_DR_DL);
		VisualSceneManager.CloseB("VS_03");
		yield return null;
		VisualSceneManager.Destroy("VS_03");

		yield return null;

		BGMManager.Get("U1BGMH").BGM_Stop();
		BGMManager.Get("U1BGMH").Close();
		BGMManager.Close("U1BGMH");

		// Continues the chain with id 3, P04_TRIANGLE_ENTER_EVENT.
		ScriptManager.ExecFunc(3);

		yield return null;
	}

	public IEnumerator P03_ROOKEY_SHIROYABU_EVENT()
	{
		// This is the scene Launch starts. It fades in over 200 with SE_KOUTU fading in (240, 64).
		// Two SR lines are shown at fixed positions, then VS_02 opens with a SHIROYABU lock-on for
		// a run of SR lines. The WhiteTitle video plays in a pinned window, and the method ends by
		// starting id 0.
		BGMManager.Create("SE_KOUTU");
		BGMManager.Get("SE_KOUTU").Open();

		SystemWindowManager.ScreenSetFadeFrame(200);
		SystemWindowManager.ScreenFadeInB();
		BGMManager.Get("SE_KOUTU").BGM_FadeIn(240, 64);

		// VS_02 is created here but opened only after the two opening lines.
		VisualSceneManager.Create("VS_02");

		SystemManager.TimeWait(150);

		yield return null;

		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);

		// The pinned X depends on language: 74, or 79 for English, with Y 224 in both. The second
		// line uses 78 or 99. A language needing other offsets would need its own branch in each
		// check.
		if(SystemManager.GetLanguage() != SystemManager.Language.ENGLISH)
		{
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(74, 224);
		}
		else
		{
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(79, 224);
		}

		MessageWindowManager.Speak("SRF_SR_S07P03S02_0000");

		yield return null;
		SystemManager.TimeWait(40);

		yield return null;

		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);

		if(SystemManager.GetLanguage() != SystemManager.Language.ENGLISH)
		{
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(78, 224);
		}
		else
		{
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(99, 224);
		}

		MessageWindowManager.Speak("SRF_SR_S07P03S02_0010");

		yield return null;

		// The message window returns to normal allocation before VS_02 opens, so the later SR
		// lines are placed by the DL order rather than a pinned point.
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

		SystemManager.TimeWait(80);

		yield return null;

		// VS_02 opens at (99,56). VS_05 in P04_LOOP uses the same point.
		VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		VisualSceneManager.SetXY("VS_02", 99, 56);
		VisualSceneManager.OpenB("VS_02");

		yield return null;
		SystemManager.TimeWait(140);
		yield return null;

		// The SHIROYABU rectangle 45,5,46,110 is repeated with the same numbers in P04_LOOP.
		FaceManager.SetLockOnFlag("SHIROYABU", true);
		FaceManager.SetLockOnWindow("SHIROYABU", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("SHIROYABU", 45);
		FaceManager.SetLockOnY("SHIROYABU", 5);
		FaceManager.SetLockOnW("SHIROYABU", 46);
		FaceManager.SetLockOnH("SHIROYABU", 110);

		// VS_02 returns to normal allocation right after opening, and DL is set as the single
		// order for the SR lines that follow.
		VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL);

		SystemManager.TimeWait(20);
		yield return null;

		// The SR lines run in groups separated by waits of 20, 40 and 60, and each Speak is
		// followed by one yield.
		MessageWindowManager.Speak("SRF_SR_S07P03S01_0020");
		yield return null;
		MessageWindowManager.Speak("SRF_SR_S07P03S01_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_SR_S07P03S01_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_SR_S07P03S01_0050");
		yield return null;

		SystemManager.TimeWait(20);

		yield return null;

		MessageWindowManager.Speak("SRF_SR_S07P03S01_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_SR_S07P03S01_0070");
		yield return null;

		SystemManager.TimeWait(40);

		yield return null;

		MessageWindowManager.Speak("SRF_SR_S07P03S01_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_SR_S07P03S01_0090");
		yield return null;

		SystemManager.TimeWait(60);

		yield return null;

		MessageWindowManager.Speak("SRF_SR_S07P03S01_0100");

		yield return null;

		SystemManager.TimeWait(60);

		yield return null;

		MessageWindowManager.Speak("SRF_SR_S07P03S01_0110");

		yield return null;

		SystemManager.TimeWait(60);

		yield return null;

		MessageWindowManager.Speak("SRF_SR_S07P03S01_0120");

		yield return null;

		SystemManager.TimeWait(60);

		yield return null;

		MessageWindowManager.Speak("SRF_SR_S07P03S01_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_SR_S07P03S01_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_SR_S07P03S01_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_SR_S07P03S01_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_SR_S07P03S01_0170");
		yield return null;

		SystemManager.TimeWait(20);
		yield return null;

		MessageWindowManager.Speak("SRF_SR_S07P03S01_0180");

		yield return null;

		// The 60 fade on SE_KOUTU starts with the teardown, and the order is set to UL_DL_DR_UR
		// before VS_02 closes. SE_KOUTU is released only after VS_02 is destroyed and a further
		// wait of 60.
		BGMManager.Get("SE_KOUTU").BGM_FadeOut(60, 127);

		FaceManager.SetLockOnFlag("SHIROYABU", false);

		VisualSceneManager.SetAllocMode("VS_02", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
		VisualSceneManager.CloseB("VS_02");

		yield return null;

		VisualSceneManager.Destroy("VS_02");

		yield return null;
		SystemManager.TimeWait(60);

		yield return null;

		BGMManager.Get("SE_KOUTU").BGM_Stop();
		BGMManager.Get("SE_KOUTU").Close();
		BGMManager.Close("SE_KOUTU");

		// WhiteTitle is loaded, then shown in a window pinned at (57,122) and played. The window
		// is closed and reset to WINDOW_ALLOC_ENABLE before Unload. P04_LOOP later plays film2
		// full screen instead of in a window.
		SilverVideo.Video.LoadB("WhiteTitle");

		yield return null;

		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetXY(57, 122);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.Open();

		yield return null;

		SilverVideo.Video.PlayB();

		yield return null;

		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();

		yield return null;

		Common.WindowGeneric<SilverVideo.Video.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		SilverVideo.Video.Unload();

		yield return null;

		SystemManager.TimeWait(60);

		yield return null;

		// Continues the chain with id 0, P01_BATTING_EVENT.
		ScriptManager.ExecFunc(0);

		yield return null;
	}

	public IEnumerator P04_LOOP()
	{
		// Registered as id 4. The whole body runs only when the camera move option is MOVE_FRONT;
		// with any other option the coroutine ends at once and changes nothing. It needs
		// WHI_SCN_LOOP and Remix/07_WHITEOUT from P04_TRIANGLE_ENTER_EVENT, runs P04_LOOP_TASK as
		// id 5, and ends the chapter.
		if(SolneVik.Window3DGeneric<int>.CameraGetMoveOption() == SolneVik.Camera3D.MoveOption.MOVE_FRONT)
		{
			// Menu operation stays disabled for the rest of the scenario, since nothing in this
			// method enables it again.
			SilverMenu.Menu.OperateDisableB();

			yield return null;
			// State 0 must be written before id 5 starts, because P04_LOOP_TASK reads value 1 on
			// its first pass.
			FlagManager.SetValue(1, 0);
			ScriptManager.EventCall(5);

			yield return null;
			SystemManager.TimeWait(420);

			yield return null;
			// The loop music dips with Decrescendo(60, 50) for the SAKURA lines and comes back
			// with Crescendo(120, 50) once they end.
			BGMManager.Get("Remix/07_WHITEOUT").Decrescendo(60, 50);
			SystemManager.TimeWait(60);

			yield return null;
			// SAKURA's face mode goes from FACE_MUSEN here to FACE_NOISE_WEAK and FACE_NOISE later
			// in this method, and is reset to FACE_NORMAL during teardown.
			FaceManager.SetFaceMode("SAKURA", FaceManager.FACE_MODE.FACE_MUSEN);
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_UR_DL_DR);
			MessageWindowManager.Speak("SRF_SK_S07P04S01_0000");
			yield return null;

			SystemManager.TimeWait(60);

			yield return null;
			MessageWindowManager.Speak("SRF_SK_S07P04S01_0010");
			yield return null;

			SystemManager.TimeWait(120);

			yield return null;
			MessageWindowManager.Speak("SRF_SK_S07P04S01_0020");
			yield return null;

			SystemManager.TimeWait(120);

			yield return null;
			MessageWindowManager.Speak("SRF_SK_S07P04S01_0030");
			yield return null;

			SystemManager.TimeWait(120);

			yield return null;
			MessageWindowManager.Speak("SRF_SK_S07P04S01_0040");
			yield return null;

			SystemManager.TimeWait(120);

			yield return null;
			MessageWindowManager.Speak("SRF_SK_S07P04S01_0050");
			yield return null;

			SystemManager.TimeWait(120);

			yield return null;
			MessageWindowManager.Speak("SRF_SK_S07P04S01_0060");
			yield return null;

			BGMManager.Get("Remix/07_WHITEOUT").Crescendo(120, 50);
			// Arms the task. State 1 makes P04_LOOP_TASK check the frame, and flag 1 must be true
			// before its state 4 can become 5. Worked path: at frame 1500, 1 becomes 3; 3 becomes
			// 4 when the frame reaches 2260 or the camera moves; 4 becomes 5 on a pass whose frame
			// is 2260 to 2504.
			FlagManager.SetValue(1, 1);
			FlagManager.SetFlag(1, true);

			while(true)
			{
				// Checked once per frame until the task reports 5. The camera is stopped here
				// rather than in the task.
				if(FlagManager.GetValue(1) == 5)
				{
					FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DL_DR_UR);
					SolneVik.Window3DGeneric<int>.CameraStop();
					break;
				}

				yield return null;
			}

			yield return null;
			// The fade of 60 on the loop music starts as the main window closes. The music is
			// stopped and closed 180 later, which ends the Remix/07_WHITEOUT entry that
			// P04_TRIANGLE_ENTER_EVENT began.
			BGMManager.Get("Remix/07_WHITEOUT").BGM_FadeOut(60, 127);

			Common.WindowGeneric<int>.CloseB();

			yield return null;
			SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
			SystemWindowManager.ScreenOut();
			VisualSceneManager.Create("VS_05");

			yield return null;
			SystemManager.TimeWait(180);

			yield return null;
			BGMManager.Get("Remix/07_WHITEOUT").BGM_Stop();
			BGMManager.Get("Remix/07_WHITEOUT").Close();
			BGMManager.Close("Remix/07_WHITEOUT");

			yield return null;
			// Pinned X is 67, or 82 for English, with Y 224, the same pattern as in
			// P03_ROOKEY_SHIROYABU_EVENT.
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);

			if(SystemManager.GetLanguage() != SystemManager.Language.ENGLISH)
			{
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(67, 224);
			}
			else
			{
				Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(82, 224);
			}
			MessageWindowManager.Speak("SRF_SR_S07P04S03_0000");

			yield return null;
			Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			// Normal allocation is restored for the message window before VS_05 is pinned at
			// (99,56) and opened with the impact sound.
			VisualSceneManager.SetAllocMode("VS_05", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			VisualSceneManager.SetXY("VS_05", 99, 56);
			SoundPlayer.PlayOnceSE("SE_INPACTHIT1", 1.0f, 1.0f);
			VisualSceneManager.OpenB("VS_05");

			yield return null;
			// 3BGME is created and opened, then played after a wait of 30. It is released during
			// the teardown below.
			BGMManager.Create("3BGME");
			BGMManager.Get("3BGME").Open();
			SystemManager.TimeWait(30);

			yield return null;
			BGMManager.Get("3BGME").BGM_Play();
			FaceManager.SetLockOnFlag("SHIROYABU", true);
			FaceManager.SetLockOnWindow("SHIROYABU", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
			FaceManager.SetLockOnX("SHIROYABU", 45);
			FaceManager.SetLockOnY("SHIROYABU", 5);
			FaceManager.SetLockOnW("SHIROYABU", 46);
			FaceManager.SetLockOnH("SHIROYABU", 110);
			// Stopping id 5 ends the writes to FlagManager value 2. In state 5 every other branch
			// of P04_LOOP_TASK already does nothing, but the frame copy would otherwise keep
			// running.
			ScriptManager.EventStop(5);
			SystemManager.TimeWait(120);

			yield return null;
			// DR is the order for the SAKURA lines, and DL for the SR lines that follow.
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DR);
			FaceManager.SetFaceMode("SAKURA", FaceManager.FACE_MODE.FACE_MUSEN);
			MessageWindowManager.Speak("SRF_SK_S07P04S02_0000");

			yield return null;
			SystemManager.TimeWait(10);

			yield return null;
			// Each later SAKURA line adds SE_HAURING and a noisier face mode, and the third also
			// adds SE_MUSEN_ZZ.
			SoundPlayer.PlayOnceSE("SE_HAURING", 1.0f, 1.0f);
			FaceManager.SetFaceMode("SAKURA", FaceManager.FACE_MODE.FACE_NOISE_WEAK);
			MessageWindowManager.Speak("SRF_SK_S07P04S02_0010");

			yield return null;
			SystemManager.TimeWait(10);

			yield return null;
			SoundPlayer.PlayOnceSE("SE_HAURING", 1.0f, 1.0f);
			SoundPlayer.PlayOnceSE("SE_MUSEN_ZZ", 1.0f, 1.0f);
			FaceManager.SetFaceMode("SAKURA", FaceManager.FACE_MODE.FACE_NOISE);
			MessageWindowManager.Speak("SRF_SK_S07P04S02_0020");

			yield return null;
			// VS_05 returns to normal allocation before the SR lines start.
			VisualSceneManager.SetAllocMode("VS_05", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_DL);
			MessageWindowManager.Speak("SRF_SR_S07P04S02_0010");

			yield return null;
			MessageWindowManager.Speak("SRF_SR_S07P04S02_0020");
			yield return null;

			MessageWindowManager.Speak("SRF_SR_S07P04S02_0030");
			yield return null;

			MessageWindowManager.Speak("SRF_SR_S07P04S02_0040");
			yield return null;

			MessageWindowManager.Speak("SRF_SR_S07P04S02_0050");
			yield return null;

			MessageWindowManager.Speak("SRF_SR_S07P04S02_0060");
			yield return null;

			MessageWindowManager.Speak("SRF_SR_S07P04S02_0070");
			yield return null;

			MessageWindowManager.Speak("SRF_SR_S07P04S02_0080");
			yield return null;

			MessageWindowManager.Speak("SRF_SR_S07P04S02_0090");
			yield return null;

			// The fade of 60 and the wait of 60 come before the last SR line.
			BGMManager.Get("3BGME").BGM_FadeOut(60, 127);
			SystemManager.TimeWait(60);

			yield return null;
			MessageWindowManager.Speak("SRF_SR_S07P04S02_0100");
			yield return null;

			// Teardown order: VS_05 closes, WHI_SCN_LOOP is destroyed, then VS_05 is destroyed.
			// The lock-on, face mode and 3BGME are reset after that.
			VisualSceneManager.CloseB("VS_05");
			yield return null;

			SolneVik.Window3DGeneric<int>.Destroy("WHI_SCN_LOOP");
			yield return null;

			VisualSceneManager.Destroy("VS_05");
			yield return null;
			FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);

			FaceManager.SetLockOnFlag("SHIROYABU", false);
			FaceManager.SetFaceMode("SAKURA", FaceManager.FACE_MODE.FACE_NORMAL);
			BGMManager.Get("3BGME").BGM_Stop();
			BGMManager.Get("3BGME").Close();
			BGMManager.Close("3BGME");

			yield return null;
			SystemManager.TimeWait(120);

			yield return null;
			// The sound plays as a screen fade of 300 begins, and a wait of the same 300 follows
			// before ChapterEnd.
			SoundPlayer.PlayOnceSE("SE_GUN_MAINREVERB", 1.0f, 1.0f);
			SystemWindowManager.ScreenSetFadeFrame(300);
			SystemWindowManager.ScreenFadeOut();

			yield return null;
			SystemManager.TimeWait(300);

			yield return null;
			SystemWindowManager.ChapterEnd();

			yield return null;
			SilverVideo.Video.LoadB("film2");

			yield return null;
			// film2 is played full screen (1), unlike the windowed WhiteTitle video.
			SilverVideo.Video.SetFullScreen(1);
			SilverVideo.Video.PlayB();

			yield return null;
			// Last step of the chapter; nothing in this class runs after it.
			SilverChapter.ChapterManager.ScenarioClear();
		}
	}

	public IEnumerator P04_LOOP_TASK()
	{
		// Runs as id 5, started and stopped by P04_LOOP. Each pass copies the 3D frame into value
		// 2, then acts on value 1. State 1 goes to 3 below frame 2000, otherwise to 2. State 3
		// goes to 4 at 2260 or while the camera moves. States 0 and 2 call CameraPlay(1, 81.0f)
		// from 2505 on, and state 2 then goes to 3. State 4 goes to 5 only at frames 2260 to 2504
		// with flag 1 set. The loop never ends by itself.
		while(true)
		{
			// Value 2 is rewritten before any check, so every comparison below uses this pass's
			// frame.
			FlagManager.SetValue(2, SolneVik.Window3DGeneric<int>.GetFrame());

			if(FlagManager.GetValue(1) == 1)
			{
				if(FlagManager.GetValue(2) < 2000)
				{
					// Writes back the frame just read, then moves straight to state 3.
					SolneVik.Window3DGeneric<int>.SetFrame(FlagManager.GetValue(2));
					FlagManager.SetValue(1, 3);
				}
				else
				{
					// Example: if armed at frame 2300, state 2 holds until the frame reaches 2505.
					// CameraPlay(1, 81.0f) then runs and the state becomes 3.
					FlagManager.SetValue(1, 2);
				}
			}
			else if(FlagManager.GetValue(1) == 3)
			{
				// IsCameraMove lets state 3 advance before frame 2260.
				if(FlagManager.GetValue(2) >= 2260 || SolneVik.Window3DGeneric<int>.IsCameraMove())
				{
					FlagManager.SetValue(1, 4);
				}
			}
			else
			{
				// Reached for states 0, 2, 4 and 5. The 2505 test comes first, so a state-4 pass
				// at 2505 or above changes nothing; state 4 reaches 5 only while the frame is
				// below 2505.
				if(FlagManager.GetValue(2) >= 2505)
				{
					if(FlagManager.GetValue(1) == 0)
					{
						// State 0 is left unchanged, so this call is repeated on each pass while
						// the frame stays at or above 2505.
						SolneVik.Window3DGeneric<int>.CameraPlay(1, 81.0f);
					}
					else if(FlagManager.GetValue(1) == 2)
					{
						SolneVik.Window3DGeneric<int>.CameraPlay(1, 81.0f);
						FlagManager.SetValue(1, 3);
					}
				}
				else if(FlagManager.GetValue(2) >= 2260 && FlagManager.GetFlag(1) == true)
				{
					if(FlagManager.GetValue(1) == 4)
					{
						// 5 is the value P04_LOOP waits for. Once it is set, no branch here
						// changes value 1 again.
						FlagManager.SetValue(1, 5);
					}
				}
			}

			// One pass per frame.
			yield return null;
		}
	}

	public IEnumerator P04_POSTER_FIND_EVENT()
	{
		// Registered as id 6. It makes TOOL_FLYER selectable and calls MotionSetModelFlag(0, 0,
		// false). It then shows POSTER_25 with SE_ITEM_GET, unlocks ACH_25_WORD and waits for
		// Submit.
		SilverMenu.MenuTool.SetSelectable("TOOL_FLYER", 1);
		SolneVik.Window3DGeneric<int>.MotionSetModelFlag(0, 0, false);

		VisualSceneManager.Create("POSTER_25");
		VisualSceneManager.OpenB("POSTER_25");

		SoundPlayer.PlayOnceSE("SE_ITEM_GET", 1.0f, 1.0f);

		yield return null;

		// The achievement is sent as the enum member's name through ToString, so renaming that
		// member changes the string sent to Steam.
		SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_25_WORD.ToString());

		while(true)
		{
			// Checked once per frame. On Submit, SceneSetBlockSelectable is called on WHI_SCN_LOOP
			// with (0, 0) and the poster closes in the same pass.
			if(SilverInput.GetButton("Submit") == true)
			{
				SolneVik.Window3DGeneric<int>.SceneSetBlockSelectable("WHI_SCN_LOOP", 0, 0);
				VisualSceneManager.CloseB("POSTER_25");
				break;
			}

			yield return null;
		}

		yield return null;

		VisualSceneManager.Destroy("POSTER_25");
		// Menu operation is enabled again only after the poster is destroyed.
		SilverMenu.Menu.OperateEnableB();

		yield return null;
	}

	public IEnumerator P04_POSTER_USE_EVENT()
	{
		// Registered as id 7, the function id given to TOOL_FLYER in Awake. It shows POSTER_25
		// with the paper sound until Submit, then destroys it and enables the menu again. Unlike
		// P04_POSTER_FIND_EVENT, it changes no tool, model or achievement state.
		SilverMenu.Menu.OperateDisableB();

		yield return null;

		VisualSceneManager.Create("POSTER_25");

		yield return null;

		SoundPlayer.PlayOnceSE("SE_PAPER_OPEN", 1.0f, 1.0f);

		VisualSceneManager.OpenB("POSTER_25");

		yield return null;

		while(true)
		{
			if(SilverInput.GetButton("Submit") == true)
			{
				VisualSceneManager.CloseB("POSTER_25");
				break;
			}

			yield return null;
		}

		// One more frame passes between CloseB and Destroy.
		yield return null;

		VisualSceneManager.Destroy("POSTER_25");
		SilverMenu.Menu.OperateEnableB();

		yield return null;
	}

	//-----------------------------------------------------------------
	// 三角のボタン
	//-----------------------------------------------------------------
	public IEnumerator P04_TRIANGLE_ENTER_EVENT()
	{
		// Registered as id 3 and started at the end of P02_TELEPHONE_EVENT. It builds WHI_SCN_LOOP
		// the same way as the batting room, with a 288x232 window and camera field 1024. It then
		// starts Remix/07_WHITEOUT, sets the camera to MOVE_BACK and enables the menu. P04_LOOP
		// releases the 3D scene and the music entry, not this method.
		SystemWindowManager.CurtainCloseB();

		yield return null;

		SolneVik.Window3DGeneric<int>.CreateB("WHI_SCN_LOOP");

		yield return null;

		// Only created here. It is opened and played after the location and subtitle steps.
		BGMManager.Create("Remix/07_WHITEOUT");

		yield return null;

		Common.WindowGeneric<int>.SetWH(288, 232);
		SolneVik.Window3DGeneric<int>.CameraSetField(1024);
		SystemWindowManager.CurtainOpenB();

		yield return null;

		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_E2", "STR_SHELTER_UG", "STR_ROUTE");
		SystemWindowManager.ScreenIn();

		Common.WindowGeneric<int>.OpenB();

		yield return null;

		// JIMAKU_NODISP fills the third slot, where P01_BATTING_EVENT passes a place string.
		JimakuManager.SetLocation("STR_TRIANGLE_DATE", "STR_TRIANGLE_TIME", "JIMAKU_NODISP", "STR_TRIANGLE_SITUATION", true);

		yield return null;

		BGMManager.Get("Remix/07_WHITEOUT").Open();

		yield return null;
		BGMManager.Get("Remix/07_WHITEOUT").BGM_Play();
		BGMManager.Get("Remix/07_WHITEOUT").FadeIn(60, 100);
		SystemManager.TimeWait(30);

		yield return null;
		// Leaves the move option at MOVE_BACK; P04_LOOP acts only when it reads MOVE_FRONT.
		SolneVik.Window3DGeneric<int>.CameraMoveTo(SolneVik.Camera3D.MoveOption.MOVE_BACK, true);

		yield return null;
		// Menu operation is enabled last, after the room, the music and the camera are set up.
		SilverMenu.Menu.OperateEnableB();

		yield return null;
	}
}
