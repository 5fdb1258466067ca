// Stands in for DOTween (DG.Tweening.Core): DOGetter, DOSetter and TweenerCore, the tweener of one value read and written through them.
using System;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);

	public sealed class TweenerCore<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		// The value at an eased position between the start and end values.
		readonly Func<T, T, float, T> evaluate;
		T startValue;
		T endValue;
		bool isFrom;

		internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> evaluate)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.evaluate = evaluate;
		}

		internal override void Startup()
		{
			if (!isFrom)
			{
				startValue = getter();
			}
		}

		internal override void Apply(float easedPosition, bool withCallbacks)
		{
			setter(evaluate(startValue, endValue, easedPosition));
		}

		internal override void SetFrom()
		{
			isFrom = true;
			startValue = endValue;
			endValue = getter();
			setter(startValue);
		}
	}
}
