public static partial class DecConst
{
    // <summary>デバッグ起動</summary>
    public const int EV_INIT = 0;
    // <summary>通常起動</summary>
    public const int EV_LOAD = 1;
    // <summary>機能選択？</summary>
    public const int P01S01_EVENT = 2;
    // <summary>江藤好り도 영상 시작</summary>
    public const int P01S02_EVENT = 3;
    // <summary>江藤好り도 착신전화 시작</summary>
    public const int P01S03_EVENT = 4;
    // <summary>메이저24록 실제 장소 시작</summary>
    public const int P01S05_EVENT = 5;

    // <summary>女子高 시작</summary>
    public const int P02S01_EVENT = 6;

    // <summary>女子高 긴동~ 강당 까지?</summary>
    public const int P02S02_EVENT = 7;
    // <summary>女子高 マップ + 모리카와 + 하치스카 + 경찰 스토리 이벤트</summary>
    public const int P02S03_EVENT = 8;
    // <summary>女子高 マップ 모리카와 폭풍이벤트</summary>
    public const int P02S03_MORIKAWAPOINT_EVENT = 9;
    // <summary>女子高 マップ 하치스카 폭풍이벤트</summary>
    public const int P02S03_HACHISUKAPOINT_EVENT = 10;
    // <summary>女子高 マップ 경찰 폭풍이벤트</summary>
    public const int P02S03_POLICEPOINT_EVENT = 11;
    // <summary>女子高 マップ 터널 오픈! 판정</summary>
    public const int P02S03_TUNNELOPEN_JUDGE_EVENT = 12;
    // <summary>女子高 마을이벤트 강제말소</summary>
    public const int P02S03_FLUSH_EVENT = 13;
    // <summary>女子高 강당제압중이벤트</summary>
    public const int P02S04_ZANRYUPOINT_EVENT = 14;
    // <summary>女子高 강당막힘이벤트</summary>
    public const int P02S04_IKIDOMARI_EVENT = 15;
    // <summary>女子高 강당 키시다 대사</summary>
    public const int P02S03_KS_SPEAK_EVENT = 16;
    // <summary>女子高 강당 모리카와 대사</summary>
    public const int P02S03_SM_SPEAK_EVENT = 17;
    // <summary>女子高 강당 시체들 대사</summary>
    public const int P02S03_TZ_SPEAK_EVENT = 18;
    // <summary>女子高 강당 경찰 대사</summary>
    public const int P02S03_MR_SPEAK_EVENT = 19;

