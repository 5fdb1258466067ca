using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class LifScript : MonoBehaviour, ISilverChapter
{
	/// <summary>
	/// Runs by name as a story event; yield break ends the coroutine on its first step, so the
	/// caller continues at once.
	/// </summary>
	public IEnumerator E_5_2_KAIDAN_EXIT()
	{
		yield break;
	}

	public IEnumerator E_5_2_KAIDAN_WALK()
	{
		yield break;
	}

	public IEnumerator E_5_2_ODORIBA_WALK()
	{
		yield break;
	}

	public IEnumerator E_5_2_ROKA_EXIT()
	{
		yield break;
	}

	/// <summary>
	/// Also a no-op; a win event with this name still completes immediately.
	/// </summary>
	public IEnumerator E_7_2_S_WIN()
	{
		yield break;
	}

	// The first selection done (69): the panel task, EXEC_MINIGAME, which shows the suits still to
	// find (15 less flag 14, which GO_CENTER and the towers' videos count) and gives the player back
	// the selection screen as LifasResetProgram2 (68) leaves it: its window order, movement off,
	// contacts only.
	public IEnumerator E_7_2_S_CP()
	{
		return EXEC_MINIGAME();
	}

	public IEnumerator E_7_2_S_IN()
	{
		yield break;
	}

	public IEnumerator E_7_2_S_INEND()
	{
		yield break;
	}

	public IEnumerator E_7_2_B_8()
	{
		yield break;
	}

	public IEnumerator E_7_2_B_10()
	{
		yield break;
	}

	public IEnumerator E_DEBUG()
	{
		yield break;
	}

	// FlagManager with the names Lifecut's routines give its slots, each the slot the chapter's
	// numbered lines use for the same thing: the map values 4 and 19 to 21 (LIF_R007 sets them as
	// START_FUNC_GAME does), the talk flags 8 to 14 (ELEVATOR_ENTER_SCENE and ELEVATOR_REMARK read them by number), the fades'
	// values 23 to 26, and the ending room's flags 27 and 28 and values 19 to 21 (as LifScript.RoomExit).
	class FlagManager : global::FlagManager
	{
		public static class ValName
		{
			public const int MAP_AREA = 4;
			public const int MAP_EDUCENTER = 19;
			public const int MAP_SCHOOLFLOOR = 20;
			public const int MAP_MUSEUMFLOOR = 21;
			public const int ISEVENT8 = 8;
			public const int ISEVENT9 = 9;
			public const int ISEVENT10 = 10;
			public const int ISEVENT11 = 11;
			public const int ISEVENT12 = 12;
			public const int ISEVENT13 = 13;
			public const int ISEVENT = 14;
		}

		public enum SaveFlag
		{
			m_nEventFlags = 19,
			m_nMonitorFlags = 20,
			m_nAftereventFlags = 21,
		}

		public enum FlagID
		{
			FLAG_ID_SYSTEM_NO_41 = 27,
			FLAG_ID_SYSTEM_NO_42 = 28,
		}

		public static class SYS
		{
			public const int SYS_0023 = 23;
			public const int SYS_0024 = 24;
			public const int SYS_0025 = 25;
			public const int SYS_0026 = 26;
		}

		public static class ID
		{
			public const int LifMode = 5;
			// LifasResetProgram (66) sets it to 2 as the shelter is first entered: the map value that
			// Explore reads (slot 21, 1 while the square is the place to resume) to resume in the
			// shelter (67) rather than the square (64).
			public const int LIF__0Y = 21;
			public const int LIF__0X = 16;
			public const int FlagB = 19;
			public const int FlagA = 20;
			public const int FlagC = 21;
			public const int Flag = 27;
			public const int Text = 28;
			public const int NextPart = 29;
		}
	}
}

// The camera's move options as Lifecut's move routines name them: the forward move, which starts
// their events.
static class LifMoveOption
{
	extension(SolneVik.Camera3D.MoveOption)
	{
		public static SolneVik.Camera3D.MoveOption MOVE_NEAR_PART => SolneVik.Camera3D.MoveOption.MOVE_FORWARD;
		public static SolneVik.Camera3D.MoveOption MOVE_STANDBY => SolneVik.Camera3D.MoveOption.MOVE_FORWARD;
	}
}
