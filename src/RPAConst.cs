/*
 * Holds the program's shared compile-time constants in one static class with no state and no
 * methods. It covers index numbers for events, flags and stored values, scene ids with their
 * per-scene sub-state numbers, a few layout and timing numbers, and fixed display strings. Most
 * integer groups are gap-free runs, so their numbers can act as array positions, and FLAG_NUM and
 * VALUE_NUM sit one past the last flag and value index to size such arrays. Every field is const,
 * so C# compiles the value into each place that reads it, and the integers are valid switch case
 * labels.
 */
using UnityEngine;

/// <summary>
/// 共通定数クラス.<br />
/// </summary>
public static class RPAConst
{
	//*************************************************************************
	// イベント区分
	//*************************************************************************
	public const int EV_INIT = 0;

	/// <summary>
	/// Event numbers run without a gap from EV_INIT at 0 to EV_D17S01_0WIN at 172, one number per
	/// name. Inserting a name anywhere in the middle means shifting every later value by one, and
	/// nothing in this class checks that two names do not share a number.
	/// </summary>
	public const int EV_LOAD = 1;
	public const int EV_CONTACT_PC = 2;
	public const int EV_CONTACT_SUI = 3;
	public const int EV_CONTACT_TEL = 4;
	public const int EV_CONTACT_WIN = 5;
	/// <summary>
	/// EV_SMAIL_1 through EV_MAIL_43 (6 to 62) each have an underscore twin in the value block
	/// below that is exactly 7 higher. For example, EV_SMAIL_1 is 6 and _EV_SMAIL_1 is 13, and
	/// EV_MAIL_43 is 62 and _EV_MAIL_43 is 69. Both lists carry the 9A and 32A entries and both
	/// skip MAIL_20, which keeps the gap at 7 for every pair, so adding or removing an entry here
	/// needs the same change there.
	/// </summary>
	public const int EV_SMAIL_1 = 6;
	public const int EV_SMAIL_2 = 7;
	public const int EV_SMAIL_3 = 8;
	public const int EV_SMAIL_4 = 9;
	public const int EV_SMAIL_5 = 10;
	public const int EV_SMAIL_6 = 11;
	public const int EV_SMAIL_7 = 12;
	public const int EV_SMAIL_8 = 13;
	public const int EV_SMAIL_9 = 14;
	public const int EV_SMAIL_9A = 15;
	public const int EV_SMAIL_10 = 16;
	public const int EV_SMAIL_11 = 17;
	public const int EV_SMAIL_12 = 18;
	public const int EV_SMAIL_13 = 19;
	public const int EV_MAIL_1 = 20;
	public const int EV_MAIL_2 = 21;
	public const int EV_MAIL_3 = 22;
	public const int EV_MAIL_4 = 23;
	public const int EV_MAIL_5 = 24;
	public const int EV_MAIL_6 = 25;
	public const int EV_MAIL_7 = 26;
	public const int EV_MAIL_8 = 27;
	public const int EV_MAIL_9 = 28;
	public const int EV_MAIL_10 = 29;
	public const int EV_MAIL_11 = 30;
	public const int EV_MAIL_12 = 31;
	public const int EV_MAIL_13 = 32;
	public const int EV_MAIL_14 = 33;
	public const int EV_MAIL_15 = 34;
	public const int EV_MAIL_16 = 35;
	public const int EV_MAIL_17 = 36;
	public const int EV_MAIL_18 = 37;
	public const int EV_MAIL_19 = 38;
	/// <summary>
	/// EV_MAIL_21 follows EV_MAIL_19 directly, so the digits in a mail name do not stay a fixed
	/// distance from its number. EV_MAIL_19 is 38, which is 19 + 19, while EV_MAIL_21 is 39, which
	/// is 21 + 18.
	/// </summary>
	public const int EV_MAIL_21 = 39;
	public const int EV_MAIL_22 = 40;
	public const int EV_MAIL_23 = 41;
	public const int EV_MAIL_24 = 42;
	public const int EV_MAIL_25 = 43;
	public const int EV_MAIL_26 = 44;
	public const int EV_MAIL_27 = 45;
	public const int EV_MAIL_28 = 46;
	public const int EV_MAIL_29 = 47;
	public const int EV_MAIL_30 = 48;
	public const int EV_MAIL_31 = 49;
	public const int EV_MAIL_32 = 50;
	public const int EV_MAIL_32A = 51;
	public const int EV_MAIL_33 = 52;
	public const int EV_MAIL_34 = 53;
	public const int EV_MAIL_35 = 54;
	public const int EV_MAIL_36 = 55;
	public const int EV_MAIL_37 = 56;
	public const int EV_MAIL_38 = 57;
	public const int EV_MAIL_39 = 58;
	public const int EV_MAIL_40 = 59;
	public const int EV_MAIL_41 = 60;
	public const int EV_MAIL_42 = 61;
	public const int EV_MAIL_43 = 62;
	/// <summary>
	/// EV_NOISE (63) separates the mail run from the day-and-scene entries. It has no underscore
	/// twin in the value block.
	/// </summary>
	public const int EV_NOISE = 63;
	/// <summary>
	/// From here on, a plain DnnSnn entry is followed by its variants, such as _PC, _SUI, _TEL, _2
	/// or _PC2. For example, EV_D01S01 is 64, its _PC is 65 and its _SUI is 66, while EV_D01S02 has
	/// no variant and comes straight after at 67.
	/// </summary>
	public const int EV_D01S01 = 64;
	public const int EV_D01S01_PC = 65;
	public const int EV_D01S01_SUI = 66;
	public const int EV_D01S02 = 67;
	public const int EV_D01S03 = 68;
	public const int EV_D01S03_PC = 69;
	public const int EV_D02S01 = 70;
	public const int EV_D02S01_PC = 71;
	public const int EV_D02S02 = 72;
	public const int EV_D02S03 = 73;
	public const int EV_D02S04 = 74;
	public const int EV_D02S04_PC = 75;
	public const int EV_D02S04_SUI = 76;
	public const int EV_D02S05 = 77;
	public const int EV_D02S05_PC = 78;
	public const int EV_D02S06 = 79;
	public const int EV_D02S07 = 80;
	public const int EV_D02S07_PC = 81;
	public const int EV_D03S01 = 82;
	public const int EV_D03S01_PC = 83;
	public const int EV_D03S02 = 84;
	public const int EV_D03S03 = 85;
	public const int EV_D04S01 = 86;
	public const int EV_D04S01_PC = 87;
	public const int EV_D04S01_SUI = 88;
	public const int EV_D04S01_TEL = 89;
	public const int EV_D04S02 = 90;
	public const int EV_D04S03 = 91;
	public const int EV_D04S03_SUI = 92;
	public const int EV_D04S03_TEL = 93;
	public const int EV_D05S01 = 94;
	public const int EV_D05S01_PC = 95;
	public const int EV_D05S01_2 = 96;
	public const int EV_D05S01_2_PC = 97;
	public const int EV_D05S02 = 98;
	public const int EV_D11S01 = 99;
	public const int EV_D11S01_PC = 100;
	public const int EV_D11S02 = 101;
	public const int EV_D11S03 = 102;
	public const int EV_D12S01 = 103;
	public const int EV_D12S01_PC = 104;
	public const int EV_D12S01_PC2 = 105;
	public const int EV_D12S01_SUI = 106;
	public const int EV_D12S01_TEL = 107;
	public const int EV_D12S02 = 108;
	public const int EV_D12S03 = 109;
	public const int EV_D12S04 = 110;
	public const int EV_D13S01 = 111;
	public const int EV_D13S02 = 112;
	public const int EV_D14S01 = 113;
	public const int EV_D14S01_PC = 114;
	public const int EV_D14S02 = 115;
	public const int EV_D14S03 = 116;
	public const int EV_D15S01 = 117;
	public const int EV_D15S01_PC = 118;
	public const int EV_D15S02 = 119;
	public const int EV_D15S03 = 120;
	public const int EV_D16S01 = 121;
	public const int EV_D16S01_SUI = 122;
	/// <summary>
	/// Variant order is not the same for every entry: EV_D04S01 lists PC, SUI, TEL (87, 88, 89),
	/// but EV_D16S01 lists SUI, PC, TEL (122, 123, 124). A variant's number therefore cannot be
	/// computed by adding a fixed amount to its base entry.
	/// </summary>
	public const int EV_D16S01_PC = 123;
	public const int EV_D16S01_TEL = 124;
	public const int EV_D16S02 = 125;
	public const int EV_D17S01 = 126;
	public const int EV_D17S01_PC = 127;
	public const int EV_D17S01_PC2 = 128;
	public const int EV_D17S01_SUI = 129;
	/// <summary>
	/// EV_TELCALL (130) is the last entry of the first run. The triples below continue at 131
	/// without a gap.
	/// </summary>
	public const int EV_TELCALL = 130;

