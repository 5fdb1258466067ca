/*
 * Holds the fixed values the rest of the program reads: story trigger numbers, indexes into a flag
 * store and a value store together with their counts, width and height pairs, display strings, and
 * ID numbers grouped per room. Nothing here runs or keeps state, and every member is a
 * compile-time constant. Because of that, each reader gets the value copied into its own code, and
 * changing a value means rebuilding every assembly that reads it. The trigger numbers and the
 * value indexes form two separate number ranges. For each mail name the two ranges differ by a
 * fixed gap, so they must not be mixed up.
 */
using UnityEngine;

/// <summary>
/// Being static with only const members, this class needs no setup and cannot be changed at run
/// time.
/// </summary>
public static class RSPConst
{
	/// <summary>
	/// An int constant, not a bool, so any check against it compares a number and is settled when
	/// the reading code is compiled.
	/// </summary>
	public const int DEBUG = 0;

	// ストーリートリガー制御番号
	//***********************************************
	public const int R2_START = 1;
	public const int R2_SCENE1_1 = 2;
	public const int R2_SCENE1_1_2 = 3;
	public const int R2_SCENE1_2 = 4;

	public const int R2_START2 = 5;
	public const int R2_SCENE2_1 = 6;
	public const int R2_SCENE2_1_2 = 7;
	public const int R2_SCENE2_2 = 8;
	public const int R2_SCENE2_3 = 9;

	public const int R2_START3 = 10;
	public const int R2_SCENE3_1 = 11;
	public const int R2_SCENE3_1_2 = 12;
	public const int R2_SCENE3_1_3 = 13;
	public const int R2_SCENE3_1_4 = 14;
	public const int R2_SCENE3_2 = 15;
	public const int R2_SCENE3_3 = 16;
	public const int R2_SCENE3_4 = 17;
	public const int R2_SCENE3_5 = 18;
	public const int R2_SCENE3_5_2 = 19;
	public const int R2_SCENE3_6 = 20;

	public const int R2_START4 = 21;
	public const int R2_SCENE4_1 = 22;
	public const int R2_SCENE4_2 = 23;
	public const int R2_SCENE4_3 = 24;
	public const int R2_SCENE4_4 = 25;
	public const int R2_SCENE4_5 = 26;
	public const int R2_SCENE4_5_2 = 27;

	public const int R2_START5 = 28;
	public const int R2_SCENE5_1 = 29;
	public const int R2_SCENE5_1_2 = 30;
	public const int R2_SCENE5_1_3 = 31;
	public const int R2_SCENE5_1_4 = 32;
	public const int R2_SCENE5_2 = 33;
	public const int R2_SCENE5_3 = 34;

	public const int R2_START6 = 35;
	public const int R2_SCENE6_1 = 36;
	public const int R2_SCENE6_1_2 = 37;
	public const int R2_SCENE6_1_3 = 38;
	public const int R2_SCENE6_2 = 39;
	public const int R2_SCENE6_3 = 40;
	public const int R2_SCENE6_3_2 = 41;
	public const int R2_SCENE6_3_3 = 42;
	public const int R2_SCENE6_3_4 = 43;

	public const int R2_START7 = 44;
	public const int R2_SCENE7_1 = 45;
	public const int R2_SCENE7_1_2 = 46;
	public const int R2_SCENE7_1_3 = 47;
	public const int R2_SCENE7_1_4 = 48;
	public const int R2_SCENE7_2 = 49;
	public const int R2_SCENE7_2_2 = 50;
	public const int R2_SCENE7_2_3 = 51;
    
	/// <summary>
	/// These mail triggers, 52 to 66, interleave SMAIL and MAIL names out of name order. The
	/// underscore-prefixed value indexes further down follow this same order.
	/// </summary>
	public const int R2_SMAIL_02 = 52;
    public const int R2_SMAIL_01 = 53;
    public const int R2_MAIL_03 = 54;
	public const int R2_SMAIL_03 = 55;
	public const int R2_SMAIL_04 = 56;
	public const int R2_MAIL_13 = 57;
    
