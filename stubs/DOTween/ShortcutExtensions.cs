// Stands in for DOTween (DG.Tweening): ShortcutExtensions, the tween shortcuts on Transform and Material that the project calls.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		// Shakes draw their directions from a fixed seed, so runs repeat exactly.
		static readonly System.Random s_Random = new System.Random(0);

		/// <summary>
		/// DOTween's DOKill takes an optional complete flag that first sends tweens to their end;
		/// this stub offers no such flag.
		/// </summary>
		public static int DOKill(this Component target)
		{
			return DOTween.Kill(target);
		}

		/// <summary>
		/// Unlike DOTween, the move and scale shortcuts here take no snapping argument.
		/// </summary>
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.To(target, () => target.position, x => target.position = x, endValue, duration, Vector3.LerpUnclamped);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			return DOTween.To(target, () => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration, Mathf.LerpUnclamped);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.To(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, Vector3.LerpUnclamped);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.To(target, () => target.localScale, x => target.localScale = x, endValue, duration, Vector3.LerpUnclamped);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return DOTween.To(target, () => target.localScale.y, x => target.localScale = new Vector3(target.localScale.x, x, target.localScale.z), endValue, duration, Mathf.LerpUnclamped);
		}

		// Turns the target by endValue (Euler angles) around its own axes, on top of where it stands.
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			// mode is ignored: every call turns relative to the current local rotation, which
			// DOTween does only for RotateMode.LocalAxisAdd, while its default Fast mode turns to
			// endValue itself.
			return DOTween.To(target, () => target.localRotation, x => target.localRotation = x, Quaternion.identity, duration,
				(start, end, e) => start * Quaternion.Euler(endValue * e));
		}

		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false)
		{
			Vector3[] offsets = ShakeOffsets(duration, strength, vibrato, randomness, snapping);
			return DOTween.To(target, () => target.localPosition, x => target.localPosition = x, Vector3.zero, duration,
				(start, end, e) => start + ShakeOffset(offsets, e)).SetEase(Ease.Linear);
		}

		/// <summary>
		/// DOTween gives strength, vibrato and randomness default values here; this stub requires
		/// all three.
		/// </summary>
		public static Tweener DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness)
		{
			Vector3[] offsets = ShakeOffsets(duration, strength, vibrato, randomness, false);
			return DOTween.To(target, () => target.localEulerAngles, x => target.localRotation = Quaternion.Euler(x), Vector3.zero, duration,
				(start, end, e) => start + ShakeOffset(offsets, e)).SetEase(Ease.Linear);
		}

		public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
		{
			return DOTween.To(target, () => target.GetFloat(property), x => target.SetFloat(property, x), endValue, duration, Mathf.LerpUnclamped);
		}

		public static Tweener DOColor(this Material target, Color endValue, string property, float duration)
		{
			return DOTween.To(target, () => target.GetColor(property), x => target.SetColor(property, x), endValue, duration, Color.LerpUnclamped);
		}

		public static Tweener DOOffset(this Material target, Vector2 endValue, string property, float duration)
		{
			return DOTween.To(target, () => target.GetTextureOffset(property), x => target.SetTextureOffset(property, x), endValue, duration, Vector2.LerpUnclamped);
		}

		// The points a shake passes through: vibrato points a second, each turned from the
		// opposite of the one before by up to `randomness` degrees, their strength fading to nothing,
		// starting and ending at no offset.
		static Vector3[] ShakeOffsets(float duration, float strength, int vibrato, float randomness, bool snapping)
		{
			int count = Math.Max(2, (int)(vibrato * duration));
			Vector3[] points = new Vector3[count + 1];
			Vector3 dir = RandomAxis();
			for (int i = 1; i < count; i++)
			{
				dir = Quaternion.AngleAxis(((float)s_Random.NextDouble() * 2f - 1f) * randomness, RandomAxis()) * -dir;
				points[i] = dir * (strength * (1f - (float)i / count));
				if (snapping)
				{
					points[i] = new Vector3(Mathf.Round(points[i].x), Mathf.Round(points[i].y), Mathf.Round(points[i].z));
				}
			}
			return points;
		}

		static Vector3 ShakeOffset(Vector3[] points, float e)
		{
			int count = points.Length - 1;
			float f = Math.Min(e, 1f) * count;
			int i = Math.Min((int)f, count - 1);
			return Vector3.LerpUnclamped(points[i], points[i + 1], f - i);
		}

		static Vector3 RandomAxis()
		{
			Vector3 v;
			do
			{
				v = new Vector3((float)s_Random.NextDouble() * 2f - 1f, (float)s_Random.NextDouble() * 2f - 1f, (float)s_Random.NextDouble() * 2f - 1f);
			}
			while (v.sqrMagnitude < 0.0001f || v.sqrMagnitude > 1f);
			return v.normalized;
		}
	}
}
