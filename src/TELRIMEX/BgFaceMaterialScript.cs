/*
 * Animates the assigned material every frame, scrolling _GradientMap and pulsing _Intensity from a
 * timer looping between -1 and 1.
 */
using UnityEngine;

namespace TELRIMEX
{
	public class BgFaceMaterialScript : MonoBehaviour
	{
		[SerializeField]
		private Material _mat;
		private float t;
		private float speed = 0.5f;

		private void Update()
		{
			t += Time.deltaTime * speed;

			_mat.SetTextureOffset("_GradientMap", new Vector2(0,t));
			_mat.SetTextureScale("_GradientMap", new Vector2(0, (t * 0.5f) * -1));
			_mat.SetFloat("_Intensity", Mathf.Sin(t) / 2.5f);

			// At speed 0.5, each loop lasts about four seconds.
			if (t > 1)
			{
				t = -1;
			}
		}
	}
}
