/// <summary>
/// Holds compile-time integer and string constants: event ids numbered without gaps, indices into a
/// flag array and a value array along with their counts, window sizes, caption strings, and scene
/// ids with cut, layer and part numbers nested under each scene. Every member is const, so the
/// compiler copies each value into the code that uses it, and a change here reaches that code only
/// when it is rebuilt. The event ids and value slots are laid out so that each mirrored event id
/// sits exactly D_NUM above its value slot.
/// </summary>
public static class RKAConst
{
	/// <summary>
	/// Event ids run from 0 through 113 with no gaps or repeats, each one higher than the line
	/// above. Inserting an id in the middle renumbers every id after it, and that also breaks the
	/// D_NUM gap to the value slots. E_TEL_SOUND, at 113, is the last id.
	/// </summary>
	public const int E_INIT				= 0;
	public const int E_LOADINIT			= 1;
	public const int E_C_PC				= 2;
	public const int E_C_KAME			= 3;
	public const int E_C_WIN			= 4;
	public const int E_C_TEL			= 5;
	public const int E_MAILVIEW			= 6;
	public const int E_MAILVIEW2		= 7;
	/// <summary>
	/// Each numbered group has a base id followed by some of the _PC, _KAME, _TEL and _E variants,
	/// in the order written. Not every group has every variant: 1_1 has only _PC and _E, 2_1 adds
	/// _KAME, and 8_1 adds _TEL.
	/// </summary>
	public const int E_1_1			= 8;
	public const int E_1_1_PC		= 9;
	public const int E_1_1_E		= 10;
	public const int E_1_2			= 11;
	public const int E_1_3			= 12;
	public const int E_1_4			= 13;
	public const int E_1_5			= 14;
	public const int E_1_6			= 15;
	public const int E_2_1			= 16;
	public const int E_2_1_PC		= 17;
	public const int E_2_1_KAME   	= 18;
	public const int E_2_1_E       	= 19;
	public const int E_2_2       	= 20;
	public const int E_2_3       	= 21;
	public const int E_3_1       	= 22;
	public const int E_3_1_PC      	= 23;
	public const int E_3_1_E       	= 24;
	public const int E_3_2       	= 25;
	public const int E_3_3       	= 26;
	public const int E_4_1      	= 27;
	public const int E_4_1_PC      	= 28;
	public const int E_4_1_E      	= 29;
	public const int E_5_1      	= 30;
	public const int E_5_1_PC      	= 31;
	public const int E_5_1_E      	= 32;
	public const int E_5_2      	= 33;
	public const int E_5_3      	= 34;
	public const int E_5_3_PC      	= 35;
	public const int E_5_3_E      	= 36;
	public const int E_6_1      	= 37;
	public const int E_6_1_PC      	= 38;
	public const int E_6_1_E      	= 39;
	public const int E_7_1      	= 40;
	public const int E_7_1_PC      	= 41;
	public const int E_7_1_E      	= 42;
	public const int E_7_2      	= 43;
	public const int E_7_3      	= 44;
	public const int E_8_1      	= 45;
	public const int E_8_1_PC      	= 46;
	public const int E_8_1_TEL      = 47;
	public const int E_8_1_E      	= 48;
	public const int E_8_2      	= 49;
	public const int E_8_3      	= 50;
	public const int E_8_4      	= 51;
	public const int E_8_4_PC      	= 52;
	public const int E_8_4_E      	= 53;
	public const int E_8_5      	= 54;
	public const int E_8_5_KAME     = 55;
	public const int E_8_5_E     	= 56;
	public const int E_8_6      	= 57;
	public const int E_8_6_PC     	= 58;
	public const int E_8_6_E      	= 59;
	/// <summary>
	/// E_M_1 to E_M_41 take ids 60 to 100. Each of these, and each E_C_ and E_SM_ id below, has a
	/// value slot of the same name with a leading underscore, exactly 53 lower. For example, E_M_1
	/// is 60 and _E_M_1 is 7.
	/// </summary>
	public const int E_M_1      	= 60;
	public const int E_M_2      	= 61;
	public const int E_M_3      	= 62;
	public const int E_M_4      	= 63;
	public const int E_M_5      	= 64;
	public const int E_M_6      	= 65;
	public const int E_M_7      	= 66;
	public const int E_M_8      	= 67;
	public const int E_M_9      	= 68;
	public const int E_M_10      	= 69;
	public const int E_M_11      	= 70;
	public const int E_M_12      	= 71;
	public const int E_M_13      	= 72;
	public const int E_M_14      	= 73;
	public const int E_M_15      	= 74;
	public const int E_M_16      	= 75;
	public const int E_M_17      	= 76;
	public const int E_M_18      	= 77;
	public const int E_M_19      	= 78;
	public const int E_M_20      	= 79;
	public const int E_M_21      	= 80;
	public const int E_M_22      	= 81;
	public const int E_M_23      	= 82;
	public const int E_M_24      	= 83;
	public const int E_M_25      	= 84;
	public const int E_M_26      	= 85;
	public const int E_M_27      	= 86;
	public const int E_M_28      	= 87;
	public const int E_M_29      	= 88;
	public const int E_M_30      	= 89;
	public const int E_M_31      	= 90;
	public const int E_M_32      	= 91;
	public const int E_M_33      	= 92;
	public const int E_M_34      	= 93;
	public const int E_M_35      	= 94;
	public const int E_M_36      	= 95;
	public const int E_M_37      	= 96;
	public const int E_M_38      	= 97;
	public const int E_M_39      	= 98;
	public const int E_M_40      	= 99;
	public const int E_M_41      	= 100;
	/// <summary>
	/// E_C_1 to E_C_3 continue the chain at 101 to 103. Subtracting 53 gives slots 48 to 50, which
	/// are _E_C_1 to _E_C_3.
	/// </summary>
	public const int E_C_1      	= 101;
	public const int E_C_2      	= 102;
	public const int E_C_3      	= 103;
	/// <summary>
	/// E_SM_1 to E_SM_9 cover 104 to 112. E_SM_9 is 112, and 112 minus 53 gives _E_SM_9 at 59, the
	/// last mirrored slot.
	/// </summary>
	public const int E_SM_1      	= 104;
	public const int E_SM_2      	= 105;
	public const int E_SM_3      	= 106;
	public const int E_SM_4      	= 107;
	public const int E_SM_5      	= 108;
	public const int E_SM_6      	= 109;
	public const int E_SM_7      	= 110;
	public const int E_SM_8      	= 111;
	public const int E_SM_9      	= 112;
	public const int E_TEL_SOUND  	= 113;

