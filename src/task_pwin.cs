using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 謎ゲーム(アンチノック)
/// </summary>
public class Task_Pwin : MonoBehaviour
{
    #region ENUM
    // 共通
    public enum State
    {
        /// <summary>
        /// Start is set when _Draw begins opening the window, LoopStart while KeyInput is polled,
        /// LoopEnd once the loop has ended and the window is closing, and Finish after the window
        /// is closed and the input block is lifted; OnEnterPanel relies on this declaration order
        /// when it tests state &gt;= LoopEnd.
        /// </summary>
        Start,
        LoopStart,
        LoopEnd,
        Finish
    }
    /// <summary>
    /// The numeric values carry meaning: BtnMiddle 0, Enter 1 and Exit 2 index the lockon tables in
    /// CursorMoveTo, BtnRight 3 and BtnLeft 4 equal RIGHT + 3 and LEFT + 3 as OnUpArrow tests, and
    /// UI events pass these same values as ints to OnEnterPanel, so reordering members changes
    /// behaviour.
    /// </summary>
    public enum SelectPanel
    {
        BtnMiddle,
        Enter,
        Exit,
        BtnRight,
        BtnLeft,
        BtnTip
    }
    #endregion ENUM

    // 左右ボタンID
    private const int RIGHT = 0;
    /// <summary>
    /// RIGHT and LEFT index btnArrow, Arrowpressed, ArrowFx, isArrowDown and isArrowFX, so those
    /// arrays must hold the right arrow at 0 and the left arrow at 1.
    /// </summary>
    private const int LEFT = 1;

    // インスタンス
    public static Task_Pwin Instance;

    /// <summary>
    /// Taken from MiniGameManager in _Init; CursorMoveTo, Open and Close dereference it, so they
    /// must not run before _Init has set it.
    /// </summary>
    private FilmWindowBase window = null;

    /// <summary>
    /// Advanced only by _Draw; nearly every handler returns unless it is LoopStart.
    /// </summary>
    private State state;
    /// <summary>
    /// The item holding the keyboard lockon; keyboard routes in KeyInput and the selectPanel guards
    /// in the Enter, Exit and tip handlers read it.
    /// </summary>
    private SelectPanel selectPanel;
    /// <summary>
    /// The item last entered by the pointer through OnEnterPanel; the Submit branches of KeyInput
    /// route by it, and release handlers use it to keep a hovered button highlighted.
    /// </summary>
    private SelectPanel enterPanel;

    #region FIELD

    /// <summary>
    /// Set by OnUpTip and cleared only at the end of AutoAnswer; while true, press and release
    /// handlers and KeyInput return early.
    /// </summary>
    public bool isAutoAns;
    private int autoAnsCnt;     // ヌル文字確定回数
    /// <summary>
    /// Number of leading answer characters AutoAnswer has fixed so far; OnUpTip resets it to 0
    /// before each run.
    /// </summary>
    private int autoAnsIndex;   // ヌル文字表示数

    // 答え
    private int ansIndex;
    /// <summary>
    /// A second string that OnClickUpEnter accepts as correct besides the indexed answer, set per
    /// language in _Init.
    /// </summary>
    private string masterAnsWord;
    /// <summary>
    /// Copied from choiceCodeJP or choiceCodeEN in _Init; choiceIndex points into it and CHOICE_NUM
    /// is its length (16 or 26), which DispString uses as the wrap modulus.
    /// </summary>
    private string[] choiceCode;
    private int choiceIndex;
    private int CHOICE_NUM;

    #endregion FIELD

    #region UI

    // タイトル文字
    [SerializeField]
    private Text symbolTitle;

    // 選択中の文字
    [SerializeField]
    private Text selectCode;

    // 選んだ文字
    [SerializeField]
    private Text inputString;

    // 文字のバック
    [SerializeField]
    private Image inputStringBG;

    // テキストボックスのカーソル
    [SerializeField]
    private Image inputCursor;

    // 左右ボタン
    [SerializeField]
    private GameObject[] btnArrow;

    // 左右ボタン押下中
    [SerializeField]
    private GameObject[] Arrowpressed;

    // 左右ボタンFX
    [SerializeField]
    private GameObject[] ArrowFx;

    // 中央ボタン
    [SerializeField]
    private GameObject btnMiddle;

    // 中央ボタン押下中
    [SerializeField]
    private GameObject Middlepressed;

    // 中央ボタンFX
    [SerializeField]
    private GameObject MiddleFx;

    // ルールボタン
    [SerializeField]
    private Image EnterFx;

    // リセットボタン
    [SerializeField]
    private Image ExitFx;

    // ルールボタン
    [SerializeField]
    private GameObject btnTip;

    // ルールボタンFX
    [SerializeField]
    private GameObject tipFX;

    #endregion UI

    #region STATE
    // 文字キー
    private string inputText;
    /// <summary>
    /// Set to 28 in both languages; the middle button stops appending at this length and AutoAnswer
    /// fills exactly this many characters.
    /// </summary>
    private int INPUT_MAX;      // 文字数

    /// <summary>
    /// The Down flags mark a press that began on that button and has not been cancelled, which is
    /// what release handlers require before acting; the Fx flags mark that pressed or highlight
    /// visuals are showing, so another button's release can reset them.
    /// </summary>
    private bool isMiddleDown;
    private bool isMiddleFx;

    private bool isEnterDown;
    private bool isEnterFx;

    private bool isExitDown;
    private bool isExitFx;

    private bool isTipDown;
    private bool isTipFx;

    /// <summary>
    /// True only while BGBlink runs; release handlers, OnEnterPanel and the Enter-to-Exit key move
    /// ignore input during it.
    /// </summary>
    private bool isBlink;

    /// <summary>
    /// Either flag ends the input loop in _Draw through GetGameEnd: isExit comes from OnClickUpExit
    /// and isClear from BGBlink after a correct answer.
    /// </summary>
    private bool isExit;
    private bool isClear;

    /// <summary>
    /// Set false by _TaskPwin and true at the end of _Init; _TaskPwin waits on it before starting
    /// _Draw.
    /// </summary>
    private bool isInit;

    /// <summary>
    /// True after OnEnterPanel accepts a hover and false after any pointer exit; the Submit press
    /// and hold branches in KeyInput do nothing while it is false.
    /// </summary>
    private bool isOnCursor;    // マウスで操作中

    /// <summary>
    /// Frames the arrow has been held; KeyInput steps the character every frame once it exceeds 30,
    /// and a fresh press resets it to 0.
    /// </summary>
    private int repeatCnt;      // リピート待ち時間
    #endregion STATE

    // ロゴ上の文字
    private string[] symbolTitleNameJP = { "ﾒｦ", "ｻﾏｼﾃｸﾀﾞｻｲ", "ｵｲｵｲｵｲｵｲ", "ﾓｳｵﾜﾘｶﾖ", "ﾓｳｵﾜﾘｶﾖ"};

    // ロゴ上の文字
    private string[] symbolTitleNameEN = { "DESPIERTA", "ABRELOSOJOS", "OYEOYEOYE", "ESOESTODO", "ESOESTODO" };

    // 答えの言葉
    private string[] ansWordsJP = { "D2A6", "BBCFBCC3B8C0DEBBB2", "B5B2B5B2B5B2B5B2", "D3B3B5DCD8B6D6", "CADEB2B1DDBBD4B6" };
    /// <summary>
    /// Both answer tables are indexed by ansIndex and hold five entries, like the title tables;
    /// every character in them appears in the matching choice table and the longest is 18
    /// characters, so each can be typed within INPUT_MAX.
    /// </summary>
    private string[] ansWordsEN = { "EGVTNKYBJ", "BDUIQUZWSYD", "PAHSDKVGN", "FURIXZVLX", "TCBEPGIIRKY" };

    // ボタン割り当てコードJP
    private string[] choiceCodeJP= { "0", "1", "2", "3", "4",
                                "5", "6", "7", "8", "9",
                                "A", "B", "C", "D", "E", "F"};

