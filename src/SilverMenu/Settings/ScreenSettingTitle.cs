/*
 * Shows the settings title and fades it with a short alpha coroutine. SetText fades new text in
 * from transparent only when the text differs, and ChangeTo fades the current text out before
 * swapping it and fading it in.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace SilverMenu.Settings
{
	public class ScreenSettingTitle : MonoCached
	{
		[SerializeField]private Text txt;

        public void SetText(string text)
        {
            if (txt.text != text)
            {
                StopAllCoroutines();
                txt.text = text;
                StartCoroutine(LerpAlpha(0,1,() => {}));
            }
        }

        public void ChangeTo(string text)
        {
            StopAllCoroutines();
            StartCoroutine(LerpAlpha(txt.color.a, 0, () =>
            {
                txt.text = text;
                StartCoroutine(LerpAlpha(0, 1, () => { }));
            }));
        }

		private void SetAlpha(float value)
        {
            var color = txt.color;
            color.a = value;
            txt.color = color;
        }

        private void OnEnable()
        {
            SetAlpha(1);
        }

        /// <summary>
        /// i grows by ten times the frame time, so a fade takes about 0.1 s. The final SetAlpha
        /// lands exactly on the target before the callback.
        /// </summary>
        private System.Collections.IEnumerator LerpAlpha(float from, float to, System.Action callback)
        {
            for (float i=0; i<1; i+= Time.deltaTime *  10)
            {
                SetAlpha(Mathf.Lerp(from, to, i));
                yield return null;
            }

            SetAlpha(to);
            callback();
        }
	}
}
