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
