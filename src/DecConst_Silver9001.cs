public static partial class DecConst
{
    /// <summary>
    /// Scene ids are 3*0x0400 plus an index, so they run from 3072 for the woods up to 3088 for
    /// SCN_GE_HASHI. Each scene's sub-ids follow its own id.
    /// </summary>
    public const int SCN_WOODS = 3*0x0400;	// wood
    /// <summary>
    /// The woods sub-ids count from 0 to 4: centre, then north, east, south and west.
    /// </summary>
    public const int SCN_WOODS_CENTER = 0;
    public const int SCN_WOODS_NORTH = 1;
    public const int SCN_WOODS_EAST = 2;
    public const int SCN_WOODS_SOUTH = 3;
    public const int SCN_WOODS_WEST = 4;
    public const int SCN_BAT_ROOM = 3*0x0400+1;	// batr
    public const int SCN_BAT_ROOM_COMMON_ANIM = 0;
    public const int SCN_HOS_ROOM = 3*0x0400+2;	// hosr
    public const int SCN_HOS_ROOM_DEC2_ANIM = 0;
    public const int SCN_GE_ROOM = 3*0x0400+3;	// ger
    /// <summary>
    /// Sub-ids restart at zero in every scene, so a value such as 0 here also appears under the
    /// woods, the hospital room and other scenes. A sub-id alone does not show which scene it
    /// belongs to.
    /// </summary>
    public const int SCN_GE_ROOM_TAKI = 0x0000;
    public const int SCN_GE_ROOM_TAKI_ANIM = 0;
    public const int SCN_GE_ROOM_SHITAI = 0x0002;
    public const int SCN_GE_ROOM_DOLL = 0x0003;
    public const int SCN_GE_ROOM_POINT7 = 0x0004;
    /// <summary>
    /// 3072 + 4 = 3076. Its five sub-ids run from 0 to 4 without gaps.
    /// </summary>
    public const int SCN_24_BILL = 3*0x0400+4;	// 240
    public const int SCN_24_BILL_LIF2 = 0;
    public const int SCN_24_BILL_LIF8 = 1;
    public const int SCN_24_BILL_LIF2S = 2;
    public const int SCN_24_BILL_LIF8S = 3;
    public const int SCN_24_BILL_CAM11 = 4;
    public const int SCN_24 = 3*0x0400+5;	// 24
    /// <summary>
    /// The shared animation number 5 is the same as SCN_24_TAKO_OKU below, so the two can't be told
    /// apart by value.
    /// </summary>
    public const int SCN_24_COMMON_ANIM = 5;
    public const int SCN_24_CENTER = 0x0000;
    public const int SCN_24_TAKO = 0x0001;
    public const int SCN_24_TORISHIRABE = 0x0003;
    public const int SCN_24_TAKO_OKU = 0x0005;
    public const int SCN_AK_BILL = 3*0x0400+6;	// akibi
    public const int SCN_AK_BILL_FARVIEW = 0x0000;
    public const int SCN_AK_BILL_DEC9_ANIM = 0x0001;
    public const int SCN_VABI = 3*0x0400+7;	// vabi
    public const int SCN_VABI_DEC10_ANIM = 0;
    /// <summary>
    /// Within this scene several names share a value. SCN_KA_ROOM_CLOSETN and SCN_KA_ROOM_AYAME are
    /// both 1, and SCN_KA_ROOM_BLOCK0 matches SCN_KA_ROOM_CLOSETN_ANIM at 0.
    /// </summary>
    public const int SCN_KA_ROOM = 3*0x0400+8;	// kar
    public const int SCN_KA_ROOM_CLOSETN = 0x0001;
    public const int SCN_KA_ROOM_CLOSETN_ANIM = 0x0000;
    public const int SCN_KA_ROOM_AYAME = 0x0001;
    public const int SCN_KA_ROOM_WORK = 0x0002;
    public const int SCN_KA_ROOM_CLOSET = 0x0003;
    public const int SCN_KA_ROOM_BLOCK0 = 0x0000;
    /// <summary>
    /// The hex ids here are sparse: 0x0006 is 6, 0x0014 is 20 and 0x0017 is 23.
    /// </summary>
    public const int SCN_KA_ROOM_KA_PC = 0x0006;
    public const int SCN_KA_ROOM_KA_RO3 = 0x0014;
    public const int SCN_KA_ROOM_CLOSET2 = 0x0017;
    public const int SCN_SHB_BILL = 3*0x0400+9;	// shb
    public const int SCN_SHB_BILL_DEC14_ANIM = 0;
    public const int SCN_SHB_BILL_BLOCK0 = 0;
    /// <summary>
    /// The eight numbered ids are consecutive from 9, so SCN_SHB_BILL_n is 8 + n. SCN_SHB_BILL_5
    /// gives 13.
    /// </summary>
    public const int SCN_SHB_BILL_1 = 9;
    public const int SCN_SHB_BILL_2 = 10;
    public const int SCN_SHB_BILL_3 = 11;
    public const int SCN_SHB_BILL_4 = 12;
    public const int SCN_SHB_BILL_5 = 13;
    public const int SCN_SHB_BILL_6 = 14;
    public const int SCN_SHB_BILL_7 = 15;
    public const int SCN_SHB_BILL_8 = 16;
    public const int SCN_KSY_ROOM = 3*0x0400+10;	// ksiday
    /// <summary>
    /// SCN_KSY_ROOM_NEAR and SCN_KSY_ROOM_DOKUBOU_MAE both hold 2.
    /// </summary>
    public const int SCN_KSY_ROOM_NEAR = 0x0002;
    public const int SCN_KSY_ROOM_LEAVE = 0x0003;
    public const int SCN_KSY_ROOM_START = 0x0000;
    public const int SCN_KSY_ROOM_TETSUGOUSHI_MAE = 0x0001;
    public const int SCN_KSY_ROOM_DOKUBOU_MAE = 0x0002;
    public const int SCN_SH_ROOM = 3*0x0400+11;	// shr    
    public const int SCN_SH_ROOM_DOWN_ANIM = 0;
    /// <summary>
    /// The eight view ids run from 0 to 7 without gaps.
    /// </summary>
    public const int SCN_SH_ROOM_START = 0x0000;
    public const int SCN_SH_ROOM_WAY = 0x0001;
    public const int SCN_SH_ROOM_CENTER = 0x0002;
    public const int SCN_SH_ROOM_EAST = 0x0003;
    public const int SCN_SH_ROOM_EAST2 = 0x0004;
    public const int SCN_SH_ROOM_WEST = 0x0005;
    public const int SCN_SH_ROOM_SOUTH = 0x0006;
    public const int SCN_SH_ROOM_STAIRS = 0x0007;
    public const int SCN_AK_ROOM = 3*0x0400+12;	// akr
    /// <summary>
    /// SCN_AK_ROOM_SPE4, SCN_AK_ROOM_CENTER and SCN_AK_ROOM_PC all hold 2. The 0x0011 of
    /// SCN_AK_ROOM_TEL is 17.
    /// </summary>
    public const int SCN_AK_ROOM_SPE4 = 0x0002;
    public const int SCN_AK_ROOM_CENTER = 0x0002;
    public const int SCN_AK_ROOM_SOFA = 0x0003;
    public const int SCN_AK_ROOM_DESK = 0x0004;
    public const int SCN_AK_ROOM_EAST = 0x0000;
    public const int SCN_AK_ROOM_PC = 0x0002;
    public const int SCN_AK_ROOM_TEL = 0x0011;
    public const int SCN_SYO_ROOM1 = 3*0x0400+13;	// sr1
    public const int SCN_SYO_ROOM1_DO4 = 0;
    public const int SCN_SYO_ROOM1_DO4_ANIM = 0;
    /// <summary>
    /// Fourteen ids run from 0 to 13 without gaps; 0x000a to 0x000d are 10 to 13.
    /// </summary>
    public const int SCN_SYO_ROOM1_CENTER = 0x0000;
    public const int SCN_SYO_ROOM1_W2 = 0x0001;
    public const int SCN_SYO_ROOM1_W1 = 0x0002;
    public const int SCN_SYO_ROOM1_E1 = 0x0003;
    public const int SCN_SYO_ROOM1_E2 = 0x0004;
    public const int SCN_SYO_ROOM1_S2E2 = 0x0005;
    public const int SCN_SYO_ROOM1_S2 = 0x0006;
    public const int SCN_SYO_ROOM1_S2W2 = 0x0007;
    public const int SCN_SYO_ROOM1_N2E2 = 0x0008;
    public const int SCN_SYO_ROOM1_N2 = 0x0009;
    public const int SCN_SYO_ROOM1_N2W2 = 0x000a;
    public const int SCN_SYO_ROOM1_S1 = 0x000b;
    public const int SCN_SYO_ROOM1_SH_FRONT = 0x000c;
    public const int SCN_SYO_ROOM1_SH_OVER = 0x000d;
    /// <summary>
    /// A second numbering restarts at 0 and is sparse: 0x000F is 15, 0x001F to 0x0026 are 31 to 38,
    /// and 0x002b is 43.
    /// </summary>
    public const int SCN_SYO_ROOM1_CENTER_BLOCK = 0;
    public const int SCN_SYO_ROOM1_ES1 = 0x0002;
    public const int SCN_SYO_ROOM1_ES2 = 0x0003;
    public const int SCN_SYO_ROOM1_FLO = 0x0004;
    public const int SCN_SYO_ROOM1_ES3 = 0x000F;
    public const int SCN_SYO_ROOM1_R08 = 0x001F;
    public const int SCN_SYO_ROOM1_R09 = 0x0020;
    public const int SCN_SYO_ROOM1_R08_34 = 0x0021;
    public const int SCN_SYO_ROOM1_R10 = 0x0022;
    public const int SCN_SYO_ROOM1_R10_40 = 0x0023;
    public const int SCN_SYO_ROOM1_FLO2 = 0x0024;
    public const int SCN_SYO_ROOM1_INFO = 0x0025;
    public const int SCN_SYO_ROOM1_ES4 = 0x0026;
    public const int SCN_SYO_ROOM1_BODY = 0x002b;
    public const int SCN_SYO_ROOM2 = 3*0x0400+14;	// sr2
    /// <summary>
    /// SCN_SYO_ROOM2_DO1 is 0 and SCN_SYO_ROOM2_DO4 is 1, while both of their animation numbers are
    /// 0.
    /// </summary>
    public const int SCN_SYO_ROOM2_DO1 = 0;
    public const int SCN_SYO_ROOM2_DO1_ANIM = 0;
    public const int SCN_SYO_ROOM2_DO4 = 1;
    public const int SCN_SYO_ROOM2_DO4_ANIM = 0;
    /// <summary>
    /// Fourteen ids run from 0 to 13 without gaps, from SCN_SYO_ROOM2_START to SCN_SYO_ROOM2_ES.
    /// </summary>
    public const int SCN_SYO_ROOM2_START = 0x0000;
    public const int SCN_SYO_ROOM2_2 = 0x0001;
    public const int SCN_SYO_ROOM2_3 = 0x0002;
    public const int SCN_SYO_ROOM2_SHOP_FRONT = 0x0003;
    public const int SCN_SYO_ROOM2_5 = 0x0004;
    public const int SCN_SYO_ROOM2_6 = 0x0005;
    public const int SCN_SYO_ROOM2_7 = 0x0006;
    public const int SCN_SYO_ROOM2_SHOKA = 0x0007;
    public const int SCN_SYO_ROOM2_9 = 0x0008;
    public const int SCN_SYO_ROOM2_10 = 0x0009;
    public const int SCN_SYO_ROOM2_SMOKING_WEST = 0x000a;
    public const int SCN_SYO_ROOM2_SMOKING_EAST = 0x000b;
    public const int SCN_SYO_ROOM2_SHOP = 0x000c;
    public const int SCN_SYO_ROOM2_ES = 0x000d;
    public const int SCN_SYO_ROOM2_BLOCK0 = 0;
    /// <summary>
    /// 0x0027 is 39, well past the 0 to 13 range above.
    /// </summary>
    public const int SCN_SYO_ROOM2_SHOKAOBJ = 0x0027;
    public const int SCN_SJ_ROOM = 3*0x0400+15;	// sjr
    /// <summary>
    /// The three numbered ids run from 0 to 2, and SCN_SJ_ROOM_FIFO follows at 3.
    /// </summary>
    public const int SCN_SJ_ROOM_FIFO1 = 0x0000;
    public const int SCN_SJ_ROOM_FIFO2 = 0x0001;
    public const int SCN_SJ_ROOM_FIFO3 = 0x0002;
    public const int SCN_SJ_ROOM_FIFO = 0x0003;
    /// <summary>
    /// Index 16 gives 3088, the highest scene id here.
    /// </summary>
    public const int SCN_GE_HASHI = 3*0x0400+16;	// ger
    public const int SCN_GE_HASHI_DEC17 = 0;
    public const int SCN_GE_HASHI_DEC17_1 = 1;
    /// <summary>
    /// SCN_GE_HASHI_CAR and its animation number are both 0, the same value as SCN_GE_HASHI_DEC17.
    /// </summary>
    public const int SCN_GE_HASHI_CAR = 0x0000;
    public const int SCN_GE_HASHI_CAR_ANIM = 0x0000;
}
