/*
 * Lays out a row of particle-system clones across the canvas width. On each sound callback it
 * plays the clone whose slot matches the value relative to the largest value seen so far. Awake
 * must run first, and nothing plays unless BackGroundManager.Instance.newUI is set.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
	public class DecoymanBGScript : MonoBehaviour
	{
		public GameObject squareAnim;
		public int _numberOfSquare;
		ParticleSystem[] _squareParticleSystem;
		int _maxByte;

		void Awake ()
		{
			GameObject objPrefab = squareAnim.transform.GetChild (0).gameObject;
			_numberOfSquare = (int)Mathf.Floor (CanvasScript.Canvas.referenceResolution.x / 128);
			_squareParticleSystem = new ParticleSystem[_numberOfSquare];
			for (int i = 0; i < _numberOfSquare; i ++) {
				// Slots are 128 units apart, centred from -width/2 + 64; a width of 1920 gives 15
				// slots from -896 to 896.
				GameObject pos = Instantiate (objPrefab, new Vector3 (-CanvasScript.Canvas.referenceResolution.x / 2 + 128 * i + 64, 0), Quaternion.identity);
				pos.transform.SetParent (squareAnim.transform, false);
				pos.SetActive (true);
				_squareParticleSystem [i] = pos.GetComponent <ParticleSystem> ();
			}
		}

		public void ParticleAnimate (byte g)
		{
			if (BackGroundManager.Instance.newUI) {
				int number = Convert.ToInt32 (g);
				_maxByte = number > _maxByte ? _maxByte = number : _maxByte;
				// With _maxByte 200 and 15 squares, g = 100 gives 7.5, which rounds up to 8, so
				// index 7 plays. g = 0 clamps to index 0, and a g equal to the maximum picks the
				// last square.
				float val = _maxByte > 0 ? ((float)number / _maxByte) * _numberOfSquare : 0f;
				_squareParticleSystem [Mathf.Max (0, (int)Mathf.Ceil (val) - 1)].Play ();
			}
		}
	}
}
