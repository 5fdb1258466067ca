// Stands in for DOTween (DG.Tweening): Tween, the base of every tween and sequence, and TweenCallback.
using System;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal object target;
		internal float duration;
		internal Ease easeType = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal float position;
		internal bool isComplete;
		// False once the tween is killed, or completed (tweens kill themselves on completion).
		internal bool active = true;
		bool started;

		// Moves the tween to the given time of its own timeline, firing OnComplete on reaching the end.
		internal void Goto(float to, bool withCallbacks)
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			position = Math.Min(to, duration);
			Apply(EaseManager.Evaluate(easeType, duration > 0f ? position / duration : 1f), withCallbacks);
			if (to >= duration && !isComplete)
			{
				isComplete = true;
				if (withCallbacks && onComplete != null)
				{
					onComplete();
				}
			}
		}

		// Takes the start values when the tween first runs.
		internal abstract void Startup();

		// Sets the target to the value at the eased position (0 = start, 1 = end).
		internal abstract void Apply(float easedPosition, bool withCallbacks);

		internal abstract bool TargetDestroyed();
	}
}
