// Stands in for DOTween (DG.Tweening): DOTweenModuleUI, the tween shortcuts on RectTransform and UI graphics that the project calls.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class DOTweenModuleUI
	{
		/// <summary>
		/// Unlike DOTween's, DOAnchorPos, DOAnchorPosX, DOAnchorPosY and DOSizeDelta here take no
		/// snapping argument, so values are never rounded.
		/// </summary>
		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
		{
			return DOTween.To(target, () => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration, Vector2.LerpUnclamped);
		}

		public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
		{
			return DOTween.To(target, () => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration, Mathf.LerpUnclamped);
		}

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
		{
			return DOTween.To(target, () => target.anchoredPosition.y, x => target.anchoredPosition = new Vector2(target.anchoredPosition.x, x), endValue, duration, Mathf.LerpUnclamped);
		}

		public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
		{
			return DOTween.To(target, () => target.sizeDelta, x => target.sizeDelta = x, endValue, duration, Vector2.LerpUnclamped);
		}

		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
		{
			return DOTween.To(target, () => target.color, x => target.color = x, endValue, duration, Color.LerpUnclamped);
		}

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return DOTween.To(target, () => target.color.a, x => target.color = new Color(target.color.r, target.color.g, target.color.b, x), endValue, duration, Mathf.LerpUnclamped);
		}
	}
}
