/*
 * Drives a full-screen overlay image between transparent and opaque over a set time, as coroutines
 * that step its alpha once per frame. The In methods lower alpha from 1 to 0, and the Out methods
 * raise it from 0 to 1. Fade methods tint the overlay black first and Flush methods tint it white.
 * Methods ending in B hold a ScriptManager block for the whole run and release it with the number
 * the block call returned. The IM methods set the end alpha at once, and every timed method shares
 * the duration stored by SetFadeTime.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class Fade : MonoBehaviour
{


    /// <summary>
    /// Overlay whose color this component rewrites; the timed methods change its alpha every frame
    /// but set its RGB only once, at their start.
    /// </summary>
    [SerializeField]
    private Image fadeImage;

    /// <summary>
    /// Duration in seconds of every timed method, default one second. At zero or less the loops
    /// never run and the end alpha is set at once, so the division by it is never reached.
    /// </summary>
    private float fadeTime = 1;

    public void SetFadeTime(float time)
    {
        fadeTime = time;
    }

    public void FadeInIM()
    {
        // Keeps the current tint and sets alpha 0, so the overlay vanishes in the same frame
        // without a coroutine.
        fadeImage.color = new Color(fadeImage.color.r, fadeImage.color.g, fadeImage.color.b, 0);
    }

    public void FadeOutIM()
    {
        fadeImage.color = new Color(fadeImage.color.r, fadeImage.color.g, fadeImage.color.b, 1);
    }

    public IEnumerator FadeIn()
    {
        var progressTime = fadeTime;
        var progress = 1f;

        // Forces black RGB but keeps the current alpha until the loop's first pass sets it to 1.
        fadeImage.color = new Color(0, 0, 0, fadeImage.color.a);

        while (progressTime > 0)
        {
            // Remaining time over total time, falling from 1 toward 0; with fadeTime 1 and 0.25 s
            // left, alpha is 0.25.
            progress = progressTime / fadeTime;
            fadeImage.color = new Color
            (
                fadeImage.color.r,
                fadeImage.color.g,
                fadeImage.color.b,
                progress
            );
            // Waits one frame and only then subtracts that frame's time, so the first frame shows
            // alpha 1.
            yield return null;
            progressTime -= Time.deltaTime;
        }

        // The loop exits once remaining time drops to zero or below, usually before alpha reached
        // 0, so the end value is pinned here.
        fadeImage.color = new Color
        (
            fadeImage.color.r,
            fadeImage.color.g,
            fadeImage.color.b,
            0
        );
    }

    public IEnumerator FadeInB()
    {
        // Raises a script block for the whole fade; the returned number is handed back at the end
        // to release it.
        var no = ScriptManager.SetBlock(true, -1);

        var progressTime = fadeTime;
        var progress = 1f;

        fadeImage.color = new Color(0, 0, 0, fadeImage.color.a);

        while (progressTime > 0)
        {
            progress = progressTime / fadeTime;

            fadeImage.color = new Color
            (
                fadeImage.color.r,
                fadeImage.color.g,
                fadeImage.color.b,
                progress
            );
            yield return null;
            progressTime -= Time.deltaTime;
        }

        fadeImage.color = new Color
        (
             fadeImage.color.r,
             fadeImage.color.g,
             fadeImage.color.b,
             0
        );

        ScriptManager.SetBlock(false, no);
    }


    public IEnumerator FadeOut()
    {
        var progressTime = fadeTime;
        var progress = 1f;

        fadeImage.color = new Color(0, 0, 0, fadeImage.color.a);

        while (progressTime > 0)
        {
            // Complement of the In ratio, rising from 0 toward 1; with fadeTime 2 and 0.5 s left,
            // alpha is 0.75.
            progress = 1f - (progressTime / fadeTime);
            fadeImage.color = new Color
            (
                fadeImage.color.r,
                fadeImage.color.g,
                fadeImage.color.b,
                progress
            );
            yield return null;
            progressTime -= Time.deltaTime;
        }

        fadeImage.color = new Color
        (
             fadeImage.color.r,
             fadeImage.color.g,
             fadeImage.color.b,
             1
        );
    }

    public IEnumerator FadeOutB()
    {
        var no = ScriptManager.SetBlock(true, -1);

        var progressTime = fadeTime;
        var progress = 1f;

        fadeImage.color = new Color(0, 0, 0, fadeImage.color.a);

        while (progressTime > 0)
        {
            progress = 1f - (progressTime / fadeTime);
            fadeImage.color = new Color
            (
                fadeImage.color.r,
                fadeImage.color.g,
                fadeImage.color.b,
                progress
            );
            yield return null;
            progressTime -= Time.deltaTime;
        }

        fadeImage.color = new Color
        (
             fadeImage.color.r,
             fadeImage.color.g,
             fadeImage.color.b,
             1
        );

        ScriptManager.SetBlock(false, no);
    }



    public IEnumerator FlushIn()
    {
        var progressTime = fadeTime;
        var progress = 1f;

        // White instead of black, giving a flash rather than a fade to dark.
        fadeImage.color = new Color(1, 1, 1, fadeImage.color.a);

        while (progressTime > 0)
        {
            progress = progressTime / fadeTime;
            fadeImage.color = new Color
            (
                fadeImage.color.r,
                fadeImage.color.g,
                fadeImage.color.b,
                progress
            );
            yield return null;
            progressTime -= Time.deltaTime;
        }

        fadeImage.color = new Color
        (
            fadeImage.color.r,
            fadeImage.color.g,
            fadeImage.color.b,
            0
        );
    }

    public IEnumerator FlushInB()
    {
        var no = ScriptManager.SetBlock(true, -1);

        var progressTime = fadeTime;
        var progress = 1f;

        fadeImage.color = new Color(1, 1, 1, fadeImage.color.a);

        while (progressTime > 0)
        {
            progress = progressTime / fadeTime;

            fadeImage.color = new Color
            (
                fadeImage.color.r,
                fadeImage.color.g,
                fadeImage.color.b,
                progress
            );
            yield return null;
            progressTime -= Time.deltaTime;
        }

        fadeImage.color = new Color
        (
             fadeImage.color.r,
             fadeImage.color.g,
             fadeImage.color.b,
             0
        );

        ScriptManager.SetBlock(false, no);
    }

    public IEnumerator FlushOutB()
    {
        var no = ScriptManager.SetBlock(true, -1);

        var progressTime = fadeTime;
        var progress = 1f;

        fadeImage.color = new Color(1, 1, 1, fadeImage.color.a);

        while (progressTime > 0)
        {
            progress = 1f - (progressTime / fadeTime);
            fadeImage.color = new Color
            (
                fadeImage.color.r,
                fadeImage.color.g,
                fadeImage.color.b,
                progress
            );
            yield return null;
            progressTime -= Time.deltaTime;
        }

        fadeImage.color = new Color
        (
             fadeImage.color.r,
             fadeImage.color.g,
             fadeImage.color.b,
             1
        );

        ScriptManager.SetBlock(false, no);
    }
}
