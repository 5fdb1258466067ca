/*
 * Spawns mini-game UI prefabs into a film window and relays results and state queries between the
 * script system and the task components. Static entry points forward to the single instance set in
 * Awake. That instance starts a coroutine that instantiates a prefab, parents its RectTransform
 * under the window and then calls the task's static setup. Every spawner writes the same obj
 * field, so only the most recent object is tracked. The password checker picks its Japanese or
 * English variant from the current language, both on spawn and on each later query.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class MiniGameManager : MonoBehaviour
{
    //--------------------------------------
    //  メンバ変数
    //--------------------------------------

    public static MiniGameManager Instance;  
    [SerializeField]
    public GameObject hitAndBlowPrefab;
    [SerializeField]
    private GameObject taskIn4NumPrefab;
    [SerializeField]
    private GameObject taskPane12Prefab;
    [SerializeField]
    private GameObject taskPwinPrefab;
    [SerializeField]
    private GameObject taskPwchkerPrefabJP;
    [SerializeField]
    private GameObject taskPwchkerPrefabEN;
    /// <summary>
    /// Overwritten by each spawn; TaskObjDestroy and the hit-and-blow coroutine destroy whatever it
    /// holds at that moment.
    /// </summary>
    private GameObject obj;
    [SerializeField]
    private GameObject Frame;
    [SerializeField]
    public FilmWindowBase window;

    /// <summary>
    /// Static, so a value stored by SetResult is shared by all callers until the next SetResult.
    /// </summary>
    private static int result;
    public static int funcNum;

    void Awake()
    {
        // The static methods below dereference Instance, so they need this Awake to have run
        // first.
        Instance = this;
    }

    void Start()
    {
    }
    
    void Update()
    {
    }


    /// <summary>
    /// 結果の設定
    /// </summary>
    public static void SetResult(int _result)
    {
        result = _result;
    }

    /// <summary>
    /// 結果の取得
    /// </summary>
    public static int GetResult()
    {
        return result;
    }


    /// <summary>
    /// HitAndBlowオブジェクトの生成
    /// </summary>
    public static void CareateHitAndBlow()
    {
        // Halts script progress before the game object exists and keeps the value SetBlock
        // returns.
        funcNum = ScriptManager.SetBlock(true, -1);   // スクリプト進行を停止

        Instance.StartCoroutine(Instance._CareateHitAndBlow());
    }

    IEnumerator _CareateHitAndBlow()
    {
        obj = Instantiate(hitAndBlowPrefab);
        // Parents the prefab's RectTransform under the film window; every spawner below does the
        // same.
        window.AddChild(obj.GetComponent<RectTransform>(), true);

        // Polls once per frame until HitAndBlowManager.Instance reports finished.
        while (!HitAndBlowManager.Instance.GetIsFin())
        {
            yield return null;
        }

        // Destroys obj as it is now, which is a later task's object if another spawn ran while
        // this loop waited.
        Destroy(obj);

        yield return null;
    }


    // ------------------------------------
    //総当たWindowの生成
    // ------------------------------------
    public static void TASK_IN4NUM()
    {
        Instance.StartCoroutine(Instance._TASK_IN4NUM());
    }

    IEnumerator _TASK_IN4NUM()
    {
        obj = Instantiate(taskIn4NumPrefab);
        window.AddChild(obj.GetComponent<RectTransform>(), true);

        yield return null;
    }


    // ------------------------------------
    // 12Paneオブジェクトの生成
    // ------------------------------------
    public static void TASK_PANE12(int _mode)
    {
        Instance.StartCoroutine(Instance._TASK_PANE12(_mode));
    }

    IEnumerator _TASK_PANE12(int _mode)
    {
        obj = Instantiate(taskPane12Prefab);
        window.AddChild(obj.GetComponent<RectTransform>(), true);

        // The task's static setup runs in the same frame, after the object is instantiated and
        // parented.
        Task_Pane12.TaskPane12(_mode);

        yield return null;
    }

    /// <summary>
    /// 結果の表示オブジェクトの生成
    /// </summary>
    public static void TASK_PWIN(int _param = 0)
    {
        Instance.StartCoroutine(Instance._TATASK_PWIN(_param));
    }

    IEnumerator _TATASK_PWIN(int _param)
    {
        obj = Instantiate(taskPwinPrefab);
        window.AddChild(obj.GetComponent<RectTransform>(), true);

        Task_Pwin.TaskPwin(_param);

        yield return null;
    }


    // ------------------------------------
    // パスワードcheckerの生成
    // ------------------------------------
    public static void TASK_PWCHKER(bool _start = false)
    {
        // Japanese gets the JP prefab; any other language gets the EN prefab.
        if(SystemManager.GetLanguage() == SystemData.Language.Japanese)
        {
            Instance.StartCoroutine(Instance._TASK_PWCHKER_JP(_start));
               }
        else
        {
            Instance.StartCoroutine(Instance._TASK_PWCHKER_EN(_start));
        }

    }

    IEnumerator _TASK_PWCHKER_JP(bool _start)
    {
        obj = Instantiate(taskPwchkerPrefabJP);
        window.AddChild(obj.GetComponent<RectTransform>(), true);

        Task_PwchkerJP.TaskPwchker(_start);

        yield return null;
    }

    IEnumerator _TASK_PWCHKER_EN(bool _start)
    {
        obj = Instantiate(taskPwchkerPrefabEN);
        window.AddChild(obj.GetComponent<RectTransform>(), true);

        Task_PwchkerEN2.TaskPwchker(_start);

        yield return null;
    }

    public static void PwchkrIsStart()
    {
        if (SystemManager.GetLanguage() == SystemData.Language.Japanese)
        {
            Task_PwchkerJP.IsStart();
        }
        else
        {
            Task_PwchkerEN2.IsStart();
        }

    }

    /// <summary>
    /// The language is checked again here, so the answer comes from whichever variant matches the
    /// current language.
    /// </summary>
    public static bool GetTaskPwChkerFinish()
    {

        if (SystemManager.GetLanguage() == SystemData.Language.Japanese)
        {
            return Task_PwchkerJP.GetStateFinish();

        }
        else
        {
            return Task_PwchkerEN2.GetStateFinish();
        }
    }

    public static void TaskObjDestroy()
    {
        // Removes only the most recently spawned task object.
        Destroy(Instance.obj);
    }



    //--------------------------------------
    //  シーン外部からのコントロール
    //--------------------------------------

    /// <summary>
    /// エフェクト位置の設定
    /// </summary>
    /// <param name="fxPos"></param>
    public static void SetFXPos(FilmWindowBase.FX_POS fxPos)
    {
        // Forwards the effect position to the film window.
        Instance.window.SetFXPos(fxPos);
    }
}
