/*
 * Runs one scripted woods stage: an intro cutscene, then a phase where the player steps a 3D
 * camera through the stage while a radar shows four marker points around the player's own point.
 * Positions, visibility, counters and the phase number live in lvPnts and the LV_* fields, are
 * written to FlagManager slots by SaveValues, and are read back by P01S04_MOVESTART_EVENT when a
 * save is loaded. The camera listeners feed each move into ON_CENTER_LEAVE_EVENT and
 * ON_CENTER_ARRIVE_EVENT. These shift the points and, at set move counts per phase, start
 * follow-up event coroutines through ScriptManager.ExecFunc. A move in a wrong direction starts
 * P01S04_OPERATE_FAIL_EVENT, which tears the stage down and goes to the world map.
 */
using UnityEngine;
using System.Collections;
using SolneVik;

public class DecScript_P01S04
{
	/// <summary>
	/// One radar marker. x and y are stage coordinates, with y used as the Z axis. disp is passed
	/// to SetPointDisp and spd to SetPointSpeed.
	/// </summary>
	public struct Point
	{
		public int x;
		public int y;
		public bool disp;
		public int spd;
	};

	/// <summary>
	/// The LV_*_X/_Z and *_DISP properties are named views onto lvPnts slots 1 to 4, which match
	/// MORIRADAR_SK to MORIRADAR_RY. Writing them only changes the array. The radar sees the change
	/// once InitRadar, UpdateRadar or Renew pushes it.
	/// </summary>
	private int LV_SK_X
	{
		get
		{
			return lvPnts[1].x;
		}
		set
		{
			lvPnts[1].x = value;
		}
	}

	private int LV_SK_Z
	{
		get
		{
			return lvPnts[1].y;
		}
		set
		{
			lvPnts[1].y = value;
		}
	}

	private int LV_IN_X
	{
		get
		{
			return lvPnts[2].x;
		}
		set
		{
			lvPnts[2].x = value;
		}
	}

	private int LV_IN_Z
	{
		get
		{
			return lvPnts[2].y;
		}
		set
		{
			lvPnts[2].y = value;
		}
	}

	private int LV_NT_X
	{
		get
		{
			return lvPnts[3].x;
		}
		set
		{
			lvPnts[3].x = value;
		}
	}

	private int LV_NT_Z
	{
		get
		{
			return lvPnts[3].y;
		}
		set
		{
			lvPnts[3].y = value;
		}
	}

	private int LV_RY_X
	{
		get
		{
			return lvPnts[4].x;
		}
		set
		{
			lvPnts[4].x = value;
		}
	}

	private int LV_RY_Z
	{
		get
		{
			return lvPnts[4].y;
		}
		set
		{
			lvPnts[4].y = value;
		}
	}

	/// <summary>
	/// Marker speed of slot 3. InitRadar sets every slot's speed to 4, which replaces a value set
	/// before it runs. SK_BODY_FIND later sets 8, so this marker moves twice as fast as the others.
	/// </summary>
	private int LV_NT_SPD
	{
		set
		{
			lvPnts[3].spd = value;
		}

		get
		{
			return lvPnts[3].spd;
		}
	}

	/// <summary>
	/// The setter stores the value and passes it straight to the radar as a direction enum, so the
	/// radar must already exist. SaveValues writes the stored value to slot 17, and the load path
	/// applies it again only when it is 0 or more.
	/// </summary>
	private int LV_RADAR_DIR
	{
		set
		{
			lv_radar_dir = value;
			radar.SetDirection((SilverRadar.RadarDirection.Direction)value);
		}

		get
		{
			return lv_radar_dir;
		}
	}

	private bool P01S04_SK_DISP
	{
		get
		{
			return lvPnts[1].disp;
		}

		set
		{
			lvPnts[1].disp = value;
		}
	}

	private bool P01S04_IN_DISP
	{
		get
		{
			return lvPnts[2].disp;
		}

		set
		{
			lvPnts[2].disp = value;
		}
	}

	private bool P01S04_NT_DISP
	{
		get
		{
			return lvPnts[3].disp;
		}

		set
		{
			lvPnts[3].disp = value;
		}
	}

	private bool P01S04_RY_DISP
	{
		get
		{
			return lvPnts[4].disp;
		}

		set
		{
			lvPnts[4].disp = value;
		}
	}

	/// <summary>
	/// Radar point indices. Index 0 is the player's point; its position is kept in LV_AK_X/Z, not
	/// in lvPnts.
	/// </summary>
	public const int MORIRADAR_AK = 0;
	public const int MORIRADAR_SK = 1;
	public const int MORIRADAR_IN = 2;
	public const int MORIRADAR_NT = 3;
	public const int MORIRADAR_RY = 4;
	/// <summary>
	/// Step size for markers that follow the player in phases 0 and 1. It equals the 4-unit camera
	/// step in OnCameraEvent, so markers that follow keep the same offset from the player. Its
	/// value being the same as MORIRADAR_RY is a separate fact.
	/// </summary>
	public const int MORIRADAR_MOVESPEED = 4;

	/// <summary>
	/// The player's position. The radar is centred on it through SetRadarPos, with Z negated.
	/// </summary>
	int LV_AK_X;
	int LV_AK_Z;

	/// <summary>
	/// Player position before the latest move. OnCameraProgress interpolates from these values to
	/// LV_AK_X/Z.
	/// </summary>
	int prev_LV_AK_X;
	int prev_LV_AK_Z;

	/// <summary>
	/// Counts ArriveMove events with the normal move option since the last phase change. Thresholds
	/// in ON_CENTER_ARRIVE_EVENT compare with ==, so each threshold triggers at one exact count.
	/// </summary>
	int LV_USER_CMND_CNT;
	/// <summary>
	/// Phase number. The handlers have branches for 0, 1 and 3 to 7. Phase 2 exists only while
	/// KM_APPROACH runs, and -1 is set after the fail sequence.
	/// </summary>
	int LV_OPERATION_STATE;
	/// <summary>
	/// Number of notice lines shown in P01S04_NOTICE_EVENT, capped at 4. Its saved copy in slot 34
	/// must still be 0 at the end for the achievement to unlock.
	/// </summary>
	int LV_CNT;

	/// <summary>
	/// Five slots to match the radar's five points. Slot 0 is never written, and every loop over it
	/// starts at 1.
	/// </summary>
	Point[] lvPnts = new Point[5];
	SilverRadar.Radar radar;

	/// <summary>
	/// Compared with Window3DGeneric.GetCameraDirection and used as LV_RADAR_DIR values.
	/// </summary>
	private const int DIR_NORTH = 0;
	private const int DIR_EAST = 1;
	private const int DIR_SOUTH = 2;
	private const int DIR_WEST = 3;