	/// <summary>
	/// From 131 to 172 the entries come in triples of _0SUI, _0TEL and _0WIN, in that order. Each
	/// triple starts at a number that leaves 2 when divided by 3 (131, 134 … 170), so the _0TEL
	/// entry is the start plus 1 and the _0WIN entry the start plus 2. EV_D16S01 has two triples:
	/// 164 to 166, then 167 to 169 with a trailing 2.
	/// </summary>
	public const int EV_D01S01_0SUI = 131;
	public const int EV_D01S01_0TEL = 132;
	public const int EV_D01S01_0WIN = 133;
	public const int EV_D02S01_0SUI = 134;
	public const int EV_D02S01_0TEL = 135;
	public const int EV_D02S01_0WIN = 136;
	public const int EV_D02S04_0SUI = 137;
	public const int EV_D02S04_0TEL = 138;
	public const int EV_D02S04_0WIN = 139;
	public const int EV_D02S05_0SUI = 140;
	public const int EV_D02S05_0TEL = 141;
	public const int EV_D02S05_0WIN = 142;
	public const int EV_D03S01_0SUI = 143;
	public const int EV_D03S01_0TEL = 144;
	public const int EV_D03S01_0WIN = 145;
	public const int EV_D04S01_0SUI = 146;
	public const int EV_D04S01_0TEL = 147;
	public const int EV_D04S01_0WIN = 148;
	public const int EV_D05S01_0SUI = 149;
	public const int EV_D05S01_0TEL = 150;
	public const int EV_D05S01_0WIN = 151;
	public const int EV_D11S01_0SUI = 152;
	public const int EV_D11S01_0TEL = 153;
	public const int EV_D11S01_0WIN = 154;
	public const int EV_D12S01_0SUI = 155;
	public const int EV_D12S01_0TEL = 156;
	public const int EV_D12S01_0WIN = 157;
	public const int EV_D14S01_0SUI = 158;
	public const int EV_D14S01_0TEL = 159;
	public const int EV_D14S01_0WIN = 160;
	public const int EV_D15S01_0SUI = 161;
	public const int EV_D15S01_0TEL = 162;
	public const int EV_D15S01_0WIN = 163;
	public const int EV_D16S01_0SUI = 164;
	public const int EV_D16S01_0TEL = 165;
	public const int EV_D16S01_0WIN = 166;
	public const int EV_D16S01_0SUI2 = 167;
	public const int EV_D16S01_0TEL2 = 168;
	public const int EV_D16S01_0WIN2 = 169;
	public const int EV_D17S01_0SUI = 170;
	public const int EV_D17S01_0TEL = 171;
	public const int EV_D17S01_0WIN = 172;


