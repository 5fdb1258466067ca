/*
 * Keeps one SEQPlayer per name in a static dictionary, made on demand by Create or Get, and passes
 * each byte a player raises on onTextByte to an optional callback and to BackgroundSoundFX. Create
 * makes a host GameObject if none exists. Destroying that host unhooks the players and resets all
 * static state. SaveData records each player's name, play state and static volume, and rebuilds
 * the players through Create and Get.
 */
using System.Collections.Generic;
using UnityEngine;

public class BGMManager: MonoBehaviour
{
    public static BGMManager Instance = null;

    private static Dictionary<string, SEQPlayer> BGMDic = new Dictionary<string, SEQPlayer>();

    private static System.Action<byte> SoundCallBack;

    private void Awake()
    {
        Instance = this;
    }

    public static void Create(string bgmName)
    {
        
        // The host carries no audio itself; its Awake sets Instance and its OnDestroy clears the
        // static state.
        if (Instance == null)
        {
            GameObject obj = new GameObject(typeof(BGMManager).ToString());
            obj.AddComponent<BGMManager>();
        }

        // A name that is already registered is ignored, so each player is fetched once.
        if (BGMDic.ContainsKey(bgmName))
        {
            return;
        }
        SEQPlayer player = SEQPlayer.GetPlayer(bgmName);

        // A player is hooked only if a callback is already set when it is created. Removing the
        // listener first keeps SendSEQEvent from being attached twice.
        if (SoundCallBack != null)
        {
            player.onTextByte.RemoveListener(SendSEQEvent);
            player.onTextByte.AddListener(SendSEQEvent);
        }
        
        BGMDic.Add(bgmName, player);
    }

    public static SEQPlayer Get(string bgmName)
    {
        if (!BGMDic.ContainsKey(bgmName))
        {
            Create(bgmName);
            // After Create the key exists, so this inner Get returns at once. Open runs only when
            // the player is first made here.
            Get(bgmName).Open();
        }

        return BGMDic[bgmName];
    }

    public static void Close(string bgmName)
    {
        BGMDic.Remove(bgmName);

        //真エンディングのために追加
        if (TELRIMEX.BackgroundSoundFX.Instance != null)
            TELRIMEX.BackgroundSoundFX.Instance.SoundOut();
    }

    private void OnDestroy()
    {
        foreach (var item in BGMDic)
        {
            item.Value.onTextByte.RemoveListener(SendSEQEvent);
        }

        // Replacing the dictionary and callback means a later host starts with no players and no
        // relay.
        BGMDic = new Dictionary<string, SEQPlayer>();
        SoundCallBack = null;
        Instance = null;
    }

    public struct SaveData
    {
        public BGMMusicData[] activeBGMList;

        public void Save()
        {
            // Entries are stored in dictionary enumeration order, and Load replays them in that
            // order.
            activeBGMList = new BGMMusicData[BGMDic.Count];
            int index = 0;
            foreach (var item in BGMDic)
            {
                activeBGMList[index] = new BGMMusicData(
                    item.Key,
                    item.Value.IsPlaying,
                    item.Value.VolumeStatic
                    );
                index++;
            }
        }

        public void Load()
        {
            int count = activeBGMList.Length;
            for (int i = 0; i < count; i++)
            {
                BGMMusicData item = activeBGMList[i];
                Create(item.bgmName);
                // Create has already added the name, so Get will not open the player; Open is
                // called explicitly next.
                SEQPlayer seqPlayer = Get(item.bgmName);
                seqPlayer.Open();

                if (item.isPlaying)
                {
                    seqPlayer.BGM_Play();
                }

                seqPlayer.SetStaticVolume(item.staticVolume);
            }
        }

        public struct BGMMusicData
        {
            public string bgmName;
            public bool isPlaying;
            public float staticVolume;

            public BGMMusicData(string bgmName, bool isPlaying, float staticVolume)
            {
                this.bgmName = bgmName;
                this.isPlaying = isPlaying;
                this.staticVolume = staticVolume;
            }
        }
    }

    /// <summary>
    /// Sends each byte first to SoundCallBack, then to BackgroundSoundFX if its object is active.
    /// </summary>
    private static void SendSEQEvent(byte b)
    {
        if (SoundCallBack != null)
            SoundCallBack(b);

        //真エンディングのために追加
        if (TELRIMEX.BackgroundSoundFX.Instance != null && TELRIMEX.BackgroundSoundFX.Instance.gameObject.activeSelf)
            TELRIMEX.BackgroundSoundFX.Instance.SoundCallBackListener(b);
    }

    public static void SetSoundCallBack(System.Action<byte> action)
    {
        SoundCallBack = action;
    }
}