	//グローバルフラグ番号
	public const int LF_PC_NOEV      = 0;		//コンピュータのイベントいらない
	public const int LF_SUI_NOEV     = 1;		//水槽のイベントいらない
	public const int LF_TEL_NOEV     = 2;		//電話のイベントいらない
	public const int LF_WIN_NOEV     = 3;		//窓のイベントいらない
	public const int LF_EVENTSTOP	= 4;		//イベント一時止め
	/// <summary>
	/// TEL_CALL lacks the LF_ prefix but takes the next index in the same 0 to 5 range as the LF_
	/// flags.
	/// </summary>
	public const int TEL_CALL		= 5;		//電話着信中
	/// <summary>
	/// FLAG_NUM is one past the highest flag index (TEL_CALL is 5), so it serves as the length of
	/// an array indexed by the constants above. A new flag would take 6, and FLAG_NUM would then
	/// move to 7.
	/// </summary>
	public const int FLAG_NUM		= 6;

	//グローバル変数番号
	//このタイトルで使用する数字。
	public const int LV_DAY					= 0;
	/// <summary>
	/// Value indices run in their own series starting at 0, separate from the flag indices. The LV_
	/// entries fill 0 to 6 before the mirrored event slots begin.
	/// </summary>
	public const int LV_SCENE					= 1;
	public const int LV_STATE				= 2;
	public const int LV_TIME				= 3;
	public const int LV_SEID0				= 4;
	public const int LV_SEID1				= 5;
	public const int LV_COUNTER				= 6;
	/// <summary>
	/// Slots 7 through 59 mirror the E_M_, E_C_ and E_SM_ event ids in the same order, one slot per
	/// event. The slot for an event id e in 60 to 112 is therefore e minus 53; for example, E_C_2
	/// is 102, and 102 minus 53 gives 49, which is _E_C_2.
	/// </summary>
	public const int _E_M_1				= 7;
	public const int _E_M_2				= 8;
	public const int _E_M_3				= 9;
	public const int _E_M_4				= 10;
	public const int _E_M_5				= 11;
	public const int _E_M_6				= 12;
	public const int _E_M_7				= 13;
	public const int _E_M_8				= 14;
	public const int _E_M_9				= 15;
	public const int _E_M_10				= 16;
	public const int _E_M_11				= 17;
	public const int _E_M_12				= 18;
	public const int _E_M_13				= 19;
	public const int _E_M_14				= 20;
	public const int _E_M_15				= 21;
	public const int _E_M_16				= 22;
	public const int _E_M_17				= 23;
	public const int _E_M_18				= 24;
	public const int _E_M_19				= 25;
	public const int _E_M_20				= 26;
	public const int _E_M_21				= 27;
	public const int _E_M_22				= 28;
	public const int _E_M_23				= 29;
	public const int _E_M_24				= 30;
	public const int _E_M_25				= 31;
	public const int _E_M_26				= 32;
	public const int _E_M_27				= 33;
	public const int _E_M_28				= 34;
	public const int _E_M_29				= 35;
	public const int _E_M_30				= 36;
	public const int _E_M_31				= 37;
	public const int _E_M_32				= 38;
	public const int _E_M_33				= 39;
	public const int _E_M_34				= 40;
	public const int _E_M_35				= 41;
	public const int _E_M_36				= 42;
	public const int _E_M_37				= 43;
	public const int _E_M_38				= 44;
	public const int _E_M_39				= 45;
	public const int _E_M_40				= 46;
	public const int _E_M_41				= 47;
	public const int _E_C_1				= 48;
	public const int _E_C_2				= 49;
	public const int _E_C_3				= 50;
	public const int _E_SM_1				= 51;
	public const int _E_SM_2				= 52;
	public const int _E_SM_3				= 53;
	public const int _E_SM_4				= 54;
	public const int _E_SM_5				= 55;
	public const int _E_SM_6				= 56;
	public const int _E_SM_7				= 57;
	public const int _E_SM_8				= 58;
	public const int _E_SM_9				= 59;
    /// <summary>
    /// _DUMMY takes index 60, directly after the last mirrored slot, so VALUE_NUM counts it too.
    /// </summary>
    public const int _DUMMY				= 60;
	/// <summary>
	/// VALUE_NUM is one past _DUMMY, so an array of this length holds every value slot from 0 to
	/// 60. A new slot goes at 61, and VALUE_NUM then rises to 62.
	/// </summary>
	public const int VALUE_NUM				= 61;

