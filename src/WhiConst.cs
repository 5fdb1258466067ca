/*
 * Constants for another set of scenes: event codes 0 to 7, two flag indices with FLAG_NUM 2, and
 * three work indices with VALUE_NUM 3, followed by scene IDs of 3072 plus an offset, each with its
 * local point numbers. These IDs reuse numbers found in SpeConst; SCN_24_BILL is 3076, the same as
 * SpeConst.SPC_2_TYPHOON3F, so an ID only identifies a scene within its own class.
 */
using UnityEngine;

public static class WhiConst
{
    /**** 汎用イベントコード定義 ****/
	public const int P01_BATTING_EVENT   = 0;
	public const int P02_TELEPHONE_EVENT = 1;
	public const int P03_ROOKEY_SHIROYABU_EVENT = 2;
	public const int P04_TRIANGLE_ENTER_EVENT = 3;
	public const int P04_LOOP = 4;
	public const int P04_LOOP_TASK = 5;
	public const int P04_POSTER_FIND_EVENT = 6;
	public const int P04_POSTER_USE_EVENT = 7;
	/**** フラグ定義 ****/
	public const int P01S01_PHOTO_DRAW = 0;		//(red)
	public const int LOOP_TALK_END = 1;		    //(red)
	public const int FLAG_NUM = 2;
	
	/**** ﾜｰｸ定義 ****/
	public const int LV_TASKSTOP = 0;
	public const int LV_LOOPEND = 1;
	public const int LV_CURRENTFRAME = 2;
	public const int VALUE_NUM = 3;
	/*L------ｼｰﾝ別定義･･････東亰臼区　役所24-------*/

	/*** ﾊﾞｯﾄ室 ***/
	public const int SCN_BAT_ROOM = 3072 + 1;
	public const int SCN_BAT_ROOM_COMMON_ANIM = 0;

	/*** 24区役所 ***/
	public const int SCN_24_BILL	  = 3072 + 4;
	/// <summary>
	/// Points 0 to 4 for SCN_24_BILL; SCN_24 is the next ID, 3077.
	/// </summary>
	public const int SCN_24_BILL_LIF2  = 0;
	public const int SCN_24_BILL_LIF8  = 1;
	public const int SCN_24_BILL_LIF2S = 2;
	public const int SCN_24_BILL_LIF8S = 3;
	public const int SCN_24_BILL_CAM11 = 4;
	public const int SCN_24 = 3072 + 5;
	/// <summary>
	/// SCN_24_COMMON_ANIM and SCN_24_TAKO_OKU are both 5, and 2 and 4 are not used in this block.
	/// </summary>
	public const int SCN_24_COMMON_ANIM	= 5;
	public const int SCN_24_CENTER	  = 0;
	public const int SCN_24_TAKO	  = 1;
	public const int SCN_24_TORISHIRABE= 3;
	public const int SCN_24_TAKO_OKU  = 5;

	/*** SSQUARE ***/
	public const int SC_SSQUARE = 3072 + 17;
	//CAFILE
	public const int CA_LIF9 = 0;
	public const int CA_LIF9_1 = 1;
	//VPFILE
	public const int VP_SSQUARE_START = 0;
	public const int VP_SSQUARE_1 = 1;
	public const int VP_SSQUARE_2 = 2;
	public const int VP_SSQUARE_3 = 3;
	public const int VP_SSQUARE_4 = 4;
	public const int VP_SSQUARE_5 = 5;
	public const int VP_SSQUARE_6 = 6;
	public const int VP_SSQUARE_7 = 7;
	public const int VP_SSQUARE_8 = 8;
	public const int VP_SSQUARE_9 = 9;
	public const int VP_SSQUARE_SELECT = 10;
	//BLOCK
	public const int BL_TOW = 1;
	//EMAP
	public const int SM_TOW1  = 4;
	/// <summary>
	/// The SM_TOW values are not contiguous (4, 7, 8, 10), so they cannot be reached by counting up
	/// from SM_TOW1.
	/// </summary>
	public const int SM_TOW2  = 7;
	public const int SM_TOW3  = 8;
	public const int SM_TOW_CP = 10;
	
	
	/*** SHELTER ***/
	public const int SC_SHELTER = 3072 + 27;
	//VPFILE
	public const int VP_SHELTER_ENTER = 0;
	/// <summary>
	/// Door view points equal the door number minus one, e.g. VP_SHELTER_9DOOR = 8; 17 is left
	/// unused before the END points.
	/// </summary>
	public const int VP_SHELTER_2DOOR = 1;
	public const int VP_SHELTER_3DOOR = 2;
	public const int VP_SHELTER_4DOOR = 3;
	public const int VP_SHELTER_5DOOR = 4;
	public const int VP_SHELTER_6DOOR = 5;
	public const int VP_SHELTER_7DOOR = 6;
	public const int VP_SHELTER_8DOOR = 7;
	public const int VP_SHELTER_9DOOR = 8;
	public const int VP_SHELTER_10DOOR = 9;
	public const int VP_SHELTER_11DOOR = 10;
	public const int VP_SHELTER_12DOOR = 11;
	public const int VP_SHELTER_13DOOR = 12;
	public const int VP_SHELTER_14DOOR = 13;
	public const int VP_SHELTER_15DOOR = 14;
	public const int VP_SHELTER_16DOOR = 15;
	public const int VP_SHELTER_17DOOR = 16;
	
