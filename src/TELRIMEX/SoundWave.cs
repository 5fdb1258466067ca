/*
 * Builds a row of equaliser bars under soundWave and animates them together with a title and a
 * glow image. Awake allocates the arrays. Start dims the title, hides the glow and creates the
 * bars at resting height, then turns on if active is set. TurnOn brightens the title and glow and
 * bounces each bar at its own random speed until stopped. TurnOff fades both back and shrinks the
 * bars to resting height. TurnOn and TurnOff need Start to have created the bars.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
    public class SoundWave : MonoBehaviour
    {
        /// <summary>
        /// Parent of the generated bars; their x positions are relative to it.
        /// </summary>
        [SerializeField] private GameObject soundWave;

        public Text title;
        public Image bounceLight;
        
        /// <summary>
        /// Each bar takes 8 of width plus a 5 gap, so the 25 bar centres run from x 0 to 312.
        /// </summary>
        private int _barWidht = 8;
        private int _barHeight = 50;
        private int _barCount = 25;
        private int _margin = 5;
        private int _offBarHeight = 5;

        GameObject[] _bars;
        RectTransform[] _rt;
        Image[] _img;

        /// <summary>
        /// Full bar colour; resting bars use the same RGB at alpha 50 at first and 80 after
        /// TurnOff.
        /// </summary>
        private Color32 color = new Color32(224, 16, 16, 255);
        private Coroutine _routine;

        public bool active;

        private void Awake()
        {
            _bars = new GameObject[_barCount];
            _rt = new RectTransform[_barCount];
            _img = new Image[_barCount];
        }

        private void Start()
        {
            title.color = new Color(title.color.r, title.color.g, title.color.b, 0.2f);
            bounceLight.color = new Color(bounceLight.color.r, bounceLight.color.g, bounceLight.color.b, 0f);

            for (int i = 0; i < _barCount; i++)
            {
                _bars[i] = new GameObject("barWave" + i);
                _bars[i].transform.SetParent(soundWave.transform, false);
                _bars[i].AddComponent<CanvasRenderer>();
                _rt[i] = _bars[i].AddComponent<RectTransform>();
                _rt[i].sizeDelta = new Vector2(_barWidht, _offBarHeight);
                _rt[i].anchoredPosition = new Vector2((_barWidht + _margin) * i, 0);
                // A bottom-centre pivot makes height changes grow each bar upward from a shared
                // baseline.
                _rt[i].pivot = new Vector2(0.5f, 0);

                _img[i] = _bars[i].AddComponent<Image>();
                _img[i].raycastTarget = false;
                _img[i].color = new Color32(color.r, color.g, color.b, 50);
            }

            if (active)
            {
                TurnOn();
            }
        }

        public void TurnOn()
        {
            // This ends any running wave or turn-off loop before a new wave starts. Its handle is
            // kept so TurnOffSoundWave can stop it.
            StopAllCoroutines();
            if (_routine == null)
            {
                _routine = StartCoroutine(AnimateSoundWave());
            }
            else
            {
                _routine = StartCoroutine(AnimateSoundWave());
            }
        }

        public void TurnOff()
        {
            StartCoroutine(TurnOffSoundWave());
        }

        IEnumerator AnimateSoundWave()
        {
            title.DOColor(new Color(title.color.r, title.color.g, title.color.b, 1), 2f);
            bounceLight.DOColor(new Color(bounceLight.color.r, bounceLight.color.g, bounceLight.color.b, 0.3f), 1).SetEase(Ease.InBounce);
            
            bool repeat = true;
            float[] randomSize = new float[_barCount];
            for (int i = 0; i < _barCount; i++)
            {
                _img[i].DOColor(color, 1);
                // With int arguments Random.Range returns 80 to 159. The value is the bar's growth
                // speed in units per second.
                randomSize[i] = Random.Range(80 , 160);
            }

            while (repeat)
            {
                for (int i = 0; i < _barCount; i++)
                {
                    // A bar with speed 100 reaches 50 after 0.5 s and is back at 0 after 1 s.
                    // Time.time is used, so phase follows the global clock rather than starting at
                    // zero.
                    _rt[i].sizeDelta = new Vector2(_barWidht, Mathf.PingPong(Time.time * randomSize[i], _barHeight));
                }
                yield return null;
            }
        }

        IEnumerator TurnOffSoundWave()
        {
            title.DOColor(new Color(title.color.r, title.color.g, title.color.b, 0.2f), 2f);
            bounceLight.DOColor(new Color(bounceLight.color.r, bounceLight.color.g, bounceLight.color.b, 0f), 1).SetEase(Ease.OutBounce);

            if (_routine != null)
            {
                StopCoroutine(_routine);
            }
            
            bool repeat = true;

            while (repeat)
            {
                for (int i = 0; i < _barCount; i++)
                {
                    // Until the loop ends, the one-second size and colour tweens are started again
                    // every frame. The loop ends in the first frame in which any bar's height
                    // equals the resting 5 exactly.
                    _rt[i].DOSizeDelta(new Vector2(_barWidht, _offBarHeight), 1).SetEase(Ease.OutCubic);
                    _img[i].DOColor(new Color32(color.r, color.g, color.b, 80), 1).SetEase(Ease.OutCubic);
                    if (_rt[i].sizeDelta.y * _barCount == _offBarHeight * _barCount)
                    {
                        repeat = false;
                    }
                }
                yield return null;
            }
        }
    }
}
