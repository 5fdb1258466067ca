//////シナリオ分岐 部屋移動
public static class NiwConst{
    /////////////////定数/////////////////////
    ////// FLAG
    public const int CONT_ISU= 0;
    public const int DT_0000 = 1;
    public const int DT_0010 = 2;
    ////// VALUE
    public const int FLAG_NUM = 0;
    /// <summary>
    /// The value table has a single slot: DT_SCENE_FLAG is index 0 and VALUE_NUM below is 1, so a
    /// further value name would need index 1 and VALUE_NUM raised to 2.
    /// </summary>
    public const int DT_SCENE_FLAG = 0; ///0011:隠し部屋への橋開通

    public const int VALUE_NUM = 1;
    
    //////部屋の大きさ
    public const int D_ROOM_SIZE_X = 144*2;
    /// <summary>
    /// Room extents are written as a base size times two, giving 288 by 232; the lock X, W and H
    /// below are doubled the same way.
    /// </summary>
    public const int D_ROOM_SIZE_Y = 116*2;

    //////鍵の位置　戦闘中の部屋に鍵があったとき
    public const int KS_LOCK_X = 25*2;
    /// <summary>
    /// Unlike X, W and H, the Y offset is not doubled, so it stays 15. Read as left, top, width and
    /// height, the lock box covers x 50 to 114 and y 15 to 134; W is 65 because 1 is added after
    /// doubling 32.
    /// </summary>
    public const int KS_LOCK_Y = 15;
    public const int KS_LOCK_W = 32*2+1;
    public const int KS_LOCK_H = 60*2;    

    /// <summary>
    /// This room id has the same value as ParConst.YUKI_HOME, the first of the ParConst room ids
    /// that run one apart from 0x0c00 to 0x0c12.
    /// </summary>
    public const int DANWA_ROOM = 0x0c00;        ////3072
    /// <summary>
    /// Sub index within DANWA_ROOM, starting at 0 like the per-room indices in ParConst.
    /// </summary>
    public const int DAN_ROOM1 = 0;
}


//////行動パート
public static class ParConst{
    /////////////////定数/////////////////////
    ////// FLAG

    public const int S3_EV_STR = 0;
    /// <summary>
    /// Event flag indices run up by one from S3_EV_STR at 0 to ST_BASE_KS at 64, so this block uses
    /// 65 slots; inserting an entry mid-list shifts every later index by one.
    /// </summary>
    public const int S3_EV_LOAD = 1;
    public const int S3_EV_MAIN = 2;
    public const int ST_RECEP = 3; /////ISU
    public const int ST_ELV = 4;    /////ISU////
    public const int ST_PRE = 5;
    public const int ST_PRE_PRE = 6;
    public const int ST_FU_UP = 7;
    public const int ST_YUKI_CHK = 8;
    public const int ST_YUKI_CHK_END = 9; /////ISU
    public const int ST_24 = 10;

    public const int ST_KK_EV1 = 11;
    public const int ST_KK_DM1 = 12;
    public const int ST_KK_DM2 = 13;
    public const int ST_KK_DM3 = 14;
    public const int ST_KK_EV = 15;
    public const int ST_SMB_EV = 16;
    public const int ST_SMB_EXIT = 17;
    public const int ST_HELI_SUB = 18; /////ISU
    
    public const int GO_FIRST = 19; /////ISU
    public const int GO_TANK1 = 20;
    public const int GO_TANK2_1 = 21;
    public const int GO_TANK2_2 = 22;
    public const int GO_TANK_W = 23;
    public const int GO_TANK_N = 24;
    public const int GO_TANK_E = 25;
    public const int GO_TANK_S = 26;
    public const int GO_CB_C = 27;
    public const int GO_USE_KNIFE = 28;
    public const int GO_USE_STUN = 29;
    public const int GO_EXIT = 30;

    public const int SO_24 = 31;
    public const int SO_27 = 32;
    public const int SO_HCHK = 33; /////ISU
    public const int SO_GETKEY = 34; /////ISU
    public const int SO_CLR = 35; /////ISU

