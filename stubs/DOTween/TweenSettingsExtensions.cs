// Stands in for DOTween (DG.Tweening): TweenSettingsExtensions, the settings chained on a tween (ease, callbacks, From, sequence building).
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.easeType = ease;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static Tweener From(this Tweener t)
		{
			t.SetFrom();
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t)
		{
			DOTween.Nest(s, t, s.duration);
			return s;
		}
	}
}