	//*************************************************************************
	// フラグ区分
	//*************************************************************************
	public const int LF_PC_NOEV = 0;
	/// <summary>
	/// Flag indices form one 0-to-6 sequence shared by the LF_ names, MAIL_VIRUS and TEL_CALL.
	/// FLAG_NUM (7) equals that count, so an array of FLAG_NUM entries covers every index. A new
	/// flag would take index 7 and FLAG_NUM would move to 8.
	/// </summary>
	public const int LF_SUI_NOEV = 1;
	public const int LF_TEL_NOEV = 2;
	public const int LF_WINDOW_NOEV = 3;
	/// <summary>
	/// Each group numbers its own space. TEL_CALL is flag 6, EV_TELCALL is event 130 and
	/// LV_TELCALL_FLAG is value slot 10, so a number only means something alongside its own group's
	/// array or switch.
	/// </summary>
	public const int LF_3D_OPEN = 4;
	/// <summary>
	/// ウイルスメール受信.
	/// </summary>
	public const int MAIL_VIRUS = 5;
	/// <summary>
	/// 非通知着信.
	/// </summary>
	public const int TEL_CALL = 6;
	/// <summary>
	/// フラグ最大数.
	/// </summary>
	public const int FLAG_NUM = 7;

	//*************************************************************************
	// 数値区分
	//*************************************************************************
	public const int LV_DAY = 0;
	/// <summary>
	/// 現在のシーン.
	/// </summary>
	public const int LV_SCENE = 1;
	/// <summary>
	/// 現在のシーンの状態.
	/// </summary>
	public const int LV_STATE = 2;
	/// <summary>
	/// 現在の状態の部分.
	/// </summary>
	public const int LV_PART = 3;
	/// <summary>
	/// Value slots 0 through 12 carry the LV_ names and slots 13 through 69 the underscore mail
	/// copies, so one array of VALUE_NUM (70) entries holds both kinds. VALUE_NUM is one past
	/// _EV_MAIL_43 (69), and any slot added after that must raise VALUE_NUM to stay in range.
	/// </summary>
	public const int LV_TIME = 4;
	public const int LV_SE_VOICEID = 5;
	public const int LV_VOL = 6;
	/// <summary>
	/// 再生順.
	/// </summary>
	public const int LV_PLAYSEQ = 7;
	/// <summary>
	/// ノイズ.
	/// </summary>
	public const int LV_NOISE_FLAG = 8;
	/// <summary>
	/// ノイズ.
	/// </summary>
	public const int LV_NOISE_CNT = 9;
	/// <summary>
	/// テルコール.
	/// </summary>
	public const int LV_TELCALL_FLAG = 10;
	public const int LV_PILE_CNT = 11;
	/// <summary>
	/// SEフェードリクエスト.
	/// </summary>
	public const int LV_SE_FADE = 12;
	/// <summary>
	/// The underscore slots start right after LV_SE_FADE (12), and each equals its event number
	/// plus 7, which is 13 minus 6. For example, EV_MAIL_1 is 20 and _EV_MAIL_1 is 27. Adding an
	/// LV_ name before this point would shift every slot below by one and break that offset.
	/// </summary>
	public const int _EV_SMAIL_1 = 13;
	public const int _EV_SMAIL_2 = 14;
	public const int _EV_SMAIL_3 = 15;
	public const int _EV_SMAIL_4 = 16;
	public const int _EV_SMAIL_5 = 17;
	public const int _EV_SMAIL_6 = 18;
	public const int _EV_SMAIL_7 = 19;
	public const int _EV_SMAIL_8 = 20;
	public const int _EV_SMAIL_9 = 21;
	public const int _EV_SMAIL_9A = 22;
	public const int _EV_SMAIL_10 = 23;
	public const int _EV_SMAIL_11 = 24;
	public const int _EV_SMAIL_12 = 25;
	public const int _EV_SMAIL_13 = 26;
	public const int _EV_MAIL_1 = 27;
	public const int _EV_MAIL_2 = 28;
	public const int _EV_MAIL_3 = 29;
	public const int _EV_MAIL_4 = 30;
	public const int _EV_MAIL_5 = 31;
	public const int _EV_MAIL_6 = 32;
	public const int _EV_MAIL_7 = 33;
	public const int _EV_MAIL_8 = 34;
	public const int _EV_MAIL_9 = 35;
	public const int _EV_MAIL_10 = 36;
	public const int _EV_MAIL_11 = 37;
	public const int _EV_MAIL_12 = 38;
	public const int _EV_MAIL_13 = 39;
	public const int _EV_MAIL_14 = 40;
	public const int _EV_MAIL_15 = 41;
	public const int _EV_MAIL_16 = 42;
	public const int _EV_MAIL_17 = 43;
	public const int _EV_MAIL_18 = 44;
	public const int _EV_MAIL_19 = 45;
	/// <summary>
	/// _EV_MAIL_21 (46) follows _EV_MAIL_19 (45) directly, mirroring the skipped MAIL_20 in the
	/// event run. This keeps the offset at 7 past that point.
	/// </summary>
	public const int _EV_MAIL_21 = 46;
	public const int _EV_MAIL_22 = 47;
	public const int _EV_MAIL_23 = 48;
	public const int _EV_MAIL_24 = 49;
	public const int _EV_MAIL_25 = 50;
	public const int _EV_MAIL_26 = 51;
	public const int _EV_MAIL_27 = 52;
	public const int _EV_MAIL_28 = 53;
	public const int _EV_MAIL_29 = 54;
	public const int _EV_MAIL_30 = 55;
	public const int _EV_MAIL_31 = 56;
	public const int _EV_MAIL_32 = 57;
	public const int _EV_MAIL_32A = 58;
	public const int _EV_MAIL_33 = 59;
	public const int _EV_MAIL_34 = 60;
	public const int _EV_MAIL_35 = 61;
	public const int _EV_MAIL_36 = 62;
	public const int _EV_MAIL_37 = 63;
	public const int _EV_MAIL_38 = 64;
	public const int _EV_MAIL_39 = 65;
	public const int _EV_MAIL_40 = 66;
	public const int _EV_MAIL_41 = 67;
	public const int _EV_MAIL_42 = 68;
	/// <summary>
	/// _EV_MAIL_43 (69) is the highest value slot. VALUE_NUM below is exactly one more.
	/// </summary>
	public const int _EV_MAIL_43 = 69;

