/*
 * Shows an end-of-chapter card. Awake uses the current chapter to pick a title texture, the band
 * of it to show, the title width, the moon and title tints and two caption lines, then starts the
 * _Draw coroutine. _Draw runs a fixed timeline: it fades in from black, plays a sound and slides
 * two mask rects. It then swings the title in, holds, fades back to black and finally sets isEnd.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class ChapterEnd : MonoBehaviour {

	[SerializeField]
	private Image moonImage;
	[SerializeField]
	private RawImage fontImage;

	[SerializeField]
	private RectTransform fontTrans;
	[SerializeField]
	private ChangeUIToParallelogram fontRotate;

	[SerializeField]
	private Texture transmitterFontSprite;
	[SerializeField]
	private Texture praceboFontSprite;
	[SerializeField]
	private Text upText;
	[SerializeField]
	private Text downText;
	[SerializeField]
	private RectTransform upTextMaskTrans;
	[SerializeField]
	private RectTransform downTextMaskTrans;
	[SerializeField]
	private Image fadeImage;

	/// <summary>
	/// Awake sets this false, and it turns true only as the last step of _Draw, after the final
	/// fade and a 4 second hold.
	/// </summary>
	public bool isEnd = false;


	// Use this for initialization
	void Awake () {
		// The chapter value is shifted by 8 before it is compared, so every label below is matched
		// against that shifted value. A value that matches no label changes none of the images or
		// texts, yet the title is still hidden and the timeline still runs.
		switch( SystemManager.GetChapter() + 8 ){
		case SystemManager.Chapter.NONE:
			fontImage.texture = transmitterFontSprite;
			// Each case shows one band 0.125 high of the title texture: y picks the band and width
			// keeps only its left part. The rect's width is scaled by the same fraction so the
			// cropped title is not stretched; with width 0.4, a 1000-wide rect becomes 400.
			fontImage.uvRect = new Rect(0f,0f,0.4f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.4f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(1.1979166f,0.46875f,0.7291667f,1f);
			fontImage.color =  new Color(1.1979166f,1.1979166f,1.1979166f,0.75f);

			upText.text = "BLANQUEAMIENTO Prólogo";
			downText.text = "A CONTINUACIÓN BLANQUEAMIENTO...";
			break;
		case SystemManager.Chapter.P02_RSP:
			fontImage.texture = transmitterFontSprite;
			fontImage.uvRect = new Rect(0f,0.25f,0.575f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.575f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0.25f,0.25f,0.25f,1f);
			fontImage.color =  new Color(0.33333334f,0.33333334f,0.33333334f,0.75f);

			upText.text = "DEFUNCIÓN";
			downText.text = "A CONTINUACIÓN TAMURA...";
			break;
		case SystemManager.Chapter.P03_RPA:
			fontImage.texture = transmitterFontSprite;
			fontImage.uvRect = new Rect(0f,0.375f,0.75f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.75f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0f,0.25f,0f,1f);
			fontImage.color =  new Color(0f,0.6666667f,0f,0.75f);

			upText.text = "KAMUÍNDROME";
			downText.text = "A CONTINUACIÓN DEFUNCIÓN...";
			break;
		case SystemManager.Chapter.P04_RKA:
			fontImage.texture = transmitterFontSprite;
			fontImage.uvRect = new Rect(0f,0.5f,0.25f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.25f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0.33333334f,0.33333334f,0.33333334f,1f);
			fontImage.color =  new Color(0.8333333f,0f,0f,0.75f);

			upText.text = "DESFILE";
			downText.text = "A CONTINUACIÓN KAMUÍNDROME...";
			break;
		case SystemManager.Chapter.P05_RLI:
			fontImage.texture = transmitterFontSprite;
			fontImage.uvRect = new Rect(0f,0.625f,0.8f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.8f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0.41666666f,0.33333334f,0f,1f);
			fontImage.color =  new Color(0.5f,0.5f,0.16666667f,0.75f);

			upText.text = "ESPECTRO";
			downText.text = "A CONTINUACIÓN DESFILE...";
			break;
		case SystemManager.Chapter.P06_YAMI:
			fontImage.texture = transmitterFontSprite;
			fontImage.uvRect = new Rect(0f,0.75f,1f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 1f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0.41666666f,0.16666667f,0.16666667f,1f);
			fontImage.color =  new Color(0.33333334f,0.33333334f,1f,0.75f);

			upText.text = "SEÑUELO";
			downText.text = "A CONTINUACIÓN ESPECTRO...";
			break;
		case SystemManager.Chapter.T00_Lunatic + 8:
			fontImage.texture = transmitterFontSprite;
			fontImage.uvRect = new Rect(0f,0.875f,0.7f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.7f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0.16666667f,0.33333334f,0.6666667f,1f);
			fontImage.color =  new Color(0.5f,0.33333334f,0f,0.75f);

			upText.text = "LUNÁTICOS";
			downText.text = "A CONTINUACIÓN SEÑUELO...";
			break;
		// From here on the cases use the second title texture, and its bands run downward from
		// 0.75 as the labels advance.
		case SystemManager.Chapter.P01_RDE + 8:
			fontImage.texture = praceboFontSprite;
			fontImage.uvRect = new Rect(0f,0.75f,0.425f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.425f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0.41666666f,0.16666667f,0.16666667f,1f);
			fontImage.color =  new Color(0.33333334f,0.33333334f,1f,0.75f);

			upText.text = "YUME";
			downText.text = "A CONTINUACIÓN HANA...";
			break;
		case SystemManager.Chapter.P02_RSP + 8:
			fontImage.texture = praceboFontSprite;
			fontImage.uvRect = new Rect(0f,0.625f,0.375f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.375f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0.41666666f,0.33333334f,0f,1f);
			fontImage.color =  new Color(0.5f,0.5f,0.16666667f,0.75f);

			upText.text = "HANA";
			downText.text = "A CONTINUACIÓN TSUKI...";
			break;
		case SystemManager.Chapter.P03_RPA + 8:
			fontImage.texture = praceboFontSprite;
			fontImage.uvRect = new Rect(0f,0.5f,0.425f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.425f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0.33333334f,0.33333334f,0.33333334f,1f);
			fontImage.color =  new Color(0.8333333f,0f,0f,0.75f);
			
			upText.text = "TSUKI";
			downText.text = "A CONTINUACIÓN AI...";
			break;
		case SystemManager.Chapter.P04_RKA + 8:
			fontImage.texture = praceboFontSprite;
			fontImage.uvRect = new Rect(0f,0.375f,0.35f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.35f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0f,0.25f,0f,1f);
			fontImage.color =  new Color(0f,0.6666667f,0f,0.75f);
			
			upText.text = "AI";
			downText.text = "A CONTINUACIÓN HIKARI...";
			break;
		case SystemManager.Chapter.P05_RLI + 8:
			fontImage.texture = praceboFontSprite;
			fontImage.uvRect = new Rect(0f,0.25f,0.475f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.475f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0.25f,0.25f,0.25f,1f);
			fontImage.color =  new Color(0.33333334f,0.33333334f,0.33333334f,0.75f);
			
			upText.text = "HIKARI";
			downText.text = "A CONTINUACIÓN YAMI...";
			break;
		case SystemManager.Chapter.P06_YAMI + 8:
			fontImage.texture = praceboFontSprite;
			// This band starts at 0.125, the row below HIKARI in the texture.
			fontImage.uvRect = new Rect(0f,0.125f,0.4f,0.125f);
			fontTrans.sizeDelta = new Vector2(fontTrans.sizeDelta.x * 0.4f, fontTrans.sizeDelta.y);
			moonImage.color =  new Color(0.125f,0.125f,0.5f,1f);
			fontImage.color =  new Color(1f,1f,1f,0.75f);
			
			upText.text = "YAMI";
			downText.text = "PLACEBO FIN DE EMISIÓN...";
			break;
		}
		
		// The flag starts false for this card's timeline.
		isEnd = false;

		// The title stays hidden until _Draw has uncovered both captions, and is then shown for
		// its swing-in.
		fontImage.gameObject.SetActive(false);
		StartCoroutine( _Draw() );

	}
	
	/// <summary>
	/// Each timed loop sets its value from time/endTime, yields a frame and only then adds
	/// Time.deltaTime. So the first frame shows the start value, and the last frame drawn inside
	/// the loop is just short of the end value.
	/// </summary>
	IEnumerator _Draw(){
		yield return new WaitForSeconds(1f);
		float time = 0f;
		float endTime = 2f;

		while( time < endTime){

			// Alpha goes from 1 to 0 over 2 seconds; at 0.5 seconds it is 1 - 0.25 = 0.75.
			fadeImage.color = new Color( 0f, 0f, 0f, 1f - ( time/endTime) );

			yield return null;
			time += Time.deltaTime;
		}


		// Snaps to fully clear, since the loop exits before it draws alpha 0.
		fadeImage.color = new Color( 0f, 0f, 0f, 0f);

		yield return new WaitForSeconds(0.5f);

		// The sound starts once the fade has ended and half a second has passed, just before the
		// masks begin to move.
		SoundPlayer.PlayOnceSE("XA_TO_BE_CON2",1f,1f);


		time = 0f;
		endTime = 4f;
		while( time < endTime){


			// The upper mask moves right from 0 to 1280 over 4 seconds, 320 per second, so at 2
			// seconds it stands at 640.
			upTextMaskTrans.anchoredPosition = new Vector2( 1280f*time/endTime, 0f);

			yield return null;
			time += Time.deltaTime;
		}

		time = 0f;
		endTime = 5f;
		while( time < endTime){
			
			
			// The lower mask starts only after the upper one finishes and travels 1920 in 5
			// seconds, 384 per second.
			downTextMaskTrans.anchoredPosition = new Vector2( 1920f*time/endTime, 0f);
			
			yield return null;
			time += Time.deltaTime;
		}

		fontImage.gameObject.SetActive(true);

		time = 0f;
		endTime = 1.5f;
		while( time < endTime){
			
			
			// The angle falls from 90 at the start toward 0 at 1.5 seconds. SetAllDirty marks the
			// graphic for a rebuild so each frame shows the new angle.
			fontRotate.angle = 90f-90f*time/endTime;
			fontImage.SetAllDirty();
			yield return null;
			time += Time.deltaTime;
		}
		// After the loop the angle is set back to 90, where ChangeUIToParallelogram leaves the title an
		// upright rectangle (at 0 it has no height), so it rests readable.
		fontRotate.angle = 90f;

		yield return new WaitForSeconds(2f);

		time = 0f;
		endTime = 2f;
		while( time < endTime){
			
			// The closing fade mirrors the opening one, with alpha rising from 0 to 1 over 2
			// seconds.
			fadeImage.color = new Color( 0f, 0f, 0f, time/endTime );
			
			yield return null;
			time += Time.deltaTime;
		}

		fadeImage.color = new Color( 0f, 0f, 0f, 1f);

		// Holds the black screen 4 more seconds. The waits and loops add up to 1 + 2 + 0.5 + 4 + 5
		// + 1.5 + 2 + 2 + 4 = 22 seconds from Awake to isEnd, plus up to a frame per loop.
		yield return new WaitForSeconds(4f);

		isEnd = true;

		yield break;
	}
	

}
