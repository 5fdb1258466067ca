/*
 * A singleton Unity component that runs a desktop window with five slots. It sizes the window to
 * 960 by 576, labels the slots by language and opens or closes the window through the window's
 * coroutines. It also draws a lock-on frame over a chosen slot. Control runs Init and then
 * _Update, which holds a ScriptManager block from the start of opening until the window is fully
 * gone. Instance is set in Awake, so the static methods only work after that.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DesktopWindowManager : MonoBehaviour {

    public static DesktopWindowManager Instance;

    [SerializeField]
    private GameObject[] selected;

    [SerializeField]
    private Text[] text;

    /// <summary>
    /// Slot indices used for the selected and text arrays and for the FrameDraw offsets; ITEM_NUM
    /// is the slot count.
    /// </summary>
    public const int RMAIL = 0;
    public const int TMAIL = 1;
    public const int MEMO = 2;
    public const int TMAIL2 = 3;
    public const int CHAT = 4;
    public const int ITEM_NUM = 5;
    private FilmWindowBase window;
    private int stateIndex = -1;
    private int lastSelectIndex = -1;
    private bool isInit;
    /// <summary>
    /// Token from ScriptManager.SetBlock(true), handed back when the block is released.
    /// </summary>
    private static int funcNum;

    private bool isControl;
    private bool isClose;

    void Awake()
    {
        Instance = this;
    }

	void Start () {
        // Init runs up to its first yield inside StartCoroutine, so window is assigned before
        // OpenB reads it.
        OpenB();
	}

	void Update () {

	}

    public static void Control()
    {
        Instance.StartCoroutine(Instance._Control());
    }
    IEnumerator _Control()
    {
        // Init sets isInit before its first yield, so this wait normally ends on the same frame.
        isInit = false;
        StartCoroutine(Init());
        while (!isInit)
            yield return null;
        StartCoroutine(_Update());
    }

    IEnumerator _Update()
    {
        // The block is kept from the start of opening until one frame after the window reaches
        // NO_WINDOW.
        funcNum = ScriptManager.SetBlock(true);
        Open();
        while (window.GetState() != FilmWindowBase.State.WINDOW_OPENED)
            yield return null;

        while (!isClose)
            yield return null;

        Close();
        while (window.GetState() != FilmWindowBase.State.NO_WINDOW)
            yield return null;
        yield return null;
        ScriptManager.SetBlock(false, funcNum);
    }

    private IEnumerator Init()
    {
        window = DesktopManager.Instance.window;
        // Overwrites the size each time the window opens.
        window._SetWH(960, 576, true);

        // Each Init resets slot and control state, so reopening starts from slot 1.
        stateIndex = 1;
        lastSelectIndex = -1;
        isControl = true;
        isClose = false;

        if (SystemManager.GetLanguage() == LANGUAGE.JAPANESE)
        {
            text[0].text = "受";
            text[1].text = "送";
            text[2].text = "書";
            text[3].text = "済";
            text[4].text = "話";
        }
        else
        {
            text[0].text = "Buzón";
            text[1].text = "Enviar";
            text[2].text = "Notas ";
            text[3].text = "Enviado";
            text[4].text = "Chat";
        }

        isInit = true;
        yield return null;
    }

    public static void DblClickB(int _mode)
    {
        Instance.StartCoroutine(Instance._DblClickB(_mode));
    }
    //--ダブルクリックしたときの処理
    public IEnumerator _DblClickB(int _mode)
    {
        // Waits one frame before taking the block, then holds it for one frame after the frame is
        // drawn.
        yield return null;
        int _funcNum = ScriptManager.SetBlock(true);

        SoundPlayer.PlayOnceSE("SE_WAKE_UP", 1.0f, 1.0f);

        Instance.FrameDraw(_mode);
        yield return null;
        ScriptManager.SetBlock(false, _funcNum);
        yield return null;
    }

    public static void RMailClickB()
    {
        Instance.FrameDraw(RMAIL);
    }

    public void GetClickIndex(int _index)
    {
    }

    public void GetSelectIndex(int _index)
    {
    }

    private void FrameDraw(int _index)
    {
        float x = 0;
        float y = 0;
        // An index outside 0 to 4 keeps the offset at 0,0, so the frame lands at the window
        // origin.
        stateIndex = _index;
        switch (stateIndex)
        {
            case 0:
                x = 58.0f;
                y = -117.0f;
                break;
            case 1:
                x = 310.0f;
                y = -117.0f;
                break;
            case 2:
                x = 563.0f;
                y = -117.0f;
                break;
            case 3:
                x = 311.0f;
                y = -372.0f;
                break;
            case 4:
                x = 623.0f;
                y = -372.0f;
                break;
        }

        Vector2 originPos = window.GetWindowXY();
        float width = 189;
        float height = 189;
        float RectX = SilverCalc.LockonOriginX(originPos.x + x);
        // Window y is negated into the lock-on space. For slot 1 with a window origin of (100,
        // 50), X is LockonOriginX(410) and Y is LockonOriginY(-50 - 117 - 195 = -362).
        float RectY = SilverCalc.LockonOriginY(-1 * originPos.y + y - 195);
        SilverLockonManager.Lockon(new Rect(RectX, RectY, width, height));
    }

    public static void SelectedActive(int _index)
    {
        // Turns off every other slot highlight first, so at most one stays active; _index must be
        // 0 to 4.
        for(int i=0; i<ITEM_NUM; i++)
        {
            if (i != _index && Instance.selected[i].activeSelf)
                Instance.selected[i].SetActive(false);
        }
        Instance.selected[_index].SetActive(true);

    }

    public static void SetIsControl(bool _control)
    {
        Instance.isControl = _control;
    }

    public static FilmWindowBase.State GetWindowState()
    {
        return Instance.window.GetState();
    }

    /// <summary>
    /// The window's states as the desktop names them.
    /// </summary>
    public static class State
    {
        public const FilmWindowBase.State Closed = FilmWindowBase.State.WINDOW_CLOSED;
    }


    public static void Open()
    {
        // Runs Init first, because window._Open() reads the window that Init assigns.
        Instance.StartCoroutine(Instance.Init());
        SoundPlayer.PlayOnceSE("SE_WAKE_UP", 1.0f, 1.0f);
        Instance.StartCoroutine(Instance.window._Open());
    }

    public static void OpenB()
    {
        Instance.StartCoroutine(Instance.Init());
        SoundPlayer.PlayOnceSE("SE_WAKE_UP", 1.0f, 1.0f);
        Instance.StartCoroutine(Instance.window._OpenB());
    }

    public static void Close()
    {
        Instance.StartCoroutine(Instance.window._Close());
    }

    public static void CloseB()
    {
        Instance.StartCoroutine(Instance.window._CloseB());
    }
}