    // <summary>道路 시작</summary>
    public const int P03S01_EVENT = 20;
    // <summary>道路 지나가다 때 자국 이벤트</summary>
    public const int P03S01_FIFO_EVENT = 21;
    // <summary>도로 후측 시작</summary>
    public const int P04S01_EVENT = 22;
    // <summary>아키코방 시작</summary>
    public const int P04S02_EVENT = 23;
    // <summary>쇼핑몰 시작</summary>
    public const int P04S04_EVENT = 24;
    // <summary>쇼핑몰 메일방 이벤트</summary>
    public const int P04S04_MAIL_EVENT = 25;
    // <summary>쇼핑몰 DVD맨 이벤트</summary>
    public const int P04S04_DVDMAN_EVENT = 26;
    // <summary>쇼핑몰 전화온도</summary>
    public const int P04S04_TELCONTACT_EVENT = 27;
    // <summary>쇼핑몰 전화전화이벤트</summary>
    public const int P04S04_TELCALL_EVENT = 28;
    // <summary>쇼핑몰 안 시작</summary>
    public const int P04S05_EVENT = 29;
    // <summary>쇼핑몰 안 더미 폭풍 설치 이벤트</summary>
    public const int P04S05_1F_DUMMY_EVENT = 30;
    // <summary>쇼핑몰 안 도끼포인트 (폭풍)</summary>
    public const int P04S05_TOKIOPOINT_EVENT = 31;
    // <summary>쇼핑몰 안 잔류포인트 (폭풍)</summary>
    public const int P04S05_ZANRYUPOINT_EVENT = 32;
    // <summary>쇼핑몰 안 카즈아키 폭풍 이벤트</summary>
    public const int P04S05_KAZUATE_EVENT = 33;
    // <summary>쇼핑몰 안 낙하 이벤트</summary>
    public const int P04S05_FALL_EVENT = 34;
    // <summary>쇼핑몰 안 1층 상단 진입 이벤트</summary>
    public const int P04S05_1F_NORTH_ARRIVE_EVENT = 35;
    // <summary>쇼핑몰 안 1층 하단 진입 이벤트</summary>
    public const int P04S05_1F_SOUTH_ARRIVE_EVENT = 36;
    // <summary>쇼핑몰 안 1층 좌측1 진입 이벤트</summary>
    public const int P04S05_1F_EW1_ARRIVE_EVENT = 37;
    // <summary>쇼핑몰 안 1층 좌측2 진입 이벤트</summary>
    public const int P04S05_1F_EW2_ARRIVE_EVENT = 38;
    // <summary>쇼핑몰 안 1층 중앙 진입 이벤트</summary>
    public const int P04S05_1F_CENTER_ARRIVE_EVENT = 39;
    // <summary>쇼핑몰 안 1층 에스컬레이터 북 진입 이벤트</summary>
    public const int P04S05_1F_NORTHCENTER_ARRIVE_EVENT = 40;
    // <summary>쇼핑몰 안 2층 북서 진입 이벤트</summary>
    public const int P04S05_2FNW_EVENT = 41;
    // <summary>쇼핑몰 안 2층 북동 진입 이벤트 (트랩, 전화)</summary>
    public const int P04S05_2FNE_EVENT = 42;
    // <summary>쇼핑몰 안 2층 남서 진입 이벤트</summary>
    public const int P04S05_2FSW_EVENT = 43;
    // <summary>쇼핑몰 안 2층 남동 진입 이벤트</summary>
    public const int P04S05_2FSE_EVENT = 44;
    // <summary>쇼핑몰 안 개점 판정 이벤트</summary>
    public const int P04S05_SHOPOPEN_JUDGE_EVENT = 45;
    // <summary>쇼핑몰 안 2층 가전 노익 이벤트</summary>
    public const int P04S05_2FSHOKASEN_EVENT = 46;
    // <summary>쇼핑몰 안 2에스컬레이터에 발을 들여놓음 이벤트</summary>
    public const int P04S05_TO2F_EVENT = 47;
    // <summary>쇼핑몰 안 1에스컬레이터에 발을 들여놓음 이벤트</summary>
    public const int P04S05_TO1F_EVENT = 48;
    // <summary>쇼핑몰 안 카즈아키 폭풍 전환 이벤트</summary>
    public const int P04S05_VABISTART_EVENT = 49;
    // <summary>쇼핑몰 안 토키오 대사 이벤트</summary>
    public const int P04S05_TK_SPEAK_EVENT = 50;

