/// <summary>
/// Holds the same kinds of constants as RKAConst for another set of scenes: chained event ids, a
/// one-flag count, value slots, window sizes, caption and address strings, and scene ids with
/// nested numbers. Most ids are written as the previous name plus a step, so their values come from
/// declaration order rather than literals, and changing one step shifts every later id. The event
/// ids from C_SM_S5_0010 onward sit D_NUM, 47, above their underscore-prefixed value slots.
/// </summary>
public static class RLIConst
{
	/// <summary>
	/// Each id adds a step to the one before it: DEBUG is 0, LOAD_CTRL 1, D01S01 2, COMPUTER 3 and
	/// D01S01_02 4.
	/// </summary>
	public const int DEBUG = 0;
	public const int LOAD_CTRL = DEBUG + 1;
	public const int D01S01 = LOAD_CTRL + 1;
	public const int COMPUTER = D01S01 + 1;
	public const int D01S01_02 = COMPUTER + 1;
	/// <summary>
	/// The step of 7 puts SUISOU at 11, leaving 5 to 10 without names. Later larger steps do the
	/// same: D02S02 skips 19 to 20, D03S01_02 skips 25 to 26, D03S04 skips 30, D03S06 skips 34 to
	/// 36 and D04S02 skips 42 to 45.
	/// </summary>
	public const int SUISOU = D01S01_02 + 7;
	public const int D01S01_03 = SUISOU + 1;
	public const int D01S02 = D01S01_03 + 1;
	public const int D01S03 = D01S02 + 1;
	public const int D01S04 = D01S03 + 1;
	public const int D01S05 = D01S04 + 1;
	public const int D02S01 = D01S05 + 1;
	public const int D02S01_02 = D02S01 + 1;
	public const int D02S02 = D02S01_02 + 3;
	public const int D02S03 = D02S02 + 1;
	public const int D02S04 = D02S03 + 1;
	public const int D03S01 = D02S04 + 1;
	public const int D03S01_02 = D03S01 + 3;
	public const int D03S02 = D03S01_02 + 1;
	public const int D03S03 = D03S02 + 1;
	public const int D03S04 = D03S03 + 2;
	public const int D03S05 = D03S04 + 1;
	public const int D03S05_02 = D03S05 + 1;
	public const int D03S06 = D03S05_02 + 4;
	public const int D03S07 = D03S06 + 1;
	public const int D03S08 = D03S07 + 1;
	public const int D04S01 = D03S08 + 1;
	public const int D04S01_02 = D04S01 + 1;
	public const int D04S02 = D04S01_02 + 5;
	/// <summary>
	/// TELEPHONE resolves to 47 and WINDOW to 48, directly after D04S02 at 46.
	/// </summary>
	public const int TELEPHONE = D04S02 + 1;
	public const int WINDOW = TELEPHONE + 1;
	/// <summary>
	/// The C_ ids run from 49 to 67 in one unbroken chain. The _C_ slots below follow the same
	/// order, which keeps each pair exactly 47 apart.
	/// </summary>
	public const int C_SM_S5_0010 = WINDOW + 1;
	public const int C_SM_S5_0020 = C_SM_S5_0010 + 1;
	public const int C_SM_S5_0030 = C_SM_S5_0020 + 1;
	public const int C_SM_S5_0040 = C_SM_S5_0030 + 1;
	public const int C_SM_S5_0050 = C_SM_S5_0040 + 1;
	public const int C_SM_S5_0060 = C_SM_S5_0050 + 1;
	public const int C_SM_S5_0070 = C_SM_S5_0060 + 1;
	public const int C_M_S5_0010 = C_SM_S5_0070 + 1;
	public const int C_SM_0080 = C_M_S5_0010 + 1;
	public const int C_M_0020 = C_SM_0080 + 1;
	public const int C_M_S5_0030 = C_M_0020 + 1;
	public const int C_C_S5_0010 = C_M_S5_0030 + 1;
	public const int C_C_S5_0015 = C_C_S5_0010 + 1;
	public const int C_C_S5_0020 = C_C_S5_0015 + 1;
	public const int C_SM_0090 = C_C_S5_0020 + 1;
	public const int C_M_0050 = C_SM_0090 + 1;
	public const int C_M_0060 = C_M_0050 + 1;
	public const int C_M_0070 = C_M_0060 + 1;
	public const int C_SM_0100 = C_M_0070 + 1;
	// Used
	public const int MAIL_SOUSA_FLAG = 0;
	/// <summary>
	/// FLAG_NUM evaluates to 1, one past the single flag index, so it works as the length of a
	/// one-element flag array.
	/// </summary>
	public const int FLAG_NUM = MAIL_SOUSA_FLAG + 1;
	public const int R5_SCENE_FLAG = 0;
	public const int SEID = R5_SCENE_FLAG + 1;
	/// <summary>
	/// _C_SM_S5_0010 is slot 2 and C_SM_S5_0010 is 49, a gap of 47. The same gap holds all the way
	/// to _C_SM_0100 at 20 and C_SM_0100 at 67.
	/// </summary>
	public const int _C_SM_S5_0010 = SEID + 1;
	public const int _C_SM_S5_0020 = _C_SM_S5_0010 + 1;
	public const int _C_SM_S5_0030 = _C_SM_S5_0020 + 1;
	public const int _C_SM_S5_0040 = _C_SM_S5_0030 + 1;
	public const int _C_SM_S5_0050 = _C_SM_S5_0040 + 1;
	public const int _C_SM_S5_0060 = _C_SM_S5_0050 + 1;
	public const int _C_SM_S5_0070 = _C_SM_S5_0060 + 1;
	public const int _C_M_S5_0010 = _C_SM_S5_0070 + 1;
	public const int _C_SM_0080 = _C_M_S5_0010 + 1;
	public const int _C_M_0020 = _C_SM_0080 + 1;
	public const int _C_M_S5_0030 = _C_M_0020 + 1;
	public const int _C_C_S5_0010 = _C_M_S5_0030 + 1;
	public const int _C_C_S5_0015 = _C_C_S5_0010 + 1;
	public const int _C_C_S5_0020 = _C_C_S5_0015 + 1;
	public const int _C_SM_0090 = _C_C_S5_0020 + 1;
	public const int _C_M_0050 = _C_SM_0090 + 1;
	public const int _C_M_0060 = _C_M_0050 + 1;
	public const int _C_M_0070 = _C_M_0060 + 1;
	public const int _C_SM_0100 = _C_M_0070 + 1;
	/// <summary>
	/// VALUE_NUM is 21, one past _C_SM_0100, so an array of that length covers slots 0 to 20.
	/// </summary>
	public const int VALUE_NUM = _C_SM_0100 + 1;
	/// <summary>
	/// The size constants come in X/Y or W/H pairs. Most scene pairs are 288 by 232, T_R_SIZE_S is
	/// 210 by 132, and TABA_SIZE_S_X has no matching Y constant.
	/// </summary>
	public const int T_ROOM_SIZE_X = 288;
	public const int T_ROOM_SIZE_Y = 232;
	public const int T_R_SIZE_S_X = 210;
	public const int T_R_SIZE_S_Y = 132;
	public const int TYF_SIZE_X = 288;
	public const int TYF_SIZE_Y = 232;
	public const int SIZE_MAIL_WIN_W = 288;
	public const int SIZE_MAIL_WIN_H = 335;
	public const int T_CAR_SIZE_X = 288;
	public const int T_CAR_SIZE_Y = 232;
	public const int VAV_SIZE_X = 152;
	public const int VAV_SIZE_Y = 384;
	public const int BAR_SIZE_X = 288;
	public const int BAR_SIZE_Y = 232;
	public const int TABAKO_SIZE_X = 288;
	public const int TABAKO_SIZE_Y = 232;
	public const int TABA_SIZE_S_X = 152;
	public const int SSJ_SIZE_X = 288;
	public const int SSJ_SIZE_Y = 232;
	public const int SIZE_TEGAMI_WIN_W = 280;
	public const int SIZE_TEGAMI_WIN_H = 335;
	public const int ATORIE_SIZE_X = 288;
	public const int ATORIE_SIZE_Y = 232;
	/// <summary>
	/// Taken as X, Y, W and H, these describe a rectangle spanning 30 to 90 horizontally and 10 to
	/// 110 vertically.
	/// </summary>
	public const int BS_LOCK_X = 30;
	public const int BS_LOCK_Y = 10;
	public const int BS_LOCK_W = 60;
	public const int BS_LOCK_H = 100;
	public const int SIZE_MAIL_WIN2_W = 288;
	public const int SIZE_MAIL_WIN2_H = 340;
	public const int SIZE_NAR_WIN_W = 217;
	public const int SIZE_NAR_WIN_H = 310;
	/// <summary>
	/// D_NUM matches the gap between each C_ event id and its _C_ slot. For example, C_M_0020 is
	/// 58, and 58 minus 47 gives 11, which is _C_M_0020.
	/// </summary>
	public const int D_NUM = 47;
	// Date & Time
	public const string JIMAKU106_1 = "Monday,27 DEC 1999";
	public const string JIMAKU106_2 = "11:04 AM";
	public const string JIMAKU106_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU107_1 = "same-day";
	public const string JIMAKU107_2 = "01:11 PM";
	public const string JIMAKU107_3 = "ｸﾙﾏ ﾉ ﾅｶ";
	public const string JIMAKU107_4 = "ｲﾄﾞｳ ﾁｭｳ";
	public const string JIMAKU108_1 = "same-day";
	public const string JIMAKU108_2 = "02:34 PM";
	public const string JIMAKU108_3 = "ﾊﾞﾋﾞﾛﾝ";
	public const string JIMAKU109_1 = "same-day";
	public const string JIMAKU109_2 = "09:58 PM";
	public const string JIMAKU109_3 = "ﾊﾞｰ ｢ｼﾞｬｯｸﾊﾏｰ｣";
	public const string JIMAKU110_1 = "Tuesday,28 DEC 1999";
	public const string JIMAKU110_2 = "06:27 AM";
	public const string JIMAKU110_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU111_1 = "same-day";
	public const string JIMAKU111_2 = "09:27 AM";
	public const string JIMAKU111_3 = "ﾀﾊﾞｺﾔ ｢ﾏﾙﾎﾗﾝﾄﾞ｣";
	public const string JIMAKU112_1 = "same-day";
	public const string JIMAKU112_2 = "10:08 PM";
	public const string JIMAKU112_3 = "ﾊﾞｰ ｢ｼﾞｬｯｸﾊﾏｰ｣";
	public const string JIMAKU113_1 = "Wednesday,29 DEC 1999";
	public const string JIMAKU113_2 = "07:20 AM";
	public const string JIMAKU113_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU114_1 = "same-day";
	public const string JIMAKU114_2 = "02:34 PM";
	public const string JIMAKU114_3 = "ｱﾄﾘｴ ｢ｸﾞﾗｼﾞｵﾗｽ｣";
	public const string JIMAKU115_1 = "same-day";
	public const string JIMAKU115_2 = "04:01 PM";
	public const string JIMAKU115_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU116_1 = "same-day";
	public const string JIMAKU116_2 = "06:07 PM";
	public const string JIMAKU116_3 = "ｿｳｼｬｼﾞｮｳ ｱﾄﾁ";
	public const string JIMAKU117_1 = "same-day";
	public const string JIMAKU117_2 = "11:38 PM";
	public const string JIMAKU117_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU118_1 = "midnight";
	public const string JIMAKU118_2 = "02:10 AM";
	public const string JIMAKU118_3 = "ﾊﾞｰ ｢ｼﾞｬｯｸﾊﾏｰ｣";
	public const string JIMAKU119_1 = "Thursday,30 DEC 1999";
	public const string JIMAKU119_2 = "09:19 AM";
	public const string JIMAKU119_3 = "ﾀｲﾌｰﾝ";
	public const string JIMAKU120_1 = "Friday,31 DEC 1999";
	public const string JIMAKU120_2 = "11:57 PM";
	public const string JIMAKU120_3 = "ﾊﾞｰ ｢ｼﾞｬｯｸﾊﾏｰ｣";
	public const string JIMAKU120_4 = "2000ﾈﾝ ﾍ";
	// ADR Titles
	public const string ADR_24W = "24 ward";
	public const string ADR_AC4 = "area C4";
	public const string ADR_AD2 = "area D2";
	public const string ADR_AD4 = "area D4";
	public const string ADR_301 = "typhoon";
	public const string ADR_303 = "babylon S.C.";
	public const string ADR_305 = "work center";
	public const string ADR_306 = "jack hammer";
	public const string ADR_311 = "MULHOLLAND";
	public const string ADR_314 = "site of the Hitakatsu swichyard";
	public const string ADR_401 = "home";
	public const string ADR_405 = "gladiolus";
	public const string ADR_414 = "a vacancy";
	/// <summary>
	/// JIMAKU200_3 holds the same text as RKAConst.S1_1_3.
	/// </summary>
	public const string JIMAKU200_3 = "ﾄｷｵ ﾙｰﾑ";
	// Sceneries
	public const int U_TKO_ROOM2 = 0x0C00;
	/// <summary>
	/// In each room block, WIN, BIRIYARD, SUISO and TEL count 0 to 3. Each SCENE_ value beside them
	/// is a separate number (5, 3, 1, 3), and SCENE_PC and SCENE_TEL share 3.
	/// </summary>
	public const int WIN = 0;
	public const int SCENE_WIN = 5;
	public const int BIRIYARD = WIN + 1; // 1
	public const int SCENE_PC = 3;
	public const int SUISO = BIRIYARD + 1; // 2
	public const int SCENE_SUISO = 1;
	public const int TEL = SUISO + 1; // 3
	public const int SCENE_TEL = 3;
	// ソソクサルームforｱｷ子
	public const int U_TKO_ROOM3 = 0x0C01;
	/// <summary>
	/// ROOM3, ROOM4 and ROOM5 repeat the ROOM2 numbers exactly, with a digit suffix added. The four
	/// blocks differ only in their scene id.
	/// </summary>
	public const int WIN3 = 0;
	public const int SCENE_WIN3 = 5;
	public const int BIRIYARD3 = WIN3 + 1; // 1
	public const int SCENE_PC3 = 3;
	public const int SUISO3 = BIRIYARD3 + 1; // 2
	public const int SCENE_SUISO3 = 1;
	public const int TEL3 = SUISO3 + 1; // 3
	public const int SCENE_TEL3 = 3;
	// ソソクサルームEx
	public const int U_TKO_ROOM4 = 0x0C02;
	public const int WIN4 = 0;
	public const int SCENE_WIN4 = 5;
	public const int BIRIYARD4 = WIN4 + 1; // 1
	public const int SCENE_PC4 = 3;
	public const int SUISO4 = BIRIYARD4 + 1; // 2
	public const int SCENE_SUISO4 = 1;
	public const int TEL4 = SUISO4 + 1; // 3
	public const int SCENE_TEL4 = 3;
	// ソソクサ・モーテル
	public const int U_TKO_ROOM5 = 0x0C03;
	public const int WIN5 = 0;
	public const int SCENE_WIN5 = 5;
	public const int BIRIYARD5 = WIN5 + 1; // 1
	public const int SCENE_PC5 = 3;
	public const int SUISO5 = BIRIYARD5 + 1; // 2
	public const int SCENE_SUISO5 = 1;
	public const int TEL5 = SUISO5 + 1; // 3
	public const int SCENE_TEL5 = 3;
	// psycho
	public const int U_PSYCO = 0x0C04;
	public const int U_PSYCO2 = 0x0C05;
	public const int U_PSYCO3 = 0x0C06;
	public const int U_PSYCO4 = 0x0C07;
	// 車・引きBG
	public const int U_TKO_CAR = 0x0C08;
	public const int CA_CAR_LEAVE = 0;
	/// <summary>
	/// Each cut is the previous one plus 1, so CA_CAR_LEAVE2 resolves to 4, one more cut than
	/// SC_CELICA declares.
	/// </summary>
	public const int CA_CAR_LOOP = CA_CAR_LEAVE + 1; // 1
	public const int CA_CAR_LOOP2 = CA_CAR_LOOP + 1; // 2
	public const int CA_CAR_LOOP3 = CA_CAR_LOOP2 + 1; // 3
	public const int CA_CAR_LEAVE2 = CA_CAR_LOOP3 + 1; // 4
	
	public const int MM_CAR_BG = 0;
	public const int MA_CAR_BG = 0;
	/// <summary>
	/// MM_CAR_ counts parts 0, 1 and 2 by chaining, while every MA_CAR_ value is a literal 0.
	/// </summary>
	public const int MM_CAR_BODY = MM_CAR_BG + 1; // 1
	public const int MA_CAR_BODY = 0;
	public const int MM_CAR_TYRE = MM_CAR_BODY + 1; // 2
	public const int MA_CAR_TYRE = 0;
	// バビロン電気屋
	public const int U_VAVI_V = 0x0C09;
	/// <summary>
	/// The remaining scene ids continue from 0x0C09 through 0x0C0D without gaps.
	/// </summary>
	public const int U_BAR_ROOM = 0x0C0A;
	// たばこ屋
	public const int U_TABAKO = 0x0C0B;
	// おもちゃ屋
	public const int U_ATORIE = 0x0C0C;
	// ソーシャル上
	public const int U_SOUSHAJO = 0x0C0D;
}
