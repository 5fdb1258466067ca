/*
 * Lays out 16 cloned CreditBox cells, 155 units apart, as a row that can show a word, or a region
 * of a logo texture, inside a SilverFrame. Init must run first; it builds the cells and hides the
 * frame and logo. Draw writes characters into cells from a start slot, fits the frame around them,
 * and then starts staggered cell, frame and logo animations. startX, textLength and imageFlag
 * remember the last Draw, so Hide can reverse exactly those cells. FadeOut forwards to every cell.
 */
using UnityEngine;
using System.Collections;

public class CreditLine : MonoBehaviour
{

	[SerializeField]
	private GameObject creditBox;

	[SerializeField]
	private GameObject parent;

	private CreditBox[] boxs;

	[SerializeField]
	private SilverFrame frame;

	private RectTransform frameTrans;

	[SerializeField]
	private GameObject logo;

	private UnityEngine.UI.RawImage logoImage;

	private RectTransform logoTrans;

	private int startX;

	private int textLength;

	private bool imageFlag;

	public void Init()
	{
		// The row is fixed at 16 cells, so start plus the text length must not exceed 16.
		boxs = new CreditBox[16];
		for (int i = 0; i < 16; i++)
		{
			GameObject obj = Instantiate (creditBox, Vector3.zero, Quaternion.identity) as GameObject;
			boxs [i] = obj.GetComponent<CreditBox> ();

			obj.transform.SetParent (parent.transform);
			obj.transform.localScale = new Vector3 (1, 1, 1);
			obj.transform.localPosition = new Vector3 (0, 0, 0);
			RectTransform objTrans = obj.GetComponent<RectTransform> ();
			// Cell i sits 155 units right of cell i-1.
			objTrans.anchoredPosition = new Vector2 (155 * i, 0);
		}
		// The template is hidden only after all 16 clones exist.
		creditBox.SetActive (false);

		frameTrans = frame.gameObject.GetComponent<RectTransform> ();
		frame.Hide ();

		logoImage = logo.GetComponent<UnityEngine.UI.RawImage> ();
		logoTrans = logo.GetComponent<RectTransform> ();
		logo.SetActive (false);
	}

	// start番目からtext表示させる
	// textを「IMAGE1」とかにすると画像に切り替える
	public void Draw(int start, string text)
	{
		StopAllCoroutines ();
		// The IMAGE tokens fill 4 or 8 blank cells and show a sub-rectangle of the logo texture
		// over them.
		if (text == "IMAGE1") {
			imageFlag = true;
			text = "    ";
			startX = start;
			textLength = text.Length;
			for (int i = 0; i < textLength; i++) {
				boxs [startX + i].SetText (text [i]);
			}
			frameTrans.anchoredPosition = new Vector2 (155 * startX, 0);
			// Width is the cells minus one trailing gap. For start 2 and 4 cells, the frame sits
			// at x 310 and is 4 × 155 − 15 = 605 wide.
			frameTrans.sizeDelta = new Vector2 (textLength * 155 - 15, 140);

			logoImage.uvRect = new Rect (0, 0.5f, 0.36f, 0.5f);
			logoTrans.anchoredPosition = new Vector2 (155 * startX, 0);
			logoTrans.sizeDelta = new Vector2 (textLength * 155 - 15, 140);
		} else if (text == "IMAGE2") {
			imageFlag = true;
			text = "    ";
			startX = start;
			textLength = text.Length;
			for (int i = 0; i < textLength; i++) {
				boxs [startX + i].SetText (text [i]);
			}
			frameTrans.anchoredPosition = new Vector2 (155 * startX, 0);
			frameTrans.sizeDelta = new Vector2 (textLength * 155 - 15, 140);

			logoImage.uvRect = new Rect (0.38f, 0.5f, 0.32f, 0.5f);
			logoTrans.anchoredPosition = new Vector2 (155 * startX, 0);
			logoTrans.sizeDelta = new Vector2 (textLength * 155 - 15, 140);
		} else if (text == "IMAGE3") {
			imageFlag = true;
			// IMAGE3 takes 8 cells, so start can be at most 8.
			text = "        ";
			startX = start;
			textLength = text.Length;
			for (int i = 0; i < textLength; i++) {
				boxs [startX + i].SetText (text [i]);
			}
			frameTrans.anchoredPosition = new Vector2 (155 * startX, 0);
			frameTrans.sizeDelta = new Vector2 (textLength * 155 - 15, 140);

			logoImage.uvRect = new Rect (0, 0, 0.75f, 0.49f);
			logoTrans.anchoredPosition = new Vector2 (155 * startX, 0);
			logoTrans.sizeDelta = new Vector2 (textLength * 155 - 15, 140);
		} else {
			imageFlag = false;
			startX = start;
			textLength = text.Length;
			for (int i = 0; i < textLength; i++) {
				boxs [startX + i].SetText (text [i]);
			}
			frameTrans.anchoredPosition = new Vector2 (155 * startX, 0);
			frameTrans.sizeDelta = new Vector2 (textLength * 155 - 15, 140);
		}




		// StopAllCoroutines above stops only this component's coroutines; animations already
		// running on the cells continue until the new Show calls replace them.
		StartCoroutine (_Draw ());
		StartCoroutine (_FrameDraw ());
		if (imageFlag) {
			StartCoroutine (_ImageDraw ());
		}
	}

