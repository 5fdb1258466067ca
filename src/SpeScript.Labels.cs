using UnityEngine;

/// <summary>
/// Names the scenes of this chapter give to flag and value slots, event ids and viewpoints. Each
/// stands for the SpeConst entry of the same meaning, so the slots agree with FlagManager.Init.
/// </summary>
public partial class SpeScript : MonoBehaviour, ISilverChapter
{
	// flags
	enum FlagDefine
	{
		_2CHZPrc2Sp1 = SpeConst.EV_FLAG2_5_CZ,
		_2CHZPrc2Sp2 = SpeConst.EV_FLAG2_5_S1,
		_2CHZPrc2Sp3 = SpeConst.EV_FLAG2_5_S2,
		_2IMAPrc2Convr01 = SpeConst.EV_FLAG2_5_M2,
		_2IMAPrc2ConvrCY = SpeConst.EV_FLAG2_5_KOU,
		_2IMAPrc6Convr02 = SpeConst.EV_FLAG6_6_KOU,
	}

	// values
	enum ValueDefine
	{
		_2CAM95 = SpeConst.WORKNOWPROC,
	}

	// camera directions
	enum JumpLabel
	{
		_0 = 0,
		_1 = 1,
	}

	enum ViewPoint
	{
		V_FACE_MORI_SPEAKING = 10,
	}

	// event ids
	enum DefaultWatchdogDefine
	{
		_15 = SpeConst.SPC_EV_S2_5_MORI,
	}

	enum Event
	{
		CURTAIN_SET = SpeConst.TRANSIT,
	}

	static class LoadFuncID
	{
		public const int SPE_ScenarioLoadProc = SpeConst.SPC_LOADSCNSET;
	}

	// values of the scenario
	static class FlagValueID
	{
		public const int SCENE = SpeConst.WORKNOWPROC;
		public const int CHILD_SCENE = SpeConst.WORKNOWSCN;
		public const int BEAT = SpeConst.WORKNOWROOM;
		public const int SPE_SCENE_FLAG = SpeConst.WORKLOADCHK;
	}

	// flags of the scenario
	static class FlagID
	{
		public const int FLAG_HALON = SpeConst.FLAG_GAME_OVER;
		public const int FLAG_NEXT = SpeConst.FLAG_3DEND_CHK1;
		public const int SPE_FLAG_CAMERA = SpeConst.FLAG_3DEND_CHK2;
		public const int FLAG_THHERE = SpeConst.EV_FLAG4_2_ROOM;
	}

	// The qualifiers under FlagManager that the chapter's lines name, as slots within its
	// FlagManager.Init(85, 24): BuildPos is the floor the player is on, the value 16 the floor windows
	// are torn down by; ScenarioStep the process playing (WORKNOWPROC: 2 in the home scenes, 5F open
	// from 6); SYSTEM5 and FLAG17 take the numbers they name; the rest take slots no other line uses
	// (BoatMove, read as a flag and written as a value, one that is free as both).
	class FlagManager : global::FlagManager
	{
		public static class ConfVariable
		{
			public const int PLAYER_FLAG1 = 1;
			public const int PLAYER_FLAG2 = 2;
			public const int PLAYER_IGNITION_KEY = 3;
			public const int PLAYER_ENGINE_SWITCH = 4;
			public const int SYSTEM5 = 5;
		}

		public static class ConfFlag
		{
			public const int FLAG17 = 17;
		}

		public new static class ID
		{
			public const int BuildPos = SpeConst.WORKNOWSTEP;
			public const int BuildStep = 6;
			public const int ScenarioStep = SpeConst.WORKNOWPROC;
			public const int BoatMove = 23;
		}
	}

	static class Flag
	{
		public enum ID
		{
			F_SPE_TARGET_KOUI = SpeConst.EV_FLAG4_2_ROOM,
		}
	}
}
