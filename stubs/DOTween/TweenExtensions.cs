// Stands in for DOTween (DG.Tweening): TweenExtensions, the calls made on a running tween.
using UnityEngine;

namespace DG.Tweening
{
	public static class TweenExtensions
	{
		// A yield instruction that waits until the tween completes or is killed.
		public static CustomYieldInstruction WaitForCompletion(this Tween t)
		{
			return new WaitForTweenCompletion(t);
		}

		sealed class WaitForTweenCompletion : CustomYieldInstruction
		{
			readonly Tween tween;

			internal WaitForTweenCompletion(Tween tween)
			{
				this.tween = tween;
			}

			public override bool keepWaiting
			{
				get { return tween.active && !tween.isComplete; }
			}
		}
	}
}