	/// <summary>
	/// -1 means no radar direction has been set. It stays -1 through the first-run setup until a
	/// phase change assigns a direction.
	/// </summary>
	int lv_radar_dir = -1;
	/// <summary>
	/// Stored in value slot 1 once the first-run setup has run, so later calls take the restore
	/// path.
	/// </summary>
	private const int LOAD_FLAG_VALUE = 100;

	/// <summary>
	/// Builds the interactive phase. It either restores it from saved slots or sets it up from
	/// scratch. Both paths end by registering this coroutine to run again when a save is loaded.
	/// </summary>
	public IEnumerator P01S04_MOVESTART_EVENT()
	{
		// Restore path. The 3D stage window is not created here; only the radar and the listeners
		// are rebuilt from the slot values.
		if (FlagManager.GetValue(1) == LOAD_FLAG_VALUE)
		{
			this.LV_AK_X = FlagManager.GetValue(30);
			this.LV_AK_Z = FlagManager.GetValue(31);
			this.LV_OPERATION_STATE = FlagManager.GetValue(16);
			this.LV_CNT = FlagManager.GetValue(34);
			this.LV_SK_X = FlagManager.GetValue(18);
			this.LV_SK_Z = FlagManager.GetValue(19);
			this.LV_IN_X = FlagManager.GetValue(20);
			this.LV_IN_Z = FlagManager.GetValue(21);
			this.LV_NT_X = FlagManager.GetValue(22);
			this.LV_NT_Z = FlagManager.GetValue(23);
			this.LV_RY_X = FlagManager.GetValue(24);
			this.LV_RY_Z = FlagManager.GetValue(25);
			this.LV_NT_SPD = FlagManager.GetValue(28);
			this.P01S04_SK_DISP = FlagManager.GetFlag(22);
			this.P01S04_IN_DISP = FlagManager.GetFlag(23);
			this.P01S04_NT_DISP = FlagManager.GetFlag(24);
			this.P01S04_RY_DISP = FlagManager.GetFlag(25);
			this.LV_USER_CMND_CNT = FlagManager.GetValue(15);
			this.LV_OPERATION_STATE = FlagManager.GetValue(16);
			this.LV_CNT = FlagManager.GetValue(34);

			// InitRadar must run before LV_RADAR_DIR is set, because that setter calls into the
			// radar.
			InitRadar();
			// A stored -1 means no direction was set before saving, so the radar keeps its
			// default.
			int intDir = FlagManager.GetValue(17);
			if (intDir >= 0)
			{
				this.LV_RADAR_DIR = intDir;
			}

			// Subscribed only after the radar exists, because both handlers call into it.
			SubscribeToCamera();
		}
		else
		{
			//初期設定
			FlagManager.SetValue(1, LOAD_FLAG_VALUE);
			// First-run layout with the player at the origin: SK at (12,-8), IN at (-8,-12), NT at
			// (0,24) and RY at (0,-8). Only SK and IN start visible.
			this.LV_SK_X = 12;
			this.LV_SK_Z = -8;
			this.LV_IN_X = -8;
			this.LV_IN_Z = -12;
			this.LV_NT_X = 0;
			this.LV_NT_Z = 24;
			this.LV_RY_X = 0;
			this.LV_RY_Z = -8;
			this.P01S04_SK_DISP = true;
			this.P01S04_IN_DISP = true;
			this.P01S04_NT_DISP = false;
			this.P01S04_RY_DISP = false;
			this.LV_USER_CMND_CNT = 0;
			this.LV_OPERATION_STATE = 0;
			FaceManager.SetFaceMode("NATSUME", FaceManager.FACE_MODE.FACE_MUSEN);
			FaceManager.SetFaceMode("SAKAMOTO", FaceManager.FACE_MODE.FACE_MUSEN);
			FaceManager.SetFaceMode("INOMATA", FaceManager.FACE_MODE.FACE_MUSEN);

			// Creates the 3D stage window, waits one frame, then sets its allocation mode, camera
			// field and default viewpoint.
			Window3DGeneric <int>.CreateB("DEC_SCN_WOODS");
			yield return null;
			Common.WindowGeneric<int>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_PSEUDO);
			Window3DGeneric <int>.CameraSetField(1024);
			Window3DGeneric <int>.CameraSetDefaultStageViewPoint();

			Common.WindowGeneric<int>.SetXY(16, 56);
			Common.WindowGeneric<int>.SetWH(288, 232);
			// The radar is built after the window's position and size are set and before the
			// window is opened.
			InitRadar();
			Common.WindowGeneric<int>.OpenB();
			yield return null;
			SubscribeToCamera();

			SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_E4", "STR_WOODLAND", "NO_LOCINFO");
			JimakuManager.SetLocation ( "STRJ_MORI_DAY", "STRJ_MORI_TIME", "STRJ_MORI_PLACE1", "STRJ_MORI_PLACE2", true ) ;
			yield return null;

			// Saving before input is enabled puts LOAD_FLAG_VALUE and the first layout in the
			// slots, so any later load takes the restore path.
			SaveValues();
			SilverMenu.Menu.OperateEnableB();
			yield return null;
		}
		// Both paths register this coroutine as an on-load function. P01S04_OPERATE_FAIL_EVENT
		// removes it when the stage ends.
		ScriptManager.OnLoadAddFunction(F.DECFUNC.P01S04_MOVESTART_EVENT);
	}

	/// <summary>
	/// Creates and opens the radar with one point per lvPnts slot. The player point is green,
	/// SK/IN/NT are yellow and RY is red. Markers are placed at once with SetPointPosition, not
	/// animated. X is negated for the markers, while the centre gets Z negated. For example, SK at
	/// (12,-8) goes to radar (-12,-8) around a centre of (0,0).
	/// </summary>
	void InitRadar()
	{
		this.radar = SilverRadar.Radar.BuildInstance();
		this.radar.Open();
		this.radar.InitPoints(this.lvPnts.Length);
		this.radar.SetPointColor(MORIRADAR_AK,new Color32(0,255,0,255));
		this.radar.SetPointColor(MORIRADAR_SK,new Color32(255,255,0,255));
		this.radar.SetPointColor(MORIRADAR_IN,new Color32(255,255,0,255));
		this.radar.SetPointColor(MORIRADAR_NT,new Color32(255,255,0,255));
		this.radar.SetPointColor(MORIRADAR_RY,new Color32(255,0,0,255));

		// Sets speed 4 on every marker before it is pushed, which replaces any speed restored from
		// slot 28.
		for(var i=1;i<this.lvPnts.Length;i++)
		{
			this.lvPnts[i].spd = 4;
		}
		for(var i=1;i<this.lvPnts.Length;i++)
		{
			this.radar.SetPointDisp(i, this.lvPnts[i].disp);
			this.radar.SetPointPosition(i, this.lvPnts[i].x * -1, this.lvPnts[i].y);
			this.radar.SetPointSpeed(i, this.lvPnts[i].spd);
		}

		this.radar.SetDirectionActive(false);
		this.radar.SetRadarPos(LV_AK_X, -LV_AK_Z);
		// Sets the interpolation start to the current position, so the first progress callback
		// does not lerp from stale values.
		this.prev_LV_AK_X = this.LV_AK_X;
		this.prev_LV_AK_Z = this.LV_AK_Z;
	}

	/// <summary>
	/// Adds both camera listeners. P01S04_OPERATE_FAIL_EVENT removes the same two delegates.
	/// </summary>
	void SubscribeToCamera()
	{
		Window3DGeneric <int>.CameraViewpointMoveProgressListenerAdd(this.OnCameraProgress);
		Window3DGeneric <int>.CameraViewpointListenerAdd(this.OnCameraEvent);
	}

	/// <summary>
	/// Pushes slots 1 to 4 to the radar with MovePointPosition, so markers glide at their spd.
	/// Event coroutines poll radar.PointIsMoving to wait for the glide to end.
	/// </summary>
	void UpdateRadar()
	{
		for(var i=1;i<this.lvPnts.Length;i++)
		{
			var p = this.lvPnts[i];
			this.radar.SetPointDisp(i, p.disp);
			this.radar.MovePointPosition(i, p.x * -1, p.y);
			this.radar.SetPointSpeed(i, p.spd);
		}
	}

	/// <summary>
	/// Moves the origin to the player's point. The player's position is subtracted from every
	/// marker, the markers are placed at once, and the player and its previous position are zeroed.
	/// The relative layout stays the same: player (8,-24) and SK (16,-32) become player (0,0) and
	/// SK (8,-8), drawn at radar (-8,-8).
	/// </summary>
	void Renew()
	{
		for(var i=1;i<this.lvPnts.Length;i++)
		{
			// Markers are placed directly here without a glide, so any glide still running would
			// be overridden. TARGET_FIND waits for SK and IN to stop before calling this.
			this.lvPnts[i].x -=this.LV_AK_X;
			this.lvPnts[i].y -=this.LV_AK_Z;
			
			this.radar.SetPointPosition(i, this.lvPnts[i].x * -1, this.lvPnts[i].y);
		}
		this.LV_AK_X = 0;
		this.LV_AK_Z = 0;
		this.prev_LV_AK_X = 0;
		this.prev_LV_AK_Z = 0;
		this.radar.SetRadarPos(0, 0);
	}

	/// <summary>
	/// Moves the radar centre along with the camera. It lerps from the previous player position to
	/// the current one by the move's progress and rounds to whole units. With X going from 0 to 4
	/// at progress 0.5, the centre X becomes 2. This relies on the LeaveMove handler having already
	/// set both positions.
	/// </summary>
	void OnCameraProgress(SolneVik.Camera3D.ViewPointMoveProgress arg0)
	{
		var ak_x = Mathf.RoundToInt(Mathf.Lerp(this.prev_LV_AK_X, LV_AK_X, arg0.progress));
		var ak_z = Mathf.RoundToInt(Mathf.Lerp(this.prev_LV_AK_Z, LV_AK_Z, arg0.progress));
		
		this.radar.SetRadarPos(ak_x,-ak_z);
	}

	/// <summary>
	/// Connects camera moves to the game state. LeaveMove asks ON_CENTER_LEAVE_EVENT whether to
	/// apply the move, then advances the player. ArriveMove runs the arrival rules. Both cases save
	/// afterwards.
	/// </summary>
	void OnCameraEvent(SolneVik.Camera3D.ViewPointEventData arg0)
	{
		switch(arg0.eventType)
		{
		case SolneVik.Camera3D.ViewPointEvent.LeaveMove:
			if(this.ON_CENTER_LEAVE_EVENT())
			{
				var vec_x = 0;
				var vec_z = 0;
				// Direction index 0 to 3 gives a 4-unit step: north +Z, east +X, south -Z, west
				// -X. Any other index gives no movement.
				switch(arg0.directionIndex)
				{
				case 0:
					vec_z = 4;
					break;
				case 1:
					vec_x = 4;
					break;
				case 2:
					vec_z = -4;
					break;
				case 3:
					vec_x = -4;
					break;
				}

				// The markers shifted by ON_CENTER_LEAVE_EVENT are pushed before the player's
				// position changes.
				this.UpdateRadar();
				this.prev_LV_AK_X = this.LV_AK_X;
				this.prev_LV_AK_Z = this.LV_AK_Z;
				// Z is subtracted, so moving north (index 0) lowers LV_AK_Z by 4. This matches the
				// -MORIRADAR_MOVESPEED on followers in the north branches of
				// ON_CENTER_LEAVE_EVENT.
				this.LV_AK_X += vec_x;
				this.LV_AK_Z -= vec_z;
			}
			// Runs even when the move was refused, so the slots hold the pre-move state while the
			// fail event starts.
			this.SaveValues();
			break;
		case SolneVik.Camera3D.ViewPointEvent.ArriveMove:
			this.ON_CENTER_ARRIVE_EVENT();
			this.UpdateRadar();
			this.SaveValues();
			break;
		}
	}

	/// <summary>
	/// Writes every piece of stage state to the same slots the restore path reads. Slots 16 and 34
	/// are written twice with the same value. Slot 1 is not written here; it is set only once in
	/// the first-run path.
	/// </summary>
	void SaveValues()
	{
		FlagManager.SetValue(30, this.LV_AK_X);
		FlagManager.SetValue(31, this.LV_AK_Z);
		FlagManager.SetValue(16, this.LV_OPERATION_STATE);
		FlagManager.SetValue(34, this.LV_CNT);
		FlagManager.SetValue(18, this.LV_SK_X);
		FlagManager.SetValue(19, this.LV_SK_Z);
		FlagManager.SetValue(20, this.LV_IN_X);
		FlagManager.SetValue(21, this.LV_IN_Z);
		FlagManager.SetValue(22, this.LV_NT_X);
		FlagManager.SetValue(23, this.LV_NT_Z);
		FlagManager.SetValue(24, this.LV_RY_X);
		FlagManager.SetValue(25, this.LV_RY_Z);
		FlagManager.SetValue(28, this.LV_NT_SPD);
		FlagManager.SetValue(17, this.LV_RADAR_DIR);
		FlagManager.SetFlag(22, this.P01S04_SK_DISP);
		FlagManager.SetFlag(23, this.P01S04_IN_DISP);
		FlagManager.SetFlag(24, this.P01S04_NT_DISP);
		FlagManager.SetFlag(25, this.P01S04_RY_DISP);
		FlagManager.SetValue(15, LV_USER_CMND_CNT);
		FlagManager.SetValue(16, LV_OPERATION_STATE);
		FlagManager.SetValue(34, LV_CNT);
	}

	/// <summary>
	/// Intro cutscene. It loads two sound entries, waits until both are loaded, plays dialogue over
	/// two visual scenes, a video and a faded second scene, then destroys the scenes, switches the
	/// sound and starts the interactive phase.
	/// </summary>
	public IEnumerator P01S04_EVENT()
	{
		BGMManager.Create("SE_AIR");
		BGMManager.Create("1BGM9");
		BGMManager.Get("SE_AIR").Open();
		BGMManager.Get("1BGM9").Open();

		SystemWindowManager.CurtainCloseB();
		yield return null;
		VisualSceneManager.Create("VS_P01S04");
		SystemWindowManager.CurtainOpenB();
		yield return null;

		// Polls one frame at a time until both sound entries report loaded. The fade-in that
		// follows assumes they are ready.
		while (true)
		{
			if(BGMManager.Get("SE_AIR").IsLoaded()
				&& BGMManager.Get("1BGM9").IsLoaded())
			{
				break;
			}
			yield return null;
		}

		BGMManager.Get("SE_AIR").FadeIn(120, 127);

		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_E4", "STR_WOODLAND", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		VisualSceneManager.OpenB("VS_P01S04");
		yield return null;

		FaceManager.SetLockOnFlag("NATSUME", true);
		FaceManager.SetLockOnWindow("NATSUME", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("NATSUME", 95);
		FaceManager.SetLockOnY("NATSUME", 1);
		FaceManager.SetLockOnW("NATSUME", 54);
		FaceManager.SetLockOnH("NATSUME", 98);

		// Lines keyed SRF_NT_ are shown with window allocation disabled at a fixed position of
		// (16,276). Allocation is turned back on for the next line. This pairing repeats through
		// the dialogue.
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0000");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0000");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0010");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0010");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0020");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0020");
		yield return null;
		//●衛星データ
		if (SilverSettings.PropCG.IsHD())
		{
			SilverVideo.Video.LoadB("satellit");
		}
		else
		{
			SilverVideo.Video.LoadB("old/satellit");
		}
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0030");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		Common.WindowGeneric<SilverVideo.Video.WindowType>.OpenB();
		yield return null;
		SilverVideo.Video.PlayB();
		yield return null;
		Common.WindowGeneric<SilverVideo.Video.WindowType>.CloseB();
		yield return null;
		SilverVideo.Video.Unload();
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0040");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0000");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0050");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0010");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0060");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0030");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0070");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0020");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0080");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);

		// VS_P01S04 is closed but kept. It is reopened later, after WindowAdjustTexSize, and
		// destroyed only at the end.
		VisualSceneManager.CloseB("VS_P01S04");
		yield return null;

		VisualSceneManager.Create("VS_P01S04_2");
		VisualSceneManager.SetAnimation("VS_P01S04_2", 0, 0);
		VisualSceneManager.OpenB("VS_P01S04_2");
		yield return null;

		FaceManager.SetLockOnFlag("NATSUME", false);
		FaceManager.SetLockOnFlag("SAKAMOTO", true);
		FaceManager.SetLockOnWindow("SAKAMOTO", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("SAKAMOTO", 88);
		FaceManager.SetLockOnY("SAKAMOTO", 84);
		FaceManager.SetLockOnW("SAKAMOTO", 50);
		FaceManager.SetLockOnH("SAKAMOTO", 96);

		FaceManager.SetLockOnFlag("INOMATA", true);
		FaceManager.SetLockOnWindow("INOMATA", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("INOMATA", 121);
		FaceManager.SetLockOnY("INOMATA", 95);
		FaceManager.SetLockOnW("INOMATA", 48);
		FaceManager.SetLockOnH("INOMATA", 142);
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0030");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0040");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0050");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0060");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0070");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0080");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0090");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0100");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0100");
		yield return null;

		VisualSceneManager.CloseB("VS_P01S04_2");
		yield return null;

		FaceManager.SetLockOnFlag("SAKAMOTO", false);
		FaceManager.SetLockOnFlag("INOMATA", false);

		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		BGMManager.Get("SE_AIR").Decrescendo(120, 48);
		SystemWindowManager.ScreenSetFadeFrame(60);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;
		//2シーン目
		VisualSceneManager.SetAnimation("VS_P01S04_2", 0, 1);
		VisualSceneManager.SetXY("VS_P01S04_2", 0, 0, 0);
		VisualSceneManager.SetRGB("VS_P01S04_2", 0, 128, 128, 128);

		VisualSceneManager.SetAnimation("VS_P01S04_2", 1, 2);
		VisualSceneManager.SetXY("VS_P01S04_2", 1, 0, 0);
		VisualSceneManager.SetRGBA("VS_P01S04_2", 1, 128, 128, 128, 0.0f);

		VisualSceneManager.SetAllocMode("VS_P01S04_2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		VisualSceneManager.SetWH("VS_P01S04_2", 428, 480);
		VisualSceneManager.SetXY("VS_P01S04_2", -54, 0);
		VisualSceneManager.FrameHide("VS_P01S04_2");
		VisualSceneManager.OpenB("VS_P01S04_2");
		yield return null;

		SystemWindowManager.ScreenSetFadeFrame(40);
		SystemWindowManager.ScreenFadeInB();
		yield return null;

		SystemManager.TimeWait(60);
		yield return null;

		VisualSceneManager.SetFadeRGBA("VS_P01S04_2", 1, 128, 128, 128, 1.0f);
		VisualSceneManager.SetFadeSpeed("VS_P01S04_2", 1, 1);
		yield return null;

		// Waits frame by frame until the index 1 fade to full alpha finishes.
		while (VisualSceneManager.IsFade("VS_P01S04_2", 1))
		{
			yield return null;
		}

		SystemManager.TimeWait(120);
		yield return null;

		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		VisualSceneManager.CloseB("VS_P01S04_2");
		yield return null;

		// Restores the frame display and allocation mode changed at the start of this scene before
		// the scene is destroyed.
		VisualSceneManager.FrameDisp("VS_P01S04_2");
		VisualSceneManager.SetAllocMode("VS_P01S04_2", FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.Destroy("VS_P01S04_2");

		BGMManager.Get("SE_AIR").Crescendo(120, 48);
		SystemWindowManager.SetLocation("STR_24WARD", "STR_AREA_E4", "STR_WOODLAND", "NO_LOCINFO");
		SystemWindowManager.ScreenIn();
		SystemWindowManager.ScreenSetFadeFrame(60);
		SystemWindowManager.ScreenFadeInB();
		yield return null;

		VisualSceneManager.WindowAdjustTexSize("VS_P01S04", 0);
		VisualSceneManager.OpenB("VS_P01S04");
		yield return null;

		FaceManager.SetLockOnFlag("NATSUME", true);
		FaceManager.SetLockOnWindow("NATSUME", FaceManager.LOCKONWINDOW.WINDOW_VISUAL);
		FaceManager.SetLockOnX("NATSUME", 95);
		FaceManager.SetLockOnY("NATSUME", 1);
		FaceManager.SetLockOnW("NATSUME", 54);
		FaceManager.SetLockOnH("NATSUME", 98);

		MessageWindowManager.Speak("SRF_SA_S01P01S04_0110");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0090");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_DISABLE);
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetXY(16, 276);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0100");
		yield return null;
		Common.WindowGeneric<MessageWindowManager.WindowType>.SetAllocMode(FilmWindowManager.WIN_ALLOC.WINDOW_ALLOC_ENABLE);
		VisualSceneManager.CloseB("VS_P01S04");
		yield return null;

		VisualSceneManager.Destroy("VS_P01S04");
		FaceManager.SetLockOnFlag("NATSUME", false);
		// Resets the notice counter before the interactive phase. Its saved copy is what the
		// achievement check reads.
		LV_CNT = 0;

		BGMManager.Get("SE_AIR").FadeOut(120, 127);
		BGMManager.Get("1BGM9").BGM_FadeIn(120, 127);
		BGMManager.Get("SE_AIR").Stop();

		// On a first run slot 1 is not yet LOAD_FLAG_VALUE, so MOVESTART takes its first-run setup
		// path.
		ScriptManager.ExecFunc(F.DECFUNC.P01S04_MOVESTART_EVENT);
		yield return null;

		SaveValues();
	}

	/// <summary>
	/// Both CENTER coroutines only yield. The arrive and leave logic is in the ON_CENTER_* methods
	/// called from OnCameraEvent.
	/// </summary>
	public IEnumerator P01S04_CENTER_ARRIVE_EVENT()
	{
		yield return null;
	}

	public IEnumerator P01S04_CENTER_LEAVE_EVENT()
	{
		yield return null;
	}

	/// <summary>
	/// Arrival rules. It counts moves, and at a phase's threshold count it either starts that
	/// phase's event coroutine or, in phase 3, moves straight on to phase 4.
	/// </summary>
	public void ON_CENTER_ARRIVE_EVENT()
	{
		// Only normal moves count. Other move options leave the counter and markers unchanged.
		if(Window3DGeneric <int>.CameraGetMoveOption() != Camera3D.MoveOption.MoveNormal)
		{
			return;
		}
		LV_USER_CMND_CNT++;
		if(LV_OPERATION_STATE == 0)
		{
			// The sixth normal arrival in phase 0 starts TARGET_FIND. Phase 1 starts KM_APPROACH
			// at 5, phase 4 starts SK_BODY_FIND at 2 and phase 5 starts IN_MOVE at 2.
			if(LV_USER_CMND_CNT == 6)
			{
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_TARGET_FIND_EVENT);
			}
		}
		else if(LV_OPERATION_STATE == 1)
		{
			if(LV_USER_CMND_CNT == 5)
			{
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_KM_APPROACH_EVENT);
			}
		}
		else if(LV_OPERATION_STATE == 3)
		{
			// Phase 3 needs no event. After two arrivals it becomes phase 4 with a fresh count and
			// a north radar direction, which matches the north-only rule of phase 4.
			if(LV_USER_CMND_CNT == 2)
			{
				LV_OPERATION_STATE = 4;
				LV_USER_CMND_CNT = 0;
				LV_RADAR_DIR = DIR_NORTH;
			}
		}
		else if(LV_OPERATION_STATE == 4)
		{
			if(LV_USER_CMND_CNT == 2)
			{
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_SK_BODY_FIND_EVENT);
			}
		}
		else if(LV_OPERATION_STATE == 5)
		{
			if(LV_USER_CMND_CNT == 2)
			{
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_IN_MOVE_EVENT);
			}
		}
		else if(LV_OPERATION_STATE == 6)
		{
			// In phase 6, NT moves 4 toward -Z on every arrival. The first arrival hides IN and
			// RY. The second shows IN again and starts IN_BODY_FIND.
			LV_NT_Z -= 4;
			if(LV_USER_CMND_CNT == 1)
			{
				P01S04_IN_DISP = false;
				P01S04_RY_DISP = false;
			}
			if(LV_USER_CMND_CNT == 2)
			{
				P01S04_IN_DISP = true;
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_IN_BODY_FIND_EVENT);
			}
		}
		else if(LV_OPERATION_STATE == 7)
		{
			// In phase 7, NT moves 4 toward +X on every arrival and no event is triggered here.
			LV_NT_X += 4;
		}
	}

	/// <summary>
	/// Returns whether OnCameraEvent should apply the move. In each phase except 0 there is one
	/// allowed camera direction. Any other direction cancels the camera move, starts the fail event
	/// and returns false. Marker changes here use the player's position from before this move,
	/// because OnCameraEvent adds the step only after this returns.
	/// </summary>
	public bool ON_CENTER_LEAVE_EVENT()
	{
		//パンニング時は案内しない
		if(Window3DGeneric <int>.CameraGetMoveOption() != Camera3D.MoveOption.MoveNormal)
		{
			// Moves with a non-normal move option are accepted unchanged, so OnCameraEvent still
			// moves the player point.
			return true;
		}
		// Phase 0 accepts any direction. SK and IN move by the same step as the player, so their
		// offsets stay fixed. For example, east adds 4 to both their X and the player's X.
		if(LV_OPERATION_STATE == 0)
		{
			if(Window3DGeneric <int>.GetCameraDirection() == DIR_NORTH)
			{
				LV_SK_Z -= MORIRADAR_MOVESPEED;
				LV_IN_Z -= MORIRADAR_MOVESPEED;
			}
			else if(Window3DGeneric <int>.GetCameraDirection() == DIR_EAST)
			{
				LV_SK_X += MORIRADAR_MOVESPEED;
				LV_IN_X += MORIRADAR_MOVESPEED;
			}
			else if(Window3DGeneric <int>.GetCameraDirection() == DIR_SOUTH)
			{
				LV_SK_Z += MORIRADAR_MOVESPEED;
				LV_IN_Z += MORIRADAR_MOVESPEED;
			}
			else
			{
				LV_SK_X -= MORIRADAR_MOVESPEED;
				LV_IN_X -= MORIRADAR_MOVESPEED;
			}
		}
		else if(LV_OPERATION_STATE == 1)
		{
			// Phase 1 allows only north. SK, IN and RY follow the player. RY also drifts +2 in X
			// once more than two arrivals are counted, which means on the fourth and fifth leaves,
			// 4 in total.
			if(Window3DGeneric <int>.GetCameraDirection() != DIR_NORTH)
			{
				Debug.LogWarning("CANCEL");
				SilverMenu.Menu.CameraMoveCancel();
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_OPERATE_FAIL_EVENT);
				return false;
			}
			LV_SK_Z -= MORIRADAR_MOVESPEED;
			LV_IN_Z -= MORIRADAR_MOVESPEED;
			LV_RY_Z -= MORIRADAR_MOVESPEED; 
			if(LV_USER_CMND_CNT > 2)
			{
				LV_RY_X += 2;
			}
		}
		else if(LV_OPERATION_STATE == 3)
		{
			if(Window3DGeneric <int>.GetCameraDirection() != DIR_EAST)
			{
				SilverMenu.Menu.CameraMoveCancel();
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_OPERATE_FAIL_EVENT);
				return false;
			}
			// Phase 3 allows only east. While the player moves +4 in X, RY moves 2 and IN moves 1
			// toward -Z.
			LV_RY_Z -= 2; 
			LV_IN_Z -= 1;
		}
		else if(LV_OPERATION_STATE == 4)
		{
			if(Window3DGeneric <int>.GetCameraDirection() != DIR_NORTH)
			{
				SilverMenu.Menu.CameraMoveCancel();
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_OPERATE_FAIL_EVENT);
				return false;
			}
			LV_RY_X -= 1;
			LV_IN_X -= 1;
		}
		else if(LV_OPERATION_STATE == 5)
		{
			if(Window3DGeneric <int>.GetCameraDirection() != DIR_NORTH)
			{
				SilverMenu.Menu.CameraMoveCancel();
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_OPERATE_FAIL_EVENT);
				return false;
			}
			// Phase 5 allows only north. RY and IN move by set steps, each capped relative to the
			// player: RY X no more than player X -8, IN X no more than player X -16, and both Z
			// values no more than player Z -4. NT falls 8 in Z per move but not below player Z +4.
			// With the player at Z 0 and NT at 24, the first move puts NT at 16.
			LV_RY_X += 2;
			if(LV_RY_X > LV_AK_X -8)
			{
				LV_RY_X = LV_AK_X -8;
			}

			LV_RY_Z -= 2;
			if(LV_RY_Z > LV_AK_Z -4)
			{
				LV_RY_Z = LV_AK_Z -4;
			}

			LV_IN_X += 2;
			if(LV_IN_X > LV_AK_X -16)
			{
				LV_IN_X = LV_AK_X -16;
			}
			
			LV_IN_Z -= 3;
			if(LV_IN_Z > LV_AK_Z -4)
			{
				LV_IN_Z = LV_AK_Z -4;
			}
			
			LV_NT_Z -= 8;
			if(LV_NT_Z < LV_AK_Z+4)
			{
				LV_NT_Z = LV_AK_Z +4;
			}
		}
		else if(LV_OPERATION_STATE == 6)
		{
			if(Window3DGeneric <int>.GetCameraDirection() != DIR_WEST)
			{
				SilverMenu.Menu.CameraMoveCancel();
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_OPERATE_FAIL_EVENT);
				return false;
			}
			// Phase 6 allows only west. IN closes in on RY in 4-unit X steps only while it is
			// still below RY's X.
			if(LV_IN_X < LV_RY_X)
			{
				LV_IN_X += 4;
			}
		}
		else if(LV_OPERATION_STATE == 7)
		{
			if(Window3DGeneric <int>.GetCameraDirection() != DIR_EAST)
			{
				SilverMenu.Menu.CameraMoveCancel();
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_OPERATE_FAIL_EVENT);
				return false;
			}
			// Phase 7 allows only east. A leave made while the counter is exactly 2, which is the
			// third move of this phase, starts NOTICE_EVENT. The phase counter is not reset there.
			if(this.LV_USER_CMND_CNT == 2)
			{
				ScriptManager.ExecFunc(F.DECFUNC.P01S04_NOTICE_EVENT);
			}
		}
		return true;
	}

	/// <summary>
	/// Stage exit. It unhooks the camera, unloads the radar, destroys the 3D stage and closes its
	/// music. It then plays a closing visual scene with dialogue and sound effects, releases the
	/// faces, may unlock an achievement, removes the on-load restart and starts the world map.
	/// </summary>
	public IEnumerator P01S04_OPERATE_FAIL_EVENT()
	{
		// Listeners are removed before the radar is unloaded, so later camera callbacks do not
		// reach an unloaded radar.
		SolneVik.Window3DGeneric<int>.CameraViewpointMoveProgressListenerRemove(this.OnCameraProgress);
		SolneVik.Window3DGeneric<int>.CameraViewpointListenerRemove(this.OnCameraEvent);
		this.radar.Unload();
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		Window3DGeneric <int>.Destroy("DEC_SCN_WOODS");
		BGMManager.Get("1BGM9").FadeOut(180, 127);
		SystemWindowManager.ScreenSetFadeFrame(180);
		SystemWindowManager.ScreenFadeOutB();
		yield return null;

		BGMManager.Get("1BGM9").Stop();//1BGM9停止
		BGMManager.Get("1BGM9").Close();
		BGMManager.Close("1BGM9");

		VisualSceneManager.Create("VS_P01S04_N");
		SilverMenu.Menu.OperateDisableB();
		yield return null;

		VisualSceneManager.SetAnimation("VS_P01S04_N", 0, 0);

		VisualSceneManager.SetAnimation("VS_P01S04_N", 1, 1);
		VisualSceneManager.SetRGBA("VS_P01S04_N", 1, 128, 128, 128, 1.0f);

		VisualSceneManager.OpenB("VS_P01S04_N");
		yield return null;

		BGMManager.Get("SE_AIR").BGM_FadeIn(180, 127);
		SystemWindowManager.ScreenSetFadeFrame(180);
		SystemWindowManager.ScreenFadeInB();
		yield return null;

		FaceManager.SetLockOnX("NATSUME",18);
		FaceManager.SetLockOnY("NATSUME",102);
		FaceManager.SetLockOnW("NATSUME",61);
		FaceManager.SetLockOnH("NATSUME",131);
		FaceManager.SetLockOnFlag("NATSUME",true);
		FaceManager.SetLockOnWindow("NATSUME",FaceManager.LOCKONWINDOW.WINDOW_VISUAL);

		FaceManager.SetFaceMode("NATSUME",FaceManager.FACE_MODE.FACE_NORMAL);
		FaceManager.SetFaceMode("SAKAMOTO",FaceManager.FACE_MODE.FACE_NORMAL);
		FaceManager.SetFaceMode("INOMATA",FaceManager.FACE_MODE.FACE_NORMAL);


		MessageWindowManager.Speak("SRF_NT_S01P01S04_0330");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_3000");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_3010");
		yield return null;
		FaceManager.SetLockOnFlag("NATSUME",false);

		BGMManager.Get("SE_AIR").FadeOut(180, 127);
		SoundPlayer.PlayOnceSE ("XA_U_RINCH_03", 1.0f, 1.0f);
		VisualSceneManager.SetFadeRGBA("VS_P01S04_N", 1, 128, 128, 128, 0.0f);
		VisualSceneManager.SetFadeSpeed("VS_P01S04_N", 1, 1);

		while(VisualSceneManager.IsFade("VS_P01S04_N", 1))
		{
			yield return null;
		}

		while(SoundPlayer.IsPlaySE ("XA_U_RINCH_03"))
		{
			yield return null;
		}

		SystemManager.TimeWait(120);
		yield return null;

		SoundPlayer.PlayOnceSE ("XA_NATUMEBUKI", 1.0f, 1.0f);
		VisualSceneManager.FlushOut("VS_P01S04_N", 8, true);
		while(SoundPlayer.IsPlaySE ("XA_NATUMEBUKI"))
		{
			yield return null;
		}

		VisualSceneManager.CloseB("VS_P01S04_N");
		yield return null;
		VisualSceneManager.Destroy("VS_P01S04_N");

		SystemManager.TimeWait(60);
		yield return null;
		BGMManager.Get("SE_AIR").Stop();//SE_AIR停止
		BGMManager.Get("SE_AIR").Close();
		BGMManager.Close("SE_AIR");

		// Marks the stage as left. The SaveValues at the end stores -1 and a zero count.
		LV_OPERATION_STATE = -1;
		LV_USER_CMND_CNT = 0;

		//顔を解放
		FaceContact.FaceRelease("NATSUME");
		FaceContact.FaceRelease("INOMATA");
		FaceContact.FaceRelease("SAKAMOTO");

		SystemWindowManager.SetLocation("NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO", "NO_LOCINFO");
		SystemWindowManager.ScreenOut();
		SystemManager.TimeWait(8);
		yield return null;

		// Reads the saved slot 34, not LV_CNT. The two match after any SaveValues, because
		// SaveValues writes LV_CNT to that slot.
		if(FlagManager.GetValue(34) == 0)
		{
			SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_FOREST_PERFECT.ToString());
		}

		// Removes the on-load registration, so a later load no longer rebuilds this stage.
		ScriptManager.OnLoadRemoveFunction(F.DECFUNC.P01S04_MOVESTART_EVENT);
		ScriptManager.ExecFunc(F.SCRIPT.WORLDMAP_EVENT);
		yield return null;

		SaveValues();
	}

	public IEnumerator P01S04_IN_MOVE_EVENT()
	{
		SilverMenu.Menu.OperateDisableB();
		yield return null;

		MessageWindowManager.Speak("SRF_IN_S01P01S04_0230");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0240");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0280");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0250");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0290");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0260");
		yield return null;
		var notice = SoundPlayer.GetSoundPlayerSE("SE_NOISE", 1.0f, 1.0f);
		notice.Play();
		SystemManager.TimeWait(60);
		yield return null;
		notice.Acquire();

		// IN moves 4 in X and glides there before the next line of dialogue.
		LV_IN_X += 4;
		UpdateRadar();

		MessageWindowManager.Speak("SRF_NT_S01P01S04_0300");
		yield return null;

		// Moves to phase 6. The radar direction value 3 is DIR_WEST, which matches the west-only
		// rule in that phase.
		LV_OPERATION_STATE = 6;
		LV_USER_CMND_CNT = 0;

		LV_RADAR_DIR = 3;
		UpdateRadar();
		SilverMenu.Menu.OperateEnableB();
		yield return null;
		yield return null;

		SaveValues();
	}

	public IEnumerator P01S04_NOTICE_EVENT()
	{
		SilverMenu.Menu.OperateDisableB();
		yield return null;

		// Each LV_CNT value from 0 to 3 shows its own line and then increments. From 4 on the last
		// line repeats with no increment, so the count stops at 4. Any nonzero count blocks the
		// achievement.
		if(LV_CNT == 0)
		{
			MessageWindowManager.Speak("SRF_NT_S01P01S04_1000");
			yield return null;
			LV_CNT++;
		}
		else if(LV_CNT == 1)
		{
			MessageWindowManager.Speak("SRF_NT_S01P01S04_1010");
			yield return null;
			LV_CNT++;
		}
		else if(LV_CNT == 2)
		{
			MessageWindowManager.Speak("SRF_NT_S01P01S04_1020");
			yield return null;
			LV_CNT++;
		}
		else if(LV_CNT == 3)
		{
			MessageWindowManager.Speak("SRF_NT_S01P01S04_1030");
			yield return null;
			LV_CNT++;
		}
		else
		{
			MessageWindowManager.Speak("SRF_NT_S01P01S04_1040");
			yield return null;
		}

		SilverMenu.Menu.OperateEnableB();
		yield return null;
		yield return null;

		SaveValues();
	}

	/// <summary>
	/// Phase 1 to phase 3 transition. Phase 2 is held during the dialogue while RY and then SK are
	/// hidden. Both are shown again, RY is moved to X 0 and the event waits for it to finish
	/// moving. It then sets phase 3 with radar direction 1 (DIR_EAST), the direction phase 3
	/// requires.
	/// </summary>
	public IEnumerator P01S04_KM_APPROACH_EVENT()
	{
		SilverMenu.Menu.OperateDisableB();
		yield return null;

		MessageWindowManager.Speak("SRF_NT_S01P01S04_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0170");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0140");
		yield return null;

		P01S04_RY_DISP = false;
		UpdateRadar();
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0180");
		yield return null;
		var notice = SoundPlayer.GetSoundPlayerSE("SE_NOISE", 1.0f, 1.0f);
		notice.Play();
		SystemManager.TimeWait(60);
		yield return null;
		notice.Acquire();

		LV_OPERATION_STATE = 2;
		P01S04_SK_DISP = false;
		UpdateRadar();
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0120");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0130");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0160");
		yield return null;

		P01S04_RY_DISP = true;
		P01S04_SK_DISP = true;
		// This is an absolute X. After Renew in TARGET_FIND, 0 is the player's X at the moment
		// phase 1 began.
		LV_RY_X = 0;
		UpdateRadar();
		yield return null;

		MessageWindowManager.Speak("SRF_IN_S01P01S04_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0170");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0180");
		yield return null;

		// Waits until RY's glide to its new X ends before player input is enabled again.
		while(radar.PointIsMoving(4))
		{
			yield return null;
		}

		LV_USER_CMND_CNT = 0;
		LV_OPERATION_STATE = 3;
		LV_RADAR_DIR = 1;
		SilverMenu.Menu.OperateEnableB();
		yield return null;
		yield return null;

		SaveValues();
	}

	/// <summary>
	/// Hides the radar and its window for the scene, then restores them in phase 7 with radar
	/// direction 1 (DIR_EAST), which matches the east-only rule of phase 7.
	/// </summary>
	public IEnumerator P01S04_IN_BODY_FIND_EVENT()
	{
		VisualSceneManager.Create("VS_P01S04_I");
		SilverMenu.Menu.OperateDisableB();
		yield return null;

		BGMManager.Get("1BGM9").Decrescendo(120, 48);
		this.radar.Active(false);
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		SoundPlayer.PlayOnceSE ("SE_INPACTHIT7", 1.0f, 1.0f);
		VisualSceneManager.OpenB("VS_P01S04_I");
		yield return null;

		MessageWindowManager.Speak("SRF_NT_S01P01S04_0310");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0320");
		yield return null;

		VisualSceneManager.CloseB("VS_P01S04_I");
		yield return null;
		VisualSceneManager.Destroy("VS_P01S04_I");

		LV_OPERATION_STATE = 7;
		LV_USER_CMND_CNT = 0;

		LV_RADAR_DIR = 1;
		UpdateRadar();

		this.radar.Active(true);
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		SilverMenu.Menu.OperateEnableB();
		yield return null;
		yield return null;

		SaveValues();
	}

	/// <summary>
	/// Scene that moves from phase 4 to phase 5. The radar is hidden during dialogue, then shown
	/// again with NT set up for the north-only chase of phase 5. The radar direction stays north
	/// from the phase 3 to phase 4 switch.
	/// </summary>
	public IEnumerator P01S04_SK_BODY_FIND_EVENT()
	{
		VisualSceneManager.Create("VS_P01S04_S");
		BGMManager.Get("1BGM9").Decrescendo(120, 48);
		SilverMenu.Menu.OperateDisableB();
		yield return null;

		this.radar.Active(false);
		Common.WindowGeneric<int>.CloseB();
		yield return null;

		SoundPlayer.PlayOnceSE ("SE_INPACTHIT7", 1.0f, 1.0f);
		VisualSceneManager.OpenB("VS_P01S04_S");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0190");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0160");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0200");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0170");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0210");
		yield return null;
		SystemManager.TimeWait(60);
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0220");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0180");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0230");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0190");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0240");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0200");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0250");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0210");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0260");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0220");
		yield return null;
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0270");
		yield return null;

		VisualSceneManager.CloseB("VS_P01S04_S");
		yield return null;
		VisualSceneManager.Destroy("VS_P01S04_S");

		BGMManager.Get("1BGM9").Crescendo(120, 48);
		this.radar.Active(true);
		Common.WindowGeneric<int>.OpenB();
		yield return null;

		this.LV_OPERATION_STATE = 5;
		this.LV_USER_CMND_CNT = 0;

		// NT is placed 24 units toward +Z from the player and pushed while still hidden. It is
		// shown one frame later, at its new place.
		LV_NT_SPD = 8;
		LV_NT_Z = (LV_AK_Z + 24);
		UpdateRadar();
		yield return null;

		P01S04_NT_DISP = true;
		UpdateRadar();

		SilverMenu.Menu.OperateEnableB();
		yield return null;
		yield return null;
		SaveValues();
	}
	
	/// <summary>
	/// Phase 0 to phase 1 transition. RY appears 8 units toward -Z from the player, which is the
	/// north side. SK and IN glide to the player's flanks at (+8,-8) and (-8,-8). The event waits
	/// for both to stop, then Renew resets the origin to the player.
	/// </summary>
	public IEnumerator P01S04_TARGET_FIND_EVENT()
	{
		SilverMenu.Menu.OperateDisableB();
		yield return null;

		MessageWindowManager.Speak("SRF_SA_S01P01S04_0130");
		yield return null;

		// Puts RY 8 units north of the player and pushes it while hidden. It is shown one frame
		// later.
		LV_RY_X = LV_AK_X;
		LV_RY_Z = LV_AK_Z - 8;
		UpdateRadar();
		yield return null;

		P01S04_RY_DISP = true;
		UpdateRadar();
		SoundPlayer.PlayOnceSE ("SE_MAIL_KETTEI1", 1.0f, 1.0f);
		MessageWindowManager.Speak("SRF_NT_S01P01S04_0110");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0140");
		yield return null;
		MessageWindowManager.Speak("SRF_SA_S01P01S04_0150");
		yield return null;
		MessageWindowManager.Speak("SRF_IN_S01P01S04_0110");
		yield return null;

		LV_SK_X = LV_AK_X + 8;
		LV_SK_Z = LV_AK_Z - 8;

		LV_IN_X = LV_AK_X - 8;
		LV_IN_Z = LV_AK_Z - 8;

		UpdateRadar();
		yield return null;

		// Waits for SK (point 1) and then IN (point 2) to stop gliding. Renew places markers
		// directly and would cut off a glide still running.
		while(radar.PointIsMoving(1))
		{
			yield return null;
		}

		while(radar.PointIsMoving(2))
		{
			yield return null;
		}

		LV_OPERATION_STATE = 1;
		LV_USER_CMND_CNT = 0;
		LV_RADAR_DIR = 0;

		// Run after setting phase 1 and direction 0 (north-only). Renew makes the player the
		// origin: player (8,-24) with RY at (8,-32) becomes player (0,0) with RY at (0,-8).
		Renew();
		SilverMenu.Menu.OperateEnableB();
		yield return null;
		SaveValues();
	}
}
