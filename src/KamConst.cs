/// <summary>
/// Holds only int constants, in blocks under Japanese headings: event flag numbers, a four-entry
/// flag group with its count, a 26-entry value group with its count, a few standalone sizes, room
/// numbers each followed by small per-room numbers, database numbers with sub-numbers, and
/// string-table indices. The class has no state or methods. Each value is meaningful only within
/// its own block, because values repeat across blocks and 0 appears in almost every one. Being
/// const, the values are compiled into code that uses them, which keeps an old value until it is
/// rebuilt.
/// </summary>
public static class KamConst {

	// フラグ
	public const int EV_START = 0;
	/// <summary>
	/// Flag numbers run from EV_START = 0 to S4_NAKAMA = 31, 32 values with no gaps or repeats, so
	/// inserting one in the middle shifts every later number and anything still holding the old
	/// ones.
	/// </summary>
	public const int S4_EV_LOAD = 1;
	public const int S4_EV_MAIN = 2;
	public const int AK_MCHK = 3;
	public const int EV_DIVE = 4;
	public const int FR_ROOM = 5;
	public const int KYOHAN = 6;
	public const int SPATONIC = 7;
	public const int SPA_END = 8;
	public const int BAT_CENTER = 9;
	public const int AK_MAIL_START = 10;
	public const int DR_HIT = 11;
	public const int KYOHAN_M = 12;
	/// <summary>
	/// ZAKKYO_B_1F to _4F take 13 to 16 and ZB_SEL_1F to _4F take 17 to 20, so each floor's two
	/// entries are 4 apart, e.g. 13 and 17 for 1F.
	/// </summary>
	public const int ZAKKYO_B_1F = 13;
	public const int ZAKKYO_B_2F = 14;
	public const int ZAKKYO_B_3F = 15;
	public const int ZAKKYO_B_4F = 16;
	public const int ZB_SEL_1F = 17;
	public const int ZB_SEL_2F = 18;
	public const int ZB_SEL_3F = 19;
	public const int ZB_SEL_4F = 20;
	public const int EF_FADE_IN = 21;
	public const int EF_FADE_OUT = 22;
	public const int SUMIKUSA_START = 23;
	public const int SUMIKUSA_END = 24;
	public const int ZAKKYO_SHOJO = 25;
	public const int ZAKKYO_PASO = 26;
	public const int ZAKKYO_OUT = 27;
	public const int ZAKKYO_IN = 28;
	public const int S4_CURTAIN = 29;
	public const int S4_FURUYA = 30;
	public const int S4_NAKAMA = 31;

	// フラグ配列[1]
	public const int ZAKKYO_F = 0;
	/// <summary>
	/// These four entries take 0 to 3 and FLAG_NUM = 4 is their count; an entry added before
	/// FLAG_NUM makes it one short unless it is raised too.
	/// </summary>
	public const int SHOJO_F = 1;
	public const int PASO_F = 2;
	/// <summary>
	/// The leading underscore is there because a C# identifier cannot begin with a digit; the same
	/// holds for _24_ROOM, _1_2F, _303 and the other underscored names below.
	/// </summary>
	public const int _94_F = 3;
	public const int FLAG_NUM = 4;

	// 数値参照
	public const int CNT    = 0;
	public const int PARAM  = 1;
	public const int PARAM2 = 2;
	public const int PARA1  = 3;
	public const int PARA2  = 4;
	public const int SAVE_P_NO = 5;
	/// <summary>
	/// V00 is 6 because CNT through SAVE_P_NO already take 0 to 5, so each Vnn equals nn + 6, e.g.
	/// V19 = 25.
	/// </summary>
	public const int V00    = 6;
	public const int V01    = 7;
	public const int V02    = 8;
	public const int V03    = 9;
	public const int V04    = 10;
	public const int V05    = 11;
	public const int V06    = 12;
	public const int V07    = 13;
	public const int V08    = 14;
	public const int V09    = 15;
	public const int V10    = 16;
	public const int V11    = 17;
	public const int V12    = 18;
	public const int V13    = 19;
	public const int V14    = 20;
	public const int V15    = 21;
	public const int V16    = 22;
	public const int V17    = 23;
	public const int V18    = 24;
	public const int V19    = 25;
	/// <summary>
	/// Equals V19 + 1, the count of CNT through V19, and stays their count only while that run is
	/// left without gaps.
	/// </summary>
	public const int VALUE_NUM = 26;

