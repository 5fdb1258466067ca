/*
 * Abstract base for a titled menu panel whose subclasses supply the buttons, label and button
 * handler. Awake subscribes the handler to every button. The show methods set the title and
 * activate the panel, while Hide blocks all buttons with this panel as the blocker before
 * deactivating.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SilverMenu.Internal
{    public abstract class MenuBox : Common.MonoRectCached
    {
        [SerializeField]
        protected UnityEngine.UI.Text title;
        
        /// <summary>
        /// True after Hide until one of the show methods runs.
        /// </summary>
        protected bool isOnHide = false;

        /// <summary>
        /// Read in Awake, so subclasses must have it ready by then; it is also read again on each
        /// loop step below.
        /// </summary>
        protected abstract MenuButtonKey[] Buttons { get; }
        protected abstract string label { get; }
        protected abstract void OnButtonEvent(ButtonEventType eventType, MenuButtonKey btn);

        protected override void Awake()
        {
            base.Awake();
            foreach (MenuButtonKey b in Buttons)
            {
                b.onButtonEvent.AddListener(OnButtonEvent);
            }
        }

        /// <summary>
        /// Adds or removes this panel as a blocker on every button except the given one; blocks
        /// held by other owners are left alone.
        /// </summary>
        protected void BlockAll(bool value = true, MenuButtonKey except = null)
        {
            for (int i = 0, cnt = Buttons.Length; i < cnt; ++i)
            {
                if (except == Buttons[i])
                {
                    continue;
                }

                if (value)
                {
                    Buttons[i].BlockSet(this);
                }
                else
                {
                    Buttons[i].BlockRemove(this);
                }
            }
        }

        

        public virtual void SwitchPanel()
        {
            title.text = label;
            isOnHide = false;
            gameObject.SetActive(true);
        }

        public virtual void SetFirstState()
        {
            title.text = label;
            isOnHide = false;
            gameObject.SetActive(true);
        }

        public virtual void ShowUp()
        {
            isOnHide = false;
            gameObject.SetActive(true);
            title.text = label;
        }

        /// <summary>
        /// The block set here remains after the panel is shown again, since no show method removes
        /// it; BlockAll(false) lifts it.
        /// </summary>
        public virtual void Hide()
        {
            BlockAll(true);
            isOnHide = true;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Only toggles activation, leaving the title, isOnHide and blocks unchanged.
        /// </summary>
        public virtual void Visible(bool value)
        {
            gameObject.SetActive(value);
        }

        protected void SetStateAll(ButtonState state, MenuButtonKey except = null)
        {
            foreach (MenuButtonKey key in Buttons)
            {
                if (except == key)
                {
                    continue;
                }
                key.SetState(state);
            }
        }

        protected void ResetButton()
        {
            foreach (MenuButtonKey key in Buttons)
            {
                key.Reset();
            }
        }

        public virtual void SetKeyboardBlock(bool value)
        {
            foreach (MenuButtonKey key in Buttons)
            {
                key.SetKeybordInputBlock(value);
            }
        }
    }
}
