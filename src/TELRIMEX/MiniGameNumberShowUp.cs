/*
 * Fades in every Image beneath this object, one after another, when it starts. Awake walks the
 * hierarchy depth-first and appends each Image it finds after any assigned in the inspector.
 * ShowUp records each colour, blanks every image to transparent white, then tweens each back over
 * 0.2 seconds, starting one every 0.01 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{

	public class MiniGameNumberShowUp : MonoBehaviour
	{
		[SerializeField] private List<Image> _i = new List<Image>();

		private void Awake()
		{
			FindAllImages(transform);
		}

		private void FindAllImages(Transform o)
		{
			for (int i = 0; i < o.childCount; i++)
			{
				if (o.GetChild(i).GetComponent<Image>())
				{
					_i.Add(o.GetChild(i).GetComponent<Image>());
					if (o.childCount > 0)
					{
						FindAllImages(o.GetChild(i).transform);
					}
				}
				else if (o.childCount > 0)
				{
					FindAllImages(o.GetChild(i).transform);
				}
			}
		}

		
		private void Start()
		{
			StartCoroutine(ShowUp());
		}

		IEnumerator ShowUp()
		{
			float showTime = 0.01f;
			// Colours are saved before blanking because each tween needs the image's own original
			// colour as its target.
			Color[] tmpColor = new Color[_i.Count];
			for (int i = 0; i < tmpColor.Length; i++)
			{
				tmpColor[i] = _i[i].color;
			}
			
			for (int i = 0; i < _i.Count; i++)
			{
				_i[i].color = new Color(1, 1, 1, 0);
			}
			
			for (int i = 0; i < _i.Count; i++)
			{
				_i[i].DOColor(tmpColor[i],0.2f).SetEase(Ease.InFlash);
				yield return new WaitForSeconds(showTime);
			}
		}
	}
}
