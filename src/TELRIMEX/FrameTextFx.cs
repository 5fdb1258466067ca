/*
 * Scrolls every child image upward inside this rectangle with DOTween, then snaps each back to its
 * starting position and repeats. Children are tinted with the stage colour, keeping their own
 * alpha, on Start and on each ColorManager change event.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
    public class FrameTextFx : MonoBehaviour, SetColor
    {
        private RectTransform _rt;

        [Range(0, 5)] public int speed = 2;

        private RectTransform[] _rtChild;
        private Image[] _imChild;

        private Vector2[] _initPos;
        private Vector2 _v;

        private int _c = 0;

        void Awake()
        {
            ColorManager.SendChangeColor += this.SetColor;

            _rt = GetComponent<RectTransform>();

            _rtChild = new RectTransform[transform.childCount];
            _initPos = new Vector2[transform.childCount];
            _imChild = new Image[transform.childCount];

            for (int i = 0; i < _rtChild.Length; i++)
            {
                _rtChild[i] = transform.GetChild(i).GetComponent<RectTransform>();
                _imChild[i] = transform.GetChild(i).GetComponent<Image>();
                _initPos[i] = new Vector2(_rtChild[i].anchoredPosition.x, _rtChild[i].anchoredPosition.y);
            }
        }

        void OnDestroy() {
            ColorManager.SendChangeColor -= this.SetColor;
        }

        void Start()
        {
            SetColor();
            _v = new Vector2(0, _rt.rect.height);
            TextFxAnimLoop();
        }

        void TextFxAnimLoop()
        {
            for (int i = 0; i < _rtChild.Length; i++)
            {
                // Each child moves to x 0 and y = rect height minus its starting y over speed
                // seconds. For example, height 100 and start 20 give y 80.
                _rtChild[i].DOAnchorPos(new Vector2(_v.x, _v.y - _initPos[i].y), speed).OnComplete(() =>
                {
                    // The callback ignores i and resets the child at the shared counter _c, so
                    // resets go in index order as tweens finish.
                    ResetValues(_rtChild[_c]);
                });
            }
        }

        void ResetValues(RectTransform r)
        {
            r.anchoredPosition = new Vector2(_initPos[_c].x, _initPos[_c].y);

            _c++;

            // Only after as many resets as there are children does _c wrap and the next round of
            // tweens start.
            if (_c >= _rtChild.Length)
            {
                _c = 0;
                TextFxAnimLoop();
            }
        }

        public void SetColor() {
            for (int i = 0; i < _imChild.Length; i++)
            {
                _imChild[i].color = new Color(
                    ColorManager.StageColor.r,
                    ColorManager.StageColor.g,
                    ColorManager.StageColor.b,
                    _imChild[i].color.a
                );
            }
        }
    }
}
