/*
 * Runs a fade step on a full-screen Image that any caller reaches through static methods. FadeOut
 * or FadeIn shows the image, stops any running fade and starts AnimFade. AnimFade triggers the
 * glitch effect outside scene build index 0, waits about half a second and then calls back. The
 * single live instance and its Image are held in static fields set in Awake, and a call made
 * before Awake is parked in onAwake and replayed there.
 */
using System.Collections;
using System.Collections.Generic;
using TELRIMEX;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


namespace SilverMenu {
	public class FullscreenFade : MonoBehaviour {
		private static FullscreenFade instance;
		private static Image screen;
		private static System.Action onAwake;


		void Awake() {
			instance = this;
			screen = GetComponent<Image> ();
			screen.enabled = false;
			// Starts fully transparent, and AnimFade does not change the colour; it only waits.
			screen.color = new Color ();
			if (onAwake != null) {
				onAwake ();
				onAwake = null;
			}

		}

		void Start() {
			screen.rectTransform.SetParent (CanvasScript.Transform, false);
		}

		public static void FadeOut (System.Action callback) {
			if (instance == null) {
				// Only the latest early call is kept, since each assignment replaces the previous
				// one.
				onAwake = () => {
					FadeOut (callback);
				};
				return;
			}
			screen.enabled = true;
			instance.StopAllCoroutines ();
			instance.StartCoroutine (AnimFade (Dir.FadeOut, callback));
		}

		public static void FadeIn (System.Action callback) {
			if (instance == null) {
				onAwake = () => {
					FadeIn (callback);
				};
				return;
			}
			screen.enabled = true;
			instance.StopAllCoroutines ();
			instance.StartCoroutine (AnimFade (Dir.FadeIn, ()=> {
				callback ();
				screen.enabled = false;
			}));
		}

		static IEnumerator AnimFade (Dir dir,System.Action callback) {
			float elapsedTime = 0f;
			Scene scene = SceneManager.GetActiveScene ();
			if (0 != scene.buildIndex)
				GlitchEffectCameraTrig.StartGlitch ();
			screen.rectTransform.sizeDelta = Vector2.zero;
			screen.rectTransform.anchoredPosition = Vector2.zero;
			screen.rectTransform.SetAsLastSibling ();
		
			while (elapsedTime <= 0.5f) {
				elapsedTime += Time.deltaTime;
				yield return null;
			}
			if (dir == Dir.FadeOut) {
				if (SceneManager.GetActiveScene ().buildIndex != 0)
					GlitchEffectCameraTrig.StaticLastGlitch ();
			}
			yield return null;
			callback ();
		}

		private enum Dir {
			FadeOut,
			FadeIn
		}

		void OnDestroy() {
			instance = null;
			screen = null;
			onAwake = null;
		}
	}
}