	/// <summary>
	/// value最大数.
	/// </summary>
	public const int VALUE_NUM = 70;


	//*************************************************************************
	// メールタイプ区分
	//*************************************************************************
	public const int MAIL_WINDOW_W = 280;
	/// <summary>
	/// Holds the height, 340, paired with MAIL_WINDOW_W (280) as the width. Both are window
	/// dimensions, although the section heading names mail types.
	/// </summary>
	public const int MAIL_WINDOW_H = 340;

	//*************************************************************************
	// BGMフェードバリュー区分
	//*************************************************************************
	public const int TKO_BGMFADEIN_TIME = 840;

	//*************************************************************************
	// 再生順区分
	//*************************************************************************
	public const int PLAYSEQ_0 = 0;
	/// <summary>
	/// These values (0, 1, 5, 9) are not contiguous, so they cannot be looped over as a range or
	/// used as dense array indices without holes in between.
	/// </summary>
	public const int PLAYSEQ_1 = 1;
	public const int PLAYSEQ_5 = 5;
	public const int PLAYSEQ_9 = 9;

	/// <summary>
	/// This is the only negative constant in the class. At -7 it cannot serve as an array index or
	/// size the way FLAG_NUM and VALUE_NUM do.
	/// </summary>
	public const int D_NUM = -7;	//-1+-6(auto)
	