    /// <summary>
    /// SB_FILE_n equals 36 plus n for n from 0 to 5, with the check and end flags right after at 42
    /// and 43.
    /// </summary>
    public const int SB_FILE_0 = 36; 
    public const int SB_FILE_1 = 37;
    public const int SB_FILE_2 = 38;
    public const int SB_FILE_3 = 39;
    public const int SB_FILE_4 = 40; /////ISU
    public const int SB_FILE_5 = 41; /////ISU
    public const int SB_FILE_CHK = 42; /////ISU
    public const int SB_FILE_END = 43; /////ISU

    public const int S3_DBG = 44;
    public const int S3_MV_SUB_28 = 45;
    public const int S3_ST_SUB = 46;


    /// <summary>
    /// ST_YUKI_P(n) equals 47 plus n for n from 0 to 6, so for n from 1 to 6 each is the matching
    /// ParConst YUKI_P(n) plus 47, for example ST_YUKI_P3 is 50 and YUKI_P3 is 3.
    /// </summary>
    public const int ST_YUKI_P0 = 47; 
    public const int ST_YUKI_P1 = 48; 
    public const int ST_YUKI_P2 = 49; 
    public const int ST_YUKI_P3 = 50; 
    public const int ST_YUKI_P4 = 51; 
    public const int ST_YUKI_P5= 52; 
    public const int ST_YUKI_P6= 53; 

    /// <summary>
    /// Start and end flags sit on adjacent indices 54 and 55.
    /// </summary>
    public const int S3_HAN_VOICE_S= 54; 
    public const int S3_HAN_VOICE_E= 55; 

    public const int S3_CURTAIN= 56; 

    public const int ST_KK_SM = 57;
    public const int ST_KK_KS = 58;

    public const int ST_SNOW_SM = 59;
    public const int ST_SNOW_KS = 60;

    public const int ST_SNOW_SM3 = 61;
    public const int ST_SNOW_KS3 = 62;

    public const int ST_SOUKO_KS = 63;
    public const int ST_BASE_KS = 64;

    ////// FLAG

    public const int ST_UKE_FL = 0;
    /// <summary>
    /// A second flag numbering restarts at 0 with ST_UKE_FL, so its indices overlap those of the
    /// block above (ST_UKE_FL and S3_EV_STR are both 0); which table an index addresses depends on
    /// where it is used, not on its value.
    /// </summary>
    public const int ST_PRE_FL = 1;
    public const int ST_PRE_PRE_FL = 2;
    public const int ST_YUKI_HW_F = 3;
    public const int ST_YUKI_HE_F = 4;
    
    public const int ST_KK_FL = 5;
    
    public const int ST_SMB_FL = 6;
    
    public const int ST_CAR_FL = 7;
    
    public const int ST_SOW_FL = 8;
    public const int ST_SOE_FL = 9;
    
    public const int ST_KEY_FL= 10;
    
    public const int ST_BASE_FL= 11;

    /// <summary>
    /// Equals the count of the second flag block, indices 0 to 11; a flag added after ST_BASE_FL at
    /// 11 needs this raised to 13.
    /// </summary>
    public const int FLAG_NUM = 12;



    ////// VALUE
    public const int EVID = 0;
    /// <summary>
    /// Value slot indices run 0 to 11 from EVID through SAVE_P_NO, and VALUE_NUM below is 12, one
    /// past the last.
    /// </summary>
    public const int A_POSX = 1;
    public const int B_POSX = 2;
    public const int C_POSX = 3;
    public const int FILE_FL= 4;
    public const int CNT =5;
    public const int CNT2 = 6;
    public const int PARA1 =7;
    public const int PARA2 =8;
    public const int PARAM =9;
    public const int ROUND_FL =10;
    public const int SAVE_P_NO= 11;
    public const int VALUE_NUM = 12; 

    //////座標
    public const int A_SPD = 4;
    /// <summary>
    /// Speeds fall by one from A to C: 4, then 3, then 2.
    /// </summary>
    public const int B_SPD = 3;
    public const int C_SPD = 2;

