/*
 * Holds compile-time integer and string constants in several groups: special-event codes, flag
 * indices, work-slot indices, fade and window parameters, display strings, and per-scene point
 * numbers. Each group restarts its numbering, often from 0, so a value only means something
 * alongside the table or switch it is used with. The flag range ends with FLAG_NUM and the work
 * range with VALUE_NUM, and each of these equals the count of indices before it. Scene identifiers
 * are written as 3072 plus an offset, and each such identifier is followed by the small local
 * numbers used within that scene. Because C# const values are copied into the code that reads them
 * at compile time, changing one here means rebuilding everything that uses it.
 */
using UnityEngine;

public static class SpeConst
{
	/// <summary>
	/// Special-event codes run from 0 to 86 in declaration order with no gaps or repeats; they
	/// overlap the flag and work indices further down, so SPC_START, FLAG_GAME_OVER and WORK0 all
	/// equal 0.
	/// </summary>
	public const int SPC_START = 0;
	public const int SPC_EVENT_START = 1;
	public const int SPC_EVENT_LOAD = 2;
	public const int SPC_PRC1_AUTO = 3;
	public const int SPC_PRC2_AUTO = 4;
	public const int SPC_PRC4_AUTO = 5;
	public const int SPC_PRC5_AUTO = 6;
	public const int SPC_PRC6_AUTO = 7;
	public const int SPC_PRC8_AUTO = 8;
	public const int SPC_EV_S2_3_CHZU = 9;
	public const int SPC_EV_S2_4_CHZU = 10;
	public const int SPC_EV_S2_5_CHZU = 11;
	public const int SPC_EV_S2_5_SEI1 = 12;
	public const int SPC_EV_S2_5_SEI2 = 13;
	public const int SPC_EV_S2_5_DUMY = 14;
	public const int SPC_EV_S2_5_MORI = 15;
	public const int SPC_EV_S2_5_MORI2 = 16;
	public const int SPC_EV_S2_5_KOU = 17;
	public const int SPC_EV_S2_5_MIZO = 18;
	public const int SPC_EV_S2_5_WAIT = 19;
	public const int SPC_EV_S2_6_KOU = 20;
	public const int SPC_EV_S3_1_KYOU = 21;
	public const int SPC_EV_S3_2_KOTO = 22;
	public const int SPC_EV_S3_3_KOTO = 23;
	public const int SPC_EV_S3_3_KOTO_YES = 24;
	public const int SPC_EV_S3_3_KYOU = 25;
	public const int SPC_EV_S3_4_MORI = 26;
	public const int SPC_EV_S4_2_R402 = 27;
	public const int SPC_EV_S4_3_HIKA = 28;
	public const int SPC_EV_S4_4_PARK = 29;
	public const int SPC_EV_S4_5_ZANHIKA = 30;
	public const int SPC_EV_S5_2_START = 31;
	public const int SPC_EV_S6_2_KYOU = 32;
	public const int SPC_EV_S6_3_CAR = 33;
	public const int SPC_EV_S6_5_CHZU = 34;
	public const int SPC_EV_S6_6_HIKA = 35;
	public const int SPC_EV_S6_6_KOU = 36;
	public const int SPC_EV_S7_1_START = 37;
	public const int SPC_EV_S7_1_QUES = 38;
	public const int SPC_EV_S7_2_KOU = 39;
	public const int SPC_EV_S8_2_KYOU = 40;
	public const int SPC_EV_S8_3_FLOG = 41;
	/// <summary>
	/// From here the codes name rooms and moves instead of EV steps; SPC_ROOM101 through
	/// SPC_ROOM501 take 51 to 61 in room order, and SPC_ROOMKOU follows at 62.
	/// </summary>
	public const int SPC_AKIRAROOM = 42;
	public const int SPC_AKIRAROOM_DVDMAN = 43;
	public const int SPC_AKIRAROOM_DUMY1 = 44;
	public const int SPC_AKIRAROOM_DUMY2 = 45;
	public const int SPC_AKIRAROOM_EXIT = 46;
	public const int SPC_MOVEUPSTEP = 47;
	public const int SPC_MOVEDOWNSTEP = 48;
	public const int SPC_KICHI_INPOINT = 49;
	public const int SPC_TYPHOON1F = 50;
	public const int SPC_ROOM101 = 51;
	public const int SPC_ROOM201 = 52;
	public const int SPC_ROOM202 = 53;
	public const int SPC_ROOM203 = 54;
	public const int SPC_ROOM301 = 55;
	public const int SPC_ROOM302 = 56;
	public const int SPC_ROOM303 = 57;
	public const int SPC_ROOM401 = 58;
	public const int SPC_ROOM402 = 59;
	public const int SPC_ROOM403 = 60;
	public const int SPC_ROOM501 = 61;
	public const int SPC_ROOMKOU = 62;
	public const int SPC_TYPELV = 63;
	public const int SPC_TYPTOPARK = 64;
	public const int SPC_PARKTOTYP = 65;
	public const int SPC_GARDTOPARK = 66;
	public const int SPC_PARKTOGARD = 67;
	public const int SPC_TYPROOMIN01 = 68;
	public const int SPC_TYPROOMIN02 = 69;
	public const int SPC_TYPROOMIN03 = 70;
	public const int SPC_ROOMOUT = 71;
	public const int SPC_POLIC24_SLY1 = 72;
	public const int SPC_POLIC24_EXIT = 73;
	public const int SPC_PIC24_R_ROOM = 74;
	public const int SPC_MOVECANCEL = 75;
	/// <summary>
	/// The four answer codes are consecutive, 76 to 79, so SPC_ANSA plus 2 gives SPC_ANSC (78), and
	/// SPC_ANSTIMEOVER directly follows them.
	/// </summary>
	public const int SPC_ANSA = 76;
	public const int SPC_ANSB = 77;
	public const int SPC_ANSC = 78;
	public const int SPC_ANSTIMEOVER = 79;
	public const int SPC_DISPOVERVIEW = 80;
	public const int SPC_LOADSCNSET = 81;
	public const int SPC_TOOL_PARKKEY = 82;
	public const int SPC_TOOL_KICHIMAP = 83;
	public const int SPC_PARTYCONTCHZU = 84;
	public const int SPC_CURTAINOPCL = 85;
	public const int TRANSIT = 86;
	
	
	/// <summary>
	/// Flag indices restart at 0; the first 35 of them, FLAG_GAME_OVER (0) through EV_FLAG_P6_501
	/// (34), are individual flags, and ACH_CHK_START at 35 opens a run of 50 checkpoint flags.
	/// </summary>
	public const int FLAG_GAME_OVER = 0;
	public const int FLAG_3DEND_CHK1 = 1;
	public const int FLAG_3DEND_CHK2 = 2;
	public const int FLAG_GO_PARKING = 3;
	public const int EV_FLAG2_3_CZ = 4;
	public const int EV_FLAG2_3_DVD = 5;
	public const int EV_FLAG2_5_CZ = 6;
	public const int EV_FLAG2_5_S1 = 7;
	public const int EV_FLAG2_5_S2 = 8;
	public const int EV_FLAG2_5_M2 = 9;
	public const int EV_FLAG2_5_DUMY = 10;
	public const int EV_FLAG2_5_KOU = 11;
	public const int EV_FLAG3_2_KOTO = 12;
	public const int EV_FLAG3_3_EXIT = 13;
	public const int EV_FLAG4_2_ROOM = 14;
	public const int EV_FLAG6_5_HIKA = 15;
	public const int EV_FLAG6_6_KOU = 16;
	public const int EV_FLAG6_6_END = 17;
	public const int EV_FLAG6_2_EXIT = 18;
	public const int EV_FLAG_4_5_ZANHIKA = 19;
	public const int FLAG_GET_KICHI_MAP = 20;
	public const int FLAG_PARK_DONTMOVE = 21;
	public const int FLAG_GET_PARK_KEY = 22;
	public const int FLAG_START_SEARCHING = 23;
	/// <summary>
	/// One flag per room from 24 to 34, in the same room order as SPC_ROOM101 to SPC_ROOM501, so
	/// each is 27 below its SPC_ROOM code: EV_FLAG_P6_303 is 30 and SPC_ROOM303 is 57.
	/// </summary>
	public const int EV_FLAG_P6_101 = 24;
	public const int EV_FLAG_P6_201 = 25;
	public const int EV_FLAG_P6_202 = 26;
	public const int EV_FLAG_P6_203 = 27;
	public const int EV_FLAG_P6_301 = 28;
	public const int EV_FLAG_P6_302 = 29;
	public const int EV_FLAG_P6_303 = 30;
	public const int EV_FLAG_P6_401 = 31;
	public const int EV_FLAG_P6_402 = 32;
	public const int EV_FLAG_P6_403 = 33;
	public const int EV_FLAG_P6_501 = 34;
	/// <summary>
	/// ACH_CHK_START also serves as the first checkpoint, so ACH_CHK_1F_P1 is 35 too; each later
	/// name adds its position in the run, for example ACH_CHK_402_P1 = 35 + 32 = 67.
	/// </summary>
	public const int ACH_CHK_START = 35;
	public const int ACH_CHK_1F_P1 = ACH_CHK_START + 0;
	public const int ACH_CHK_1F_P2 = ACH_CHK_START + 1;
	public const int ACH_CHK_1F_P3 = ACH_CHK_START + 2;
	public const int ACH_CHK_1F_P4 = ACH_CHK_START + 3;
	public const int ACH_CHK_1F_P5 = ACH_CHK_START + 4;
	public const int ACH_CHK_1F_P6 = ACH_CHK_START + 5;
	public const int ACH_CHK_1F_P7 = ACH_CHK_START + 6;
	public const int ACH_CHK_2F_P1 = ACH_CHK_START + 7;
	public const int ACH_CHK_2F_P2 = ACH_CHK_START + 8;
	public const int ACH_CHK_2F_P3 = ACH_CHK_START + 9;
	public const int ACH_CHK_2F_P4 = ACH_CHK_START + 10;
	public const int ACH_CHK_2F_P5 = ACH_CHK_START + 11;
	public const int ACH_CHK_2F_P6 = ACH_CHK_START + 12;
	public const int ACH_CHK_2F_P7 = ACH_CHK_START + 13;
	/// <summary>
	/// Floors 1F to 4F have seven checkpoints each, taking offsets 0 to 27; 3F starts at 35 + 14 =
	/// 49.
	/// </summary>
	public const int ACH_CHK_3F_P1 = ACH_CHK_START + 14;
	public const int ACH_CHK_3F_P2 = ACH_CHK_START + 15;
	public const int ACH_CHK_3F_P3 = ACH_CHK_START + 16;
	public const int ACH_CHK_3F_P4 = ACH_CHK_START + 17;
	public const int ACH_CHK_3F_P5 = ACH_CHK_START + 18;
	public const int ACH_CHK_3F_P6 = ACH_CHK_START + 19;
	public const int ACH_CHK_3F_P7 = ACH_CHK_START + 20;
	public const int ACH_CHK_4F_P1 = ACH_CHK_START + 21;
	public const int ACH_CHK_4F_P2 = ACH_CHK_START + 22;
	public const int ACH_CHK_4F_P3 = ACH_CHK_START + 23;
	public const int ACH_CHK_4F_P4 = ACH_CHK_START + 24;
	public const int ACH_CHK_4F_P5 = ACH_CHK_START + 25;
	public const int ACH_CHK_4F_P6 = ACH_CHK_START + 26;
	public const int ACH_CHK_4F_P7 = ACH_CHK_START + 27;
	/// <summary>
	/// 5F has only four checkpoints, at offsets 28 to 31, so the 402 group begins right after them
	/// at offset 32.
	/// </summary>
	public const int ACH_CHK_5F_P1 = ACH_CHK_START + 28;
	public const int ACH_CHK_5F_P2 = ACH_CHK_START + 29;
	public const int ACH_CHK_5F_P3 = ACH_CHK_START + 30;
	public const int ACH_CHK_5F_P4 = ACH_CHK_START + 31;
	public const int ACH_CHK_402_P1 = ACH_CHK_START + 32;
	public const int ACH_CHK_402_P2 = ACH_CHK_START + 33;
	public const int ACH_CHK_402_P3 = ACH_CHK_START + 34;
	public const int ACH_CHK_402_P4 = ACH_CHK_START + 35;
	public const int ACH_CHK_402_P5 = ACH_CHK_START + 36;
	public const int ACH_CHK_402_P6 = ACH_CHK_START + 37;
	public const int ACH_CHK_402_P7 = ACH_CHK_START + 38;
	public const int ACH_CHK_402_P8 = ACH_CHK_START + 39;
	/// <summary>
	/// The PARK group holds ten checkpoints at offsets 40 to 49, the largest group;
	/// ACH_CHK_PARK_P10 lands on 35 + 49 = 84.
	/// </summary>
	public const int ACH_CHK_PARK_P1 = ACH_CHK_START + 40;
	public const int ACH_CHK_PARK_P2 = ACH_CHK_START + 41;
	public const int ACH_CHK_PARK_P3 = ACH_CHK_START + 42;
	public const int ACH_CHK_PARK_P4 = ACH_CHK_START + 43;
	public const int ACH_CHK_PARK_P5 = ACH_CHK_START + 44;
	public const int ACH_CHK_PARK_P6 = ACH_CHK_START + 45;
	public const int ACH_CHK_PARK_P7 = ACH_CHK_START + 46;
	public const int ACH_CHK_PARK_P8 = ACH_CHK_START + 47;
	public const int ACH_CHK_PARK_P9 = ACH_CHK_START + 48;
	public const int ACH_CHK_PARK_P10 = ACH_CHK_START + 49;
	/// <summary>
	/// ACH_CHK_END is a literal and not an expression; it equals ACH_CHK_PARK_P10 (84). Appending a
	/// checkpoint means raising it and FLAG_NUM by hand, or else the new index would equal or pass
	/// FLAG_NUM.
	/// </summary>
	public const int ACH_CHK_END = 84;
	/// <summary>
	/// One past the highest flag index: 84 + 1 = 85, which is the number of flags counted from 0.
	/// </summary>
	public const int FLAG_NUM = 85;
	
	
	/// <summary>
	/// Work-slot indices restart at 0 and run to 23 with no gaps, so they reuse the values of the
	/// flag indices and special-event codes above.
	/// </summary>
	public const int WORK0 = 0;
	public const int WORK1 = 1;
	public const int WORK2 = 2;
	public const int WORK3 = 3;
	public const int SPCSNAFLG = 4;
	public const int SPCWORK = 5;
	public const int LTBCF_POSX = 6;
	public const int LTBCF_POSY = 7;
	public const int EVINIWORK = 8;
	public const int EVWORK2_3_CZ = 9;
	public const int EVWORK2_5_S1 = 10;
	public const int EVWORK2_5_S2 = 11;
	public const int EVWORK2_5_M2 = 12;
	public const int EVWORK2_5_MZ = 13;
	public const int EVWORK2_3_DM = 14;
	public const int EVWORK3_3_NAKA = 15;
	/// <summary>
	/// WORKNOWSTEP, WORKNOWPROC, WORKNOWSCN and WORKNOWROOM sit next to each other at 16 to 19,
	/// followed by the quiz, answer and load-check slots at 20 to 22.
	/// </summary>
	public const int WORKNOWSTEP = 16;
	public const int WORKNOWPROC = 17;
	public const int WORKNOWSCN = 18;
	public const int WORKNOWROOM = 19;
	public const int WORKQUIZ = 20;
	public const int WORKANS = 21;
	public const int WORKLOADCHK = 22;
	public const int WORKNOWPOS = 23; //現在地を保存しておくためのワーク
	/// <summary>
	/// One past WORKNOWPOS (23); a slot added after it also needs VALUE_NUM moved to 25.
	/// </summary>
	public const int VALUE_NUM = 24;
	

	
	