    // <summary>一人暮らし 시작</summary>
    public const int P05S01_EVENT = 51;
    // <summary>一人暮らし 거울 이벤트</summary>
    public const int P05S02_EVENT = 52;
    // <summary>分室 시작</summary>
    public const int P05S03_EVENT = 53;
    // <summary>分室 ccc 폭풍 이벤트</summary>
    public const int P05S03_AYAMEPOINT_EVENT = 54;
    // <summary>分室 pc 폭풍 이벤트</summary>
    public const int P05S03_PCPOINT_EVENT = 55;
    // <summary>分室 장롱접촉 이벤트</summary>
    public const int P05S03_CLOSETCONTACT_EVENT = 56;
    // <summary>分室 장롱 폭발 이벤트</summary>
    public const int P05S03_CLOSETPOINT_EVENT = 57;
    // <summary>分室 모리카와 대사 이벤트</summary>
    public const int P05S03_SM_SPEAK_EVENT = 58;
    // <summary>分室 아야메 대사 이벤트</summary>
    public const int P05S03_AY_SPEAK_EVENT = 59;
    // <summary>田代 시작</summary>
    public const int P05S04_EVENT = 60;
    // <summary>田代 집주인 폭풍 이벤트</summary>
    public const int P05S04_HACHISUKAPOINT_EVENT = 61;
    // <summary>病院地下 시작</summary>
    public const int P06S01_B_CREATE_EVENT = 62;
    // <summary>病院地下 R에어리어 이벤트</summary>
    public const int P06S01_R_CREATE_EVENT = 63;
    // <summary>病院地下 시작</summary>
    public const int P06S01_EVENT = 64;
    // <summary>病院地下 산실 진입 이벤트</summary>
    public const int P06S01_SHELTER_ENTER_EVENT = 65;
    // <summary>病院地下 산실 이탈 이벤트</summary>
    public const int P06S01_SHELTER_EXIT_EVENT = 66;
    // <summary>病院地下 산실1 진입 이벤트</summary>
    public const int P06S01_SH1_ENTER_EVENT = 67;
    // <summary>病院地下 산실2 진입 이벤트</summary>
    public const int P06S01_SH2_ENTER_EVENT = 68;
    // <summary>病院地下 산실3 진입 이벤트</summary>
    public const int P06S01_SH3_ENTER_EVENT = 69;
    // <summary>病院地下 산실4 진입 이벤트</summary>
    public const int P06S01_SH4_ENTER_EVENT = 70;
    // <summary>病院地下 산실5 진입 이벤트</summary>
    public const int P06S01_SH5_ENTER_EVENT = 71;
    // <summary>病院地下 산실6 진입 이벤트</summary>
    public const int P06S01_SH6_ENTER_EVENT = 72;
    // <summary>病院地下 산실7 진입 이벤트</summary>
    public const int P06S01_SH7_ENTER_EVENT = 73;
    // <summary>病院地下 산실8 진입 이벤트</summary>
    public const int P06S01_SH8_ENTER_EVENT = 74;
    // <summary>病院地下 스미오 독백 이벤트</summary>
    public const int P06S01_SUMIO_MES_EVENT = 75;
    // <summary>病院地下 아이들 랜덤싱크</summary>
    public const int P06S01_KODOMO_1_EVENT = 76;
    // <summary>病院地下 아이들 상쾌 이벤트</summary>
    public const int P06S01_KODOMO_2_EVENT = 77;
    // <summary>病院地下 아이들 정착 이벤트</summary>
    public const int P06S01_KODOMO_3_EVENT = 78;
    // <summary>病院地下 스미오 합류 이벤트</summary>
    public const int P06S01_SUMIO_JOIN_EVENT = 79;
    // <summary>病院地下 모리카와 대사</summary>
    public const int P06S01_SM_SPEAK_EVENT = 80;
    // <summary>病院地下 아야메 보스전 폭풍 이벤트</summary>
    public const int P06S01_AYAMEPOINT_EVENT = 81;
    // <summary>病院地下 B에어리어 해방 이벤트</summary>
    public const int P06S01_B_RELEASE_EVENT = 82;
    // <summary>病院地下 R에어리어 해방 이벤트</summary>
    public const int P06S01_R_RELEASE_EVENT = 83;
    // <summary>病院屋上 시작</summary>
    public const int P06S02_EVENT = 84;
    // <summary>安全室 시작</summary>
    public const int P07S01_EVENT = 85;
    // <summary>安全室 카무이 폭풍 이벤트</summary>
    public const int P07S01_KAMUIPOINT_EVENT = 86;
    // <summary>安全室 카무이 점멸 타이밍 이벤트</summary>
    public const int P07S01_KAMUI_FADE_EVENT = 87;
    // <summary>安全室 스카요시 폭풍 이벤트</summary>
    public const int P07S01_SKPOINT_EVENT = 88;
    // <summary>TAD Lv1~4-3 시작</summary>
    public const int P01S04_EVENT = 89;
    // <summary>TAD Lv4-3 이동 개시 이벤트</summary>
    public const int P01S04_MOVESTART_EVENT = 90;
    // <summary>TAD Lv4-3 중앙 진입 이벤트</summary>
    public const int P01S04_CENTER_ARRIVE_EVENT = 91;
    // <summary>TAD Lv4-3 중앙 이탈 이벤트</summary>
    public const int P01S04_CENTER_LEAVE_EVENT = 92;
    // <summary>TAD Lv4-3 방송 구간 내 추가 입력 확인 이벤트</summary>
    public const int P01S04_NOTICE_EVENT = 93;
    // <summary>TAD Lv4-3 송신처 출현 이벤트</summary>
    public const int P01S04_TARGET_FIND_EVENT = 94;
    // <summary>TAD Lv4-3 카무이 접근 이벤트</summary>
    public const int P01S04_KM_APPROACH_EVENT = 95;
    // <summary>TAD Lv4-3 스카요시 시체 발견 이벤트</summary>
    public const int P01S04_SK_BODY_FIND_EVENT = 96;
    // <summary>TAD Lv4-3 에이리언 이동 이벤트</summary>
    public const int P01S04_IN_MOVE_EVENT = 97;
    // <summary>TAD Lv4-3 에이리언 시체 발견 이벤트</summary>
    public const int P01S04_IN_BODY_FIND_EVENT = 98;
    // <summary>TAD Lv4-3 작전실패 이벤트</summary>
    public const int P01S04_OPERATE_FAIL_EVENT = 99;
}

