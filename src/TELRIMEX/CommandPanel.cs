/*
 * Drives the command menu panel. ShowUp and Hide play the open and close animator states, and
 * SwitchPanel turns on one of three sub-panels for a menu type and swaps between the back icon and
 * the top-menu header. SetFirstState records the base menu type that SwitchPanel compares against:
 * for that type the top menu is shown, and for any other type the back icon is shown. Update spins
 * four rings, and panel images take ColorManager's stage color again on every ShowUp.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using SilverMenu.Internal;

namespace TELRIMEX
{
    public class CommandPanel : MonoBehaviour, SetColor
    {
        public GameObject movement, mainMenuTop, implement;
        private int m_OpenPanel;
        private int m_ClosePanel;
        private int m_SwitchPanel;
        private MenuMain.MenuType baseType;

        private const string ANIM_STATE = "state";

        private enum State
        {
            ShowUp = 1,
            Hide = -1,
        }

        private enum CommandMenuTypes
        {
            mainMenu,
            movementMenu
        }

        void Awake()
        {
            // The state hashes are computed once here, so Play needs no string hashing on each
            // call.
            m_OpenPanel = Animator.StringToHash("OpenPanel");
            m_ClosePanel = Animator.StringToHash("ClosePanel");
            m_SwitchPanel = Animator.StringToHash("SwitchPanel");
            _backIconImg = backIcon.GetComponent<Image>();
            _topMenuImg = topMenu.GetComponent<Image>();
        }
        void Start() {
            backIcon.SetActive(false);
        }

        public GameObject backIcon;
        public GameObject topMenu;
        private Image _backIconImg;
        private Image _topMenuImg;
        private float startPos;
        private float goPos;

        private CommandMenuTypes selectedMenu;
        [Range(-250, 250)]
        [SerializeField] private int speed = 100;

        private float rotD;

        private void Update() {
            // rotD grows by speed degrees per second: with speed 100, after 3.6 s it is 360, so
            // rings 2 and 3 make a full turn in opposite directions while rings 0 and 1 turn 180
            // degrees.
            rotD += Time.deltaTime * speed;
            _circles[0].transform.rotation = Quaternion.Euler(0, 0, rotD / 2);
            _circles[1].transform.rotation = Quaternion.Euler(0, 0, -rotD / 2);
            _circles[2].transform.rotation = Quaternion.Euler(0, 0, rotD);
            _circles[3].transform.rotation = Quaternion.Euler(0, 0, -rotD);
        }
        [SerializeField] Animator anim;

        [SerializeField] RectTransform[] _circles;
        [SerializeField] Image[] _colorImage;
        public void SetColor()
        {
            Color StageColor = ColorManager.StageColor;

            for (int i = 0; i < _colorImage.Length; i++)
            {
                // Each image keeps its own alpha and takes only RGB from the stage color.
                _colorImage[i].color = new Color(StageColor.r, StageColor.g, StageColor.b, _colorImage[i].color.a);
            }
        }
        public void SetFirstState(MenuMain.MenuType type)
        {
            baseType = type;
        }

        public void ShowUp()
        {
            SetColor();
            anim.Play(m_OpenPanel);
        }

        public void Hide()
        {
            anim.Play(m_ClosePanel);
        }

        public void SwitchPanel(MenuMain.MenuType type) {
            // All three panels are turned off first, so a type matching no case leaves none
            // active.
            mainMenuTop.SetActive(false);
            movement.SetActive(false);
            implement.SetActive(false);
            switch (type)
            {
                case MenuMain.MenuType.Movement:
                    movement.SetActive(true);
                    break;
                case MenuMain.MenuType.Top:
                    mainMenuTop.SetActive(true);
                    break;
                case MenuMain.MenuType.Implement:
                    implement.SetActive(true);
                    break;
                default:
                    break;
            }
            // Restarts the switch state at normalized time 0 on layer 0, even if it is already
            // playing.
            anim.Play(m_SwitchPanel,0,0);
            if (type != baseType)
            {
                backIcon.SetActive(true);
                topMenu.SetActive(false);
                // From() fades the icon in from transparent black to its current color over one
                // second.
                _backIconImg.DOColor(new Color(0,0,0,0), 1).From().SetEase(Ease.InFlash);
            }
            else
            {
                topMenu.SetActive(true);
                backIcon.SetActive(false);
                _topMenuImg.DOColor(new Color(0, 0, 0, 0), 1).From().SetEase(Ease.InFlash);
            }
        }
    }
}