    public const int MV_POSX    = 80;
    /// <summary>
    /// MV_POSX and MV_POSY pair as the point 80, 152.
    /// </summary>
    public const int MV_POSY    = 152;

    //////場所
    /////凍夜の家
    public const int CHRSTAY_ALLDIR = 0;

    /// <summary>
    /// Place room ids are hexadecimal from 0x0c00 upward, one per place, ending at HELIC 0x0c12;
    /// the point, character and animation indices listed under each room restart at small numbers,
    /// so they are unique only within their room.
    /// </summary>
    public const int YUKI_HOME = 0x0c00;        ////3072

    public const int A_YUKI = 0;
    
    public const int YUKI_CHK_END = 0;
    /// <summary>
    /// YUKI_P1 to YUKI_P6 take 1 to 6, with YUKI_CHK_END at 0 and YUKI_H at 7 closing the series.
    /// </summary>
    public const int YUKI_P1 = 1; /////ISU
    public const int YUKI_P2 = 2;
    public const int YUKI_P3 = 3;
    public const int YUKI_P4 = 4;
    public const int YUKI_P5= 5;
    public const int YUKI_P6= 6;
    public const int YUKI_H= 7; /////ISU

    public const int YUKI_H_P = 0;    /////ISU
    public const int YUKI_H_C = 1;    /////ISU

    /////合オフィス
    public const int SO_HONBU = 0x0c01; /////ISU
    public const int SO_HON_CENTER = 1; /////ISU

    /////スノータワー
    public const int SNOW_TOWER= 0x0c02; /////ISU
    public const int ST_CAR = 0; /////ISU
    public const int ST_AIR = 1; /////ISU

    /////スノータワ前
    public const int SNOW_FRONT= 0x0c03; /////ISU
    public const int ENT_P= 0;
    /// <summary>
    /// Point indices here are not in listed order: entrance 0, elevator front 3, desk block 4,
    /// elevator 5.
    /// </summary>
    public const int ELV_F_P= 3;
    public const int ELV_P= 5;
    public const int STF_DESK_BLK= 4; /////ISU

    public const int X= 0;  /////ISU
    public const int STF_DESK= 1;

    /////社長室
    public const int PRESIDENT = 0x0c04; /////ISU
    public const int PR_ANM = 4;    /////ISU

    public const int P_PRE = 0;
    public const int P_PRE_PRE = 1;
    public const int P_PRE_ELV =3; /////ISU

    /////企画部
    public const int KAKEN_ROOM = 0x0c05; /////ISU
    public const int P_KK_ST = 0;
    /// <summary>
    /// Entries below come in groups of point, zero placeholder and value: KK_DMP1 1, X_ 0, KK_DM1
    /// 6; then 2, 0, 6; then 4, 0, 2; and KK_EVP 5, XXXX 0, KK_EV 2. KK_ST and KK_DMP1 are both 1,
    /// so a C# switch could not list both as separate case labels.
    /// </summary>
    public const int KK_ST= 1;
    public const int KK_DMP1 = 1;
    public const int X_ = 0; /////ISU
    public const int KK_DM1 = 6;
    public const int KK_DMP2 = 2;
    public const int XX = 0;
    public const int KK_DM2 = 6;    /////ISU
    public const int KK_DMP3 = 4;
    public const int XXX = 0;
    public const int KK_DM3 = 2;   /////ISU
    public const int KK_EVP = 5;
    public const int XXXX = 0;
    public const int KK_EV = 2;

    /////ハイウェイ
    public const int HIGH_WAY= 0x0c06; 
    public const int A_H1 = 0;
    public const int A_H2 = 1;
    public const int MM_CAR = 1;
    /// <summary>
    /// A_H1 and A_H2 are 0 and 1, while MA_H1 and MA_H2 are 1 and 2, so the two pairs sit one
    /// apart.
    /// </summary>
    public const int MA_H1 = 1;
    public const int MA_H2 = 2;

