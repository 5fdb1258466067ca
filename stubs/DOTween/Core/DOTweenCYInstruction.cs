// Stands in for DOTween (DG.Tweening.Core): DOTweenCYInstruction, the custom yield instructions made from tweens.
using UnityEngine;

namespace DG.Tweening.Core
{
	public static class DOTweenCYInstruction
	{
		// Waits until the tween completes or is killed.
		public sealed class WaitForCompletion : CustomYieldInstruction
		{
			readonly Tween tween;

			internal WaitForCompletion(Tween tween)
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
