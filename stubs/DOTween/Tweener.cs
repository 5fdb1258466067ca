// Stands in for DOTween (DG.Tweening): Tweener, a tween that moves one value of one target.
namespace DG.Tweening
{
	public abstract class Tweener : Tween
	{
		// Turns the tween round: the target jumps to the given end value now and tweens back to its current one.
		internal abstract void SetFrom();

		internal override bool TargetDestroyed()
		{
			return target is UnityEngine.Object obj && obj == null;
		}
	}
}
