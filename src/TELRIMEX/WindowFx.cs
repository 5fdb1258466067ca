/*
 * Drives effects for a window frame: a profile glow pulsing with |sin(time)| in an endless
 * coroutine, and a row of signal bars. Awake caches the profile's images and hides the profile and
 * every bar. ShowProfileFx and ShowMessageFx turn the effects on, removeFx turns off the one
 * matching a frame type, and SetColor tints both. SetLeft and SetRight mirror the container
 * horizontally.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
    public class WindowFx : MonoBehaviour
    {
        [SerializeField] private Transform container;
        public GameObject profile;

        private float _rotD;

        [Range(-250, 250)]
        [Header("Profile")]
        public int speed = 100;

        private Image _bounceLight;
        private Image _bg;
        private Image _dotShine;
        private Image _dots;

        private Color _colorv;

        private Coroutine _profileRoutine;

        [Header("Signal Bar")]
        public GameObject[] signalBar;

        private Image[] _signalBarImage;
        private int _signalbarLenght;
        private int _margin = 20;

        private RectTransform _rt;
        private float _sBarHeight;

        void Awake()
        {
            // The profile's first child must hold glow, background, dot highlight and dots at
            // indexes 0 to 3.
            Transform profileImg = profile.transform.GetChild(0).gameObject.transform;
            _bounceLight = profileImg.transform.GetChild(0).GetComponent<Image>();
            _bg = profileImg.transform.GetChild(1).GetComponent<Image>();
            _dotShine = profileImg.transform.GetChild(2).GetComponent<Image>();
            _dots = profileImg.transform.GetChild(3).GetComponent<Image>();

            profile.SetActive(false);

            _rt = GetComponent<RectTransform>();

            _signalbarLenght = signalBar.Length;

            _signalBarImage = new Image[_signalbarLenght];

            // Needs at least one signal bar, since index 0 is read here.
            _sBarHeight = signalBar[0].GetComponent<RectTransform>().rect.height;

            for (int i = 0; i < _signalbarLenght; i++)
            {
                _signalBarImage[i] = signalBar[i].GetComponent<Image>();
                signalBar[i].SetActive(false);
            }
        }

        public void ShowMessageFx() => StartCoroutine(WaitForSize());

        /// <summary>
        /// The handle is kept so removeFx can stop the loop, which never ends by itself.
        /// </summary>
        public void ShowProfileFx() => _profileRoutine = StartCoroutine(ProfileAnimation());

        IEnumerator ProfileAnimation()
        {
            profile.SetActive(true);

            while (true)
            {
                _rotD += Time.deltaTime * speed;

                float _sec = Mathf.Abs(Mathf.Sin(Time.time));

                // Glow alpha stays within 0 to 0.25. The highlight multiplies every channel by 4,
                // reaching alpha 1 when the sine peaks.
                _colorv.a = _sec/4f;
                _bounceLight.color = _colorv;
                _dots.fillAmount = _sec;
                _dotShine.color = _colorv*4f;

                yield return null;
            }
        }

        IEnumerator WaitForSize()
        {
            float height = _rt.rect.width;

            // Waits frame by frame until layout gives the rectangle a nonzero width, then
            // activates only the first bar.
            while (height == 0)
            {
                height = _rt.rect.width;
                yield return null;
            }

            int activeBarLenght = 1;

            ActiveSignalBar(activeBarLenght);
        }

        void ActiveSignalBar(int c)
        {
            for (int i = 0; i < c; i++)
            {
                signalBar[i].SetActive(true);
            }
        }

        public void SetColor(Color c)
        {
            _bounceLight.color = new Color(
                c.r,
                c.g,
                c.b,
                _bounceLight.color.a
            );

            _bg.color = c;
            _dots.color = c;

            // Base colour for the pulse: the new RGB with the glow's current alpha.
            _colorv = _bounceLight.color;

            for (int i = 0; i < _signalbarLenght; i++)
            {
                // Each bar's child 1 gets the colour at alpha 0.2, child 2 gets it at alpha 0.5,
                // and the bar image itself gets the full colour.
                Image _sImg = signalBar[i].transform.GetChild(1).GetComponent<Image>();
                _sImg.color = new Color(c.r, c.g, c.b, 0.2f);

                _sImg = signalBar[i].transform.GetChild(2).GetComponent<Image>();
                _sImg.color = new Color(c.r, c.g, c.b, 0.5f);

                _signalBarImage[i].color = c;
            }
        }

        public void removeFx(FilmWindowBase.FrameType ft)
        {
            switch (ft)
            {
                case FilmWindowBase.FrameType.WINDOW_FACE:
                    // Null until ShowProfileFx has run, hence the check.
                    if (_profileRoutine != null) { StopCoroutine(_profileRoutine); }
                    profile.SetActive(false);
                    break;
                case FilmWindowBase.FrameType.WINDOW_MESSAGE:
                    for (int i = 0; i < _signalbarLenght; i++)
                    {
                        signalBar[i].SetActive(false);
                    }
                    break;
            }
        }

        public void SetRight()
        {
            // A negative x scale mirrors the container and everything in it.
            container.localScale = new Vector3(-1, 1, 1);
        }

        public void SetLeft()
        {
            container.localScale = new Vector3(1, 1, 1);
        }

        public void SetActive(bool flag) {
            container.gameObject.SetActive(flag);
        }

    }
}
