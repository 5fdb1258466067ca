/*
 * Each frame sets the raw image's UV rect to a random square size between 0.9 and 1.1, so the
 * texture's scale jitters.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
	public class NoiseBG : MonoBehaviour
	{
		RawImage _ri;
		Rect _rectOffset;
		float _offSet = 4;

		void Awake ()
		{
			_ri = GetComponent <RawImage> ();
		}

		void Update ()
		{
			_offSet = Random.Range (0.9f, 1.1f);
			_rectOffset = new Rect (0, 0, _offSet, _offSet);
			_ri.uvRect = _rectOffset;
		}
	}
}
