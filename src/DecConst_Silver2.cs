public static partial class DecConst
{
    // <summary>女子高 강당 3번마다 발동하는 이벤트 횟수 카운터 조작 이벤트</summary>
    public const int LV_KIKIKOMI_CNT = 0;
    // <summary>病院地下 산실 카운터</summary>
    public const int LV_SH_ENTER_CNT = 1;
    /// <summary>
    /// The eight room counters sit in consecutive slots 2 to 9, so room n is LV_SH1_ENTER + n - 1.
    /// Room 5 gives 2 + 4 = 6.
    /// </summary>
    public const int LV_SH1_ENTER = 2;
    public const int LV_SH2_ENTER = 3;
    public const int LV_SH3_ENTER = 4;
    public const int LV_SH4_ENTER = 5;
    public const int LV_SH5_ENTER = 6;
    public const int LV_SH6_ENTER = 7;
    public const int LV_SH7_ENTER = 8;
    public const int LV_SH8_ENTER = 9;
    public const int LV_CURRENT_SH = 10;
    public const int LV_SH_STRNO = 11;
    public const int LV_SH_LOCNO = 12;
    // <summary>RGB</summary>
    public const int LV_RGB = 13;
    public const int LV_SAVEPOINT = 14;
    public const int LV_USER_CMND_CNT = 15;
    public const int LV_OPERATION_STATE = 16;
    public const int LV_RADAR_DIR = 17;
    /// <summary>
    /// SK, IN, NT and RY each hold an X and Z slot pair, in that order, starting at 18. Their
    /// speeds start at 26 in the same order. NT, the third, uses 22 and 23, with its speed at 28.
    /// </summary>
    public const int LV_SK_X = 18;
    public const int LV_SK_Z = 19;
    public const int LV_IN_X = 20;
    public const int LV_IN_Z = 21;
    public const int LV_NT_X = 22;
    public const int LV_NT_Z = 23;
    public const int LV_RY_X = 24;
    public const int LV_RY_Z = 25;
    public const int LV_SK_SPD = 26;
    public const int LV_IN_SPD = 27;
    public const int LV_NT_SPD = 28;
    public const int LV_RY_SPD = 29;
    public const int LV_AK_X = 30;
    public const int LV_AK_Z = 31;
    public const int LV_FIFO_ANIMNO = 32;
    public const int LV_VOICEID = 33;
    public const int LV_CNT = 34;
    public const int LV_STATE = 35;

    /// <summary>
    /// This equals LV_STATE + 1, one past the last slot, so slots 0 to 35 all fit below it. A slot
    /// added after LV_STATE would need this number raised.
    /// </summary>
    public const int VALUE_NUM = 36;

    // <summary>아야메 잠금 좌표</summary>
    public const int SK_S_LOCK_X = 28;
    public const int SK_S_LOCK_Y = 55;
    public const int SK_S_LOCK_W = 75;
    public const int SK_S_LOCK_H = 137;
    /// <summary>
    /// Each lock group lists X, Y, W and H. Read as an origin plus a size, this group spans x 140
    /// to 231 and y 24 to 171.
    /// </summary>
    public const int SK_K_LOCK_X = 140;
    public const int SK_K_LOCK_Y = 24;
    public const int SK_K_LOCK_W = 91;
    public const int SK_K_LOCK_H = 147;
    public const int VS_AYAME_LOCKON_X = 30;
    public const int VS_AYAME_LOCKON_Y = 58;
    public const int VS_AYAME_LOCKON_W = 116;
    public const int VS_AYAME_LOCKON_H = 244;
}
