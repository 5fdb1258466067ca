/*
 * Displays one credit line as a row of letter boxes behind a fading frame, optionally with a logo
 * cut from a shared texture. Init must run first: it builds 23 boxes spaced 110 units apart and
 * hides the frame and logo. Draw then records the start slot and length, sizes the frame and logo
 * over that span, and starts coroutines that reveal the boxes one by one and fade the frame and
 * logo in. Hide reuses the span stored by the last Draw to hide those boxes and fade the frame and
 * logo out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CreditLine2 : MonoBehaviour {
	[SerializeField] private GameObject creditBox;
	[SerializeField] private GameObject parent;
	[SerializeField] private GameObject logo;
	[SerializeField] private SilverFrame frame;

	/// <summary>
	/// Fixed pool of 23 boxes; slot i sits at x = 110 * i, so start plus text length must not
	/// exceed 23 or indexing throws.
	/// </summary>
	private CreditBox2[] boxs;
	private RawImage logoImage;
	private RectTransform frameTrans;
	private RectTransform logoTrans;
	/// <summary>
	/// Span of the current line, kept so Hide and the coroutines act on the same slots that Draw
	/// filled.
	/// </summary>
	private int startX;
	private int textLength;
	/// <summary>
	/// Set by Draw; decides whether the logo fades in and out along with the frame.
	/// </summary>
	private bool imageFlag;

	// Use this for initialization
	public void Init () {
		boxs = new CreditBox2[23];
		for(int i = 0; i < 23; i++){
			var obj = (GameObject)Instantiate(creditBox, Vector3.zero, Quaternion.identity);
			boxs [i] = obj.GetComponent<CreditBox2> ();
			obj.transform.SetParent (parent.transform);
			obj.transform.localScale = new Vector3 (1, 1, 1);
			obj.transform.localPosition = new Vector3 (0, 0, 0);
			var rect = obj.GetComponent<RectTransform> ();
			rect.anchoredPosition = new Vector2 (110 * i, 0);
		}
		// Deactivates the template so only the clones show.
		creditBox.SetActive (false);
		frameTrans = frame.gameObject.GetComponent<RectTransform> ();
		frame.Hide ();
		logoImage = logo.GetComponent<RawImage> ();
		logoTrans = logo.GetComponent<RectTransform> ();
		logo.SetActive (false);
	}

	/// <summary>
	/// Draw the specified text with position.
	/// </summary>
    public void Draw (int start ,string text) {
		// Stopping first keeps an earlier reveal or fade from still writing to boxes or alpha
		// after the new line is set.
		StopAllCoroutines ();
		// Each IMAGE token becomes a run of spaces that reserves slots for the logo; the run's
		// length sets the frame and logo width.
		if(text == "IMAGE1"){
			imageFlag = true;
			text = "    ";
			//画像とアルファベットの生成
			startX = start;
			textLength = text.Length;
			for(int i = 0; i < textLength; i++){
				boxs[startX + i].SetText(text[i]);
			}
			//フレームの座標指定
			frameTrans.anchoredPosition = new Vector2(110*startX,0);
			// Width covers textLength slots minus the 10-unit gap after the last; e.g. start 2
			// with three letters gives x 220 and width 320.
			frameTrans.sizeDelta = new Vector2(110*textLength-10,100);
			//画像の座標指定
			logoImage.uvRect = new Rect(0f,0.5f,0.36f,0.5f);
			logoTrans.anchoredPosition = new Vector2(110*startX,0);
			logoTrans.sizeDelta = new Vector2(110*textLength-10,100);
		}else if(text == "IMAGE2"){
			imageFlag = true;
			text = "    ";
			//画像とアルファベットの生成
			startX = start;
			textLength = text.Length;
			for(int i = 0; i < textLength; i++){
				boxs[startX + i].SetText(text[i]);
			}
			//フレームの座標指定
			frameTrans.anchoredPosition = new Vector2(110*startX,0);
			frameTrans.sizeDelta = new Vector2(110*textLength-10,100);
			//画像の座標指定
			logoImage.uvRect = new Rect(0.38f,0.5f,0.32f,0.5f);
			logoTrans.anchoredPosition = new Vector2(110*startX,0);
			logoTrans.sizeDelta = new Vector2(110*textLength-10,100);
		}else if(text == "IMAGE3"){
			imageFlag = true;
			text = "        ";
			//画像とアルファベットの生成
			startX = start;
			textLength = text.Length;
			for(int i = 0; i < textLength; i++){
				boxs[startX + i].SetText(text[i]);
			}
			//フレームの座標指定
			frameTrans.anchoredPosition = new Vector2(110*startX,0);
			frameTrans.sizeDelta = new Vector2(110*textLength-10,100);
			//画像の座標指定
			logoImage.uvRect = new Rect(0f,0f,0.75f,0.49f);
			logoTrans.anchoredPosition = new Vector2(110*startX,0);
			logoTrans.sizeDelta = new Vector2(110*textLength-10,100);
		}else if(text == "IMAGE4"){
			imageFlag = true;
			text = "             ";
			//画像とアルファベットの生成
			startX = start;
			textLength = text.Length;
			for(int i = 0; i < textLength; i++){
				boxs[startX + i].SetText(text[i]);
			}
			//フレームの座標指定
			frameTrans.anchoredPosition = new Vector2(110*startX,0);
			// This token uses a height of 210 instead of 100 for both frame and logo.
			frameTrans.sizeDelta = new Vector2(110*textLength-10,210);
			//画像の座標指定
			logoImage.uvRect = new Rect(0.03f,0.84f,0.92f,0.13f);
			logoTrans.anchoredPosition = new Vector2(110*startX,0);
			logoTrans.sizeDelta = new Vector2(110*textLength-10,210);
		}else if(text == "IMAGE5"){
			// Reserves 13 slots and a frame but shows no logo, because imageFlag is false.
			imageFlag = false;
			text = "             ";
			//画像とアルファベットの生成
			startX = start;
			textLength = text.Length;
			for(int i = 0; i < textLength; i++){
				boxs[startX + i].SetText(text[i]);
			}
			//フレームの座標指定
			frameTrans.anchoredPosition = new Vector2(110*startX,0);
			frameTrans.sizeDelta = new Vector2(110*textLength-10,100);
        }else{
			imageFlag = false;
			//画像とアルファベットの生成
			startX = start;
			textLength = text.Length;
			for(int i = 0; i < textLength; i++){
				boxs[startX + i].SetText(text[i]);
			}
			//フレームの座標指定
			frameTrans.anchoredPosition = new Vector2(110*startX,0);
			frameTrans.sizeDelta = new Vector2(110*textLength-10,100);
		}
		StartCoroutine (_Draw ());   //描き始める
		StartCoroutine (_FrameDraw ());
		if(imageFlag)StartCoroutine (_ImageDraw ());
	}
	IEnumerator _Draw () {
		for (int i = startX; i < startX + textLength; i++) {
			// Passes each box its distance from the left and right ends; for start 2 and length 3
			// the pairs are (0,2), (1,1), (2,0).
			boxs[i].Show (i - startX, startX + textLength - 1 - i);
			yield return new WaitForSeconds (0.05f);  //0.05秒ずつ送る
		}
	}
	IEnumerator _FrameDraw () {
		float count = 0;
		float limTime = 0.1f;
		frame.Draw ();

		// Alpha rises toward 1 over 0.1 seconds of frame time; the loop exits before reaching the
		// limit, so the line after it sets exactly 1.
		for (; count < limTime; count += Time.deltaTime) {
			frame.SetAlpha (count / limTime);
			yield return null;
		}
		frame.SetAlpha (1);
	}
	IEnumerator _ImageDraw () {
		float count = 0;
		float limTime = 0.1f;
		logo.SetActive (true);

		for (; count < limTime; count += Time.deltaTime) {
			logoImage.color = new Color (1, 1, 1, count / limTime);
			yield return null;
		}
		logoImage.color = new Color (1, 1, 1, 1);
	}
	public void Hide () {
		StopAllCoroutines ();
		// Boxes get the same end-distance pairs as in _Draw, but all at once rather than
		// staggered.
		for (int i = startX; i < startX + textLength; i++) {
			boxs[i].Hide (i - startX, startX + textLength - 1 - i);
		}
		StartCoroutine (_FrameHide ());
		if(imageFlag)StartCoroutine (_ImageHide ());
	}
	IEnumerator _FrameHide () {
		float count = 0.15f;
		float limTime = 0.15f;
		// Draw keeps the frame visible while alpha falls from 1 to 0 over 0.15 seconds; then the
		// frame is hidden.
		frame.Draw ();

		for (; count >= 0; count -= Time.deltaTime) {
			frame.SetAlpha (count / limTime);
			yield return null;
		}
		frame.Hide ();
	}
	IEnumerator _ImageHide () {
		float count = 0.15f;
		float limTime = 0.15f;
		// The logo is reactivated for the fade and deactivated once count drops below zero.
		logo.SetActive (true);

		for (; count >= 0; count -= Time.deltaTime) {
			logoImage.color = new Color (1, 1, 1, count / limTime);
			yield return null;
		}
		logo.SetActive (false);
	}
	/// <summary>
	/// Acts on all 23 boxes, not only the current span, and leaves the frame and logo as they are.
	/// </summary>
	public void FadeOut () {
		for (int i = 0; i < boxs.Length; i++) {
			boxs [i].FadeOut ();
		}
	}
}
