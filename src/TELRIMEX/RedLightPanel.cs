/*
 * Animates a row of lights, one per child, each built from a red image (grandchild 0) and a glow
 * image (grandchild 1). TurnOn fades the lights in one after another, then makes the last one
 * flicker until TurnOff fades them all out from last to first. _isOn guards both calls, and each
 * call stops the other's running coroutine before starting its own. The flicker indexes _c - 1, so
 * at least one child is required.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
    public class RedLightPanel : MonoBehaviour
    {
        Image[] _red = null;
        Image[] _bounce = null;
        int _c = 0;
        Color32 _bColor = new Color32((byte)92, (byte)36, (byte)36, (byte)255);
        bool _isOn = false;

        void Start()
        {
            _c = transform.childCount;
            _red = new Image[_c];
            _bounce = new Image[_c];
            for (int i = 0; i < transform.childCount; i++)
            {
                _red[i] = transform.GetChild(i).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>();
                _bounce[i] = transform.GetChild(i).gameObject.transform.GetChild(1).gameObject.GetComponent<Image>();
                _red[i].color = new Color(1, 1, 1, 0);
                _bounce[i].color = new Color(_bColor.r, _bColor.g, _bColor.b, 0);
            }
        }

        public void TurnOn()
        {
            if (!_isOn)
            {
                StopAllCoroutines();
                // StartCoroutine runs LightsOn up to its first yield before returning, so _isOn is
                // already true here and a second TurnOn is ignored.
                StartCoroutine(LightsOn());
            }
        }
        public void TurnOff()
        {
            if (_isOn)
            {
                StopAllCoroutines();
                StartCoroutine(LightOff());
            }
        }
        IEnumerator LightsOn()
        {
            DOTween.ClearCachedTweens();


            if (!_isOn)
            {
                for (int i = 0; i < _c; i++)
                {
                    _red[i].color = new Color(1, 1, 1, 0);
                    _bounce[i].color = new Color(_bColor.r, _bColor.g, _bColor.b, 0);
                }
                _isOn = true;
            }
            for (int i = 0; i < _c; i++)
            {
                _red[i].DOColor(Color.white, 0.2f).SetEase(Ease.InFlash);
                _bounce[i].DOColor(_bColor, 0.2f).SetEase(Ease.InFlash);
                // Lights start 0.05 seconds apart; with four lights, the last one starts 0.15
                // seconds after the first.
                yield return new WaitForSeconds(0.05f);
            }
            int r = 0;
            while (_isOn)
            {
                // The int overload excludes 2, so on each 0.2 second tick the last light is shown
                // or hidden with equal odds.
                r = Random.Range(0, 2);
                if (r == 0)
                {
                    _red[_c - 1].color = new Color(1, 1, 1, 0);
                    _bounce[_c - 1].color = new Color(_bColor.r, _bColor.g, _bColor.b, 0);
                }
                else
                {
                    _red[_c - 1].color = Color.white;
                    _bounce[_c - 1].color = _bColor;
                }
                yield return new WaitForSeconds(0.2f);
            }
        }
        IEnumerator LightOff()
        {
            DOTween.ClearCachedTweens();
            _isOn = false;
            for (int i = 0; i < _c; i++)
            {
                // i counts up but the index is _c - i - 1, so the fade runs from the last light to
                // the first.
                _red[_c - i - 1].DOColor(new Color(1, 1, 1, 0), 0.5f).SetEase(Ease.InFlash);
                _bounce[_c - i - 1].DOColor(new Color(_bColor.r, _bColor.g, _bColor.b, 0), 0.5f).SetEase(Ease.InFlash);
                yield return new WaitForSeconds(0.005f);
            }
        }
    }
}