	/// <summary>
	/// END points are the door number plus 16 (VP_SHELTER_13END = 29), and only eight doors have
	/// one.
	/// </summary>
	public const int VP_SHELTER_2END = 18;
	public const int VP_SHELTER_5END = 21;
	public const int VP_SHELTER_6END = 22;
	public const int VP_SHELTER_9END = 25;
	public const int VP_SHELTER_10END = 26;
	public const int VP_SHELTER_13END = 29;
	public const int VP_SHELTER_14END = 30;
	public const int VP_SHELTER_17END = 33;

	/// <summary>
	/// Each DUMMY is its OUT plus one, but the OUT values drift from door + 36 to door + 39, so
	/// they cannot be derived from the door number; VP_SHELTER_EXIT at 58 follows the last DUMMY.
	/// </summary>
	public const int VP_SHELTER_2OUT = 38;
	public const int VP_SHELTER_2DUMMY = 39;
	public const int VP_SHELTER_5OUT = 41;
	public const int VP_SHELTER_5DUMMY = 42;
	public const int VP_SHELTER_6OUT = 43;
	public const int VP_SHELTER_6DUMMY = 44;
	public const int VP_SHELTER_9OUT = 46;
	public const int VP_SHELTER_9DUMMY = 47;
	public const int VP_SHELTER_10OUT = 48;
	public const int VP_SHELTER_10DUMMY = 49;
	public const int VP_SHELTER_13OUT = 51;
	public const int VP_SHELTER_13DUMMY = 52;
	public const int VP_SHELTER_14OUT = 53;
	public const int VP_SHELTER_14DUMMY = 54;
	public const int VP_SHELTER_17OUT = 56;
	public const int VP_SHELTER_17DUMMY = 57;
	public const int VP_SHELTER_EXIT = 58;
	
	/*** SHELTERB ***/
	public const int SC_SHELTERB = 3072 + 28;
	//VPFILE
	public const int VP_SHELTERB_OUT = 0;
	/// <summary>
	/// SC_SHELTERB is 3072 + 28 = 3100, the highest ID in this class, and has points 0 to 8 with
	/// OUT and OUT2 at either end.
	/// </summary>
	public const int VP_SHELTERB_START = 1;
	public const int VP_SHELTERB_CLOVER = 2;
	public const int VP_SHELTERB_HART = 3;
	public const int VP_SHELTERB_6 = 4;
	public const int VP_SHELTERB_DIA = 5;
	public const int VP_SHELTERB_SPADE = 6;
	public const int VP_SHELTERB_END = 7;
	public const int VP_SHELTERB_OUT2 = 8;
	
	/*** LOOPCHILD ***/
	public const int SC_LOOP = 3072 + 10;
	//CAFIL
	public const int CA_LOOPEND = 2;
	/// <summary>
	/// SC_LOOP is 3082 and is declared after the shelter IDs although its value is lower; its CA,
	/// AM and VP numbers are separate sets whose values can repeat.
	/// </summary>
	public const int CA_FORM = 3;
	//AMFIL
	public const int MM_LOOP_DOOR = 2;
	public const int MA_LOOP_DOOR = 0;
	//VPFIL
	public const int VP_LOOP_TURO = 1;
	public const int VP_LOOP_HOME = 5;
}
