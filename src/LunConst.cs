/// <summary>
/// Camera animation numbers (CA_) and view point numbers (SCN_) of the chapter's 3D scenes. Each
/// scene numbers its own from 0, so a value only means something for the scene it belongs to.
/// </summary>
public static class LunConst
{
	/*** LUN_SCN_DOTE ***/
	public const int CA_CED1_3 = 0;
	public const int CA_CED1_5 = 1;
	public const int CA_CED1_9 = 2;
	public const int CA_CED1_10 = 3;
	public const int CA_CED1_71 = 4;
	public const int CA_CED_STOP = 5;
	public const int CA_CED_TEISHI = 6;
	public const int CA_CED_UD = 7;
	public const int CA_SYM_CU = 8;

	/*** LUN_SCN_DOTE2 ***/
	public const int CA_ALPHA2_3 = 0;
	public const int CA_ALPHA2_3_0 = 1;
	public const int CA_ALPHA2_3_1 = 2;
	public const int CA_ALPHA2_6 = 3;

	/*** LUN_SCN_TOWER ***/
	public const int CA_TOW2_9 = 0;
	public const int CA_TOW2_10 = 1;
	public const int CA_TOW2_11 = 2;
	public const int CA_TOW2_13 = 3;
	public const int CA_TOW2_14 = 4;
	public const int CA_TOW2_15 = 5;
	public const int CA_TOW2_17 = 6;
	public const int CA_TOW2_18 = 7;

	/*** LUN_SCN_TOWER1F ***/
	public const int SCN_TOWER1F_ENTER = 0;
	public const int SCN_TOWER1F_STAIR = 1;

	/*** LUN_SCN_TOWER2F ***/
	public const int SCN_TOWER2F_1FSTAIRS = 0;
	public const int SCN_TOWER2F_RDOOR_VP = 1;
	public const int SCN_TOWER2F_LIGHTPOWER_VP = 2;
	public const int SCN_TOWER2F_YAYOI_FIND_VP = 3;

	/*** LUN_SCN_TOWER3F ***/
	public const int SCN_TOWER3F_2FSTAIRS = 0;
	public const int SCN_TOWER3F_BODY = 1;
	public const int SCN_TOWER3F_PLATE = 2;

	/*** LUN_SCN_TOWERROOF ***/
	public const int SCN_TOWERROOF_STAIRS = 0;
	public const int SCN_TOWERROOF_HIDDENROOM = 1;
}

namespace SolneVik
{
	/// <summary>
	/// The camera's move options as LunScript.Tower1F names them: a normal move is a move forward, the
	/// move option 0 that LunScript.TowerAreas's scripts check for.
	/// </summary>
	public static class MOVEOPTION_OP
	{
		public const Camera3D.MoveOption MOVEOPTION_NORMAL = Camera3D.MoveOption.MOVE_FORWARD;
	}
}