    /////ゴミ捨場
    public const int GOMI = 0x0c07; 
    public const int S_GATE = 0;
    public const int P_GO_TA_0 = 1;
    public const int P_GO_GATE= 3;
    public const int P_GO_TA_1 = 4;
    public const int P_GO_TA_2 = 5;
    public const int P_GO_TA_3 = 6;
    public const int P_24= 8; /////ISU
    public const int P_GO_END= 9;
    /// <summary>
    /// Declared after P_GO_END but valued 7, between P_GO_TA_3 at 6 and P_24 at 8.
    /// </summary>
    public const int P_GO_N= 7; /////ISU
    
    /// <summary>
    /// C_P1 to C_G_P run 1 to 4 and reuse values already taken by the P_ points above, so the two
    /// series are separate numberings.
    /// </summary>
    public const int C_P1 = 1;
    public const int C_P2 = 2;
    public const int C_P3 = 3;
    public const int C_G_P = 4; /////ISU

    /////倉庫1F＆EV前
    public const int SOUKO_ROOM= 0x0c08; /////ISU
    public const int S_CLR2 = 3; /////ISU

    public const int P_Y_ENT= 0; /////ISU
    public const int P_02= 1; 
    public const int P_INFO= 7; /////ISU
    public const int P_19= 18; /////ISU
    public const int P_SO_W= 5;
    /// <summary>
    /// S_24 and S_27 are both 2, while P_SO_W and P_SO_E take the adjacent values 5 and 6.
    /// </summary>
    public const int S_24= 2; 
    public const int P_SO_E= 6;
    public const int S_27= 2; /////ISU

    /////倉庫地下１F
    public const int SOUKO_BASE= 0x0c09; /////ISU
    public const int P_YB_ENT= 0; /////ISU

    /// <summary>
    /// Each of six tanks has a point P_Tn equal to n and a pair C_Tn 0 and C_Fn 1, so the same 0
    /// and 1 repeat for every tank; C_BLK 12 and C_B1 5 follow outside that pattern.
    /// </summary>
    public const int P_T1 = 1;
    public const int C_T1= 0;
    public const int C_F1= 1;
    public const int P_T2 = 2;
    public const int C_T2= 0;
    public const int C_F2= 1;
    public const int P_T3 = 3;
    public const int C_T3= 0;
    public const int C_F3= 1;
    public const int P_T4 = 4;
    public const int C_T4= 0;
    public const int C_F4= 1;
    public const int P_T5 = 5;
    public const int C_T5= 0;
    public const int C_F5= 1;
    public const int P_T6 = 6;
    public const int C_T6= 0;
    public const int C_F6= 1;

    public const int C_BLK= 12;
    public const int C_B1= 5;

    /////冬季家電センタービル
    public const int FUYUKI_BUIL = 0x0c0a;  /////ISU
    public const int ST_FU_B= 0;
    public const int ST_FUYUKI= 1;

    /////冬季家電センター企画
    public const int FUYUKI_ROOM = 0x0c0b; /////ISU
    public const int P_FU_UP= 1;

    /////企画センタービル
    public const int KAKEN_BUIL = 0x0c0c; /////ISU
    public const int ST_KAKEN= 1;

    /////些細部倉庫
    public const int YUKI_SOUKO = 0x0c0d; /////ISU
    public const int ST_YUKI= 0;
    
    /////24時間会パート
    public const int _24_BUIL = 0x0c0e; /////ISU
    /// <summary>
    /// _24_BUIL and _24_ROOM are adjacent ids, 0x0c0e and 0x0c0f.
    /// </summary>
    public const int _24_ROOM = 0x0c0f;
    public const int A_24 = 5;

    public const int P_24_CENTER= 0;
    public const int P_24_TAKO= 1;

    /////住民ビル
    public const int SUMIO_BIKOU = 0x0c10; /////ISU
    public const int P_SMB_EXIT= 0;
    public const int P_SMB_ENT= 1;
    public const int P_SMB_EV= 5;

