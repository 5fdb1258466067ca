// Stands in for DOTween (DG.Tweening): TweenExtensions, the calls made on a running tween.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class TweenExtensions
	{
		// A yield instruction that waits until the tween completes or is killed.
		public static CustomYieldInstruction WaitForCompletion(this Tween t)
		{
			return new DOTweenCYInstruction.WaitForCompletion(t);
		}
	}
}
