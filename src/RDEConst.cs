/*
 * Holds the program's fixed numbers and text as compile-time constants in one static class with no
 * state and no methods, so nothing here runs or depends on call order. The values fall into runs:
 * story-progress flag numbers, a second numbering of the mail and chat entries, size and
 * lock-rectangle figures, subtitle text grouped by scene, place-name text, and prefab identifiers
 * with small per-prefab indices. Each member is a const, so its value is copied into every reading
 * site at compile time, and a changed value reaches only code compiled against it.
 */
using UnityEngine;

/// <summary>
/// アプリ定数
/// </summary>
public static class RDEConst{
	
	/// <summary>
	/// RoseDeadEnd全体の定数
	/// </summary>
	// DEBUG用定数
	public const int DEBUG=0;
		
	// フラッグ管理用
	public const int R1_TUTO = 1;
	/// <summary>
	/// R1_TUTO above holds 1, and this run climbs by exactly one per line through the STARTn and
	/// SCENEn_m entries up to 48 at R1_SCENE9_1_4. No value repeats, and nothing renumbers the run
	/// automatically, so an entry inserted in the middle would force every later number to be
	/// rewritten by hand.
	/// </summary>
	public const int R1_TUTO_1 = 2;
	public const int R1_TUTO_2 = 3;
	public const int R1_SCENE1_3 = 4;
	public const int R1_SCENE1_4 = 5;
	public const int R1_SCENE1_5 = 6;
	public const int R1_SCENE1_6 = 7;
	public const int R1_START2 = 8;
	public const int R1_SCENE2_1 = 9;
	public const int R1_SCENE2_2 = 10;
	public const int R1_SCENE2_2_2 = 11;
	public const int R1_SCENE2_3 = 12;
	public const int R1_SCENE2_4 = 13;
	public const int R1_START3 = 14;
	public const int R1_SCENE3_1 = 15;
	public const int R1_SCENE3_2 = 16;
	public const int R1_SCENE3_3 = 17;
	public const int R1_SCENE3_4 = 18;
	public const int R1_START4 = 19;
	public const int R1_SCENE4_1 = 20;
	public const int R1_SCENE4_1_2 = 21;
	public const int R1_SCENE4_2 = 22;
	public const int R1_START5 = 23;
	public const int R1_SCENE5_1 = 24;
	public const int R1_SCENE5_1_2 = 25;
	public const int R1_SCENE5_2 = 26;
	public const int R1_SCENE5_3 = 27;
	public const int R1_SCENE5_4 = 28;
	public const int R1_SCENE5_5 = 29;
	public const int R1_SCENE5_5_2 = 30;
	public const int R1_START6 = 31;
	public const int R1_SCENE6_1 = 32;
	public const int R1_SCENE6_1_2 = 33;
	public const int R1_SCENE6_2 = 34;
	public const int R1_SCENE6_3 = 35;
	public const int R1_START7 = 36;
	public const int R1_SCENE7_1 = 37;
	public const int R1_SCENE7_1_2 = 38;
	public const int R1_START8 = 39;
	public const int R1_SCENE8_1 = 40;
	public const int R1_SCENE8_1_2 = 41;
	public const int R1_SCENE8_2 = 42;
	public const int R1_SCENE8_3 = 43;
	public const int R1_START9 = 44;
	public const int R1_SCENE9_1 = 45;	
	public const int R1_SCENE9_1_2 = 46;
	public const int R1_SCENE9_1_3 = 47;
	public const int R1_SCENE9_1_4 = 48;
	// メール
	public const int R1_SMAIL_02 = 49;
	/// <summary>
	/// The mail run continues the flag numbering from 49 (R1_SMAIL_02 above) through 101, in list
	/// order rather than by the number in each name. SMAIL_02 comes before SMAIL_01, and MAIL_08_5
	/// comes before MAIL_08_2, so a value can't be worked out from its name.
	/// </summary>
	public const int R1_SMAIL_01 = 50;
	public const int R1_MAIL_08_5 = 51;
	public const int R1_MAIL_08_2 = 52;
	public const int R1_MAIL_08 = 53;
	public const int R1_SMAIL_03 = 54;
	public const int R1_MAIL_11 = 55;
	public const int R1_SMAIL_04 = 56;
	public const int R1_SMAIL_05 = 57;
	public const int R1_MAIL_17 = 58;
	public const int R1_MAIL_16 = 59;	
	public const int R1_SMAIL_06 = 60;
	public const int R1_MAIL_24 = 61;
	public const int R1_MAIL_24_5 = 62;
	public const int R1_SMAIL_07 = 63;
	public const int R1_MAIL_28 = 64;
	public const int R1_SMAIL_08 = 65;
	public const int R1_SMAIL_10 = 66;
	public const int R1_SMAIL_09 = 67;
	public const int R1_MAIL_35 = 68;
	public const int R1_MAIL_34 = 69;
	public const int R1_SMAIL_11 = 70;
	public const int R1_MAIL_01 = 71;
	public const int R1_MAIL_02 = 72;
	public const int R1_MAIL_00 = 73;
	public const int R1_MAIL_0B = 74;
	public const int R1_MAIL_0C = 75;
	public const int R1_MAIL_03 = 76;
	public const int R1_MAIL_04 = 77;
	public const int R1_MAIL_05 = 78;
	public const int R1_MAIL_06 = 79;
	public const int R1_MAIL_06_2 = 80;
	public const int R1_MAIL_07 = 81;
	public const int R1_MAIL_09 = 82;
	public const int R1_MAIL_10 = 83;
	public const int R1_MAIL_12 = 84;
	public const int R1_MAIL_13 = 85;
	public const int R1_MAIL_15 = 86;
	public const int R1_MAIL_18 = 87;
	public const int R1_MAIL_20 = 88;
	public const int R1_MAIL_21 = 89;
	public const int R1_MAIL_22 = 90;
	public const int R1_MAIL_23 = 91;
	public const int R1_MAIL_25 = 92;
	public const int R1_MAIL_26 = 93;
	public const int R1_MAIL_27 = 94;
	public const int R1_MAIL_29 = 95;
	public const int R1_MAIL_32 = 96;
	public const int R1_MAIL_33 = 97;
	public const int R1_MAIL_36 = 98;
	public const int R1_MAIL_37 = 99;
	public const int R1_MAIL_38 = 100;
	public const int R1_CHAT_01 = 101;
	/// <summary>
	/// R1_COMPUTER through R1_LOAD extend the same sequence to 107, after the chat entry at 101.
	/// </summary>
	public const int R1_COMPUTER = 102;
	public const int R1_SUISOU = 103;
	public const int R1_TELEPHONE = 104;
	public const int R1_WINDOW = 105;
	public const int R1_COM_MANU = 106;
	public const int R1_LOAD = 107;
	/// <summary>
	/// These two sit outside the 1 to 107 sequence, and their values 0 and 1 equal those of other
	/// constants (R1_TUTO is also 1), so a bare integer 1 can't show which of them was meant.
	/// </summary>
	public const int MAIL_SOUSA_FLAG = 0;
	public const int FLAG_NUM = 1;
	