	// Script用
	public const string STRJ_TKO_ROOM2_DATE11 = "Wednesday,7 JUL 1999";
	/// <summary>
	/// The script strings are fixed text, and as const fields they cannot be changed at run time.
	/// Names sharing a place prefix pair a _DATE entry with one or more _TIME entries, for example
	/// STRJ_TKO_ROOM2_DATE11 with STRJ_TKO_ROOM2_TIME11 and STRJ_TKO_ROOM2_TIME13.
	/// </summary>
	public const string STRJ_TKO_ROOM2_TIME11 = "09:08 AM";
	/// <summary>
	/// Place strings are written in half-width katakana and are kept exactly as typed. Converting
	/// them to full-width characters would change the stored text.
	/// </summary>
	public const string STRJ_TKO_ROOM2_PLACE = "ﾄｷｵ ﾙｰﾑ";
	public const string STRJ_SAME_DAY = "same-day";
	public const string STRJ_MIDNIGHT = "midnight";
	public const string STRJ_TKO_ROOM2_TIME13 = "03:28 PM";
	public const string STRJ_TKO_ROOM2_DATE21 = "Thursday,8 JUL 1999";
	public const string STRJ_TKO_ROOM2_TIME21 = "09:05 AM";
	public const string STRJ_TABAKOYA_TIME23 = "01:39 PM";
	public const string STRJ_TABAKOYA_PLACE = "ﾀﾊﾞｺﾔ ｢ﾏﾙﾎﾗﾝﾄﾞ｣";
	public const string STRJ_TKO_ROOM2_TIME24 = "02:23 PM";
	public const string STRJ_TKO_ROOM2_TIME25 = "00:03 AM";
	public const string STRJ_BAR_ROOM_TIME26 = "01:24 AM";
	public const string STRJ_BAR_ROOM_PLACE = "ﾊﾞｰ ｢ｼﾞｬｯｸﾊﾏｰ｣";
	public const string STRJ_TKO_ROOM2_TIME27 = "03:06 AM";
	public const string STRJ_TKO_ROOM_DATE31 = "Friday,9 JUL 1999";
	public const string STRJ_TKO_ROOM_TIME31 = "09:05 AM";
	public const string STRJ_KOUEN_TIME32 = "11:09 AM";
	public const string STRJ_KOUEN_PLACE = "ｺｳｴﾝ";
	public const string STRJ_TKO_ROOM_TIME33 = "07:51 PM";
	public const string STRJ_TKO_ROOM_DATE41 = "Saturday,10 JUL 1999";
	public const string STRJ_TKO_ROOM_TIME41 = "09:09 AM";
	public const string STRJ_KOUEN_TIME42 = "02:23 PM";
	public const string STRJ_TKO_ROOM_TIME43 = "10:02 PM";
	public const string STRJ_TKO_ROOM_DATE51 = "Sunday,11 JUL 1999";
	public const string STRJ_TKO_ROOM_TIME51 = "02:26 PM";
	public const string STRJ_24_BILL_TIME52 = "11:11 PM";
	public const string STRJ_24_BILL_PLACE = "24ｼｮ";
	public const string STRJ_TKO_ROOM_DATE11B = "Friday,23 JUL 1999";
	public const string STRJ_TKO_ROOM_TIME11B = "11:17 AM";
	public const string STRJ_CAR_TIME12B = "03:53 PM";
	public const string STRJ_CAR_PLACE = "ｸﾙﾏ ﾉ ﾅｶ";
	public const string STRJ_TKO_ROOM_DATE21B = "Saturday 24,JUL 1999";
	public const string STRJ_TKO_ROOM_TIME21B = "11:30 AM";
	public const string STRJ_CAR_TIME22B = "01:32 PM";
	public const string STRJ_CAR_STATE = "ｲﾄﾞｳﾁｭｳ";
	public const string STRJ_MIKUMO_TIME23B = "02:14 PM";
	public const string STRJ_MIKUMO_PLACE = "ｱﾊﾟｰﾄ ｢ﾔﾐｸﾓ｣";
	public const string STRJ_CAR_TIME24B = "03:33 PM";
	public const string STRJ_TKO_ROOM_DATE31B = "Sunday 25,JUL 1999";
	public const string STRJ_TKO_ROOM_TIME31B = "01:12 PM";
	public const string STRJ_BAR_ROOM_TIME32B = "09:57 PM";
	public const string STRJ_TKO_ROOM_DATE41B = "Monday 26,JUL 1999";
	public const string STRJ_TKO_ROOM_TIME41B = "02:08 PM";
	public const string STRJ_TABAKOYA_TIME42B = "02:42 PM";
	public const string STRJ_TKO_ROOM_TIME43B = "07:24 PM";
	public const string STRJ_TKO_ROOM_DATE51B = "Tuesday 27,JUL 1999";
	public const string STRJ_TKO_ROOM_TIME51B = "10:48 AM";
	public const string STRJ_CAR_TIME52B = "02:31 PM";
	public const string STRJ_MIKUMO_TIME53B = "03:20 PM";
	public const string STRJ_TKO_ROOM_DATE61B = "Sunday 1,AUG 1999";
	public const string STRJ_TKO_ROOM_TIME61B = "00:58 PM";
	public const string STRJ_BAT_TIME62B = "04:44 PM";
	public const string STRJ_BAT_PLACE = "ﾊﾗｷﾘ ﾊﾞｯﾃｨﾝｸﾞｾﾝﾀｰ";
	public const string STRJ_TKO_ROOM_DATE71B = "Monday 2,AUG 1999";
	public const string STRJ_TKO_ROOM_TIME71B = "03:28 PM";
	
