using UnityEngine;
using Common;
using SolneVik;

public partial class LunScript : MonoBehaviour , ISilverChapter
{

	/// <summary>
	/// The chapter's names for the slots of its FlagManager.Init(28, 25), as its lines write them.
	/// A floor's view point and direction are values 7 and 3 plus the floor (the stairs scripts of
	/// LunScript.TowerAreas and the roof's LUN_TOWEROUT_REGMAIN), and SAKAMOTO's stay view point is value 15.
	/// </summary>
	class FlagManager : global::FlagManager
	{
		public new static class ID
		{
			public const int LocalFlag = 0;
			public const int G_F0001 = 1;
			public const int G_F0002 = 2;
			public const int G_F0003 = 3;
			public const int G_F0004 = 4;
			public const int G_F0005 = 5;
			public const int G_F0006 = 6;
			public const int G_F0007 = 7;
			public const int G_F0008 = 8;
			public const int G_F0022 = 22;
			public const int G_F0023 = 23;
			public const int YAYOI_NG = 2;
			public const int STAIR_LOCATOR = 8;
			public const int STAIR_FLOOR = 4;
			public const int STAIR_VP = 9;
			public const int STAIR_DIR = 5;
			public const int TUTORIAL_DISP = 21;
			public const int TARGET_CAMERA = 15;
			public const int GAMEOVER_RESULT = 24;
		}

		// The opening's step marker (value 0) and its gate (value 0x17, which PROCESS2_START_EVENT
		// waits on as value 23).
		public static class LOCALFLAG
		{
			public const int LOCALFLAG_S00P00S00_0000 = 0;
			public const int LOCALFLAG_S00P00S00_0017 = 0x17;
		}
	}
}
