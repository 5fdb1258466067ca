/*
 * A single shared yes/no dialog. Awake registers the instance and wires both buttons, and Start
 * moves it under the canvas and hides it. The static Show fills in the message and colours, pauses
 * game time with the dialog as owner, focuses a button and waits. Either button closes the dialog,
 * unpauses and passes the answer to the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SilverMenu.Internal;

namespace SilverMenu
{
    public class ScreenYesNo : ScreenButtonMenuList<MenuButtonSimple>
    {
        public enum Mode
        {
            Normal,
            Warrning,
        }

        /// <summary>
        /// Pairs a graphic with its warning colour; Init records the graphic's starting colour so
        /// Normal mode can restore it.
        /// </summary>
        [Serializable]
        private class ColorChange
        {
            [SerializeField]
            private Graphic g;

            [SerializeField]
            private Color warrning;

            private Color original;

            public void Init()
            {
                original = g.color;
            }

            public void Change(Mode mode)
            {
                switch (mode)
                {
                    case Mode.Normal:
                        g.color = original;
                        break;

                    case Mode.Warrning:
                        g.color = warrning;
                        break;
                }
            }
        }

        /// <summary>
        /// Set in Awake and cleared in OnDestroy; Show needs it to be non-null.
        /// </summary>
        private static ScreenYesNo Instance;

        [SerializeField]
        private Text text;

        [SerializeField]
        private MenuButtonSimple yes, no;

        [SerializeField]
        private ColorChange[] colorChangeList;

        private List<MenuButtonSimple> activeButtonList = new List<MenuButtonSimple>();

        private float timeScale;

        private Action<bool> onClose;

        protected override void Awake()
        {
            base.Awake();

            Instance = this;
            yes.onExecuteEvent = OnYes;
            no.onExecuteEvent = OnNo;
            SetKeyId(MenuButtonId.left, MenuButtonId.right);

            for (int i = 0, cnt = colorChangeList.Length; i < cnt; ++i)
            {
                colorChangeList[i].Init();
            }
        }

        private void Start()
        {
            // Reparented under the canvas with zero offset and size delta, then hidden until Show.
            cRectTransform.SetParent(CanvasScript.Transform, false);
            cRectTransform.anchoredPosition = Vector2.zero;
            cRectTransform.sizeDelta = Vector2.zero;
            gameObject.SetActive(false);
        }

        public static void Show(string message, Action<bool> onClose, Mode mode = Mode.Normal, bool defaultNo = false)
        {
            Instance.Open(mode, message, onClose, defaultNo);
        }

        private void Open(Mode mode, string message, Action<bool> onClose, bool defaultNo)
        {

            for (int i = 0, cnt = colorChangeList.Length; i < cnt; ++i)
            {
                colorChangeList[i].Change(mode);
            }
            text.text = message;
            gameObject.SetActive(true);
            // Draws above its sibling panels.
            transform.SetAsLastSibling();
            this.onClose = onClose;

            // Yes is index 0 and No is index 1, which the SetFocusOn calls below rely on.
            activeButtonList.Clear();
            activeButtonList.Add(yes);
            activeButtonList.Add(no);

            SetButtonList(activeButtonList);

            // The pause is keyed by this dialog and matched by UnPause in Close and OnDestroy.
            SilverTime.Pause(this);

            if (defaultNo)
            {
                SetFocusOn(1);
            }
            else
            {
                SetFocusOn(0);
            }
        }

        private void OnYes()
        {
            Close(true);
        }

        private void OnNo()
        {
            Close(false);
        }

        /// <summary>
        /// The callback runs last, after unpausing and hiding, so it may open the dialog again.
        /// </summary>
        private void Close(bool value)
        {
            SilverTime.UnPause(this);
            gameObject.SetActive(false);
            onClose(value);
        }

        /// <summary>
        /// Releases the pause in case the dialog is destroyed while open.
        /// </summary>
        private void OnDestroy()
        {
            SilverTime.UnPause(this);
            Instance = null;
        }
    }
}
