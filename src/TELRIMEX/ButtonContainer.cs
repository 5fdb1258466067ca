/*
 * Sizes a menu button to its label, tints it with ColorManager.StageColor and, once selected,
 * loops a pulsing glow and a sweeping shine. SetColor listens to ColorManager.SendChangeColor from
 * Awake to OnDestroy, so stage colour changes repaint the button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace TELRIMEX {
	public class ButtonContainer : MonoBehaviour, SetColor {

		public Text buttonText;
		[HideInInspector]
		public float width;
		public RawImage dots;
		public Image colorBase;

		private RectTransform _rt;

		public GameObject selected;

		public Image[] changeColor;

		public RectTransform shine;

		Coroutine routine;
				

		void Awake() {
			_rt = GetComponent<RectTransform>();
			ColorManager.SendChangeColor += SetColor;

		}

		void OnDestroy() {
			ColorManager.SendChangeColor -= SetColor;
		}

		public void SetText(string t) {
			buttonText.text = t;
			// Width is label length times font size: 7 characters at size 20 give 140, and the
			// dots then tile 140 / 16 = 8.75 times across.
			width = t.Length * buttonText.fontSize;
			_rt.sizeDelta = new Vector2(width, _rt.sizeDelta.y);
			dots.uvRect = new Rect(dots.uvRect.x, dots.uvRect.y, width / 16f, dots.uvRect.height);

			SetColor();
		}
		
		public void Selected() {
			selected.SetActive(true);
			routine =StartCoroutine(AnimationSelected());
		}

		public void SetColor() {
            colorBase.color = ColorManager.StageColor;
            dots.color = new Color(ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, dots.color.a);
			for(int i = 0; i < changeColor.Length; i++) {
				changeColor[i].color = new Color(ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, dots.color.a);
			}
			// routine is set only by Selected, so only a selected button restarts its animation,
			// which then re-reads the new colour of changeColor[0].
			if (routine != null) {
				StopCoroutine(routine);
				routine = StartCoroutine(AnimationSelected());
			}
		}

		IEnumerator AnimationSelected() {
			Color c = changeColor[0].color;
			// A 200-wide button gives initx -85; PingPong over 170 then moves the shine between
			// -85 and 85, while the glow alpha never falls below 0.3.
			float initx = -_rt.sizeDelta.x / 2f + 15;
			shine.anchoredPosition = new Vector2(-_rt.sizeDelta.x / 2f, shine.anchoredPosition.y);

			while (true) {
				c.a = Mathf.Max(.3f, Mathf.Sin(Time.time));
				float x = Mathf.PingPong (Time.time * 30, initx * -1 * 2);
				shine.anchoredPosition = new Vector2(x - initx * -1 ,shine.anchoredPosition.y);
				changeColor[0].color = c;
				yield return null;
			}
		}
	}
}
