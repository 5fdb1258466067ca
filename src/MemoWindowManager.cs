/*
 * Drives a memo window that shares the desktop's mail window instead of owning its own. Init takes
 * DesktopManager's mailWindow, sizes it to 1344 by 720 and sets the title for the current
 * language. It must run before Open, OpenB, Close, CloseB or SetWindowAllocPos, because these use
 * the window directly. Each open and close method plays a sound effect and starts the matching
 * window coroutine on this component. OpenB also holds a script block until the window reports
 * that it is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MemoWindowManager : MonoBehaviour {
    //--------------------インスタンス--------------------
    public static MemoWindowManager Instance;
    //--------------------


    private FilmWindowBase window;
    [SerializeField]
    private Text title;
    /// <summary>
    /// This is static and stays -1 until an OpenB call has seen its window fully opened.
    /// </summary>
    private static int openFuncNo = -1;

    //--------------------初期化--------------------
    private void Awake() {
        Instance = this;
    }
    private void Start() {
    }
    //--------------------

    //--------------------ロジック--------------------
    private void Update() {
    }
    //--------------------

    //--------------------初期化呼び出し--------------------
    public void _Init() {
        window = DesktopManager.Instance.mailWindow;
        //初期化
        window._SetWH(1344f, 720f);
        // Any language other than JP gets the English title.
        if (SystemManager.GetLanguage() == SystemManager.Language.JP) {
            title.text = "モリシマ・メモ";
        } else {
            title.text = "Agenda Morishima";
        }
    }
    //--------------------

    //--------------------状態返答--------------------
    public static FilmWindowBase.State GetWindowState() {
        // Until its Init takes it, the window it opens in: the desktop's mail window.
        if (Instance == null || Instance.window == null) return DesktopManager.Instance.mailWindow.GetState();
        return Instance.window.GetState();
    }
    //--------------------

    //--------------------配置--------------------
    public static void SetWindowAllocPos(FilmWindowBase.ALLOC_POS _alloc) {
        Instance.window._SetAllocPos(_alloc);
    }
    //--------------------

    //--------------------ウィンドウ開閉--------------------
    //----->初期化
    public static void Init() {
        Instance._Init();
    }
    //----->開く
    public static void Open() {
        SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2");
        Instance.StartCoroutine(Instance.window._Open());
    }
    //----->開く・アドレスバー
    public static void OpenB(int _funcnum) {
        Instance.StartCoroutine(Instance._OpenB(_funcnum));
    }
    private IEnumerator _OpenB(int _funcnum) {
        // The token returned here is handed back to ScriptManager when the block is released
        // below.
        int block = ScriptManager.SetBlock(true);
        yield return null;
        SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2");
        Instance.StartCoroutine(Instance.window._OpenB());
        // The script block stays held for as long as the window has not reached WINDOW_OPENED.
        while (Instance.window.GetState() != FilmWindowBase.State.WINDOW_OPENED) {
            yield return null;
        }
        // The function number is recorded only after the window has finished opening.
        openFuncNo = _funcnum;
        ScriptManager.SetBlock(false, block);
        yield return null;
    }
    //----->閉じる
    public static void Close() {
        SoundPlayer.PlayOnceSE("SE_MAIL_CLOSE");
        Instance.StartCoroutine(Instance.window._Close());
    }
    public static void CloseB() {
        SoundPlayer.PlayOnceSE("SE_MAIL_CLOSE");
        Instance.StartCoroutine(Instance.window._CloseB());
    }
    //--------------------
}
