/*
 * A menu button triggered either by a mouse press or by the input button named after its id, with
 * IsPressed tracking whether it is held. Each frame it fires when unblocked and in the Normal
 * state, and it clears IsPressed on release.
 */
using UnityEngine;
using SolneVik;

namespace SilverMenu.Internal
{
    /// <summary>
    /// キーで反応するボタン
    /// </summary>
    public class MenuButtonKey : MenuButton<MenuButtonKey>
    {
        #region [private field]

        [SerializeField] MenuButtonId id;
        /// <summary>
        /// The id as text, cached in Awake because Update queries input by name every frame.
        /// </summary>
        string idString;
        bool onWait;
        /// <summary>
        /// Set through SetKeybordInputBlock; it stops keyboard triggering only, not mouse presses
        /// or release handling.
        /// </summary>
        bool blockKeyboardInput;

        #endregion

        #region [public property]

        public MenuButtonId ID { get { return id; } }

        public bool IsPressed { get; private set; } 

        #endregion

        #region [MonoCached]

        protected override void Awake()
        {
            idString = id.ToString();
            base.Awake();
            // Assigned after base.Awake so it overrides whatever the base set up.
            executeOnClick = false;
        }

        #endregion

        #region [MenuButton]

        protected override void OnExecute()
        {
            Focus(false);
            base.OnExecute();
        }

        #endregion

        #region [public]

        public override void Reset()
        {
            base.Reset();
            onWait = false;
            SetIsPressed(false);
        }

        #endregion

        #region [protected]

        protected override void Update()
        {
            base.Update();

            // Skips the press check entirely while any blocker is registered.
            if (blockSet.Count == 0) // Note: 最適化のためkeyStateなど判定を実行せずに早期returnしてます。
            {
                switch (keyState)
                {
                    case KeyState.Normal:

                        // IsBlocked also holds while the camera is moving.
                        if (SilverInput.GetButtonDown(idString) && !IsBlocked() && !blockKeyboardInput)
                        {
                            SetIsPressed(true);
                            Execute();
                        }
                        break;
                    case KeyState.Execute:
                        break;
                    default:
                        break;
                }
            }

            // Release is checked even while blocked, so a press held when a block arrives does not
            // leave IsPressed stuck on.
            if (SilverInput.GetButtonUp(idString))
            {
                SetIsPressed(false);
            }


        }

        public void SetKeybordInputBlock(bool value)
        {
            blockKeyboardInput = value;
        }

        protected override void SetDown(bool value)
        {
            base.SetDown(value);
        }

        /// <summary>
        /// Adds camera movement to the base blocking rules.
        /// </summary>
        public override bool IsBlocked()
        {
            return base.IsBlocked() || Window3DGeneric<int>.IsCameraMove();
        }
        public override void Hide()
        {
            base.Hide();
            SetIsPressed(false);
        }
        protected override void OnMouseDown()
        {
            base.OnMouseDown();
            SetIsPressed(true);
            Execute();
        }
        protected override void OnMouseUp()
        {
            base.OnMouseUp();
            SetIsPressed(false);
        }

        /// <summary>
        /// Going Inactive also drops the pressed flag; other states leave it as it is.
        /// </summary>
        public override void SetState(ButtonState value)
        {
            base.SetState(value);

            switch (value)
            {
                case ButtonState.Inactive:
                    SetIsPressed(false);
                    break;
            }
        }

       

        private void SetIsPressed(bool value)
        {
            IsPressed = value;
        }

        #endregion
    }
}