	/// <summary>
	/// The STR_ entries hold plain ASCII words, unlike the katakana place strings in the STRJ_
	/// group. Their case varies; STR_MULHOLLAND alone is upper case.
	/// </summary>
	public const string STR_24_WARD = "24 ward";
	public const string STR_AREA_D4 = "area D4";
	public const string STR_AREA_A3 = "area A3";
	public const string STR_AREA_C4 = "area C4";
	public const string STR_AREA_C2 = "area C2";
	public const string STR_TYPHOON = "typhoon";
	public const string STR_HOME = "home";
	public const string STR_24_PRECINCT = "24 precinct";

	public const string STR_FELONIOUS = "felonious";
	public const string STR_JACK_HAMMER = "jack hammer";
	public const string STR_APRICOT_SQUARE = "apricot square";
	public const string STR_MULHOLLAND = "MULHOLLAND";
	public const string STR_YAMIKUMO = "apartment yamikumo";
	public const string STR_102 = "102";
	public const string STR_HARAKIRI_BC = "harakiri BC";
	public const string STR_OWN_CAR = "Tokio's car";
	
	/// <summary>
	/// This entry sits after the STR_ group although its name pairs with STRJ_TKO_ROOM_TIME51. A
	/// const's position inside the class has no effect on its value or its use.
	/// </summary>
	public const string STRJ_TKO_ROOM_TIME51_2 = "10:02 PM";

	//*************************************************************************
	// SCENE
	//*************************************************************************
	public const int SCN_PSYCHO_M = 0xc00;
	/// <summary>
	/// Top-level scene ids run from 0xc00 to 0xc0f, one per scene group. The numbers listed under
	/// each are sub-state ids counted within that scene. No sub-state number here is above 14, far
	/// below 0xc00, so the two ranges never overlap.
	/// </summary>
	public const int SCN_PSYCHO_M_TR = 0;
	public const int SCN_PSYCHO_M_UP = 1;
	public const int SCN_PSYCHO_M_TRS = 2;
	public const int SCN_PSYCHO_M_SPE1 = 3;
	public const int SCN_PSYCHO_M_SPE1_1 = 4;
	public const int SCN_PSYCHO_M_SPE11 = 5;
	public const int SCN_PSYCHO_M_SPE13 = 6;
	public const int SCN_PSYCHO_M_SPE5 = 7;
	public const int SCN_PSYCHO_M_SPE9 = 8;
	public const int SCN_PSYCHO_M_TR2 = 9;

	public const int SCN_PSYCHO_D = 0xc01;
	public const int SCN_PSYCHO_D_TR = 0;
	public const int SCN_PSYCHO_D_UP = 1;
	public const int SCN_PSYCHO_D_TRS = 2;
	public const int SCN_PSYCHO_D_SPE1 = 3;
	public const int SCN_PSYCHO_D_SPE1_1 = 4;
	public const int SCN_PSYCHO_D_SPE11 = 5;
	public const int SCN_PSYCHO_D_SPE13 = 6;
	public const int SCN_PSYCHO_D_SPE5 = 7;
	public const int SCN_PSYCHO_D_SPE9 = 8;
	public const int SCN_PSYCHO_D_TR2 = 9;
	
	public const int SCN_PSYCHO_E = 0xc02;
	/// <summary>
	/// SCN_PSYCHO_E and SCN_PSYCHO_N order their first three sub-states TRS, TR, UP (0, 1, 2),
	/// while the M and D groups use TR, UP, TRS. TR is therefore 0 for M and D but 1 for E and N,
	/// so code must use the constant of the matching scene rather than another scene's.
	/// </summary>
	public const int SCN_PSYCHO_E_TRS = 0;
	public const int SCN_PSYCHO_E_TR = 1;
	public const int SCN_PSYCHO_E_UP = 2;
	public const int SCN_PSYCHO_E_SPE1 = 3;
	public const int SCN_PSYCHO_E_SPE1_1 = 4;
	public const int SCN_PSYCHO_E_SPE11 = 5;
	public const int SCN_PSYCHO_E_SPE13 = 6;
	public const int SCN_PSYCHO_E_SPE5 = 7;
	public const int SCN_PSYCHO_E_SPE9 = 8;
	public const int SCN_PSYCHO_E_TR2 = 9;