    /// <summary>
    /// ST_SMB 6 and ST_SMB_E 7 continue past P_SMB_EV at 5, then SM_BLK restarts at 0 and X__ and
    /// SMB_EV take 8 and 9.
    /// </summary>
    public const int ST_SMB = 6;
    public const int ST_SMB_E = 7;
    public const int SM_BLK = 0;
    public const int X__=8;
    public const int SMB_EV= 9;

    /////自動車工場
    public const int JAG_CAR = 0x0c11; /////ISU
    /// <summary>
    /// Takes the value of VS110, which is 0. C# lets a constant refer to one declared later in the
    /// class, so this resolves to 0 regardless of declaration order, and changing VS110 would
    /// change A_CAR with it.
    /// </summary>
    public const int A_CAR = VS110;

     /////ヘリコプタ
     public const int HELIC = 0x0c12; /////ISU
     /// <summary>
     /// As with A_CAR, VS110 gives 0, so A_HEL0, A_HEL1 and A_HEL2 run 0, 1, 2, while MM_HELI and
     /// MA_LOOP are 0 and MM_HELI_FROTOR is 2.
     /// </summary>
     public const int A_HEL0 = VS110;
     public const int A_HEL1 = 1;
     public const int A_HEL2 = 2; 
     public const int MM_HELI = 0;
     public const int MM_HELI_FROTOR = 2;
     public const int MA_LOOP = 0;


    ////// VOICE
    public const int _24_WARD =  VS110;
    /// <summary>
    /// Place-name voice entries resolve through the VS block: the first seven take VS110 to VS116,
    /// that is 0 to 6, and HIGHWAY for example resolves through VS730 to 21. Renumbering the VS
    /// block changes these names too.
    /// </summary>
    public const int AREA_A3  =  VS111;
    public const int _24_PRECINCT = VS112;
    public const int FELONIOUS_DPT_1 = VS113;
    public const int FELONIOUS_DPT_2 = VS114;
    public const int HEADQUARTERS = VS115;
    public const int AREA_A4 = VS116;
    public const int _SNOW_TOWER = VS210;
    public const int INFORMATION = VS211;
    public const int PRESIDENT_ROOM = VS320;
    public const int ROUTE_4 = VS321;
    public const int AREA_B1 = VS322;
    public const int DIVISION_SS = VS323;
    public const int VILLA_YUKIMURA = VS324;
    public const int AREA_C2 = VS410;
    public const int _3_MONKEYS = VS411;
    public const int _203 = VS420;
    public const int UNDERWORLD = VS421;
    public const int AREA_C4 = VS510;
    public const int FORENSIC_SCIENC_LAB = VS511;
    public const int AREA_D1 = VS640;
    public const int HIGHWAY = VS730;
    public const int WASTE_T_C = VS820;
    public const int PREMISE_CHIMNEY = VS821;
    public const int AREA_D2 = VS840;
    public const int SHED_YUKIMURA = VS841;
    public const int ENTRANCE_SHOW_ROOM = VS920;
    /// <summary>
    /// VS1010 is 27, the last place-name entry taken from the numbered VS constants.
    /// </summary>
    public const int MUSEUM = VS1010;

    /// <summary>
    /// VS_SUKASHI is 28, so MIKUMO_TOWN is 28 and the plain numbers that follow carry on from 29.
    /// </summary>
    public const int MIKUMO_TOWN      = VS_SUKASHI;     // PKL = 'VS_START'(0x10a5) の次  
    public const int MIKUMO_77        = 29;
    public const int SKY              = 30;

    /// <summary>
    /// Continues the hand-written series at 31, right after SKY at 30.
    /// </summary>
    public const int HELICOPTER       = 31;             // VOICE335NX.WAV を流す