    /// <summary>
    /// This is a width and height pair. RLIConst declares its own mail-window sizes (288 by 335 and
    /// 288 by 340), so the two classes don't share these numbers.
    /// </summary>
    public const int MAIL_WINDOW_W          = 280;
    public const int MAIL_WINDOW_H          = 338;

    /// <summary>
    /// D_NUM equals the gap between each mirrored event id and its value slot: 60 − 7, 100 − 47 and
    /// 112 − 59 all give 53. Renumbering either the event ids or the value slots without the other
    /// breaks that equality.
    /// </summary>
    public const int D_NUM                  = 53;

    //ｲﾌﾞﾅﾝﾀﾁ 1日目
    //ｲﾌﾞﾅﾝﾀﾁ 1日目－１
    //jimaku 1 
    public const string S1_1_1              = "Thursday,2 SEP 1999"; 
    /// <summary>
    /// Caption strings are named S&lt;day&gt;_&lt;caption&gt;_&lt;line&gt;. Line _1 appears only on
    /// a caption that opens a day or carries "same-day" or "midnight". Every caption has a _2 clock
    /// time. _3 and _4 appear only where a caption needs more lines.
    /// </summary>
    public const string S1_1_2              = "10:25 AM";
    public const string S1_1_3              = "ﾄｷｵ ﾙｰﾑ";
    //jimaku 2 
    public const string S1_2_1              = "same-day"; 
    /// <summary>
    /// Times are 12-hour strings with two-digit fields, and 00 stands for the first hour after noon
    /// or midnight, as in "00:43 PM" here and "00:00 AM" in the last caption.
    /// </summary>
    public const string S1_2_2              = "00:43 PM";
    public const string S1_2_3              = "24ｼｮ";  
    //jimaku 3
    public const string S1_3_2              = "02:18 PM"; 
    //jimaku 4
    public const string S1_4_2              = "08:25 PM";  
    //jimaku 5
    public const string S1_5_2              = "10:07 PM"; 
    public const string S1_5_3              = "ﾊﾞｰ ｼﾞｬｯｸﾊﾏｰ"; 
    //jimaku 6
    public const string S1_6_2              = "11:39 PM";  

