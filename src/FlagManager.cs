using UnityEngine;

public class FlagManager : MonoBehaviour
{
    /// <summary>
    /// Last instance to wake becomes the global store.
    /// </summary>
    public static FlagManager Instance;
    [SerializeField]
    bool[] flag;
    [SerializeField]
    int[] value;

    void Awake()
    {
        Instance = this;
    }

    public static void Init(int flagNum,int valueNum)
    {
        // Replaces both arrays, clearing every flag to false and every value to 0.
        Instance.flag = new bool[flagNum];
        Instance.value = new int[valueNum];
    }

    //Flag設置
    public static void SetFlag(int flagNum, bool _flag)
    {
        // Index must be below the count given to Init, or an out-of-range exception is thrown.
        Instance.flag[flagNum] = _flag;
    }

    //Flag取得
    public static bool GetFlag(int flagNum)
    {
        return Instance.flag[flagNum];
    }

    //変数設置
    public static void SetValue(int valueNum,int _value)
    {
        Instance.value[valueNum] = _value;
    }

    //変数取得
    public static int GetValue(int valueNum)
    {
        return Instance.value[valueNum];
    }

    /// <summary>
    /// Names the chapter scripts give to FlagManager slots. Each chapter numbers its own flag and
    /// value slots (FlagManager.Init), so a name means something only in its own chapter. A name
    /// takes the slot that its chapter's code reads and writes by number for the same thing (for
    /// RDE, RSP, RKA and RPA the scene progress in values 0 to 3 and flags 0 to 4; Lifecut's map
    /// and room values 4, 5, 19 to 21 and flags 14, 27, 28). Other names that end in a slot number
    /// take that slot (the LOCALFLAG_ numbers are hexadecimal); the rest take slots their chapter
    /// does not use by number, and where its table has none left over they share one.
    /// </summary>
    public static class ID
    {
        // Lunatic
        public const int GAMEOVER_RESULT = 24; // value
        public const int G_F0001 = 1; // flag
        public const int G_F0002 = 2; // flag
        public const int G_F0003 = 3; // flag
        public const int G_F0004 = 4; // flag
        public const int G_F0005 = 5; // flag
        public const int G_F0006 = 6; // flag
        public const int G_F0007 = 7; // flag
        public const int G_F0008 = 8; // flag
        public const int G_F0022 = 22; // flag
        public const int G_F0023 = 23; // flag
        public const int LocalFlag = 0; // value
        public const int STAIR_DIR = 20; // value
        public const int STAIR_FLOOR = 18; // value
        public const int STAIR_LOCATOR = 18; // value
        public const int STAIR_VP = 19; // value
        public const int TARGET_CAMERA = 22; // value
        public const int TUTORIAL_DISP = 21; // value
        public const int YAYOI_NG = 2; // value
        public const int LOCALFLAG_S00P00S00_0000 = 0; // value
        public const int LOCALFLAG_S00P00S00_0017 = 23; // value

        // Decoyman
        public const int FUKUSE_RUTE = 29; // value
        public const int GAME_CNT = 29; // value
        public const int PLAYER = 29; // value
        public const int SHELTER_BILL = 29; // value
        public const int SHELTER_DUST = 29; // value
        public const int SHELTER_END = 29; // value
        public const int SHELTER_OPENLP = 29; // value
        public const int SHELTER_START = 29; // value
        public const int SHELTER_TALK_0 = 29; // value
        public const int SHELTER_TENSHOKU = 29; // value
        public const int SHELTER_TENSHOKU_1 = 29; // value
        public const int SHELTER_T_OSINAIRE = 29; // value
        public const int ZINA_ROUTE = 29; // value

        // Spectoram
        public const int FLAG17 = 17; // flag
        public const int PLAYER_ENGINE_SWITCH = 4; // value
        public const int PLAYER_FLAG1 = 1; // value
        public const int PLAYER_FLAG2 = 2; // value
        public const int PLAYER_IGNITION_KEY = 3; // value
        public const int SYSTEM5 = 5; // value
        public const int BoatMove = 0; // flag and value
        public const int BuildPos = 8; // value
        public const int BuildStep = 6; // value
        public const int ScenarioStep = 20; // value

        // Parade
        public const int FLAG_ID_OP_ENTRY_OK = 1; // flag
        public const int FLAG_ID_OP_STRING = 1; // flag
        public const int FLAG_ID_VS_FINGER = 1; // flag
        public const int FLAG_ID_VS_MAN = 1; // flag

        // Lifecut
        public const int FLAG_ID_SYSTEM_NO_41 = 27; // flag
        public const int FLAG_ID_SYSTEM_NO_42 = 28; // flag
        public const int Flag = 27; // flag
        public const int FlagA = 20; // value
        public const int FlagB = 19; // value
        public const int FlagC = 21; // value
        public const int LIF__0X = 16; // value
        public const int LIF__0Y = 11; // value
        public const int LifMode = 5; // value
        public const int NextPart = 29; // value
        public const int Text = 28; // flag
        public const int SYS_0023 = 23; // value
        public const int SYS_0024 = 24; // value
        public const int SYS_0025 = 25; // value
        public const int SYS_0026 = 26; // value
        public const int m_nAftereventFlags = 21; // value
        public const int m_nEventFlags = 19; // value
        public const int m_nMonitorFlags = 20; // value
        public const int ISEVENT = 14; // flag
        public const int ISEVENT10 = 10; // flag
        public const int ISEVENT11 = 11; // flag
        public const int ISEVENT12 = 12; // flag
        public const int ISEVENT13 = 13; // flag
        public const int ISEVENT8 = 8; // flag
        public const int ISEVENT9 = 9; // flag
        public const int MAP_AREA = 4; // value
        public const int MAP_EDUCENTER = 19; // value
        public const int MAP_MUSEUMFLOOR = 21; // value
        public const int MAP_SCHOOLFLOOR = 20; // value

