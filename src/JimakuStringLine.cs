/*
 * Types one caption line one character per slot and erases it with an overlay. SetData spreads the
 * text over the JimakuString slots, disables the rest and resets both completion flags. Draw
 * reveals one character every 1/12 s with a sound, then leaves the cursor blinking and sets
 * isDrawEnd. Hide fades EraceImage in, hides the characters, fades it out, disables them and sets
 * isHideEnd. Callers poll IsDrawEnd and IsHideEnd, so SetData must precede each Draw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JimakuStringLine : MonoBehaviour
{
    [SerializeField] JimakuString[] strings;
    [SerializeField] JimakuCursor cursor;
    [SerializeField] Image EraceImage;
    [SerializeField] string text;
    bool isDrawEnd;
    bool isHideEnd;

    void Awake()
    {
        cursor.Hide();
    }

    public void SetData(string _text)
    {
        text = _text;
        for(int i = 0; i < text.Length; i ++)
        {
            // Prefixing string.Empty turns the char into a one-character string. The text may be
            // no longer than strings, or indexing fails.
            strings[i].SetData(string.Empty + text[i]);
        }
        for(int i = text.Length; i < strings.Length; i ++)
        {
            strings[i].Disable();
        }
        cursor.Hide();
        isDrawEnd = false;
        isHideEnd = false;
    }

    public bool IsDrawEnd()
    {
        return isDrawEnd;
    }
    public bool IsHideEnd()
    {
        return isHideEnd;
    }

    public void Draw()
    {
        StartCoroutine(_Draw());
    }

    IEnumerator _Draw()
    {
        {
            float timer = 0;
            int i = 0;

            //描画カーソルON
            cursor.Draw();

            while(i < text.Length)
            {
                // Every character, the first included, waits 1/12 s; ten characters take about
                // 0.83 s.
                timer = 1f / 12f;
                while(timer >0)
                {
                    yield return null;
                    timer -= Time.deltaTime;
                }
                SoundPlayer.PlayOnceSE("SE_TIME", 1f, 1f);

                strings[i].Draw();
                i ++;
            }

            //カーソルを点滅させるだけにする
            cursor.StartFade();
            // For empty text the coroutine reaches this line before its first yield, so the flag
            // is already true when Draw returns.
            isDrawEnd = true;
        }
    }

    public void Hide()
    {
        StartCoroutine(_Hide());
    }

    IEnumerator _Hide()
    {
        float timer;
        float time;

        // ※1 消える描画(黒アルファで消す)
        {
            timer = 0;
            time = 1f;
            SoundPlayer.PlayOnceSE("SE_TIMEERASE", 1f, 1f);

            float alpha;
            while (timer < time)
            {
                alpha = timer / time;
                // Only alpha changes, from 0 to 1 over one second; the image keeps its own RGB.
                EraceImage.color = new Color(EraceImage.color.r, EraceImage.color.g, EraceImage.color.b, alpha);

                yield return null;
                timer += Time.deltaTime;
            }
            EraceImage.color = new Color(EraceImage.color.r, EraceImage.color.g, EraceImage.color.b, 1f);
            
            //既存の文字も消す
            for(int i = 0; i < text.Length; i ++)
            {
                // Characters are hidden only once the overlay is opaque.
                strings[i].Hide();
            }
        }

        // ※2 それがはける描画
        {
            timer = 0;
            time = 0.5f;

            float alpha;
            while (timer < time)
            {
                // Alpha goes from 1 to 0 over 0.5 s; at 0.25 s it is 0.5.
                alpha = 1 - timer / time;
                EraceImage.color = new Color(EraceImage.color.r, EraceImage.color.g, EraceImage.color.b, alpha);
                yield return null;
                timer += Time.deltaTime;
            }
            EraceImage.color = new Color(EraceImage.color.r, EraceImage.color.g, EraceImage.color.b, 0f);

            for(int i = 0; i < text.Length; i ++)
            {
                strings[i].Disable();
            }
            cursor.Hide();
            // Set last, after the slots are disabled and the cursor hidden, so the caller never
            // sees a half-cleared line.
            isHideEnd = true;
        }
    }
}
