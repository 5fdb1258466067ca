/*
 * Animates a wide horizontal bar that appears at a random height, shrinks horizontally to nothing
 * and then hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class LunBGLine : MonoBehaviour
{
    RectTransform rectTrans;

    private void Awake()
    {
        rectTrans = GetComponent<RectTransform>();
    }
    public void Visible(bool flag)
    {
        gameObject.SetActive(flag);
    }
    public bool IsVisible()
    {
        return gameObject.activeSelf;
    }

    public void Draw(int fat,int speed)
    {
        gameObject.SetActive(true);
        // Stopping earlier animations makes a new Draw restart the bar, so two shrinks never run
        // on it at once.
        StopAllCoroutines();
        StartCoroutine(_Draw(fat,speed));
    }

    private IEnumerator _Draw(int fat,int speed)
    {
        // The bar is 2560 wide and three times fat in height.
        rectTrans.sizeDelta = new Vector2(320 * 8, fat * 3);
        rectTrans.localScale = new Vector3(1f, 1f, 1f);
        rectTrans.anchoredPosition = new Vector2(0f, Random.Range(!BackGroundManager.Instance.newUI ? -100f : -480f, !BackGroundManager.Instance.newUI ? -1320f : -1200f));

        // 320 / speed is integer division before the division by 60, so speed 3 gives 106 / 60,
        // about 1.77 s.
        float timeMax = 320 / speed / 60f;

        float time = 0f;
        while(time < timeMax)
        {
            rectTrans.localScale = new Vector3(1f - time / timeMax, 1f, 1f);
            time += Time.deltaTime;
            yield return null;
        }

        gameObject.SetActive(false);
    }
}