	/// <summary>
	/// Timing and speed parameters whose units are not fixed by this class; only the callers decide
	/// whether a larger value means faster or slower.
	/// </summary>
	public const int SPC_VIS_FADE_TIME = 6;
	public const int SPC_TYP_FADE_SPEED = 10;
	public const int SPC_STEP_SPEED = 75;
	/// <summary>
	/// The three SPC_TYP_COL values are named R, G and B and each fits in 0 to 255; Unity's Color32
	/// accepts them as they are, while Color needs each divided by 255, e.g. 160 / 255 ≈ 0.627.
	/// </summary>
	public const int SPC_TYP_COL_R = 160;
	public const int SPC_TYP_COL_G = 180;
	public const int SPC_TYP_COL_B = 200;
	/// <summary>
	/// These hold the same 140 by 380 as SPC_HW_W and SPC_HW_H below; because they are separate
	/// constants, editing one pair leaves the other unchanged.
	/// </summary>
	public const int SPC_TYP_WSIZE_W = 140;
	public const int SPC_TYP_WSIZE_H = 380;
	/// <summary>
	/// An int rather than a bool, so any test against it is a numeric comparison with 0.
	/// </summary>
	public const int SPC_DEBUG_PRINT = 0;

	/// <summary>
	/// Quiz coordinates: one X of 320 and Y values of 320 or 480; L5Y through L8Y share 480, so
	/// changing one of them does not move the others.
	/// </summary>
	public const int QUIZ_L16X = 320;
	public const int QUIZ_L21Y = 320;
	public const int QUIZ_L5Y = 480;
	public const int QUIZ_L6Y = 480;
	public const int QUIZ_L7Y = 480;
	public const int QUIZ_L8Y = 480;
	
