using UnityEngine;
using System.Collections;

//ゲーム全体における定数などを管理していたが、すべてSilverSettingsに移動したため実態がなくなる予定のEnum
public class SystemManager : MonoBehaviour {
	//チャプターのID
	public enum Chapter
    {
        //緋ノ章
        T00_Lunatic = -1,
        /// <summary>
        /// Negative values are one group of chapters and positive values are another. Zero means no
        /// chapter is selected.
        /// </summary>
        T01_Decoyman = -2,
        T02_Spectoram = -3,
        T03_Parade = -4,
        T04_Kamuidrome = -5,
        T05_Lifecut = -6,
        T06_Danwa = -7,
        T07_Whiteout = -8,
        //規定章
        NONE = 0,
        P01_RDE = 1,
        P02_RSP = 2,
        P03_RPA = 3,
        P04_RKA = 4,
        P05_RLI = 5,
        P06_YAMI = 6,
    }

    //言語
    public enum Language
    {
        JAPANESE,
        ENGLISH
    }

    public static SystemManager Instance;

    [SerializeField]
    private Language language;

    [SerializeField]
    private Chapter chapter;

	void Awake () {
        Instance = this;
        // Keeps the serialized language in sync with the settings property. The matching removal
        // is in OnDestroy.
        SilverSettings.AddListener<SilverSettings.PropLanguage>(UpdateLanguage);
    }

    private void UpdateLanguage()
    {
        language = SilverSettings.PropLanguage.GetValue();
    }

    private void OnDestroy()
    {
        SilverSettings.RemoveListener<SilverSettings.PropLanguage>(UpdateLanguage);
    }

	public static object TimeWait(int waitFrame)
	{
		// The frame count assumes 60 frames per second. For example, 90 frames become 1.5 seconds
		// of scaled time, so the wait stretches when timeScale is below 1 and never ends while it
		// is 0.
		Instance.StartCoroutine (Instance._TimeWait (waitFrame/60f));
		return null;
	}

	IEnumerator _TimeWait(float waitTime)
	{
        // Blocks the script for the whole wait. The returned id is needed to release this
        // particular block afterward.
        int scriptBlockId = ScriptManager.SetBlock(true, -1);

        float time = 0;
		while(time<waitTime)
		{
			yield return null;
			// Time advances after the yield, so even a zero wait lasts one frame.
			time += Time.deltaTime;
		}

        ScriptManager.SetBlock(false, scriptBlockId);
    }

    /// <summary>
    /// Japanese, as Lifecut's news video names it.
    /// </summary>
    public const Language LANG_JPN = Language.JAPANESE;

    public static Language GetLanguage()
    {
        return Instance.language; ;
    }

    public static void SetLanguage(Language _language)
    {
        Instance.language = _language;
    }

    public static void SetChapter(Chapter _chapter)
    {
        Instance.chapter = _chapter;
    }

    public static Chapter GetChapter()
    {
        return Instance.chapter;
    }

    public static ISilverChapter LoadChapterData()
    {
        // Each call adds a new component to this object. Calling it again stacks another script
        // instance. Returns null for NONE or any unlisted value.
        switch (Instance.chapter)
        {
            case Chapter.T00_Lunatic:
                return Instance.gameObject.AddComponent<LunScript>();

            case Chapter.T01_Decoyman:
                return Instance.gameObject.AddComponent<DecScript>();

            case Chapter.T02_Spectoram:
                return Instance.gameObject.AddComponent<SpeScript>();

            case Chapter.T03_Parade:
                return Instance.gameObject.AddComponent<ParScript>();

            case Chapter.T04_Kamuidrome:
                return Instance.gameObject.AddComponent<KamScript>();

            case Chapter.T05_Lifecut:
                return Instance.gameObject.AddComponent<LifScript>();

            case Chapter.T06_Danwa:
                return Instance.gameObject.AddComponent<NiwScript>();

            case Chapter.T07_Whiteout:
                return Instance.gameObject.AddComponent<WhiScript>();

            case Chapter.P01_RDE:
                return Instance.gameObject.AddComponent<RDEScript>();

            case Chapter.P02_RSP:
                return Instance.gameObject.AddComponent<RSPScript>();

            case Chapter.P03_RPA:
                return Instance.gameObject.AddComponent<RPAScript>();

            case Chapter.P04_RKA:
                return Instance.gameObject.AddComponent<RKAScript>();

            case Chapter.P05_RLI:
                return Instance.gameObject.AddComponent<RLIScript>();

            case Chapter.P06_YAMI:
                return Instance.gameObject.AddComponent<YAMIScript>();
        }
        return null;
    }

    /// <summary>
    /// The steps chapter scripts share, on this object; made on first use, so every chapter gets
    /// the same one.
    /// </summary>
    public static CommonScript GetCommonScript()
    {
        CommonScript common = Instance.GetComponent<CommonScript>();
        if (common == null)
        {
            common = Instance.gameObject.AddComponent<CommonScript>();
        }
        return common;
    }

    /// <summary>
    /// Where the player came from: PreScene is the scene before the one now played. Nothing in the
    /// project records it, so it stays default (no chapter, 0).
    /// </summary>
    public static class SceneManage
    {
        public static SceneID PreScene;
    }

    /// <summary>
    /// The language as the chat window and RPAScript name it.
    /// </summary>
    public static class LANGUAGE
    {
        public const Language JPN = Language.JAPANESE;
        public const Language LANGUAGE_JAPANESE = Language.JAPANESE;
    }
}

/// <summary>
/// The other names that the windows give a language and the chapter menu gives no chapter; static
/// members, so the enums keep the values that the settings and the chapter list go through.
/// </summary>
public static class SystemManagerNames
{
    extension(SystemManager.Language)
    {
        public static SystemManager.Language JP => SystemManager.Language.JAPANESE;
        public static SystemManager.Language Japanese => SystemManager.Language.JAPANESE;
    }

    extension(SystemManager.Chapter)
    {
        public static SystemManager.Chapter INVALID => SystemManager.Chapter.NONE;
    }
}
