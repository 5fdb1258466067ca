using System.Collections;
using SolneVik;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The 3D stage window: a chapter loads a stage (its scene and its data in Resources/Stage) into the
// game's window, the camera plays its animation and walks the stage's paths from viewpoint to
// viewpoint, and arriving at one runs that viewpoint's event through ScriptManager.
public class Window3DTest
{
	const string STAGE = "DEC_SCN_BAT_ROOM";

	[Fact]
	public void MovesAreRefusedWhereTheStageHasNoWayOrTheScriptLocksThem()
	{
		Chapter.Open();

		// Facing a direction with no path, forward goes nowhere.
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_RIGHT);
		Assert.True(Chapter.Moved());
		Assert.Equal(1, Window3D.GetCameraDirection());
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
		Assert.False(Chapter.Moved());
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_LEFT);
		Assert.True(Chapter.Moved());

		// The way ahead closed by the script, then the moves locked: turns still go, forward not.
		Window3D.SetAdvanceInfo(STAGE, 0, 0);
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
		Assert.False(Chapter.Moved());
		Window3D.SetAdvanceInfo(STAGE, 0, 1);
		Window3D.SetCameraMoveEnable(STAGE, false);
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
		Assert.False(Chapter.Moved());
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_BACK);
		Assert.True(Chapter.Moved());
		Assert.Equal(2, Window3D.GetCameraDirection());

		// One more turn allowed, then none.
		Window3D.SetCameraRotateCount(STAGE, 1);
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_BACK);
		Assert.True(Chapter.Moved());
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_RIGHT);
		Assert.False(Chapter.Moved());
		Assert.Equal(0, Window3D.GetCameraDirection());
		Assert.Equal(0, Window3D.GetCameraViewpointIndex());
	}

	[Fact]
	public void TheCameraWalksToAViewpointWhoseEventRunsOnlyWhenAMoveWithEventsArrivesThere()
	{
		Chapter.Open();
		Assert.True(Window3D.IsOpen(STAGE));
		Assert.Equal(0, Window3D.GetCameraViewpointIndex());
		Assert.Equal(Window3D.GetVieportPos(0), Window3D.GetCameraPos());

		// Forward, as the movement panel's up button asks: along the path to viewpoint 1, whose
		// arrival runs its event.
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
		Assert.True(Chapter.Moved());
		Assert.Equal(1, Window3D.GetCameraViewpointIndex());
		Assert.Equal(Window3D.GetVieportPos(1), Window3D.GetCameraPos());
		Assert.Equal(1, Chapter.Arrivals);

		// Put there directly, or walked there without events: nothing runs.
		Window3D.CameraSetViewPoint(1, 0);
		Window3D.CameraSetViewPoint(0, 0);
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD, false);
		Assert.True(Chapter.Moved());
		Assert.Equal(1, Window3D.GetCameraViewpointIndex());
		Assert.Equal(1, Chapter.Arrivals);

		// Back the path's other way, arriving at viewpoint 0 facing as the connection says, then
		// forward again with events: it runs once.
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_BACK);
		Assert.True(Chapter.Moved());
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
		Assert.True(Chapter.Moved());
		Assert.Equal(0, Window3D.GetCameraViewpointIndex());
		Assert.Equal(2, Window3D.GetCameraDirection());
		Assert.Equal(Window3D.GetVieportPos(0), Window3D.GetCameraPos());
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_BACK);
		Assert.True(Chapter.Moved());
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
		Assert.True(Chapter.Moved());
		StandIn.RunFrames(30);
		Assert.Equal(2, Chapter.Arrivals);
	}

	[Fact]
	public void AStageLoadsOnceWhileTheScriptWaits()
	{
		Chapter.Game();
		// Before any stage the menu's questions find no viewpoint: nothing to contact, no way ahead.
		Assert.False(Window3D.GetCameraContactPointFlag());
		Assert.Null(Window3D.GetCameraViewportBlockEventIndexList());
		Assert.Equal(0, Window3D.GetCameraDirectionData().advance);
		int load = ScriptManager.AddFunc(Chapter.Load);
		ScriptManager.ExecFunc(load);
		Assert.False(Window3D.IsLoaded(STAGE));
		Assert.True(ScriptManager.GetBlock(load));
		Assert.True(StandIn.RunUntil(() => Window3D.IsLoaded(STAGE), 10));
		Assert.True(StandIn.RunUntil(() => !ScriptManager.GetEventState(load), 10));

		// Loaded again: the same stage, at once; destroyed: gone.
		ScriptManager.ExecFunc(load);
		Assert.True(StandIn.RunUntil(() => !ScriptManager.GetEventState(load), 3));
		Assert.Single(SceneManager.GetSceneByName(STAGE).GetRootGameObjects());
		Window3D.Destroy(STAGE);
		StandIn.Frame();
		Assert.False(Window3D.IsLoaded(STAGE));
		Assert.Equal(0f, Window3D.GetLoadProgress(STAGE));
	}

	[Fact]
	public void ASavedStageComesBackAtTheCamerasViewpointWithTheScriptsChanges()
	{
		Chapter.Open();
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
		Assert.True(Chapter.Moved());
		Window3D.SetAdvanceEnabled(STAGE, 1, 2, 0);
		Window3DGeneric<int>.SaveData saved = new Window3DGeneric<int>.SaveData();
		saved.Save();
		// Written and read as the save file is.
		saved = LitJson.JsonMapper.ToObject<Window3DGeneric<int>.SaveData>(LitJson.JsonMapper.ToJson(saved));

		Chapter.Game();
		bool loaded = false;
		saved.Load(() => loaded = true);
		Assert.True(StandIn.RunUntil(() => loaded && Window3D.IsOpen(STAGE), 120));
		Assert.Equal(1, Window3D.GetCameraViewpointIndex());
		Assert.Equal(Window3D.GetVieportPos(1), Window3D.GetCameraPos());
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_BACK);
		Assert.True(Chapter.Moved());
		Window3D.CameraMoveTo(Camera3D.MoveOption.MOVE_FORWARD);
		Assert.False(Chapter.Moved());
	}

	// The game scene, and in it what a chapter does to show a stage: its routines registered (the
	// one viewpoint 1's arrival runs is routine 0), the stage loaded while it waits, the window
	// sized and opened, and the camera's animation played to its end at the stage's viewpoint.
	static class Chapter
	{
		public static int Arrivals;

		public static void Game()
		{
			Start.Clean();
			SceneManager.LoadScene("Game");
			StandIn.Frame();
			Arrivals = 0;
			ScriptManager.AddFunc(Arrive);
		}

		public static void Open()
		{
			Game();
			ScriptManager.ExecFunc(ScriptManager.AddFunc(Show));
			Assert.True(StandIn.RunUntil(() => Window3D.IsOpen(STAGE) && !Window3D.IsCameraMove(), 600));
		}

		// Whether the last move started, run to its end.
		public static bool Moved()
		{
			bool moving = Window3D.IsCameraMove();
			Assert.True(StandIn.RunUntil(() => !Window3D.IsCameraMove(), 600));
			StandIn.Frame();
			return moving;
		}

		public static IEnumerator Load()
		{
			Window3D.LoadB(STAGE);
			yield return null;
		}

		static IEnumerator Show()
		{
			Window3D.CreateB(STAGE);
			yield return null;
			Window3D.SetWH(288, 232);
			Window3D.CameraSetField(1024);
			Window3D.CameraPlay(0, 0f);
			Window3D.OpenB();
			yield return null;
		}

		static IEnumerator Arrive()
		{
			Arrivals++;
			yield return null;
		}
	}
}
