using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Drives the first credit roll: builds LINE_NUM rows of CreditLine, shows the credits the prefab
/// lists page by page, then fades to black and sets isEnd. SystemWindowManager.Credit waits on
/// isEnd before it destroys the roll.
/// </summary>
public class CreditManager : MonoBehaviour {

    /// <summary>
    /// One credit: the row it appears on (0 to LINE_NUM - 1), the box where its first character
    /// goes, and the page it belongs to. Entries of one page show together.
    /// </summary>
    [Serializable]
    public class CreditData
    {
        public int page;
        public int line;
        public int startX;
        public string text;
    }

    public const int LINE_NUM = 13;

    public const float LINE_SPACE = 110;

    public const float LEFT_PADDING = 15;

    public const float TOP_PADDING = 5;

    // 1ページの表示時間(秒)
    private const float PAGE_TIME = 3.0f;

    [SerializeField]
    private GameObject creditLine;

    [SerializeField]
    private UnityEngine.UI.Image FadeImage;

    [SerializeField]
    private Transform parentTransform;

    /// <summary>
    /// In page order; the prefab holds the list.
    /// </summary>
    [SerializeField]
    private CreditData[] creditList;

    private CreditLine[] lines;

    /// <summary>
    /// False until the closing fade completes.
    /// </summary>
    public bool isEnd;

    void Awake()
    {
        isEnd = false;

        lines = new CreditLine[LINE_NUM];

        for (int i = 0; i < LINE_NUM; i++)
        {
            GameObject newLine = (GameObject)Instantiate(creditLine, Vector3.zero, Quaternion.identity);
            lines[i] = newLine.GetComponent<CreditLine>();
            newLine.transform.SetParent(parentTransform);
            newLine.transform.localScale = new Vector3(1, 1, 1);
            newLine.transform.localPosition = new Vector3(0, 0, 0);
            RectTransform rect = newLine.GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(LEFT_PADDING, -1 * (TOP_PADDING + LINE_SPACE * i));
            lines[i].Init();
        }

        // The template is hidden only after cloning, so the lines made above stay active.
        creditLine.SetActive(false);

        StartCoroutine(Roll());
    }

    IEnumerator Roll()
    {
        float time = 0.0f;
        float transDuration = 0.2f;
        while (time < transDuration)
        {
            FadeImage.color = new Color(0, 0, 0, 1 - time / transDuration);
            yield return null;
            time += Time.deltaTime;
        }
        FadeImage.color = new Color(0, 0, 0, 0);

        int index = 0;
        while (index < creditList.Length)
        {
            // Draws every entry of this page, holds it, then clears the rows it used.
            int page = creditList[index].page;
            int first = index;
            while (index < creditList.Length && creditList[index].page == page)
            {
                lines[creditList[index].line].Draw(creditList[index].startX, creditList[index].text);
                index++;
            }

            yield return new WaitForSeconds(PAGE_TIME);

            for (int i = first; i < index; i++)
            {
                lines[creditList[i].line].Hide();
            }

            yield return new WaitForSeconds(0.5f);
        }

        // 全体黒フェード
        time = 0.0f;
        transDuration = 3;
        while (time < transDuration)
        {
            FadeImage.color = new Color(0, 0, 0, time / transDuration);
            yield return null;
            time += Time.deltaTime;
        }
        FadeImage.color = new Color(0, 0, 0, 1);

        isEnd = true;
    }
}