    /// <summary>
    /// JM entries rise by one per line from 32 to 91 in listed order, so the digits in a name do
    /// not give its value: JM61_1 is 32, JM65_3 is 43 and JM85_4 is 91. Inserting an entry means
    /// moving every later value.
    /// </summary>
    public const int JM61_1      = 32;
    public const int JM61_2      = 33;
    public const int JM62_1      = 34;
    public const int JM62_2      = 35;
    public const int JM63_1      = 36;
    public const int JM63_2      = 37;
    public const int JM63_3      = 38;
    public const int JM63_4      = 39;
    public const int JM64_1      = 40;
    public const int JM64_2      = 41;
    public const int JM64_3      = 42;
    public const int JM65_3      = 43;
    public const int JM65_4      = 44;
    public const int JM66_1      = 45;
    public const int JM66_2      = 46;
    public const int JM66_3      = 47;
    public const int JM66_4      = 48;
    public const int JM67_3      = 49;
    public const int JM67_4      = 50;
    public const int JM68_2      = 51;
    public const int JM68_3      = 52;
    public const int JM68_4      = 53;
    public const int JM69_1      = 54;
    public const int JM69_2      = 55;
    public const int JM69_3      = 56;
    public const int JM69_4      = 57;
    public const int JM70_3      = 58;
    public const int JM70_4      = 59;
    public const int JM71_1      = 60;
    public const int JM71_2      = 61;
    public const int JM72_2      = 62;
    public const int JM72_3      = 63;
    public const int JM73_3      = 64;
    public const int JM74_2      = 65;
    public const int JM75_3      = 66;
    public const int JM76_1      = 67;
    public const int JM76_2      = 68;
    public const int JM77_2      = 69;
    public const int JM77_3      = 70;
    public const int JM77_4      = 71;
    public const int JM78_3      = 72;
    public const int JM78_4      = 73;
    public const int JM79_2      = 74;
    public const int JM79_3      = 75;
    public const int JM79_4      = 76;
    public const int JM80_1      = 77;
    public const int JM80_2      = 78;
    public const int JM81_1      = 79;
    public const int JM81_2      = 80;
    public const int JM82_2      = 81;
    public const int JM82_4      = 82;
    public const int JM83_1      = 83;
    public const int JM83_2      = 84;
    public const int JM84_2      = 85;
    public const int JM84_3      = 86;
    public const int JM84_4      = 87;
    public const int JM85_1      = 88;
    public const int JM85_2      = 89;
    public const int JM85_3      = 90;
    public const int JM85_4      = 91;

   
            ////// > [110] 街中
    public const int VS110   =  0;        // VOICE110A1.WAV
    /// <summary>
    /// Each VS entry has an offset VSO, here 0, and an animation index ANM. ANM is VSO times 0,
    /// which is 0 for any VSO, so changing VSO110 would leave ANM110 at 0.
    /// </summary>
    public const int VSO110  =  (00  );
    public const int ANM110  =  (VSO110*0);   // 00

    /// <summary>
    /// VS indices rise by one per entry from 0 at VS110 to 29 at VS_HAN_VOICE, following declared
    /// order rather than the number in the name.
    /// </summary>
    public const int VS111   =  1;        // VOICE110A2.WAV
    public const int VSO111  =  (00  );
    public const int ANM111  =  (VSO111*0);   // 00

    public const int VS112   =  2;        // VOICE110A3.WAV
    public const int VSO112  =  (00  );
    public const int ANM112  =  (VSO112*0);   // 00

    public const int VS113   =  3;        // VOICE110A5.WAV
    public const int VSO113  =  (00  );
    public const int ANM113  =  (VSO113*0);   // 00

    /// <summary>
    /// VSO113 times 0 plus 1 gives 1, a second animation index for the same voice that stays 1
    /// whatever VSO113 holds.
    /// </summary>
    public const int ANM1131 =  (VSO113*0+1); // 01

    public const int VS114   =  4;        // VOICE110A6.WAV
    public const int VSO114  =  (00  );
    public const int ANM114  =  (VSO114*0);   // 00

    public const int VS115   =  5;        // VOICE110A7.WAV
    public const int VSO115  =  (00  );
    public const int ANM115  =  (VSO115*0);   // 00


    public const int VS116   =  6;        // VOICE110A98.WAV
    public const int VSO116  =  (00  );
    public const int ANM116  =  (VSO116*0);   // 00

            //// > [210]
    public const int VS210   =  7;        // VOICE210A3.WAV
    public const int VSO210  =  (00  );
    public const int ANM210  =  (VSO210*0);   // 00