	// シーンフラッグ管理用
	public const int SCENE_FLAG = 0;
	/// <summary>
	/// SCENE_FLAG and SEID hold 0 and 1, the two values that the underscored mail pack below leaves
	/// free, since the pack starts at 2.
	/// </summary>
	public const int SEID = 1;
	
	/// <summary>
	/// メールフラッグ定数管理パック
	/// </summary>
	public const int _R1_SMAIL_02 = 2;
	/// <summary>
	/// The underscored pack repeats the mail and chat list in the same order but renumbered from 2
	/// (_R1_SMAIL_02 above), so each entry is exactly 47 below its unprefixed twin. For example,
	/// R1_SMAIL_02 is 49 and _R1_SMAIL_02 is 2; R1_CHAT_01 is 101 and _R1_CHAT_01 is 54. An entry
	/// added to one run but not the other breaks that 47 gap for every later name.
	/// </summary>
	public const int _R1_SMAIL_01 = 3;
	public const int _R1_MAIL_08_5 = 4;
	public const int _R1_MAIL_08_2 = 5;
	public const int _R1_MAIL_08 = 6;
	public const int _R1_SMAIL_03 = 7;
	public const int _R1_MAIL_11 = 8;
	public const int _R1_SMAIL_04 = 9;
	public const int _R1_SMAIL_05 = 10;
	public const int _R1_MAIL_17 = 11;
	public const int _R1_MAIL_16 = 12;	
	public const int _R1_SMAIL_06 = 13;
	public const int _R1_MAIL_24 = 14;
	public const int _R1_MAIL_24_5 = 15;
	public const int _R1_SMAIL_07 = 16;
	public const int _R1_MAIL_28 = 17;
	public const int _R1_SMAIL_08 = 18;
	public const int _R1_SMAIL_10 = 19;
	public const int _R1_SMAIL_09 = 20;
	public const int _R1_MAIL_35 = 21;
	public const int _R1_MAIL_34 = 22;
	public const int _R1_SMAIL_11 = 23;
	public const int _R1_MAIL_01 = 24;
	public const int _R1_MAIL_02 = 25;
	public const int _R1_MAIL_00 = 26;
	public const int _R1_MAIL_0B = 27;
	public const int _R1_MAIL_0C = 28;
	public const int _R1_MAIL_03 = 29;
	public const int _R1_MAIL_04 = 30;
	public const int _R1_MAIL_05 = 31;
	public const int _R1_MAIL_06 = 32;
	public const int _R1_MAIL_06_2 = 33;
	public const int _R1_MAIL_07 = 34;
	public const int _R1_MAIL_09 = 35;
	public const int _R1_MAIL_10 = 36;
	public const int _R1_MAIL_12 = 37;
	public const int _R1_MAIL_13 = 38;
	public const int _R1_MAIL_15 = 39;
	public const int _R1_MAIL_18 = 40;
	public const int _R1_MAIL_20 = 41;
	public const int _R1_MAIL_21 = 42;
	public const int _R1_MAIL_22 = 43;
	public const int _R1_MAIL_23 = 44;
	public const int _R1_MAIL_25 = 45;
	public const int _R1_MAIL_26 = 46;
	public const int _R1_MAIL_27 = 47;
	public const int _R1_MAIL_29 = 48;
	public const int _R1_MAIL_32 = 49;
	public const int _R1_MAIL_33 = 50;
	public const int _R1_MAIL_36 = 51;
	public const int _R1_MAIL_37 = 52;
	public const int _R1_MAIL_38 = 53;
	public const int _R1_CHAT_01 = 54;
	/// <summary>
	/// VALUE_NUM is one past the highest pack value, 54. An array sized by it therefore has slots 0
	/// through 54, which covers every pack entry plus the two values 0 and 1 that the pack leaves
	/// free.
	/// </summary>
	public const int VALUE_NUM = 55;

