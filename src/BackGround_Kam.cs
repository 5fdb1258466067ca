/*
 * Types out status-report strings one character per sound callback as a background, with a
 * blinking cursor and two guide lines that follow the newest character. Kam_BackGround owns 30
 * reusable KamBGString slots and three text rows. Each callback fades the current slot, loads the
 * next character into the next slot and places it to the right of the previous one, moving to the
 * next row when it would reach 2560. A KamBGString stays invisible until Draw or CursorDraw fades
 * it out from full opacity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class KamBGString : MonoBehaviour
{
	#region SerializeField 
	[SerializeField]
	private Text text;

	[SerializeField] 
	private Color textColor;
	#endregion

	/// <summary>
	/// Shows the slot with its character at zero alpha, so it stays invisible until a fade starts;
	/// the returned preferred width lets the caller place the following slot.
	/// </summary>
	public float SetText(char chr)
	{
		gameObject.SetActive(true);

		text.text = chr.ToString();
		text.color = new Color(textColor.r, textColor.g, textColor.b, 0f);

		return text.preferredWidth;
	}

	public float GetWidth()
	{
		return text.preferredWidth;
	}

	public void Draw()
	{
		StartCoroutine(_Draw(1f));
	}

	public void CursorDraw()
	{
		StartCoroutine(_Draw(0.25f));
	}

	/// <summary>
	/// Alpha falls linearly from 1 to 0 over timeMax seconds, so halfway through a 1 s fade it is
	/// 0.5; the loop exits before writing a final value, so alpha is set to 0 explicitly
	/// afterwards.
	/// </summary>
	private IEnumerator _Draw(float timeMax)
	{
		float time = 0f;
		while (time < timeMax)
		{
			text.color = new Color(textColor.r, textColor.g, textColor.b, 1f - time / timeMax);
			time += Time.deltaTime;
			yield return null;
		}
		text.color = new Color(textColor.r, textColor.g, textColor.b, 0f);
	}
	public void Visible(bool flag)
	{
		gameObject.SetActive(flag);
	}
}
public class Kam_BackGround : MonoBehaviour
{
	#region SerializeField 
	[SerializeField] 
	private GameObject strBase;

	[SerializeField]
	private GameObject lineBase;

	[SerializeField]
	private RectTransform VerticalLine;
	[SerializeField] 
	private RectTransform HorizontalLine;

    #endregion

    /// <summary>
    /// Slots are reused in a ring: strNo wraps back to 0 after slot 29.
    /// </summary>
    private const int STR_NUM = 30;

    private KamBGString[] str;
    private RectTransform[] strTrans;
    private KamBGString cursor;
    private RectTransform cursorTrans;

    private const int LINE_NUM = 3;
    /// <summary>
    /// Under the new UI the rows sit at y -480, -830 and -1180.
    /// </summary>
    private const float LINE_TOP = -480f;
    private const float LINE_SPACE = -350f;

    //アップデータ前
    private const float LINE_ORIGINAL_TOP = -280f;
    /// <summary>
    /// Otherwise the rows sit at y -280, -680 and -1080.
    /// </summary>
    private const float LINE_ORIGINAL_SPACE = -400f;
    private KamBGLine[] line;
    private RectTransform[] lineTrans;

    /// <summary>
    /// textNo picks the string, setTextNum the next character in it, strNo the slot holding the
    /// current character and lineNo the current row.
    /// </summary>
    private int textNo;
    private int strNo;
    private int lineNo;

    private int setTextNum;
    /// <summary>
    /// Set while LineReturn animates the vertical guide, so DrawBG leaves that guide alone.
    /// </summary>
    private bool lineReturnFlag;

    private string[] BGText =
    {
        "System Open ... OK Memory Test ... OK CD Accsess ... OK Controler Test ... OK Graphic Test ... OK Music Play ... OK  No Errors !",
        "Window Position Scan ... 16,16-300,240 : 260,300-310,460 : 24,250-250,400 : 20,16-52,80 : 192,32-240,120 : 96,64-128,180 ... OK",
        "Display Mode ... 320*480 Displayed Objects num Max ... 64 Max Frame Rate ... 60 Now Flame Rate ... 60/60 All Check OK ... Over",
    };

    private void Awake()
    {
        BGMManager.SetSoundCallBack(DrawBG);

        transform.SetParent(BackGroundManager.GetParentTrans());
        transform.localScale = new Vector3(1f, 1f, 1f);
        transform.localPosition = new Vector3(0f, 0f, 0f);

        str = new KamBGString[STR_NUM];
        strTrans = new RectTransform[STR_NUM];

        line = new KamBGLine[LINE_NUM];
        lineTrans = new RectTransform[LINE_NUM];

        for (int i = 0; i < LINE_NUM; i++)
        {
            GameObject obj = Instantiate(lineBase, Vector3.zero, Quaternion.identity);
            line[i] = obj.GetComponent<KamBGLine>();
            lineTrans[i] = obj.GetComponent<RectTransform>();

            obj.transform.SetParent(transform);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            obj.transform.localPosition = new Vector3(0f, 0f, 0f);

            lineTrans[i].anchoredPosition = new Vector2(0f, LINE_TOP + i * LINE_SPACE);

            line[i].Visible(true);
        }
        for (int i = 0; i < STR_NUM; i++)
        {
            GameObject obj = Instantiate(strBase, Vector3.zero, Quaternion.identity);
            str[i] = obj.GetComponent<KamBGString>();
            strTrans[i] = obj.GetComponent<RectTransform>();

            obj.transform.SetParent(transform);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            obj.transform.localPosition = new Vector3(0f, 0f, 0f);

            str[i].Visible(false);
        }
        GameObject cursorObj = Instantiate(strBase, Vector3.zero, Quaternion.identity);
        cursor = cursorObj.GetComponent<KamBGString>();
        cursorTrans = cursorObj.GetComponent<RectTransform>();

        cursorObj.transform.SetParent(transform);
        cursorObj.transform.localScale = new Vector3(1f, 1f, 1f);
        cursorObj.transform.localPosition = new Vector3(0f, 0f, 0f);

        // The cursor is a separate slot holding '@', invisible until CursorDraw flashes it.
        cursor.SetText('@');

        strBase.SetActive(false);
        lineBase.SetActive(false);

        textNo = UnityEngine.Random.Range(0, BGText.Length);

        float lineY, strWidth;
        lineY = lineTrans[lineNo].anchoredPosition.y;

        // Loads the first character into slot 0 and moves setTextNum to 1, so the first callback
        // loads the second character.
        strWidth = str[0].SetText(BGText[textNo][setTextNum++]);

        strTrans[0].anchoredPosition = new Vector2(0f, lineY);

        // The horizontal guide sits 42 below the current character, and the vertical guide sits 30
        // to the right of its x.
        HorizontalLine.anchoredPosition = new Vector2(0f, strTrans[0].anchoredPosition.y - 42f);
        VerticalLine.anchoredPosition = new Vector2(strTrans[0].anchoredPosition.x + 30f, 0f);

    }

	/// <summary>
	/// Row heights follow the newUI flag every frame; characters already placed keep their y, and
	/// only later placements read the new row height.
	/// </summary>
	private void Update()
	{
		if (BackGroundManager.Instance.newUI)
		{
            for (int i = 0; i < LINE_NUM; i++)
            {
                lineTrans[i].anchoredPosition = new Vector2(0f, LINE_TOP + i * LINE_SPACE);
            }
        }
		else
		{
            for (int i = 0; i < LINE_NUM; i++)
            {
                lineTrans[i].anchoredPosition = new Vector2(0f, LINE_ORIGINAL_TOP + i * LINE_ORIGINAL_SPACE);
            }
        }
    }

	public void DrawBG(byte gSoundCallback)
    {
        // 255 is ignored, 50 flashes the cursor over the current character for 0.25 s, and any
        // other value advances the typing by one character.
        if (gSoundCallback != 255)
        {
            if (gSoundCallback == 50)
            {
                cursorTrans.anchoredPosition = strTrans[strNo].anchoredPosition;
                cursor.CursorDraw();
            }
            else
            {
                Vector2 vec = strTrans[strNo].anchoredPosition;
                float width = str[strNo].GetWidth();

                // The next character starts 30 past the current one's right edge.
                float x = vec.x + width + 30f;
                float y, nextWidth;
                y = lineTrans[lineNo].anchoredPosition.y;

                str[strNo].Draw();
                strNo++;
                if (strNo >= STR_NUM)
                {
                    strNo = 0;
                }

                // The new slot gets its character at zero alpha and only shows when the following
                // callback calls Draw on it.
                nextWidth = str[strNo].SetText(BGText[textNo][setTextNum]);
                // With current x 2400 and width 40, x is 2470; a next width of 100 reaches 2570,
                // so the character moves to the next row at x 0, and the row number wraps from 2
                // back to 0.
                if (x + nextWidth >= 2560f)
                {
                    StartCoroutine(LineReturn());

                    lineNo++;
                    if (lineNo >= LINE_NUM)
                    {
                        lineNo = 0;
                    }
                    x = 0f;

                    y = lineTrans[lineNo].anchoredPosition.y;
                }

                strTrans[strNo].anchoredPosition = new Vector2(x, y);

                setTextNum++;
                // At the end of a string another one is picked at random, possibly the same one,
                // and typing restarts at its first character.
                if (setTextNum >= BGText[textNo].Length)
                {
                    textNo = UnityEngine.Random.Range(0, BGText.Length);
                    setTextNum = 0;
                }

                HorizontalLine.anchoredPosition = new Vector2(0f, strTrans[strNo].anchoredPosition.y - 42f);
                if (!lineReturnFlag)
                {
                    VerticalLine.anchoredPosition = new Vector2(strTrans[strNo].anchoredPosition.x + 30f, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Slides the vertical guide from its current x back to 30 over 0.25 s, then snaps it to 30
    /// right of the current character, which was placed at x 0 when the row wrapped.
    /// </summary>
    private IEnumerator LineReturn()
    {
        lineReturnFlag = true;


        float time = 0f, timeMax = 0.25f;
        float firstX = VerticalLine.anchoredPosition.x;

        while (time < timeMax)
        {
            VerticalLine.anchoredPosition = new Vector2(30f + (firstX - 30f) * (1f - time / timeMax), 0f);
            time += Time.deltaTime;
            yield return null;
        }

        VerticalLine.anchoredPosition = new Vector2(strTrans[strNo].anchoredPosition.x + 30f, 0f);

        lineReturnFlag = false;
    }
}
