/*
 * Sets up one chapter's scene scripting and routes numbered script routines to coroutines. Awake
 * loads the chapter's messages and tool items, sets window, flag and color defaults, spawns two
 * prefabs, and registers 129 coroutine factories with ScriptManager under indices 0 to 128. Those
 * indices are the contract shared across the class: Launch starts index 1, USE_COMIC_1 hands over
 * to index 108 when it finishes, and the two magazine tool items carry function ids 127 and 128,
 * the indices of USE_COMIC_1 and USE_COMIC_2. Most registered entries are one-line wrappers that
 * forward to another coroutine of the class; the two comic-use routines are written out in full.
 */
using UnityEngine;
using System.Collections;
using SilverMenu;
using System;
using System.Collections.Generic;
using Common;
using SilverVideo;
using TELRIMEX;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
    /// <summary>
    /// All setup runs here in one synchronous pass, in a fixed order: messages first, then the tool
    /// item list for chapter T05_Lifecut, then the per-item settings that address items of that
    /// list by name, then display defaults, prefabs and finally the routine table.
    /// </summary>
    private void Awake()
    {
        MessageManager.LoadFromJson("LifMessage");
        SilverMenu.MenuTool.LoadItemList(SystemManager.Chapter.T05_Lifecut);
        // Both magazine items start with selectable value 0, and their function ids 127 and 128
        // are the same numbers at which USE_COMIC_1 and USE_COMIC_2 are registered below, so
        // changing one side means changing the other to keep them matched.
        SilverMenu.MenuTool.SetSelectable("TOOL_MAGAZINE", 0);
        SilverMenu.MenuTool.SetFunctionId("TOOL_MAGAZINE", 127);
        SilverMenu.MenuTool.SetSelectable("TOOL_MAGAZINE2", 0);
        SilverMenu.MenuTool.SetFunctionId("TOOL_MAGAZINE2", 128);

        FilmWindowManager.SetFrameColor(new UnityEngine.Color(0.47f, 0.47f, 0.47f, 255f));
        FilmWindowManager.SetLockonCursorColor(new UnityEngine.Color(0.66f, 0.57f, 0.23f, 1f));
        FlagManager.Init(34, 32);
        // Three Color32 values with 0 to 255 channels, all fully opaque, are passed together in
        // one call.
        ColorManager.SetColor(new Color32(120, 120, 120, 255), new Color32(57, 132, 4, 255), new Color32(0, 0, 0, 255));
        
        // Resources.Load returns null when no asset exists at the path, and the as-cast also
        // yields null for a non-GameObject asset; Instantiate then throws, which would end Awake
        // before any routine below is registered.
        Instantiate(Resources.Load("Chapter/Lif_FaceManager", typeof(GameObject)) as GameObject);
        // This prefab is placed at the world origin with no rotation, whereas the face manager
        // above keeps the transform stored in its prefab.
        Instantiate(Resources.Load("Chapter/LIF_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);

        // The second argument is the index that ExecFunc takes later; indices run 0 to 128 with no
        // gaps or repeats, so inserting a routine in the middle shifts every later number that
        // callers such as Launch, USE_COMIC_1 and the magazine function ids rely on. A Func is
        // stored rather than an enumerator, so the manager obtains an enumerator by calling it
        // when the routine is executed.
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_LOAD), 0);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_1_1), 1);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_2_1), 2);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_2_2), 3);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_1), 4);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_2), 5);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3), 6);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_1F), 7);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_1F_LS), 8);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_1F_1), 9);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_1F_2), 10);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_1F_3), 11);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_1F_E), 12);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_C), 13);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_C_LS), 14);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_C_2), 15);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_C_4), 16);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_C_7), 17);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_C_11), 18);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_C_17), 19);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_C_19), 20);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_6F), 21);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_6F_1), 22);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_6F_2), 23);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_19F_1), 24);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_19F_2), 25);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_35F_1), 26);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_35F_2), 27);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_47F_1), 28);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_47F_2), 29);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_52F_1), 30);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_52F_2), 31);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_3_3_E), 32);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_1), 33);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_AK), 34);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_MAIL), 35);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_AK_LS), 36);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2), 37);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_1F), 38);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_1F_LS), 39);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_1F_EX), 40);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_1F_IN), 41);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_2F), 42);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_2F_EX), 43);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_3F), 44);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_3F_EX), 45);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_4F), 46);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_4F_EX), 47);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_4F_R), 48);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_2_E), 49);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_4_3), 50);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_1), 51);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2), 52);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_LS), 53);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_AK_ROOM), 54);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_MAIL), 55);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_T), 56);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_3), 57);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_4), 58);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_6_1), 59);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_1), 60);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_1_LOOP), 61);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_1_TASK), 62);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2), 63);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_LS), 64);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_SE), 65);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_NEW), 66);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_LS), 67);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_SEL), 68);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_CP), 69);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_1), 70);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_2), 71);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_3), 72);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_4), 73);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_5), 74);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_6), 75);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_7), 76);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_8), 77);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_9), 78);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_10), 79);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S), 80);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_WIN), 81);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_IN), 82);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_INEND), 83);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_B), 84);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_B_SPADE), 85);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_B_DIA), 86);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_B_HART), 87);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_B_CLOVER), 88);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_B_KUSABI), 89);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_B_6), 90);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_B_8), 91);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_B_10), 92);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_B_OUT), 93);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_S_E), 94);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_7_2_E), 95);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_8_1), 96);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_8_2), 97);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_8_2_LS), 98);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_8_2_MARK_LS), 99);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_8_2_MARK), 100);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_8_2_SCOPE), 101);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_8_2_STAIR), 102);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_8_2_STAIRUP), 103);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_8_2_E), 104);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_9_1), 105);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_9_1_EVENT1), 106);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_10_1), 107);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_10_2), 108);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_DEBUG), 109);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_SAKURA_CONTACT), 110);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_KUSABI_CONTACT), 111);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_RemindA), 112);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_RemindB), 113);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_ROKA_WALK), 114);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_ROKA_EXIT), 115);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_KAIDAN_WALK), 116);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_KAIDAN_EXIT), 117);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_ODORIBA_WALK), 118);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_2_ODORIBA_EXIT), 119);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_3_KUSABI_POINT), 120);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_3_PERIOD_DOWN), 121);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_3_YAKEI), 122);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_3_DOC), 123);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.E_5_3_PERIOD), 124);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.GET_COMIC_1), 125);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.GET_COMIC_2), 126);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.USE_COMIC_1), 127);
        ScriptManager.AddFunc(new Func<IEnumerator>(this.USE_COMIC_2), 128);
        // Start (LifScript.ShelterRoute.cs) is routine 59, scene 6-1, which ScriptManager runs: the script
        // stays disabled so that the engine does not also start it as the chapter loads.
        enabled = false;
    }

    /// <summary>
    /// Starts play at index 1, not index 0, so E_LOAD is skipped here and runs only if something
    /// executes index 0 directly.
    /// </summary>
    public void Launch()
    {
        ScriptManager.ExecFunc(1);
    }

    // The registered routines above stand in the other files under their scene names; each one
    // runs that scene.
    public IEnumerator E_LOAD() { return Explore(); }
    /// <summary>
    /// Worked trace of the entry path: Launch calls ExecFunc(1), index 1 is E_1_1, and E_1_1
    /// returns ClimaxWaitB, so ClimaxWaitB is the first scene to run.
    /// </summary>
    public IEnumerator E_1_1() { return ClimaxWaitB(); }
    public IEnumerator E_2_1() { return ClimaxMid2(); }
    public IEnumerator E_2_2() { return LIF_002_01(); }
    public IEnumerator E_3_1() { return LIF_002_02(); }
    /// <summary>
    /// Each wrapper returns whatever its target method returns, so the wrapper adds no steps of its
    /// own and the target alone decides when the scene ends.
    /// </summary>
    public IEnumerator E_3_2() { return SilverChapterStart(); }
    public IEnumerator E_3_3() { return LIF_R004(); }
    public IEnumerator E_3_3_1F() { return LIF_R007(); }
    public IEnumerator E_3_3_1F_LS() { return START_FUNC_GAME(); }
    public IEnumerator E_3_3_1F_1() { return LIF_R008(); }
    public IEnumerator E_3_3_1F_2() { return LIF_R009(); }
    public IEnumerator E_3_3_1F_3() { return LIF_R010(); }
    /// <summary>
    /// The true argument is passed through unchanged; the wrappers at 192 and 197 to 202 follow the
    /// same pattern.
    /// </summary>
    public IEnumerator E_3_3_1F_E() { return EVETOR_CLEAR_UP(true); }
    public IEnumerator E_3_3_C() { return ELEVATOR_RIDE(); }
    public IEnumerator E_3_3_C_LS() { return ELEVATOR_ENTER_SCENE(); }
    public IEnumerator E_3_3_C_2() { return ELEVATOR_FOLLOW_UP(); }
    public IEnumerator E_3_3_C_4() { return ELEVATOR_REMARK(); }
    public IEnumerator E_3_3_C_7() { return ELEVATOR_TALK_52F(); }
    public IEnumerator E_3_3_C_11() { return ELEVATOR_TALK_47F(); }
    public IEnumerator E_3_3_C_17() { return ELEVATOR_TALK_19F(); }
    public IEnumerator E_3_3_C_19() { return ELEVATOR_TALK_6F(); }
    public IEnumerator E_3_3_6F() { return FILM_CLOSE_UP_TO_AN(true); }
    public IEnumerator E_3_3_6F_1() { return FLOOR_6F_0000(); }
    public IEnumerator E_3_3_6F_2() { return FLOOR_6F_0010(); }
    public IEnumerator E_3_3_19F_1() { return LIF_R005(); }
    public IEnumerator E_3_3_19F_2() { return LIF_R006(); }
    public IEnumerator E_3_3_35F_1() { return HACHISUKA_0000(true); }
    public IEnumerator E_3_3_35F_2() { return HACHISUKA_0010(true); }
    public IEnumerator E_3_3_47F_1() { return MIKOSHIBA_0000(true); }
    public IEnumerator E_3_3_47F_2() { return MIKOSHIBA_0010(true); }
    public IEnumerator E_3_3_52F_1() { return TOKIO_0000(true); }
    public IEnumerator E_3_3_52F_2() { return TOKIO_0010(true); }
    public IEnumerator E_3_3_E() { return ObjectOutCoroutine(); }
    public IEnumerator E_4_1() { return STAIR_EnterCallbackCoroutine(); }
    public IEnumerator E_4_2_AK() { return SilverEndingRoom(); }
    public IEnumerator E_4_2_MAIL() { return SilverCurtainRoom(); }
    public IEnumerator E_4_2_AK_LS() { return SilverEvntCallRoom(); }
    public IEnumerator E_4_2() { return ScreenInCoroutine(); }
    public IEnumerator E_4_2_1F() { return Kinjo1FLocationCoroutine(); }
    public IEnumerator E_4_2_1F_LS() { return Kinjo2FLocationCoroutine(); }
    public IEnumerator E_4_2_1F_EX() { return Kinjo1FObjectKinjoAppearCoroutine(); }
    public IEnumerator E_4_2_1F_IN() { return Kinjo1FObjectExitCoroutine(); }
    public IEnumerator E_4_2_2F() { return Kinjo2FObjectExitCoroutine(); }
    public IEnumerator E_4_2_2F_EX() { return Kinjo2FObjectKinjoAppearCoroutine(); }
    public IEnumerator E_4_2_3F() { return CallLif3FIn(); }
    public IEnumerator E_4_2_3F_EX() { return CallLif3FOut(); }
    public IEnumerator E_4_2_4F() { return CallLif4FIn(); }
    public IEnumerator E_4_2_4F_EX() { return CallLif4FOut(); }
    public IEnumerator E_4_2_4F_R() { return CameraMove(); }
    public IEnumerator E_4_2_E() { return SilverEventReader(); }
    public IEnumerator E_4_3() { return Exec_SC_BAT(); }
    public IEnumerator E_5_1() { return Exec_SC_24(); }
    public IEnumerator E_5_2() { return Exec_SC_START(); }
    public IEnumerator E_5_2_LS() { return ARIA(); }
    public IEnumerator E_5_2_AK_ROOM() { return ExitRoom(); }
    public IEnumerator E_5_2_MAIL() { return ARIB(); }
    public IEnumerator E_5_2_T() { return EVT_01_000(); }
    public IEnumerator E_5_3() { return EVT_01_002(); }
    public IEnumerator E_5_4() { return Run(); }
    // Scene 6-1 (its captions S6_1_2 and S6_1_4) is Start.
    public IEnumerator E_6_1() { return Start(); }
    public IEnumerator E_7_1() { return LifText1(); }
    public IEnumerator E_7_1_LOOP() { return Prologue_CHAPTER(); }
    public IEnumerator E_7_1_TASK() { return Prologue_PAGE(); }
    public IEnumerator E_7_2() { return LIF_SC_LOOP_CHAPTER(); }
    public IEnumerator E_7_2_LS() { return M_ENTER_SCENE(); }
    public IEnumerator E_7_2_SE() { return L_ENTER_SCENE(); }
    public IEnumerator E_7_2_S_NEW() { return LifasResetProgram(); }
    public IEnumerator E_7_2_S_LS() { return LoadLifasStartProgram(); }
    public IEnumerator E_7_2_S_SEL() { return LifasResetProgram2(); }
    public IEnumerator E_7_2_S_1() { return EXEC_COMP1(); }
    public IEnumerator E_7_2_S_2() { return EXEC_COMP2(); }
    public IEnumerator E_7_2_S_3() { return EXEC_COMP3(); }
    public IEnumerator E_7_2_S_4() { return EXEC_COMP4(); }
    public IEnumerator E_7_2_S_5() { return EXEC_COMP5(); }
    public IEnumerator E_7_2_S_6() { return EXEC_COMP6(); }
    public IEnumerator E_7_2_S_7() { return EXEC_COMP7(); }
    public IEnumerator E_7_2_S_8() { return EXEC_COMP8(); }
    public IEnumerator E_7_2_S_9() { return EXEC_COMP9(); }
    public IEnumerator E_7_2_S_10() { return EXEC_COMP10(); }
    public IEnumerator E_7_2_S() { return SilverInit(); }
    public IEnumerator E_7_2_B() { return LIF_SC_SHELTER_CHAPTER(); }
    public IEnumerator E_7_2_B_SPADE() { return GO_CENTER(); }
    public IEnumerator E_7_2_B_DIA() { return MoveLinkShelterLApp(); }
    public IEnumerator E_7_2_B_HART() { return MoveLinkBriefingLApp(); }
    public IEnumerator E_7_2_B_CLOVER() { return MoveLinkStartLApp(); }
    public IEnumerator E_7_2_B_KUSABI() { return MoveLastStartLApp(); }
    public IEnumerator E_7_2_B_6() { return MoveStartLApp(); }
    public IEnumerator E_7_2_B_OUT() { return LoadLifasProgram(); }
    public IEnumerator E_7_2_S_E() { return LifasProgram(); }
    public IEnumerator E_7_2_E() { return M_OUT_SCENE(); }
    public IEnumerator E_8_1() { return ElevatorToVM(); }
    public IEnumerator E_8_2() { return Scene_Start(); }
    public IEnumerator E_8_2_LS() { return TVTop_ReOpen(); }
    public IEnumerator E_8_2_MARK_LS() { return TVTop_ChangeAnim(); }
    public IEnumerator E_8_2_MARK() { return TVTop_Check(); }
    public IEnumerator E_8_2_SCOPE() { return TVClear(); }
    public IEnumerator E_8_2_STAIR() { return TVTopGear(); }
    public IEnumerator E_8_2_STAIRUP() { return MoveA(); }
    public IEnumerator E_8_2_E() { return TVTop_Exit(); }
    public IEnumerator E_9_1() { return StartPresent(); }
    public IEnumerator E_9_1_EVENT1() { return EndPresent(); }
    /// <summary>
    /// Registered at index 108, the number USE_COMIC_1 passes to ExecFunc when it finishes, so this
    /// wrapper is the scene that follows the first comic.
    /// </summary>
    public IEnumerator E_10_2() { return ClimaxMid3B(); }
    public IEnumerator E_SAKURA_CONTACT() { return SAKURA_CONTACT_TALK(); }
    public IEnumerator E_KUSABI_CONTACT() { return MoveEnable(); }
    public IEnumerator E_5_2_RemindA() { return Reset_Script(); }
    public IEnumerator E_5_2_RemindB() { return YureScenePlay(); }
    public IEnumerator E_5_2_ROKA_WALK() { return ScriptTask(); }
    public IEnumerator E_5_2_ODORIBA_EXIT() { return ARIC(); }
    public IEnumerator E_5_3_KUSABI_POINT() { return Plathome(); }
    public IEnumerator E_5_3_PERIOD_DOWN() { return MoveArea2(); }
    public IEnumerator E_5_3_YAKEI() { return MoveArea3(); }
    public IEnumerator E_5_3_DOC() { return EVT_01_003(); }
    public IEnumerator E_5_3_PERIOD() { return MoveArea1(); }
    /// <summary>
    /// Unlike the E_ wrappers, GET_COMIC_1 and GET_COMIC_2 keep their own names in the table, at
    /// indices 125 and 126.
    /// </summary>
    public IEnumerator GET_COMIC_1() { return FirstComeComic(); }
    public IEnumerator GET_COMIC_2() { return SecondComeComic(); }
    // Scene 10-1 (its line SRF_KS_S05P10S01_0000, then scene 108, E_10_2) is the body of USE_COMIC_1.
    public IEnumerator E_10_1() { return USE_COMIC_1(); }

    /// <summary>
    /// Plays the mori02 video in a fixed window, then opens visual scene VS24 for one spoken line,
    /// tears both down and chains to index 108. Because this is an iterator, E_10_1 calling it only
    /// builds the enumerator; nothing here runs until the driver steps it, and each yield return
    /// null hands control back for a step between stages.
    /// </summary>
    public IEnumerator USE_COMIC_1()
    {
        Video.LoadB("mori02");
        yield return null;
        // The screen is faded out and blanked at once, before the video window is sized and
        // opened, and is only faded back in once the window is open.
        SystemWindowManager.ScreenFadeOutIM();
        SystemWindowManager.ScreenOutIM();
        yield return null;
        // With allocation disabled the window uses the explicit rectangle set next: origin x -54,
        // y 0, size 428 by 480, so it spans x from -54 to 374 and y from 0 to 480.
        Video.WindowType.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
        Video.WindowType.SetXY(-54, 0);
        Video.WindowType.SetWH(428, 480);
        Video.WindowType.OpenB();
        yield return null;
        SystemWindowManager.ScreenFadeInIM();
        yield return null;
        // Playback starts only after the fade-in step, so the first frames are not played while
        // the screen is still dark.
        Video.PlayB();
        yield return null;

        // Teardown runs in reverse order of setup: fade out, close the window, then unload the
        // video, so the window is never shown after its video has been released.
        SystemWindowManager.ScreenFadeOutIM();
        yield return null;
        Video.WindowType.CloseB();
        yield return null;
        Video.Unload();

        // VS24 is created here, opened at 327, closed at 337 and destroyed at 339; Destroy comes
        // one step after CloseB.
        VisualSceneManager.Create("VS24");
        // The 300-frame fade length is set just before the fade-in that follows; the speed of 4 at
        // 318 is set only after that fade-in has been started.
        SystemWindowManager.ScreenSetFadeFrame(300);
        SystemWindowManager.ScreenFadeInB();
        yield return null;

        SystemWindowManager.SetScreenFadeSpeed(4);

        // All four location fields are set to NO_LOCINFO before the visual scene opens, and again
        // at 341 before the curtain closes.
        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        // The KUSABI lock-on rectangle is set on the visual window at x 34, y 28, width 50, height
        // 66, covering x 34 to 84 and y 28 to 94, and is switched on before VS24 opens; it is
        // switched off at 336 before VS24 closes.
        FaceManager.SetLockOnWindow("KUSABI", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
        FaceManager.SetLockOnX("KUSABI", 34);
        FaceManager.SetLockOnY("KUSABI", 28);
        FaceManager.SetLockOnW("KUSABI", 50);
        FaceManager.SetLockOnH("KUSABI", 66);
        FaceManager.SetLockOnFlag("KUSABI", true);
        VisualSceneManager.OpenB("VS24");
        yield return null;
        // The UL order is in force only while the line is spoken; at 335 it is set back to the
        // four-way order UL, DR, UR, DL, so later scenes start with that order rather than UL
        // alone.
        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL);
        MessageWindowManager.Speak("SRF_KS_S05P10S01_0000");
        yield return null;
        // A 60-count wait follows the spoken line before the visual scene is taken down.
        SystemManager.TimeWait(60);
        yield return null;

        FilmWindowManager.SetReAllocOrder(FilmWindowManager.ORDER.WALLOC_ORDER_UL_DR_UR_DL);
        FaceManager.SetLockOnFlag("KUSABI", false);
        VisualSceneManager.CloseB("VS24");
        yield return null;
        VisualSceneManager.Destroy("VS24");

        SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
        SystemWindowManager.CurtainCloseB();
        yield return null;

        // The last fade-out runs before the jump, so the scene at index 108 begins on a faded
        // screen. Worked trace: ExecFunc(108) runs E_10_2, which returns ClimaxMid3B; the final
        // yield gives one more step before this enumerator ends.
        SystemWindowManager.ScreenFadeOutIM();
        yield return null;

        ScriptManager.ExecFunc(108);
        yield return null;
    }

    /// <summary>
    /// The target is named by a string, so renaming WatchPamphlet2 is not caught at compile time
    /// and breaks this jump silently.
    /// </summary>
    public IEnumerator USE_COMIC_2()
    {
        // The second magazine's use shows its comic (WatchPamphlet2, which nothing else starts) and
        // gives the menu back, which the tool menu took before running this.
        ScriptManager.EntryGoto(typeof(LifScript), "WatchPamphlet2");
        // This single yield makes the method an iterator, so the EntryGoto call above runs only
        // when the enumerator is first stepped, not when USE_COMIC_2 is called.
        yield return null;
    }
}