	/// <summary>
	/// SPC_WW is 288 by 238, and SPC_HW repeats SPC_TYP_WSIZE's 140 by 380.
	/// </summary>
	public const int SPC_WW_W = 288;
	public const int SPC_WW_H = 238;
	public const int SPC_HW_W = 140;
	public const int SPC_HW_H = 380;
	/// <summary>
	/// The three fade speeds are 4, 1 and 2, with SPEED0 the largest of them; they are not in
	/// ascending order by their suffix.
	/// </summary>
	public const int SPC_FADE_SPEED0 = 4;                 // フェード機能  パラメータ
	public const int SPC_FADE_SPEED1 = 1; 
	public const int SPC_FADE_SPEED2 = 2; 
	public const int SPC_WINOC_SPEED_DEF = 10;     // カーテン
	
	/// <summary>
	/// A second colour laid out the same way as SPC_TYP_COL, 136, 120, 0, with a blue component of
	/// zero.
	/// </summary>
	public const int SPC_BG_COL_R = 136;
	public const int SPC_BG_COL_G = 120;
	public const int SPC_BG_COL_B = 0;
	public const int SPC_TYP_DIVISON = 32000;
	
	
	//各フロアのインフォメーション情報
	public const string INFO_1 = "24 ward";
	/// <summary>
	/// Area labels are grouped by the digit after INFO_ (2, 3, 4); INFO_4_1F through INFO_4_5F are
	/// bare floor names.
	/// </summary>
	public const string INFO_2_A3 = "area A3";
	public const string INFO_2_B1 = "area B1";
	public const string INFO_2_B2 = "area_B2";
	public const string INFO_2_C1 = "area C1";
	public const string INFO_2_D4 = "area D4";
	public const string INFO_3_PREC = "24 precinct";
	public const string INFO_3_DVSS = "divisionSS";
	public const string INFO_3_DV12 = "division12";
	public const string INFO_3_TYP = "typhoon";
	public const string INFO_3_APRI = "apricot street";
	public const string INFO_4_DPT1 = "felonious dpt.1";
	public const string INFO_4_DPT2 = "felonious dpt.2";
	public const string INFO_4_LOUN = "lounge";
	public const string INFO_4_YUKI = "villa yukimura";
	public const string INFO_4_HOME = "home";
	public const string INFO_4_1F = "1F";
	public const string INFO_4_2F = "2F";
	public const string INFO_4_3F = "3F";
	public const string INFO_4_4F = "4F";
	public const string INFO_4_5F = "5F";
	public const string INFO_4_COUR = "courtyart";
	public const string INFO_4_PARK = "parking area";
	public const string INFO_4_ALLE = "alley";
	