    public const int VS211   =  8;        // VOICE210A4.WAV
    public const int VSO211  =  (00  );
    /// <summary>
    /// VSO2111 is VSO211 plus 1, so it would move with VSO211, while ANM2111 is held at 1 by the
    /// times-0 form.
    /// </summary>
    public const int VSO2111 =  (VSO211+1);   // 01
    public const int ANM211  =  (VSO211*0);   // 00
    public const int ANM2111 =  (VSO211*0+1); // 01

            ////// > [320] 倉庫１階
    public const int VS320   =  9;        // VOICE320A2.WAV
    public const int VSO320  =  (00  );
    public const int ANM320  =  (VSO320*0);   // 00

    public const int VS321   =  10;        // VOICE320A3.WAV
    public const int VSO321  =  (00  );
    public const int ANM321  =  (VSO321*0);   // 00

    public const int VS322   =  11;        // VOICE320A4.WAV
    public const int VSO322  =  (00  );
    public const int ANM322  =  (VSO322*0);   // 00

    public const int VS323   =  12;        // VOICE320A5.WAV
    public const int VSO323  =  (00  );
    public const int ANM323  =  (VSO323*0);   // 00

    public const int VS324   =  13;        // VOICE320A97.WAV
    public const int VSO324  =  (00  );
    public const int ANM324  =  (VSO324*0);   // 00

            ////// > [410]
    public const int VS410   =  14;        // VOICE410A3.WAV
    public const int VSO410  =  (00  );
    public const int ANM410  =  (VSO410*0);   // 00

    public const int VS411   =  15;        // VOICE410A5.WAV
    public const int VSO411  =  (00  );
    public const int ANM411  =  (VSO411*0);   // 00


            ////// > [420] 倉庫地下
    public const int VS420   =  16;        // VOICE420A3.WAV
    public const int VSO420  =  (00  );
    public const int ANM420  =  (VSO420*0);   // 00

    public const int VS421   =  17;        // VOICE420A97.WAV
    public const int VSO421  =  (00  );
    public const int ANM421  =  (VSO421*0);   // 00

            ////// > [510]
    public const int VS510   =  18;        // VOICE510A3.WAV
    public const int VSO510  =  (00  );
    public const int ANM510  =  (VSO510*0);   // 00

    public const int VS511   =  19;        // VOICE510A5.WAV
    public const int VSO511  =  (00  );
    public const int ANM511  =  (VSO511*0);   // 00

            ////// > [640]
    public const int VS640   =  20;        // VOICE640A5.WAV
    public const int VSO640  =  (00  );
    public const int ANM640  =  (VSO640*0);   // 00

    
            ////// > [730]
    public const int VS730   =  21;        // VOICE730A3.WAV
    public const int VSO730  =  (00  );
    public const int ANM730  =  (VSO730*0);   // 00

            ////// > [820] ゴミ捨て場  
    public const int VS820   =  22;        // VOICE820A2.WAV
    /// <summary>
    /// The offsets take 0, 1, 2, 3 and 4 but not in suffix order: VSO8203 is 1 and VSO8202 is 2.
    /// </summary>
    public const int VSO8201 =  (00  );   //  西側
    public const int VSO8203 =  (VSO8201+1);   // 01   //   西 
    public const int VSO8202 =  (VSO8201+2);   // 02   //   東 
    public const int VSO8204 =  (VSO8201+3);   // 03    // 東 
    /// <summary>
    /// VSO820 is VSO8201 plus 4, which is 4, one past the four side offsets.
    /// </summary>
    public const int VSO820  =  (VSO8201+4);   // 東西西
    public const int ANM820  =  (VSO8201*0);       // 00

    /// <summary>
    /// ANM8201 to ANM8204 are 1 to 4, so unlike the offsets they follow the suffix, and ANM8201 is
    /// 1 while VSO8201 is 0.
    /// </summary>
    public const int ANM8201  =  (VSO8201*0+1);
    public const int ANM8202  =  (VSO8201*0+2);
    public const int ANM8203  =  (VSO8201*0+3);
    public const int ANM8204  =  (VSO8201*0+4);

