/*
 * Flashes a text label on screen. Draw activates the object, stops any running animation and
 * restarts the coroutine. The coroutine places the label at a random spot, stretches and fades it
 * in over about 0.17 s, fades it out over 0.75 s, then hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LunBGString : MonoBehaviour
{
    private RectTransform rectTrans;
    private Text text;

    void Awake()
    {
        rectTrans = GetComponent<RectTransform>();
        text = GetComponent<Text>();
    }

    public void Visible(bool flag)
    {
        gameObject.SetActive(flag);
    }

    public bool IsVisible()
    {
        return gameObject.activeSelf;
    }

    public void Draw(string _text)
    {
        // Activation must come first, because Unity cannot start a coroutine on an inactive
        // GameObject.
        gameObject.SetActive(true);
        StopAllCoroutines();  // 停止之前的协程
        StartCoroutine(_Draw(_text));
    }

    IEnumerator _Draw(string _text)
    {
        text.text = _text;
        text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
        rectTrans.localScale = new Vector3(0, 1, 1);
        // X lands between 40 and 2520. The Y band depends on newUI: -480 to -1200 when set, else
        // -100 to -1320.
        rectTrans.anchoredPosition = new Vector2(Random.Range(40f, 2520f), Random.Range(BackGroundManager.Instance.newUI ? -480f : -100f, BackGroundManager.Instance.newUI ? -1200f : -1320f));
        //Show
        float time = 0;
        float total = 0.1666f;
        while (time < total)
        {
            text.color = new Color(text.color.r, text.color.g, text.color.b, time / total);
            // Width scale runs from 0 to 2, so at half of total it is 1.
            rectTrans.localScale = new Vector3(time / total * 2, 1, 1);
            yield return null;
            time += Time.deltaTime;
        }
        // The loop ends before time/total reaches 1, so this snaps the width to exactly 2.
        rectTrans.localScale = new Vector3(2, 1, 1);
        //Hide
        time = 0;
        total = 0.75f;
        while (time < total)
        {
            text.color = new Color(text.color.r, text.color.g, text.color.b, 1 - time / total);
            yield return null;
            time += Time.deltaTime;
        }
        gameObject.SetActive(false);
    }
}
