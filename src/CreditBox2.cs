/*
 * Draws one character cell whose four border lines fly outward and fade while the character fades
 * in, or fly back in and reappear while it fades out. Awake caches an Image for each border
 * RectTransform and makes the text transparent. Show and Hide each stop every coroutine on this
 * component and start their own animation, so a newer call replaces a running one. FadeOut starts
 * beside whatever is running. Every animation rewrites positions and alphas each frame from its
 * elapsed time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CreditBox2 : MonoBehaviour
{
	[SerializeField]
	private Text text;

	private Image[] lines;

	[SerializeField]
	private RectTransform[] lineTrans;

	/// <summary>
	/// Maps ASCII digits, letters and some punctuation to their full-width forms; any other char
	/// has no entry.
	/// </summary>
	private Dictionary<char, string> strDic = new Dictionary<char, string>()
	{
		{'0', "０"},
		{'1', "１"},
		{'2', "２"},
		{'3', "３"},
		{'4', "４"},
		{'5', "５"},
		{'6', "６"},
		{'7', "７"},
		{'8', "８"},
		{'9', "９"},
		{'a', "ａ"},
		{'b', "ｂ"},
		{'c', "ｃ"},
		{'d', "ｄ"},
		{'e', "ｅ"},
		{'f', "ｆ"},
		{'g', "ｇ"},
		{'h', "ｈ"},
		{'i', "ｉ"},
		{'j', "ｊ"},
		{'k', "ｋ"},
		{'l', "ｌ"},
		{'m', "ｍ"},
		{'n', "ｎ"},
		{'o', "ｏ"},
		{'p', "ｐ"},
		{'q', "ｑ"},
		{'r', "ｒ"},
		{'s', "ｓ"},
		{'t', "ｔ"},
		{'u', "ｕ"},
		{'v', "ｖ"},
		{'w', "ｗ"},
		{'x', "ｘ"},
		{'y', "ｙ"},
		{'z', "ｚ"},
		{'A', "Ａ"},
		{'B', "Ｂ"},
		{'C', "Ｃ"},
		{'D', "Ｄ"},
		{'E', "Ｅ"},
		{'F', "Ｆ"},
		{'G', "Ｇ"},
		{'H', "Ｈ"},
		{'I', "Ｉ"},
		{'J', "Ｊ"},
		{'K', "Ｋ"},
		{'L', "Ｌ"},
		{'M', "Ｍ"},
		{'N', "Ｎ"},
		{'O', "Ｏ"},
		{'P', "Ｐ"},
		{'Q', "Ｑ"},
		{'R', "Ｒ"},
		{'S', "Ｓ"},
		{'T', "Ｔ"},
		{'U', "Ｕ"},
		{'V', "Ｖ"},
		{'W', "Ｗ"},
		{'X', "Ｘ"},
		{'Y', "Ｙ"},
		{'Z', "Ｚ"},
		{',', "，"},
		{'.', "．"},
		{'/', "／"},
		{'_', "＿"},
		{'+', "＋"},
		{'-', "－"},
		{'*', "＊"},
		{'!', "！"},
		{'?', "？"},
		{'@', "＠"},
		{'(', "（"},
		{')', "）"},
		{'{', "｛"},
		{'}', "｝"},
		{'<', "＜"},
		{'>', "＞"},
	};


	void Awake()
	{
		// lineTrans needs at least four entries, because the animations address indices 0 to 3
		// directly.
		lines = new Image[lineTrans.Length];
		for (int i = 0; i < lines.Length; i++)
		{
			lines [i] = lineTrans [i].gameObject.GetComponent<Image> ();
		}
		// The text starts fully transparent, so only the border shows until Show runs.
		text.color = new Color (1, 1, 1, 0);
	}

	// 文字をセットする
	public void SetText(char _chr)
	{
		text.text = _chr.ToString();
	}

	// 枠線とか描いて文字も表示する
	public void Show(int left, int right)
	{
		StopAllCoroutines ();
		StartCoroutine (_Show (left, right)); 
	}

	// だんだん枠線
	// 左がleft, 右がrightになるように
	IEnumerator _Show(int left, int right)
	{
		float a = 0;
		float timeLimit = 0.2f;
		float leftPos = 0;
		float rightPos = 100;
		while (a < timeLimit)
		{
			// Alpha goes from 0 to 1 on the text and from 1 to 0 on the borders over 0.2 seconds.
			text.color = new Color (1, 1, 1, a / timeLimit);
			for (int i = 0; i < lines.Length; i++)
			{
				lines [i].color = new Color (1, 1, 1, 1 - a / timeLimit);
			}
			// left and right scale how far each side travels, at 110 units per step. For left 2,
			// right 1 and a 0.1 of 0.2, leftPos is -110 and rightPos is 155, so the top and bottom
			// lines are 265 wide.
			leftPos = 0 - 110 * left * a / timeLimit;
			rightPos = 100 + 110 * right * a / timeLimit;
			// Index 0 is the top line at y 0 and index 1 the bottom line at y -100; both stretch
			// between the two edges and are 3 high. Index 2 is the left edge and index 3 the right
			// edge.
			lineTrans [0].anchoredPosition = new Vector2 (leftPos, 0);
			lineTrans [0].sizeDelta = new Vector2 (rightPos - leftPos, 3);
			lineTrans [1].anchoredPosition = new Vector2 (leftPos, -100);
			lineTrans [1].sizeDelta = new Vector2 (rightPos - leftPos, 3);
			lineTrans [2].anchoredPosition = new Vector2 (leftPos, 0);
			lineTrans [3].anchoredPosition = new Vector2 (rightPos, 0);
			a += Time.deltaTime;
			yield return null;
		}
		// Only the alphas are snapped at the end; the lines keep the positions from the last
		// frame.
		text.color = new Color (1, 1, 1, 1);
		for (int i = 0; i < lines.Length; i++)
		{
			lines [i].color = new Color (1, 1, 1, 0);
		}
	}

	public void Hide(int left, int right)
	{
		StopAllCoroutines ();
		StartCoroutine (_Hide (left, right));
	}

	// だんだんとじる
	// 左がlef, 右がrightになるように
	IEnumerator _Hide(int left, int right)
	{
		// This counts down from 0.15, so the first frame places the lines at full spread for the
		// given left and right, wherever Show stopped.
		float a = 0.15f;
		float timeLimit = 0.15f;
		float leftPos = 0;
		float rightPos = 100;
		while (a >= 0)
		{
			text.color = new Color (1, 1, 1, a / timeLimit);
			for (int i = 0; i < lines.Length; i++)
			{
				lines [i].color = new Color (1, 1, 1, 1 - a / timeLimit);
			}
			leftPos = 0 - 110 * left * a / timeLimit;
			rightPos = 100 + 110 * right * a / timeLimit;
			lineTrans [0].anchoredPosition = new Vector2 (leftPos, 0);
			lineTrans [0].sizeDelta = new Vector2 (rightPos - leftPos, 3);
			lineTrans [1].anchoredPosition = new Vector2 (leftPos, -100);
			lineTrans [1].sizeDelta = new Vector2 (rightPos - leftPos, 3);
			lineTrans [2].anchoredPosition = new Vector2 (leftPos, 0);
			lineTrans [3].anchoredPosition = new Vector2 (rightPos, 0);
			a -= Time.deltaTime;
			yield return null;
		}

		// Resets the border to the 100 by 100 square with opaque lines and hidden text.
		lineTrans [0].anchoredPosition = new Vector2 (0, 0);
		lineTrans [0].sizeDelta = new Vector2 (100, 3);
		lineTrans [1].anchoredPosition = new Vector2 (0, -100);
		lineTrans [1].sizeDelta = new Vector2 (100, 3);
		lineTrans [2].anchoredPosition = new Vector2 (0, 0);
		lineTrans [3].anchoredPosition = new Vector2 (100, 0);
		text.color = new Color (1, 1, 1, 0);
		for (int i = 0; i < lines.Length; i++)
		{
			lines [i].color = new Color (1, 1, 1, 1);
		}
	}

	public void FadeOut()
	{
		// No StopAllCoroutines here, so a running Show or Hide also writes the line colors every
		// frame.
		StartCoroutine (_FadeOut ());
	}

	// 枠線をだんだん消す
	IEnumerator _FadeOut()
	{
		float a = 0;
		// The lines fade from opaque to invisible over one second.
		float timeLimit = 1;
		while (a < timeLimit)
		{
			for (int i = 0; i < lines.Length; i++)
			{
				lines [i].color = new Color (1, 1, 1, 1 - a / timeLimit);
			}
			a += Time.deltaTime;
			yield return null;
		}
		for (int i = 0; i < lines.Length; i++)
		{
			lines [i].color = new Color (1, 1, 1, 0);
		}
	}

}
