/*
 * Sets up the chapter when its object wakes: it loads the message set, sets the frame, cursor and
 * palette colours, sets up the flag store, spawns two prefabs and binds routines 0 to 99 in
 * ScriptManager to coroutine methods. Launch starts routine 0, and from there control moves by
 * number. HandOn asks ScriptManager to run another routine, while OperateEnable calls
 * OperateEnableB on the menu. Several routine numbers lead into the same methods. Routines 89 to
 * 99 all run on one shared DecScript_P01S04 object, so any state it holds carries from one of
 * those events to the next.
 */
using System;
using System.Collections;
using TELRIMEX;
using UnityEngine;

public partial class DecScript : MonoBehaviour, ISilverChapter
{
	private void Awake()
	{
		// Loaded before any routine is bound, so the message set is already in place whichever
		// routine runs first.
		MessageManager.LoadFromJson("DecMessage");
		// byte.MaxValue as alpha makes every Color32 in Awake fully opaque; this frame colour is
		// (150, 0, 0).
		FilmWindowManager.SetFrameColor(new Color32(150, 0, 0, byte.MaxValue));
		// Color takes floats from 0 to 1, unlike the 0 to 255 bytes of Color32, so (1, 1, 1, 1) is
		// opaque white.
		FilmWindowManager.SetLockonCursorColor(new Color(1f, 1f, 1f, 1f));
		FlagManager.Init(36, 36);
		// The three opaque colours in order are the same red as the frame, a green (57, 132, 4)
		// and a blue (0, 55, 255).
		ColorManager.SetColor(new Color32(150, 0, 0, byte.MaxValue), new Color32(57, 132, 4, byte.MaxValue), new Color32(0, 55, byte.MaxValue, byte.MaxValue));
		// If the resource is missing or is not a GameObject, the as cast gives null and
		// Instantiate throws, so Awake stops here and no routine gets bound.
		UnityEngine.Object.Instantiate<GameObject>(Resources.Load("Chapter/Dec_FaceManager", typeof(GameObject)) as GameObject);
		// Placed at the world origin with no rotation; the same null rule applies as for the line
		// above.
		UnityEngine.Object.Instantiate(Resources.Load("Chapter/DEC_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
		// Each time a lambda is invoked it calls the method again, so every run gets a fresh
		// iterator rather than an enumerator that has already finished.
		ScriptManager.AddFunc(() => this.EV_INIT(), 0);
		ScriptManager.AddFunc(() => this.EV_LOAD(), 1);
		ScriptManager.AddFunc(() => this.P01S01_EVENT(), 2);
		ScriptManager.AddFunc(() => this.P01S02_EVENT(), 3);
		ScriptManager.AddFunc(() => this.P01S03_EVENT(), 4);
		ScriptManager.AddFunc(() => this.P01S05_EVENT(), 5);
		ScriptManager.AddFunc(() => this.P02S01_EVENT(), 6);
		ScriptManager.AddFunc(() => this.P02S02_EVENT(), 7);
		ScriptManager.AddFunc(() => this.P02S03_EVENT(), 8);
		ScriptManager.AddFunc(() => this.P02S03_MORIKAWAPOINT_EVENT(), 9);
		ScriptManager.AddFunc(() => this.P02S03_HACHISUKAPOINT_EVENT(), 10);
		ScriptManager.AddFunc(() => this.P02S03_POLICEPOINT_EVENT(), 11);
		ScriptManager.AddFunc(() => this.P02S03_TUNNELOPEN_JUDGE_EVENT(), 12);
		ScriptManager.AddFunc(() => this.P02S03_FLUSH_EVENT(), 13);
		ScriptManager.AddFunc(() => this.P02S04_ZANRYUPOINT_EVENT(), 14);
		ScriptManager.AddFunc(() => this.P02S04_IKIDOMARI_EVENT(), 15);
		ScriptManager.AddFunc(() => this.P02S03_KS_SPEAK_EVENT(), 16);
		ScriptManager.AddFunc(() => this.P02S03_SM_SPEAK_EVENT(), 17);
		ScriptManager.AddFunc(() => this.P02S03_TZ_SPEAK_EVENT(), 18);
		ScriptManager.AddFunc(() => this.P02S03_MR_SPEAK_EVENT(), 19);
		ScriptManager.AddFunc(() => this.P03S01_EVENT(), 20);
		ScriptManager.AddFunc(() => this.P03S01_FIFO_EVENT(), 21);
		ScriptManager.AddFunc(() => this.P04S01_EVENT(), 22);
		ScriptManager.AddFunc(() => this.Prologue(), 23);
		ScriptManager.AddFunc(() => this.P04S04_EVENT(), 24);
		ScriptManager.AddFunc(() => this.P04S04_MAIL_EVENT(), 25);
		ScriptManager.AddFunc(() => this.P04S04_DVDMAN_EVENT(), 26);
		ScriptManager.AddFunc(() => this.P04S04_TELCONTACT_EVENT(), 27);
		ScriptManager.AddFunc(() => this.P04S04_TELCALL_EVENT(), 28);
		ScriptManager.AddFunc(() => this.P04S05_EVENT(), 29);
		ScriptManager.AddFunc(() => this.P04S05_1F_DUMMY_EVENT(), 30);
		ScriptManager.AddFunc(() => this.P04S05_TOKIOPOINT_EVENT(), 31);
		ScriptManager.AddFunc(() => this.P04S05_ZANRYUPOINT_EVENT(), 32);
		ScriptManager.AddFunc(() => this.P04S05_KAZUATE_EVENT(), 33);
		ScriptManager.AddFunc(() => this.P04S05_FALL_EVENT(), 34);
		ScriptManager.AddFunc(() => this.P04S05_1F_NORTH_ARRIVE_EVENT(), 35);
		ScriptManager.AddFunc(() => this.P04S05_1F_SOUTH_ARRIVE_EVENT(), 36);
		ScriptManager.AddFunc(() => this.P04S05_1F_EW1_ARRIVE_EVENT(), 37);
		ScriptManager.AddFunc(() => this.P04S05_1F_EW2_ARRIVE_EVENT(), 38);
		ScriptManager.AddFunc(() => this.P04S05_1F_CENTER_ARRIVE_EVENT(), 39);
		ScriptManager.AddFunc(() => this.P04S05_1F_NORTHCENTER_ARRIVE_EVENT(), 40);
		ScriptManager.AddFunc(() => this.P04S05_2FNW_EVENT(), 41);
		ScriptManager.AddFunc(() => this.P04S05_2FNE_EVENT(), 42);
		ScriptManager.AddFunc(() => this.P04S05_2FSW_EVENT(), 43);
		ScriptManager.AddFunc(() => this.P04S05_2FSE_EVENT(), 44);
		ScriptManager.AddFunc(() => this.P04S05_SHOPOPEN_JUDGE_EVENT(), 45);
		ScriptManager.AddFunc(() => this.P04S05_2FSHOKASEN_EVENT(), 46);
		ScriptManager.AddFunc(() => this.P04S05_TO2F_EVENT(), 47);
		ScriptManager.AddFunc(() => this.P04S05_TO1F_EVENT(), 48);
		ScriptManager.AddFunc(() => this.P04S05_VABISTART_EVENT(), 49);
		ScriptManager.AddFunc(() => this.P04S05_TK_SPEAK_EVENT(), 50);
		ScriptManager.AddFunc(() => this.P05S01_EVENT(), 51);
		ScriptManager.AddFunc(() => this.PrecinctBriefingScene(), 52);
		ScriptManager.AddFunc(() => this.Ev_DEC(), 53);
		ScriptManager.AddFunc(() => this.SplitScreenTalk(), 54);
		ScriptManager.AddFunc(() => this.Ev_AyameSpeak(), 55);
		ScriptManager.AddFunc(() => this.Ev_P05S03_Kitchen(), 56);
		ScriptManager.AddFunc(() => this.ClosetScene(), 57);
		ScriptManager.AddFunc(() => this.Ev_SummioSpeak(), 58);
		ScriptManager.AddFunc(() => this.RoomTalkCheck(), 59);
		ScriptManager.AddFunc(() => this.Event0(), 60);
		ScriptManager.AddFunc(() => this.EventA(), 61);
		ScriptManager.AddFunc(() => this.SHELTER_01(), 62);
		ScriptManager.AddFunc(() => this.CreateShrink(), 63);
		ScriptManager.AddFunc(() => this.Silver_Chapter(), 64);
		// The cast lets the call reach ISilverChapter's ScriptMain even if the class implements it
		// explicitly; routines 75, 79, 84 and 85 use the same cast.
		ScriptManager.AddFunc(() => ((ISilverChapter)this).ScriptMain(), 65);
		ScriptManager.AddFunc(() => this.P06S01_SHELTER_EXIT_EVENT(), 66);
		ScriptManager.AddFunc(() => this.post_talk_03(), 67);
		ScriptManager.AddFunc(() => this.post_talk_04(), 68);
		ScriptManager.AddFunc(() => this.post_talk_05(), 69);
		ScriptManager.AddFunc(() => this.post_talk_06(), 70);
		ScriptManager.AddFunc(() => this.before_talk_01(), 71);
		ScriptManager.AddFunc(() => this.before_talk_02(), 72);
		ScriptManager.AddFunc(() => this.before_talk_03(), 73);
		ScriptManager.AddFunc(() => this.before_talk_04(), 74);
		ScriptManager.AddFunc(() => ((ISilverChapter)this).MenuMain(), 75);
		ScriptManager.AddFunc(() => this.SetViewPointSymbolDispMoveEnd(), 76);
		ScriptManager.AddFunc(() => this.SetViewPointSymbolDispMoveEndRevisit(), 77);
		ScriptManager.AddFunc(() => this.SetViewPointSymbolDispMoveEnd2(), 78);
		ScriptManager.AddFunc(() => ((ISilverChapter)this).ScriptMouse(), 79);
		ScriptManager.AddFunc(() => this.P06S01_SM_SPEAK_EVENT(), 80);
		ScriptManager.AddFunc(() => this.Chapter_00(), 81);
		ScriptManager.AddFunc(() => this.SHELTER_02(), 82);
		ScriptManager.AddFunc(() => this.DestroyShrink(), 83);
		ScriptManager.AddFunc(() => ((ISilverChapter)this).MenuPassMain(), 84);
		ScriptManager.AddFunc(() => ((ISilverChapter)this).MenuPassMain2(), 85);
		ScriptManager.AddFunc(() => this.AfterAll(), 86);
		ScriptManager.AddFunc(() => this.FlashLoop(), 87);
		ScriptManager.AddFunc(() => this.FadeInTrap(), 88);
		// One instance is captured by all eleven lambdas below, so routines 89 to 99 share its
		// fields rather than each getting its own object.
		DecScript_P01S04 p01s04Script = new DecScript_P01S04();
		ScriptManager.AddFunc(() => p01s04Script.P01S04_EVENT(), 89);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_MOVESTART_EVENT(), 90);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_CENTER_ARRIVE_EVENT(), 91);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_CENTER_LEAVE_EVENT(), 92);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_NOTICE_EVENT(), 93);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_TARGET_FIND_EVENT(), 94);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_KM_APPROACH_EVENT(), 95);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_SK_BODY_FIND_EVENT(), 96);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_IN_MOVE_EVENT(), 97);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_IN_BODY_FIND_EVENT(), 98);
		ScriptManager.AddFunc(() => p01s04Script.P01S04_OPERATE_FAIL_EVENT(), 99);
		// Start (DecScript.ProfileBriefing.cs) is routine 20, scene 3-1, which ScriptManager runs: the script stays
		// disabled so that the engine does not also start it as the chapter loads.
		enabled = false;
	}

	/// <summary>
	/// Starts the chain at routine 0, which is EV_INIT. Awake must have run first, since that is
	/// the only place routine 0 is bound.
	/// </summary>
	public void Launch()
	{
		ScriptManager.ExecFunc(0);
	}

	/// <summary>
	/// The debug start goes on to the normal start.
	/// </summary>
	public IEnumerator EV_INIT()
	{
		// HandOn is an iterator, so nothing runs when this returns; the next routine is only
		// requested when the returned enumerator is first advanced.
		return HandOn(DecConst.EV_LOAD);
	}

	/// <summary>
	/// The normal start opens the chapter on its first scene.
	/// </summary>
	public IEnumerator EV_LOAD()
	{
		// As with EV_INIT, the jump to the first scene happens on the first MoveNext of the
		// returned enumerator, not when this method returns.
		return HandOn(DecConst.P01S01_EVENT);
	}

	// The batting room and the film stand under other names: P06S01_SHELTER_EXIT_EVENT's steps load
	// DEC_SCN_BAT_ROOM, speak SRF_*_S01P01S01_* and hand on to 3; P06S01_SM_SPEAK_EVENT's speak
	// SRF_NR_S01P01S02_* and hand on to 4.
	public IEnumerator P01S01_EVENT() { return P06S01_SHELTER_EXIT_EVENT(); }
	/// <summary>
	/// Returning the other method's enumerator means routines 2 and 66 run the same steps, as do
	/// routines 3 and 80, so a change to either method changes both routines.
	/// </summary>
	public IEnumerator P01S02_EVENT() { return P06S01_SM_SPEAK_EVENT(); }

	// The scenes below stand in no file; each start hands on to the next scene in the chapter's
	// order, and each event inside them gives control back to the player.

	public IEnumerator P01S03_EVENT() { return HandOn(DecConst.P01S04_EVENT); }
	/// <summary>
	/// None of these starts runs steps of its own. Driving one runs the routine whose number
	/// DecConst gives, and it finishes on the next step.
	/// </summary>
	public IEnumerator P01S05_EVENT() { return HandOn(DecConst.P02S01_EVENT); }
	public IEnumerator P02S01_EVENT() { return HandOn(DecConst.P02S02_EVENT); }
	public IEnumerator P02S02_EVENT() { return HandOn(DecConst.P02S03_EVENT); }
	public IEnumerator P02S03_EVENT() { return HandOn(DecConst.P03S01_EVENT); }
	public IEnumerator P04S01_EVENT() { return HandOn(DecConst.P04S02_EVENT); }
	/// <summary>
	/// Routines 29 to 50 share the P04S05 prefix, but only this start moves the chapter on; the
	/// events listed further down do not hand on to any routine.
	/// </summary>
	public IEnumerator P04S05_EVENT() { return HandOn(DecConst.P05S01_EVENT); }
	public IEnumerator P05S01_EVENT() { return HandOn(DecConst.P05S02_EVENT); }

	/// <summary>
	/// All thirty-two event methods from here to P04S05_TK_SPEAK_EVENT do the same thing: they read
	/// no flags and differ in nothing but their routine number.
	/// </summary>
	public IEnumerator P02S03_MORIKAWAPOINT_EVENT() { return OperateEnable(); }
	public IEnumerator P02S03_HACHISUKAPOINT_EVENT() { return OperateEnable(); }
	public IEnumerator P02S03_POLICEPOINT_EVENT() { return OperateEnable(); }
	public IEnumerator P02S03_TUNNELOPEN_JUDGE_EVENT() { return OperateEnable(); }
	public IEnumerator P02S03_FLUSH_EVENT() { return OperateEnable(); }
	public IEnumerator P02S04_ZANRYUPOINT_EVENT() { return OperateEnable(); }
	public IEnumerator P02S04_IKIDOMARI_EVENT() { return OperateEnable(); }
	public IEnumerator P02S03_KS_SPEAK_EVENT() { return OperateEnable(); }
	public IEnumerator P02S03_SM_SPEAK_EVENT() { return OperateEnable(); }
	public IEnumerator P02S03_TZ_SPEAK_EVENT() { return OperateEnable(); }
	public IEnumerator P02S03_MR_SPEAK_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_1F_DUMMY_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_TOKIOPOINT_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_ZANRYUPOINT_EVENT() { return OperateEnable(); }
	/// <summary>
	/// Driving any of these builds a new OperateEnable iterator, so repeated runs of one event each
	/// call OperateEnableB again.
	/// </summary>
	public IEnumerator P04S05_KAZUATE_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_FALL_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_1F_NORTH_ARRIVE_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_1F_SOUTH_ARRIVE_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_1F_EW1_ARRIVE_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_1F_EW2_ARRIVE_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_1F_CENTER_ARRIVE_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_1F_NORTHCENTER_ARRIVE_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_2FNW_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_2FNE_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_2FSW_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_2FSE_EVENT() { return OperateEnable(); }
	/// <summary>
	/// The judge events make no check of their own here; driving them only calls OperateEnableB,
	/// the same as the other events.
	/// </summary>
	public IEnumerator P04S05_SHOPOPEN_JUDGE_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_2FSHOKASEN_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_TO2F_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_TO1F_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_VABISTART_EVENT() { return OperateEnable(); }
	public IEnumerator P04S05_TK_SPEAK_EVENT() { return OperateEnable(); }

	/// <summary>
	/// Deferred like any C# iterator: the first MoveNext calls ExecFunc with funcNum and then
	/// yields null, and the second MoveNext ends the sequence.
	/// </summary>
	private IEnumerator HandOn(int funcNum)
	{
		// The call comes before the yield, so the next routine has already been requested when
		// this one pauses for the first time.
		ScriptManager.ExecFunc(funcNum);
		// A single null yield means a driver such as a Unity coroutine waits one frame before this
		// routine counts as finished.
		yield return null;
	}

	private IEnumerator OperateEnable()
	{
		// Runs on the first MoveNext, like the ExecFunc call in HandOn; null is passed straight to
		// OperateEnableB, and what it does with that argument is decided there.
		SilverMenu.Menu.OperateEnableB(null);
		// The one null yield ends the event after a single frame when it is run as a Unity
		// coroutine.
		yield return null;
	}
}
