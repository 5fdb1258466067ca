/*
 * Runs an endless beam animation on a UI element that needs at least three children. Each cycle
 * picks a random start x between a third of the canvas width and the full width, plus a random y
 * and duration. DOTween then slides the beam left to x = -100, grows the first child's height from
 * zero and fades the children. The third child's fade restarts the cycle after twice the duration,
 * and ColorManager.RayStageColor is read again on each pass.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace TELRIMEX
{
	public class LineBGShine : MonoBehaviour
	{
		RectTransform _rt;
		RectTransform[] _rts;
		Image[] _imgs;

		void Awake ()
		{
			int numChild = transform.childCount;
			_rt = GetComponent<RectTransform> ();
			_rts = new RectTransform[numChild];
			_imgs = new Image[numChild];

			for (int i = 0; i < numChild; i ++) {
				_rts [i] = transform.GetChild (i).gameObject.GetComponent<RectTransform> ();
				_imgs [i] = transform.GetChild (i).gameObject.GetComponent<Image> ();
			}
		}

		void Start ()
		{
			Animate ();
		}

		void Animate ()
		{
			// The float overload can return up to width + 1; the Max lifts small picks to a third
			// of the width, so 300 becomes 640 at a width of 1920.
			float wid = Random.Range (0, CanvasScript.Canvas.referenceResolution.x + 1);
			wid = Mathf.Max (CanvasScript.Canvas.referenceResolution.x / 3f, wid);
			float y = Random.Range (150, 921);
			float time = Random.Range (0.5f, 2f);
			_rt.anchoredPosition = new Vector2 (wid, y);
			// The first child's height equals the start x, so beams that start further right are
			// longer.
			_rts [0].sizeDelta = new Vector2 (_rts [0].sizeDelta.x, wid);
			_rts [0].localScale = new Vector2 (1, 0);
			_imgs [0].color = new Color (ColorManager.RayStageColor.r, ColorManager.RayStageColor.g, ColorManager.RayStageColor.b, 1);
			_imgs [1].color = new Color (ColorManager.RayStageColor.r, ColorManager.RayStageColor.g, ColorManager.RayStageColor.b, 0.2f);
			_imgs [2].color = new Color (ColorManager.RayStageColor.r, ColorManager.RayStageColor.g, ColorManager.RayStageColor.b, 0.2f);

			//RightJustify, all the beams in the same row will moving from right to left 
			_rt.DOAnchorPosX (-100, time);
			_rts [0].DOScaleY (1, time);
			_imgs [0].DOFade (0, time * 2);
			// From() makes these fade up from zero to the 0.2 alpha just set, with an elastic
			// overshoot.
			_imgs [1].DOFade (0, time * 2).From ().SetEase (Ease.OutElastic);
			_imgs [2].DOFade (0, time * 2).From ().SetEase (Ease.OutElastic).OnComplete (Animate);
		}
	}
}
