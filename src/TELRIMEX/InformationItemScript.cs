/*
 * Draws an information panel whose dot background, signal bar and shine react to a state and a
 * focus flag set from outside. Every entry of _graphic is tinted with ColorManager.StageColor,
 * keeping its own alpha, whenever ColorManager.SendChangeColor fires between Awake and OnDestroy.
 * SetState reads the panel's current size, so it should come after the panel is sized.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace TELRIMEX {
    public class InformationItemScript : MonoBehaviour {

        [SerializeField]
        private Graphic[] _graphic;

        [SerializeField]
        private RawImage _dots;

        [SerializeField]
        private GameObject _signalBar;

        [SerializeField]
        private Image _shine;

        [SerializeField]
        private RectTransform _rectShine;

        private float _w;
        private float _h;
        private RectTransform _rt;
        private InformationItem.STATE _state;
        private bool _focus;

        private Vector2 _dotsSize = new Vector2(16f, 16f);

        void Awake() {
            _rt = GetComponent<RectTransform>();
            ColorManager.SendChangeColor += SetColor;
        }

        void Start() {
            _signalBar.SetActive(false);
            // The shine stays fully transparent until a MOVE state flashes it.
            _shine.color = new Color(1f, 1f, 1f, 0f);
        }

        void OnDestroy() {
            ColorManager.SendChangeColor -= SetColor;
        }

        public void SetState(InformationItem.STATE state) {
            _state = state;
            SetProperty();
        }

        public void SetFocus(bool focus) {
            _focus = focus;
            // The signal bar shows only while focused and while SilverSettings.PropUI.IsNew()
            // returns true; in every other case it is hidden.
            if (_focus && SilverSettings.PropUI.IsNew()) {
                _signalBar.SetActive(true);
            }
            else {
                _signalBar.SetActive(false);
            }

        }
        private void SetProperty() {
            _w = _rt.rect.width;
            _h = _rt.rect.height;
            //Anima fondo y lineas 
            _dots.uvRect = new Rect(0f, 0f, _w / _dotsSize.x, _h / _dotsSize.y);
            // Both bar children scale with width at one unit per 100 pixels, so a 320-wide panel
            // gives an x scale of 3.2.
            _signalBar.transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector2(_w / 100f, 0.35f);
            _signalBar.transform.GetChild(1).GetComponent<RectTransform>().localScale = new Vector2(_w / 100f, 0.25f);
            switch (_state) {
            case InformationItem.STATE.HIDE: break;
            // MOVE resets the shine to opaque white at full scale, then fades it out and collapses
            // it vertically over one second with DOTween; HIDE and VIEW change nothing.
            case InformationItem.STATE.MOVE:
                _shine.color = Color.white;
                _rectShine.localScale = new Vector3(1f, 1f, 1f);
                _shine.DOColor(new Color(1f, 1f, 1f, 0f), 1f);
                _rectShine.DOScaleY(0f, 1f);
                break;
            case InformationItem.STATE.VIEW: break;
            }
        }

        private void SetColor() {
            for (int i = 0; i < _graphic.Length; i++) {
                _graphic[i].color = new Color(ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, _graphic[i].color.a);
            }
        }
    }
}
