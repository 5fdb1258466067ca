using TELRIMEX;
using TELRIMEX.Agent;
using TELRIMEX.Animation;
using TELRIMEX.EX;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class LunScript : MonoBehaviour, ISilverChapter
{
    public LunScript()
    {
    }

    private float speed;

    private int carAnimNo;

    private int transitionNo;

private void Awake()
{
// The dialogue is loaded first, before any registered event can run.
MessageManager.LoadFromJson("LunMessage");
FilmWindowManager.SetFrameColor(new Color(0.7f, 0.3f, 0.0f, 255.0f));
FilmWindowManager.SetLockonCursorColor(new Color(0.0f, 1.0f, 1.0f, 1.0f));
// Color32 takes byte channels from 0 to 255, while the Color values above take floats. For
// example, 185, 80, 0 corresponds to about 0.73, 0.31, 0.0 as floats.
ColorManager.SetColor(new Color32(185, 80, 0, 255), new Color32(55, 110, 145, 255), new Color32(90, 90, 90, 255));
FlagManager.Init(28, 25);
// Both prefabs are loaded from Resources by path. Resources.Load returns null for a missing path,
// and the "as GameObject" cast passes that null on to Instantiate.
UnityEngine.Object.Instantiate<GameObject>(UnityEngine.Resources.Load("Chapter/Lun_FaceManager", typeof(GameObject)) as GameObject);
UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Chapter/LUN_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
// The per-tool calls below name items by string and come after the chapter's item list is loaded
// here. That order is kept.
SilverMenu.MenuTool.LoadItemList(SystemManager.Chapter.T00_Lunatic);
SilverMenu.MenuTool.SetSelectable("TOOL_GUN", 0);
SilverMenu.MenuTool.SetSelectable("TOOL_HANDYCONPANE", 0);
SilverMenu.MenuTool.SetSelectable("TOOL_MAGAZINE", 0);
SilverMenu.MenuTool.SetSelectable("TOOL_MAGAZINE2", 0);
// Each SetFunctionId value is a slot number in the ScriptManager table registered below. Here 61
// is HANDYCONPANE_USE_EVENT and 60 is MAGAZINE_USE_EVENT. If either registration is moved to
// another slot, the matching tool calls the wrong event. TOOL_GUN and TOOL_MAGAZINE2 get 0 - 1,
// which is -1, a value that no AddFunc slot uses.
SilverMenu.MenuTool.SetFunctionId("TOOL_GUN", (0 - 1));
SilverMenu.MenuTool.SetFunctionId("TOOL_HANDYCONPANE", 61);
SilverMenu.MenuTool.SetFunctionId("TOOL_MAGAZINE", 60);
SilverMenu.MenuTool.SetFunctionId("TOOL_MAGAZINE2", (0 - 1));
// The slot numbers run from 0 to 66 with no gaps or repeats. Other code refers to events by these
// numbers: ExecFunc(0) in Launch and the tool function ids above. An event should therefore be
// appended with a new number rather than inserted with a shifted one. Slots 59 to 66 are tool,
// load and speech handlers, not scene steps, so the scene order does not continue past 58.
ScriptManager.AddFunc(new Func<IEnumerator>(STARTEVENT), 0);
ScriptManager.AddFunc(new Func<IEnumerator>(PROCESS2_START_EVENT), 1);
ScriptManager.AddFunc(new Func<IEnumerator>(PROCESS3_START_EVENT), 2);
ScriptManager.AddFunc(new Func<IEnumerator>(TRANSITION_CREATE_EVENT), 3);
ScriptManager.AddFunc(new Func<IEnumerator>(TRANSITION_RELEASE_EVENT), 4);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_CREATE_EVENT), 5);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_RESTORE_EVENT), 6);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_START_EVENT), 7);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_STAIRS_EVENT), 8);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_PLATEPOINT_EVENT), 9);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_PLATELEAVE_EVENT), 10);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_PLATE_EVENT), 11);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_DUMMY_EVENT), 12);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_DUMMY1_EVENT), 13);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_DUMMY2_EVENT), 14);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_DUMMY3_EVENT), 15);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_CONPANEPOINT_EVENT), 16);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_CONPANELEAVE_EVENT), 17);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_CONPANE_EVENT), 18);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_MAGAZINE_GET_EVENT), 19);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_1F_RELEASE_EVENT), 20);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_CREATE_EVENT), 21);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_RESTORE_EVENT), 22);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_START_EVENT), 23);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_STAIRS1F_EVENT), 24);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_STAIRS3F_EVENT), 25);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_LDOOR_INVESTIGATE_EVENT), 26);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_RDOOR_INVESTIGATE_EVENT), 27);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_RDOORPOINT_EVENT), 28);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_RDDORPOINT_LEAVE_EVENT), 29);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_CENTER_EVENT), 30);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_LDOOR_BLOCK_EVENT), 31);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_RDOOR_BLOCK_EVENT), 32);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_ONNA_FIND_EVENT), 33);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_HANDYCONPANE_GET_EVENT), 34);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_2F_RELEASE_EVENT), 35);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_CREATE_EVENT), 36);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_RESTORE_EVENT), 37);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_START_EVENT), 38);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_STAIRS2F_EVENT), 39);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_STAIRSROOF_EVENT), 40);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_INOMATA_FIND_EVENT), 41);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_POINT_FIND_EVENT), 42);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_BODY_FIND_EVENT), 43);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_COPANE_REPAIR_EVENT), 44);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_COPANE_REPAIR2_EVENT), 45);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_SECURITYDOOR_EVENT), 46);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_SECURITYDOOR_BLOCK_EVENT), 47);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_ROOFDOOR_EVENT), 48);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_ROOFDOOR_BLOCK_EVENT), 49);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_RELEASE_EVENT), 50);
ScriptManager.AddFunc(new Func<IEnumerator>(P4_ROOF_CREATE_EVENT), 51);
ScriptManager.AddFunc(new Func<IEnumerator>(PROCESS4_START_EVENT), 52);
ScriptManager.AddFunc(new Func<IEnumerator>(P4_ROOF_START_EVENT), 53);
ScriptManager.AddFunc(new Func<IEnumerator>(P4_ROOF_STAIRS3F_BLOCK_EVENT), 54);
ScriptManager.AddFunc(new Func<IEnumerator>(P4_POINT_FIND_EVENT), 55);
ScriptManager.AddFunc(new Func<IEnumerator>(P4_RYO_ENCOUNTER_EVENT), 56);
ScriptManager.AddFunc(new Func<IEnumerator>(P4_S14_EVENT), 57);
ScriptManager.AddFunc(new Func<IEnumerator>(P4_ROOF_RELEASE_EVENT), 58);
ScriptManager.AddFunc(new Func<IEnumerator>(TEST_EVENT), 59);
ScriptManager.AddFunc(new Func<IEnumerator>(MAGAZINE_USE_EVENT), 60);
ScriptManager.AddFunc(new Func<IEnumerator>(HANDYCONPANE_USE_EVENT), 61);
ScriptManager.AddFunc(new Func<IEnumerator>(LOAD_RESTORE_EVENT), 62);
ScriptManager.AddFunc(new Func<IEnumerator>(P4_FADEOUT_EVENT), 63);
ScriptManager.AddFunc(new Func<IEnumerator>(SK_SPEAK_EVENT), 64);
ScriptManager.AddFunc(new Func<IEnumerator>(IN_SPEAK_EVENT), 65);
ScriptManager.AddFunc(new Func<IEnumerator>(P4_MAGAZINE_GET_EVENT), 66);
}

/// <summary>
/// Launch always starts the chapter at slot 0, STARTEVENT. The slot must already be registered by
/// Awake before Launch is called.
/// </summary>
public void Launch()
{
ScriptManager.ExecFunc(0);
}
}