/// <summary>
/// The chapter's ids as DecScript_P01S04 names them: DECFUNC its own routines, SCRIPT the scene
/// that the woods hand on to (P01S05).
/// </summary>
public static class F
{
    public static class DECFUNC
    {
        public const int P01S04_MOVESTART_EVENT = DecConst.P01S04_MOVESTART_EVENT;
        public const int P01S04_NOTICE_EVENT = DecConst.P01S04_NOTICE_EVENT;
        public const int P01S04_TARGET_FIND_EVENT = DecConst.P01S04_TARGET_FIND_EVENT;
        public const int P01S04_KM_APPROACH_EVENT = DecConst.P01S04_KM_APPROACH_EVENT;
        public const int P01S04_SK_BODY_FIND_EVENT = DecConst.P01S04_SK_BODY_FIND_EVENT;
        public const int P01S04_IN_MOVE_EVENT = DecConst.P01S04_IN_MOVE_EVENT;
        public const int P01S04_IN_BODY_FIND_EVENT = DecConst.P01S04_IN_BODY_FIND_EVENT;
        public const int P01S04_OPERATE_FAIL_EVENT = DecConst.P01S04_OPERATE_FAIL_EVENT;
    }

    public static class SCRIPT
    {
        public const int WORLDMAP_EVENT = DecConst.P01S05_EVENT;
    }
}

/// <summary>
/// A visual scene's animation numbers as DecScript.Playground names them.
/// </summary>
public static class VisualSceneBase
{
    public static class ANIMATION
    {
        public const int ANIME_VSCA_PLAY_ONCE = 0;
        public const int ANIME_VSCA_PLAY_LOOP = 1;
    }
}

namespace SolneVik
{
    /// <summary>
    /// The camera's viewpoint numbers and its move option at rest (0), as DecScript names them.
    /// </summary>
    public static class CAMERA
    {
        public static class VIEWPOINT
        {
            public const int V3 = 3;
        }
    }

    public static class CLERA_MOVE_OPTION
    {
        public const Camera3D.MoveOption CLERA_MOVE_OPTION_NONE = 0;
    }
}