	public const int SCN_PSYCHO_N = 0xc03;
	public const int SCN_PSYCHO_N_TRS = 0;
	public const int SCN_PSYCHO_N_TR = 1;
	public const int SCN_PSYCHO_N_UP = 2;
	public const int SCN_PSYCHO_N_SPE1 = 3;
	public const int SCN_PSYCHO_N_SPE1_1 = 4;
	public const int SCN_PSYCHO_N_SPE11 = 5;
	public const int SCN_PSYCHO_N_SPE13 = 6;
	public const int SCN_PSYCHO_N_SPE5 = 7;
	public const int SCN_PSYCHO_N_SPE9 = 8;
	public const int SCN_PSYCHO_N_TR2 = 9;

	public const int SCN_TKO_ROOM_M = 0xc04;
	/// <summary>
	/// SCN_TKOM_ numbers skip 5 to 7, so TW1 to TW5 are 8 to 12, matching SCN_TKOD_ where 5 to 7
	/// are filled by the KM entries. SCN_TKON_ starts at 3 and puts TW1 to TW5 at 10 to 14, so the
	/// same-named sub-state differs between rooms.
	/// </summary>
	public const int SCN_TKOM_ST = 1;
	public const int SCN_TKOM_WU = 2;
	public const int SCN_TKOM_WU_IM = 3;
	public const int SCN_TKOM_SD = 4;
	public const int SCN_TKOM_TW1 = 8;
	public const int SCN_TKOM_TW2 = 9;
	public const int SCN_TKOM_TW3 = 10;
	public const int SCN_TKOM_TW4 = 11;
	public const int SCN_TKOM_TW5 = 12;

	public const int SCN_TKO_ROOM_D = 0xc05;
	public const int SCN_TKOD_WU = 1;
	public const int SCN_TKOD_ST = 2;
	public const int SCN_TKOD_WU_IM = 3;
	public const int SCN_TKOD_SD = 4;
	public const int SCN_TKOD_WU_IM_LK_KM = 5;
	public const int SCN_TKOD_LK_KM = 6;
	public const int SCN_TKOD_ST_KM = 7;
	public const int SCN_TKOD_TW1 = 8;
	public const int SCN_TKOD_TW2 = 9;
	public const int SCN_TKOD_TW3 = 10;
	public const int SCN_TKOD_TW4 = 11;
	public const int SCN_TKOD_TW5 = 12;
	/// <summary>
	/// START and CENTER (0 and 1) reuse numbers already held by SCN_TKOD_WU and the BLOCK names.
	/// They form a separate small numbering inside the same scene.
	/// </summary>
	public const int SCN_TKO_ROOM_D_START = 0;
	public const int SCN_TKO_ROOM_D_CENTER = 1;

	/// <summary>
	/// Each BLOCKn is followed by a second name with its own value: block 0 goes with WINDOW 5,
	/// block 1 with TKO_PC 3, block 2 with TKO_SUI 1 and block 3 with TKO_TEL 3. TKO_PC and TKO_TEL
	/// therefore share 3, and TKO_SUI equals BLOCK1. The E and N rooms below repeat the same eight
	/// values.
	/// </summary>
	public const int SCN_TKO_ROOM_D_BLOCK0 = 0;
	public const int SCN_TKO_ROOM_D_WINDOW = 5;
	public const int SCN_TKO_ROOM_D_BLOCK1 = 1;
	public const int SCN_TKO_ROOM_D_TKO_PC = 3;
	public const int SCN_TKO_ROOM_D_BLOCK2 = 2;
	public const int SCN_TKO_ROOM_D_TKO_SUI = 1;
	public const int SCN_TKO_ROOM_D_BLOCK3 = 3;
	public const int SCN_TKO_ROOM_D_TKO_TEL = 3;

	public const int SCN_TKO_ROOM_E = 0xc06;
	public const int SCN_TKOE_ST = 1;
	public const int SCN_TKOE_WU = 2;
	public const int SCN_TKOE_SD = 3;
	public const int SCN_TKOE_WU_IM = 4;
	public const int SCN_TKOE_TM1 = 8;
	public const int SCN_TKOE_TM2 = 9;
	public const int SCN_TKOE_TM3 = 10;
	public const int SCN_TKOE_TM4 = 11;
	public const int SCN_TKOE_TM5 = 12;
	public const int SCN_TKO_ROOM_E_START = 0;
	public const int SCN_TKO_ROOM_E_CENTER = 1;

	public const int SCN_TKO_ROOM_E_BLOCK0 = 0;
	public const int SCN_TKO_ROOM_E_WINDOW = 5;
	public const int SCN_TKO_ROOM_E_BLOCK1 = 1;
	public const int SCN_TKO_ROOM_E_TKO_PC = 3;
	public const int SCN_TKO_ROOM_E_BLOCK2 = 2;
	public const int SCN_TKO_ROOM_E_TKO_SUI = 1;
	public const int SCN_TKO_ROOM_E_BLOCK3 = 3;
	public const int SCN_TKO_ROOM_E_TKO_TEL = 3;