	public const int R2_SMAIL_05 = 58;
    
	public const int R2_MAIL_17 = 59;
    public const int R2_MAIL_18 = 60;
    
	public const int R2_SMAIL_06 =61;
	public const int R2_MAIL_22 = 62;
	public const int R2_SMAIL_07 = 63;
	public const int R2_MAIL_23 = 64;
	public const int R2_SMAIL_08 = 65;
    public const int R2_MAIL_28 = 66;

	/// <summary>
	/// The remaining MAIL triggers, 67 to 87, are in ascending name order and skip the mail numbers
	/// already placed in the block above.
	/// </summary>
	public const int R2_MAIL_01 = 67;
    public const int R2_MAIL_02 = 68;
    public const int R2_MAIL_04 = 69;
    public const int R2_MAIL_05 = 70;
   	public const int R2_MAIL_06 = 71;
   	public const int R2_MAIL_07 = 72;
   	public const int R2_MAIL_08 = 73;
    public const int R2_MAIL_09 = 74;
   	public const int R2_MAIL_10 = 75;
   	public const int R2_MAIL_11 = 76;
   	public const int R2_MAIL_12 = 77;
   	public const int R2_MAIL_14 = 78;
   	public const int R2_MAIL_15 = 79;
   	public const int R2_MAIL_16 = 80;
   	public const int R2_MAIL_19 = 81;
   	public const int R2_MAIL_20 = 82;
   	public const int R2_MAIL_21 = 83;
    public const int R2_MAIL_24 = 84;
   	public const int R2_MAIL_25 = 85;
   	public const int R2_MAIL_26 = 86;
   	public const int R2_MAIL_27 = 87;
   	/// <summary>
   	/// After the mail entries the trigger numbers continue with single items, up to R2_LOAD at 94.
   	/// </summary>
   	public const int R2_COMPUTER = 88;
   	public const int R2_TELEPHONE = 89;
   	public const int R2_SUISOU = 90;

	public const int R2_DOOR = 91;
	public const int R2_WINDOW = 92;

	public const int R2_COM_MANU = 93;
	public const int R2_LOAD = 94;

	//追加
	public const int R2_TEL_SE = 96;


	//フラグ番号
	public const int MAIL_SOUSA_FLAG = 0;
	/// <summary>
	/// Flag indexes start at 0, so a new flag takes the next free index.
	/// </summary>
	public const int TEL_SE_FLAG = 1;

	/// <summary>
	/// FLAG_NUM is one past the highest flag index, so it equals the number of flag slots. A new
	/// flag must raise it too, or that flag's index will fall outside a store sized by it.
	/// </summary>
	public const int FLAG_NUM = 2;

	//値番号
	public const int R2_SCENE_FLAG = 0;
	/// <summary>
	/// TEL_SE here is value index 2 and is unrelated to the trigger R2_TEL_SE, which is 96. The two
	/// live in different ranges.
	/// </summary>
	public const int SEID = 1;
	public const int TEL_SE = 2;
	/// <summary>
	/// For every mail entry, the trigger number minus 49 gives its value index. For example,
	/// R2_SMAIL_02 is 52 and _R2_SMAIL_02 is 3, and R2_MAIL_27 is 87 and _R2_MAIL_27 is 38.
	/// Inserting an entry in one range without the matching entry in the other breaks this fixed
	/// gap.
	/// </summary>
	public const int _R2_SMAIL_02 = 3;
	public const int _R2_SMAIL_01 = 4;
	public const int _R2_MAIL_03 = 5;
	public const int _R2_SMAIL_03 = 6;
	public const int _R2_SMAIL_04 = 7;
	public const int _R2_MAIL_13 = 8;
	public const int _R2_SMAIL_05 = 9;
	public const int _R2_MAIL_17 = 10;
	public const int _R2_MAIL_18 = 11;
	public const int _R2_SMAIL_06 = 12;
	public const int _R2_MAIL_22 = 13;
	public const int _R2_SMAIL_07 = 14;
	public const int _R2_MAIL_23 = 15;
	public const int _R2_SMAIL_08 = 16;
	public const int _R2_MAIL_28 = 17;
	public const int _R2_MAIL_01 = 18;
	public const int _R2_MAIL_02 = 19;
	public const int _R2_MAIL_04 = 20;
	public const int _R2_MAIL_05 = 21;
	public const int _R2_MAIL_06 = 22;
	public const int _R2_MAIL_07 = 23;
	public const int _R2_MAIL_08 = 24;
	public const int _R2_MAIL_09 = 25;
	public const int _R2_MAIL_10 = 26;
	public const int _R2_MAIL_11 = 27;
	public const int _R2_MAIL_12 = 28;
	public const int _R2_MAIL_14 = 29;
	public const int _R2_MAIL_15 = 30;
	public const int _R2_MAIL_16 = 31;
	public const int _R2_MAIL_19 = 32;
	public const int _R2_MAIL_20 = 33;
	public const int _R2_MAIL_21 = 34;
	public const int _R2_MAIL_24 = 35;
	public const int _R2_MAIL_25 = 36;
	public const int _R2_MAIL_26 = 37;
	public const int _R2_MAIL_27 = 38;
	/// <summary>
	/// _R2_TUTO has no trigger of the same name, so it falls outside the mail mapping above.
	/// </summary>
	public const int _R2_TUTO = 39;

