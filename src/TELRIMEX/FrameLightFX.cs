/*
 * Sweeps a light strip up and back down the parent UI rectangle in an endless coroutine, tinted to
 * the parent image's colour. Each pass lerps the vertical anchored position over one second while
 * the vertical scale follows a sine arch, then the coroutine restarts itself with the opposite
 * direction.
 */
using System.Collections;
using UnityEngine;

namespace TELRIMEX
{
    public class FrameLightFX : MonoBehaviour
    {
        private RectTransform _prt;
        private RectTransform _rt;

        private float _scaleX;
        private float _scaleY;

        private float _sec = 1f;

        public bool goBack = true;

        void Awake()
        {
            _prt = transform.parent.GetComponent<RectTransform>();
            _rt = GetComponent<RectTransform>();

            _scaleX = _rt.localScale.x;
            _scaleY = _rt.localScale.y;
        }

        void Start() {
            GetComponent<UnityEngine.UI.Image>().color = transform.parent.GetComponent<UnityEngine.UI.Image>().color;
            StartCoroutine(lighAnimation(false));
        }

        private void OnEnable() => StartCoroutine(lighAnimation(false));

        private void onDisable() => StopAllCoroutines();

        IEnumerator lighAnimation(bool isBack)
        {
            float _t = 0;
            float _y = 0;

            float _sy = 0;
            float _ey = 0;
            float _sx = 0;

            // The upward pass runs at x = 0 from y 0 to the parent height. The downward pass runs
            // only when goBack is set, at x = parent width. Otherwise the chain ends.
            if (!isBack) {
                _sy = 0;
                _ey = _prt.rect.height;
                _sx = 0;
                isBack = true;
            }else if (goBack) {
                _sy = _prt.rect.height;
                _ey = 0;
                _sx = _prt.rect.width;
                isBack = false;
            } else {
                _t = _sec;
                isBack = false;
                yield break;
            }

            while (_t < _sec) {
                _t += Time.deltaTime / _sec;
                _y = Mathf.Lerp(_sy, _ey, _t / _sec);

                _rt.anchoredPosition = new Vector2(_sx, _y);
                // Example: halfway through, _t = 0.5 puts y at half the parent height with full
                // vertical scale, since sin(π/2) = 1.
                _rt.localScale = new Vector3(_scaleX, _scaleY * Mathf.Sin(_t/_sec*Mathf.PI), 1);

                yield return null;
            }

            _rt.anchoredPosition = new Vector2(0, 0);
            StartCoroutine(lighAnimation(isBack));
        }

    }
}