	// fade参照
	public const int FADE_TIME = 8;

	public const int MWWSZ = 250;
	public const int MWHSZ = 310;
	public const int FADESP = 4;


	// ** 部屋固定番号 **
	public const int AKIRA_ROOM = 3072;
	
	/// <summary>
	/// The small numbers after each room number start low again and overlap between rooms (X and
	/// P_ZK are both 0), and AKMCHK = 2 is not the flag AK_MCHK = 3 although the two names differ
	/// only by an underscore.
	/// </summary>
	public const int AKMCHK = 2;
	public const int X     = 0;
	public const int AKR_START = 2;
	public const int P_AK      = 3;

	/// <summary>
	/// Room numbers rise by one from AKIRA_ROOM = 3072 to AKIRA_BUIL2 = 3088, with each room's
	/// small numbers listed between them.
	/// </summary>
	public const int FURUYA_ROOM = 3073;


	public const int _24_ROOM = 3074;
	public const int _24ANM   = 5;
	public const int _24_START = 0;
	public const int KYOHAN_OUT = 2;


	public const int SPANIC_IN    = 3075;
	public const int SPA_EXT_TALK = 0;

	public const int ZAKKYO_BUIL = 3076;


	/// <summary>
	/// ZAKKYO_1F to ZAKKYO_4F are consecutive, 3077 to 3080, directly after ZAKKYO_BUIL = 3076.
	/// </summary>
	public const int ZAKKYO_1F = 3077;
	public const int P_ZK      = 0;
	public const int ID_1F     = 2;
	public const int ID_1F_ELV = 1;
	/// <summary>
	/// On 1F these take 5, 6 and 7, while the matching names on the other three floors start at 6.
	/// </summary>
	public const int _1_2F    = 5;
	public const int _1_3F    = 6;
	public const int _1_4F    = 7;


	public const int ZAKKYO_2F = 3078;
	public const int ID_2F_ELV = 1;
	/// <summary>
	/// N12/N22/N32, N13/N23/N33 and N1/N2/N3 hold 1, 2 and 3 on every floor, so only the name shows
	/// the floor.
	/// </summary>
	public const int N12 = 1;
	public const int N22 = 2;
	public const int N32 = 3;
	/// <summary>
	/// Here 7 is skipped (_2_1F = 6, _2_3F = 8); on 3F, 8 is skipped instead (_3_2F = 7, _3_4F =
	/// 9), and 4F uses 6, 7 and 8 with no gap.
	/// </summary>
	public const int _2_1F = 6;
	public const int _2_3F = 8;
	public const int _2_4F = 9;


	public const int ZAKKYO_3F = 3079;
	public const int ID_3F_ELV = 1;
	public const int N13 = 1;
	public const int N23 = 2;
	public const int N33 = 3;
	public const int _3_1F = 6;
	public const int _3_2F = 7;
	public const int _3_4F = 9;


	public const int ZAKKYO_4F = 3080;
	public const int OUT_P    = 1;
	public const int PASO_P   = 4;
	public const int SHOJO_P  = 5;
	/// <summary>
	/// ID_4F_ELV is 2, whereas ID_1F_ELV, ID_2F_ELV and ID_3F_ELV are all 1.
	/// </summary>
	public const int ID_4F_ELV = 2;
	public const int N1 = 1;
	public const int N2 = 2;
	public const int N3 = 3;
	public const int _4_1F = 6;
	public const int _4_2F = 7;
	public const int _4_3F = 8;
	public const int ID_PASO_EV = 8;
	public const int ID_PASO = 0;


	public const int BATTING = 3081;