    //ｲﾌﾞﾅﾝﾀﾁ 1日目－２
    //jimaku 7  
    public const string S2_1_1              = "Friday,3 SEP 1999"; 
    /// <summary>
    /// A caption group that only opens a day has _1 and _2 but no _3, so code reading _3 must not
    /// assume every group declares one.
    /// </summary>
    public const string S2_1_2              = "10:25 AM";  
    //jimaku 8
    public const string S2_2_2              = "09:53 PM";  
    //jimaku 9  
    public const string S2_3_2              = "11:39 PM";     

    //ｲﾌﾞﾅﾝﾀﾁ 1日目－３
    //jimaku 10  
    public const string S3_1_1              = "Saturday,4 SEP 1999"; 
    public const string S3_1_2              = "10:25 AM"; 
    //jimaku 11
    public const string S3_2_2              = "05:05 PM"; 
    public const string S3_2_3              = "ﾀﾊﾞｺﾔ ﾏﾙﾎﾗﾝﾄﾞ";  
    //jimaku 12
    public const string S3_3_2              = "11:46 PM";   

    //ｲﾌﾞﾅﾝﾀﾁ 1日目－４
    //jimaku 13
    public const string S4_1_1              = "Sunday,5 SEP 1999";  
    public const string S4_1_2              = "10:25 AM";  

    //ｲﾌﾞﾅﾝﾀﾁ 1日目－５
    //jimaku 14
    public const string S5_1_1              = "Monday,6 SEP 1999";  
    public const string S5_1_2              = "11:48 AM"; 
    //jimaku 15
    public const string S5_2_2              = "02:37 PM"; 
    //jimaku 16
    public const string S5_3_2              = "11:18 PM";   

    //ｲﾌﾞﾅﾝﾀﾁ 1日目－６
    //jimaku 17
    public const string S6_1_1              = "Tuesday,7 SEP 1999"; 
    public const string S6_1_2              = "11:48 AM";   

    //ｲﾌﾞﾅﾝﾀﾁ 1日目－７
    //jimaku 18
    public const string S7_1_1              = "Wednesday,8 SEP 1999";  
    public const string S7_1_2              = "11:19 AM";  
    //jimaku 19
    public const string S7_2_2              = "00:59 PM";  
    //jimaku 20
    public const string S7_3_2              = "02:23 PM";  

    //ｲﾌﾞﾅﾝﾀﾁ 1日目－８
    //jimaku 21
    public const string S8_1_1              = "Thursday,9 SEP 1999";  
    public const string S8_1_2              = "11:06 AM";  
    //jimaku 22
    public const string S8_2_2              = "00:07 PM"; 
    public const string S8_2_3              = "ｿｳｼｬｼﾞｮｳ ｱﾄﾁ";  
    //jimaku 23
    public const string S8_3_2              = "01:29 PM";  
    /// <summary>
    /// Caption 23 is the only one here with a fourth line. RLIConst's JIMAKU107_3 and JIMAKU107_4
    /// hold these same two strings.
    /// </summary>
    public const string S8_3_3              = "ｸﾙﾏ ﾉ ﾅｶ";  
    public const string S8_3_4              = "ｲﾄﾞｳ ﾁｭｳ";  
    //jimaku 24
    public const string S8_4_2              = "07:42 PM";  
    //jimaku 25
    public const string S8_5_2              = "09:51 PM";  
    //jimaku 26
    public const string S8_6_1              = "midnight";
    public const string S8_6_2              = "00:00 AM";  
//URL

    //URL 24ﾌﾞﾛｯｸ
    public const string S_24WARD            = "24 ward";
    //URL A4ﾌﾞﾛｯｸ
    public const string S_AREAD4            = "area D4";
    //URL D1ﾌﾞﾛｯｸ
    public const string S_TYPHOON           = "typhoon";
    //URL ｱﾊﾟｰﾄ
    public const string S_HOME              = "home";
    //URL A1ﾌﾞﾛｯｸ
    public const string S_AREAA3            = "area A3";
    //URL 24分署
    public const string S_24PRECINCT        = "24 precinct";
    //URL ｸﾞﾗｼﾞｵﾗｽ
    public const string S_FELONIOUS        = "felonious";
    //URL B4ﾌﾞﾛｯｸ
    public const string S_AREAC4            = "area C4";
    //URL ｼﾞｬｯｸﾊﾝﾏｰ
    public const string S_JACKHAMMER        = "jack hammer";
    //URL F11ﾌﾞﾛｯｸ
    public const string S_MULHOLLAND        = "mulholland";
    //URL B2ﾌﾞﾛｯｸ
    public const string S_AREAD2            = "area D2";
    //URL Hitakatsu
    public const string S_HITAKATSU        = "site of the Hitakatsu switchyard";
    //URL 空き家
    public const string S_VACANCY       = "a vacancy";

//リアルルーム・鍵付き

