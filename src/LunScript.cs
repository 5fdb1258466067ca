using TELRIMEX;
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
ScriptManager.AddFunc(new Func<IEnumerator>(E_1F_Clear), 7);
ScriptManager.AddFunc(new Func<IEnumerator>(E_1F_MagazineWin), 8);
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
ScriptManager.AddFunc(new Func<IEnumerator>(E_2F_Init), 21);
ScriptManager.AddFunc(new Func<IEnumerator>(AreaInitializeO), 22);
ScriptManager.AddFunc(new Func<IEnumerator>(TOWER_0FOIL_SCRIPT), 23);
ScriptManager.AddFunc(new Func<IEnumerator>(TOWER2F_1FSTAIRS_SCRIPT), 24);
ScriptManager.AddFunc(new Func<IEnumerator>(TOWER2F_LIGHTPOWER_SCRIPT), 25);
ScriptManager.AddFunc(new Func<IEnumerator>(E_1F_Wack), 26);
ScriptManager.AddFunc(new Func<IEnumerator>(TOWER2F_DOOR_LOCK_SCRIPT), 27);
ScriptManager.AddFunc(new Func<IEnumerator>(E_1F_SerialNo), 28);
ScriptManager.AddFunc(new Func<IEnumerator>(E_1F_SerialNoRelease), 29);
ScriptManager.AddFunc(new Func<IEnumerator>(E_1F_WackHint), 30);
ScriptManager.AddFunc(new Func<IEnumerator>(E_1F_Lock), 31);
ScriptManager.AddFunc(new Func<IEnumerator>(E_1F_Death), 32);
ScriptManager.AddFunc(new Func<IEnumerator>(E_1F_LightPower), 33);
ScriptManager.AddFunc(new Func<IEnumerator>(E_1F_HandyConPaneGet), 34);
ScriptManager.AddFunc(new Func<IEnumerator>(AreaFinalizeB), 35);
ScriptManager.AddFunc(new Func<IEnumerator>(AreaInitializeB), 36);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_RESTORE_EVENT), 37);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_START_EVENT), 38);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_STAIRS2F_EVENT), 39);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_STAIRSROOF_EVENT), 40);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_INOMATA_FIND_EVENT), 41);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_POINT_FIND_EVENT), 42);
ScriptManager.AddFunc(new Func<IEnumerator>(TOWER2F_ACE_EVENT), 43);
ScriptManager.AddFunc(new Func<IEnumerator>(O005_EYE_ANIMATION), 44);
ScriptManager.AddFunc(new Func<IEnumerator>(O010_TOWER_PLATE_EYE_ANIM), 45);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_SECURITYDOOR_EVENT), 46);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_SECURITYDOOR_BLOCK_EVENT), 47);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_ROOFDOOR_EVENT), 48);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_ROOFDOOR_BLOCK_EVENT), 49);
ScriptManager.AddFunc(new Func<IEnumerator>(P3_3F_RELEASE_EVENT), 50);
ScriptManager.AddFunc(new Func<IEnumerator>(P4_ROOF_CREATE_EVENT), 51);
ScriptManager.AddFunc(new Func<IEnumerator>(PROCESS4_START_EVENT), 52);
ScriptManager.AddFunc(new Func<IEnumerator>(LUN_TOWEROUT_REGMAIN), 53);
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
// Start (LunScript.OpeningStage.cs) is the opening's 3D task, which Sequence starts as TASK_3D: the script
// stays disabled so that the engine does not also start it as the chapter loads.
enabled = false;
}

/// <summary>
/// Launch always starts the chapter at slot 0, STARTEVENT. The slot must already be registered by
/// Awake before Launch is called.
/// </summary>
public void Launch()
{
ScriptManager.ExecFunc(0);
}

// The routines below stand in no file. A floor is built and taken down like the second floor
// (E_2F_Init, AreaFinalizeB); the events of the floors give control back to the player.

