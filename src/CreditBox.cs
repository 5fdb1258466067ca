/*
 * Drives one credit character box. SetText shows a character either in the kana font, through a
 * katakana-to-ASCII table, or in the default font. Show, Hide and FadeOut animate the text alpha
 * together with four frame lines held in lineTrans. Show and Hide stop any running animation on
 * this component before starting their own, so the most recent call owns the box; FadeOut does not
 * stop anything. Awake caches the lines' Image components and hides the text, so lineTrans must
 * have at least four entries, each with an Image.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class CreditBox : MonoBehaviour
{
	// 以下全角で文字を作る
	Dictionary<char, string> strDic = new Dictionary<char, string>(){
		{'0', "０"}, {'1', "１"}, {'2', "２"}, {'3', "３"}, {'4', "４"}, {'5', "５"}, {'6', "６"}, {'7', "７"}, {'8', "８"}, {'9', "９"},
		{'a', "ａ"}, {'b', "ｂ"}, {'c', "ｃ"}, {'d', "ｄ"}, {'e', "ｅ"}, {'f', "ｆ"}, {'g', "ｇ"}, {'h', "ｈ"}, {'i', "ｉ"}, {'j', "ｊ"},
		{'k', "ｋ"}, {'l', "ｌ"}, {'m', "ｍ"}, {'n', "ｎ"}, {'o', "ｏ"}, {'p', "ｐ"}, {'q', "ｑ"}, {'r', "ｒ"}, {'s', "ｓ"}, {'t', "ｔ"},
		{'u', "ｕ"}, {'v', "ｖ"}, {'w', "ｗ"}, {'x', "ｘ"}, {'y', "ｙ"}, {'z', "ｚ"},
		{'A', "Ａ"}, {'B', "Ｂ"}, {'C', "Ｃ"}, {'D', "Ｄ"}, {'E', "Ｅ"}, {'F', "Ｆ"}, {'G', "Ｇ"}, {'H', "Ｈ"}, {'I', "Ｉ"}, {'J', "Ｊ"},
		{'K', "Ｋ"}, {'L', "Ｌ"}, {'M', "Ｍ"}, {'N', "Ｎ"}, {'O', "Ｏ"}, {'P', "Ｐ"}, {'Q', "Ｑ"}, {'R', "Ｒ"}, {'S', "Ｓ"}, {'T', "Ｔ"},
		{'U', "Ｕ"}, {'V', "Ｖ"}, {'W', "Ｗ"}, {'X', "Ｘ"}, {'Y', "Ｙ"}, {'Z', "Ｚ"},
		{',', "，" }, { '.', "．" }, { '/', "／" }, { '_', "＿" }, { '+', "＋" }, { '-', "－" }, { '*', "＊" }, { '!', "！" }, { '?', "？" }, { '@', "＠" }, 
		{ '(', "（" }, { ')', "）" }, { '{', "｛" }, { '}', "｝" }, { '<', "＜" }, { '>', "＞" }
	};

	[SerializeField] Text text;
	/// <summary>
	/// Entries 0 and 1 are horizontal lines at y 0 and -140 whose width the coroutines set; entries
	/// 2 and 3 are moved to the left and right ends.
	/// </summary>
	[SerializeField] RectTransform[] lineTrans;
	Image[] lines;

	[SerializeField] Font fontKana;
	[SerializeField] Font fontDefault;

	/// <summary>
	/// Keys are one-character strings, so SetText converts its char before the lookup; the value is
	/// what is written to the text while fontKana is set.
	/// </summary>
	Dictionary<string, string> kanaDic = new Dictionary<string, string>()
	{
		{"プ", "!"}, {"ブ", "\""}, {"ァ", "#"}, {"ゥ", "$"}, {"ェ", "%"}, {"ャ", "&"}, {"ォ", "'"}, {"ュ", "("}, {"ョ", ")"}, {"ゲ", "*"}, {"!", "+"},
		{"ネ", ","}, {"ホ", "-"}, {"ル", "."}, {"メ", "/"}, {"ワ", "0"}, {"ヌ", "1"}, {"フ", "2"}, {"ア", "3"}, {"ウ", "4"}, {"エ", "5"}, {"オ", "6"},
		{"ヤ", "7"}, {"ユ", "8"}, {"ヨ", "9"}, {"ケ", ":"}, {"レ", ";"}, {"ペ", "<"}, {"ボ", "="}, {"ヴ", "?"}, {"ヂ", "A"}, {"ゴ", "B"}, {"ゾ", "C"},
		{"ジ", "D"}, {"ィ", "E"}, {"バ", "F"}, {"ギ", "G"}, {"グ", "H"}, {"ピ", "I"}, {"ガ", "J"}, {"ポ", "K"}, {"ヅ", "M"}, {"ロ", "N"}, {"ゼ", "P"},
		{"ダ", "Q"}, {"ズ", "R"}, {"ド", "S"}, {"パ", "U"}, {"ビ", "V"}, {"デ", "W"}, {"ザ", "X"}, {"・", "Y"}, {"ッ", "Z"}, {"ー", "["}, {"ム", "]"},
		{"ヘ", "^"}, {"ベ", "`"}, {"チ", "a"}, {"コ", "b"}, {"ソ", "c"}, {"シ", "d"}, {"イ", "e"}, {"ハ", "f"}, {"キ", "g"}, {"ク", "h"}, {"ニ", "i"},
		{"マ", "j"}, {"ノ", "k"}, {"リ", "l"}, {"モ", "m"}, {"ミ", "n"}, {"ラ", "o"}, {"セ", "p"}, {"タ", "q"}, {"ス", "r"}, {"ト", "s"}, {"カ", "t"},
		{"ナ", "u"}, {"ヒ", "v"}, {"テ", "w"}, {"サ", "x"}, {"ン", "y"}, {"ツ", "z"}, {"ヲ", "}"}
	};

	void Awake()
	{
		lines = new Image[lineTrans.Length];
		for (int i = 0; i < lines.Length; i++)
		{
			lines[i] = lineTrans[i].gameObject.GetComponent<Image>();
		}

		// クレジット枠はデフォルト表示しない
		text.color = new Color(1, 1, 1, 0);
	}

	/// <summary>
	/// クレジットテキスト文字を設定する
	/// </summary>
	/// <param name="_chr"></param>
	public void SetText(char _chr)
	{
		// A katakana found here is drawn at size 90, centred; any other character is written as it
		// is in the default font at size 110, anchored bottom-left.
		if (kanaDic.ContainsKey(_chr.ToString()))
		{
            text.text = kanaDic[_chr.ToString()];
			text.font = fontKana;
			text.fontSize = 90;
			text.alignment = TextAnchor.MiddleCenter;
		}
		else
		{
			text.font = fontDefault;
            text.text = _chr.ToString();
			text.fontSize = 110;
			text.alignment = TextAnchor.LowerLeft;
		}

	}

	/// <summary>
	/// 表示
	/// </summary>
	/// <param name="left">左に伸びる率</param>
	/// <param name="right">右に伸びる率</param>
	public void Show(int left, int right)
	{
		// Stopping everything first also cancels a running FadeOut or a half-done Hide, so the
		// lines never have two coroutines writing to them.
		StopAllCoroutines();
		StartCoroutine(_Show(left, right));
	}

	/// <summary>
	/// 非表示にする
	/// </summary>
	/// <param name="left">左に縮む率</param>
	/// <param name="right">右に縮む率</param>
	public void Hide(int left, int right)
	{
		StopAllCoroutines();
		StartCoroutine(_Hide(left, right));
	}

	/// <summary>
	/// 表示
	/// </summary>
	/// <param name="left">左に伸びる率</param>
	/// <param name="right">右に伸びる率</param>
	/// <returns></returns>
	IEnumerator _Show(int left, int right)
	{
		//0.2秒でフェードイン
		float time = 0;
		float fadeTime = .2f;

		float from = 0;
		float to = 140;
		while (time < fadeTime)
		{
			// The text fades in while the lines fade out over 0.2 s; time is added after the
			// yield, so the first frame draws at t = 0.
			text.color = new Color(1, 1, 1, time / fadeTime);

			for (int i = 0; i < lines.Length; i++)
			{
				lines[i].color = new Color(1, 1, 1, 1 - time / fadeTime);
			}

			// The ends spread by 155 units per unit of left and right: with left 1 and right 2,
			// the last frame nears from -155 and to 450, a 605-wide top and bottom line. With 0
			// and 0 the box stays a 140 square.
			from = 0 - 155 * left * time / fadeTime;
			to = 140 + 155 * right * time / fadeTime;

			lineTrans[0].anchoredPosition = new Vector2(from, 00);
			lineTrans[0].sizeDelta = new Vector2(to - from, 3);
			lineTrans[1].anchoredPosition = new Vector2(from, -140);
			lineTrans[1].sizeDelta = new Vector2(to - from, 3);
			lineTrans[2].anchoredPosition = new Vector2(from, 0);
			lineTrans[3].anchoredPosition = new Vector2(to, 0);

			yield return null;
			time += Time.deltaTime;
		}

		// Alphas are snapped to their end values, while the positions keep the values from the
		// last frame.
		text.color = new Color(1, 1, 1, 1);
		for (int i = 0; i < lines.Length; i++)
		{
			lines[i].color = new Color(1, 1, 1, 0);
		}

		yield break;
	}

	/// <summary>
	/// 非表示にする
	/// </summary>
	/// <param name="left">左に縮む率</param>
	/// <param name="right">右に縮む率</param>
	/// <returns></returns>
	IEnumerator _Hide(int left, int right)
	{
		//0.3秒でフェードアウト
		float time = 0.3f;
		// time counts down from 0.3, so the same formulas run in reverse: text alpha goes from 1
		// to 0, line alpha from 0 to 1, and the ends move back toward the square.
		float fadeOutTime = 0.3f;

		float from = 0;
		float to = 140;
		while (time >= 0)
		{
			text.color = new Color(1, 1, 1, time / fadeOutTime);

			for (int i = 0; i < lines.Length; i++)
			{
				lines[i].color = new Color(1, 1, 1, 1 - time / fadeOutTime);
			}

			from = 0 - 155 * left * time / fadeOutTime;
			to = 140 + 155 * right * time / fadeOutTime;

			lineTrans[0].anchoredPosition = new Vector2(from, 00);
			lineTrans[0].sizeDelta = new Vector2(to - from, 3);
			lineTrans[1].anchoredPosition = new Vector2(from, -140);
			lineTrans[1].sizeDelta = new Vector2(to - from, 3);
			lineTrans[2].anchoredPosition = new Vector2(from, 0);
			lineTrans[3].anchoredPosition = new Vector2(to, 0);

			yield return null;
			time -= Time.deltaTime;
		}

		// The loop stops once time drops below 0, so the 140 square and the final alphas are set
		// outright here.
		lineTrans[0].anchoredPosition = new Vector2(0, 00);
		lineTrans[0].sizeDelta = new Vector2(140, 3);
		lineTrans[1].anchoredPosition = new Vector2(0, -140);
		lineTrans[1].sizeDelta = new Vector2(140, 3);
		lineTrans[2].anchoredPosition = new Vector2(0, 0);
		lineTrans[3].anchoredPosition = new Vector2(140, 0);

		text.color = new Color(1, 1, 1, 0);
		for (int i = 0; i < lines.Length; i++)
		{
			lines[i].color = new Color(1, 1, 1, 1);
		}
	}


	/// <summary>
	/// 枠をフェードアウトする
	/// </summary>
	public void FadeOut()
	{
		// Runs alongside any Show or Hide, which also write the line colours; a later Show or Hide
		// stops it.
		StartCoroutine(_FadeOut());
	}

	/// <summary>
	/// 枠をフェードアウトする
	/// </summary>
	/// <returns></returns>
	IEnumerator _FadeOut()
	{
		//1秒でフェードアウト
		float time = 0;
		float fadeOutTime = 1;

		// Line alpha falls linearly to 0 over 1 second and is then set to exactly 0; the text is
		// left untouched.
		while (time < fadeOutTime)
		{
			// 枠をフェードアウト
			for (int i = 0; i < lines.Length; i++)
			{
				lines[i].color = new Color(1, 1, 1, 1 - time / fadeOutTime);
			}

			yield return null;

			time += Time.deltaTime;
		}

		for (int i = 0; i < lines.Length; i++)
		{
			lines[i].color = new Color(1, 1, 1, 0);
		}
	}

}