	// サイズ定数
	public const int SIZE_3D_W=288;
	/// <summary>
	/// SIZE_3D_W above is 288, the same width as the mail window and the TY 3D view, and the 3D and
	/// TY 3D sizes match exactly at 288 by 232. The MIN pair, 140 by 180, is smaller on both sides
	/// than the full 3D size.
	/// </summary>
	public const int SIZE_3D_H=232;
	public const int SIZE_3D_W_MIN=140;
	public const int SIZE_3D_H_MIN=180;
	public const int SIZE_MAIL_WIN_W=288;
	public const int SIZE_MAIL_WIN_H=335;
	/// <summary>
	/// The KS lock rectangle starts at 212,190 and spans 50 by 120, so it covers x from 212 to 262
	/// and y from 190 to 310. The TEL lock below gives only a width and height, 48 by 160, with no
	/// position of its own.
	/// </summary>
	public const int KS_LOCK_X = 212;
	public const int KS_LOCK_Y = 190;
	public const int KS_LOCK_W = 50;
	public const int KS_LOCK_H = 120;
	public const int TEL_LOCK_W = 48;
	public const int TEL_LOCK_H = 160;
	public const int SIZE_TY_3D_W=288;
	public const int SIZE_TY_3D_H=232;

	// 字幕
	public const int D_NUM = 47;
	/// <summary>
	/// Each subtitle group NN has a _1 line (a day heading or a relative word such as same-day), a
	/// _2 time line and a _3 place line. Only groups 07 and 14 add a _4 line. The groups run from
	/// 00 to 26 with no gap in the numbering.
	/// </summary>
	public const string JIMAKU_00_1 = "Wednesday,7 APR 1999";
	public const string JIMAKU_00_2 = "03:37 PM";
	public const string JIMAKU_00_3 = "ﾄｷｵ ﾙｰﾑ";
	
