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
    /// Names that DecScript, RPAScript and RKAScript give to FlagManager slots; the other chapters
    /// name theirs in their own scripts. Each chapter numbers its own flag and value slots
    /// (FlagManager.Init), so a name means something only in its own chapter. A name takes the slot
    /// that its chapter's code reads and writes by number for the same thing (for RKA and RPA the
    /// scene progress in values 0 to 3 and flags 0 to 4). Decoyman's names, which its code only
    /// clears or sets and never reads, share value 29, the one slot its table leaves over.
    /// </summary>
    public static class ID
    {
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

        // RPA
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
        public const int FreeExecute_1 = 4; // flag
        public const int FreeExecute_2 = 2; // value
        public const int LocationChalk = 2; // flag
        public const int LocationTime = 3; // value
        public const int LocationWindow = 3; // flag
        public const int WatchingProgramSuccess2 = 1; // value
        public const int WatchingStartScript = 0; // value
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
            // Holds copies of the arrays, so later flag changes do not show up in this save.
            flag = (bool[])FlagManager.Instance.flag?.Clone();
            value = (int[])FlagManager.Instance.value?.Clone();
        }

        public void Load()
        {
            FlagManager.Instance.flag = flag;
            FlagManager.Instance.value = value;
        }
    }
}
