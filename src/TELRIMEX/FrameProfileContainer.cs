/*
 * Animates a profile frame: it rotates a shine element continuously and pulses a glow, a dot fill
 * and a dot highlight with |sin(time)|. Colours come from ColorManager.StageColor and are
 * reapplied on Start and whenever SendChangeColor fires. The subscription made in Awake is removed
 * in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX
{
    public class FrameProfileContainer : MonoBehaviour, SetColor
    {
        private RectTransform _shine;
        private Image _frameImage;

        private float _rotD;

        [Range(-250, 250)]public int speed = 100;

        private Image _bounceLight;
        private Image _bg;
        private Image _dotShine;
        private Image _dots;

        private Color _colorv;

        void Awake()
        {
            ColorManager.SendChangeColor += this.SetColor;

            // Expects child 1 to hold the frame image and shine at indexes 0 and 1, and child 2 to
            // hold glow, background, dot highlight and dots at indexes 0 to 3.
            Transform contentTf = transform.GetChild(1).transform;
            _frameImage = contentTf.transform.GetChild(0).GetComponent<Image>();
            _shine = contentTf.transform.GetChild(1).GetComponent<RectTransform>();

            Transform profileImg = transform.GetChild(2).transform;
            _bounceLight = profileImg.transform.GetChild(0).GetComponent<Image>();
            _bg = profileImg.transform.GetChild(1).GetComponent<Image>();
            _dotShine = profileImg.transform.GetChild(2).GetComponent<Image>();
            _dots = profileImg.transform.GetChild(3).GetComponent<Image>();
        }

        void OnDestroy() {
            ColorManager.SendChangeColor -= this.SetColor;
        }

        void Start()
        {
            SetColor();
        }

        void Update()
        {
            _rotD += Time.deltaTime * speed;
            _shine.transform.rotation = Quaternion.Euler(0, 0, _rotD);
            
            // Ranges from 0 to 1. For example, 0.5 gives glow alpha 0.125, half-filled dots, and a
            // highlight colour with every channel multiplied by 4.
            float _sec = Mathf.Abs(Mathf.Sin(Time.time));

            _colorv.a = _sec/4f;
            _bounceLight.color = _colorv;
            _dots.fillAmount = _sec;
            _dotShine.color = _colorv*4f;
        }

        public void SetColor() {
            _frameImage.color = ColorManager.StageColor;
            
            _bounceLight.color = new Color(
                ColorManager.StageColor.r,
                ColorManager.StageColor.g,
                ColorManager.StageColor.b,
                _bounceLight.color.a
            );
            
            _bg.color = ColorManager.StageColor;
            _dots.color = ColorManager.StageColor;

            // Keeps the stage RGB with the glow's current alpha as the base that Update pulses.
            _colorv = _bounceLight.color;
        }
    }
}