	/// <summary>
	/// Date titles are keyed by a two-digit suffix; TTL_D_SAME holds a fixed word instead of a date
	/// and has no number.
	/// </summary>
	public const string TTL_D_SAME = "same-day";
	public const string TTL_D_32 = "Wednesday 30,JUN,1999";
	public const string TTL_D_33 = "Friday 2,JUL,1999";
	public const string TTL_D_44 = "Saturday 3,JUL,1999";
	public const string TTL_D_50 = "Sunday 4,JUL,1999";
	public const string TTL_D_52 = "Monday 5,JUL,1999";
	public const string TTL_D_59 = "Tuesday 6,JUL,1999";
	public const string TTL_D_61 = "Wednesday 7,JUL,1999";
	
	/// <summary>
	/// Time titles share suffixes with the dates wherever both exist (32, 33, 44, 50, 52, 59, 61);
	/// suffixes such as 34, 36 and 46 have a time but no date. Every string uses the form hh:mm
	/// followed by AM or PM.
	/// </summary>
	public const string TTL_T_32 = "00:06 PM";
	public const string TTL_T_33 = "02:14 PM";
	public const string TTL_T_34 = "03:40 PM";
	public const string TTL_T_36 = "04:21 PM";
	public const string TTL_T_44 = "08:32 AM";
	public const string TTL_T_46 = "09:40 AM";
	public const string TTL_T_47 = "10:00 AM";
	public const string TTL_T_48 = "10:11 AM";
	public const string TTL_T_49 = "06:08 PM";
	public const string TTL_T_50 = "10:38 AM";
	public const string TTL_T_52 = "04:31 AM";
	public const string TTL_T_53 = "08:40 AM";
	public const string TTL_T_55 = "11:55 AM";
	public const string TTL_T_56 = "10:02 AM";
	public const string TTL_T_59 = "05:00 PM";
	public const string TTL_T_60 = "06:03 PM";
	public const string TTL_T_61 = "08:27 PM";
	public const string TTL_T_64 = "08:07 AM";
	public const string TTL_T_65 = "07:10 AM";
	