        // RDE
        public const int MenuCancel = 0; // flag
        public const int SystemFlag = 0; // value
        public const int SF1_SCENARIO = 0; // value

        // RSP
        public const int SYSTEM = 0; // value

        // RPA
        public const int FRAG_ADVENTURE_39 = 1; // value
        public const int FRAG_ADVENTURE_40 = 2; // value
        public const int FRAG_ADVENTURE_58 = 4; // value
        public const int FRAG_ORDER_HAPPEN = 3; // value
        public const int FRAG_ORDER_VALUE = 0; // value
        public const int Central3DCameraArround = 0; // flag
        public const int Central3DCameraLinear = 1; // flag
        public const int Central3DCameraLoop = 3; // flag
        public const int Central3DCameraOneLoop = 2; // flag
        public const int Central3D = 4; // value
        public const int Chapter = 3; // value
        public const int Map = 2; // value
        public const int Media = 0; // value
        public const int Scenario = 1; // value
        public const int SceneWait = 8; // value
        public const int SeFadeEnable = 12; // value
        public const int SeFadeFrame = 9; // value
        public const int SelectResult = 5; // value
        public const int TyphoonCurrentLocation = 7; // value

        // RKA
        public const int CHAPTER_END_REQ = 4; // flag
        public const int MESSAGE_RESERVE = 0; // flag
        public const int UNKNOW_01 = 1; // flag
        public const int UNKNOW_02 = 2; // flag
        public const int UNKNOW_03 = 3; // flag
        public const int FLAG_0 = 0; // flag
        public const int FLAG_1 = 1; // flag
        public const int FLAG_2 = 2; // flag
        public const int FLAG_3 = 3; // flag
        public const int FLAG_4 = 4; // flag
        public const int FreeExecute_1 = 4; // flag
        public const int FreeExecute_2 = 2; // value
        public const int LocationChalk = 2; // flag
        public const int LocationTime = 3; // value
        public const int LocationWindow = 3; // flag
        public const int WatchingProgramSuccess2 = 1; // value
        public const int WatchingStartScript = 0; // value
        public const int MESSAGE_BOX_ANIM_TARGET = 2; // value
        public const int MESSAGE_LEVEL = 1; // value
        public const int MESSAGE_WIN_ANIM_TARGET = 3; // value
        public const int NEWS_LEVEL = 0; // value
        public const int FLAG_FLOOR_ID = 2; // value
        public const int FLAG_MAP_ID = 0; // value
        public const int FLAG_ROOM_ID = 1; // value
        public const int FLAG_SCENE_ID = 3; // value
        public const int BtnFolder = 2; // flag
        public const int BtnMailer = 0; // flag
        public const int BtnMap = 1; // flag
        public const int BtnMenu = 3; // flag
        public const int SysMessage = 4; // flag
        public const int Area = 3; // value
        public const int City = 1; // value
        public const int District = 2; // value
        public const int Ward = 0; // value
        public const int 浅倉JOB_ポーズ = 0; // value
        public const int 浅倉JOB_継続時間 = 1; // value
        public const int 浅倉JOB_セットフレーム = 2; // value
        public const int 浅倉JOB_周回 = 3; // value
        public const int 浅倉JOB_ポーズ中 = 0; // flag
        public const int 浅倉JOB_カメラ移動中 = 1; // flag
        public const int 浅倉JOB_BR = 2; // flag
        public const int 浅倉JOB_汎用フラグ = 3; // flag
        public const int 共通_汎用 = 4; // flag
    }

    /// <summary>
    /// Values the RKA scripts store in or compare with value slots and pass to the 3D window: what
    /// is being watched, the time of day, the camera field and the viewpoint.
    /// </summary>
    public enum STATUS
    {
        Watching_RF_1_1_4010 = 1,
        Watching_KR_1_1_4010,
        Watching_TYF_1_1_4010,
        Watching_TYF_1_2_4010,
        Watching_TYF_1_3_4010,
        Watching_TYF_1_4_4010,
        Watching_TYF_1_5_4010,
        Watching_TYF_1_6_4010,
        Location_TIME_Morning = 0,
        Location_TIME_Noon = 1,
        Location_TIME_Evening = 2,
        Location_TIME_Night = 3,
        FIELD_FRONT = 1024,
        VIEW_NORMAL = 0,
    }

    public class SaveData
    {
        public bool[] flag;
        public int[] value;

        public void Save()
        {
            // Holds the live arrays, not copies, so later flag changes also show up in this save.
            flag = FlagManager.Instance.flag;
            value = FlagManager.Instance.value;
        }

        public void Load()
        {
            FlagManager.Instance.flag = flag;
            FlagManager.Instance.value = value;
        }
    }
}