    //ｳﾞﾚﾐﾝの店内・鍵付
    public const int SC_TKOR_D	= 0x0C00;
		/// <summary>
		/// Scene ids run consecutively from 0x0C00 to 0x0C0C. The CA_ values indented under a scene
		/// are numbered within that scene only: here they run 1 to 8, and the next scene restarts
		/// its own series, so a CA_ value means nothing without its scene.
		/// </summary>
		public const int CA_TKORD_GETUP		= 0x0001;
		public const int CA_TKORD_STANDUP	= 0x0002;
		public const int CA_TKORD_GETUPFIRST = 0x0003;
		public const int CA_TKORD_SITDOWN	= 0x0004;
		public const int CA_TKORD_GETUPKAME	= 0x0005;
		public const int CA_TKORD_SOFAKAME	= 0x0006;
		public const int CA_TKORD_KAMESTANDUP = 0x0007;
		public const int CA_TKORD_WAIT1       = 0x0008;
      /// <summary>
      /// VP_, BL_ and SM_ are independent series. BL_ runs 0 to 3, each followed by the SM_ lines
      /// that go with it, and SM_ values repeat (PC and TEL both use 3), so an SM_ value alone
      /// doesn't identify an object.
      /// </summary>
      public const int VP_TKOR_D_CENTER	= 1;
      public const int BL_TKOR_D_MAIN     	= 0;
      public const int SM_TKOR_D_WIN      	= 5;
      public const int BL_TKOR_D_DESK     	= 1;
      public const int SM_TKOR_D_PC       	= 3;
      public const int SM_TKOR_D_PC2       	= 4;
      public const int BL_TKOR_D_REF       	= 2;
      public const int SM_TKOR_D_SUI       	= 1;
      public const int BL_TKOR_D_TEL       	= 3;
      public const int SM_TKOR_D_TEL       	= 3;
    //ｳﾞﾚﾐﾝの店内・鍵無
    public const int SC_TKOR_N	= 0x0C01;
	    /// <summary>
	    /// The door cuts in this scene take 1 and 2, then the numbering jumps to 0x0A. Values 0x03
	    /// to 0x09 have no name in this scene.
	    /// </summary>
	    public const int CA_TKOR_N_EDOOR  	= 0x0001;
	    public const int CA_TKOR_N_EDOORC 	= 0x0002;
		public const int CA_TKORN_WAIT1		= 0x000A;
		public const int CA_TKORN_PASO		= 0x000B;
		public const int CA_TKORN_KAME		= 0x000C;
		public const int CA_TKORN_TEL		= 0x000D;
		public const int CA_TKORN_WAIT2		= 0x000E;
      /// <summary>
      /// MM_ and MA_ form another per-scene numbering. MA_TKOR_N_EDOOR and MA_TKOR_N_EDOORC reuse 1
      /// and 2, the same values as the CA_ door cuts above.
      /// </summary>
      public const int MM_TKOR_N_DOOR   = 0;
      public const int MA_TKOR_N_DOOR   = 0;
      public const int MA_TKOR_N_EDOOR   = 1;
      public const int MA_TKOR_N_EDOORC   = 2;
      public const int VP_TKOR_N_ENTER  = 0;
      public const int VP_TKOR_N_CENTER	= 1;
      public const int BL_TKOR_N_ROOM   	= 0;
      public const int SM_TKOR_N_WIN    	= 5;
      public const int BL_TKOR_N_DESK   	= 1;
      public const int SM_TKOR_N_PC     	= 3;
      public const int BL_TKOR_N_REF    	= 2;
      /// <summary>
      /// SM_TKOR_KAME drops the _N_ infix but belongs to this scene's block. It has value 1, the
      /// same value SM_TKOR_D_SUI uses under the REF layer of the locked scene.
      /// </summary>
      public const int SM_TKOR_KAME   	= 1;
      public const int BL_TKOR_N_TEL    	= 3;
      public const int SM_TKOR_N_TEL    	= 3;