	/// <summary>
	/// FURUYA_BUIL to AKIRA_BUIL2 continue the room sequence at 3082 to 3088 after BATTING = 3081.
	/// </summary>
	public const int FURUYA_BUIL = 3082;
	public const int _24_BUIL    = 3083;
	public const int AKIRA_BUIL  = 3084;
	public const int _24_BUIL2   = 3085;
	public const int _24_BUIL3   = 3086;
	public const int _24_ROOM2   = 3087;
	public const int AKIRA_BUIL2 = 3088;


	// ** データベース固定番号 **
	public const int VS110 = 0;
	/// <summary>
	/// VS numbers climb by one from VS110 = 0 to VS_BAT = 60, 61 in all, while the VSO and ANM runs
	/// restart at 0 for each block, so those values mean something only next to their own VS.
	/// </summary>
	public const int VSO110 = 0;

	/// <summary>
	/// ANM11000 to ANM11002 take 0 to 2 and sit before VS220 = 1 opens the next block, the layout
	/// every later block repeats.
	/// </summary>
	public const int ANM11000 = 0;
	public const int ANM11001 = 1;
	public const int ANM11002 = 2;
	public const int VS220 = 1;
	public const int VSO220 = 0;

	public const int ANM22000 = 0;
	public const int VS221 = 2;
	public const int VSO221 = 0;

	public const int ANM22100 = 0;
	public const int VS222 = 3;
	public const int VSO222 = 0;

	public const int ANM22200 = 0;
	public const int VS223 = 4;
	public const int VSO223 = 0;

	public const int ANM22300 = 0;
	public const int ANM22301 = 1;
	public const int ANM22302 = 2;
	public const int VS320 = 5;
	public const int VSO320 = 0;

	public const int ANM32000 = 0;
	public const int VS321 = 6;
	public const int VSO321 = 0;
	/// <summary>
	/// VS321 is the first block with two VSO entries, VSO321 = 0 and VSO321B = 1.
	/// </summary>
	public const int VSO321B = 1;

	public const int ANM32100 = 0;
	public const int ANM32101 = 1;
	public const int VS322 = 7;
	public const int VSO322 = 0;

	public const int ANM32200 = 0;
	public const int VS330 = 8;
	public const int VSO330 = 0;

	public const int ANM33000 = 0;
	public const int VS410 = 9;
	public const int VSO410 = 0;

	public const int ANM41000 = 0;
	public const int VS411 = 10;
	public const int VSO411 = 0;

	public const int ANM41100 = 0;
	public const int VS420 = 11;
	public const int VSO420 = 0;

	public const int ANM42000 = 0;
	public const int VS510 = 12;
	public const int VSO510 = 0;


	public const int ANM51000 = 0;
	public const int ANM51001 = 1;
	public const int VS630 = 13;
	public const int VSO630 = 0;

	public const int ANM63000 = 0;
	public const int VS710 = 14;
	public const int VSO710 = 0;

	public const int ANM71000 = 0;
	public const int VS810 = 15;
	public const int VSO810 = 0;

	public const int ANM81000 = 0;
	public const int VS811 = 16;
	public const int VSO811 = 0;

	public const int ANM81100 = 0;
	public const int VS813 = 17;
	public const int VSO813 = 0;


	public const int ANM81300 = 0;
	public const int ANM81301 = 1;
	public const int ANM81302 = 2;
	public const int ANM81303 = 3;
	public const int ANM81304 = 4;
	public const int VS814 = 18;
	public const int VSO814 = 0;

	public const int ANM81400 = 0;
	public const int VS815 = 19;
	public const int VSO815 = 0;

	public const int ANM81500 = 0;
	public const int VS910 = 20;
	public const int VSO910 = 0;

	public const int ANM91000 = 0;
	public const int VS911 = 21;
	public const int VSO911 = 0;

	public const int ANM91100 = 0;
	public const int VS912 = 22;
	public const int VSO912 = 0;


	
	public const int ANM91200 = 0;
	public const int VS940 = 23;
	public const int VSO940 = 0;


	public const int ANM94000 = 0;
	public const int VS960 = 24;
	public const int VSO960 = 0;