	//追加********************************************
	public const int VALUE_NUM = 40;

	/// <summary>
	/// SIZE_3D and SIZE_TY_3D hold the same pair, 288 by 232. Changing one does not change the
	/// other.
	/// </summary>
	public const int SIZE_3D_W = 288;
	public const int SIZE_3D_H = 232;

	public const int SIZE_TY_3D_W = 288;
	public const int SIZE_TY_3D_H = 232;

	public const int SIZE_MAIL_WIN_W = 288;
	/// <summary>
	/// Shares its 288 width with the 3D sizes, while its height of 335 is larger.
	/// </summary>
	public const int SIZE_MAIL_WIN_H = 335;

	public const int TEL_LOCK_W = 40;
	public const int TEL_LOCK_H = 160;

	/// <summary>
	/// Taken as a corner plus the size given in KS_LOCK_W and KS_LOCK_H, the area covers 25 to 75
	/// on one axis and 10 to 130 on the other.
	/// </summary>
	public const int KS_LOCK_X = 25;
	public const int KS_LOCK_Y = 10;

	public const int KS_LOCK_W = 50;
	public const int KS_LOCK_H = 120;

	/// <summary>
	/// Holds 49, the same number as the gap between mail trigger numbers and their value indexes.
	/// </summary>
	public const int D_NUM = 49;

	//OBJあて先
	public const string ADD_24 = "24 ward";
	public const string ADD_A3 = "area A3";
	public const string ADD_B1 = "area B1";
	public const string ADD_C3 = "area C3";
	public const string ADD_C4 = "area C4";
	public const string ADD_D1 = "area D1";
	public const string ADD_D2 = "area D2";
	public const string ADD_D4 = "area D4";
	public const string ADD_01_3 = "typhoon";
	public const string ADD_01_4 = "home";
	public const string ADD_02_3 = "24 precinct";
	public const string ADD_02_4 = "felonious";
	public const string ADD_06_3 = "jack hammer";
	public const string ADD_09_3 = "public street";
	public const string ADD_09_4 = "alley";
	public const string ADD_10_3 = "apricot square";
	public const string ADD_16_3 = "divisionSS";
	public const string ADD_16_4 = "villa yukimura";

	//字幕用
	public const string JIMAKU_24_1 = " Wednesday,30 JUN 1999";
	public const string JIMAKU_24_2 = "10:04 AM";
	public const string JIMAKU_24_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU_25_1 = "same-day";
	public const string JIMAKU_25_2 = "09:09 PM";
	public const string JIMAKU_25_3 = "ﾊﾞｰ ｢ｼﾞｬｯｸﾊﾏｰ｣";
	public const string JIMAKU_26_1 = "Thursday,1 JUL 1999";
	public const string JIMAKU_26_2 = "10:56 AM";
	public const string JIMAKU_26_3 = "ﾀｲﾌｰﾝ";

