/*
 * Static front end for a location caption shown on two text lines inside top and bottom band
 * images, plus a pass-through to the centered caption. SetLocation resolves four message tags and
 * runs _SetLocation on the singleton. That coroutine optionally takes a script block, slides the
 * bands in, types the first upper and lower texts, swaps each line to its second text, clears both
 * lines, then slides the bands out and releases the block. state stays Start for the whole run so
 * CheckJimaku can report it. ObiFlag decides whether the bands move; Awake sets it to true and
 * SetJimakuObi changes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class JimakuManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; every static method goes through it, so they need an instance that has
    /// already woken.
    /// </summary>
    public static JimakuManager Instance;
    [SerializeField] JimakuStringLine UpLine;
    [SerializeField] JimakuStringLine DownLine;
    [SerializeField] Image ObiUp;
    [SerializeField] Image ObiDown;
    [SerializeField] bool ObiFlag;
    [SerializeField] JimakuCenter jimakuCenter;

    private enum State
    {
        Start,
        Finish,
    }

    State state = State.Finish;

    void Awake()
    {
        Instance = this;
        // Forces band animation on at startup, whatever value was serialized.
        Instance.ObiFlag = true;
        jimakuCenter.Visible(false);
    }
    /// <summary>
    /// Each tag goes through MessageManager.GetString; a line is skipped only when its resolved
    /// string is exactly string.Empty. The coroutine runs on the singleton, not on the caller.
    /// </summary>
    static public void SetLocation(string tag1, string tag2, string tag3, string tag4 = "JIMAKU_NODISP", bool block = true)
    {
        Instance.StartCoroutine(Instance._SetLocation(MessageManager.GetString(tag1),MessageManager.GetString(tag2),MessageManager.GetString(tag3),MessageManager.GetString(tag4), block));
    }

    IEnumerator _SetLocation(string text1, string text2, string text3, string text4, bool block)
    {
        // Stays 0 when not blocking; otherwise it holds the id returned by SetBlock(true), which
        // is handed back when the block is released.
        int blockID = 0;
        state = State.Start;
        if(block)
        {
            blockID = ScriptManager.SetBlock(true);
        }

        //最初に帯登場アニメを入れる
        {
            float timer=0;
            float time =0;
            bool textFlag1 = false;
            bool textFlag2 = false;

            // The upper band moves if either upper text (text1 or text2) is present; the lower
            // band checks text3 or text4 the same way.
            if(text1 != string.Empty || text2 != string.Empty)
            {
                textFlag1 = true;
            }

            if(text3 != string.Empty || text4 != string.Empty)
            {
                textFlag2 = true;
            }

            RectTransform ObiUpTrans = ObiUp.gameObject.GetComponent<RectTransform>();
            RectTransform ObiDownTrans = ObiDown.gameObject.GetComponent<RectTransform>();

            // Both bands are switched on even if only one has text; a band without text is not
            // moved and keeps its current position.
            ObiUp.gameObject.SetActive(true);
            ObiDown.gameObject.SetActive(true);
            //フラグが有効な場合はアニメーションさせる
            if(ObiFlag)
            {
                timer = 0;
                time = 0.2f;
                while(timer < time)
                {
                    if(textFlag1)
                    {
                        // The upper band drops from y = 80 to 0, and the lower band rises from −80
                        // to 0; at timer 0.1 of 0.2 s they sit at 40 and −40.
                        ObiUpTrans.anchoredPosition = new Vector2(ObiUpTrans.anchoredPosition.x, 80- (80 * timer / time));
                    }
                    if(textFlag2)
                    {
                        ObiDownTrans.anchoredPosition = new Vector2(ObiUpTrans.anchoredPosition.x, -80 + (80 * timer / time));
                    }
                    yield return null;
                    timer += Time.deltaTime;
                }
                if(textFlag1)
                {
                    // The loop can stop just short of the end, so the bands are snapped to 0.
                    ObiUpTrans.anchoredPosition = new Vector2(ObiUpTrans.anchoredPosition.x, 0);
                }
                if(textFlag2)
                {
                    ObiDownTrans.anchoredPosition = new Vector2(ObiUpTrans.anchoredPosition.x, 0);
                }
            }
        }

        //それぞれを示す
        if(text1 != string.Empty)
        {
            UpLine.SetData(text1);
            UpLine.Draw();
            // This waits one frame, then polls the line's flag, which its typing coroutine sets
            // once every character is shown.
            yield return null;
            while(!UpLine.IsDrawEnd())
            {
                yield return null;
            }

            //表示したまま待つ
            float timer = 0;
            float time = 1.0f;
            while(timer < time)
            {
                yield return null;
                timer += Time.deltaTime;
            }
        }

        if(text3 != string.Empty)
        {
            DownLine.SetData(text3);
            DownLine.Draw();
            yield return null;
            while(!DownLine.IsDrawEnd())
            {
                yield return null;
            }

            //表示したまま待つ
            float timer = 0;
            float time = 1.0f;
            while(timer < time)
            {
                yield return null;
                timer += Time.deltaTime;
            }
        }

        //文章を消して変更する
        if(text1 != string.Empty)
        {
            // Upper is cleared before text2 is typed; if text1 is empty, text2 is typed onto the
            // line with no clear first.
            UpLine.Hide();
            yield return null;
            while(!UpLine.IsHideEnd())
            {
                yield return null;
            }
        }

        if(text2 != string.Empty)
        {
            UpLine.SetData(text2);
            UpLine.Draw();
            yield return null;
            while(!UpLine.IsDrawEnd())
            {
                yield return null;
            }

            //表示したまま待つ
            float timer = 0;
            float time = 1.0f;
            while(timer < time)
            {
                yield return null;
                timer += Time.deltaTime;
            }
        }

        if(text3 != string.Empty)
        {
            DownLine.Hide();
            yield return null;
            while(!DownLine.IsHideEnd())
            {
                yield return null;
            }
        }

        if(text4 != string.Empty)
        {
            DownLine.SetData(text4);
            DownLine.Draw();
            yield return null;
            while(!DownLine.IsDrawEnd())
            {
                yield return null;
            }

            //表示したまま待つ
            float timer = 0;
            float time = 1.0f;
            while(timer < time)
            {
                yield return null;
                timer += Time.deltaTime;
            }
        }

        //最後に文章を消す
        if(text2 != string.Empty)
        {
            UpLine.Hide();
            yield return null;
            while(!UpLine.IsHideEnd())
            {
                yield return null;
            }
        }

        if(text4 != string.Empty)
        {
            DownLine.Hide();
            yield return null;
            while(!DownLine.IsHideEnd())
            {
                yield return null;
            }
        }

        //最後に帯を引っ込める
        {
            float timer=0;
            float time =0;
            bool textFlag1 = false;
            bool textFlag2 = false;

            if(text1 != string.Empty || text2 != string.Empty)
            {
                textFlag1 = true;
            }

            if(text3 != string.Empty || text4 != string.Empty)
            {
                textFlag2 = true;
            }

            RectTransform ObiUpTrans = ObiUp.GetComponent<RectTransform>();
            RectTransform ObiDownTrans = ObiDown.GetComponent<RectTransform>();

            // This one-second pause after the lines clear happens even when ObiFlag is false.
            time = 1.0f;
            timer = 0;
            while(timer < time)
            {
                yield return null;
                timer += Time.deltaTime;
            }

            if(ObiFlag)
            {
                timer = 0;
                time = 0.2f;
                while(timer < time)
                {
                    if(textFlag1)
                    {
                        // The retraction mirrors the entry: upper goes from 0 to 80 and lower from
                        // 0 to −80 over 0.2 s.
                        ObiUpTrans.anchoredPosition = new Vector2(ObiUpTrans.anchoredPosition.x, 80*timer / time);
                    }
                    if(textFlag2)
                    {
                        ObiDownTrans.anchoredPosition = new Vector2(ObiUpTrans.anchoredPosition.x, -80*timer / time);
                    }
                    yield return null;
                    timer += Time.deltaTime;
                }
                if(textFlag1)
                {
                    ObiUpTrans.anchoredPosition = new Vector2(ObiUpTrans.anchoredPosition.x, 80);
                }
                if(textFlag2)
                {
                    ObiDownTrans.anchoredPosition = new Vector2(ObiUpTrans.anchoredPosition.x, -80);
                }
            }

            // Both bands are hidden here whether or not they were animated.
            ObiUp.gameObject.SetActive(false);
            ObiDown.gameObject.SetActive(false);
        }
    
        // state returns to Finish before the block is released.
        state = State.Finish;

        if(block)
        {
            ScriptManager.SetBlock(false, blockID);
        }
    }
    static public void SetJimakuObi(bool flag)
    {
        // This only affects sequences whose entry or exit step has not yet read ObiFlag.
        Instance.ObiFlag = flag;
    }

    static public void CenterDraw(string text, float time)
    {
        // The centered caption is not tracked by state, so CheckJimaku does not report it.
        Instance.jimakuCenter.Draw(text,time);
    }

    static public bool CheckJimaku()
    {
        // Returns true from the moment _SetLocation starts until it reaches its end.
        return (Instance.state == State.Start);
    }
    static public JimakuManager BuildInstance()
    {
        JimakuManager prefab = Resources.Load<JimakuManager>("StaticScene/JimakuManager");
        // Instantiating the prefab runs its Awake, which makes the clone the new Instance.
        return Instantiate(prefab);
    }
}
