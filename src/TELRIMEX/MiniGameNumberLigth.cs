/*
 * Pulses the alpha of this object's second child Image, either continuously while enabled or once
 * on request. Awake caches one Image per direct child. OnEnable starts an endless ping-pong driven
 * by the _t timer, which ZeroClear, GetTime and SetTime let other code reset or sync, and GetAlpha
 * returns the last computed alpha. ShineOneShot stops that loop and runs one fade in and out that
 * ends at zero; the loop restarts only on the next enable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
    public class MiniGameNumberLigth : MonoBehaviour
    {
        private Image[] _i;
        private int _c;
        private float _a;
        private float _t;

        private void Awake()
        {
            _c = transform.childCount;
            _i = new Image[_c];

            for (int i = 0; i < _c; i++)
            {
                // GetComponent gives null for a child without an Image; only index 1 is used, so
                // at least two children are needed and the second must carry an Image.
                _i[i] = transform.GetChild(i).GetComponent<Image>();
            }

            _a = 0;
            _t = 0;
        }

        public void OnEnable()
        {
            StartCoroutine(ShineSelected());
        }

        public void OnDisable()
        {
            StopAllCoroutines();
        }

        public void ZeroClear()
        {
            _a = 0;
            _t = 0;
        }

        public float GetTime()
        {
            return _t;
        }

        public void SetTime(float _time)
        {
            _t = _time;
        }

        public float GetAlpha()
        {
            return _a;
        }
        IEnumerator ShineSelected()
        {
            while (true)
            {
                // PingPong(_t, 1) climbs from 0 to 1 over one second and back, so _t of 1.3 gives
                // 0.7; _t survives disable because only ZeroClear resets it.
                _a = Mathf.PingPong(_t, 1);
                _i[1].color = new Color(_i[1].color.r, _i[1].color.g, _i[1].color.b, _a);
                _t += Time.deltaTime;

                yield return null;
            }
        }

        public void ShineOneShot(float timeMax)
        {
            StopAllCoroutines();
            StartCoroutine(_ShineOneShot(timeMax));
        }

        IEnumerator _ShineOneShot(float timeMax)
        {
            float t = 0;
            while (t < timeMax)
            {
                // The peak, timeMax/2, comes at half time: with timeMax 2 alpha reaches 1 at t=1
                // and returns to 0 at t=2, but with timeMax 1 it peaks at only 0.5.
                float alpha = Mathf.PingPong(t, timeMax/2.0f);
                _i[1].color = new Color(_i[1].color.r, _i[1].color.g, _i[1].color.b, alpha);
                t += Time.deltaTime;
                
                yield return null;
            }
            _i[1].color = new Color(_i[1].color.r, _i[1].color.g, _i[1].color.b, 0);
        }
    }
}