	public const int ANM96000 = 0;
	public const int ANM96001 = 1;
	public const int VS961 = 25;
	public const int VSO961 = 0;

	public const int ANM96100 = 0;
	public const int ANM96101 = 1;
	public const int ANM96102 = 2;
	public const int ANM96103 = 3;
	public const int ANM96104 = 4;
	public const int ANM96105 = 5;
	public const int VS962 = 26;
	public const int VSO962 = 0;

	public const int ANM96200 = 0;
	public const int VS970 = 27;
	public const int VSO970 = 0;

	public const int ANM97000 = 0;
	public const int VS971 = 28;
	public const int VSO971 = 0;

	public const int ANM97100 = 0;
	public const int ANM97101 = 1;
	public const int VS972 = 29;
	public const int VSO972 = 0;

	public const int ANM97200 = 0;
	public const int VS980 = 30;
	public const int VSO980 = 0;

	public const int ANM98000 = 0;
	public const int VS_DIVE = 31;
	public const int VSO_DIVE = 0;

	public const int ANM_DIVE = 0;
	public const int VS_DR_START = 32;
	/// <summary>
	/// VSO_DR_KOROSU = 0 precedes VSO_DR_START = 1, so value order inside a block follows listing
	/// order, not the names.
	/// </summary>
	public const int VSO_DR_KOROSU = 0;
	public const int VSO_DR_START = 1;

	public const int ANM_DR_HOME = 0;
	public const int ANM_DR_UP = 1;
	public const int ANM_DR_KOROSU = 2;
	public const int VS_DR_SEARCH = 33;
	public const int VSO_DR_SEARCH = 0;

	public const int ANM_DR_SEARCH = 0;
	public const int VS_DR_HIT = 34;
	public const int VSO_DR_HIT_16 = 0;
	public const int VSO_DR_HIT_M = 1;
	public const int VSO_DR_HIT = 2;

	/// <summary>
	/// ANM_DR_HIT_16 is 1 while VSO_DR_HIT_16 is 0, and ANM_DR_HIT_M is 2 while VSO_DR_HIT_M is 1,
	/// so a VSO value cannot stand in for the ANM value with the same suffix.
	/// </summary>
	public const int ANM_DR_HIT = 0;
	public const int ANM_DR_HIT_16 = 1;
	public const int ANM_DR_HIT_M = 2;
	public const int VS_DSITE = 35;
	public const int VSO_DSITE = 0;

	public const int ANM_DSITE0 = 0;
	public const int ANM_DSITE1 = 1;
	public const int VS_KNET_START = 36;
	public const int VSO_KNET_START = 0;

	public const int ANM_KNET_START = 0;
	public const int VS_KNET = 37;
	public const int VSO_KNET_A = 0;
	public const int VSO_KNET = 1;

	/// <summary>
	/// KNET swaps the same way: VSO_KNET_A = 0 and VSO_KNET = 1, but ANM_KNET = 0 and ANM_KNET_A =
	/// 1; the MTANK block below repeats this swap.
	/// </summary>
	public const int ANM_KNET = 0;
	public const int ANM_KNET_A = 1;
	public const int VS_KNET_CHAT = 38;
	public const int VSO_KNET_CHAT = 0;

	public const int ANM_KNET_CHAT = 0;
	public const int VS_KNET_HISTORY = 39;
	public const int VSO_KNET_HISTORY = 0;

	public const int ANM_KNET_HISTORY = 0;
	public const int VS_KNET_PROFILE = 40;
	public const int VSO_KNET_PROFILE = 0;

	public const int ANM_KNET_PROFILE = 0;
	public const int VS_KNET_SAYING = 41;
	public const int VSO_KNET_SAYING = 0;

	public const int ANM_KNET_SAYING = 0;
	public const int VS_SHOJO_MAIL = 42;
	public const int VSO_SHOJO_MAIL = 0;

	public const int ANM_SHOJO_MAIL = 0;
	public const int VS_FURA = 43;
	public const int VSO_FURA = 0;