	public const string JIMAKU_27_1 = "same-day";
	public const string JIMAKU_27_2 = "02:21 PM";
	public const string JIMAKU_27_3 = "ｺｳｷｭｳ ｼﾞｭｳﾀｸﾁ";
	public const string JIMAKU_28_1 = "same-day";
	public const string JIMAKU_28_2 = "08:33 PM";
	public const string JIMAKU_28_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU_29_1 = "same-day";
	public const string JIMAKU_29_2 = "11:57 PM";
	public const string JIMAKU_29_3 = "ﾄｷｵ ﾙｰﾑ";
	public const string JIMAKU_30_1 = "Friday,2 JUL 1999";
	public const string JIMAKU_30_2 = "10:56 AM";
	public const string JIMAKU_30_3 = "ﾄｷｵ ﾙｰﾑ";
	public const string JIMAKU_31_1 = "same-day";
	public const string JIMAKU_31_2 = "11:51 AM";
	public const string JIMAKU_31_3 = "ﾄｷｵ ﾙｰﾑ";
	public const string JIMAKU_32_1 = "same-day";
	public const string JIMAKU_32_2 = "01:28 PM";
	public const string JIMAKU_32_3 = "ﾄｷｵ ﾙｰﾑ";
	public const string JIMAKU_33_1 = "same-day";
	public const string JIMAKU_33_2 = "03:45 PM";
	public const string JIMAKU_33_3 = "ﾏﾝｼｮﾝ｢ﾀｲﾌｰﾝ｣";
	public const string JIMAKU_34_1 = "same-day";
	public const string JIMAKU_34_2 = "08:30 PM";
	public const string JIMAKU_34_3 = "ﾄｷｵ ﾙｰﾑ";
	public const string JIMAKU_35_1 = "same-day";
	public const string JIMAKU_35_2 = "09:40 PM";
	public const string JIMAKU_35_3 = "ﾊﾞｰ ｢ｼﾞｬｯｸﾊﾏｰ｣";
	public const string JIMAKU_36_1 = "Saturday,3 JUL 1999";
	public const string JIMAKU_36_2 = "10:32 AM";
	public const string JIMAKU_36_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU_37_1 = "same-day";
	public const string JIMAKU_37_2 = "05:12 PM";
	public const string JIMAKU_37_3 = "ﾄｷｵ ﾙｰﾑ";
	public const string JIMAKU_38_1 = "same-day";
	public const string JIMAKU_38_2 = "10:02 PM";
	public const string JIMAKU_38_3 = "ﾊﾞｰ ｢ｼﾞｬｯｸﾊﾏｰ｣";
	public const string JIMAKU_39_1 = "midnight";
	public const string JIMAKU_39_2 = "00:42 AM";
	public const string JIMAKU_39_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU_40_1 = "Sunday,4 JUL 1999";
	public const string JIMAKU_40_2 = "01:58 PM";
	public const string JIMAKU_40_3 = "ﾄｷｵ ﾙｰﾑ";
	public const string JIMAKU_41_1 = "same-day";
	public const string JIMAKU_41_2 = "03:42 PM";
	public const string JIMAKU_41_3 = "ｺｳｴﾝ";
	public const string JIMAKU_42_1 = "same-day";
	public const string JIMAKU_42_2 = "11:09 PM";
	public const string JIMAKU_42_3 = "ﾊﾞｰ ｢ｼﾞｬｯｸﾊﾏｰ｣";
	public const string JIMAKU_43_1 = "Monday,5 JUL 1999";
	public const string JIMAKU_43_2 = "00:26 PM";
	public const string JIMAKU_43_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU_44_1 = "same-day";
	public const string JIMAKU_44_2 = "03:11 PM";
	public const string JIMAKU_44_3 = "24ｼｮ";
	public const string JIMAKU_45_1 = "midnight";
	public const string JIMAKU_45_2 = "02:08 AM";
	public const string JIMAKU_45_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU_46_1 = "Tuesday,6 JUL 1999";
	public const string JIMAKU_46_2 = "02:26 PM";
	public const string JIMAKU_46_3 = "ﾄｷｵ ﾙｰﾑ";
	/// <summary>
	/// Holds the same text as several numbered _3 captions, so a string comparison cannot tell it
	/// apart from them.
	/// </summary>
	public const string JIMAKU_TKROOM = "ﾄｷｵ ﾙｰﾑ";

