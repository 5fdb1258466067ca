// Stands in for DOTween (DG.Tweening.Core): DOTweenComponent, the hidden object whose Update moves every tween each frame.
using UnityEngine;

namespace DG.Tweening.Core
{
	public class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update(Time.deltaTime);
		}
	}
}