	public const int ANM_FURA = 0;
	public const int ANM_FURA_KAI = 1;
	public const int VS_DSITE_S = 44;
	public const int VSO_DSITE_S = 0;

	public const int ANM_DSITE_S = 0;
	public const int VS_DSITE_N = 45;
	public const int VSO_DSITE_NA = 0;
	public const int VSO_DSITE_N = 1;

	public const int ANM_DSITE_NA = 0;
	public const int ANM_DSITE_N = 1;
	public const int VS_DSITE_N2 = 46;
	public const int VSO_DSITE_N2 = 0;

	public const int ANM_DSITE_N2_0 = 0;
	public const int ANM_DSITE_N2_1 = 1;
	public const int ANM_DSITE_N2_2 = 2;
	public const int VS_AKIRA_MAIL = 47;
	public const int VSO_AKIRA_MAIL = 0;

	public const int ANM_AKIRA_MAIL = 0;
	public const int VS_BAIAN = 48;
	/// <summary>
	/// VSO_BAIAN0 to VSO_BAIAN4 take 0 to 4, and the five ANM_BAIAN_ entries after them also take 0
	/// to 4.
	/// </summary>
	public const int VSO_BAIAN0 = 0;
	public const int VSO_BAIAN1 = 1;
	public const int VSO_BAIAN2 = 2;
	public const int VSO_BAIAN3 = 3;
	public const int VSO_BAIAN4 = 4;

	public const int ANM_BAIAN_TORA = 0;
	public const int ANM_BAIAN_BABY = 1;
	public const int ANM_BAIAN_UWEAR = 2;
	public const int ANM_BAIAN_BACK = 3;
	public const int ANM_BAIAN_BEEM = 4;
	public const int VS_VIRUS = 49;
	public const int VSO_VIRUS = 0;

	public const int ANM_VIRUS = 0;
	public const int VS_KNET_DEAD = 50;
	public const int VSO_KNET_DEAD = 0;

	public const int ANM_KNET_DEAD = 0;
	public const int ANM_KNET_DEAD0 = 1;
	public const int VS_KNET_NEW = 51;
	public const int VSO_KNET_NEW = 0;

	public const int ANM_KNET_NEW = 0;
	public const int VS_FURUYA_MAIL = 52;
	public const int VSO_FURUYA_MAIL = 0;

	public const int ANM_FURUYA_MAIL = 0;
	public const int VS_MTANK = 53;
	public const int VSO_MTANK_A = 0;
	public const int VSO_MTANK = 1;

	public const int ANM_MTANK = 0;
	public const int ANM_MTANK_A = 1;
	public const int VS_DSITE_A = 54;
	public const int VSO_DSITE_A = 0;

	public const int ANM_DSITE_A = 0;
	public const int VS_COUNTER_END = 55;
	public const int VSO_COUNTER_END = 0;

	public const int ANM_COUNTER_END = 0;
	public const int VS_COUNTER_START = 56;
	/// <summary>
	/// VSO_COUNTER_1 to _5 take 0 to 4, so counter n has value n - 1, e.g. VSO_COUNTER_3 = 2, and
	/// VSO_COUNTER_START comes last at 5.
	/// </summary>
	public const int VSO_COUNTER_1 = 0;
	public const int VSO_COUNTER_2 = 1;
	public const int VSO_COUNTER_3 = 2;
	public const int VSO_COUNTER_4 = 3;
	public const int VSO_COUNTER_5 = 4;
	public const int VSO_COUNTER_START = 5;

	public const int ANM_COUNTER_START = 0;
	public const int ANM_COUNTER_NUM = 1;
	public const int ANM_COUNTER_ZERO = 2;
	public const int VS_BBS = 57;
	public const int VSO_BBS = 0;

	public const int ANM_BBS = 0;
	public const int VS_DOS = 58;
	public const int VSO_DOS = 0;

	public const int ANM_DOS = 0;
	public const int VS_B_TITLE = 59;
	public const int VSO_B_TITLE = 0;

