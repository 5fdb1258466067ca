public static partial class DecConst
{
    // <summary>女子高 강당 검시 이벤트</summary>
    public const int P02S04_SHITAI_FIND = 0;
    // <summary>分室 장롱 이벤트</summary>
    public const int P05S03_CLOSET = 1;
    // <summary>安全室 카무이 폭풍 이벤트</summary>
    public const int P07S01_KAMUIPOINT = 2;
    // <summary>病院地下 산실 초조 이벤트</summary>
    public const int P06S01_CHOJO = 3;
    // <summary>病院地下 산실 즈오 알람 이벤트</summary>
    public const int P06S01_JIJO = 4;
    // <summary>病院地下 산실 즈오 알람 (통합모드용) 이벤트</summary>
    public const int P06S01_JIJO_IM = 5;
    // <summary>病院地下 산실 쵸난 이벤트</summary>
    public const int P06S01_CHONAN = 6;
    // <summary>病院地下 산실 스테파 이벤트</summary>
    public const int P06S01_STEPA = 7;
    // <summary>病院地下 스미오 합류 이벤트</summary>
    public const int P06S01_SUMIO_JOIN = 8;

    // 쇼핑몰 1층 카즈아키 폭풍 이벤트
    public const int P04S05_KAZUATE_CLEAR = 9;
    /// <summary>
    /// Flag indexes run densely from 0 with no gaps, so each one must stay below FLAG_NUM.
    /// </summary>
    public const int P04S05_2F_NE = 10;
    public const int P04S05_2F_SE = 11;
    public const int P04S05_2F_NW = 12;
    public const int P04S05_2F_SW = 13;
    public const int P04S05_BELL = 14;
    public const int P04S05_TOKIO_GORYU = 15;
    public const int P04S05_TOKIO_HAKKYO = 16;
    public const int P04S05_SHOPOPEN = 17;
    public const int P04S05_ESOPEN = 18;
    public const int P01S04_SK_DIE = 19;
    public const int P01S04_IN_DIE = 20;
    public const int P01S04_KM_APPROACH = 21;
    public const int P01S04_SK_DISP = 22;
    public const int P01S04_IN_DISP = 23;
    public const int P01S04_NT_DISP = 24;
    public const int P01S04_RY_DISP = 25;
    public const int P01S04_SK_MOVE = 26;
    public const int P01S04_IN_MOVE = 27;
    public const int P01S04_NT_MOVE = 28;
    public const int P01S04_RY_MOVE = 29;
    public const int P01S04_POSRENEW = 30;
    public const int P01S04_MORISCRL = 31;
    public const int P04S05_KAZUATE_TRY = 32;
    public const int P04S04_MAIL = 33;
    public const int P05S03_PC = 34;
    /// <summary>
    /// TEL_CALL is the last index, 35, and FLAG_NUM is 36; a new flag takes 36 and raises FLAG_NUM
    /// with it.
    /// </summary>
    public const int TEL_CALL = 35;

    // <summary>フラグ数</summary>
    public const int FLAG_NUM = 36;
}