	/// <summary>
	/// Place titles are written in half-width katakana, some with half-width corner brackets; each
	/// such character takes three bytes in UTF-8, so character and byte lengths differ.
	/// </summary>
	public const string TTL_P_KOKYU = "ｺｳｷｭｳ ｼﾞｭｳﾀｸﾁ";
	public const string TTL_P_TAKU = "ｼﾞﾀｸ ﾏﾝｼｮﾝ";
	public const string TTL_P_ROOM = "ﾏｲﾙｰﾑ";
	public const string TTL_P_TYPOON = "ﾏﾝｼｮﾝ｢ﾀｲﾌｰﾝ｣";
	public const string TTL_P_TYP1F = "｢ﾀｲﾌｰﾝ｣1F";
	public const string TTL_P_TYP2F = "｢ﾀｲﾌｰﾝ｣2F";
	public const string TTL_P_TYP3F = "｢ﾀｲﾌｰﾝ｣3F";
	public const string TTL_P_TYP4F = "｢ﾀｲﾌｰﾝ｣4F";
	public const string TTL_P_TYP5F = "｢ﾀｲﾌｰﾝ｣5F";
	public const string TTL_P_TYP_NIWA = "｢ﾀｲﾌｰﾝ｣ﾅｶﾆﾜ";
	public const string TTL_P_TYP_PAK = "｢ﾀｲﾌｰﾝ｣ﾁｭｳｼｬｼﾞｮｳ";
	public const string TTL_P_POL24 = "24ｼｮ";
	public const string TTL_P_KYOU = "ｷｮｳｱｸﾊﾝｻﾞｲ 1ｶ";
	public const string TTL_P_R402 = "402 ｺﾞｳｼﾂ";
	public const string TTL_P_AJITO = "ﾋﾐﾂｷﾁ";
	public const string TTL_P_RROOM = "ｷｭｳｹｲｼﾂ";
	
	/// <summary>
	/// TTL_I_HARI2 begins with the full text of TTL_I_HARI and then adds more.
	/// </summary>
	public const string TTL_I_HARI = "ﾊﾘｺﾐ";
	public const string TTL_I_HARI2 = "ﾊﾘｺﾐ ﾌﾂｶｺﾞ";
	public const string TTL_I_KROOM = "ｼｮｳﾈﾝ ﾉ ｵﾀｸ";
	public const string TTL_I_MOTE = "ﾓﾃﾅｼ";
	
