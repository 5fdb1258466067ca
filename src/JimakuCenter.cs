/*
 * Plays a centered caption as one timed sequence. Draw sets the text, background, mask and the two
 * line images to their starting state, shows the object and restarts the _Draw coroutine. That
 * coroutine fades a black mask in while both lines stretch to full width, reveals background and
 * text, then slides the mask off to the right and holds for timeWait seconds. Finally the lines
 * shrink, the background and text fade out, and the object is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolneVik;

public class JimakuCenter : MonoBehaviour
{
    [SerializeField] Image BG;
    [SerializeField] Text text;
    [SerializeField] Image Mask;
    [SerializeField] RectTransform MaskTrans;
    [SerializeField] RectTransform LineUpTrans;
    [SerializeField] RectTransform LineDownTrans;

    void Start()
    {

    }

    void Update()
    {

    }

    //表示
    public void Visible(bool flag)
    {
        // Unity stops a GameObject's coroutines when it is deactivated, so hiding mid-sequence
        // also ends the animation.
        gameObject.SetActive(flag);
    }

    public void Draw(string _text, float timeWait)
    {
        //データのセット
        text.text = _text;
        text.color = new Color(1, 1, 1, 1);
        text.gameObject.SetActive(false);

        BG.color = new Color(0, 0, 0, 1);
        BG.gameObject.SetActive(false);

        Mask.color = new Color(0, 0, 0, 0);
        // The mask spans the full window width and is 90 units tall, which is the distance the
        // slide-out step later moves it.
        MaskTrans.sizeDelta = new Vector2(SolneVik.Window3D.GetWidth(), 90);
        MaskTrans.anchoredPosition = new Vector2(0,0);
        Mask.gameObject.SetActive(true);

        // The lines start at zero horizontal scale so the first step can grow them from 0 to 1.
        LineUpTrans.localScale = new Vector2(0,1);
        LineDownTrans.localScale = new Vector2(0,1);

        //ビジブル化
        Visible(true);

        //吹き出しの文字発生
        StopAllCoroutines();
        // Stopping earlier coroutines lets a new Draw cancel a sequence that is still running.
        // Visible(true) must come first, because Unity will not start a coroutine on an inactive
        // object.
        StartCoroutine(_Draw(timeWait));
    }

    IEnumerator _Draw(float timeWait)
    {
        {
            //幕が降りてくる
            float timer = 0;
            float time = 0.2f;
            while(timer < time)
            {
                Mask.color = new Color(0,0,0,timer / time);
                LineUpTrans.localScale = new Vector2(timer / time,1);
                LineDownTrans.localScale = new Vector2(timer / time,1);
                yield return null;
                timer += Time.deltaTime;
            }
            Mask.color = new Color(0,0,0,1);
            LineUpTrans.localScale = new Vector2(1,1);
            LineDownTrans.localScale = new Vector2(1,1);

            BG.gameObject.SetActive(true);
            text.gameObject.SetActive(true);
        }
        {
            //幕が上がっていく
            float timer = 0;
            float time = 0.2f;
            while(timer < time)
            {
                // The mask moves right by its own width in proportion to elapsed time; with a
                // width of 1920 and timer at 0.1 of 0.2 s it sits at x = 960.
                MaskTrans.anchoredPosition = new Vector2(MaskTrans.sizeDelta.x * timer / time,0);
                yield return null;
                timer += Time.deltaTime;
            }
            // The loop can end short of the full offset, so the mask is switched off rather than
            // left partly covering the text.
            Mask.gameObject.SetActive(false);
        }
        {
            //指定時間待つ
            float timer = 0;
            // A timeWait of zero or less skips the hold entirely.
            while(timer < timeWait)
            {
                yield return null;
                timer += Time.deltaTime;
            }
        }
        {
            //線を縮めてフェードアウトする
            float timer = 0;
            float start = 0.2f;
            float time = 0.4f;
            while(timer < time)
            {
                // The lines shrink from 1 to 0 over the full 0.4 s.
                LineUpTrans.localScale = new Vector2((time - timer) / time,1);
                LineDownTrans.localScale = new Vector2((time - timer) / time,1);
                if(timer >= start)
                {
                    // Background and text fade only in the last 0.2 s; the expression reduces to
                    // (time − timer) / (time − start), so timer 0.3 gives alpha 0.5.
                    BG.color = new Color(0,0,0,(time-start-(timer-start)) / (time-start));
                    text.color = new Color(1,1,1,(time-start-(timer-start)) / (time-start));
                }
                yield return null;
                timer += Time.deltaTime;
            }
            // The loop never writes the final zero values; hiding the object ends the sequence
            // instead.
            Visible(false);
        }
    }
}