	//PX ID
	public const int U_BAR_ROOM = 3072;
	public const int U_HARIKOMI_CAR = 3073;
	public const int U_KOUEN = 3074;
	public const int U_24_BILL = 3075;
	public const int U_TKO_POST = 3076;

	//PX ID Room2
	public const int U_TKO_ROOM2 = 3077;

	/// <summary>
	/// Small numbers that share no range with the PX IDs and are distinguished from them only by
	/// name.
	/// </summary>
	public const int CA_TKO_DOOR = 14;
	public const int CA_TKO_DOORC = 15;

	/// <summary>
	/// Start again at 0, so they overlap values used elsewhere in this class.
	/// </summary>
	public const int MM_TKO_DOOR = 0;
	public const int MA_TKO_DOOR = 1;
	public const int MA_TKO_DOORC = 2;

	/// <summary>
	/// In the room 2 group several names share one value. DOOR and MADO2 are both 0, and SCENE_PC2,
	/// DENWA2 and SCENE_TEL2 are all 3. Such names cannot be told apart by value, and two of them
	/// as case labels in one switch will not compile.
	/// </summary>
	public const int DOOR = 0;
	public const int MADO2 = 0;
	public const int SCENE_WIN2 = 5;
	public const int BIRIYARD2 = 1;
	public const int SCENE_PC2 = 3;
	public const int REIZOUKO2 = 2;
	public const int SCENE_SUI2 = 1;
	public const int DENWA2 = 3;
	public const int SCENE_TEL2 = 3;

	//PX ID Room3
	public const int U_TKO_ROOM3 = 3078;

	/// <summary>
	/// Room 3 repeats room 2's values exactly, apart from the name WINDOW3 in the 0 slot.
	/// </summary>
	public const int WINDOW3 = 0;
	public const int SCENE_WIN3 = 5;
	public const int BIRIYARD3 = 1;
	public const int SCENE_PC3 = 3;
	public const int REIZOUKO3 = 2;
	public const int SCENE_SUI3 = 1;
	public const int DENWA3 = 3;
	public const int SCENE_TEL3 = 3;

	//PX ID Room4
	public const int U_TKO_ROOM4 = 3079;

	/// <summary>
	/// Room 4 again uses the same values, with BRIYARD4 spelled as shown. Code that refers to it
	/// must use that exact name.
	/// </summary>
	public const int MADO4 = 0;
	public const int SCENE_WIN4 = 5;
	public const int BRIYARD4 = 1;
	public const int SCENE_PC4 = 3;
	public const int REIZOUKO4 = 2;
	public const int SCENE_SUI4 = 1;
	public const int DENWA4 = 3;
	public const int SCENE_TEL4 = 3;

	//PX ID Room5
	public const int U_TKO_ROOM5 = 3080;

	/// <summary>
	/// Room 5 repeats the same pattern, so a value alone does not reveal which room it came from.
	/// </summary>
	public const int MADO5 = 0;
	public const int SCENE_WIN5 = 5;
	public const int BIRIYARD5 = 1;
	public const int SCENE_PC5 = 3;
	public const int REIZOUKO5 = 2;
	public const int SCENE_SUI5 = 1;
	public const int DENWA5 = 3;
	public const int SCENE_TEL5 = 3;

	/// <summary>
	/// These two IDs continue the PX ID run right after U_TKO_ROOM5 at 3080.
	/// </summary>
	public const int U_TYFOON_BILL = 3081;
	public const int U_TYFOON_BILL2 = 3082;

}