	/// <summary>
	/// The panorama base is 3072, followed by six panorama indices 0 to 5 that are not in the
	/// numeric order of their names (TYP_PANO_1_1 is 3, between 13 and 9); TYP_TRANSIT is the base
	/// plus one, 3073.
	/// </summary>
	public const int SPC_TYP_PANORAMA = 3072;
	public const int TYP_PANO_1 = 0;
	public const int TYP_PANO_5 = 1;
	public const int TYP_PANO_13 = 2;
	public const int TYP_PANO_1_1 = 3;
	public const int TYP_PANO_9 = 4;
	public const int TYP_PANO_11 = 5;
	public const int TYP_TRANSIT = 3073;
	
	
	
	//上昇ドアのID
	public const int ID_CA_1F2F = 0;
	/// <summary>
	/// Door IDs 0 to 7: the first four name upward pairs and the last four downward pairs, but
	/// neither half follows floor order (4F5F is 1, 2F3F is 3), so an ID cannot be computed from
	/// floor numbers.
	/// </summary>
	public const int ID_CA_4F5F = 1;
	public const int ID_CA_3F4F = 2;
	public const int ID_CA_2F3F = 3;
	public const int ID_CA_2F1F = 4;
	public const int ID_CA_3F2F = 5;
	public const int ID_CA_4F3F = 6;
	public const int ID_CA_5F4F = 7;
	
	//1室目のエレベーター反応ポイントの定数
	public const int PSYCHO_B0 = 0;
	/// <summary>
	/// PSYCHO_2F equals PSYCHO_B0 (both 0) and PSYCHO_4F is a plain 1; only the names after them
	/// are offsets from PSYCHO_B0, e.g. PSYCHO_1F_1 = 0 + 9 = 9, so changing PSYCHO_B0 moves those
	/// but not 2F or 4F. Offsets 2, 3 and 8 go unused.
	/// </summary>
	public const int PSYCHO_2F = 0;
	public const int PSYCHO_4F = 1;
	public const int PSYCHO_1F = PSYCHO_B0 + 4;
	public const int PSYCHO_5F = PSYCHO_B0 + 5;
	public const int PSYCHO_3F = PSYCHO_B0 + 6;
	public const int PSYCHO_5F_1 = PSYCHO_B0 + 7;
	public const int PSYCHO_1F_1 = PSYCHO_B0 + 9;
	public const int PSYCHO_2F_1 = PSYCHO_B0 + 10;
	public const int PSYCHO_3F_1 = PSYCHO_B0 + 11;
	public const int PSYCHO_4F_1 = PSYCHO_B0 + 12;

