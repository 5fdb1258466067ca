/*
 * Runs a timed three-choice quiz in a window that exists as one shared instance. Build loads the
 * prefab once, parents it under the message window manager and hides it; Awake loads every
 * question from a JSON resource into a dictionary keyed by tag. The static B methods are the entry
 * points: ShowQuestionB scales the window in with the chosen question, and StartB (or autoStart)
 * runs Operate, which reads input until an answer is executed or the time limit passes. Each phase
 * blocks the script manager with SetBlock(true) and releases it with the returned index when its
 * coroutine ends. SetOnAnswerFunctionId must be called before an answer is chosen, because the
 * chosen index is mapped to an event id through it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SilverQuiz {
    public class QuizScreen : MonoBehaviour {
        /// <summary>
        /// At 6 per second, scaling in or out takes about 1/6 second; window moves use half this
        /// rate, about 1/3 second.
        /// </summary>
        private const float showSpeed = 6f;
        /// <summary>
        /// Seconds of input allowed before the quiz counts as timed out and the buzzer plays.
        /// </summary>
        private const float timeInterval = 10.5f;
        /// <summary>
        /// Position used by the short ShowQuestionB overload; Show offsets it by half the window
        /// size before applying it.
        /// </summary>
        public static readonly Vector2 defaultWindowPos = new Vector2(-100, -168);

        /// <summary>
        /// Static methods dereference this without checking it, so Build must run before any of
        /// them.
        /// </summary>
        private static QuizScreen instance;

        /// <summary>
        /// Only the first call creates the screen. Passing false to SetParent keeps the prefab's
        /// local layout values relative to the manager.
        /// </summary>
        public static void Build() {
            if (instance == null) {
                QuizScreen prefab = Resources.Load<QuizScreen>("MiniGames/QuizScreen");
                instance = Instantiate(prefab);
                
                Transform mWindowManager=MessageWindowManager.Instance.GetComponent<Transform>();
                instance.GetComponent<RectTransform>().SetParent(mWindowManager, false);
                
                instance.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Expects a top-level quizDic object mapping tags to question records; each entry is
        /// re-serialized to JSON and mapped onto QuizQuestion. Clearing first means a reload
        /// replaces the earlier data.
        /// </summary>
        private void LoadQuizData(string fullPath) {
            TextAsset wTextAsset = Resources.Load<TextAsset>(fullPath);
            string wJsonStrings = wTextAsset.text;
            LitJson.JsonData jsonObj = LitJson.JsonMapper.ToObject(wJsonStrings);
            quizeDic.Clear();
            foreach (System.Collections.DictionaryEntry de in ((System.Collections.IDictionary) jsonObj["quizDic"])) {
                QuizQuestion dv = LitJson.JsonMapper.ToObject<QuizQuestion>(((LitJson.JsonData) de.Value).ToJson());
                string dk = de.Key.ToString();
                quizeDic.Add(dk, dv);
            }
        }

        #region UnityMessage

        [SerializeField] private RectTransform window;

        [SerializeField] private TELRIMEX.WindowFx winFx;

        [SerializeField] private Graphic frame;

        [SerializeField] private Text question;

        [SerializeField] private QuizAnswer a;
        [SerializeField] private QuizAnswer b;
        [SerializeField] private QuizAnswer c;
        private int selectedAnswer = 0; // a=0 b=1 c=2

        private QuizAnswer[] answerBtnList;
        /// <summary>
        /// Event ids, indexed like answerBtnList; filled by SetOnAnswerFunctionId and read when an
        /// answer is executed.
        /// </summary>
        private int[] answerFunctionList;

        [SerializeField] private RectTransform cursor;

        /// <summary>
        /// Button names for up and down, built once in Awake from the menu ids and compared in the
        /// input loop every frame.
        /// </summary>
        private string inputUP;
        private string inputDown;

        private void Awake() {
            // The order a, b, c fixes the index used for labels, cursor moves and
            // answerFunctionList.
            answerBtnList = new[] {
                a, b, c
            };
            inputUP = SilverMenu.Internal.MenuButtonId.up.ToString();
            inputDown = SilverMenu.Internal.MenuButtonId.down.ToString();
            LoadQuizData("MessageData/Quiz");
        }

        private void Start() {
            Color color = FilmWindowManager.GetFrameColor();
            winFx.SetColor(color);
            frame.color = color;
        }

        #endregion

        #region Utility

        private Dictionary<string, QuizQuestion> quizeDic = new Dictionary<string, QuizQuestion>();

        /// <summary>
        /// Maps answers a, b, c to event ids for ScriptManager.EventCall; for example (3, 7, 9)
        /// makes answer B call event 7.
        /// </summary>
        public static void SetOnAnswerFunctionId(int a, int b, int c) {
            instance.answerFunctionList = new[] {a, b, c};
        }

        #endregion


        #region Show

        /// <summary>
        /// Shows the window at the default position and starts answering at once.
        /// </summary>
        public static void ShowQuestionB(string tag) {
            ShowQuestionB(tag, defaultWindowPos, true);
        }

        /// <summary>
        /// The object is activated before Show because Unity cannot start coroutines on an inactive
        /// object.
        /// </summary>
        public static void ShowQuestionB(string tag, Vector2 position, bool autoStart) {
            instance.gameObject.SetActive(true);
            instance.Show(tag, position, autoStart);
        }

        /// <summary>
        /// Starts answering for a window shown with autoStart false; scripts stay blocked until
        /// Operate finishes.
        /// </summary>
        public static void StartB() {
            int funcIndex = ScriptManager.SetBlock(true);
            instance.Activate(() => { ScriptManager.SetBlock(false, funcIndex); });
        }

        public static void MoveB(Vector2 position) {
            instance.MoveWindow(position);
        }

        /// <summary>
        /// Blocks scripts for the show animation. With autoStart, the same block index is carried
        /// through Operate and released only after the answer phase; otherwise it is released as
        /// soon as the window is fully shown. StopAllCoroutines cancels any running show, move or
        /// answer phase.
        /// </summary>
        private void Show(string tag, Vector3 pos, bool autoStart) {
            int funcIndex = ScriptManager.SetBlock(true);
            StopAllCoroutines();
            StartCoroutine(Show(tag, pos, () => {
                if (autoStart) {
                    Activate(() => { ScriptManager.SetBlock(false, funcIndex); });
                }
                else {
                    ScriptManager.SetBlock(false, funcIndex);
                }
            }));
        }

        private void Activate(System.Action onFinish) {
            StopAllCoroutines();
            StartCoroutine(Operate(() => { onFinish(); }));
        }

        private void MoveWindow(Vector2 position) {
            int funcIndex = ScriptManager.SetBlock(true);
            StopAllCoroutines();
            StartCoroutine(MoveWindow(position, () => { ScriptManager.SetBlock(false, funcIndex); }));
        }

        /// <summary>
        /// Eases with 1 - p² while p falls from 1 at showSpeed/2 per second, so the window starts
        /// fast and slows near the target; for example, at p = 0.5 it has covered 75% of the
        /// distance.
        /// </summary>
        private IEnumerator MoveWindow(Vector2 position, System.Action onFinish) {
            Vector2 before = window.anchoredPosition;
            position -= window.sizeDelta / 2;

            for (float p = 1f; p > 0f; p -= Time.deltaTime * showSpeed / 2f) {
                window.anchoredPosition = Vector2.Lerp(before, position, 1f - p * p);
                yield return null;
            }

            // Snaps to the exact target, because the loop stops before p reaches exactly 0.
            window.anchoredPosition = position;

            onFinish();
        }

        private IEnumerator Show(string tag, Vector3 pos, System.Action onFinish) {
            winFx.ShowMessageFx();
            cursor.gameObject.SetActive(false);
            selectedAnswer = 0;
            // The dictionary indexer throws KeyNotFoundException if the tag is not in the loaded
            // data.
            QuizQuestion quizQuestion = quizeDic[tag];
            string qText;
            string[] aText;
            if (SystemManager.GetLanguage() == SilverMessage.Language.Japanese) {
                qText = quizQuestion.questionJP;
                aText = quizQuestion.answerJP;
            }
            else {
                qText = quizQuestion.questionEN;
                aText = quizQuestion.answerEN;
            }

            // Each answer array needs at least three entries, one per button; a prefix gives
            // labels such as "Ａ：" plus the answer text.
            string[] signalText = {"Ａ：", "Ｂ：", "Ｃ："};

            for (int i = 0, iEnd = answerBtnList.Length; i < iEnd; i++) {
                answerBtnList[i].SetText(signalText[i] + aText[i]);
            }

            question.text = qText;
            // Forces a layout rebuild so that sizeDelta reflects the new text before it is used to
            // place the window.
            LayoutRebuilder.ForceRebuildLayoutImmediate(window);
            window.anchoredPosition = new Vector2(
                -window.sizeDelta.x / 2 + pos.x,
                -window.sizeDelta.y / 2 + pos.y
            );
            // Grows from zero at showSpeed per second; the following line sets the exact full
            // scale, because p stops short of 1.
            for (float p = 0f; p < 1f; p += Time.deltaTime * showSpeed) {
                window.transform.localScale = new Vector3(p, p, 1f);
                yield return null;
            }

            window.transform.localScale = Vector3.one;

            onFinish();
        }

        #endregion

        #region Operate

        /// <summary>
        /// Stops any unfinished cursor slide so the newest focus wins.
        /// </summary>
        private void FocusOn(int btnIndex) {
            selectedAnswer = btnIndex;
            if (cursorCoroutine != null) {
                StopCoroutine(cursorCoroutine);
            }

            cursorCoroutine = StartCoroutine(MoveCursor(answerBtnList[btnIndex].cRectTransform.position));
        }

        private Coroutine cursorCoroutine;

        /// <summary>
        /// 解説・・・スタートしてから終わるまでの解説。
        /// </summary>
        private IEnumerator Operate(System.Action onFinish) {
            BGMManager.Get("SE_MONDAI").Play();
            cursor.gameObject.SetActive(true);
            cursor.position = answerBtnList[selectedAnswer].cRectTransform.position;
            
            float preCursorYSize = cursor.sizeDelta.y;

            // The cursor spans the window's width and keeps its own height.
            cursor.sizeDelta = new Vector2(window.sizeDelta.x, preCursorYSize);
            bool isOperate = true;
            int targetIndex = -1;
            for (int i = 0, iEnd = answerBtnList.Length; i < iEnd; i++) {
                answerBtnList[i].onButtonEvent.RemoveAllListeners();
                // The listeners write the captured isOperate and targetIndex, so an Execute event
                // from any source ends the loop at its next check and records the pressed button's
                // index.
                answerBtnList[i].onButtonEvent.AddListener((btnEvent, quizBtn) => {
                    int index = System.Array.IndexOf(answerBtnList, quizBtn);
                    switch (btnEvent) {
                        case SilverMenu.Internal.ButtonEventType.Execute:
                            isOperate = false;
                            targetIndex = index;
                            break;
                        case SilverMenu.Internal.ButtonEventType.InFocus:
                            FocusOn(index);
                            break;
                    }
                });
            }

            #region Loop

            float inputTimer = 0f;
            while (isOperate) {
                if (SilverInput.GetButtonDown(inputUP)) {
                    // Up wraps from index 0 to the last index, and down wraps from the last index
                    // to 0, so the modulo that follows leaves the value unchanged.
                    selectedAnswer--;
                    if (selectedAnswer < 0) {
                        selectedAnswer = answerBtnList.Length - 1;
                    }
                    FocusOn(selectedAnswer % answerBtnList.Length);
                }
                else if (SilverInput.GetButtonDown(inputDown)) {
                    selectedAnswer++;
                    if (selectedAnswer >= answerBtnList.Length) {
                        selectedAnswer = 0;
                    }
                    FocusOn(selectedAnswer % answerBtnList.Length);
                }
                else if (SilverInput.GetButtonDown("SubmitKeyOnly")) {
                    answerBtnList[selectedAnswer].Execute();
                }

                // The elapsed time is checked before each yield; at 60 frames per second, about
                // 630 frames pass before the break.
                if (inputTimer > timeInterval) {
                    break;
                }

                yield return null;
                inputTimer += Time.deltaTime;
            }

            #endregion

            cursor.gameObject.SetActive(false);
            for (int i = 0, iEnd = answerBtnList.Length; i < iEnd; i++) {
                answerBtnList[i].onButtonEvent.RemoveAllListeners();
            }
            
            BGMManager.Get("SE_MONDAI").Stop();

            // A timeout leaves inputTimer above timeInterval; otherwise an answer was executed and
            // targetIndex selects its event id.
            if (inputTimer <= timeInterval) {
                ScriptManager.EventCall(answerFunctionList[targetIndex]);
            }
            else {
                SoundPlayer.PlayOnceSE("SE_BUZZER");
            }

            // Scales the window down to zero at the same rate as the show animation, then holds
            // for half a second before hiding it.
            for (float p = 1f; p > 0f; p -= Time.deltaTime * showSpeed) {
                window.transform.localScale = new Vector3(p, p, 1f);
                yield return null;
            }

            window.transform.localScale = new Vector3(0, 0, 1f);

            yield return new WaitForSeconds(0.5f);

            gameObject.SetActive(false);

            onFinish();
        }

        private IEnumerator MoveCursor(Vector3 newPos) {
            Vector3 before = cursor.transform.position;
            // Linear slide at 10 per second, taking about 0.1 second.
            for (float p = 1f; p > 0f; p -= Time.deltaTime * 10f) {
                cursor.position = Vector3.Lerp(before, newPos, 1f - p);
                yield return null;
            }

            cursor.position = newPos;
        }

        #endregion


        /// <summary>
        /// Clears the static reference so that a later Build creates a new screen.
        /// </summary>
        void OnDestroy() => instance = null;
    }
}
