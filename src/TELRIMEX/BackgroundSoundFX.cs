/*
 * Drives the audio-reactive UI background. Start hides the five chapter background objects, clears
 * the alpha of every block image and lays out two rows of dot clones sized to the canvas reference
 * width. If useBackgroundAnim is set, a coroutine then reads the listener's spectrum every frame
 * to stretch two line elements and to fade and scroll the dots; otherwise every child of this
 * object is switched off. SetColor is subscribed to ColorManager.SendChangeColor from Awake to
 * OnDestroy and recolours blocks, dots, lines and glows while keeping each alpha. Sound callbacks
 * from outside pick a chapter-specific background script and light the blocks, and SoundOut clears
 * them again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
	public class BackgroundSoundFX : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake, so the most recently awakened instance is the one exposed here.
		/// </summary>
		public static BackgroundSoundFX Instance;

		[Header ("Background Animations")]

		public bool useBackgroundAnim;
		public Transform dotsParent;									// Parent for all dots##
		public GameObject dotPrefab;									// Dot Prefab##
		public Transform dotsSmallParent;								// Parent for all small dots##
		public GameObject dotSmallPrefab;								// Small Dot Prefab##
		public RectTransform line01;									// UI Sprite Height Increase on Puzzle Audio Beats - Left ##
		public Image line01Img;											//LineColor##
		public RectTransform line02;									// UI Sprite Height Increase on Puzzle Audio Beats - Right##
		public Image line02Img;											//LineColor##
		public Image glow01Img;											// Glow UI Element Fade behind line01 UI Element ##
		public Image glow02Img;											// Glow UI Element Fade behind line02 UI Element ##

		//Blocks are preset exept from yellow one, we have to add image component as reference for all those screen stage color change on start##
		[Header ("Blocks BG--------")]
		public GameObject[] blocksBg;

		/// <summary>
		/// Filled in Start with the Image of every direct child of each blocksBg entry, in array
		/// order and then child order; SetColor, SoundOut and SoundCallBackListener all walk this
		/// list.
		/// </summary>
		List <Image> _blocksBgImage = new List <Image> ();

		[SerializeField]
		[Header ("Animated BG Scripts--------")]
		GameObject _lunatics;

		[SerializeField]
		[Header ("Animated BG Scripts--------")]
		GameObject _decoyman;

		[SerializeField]
		[Header ("Animated BG Scripts--------")]
		GameObject _spectrum;

		[SerializeField]
		[Header ("Animated BG Scripts--------")]
		GameObject _kamui;

		[SerializeField]
		[Header ("Animated BG Scripts--------")]
		GameObject _diagonal;

		[SerializeField]
		FFTWindow fftWindow;

		/// <summary>
		/// Each one is cached by its matching Anim method on the first call that finds the object
		/// inactive and switches it on.
		/// </summary>
		DecoymanBGScript _decoymanScript;
		DiagonalBGScript _diagonalScript;
		SpectrumBGScript _spectrumScript;
		LunaticsBGScript _lunaticScript;
		KamuiBGScript _kamuiScript;

		int _numberOfDots, _numberOfDotsSmall;
		RectTransform [] _dotsRt, _dotsSmallRt;
		/// <summary>
		/// Parallel to the RectTransform arrays: index i holds the dot's own Image and the Image of
		/// its first child, which fades with its own gain.
		/// </summary>
		Image [] _dotsColor, _dotsColorBounce, _dotsSmallColor, _dotsSmallColorBounce;
		int _blocksBgCounter;

		void Awake ()
		{
			Instance = this;
			ColorManager.SendChangeColor += SetColor;
		}

		void OnDestroy ()
		{
			// Removes the handler added in Awake so the static event stops calling into this
			// destroyed object.
			ColorManager.SendChangeColor -= SetColor;
		}

		void Start ()
		{
			//Deactivate Animator of background stage ##
			_lunatics.SetActive (false);
			_decoyman.SetActive (false);
			_diagonal.SetActive (false);
			_spectrum.SetActive (false);
			_kamui.SetActive (false);
			_blocksBgCounter = blocksBg.Length;
			// c runs across both loops, so it always equals the list index of the image just
			// added, and that image's alpha can be zeroed in place.
			int c = 0;
			for (int p = 0; p < _blocksBgCounter; p++) {
				for (int pp = 0; pp < blocksBg [p].transform.childCount; pp ++) {
					_blocksBgImage.Add (blocksBg [p].transform.GetChild (pp).gameObject.GetComponent<Image> ());
					_blocksBgImage [c].color = new Color (_blocksBgImage [c].color.r, _blocksBgImage [c].color.g, _blocksBgImage [c].color.b, 0.0f);
					c++;
				}
			}
			// One dot for every 65 units of reference width, plus two; with a width of 1920 this
			// gives 29 + 2 = 31 dots, and the small row at 35 units gives 54 + 2 = 56.
			_numberOfDots = (int)Mathf.Floor (CanvasScript.Canvas.referenceResolution.x / 65) + 2;
			_numberOfDotsSmall = (int)Mathf.Floor (CanvasScript.Canvas.referenceResolution.x / 35) + 2;

			_dotsColor = new Image[_numberOfDots];
			_dotsColorBounce = new Image[_numberOfDots];
			_dotsRt = new RectTransform[_numberOfDots];
			_dotsSmallColor = new Image[_numberOfDotsSmall];
			_dotsSmallColorBounce = new Image[_numberOfDotsSmall];
			_dotsSmallRt = new RectTransform[_numberOfDotsSmall];

			for (int i = 0; i < _numberOfDots; i ++) {
				// Clones start 65 units apart from x = 0. The template is deactivated only after
				// the loop because Instantiate copies its active state, so clones made from a
				// hidden template would start hidden.
				Vector3 newPos = new Vector3 (i * 65, 0);
				GameObject obj = Instantiate (dotPrefab, newPos, Quaternion.identity);
				obj.transform.SetParent (dotsParent, false);
				_dotsColor [i] = obj.GetComponent<Image> ();
				_dotsRt [i] = obj.GetComponent<RectTransform> ();
				// Each dot prefab needs at least one child with an Image, used as the bounce
				// layer.
				_dotsColorBounce [i] = obj.transform.GetChild (0).GetComponent<Image> ();
			}
			dotPrefab.SetActive (false);

			for (int i = 0; i < _numberOfDotsSmall; i ++) {
				Vector3 newPos = new Vector3 (i * 35, 0);
				GameObject obj = Instantiate (dotSmallPrefab, newPos, Quaternion.identity);
				obj.transform.SetParent (dotsSmallParent, false);
				_dotsSmallColor [i] = obj.GetComponent<Image> ();
				_dotsSmallRt [i] = obj.GetComponent<RectTransform> ();
				_dotsSmallColorBounce [i] = obj.transform.GetChild (0).GetComponent<Image> ();
			}
			dotSmallPrefab.SetActive (false);

			if (useBackgroundAnim) {
				StartCoroutine (InitUpdate ());
			} else {
				// Without background animation the coroutine never starts and every direct child
				// of this object is deactivated; the dots are still created and SetColor still
				// recolours them.
				for (int i = 0; i < transform.childCount; i ++) {
					transform.GetChild (i).gameObject.SetActive (false);
				}
			}
		}

		IEnumerator InitUpdate ()
		{
			while (true) {
				// Reads 1024 spectrum bins from channel 0 of the audio the AudioListener hears,
				// once per frame.
				float[] spectrum = AudioListener.GetSpectrumData (1024, 0, fftWindow);

				//Lines Height Modification
				Vector3 newScaleLX = line01.localScale;
				// Eases the x scale toward the negated sum of bins 2 to 4 times 15, at a rate of
				// five times the frame time. The negative target mirrors the line, and quiet audio
				// lets it shrink toward zero.
				newScaleLX.x = Mathf.Lerp (newScaleLX.x, -(spectrum [2] + spectrum [3] + spectrum [4]) * 15, Time.deltaTime * 5);
				line01.localScale = newScaleLX;

				Vector3 newScaleRX = line02.localScale;
				// Same easing for the right line, using bins 11, 12 and 15 scaled by 10.
				newScaleRX.x = Mathf.Lerp (newScaleRX.x, -(spectrum [11] + spectrum [12] + spectrum [15]) * 10, Time.deltaTime * 5);
				line02.localScale = newScaleRX;

				//Rows and Dots Color Modification on Audio Beat
				for (int i = 0; i < _numberOfDots; i ++) {
					// Dot i reads bin i / 2, so neighbouring pairs share a bin: dots 6 and 7 both
					// use bin 3. The dot aims for ten times the bin as its alpha and its child for
					// five times, both eased by the frame time, and RGB is left to SetColor.
					Color col = new Color (_dotsColor [i].color.r, _dotsColor [i].color.g, _dotsColor [i].color.b, spectrum [i / 2] * 10);
					_dotsColor [i].color = Color.Lerp (_dotsColor [i].color, col, Time.deltaTime * 1);
					Color colBounce = new Color (_dotsColorBounce [i].color.r, _dotsColorBounce [i].color.g, _dotsColorBounce [i].color.b, spectrum [i / 2] * 5);
					_dotsColorBounce [i].color = Color.Lerp (_dotsColorBounce [i].color, colBounce, Time.deltaTime * 1);
					// Dots drift right by a fixed world-space step each frame, so their speed
					// depends on frame rate. Once past the reference width plus 40 they jump back
					// to x = -65, one spacing left of the first slot.
					_dotsRt [i].position = new Vector3 (_dotsRt [i].position.x + 0.004f, _dotsRt [i].position.y, _dotsRt [i].position.z);
					if (_dotsRt [i].anchoredPosition.x > CanvasScript.Canvas.referenceResolution.x + 40) {
						_dotsRt [i].anchoredPosition = new Vector2 (-65, _dotsRt [i].anchoredPosition.y);
					}
				}
				for (int i = 0; i < _numberOfDotsSmall; i ++) {
					// Small dots follow the same rules with half the alpha gain and half the
					// drift, wrapping past width + 35 back to x = -35.
					Color col = new Color (_dotsSmallColor [i].color.r, _dotsSmallColor [i].color.g, _dotsSmallColor [i].color.b, spectrum [i / 2] * 5);
					_dotsSmallColor [i].color = Color.Lerp (_dotsSmallColor [i].color, col, Time.deltaTime * 1);
					Color colBounce = new Color (_dotsSmallColorBounce [i].color.r, _dotsSmallColorBounce [i].color.g, _dotsSmallColorBounce [i].color.b, spectrum [i / 2] * 5);
					_dotsSmallColorBounce [i].color = Color.Lerp (_dotsSmallColorBounce [i].color, colBounce, Time.deltaTime * 1);
					_dotsSmallRt [i].position = new Vector3 (_dotsSmallRt [i].position.x + 0.002f, _dotsSmallRt [i].position.y, _dotsSmallRt [i].position.z);
					if (_dotsSmallRt [i].anchoredPosition.x > CanvasScript.Canvas.referenceResolution.x + 35) {
						_dotsSmallRt [i].anchoredPosition = new Vector2 (-35, _dotsSmallRt [i].anchoredPosition.y);
					}
				}
				// Yielding null resumes the loop on the next frame; it runs until this object is
				// disabled or destroyed.
				yield return null;
			}
		}

        /// <summary>
        /// Copies the RGB of ColorManager.StageColor onto blocks, dots, lines and glows and keeps
        /// each current alpha, so the audio-driven fades carry on. The dots' bounce children keep
        /// their own colour. The dot arrays are built in Start, so this relies on Start having run.
        /// </summary>
        void SetColor()
        {
			for (int i = 0; i < _blocksBgImage.Count; i ++) {
				_blocksBgImage [i].color = new Color (ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, _blocksBgImage [i].color.a);
			}
			for (int i = 0; i < _numberOfDots; i ++) {
				_dotsColor [i].color = new Color (ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, _dotsColor [i].color.a);
			}
			for (int i = 0; i < _numberOfDotsSmall; i ++) {
				_dotsSmallColor [i].color = new Color (ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, _dotsSmallColor [i].color.a);
			}

			line01Img.color = new Color (ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, line01Img.color.a);
			line02Img.color = new Color (ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, line02Img.color.a);
			glow01Img.color = new Color (ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, glow01Img.color.a);
			glow02Img.color = new Color (ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, glow02Img.color.a);
        }

		//background fade out method ##
		public void SoundOut ()
		{
			// Only the alpha goes to zero; the next SoundCallBackListener call sets it back to
			// one.
			for (int i = 0; i < _blocksBgImage.Count; i ++) {
				_blocksBgImage [i].color = new Color (_blocksBgImage [i].color.r, _blocksBgImage [i].color.g, _blocksBgImage [i].color.b, 0.0f);
			}
		}

		/// <summary>
		/// When useBackgroundAnim is set, passes a sound callback to the background script of the
		/// current chapter. Chapters that are not listed get no script call, but their blocks are
		/// still made fully opaque.
		/// </summary>
		public void SoundCallBackListener (byte gSoundCallback)
		{
			if (gSoundCallback != -1 && useBackgroundAnim) {
				switch (SystemManager.GetChapter ()) {
				case SystemManager.Chapter.T00_Lunatic:
					LunaticsAnim (gSoundCallback);
					break;
				case SystemManager.Chapter.T01_Decoyman:
					DecoymanAnim (gSoundCallback);
					break;
				case SystemManager.Chapter.T02_Spectoram:
					// The spectrum and diagonal scripts take no argument; the callback value goes
					// only to the lunatic, decoyman and kamui scripts.
					SpecAnim ();
					break;
				case SystemManager.Chapter.T04_Kamuidrome:
					KamuiAnim (gSoundCallback);
					break;
				case SystemManager.Chapter.T03_Parade:
					DiagonalAnim ();
					break;
				}
				for (int i = 0; i < _blocksBgImage.Count; i ++) {
					_blocksBgImage [i].color = new Color (_blocksBgImage [i].color.r, _blocksBgImage [i].color.g, _blocksBgImage [i].color.b, 1.0f);
				}
			}
		}

		void DiagonalAnim ()
		{
			// Start deactivates each background object, so the first call activates it and runs
			// GetComponent. Later calls reuse the cached script while the object stays active. The
			// other Anim methods follow the same pattern.
			if (!_diagonal.activeSelf) {
				_diagonal.SetActive (true);
				_diagonalScript = _diagonal.GetComponent<DiagonalBGScript> ();
			}
			_diagonalScript.DiagonalAnim ();
		}

		// Activate Background Listener Script and call method ##
		void LunaticsAnim (byte gSoundCallback)
		{
			if (!_lunatics.activeSelf) {
				_lunatics.SetActive (true);
				_lunaticScript = _lunatics.GetComponent<LunaticsBGScript> ();
			}
			_lunaticScript.MaterialAlpha (gSoundCallback);
		}

		void DecoymanAnim (byte gSoundCallback)
		{
			if (!_decoyman.activeSelf) {
				_decoyman.SetActive (true);
				_decoymanScript = _decoyman.GetComponent<DecoymanBGScript> ();
			}
			_decoymanScript.ParticleAnimate (gSoundCallback);
		}

		void SpecAnim ()
		{
			if (!_spectrum.activeSelf) {
				_spectrum.SetActive (true);
				_spectrumScript = _spectrum.GetComponent<SpectrumBGScript> ();
			}
			_spectrumScript.ParticleAnim ();
		}

		void KamuiAnim (byte gSoundCallback)
		{
			if (!_kamui.activeSelf) {
				_kamui.SetActive (true);
				_kamuiScript = _kamui.GetComponent<KamuiBGScript> ();
			}
			_kamuiScript.AnimateBgTween (gSoundCallback);
		}
	}
}