	/************************************/
	/*     タイフーンマンションの１Ｆ    */
	/************************************/
	public const int SPC_2_TYPHOON1F = 3072 + 2;		//プロセス２でのタイフーンマンションの１Ｆ
	/// <summary>
	/// Scene IDs in the blocks from here to the end add a literal 3072, not SPC_TYP_PANORAMA, so
	/// editing that constant leaves them fixed. Across this class they run 3074 to 3095 with no
	/// repeats. Local numbers may repeat within a block: TYPELV1F and SPC_ROOM_IN_101 are both 2.
	/// </summary>
	public const int TYPELV1F = 2; 			//１階のエレベーター
	public const int SPC_ROOM_IN_101 = (2);	//タイフーンマンションの中にある　101号室
	public const int SPC_TYP_TO_PARK = 5;	//ロビーから駐車場
	public const int SPC_P2_MOVE_UP1F = 6;	//１Ｆから移動しようとしたら・・・のポイント
	/// <summary>
	/// Block and room numbers form a second pair, 1 and 14, declared apart from the point numbers
	/// above.
	/// </summary>
	public const int TYP_1F_BLOCK1 = (1);	        	// タイフーン１Ｆ
		public const int TYP_ROOM101 = (14);    	// タイ１Ｆ   101
	/************************************/
	/*     タイフーンマンションの２Ｆ    */
	/************************************/
	public const int SPC_2_TYPHOON2F = 3072 + 3;	//プロセス２でのタイフーンマンションの２Ｆ
	/// <summary>
	/// Floors 2 to 4 share one numbering: moving down is 1 and moving up is 2; room entries map
	/// rooms ending in 02 to 3, 03 to 4 and 01 to 6; TYP_ROOM values map 01 to 7, 02 to 8 and 03 to
	/// 9. Here TYPELV2F shares 3 with SPC_ROOM_IN_202.
	/// </summary>
	public const int TYPROOM202 = 0;		//タイフーンマンションの2F
	public const int TYPELV2F = 3;			//タイフーンマンションの２Ｆにあるエレベーター
	public const int SPC_P2_MOVE_DW2F = 1;	//1Fに移動
	public const int SPC_P2_MOVE_UP2F = 2;	//２F上階移動時
	public const int SPC_ROOM_IN_202 = 3;		//タイフーンマンションの2F　202号室
	public const int SPC_ROOM_IN_203 = 4;		//タイフーンマンションの2F　203号室
	public const int SPC_ROOM_IN_201 = 6;		//タイフーンマンションの2F　201号室
	public const int TYP_2F_BLOCK2 = (2);	        	// タイフーン２Ｆ	
	public const int TYP_ROOM202 = (8);      //タイ２Ｆ   202
	public const int TYP_ROOM203 = (9);      //タイ２Ｆ   203
	/******************************************/
	public const int TYP_2F_BLOCK3 = (3);		// タイフーン２Ｆ
		public const int TYP_ROOM201 = (7);	// タイ２Ｆ   201
	/************************************/
	/*     タイフーンマンションの３Ｆ    */
	/************************************/
	public const int SPC_2_TYPHOON3F = 3072 + 4;	//プロセス２でのタイフーンマンションの３Ｆ
	/// <summary>
	/// TYPROOM numbers here count 303, 302 and 301 as 1, 2 and 3, while 4F counts 403, 402 and 401
	/// as 0, 1 and 2; TYPELV3F is 0 but TYPELV4F is 3, so these values differ from floor to floor.
	/// </summary>
	public const int TYPELV3F = 0;	//タイフーンマンションの３Ｆにあるエレベーター
	public const int TYPROOM303 = 1;		//タイフーンマンションの3F
	public const int TYPROOM302 = 2;		//タイフーンマンションの3F
	public const int TYPROOM301 = 3;		//タイフーンマンションの3F
	public const int SPC_P2_MOVE_DW3F = 1;	//2Fに移動
	public const int SPC_P2_MOVE_UP3F = 2;	//３F上階移動時
	public const int SPC_ROOM_IN_302 = 3;		//タイフーンマンションの3F　302号室
	public const int SPC_ROOM_IN_303 = 4;		//タイフーンマンションの3F　303号室
	public const int SPC_ROOM_IN_301 = 6;		//タイフーンマンションの3F　301号室
	public const int TYP_3F_BLOCK2 = (2);	        	// タイフーン３Ｆ
		public const int TYP_ROOM302 = (8);      //タイ３Ｆ   302
		public const int TYP_ROOM303 = (9);      //タイ３Ｆ   303
	/******************************************/
	public const int TYP_3F_BLOCK3 = (3);		// タイフーン３Ｆ
		public const int TYP_ROOM301 = (7);	// タイ３Ｆ   301
	/************************************/
	/*     タイフーンマンションの４Ｆ    */
	/************************************/
	public const int SPC_2_TYPHOON4F = 3072 + 5;	//プロセス２でのタイフーンマンションの４Ｆ
	public const int TYPROOM403 = 0;		//タイフーンマンションの4F
	public const int TYPROOM402 = 1;		//タイフーンマンションの4F
	public const int TYPROOM401 = 2;		//タイフーンマンションの4F
	public const int TYPELV4F = 3;	//タイフーンマンションの４Ｆにあるエレベーター
	public const int SPC_P2_MOVE_DW4F = 1;	//3Fに移動
	public const int SPC_P2_MOVE_UP4F = 2;	//上階に移動した時
	public const int SPC_ROOM_IN_402 = 3;		//タイフーンマンションの4F　402号室
	public const int SPC_ROOM_IN_403 = 4;		//タイフーンマンションの4F　403号室
	public const int SPC_ROOM_IN_401 = 6;		//タイフーンマンションの4F　401号室
	public const int TYP_4F_BLOCK2 = (2);	        	// タイフーン４Ｆ
		public const int TYP_ROOM402 = (8);      //タイ４Ｆ   402
		public const int TYP_ROOM403 = (9);      //タイ４Ｆ   403
	/******************************************/
	public const int TYP_4F_BLOCK3 = (3);		// タイフーン４Ｆ
		public const int TYP_ROOM401 = (7);	// タイ４Ｆ   401
	/************************************/
	/*     タイフーンマンションの５Ｆ    */
	/************************************/
	public const int SPC_2_TYPHOON5F = 3072 + 6;	//プロセス２でのタイフーンマンションの５Ｆ
	/// <summary>
	/// 5F has a single room, TYPROOM501 0 and TYP_ROOM501 5; TYPELV5F and SPC_P2_MOVE_DW5F share 1,
	/// and no upward move is defined.
	/// </summary>
	public const int TYPROOM501 = 0;
	public const int TYPELV5F = 1;	//タイフーンマンションの５Ｆ
	public const int SPC_P2_MOVE_DW5F = 1;	//4Fに移動
	public const int SPC_ROOM_IN_501 = 3;		//タイフーンマンションの5F　501号室
	public const int TYP_5F_BLOCK3 = (3);	// タイフーン５Ｆ
		public const int TYP_ROOM501 = (5); // タイ５Ｆ   501
	/************************************/
	/*      タイフーンマンションの101    */
	/************************************/
	public const int SPC_5_TROOM101 = 3072 + 7;
	/// <summary>
	/// The scenes for rooms 101 and 301 (3079 and 3080) each define only an OUT point, at 0.
	/// </summary>
	public const int SPC_ROOM101_OUT = 0;		//タイフーンマンションの101の一番向かって右
	/************************************/
	/*      タイフーンマンションの301    */
	/************************************/
	public const int SPC_5_TROOM301 = 3072 + 8;
	public const int SPC_ROOM301_OUT = 0;		//タイフーンマンションの301の一番向かって右
	
