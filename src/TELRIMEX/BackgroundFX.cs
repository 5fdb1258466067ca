/*
 * Drives an animated UI background made of several groups of decorative objects. Awake caches
 * their Image, RawImage and RectTransform components, hides the bars, dot strips and diagonal,
 * makes the block tiles transparent and subscribes to ColorManager's color-change event. Start
 * runs a coroutine of DOTween "From" tweens that reveals the hidden groups. Update scrolls texture
 * UVs and moves the ray every frame. SetColor recolors everything from ColorManager while keeping
 * each graphic's alpha, and restarts the looping shine tweens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
namespace TELRIMEX {
	public class BackgroundFX :MonoBehaviour,SetColor {
		[Header("Gradient BG--------")]
		public Image gradientBG;
		[Header("Blocks BG--------")]
		public GameObject[] blocksBg;
		/// <summary>
		/// Counts block groups, not tiles; the tiles themselves are flattened into _blocksBgImage.
		/// </summary>
		private int _blocksBgCounter;
		/// <summary>
		/// One entry per child of every block group, in group order then child order.
		/// </summary>
		private List<Image>	_blocksBgImage = new List<Image>();
		[Header("Long Bars--------")]
		public GameObject[] longBarThin;
		private int _longBarThinCounter;
		private RectTransform[] _longBarThinRect;
		private Image[] _longBarThinImage;
		[Header("Dots Bars--------")]
		public GameObject[] dotsBars;
		private int _dotsBarsCounter;
		private RectTransform[] _dotsBarsRect;
		private RawImage[] _dotsBarsImage;
		[Header("Dots Rect--------")]
		public GameObject[] _dotsRectangle;
		private int _dotsRectangleCounter;
		private RawImage[] _dotsRectangleImage;
		private RectTransform[] _dotsRectangleRect;
		/// <summary>
		/// Working copies of the starting UV rects, shifted each frame by Update.
		/// </summary>
		private Rect[] _dotsRectangleRectOrigin;
		[Header("Diagonal--------")]
		public GameObject diagonal;
		private RawImage _diagonalImage;
		private RectTransform _diagonalRect;
		private Rect _diagonalRectOrigin;
		[Header("Ray--------")]
		public GameObject ray;
		private RectTransform _rayRect;
		private Image _rayImage;

		[Header("Random Ray--------")]
		public GameObject randomRays;
		[Range(0, 5)]
		public float speed = 5;
		/// <summary>
		/// First child of each long bar that has children; these are moved forever by
		/// LoopPointLight.
		/// </summary>
		private List <GameObject> _shinePoint = new List<GameObject>();
		private Vector2 _rayOrigin = new Vector2(0, 0);
		// Use this for initialization
		private void Awake () {
			// Paired with the removal in OnDestroy so a destroyed instance is no longer called.
			ColorManager.SendChangeColor += SetColor;
			Debug.Log (gameObject.name);
			_blocksBgCounter = blocksBg.Length;
			int blockCount = 0;
			for (int i = 0; i < _blocksBgCounter; i++)
			{
				for (int j=0; j <blocksBg[i].transform.childCount; j++)
				{
					_blocksBgImage.Add(blocksBg [i].transform.GetChild(j).gameObject.GetComponent<Image> ());
					// blockCount equals the list's size before the Add, so it indexes the tile
					// just added. SetColor keeps alpha, so this zero alpha survives recoloring.
					_blocksBgImage [blockCount].color = new Color(_blocksBgImage [blockCount].color.r, _blocksBgImage [blockCount].color.g, _blocksBgImage [blockCount].color.b, 0);
					blockCount++;
				}
			}
			_longBarThinCounter = longBarThin.Length;
			_longBarThinRect = new RectTransform[_longBarThinCounter];
			_longBarThinImage = new Image[_longBarThinCounter];
			for (int i = 0; i < _longBarThinCounter; i++)
			{
			_longBarThinRect [i] = longBarThin [i].GetComponent <RectTransform> ();
			_longBarThinImage [i] = longBarThin [i].GetComponent <Image>();
			_longBarThinImage [i].enabled = false;
			}
			// Only child 0 of each bar is taken; bars without children contribute nothing.
			for (int i = 0; i < _longBarThinCounter; i++) {
				if (longBarThin [i].transform.childCount > 0) {
					_shinePoint.Add (longBarThin [i].transform.GetChild (0).gameObject);
				}
			}

			_dotsBarsCounter = dotsBars.Length;
			_dotsBarsRect = new RectTransform[_dotsBarsCounter];
			_dotsBarsImage = new RawImage[_dotsBarsCounter];
			for (int i = 0; i < _dotsBarsCounter; i++)
			{
			_dotsBarsRect [i] = dotsBars [i].GetComponent <RectTransform> ();
			_dotsBarsImage [i] = dotsBars [i].GetComponent <RawImage>();
			_dotsBarsImage [i].enabled = false;
			}
			_dotsRectangleCounter = _dotsRectangle.Length;
			_dotsRectangleImage = new RawImage[_dotsRectangleCounter];
			_dotsRectangleRect = new RectTransform[_dotsRectangleCounter];
			_dotsRectangleRectOrigin = new Rect[_dotsRectangleCounter];
			for(int i = 0; i < _dotsRectangleCounter; i++)
			{
				_dotsRectangleImage [i] = _dotsRectangle [i].GetComponent <RawImage> ();
				_dotsRectangleRect [i] = _dotsRectangle [i].GetComponent <RectTransform> ();
				// Keeps the authored UV rect so Update can offset it rather than overwrite it.
				_dotsRectangleRectOrigin [i] = _dotsRectangleImage [i].uvRect;
				_dotsRectangleImage [i].enabled = false;
			}
			_diagonalImage = diagonal.GetComponent <RawImage> ();
			_diagonalRect = diagonal.GetComponent <RectTransform> ();
			_diagonalRectOrigin = _diagonalImage.uvRect;
			_diagonalImage.enabled = false;
			_rayImage = ray.GetComponent<Image>();
			_rayRect = ray.GetComponent<RectTransform>();
		}
		void OnDestroy()
		{
			ColorManager.SendChangeColor -= SetColor;
		}
		private void Start()
		{
			StartBackgroung(() => {
				UnityEngine.Debug.Log("Finish BG Open Animation");
			});
		}

		/// <summary>
		/// Re-hides the revealed groups first so the opening sequence can replay on a later call.
		/// </summary>
		public void StartBackgroung(Action OnComplete)
		{
			for (int i = 0; i < _longBarThinCounter; i++)
			{
				_longBarThinImage [i].enabled = false;
			}
			for (int i = 0; i < _dotsBarsCounter; i++)
			{
				_dotsBarsImage [i].enabled = false;
			}
			for(int i = 0; i < _dotsRectangleCounter; i++)
			{
				_dotsRectangleImage [i].enabled = false;
			}
			_diagonalImage.enabled = false;

			StartCoroutine (StartOpenAnim (() => {
				OnComplete();
			}));
		}
		// Update is called once per frame
		void Update () {
			// Only the first two dot rectangles scroll, at different rates. The step is per frame,
			// so speed follows frame rate: at 60 fps the second one moves 3 UV units per second.
			if (_dotsRectangleRectOrigin.Length > 1)
			{
				_dotsRectangleRectOrigin[0].x -= .01f;
				_dotsRectangleRectOrigin[1].x -= .05f;
				_dotsRectangleImage[0].uvRect = _dotsRectangleRectOrigin[0];
				_dotsRectangleImage[1].uvRect = _dotsRectangleRectOrigin[1];
			}
			// Shifting both x and y scrolls the diagonal texture diagonally.
			_diagonalRectOrigin.x -= .005f;
			_diagonalRectOrigin.y -= .005f;
			_diagonalImage.uvRect = _diagonalRectOrigin;
			// Moves 5 units per frame. With a reference height of 1920, once y passes 1920 it
			// jumps to -960 and climbs again.
			_rayOrigin.y += 5;
			_rayRect.anchoredPosition = _rayOrigin;
			if (_rayOrigin.y > CanvasScript.Canvas.referenceResolution.y)
			{
				_rayOrigin.y = -(CanvasScript.Canvas.referenceResolution.y / 2); 
			}
		}
		private void LoopPointLight(RectTransform rt)
		{
			// Slides to the reference width over speed*2 seconds, then snaps back to the origin
			// and calls itself, giving an endless loop until the tween is killed.
			rt.DOAnchorPosX (CanvasScript.Canvas.referenceResolution.x, speed*2).OnComplete (() => {
				rt.anchoredPosition = new Vector2 (0, 0); 
				LoopPointLight(rt);
			});
		}
		/// <summary>
		/// Each From() tween starts at the given value and ends at the object's current value:
		/// blocks grow from scale 0, and bars slide in from one reference width to the left.
		/// </summary>
		private IEnumerator StartOpenAnim (Action OnComplete)
		{
			for (int i = 0; i < _blocksBgCounter; i++)
			{
				blocksBg [i].transform.DOScale (0, speed/2).From ();
			}
			for(int i = 0; i < _longBarThinCounter; i++)
			{
				_longBarThinImage [i].enabled = true;
				_longBarThinRect [i].DOAnchorPosX (-CanvasScript.Canvas.referenceResolution.x, speed).From ();
			}
			// Staggers the second wave half a second after the blocks and long bars.
			yield return new WaitForSeconds (.5f);
			for(int i = 0; i < _dotsBarsCounter; i++)
			{
				_dotsBarsImage [i].enabled = true;
				// Starts at the mirrored Y, so an anchor of y=200 slides in from -200.
				_dotsBarsRect [i].DOAnchorPosY (-_dotsBarsRect[i].anchoredPosition.y, speed).From ();
			}
			for(int i = 0; i < _dotsRectangleCounter; i++)
			{
				_dotsRectangleImage [i].enabled = true;
				// Uses a fixed one-second duration, independent of speed.
				_dotsRectangleRect [i].DOScaleY(0, 1).From().SetEase (Ease.OutBack);
			}
			_diagonalImage.enabled = true;
			_diagonalRect.DOScaleY(0, speed).From ();
			_diagonalRect.DOAnchorPosX (-CanvasScript.Canvas.referenceResolution.x, speed).From ().SetEase (Ease.OutCubic);

			// Called right after the last tweens start, not when they finish; at speed 5 the
			// diagonal is still moving for five seconds.
			OnComplete ();
		}
		public void SetColor()
		{
			gradientBG.color = ColorManager.BackGroundColor;
			for(int i = 0; i < _blocksBgImage.Count; i++)
			{
				// Takes only RGB from the stage color and keeps the tile's own alpha.
				_blocksBgImage [i].color = new Color(ColorManager.StageColor.r,ColorManager.StageColor.g,ColorManager.StageColor.b,_blocksBgImage [i].color.a);
			}
			for(int i = 0; i < _longBarThinCounter; i++)
			{
				_longBarThinImage [i].color = new Color(ColorManager.StageColor.r,ColorManager.StageColor.g,ColorManager.StageColor.b,_longBarThinImage [i].color.a);
			}
			for (int i = 0; i < _shinePoint.Count; i++) {
				Image im = _shinePoint [i].GetComponent<Image> ();
				RectTransform rt = _shinePoint [i].GetComponent<RectTransform> ();
				im.color = new Color (ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, im.color.a);
				// Kills the running loop first, so repeated SetColor calls don't stack several
				// loops on one shine point.
				rt.DOKill ();
				LoopPointLight (rt);
			}
			for(int i = 0; i < _dotsBarsCounter; i++)
			{
				_dotsBarsImage [i].color = new Color(ColorManager.StageColor.r,ColorManager.StageColor.g,ColorManager.StageColor.b,_dotsBarsImage [i].color.a);
			}
			for(int i = 0; i < _dotsRectangleCounter; i++)
			{
				_dotsRectangleImage [i].color = new Color(ColorManager.StageColor.r,ColorManager.StageColor.g,ColorManager.StageColor.b,_dotsRectangleImage [i].color.a);
			}
			_diagonalImage.color = new Color(ColorManager.StageColor.r,ColorManager.StageColor.g,ColorManager.StageColor.b,_diagonalImage.color.a);
			_rayImage.color = new Color(ColorManager.StageColor.r,ColorManager.StageColor.g,ColorManager.StageColor.b,_rayImage.color.a);
		}
	}

}
