// Stands in for DOTween (DG.Tweening): Ease, the eases the project names (and OutQuad, DOTween's default), with the standard formulas.
using System;

namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		OutQuad,
		InOutQuad,
		OutCubic,
		OutBack,
		InBounce,
		OutBounce,
		OutElastic,
		InFlash,
	}

	internal static class EaseManager
	{
		// DOTween's default overshoot (OutBack) and amplitude (OutElastic).
		const float Overshoot = 1.70158f;
		const float ElasticPeriod = 0.3f;

		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.OutQuad:
					return -t * (t - 2f);
				case Ease.InOutQuad:
					return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
				case Ease.OutCubic:
					t -= 1f;
					return t * t * t + 1f;
				case Ease.OutBack:
					t -= 1f;
					return t * t * ((Overshoot + 1f) * t + Overshoot) + 1f;
				case Ease.InBounce:
					return 1f - OutBounce(1f - t);
				case Ease.OutBounce:
					return OutBounce(t);
				case Ease.OutElastic:
					if (t <= 0f || t >= 1f)
					{
						return t <= 0f ? 0f : 1f;
					}
					float s = ElasticPeriod / (2f * (float)Math.PI) * (float)Math.Asin(1f / Overshoot);
					return Overshoot * (float)Math.Pow(2f, -10f * t) * (float)Math.Sin((t - s) * (2f * Math.PI) / ElasticPeriod) + 1f;
				case Ease.InFlash:
					// DOTween rounds the default amplitude down to a whole number of flashes, one: a
					// single flash that eases in.
					return t * t;
			}
			return t;
		}

		static float OutBounce(float t)
		{
			if (t < 1f / 2.75f)
			{
				return 7.5625f * t * t;
			}
			if (t < 2f / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}
}