    // ボタン割り当てコードEN
    private string[] choiceCodeEN = { "A", "B", "C", "D", "E",
                                "F", "G","H", "I", "J",
                                "K", "L", "M","N", "O", "P",
                                "Q", "R", "S","T", "U", "V",
                                "W", "X", "Y","Z"};

    //　選択中の文字のOFFSET幅
    private float[] cursorW = { 134f, 369f, 369f };

    //　選択中の文字のOFFSET高さ
    private float[] cursorH = { 134f, 104f, 104f };

    //　選択中の文字の横位置
    private float[] panelX = { 366f, 58f, 440f };

    //　選択中の文字の高さ
    private float[] panelY = { 451f, 668.5f, 668.5f };

    // 左右ボタン押下管理
    private bool[] isArrowDown = new bool[2];
    /// <summary>
    /// Indexed by RIGHT and LEFT: isArrowDown drives held repeat and FXHide, isArrowFX tells other
    /// release handlers to reset that arrow's visuals.
    /// </summary>
    private bool[] isArrowFX = new bool[2];

    /// <summary>
    /// 終了中か
    /// </summary>
    /// <returns>終了中=true</returns>
    private bool GetGameEnd()
    {
        // Polled each frame by the loop in _Draw; a true result ends the game.
        return isExit || isClear;
    }

    #region KEY FUNCTIONS
    /// <summary>
    /// 左右ボタンinput
    /// </summary>
    /// <param name="_id">0:右押下 1:左押下</param>
    public void OnDownArrow(int _id)
    {
        // ゲーム終了中は押下処理をスキップ
        if (selectPanel == SelectPanel.Enter || selectPanel == SelectPanel.Exit)
        {
            // While the lockon is on Enter or Exit the arrows ignore presses; hovering an arrow
            // with the pointer first moves selectPanel to it through OnEnterPanel, so pointer
            // presses still get through.
            return;
        }

        // ロゴポイント
        if (state != State.LoopStart)
        {
            return;
        }

        // Enterボタン押下中
        if (isEnterDown)
        {
            return;
        }

        // Exitボタン押下中
        if (isExitDown)
        {
            return;
        }

        // ゲーム終了中
        if (isClear)
        {
            return;
        }

        if (isAutoAns)
        {
            // Arrow presses are locked while AutoAnswer rewrites inputText.
            return;
        }

        Debug.Log("Click down!!!!");

        // スケール
        float x = 0.925f;

        // The left arrow keeps a negative x scale so its mirrored image stays mirrored while it
        // shrinks to 0.925.
        if (_id == RIGHT)
        {
            x = 0.925f;
        } else
        {
            x = -0.925f;
        }

        btnArrow[_id].transform.localScale = new Vector3(x, 0.925f, 1);

        // ボタンPress
        Arrowpressed[_id].SetActive(true);

        // ボタンFX
        ArrowFx[_id].SetActive(true);

        // 左右ボタン押下管理
        isArrowDown[_id] = true;
        // isArrowFX lets the release of any other button clear this arrow's visuals through
        // OnUpExitArrow.
        isArrowFX[_id] = true;


        // The character steps on press rather than release; if the button stays held, KeyInput
        // repeats the step once repeatCnt passes 30.
        DispString(_id);
    }

    /// <summary>
    /// 左右ボタン解放
    /// </summary>
    /// <param name="_id">0:右押下 1:左押下</param>
    public void OnUpArrow(int _id)
    {
        // 前に押してたボタンが離れた時FXを非表示
        for (int i = 0; i < 2; i++)
        {
            // Runs before every guard, so a release anywhere also resets the visuals left on the
            // other arrow, the middle button, Enter and Exit; for example, pressing right,
            // dragging onto left and releasing clears the right arrow's pressed look.
            if (i != _id && isArrowFX[i])
            {
                OnUpExitArrow(i);
            }
        }

        if (isMiddleFx)
        {
            OnUpExitMiddle();
        }
        if (isEnterFx)
        {
            OnUpExitEnter();
        }
        if (isExitFx)
        {
            OnUpExitExit();
        }

        // ゲーム終了中は解除処理をスキップ
        if (selectPanel == SelectPanel.Enter || selectPanel == SelectPanel.Exit)
        {
            return;
        }

        // ロゴポイント
        if (state != State.LoopStart)
        {
            return;
        }

        // Blink中
        if (isBlink)
        {
            // During BGBlink the release is dropped here, so the arrow keeps its pressed look
            // until a later release or FX reset.
            return;
        }

        if (isAutoAns)
        {
            return;
        }

        Debug.Log("Click up!!!!");

        // スケール
        float x = 1.0f;

        if (_id == RIGHT)
        {
            x = 1.0f;
        }
        else
        {
            x = -1.0f;
        }

        btnArrow[_id].transform.localScale = new Vector3(x, 1, 1);

        // ボタンRelease
        Arrowpressed[_id].SetActive(false);

        // The highlight stays when the pointer is still over this same arrow, because enterPanel
        // for BtnRight (3) and BtnLeft (4) equals the id plus 3.
        if (!isOnCursor || (int)enterPanel != (_id + 3))
        {
            // ボタンFX解除
            ArrowFx[_id].SetActive(false);
        }

        // 左右ボタン押下管理
        isArrowDown[_id] = false;
        isArrowFX[_id] = false;
    }

    /// <summary>
    /// 左右ボタンエンター解放
    /// </summary>
    /// <param name="_id">0:右押下 1:左押下</param>
    public void OnExitArrow(int _id)
    {
        // Clearing this stops the Submit branches of KeyInput from acting on enterPanel until the
        // pointer enters a button again.
        isOnCursor = false;

        if (state != State.LoopStart)
        {
            return;
        }

        // 右ボタン選択中
        if (_id == RIGHT)
        {
            // Only the arrow that currently holds the selection is handled; leaving the other
            // arrow changes nothing else.
            if (selectPanel != SelectPanel.BtnRight)
            {
                return;
            }
        }else
        {
            if (selectPanel != SelectPanel.BtnLeft)
            {
                return;
            }
        }


        // 非押下なら抜けていく
        if (!isArrowDown[_id])
        {
            // ボタンFX解除
            ArrowFx[_id].SetActive(false);
            return;
        }

        // 押下中 かつ　押下中継続中
        if(isArrowDown[_id] && repeatCnt > 0)
        {
            // A press already in key repeat (repeatCnt > 0) stays active, so holding continues
            // after the pointer leaves; otherwise isArrowDown is cleared, which only stops repeat,
            // because the character already stepped on press.
            return;
        }
        else
        {
            isArrowDown[_id] = false;
        }
    }

    /// <summary>
    /// 中央ボタン押下
    /// </summary>
    public void OnDownMiddle()
    {
        // ゲーム終了中は押下処理をスキップ
        if (selectPanel == SelectPanel.Enter || selectPanel == SelectPanel.Exit)
        {
            return;
        }

        // ロゴポイント
        if (state != State.LoopStart)
        {
            return;
        }

        // テキストボックスの最大文字数管理
        if ((inputText != null) && (inputText.Length == INPUT_MAX))
        {
            // The box is full at INPUT_MAX characters, so no press is armed; a null inputText,
            // before the first append, counts as not full.
            return;
        }

        // Enterボタン押下中
        if (isEnterDown)
        {
            return;
        }

        // Exitボタン押下中
        if (isExitDown)
        {
            return;
        }

        // ゲーム終了中
        if (isClear || isExit)
        {
            return;
        }

        if (isAutoAns)
        {
            return;
        }

        Debug.Log("--- middle down ---");

        SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1f, 1f);

        // スケール
        btnMiddle.transform.localScale = new Vector3(0.925f, 0.925f, 1);

        // ボタンPress
        Middlepressed.SetActive(true);

        // ボタンFX
        MiddleFx.SetActive(true);

