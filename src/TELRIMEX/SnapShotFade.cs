/*
 * Fades the Image on the same GameObject from its current alpha to fully transparent over a set
 * number of seconds, beginning when the object starts.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
    public class SnapShotFade : MonoBehaviour
    {
        [Range(0,5)]
        public int seconds;

        private Image _img;
        
        private void Awake()
        {
            _img = GetComponent<Image>();
        }
        
        private void Start()
        {
            StartCoroutine(Fade());
        }

        private IEnumerator Fade()
        {
            float elapsed = 0;
            var color = _img.color;
            var startAlpha = color.a;
            while (elapsed < seconds)
            {
                elapsed += Time.deltaTime;
                // Mathf.Lerp clamps its fraction, so overshooting on the last frame still gives
                // zero; with seconds 2 and elapsed 1, alpha is half the start value.
                color.a = Mathf.Lerp(startAlpha, 0, elapsed / seconds);
                _img.color = color;
                yield return null;
            }

            // With zero seconds the loop never runs, so alpha is forced to zero here.
            color.a = 0;
            _img.color = color;
        }
    }
}