	public const int SCN_TKO_ROOM_N = 0xc07;
	public const int SCN_TKON_ST = 3;
	public const int SCN_TKON_WU = 4;
	public const int SCN_TKON_WU_IM = 5;
	public const int SCN_TKON_SD = 6;
	public const int SCN_TKON_ST_KM = 8;
	public const int SCN_TKON_LK_KM = 9;
	public const int SCN_TKON_TW1 = 10;
	public const int SCN_TKON_TW2 = 11;
	public const int SCN_TKON_TW3 = 12;
	public const int SCN_TKON_TW4 = 13;
	public const int SCN_TKON_TW5 = 14;
	public const int SCN_TKO_ROOM_N_START = 0;
	public const int SCN_TKO_ROOM_N_CENTER = 1;

	public const int SCN_TKO_ROOM_N_BLOCK0 = 0;
	public const int SCN_TKO_ROOM_N_WINDOW = 5;
	public const int SCN_TKO_ROOM_N_BLOCK1 = 1;
	public const int SCN_TKO_ROOM_N_TKO_PC = 3;
	public const int SCN_TKO_ROOM_N_BLOCK2 = 2;
	public const int SCN_TKO_ROOM_N_TKO_SUI = 1;
	public const int SCN_TKO_ROOM_N_BLOCK3 = 3;
	public const int SCN_TKO_ROOM_N_TKO_TEL = 3;

	public const int SCN_TABAKOYA = 0xc08;
	/// <summary>
	/// The tobacco shop scene has only one sub-state, COMMON at 0.
	/// </summary>
	public const int SCN_TABAKOYA_COMMON = 0;

	public const int SCN_BAR_ROOM = 0xc09;
	/// <summary>
	/// Bar sub-states run without a gap from 0 to 8, in the order they are listed.
	/// </summary>
	public const int SCN_BAR_ROOM_COMMON = 0;
	public const int SCN_BAR_ROOM_CHAIR = 1;
	public const int SCN_BAR_ROOM_LOOP = 2;
	public const int SCN_BAR_ROOM_COMMON2 = 3;
	public const int SCN_BAR_ROOM_COMMON3 = 4;
	public const int SCN_BAR_ROOM_COUNTER = 5;
	public const int SCN_BAR_ROOM_COMMON4 = 6;
	public const int SCN_BAR_ROOM_SIDE = 7;
	public const int SCN_BAR_ROOM_UP = 8;

	public const int SCN_KOUEN = 0xc0a;
	public const int SCN_KOUEN_COMMON = 0;
	public const int SCN_KOUEN_BRA = 1;
	public const int SCN_KOUEN_BRA2 = 2;
	public const int SCN_KOUEN_BRA3 = 3;

	public const int SCN_24_BILL_D = 0xc0b;
	public const int SCN_24_BILL_D_UP = 0;
	public const int SCN_24_BILL_D_DOWN = 1;
	public const int SCN_24_BILL_D_UP_S = 2;
	public const int SCN_24_BILL_D_DOWN_S = 3;

	public const int SCN_24_BILL_N = 0xc0c;
	public const int SCN_24_BILL_N_LIF2S = 0;
	/// <summary>
	/// SCN_24_BILL_N_ sub-states step by 2 (0, 2, 4), unlike SCN_24_BILL_D_ which counts 0 to 3.
	/// Odd numbers in this scene have no name here.
	/// </summary>
	public const int SCN_24_BILL_N_LIF8S = 2;
	public const int SCN_24_BILL_N_NEAR = 4;

	public const int SCN_CELICA = 0xc0d;
	public const int SCN_CELICA_RUN = 0;
	public const int SCN_CELICA_LOOP = 1;
	public const int SCN_CELICA_LOOP2 = 2;
	public const int SCN_CELICA_LOOP3 = 3;
	public const int SCN_CELICA_RUN2 = 4;
	/// <summary>
	/// The MM indices 0 to 2 reuse the numbers of RUN, LOOP and LOOP2, and every MM _ANIM entry is
	/// 0. They form a numbering apart from the run and loop sub-states despite sharing the
	/// SCN_CELICA_ prefix.
	/// </summary>
	public const int SCN_CELICA_MM0 = 0;
	public const int SCN_CELICA_MM0_ANIM = 0;
	public const int SCN_CELICA_MM1 = 1;
	public const int SCN_CELICA_MM1_ANIM = 0;
	public const int SCN_CELICA_MM2 = 2;
	public const int SCN_CELICA_MM2_ANIM = 0;

	public const int SCN_ROJIN = 0xc0e;
	/// <summary>
	/// The sub-states 0 to 2 are listed in order with no gap.
	/// </summary>
	public const int SCN_ROJIN_COMMON = 0;
	public const int SCN_ROJIN_COMMON2 = 1;
	public const int SCN_ROJIN_FUTON = 2;

	public const int SCN_BAT_ROOM = 0xc0f;
	/// <summary>
	/// SCN_BAT_ROOM (0xc0f) is the last scene id. A new scene group would take 0xc10 to keep the
	/// sequence unbroken.
	/// </summary>
	public const int SCN_BAT_ROOM_COMMON = 0;
}