	public const int ANM_B_TITLE0 = 0;
	public const int ANM_B_TITLE1 = 1;
	/// <summary>
	/// VS_BAT = 60 is the highest VS number in the class.
	/// </summary>
	public const int VS_BAT = 60;
	public const int VSO_BAT = 0;

	public const int ANM_BAT0 = 0;
	public const int ANM_BAT1 = 1;




	// ** 文字列テーブル **
	public const int STR_TST = 0;
	/// <summary>
	/// String-table indices run from STR_TST = 0 to JM113_4 = 79 with no gaps, 80 in all.
	/// </summary>
	public const int _24WARD = 1;
	public const int AREA_A3 = 2;
	public const int _24_PRE = 3;
	public const int FELO1 = 4;
	public const int AREA_B2 = 5;
	public const int DIV12 = 6;
	public const int HOME = 7;
	public const int AREA_B4 = 8;
	public const int DIVXX = 9;
	public const int RONNY = 10;
	public const int AREA_C1 = 11;
	public const int PLAYBOY = 12;
	public const int ROOF = 13;
	public const int AREA_C3 = 14;
	public const int PRIG = 15;
	public const int _303 = 16;
	public const int AREA_C4 = 17;
	public const int HARAKIRI = 18;
	public const int AREA_D3 = 19;
	public const int KINJOH = 20;
	/// <summary>
	/// _1F to _4F are 21 to 24 here, unrelated to the rooms ZAKKYO_1F to ZAKKYO_4F (3077 to 3080)
	/// or the flags ZAKKYO_B_1F to ZAKKYO_B_4F (13 to 16).
	/// </summary>
	public const int _1F = 21;
	public const int _2F = 22;
	public const int _3F = 23;
	public const int _4F = 24;
	public const int NETWORK = 25;
	public const int CABLE = 26;
	public const int MONITOR = 27;
	public const int WILL = 28;
	/// <summary>
	/// The digits in JM names are not their values (JM84_2 is 29), and some suffixes are absent
	/// (there is no JM84_1), so an index has to be read from this list rather than worked out from
	/// the name.
	/// </summary>
	public const int JM84_2 = 29;
	public const int JM85_2 = 30;
	public const int JM86_1 = 31;
	public const int JM86_2 = 32;
	public const int JM86_3 = 33;
	public const int JM86_4 = 34;
	public const int JM87_3 = 35;
	public const int JM88_1 = 36;
	public const int JM88_2 = 37;
	public const int JM88_3 = 38;
	public const int JM89_3 = 39;
	public const int JM90_3 = 40;
	public const int JM91_1 = 41;
	public const int JM91_2 = 42;
	public const int JM91_3 = 43;
	public const int JM91_4 = 44;
	public const int JM92_1 = 45;
	public const int JM92_2 = 46;
	public const int JM92_3 = 47;
	public const int JM93_2 = 48;
	public const int JM94_2 = 49;
	public const int JM95_2 = 50;
	public const int JM96_1 = 51;
	public const int JM96_2 = 52;
	public const int JM97_1 = 53;
	public const int JM97_2 = 54;
	public const int JM98_2 = 55;
	public const int JM99_1 = 56;
	public const int JM99_2 = 57;
	public const int JM100_2 = 58;
	public const int JM101_1 = 59;
	public const int JM101_2 = 60;
	public const int JM102_2 = 61;
	public const int JM103_1 = 62;
	public const int JM103_2 = 63;
	public const int JM104_2 = 64;
	public const int JM105_1 = 65;
	public const int JM105_2 = 66;
	public const int JM106_1 = 67;
	public const int JM106_2 = 68;
	public const int JM106_3 = 69;
	public const int JM106_4 = 70;
	public const int JM107_3 = 71;
	public const int JM108_3 = 72;
	public const int JM109_3 = 73;
	public const int JM110_3 = 74;
	public const int JM111_3 = 75;
	public const int JM112_2 = 76;
	/// <summary>
	/// JM113_2 to JM113_4 close the list at 77 to 79, with no JM113_1.
	/// </summary>
	public const int JM113_2 = 77;
	public const int JM113_3 = 78;
	public const int JM113_4 = 79;
};
