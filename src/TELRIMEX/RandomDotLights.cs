/*
 * Lights random child dots one at a time, forever. Awake caches each child's Image and makes it
 * transparent. Each AnimateLight fades one randomly picked dot over about a second and then starts
 * the next pick.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
	public class RandomDotLights : MonoBehaviour
	{
		[SerializeField] private Image[] dots;

		private int c;

		private void Awake()
		{
			c = transform.childCount;
			dots = new Image[c];
			for (int i = 0; i < c; i++)
			{
				dots[i] = transform.GetChild(i).GetComponent<Image>();
				dots[i].color = new Color(dots[i].color.r, dots[i].color.g, dots[i].color.b, 0);
			}
		}


		private void Start()
		{
			StartCoroutine(AnimateLight(Random.Range(0, c)));
		}

		IEnumerator AnimateLight(int index)
		{
			float flashTime = 1f;
			float speed = 0;
			float targetItP = 1f / flashTime;

			// A dot above 0.9 alpha fades out (alpha 1 - speed) and any other dot fades in (alpha
			// = speed), so picking a lit dot again turns it off.
			float targetValue = (dots[index].color.a > 0.9f) ? 1f : 0f;

			while (speed < 1)
			{
				speed += Time.deltaTime * targetItP;
				dots[index].color = new Color(dots[index].color.r, dots[index].color.g, dots[index].color.b,
					System.Math.Abs(speed - targetValue));
				yield return null;
			}

			StartCoroutine(AnimateLight(Random.Range(0, c)));
		}
	}
}