    //ｳﾞﾚﾐﾝの店内・片付き
    public const int SC_TKOR_E    = 0x0C02;
    //ｳﾞﾚﾐﾝの店内・死体
    public const int SC_TKOR_M   = 0x0C03;

    //オープン
    public const int SC_PSYCHO_D	= 0x0C04;
      /// <summary>
      /// The four SC_PSYCHO_ scenes use the same three suffixes in different orders. _R is 0 here
      /// but 1 in the other three, and _RS is 2 here but 0 elsewhere, so a suffix doesn't fix the
      /// number across these scenes.
      /// </summary>
      public const int CA_PSYCHOD_R					= 0x0000;
      public const int CA_PSYCHOD_P					= 0x0001;
      public const int CA_PSYCHOD_RS					= 0x0002;
    //クローズ
    public const int SC_PSYCHO_N	= 0x0C05;
      public const int CA_PSYCHON_RS					= 0x0000;
      public const int CA_PSYCHON_R					= 0x0001;
      public const int CA_PSYCHON_P					= 0x0002;
    //マート・片付き
    public const int SC_PSYCHO_E	= 0x0C06;
      public const int CA_PSYCHOE_RS					= 0x0000;
      public const int CA_PSYCHOE_R					= 0x0001;
      public const int CA_PSYCHOE_P					= 0x0002;
    //サイコ・犯罪後
    public const int SC_PSYCHO_M	= 0x0C07;
      public const int CA_PSYCHOM_RS					= 0x0000;
      public const int CA_PSYCHOM_R					= 0x0001;
      public const int CA_PSYCHOM_P					= 0x0002;

    //二十四分署
    public const int SC_24BILL_D	= 0x0C08;
      /// <summary>
      /// This scene names only cuts 1 and 3; values 0 and 2 have no constant under it.
      /// </summary>
      public const int CA_24_DOWN	= 0x0001;
      public const int CA_24_DOWN2	= 0x0003;
    //バー・ジャックハマー
    public const int SC_BAR 	= 0x0C09;
      /// <summary>
      /// The bar cuts are consecutive from 0 to 8, so each new cut appended here takes 9.
      /// </summary>
      public const int CA_BAR_COM1	= 0x0000;
      public const int CA_BAR_SIT	= 0x0001;
      public const int CA_BAR_LOOP1	= 0x0002;
      public const int CA_BAR_COM2	= 0x0003;
      public const int CA_BAR_COM3	= 0x0004;
      public const int CA_BAR_COUNTER	= 0x0005;
      public const int CA_BAR_COM4	= 0x0006;
      public const int CA_BAR_SIDE	= 0x0007;
      public const int CA_BAR_UP	= 0x0008;
    //タバコ屋・焦点なし
    public const int SC_TABAKOYA 	= 0x0C0A;
      public const int CA_TABAKOYA_COM1	= 0x0000;
      public const int CA_TABAKOYA_MADO1	= 0x0001;
      public const int CA_TABAKOYA_MADO2	= 0x0002;
    //草叢
    public const int SC_SOUSYA 	= 0x0C0B;
      public const int CA_SOUSYA_COM = 0x0000;
      public const int CA_SOUSYA_HASHI = 0x0001;
    //セリカ・空地
    public const int SC_CELICA 	= 0x0C0C;
      /// <summary>
      /// These cuts run 0 to 3. RLIConst's car scene uses the same names for 0 to 3 and adds a
      /// fifth cut, CA_CAR_LEAVE2, at 4.
      /// </summary>
      public const int CA_CELICA_LEAVE	= 0x0000;
      public const int CA_CELICA_LOOP	= 0x0001;
      public const int CA_CELICA_LOOP2	= 0x0002;
      public const int CA_CELICA_LOOP3	= 0x0003;

      /// <summary>
      /// Part indices MM_ 0, 1 and 2 each pair with an MA_ value, and all three MA_ values are 0.
      /// RLIConst's MM_CAR_ and MA_CAR_ lines repeat this layout.
      /// </summary>
      public const int MM_CELICA_BG	= 0;
      public const int MA_CELICA_BG	= 0;
      public const int MM_CELICA_BODY 	= 1;
      public const int MA_CELICA_BODY	= 0;
      public const int MM_CELICA_TYRE 	= 2;
      public const int MA_CELICA_TYRE	= 0;
}