	public const string JIMAKU_01_1 = "same-day";
	public const string JIMAKU_01_2 = "09:11 PM";
	public const string JIMAKU_01_3 = "ﾄｷｵ ﾙｰﾑ";
	
	public const string JIMAKU_02_1 = "early morning";
	public const string JIMAKU_02_2 = "05:39 AM";
	public const string JIMAKU_02_3 = "ﾄｷｵ ﾙｰﾑ";
	
			
	public const string JIMAKU_03_1 = "Thursday,8 APR 1999";
	public const string JIMAKU_03_2 = "11:37 AM";
	public const string JIMAKU_03_3 = "ﾄｷｵ ﾙｰﾑ";
	
	public const string JIMAKU_04_1 = "same-day";
	/// <summary>
	/// Unlike the other _2 entries, this time line carries leading words before the clock time, so
	/// code that splits or measures these strings can't assume every _2 entry is a bare time.
	/// </summary>
	public const string JIMAKU_04_2 = "ascend to 03:34 PM";
	public const string JIMAKU_04_3 = "24ｼｮ";
	
	public const string JIMAKU_05_1 = "same-day";
	public const string JIMAKU_05_2 = "08:27 PM";
	public const string JIMAKU_05_3 = "ﾀｲﾌｰﾝ";

	public const string JIMAKU_06_1 = "Friday,9 APR 1999";
	public const string JIMAKU_06_2 = "00:21 PM";
	public const string JIMAKU_06_3 = "ﾄｷｵ ﾙｰﾑ";

	public const string JIMAKU_07_1 = "same-day";
	public const string JIMAKU_07_2 = "02:49 PM";
	public const string JIMAKU_07_3 = "ｸﾙﾏ ﾉ ﾅｶ";
	public const string JIMAKU_07_4 = "ｲﾄﾞｳ ﾁｭｳ";
	
	public const string JIMAKU_08_1 = "same-day";
	public const string JIMAKU_08_2 = "04:11 PM";
	public const string JIMAKU_08_3 = "ｷｯｻ ｢ﾌﾟﾙｼｱﾝ｣";

	public const string JIMAKU_09_1 = "Saturday,10 APR 1999";
	public const string JIMAKU_09_2 = "06:07 PM";
	public const string JIMAKU_09_3 = "ﾀｲﾌｰﾝ";

	public const string JIMAKU_10_1 = "same-day";
	public const string JIMAKU_10_2 = "10:24 PM";
	public const string JIMAKU_10_3 = "ﾊﾞｰ ｢ｼﾞｬｯｸﾊﾏｰ｣";

	public const string JIMAKU_11_1 = "Sunday,11 APR 1999";
	public const string JIMAKU_11_2 = "02:42 PM";
	public const string JIMAKU_11_3 = "ﾀｲﾌｰﾝ";
	
