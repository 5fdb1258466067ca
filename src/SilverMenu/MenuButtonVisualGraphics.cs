/*
 * Shows and hides a UI Graphic by fading its alpha. Show fades back to the alpha captured by Init,
 * Hide fades to 0 and then deactivates the object, and either one can be set to act instantly.
 * When blink is set, a shown graphic pulses between the captured alpha and 0.25 instead. Init
 * captures the starting alpha and raycast setting only once, so later fades restore them. Each
 * path stops the fade and blink coroutines before starting another, so only one of them writes the
 * alpha at a time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu
{
	public class MenuButtonVisualGraphics : MenuButtonVisual
	{
		[SerializeField]
		Graphic graphics;
		[SerializeField]
		bool ignoreTimeScale;
		[SerializeField]
		bool instantShow;
		[SerializeField]
		bool instantHide;
		[SerializeField]
		bool blink;

		/// <summary>
		/// initAlpha stays at -1 until Init captures the Graphic's real alpha, and initilized keeps
		/// that capture from running twice.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		bool initilized;
		[SerializeField]
		[HideInInspector]
		bool initRaycastSettings;
		[HideInInspector]
		[SerializeField]
		bool isShown;
		[HideInInspector]
		[SerializeField]
		float initAlpha = -1;
		Coroutine coroutineBlink;
		Coroutine coroutineAlpha;

		/// <summary>
		/// Reading through this property runs Init first, so a call made before Awake still
		/// captures the starting settings.
		/// </summary>
		Graphic g
		{
			get
			{
				if (!initilized)
					Init();

				return graphics;
			}
		}

		protected override void Awake()
		{
			base.Awake();
			Init();
		}

		public override void Visibility(MenuButtonVisual.Type type, bool value)
		{
			Init();

			// Visibility applies the end state at once. Showing restores alpha and raycasting
			// immediately, while hiding only deactivates the object.
			gameObject.SetActive(value);
			isShown = value;

			if (isShown)
			{
				g.raycastTarget = initRaycastSettings;
				SetAlpha(initAlpha);
				RestartBlink();
			}
		}

		void RestartBlink()
		{
			if (blink)
			{
				if (coroutineBlink != null)
				{
					StopCoroutine(coroutineBlink);
					coroutineBlink = null;
				}
				if (coroutineAlpha != null)
				{
					StopCoroutine(coroutineAlpha);
					coroutineAlpha = null;
				}

				coroutineBlink = StartCoroutine(Blink());
			}
		}

		public override void Show(MenuButtonVisual.Type type)
		{
			// Show is ignored while already shown, so repeated calls do not restart a fade.
			if (isShown)
				return;

			gameObject.SetActive(true);
			isShown = true;
			g.raycastTarget = initRaycastSettings;

			if (instantShow)
			{
				SetAlpha(initAlpha);
				RestartBlink();
			}
			else
			{
				if (blink)
				{
					RestartBlink();
				}
				else
				{
					Lerp(g.color.a, initAlpha);
				}
			}
		}

		void Init()
		{
			if (!initilized)
			{
				if (!graphics)
					graphics = GetComponent<Graphic>();
				initAlpha = graphics.color.a;
				initRaycastSettings = graphics.raycastTarget;

				initilized = true;
			}
		}

		public override void Hide(MenuButtonVisual.Type type)
		{
			isShown = false;
			// Raycasts are turned off immediately, so a button that is still fading out cannot be
			// clicked.
			g.raycastTarget = false;

			if (instantHide)
			{
				SetAlpha(0);
				gameObject.SetActive(false);
			}
			else
			{
				Lerp(g.color.a, 0, 
				() =>
				{					
					gameObject.SetActive(false);
				}
				);
			}
		}

		/// <summary>
		/// When the object is reactivated, full alpha comes back if it is marked as shown, and
		/// blinking restarts.
		/// </summary>
		void OnEnable()
		{
			if (isShown && initilized)
				SetAlpha(initAlpha);
			RestartBlink();
		}

		/// <summary>
		/// isShown is cleared so the next Show is not ignored, and the coroutine handles are
		/// dropped.
		/// </summary>
		void OnDisable()
		{
			isShown = false;
			coroutineBlink = null;
			coroutineAlpha = null;
		}

		void SetAlpha(float alpha)
		{
			// Every coroutine is stopped, including a blink, so the new alpha is not overwritten
			// on the next frame.
			StopAllCoroutines();

			Color color = g.color;
			color.a = alpha;
			g.color = color;
		}

		void Lerp(float from, float to, System.Action onComplete = null)
		{
			if (coroutineAlpha != null)
			{
				StopCoroutine(coroutineAlpha);
				coroutineAlpha = null;
			}
			if (coroutineBlink != null)
			{
				StopCoroutine(coroutineBlink);
				coroutineBlink = null;
			}

			// An inactive object cannot run coroutines, so the target alpha is applied at once and
			// onComplete is not called.
			if (!gameObject.activeInHierarchy)
			{
				Color c = g.color;
				c.a = to;
				g.color = c;
			}
			else
			{
				coroutineAlpha = StartCoroutine(LerpAlpha(from, to, onComplete));
			}
		}

		IEnumerator LerpAlpha(float from, float to, System.Action onComplete = null)
		{
			float t = 0;
			Color c = g.color;

			// The factor 4 makes a fade last about a quarter second. With ignoreTimeScale set,
			// unscaled time keeps the fade running while the time scale is zero.
			for (; t <= 1; t += (ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime) * 4)
			{	
				c.a = Mathf.Lerp(from, to, t);

				g.color = c;
				yield return null;
			}

			c.a = to;

			g.color = c;

			if (onComplete != null)
				onComplete();
		}

		IEnumerator Blink()
		{	
			Color c = g.color;

			while (true)
			{				
				// PingPong over 1 moves alpha from initAlpha to 0.25 and back every 2 seconds. It
				// reads the global Time.time, so all blinking visuals stay in step.
				c.a = Mathf.Lerp(initAlpha, 0.25f, Mathf.PingPong(Time.time, 1));

				g.color = c;

				yield return null;
			}
		}
	}
}
