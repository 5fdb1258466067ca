using DG.Tweening;
using TELRIMEX;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HitAndBlowManager : MonoBehaviour
{
    /*  定数  */
    public const int NUM_MAX = 4;               //入力可能な最大値
    public const int TRY_MAX = 20;              //入力可能回数
    private const float FRAME_WIDTH = 72;       //ロックオン枠の幅
    private const float FRAME_HEIGHT = 80;      //ロックオン枠の高さ

    public static HitAndBlowManager Instance;

    /* 選択できる項目  */
    private enum SelectPanel
    {
        UpArrow1 = 0,           //1桁目の＋ボタン
        DownArrow1 = 1,         //1桁目の‐ボタン
        DispNum1 = 2,           //1桁目の数値表示
        UpArrow2 = 3,           //2桁目の＋ボタン
        DownArrow2 = 4,         //2桁目の‐ボタン
        DispNum2 = 5,           //2桁目の数値表示
        UpArrow3 = 6,           //3桁目の＋ボタン
        DownArrow3 = 7,         //3桁目の‐ボタン
        DispNum3 = 8,           //3桁目の数値表示
        UpArrow4 = 9,           //4桁目の＋ボタン
        DownArrow4 = 10,        //4桁目の‐ボタン
        DispNum4 = 11,          //4桁目の数値表示
        Enter = 12,             //けってい
        Tip = 13,               //てがかり
    }

    private SelectPanel selectPanel;    //現在選択項目

    private FilmWindowBase window;

    /*  シリアライズ  */
    [SerializeField]
    GameObject hitAndBlowPrefab;        //HitAndBlowのプレハブ
    [SerializeField]
    Text[] numText;                     //数値のテキストコンポーネント
    [SerializeField]
    Image[] ArrowSelectUp;              //数値が＋の矢印
    [SerializeField]
    Image[] ArrowSelectDown;            //数値が-の矢印
    [SerializeField]
    MiniGameNumberLigth[] GreenLight;   // Hitの時に光る
    [SerializeField]
    MiniGameNumberLigth[] RedLight;     // BLOWの時に光る
    [SerializeField]
    GameObject tipFX;                   //てがかりボタンのエフェクト
    [SerializeField]
    GameObject tipBtn;                  //てがかりボタンのオブジェクト情報

    private float[] numberPosX = new float[] { 223, 306, 390, 473 };    // ボックス表示位置
    private float numberPosY = 218f;    //ボックス表示位置

    enum eState
    {
        Select,
        Judge,
        Light,
        End,                // 終わった状態
        Clear,              // 正解を当てた状態
        Cleared,            // 正解表示が完了したときの状態
        Closed,             // 正解後、閉じたときの状態
    };

    private eState state;

    /* 数値  */
    public int[] masterNum;     //入力された数値を格納
    private int[] ansNum;       //      正解の数値を格納
    private int[] selectNum;    //      表示する数値テキストを格納  
    private int selectIndex;    //      ▲▼ボタンのインデックス番号用の変数
    private int hitNum;         //      一致数用の変数
    private int blowNum;        //      一致場所不一致数用の変数
    private int tryNum;         //      試行回数用の変数
    private float blinkTime;    //      解答欄数値点滅処理用の変数

    /* フラグ  */
    private bool isSameCheck;   //は同じ数字があるかどうか確認するためのフラグ
    private bool isCancel;      //キャンセルフラグ
    private bool isInit;        //初期化フラグ
    private bool isMaster;      //バッチリ正解したかどうか判断するフラグ

    private bool isEnterEnter;  //けっていにカーソルが合っているかどうか判断するフラグ
    private bool isTipEnter;    //てがかりにカーソルが合っているかどうか判断するフラグ

    private int oldSelect;      // 前回選択していた桁

    /* てがかり演出用の変数   */
    private static Rect rect;
    private Vector2 curPos;
    private float dx;
    private float dy;
    private bool isCheat;
    private bool isAutoAns;

    private bool isOnCursor;                    // カーソルが押せる場所にいるかどうか

    private static bool isStart;                // 開始フラグ
    private static int funcNum;                 // ブロック番号

    public static void SetIsStart()
    {
        funcNum = ScriptManager.SetBlock(true, -1);
        isStart = true;
        rect = new Rect(0, 0, FRAME_WIDTH, FRAME_HEIGHT);
    }


    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        HitAndBlow();
    }

    void Update()
    {
    }

    /// <summary>
    /// HitAndBlowを起動する。
    /// </summary>
    public static void HitAndBlow()
    {
        Instance.StartCoroutine(Instance._HitAndBlow());
    }

    /// <summary>
    /// 初期化して、HitAndBlowを起動する
    /// </summary>
    /// <returns></returns>
    private IEnumerator _HitAndBlow()
    {
        isInit = false;             //初期化完了するのまでフラグはfalseにする
        StartCoroutine(Init());     //初期化処理を呼ぶ

        //処理：初期化が完了するまで待つ
        while (!isInit)
        {
            yield return null;
        }

        //処理：初期化してからHitAndBlowUIの処理を開始する
        Draw();
    }

    /// <summary>
    /// 初期値を設定用のコルテーン
    /// </summary>
    /// <returns></returns>
    private IEnumerator Init()
    {
        //処理：1フレーム待つ
        yield return null;

        /* 初期化 */
        // MiniGameWindowを設定
        window = MiniGameManager.Instance.window;
        window._SetWH(768f, 768f, true);
        curPos = window.GetWindowXY();

        /* てがかり演出用の変数   */
        dx = 227;
        dy = 215;

        /* 初期値を設定   */
        isStart = false;
        isCheat = false;

        state = eState.Select;

        hitNum = 0;
        blowNum = 0;
        tryNum = 0;

        blinkTime = 0;

        oldSelect = 0;

        isCancel = false;

        //数値を初期化
        selectNum = new int[4];
        ansNum = new int[4];
        for (int i = 0; i < NUM_MAX; i++)
        {
            selectNum[i] = 0;
            ansNum[i] = 0;
        }
        isMaster = false;

        // ランダムに設定
        for (int i = 0; i < 4; i++)
        {
            ansNum[i] = (int)Random.Range(0f, 9);
            for (int j = 0; j < i; j++)
            {
                if (ansNum[i] == ansNum[j])
                {
                    i--;
                    break;
                }
            }
        }

        // どんな状況で終わったかを表示所に知らせる
        MiniGameManager.SetResult(0);

        NumSameCheck();

        //初期化完了フラグを立てる
        isInit = true;
        yield break;
    }

    /// <summary>
    /// HitAndBlowUIを開いて、処理ループを開始する
    /// </summary>
    public void Draw()
    {
        //処理：処理ループのコルテーンを開始
        Instance.StartCoroutine(Instance._Draw());
    }

    /// <summary>
    ///  HitAndBlowUIの処理ループ
    /// </summary>
    /// <returns></returns>
    private IEnumerator _Draw()
    {
        yield return null;

        //処理:ウィンドウを開いて、開き終わるまで待つ
        Open();
        while (window.GetState() != FilmWindowBase.State.WINDOW_OPENED)
        {
            yield return null;
        }

        //処理:MiniGameManagerのブロックを解除する
        ScriptManager.SetBlock(false, MiniGameManager.funcNum);

        /* 開いた直後にキーボード処理が効かないように */
        while (!isStart)
        {
            yield return null;
        }

        //処理：最初は1の桁に合わせる
        curPos = window.GetWindowXY();
        rect = new Rect(SilverCalc.LockonOriginX(curPos.x + numberPosX[0]), SilverCalc.LockonOriginY(-1.0f * curPos.y - numberPosY) - FRAME_HEIGHT, FRAME_WIDTH, FRAME_HEIGHT);
        SilverLockonManager.Lockon(rect);

        //処理:ゲームが終わるまでループする
        while (!GameEnd())
        {
            OnClickCancel();

            switch (state)
            {
                //処理：mouseとkeyboard入力待ち受け！
                case eState.Select:
                    KeyboardInput();
                    break;

                //処理:決定されたら判定する
                case eState.Judge:
                    Judge();
                    break;

                //処理：判定終わったら、ランプ演出
                case eState.Light:
                    //hitの光る演出
                    for (int i = 0; i < hitNum; i++)
                    {
                        float time = 0f;
                        float alpha = 0f;
                        Image image = GreenLight[i].transform.GetChild(0).GetComponent<Image>();

                        //ランプの時間がリセットされるまで待つ
                        while (GreenLight[i].GetTime() != 0)
                        {
                            yield return null;
                        }

                        //処理：ランプを表示
                        GreenLight[i].gameObject.SetActive(true);

                        //処理：前のランプの時間に合わせる
                        if (i > 0) GreenLight[i].SetTime(GreenLight[i - 1].GetTime());

                        //処理：α値を0から1まで時間をかけてアニメーションさせる
                        while (time <= 1)
                        {
                            alpha = Mathf.Lerp(0, 1, time);
                            image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
                            time += Time.deltaTime * 2;
                            yield return null;
                        }
                    }

                    //処理：全桁正解したら、正解の効果音を流す
                    if (hitNum == 4)
                    {
                        SoundPlayer.PlayOnce("Sound/SE_SEIKAI", 1f, 1f);
                    }

                    //blowの光る演出
                    for (int i = 0; i < blowNum; i++)
                    {
                        float time = 0f;
                        float alpha = 0f;

                        Image image = RedLight[i].transform.GetChild(0).GetComponent<Image>();
                        while (RedLight[i].GetTime() != 0)
                        {
                            yield return null;
                        }
                        RedLight[i].gameObject.SetActive(true);
                        RedLight[i].SetTime(GreenLight[i].GetTime());
                        if (i > 0) RedLight[i].SetTime(RedLight[i - 1].GetTime());
                        while (time <= 1)
                        {
                            alpha = Mathf.Lerp(0, 1, time);
                            image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
                            time += Time.deltaTime * 2;
                            yield return null;
                        }
                    }

                    yield return null;

                    // 最大試行で終了
                    if (tryNum == TRY_MAX)
                    {
                        state = eState.End;
                    }

                    //処理：全桁正解なら、ランプが光るまで待ってからクリアにする
                    if (hitNum == 4)
                    {
                        while (GreenLight[0].GetAlpha() <= 0.9f)
                        {
                            yield return null;
                        }

                        // どんな状況で終わったかを表示所に知らせる
                        MiniGameManager.SetResult(1);
                        state = eState.Clear;
                    }

                    //処理：EndでもClearでもなければ、入力待ちに戻す
                    if (state != eState.End && state != eState.Clear)
                    {
                        state = eState.Select;
                        hitNum = 0;
                        blowNum = 0;
                        SoundPlayer.PlayOnceSE("SE_BUZZ", 1f, 1f);  // 失敗音
                    }
                    break;

                //処理：実際に正解の場合、正解の演出
                case eState.Clear:
                    float timer = 0f;
                    for (int j = 0; j < 4; j++)
                    {
                        SoundPlayer.PlayOnceSE("SE_SEIKAI", 1f, 1f);

                        //光は4つ光る用
                        for (int i = 0; i < 4; i++)
                        {
                            GreenLight[i].ShineOneShot(0.5f);
                        }

                        timer = 0f;

                        while (timer < 0.5f)
                        {
                            yield return null;
                            timer += Time.deltaTime;
                        }
                    }


                    if (!isMaster && tryNum <= 5 && !isCheat)
                    {
                        #if !WEB
                        // 実績解除
                        SteamStatsAndAchievements.Instance.UnlockAchievement(SteamStatsAndAchievements.Achievement.ACH_HIT_AND_BLOW.ToString());
                        #endif
                    }

                    state = eState.Cleared;
                    break;
            }

            yield return null;
        }

        //処理：ゲームが終わったら、ウィンドウを閉じる
        SilverLockonManager.Hide();
        Close();

        //処理：ウィンドウが閉じるまで待つ
        while (window.GetState() != FilmWindowBase.State.WINDOW_NONE)
        {
            yield return null;
        }

        yield return null;

        //処理：ブロックを解除する
        ScriptManager.SetBlock(false, funcNum);

        state = eState.Closed;
    }

    private void KeyboardInput()
    {
        //処理：てがかりを押していたら、入力停止する
        if (isAutoAns)
        {
            return;
        }

        //エンターで決定
        if (SilverInput.GetButtonDown("SubmitKeyOnly"))
        {
            if (selectPanel == SelectPanel.Tip)
            {
                OnClickTip();
            }
            else
            {
                // 値が全部違うならエンター処理
                if (!isSameCheck)
                {
                    ClearLight();
                    state = eState.Judge;
                    SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
                }
            }
        }

        //スペースで決定
        else if (SilverInput.GetButtonDown("Submit"))
        {
            //カーソルが押せる場所にいないなら返す
            if (!isOnCursor)
            {
                return;
            }

            //エンターか決定かてがかりが選択されている場合、クリック処理
            if (isEnterEnter)
            {
                OnClickEnter();
            }
            else if (isTipEnter)
            {
                OnClickTip();
            }
            else
            {
                switch (selectPanel)
                {
                    case SelectPanel.UpArrow1:
                        OnClickArrowUp(0);
                        break;
                    case SelectPanel.DownArrow1:
                        OnClickArrowDown(0);
                        break;
                    case SelectPanel.DispNum1:
                        OnClickNumber(0);
                        break;
                    case SelectPanel.UpArrow2:
                        OnClickArrowUp(1);
                        break;
                    case SelectPanel.DownArrow2:
                        OnClickArrowDown(1);
                        break;
                    case SelectPanel.DispNum2:
                        OnClickNumber(1);
                        break;
                    case SelectPanel.UpArrow3:
                        OnClickArrowUp(2);
                        break;
                    case SelectPanel.DownArrow3:
                        OnClickArrowDown(2);
                        break;
                    case SelectPanel.DispNum3:
                        OnClickNumber(2);
                        break;
                    case SelectPanel.UpArrow4:
                        OnClickArrowUp(3);
                        break;
                    case SelectPanel.DownArrow4:
                        OnClickArrowDown(3);
                        break;
                    case SelectPanel.DispNum4:
                        OnClickNumber(3);
                        break;
                    case SelectPanel.Enter:
                        OnClickEnter();
                        break;
                }
            }
        }

        //上で数値上昇
        else if (SilverInput.GetButtonDown("up"))
        {
            if (!isTipEnter && selectIndex < NUM_MAX)
            {
                selectPanel = GetUpArrowNum(selectIndex);
                AddNum();
            }
        }

        //下で数値下降
        else if (SilverInput.GetButtonDown("down"))
        {
            if (!isTipEnter && selectIndex < NUM_MAX)
            {
                selectPanel = GetDownArrowNum(selectIndex);
                SubNum();
            }
        }

        //左で左に移動
        else if (SilverInput.GetButtonDown("left"))
        {
            //選択中の書いている色
            Color cb = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 1f);
            //非選択中の書いている色
            Color cw = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 0.58823529411764705882352941176471f);

            //端だったら
            if (selectIndex == 4)
            {
                if (isTipEnter)
                {
                    isTipEnter = false;
                    tipFX.SetActive(false);
                }

                //インデックスを引く
                selectIndex--;
                //インデックスに合わせた上矢印の色変更
                ArrowSelectUp[selectIndex].color = cb;
                //インデックスに合わせた下矢印の色変更
                ArrowSelectDown[selectIndex].color = cb;
                SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);

                //判定用にpanelに入れておく
                selectPanel = GetDispNum(selectIndex);

                //座標移動させる
                curPos = window.GetWindowXY();
                rect = new Rect(SilverCalc.LockonOriginX(curPos.x + numberPosX[selectIndex]), SilverCalc.LockonOriginY(-1.0f * curPos.y - numberPosY) - FRAME_HEIGHT, FRAME_WIDTH, FRAME_HEIGHT);
                SilverLockonManager.MoveTo(rect);
            }
            else if (selectIndex > 0)
            {
                //元いたインデックスの上矢印色変更
                ArrowSelectUp[selectIndex].color = cw;
                //元いたインデックスの下矢印色変更
                ArrowSelectDown[selectIndex].color = cw;

                //インデックスを引く
                selectIndex--;
                //インデックスに合わせた上矢印の色変更
                ArrowSelectUp[selectIndex].color = cb;
                //インデックスに合わせた下矢印の色変更
                ArrowSelectDown[selectIndex].color = cb;
                SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);

                //判定用にpanelに入れておく
                selectPanel = GetDispNum(selectIndex);

                //座標変更
                curPos = window.GetWindowXY();
                rect = new Rect(SilverCalc.LockonOriginX(curPos.x + numberPosX[selectIndex]), SilverCalc.LockonOriginY(-1.0f * curPos.y - numberPosY) - FRAME_HEIGHT, FRAME_WIDTH, FRAME_HEIGHT);
                SilverLockonManager.MoveTo(rect);
            }
        }

        //右で右に移動
        else if (SilverInput.GetButtonDown("right"))
        {
            Color cb = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 1f);
            Color cw = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 0.58823529411764705882352941176471f);


            if (selectIndex < 3)
            {
                ArrowSelectUp[selectIndex].color = cw;
                ArrowSelectDown[selectIndex].color = cw;
                selectIndex++;
                ArrowSelectUp[selectIndex].color = cb;
                ArrowSelectDown[selectIndex].color = cb;
                SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);

                selectPanel = GetDispNum(selectIndex);

                curPos = window.GetWindowXY();
                rect = new Rect(SilverCalc.LockonOriginX(curPos.x + numberPosX[selectIndex]), SilverCalc.LockonOriginY(-1.0f * curPos.y - numberPosY) - FRAME_HEIGHT, FRAME_WIDTH, FRAME_HEIGHT);
                SilverLockonManager.MoveTo(rect);
            }
            //てがかりの位置
            else if (selectIndex == 3)
            {
                SilverLockonManager.Hide();
                ArrowSelectUp[selectIndex].color = cw;
                ArrowSelectDown[selectIndex].color = cw;
                selectIndex++;
                SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);

                selectPanel = GetDispNum(selectIndex);

                isTipEnter = true;
                tipFX.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 入力された数値が同じかどうかを判断
    /// </summary>
    private void NumSameCheck()
    {
        Color cw = new Color(0.827451f, 0.81568627f, 0.74117647f, 1f);
        Color cb = new Color(0.3764706f, 0.3764706f, 0.3764706f, 1f);

        isSameCheck = false;
        isMaster = false;

        //全部initと同じ色に変更
        for (int i = 0; i < NUM_MAX; i++)
        {
            numText[i].color = cw;
        }

        //1桁目と2桁目が同じ
        if (selectNum[0] == selectNum[1])
        {
            numText[0].color = cb;
            numText[1].color = cb;
            isSameCheck = true;
        }
        //1桁目と3桁目が同じ
        if (selectNum[0] == selectNum[2])
        {
            numText[0].color = cb;
            numText[2].color = cb;
            isSameCheck = true;
        }
        //1桁目と4桁目が同じ
        if (selectNum[0] == selectNum[3])
        {
            numText[0].color = cb;
            numText[3].color = cb;
            isSameCheck = true;
        }

        //2桁目と3桁目が同じ
        if (selectNum[1] == selectNum[2])
        {
            numText[1].color = cb;
            numText[2].color = cb;
            isSameCheck = true;
        }
        //2桁目と4桁目が同じ
        if (selectNum[1] == selectNum[3])
        {
            numText[1].color = cb;
            numText[3].color = cb;
            isSameCheck = true;
        }
        //3桁目と4桁目が同じ
        if (selectNum[2] == selectNum[3])
        {
            numText[2].color = cb;
            numText[3].color = cb;
            isSameCheck = true;
        }

        //入力した数値がmasterNumと全部同じ(バッチリ正解)だったら、通常の色に戻す
        if (selectNum[0] == masterNum[0] && selectNum[1] == masterNum[1]
            && selectNum[2] == masterNum[2] && selectNum[3] == masterNum[3])
        {
            isSameCheck = false;
            isMaster = true;
            for (int i = 0; i < NUM_MAX; i++)
            {
                numText[i].color = cw;
            }
        }
    }

    /// <summary>
    /// 判定する
    /// </summary>
    private void Judge()
    {
        for (int i = 0; i < NUM_MAX; i++)
        {
            //判定開始。。。
            //同じインデックスの数値が一致していたら、hit加点する
            if (selectNum[i] == ansNum[i])
            {
                hitNum += 1;
            }
            //hitじゃなかったら
            else
            {
                for (int j = 0; j < NUM_MAX; j++)
                {
                    //同じ位置は飛ばす
                    if (i == j)
                    {
                        continue;
                    }
                    //別の位置の正解の数値と一致してるかどうか数える
                    if (selectNum[i] == ansNum[j])
                    {
                        blowNum += 1;
                    }
                }
            }
        }

        //バッチリ正解だったら、全桁hitにする
        if (isMaster)
        {
            hitNum = 4;
            blowNum = 0;
        }

        //判定終わったら、試行回数加点
        tryNum += 1;
        state = eState.Light;
    }

    /// <summary>
    /// Hitの時に光るやつ（ランプ演出＋色の変更）をリセット
    /// </summary>
    private void ClearLight()
    {
        for (int j = 0; j < NUM_MAX; j++)
        {
            GreenLight[j].OnDisable();
            RedLight[j].OnDisable();
            GreenLight[j].ZeroClear();
            RedLight[j].ZeroClear();
            GreenLight[j].gameObject.SetActive(false);
            RedLight[j].gameObject.SetActive(false);

            for (int i = 0; i < 2; i++)
            {
                GreenLight[j].transform.GetChild(i).GetComponent<Image>().color = new Color(GreenLight[j].transform.GetChild(i).GetComponent<Image>().color.r,
                                                                                            GreenLight[j].transform.GetChild(i).GetComponent<Image>().color.g,
                                                                                            GreenLight[j].transform.GetChild(i).GetComponent<Image>().color.b, i);

                RedLight[j].transform.GetChild(i).GetComponent<Image>().color = new Color(RedLight[j].transform.GetChild(i).GetComponent<Image>().color.r,
                                                                                            RedLight[j].transform.GetChild(i).GetComponent<Image>().color.g,
                                                                                            RedLight[j].transform.GetChild(i).GetComponent<Image>().color.b, i);
            }
        }
    }

    /// <summary>
    /// キャンセルフラグを立てる関数
    /// </summary>
    private void OnClickCancel()
    {
        if (SilverInput.GetButtonDown("Cancel"))
        {
            isCancel = true;
            SoundPlayer.PlayOnceSE("SE_CANCEL", 1f, 1f);
        }
    }

    /// <summary>
    /// ゲーム終了かどうか判断するメソッド
    /// </summary>
    /// <returns></returns>
    private bool GameEnd()
    {
        //正解表示が完了した
        if (state == eState.Cleared)
        {
            return true;
        }
        //試行回数終了
        else if (state == eState.End)
        {
            return true;
        }
        //キャンセルした
        else if (isCancel)
        {
            return true;
        }
        return false;
    }

    public bool GetIsFin()
    {
        if (state == eState.Closed)
        {
            return true;
        }
        return false;
    }

    /* windows出現演出   */
    public static void Open()
    {
        Instance.StartCoroutine(Instance.window._Open());
    }

    /* windows消える演出 */
    public static void Close()
    {
        Instance.StartCoroutine(Instance.window._Close());
    }

    /* 数値選択の▲を押した時 */
    public void OnClickArrowUp(int _index)
    {
        // 開いた直後にキーボード処理が効かないように
        if (!isStart)
        {
            return;
        }
        // 解答結果を表示中にキーボード処理が効かないように
        if (state != eState.Select)
        {
            return;
        }
        // 数値選択を停止
        if (isAutoAns)
        {
            return;
        }
        selectIndex = _index;
        // 前と同じ桁なら数値だけ変更する
        if (oldSelect == selectIndex)
        {
            AddNum();
        }
        else
        {
            Color cb = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 1f);
            Color cw = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 0.58823529411764705882352941176471f);
            ArrowSelectUp[oldSelect].color = cw;
            ArrowSelectDown[oldSelect].color = cw;
            ArrowSelectUp[selectIndex].color = cb;
            ArrowSelectDown[selectIndex].color = cb;
            AddNum();
            oldSelect = selectIndex;

            curPos = window.GetWindowXY();
            rect = new Rect(SilverCalc.LockonOriginX(curPos.x + numberPosX[selectIndex]), SilverCalc.LockonOriginY(-1.0f * curPos.y - numberPosY) - FRAME_HEIGHT, FRAME_WIDTH, FRAME_HEIGHT);
            SilverLockonManager.MoveTo(rect);
        }
    }

    /// <summary>
    /// 数値選択の▼を押した時
    /// </summary>
    /// <param name="_index"></param>
    public void OnClickArrowDown(int _index)
    {
        // 開いた直後にキーボード処理が効かないように
        if (!isStart)
        {
            return;
        }
        // 解答結果を表示中にキーボード処理が効かないように
        if (state != eState.Select)
        {
            return;
        }
        // 数値選択を停止
        if (isAutoAns)
        {
            return;
        }
        selectIndex = _index;

        if (oldSelect == selectIndex)
        {
            SubNum();
        }
        else
        {
            Color cb = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 1f);
            Color cw = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 0.58823529411764705882352941176471f);
            ArrowSelectUp[oldSelect].color = cw;
            ArrowSelectDown[oldSelect].color = cw;
            ArrowSelectUp[selectIndex].color = cb;
            ArrowSelectDown[selectIndex].color = cb;
            SubNum();
            oldSelect = selectIndex;

            curPos = window.GetWindowXY();
            rect = new Rect(SilverCalc.LockonOriginX(curPos.x + numberPosX[selectIndex]), SilverCalc.LockonOriginY(-1.0f * curPos.y - numberPosY) - FRAME_HEIGHT, FRAME_WIDTH, FRAME_HEIGHT);
            SilverLockonManager.MoveTo(rect);
        }
    }

    /// <summary>
    /// 数値を押した時
    /// </summary>
    /// <param name="_index"></param>
    public void OnClickNumber(int _index)
    {
        // 開いた直後にキーボード処理が効かないように
        if (!isStart)
        {
            return;
        }
        // 解答結果を表示中にキーボード処理が効かないように
        if (state != eState.Select)
        {
            return;
        }
        // 数値選択を停止
        if (isAutoAns)
        {
            return;
        }
        selectIndex = _index;

        //選択する桁が切り替わったら、その桁の上下の矢印を黄色くする
        if (oldSelect != selectIndex)
        {
            Color cb = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 1f);
            Color cw = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 0.58823529411764705882352941176471f);
            ArrowSelectUp[oldSelect].color = cw;
            ArrowSelectDown[oldSelect].color = cw;
            ArrowSelectUp[selectIndex].color = cb;
            ArrowSelectDown[selectIndex].color = cb;
            oldSelect = selectIndex;
            SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);

            curPos = window.GetWindowXY();
            rect = new Rect(SilverCalc.LockonOriginX(curPos.x + numberPosX[selectIndex]), SilverCalc.LockonOriginY(-1.0f * curPos.y - numberPosY) - FRAME_HEIGHT, FRAME_WIDTH, FRAME_HEIGHT);
            SilverLockonManager.MoveTo(rect);
        }
    }

    /// <summary>
    /// 「けってい」を押した時
    /// </summary>
    public void OnClickEnter()
    {
        //技術メモ：MouseがPANEL上に行くためのフラグ
        isOnCursor = true;
        // 開いた直後にキーボード処理が効かないように
        if (!isStart)
        {
            return;
        }
        // 押せるかどうか判断
        if (isSameCheck || state != eState.Select)
        {
            return;
        }
        // 数値選択を停止
        if (isAutoAns)
        {
            return;
        }
        //ランプをリセットする
        ClearLight();
        state = eState.Judge;
        SoundPlayer.PlayOnceSE("SE_ENTER2", 1f, 1f);
    }

    /// <summary>
    /// MOUSE選択の場合、選択項目を格納するメソッド
    /// </summary>
    /// <param name="_id"></param>
    public void OnSelectPanel(int _id)
    {
        //技術メモ：MouseがPANEL上に行くためのフラグ
        isOnCursor = true;
        // 開いた直後にキーボード処理が効かないように
        if (!isStart)
        {
            return;
        }
        // 解答結果を表示中にキーボード処理が効かないように
        if (state != eState.Select)
        {
            return;
        }
        // 数値選択を停止
        if (isAutoAns)
        {
            return;
        }

        selectPanel = (SelectPanel)_id;

        if (_id == 12)
        {
            isEnterEnter = true;
        }
        else if (_id == 13)
        {
            isTipEnter = true;
            tipFX.SetActive(true);
        }
    }

    /// <summary>
    /// PANELを離れる時に起動するメソッド
    /// </summary>
    public void ExitPanel()
    {
        isOnCursor = false;
    }

    /// <summary>
    /// ENTERを離れる時に起動するメソッド
    /// </summary>
    public void OnEnterExit()
    {
        isOnCursor = false;

        // 実際に始まる前に無効とする
        if (!isStart)
        {
            return;
        }
        if (!isEnterEnter)
        {
            return;
        }
        isEnterEnter = false;
    }

    /// <summary>
    /// 手がかりを離れる時に起動するメソッド
    /// </summary>
    public void OnTipExit()
    {
        isOnCursor = false;
        tipFX.SetActive(false);

        // 実際に始まる前に無効とする
        if (!isStart)
        {
            return;
        }
        if (!isTipEnter)
        {
            return;
        }
        isTipEnter = false;
    }

    /// <summary>
    /// 選択項目の値を取り出す用メソッド:上矢印返すメソッド
    /// </summary>
    /// <param name="_panel"></param>
    /// <returns></returns>
    private SelectPanel GetUpArrowNum(int _panel)
    {
        switch (_panel)
        {
            case 0:
                return SelectPanel.UpArrow1;
            case 1:
                return SelectPanel.UpArrow2;
            case 2:
                return SelectPanel.UpArrow3;
            case 3:
                return SelectPanel.UpArrow4;
        }
        return SelectPanel.Enter;
    }

    /// <summary>
    /// 選択項目の値を取り出す用メソッド:下矢印返すメソッド
    /// </summary>
    /// <param name="_panel"></param>
    /// <returns></returns>
    private SelectPanel GetDownArrowNum(int _panel)
    {
        switch (_panel)
        {
            case 0:
                return SelectPanel.DownArrow1;
            case 1:
                return SelectPanel.DownArrow2;
            case 2:
                return SelectPanel.DownArrow3;
            case 3:
                return SelectPanel.DownArrow4;
        }
        return SelectPanel.Enter;
    }

    /// <summary>
    /// 選択項目の値を取り出す用メソッド:数値取り出すメソッド
    /// </summary>
    /// <param name="_panel"></param>
    /// <returns></returns>
    private SelectPanel GetDispNum(int _panel)
    {
        switch (_panel)
        {
            case 0:
                return SelectPanel.DispNum1;
            case 1:
                return SelectPanel.DispNum2;
            case 2:
                return SelectPanel.DispNum3;
            case 3:
                return SelectPanel.DispNum4;
            case 4:
                return SelectPanel.Tip;
        }
        return SelectPanel.Enter;
    }


    private void OnClickTip()
    {
        StartCoroutine(_OnClickTip());
    }

    /// <summary>
    /// てがかり：数値をシャッフルしながら、正解を1桁ずつ表示する演出
    /// </summary>
    /// <returns></returns>
    private IEnumerator _OnClickTip()
    {
        //演出開始＋他の操作無効化
        isCheat = true;
        isAutoAns = true;
        StartCoroutine(ClickTipBtn());
        SilverLockonManager.Hide();

        selectIndex = 0;
        Color cw = new Color(0.3764706f, 0.3764706f, 0.3764706f, 1f);
        for (int i = 0; i < NUM_MAX; i++)
        {
            numText[i].color = cw;
        }

        float hoge = 0f;
        int[] num = { 0, 3, 3, 0 };

        while (selectIndex < 4)
        {
            //経過時間を加算
            hoge += Time.deltaTime;

            //効果音
            SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);

            //未確定の桁に前と別の数値を入れる
            for (int i = 3; i >= selectIndex; i--)
            {
                int temp = Random.Range(0, 9);
                while (temp == num[i])
                {
                    temp = Random.Range(0, 9);
                }
                num[i] = temp;
                numText[i].text = num[i].ToString();
            }

            //一定時間ごとに1桁ずつ確定する
            if (hoge >= 0.6f)
            {
                hoge = 0f;

                SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1f, 1f);

                //確定した桁に正解を表示
                Color cn = new Color(0.827451f, 0.81568627f, 0.74117647f, 1f);
                numText[selectIndex].color = cn;
                selectNum[selectIndex] = ansNum[selectIndex];
                numText[selectIndex].text = selectNum[selectIndex].ToString();
                selectIndex += 1;
            }

            yield return new WaitForSeconds(0.02f);
        }

        NumSameCheck();

        //1桁目にロックオン枠を移動
        selectIndex = 0;
        curPos = window.GetWindowXY();
        rect = new Rect(SilverCalc.LockonOriginX(curPos.x + numberPosX[selectIndex]), SilverCalc.LockonOriginY(-1.0f * curPos.y - numberPosY) - FRAME_HEIGHT, FRAME_WIDTH, FRAME_HEIGHT);
        SilverLockonManager.MoveTo(rect);

        //ロックオン枠の表示が終わるまで待つ
        while (SilverLockonManager.GetState() != SilverLockonRect.State.Drawed)
        {
            yield return null;
        }

        //1桁目を選択状態にする
        Color cb = new Color(0.98823529411764705882352941176471f, 0.65490196078431372549019607843137f, 0.12941176470588235294117647058824f, 1f);
        selectPanel = GetDispNum(selectIndex);
        ArrowSelectUp[selectIndex].color = cb;
        ArrowSelectDown[selectIndex].color = cb;

        //操作できるようにする
        isAutoAns = false;
    }

    /// <summary>
    /// てがかりボタン演出＆通常の状態に戻るコルテーン
    /// </summary>
    /// <returns></returns>
    private IEnumerator ClickTipBtn()
    {
        tipBtn.transform.localScale = new Vector3(0.925f, 0.925f, 1);
        tipFX.SetActive(true);

        yield return new WaitForSeconds(0.1f);
        tipBtn.transform.localScale = new Vector3(1, 1, 1);
        if (!isTipEnter)
        {
            tipFX.SetActive(false);
        }
    }

    /// <summary>
    /// 数値加算するメソッド
    /// </summary>
    private void AddNum()
    {
        int temp = selectNum[selectIndex];  //選択している数値のところを取り
        temp++;                             // 加算
        selectNum[selectIndex] = (10 + temp) % 10;              //数値を０〜９に収める処理。temp = 10なら、余りは0.

        numText[selectIndex].text = selectNum[selectIndex].ToString();      //ボックスに表示する
        NumSameCheck();
        SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
    }

    /// <summary>
    /// 数値減算するメソッド
    /// </summary>
    private void SubNum()
    {
        int temp = selectNum[selectIndex];  //選択している数値のところを取り
        temp--;                             // 減算
        selectNum[selectIndex] = (10 + temp) % 10;              //数値を０〜９に収める処理。temp = -1なら、余りは9.

        numText[selectIndex].text = selectNum[selectIndex].ToString();      //ボックスに表示する
        NumSameCheck();
        SoundPlayer.PlayOnceSE("SE_CONTSTOP", 1f, 1f);
    }
}