public IEnumerator P3_1F_CREATE_EVENT()
{
SolneVik.Window3DGeneric<int>.CreateB("LUN_SCN_TOWER1F");
yield return null;
Common.WindowGeneric<int>.SetWH(288, 232);
SolneVik.Window3DGeneric<int>.CameraSetField(1228);
yield return null;
// SilverThreadExec keeps the entry view point in value 8 and its direction in value 4.
SolneVik.Window3DGeneric<int>.CameraSetViewPoint(FlagManager.GetValue(8), FlagManager.GetValue(4));
yield return null;
}

public IEnumerator P3_1F_RELEASE_EVENT()
{
yield return null;
SolneVik.Window3DGeneric<int>.Destroy("LUN_SCN_TOWER1F");
yield return null;
}

public IEnumerator P3_1F_RESTORE_EVENT() { yield return null; }
public IEnumerator P3_3F_RESTORE_EVENT() { yield return null; }

/// <summary>
/// The magazine on the first floor is used only once both the plate (G_F0001) and the control
/// panel (G_F0002) have been looked into; see E_1F_MagazineWin.
/// </summary>
public IEnumerator P3_1F_PLATE_EVENT()
{
FlagManager.SetFlag(FlagManager.ID.G_F0001, true);
return OperateEnable();
}

public IEnumerator P3_1F_CONPANE_EVENT()
{
FlagManager.SetFlag(FlagManager.ID.G_F0002, true);
return OperateEnable();
}

public IEnumerator P3_1F_MAGAZINE_GET_EVENT() { return ItemGet("TOOL_MAGAZINE"); }
public IEnumerator P4_MAGAZINE_GET_EVENT() { return ItemGet("TOOL_MAGAZINE2"); }

public IEnumerator P3_1F_PLATEPOINT_EVENT() { return OperateEnable(); }
public IEnumerator P3_1F_PLATELEAVE_EVENT() { return OperateEnable(); }
public IEnumerator P3_1F_DUMMY_EVENT() { return OperateEnable(); }
public IEnumerator P3_1F_DUMMY1_EVENT() { return OperateEnable(); }
public IEnumerator P3_1F_DUMMY2_EVENT() { return OperateEnable(); }
public IEnumerator P3_1F_DUMMY3_EVENT() { return OperateEnable(); }
public IEnumerator P3_1F_CONPANEPOINT_EVENT() { return OperateEnable(); }
public IEnumerator P3_1F_CONPANELEAVE_EVENT() { return OperateEnable(); }
public IEnumerator P3_3F_INOMATA_FIND_EVENT() { return OperateEnable(); }
public IEnumerator P3_3F_POINT_FIND_EVENT() { return OperateEnable(); }
public IEnumerator P3_3F_SECURITYDOOR_EVENT() { return OperateEnable(); }
public IEnumerator P3_3F_SECURITYDOOR_BLOCK_EVENT() { return OperateEnable(); }
public IEnumerator P3_3F_ROOFDOOR_EVENT() { return OperateEnable(); }
public IEnumerator P3_3F_ROOFDOOR_BLOCK_EVENT() { return OperateEnable(); }
public IEnumerator P4_ROOF_STAIRS3F_BLOCK_EVENT() { return OperateEnable(); }
public IEnumerator P4_POINT_FIND_EVENT() { return OperateEnable(); }
public IEnumerator P4_RYO_ENCOUNTER_EVENT() { return OperateEnable(); }
public IEnumerator P4_S14_EVENT() { return OperateEnable(); }
public IEnumerator HANDYCONPANE_USE_EVENT() { return OperateEnable(); }
public IEnumerator MAGAZINE_USE_EVENT() { return OperateEnable(); }
public IEnumerator IN_SPEAK_EVENT() { return OperateEnable(); }
public IEnumerator LOAD_RESTORE_EVENT() { return OperateEnable(); }

/// <summary>
/// The opening's 3D task, which Sequence starts: LunScript.OpeningStage holds it as Start (the script stays
/// disabled, so the engine does not start it by itself).
/// </summary>
public IEnumerator TASK_3D()
{
return Start();
}

