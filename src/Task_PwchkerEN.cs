/*
 * Runs a letter-shift puzzle in a film window. The middle row shows ten consecutive letters, the
 * bottom row shows each of them shifted forward by its column number, and the left and right
 * arrows rotate the middle row. TaskPwchker starts _Init and waits for isInit. Then _Draw blocks
 * scripts, opens the window, waits for isStart and polls KeyInput every frame until the exit
 * button is released while its press still counts. Pointer callbacks and keys share the arrow and
 * exit flags, which block each other's presses, and after closing, State.Finish is what
 * GetStateFinish reports.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Task_PwchkerEN : MonoBehaviour
{
    /// <summary>
    /// OnEnterPanel compares this order with &gt;=, so LoopEnd and Finish must stay last.
    /// </summary>
    public enum State
    {
        Start,
        LoopStart,
        LoopEnd,
        Finish
    }

    /// <summary>
    /// Up through Left are cast to and from arrow indices 0 to 3, used by arrowBtn, arrowPressed,
    /// arrowFx and the flag arrays. Exit is 4, the panel id of the exit button. Reordering these
    /// values breaks those casts.
    /// </summary>
    public enum PanelSelectState
    {
        Up,
        Down,
        Right,
        Left,
        Exit,
        None,
    }

    /// <summary>
    /// Set in Awake, and every static entry point goes through it, so only the last instance to
    /// wake is driven.
    /// </summary>
    public static Task_PwchkerEN Instance;
    //
    FilmWindowBase window;
    State state;
    //
    int midAlphabetIndex;
    int botAlphabetIndex;
    /// <summary>
    /// Number of columns shown in each row; _Init sets it.
    /// </summary>
    int numIndex;
    const int ALPHABET_NUM = 26;
    const int NUM_NUM = 6;
    const int FIX_VALUE = 5;

    [SerializeField]
    Text topAlphabet;
    [SerializeField]
    Text midAlphabet;
    [SerializeField]
    Text botAlphabet;
    [SerializeField]
    Text number;

    [SerializeField]
    GameObject[] arrowBtn;
    [SerializeField]
    Image[] arrowPressed;
    [SerializeField]
    GameObject[] arrowFx;

    [SerializeField]
    GameObject btnExit;
    [SerializeField]
    Image exitPressed;
    [SerializeField]
    GameObject exitFx;

    /// <summary>
    /// isArrowDown marks an arrow press that still counts, and isArowFx marks that its pressed
    /// visuals are shown. OnArrowExit can clear the first while the second stays set, so OnArrowUp
    /// can still restore the look.
    /// </summary>
    bool[] isArrowDown = new bool[4];
    bool[] isArowFx = new bool[4];
    bool isExitDown;
    bool isExitFx;
    /// <summary>
    /// Set by OnExitUp when the exit press is released while it still counts. GetGameEnd returns
    /// it, which ends the input loop.
    /// </summary>
    bool isExit;
    bool isInit;
    bool isStart;
    /// <summary>
    /// True while the pointer is over a panel; Submit acts only then.
    /// </summary>
    bool isOnCursor;

    /// <summary>
    /// panelSelectState is the direction that key repeats scroll, and panelEnterState is the panel
    /// under the pointer that Submit acts on. OnEnterPanel does not change the former while a
    /// repeat is running.
    /// </summary>
    PanelSelectState panelSelectState = PanelSelectState.None;
    PanelSelectState panelEnterState = PanelSelectState.None;
    string SPACE = " ";

    /// <summary>
    /// Frames the current arrow has been held. Past 30, DispString runs once every frame.
    /// </summary>
    int repeatCnt;

    string[] alphabetString =  new string[]{
        "Ａ",
        "Ｂ",
        "Ｃ",
        "Ｄ",
        "Ｅ",
        "Ｆ",
        "Ｇ",
        "Ｈ",
        "Ｉ",
        "Ｊ",
        "Ｋ",
        "Ｌ",
        "Ｍ",
        "Ｎ",
        "Ｏ",
        "Ｐ",
        "Ｑ",
        "Ｒ",
        "Ｓ",
        "Ｔ",
        "Ｕ",
        "Ｖ",
        "Ｗ",
        "Ｘ",
        "Ｙ",
        "Ｚ"
    };

    string[] numberString = new string[]{
        "１",
        "２",
        "３",
        "４",
        "５",
        "６",
        "７",
        "８",
        "９",
        "10"
    };

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Entry point for other scripts. GetStateFinish reports when the puzzle has closed again.
    /// </summary>
    public static void TaskPwchker( bool _start )
    {
        Instance.StartCoroutine( Instance._TaskPwchker( _start ) );
    }

    IEnumerator _TaskPwchker( bool _start )
    {
        // Cleared before _Init starts, so the loop below waits for this run's setup.
        Instance.isInit = false;
        Instance.StartCoroutine( Instance._Init( _start ) );
        //初期化判定
        while( !Instance.isInit )
        {
            yield return null;
        }

        Instance.Draw();
        yield break;
    }

    void Draw()
    {
        StartCoroutine( _Draw() );
    }

    IEnumerator _Draw()
    {
        //ブロック
        int ID = ScriptManager.SetBlock( true );
        // SetBlock(true) above returned ID, which is passed back after closing to release the same
        // block.
        state = State.Start;
        SoundPlayer.PlayOnceSE( "SE_CONTSELECT" );
        //開く
        Open();
        //開く
        while( window.GetState() != FilmWindowBase.State.WINDOW_OPENED )
        {
            yield return null;
        }
        //ループ
        //開始
        // Begun with _start false, the puzzle waits for IsStart before it reads input.
        while( !isStart )
        {
            yield return null;
        }
        state = State.LoopStart;
        // Ends only once OnExitUp sets isExit; until then KeyInput runs once per frame.
        while( !GetGameEnd() )
        {
            KeyInput();
            yield return null;
        }
        state = State.LoopEnd;

        //閉じる
        Close();
        //閉じる
        while( window.GetState() != FilmWindowBase.State.WINDOW_CLOSED )
        {
            yield return null;
        }
        //ブロック
        ScriptManager.SetBlock( false, ID );
        state = State.Finish;
        yield break;
    }

    IEnumerator _Init( bool _start )
    {
        //タスク参照
        window = MiniGameManager.Instance.window;
        window._SetWH( 745.0f, 745.0f, true );
        //開始とゲームの設定
        isStart = _start;
        midAlphabetIndex = 0;
        botAlphabetIndex = 0;
        numIndex = 10;
        // With numIndex 10: (6 + 10 - 5) % 6 + 5 = 11 % 6 + 5 = 10, so ten columns.
        numIndex = ( NUM_NUM + numIndex - FIX_VALUE ) % NUM_NUM + FIX_VALUE;
        //表示データ設定

        //左上
        for( int i = 0; i < numIndex; i++ )
        {
            //左上
            topAlphabet.text += numberString[i] + SPACE;
        }
        // Each item is appended with a trailing space, so the last character is that space and is
        // cut off. With ten numbers the top row reads 1 through 10.
        topAlphabet.text = topAlphabet.text.Remove( topAlphabet.text.Length - 1 );
        //真ん中下の文字
        for( int i = midAlphabetIndex; i < midAlphabetIndex + numIndex; i++ )
        {
            midAlphabet.text += alphabetString[i];
            midAlphabet.text += SPACE;
            //底
            int alpha = (27 + i * 2) % ALPHABET_NUM;
            // The bottom letter is (27 + 2i) % 26, which is letter i shifted by i + 1. Column 0
            // gives B, column 1 gives D and column 9 gives 45 % 26 = 19, T. DispString keeps the
            // same rule.
            botAlphabet.text += alphabetString[alpha];
            botAlphabet.text += SPACE;
        }
        midAlphabet.text = midAlphabet.text.Remove( midAlphabet.text.Length - 1 );
        botAlphabet.text = botAlphabet.text.Remove( botAlphabet.text.Length - 1 );
        //数値表示
        number.text = numIndex.ToString();
        //表示待ち
        yield return null;
        // Set one frame later so the texts are in place before Draw starts.
        isInit = true;
        yield break;
    }


    /// <summary>
    /// Handles at most one input event per frame, in this priority: Submit press and release,
    /// Cancel press and release, right and left keys, then holds of Submit, right and left. A press
    /// steps once at once; a hold counts frames and scrolls every frame after 30.
    /// </summary>
    void KeyInput()
    {
        if( SilverInput.GetButtonDown( "Submit" ) )
        {
            if( !isOnCursor )
            {
                return;
            }
            //パネルの入力に合わせて処理

            switch( panelEnterState )
            {
                case PanelSelectState.Right:
                case PanelSelectState.Left:
                    // If a repeat was running, the other arrow's pressed look is cleared before
                    // this arrow presses.
                    if( repeatCnt > 0 )
                    {
                        //切り替え
                        FXHide( (int)panelEnterState );
                    }
                    repeatCnt = 0;
                    // Right and Left cast to 2 and 3, the arrow indices.
                    OnArrowDown( (int)panelEnterState );
                    break;
                case PanelSelectState.Exit:
                    OnExitDown();
                    break;
            }
        }
        else if( SilverInput.GetButtonUp( "Submit" ) )
        {
            switch( panelEnterState )
            {
                case PanelSelectState.Right:
                case PanelSelectState.Left:
                    repeatCnt = 0;
                    OnArrowUp( (int)panelEnterState );
                    break;
                case PanelSelectState.Exit:
                    OnExitUp();
                    break;
            }
        }
        else if( SilverInput.GetButtonDown( "Cancel" ) )
        {
            // Cancel works the exit button without the pointer being over it.
            panelSelectState = PanelSelectState.Exit;
            OnExitDown();
        }
        else if( SilverInput.GetButtonUp( "Cancel" ) )
        {
            OnExitUp();
        }
        else if( SilverInput.GetButtonDown( "right" ) )
        {
            if( repeatCnt > 0 )
            {
                FXHide( 2 );
            }
            repeatCnt = 0;
            panelSelectState = PanelSelectState.Right;
            OnArrowDown( 2 );
        }
        else if( SilverInput.GetButtonUp( "right" ) )
        {
            repeatCnt = 0;
            OnArrowUp( 2 );
        }
        else if( SilverInput.GetButtonDown( "left" ) )
        {
            if( repeatCnt > 0 )
            {
                FXHide( 3 );
            }
            repeatCnt = 0;
            panelSelectState = PanelSelectState.Left;
            OnArrowDown( 3 );
        }
        else if( SilverInput.GetButtonUp( "left" ) )
        {
            repeatCnt = 0;
            OnArrowUp( 3 );
        }
        else if( SilverInput.GetButton("Submit") )
        {
            //判定
            if( !isOnCursor )
            {
                return;
            }
            switch( panelEnterState )
            {
                case PanelSelectState.Right:
                    // Counts only while the press still counts, so a press dropped by OnArrowExit
                    // does not repeat.
                    if( !isArrowDown[2] )
                    {
                        return;
                    }
                    repeatCnt++;
                    // Example: after a press, the count reaches 31 on the 31st held frame; a step
                    // runs on that frame and on every frame after.
                    if( repeatCnt > 30 )
                    {
                        DispString( panelEnterState );
                    }
                    break;
                case PanelSelectState.Left:
                    if( !isArrowDown[3] )
                    {
                        return;
                    }
                    repeatCnt++;
                    if( repeatCnt > 30 )
                    {
                        DispString( panelEnterState );
                    }
                    break;
            }
        }
        else if( SilverInput.GetButton( "right" ) )
        {
            if( isArrowDown[2] )
            {
                repeatCnt++;
                if( repeatCnt > 30 )
                {
                    DispString( panelSelectState );
                }
            }
        }
        else if( SilverInput.GetButton( "left" ) )
        {
            if( isArrowDown[3] )
            {
                repeatCnt++;
                if( repeatCnt > 30 )
                {
                    DispString( panelSelectState );
                }
            }
        }
    }

    /// <summary>
    /// Marks the pointer as on panel _id. Ids 2 and 3 are the right and left arrows and 4 is the
    /// exit button; other ids only set isOnCursor. It is ignored once the loop has ended or while
    /// the exit button is held.
    /// </summary>
    public void OnEnterPanel( int _id )
    {
        //パネルに入った時の処理
        if( state >= State.LoopEnd ) { return; }
        //終了ボタンが入力中なら発動しない
        if( isExitDown )
        {
            return;
        }
        isOnCursor = true;
        switch( _id )
        {
            // Entering an arrow drops the other arrow's pressed look, resets the exit button's
            // look and clears the exit flags.
            case 2://右入力矢印
                //切り替え
                FXHide( _id );
                //終了系全部切る
                btnExit.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
                exitPressed.gameObject.SetActive( false );
                exitFx.SetActive( false );
                isExitFx = false;
                isExit = false; ;
                //初めて判定
                if( repeatCnt == 0 )
                {
                    panelSelectState = PanelSelectState.Right;
                }
                panelEnterState = PanelSelectState.Right;
                //処理開始
                if( isStart == true )
                {
                    arrowFx[_id].SetActive( true );
                }
                break;
            case 3://左入力矢印
                //切り替え
                FXHide( _id );
                //終了系全部切る
                btnExit.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
                exitPressed.gameObject.SetActive( false );
                exitFx.SetActive( false );
                isExitFx = false;
                isExit = false;
                //初めて判定
                if( repeatCnt == 0 )
                {
                    panelSelectState = PanelSelectState.Left;
                }
                panelEnterState = PanelSelectState.Left;
                //処理開始
                if( isStart == true )
                {
                    arrowFx[_id].SetActive( true );
                }
                break;
            case 4://終了ボタン
                //切り替え
                FXHide( -1 );
                //初めて判定
                if( repeatCnt == 0 )
                {
                    panelSelectState = PanelSelectState.Exit;
                }
                panelEnterState = PanelSelectState.Exit;
                //処理開始
                if( isStart == true )
                {
                    exitFx.SetActive( true );
                }
                break;

        }
    }

    /// <summary>
    /// Ignored while any arrow or the exit button is already down, so only one press is active at a
    /// time. It sets the scroll direction to _id and shrinks the arrow to 0.925, keeping the sign
    /// that mirrors arrows 1 and 3. It then scrolls one step at once.
    /// </summary>
    void OnArrowDown( int _id )//矢印ボタンが押された時の処理
    {
        //矢印ボタンが押されてたら発動しない
        for( int i = 0; i < 4; i++ )
        {
            if( isArrowDown[i] )
            {
                return;
            }
        }
        //終了ボタンが入力中なら発動しない
        if( isExitDown )
        {
            return;
        }
        //状態切り替え（選択しているボタンの識別用）
        panelSelectState = (PanelSelectState)_id;
        float xScale = 1f;
        float yScale = 1f;
        switch( _id )
        {
            case 0:
                xScale = 0.925f;
                yScale = 0.925f;
                break;
            case 1:
                xScale = 0.925f;
                yScale = -0.925f;
                break;
            case 2:
                xScale = 0.925f;
                yScale = 0.925f;
                break;
            case 3:
                xScale = -0.925f;
                yScale = 0.925f;
                break;
        }
        //（押された演出）
        arrowBtn[_id].transform.localScale = new Vector3( xScale, yScale, 1.0f );
        arrowPressed[_id].gameObject.SetActive( true );
        arrowFx[_id].SetActive( true );

        isArrowDown[_id] = true;
        isArowFx[_id] = true;

        //切り替え処理
        DispString( panelSelectState );
    }

    /// <summary>
    /// Before releasing _id, it releases every other arrow still showing its pressed look, and any
    /// lingering exit look. It then does nothing while the exit is held or has fired, or when _id
    /// shows no pressed look. Otherwise it restores the ±1 scale, hides the pressed image and
    /// effect, and clears both flags.
    /// </summary>
    void OnArrowUp( int _id )//矢印ボタンが離された時の処理
    {
        //残っていた場合の処理
        for( int i = 0; i < 4; i++ )
        {
            if( i == _id )
            {
                continue;
            }
            if( isArowFx[i] )
            {
                OnArrowUp( i );
            }
        }
        //終了ボタンが残った矢印演出の場合元に戻す
        if( isExitFx )
        {
            OnExitUp();
        }
        //終了ボタンが入力中なら発動しない
        if( isExitDown )
        {
            return;
        }
        //有効判定を切る
        if( isExit )
        {
            return;
        }
        if( !isArowFx[_id] )
        {
            return;
        }
        float xScale = 1f;
        float yScale = 1f;
        switch( _id )
        {
            case 0:
                xScale = 1.0f;
                yScale = 1.0f;
                break;
            case 1:
                xScale = 1.0f;
                yScale = -1.0f;
                break;
            case 2:
                xScale = 1.0f;
                yScale = 1.0f;
                break;
            case 3:
                xScale = -1.0f;
                yScale = 1.0f;
                break;
        }
        //（離した演出）
        arrowBtn[_id].transform.localScale = new Vector3( xScale, yScale, 1.0f );
        arrowPressed[_id].gameObject.SetActive( false );
        arrowFx[_id].SetActive( false );
        //処理終了
        isArrowDown[_id] = false;
        isArowFx[_id] = false;
    }

    /// <summary>
    /// An unpressed arrow just loses its effect. A pressed arrow that has started repeating keeps
    /// its press, so holding goes on. Otherwise the press is dropped, but its pressed look stays
    /// until OnArrowUp.
    /// </summary>
    public void OnArrowExit( int _id )
    {
        isOnCursor = false;
        //離された時に状態判定切る
        if( !isArrowDown[_id] )
        {
            arrowFx[_id].SetActive( false );
            return;
        }
        if( isArrowDown[_id] && repeatCnt > 0 )
        {
            return;
        }
        isArrowDown[_id] = false;
    }

    /// <summary>
    /// Shows the exit button as pressed and sets isExitDown and isExitFx, unless the exit or an
    /// arrow is already down.
    /// </summary>
    void OnExitDown()//終了ボタンが押された時の処理
    {
        //終了ボタンが押されてたら発動しない
        if( isExitDown )
        {
            return;
        }
        //他のボタン入力中なら発動しない
        for( int i = 0; i < 4; i++ )
        {
            if( isArrowDown[i] )
            {
                return;
            }
        }
        //押された時の演出
        btnExit.transform.localScale = new Vector3( 0.925f, 0.925f, 1.0f );
        exitPressed.gameObject.SetActive( true );
        exitFx.SetActive( true );
        //入力判定
        isExitDown = true;
        isExitFx = true;
    }

    /// <summary>
    /// Releases any arrow still showing its pressed look first. If the exit look is on and isExit
    /// is not yet set, it restores the button and copies isExitDown into isExit. A release while
    /// the press still counts ends the puzzle with a sound; a release after OnExitExit cleared the
    /// press only cancels it.
    /// </summary>
    void OnExitUp()//終了ボタンが離された時の処理
    {
        for( int i = 0; i < 4; i++ )
        {
            if( isArowFx[i] )
            {
                OnArrowUp( i );
            }
        }
        //終了済みなら発動しない
        if( isExit )
        {
            return;
        }
        if( !isExitFx )
        {
            return;
        }
        if( isExitDown )
        {
            SoundPlayer.PlayOnceSE( "SE_CONTSELECT" );
        }
        //離された時の演出
        btnExit.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
        exitPressed.gameObject.SetActive( false );
        exitFx.SetActive( false );
        //有効判定を切る
        isExitFx = false;
        isExit = isExitDown;

    }

    /// <summary>
    /// Leaving the exit button cancels its press only during the input loop; at other times the
    /// press is kept.
    /// </summary>
    public void OnExitExit()
    {
        isOnCursor = false;
        //離された時に状態判定切る
        if( !isExitDown )
        {
            exitFx.SetActive( false );
            return;
        }
        if( state != State.LoopStart )
        {
            return;
        }
        isExitDown = false;
    }

    /// <summary>
    /// Up and Down change nothing but still play the sound. Right and Left rotate midAlphabetIndex
    /// by one with wrap, so 0 going left gives 25, Z, and both rows are rebuilt. Column j, counted
    /// from 1, shows letter i in the middle and letter i + j below. With the index at 1, the first
    /// columns read B over C, then C over E.
    /// </summary>
    void DispString( PanelSelectState _state )//文字列切り替え
    {
        int nextAlphabetIndex = 0;
        SoundPlayer.PlayOnceSE( "SE_CONTSTOP" );
        switch( _state )
        {
            case PanelSelectState.Up:
                break;
            case PanelSelectState.Down:
                break;
            case PanelSelectState.Right:
                //右移動
                midAlphabetIndex = (ALPHABET_NUM + midAlphabetIndex + 1) % ALPHABET_NUM;
                midAlphabet.text = string.Empty;
                botAlphabet.text = string.Empty;
                for( int i = midAlphabetIndex, j = 1; i < midAlphabetIndex + numIndex; i++, j++ )
                {
                    nextAlphabetIndex = (ALPHABET_NUM + i) % ALPHABET_NUM;
                    midAlphabet.text += alphabetString[nextAlphabetIndex] + SPACE;
                    nextAlphabetIndex = (ALPHABET_NUM + nextAlphabetIndex + j) % ALPHABET_NUM;
                    botAlphabet.text += alphabetString[nextAlphabetIndex] + SPACE;
                }
                midAlphabet.text = midAlphabet.text.Remove( midAlphabet.text.Length - 1 );
                botAlphabet.text = botAlphabet.text.Remove( botAlphabet.text.Length - 1 );
                break;
            case PanelSelectState.Left:
                //左移動
                midAlphabetIndex = (ALPHABET_NUM + midAlphabetIndex - 1) % ALPHABET_NUM;
                midAlphabet.text = string.Empty;
                botAlphabet.text = string.Empty;
                for( int i = midAlphabetIndex, j = 1; i < midAlphabetIndex + numIndex; i++, j++ )
                {
                    nextAlphabetIndex = (ALPHABET_NUM + i) % ALPHABET_NUM;
                    midAlphabet.text += alphabetString[nextAlphabetIndex] + SPACE;
                    nextAlphabetIndex = (ALPHABET_NUM + nextAlphabetIndex + j) % ALPHABET_NUM;
                    botAlphabet.text += alphabetString[nextAlphabetIndex] + SPACE;
                }
                midAlphabet.text = midAlphabet.text.Remove( midAlphabet.text.Length - 1 );
                botAlphabet.text = botAlphabet.text.Remove( botAlphabet.text.Length - 1 );
                break;
        }
    }

    /// <summary>
    /// フラグIDを引数に取り、そのID以外の押されているアローの演出を元に戻す
    /// </summary>
    /// <param name="_id">除外するアローのID（マイナスで全て対象）</param>
    void FXHide( int _id )
    {
        // Checks isArrowDown, not isArowFx, so an arrow whose press OnArrowExit dropped keeps its
        // pressed look here.
        for( int i = 0; i < 4; i++ )
        {
            if( i == _id )
            {
                continue;
            }
            //押された
            if( isArrowDown[i] )
            {
                float xScale = 1f;
                float yScale = 1f;
                switch( i )
                {
                    case 0:
                        xScale = 1.0f;
                        yScale = 1.0f;
                        break;
                    case 1:
                        xScale = 1.0f;
                        yScale = -1.0f;
                        break;
                    case 2:
                        xScale = 1.0f;
                        yScale = 1.0f;
                        break;
                    case 3:
                        xScale = -1.0f;
                        yScale = 1.0f;
                        break;
                }
                //（離した演出）
                arrowBtn[i].transform.localScale = new Vector3( xScale, yScale, 1.0f );
                arrowPressed[i].gameObject.SetActive( false );
                arrowFx[i].SetActive( false );
                //処理終了
                isArrowDown[i] = false;
                isArowFx[i] = false;
            }
        }
    }

    /// <summary>
    /// Sets isStart, which also lets OnEnterPanel show hover effects.
    /// </summary>
    public static void IsStart() { Instance.isStart = true; }
    bool GetGameEnd() { return isExit; }
    /// <summary>
    /// True only after the window has closed and the script block is released.
    /// </summary>
    public static bool GetStateFinish() { return Instance.state == State.Finish; }
    /// <summary>
    /// Both run the window's coroutine on Instance, so _Init must have set window first.
    /// </summary>
    public static void Open() { Instance.StartCoroutine( Instance.window._Open() ); }
    public static void Close() { Instance.StartCoroutine( Instance.window._Close() ); }
}

/// <summary>
/// The English password check, as the mini-game manager names it.
/// </summary>
public class Task_PwchkerEN2 : Task_PwchkerEN
{
}
