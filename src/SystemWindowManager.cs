/*
 * Exposes static entry points for screen fades, the curtain, location captions and end-of-chapter
 * or credit sequences, each forwarding to components wired on the instance recorded in Awake. Fade
 * coroutines run on this manager rather than on the Fade component, so each fade call first stops
 * every coroutine the manager is running. The chapter-end and credit sequences spawn a prefab and
 * hold a ScriptManager block until its component reports isEnd, then destroy it. The four location
 * ids are also kept in a static array that GetLocationPlace reads and SaveData stores and
 * restores.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class SystemWindowManager : MonoBehaviour
{
    /// <summary>
    /// Passed to SetScreenFadeSpeed, 4 gives 255 / 4 / 60 = 1.0625 seconds.
    /// </summary>
    public const int DEF_SCREEN_FADE_SPEED = 4;

    [SerializeField]
    private Fade fade;
    [SerializeField]
    private Curtain curtain;
    [SerializeField]
    private InformationManager info;
    [SerializeField]
    private GameObject chapterEnd;
    [SerializeField]
    private GameObject credit;
    [SerializeField]
    private GameObject credit2;

    /// <summary>
    /// Set in Awake and dereferenced by every static method, so none may run before this component
    /// wakes; a later instance replaces an earlier one.
    /// </summary>
    public static SystemWindowManager Instance;
    /// <summary>
    /// Location ids from the last SetLocation, slot i holding argument i + 1; read by
    /// GetLocationPlace and SaveData.
    /// </summary>
    private static string[] infoLocationIdList = new string[4];

    public static string GetLocationPlace()
    {
        string str = string.Empty;

        // With four slots the loop visits only index 3, so the result is the message string for
        // the fourth id, or empty when that slot is null; the comma branch never applies at this
        // array length.
        int id = 3;
        for (int i = id; i < infoLocationIdList.Length; i++)
        {
            if (i > id)
            {
                str += ", ";
            }
            if (infoLocationIdList[i] != null)
            {
                str += MessageManager.GetString(infoLocationIdList[i]);
            }
        }
        return str;
    }

    void Awake()
    {
        Instance = this;
    }

    public static void ScreenSetFadeFrame(int frame)
    {
        // Frames are converted at 60 per second: 30 frames gives 0.5 seconds.
        Instance.fade.SetFadeTime((float)frame / 60);
    }

    public static void SetScreenFadeSpeed(int speed)
    {
        Instance.fade.SetFadeTime((float)255 / (float)(speed) / 60);
    }

    public static void ScreenFadeIn()
    {
        // Stops every coroutine on this manager, including a running fade and any chapter-end or
        // credit sequence, before starting the new fade.
        Instance.StopAllCoroutines();
        Instance.StartCoroutine(Instance.fade.FadeIn());
    }

    public static object ScreenFadeInB()
    {
        Instance.StopAllCoroutines();
        Instance.StartCoroutine(Instance.fade.FadeInB());
        return null;
    }

    public static void ScreenFadeInIM()
    {
        // Cancels a running fade so it cannot overwrite the alpha set next.
        Instance.StopAllCoroutines();
        Instance.fade.FadeInIM();
    }

    public static void ScreenFadeOut()
    {
        Instance.StopAllCoroutines();
        Instance.StartCoroutine(Instance.fade.FadeOut());
    }

    public static void ScreenFadeOutB()
    {
        Instance.StopAllCoroutines();
        Instance.StartCoroutine(Instance.fade.FadeOutB());
    }

    public static void ScreenFadeOutIM()
    {
        Instance.StopAllCoroutines();
        Instance.fade.FadeOutIM();
    }

    public static void ScreenFlushIn()
    {
        Instance.StopAllCoroutines();
        Instance.StartCoroutine(Instance.fade.FlushIn());
    }

    public static void ScreenFlushInB()
    {
        Instance.StopAllCoroutines();
        Instance.StartCoroutine(Instance.fade.FlushInB());
    }

    public static void ScreenFlushOutB()
    {
        Instance.StopAllCoroutines();
        Instance.StartCoroutine(Instance.fade.FlushOutB());
    }

    public static void CurtainCloseB()
    {
        SoundPlayer.PlayOnce("Sound/SE_BAMEN", 1f, 1f);
        Instance.curtain.CurtainClose();
    }

    public static void CurtainOpenB()
    {
        Instance.curtain.CurtainOpen();
    }

    public static void SetLocation
    (
        string Location1,
        string Location2,
        string Location3,
        string Location4
    )
    {
        infoLocationIdList[0] = Location1;
        infoLocationIdList[1] = Location2;
        infoLocationIdList[2] = Location3;
        infoLocationIdList[3] = Location4;
        // Stored before forwarding so GetLocationPlace and SaveData match what the information
        // display shows.
        Instance.info.SetLocation(Location1, Location2, Location3, Location4);
    }
    public static void ScreenIn()
    {
        Instance.info.ScreenIn();
    }
    public static void ScreenInB()
    {
        Instance.info.ScreenInB();
    }
    public static void ScreenInIM()
    {
        Instance.info.ScreenInIM();
    }
    public static void ScreenOut()
    {
        Instance.info.ScreenOut();
    }
    public static void ScreenOutB()
    {
        Instance.info.ScreenOutB();
    }
    public static void ScreenOutIM()
    {
        Instance.info.ScreenOutIM();
    }

    public static void AddChild(RectTransform rect)
    {
        // worldPositionStays false keeps the element's local layout values relative to the new
        // parent.
        rect.SetParent(Instance.GetComponent<RectTransform>(), false);
    }

    public static void ChapterEnd()
    {
        Instance.StartCoroutine(Instance._ChapterEnd());
    }
    private IEnumerator _ChapterEnd()
    {
        var no = ScriptManager.SetBlock(true, -1);

        GameObject info = Instantiate(chapterEnd, Vector3.zero, Quaternion.identity) as GameObject;
        // SetParent keeps the world transform here, so local scale and position are reset right
        // after.
        info.transform.SetParent(gameObject.transform);
        info.transform.localScale = new Vector3(1, 1, 1);
        info.transform.localPosition = new Vector3(0, 0, 0);
        var chapterend = info.GetComponent<ChapterEnd>();


        // Polled once per frame; the block stays raised until the spawned component sets isEnd.
        while (!chapterend.isEnd)
        {
            yield return null;
        }

        Destroy(info);

        ScriptManager.SetBlock(false, no);

    }

    public static void Credit()
    {
        Instance.StartCoroutine(Instance._Credit());
    }
    private IEnumerator _Credit()
    {
        var no = ScriptManager.SetBlock(true, -1);

        GameObject info = Instantiate(credit, Vector3.zero, Quaternion.identity) as GameObject;
        info.transform.SetParent(gameObject.transform);
        info.transform.localScale = new Vector3(1, 1, 1);
        info.transform.localPosition = new Vector3(0, 0, 0);
        var cm = info.GetComponent<CreditManager>();

        while (!cm.isEnd)
        {
            yield return null;
        }

        Destroy(info);
        ScriptManager.SetBlock(false, no);

    }

    public static void Credit2()
    {
        Instance.StartCoroutine(Instance._Credit2());
    }
    private IEnumerator _Credit2()
    {
        var no = ScriptManager.SetBlock(true, -1);

        GameObject info = Instantiate(credit2, Vector3.zero, Quaternion.identity) as GameObject;
        info.transform.SetParent(gameObject.transform);
        info.transform.localScale = new Vector3(1, 1, 1);
        info.transform.localPosition = new Vector3(0, 0, 0);
        var cm2 = info.GetComponent<CreditManager2>();

        while (!cm2.isEnd)
        {
            yield return null;
        }

        Destroy(info);
        ScriptManager.SetBlock(false, no);

    }


    public class SaveData
    {
        public string[] infoArr;

        public void Save()
        {
            // Assigns the static array itself, not a copy, so later SetLocation calls change
            // infoArr too.
            infoArr = infoLocationIdList;
        }

        public void Load()
        {
            // Restores only when the first id resolves to a non-empty message, then shows the
            // location display instantly rather than animated.
            if (MessageManager.GetString(infoArr[0]) != string.Empty)
            {
                SystemWindowManager.SetLocation
                (
                    infoArr[0],
                    infoArr[1],
                    infoArr[2],
                    infoArr[3]
                );
                SystemWindowManager.ScreenInIM();
            }
        }
    }
}