    public const int VS821   =  23;        // VOICE821A3.WAV
    public const int VSO821  =  (00  );
    public const int ANM821  =  (VSO821*0);   // 00

    public const int VS840   =  24;        // VOICE840A2.WAV
    public const int VSO840  =  (00  );
    public const int ANM840  =  (VSO840*0);   // 00

    public const int VS841   =  25;        // VOICE841A5.WAV
    public const int VSO841  =  (00  );
    public const int ANM841  =  (VSO841*0);   // 00

    public const int VS920   =  26;        // VOICE920A3.WAV
    public const int VSO920  =  (00  );
    public const int ANM920  =  (VSO920*0);   // 00

    public const int VS1010  =  27;        // VOICE1010A1.WAV
    public const int VSO1010 =  (00  );
    /// <summary>
    /// These use addition instead of times 0, so ANM1010, ANM10101 and ANM10102 are 0, 1 and 2 and
    /// would all move with VSO1010.
    /// </summary>
    public const int ANM1010 =  (VSO1010+0);  // 00
    public const int ANM10101 =  (VSO1010+1);  // 01
    public const int ANM10102 =  (VSO1010+2);  // 02

    public const int VS_SUKASHI  =  28;        // VOICE_SUKASHI.WAV
    public const int VSO_SUKASHI =  (00  );
    /// <summary>
    /// The times-0 form fixes the five animation indices at 0 to 4 whatever VSO_SUKASHI holds.
    /// </summary>
    public const int ANM_SUKASHI_0    =  (VSO_SUKASHI*0+0);  // 00
    public const int ANM_SUKASHI_1    =  (VSO_SUKASHI*0+1);  // 01
    public const int ANM_SUKASHI_2    =  (VSO_SUKASHI*0+2);  // 02
    public const int ANM_SUKASHI_3  =  (VSO_SUKASHI*0+3);    // 03
    public const int ANM_SUKASHI_ALL  =  (VSO_SUKASHI*0+4);  // 04は 全てを表す


    public const int VS_HAN_VOICE =  29;        // VOICE_HAN.WAV
    public const int VSO_HAN_VOICE =  (00  );
    /// <summary>
    /// Each name's two-digit number is one more than its value: ANM_HAN_VOICE01 is 0 and
    /// ANM_HAN_VOICE15 is 14, all added to VSO_HAN_VOICE so they would move with it.
    /// </summary>
    public const int ANM_HAN_VOICE01 =  (VSO_HAN_VOICE+0);  // 00
    public const int ANM_HAN_VOICE02 =  (VSO_HAN_VOICE+1);  // 01
    public const int ANM_HAN_VOICE03 =  (VSO_HAN_VOICE+2);  // 02
    public const int ANM_HAN_VOICE04 =  (VSO_HAN_VOICE+3);
    public const int ANM_HAN_VOICE05 =  (VSO_HAN_VOICE+4);
    public const int ANM_HAN_VOICE06 =  (VSO_HAN_VOICE+5);
    public const int ANM_HAN_VOICE07 =  (VSO_HAN_VOICE+6);
    public const int ANM_HAN_VOICE08 =  (VSO_HAN_VOICE+7);
    public const int ANM_HAN_VOICE09 =  (VSO_HAN_VOICE+8);
    public const int ANM_HAN_VOICE10 =  (VSO_HAN_VOICE+9);
    public const int ANM_HAN_VOICE11 =  (VSO_HAN_VOICE+10);
    public const int ANM_HAN_VOICE12 =  (VSO_HAN_VOICE+11);
    
    /// <summary>
    /// The last three continue the same step, giving 12, 13 and 14.
    /// </summary>
    public const int ANM_HAN_VOICE13 =  (VSO_HAN_VOICE+12);
    public const int ANM_HAN_VOICE14 =  (VSO_HAN_VOICE+13);
    public const int ANM_HAN_VOICE15 =  (VSO_HAN_VOICE+14);
    
}