	public const string JIMAKU_12_1 = "same-day";
	public const string JIMAKU_12_2 = "04:11 PM";
	public const string JIMAKU_12_3 = "24ｼｮ";

	public const string JIMAKU_13_1 = "same-day";
	public const string JIMAKU_13_2 = "05:57 PM";
	public const string JIMAKU_13_3 = "ﾀｲﾌｰﾝ";

	public const string JIMAKU_14_1 = "same-day";
	public const string JIMAKU_14_2 = "06:41 PM";
	public const string JIMAKU_14_3 = "ｸﾙﾏ ﾉ ﾅｶ";
	public const string JIMAKU_14_4 = "ｲﾄﾞｳ ﾁｭｳ";
	
	public const string JIMAKU_15_1 = "same-day";
	public const string JIMAKU_15_2 = "07:18 PM";
	public const string JIMAKU_15_3 = "ﾊﾞﾋﾞﾛﾝ ｼｮｯﾋﾟﾝｸﾞｾﾝﾀｰ";
	
	public const string JIMAKU_16_1 = "same-day";
	public const string JIMAKU_16_2 = "09:09 PM";
	public const string JIMAKU_16_3 = "ﾄｷｵ ﾙｰﾑ";
	
	public const string JIMAKU_17_1 = "same-day";
	public const string JIMAKU_17_2 = "09:48 PM";
	public const string JIMAKU_17_3 = "ﾄｷｵ ﾙｰﾑ";
		
	public const string JIMAKU_18_1 = "midnight";
	public const string JIMAKU_18_2 = "01:02 AM";
	public const string JIMAKU_18_3 = "ﾄｷｵ ﾙｰﾑ";
	
	public const string JIMAKU_19_1 = "Monday,12 APR 1999";
	public const string JIMAKU_19_2 = "10:45 AM";
	public const string JIMAKU_19_3 = "ﾄｷｵ ﾙｰﾑ";

	public const string JIMAKU_20_1 = "same-day";
	public const string JIMAKU_20_2 = "03:38 PM";
	public const string JIMAKU_20_3 = "ｱﾄﾘｴ ｢ｸﾞﾗｼﾞｵﾗｽ｣";

	public const string JIMAKU_21_1 = "same-day";
	public const string JIMAKU_21_2 = "09:06 PM";
	public const string JIMAKU_21_3 = "ﾀｲﾌｰﾝ";

	public const string JIMAKU_22_1 = "Tuesday,13 APR 1999";
	public const string JIMAKU_22_2 = "10:47 AM";
	public const string JIMAKU_22_3 = "ﾄｷｵ ﾙｰﾑ";

	public const string JIMAKU_23_1 = "Wednesday,14 APR 1999";
	public const string JIMAKU_23_2 = "11:22 AM";
	public const string JIMAKU_23_3 = "ﾄｷｵ ﾙｰﾑ";
	
	public const string JIMAKU_24_1 = "same-day";
	public const string JIMAKU_24_2 = "05:13 PM";
	public const string JIMAKU_24_3 = "ｷｯｻ ｢ﾌﾟﾙｼｱﾝ｣";

	public const string JIMAKU_25_1 = "same-day";
	public const string JIMAKU_25_2 = "10:03 PM";
	public const string JIMAKU_25_3 = "ﾀｲﾌｰﾝ";

	public const string JIMAKU_26_1 = "Thursday,15 APR 1999";
	public const string JIMAKU_26_2 = "01:54 PM";
	public const string JIMAKU_26_3 = "ﾄｷｵ ﾙｰﾑ";
	
	/// <summary>
	/// トキオルーム
	/// </summary>
	public const string JIMAKU_TKROOM = "ﾄｷｵ ﾙｰﾑ";
	
