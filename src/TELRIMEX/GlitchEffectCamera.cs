/*
 * Camera image effect that draws each frame through a glitch material while enabled. FlickEffect
 * randomizes the shader's distortion values for glitchSeconds, then resets the shader and disables
 * the component. That stops the blit until the component is enabled again, when OnEnable restarts
 * it. LastGlitch instead runs a loop that does not end by itself and stops only when
 * StartFlickEffect stops all coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TELRIMEX {
	public class GlitchEffectCamera : MonoBehaviour {

		public Texture2D displacementMap;
		private float glitchup;
		private float glitchdown;
		private float flicker;
		/// <summary>
		/// Timers for the random updates. The 0.05 and 0.5 start values are replaced by random ones
		/// after the first trigger.
		/// </summary>
		private float glitchupTime=0.05f;
		private float glitchdownTime=0.05f;
		private float flickerTime=0.5f;
		private bool getRandom = true;

		public float glitchSeconds;

		public float _intensity;

		[SerializeField]
		private Material _material;



		private void OnRenderImage (RenderTexture src, RenderTexture dest) {
			Graphics.Blit (src, dest, _material);
		}

		/// <summary>
		/// Elapsed glitch time, shared by both coroutines; StartFlickEffect resets it to 0, and
		/// FlickEffect again when it ends normally.
		/// </summary>
		float t = 0; 
		void Start () {
			StartFlickEffect ();
		}


		private void OnEnable () {
			StartFlickEffect ();
		}

		public void StartFlickEffect () {
			StopAllCoroutines ();
			// Stopping first means only one coroutine drives the material, and t starts from zero.
			t = 0;
			ResetShader ();
			StartCoroutine (FlickEffect());
		}

		IEnumerator FlickEffect () {
			_material.SetFloat ("_Intensity", _intensity);
			_material.SetTexture ("_DispTex", displacementMap);
			while (t < glitchSeconds) {
				t += Time.deltaTime;
				// Counters advance by time scaled by intensity, so a higher intensity triggers
				// updates sooner.
				glitchup += Time.deltaTime * _intensity;
				glitchdown += Time.deltaTime * _intensity;
				flicker += Time.deltaTime * _intensity;
				if (flicker > flickerTime) {
					
					_material.SetFloat ("filterRadius",Random.Range (-3f, 3f) * _intensity );
					flicker = 0;
					flickerTime = Random.value;
				}
				if (glitchup > glitchupTime) {
					// At intensity 1 a trigger sets a random flip_up one time in ten; otherwise
					// flip_up returns to 0. The next wait is random between 0 and 0.1 of scaled
					// time.
					if (Random.value < 0.1f * _intensity) {
						_material.SetFloat ("flip_up", Random.Range (0, 1f) * _intensity);
					} else {
						_material.SetFloat ("flip_up", 0);
					}
					glitchup = 0;
					glitchupTime=Random.value/10f;
				}

				if (glitchdown > glitchdownTime) {
					if (Random.value < 0.1f * _intensity) {
						_material.SetFloat ("flip_down", 1 - Random.Range (0, 1f) * _intensity);
					} else {
						_material.SetFloat ("flip_down", 1);
					}
					glitchdown = 0;
					glitchdownTime=Random.value/10f;
				}

				// Displacement fires on a given frame with probability 0.05 times intensity, for
				// example 5% at intensity 1.
				if(Random.value < 0.05 * _intensity)
				{
					_material.SetFloat ("displace", Random.value * _intensity);
					_material.SetFloat ("scale", 1-Random.value * _intensity);
				}else
					_material.SetFloat ("displace",0);

				yield return null;
			}
			t = 0;
			ResetShader ();
			enabled = false;
		}

		public void LastGlitch () {
			enabled = true;
			StopAllCoroutines ();
			float temp = _intensity;
			StartCoroutine (LastFlickEffect ());
		}
		IEnumerator LastFlickEffect () {
			_material.SetFloat ("_Intensity", _intensity);
			_material.SetTexture ("_DispTex", displacementMap);
			while (true) {
				t += Time.deltaTime;
				// Every frame gets new filter and flip values, with flips kept between 0.125 and
				// 0.25 times intensity.
				_material.SetFloat ("filterRadius",Random.Range (-3f, 3f) * _intensity );
				_material.SetFloat ("flip_up", Random.Range (0.125f, 0.25f) * _intensity);
				_material.SetFloat ("flip_down", 1 - Random.Range (0.125f, 0.25f) * _intensity);

				if(Random.value < 0.05 * _intensity)
				{
					_material.SetFloat ("displace", Random.value * _intensity);
					_material.SetFloat ("scale", 1-Random.value * _intensity);
				}else
					_material.SetFloat ("displace",0);
				
				yield return null;
			}
		}
		public void ResetShader () {
			_material.SetFloat ("filterRadius",0f );
			_material.SetFloat ("displace", 0f);
			_material.SetFloat ("scale", 0f);
			_material.SetFloat ("flip_up", 0);
			_material.SetFloat ("flip_down", 1);
			_material.SetTexture ("_DispTex",null);
		}
	}
}