	// だんだん表示させる
	IEnumerator _Draw()
	{
		for (int i = startX; i < startX + textLength; i++) {
			// Each cell gets its count of cells to the left and right within the word. For 4 cells
			// these are (0,3), (1,2), (2,1) and (3,0).
			boxs [i].Show (i - startX, startX + textLength - 1 - i);
			// Cells start 0.05 seconds apart, from left to right.
			yield return new WaitForSeconds (0.05f);
		}
	}

	// フレームもちょっとずつだす
	IEnumerator _FrameDraw()
	{
		float a = 0;
		float timeLimit = 0.1f;

		// The frame fades in from alpha 0 over 0.1 seconds and then is set to exactly 1.
		frame.Draw ();

		while (a < timeLimit) {
			frame.SetAlpha(a / timeLimit);
			a += Time.deltaTime;
			yield return null;
		}
		frame.SetAlpha(1f);
	}

	IEnumerator _ImageDraw()
	{
		float a = 0;
		float timeLimit = 0.1f;

		logo.SetActive (true);

		while (a < timeLimit) {
			logoImage.color = new Color (1, 1, 1, a / timeLimit);
			a += Time.deltaTime;
			yield return null;
		}
		logoImage.color = new Color (1, 1, 1, 1);
	}

	public void Hide()
	{
		StopAllCoroutines ();
		// All cells close at once, without the stagger used in Draw. The range comes from the last
		// Draw; before any Draw it is empty.
		for (int i = startX; i < startX + textLength; i++) {
			boxs [i].Hide (i - startX, startX + textLength - 1 - i);
		}
		StartCoroutine (_FrameHide ());
		if (imageFlag) {
			StartCoroutine (_ImageHide ());
		}
	}

	IEnumerator _FrameHide()
	{
		float a = 0.3f;
		float timeLimit = 0.3f;
		// The frame fades from 1 to 0 over 0.3 seconds and is then hidden.
		frame.Draw ();
		while (a >= 0) {
			frame.SetAlpha(a / timeLimit);
			a -= Time.deltaTime;
			yield return null;
		}
		frame.Hide ();
	}

	IEnumerator _ImageHide()
	{
		float a = 0.3f;
		float timeLimit = 0.3f;

		// The logo is shown before the fade so that a Hide during _ImageDraw still animates, and
		// it is deactivated at the end.
		logo.SetActive (true);

		while (a >= 0) {
			logoImage.color = new Color (1, 1, 1, a / timeLimit);
			a -= Time.deltaTime;
			yield return null;
		}
		logo.SetActive (false);
	}

	public void FadeOut()
	{
		// This reaches all 16 cells, not only the last drawn range, and leaves this component's
		// coroutines running.
		for (int i = 0; i < boxs.Length; i++) {
			boxs [i].FadeOut ();
		}
	}
}