	/// <summary>
	/// 場所
	/// </summary>
	public const string ADD_24 = "24 ward";
	/// <summary>
	/// ADD_24 above and these area codes are standalone place labels. The numbered entries below
	/// follow an NN_3 / NN_4 pattern, but 06, 07, 10, 11 and 13 give only _3, and 15 gives only _1.
	/// </summary>
	public const string ADD_A3 = "area A3";
	public const string ADD_C3 = "area C3";
	public const string ADD_C4 = "area C4";
	public const string ADD_D1 = "area D1";
	public const string ADD_D2 = "area D2";
	public const string ADD_D4 = "area D4";
	
	/// <summary>
	/// Some texts repeat under different numbers, as 01_3 and 08_3 or 03_3 and 04_3, and in each of
	/// those pairs the _4 line differs. Each entry is a separate literal, so editing one leaves its
	/// twin unchanged.
	/// </summary>
	public const string ADD_01_3 = "typhoon";
	public const string ADD_01_4 = "home";
	
	public const string ADD_02_3 = "24 precinct";
	public const string ADD_02_4 = "felonius";
	
	public const string ADD_03_3 = "babylon S.C.";
	public const string ADD_03_4 = "mall circus/1F";
	
	public const string ADD_04_3 = "babylon S.C.";
	public const string ADD_04_4 = "mall circus/2F";
	
	public const string ADD_05_3 = "work center";
	public const string ADD_05_4 = "gladiolus";
	
	public const string ADD_06_3 = "jack hammer";
	
	public const string ADD_07_3 = "prussian";
	
	public const string ADD_08_3 = "typhoon";
	public const string ADD_08_4 = "1F/courtyard";
	
	public const string ADD_09_3 = "public street";
	public const string ADD_09_4 = "alley";
	
	public const string ADD_10_3 = "apricot square";

	public const string ADD_11_3 = "MULHOLLAND";
	
	public const string ADD_12_3 = "apartment yamikumo";
	public const string ADD_12_4 = "102";
	
	public const string ADD_13_3 = "harakiri BC";
	
	public const string ADD_14_3 = "site of the Hitakatsu switchyard";
	public const string ADD_14_4 = "a vacancy";
	
	public const string ADD_15_1 = "Tokio's own car";
	
	/// <summary>
	/// プリファブ定数群
	/// </summary>
	//部屋
	public const int U_KIS_ROOM = 0x0c00;
	/// <summary>
	/// U_KIS_ROOM above starts the prefab identifiers at 0x0c00 (3072), and they run consecutively
	/// in hex to 0x0c10 (3088) across the room, car and building entries: 17 values with no repeat.
	/// The small numbers declared between them are separate indices, not identifiers; for example,
	/// U_TKO_CAR is 0x0c0a, which is 3082.
	/// </summary>
	public const int U_BAR_ROOM = 0x0c01;
	
	public const int BABYLON_SYO_ROOM=0x0c02;
	public const int BABYLON_SYO_ROOM2=0x0c03;
	public const int U_KA_ROOM = 0x0c04;
	public const int U_TYFOON_BILL = 0x0c05;
	public const int U_TYFOON_BILL2 = 0x0c06;
	public const int U_TYFOON_BILL3 = 0x0c07;
	public const int U_24_BILL = 0x0c08;
	public const int U_24_BILL2 = 0x0c09;
	
	/// <summary>
	/// 車
	/// </summary>
	// 車
	public const int U_TKO_CAR = 0x0c0a;
	/// <summary>
	/// The CA_ entries number five states from 0 to 4. The MM_ entries give the distinct indices 0,
	/// 1 and 2, while every MA_ entry is 0.
	/// </summary>
	public const int CA_CAR_LEAVE = 0;
	public const int CA_CAR_LOOP =1;
	public const int CA_CAR_LOOP2 =2;
	public const int CA_CAR_LOOP3 =3;
	public const int CA_CAR_LEAVE2 =4;
	public const int MM_CAR_BG = 0;
	public const int MA_CAR_BG = 0;
	public const int MM_CAR_BODY = 1;
	public const int MA_CAR_BODY = 0;
	public const int MM_CAR_TIRE = 2;
	public const int MA_CAR_TIRE = 0;
	/// <summary>
	/// The second car repeats the first car's CA_, MM_ and MA_ values one for one, so either set of
	/// names yields the same integers.
	/// </summary>
	public const int U_TKO_CAR2 = 0x0c0b;
	public const int CA_CAR2_LEAVE = 0;
	public const int CA_CAR2_LOOP =1;
	public const int CA_CAR2_LOOP2 =2;
	public const int CA_CAR2_LOOP3 =3;
	public const int CA_CAR2_LEAVE2 =4;
	public const int MM_CAR_BG2 = 0;
	public const int MA_CAR_BG2 = 0;
	public const int MM_CAR_BODY2 = 1;
	public const int MA_CAR_BODY2 = 0;
	public const int MM_CAR_TIRE2 = 2;
	public const int MA_CAR_TIRE2 = 0;
	