	/************************************/
	/*      タイフーンマンションの402    */
	/************************************/
	public const int SPC_5_TROOM402 = 3072 + 9;	//タイフーンマンションの402号室（犯人のアジト）
	public const int SPC_ROOM402_OUT = 0;		//402号室の入り口
	
	/// <summary>
	/// After SPC_ROOM402_OUT at 0, the ROOM_KOU points take 4, 5 and 6; 1 to 3 are unused in this
	/// block.
	/// </summary>
	public const int ROOM_KOU_SPEAK = 4;	//合言葉で4
	public const int ROOM_KOU_DOR = 5;		//部屋の扉5
	public const int ROOM_KOU_EVENT00 = 6;
	/************************************/
	/*    タイフーンマンションの駐車場    */
	/************************************/
	public const int SPC_5_T_PARKING = 3072 + 10;	//タイフーンマンションの駐車場
	/// <summary>
	/// Parking point numbers are not in declaration order: SPC_PARK_TO_GARD and SPC_PARKING_POINT
	/// share 0, and SPC_COURT_VIW and SPC_PARK_TO_TYP jump to 10 and 11.
	/// </summary>
	public const int SPC_KICHI_IN = 1;		//機智の地図をもらった時
	public const int SPC_PARK_TO_GARD = 0;		//タイフーンマンションの駐車場 その３(裏通り)
	public const int SPC_COURT_VIW = 10;   //タイ2-6からタイ-5_Parkingへ来る
	public const int SPC_PARK_TO_TYP = 11;
	public const int SPC_PARKING_POINT = 0;	//プロセス６参考２を見終わったかどうか・・・
	public const int AJITO_IN = 3;	        	//ア－Ｂビル　B1 キョウアク班事務所
	/************************************/
	/*    タイフーンマンションの秘密基地    */
	/************************************/
	public const int SPC_5_KOU_AGITO = 3072 + 11;	//タイフーンマンションの秘密基地
	
	/******************************************/
	/*      タイ４Ｆ  402号室  やさぐれ捜査官 */
	/******************************************/
	public const int SPC_2_AKIRA_ROOM = 3072 + 12;	//タイフーンマンションの402号室（犯人のアジト）
	/// <summary>
	/// AR1_START through AR5_DESK run 0 to 4, so the digit in each AR prefix is one more than its
	/// value.
	/// </summary>
	public const int AR1_START = 0;    		 //音楽アイコン
	public const int AR2_DUMY1 = 1;
	public const int AR3_ROOMC = 2;    		 //読み込みポイント　部屋全体
	public const int AR4_SOFA = 3;     		 //ソファー
	public const int AR5_DESK = 4;     		 //机
	/******************************************/
	public const int AKROOMBLOCK01 = (1); // タイ４Ｆ
	/************************************/
	/* 	そ の 他       警察官     */
	/************************************/
	/* カウンタ */
	/******************************************/
	public const int AR_CNT_P0201 = 0;
	/**********************************************
			休憩室（タイフーンの101号室で、アレ調べを３つすると出れます）
	**********************************************/
	public const int SPC_8_REST_ROOM = 3072 + 13;	//休憩室
	/// <summary>
	/// Points 0, 1 and 4 for scene SPC_8_REST_ROOM, 3072 + 13 = 3085.
	/// </summary>
	public const int SPC_R_ROOM_NO_EXIT = (0);	//抜け道内を歩いている
	public const int SPC_R_ROOM_NEXIT = (1);	//出口を知った瞬間
	public const int SPC_R_ROOM_BOCK0 = (4);	// 00
	/******************************************/
	/* 	  警察署の中と外（問題です・1） */
	/******************************************/
	public const int SPC_3_POLICE24 = 3072 + 14;	//警察署の外にいる
	/// <summary>
	/// The three police points use 0, 3 and 6 under the prefixes POL24, POLY24 and POLI24 as
	/// written, so each must be referenced by its exact name.
	/// </summary>
	public const int POL24_EXIT_CHK = (0);	//階段が動かない時
	public const int POLY24_MOV_CAN = (3);	//階段が動かない時
	public const int POLI24_MOV_CAN = (6);	//階段が動かない時
	/*******************************************
		登場人物
	********************************************/
	public const int SPC_CAR_01 = 3072 + 15;	//プロセス２で主人公と合う車
	public const int SPC_CAR_02 = 3072 + 16;	//プロセス２で帰る時の車
	public const int SPC_CAR_03 = 3072 + 17;	//プロセス４で主人公と合う車
	public const int SPC_CAR_04 = 3072 + 18;	//プロセス６で主人公と合う車
	public const int SPC_AKI_BILL = 3072 + 19;	//ビル正面画像
	public const int SPC_24_BILL = 3072 + 20;	//警察署ロング１
	public const int SPC_24_BILL_NIGHT = 3072 + 21;
	public const int SPC_TRANZAM = 3072 + 22;   //ファミレスのおじいさん
	public const int SPC_PLICE24_NIGHT = 3072 + 23; //深夜の警察署
	
	/******************************************/
	/* 	警察署の中と外（問題です・2） */
	/******************************************/
	public const int POLICE24_EXIT = 0;
}
