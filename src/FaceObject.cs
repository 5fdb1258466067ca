/*
 * Runs scanline and glitch-noise overlays over a face sprite. Each public Start method first calls
 * StopLine, which stops every coroutine on this component, then shows the strip images, dims the
 * main image to 0.8 grey and starts one endless coroutine. The coroutines move strip RawImages
 * vertically and shift their uvRect, so each strip samples a band of the texture that SetTexture
 * gives every image. StopLine hides all strips and restores full colour.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class FaceObject : MonoBehaviour {
	[SerializeField] Image mainImage;
	[SerializeField] RawImage[] lineImage;
	[SerializeField] RawImage[] lineImage2;

	/// <summary>
	/// Strips start at the same 0.8 grey the main image gets while an effect runs.
	/// </summary>
	void Awake () {
		for (int i = 0; i < lineImage.Length; i++) {
			lineImage [i].color = new Color (0.8f, 0.8f, 0.8f, 1f);
		}
		for (int i = 0; i < lineImage2.Length; i++) {
			lineImage2 [i].color = new Color (0.8f, 0.8f, 0.8f, 1f);
		}
	}

	/// <summary>
	/// Each strip waits a random 0.5 to 4 seconds, then climbs at 120 units per second from 0. Once
	/// it reaches 389 it resets to 0, and on the next frame it starts a new wait.
	/// </summary>
	IEnumerator LineMove () {
		float[] speed = new float[lineImage.Length];
		float[] delay = new float[lineImage.Length];
		float[] time = new float[lineImage.Length];
		RectTransform[] rect = new RectTransform[lineImage.Length];

		for (int i = 0; i < lineImage.Length; i++) {
			rect[i] = lineImage [i].GetComponent<RectTransform> ();
		}

		while (true) {
			for (int i = 0; i < lineImage.Length; i++) {
				if (speed [i] <= 0) {
					if (time [i] <= 0) {
						time [i] = Random.Range (0.5f, 4);
						delay [i] = 120f;
					} else {
						time [i] -= Time.deltaTime;
						if (time [i] <= 0) {
							speed [i] += delay [i] * Time.deltaTime;
						}
					}
				} else {
					if (speed [i] < 389) {
						speed [i] += delay [i] * Time.deltaTime;
					}
					else {
						speed [i] = 0;
					}
				}

				rect[i].anchoredPosition = new Vector2 (rect [i].anchoredPosition.x, speed [i]);
				// The uv y offset follows the position over a 384-unit span. At position 197 it is
				// (197 - 5) / 384 = 0.5, so the sampled band moves with the strip.
				lineImage [i].uvRect = new Rect (lineImage [i].uvRect.x, (speed [i] - 5f) / 384f, lineImage [i].uvRect.width, lineImage [i].uvRect.height);
			}
			yield return null;
		}
	}

	IEnumerator LineNoise () {
		float[] speed = new float[lineImage.Length];
		float[] width = new float[lineImage2.Length];
		RectTransform[] rect = new RectTransform[lineImage.Length];
		RectTransform[] rect2 = new RectTransform[lineImage2.Length];

		int loopCount = 0;

		for (int i = 0; i < lineImage.Length; i++) {
			rect [i] = lineImage [i].GetComponent<RectTransform> ();
		}
		for (int i = 0; i < lineImage2.Length; i++) {
			rect2 [i] = lineImage2 [i].GetComponent<RectTransform> ();
		}

		while (true) {
			// Frames where loopCount is 0, 4, 8 and so on are skipped, leaving every strip in
			// place for that frame.
			if (loopCount % 4 != 0) {
				for (int i = 0; i < lineImage.Length; i++) {
					speed [i] = Random.Range (0f, 384f);
					rect [i].anchoredPosition = new Vector2 (rect [i].anchoredPosition.x, speed [i]);
					lineImage [i].uvRect = new Rect (lineImage [i].uvRect.x, (speed [i] - 5f) / 384f, lineImage [i].uvRect.width, lineImage [i].uvRect.height);
				}
				for (int i = 0; i < lineImage2.Length; i++) {
					// Strip i sits at height (i + 1) * 4, so 4, 8, 12 and so on. Its uv y is that
					// height minus its own height, divided by 384.
					width [i] = (i + 1) * 4;
					var offset_x = Random.Range (-0.04f, 0.04f);
					// loopCount runs from 0 to 99 and then wraps. Frames 30 to 35 and 90 to 99 of
					// each cycle get horizontal jitter of up to 0.3 instead of 0.04.
					if ((loopCount >= 30 && loopCount <= 35) || (loopCount >= 90)) {
						offset_x = Random.Range (-0.3f, 0.3f);
					}
					rect2 [i].anchoredPosition = new Vector2 (rect2 [i].anchoredPosition.x, width [i]);
					lineImage2 [i].uvRect = new Rect (offset_x, (width [i] - rect2[i].sizeDelta.y) / 384f, 1+offset_x, lineImage2 [i].uvRect.height);
				}
			}
			loopCount++;
			if (loopCount >= 100) {
				loopCount = 0;
			}
			yield return null;
		}
	}
	IEnumerator LineNoiseWeak () {
		float[] speed = new float[lineImage.Length];
		float[] width = new float[lineImage2.Length];
		RectTransform[] rect = new RectTransform[lineImage.Length];
		RectTransform[] rect2 = new RectTransform[lineImage2.Length];

		int loopCount = 0;

		for (int i = 0; i < lineImage.Length; i++) {
			rect [i] = lineImage [i].GetComponent<RectTransform> ();
		}
		for (int i = 0; i < lineImage2.Length; i++) {
			rect2 [i] = lineImage2 [i].GetComponent<RectTransform> ();
		}

		while (true) {
			if (loopCount % 4 != 0) {
				for (int i = 0; i < lineImage.Length; i++) {
					speed [i] = Random.Range (0f, 384f);
					rect [i].anchoredPosition = new Vector2 (rect [i].anchoredPosition.x, speed [i]);
					lineImage [i].uvRect = new Rect (lineImage [i].uvRect.x, (speed [i] - 5f) / 384f, lineImage [i].uvRect.width, lineImage [i].uvRect.height);
				}
				for (int i = 0; i < lineImage2.Length; i++) {
					width [i] = (i + 1) * 4;
					var offset_x = 0f;
					// Outside these three windows the offset stays 0, so most frames hide the
					// second strip set. Jitter shows only in frames 10 to 20 and 30 to 40 (up to
					// 0.02) and 70 to 75 (up to 0.1).
					if (10 <= loopCount && loopCount <= 20) {
						offset_x = Random.Range (-0.02f, 0.02f);
					} else if (30 <= loopCount && loopCount <= 40) {
						offset_x = Random.Range (-0.02f, 0.02f);
					} else if (70 <= loopCount && loopCount <= 75) {
						offset_x = Random.Range (-0.1f, 0.1f);
					}

					// Each strip's pass sets the visibility of the whole set, so the last strip's
					// offset decides it for the frame.
					if (offset_x == 0) {
						for (int j = 0; j < lineImage2.Length; j++) {
							lineImage2 [j].gameObject.SetActive (false);
						}
					}
					else{
						for (int j = 0; j < lineImage2.Length; j++) {
							lineImage2 [j].gameObject.SetActive (true);
						}
					}
					rect2 [i].anchoredPosition = new Vector2 (rect2 [i].anchoredPosition.x, width [i]);
					lineImage2 [i].uvRect = new Rect (offset_x, (width [i] - rect2[i].sizeDelta.y) / 384f, 1+offset_x, lineImage2 [i].uvRect.height);
				}
			}
			loopCount++;
			if (loopCount >= 100) {
				loopCount = 0;
			}
			yield return null;
		}
	}

	/// <summary>
	/// All strips share the sprite's texture with the main image. The uvRect set by the coroutines
	/// picks which band of it each strip shows.
	/// </summary>
	public void SetTexture (Sprite sprite) {
		mainImage.sprite = sprite;
		for (int i = 0; i < lineImage.Length; i++) {
			lineImage [i].texture = sprite.texture;
		}
		for (int i = 0; i < lineImage2.Length; i++) {
			lineImage2 [i].texture = sprite.texture;
		}
	}

	public void StartLine () {
		// StopLine ends any running animation and hides both strip sets; only the first set is
		// shown again here.
		StopLine ();
		for (int i = 0; i < lineImage.Length; i++) {
			lineImage [i].gameObject.SetActive (true);
		}
		mainImage.color = new Color (0.8f, 0.8f, 0.8f, 1f);
		StartCoroutine (LineMove ());
	}

	public void StopLine () {
		StopAllCoroutines ();
		for (int i = 0; i < lineImage.Length; i++) {
			lineImage [i].gameObject.SetActive (false);
		}
		for (int i = 0; i < lineImage2.Length; i++) {
			lineImage2 [i].gameObject.SetActive (false);
		}
		mainImage.color = new Color (1f, 1f, 1f, 1f);
	}

	public void StartNoise () {
		StopLine ();
		for (int i = 0; i < lineImage.Length; i++) {
			lineImage [i].gameObject.SetActive (true);
		}
		for (int i = 0; i < lineImage2.Length; i++) {
			lineImage2 [i].gameObject.SetActive (true);
		}
		mainImage.color = new Color (0.8f, 0.8f, 0.8f, 1f);
		StartCoroutine (LineNoise ());
	}

	public void StartNoiseWeak () {
		StopLine ();
		for (int i = 0; i < lineImage.Length; i++) {
			lineImage [i].gameObject.SetActive (true);
		}
		for (int i = 0; i < lineImage2.Length; i++) {
			lineImage2 [i].gameObject.SetActive (true);
		}
		mainImage.color = new Color (0.8f, 0.8f, 0.8f, 1f);
		StartCoroutine (LineNoiseWeak ());
	}
}