	/// <summary>
	/// 部屋２
	/// </summary>
	public const int U_TKO_ROOM2 = 0x0c0c;
	/// <summary>
	/// Values repeat within this room block: 1 is shared by VIEW_TYUOU, BIRIYARD2 and SCENE_SUI2,
	/// and 3 by SCENE_PC2, DENWA2 and SCENE_TEL2. A value alone therefore doesn't say which object
	/// it names. WIN and VIEW_TYUOU have no counterpart in the later room blocks.
	/// </summary>
	public const int VIEW_TYUOU = 1; // 窓
	public const int MADO2 = 0; // 窓
	public const int SCENE_WIN = 5; //窓
	public const int WIN = 6; 
	public const int BIRIYARD2 = 1; // ビリヤード台
	public const int SCENE_PC2 = 3;// PC
	public const int REIZOUKO2 = 2;// 冷蔵庫
	public const int SCENE_SUI2 = 1;// 水槽
	public const int DENWA2 = 3;// 電話
	public const int SCENE_TEL2 = 3;
	
	/// <summary>
	/// 部屋３
	/// </summary>
	public const int U_TKO_ROOM3 = 0x0c0d;
	/// <summary>
	/// Rooms 3, 4 and 5 hold the same values as the matching room 2 names and differ only in suffix
	/// and prefab identifier, so changing one room's index leaves the others as they were.
	/// </summary>
	public const int MADO3 = 0; // 窓
	public const int SCENE_WIN3 = 5; //窓
	public const int BIRIYARD3 = 1; // ビリヤード台
	public const int SCENE_PC3 = 3;// PC
	public const int REIZOUKO3 = 2;// 冷蔵庫
	public const int SCENE_SUI3 = 1;// 水槽
	public const int DENWA3 = 3;// 電話
	public const int SCENE_TEL3 = 3;
	
	/// <summary>
	/// 部屋４
	/// </summary>
	public const int U_TKO_ROOM4 = 0x0c0e;
	public const int MADO4 = 0; // 窓
	public const int SCENE_WIN4 = 5; //窓
	public const int BIRIYARD4 = 1; // ビリヤード台
	public const int SCENE_PC4 = 3;// PC
	public const int REIZOUKO4 = 2;// 冷蔵庫
	public const int SCENE_SUI4 = 1;// 水槽
	public const int DENWA4 = 3;// 電話
	public const int SCENE_TEL4 = 3;
	
	/// <summary>
	/// 部屋5
	/// </summary>
	public const int U_TKO_ROOM5 = 0x0c0f;
	public const int MADO5 = 0; // 窓
	public const int SCENE_WIN5 = 5; //窓
	public const int BIRIYARD5 = 1; // ビリヤード台
	public const int SCENE_PC5 = 3;// PC
	public const int REIZOUKO5 = 2;// 冷蔵庫
	public const int SCENE_SUI5 = 1;// 水槽
	public const int DENWA5 = 3;// 電話
	public const int SCENE_TEL5 = 3;
	
	/// <summary>
	/// ヴァビロンビル
	/// </summary>
	public const int U_VAVI_BILL = 0x0c10;
	
}
