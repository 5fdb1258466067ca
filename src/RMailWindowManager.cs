/*
 * Builds and runs a scrolling inbox of received mails inside a desktop window. _Init makes one
 * title row per receive-type mail record and shows at most four rows, 88 units apart, below the
 * header sprite. SetTitle slides newly arrived rows into the list, and the input handlers move a
 * lock-on highlight, scroll, open a mail's script event or leave. _Init has to run first, because
 * it fills the parallel mailTitle and mailDataIndex arrays, the counters and the window that every
 * later method indexes into. Selection and mode flags are static, so they are shared through
 * static getters and setters. Each animation runs inside a ScriptManager.SetBlock(true) …
 * SetBlock(false, funcnum) pair.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using static SilverCalc;

public class RMailWindowManager : MonoBehaviour {

    /// <summary>
    /// Sentinel stored in lastSelectIndex when the return slot is selected instead of a title;
    /// every title index is zero or greater.
    /// </summary>
    private const int RETURN = -1;
    /// <summary>
    /// Set in Awake; every static method goes through it, so none of them may run before this
    /// component has woken.
    /// </summary>
    public static RMailWindowManager Instance;

    [SerializeField]
    private GameObject autoSprite = null;
    [SerializeField]
    private Text header = null;
    [SerializeField]
    private Text date = null;
    [SerializeField]
    private Text sender = null;
    [SerializeField]
    private Text subject = null;
    [SerializeField]
    private GameObject titleSprite = null;
    [SerializeField]
    private GameObject returnSprite = null;
    [SerializeField]
    private GameObject titleContainer = null;
    [SerializeField]
    private GameObject arrowContainer = null;
    [SerializeField]
    private GameObject mailTitlePrefab = null;

    /// <summary>
    /// Parallel to mailDataIndex: slot k is the k-th receive-type mail in data order, and
    /// mailDataIndex[k] is its record index in MailManager.
    /// </summary>
    private GameObject[] mailTitle;
    private static int[] mailDataIndex;

    /// <summary>
    /// Number of new arrivals for the next SetTitle to animate; SetReceiveNum sets it and _SetTitle
    /// resets it to 0 when it finishes.
    /// </summary>
    private int receiveNum = 0;
    private int mailNum;
    /// <summary>
    /// Rows currently on screen, always capped at 4.
    /// </summary>
    private int visibleTitleNum;
    /// <summary>
    /// Count of received mails, not counting list entry 0 (see the i != 0 test in _Init).
    /// </summary>
    private int receivedMailNum;
    /// <summary>
    /// List index of the highlighted title, or RETURN; static, so it survives a new Instance.
    /// </summary>
    private static int lastSelectIndex;
    /// <summary>
    /// List index shown in the top row; row r shows topTitleIndex - r, which is how list indices
    /// are turned into LockOnTitle rows.
    /// </summary>
    private static int topTitleIndex;

    /// <summary>
    /// While true, the select, enter and cancel handlers ignore input.
    /// </summary>
    private static bool isAutoVisible = false;
    private static bool isTuto = false;
    /// <summary>
    /// Gates nearly every input handler; the return paths clear it.
    /// </summary>
    private static bool isOperate = false;
    private static bool isReturn = false;
    private bool isClickReturn = false;
    private bool isMailOpen = false;
    private bool isArrow = false;
    /// <summary>
    /// Frames a direction or Submit has been held, used for key repeat in InputKeyBoard.
    /// </summary>
    private int repeatCnt = 0;


    /// <summary>
    /// Scroll speed in units per second for the arrow-driven list scrolls; SetTitle uses a fixed
    /// 500 instead.
    /// </summary>
    public float SPEED = 650;

    /// <summary>
    /// Control last hovered by the pointer; a Submit press acts on it.
    /// </summary>
    private SelectPanel selectPanel;
    private State state;

    private FilmWindowBase window;

    private enum SelectPanel {
        None, UpArrow, DownArrow, Title, Return 
    }

    public enum State {
        Start,
        End
    }

    private void Awake() {
        Instance = this;
    }

    private void Start() {
    }

    private void Update() {
    }

    /// <summary>
    /// Counts receive-type mails, builds their rows hidden, derives the counters from each mail's
    /// flag value, sets window size and labels, then lays out the visible rows or the single
    /// tutorial row.
    /// </summary>
    public void _Init() {

        int index = 0;

        mailNum = 0;

        // This first pass only counts, so both arrays can be sized exactly before the rows are
        // built.
        for (int i = 0; i < MailManager.GetDataNum(); i++) {

            if (MailManager.GetMailType (i) == MailManager.MailType.Receive) {
                mailNum++;
            }
        }

        mailTitle = new GameObject[mailNum];
        mailDataIndex = new int[mailNum];

        for (int i = 0; i < MailManager.GetDataNum(); i++) {

            if (MailManager.GetMailType(i) == MailManager.MailType.Receive) {

                mailTitle[index] = new GameObject();

                mailTitle[index] = Instantiate (Instance.mailTitlePrefab);
                mailTitle[index].name = index.ToString();
                mailTitle[index].transform.SetParent(Instance.titleContainer.gameObject.transform);
                // Every row starts one row (88 units) below the title sprite; SetTitle and the
                // scroll code move it from there.
                mailTitle[index].transform.localPosition = new Vector3(0, Instance.titleSprite.GetComponent<RectTransform>().anchoredPosition.y - 88, 0);
                mailTitle[index].transform.localScale = new Vector3(1f, 1f, 1f);

                mailTitle[index].GetComponent<MailTitle>().SetDateString(MailManager.GetMailTitleDate(i));

                // Sender and subject getters take true for Japanese text and false for the other
                // language.
                if (SystemManager.GetLanguage() == SystemManager.Language.JP) {

                    mailTitle[index].GetComponent<MailTitle>().SetSenderString(MailManager.GetMailTitleSender(i, true));
                    mailTitle[index].GetComponent<MailTitle>().SetSubjectString(MailManager.GetMailTitleSubject(i, true));
                } else {

                    mailTitle[index].GetComponent<MailTitle>().SetSenderString(MailManager.GetMailTitleSender(i, false));
                    mailTitle[index].GetComponent<MailTitle>().SetSubjectString(MailManager.GetMailTitleSubject(i, false));
                }

                mailTitle[index].SetActive(false);

                mailDataIndex[index] = 0;
                mailDataIndex[index] = i;

                // Copies index so that each closure captures its own value; capturing index would
                // hand every handler the final count.
                int ind = index;
                EventTrigger trigger = mailTitle[index].GetComponent<EventTrigger>();
                if (trigger == null) {
                    trigger = mailTitle[index].AddComponent<EventTrigger>();
                }

                // Removes any enter and click entries the prefab already carries, so each row ends
                // up with exactly one of each from below.
                trigger.triggers.RemoveAll(
                    delegate (EventTrigger.Entry listener) {
                        return listener.eventID == EventTriggerType.PointerEnter;
                    }
                );
                trigger.triggers.RemoveAll(
                    delegate (EventTrigger.Entry listener) {
                        return listener.eventID == EventTriggerType.PointerClick;
                    }
                );

                // Hover goes to OnSelectTitle (move the highlight) and click goes to OnEnterTitle
                // (open the mail); both receive the list index.
                EventTrigger.Entry entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerEnter;

                entry.callback.AddListener(delegate (BaseEventData eventData) {
                    OnSelectTitle(ind);
                });
                
                trigger.triggers.Add(entry);

                EventTrigger.Entry Exit = new EventTrigger.Entry();
                Exit.eventID = EventTriggerType.PointerClick;
                Exit.callback.AddListener(delegate (BaseEventData eventData) {
                    OnEnterTitle(ind);
                });
                
                trigger.triggers.Add(Exit);

                index++;
            }
        }

        receivedMailNum = 0;
        visibleTitleNum = 0;

        // Flag value 3 marks a mail deleted, and 1 or 2 marks it received; 0 leaves it unreceived
        // and uncounted.
        for (int i = 0; i < mailNum; i++) {

            int localVal = MailManager.GetMailLocalValue(mailDataIndex[i]);

            if (FlagManager.GetValue(localVal) == 3) {
                MailManager.SetRMailDeleted(mailDataIndex[i], true);
            } else if (FlagManager.GetValue(localVal) >= 1) {

                MailManager.SetRMailReceived(mailDataIndex[i], true);

                // Entry 0 is never counted; for example, entries 0 to 5 all at flag 1 give
                // receivedMailNum 5 and visibleTitleNum 4.
                if (i != 0) {
                    receivedMailNum++;
                    visibleTitleNum++;

                    if (visibleTitleNum > 4) {
                        visibleTitleNum = 4;
                    }
                }
            }
        }

        MailManager.SetIsInit(true);

        window = DesktopManager.Instance.mailWindow;
        window._SetWH(1344f, 720f, true);

        // Column and header labels follow the language setting, like the sender and subject text
        // above.
        if (SystemManager.GetLanguage() == SystemManager.Language.JP) {
            date.text = "着信日時";
            sender.text = "差出人";
            subject.text = "件名";
            header.text = "メール受信";
        } else {
            date.text = "FECHA";
            sender.text = "DE";
            subject.text = "ASUNTO";
            header.text = "Correo Entrante";
        }

        // Tutorial mode applies only while the first mail's flag is still 0, i.e. it has never
        // been received.
        if (MailManager.GetIsTuto()) {
            int localVal = MailManager.GetMailLocalValue(mailDataIndex[0]);

            if (FlagManager.GetValue(localVal) == 0)
                isTuto = true;
        }

        // In the tutorial only row 0 is shown, in the top slot, and its flag goes to 1; the normal
        // layout is skipped, and SetTitle later forces titleIndex to 0.
        if (isTuto) {
            mailTitle[0].SetActive(true);
            mailTitle[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, Instance.titleSprite.GetComponent<RectTransform>().anchoredPosition.y - 88);

            int localVal = MailManager.GetMailLocalValue(mailDataIndex[0]);
            FlagManager.SetValue(localVal, 1);

            return;
        }

        // Lowest list index of the visible block; for example, receivedMailNum 6 with 4 visible
        // gives 3, so entries 3 to 6 are shown.
        int titleIndex = receivedMailNum - (visibleTitleNum - 1);
        int titleCnt;

        if (visibleTitleNum >= 1) {

            if (titleIndex < 0) {
                return;
            }

            // Each deleted entry from index 1 up to the first undeleted one pushes the block up
            // one; for example, entries 1 and 2 deleted turn 3 into 5.
            for (int i = 1; i < mailNum; i++) {
                if (!MailManager.GetRMailDeleted(mailDataIndex[i])) {
                    break;
                } else {
                    titleIndex++;
                }
            }

            titleCnt = visibleTitleNum;

            // titleCnt counts down, so the lowest index lands at the bottom (4 × 88 below the
            // sprite) and the highest at the top (88 below).
            for (int i = titleIndex; i < titleIndex + visibleTitleNum; i++) {
                mailTitle[i].SetActive(true);
                mailTitle[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, Instance.titleSprite.GetComponent<RectTransform>().anchoredPosition.y - (88 * titleCnt));
                titleCnt--;
            }

            // Flag value 2 marks a mail already opened, which gets the yellow light, matching what
            // _OnEnterTitle writes on first open.
            for (int i = 1; i < mailNum; i++) {

                if (!MailManager.GetRMailDeleted(mailDataIndex[i])) {

                    int localVal = MailManager.GetMailLocalValue(mailDataIndex[i]);

                    if (FlagManager.GetValue(localVal) == 2) {
                        MailManager.SetRMailOpened(mailDataIndex[i], true);
                        mailTitle[i].GetComponent<MailTitle>().YellowLightVisible();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Call before SetTitle; the value is the number of arrivals it will slide in.
    /// </summary>
    public static void SetReceiveNum(int _num) {
        Instance.receiveNum = _num;
    }

    

    /// <summary>
    /// Starts the arrival animation; callers can poll GetState for End.
    /// </summary>
    public static void SetTitle() {
        Instance.StartCoroutine(Instance._SetTitle());
    }

    IEnumerator _SetTitle() {

        Instance.state = State.Start;
        Debug.Log("RMail Set State => " + Instance.state);

        // Finds the first entry that is neither deleted nor received; that is where the new
        // arrivals start, or mailNum if there are none.
        int titleIndex = mailNum;

        for (int i = 0; i < mailNum; i++) {

            if (!MailManager.GetRMailDeleted(mailDataIndex[i])) {

                if (!MailManager.GetRMailReceived(mailDataIndex[i])) {
                    titleIndex = i;
                    break;
                }
            }
        }

        if (isTuto)
            titleIndex = 0;

        if (Instance.receiveNum > 0)
            SoundPlayer.PlayOnceSE("SE_MAIL_NEW", 1.0f, 1.0f);

        // The newest arrival becomes the top row; for example, titleIndex 5 with 2 arrivals gives
        // topTitleIndex 6.
        topTitleIndex = titleIndex + Instance.receiveNum - 1;

        // When the rows would exceed four, the older rows slide down at 500 units per second until
        // each passes 440 units (five rows) below the sprite, and then hide. visibleTitleCnt is
        // how many must go; for example, 4 visible and 2 arriving gives min(4, 2) = 2.
        if (Instance.visibleTitleNum + Instance.receiveNum > 4) {

            int titleSelectIndex = titleIndex - 1;
            int visibleTitleCnt = Mathf.Min(Instance.visibleTitleNum, Instance.visibleTitleNum + Instance.receiveNum - 4);
            int cnt = 0;
            Debug.Log("RMail while 1_1 Start");

            while (cnt < visibleTitleCnt) {

                for (int i = 0; i < Instance.visibleTitleNum; i++) {

                    if (Instance.mailTitle[titleSelectIndex - i].activeSelf) {
                        float x = Instance.mailTitle[titleSelectIndex - i].GetComponent<RectTransform>().anchoredPosition.x;
                        float y = Instance.mailTitle[titleSelectIndex - i].GetComponent<RectTransform>().anchoredPosition.y;
                        float value = 500 * Time.deltaTime;
                        Instance.mailTitle[titleSelectIndex - i].GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y - value);

                        float layoutY = Instance.mailTitle[titleSelectIndex - i].GetComponent<RectTransform>().anchoredPosition.y;
                        float maxY = Instance.titleSprite.GetComponent<RectTransform>().anchoredPosition.y - 440;

                        if (layoutY <= maxY) {
                            Instance.mailTitle[titleSelectIndex - i].SetActive(false);
                            cnt++;
                        }
                    }
                }

                yield return null;
            }

            Debug.Log("RMail while 1_1 Finish");

        } else if (Instance.receiveNum > 0 && Instance.visibleTitleNum + Instance.receiveNum < 5 && Instance.visibleTitleNum > 0) {

            int cnt = 0;
            Debug.Log("RMail while 1_2 Start");

            while (cnt < Instance.visibleTitleNum) {

                int titleNum = Instance.receiveNum + 1;

                for (int i = 0; i < Instance.visibleTitleNum; i++) {

                    if (Instance.mailTitle[Instance.visibleTitleNum - i].activeSelf) {
                        float x = Instance.mailTitle[Instance.visibleTitleNum - i].GetComponent<RectTransform>().anchoredPosition.x;
                        float y = Instance.mailTitle[Instance.visibleTitleNum - i].GetComponent<RectTransform>().anchoredPosition.y;
                        float value = 500 * Time.deltaTime;
                        Instance.mailTitle[Instance.visibleTitleNum - i].GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y - value);
                        float layoutY = Instance.mailTitle[Instance.visibleTitleNum - i].GetComponent<RectTransform>().anchoredPosition.y;
                        float maxY = Instance.titleSprite.GetComponent<RectTransform>().anchoredPosition.y - (88 * titleNum);

                        if (layoutY <= maxY) {
                            Instance.mailTitle[Instance.visibleTitleNum - i].GetComponent<RectTransform>().anchoredPosition = new Vector2(x, maxY);
                            cnt++;
                        }
                    }

                    titleNum++;
                }

                yield return null;
            }

            Debug.Log("RMail while 1_2 Finish");
        }

        // The tutorial row was already counted in _Init, so the counters grow only outside the
        // tutorial; the cap of 4 holds either way.
        if (!isTuto) {
            Instance.receivedMailNum += Instance.receiveNum;
            Instance.visibleTitleNum += Instance.receiveNum;
        }

        if (Instance.visibleTitleNum > 4) {
            Instance.visibleTitleNum = 4;
        }

        // Rows below the new arrivals snap to their final slots: row i shows list index
        // topTitleIndex - i at (i + 1) × 88 below the sprite.
        for (int i = 0; i < Instance.visibleTitleNum; i++) {
            if (Instance.receiveNum <= i) {
                float titleNum = i + 1;

                int titleIndexNum = topTitleIndex - i;

                Instance.mailTitle[titleIndexNum].SetActive(true);
                float x = Instance.mailTitle[titleIndexNum].GetComponent<RectTransform>().anchoredPosition.x;
                float y = Instance.titleSprite.GetComponent<RectTransform>().anchoredPosition.y - (88 * titleNum);

                Instance.mailTitle[titleIndexNum].GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
            }
        }

        // Marks each arrival received (flag 1) and shows it; if it was already opened, it gets the
        // yellow light.
        for (int i = titleIndex; i < titleIndex + Instance.receiveNum; i++) {
            MailManager.SetRMailReceived(mailDataIndex[i], true);
            Instance.mailTitle[i].SetActive(true);

            int localVal = MailManager.GetMailLocalValue(mailDataIndex[i]);

            FlagManager.SetValue(localVal, 1);
            

            if (MailManager.GetRMailOpened(mailDataIndex[i])) {
                Instance.mailTitle[i].GetComponent<MailTitle>().YellowLightVisible();
            }
        }

        yield return null;

        // The highlight goes to the top row, where the newest arrival ends up.
        LockOnTitle(0);

        yield return null;

        int movedCnt = 0;

        Debug.Log("RMail while 2 Start");

        // Arrivals slide down toward their slots, with the first arrival aiming lowest because
        // showTitleNum counts down. With a single arrival this loop does not run at all.
        while (movedCnt < Instance.receiveNum - 1) {
            int showTitleNum = Instance.receiveNum;

            for (int i = titleIndex; i < titleIndex + Instance.receiveNum; i++) {
                float layoutY = Instance.mailTitle[i].GetComponent<RectTransform>().anchoredPosition.y;
                float maxY = Instance.titleSprite.GetComponent<RectTransform>().anchoredPosition.y - (88 * showTitleNum);

                if (layoutY > maxY) {
                    float x = Instance.mailTitle[i].GetComponent<RectTransform>().anchoredPosition.x;
                    float y = Instance.mailTitle[i].GetComponent<RectTransform>().anchoredPosition.y;

                    float value = 500 * Time.deltaTime;

                    Instance.mailTitle[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y - value);

                    if (Instance.mailTitle[i].GetComponent<RectTransform>().anchoredPosition.y <= maxY) {
                        Instance.mailTitle[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(x, maxY);
                        movedCnt++;
                    }
                }

                showTitleNum--;
            }

            yield return null;
        }

        // Snaps every arrival to its exact slot, so a row still moving when the loop above ended
        // is placed correctly.
        for (int i = 0; i < Instance.receiveNum; i++) {

            int showTitleIndex = topTitleIndex - i;
            float showTitleNum = i + 1;

            Instance.mailTitle[showTitleIndex].SetActive(true);
            float x = Instance.mailTitle[showTitleIndex].GetComponent<RectTransform>().anchoredPosition.x;
            float y = Instance.titleSprite.GetComponent<RectTransform>().anchoredPosition.y - (88 * showTitleNum);

            Instance.mailTitle[showTitleIndex].GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
        }

        Debug.Log("RMail while 2 Finish");

        // More than four received means the list can scroll, so the arrow container starts
        // blinking.
        if (Instance.receivedMailNum > 4) {
            Instance.arrowContainer.GetComponent<RMailArrow>().SetBlink(false, true);
        }

        lastSelectIndex = Instance.receivedMailNum;

        Instance.receiveNum = 0;

        // Marks the animation finished for callers polling GetState.
        Instance.state = State.End;
        Debug.Log("RMail Set State => " + Instance.state);

        yield return null;
    }

    /// <summary>
    /// While the auto sprite is shown, title hover, title enter and return are all refused.
    /// </summary>
    public static void SetAutoDispFlag(bool _visible = false) {
        isAutoVisible = _visible;
        Instance.autoSprite.SetActive(isAutoVisible);

        if (isAutoVisible) {
            Instance.autoSprite.GetComponent<AutoBlink>().Init();
        }
    }

    /// <summary>
    /// Places the lock-on frame on row 0–3, or on slot 4, which the return control uses. Any other
    /// index leaves the offset at 0.
    /// </summary>
    public static void LockOnTitle(int _index) {

        Vector2 WindowXY = Instance.window.GetWindowXY();

        float y = 0;

        switch (_index) {
            case 0:
                y = -270f; break;
            case 1:
                y = -358f; break;
            case 2:
                y = -446f; break;
            case 3:
                y = -533f; break;
            case 4:
                y = -628f; break;
        }

        // Frame size comes from mailTitle[0], so at least one receive-type mail must exist.
        float X = Instance.mailTitle[0].GetComponent<RectTransform>().sizeDelta.x;
        float Y = Instance.mailTitle[0].GetComponent<RectTransform>().sizeDelta.y;

        // Converts window-relative offsets through SilverCalc; window y is negated before the row
        // offset and frame height are added.
        float x = LockonOriginX(WindowXY.x + 104f - 12f);
        float Y_ = LockonOriginY(-1 * WindowXY.y + y - Y - 6f);

        SilverLockonManager.Lockon(new Rect(x, Y_, X, Y));
    }

    /// <summary>
    /// Same rectangle as LockOnTitle but passed to MoveTo; callers wait until the lock-on state
    /// reaches Drawed before releasing their block.
    /// </summary>
    public static void MoveToTitle(int _index) {

        Vector2 WindowXY = Instance.window.GetWindowXY();

        float y = 0;

        switch (_index) {
            case 0:
                y = -270f; break;
            case 1:
                y = -358f; break;
            case 2:
                y = -446f; break;
            case 3:
                y = -533f; break;
            case 4:
                y = -628f; break;
        }

        float X = Instance.mailTitle[0].GetComponent<RectTransform>().sizeDelta.x;
        float Y = Instance.mailTitle[0].GetComponent<RectTransform>().sizeDelta.y;

        float x = LockonOriginX(WindowXY.x + 104f - 12f);
        float Y_ = LockonOriginY(-1 * WindowXY.y + y - Y - 6f);

        SilverLockonManager.MoveTo(new Rect(x, Y_, X, Y));
    }

    public static void SetWindowAllocPos(FilmWindowBase.ALLOC_POS _alloc) {
        Instance.window._SetAllocPos(_alloc);
    }

    public static FilmWindowBase.State GetWindowState() {
        // Until its Init takes it, the window it opens in: the desktop's mail window.
        if (Instance == null || Instance.window == null) return DesktopManager.Instance.mailWindow.GetState();
        return Instance.window.GetState();
    }

    public static void SetIsTuto(bool _tuto) {
        isTuto = _tuto;
    }

    /// <summary>
    /// Main input loop: each frame it polls keyboard and cancel until isReturn is set by
    /// _OnEnterReturn, _ClickReturn or SetIsReturn. It then closes the window and waits for
    /// WINDOW_CLOSED before releasing its block.
    /// </summary>
    public IEnumerator _OperateEnableB() {

        int funcnum = ScriptManager.SetBlock(true);
        isOperate = true;
        isReturn = false;

        yield return null;

        while (!isReturn) {
            InputKeyBoard();
            ClickReturn();

            yield return null;
        }

        SilverLockonManager.Hide();

        CloseB();

        while (window.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
            yield return null;

        ScriptManager.SetBlock(false, funcnum);

        yield return null;
    }

    /// <summary>
    /// Only one branch acts per frame, in this order: a key-only submit, a submit press, up, down,
    /// held submit, held up, held down, release.
    /// </summary>
    private void InputKeyBoard() {

        if (SilverInput.GetButtonDown("SubmitKeyOnly")) {

            // A key-only submit ignores the hovered panel and acts on the current selection.
            if (lastSelectIndex == RETURN) {
                OnEnterReturn();
            } else {
                OnEnterTitle(lastSelectIndex);
            }
        } else if (SilverInput.GetButtonDown("Submit")) {
            switch (selectPanel) {
                case SelectPanel.UpArrow:
                    repeatCnt = 0;
                    OnUpArrow();
                    break;

                case SelectPanel.DownArrow:
                    repeatCnt = 0;
                    OnDownArrow();
                    break;

                case SelectPanel.Title:

                    OnEnterTitle(lastSelectIndex);
                    break;

                case SelectPanel.Return:
                    OnEnterReturn();
                    break;
            }
        } else if (SilverInput.GetButtonDown("up")) {
            repeatCnt = 0;
            OnUpArrow();
        } else if (SilverInput.GetButtonDown("down")) {

            repeatCnt = 0;
            OnDownArrow();
        }  else if (SilverInput.GetButton("Submit")) {

            switch (selectPanel) {
                case SelectPanel.UpArrow:

                    repeatCnt++;

                    // Repeat fires once the held count passes 30 and then restarts at 23, so after
                    // the first 31 frames it fires every 8 frames. Releasing resets the count.
                    if (repeatCnt > 30) {
                        repeatCnt = 23;
                        OnUpArrow();
                    }

                    break;

                case SelectPanel.DownArrow:

                    repeatCnt++;

                    if (repeatCnt > 30) {
                        repeatCnt = 23;
                        OnDownArrow();
                    }

                    break;

                default:
                    break;
            }

        } else if (SilverInput.GetButton("up")) {

            repeatCnt++;

            if (repeatCnt > 30) {
                repeatCnt = 23;

                OnUpArrow();
            }

        } else if (SilverInput.GetButton("down")) {

            repeatCnt++;

            if (repeatCnt > 30) {
                repeatCnt = 23;

                OnDownArrow();
            }
        } else if (SilverInput.GetButtonUp("Submit") || SilverInput.GetButtonUp("up") || SilverInput.GetButtonUp("down")) {
            repeatCnt = 0;
        } 
    }

    public static void SetIsOperate(bool _oparete) {
        isOperate = _oparete;
    }

    public static bool GetIsOperate() {
        return isOperate;
    }

    public static void SetIsReturn(bool _return) {
        isReturn = _return;
    }

    /// <summary>
    /// selectPanel is set before the guards, so a later Submit targets a title even when this hover
    /// was refused.
    /// </summary>
    public void OnSelectTitle(int _index) {

        selectPanel = SelectPanel.Title;

        if (!isOperate) {
            return;
        }

        if (isAutoVisible) {
            return;
        }

        if (isMailOpen) {
            return;
        }

        if (lastSelectIndex == _index) {
            return;
        }

        if (isArrow) {
            return;
        }

        // Converts the list index to a screen row; for example, topTitleIndex 6 and hovered index
        // 4 give row 2.
        int titleDataNum = topTitleIndex - _index;

        SilverLockonManager.Hide();

        lastSelectIndex = _index;

        StartCoroutine(_OnSelectTitle(titleDataNum));
    }

    /// <summary>
    /// Plays the select sound, moves the frame to the row and keeps the block until the frame is
    /// drawn.
    /// </summary>
    IEnumerator _OnSelectTitle(int _index) {

        int funcnum = ScriptManager.SetBlock(true);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_MAIL_SELECT", 1, 1);

        MoveToTitle(_index);

        while (SilverLockonManager.GetState() != SilverLockonRect.State.Drawed) {
            yield return null;
        }

        yield return null;

        ScriptManager.SetBlock(false, funcnum);
    }

    /// <summary>
    /// isMailOpen is set before the coroutine starts, so a second click in the same frame is
    /// refused by the check above.
    /// </summary>
    public void OnEnterTitle(int _index, bool _isMulti = true) {

        if (!isOperate) {
            return;
        }

        if (isAutoVisible) {
            return;
        }

        if (isArrow) {
            return;
        }

        if (isMailOpen) {
            return;
        }

        if (isReturn) {
            return;
        }

        if (isClickReturn) {
            return;
        }

        isMailOpen = true;

        StartCoroutine(_OnEnterTitle(_index, _isMulti));
    }

    /// <summary>
    /// Skips every guard that OnEnterTitle applies, for callers that open a mail directly.
    /// </summary>
    public void OnEnterTitleAuto (int _index, bool _isMulti = true) {

        isMailOpen = true;

        StartCoroutine (_OnEnterTitle (_index, _isMulti));
    }

    public IEnumerator _OnEnterTitle (int _index, bool _isMulti) {

        int funcnum = ScriptManager.SetBlock(true);

        yield return null;

        SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI1", 1, 1);

        // Pulses the row light for one second: PingPong(i × 4, 1) peaks at i = 0.25 and 0.75 (two
        // flashes), e.g. i = 0.125 gives 0.5.
        for (float i = 0; i < 1; i += Time.deltaTime) {
            float value = Mathf.PingPong(i * 4, 1);

            if (!MailManager.GetRMailOpened(mailDataIndex[_index])) {
                mailTitle[_index].GetComponent<MailTitle>().SetGrenLightAlpha(value);
            } else {
                mailTitle[_index].GetComponent<MailTitle>().SetYellowLightAlpha(value);
            }

            yield return null;
        }

        if (!MailManager.GetRMailOpened(mailDataIndex[_index])) {
            mailTitle[_index].GetComponent<MailTitle>().SetGrenLightAlpha(1);
        } else {
            mailTitle[_index].GetComponent<MailTitle>().SetYellowLightAlpha(1);
        }

        yield return null;

        // The first open writes flag 2 and switches to the yellow light, which is the state _Init
        // restores from flag 2.
        if (!MailManager.GetRMailOpened(mailDataIndex[_index])) {
            int localVal = MailManager.GetMailLocalValue(mailDataIndex[_index]);
            FlagManager.SetValue(localVal, 2);

            MailManager.SetRMailOpened(mailDataIndex[_index], true);
            mailTitle[_index].GetComponent<MailTitle>().YellowLightVisible();
        }

        yield return null;

        SilverLockonManager.Hide();

        SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2", 1, 1);

        // Runs the mail's script function and waits for its event to end before the list responds
        // again.
        int funcNum = MailManager.GetMailFuncNum(mailDataIndex[_index]);

        ScriptManager.EventCall(funcNum);

        while (ScriptManager.GetEventState(funcNum)) {
            yield return null;
        }

        // Puts the highlight back on the opened mail's row when the caller asks for it.
        if (_isMulti) {
            LockOnTitle(topTitleIndex - _index);

            while (SilverLockonManager.GetState() != SilverLockonRect.State.Drawed) {
                yield return null;
            }
        }

        isMailOpen = false;

        ScriptManager.SetBlock(false, funcnum);
    }

    /// <summary>
    /// Slot 4 is the return control; the row passed to _OnSelectTitle is 4 here.
    /// </summary>
    public void OnSelectReturn() {

        selectPanel = SelectPanel.Return;

        if (!isOperate) {
            return;
        }

        if (isAutoVisible) {
            return;
        }

        if (isMailOpen) {
            return;
        }

        if (lastSelectIndex == RETURN) {
            return;
        }

        if (isArrow) {
            return;
        }

        lastSelectIndex = RETURN;

        StartCoroutine(_OnSelectTitle(4));
    }

    public void OnEnterReturn() {

        if (isArrow) {
            return;
        }

        if (isMailOpen) {
            return;
        }

        if (!isOperate) {
            return;
        }

        if (isAutoVisible) {
            return;
        }

        if (isReturn) {
            return;
        }

        SilverLockonManager.Hide();

        StartCoroutine(_OnEnterReturn());
    }

    /// <summary>
    /// Setting isReturn is what ends the loop in _OperateEnableB and closes the window.
    /// </summary>
    IEnumerator _OnEnterReturn() {

        int funcnum = ScriptManager.SetBlock(true);

        isOperate = false;
        isMailOpen = false;
        isReturn = true;

        ScriptManager.SetBlock(false, funcnum);

        yield return null;
    }

    public void OnUpArrow() {

        if (!isOperate) {
            return;
        }

        if (isMailOpen) {
            return;
        }

        if (isArrow) {
            return;
        }

        StartCoroutine(_OnUpArrow());
    }

    IEnumerator _OnUpArrow() {

        int funcnum = ScriptManager.SetBlock(true);

        isArrow = true;

        // Up does nothing at the newest received entry, at the end of the list, or when the next
        // entry is unreceived. From RETURN, the next entry checked is index 0.
        if (lastSelectIndex == receivedMailNum || lastSelectIndex + 1 == mailNum ||
            !MailManager.GetRMailReceived(mailDataIndex[lastSelectIndex + 1])) {

            isArrow = false;

            ScriptManager.SetBlock(false, funcnum);

            yield break;
        }

        // From the return slot the highlight goes to the bottom visible row, whose list index is
        // topTitleIndex - (visibleTitleNum - 1).
        if (lastSelectIndex == RETURN) {

            int titleVisibleIndex = visibleTitleNum - 1;

            SoundPlayer.PlayOnceSE("SE_MAIL_SELECT", 1, 1);

            MoveToTitle(titleVisibleIndex);

            yield return null;

            lastSelectIndex = topTitleIndex - (visibleTitleNum - 1);

            yield return null;

          
        } else if (lastSelectIndex == topTitleIndex && receivedMailNum > 4) {

            mailTitle[lastSelectIndex + 1].SetActive(true);
            float x = titleSprite.GetComponent<RectTransform>().anchoredPosition.x;
            float y = titleSprite.GetComponent<RectTransform>().anchoredPosition.y;

            mailTitle[lastSelectIndex + 1].GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);

            // Five rows move down at SPEED until lastSelectIndex - 3 passes 440 below the sprite.
            // They then snap to slots 1–5, and the fifth one, which was pushed out, is hidden.
            while (mailTitle[lastSelectIndex - 3].activeSelf) {
                for (int i = 0; i < 5; i++) {

                    int titleIndex = lastSelectIndex + 1 - i;

                    float value = SPEED * Time.deltaTime;

                    mailTitle[titleIndex].GetComponent<RectTransform>().anchoredPosition = new Vector2(mailTitle[titleIndex].GetComponent<RectTransform>().anchoredPosition.x, mailTitle[titleIndex].GetComponent<RectTransform>().anchoredPosition.y - value);

                }

                float layoutY = mailTitle[lastSelectIndex - 3].GetComponent<RectTransform>().anchoredPosition.y;
                float maxY = titleSprite.GetComponent<RectTransform>().anchoredPosition.y - 440;

                if (layoutY <= maxY) {
                    int titleVisibleNum = 1;

                    for (int i = 0; i < 5; i++) {
                        int titleIndex = lastSelectIndex + 1 - i;

                        float x1 = mailTitle[titleIndex].GetComponent<RectTransform>().anchoredPosition.x;
                        float y1 = titleSprite.GetComponent<RectTransform>().anchoredPosition.y - (88 * titleVisibleNum);

                        mailTitle[titleIndex].GetComponent<RectTransform>().anchoredPosition = new Vector2(x1, y1);

                        if (i == 4) {
                            mailTitle[titleIndex].SetActive(false);
                        }

                        titleVisibleNum++;
                    }
                }

                yield return null;
            }

            SoundPlayer.PlayOnceSE("SE_MAIL_SELECT", 1, 1);

            LockOnTitle(0);

            lastSelectIndex++;
            topTitleIndex++;
        } else {

            // Otherwise the frame moves up one row; for example, topTitleIndex 6 with index 4
            // selected gives row 1.
            int titleDataNum = topTitleIndex - lastSelectIndex - 1;

            SoundPlayer.PlayOnceSE("SE_MAIL_SELECT", 1, 1);

            MoveToTitle(titleDataNum);

            yield return null;

            lastSelectIndex++;
        }

        // Updates the up and down arrow blinking for the new scroll position. In chapter P03_RPA
        // with flag 5 set, the compared index is lowered by 22.
        if (receivedMailNum > 4) {

            int titleIndex = topTitleIndex;

            if (SystemManager.GetChapter() == SystemManager.Chapter.P03_RPA)
                if (FlagManager.GetFlag(5))
                    titleIndex -= 22;

            if (titleIndex > 4 && topTitleIndex < receivedMailNum) {
                if (!arrowContainer.GetComponent<RMailArrow>().GetBlink(0) || !arrowContainer.GetComponent<RMailArrow>().GetBlink(1)) {
                    arrowContainer.GetComponent<RMailArrow>().SetBlink(true, true);
                }
            } else if (titleIndex > 4 && topTitleIndex > receivedMailNum - 4) {
                if ((arrowContainer.GetComponent<RMailArrow>().GetBlink(0) && arrowContainer.GetComponent<RMailArrow>().GetBlink(1)) ||
                    (arrowContainer.GetComponent<RMailArrow>().GetBlink(0) && !arrowContainer.GetComponent<RMailArrow>().GetBlink(1))) {
                    arrowContainer.GetComponent<RMailArrow>().SetBlink(false, true);
                }
            }
        }

        isArrow = false;

        ScriptManager.SetBlock(false, funcnum);

        yield return null;
    }

    public void OnDownArrow() {
        if (!isOperate) {
            return;
        }

        if (isMailOpen) {
            return;
        }

        if (lastSelectIndex == RETURN) {
            return;
        }

        if (isArrow) {
            return;
        }

        StartCoroutine(_OnDownArrow());
    }

    IEnumerator _OnDownArrow() {

        int funcnum = ScriptManager.SetBlock(true);

        // The current row, capped at 3 because row 3 is the lowest title slot.
        int selectTitleNum = topTitleIndex - lastSelectIndex;

        if (selectTitleNum > 3) {
            selectTitleNum = 3;
        }

        isArrow = true;

        SilverLockonManager.Hide();

        // At index 0, or above a deleted entry, Down goes to the return slot.
        if (lastSelectIndex < 1 || MailManager.GetRMailDeleted(mailDataIndex[lastSelectIndex - 1])) {

            SoundPlayer.PlayOnceSE("SE_MAIL_SELECT", 1, 1);

            MoveToTitle(4);

            yield return null;

            lastSelectIndex = RETURN;
        } else if (lastSelectIndex == 1) {

            SoundPlayer.PlayOnceSE("SE_MAIL_SELECT", 1, 1);

            MoveToTitle(4);

            yield return null;

            lastSelectIndex = RETURN;
        } else if (selectTitleNum < 3 && lastSelectIndex > 1) {

            selectTitleNum = selectTitleNum + 1;

            SoundPlayer.PlayOnceSE("SE_MAIL_SELECT", 1, 1);

            MoveToTitle (selectTitleNum);

            yield return null;

            lastSelectIndex--;
        } else {

            // At the bottom row the list scrolls: the previous entry is placed one row below the
            // current one, and five rows rise at SPEED until lastSelectIndex + 3 reaches the
            // sprite's y.
            mailTitle[lastSelectIndex - 1].SetActive(true);
            mailTitle[lastSelectIndex - 1].GetComponent<RectTransform>().anchoredPosition = new Vector2(mailTitle[lastSelectIndex].GetComponent<RectTransform>().anchoredPosition.x, mailTitle[lastSelectIndex].GetComponent<RectTransform>().anchoredPosition.y - 88);

            while (mailTitle[lastSelectIndex + 3].activeSelf) {
                for (int i = 0; i < 5; i++) {

                    int titleIndex = lastSelectIndex - 1 + i;

                    float value = SPEED * Time.deltaTime;

                    mailTitle[titleIndex].GetComponent<RectTransform>().anchoredPosition = new Vector2(mailTitle[titleIndex].GetComponent<RectTransform>().anchoredPosition.x, mailTitle[titleIndex].GetComponent<RectTransform>().anchoredPosition.y + value);

                }

                float layoutY = mailTitle[lastSelectIndex + 3].GetComponent<RectTransform>().anchoredPosition.y;
                float maxY = titleSprite.GetComponent<RectTransform>().anchoredPosition.y;

                if (layoutY >= maxY) {
                    // Snaps the five rows to slots 4 down to 0; the one at slot 0, at the sprite's
                    // y, is hidden.
                    int titleVisibleNum = 4;

                    for (int i = 0; i < 5; i++) {
                        int titleIndex = lastSelectIndex - 1 + i;

                        float x = mailTitle[titleIndex].GetComponent<RectTransform>().anchoredPosition.x;
                        float y = titleSprite.GetComponent<RectTransform>().anchoredPosition.y - (88 * titleVisibleNum);

                        mailTitle[titleIndex].GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);

                        if (i == 4) {
                            mailTitle[titleIndex].SetActive(false);
                        }

                        titleVisibleNum--;
                    }
                }

                yield return null;
            }

            SoundPlayer.PlayOnceSE("SE_MAIL_SELECT", 1, 1);

            LockOnTitle(selectTitleNum);

            topTitleIndex--;
            lastSelectIndex--;
            yield return null;
        }

        // Arrow blinking after moving down, with the same P03_RPA adjustment as in _OnUpArrow.
        if (receivedMailNum > 4) {

            int titleIndex = topTitleIndex;

            if (SystemManager.GetChapter() == SystemManager.Chapter.P03_RPA)
                if (FlagManager.GetFlag(5))
                    titleIndex -= 22;

            if(titleIndex <5) {
                if (arrowContainer.GetComponent<RMailArrow>().GetBlink(1)) {
                    arrowContainer.GetComponent<RMailArrow>().SetBlink(true, false);
                }
            } else if(titleIndex < receivedMailNum) {
                if(!arrowContainer.GetComponent<RMailArrow>().GetBlink(0) || !arrowContainer.GetComponent<RMailArrow>().GetBlink(1)) {
                    arrowContainer.GetComponent<RMailArrow>().SetBlink(true, true);
                }
            }
        }

        isArrow = false;

        ScriptManager.SetBlock(false, funcnum);

        yield return null;
    }

    /// <summary>
    /// id 0 means the up arrow; any other id means down.
    /// </summary>
    public void OnSelectArrow(int _id) {

        if (_id == 0) {
            selectPanel = SelectPanel.UpArrow;
        } else {
            selectPanel = SelectPanel.DownArrow;
        }
    }

    /// <summary>
    /// Hover is kept while a mail is open or input is off.
    /// </summary>
    public void OnExitPanel() {

        if (!isOperate) {
            return;
        }

        if (isMailOpen) {
            return;
        }

        selectPanel = SelectPanel.None;
    }

    /// <summary>
    /// Cancel path: isClickReturn is set before the coroutine starts, so further Cancel presses and
    /// OnEnterTitle are refused.
    /// </summary>
    private void ClickReturn() {

        if (!isOperate) {
            return;
        }

        if (isMailOpen) {
            return;
        }

        if (isAutoVisible) {
            return;
        }

        if (isArrow) {
            return;
        }

        if (isClickReturn) {
            return;
        }

        if (SilverInput.GetButtonDown("Cancel")) {
            isClickReturn = true;
            StartCoroutine(_ClickReturn());
        }
    }

    /// <summary>
    /// Moves the frame to the return slot first if it is not already there, then sets isReturn so
    /// that _OperateEnableB closes the window.
    /// </summary>
    IEnumerator _ClickReturn() {

        int funcnum = ScriptManager.SetBlock(true);

        SoundPlayer.PlayOnceSE("SE_MAIL_SELECT", 1, 1);

        isMailOpen = false;

        if (lastSelectIndex != RETURN) {
            MoveToTitle (4);

            while (SilverLockonManager.GetState() != SilverLockonRect.State.Drawed) {
                yield return null;
            }
        }

        lastSelectIndex = RETURN;

        isOperate = false;
        isReturn = true;

        yield return null;

        ScriptManager.SetBlock(false, funcnum);
    }

    public static int GetRMailNum() {
        return Instance.mailNum;
    }

    /// <summary>
    /// Maps a list index to its MailManager record index.
    /// </summary>
    public static int GetMailDataIndex(int _index) {
        return mailDataIndex[_index];
    }

    public static int GetTopTitleIndex() {
        return topTitleIndex;
    }

    public static bool GetMailOpened() {
        return Instance.isMailOpen;
    }

    public static int GetLastSelectIndex() {
        return lastSelectIndex;
    }

    public static void SetLastSelectIndex(int _index) {
        lastSelectIndex = _index;
    }

    public static State GetState() {
        return Instance.state;
    }

    /// <summary>
    /// Marks entries receivedMailNum + 1 to receivedMailNum + _num received with flag 1, without
    /// any animation. For example, 3 received plus 2 marks entries 4 and 5.
    /// </summary>
    public static void AddRMail (int _num) {

        int titleIndex = Instance.receivedMailNum + 1;

        for (int i = Instance.receivedMailNum + 1 + _num; titleIndex < i; titleIndex++) {
            MailManager.SetRMailReceived(mailDataIndex[titleIndex], true);

            int localVal = MailManager.GetMailLocalValue(mailDataIndex[titleIndex]);
            FlagManager.SetValue(localVal, 1);
        }

        Instance.receivedMailNum += _num;
        Instance.visibleTitleNum += _num;

        if (Instance.visibleTitleNum > 4) {
            Instance.visibleTitleNum = 4;
        }
    }

    /// <summary>
    /// Static entry point for _Init; it must run before SetTitle or any input handler.
    /// </summary>
    public static void Init() {
        Instance._Init();
    }


    public static void Open() {

        SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2", 1, 1);

        Instance.StartCoroutine(OpenC () );
    }

    /// <summary>
    /// Same as Open but starts the window's _OpenB routine.
    /// </summary>
    public static void OpenB() {

        SoundPlayer.PlayOnceSE("SE_MAIL_KETTEI2", 1, 1);

        Instance.StartCoroutine (OpenC (true));
    }

    /// <summary>
    /// Waits until the window reports WINDOW_OPENED, then widens the anchorMax of this
    /// RectTransform by 0.0001 on each axis.
    /// </summary>
    private static IEnumerator OpenC (bool block = false) {

        if (block)
            Instance.StartCoroutine(Instance.window._OpenB());
        else
            Instance.StartCoroutine(Instance.window._Open());

        while (Instance.window.GetState() != FilmWindowBase.State.WINDOW_OPENED)
            yield return null;

        Instance.GetComponent<RectTransform>().anchorMax += new Vector2(0.0001f, 0.0001f);
    }

    public static void Close() {
        SoundPlayer.PlayOnceSE("SE_MAIL_CLOSE", 1, 1);

        Instance.StartCoroutine(Instance.window._Close());
    }

    /// <summary>
    /// Blocking close used by _OperateEnableB, which then waits for WINDOW_CLOSED.
    /// </summary>
    public static void CloseB() {

        SoundPlayer.PlayOnceSE("SE_MAIL_CLOSE", 1, 1);

        Instance.StartCoroutine(Instance.window._CloseB());
    }
}
