/*
 * Plays a melt effect in which each black RawImage grows taller at its own random speed until
 * every image has passed a height limit. TaskMelt starts a coroutine that runs _Init and waits for
 * its isInit flag, then starts a second coroutine. That coroutine waits until IsStart(true), calls
 * Melt once per frame, and sets the state to End when Melt reports that all images are done. _Init
 * resets isStart to false, so an IsStart(true) sent before initialization finishes is lost.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MeltManager : MonoBehaviour {
    //--------------------状態--------------------
    //----->
    public enum State {
        Start,
        End,
    }
    //----->終わり
    //--------------------

    //--------------------定数--------------------
    //----->
    private const float MIN_SPEED = 35.0f;
    /// <summary>
    /// This is the sizeDelta height at which an image stops growing and counts as finished.
    /// </summary>
    private const float LOW_LIMIT = 1400.0f;
    /// <summary>
    /// Each image gets a speed of Random.Range(RAM_MIN, RAM_MAX) plus MIN_SPEED, which is 45 to 110
    /// height units per second. At 100 units per second, an image starting at height 0 needs about
    /// 14 seconds to pass LOW_LIMIT.
    /// </summary>
    private const float RAM_MIN = 10.0f;
    private const float RAM_MAX = 75.0f;
    //----->終わり
    //--------------------

    //--------------------インスタンス--------------------
    public static MeltManager Instance;
    //----->終わり
    //--------------------

    //--------------------変数--------------------
    [SerializeField]
    private RawImage[] black;
    //----->スピード
    private bool[] isPaly;
    /// <summary>
    /// Each entry pairs by index with black, and is rebuilt with new random values on every run.
    /// </summary>
    private float[] speed;
    //----->へんすう
    private State state;
    private bool isStart;

    //----->初期化完了
    private bool isInit;
    //----->終わり
    //--------------------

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

    //--------------------初期化--------------------
    private IEnumerator _Init() {
        state = State.Start;
        isStart = false;
        isPaly = new bool[black.Length];
        speed = new float[black.Length];
        for(int n = 0; n < black.Length; n++) {
            isPaly[n] = true;
            float r = Random.Range(RAM_MIN, RAM_MAX);
            speed[n] = r + MIN_SPEED;
        }
        // The wait of one frame means isInit turns true at the earliest one frame after TaskMelt.
        yield return null;
        isInit = true;
    }
    //--------------------

    //--------------------メイン処理--------------------
    /// <summary>
    /// MeltManager全体の処理
    /// </summary>
    //---->
    public static void TaskMelt() {
        Instance.StartCoroutine(Instance._TaskMelt());
    }
    private IEnumerator _TaskMelt() {
        // Clears isInit so that the wait below cannot pass on a true value left over from an
        // earlier run.
        isInit = false;
        Instance.StartCoroutine(_Init());
        while (!isInit) {
            yield return null;
        }
        //初期化が終わったら
        MeltUpate();
    }
    //----->終わり

    //----->以下サブ
    private void MeltUpate() {
        Instance.StartCoroutine(_MeltUpdate());
    }
    private IEnumerator _MeltUpdate() {
        while (!isStart) {
            yield return null;
        }
        while (!Melt()) {
            yield return null;
        }
        state = State.End;
        yield break;
    }
    /// <summary>
    /// Returns true only once every image is past LOW_LIMIT. An image that crosses the limit in
    /// this call counts as done right away, and an empty black array gives true at once.
    /// </summary>
    private bool Melt() {
        bool f = true;
        for (int n = 0; n < black.Length; n++) {
            if (!isPaly[n]) {
                continue;
            }
            // Only the height changes, by speed times the frame time; the width is kept.
            black[n].GetComponent<RectTransform>().sizeDelta =
                new Vector2(black[n].GetComponent<RectTransform>().sizeDelta.x, black[n].GetComponent<RectTransform>().sizeDelta.y + speed[n] * Time.deltaTime);
            float h = black[n].GetComponent<RectTransform>().sizeDelta.y;
            if (h > LOW_LIMIT) {
                isPaly[n] = false;
            } else {
                f = false;
            }
        }
        return f;
    }
    //----->終わり
    //--------------------

    //--------------------状態返答--------------------
    public static State GetState() {
        // Start is also the default value, so this reads Start before any run and while a run is
        // in progress.
        return Instance.state;
    }
    public static void IsStart(bool _start) {
        Instance.isStart = _start;
    }
    //--------------------
}