/// <summary>
/// The second stage's 3D task, which PROCESS2_START_EVENT and TASK_3D1 start: LunScript.SecondStage holds
/// it as Update (Unity runs no IEnumerator Update); it releases the blocks of slot 1.
/// </summary>
public IEnumerator TASK_3D2()
{
return Update();
}

/// <summary>
/// The bank that LunScript.OpeningStage's and .SecondStage's tasks start right after setting speed: LunScript.ThirdStage's
/// MoveBank2, which scrolls it at that speed. LunScript.StartEvents' BankMove, its copy of its own
/// MoveBank2, stays out with that copy.
/// </summary>
private IEnumerator BankMove()
{
return MoveBank2();
}

/// <summary>
/// Third floor start: value 10 holds the view point and value 6 the direction that
/// TOWER2F_LIGHTPOWER_SCRIPT leaves; value 3 records floor 2, as LUN_TOWEROUT_ENTERMAIN reads it.
/// </summary>
public IEnumerator P3_3F_START_EVENT()
{
ScriptManager.EventCall(3);
while (ScriptManager.GetEventState(3))
{
yield return null;
}
ScriptManager.EventCall(36);
while (ScriptManager.GetEventState(36))
{
yield return null;
}
ScriptManager.EventCall(37);
SolneVik.Window3DGeneric<int>.CameraSetViewPoint(FlagManager.GetValue(10), FlagManager.GetValue(6));
Common.WindowGeneric<int>.OpenB();
yield return null;
FlagManager.SetValue(3, 2);
SilverMenu.Menu.OperateEnableB(null);
yield return null;
}

public IEnumerator P3_3F_STAIRS2F_EVENT() { return ChangeFloor(50, 23); }
public IEnumerator P3_3F_STAIRSROOF_EVENT() { return ChangeFloor(50, 53); }

public IEnumerator P3_3F_RELEASE_EVENT()
{
yield return null;
SolneVik.Window3DGeneric<int>.Destroy("LUN_SCN_TOWER3F");
VisualSceneManager.Destroy("VS14");
VisualSceneManager.Destroy("VS15");
yield return null;
}

public IEnumerator P4_ROOF_CREATE_EVENT()
{
SolneVik.Window3DGeneric<int>.CreateB("LUN_SCN_TOWERROOF");
yield return null;
Common.WindowGeneric<int>.SetWH(288, 232);
SolneVik.Window3DGeneric<int>.CameraSetField(1228);
yield return null;
}

public IEnumerator P4_ROOF_RELEASE_EVENT()
{
yield return null;
SolneVik.Window3DGeneric<int>.Destroy("LUN_SCN_TOWERROOF");
yield return null;
}

public IEnumerator P4_FADEOUT_EVENT()
{
SystemWindowManager.ScreenFadeOutB();
yield return null;
}

/// <summary>
/// Leaves a floor as the second floor's stairs do: fade the window, take the floor down, then
/// start the next one.
/// </summary>
private IEnumerator ChangeFloor(int releaseFunc, int startFunc)
{
if (SolneVik.Window3DGeneric<int>.CameraGetMoveOption() != SolneVik.Camera3D.MoveOption.MOVE_FORWARD)
{
yield break;
}
SilverMenu.Menu.OperateDisableB(null);
yield return null;
Common.WindowGeneric<int>.FadeOut(30);
SystemManager.TimeWait(60);
yield return null;
ScriptManager.EventCall(releaseFunc);
while (ScriptManager.GetEventState(releaseFunc))
{
yield return null;
}
ScriptManager.ExecFunc(startFunc);
yield return null;
}

private IEnumerator ItemGet(string tool)
{
SilverMenu.MenuTool.SetSelectable(tool, 1);
SoundPlayer.PlayOnceSE("SE_ITEM_GET");
SilverMenu.Menu.OperateEnableB(null);
yield return null;
}

private IEnumerator OperateEnable()
{
SilverMenu.Menu.OperateEnableB(null);
yield return null;
}
}