        // isMiddleDown is what OnUpMiddle checks before appending; OnExitMiddle or MdlBtnFXHide
        // clearing it cancels the append.
        isMiddleDown = true;
        isMiddleFx = true;
    }

    /// <summary>
    /// 中央ボタン解放
    /// </summary>
    public void OnUpMiddle()
    {

        // 前に押してたボタンが離れた時FXを非表示
        for (int i = 0; i < 2; i++)
        {
            // All arrow visuals are reset here, because a middle release means neither arrow is
            // being pressed.
            if (isArrowFX[i])
            {
                OnUpExitArrow(i);
            }
        }

        if (isEnterFx)
        {
            OnUpExitEnter();
        }
        if (isExitFx)
        {
            OnUpExitExit();
        }

        // ゲーム終了中は解除処理をスキップ
        if (selectPanel == SelectPanel.Enter || selectPanel == SelectPanel.Exit)
        {
            return;
        }

        // ロゴポイント
        if (state != State.LoopStart)
        {
            return;
        }

        // Blink中
        if (isBlink)
        {
            return;
        }

        if (isAutoAns)
        {
            return;
        }

        Debug.Log("--- middle up ---");

        // Appends only if the press began on the middle button and was not cancelled; inputText
        // starts null and C# concatenation treats null as empty, so the first append of "A" gives
        // "A".
        if (isMiddleDown)
        {
            // 文字列を足す
            inputText = inputText + selectCode.text;
            inputString.text = inputText;
            Debug.Log(" [ " + inputText + " == " + inputString.text + "]");
        }

        // スケール
        btnMiddle.transform.localScale = new Vector3(1, 1, 1);

        // ボタンRelease
        Middlepressed.SetActive(false);

        // The highlight stays only if the pointer is still over the middle button.
        if (!isOnCursor || (int)enterPanel != (int)SelectPanel.BtnMiddle)
        {
            // ボタンFX解除
            MiddleFx.SetActive(false);
        }

        // テキストボックスの最大文字数管理
        if ((isMiddleDown) && (inputText.Length == INPUT_MAX))
        {
            // Reached when the append just filled all 28 characters: the text cursor is hidden and
            // the lockon moves to Enter, so the next submit key press goes to OnClickEnter.
            inputCursor.gameObject.SetActive(false);

            selectPanel = SelectPanel.Enter;

            // カーソル移動
            CursorMoveTo();
        }

        // Both flags are cleared even when a guard above did not apply, so the next press starts
        // clean.
        isMiddleDown = false;
        isMiddleFx = false;
    }

    /// <summary>
    /// 中央ボタンエンター解放
    /// </summary>
    public void OnExitMiddle()
    {
        isOnCursor = false;

        // Without a pending press there is nothing to cancel, so the highlight is simply dropped.
        if (!isMiddleDown)
        {
            // ボタンFX解除
            MiddleFx.SetActive(false);
            return;
        }

        if (selectPanel != SelectPanel.BtnMiddle)
        {
            return;
        }

        // A pending press is cancelled only if it belongs to the selected middle button during
        // LoopStart; the later release then resets visuals without appending.
        if (state != State.LoopStart)
        {
            return;
        }

        // マウスを離したので解除
        isMiddleDown = false;
    }

    /// <summary>
    /// ボタン押した時の文字選択
    /// </summary>
    /// <param name="_id">0あっち 1こっち</param>
    private void DispString(int _id)
    {
        // Plays the step sound on every call, including each repeated step while an arrow is held.
        SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);

        if (_id == RIGHT)
        {
            choiceIndex++;
            // Adding CHOICE_NUM before the modulo keeps the index non-negative, because C# % keeps
            // the sign of a negative left operand; with 16 codes, stepping left from 0 gives -1,
            // then (16 - 1) % 16 = 15 ("F"), and stepping right from 15 gives 16, then 32 % 16 = 0
            // ("0").
            choiceIndex = (CHOICE_NUM + choiceIndex) % CHOICE_NUM;
            selectCode.text = choiceCode[choiceIndex];
        } else
        {
            choiceIndex--;
            choiceIndex = (CHOICE_NUM + choiceIndex) % CHOICE_NUM;
            selectCode.text = choiceCode[choiceIndex];
        }
    }

    /// <summary>
    /// Enterボタン押下時
    /// </summary>
    public void OnClickEnter()
    {
        // 解放ボタンを登録するところ選択
        if (selectPanel != SelectPanel.Enter)
        {
            // Enter only reacts while it holds the selection, which keyboard moves or OnEnterPanel
            // give it.
            return;
        }

        if (state != State.LoopStart)
        {
            return;
        }

        // ボタン押下中
        if (isEnterDown)
        {
            return;
        }
        // ボタン押下中
        if (isExitDown)
        {
            return;
        }

        if (isClear || isExit)
        {
            return;
        }

        if (isAutoAns)
        {
            return;
        }

        // ロックオンを消す
        SilverLockonManager.Hide();

        // The press only arms Enter; the answer check runs in OnClickUpEnter and requires
        // isEnterDown to still be set at release.
        SoundPlayer.PlayOnceSE("SE_ENTER", 1f, 1f);

        // ボタンFX
        EnterFx.gameObject.SetActive(true);

        // isEnterDown stays true until BGBlink finishes, so a second press cannot start another
        // check while one is running.
        isEnterDown = true;
        isEnterFx = true;
    }

    /// <summary>
    /// 背景点滅処理
    /// </summary>
    /// <param name="_flag">正解or不正解 正解=true</param>
    /// <returns></returns>
    private IEnumerator BGBlink(bool _flag)
    {
        // 入力を禁止する
        int index = ScriptManager.SetBlock(true, -1);

        // The block index returned by SetBlock is passed back at the end to lift that same block;
        // isBlink makes release handlers and hover ignore input for the 2 seconds of the blink.
        isBlink = true;

        // A correct answer reports result 1 to MiniGameManager before the animation (_Init
        // reported 0) and raises the blue channel to 160/255; a wrong one raises red instead, and
        // both start at alpha 0.
        if(_flag)
        {
            // 結果を正解にする
            MiniGameManager.SetResult(1);

            // 警告音
            SoundPlayer.PlayOnce("Sound/SE_SEIKAI", 1f, 1f);

            //スクリーン点滅
            inputStringBG.color = new Color(inputStringBG.color.r, inputStringBG.color.g, 160f/255f, 0f);
        } else
        {
            // 警告音
            SoundPlayer.PlayOnceSE("SE_FUANNAHIT1", 1f, 1f);

            //スクリーン点滅
            inputStringBG.color = new Color(160f/255f, inputStringBG.color.g, inputStringBG.color.b, 0f);
        }

        // The loop runs for 2 seconds of accumulated frame time, whatever the frame rate.
        float timeCnt = 0f;

        // 点滅した音を鳴らすタイミング
        float soundCnt = 0.5f;

        // PingPong(timeCnt * 4, 1) raises alpha from 0 to 1 in 0.25 s and back by 0.5 s, giving
        // four pulses in 2 s; for example timeCnt 0.3 gives 1.2, which folds back to 0.8.
        while (timeCnt < 2f)
        {
            // blinkの❤
            float t = Mathf.PingPong(timeCnt * 4f, 1f);

            // 1秒に1回点滅音
            if(soundCnt >= 1f)
            {
                // 成功&失敗で再生分け
                if (_flag)
                {
                    SoundPlayer.PlayOnceSE("SE_SEIKAI", 1f, 1f);
                } else
                {
                    SoundPlayer.PlayOnceSE("SE_BUZZ", 1f, 1f);
                }

                soundCnt = 0f;
            }

            inputStringBG.color = new Color(inputStringBG.color.r, inputStringBG.color.g, inputStringBG.color.b, t);

            yield return null;

            // soundCnt starts at 0.5 and grows at twice real time, so it first reaches 1 after
            // 0.25 s and then every 0.5 s, placing the sound at each alpha peak (0.25, 0.75, 1.25,
            // 1.75 s).
            soundCnt += Time.deltaTime * 2f;

            timeCnt += Time.deltaTime;
        }

        // isClear is set only after the animation, so the loop in _Draw keeps running until the
        // blink has finished and ends on the next frame for a correct answer.
        isClear = _flag;

        // After a wrong answer the background returns to opaque black and the lockon is redrawn on
        // Enter; inputText is kept, so the player can delete characters and try again.
        if (!isClear)
        {
            inputStringBG.color = Color.black;

            // カーソルが戻る
            CursorMoveTo();
        }

        // ボタンFX解除
        EnterFx.gameObject.SetActive(false);
        // These resets let Enter be pressed again after a wrong answer.
        isEnterFx = false;
        isEnterDown = false;

        // Blink中解除
        isBlink = false;

        // 入力禁止を解除する
        ScriptManager.SetBlock(false, index);
    }

    /// <summary>
    /// Enterボタン解放
    /// </summary>
    public void OnClickUpEnter()
    {
        // 前に押してたボタンが離れた時FXを非表示
        for (int i = 0; i < 2; i++)
        {
            // Reset the visuals of every other button before the guards, like the other release
            // handlers.
            if (isArrowFX[i])
            {
                OnUpExitArrow(i);
            }
        }


        if (isMiddleFx)
        {
            OnUpExitMiddle();
        }
        if (isExitFx)
        {
            OnUpExitExit();
        }

        if (selectPanel != SelectPanel.Enter)
        {
            return;
        }

        if (state != State.LoopStart)
        {
            return;
        }

        // Blink中
        if (isBlink)
        {
            return;
        }
        // ボタン押下中
        if (isExitDown)
        {
            return;
        }
        if (isAutoAns)
        {
            return;
        }
        // The check runs only if the Enter press was not cancelled by OnEnterExit or
        // OnUpExitEnter; the language is read at release time to pick the answer table.
        if (isEnterDown)
        {
            string ans;

            // 言葉が一致したか
            if(SystemManager.GetLanguage() == Language.JAPANESE)
            {
                // Besides the indexed answer, masterAnsWord is accepted; if nothing was typed,
                // inputText is null, which equals neither string, so the answer counts as wrong.
                ans = ansWordsJP[ansIndex];
            } else
            {
                ans = ansWordsEN[ansIndex];
            }

            // 答えが一致もしくはマスター表示
            bool flag = inputText == ans || inputText == masterAnsWord;

            // blinkコルーチン
            StartCoroutine(BGBlink(flag));
        }
    }

    /// <summary>
    /// Enterボタンエンター解放
    /// </summary>
    public void OnEnterExit()
    {
        // The pointer has left, so the Submit branches of KeyInput stop routing to enterPanel.
        isOnCursor = false;

        if (state != State.LoopStart)
        {
            return;
        }

        // Leaving Enter while pressed cancels the press, so the release makes no check.
        if (!isEnterDown)
        {
            return;
        }

        // マウスを離したので解除
        isEnterDown = false;
    }

    /// <summary>
    /// Exitボタン押下時
    /// </summary>
    public void OnClickExit()
    {

        // 解放ボタンを登録するところ選択
        if (selectPanel != SelectPanel.Exit)
        {
            return;
        }

        if (state != State.LoopStart)
        {
            return;
        }

        // EXITボタン押下中
        if (isEnterDown)
        {
            return;
        }
        // EXITボタン押下中
        if (isExitDown)
        {
            return;
        }

        if (isClear || isExit)
        {
            return;
        }

        if (isAutoAns)
        {
            return;
        }

        // The press only arms Exit; the game ends in OnClickUpExit if isExitDown is still set
        // then.
        SoundPlayer.PlayOnceSE("SE_CANCEL", 1f, 1f);

        // ロックオンを消す
        SilverLockonManager.Hide();

        // ボタンFX
        ExitFx.gameObject.SetActive(true);

        isExitDown = true;
        isExitFx = true;
    }

    /// <summary>
    /// ResetボタンResetキー解放
    /// </summary>
    public void OnExitExit()
    {
        // Leaving Exit while pressed cancels the press, so the release does not end the game.
        isOnCursor = false;

        if (state != State.LoopStart)
        {
            return;
        }

        if (!isExitDown)
        {
            return;
        }

        // マウスを離したので解除
        isExitDown = false;
    }

    /// <summary>
    /// Exitボタン解放
    /// </summary>
    public void OnClickUpExit()
    {
        // 前に押してたボタンが離れた時FXを非表示
        for (int i = 0; i < 2; i++)
        {
            if (isArrowFX[i])
            {
                OnUpExitArrow(i);
            }
        }


        if (isMiddleFx)
        {
            OnUpExitMiddle();
        }
        if (isEnterFx)
        {
            OnUpExitEnter();
        }

        // Only the selected Exit reacts; the visual resets above run for any release.
        if (selectPanel != SelectPanel.Exit)
        {
            return;
        }

        if (state != State.LoopStart)
        {
            return;
        }

        // Enterボタン押下中
        if (isEnterDown)
        {
            return;
        }
        if (isAutoAns)
        {
            return;
        }

        // ボタンFX解除
        ExitFx.gameObject.SetActive(false);
        // isExit copies isExitDown, so only a press that began on Exit and was not cancelled ends
        // the game; the loop in _Draw sees it on its next frame.
        isExitFx = false;

        // ロゴ終了開始
        isExit = isExitDown;

        // ボタン押下解除
        isExitDown = false;
    }

    /// <summary>
    /// 左右ボタン押下なし
    /// </summary>
    /// <param name="_id">0:右押下 1:左押下</param>
    private void OnUpExitArrow(int _id)
    {
        // スケール
        float x = 1.0f;

        // Resets the arrow's scale, pressed image and FX but leaves isArrowDown as it is, so this
        // only changes what is shown.
        if (_id == RIGHT)
        {
            x = 1.0f;
        }
        else
        {
            x = -1.0f;
        }

        btnArrow[_id].transform.localScale = new Vector3(x, 1, 1);

        // ボタンRelease
        Arrowpressed[_id].SetActive(false);

        // ボタンFX解除
        ArrowFx[_id].SetActive(false);

        // 左右ボタン押下管理
        isArrowFX[_id] = false;
    }

    /// <summary>
    /// 中央ボタン押下なし
    /// </summary>
    private void OnUpExitMiddle()
    {

        // スケール
        btnMiddle.transform.localScale = new Vector3(1, 1, 1);

        // ボタンRelease
        Middlepressed.SetActive(false);

        // ボタンFX解除
        MiddleFx.SetActive(false);

        // isMiddleDown is left untouched, so a pending middle press still appends when its own
        // release arrives.
        isMiddleFx = false;
    }

    /// <summary>
    /// Enter押下なし
    /// </summary>
    private void OnUpExitEnter()
    {
        // ボタンFX解除
        EnterFx.gameObject.SetActive(false);
        // Clearing isEnterDown cancels a pending Enter press, so OnClickUpEnter will not run the
        // check for it.
        isEnterDown = false;
        isOnCursor = false;
    }

    /// <summary>
    /// Reset押下なし
    /// </summary>
    private void OnUpExitExit()
    {
        // ボタンFX解除
        ExitFx.gameObject.SetActive(false);
        // Only the visuals and isExitFx are reset; isExitDown is not touched here.
        isExitFx = false;
        isOnCursor = false;
    }
    #endregion KEY FUNCTIONS

    #region TIP BUTTON
    /// <summary>
    /// TIPボタンエンター解放
    /// </summary>
    public void OnExitTip()
    {
        // The highlight is dropped only when the tip button is not pressed; the press itself is
        // cancelled either way.
        if (!isTipDown)
        {
            tipFX.SetActive(false);
        }

        isTipDown = false;
        isOnCursor = false;
    }

    /// <summary>
    /// TIPボタン押下
    /// </summary>
    private void OnDownTip()
    {
        // センターポイント
        if (state != State.LoopStart)
        {
            // Reached only through KeyInput, by the submit key while the lockon is on the tip
            // button or by Submit while the pointer is over it.
            return;
        }

        // エンターボタン押下中は押下処理をスキップ
        if (isEnterDown)
        {
            return;
        }
        // エグジットボタン押下中は押下処理をスキップ
        if (isExitDown)
        {
            return;
        }

        // TIPボタン押下中は押下処理をスキップ
        if (isTipDown)
        {
            return;
        }

        // ゲーム終了中
        if (isClear || isExit)
        {
            return;
        }

        if (isAutoAns)
        {
            return;
        }

        // スケール
        btnTip.transform.localScale = new Vector3(0.925f, 0.925f, 1);

        // ボタンFX
        tipFX.SetActive(true);


        SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1f, 1f);

        // The press only arms the tip; OnUpTip starts AutoAnswer if isTipDown survives until
        // release.
        isTipDown = true;
        isTipFx = true;
    }

    /// <summary>
    /// TIPボタン解放
    /// </summary>
    private void OnUpTip()
    {
        // 前に押してたボタンが離れた時FXを非表示
        for (int i = 0; i < 2; i++)
        {
            if (isArrowFX[i])
            {
                OnUpExitArrow(i);
            }
        }


        if (isMiddleFx)
        {
            OnUpExitMiddle();
        }
        if (isEnterFx)
        {
            OnUpExitEnter();
        }

        // TIPボタン選択中
        if (selectPanel != SelectPanel.BtnTip)
        {
            return;
        }

        // ロゴポイント
        if (state != State.LoopStart)
        {
            return;
        }
        // Blink中は解除処理をスキップ
        if (isBlink)
        {
            return;
        }
        // 自動回答中
        if (isAutoAns)
        {
            return;
        }

        // A completed tip press clears the typed text and starts the auto answer from zero fixed
        // characters; setting isAutoAns here locks every handler before the coroutine starts.
        if (isTipDown)
        {
            // リセット
            inputText = string.Empty;
            inputString.text = inputText;

            autoAnsIndex = 0;
            isAutoAns = true;
        }

        // スケール
        btnTip.transform.localScale = new Vector3(1, 1, 1);

        // The highlight stays only if the pointer is still over the tip button.
        if (!isOnCursor || enterPanel != SelectPanel.BtnTip)
        {
            // ボタンFX解除
            tipFX.SetActive(false);
        }

        isTipDown = false;
        isTipFx = false;

        // 自動回答開始
        if (isAutoAns)
        {
            // Started after the tip flags are cleared, so AutoAnswer owns the input until it
            // resets isAutoAns.
            StartCoroutine(AutoAnswer());
        }
    }
    #endregion TIP BUTTON

    #region CURSOR MOVE
    /// <summary>
    /// キー操作
    /// </summary>
    private void KeyInput()
    {
        // The else-if chain handles one input per frame, in this order: delete, submit-key press
        // and release, Submit press and release, direction presses, then held Submit, held right
        // and held left.
        if (isAutoAns)
        {
            return;
        }

        // Deletes the last character, so "AB" becomes "A"; a null or empty input plays no sound
        // and does nothing.
        if (SilverInput.GetButtonDown("movemenuback"))
        {
            if (inputText == null)
            {
                return;
            }

            if (inputText.Length == 0)
            {
                return;
            }

            Debug.Log("string remove");

            SoundPlayer.PlayOnceSE("SE_CANCEL", 1f, 1f);

            inputText = inputText.Remove((inputText.Length - 1), 1);
            inputString.text = inputText;
        }
        else if (SilverInput.GetButtonDown("SubmitKeyOnly"))
        {
            // The submit key follows the keyboard lockon; anywhere on the character row it presses
            // the middle button, since the arrows are stepped with right and left instead.
            switch (selectPanel)
            {
                case SelectPanel.BtnMiddle:
                case SelectPanel.BtnRight:
                case SelectPanel.BtnLeft:
                    OnDownMiddle();
                    break;
                case SelectPanel.Enter:
                    OnClickEnter();
                    break;
                case SelectPanel.Exit:
                    OnClickExit();
                    break;
                case SelectPanel.BtnTip:
                    // Clearing repeatCnt keeps a count left over from held arrows from carrying
                    // into the next press.
                    repeatCnt = 0;
                    OnDownTip();
                    break;
            }
        }
        else if (SilverInput.GetButtonUp("SubmitKeyOnly"))
        {
            switch (selectPanel)
            {
                case SelectPanel.BtnMiddle:
                case SelectPanel.BtnRight:
                case SelectPanel.BtnLeft:
                    OnUpMiddle();
                    break;
                case SelectPanel.Enter:
                    OnClickUpEnter();
                    break;
                case SelectPanel.Exit:
                    OnClickUpExit();
                    break;
                case SelectPanel.BtnTip:
                    OnUpTip();
                    break;
            }
        }
        else if (SilverInput.GetButtonDown("Submit"))
        {
            // Submit acts only while the pointer is over a button; it routes by enterPanel and
            // first moves selectPanel there, so the selectPanel guards in OnClickEnter,
            // OnClickExit, OnUpTip and the arrows pass.
            if (!isOnCursor)
            {
                return;
            }

            //　マウスが乗ってるセンターポイント = 決定ボタン
            switch (enterPanel)
            {
                case SelectPanel.BtnMiddle:
                    // カーソル移動
                    selectPanel = enterPanel;
                    OnDownMiddle();
                    break;
                case SelectPanel.Enter:
                    // カーソル移動
                    selectPanel = enterPanel;
                    OnClickEnter();
                    break;
                case SelectPanel.Exit:
                    // カーソル移動
                    selectPanel = enterPanel;
                    OnClickExit();
                    break;
                case SelectPanel.BtnRight:
                    // FXHide clears the arrow opposite its argument, so FXHide(RIGHT) resets a
                    // left arrow still held in repeat before the right arrow is pressed.
                    if(repeatCnt > 0)
                    {
                        FXHide(RIGHT);
                    }

                    repeatCnt = 0;

                    // カーソル移動
                    selectPanel = enterPanel;
                    OnDownArrow(RIGHT);
                    break;
                case SelectPanel.BtnLeft:
                    if (repeatCnt > 0)
                    {
                        FXHide(LEFT);
                    }

                    repeatCnt = 0;

                    // カーソル移動
                    selectPanel = enterPanel;
                    OnDownArrow(LEFT);
                    break;
                case SelectPanel.BtnTip:
                    repeatCnt = 0;

                    // カーソル移動
                    selectPanel = enterPanel;
                    // The lockon is hidden when the tip is pressed through the pointer; tipFX is
                    // its highlight instead.
                    SilverLockonManager.Hide();
                    OnDownTip();
                    break;
            }
        }
        else if (SilverInput.GetButtonUp("Submit"))
        {
            // Releases go to enterPanel without the isOnCursor check, so a press still gets its
            // visual reset after the pointer has left.
            switch (enterPanel)
            {
                case SelectPanel.BtnMiddle:
                    OnUpMiddle();
                    break;
                case SelectPanel.Enter:
                    OnClickUpEnter();
                    break;
                case SelectPanel.Exit:
                    OnClickUpExit();
                    break;
                case SelectPanel.BtnRight:
                    repeatCnt = 0;
                    OnUpArrow(RIGHT);
                    break;
                case SelectPanel.BtnLeft:
                    repeatCnt = 0;
                    OnUpArrow(LEFT);
                    break;
                case SelectPanel.BtnTip:
                    OnUpTip();
                    break;
            }
        }
        else if (SilverInput.GetButtonDown("right"))
        {
            // On the character row, right steps the character forward; on Enter it moves the
            // lockon to Exit unless Enter is pressed or blinking; on Exit it moves to the tip
            // button.
            switch (selectPanel)
            {
                case SelectPanel.BtnMiddle:
                case SelectPanel.BtnRight:
                case SelectPanel.BtnLeft:
                    if (repeatCnt > 0)
                    {
                        FXHide(RIGHT);
                    }

                    repeatCnt = 0;
                    OnDownArrow(RIGHT);
                    break;
                case SelectPanel.Enter:
                    if (isEnterDown || isBlink)
                    {
                        break;
                    }

                    // カーソル移動
                    selectPanel = SelectPanel.Exit;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                    break;
                case SelectPanel.Exit:
                    // Moving off Exit is refused while Exit is pressed or the game is ending.
                    if (isExitDown || isExit)
                    {
                        break;
                    }

                    // Moving to the tip clears any held arrow and the middle button, hides the
                    // lockon and lights tipFX, because the tip button is highlighted by tipFX and
                    // not by the lockon.
                    for (int i = 0; i < 2; i++)
                    {
                        FXHide(i);
                    }

                    MdlBtnFXHide();
                    SilverLockonManager.Hide();

                    // カーソル移動
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    selectPanel = SelectPanel.BtnTip;

                    tipFX.SetActive(true);

                    break;
            }
        }
        else if (SilverInput.GetButtonUp("right"))
        {
            switch (selectPanel)
            {
                case SelectPanel.BtnMiddle:
                case SelectPanel.BtnRight:
                case SelectPanel.BtnLeft:
                    // A release of the right key resets repeat and restores the right arrow's
                    // look.
                    repeatCnt = 0;
                    OnUpArrow(RIGHT);
                    break;
            }
        }
        else if (SilverInput.GetButtonDown("left"))
        {
            switch (selectPanel)
            {
                case SelectPanel.BtnMiddle:
                case SelectPanel.BtnRight:
                case SelectPanel.BtnLeft:
                    if (repeatCnt > 0)
                    {
                        FXHide(LEFT);
                    }

                    repeatCnt = 0;
                    OnDownArrow(LEFT);
                    break;
                // Enter is the leftmost item of the lower row, so left does nothing there.
                case SelectPanel.Enter:
                    break;
                case SelectPanel.Exit:
                    // カーソル移動
                    selectPanel = SelectPanel.Enter;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                    break;
                // Left from the tip returns the lockon to Exit and turns off the tip highlight.
                case SelectPanel.BtnTip:
                    TipFXHide();

                    // カーソル移動
                    selectPanel = SelectPanel.Exit;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                    break;
            }
        }
        else if (SilverInput.GetButtonUp("left"))
        {
            switch (selectPanel)
            {
                case SelectPanel.BtnMiddle:
                case SelectPanel.BtnRight:
                case SelectPanel.BtnLeft:
                    repeatCnt = 0;
                    OnUpArrow(LEFT);
                    break;
            }
        }
        else if(SilverInput.GetButtonDown("up"))
        {
            // Up returns the lockon from the lower row or the tip to the character row, on the
            // middle button; up on the character row does nothing.
            switch (selectPanel)
            {
                case SelectPanel.Enter:
                case SelectPanel.Exit:
                    // カーソル移動
                    selectPanel = SelectPanel.BtnMiddle;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                    break;
                case SelectPanel.BtnTip:
                    for (int i = 0; i < 2; i++)
                    {
                        FXHide(i);
                    }

                    TipFXHide();

                    // カーソル移動
                    selectPanel = SelectPanel.BtnMiddle;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                    break;
            }

        }
        else if (SilverInput.GetButtonDown("down"))
        {
            // Down moves the lockon from the character row to Enter; the lower row has no down
            // move.
            switch (selectPanel)
            {
                case SelectPanel.BtnMiddle:
                case SelectPanel.BtnRight:
                case SelectPanel.BtnLeft:
                    // カーソル移動
                    selectPanel = SelectPanel.Enter;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                    break;
            }
        }
        else if(SilverInput.GetButton("Submit"))
        {
            // Held Submit repeats an arrow only while the pointer is over it and its press is
            // still active.
            if (!isOnCursor)
            {
                return;
            }

            switch (enterPanel)
            {
                case SelectPanel.BtnRight:
                    if (isArrowDown[RIGHT])
                    {
                        repeatCnt++;

                        // repeatCnt counts held frames; once above 30, DispString runs every
                        // frame, so at 60 fps the 26 English codes cycle in about 0.43 s after a
                        // half-second delay.
                        if(repeatCnt > 30)
                        {
                            DispString(RIGHT);
                        }
                    }
                    break;
                case SelectPanel.BtnLeft:
                    if (isArrowDown[LEFT])
                    {
                        repeatCnt++;

                        if (repeatCnt > 30)
                        {
                            DispString(LEFT);
                        }
                    }
                    break;
            }
        }
        else if(SilverInput.GetButton("right"))
        {
            // Held right repeats only if OnDownArrow actually accepted the press and set
            // isArrowDown; a press refused by its guards never repeats.
            switch (selectPanel)
            {
                case SelectPanel.BtnMiddle:
                case SelectPanel.BtnRight:
                case SelectPanel.BtnLeft:
                    if (isArrowDown[RIGHT])
                    {
                        repeatCnt++;

                        if (repeatCnt > 30)
                        {
                            DispString(RIGHT);
                        }
                    }
                    break;
            }
        }
        else if (SilverInput.GetButton("left"))
        {
            switch (selectPanel)
            {
                case SelectPanel.BtnMiddle:
                case SelectPanel.BtnRight:
                case SelectPanel.BtnLeft:
                    if (isArrowDown[LEFT])
                    {
                        repeatCnt++;

                        if (repeatCnt > 30)
                        {
                            DispString(LEFT);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// エンターパネルでカーソルを止める
    /// </summary>
    /// <param name="_id"></param>
    public void OnEnterPanel(int _id)
    {
        // シーン終了中
        if (state >= State.LoopEnd)
        {
            // Hover is ignored from LoopEnd onward, but it is still recorded during Start, while
            // the window opens.
            return;
        }

        // エンターボタン押下中
        if (isEnterDown)
        {
            return;
        }

        // エグジットボタン押下中
        if (isExitDown)
        {
            return;
        }

        // Blink中
        if (isBlink)
        {
            return;
        }

        // ゲーム終了中
        if(isClear || isExit)
        {
            return;
        }

        // Every accepted hover sets isOnCursor, which the Submit branches of KeyInput require.
        isOnCursor = true;

        // _id is a SelectPanel value passed as an int by the UI event.
        switch (_id)
        {
            case (int)SelectPanel.BtnMiddle:

                // 残りのボタンFXを消す
                for (int i = 0; i < 2; i++)
                {
                    FXHide(i);
                }

                TipFXHide();

                // If the lockon was on the lower row, the move sound plays and the lockon moves to
                // the middle slot, which the middle button and both arrows share.
                if (selectPanel == SelectPanel.Enter || selectPanel == SelectPanel.Exit)
                {
                    // カーソル移動
                    selectPanel = SelectPanel.BtnMiddle;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                }

                selectPanel = SelectPanel.BtnMiddle;
                enterPanel = SelectPanel.BtnMiddle;

                MiddleFx.SetActive(true);
                break;
            case (int)SelectPanel.Enter:
                FXAllHide();

                // 最初からこのボタンを選択してたら音を鳴らさない
                if (selectPanel != SelectPanel.Enter && enterPanel != SelectPanel.Enter)
                {
                    // カーソル移動
                    selectPanel = SelectPanel.Enter;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                }

                selectPanel = SelectPanel.Enter;
                enterPanel = SelectPanel.Enter;

                break;
            case (int)SelectPanel.Exit:
                FXAllHide();

                // 最初からこのボタンを選択してたら音を鳴らさない
                if (selectPanel != SelectPanel.Exit && enterPanel != SelectPanel.Exit)
                {
                    // カーソル移動
                    selectPanel = SelectPanel.Exit;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                }

                selectPanel = SelectPanel.Exit;
                enterPanel = SelectPanel.Exit;
                break;
            case (int)SelectPanel.BtnRight:
                // Entering the right arrow cancels a held left arrow, because FXHide resets the
                // arrow opposite its argument; the middle and tip visuals are reset as well.
                FXHide(RIGHT);
                MdlBtnFXHide();

                TipFXHide();

                if (selectPanel == SelectPanel.Enter || selectPanel == SelectPanel.Exit)
                {
                    // カーソル移動
                    selectPanel = SelectPanel.BtnMiddle;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                }

                selectPanel = SelectPanel.BtnRight;
                enterPanel = SelectPanel.BtnRight;

                ArrowFx[RIGHT].SetActive(true);
                break;
            case (int)SelectPanel.BtnLeft:
                FXHide(LEFT);
                MdlBtnFXHide();

                TipFXHide();

                if (selectPanel == SelectPanel.Enter || selectPanel == SelectPanel.Exit)
                {
                    // カーソル移動
                    selectPanel = SelectPanel.BtnMiddle;
                    SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
                    CursorMoveTo();
                }

                selectPanel = SelectPanel.BtnLeft;
                enterPanel = SelectPanel.BtnLeft;

                ArrowFx[LEFT].SetActive(true);
                break;
            // The tip only gets tipFX, with no lockon move, because CursorMoveTo has no slot of
            // its own for it.
            case (int)SelectPanel.BtnTip:
                for (int i = 0; i < 2; i++)
                {
                    FXHide(i);
                }
                MdlBtnFXHide();

                selectPanel = SelectPanel.BtnTip;
                enterPanel = SelectPanel.BtnTip;
                tipFX.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// FX非表示
    /// </summary>
    /// <param name="_id">0:右 1:左</param>
    private void FXHide(int _id)
    {
        // The id names the arrow being moved to, and the reset applies to the other one:
        // FXHide(RIGHT) acts on LEFT (index 1) with x scale -1.
        int index;

        if(_id == RIGHT)
        {
            index = LEFT;

        }else
        {
            index = RIGHT;
        }

        // ボタン押下されていたら
        if (isArrowDown[index])
        {
            // スケール
            float x;

            // Index 0 is RIGHT, which uses a positive scale; the left arrow stays mirrored.
            if (index == 0)
            {
                x = 1f;
            }
            else
            {
                x = -1f;
            }

            btnArrow[index].transform.localScale = new Vector3(x, 1, 1);

            // ボタンRelease
            Arrowpressed[index].SetActive(false);

            // ボタンFX解除
            ArrowFx[index].SetActive(false);

            isArrowDown[index] = false;
            isArrowFX[index] = false;
        }
    }

    /// <summary>
    /// 中央ボタンの見た目を戻す
    /// </summary>
    private void MdlBtnFXHide()
    {
        // スケール
        btnMiddle.transform.localScale = new Vector3(1, 1, 1);

        // ボタンRelease
        Middlepressed.SetActive(false);

        // ボタンFX解除
        MiddleFx.SetActive(false);

        // Unlike OnUpExitMiddle, this also clears isMiddleDown, cancelling a pending append.
        isMiddleDown = false;
        isMiddleFx = false;
    }

    /// <summary>
    /// ルールボタンの見た目を戻す
    /// </summary>
    private void TipFXHide()
    {
        // スケール
        btnTip.transform.localScale = new Vector3(1, 1, 1);

        tipFX.SetActive(false);
        // Clearing isTipDown cancels a pending tip press, so OnUpTip will not start the auto
        // answer.
        isTipDown = false;
        isTipFx = false;
    }

    /// <summary>
    /// 全部非表示処理
    /// </summary>
    private void FXAllHide()
    {
        // 残りのボタンFXを消す
        for (int i = 0; i < 2; i++)
        {
            // Since FXHide resets the opposite arrow, calling it with both ids covers both arrows.
            FXHide(i);
        }

        MdlBtnFXHide();
        TipFXHide();
    }

    /// <summary>
    /// ロックオンを移動
    /// </summary>
    private void CursorMoveTo()
    {
        // The lockon is placed relative to the window's current position, so the window must
        // already be assigned.
        Vector2 windowXY = window.GetWindowXY();

        int id = 0;

        // The middle button and both arrows share slot 0, around the selected character, while
        // Enter uses slot 1 and Exit slot 2; the slot indexes cursorW, cursorH, panelX and panelY,
        // and any other value such as BtnTip falls to slot 0.
        switch (selectPanel)
        {
            case SelectPanel.BtnMiddle:
                id = 0;
                break;
            case SelectPanel.Enter:
                id = (int)selectPanel;
                break;
            case SelectPanel.Exit:
                id = (int)selectPanel;
                break;
            case SelectPanel.BtnRight:
                id = 0;
                break;
            case SelectPanel.BtnLeft:
                id = 0;
                break;
        }

        // For Enter (slot 1), x comes from windowXY.x + 58 and y from -windowXY.y - 668.5 minus
        // 104, giving a 369 by 104 rect; the y offset is negated with the window y before
        // conversion, and the rect's height is then subtracted from the result.
        float x = SilverCalc.LockonOriginX(windowXY.x + panelX[id]);
        float y = SilverCalc.LockonOriginY(-1.0f * windowXY.y - panelY[id]) - cursorH[id];

        SilverLockonManager.MoveTo(new Rect(x, y, cursorW[id], cursorH[id]));
    }
    #endregion

    /// <summary>
    /// ゲーム終了時自動回答
    /// </summary>
    /// <returns></returns>
    private IEnumerator AutoAnswer()
    {
        // Every 0.02 s the string is refilled with INPUT_MAX random codes, and about every 0.6 s
        // one more leading character is fixed from the answer; the fixed prefix plus the random
        // tail always totals INPUT_MAX characters.
        int chCnt = 0;
        int wordsCnt = 0;
        string dialog;
        char[] ansWord;
        float timeCount = 0f;
        float secCnt = 0f;
        string word = string.Empty;

        // 言語によって分ける
        if (SystemManager.GetLanguage() == Language.JAPANESE)
        {
            // chCnt is the full table length, which equals CHOICE_NUM because _Init copies the
            // whole table, so the random index always falls inside choiceCode.
            chCnt = choiceCodeJP.Length;
            wordsCnt = ansWordsJP[ansIndex].Length;
            ansWord = new char[wordsCnt];
            ansWord = ansWordsJP[ansIndex].ToCharArray();
            word = ansWordsJP[ansIndex];
        }
        else
        {
            chCnt = choiceCodeEN.Length;
            wordsCnt = ansWordsEN[ansIndex].Length;
            ansWord = new char[wordsCnt];
            ansWord = ansWordsEN[ansIndex].ToCharArray();
            word = ansWordsEN[ansIndex];
        }

        int ranID = 0;
        dialog = string.Empty;

        //　文章終わるまで回して欲しい
        while (autoAnsIndex < wordsCnt)
        {
            // Yielding first makes the first Submit check happen on the frame after the coroutine
            // starts.
            yield return null;

            timeCount += Time.deltaTime;

            // 連打で終わらせる
            if (SilverInput.GetButtonDown("Submit"))
            {
                // A Submit press skips the animation: autoAnsIndex jumps to the answer length and
                // secCnt is preset to 0.02, so one final redraw runs this same frame before the
                // loop exits.
                SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1f, 1f);

                // 強制終了させる
                autoAnsIndex = wordsCnt;
                timeCount = 0;
                secCnt = 0.02f;
            }

            secCnt += Time.deltaTime;

            // At 60 fps a frame is about 0.0167 s, so the redraw fires roughly every second frame
            // (0.0167, then 0.033 ≥ 0.02).
            if (secCnt >= 0.02f)
            {
                secCnt = 0f;
                inputText = string.Empty;

                SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);

                // ランダムで文字を作る
                for (int i = 0; i < INPUT_MAX; i++)
                {
                    ranID = Random.Range(0, chCnt);
                    inputText = inputText + choiceCode[ranID];
                }

                // timeCount is only checked when a redraw fires, so one character is fixed about
                // every 0.6 s; a 9-character answer takes about 5.4 s.
                if (timeCount >= 0.6f)
                {
                    timeCount = 0f;

                    autoAnsIndex++;

                    SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1f, 1f);
                }

                // 決定済みの文字を後ろに持っていく
                dialog = inputText.Substring(autoAnsIndex, INPUT_MAX - autoAnsIndex);

                // 確定文字を移す
                string str = string.Empty;

                // Builds the fixed prefix from the first autoAnsIndex answer characters; the
                // answers are at most 18 long, so the index stays inside ansWord.
                for (int i = 0; i < autoAnsIndex; i++)
                {
                    str += ansWord[i].ToString();
                }

                // 確定した文字も消えてなかったら
                inputText = str + dialog;
                inputString.text = inputText;
            }
        }

        // 答えを上書きしとく
        inputText = word;

        // The random tail is dropped and only the answer remains, so submitting with Enter passes
        // the comparison in OnClickUpEnter.
        inputString.text = inputText;

        // カーソル移動
        selectPanel = SelectPanel.Enter;

        if (enterPanel != SelectPanel.BtnLeft)
        {
            // 左押下ボタンFX解除
            FXHide((int)SelectPanel.BtnLeft);
        }
        if (enterPanel != SelectPanel.BtnRight)
        {
            // 右押下ボタンFX解除
            FXHide((int)SelectPanel.BtnRight);
        }

        // The middle and tip visuals are reset unless the pointer is over that button, and the
        // lockon then moves to Enter so the answer only needs submitting.
        if (enterPanel != SelectPanel.BtnMiddle)
        {
            MdlBtnFXHide();
        }

        if (enterPanel != SelectPanel.BtnTip)
        {
            TipFXHide();
        }


        SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
        CursorMoveTo();

        // ロックオンを消し終るまで待つ
        while (SilverLockonManager.GetState() != SilverLockonRect.State.Drawed)
        {
            yield return null;
        }


        // Handlers unlock only after the lockon reports Drawed, so no input is taken while it is
        // still moving to Enter.
        isAutoAns = false;
    }

    private void Awake()
    {
        // The static API reaches the component through Instance, so Awake must have run before
        // TaskPwin, GetState, Open or Close; a later Awake on another instance replaces it.
        Instance = this;
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// タスク開始
    /// </summary>
    /// <param name="_param">任意のパラメータ</param>
    public static void TaskPwin(int _param)
    {
        // Entry point for starting the task; _param becomes ansIndex and selects the title and
        // answer.
        Instance.StartCoroutine(Instance._TaskPwin(_param));
    }

    /// <summary>
    /// タスク制御
    /// </summary>
    /// <param name="_param">任意のパラメータ</param>
    /// <returns></returns>
    private IEnumerator _TaskPwin(int _param)
    {
        // isInit is reset before _Init starts, so the wait below cannot pass on a true left over
        // from a previous run.
        isInit = false;
        StartCoroutine(_Init(_param));

        //　初期化完了まで待つ
        while (!isInit)
        {
            yield return null;
        }

        // Reached at the earliest one frame after _Init starts, because _Init yields before
        // setting isInit.
        Draw();
    }

    /// <summary>
    /// 動作制御
    /// </summary>
    private void Draw()
    {
        // コルーチン開始
        StartCoroutine(_Draw());
    }

    /// <summary>
    /// 状態を取得
    /// </summary>
    public static Task_Pwin.State GetState()
    {
        // Callers outside the class can poll this and wait for Finish to know the window has
        // closed and input is unblocked.
        return Instance.state;
    }

    /// <summary>
    /// オープン
    /// </summary>
    public static void Open()
    {
        // The window's open and close coroutines run on this component; _Draw waits on
        // window.GetState for them to finish.
        Instance.StartCoroutine(Instance.window._Open());
    }
    /// <summary>
    /// クローズ
    /// </summary>
    public static void Close()
    {
        Instance.StartCoroutine(Instance.window._Close());
    }

    /// <summary>
    /// 動作制御
    /// </summary>
    private IEnumerator _Draw()
    {
        // Input is blocked for the whole run; the same index is passed back after the window
        // closes.
        int block = ScriptManager.SetBlock(true, -1);   //入力禁止

        state = State.Start;

        SoundPlayer.PlayOnce("Sound/SE_NAZO", 1, 1);

        yield return null;

        // ウィンドウの表示開始
        Open();

        // ウィンドウが完全に表示されるまで待つ
        while (window.GetState() != FilmWindowBase.State.WINDOW_OPENED)
        {
            yield return null;
        }

        // After the window is fully open, a 1 s pause passes before the lockon appears and input
        // is accepted.
        yield return new WaitForSeconds(1.0f);

        // ロックオンを表示
        CursorMoveTo();

        // LoopStart is what the handlers' state guards wait for, so input opens here.
        state = State.LoopStart;

        //入力ループ
        while (!GetGameEnd())
        {
            // KeyInput covers the button input once per frame, while pointer handlers arrive
            // independently from UI events.
            KeyInput();

            yield return null;
        }

        // LoopEnd makes the handlers and OnEnterPanel ignore input while the window closes.
        state = State.LoopEnd;

        yield return new WaitForSeconds(0.5f);


        // ロックオンを消す
        SilverLockonManager.Hide();

        // ウィンドウ消去
        Close();

        // ウィンドウ表示が完全に終わるまで待つ
        while (window.GetState() != FilmWindowBase.State.WINDOW_CLOSED)
        {
            yield return null;
        }

        ScriptManager.SetBlock(false, block);           //入力禁止解除

        // Finish is set only after the window is closed and the input block is lifted.
        state = State.Finish;

    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="_param"></param>
    /// <returns></returns>
    private IEnumerator _Init(int _param)
    {
        // ウィンドウセット
        window = MiniGameManager.Instance.window;
        // Sets the shared minigame window to 1470 by 815 for this game.
        window._SetWH(1470f, 815f, true);


        // _param indexes the five-entry title and answer tables, so it must be 0 to 4; any other
        // value throws IndexOutOfRangeException.
        ansIndex = _param;

        // Auto-answer counters start at zero for each run.
        autoAnsCnt = 0;
        autoAnsIndex = 0;

        // 言語によって分ける
        if (SystemManager.GetLanguage() == Language.JAPANESE)
        {
            symbolTitle.text = symbolTitleNameJP[ansIndex];
            // INPUT_MAX is the same in both languages; only the code set, its count and the extra
            // accepted word differ.
            INPUT_MAX = 28;
            CHOICE_NUM = 16;
            masterAnsWord = "37564";

            // 文字コードを入れる
            choiceCode = new string[CHOICE_NUM];

            // The copy holds all codes of the table, so CHOICE_NUM and the table length always
            // match.
            for(int i = 0; i < CHOICE_NUM; i++)
            {
                choiceCode[i] = choiceCodeJP[i];
            }
        }
        else
        {
            symbolTitle.text = symbolTitleNameEN[ansIndex];
            INPUT_MAX = 28;
            CHOICE_NUM = 26;
            masterAnsWord = "KILLTHEPAST";

            // 文字コードを入れる
            choiceCode = new string[CHOICE_NUM];

            for (int i = 0; i < CHOICE_NUM; i++)
            {
                choiceCode[i] = choiceCodeEN[i];
            }
        }

        // The displayed code starts at the first entry and the lockon on the middle button; the
        // result is reset to 0 here and only BGBlink sets it to 1.
        selectCode.text = choiceCode[0];
        selectPanel = SelectPanel.BtnMiddle;

        // 初期化結果
        MiniGameManager.SetResult(0);

        // 処理を抜けて次のシーンへ進める
        yield return null;

        // 初期化完了
        isInit = true;

        // isInit is set only after one yielded frame, which is the earliest point _TaskPwin's wait
        // loop can move on to _Draw.
        yield break;
    }
}
