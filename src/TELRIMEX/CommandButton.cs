/*
 * Adds a pressed graphic to a menu key button: it is hidden at start and on Reset, shown when the
 * button executes, and hidden again when SetState moves the button to Active, while Inactive
 * leaves it as it is.
 */
using UnityEngine;
using SilverMenu;
using SilverMenu.Internal;
namespace TELRIMEX {
    public class CommandButton : MenuButtonKey {

        [SerializeField] private MenuButtonVisualGraphics pressed;

        protected override void Start() {
            base.Start();

            pressed.Visibility(MenuButtonVisual.Type.Press, false);
        }

        protected override void OnExecute() {
            pressed.Show(MenuButtonVisual.Type.Press);

            base.OnExecute();
        }

        public override void Reset() {
            base.Reset();
            pressed.Visibility(MenuButtonVisual.Type.Press, false);
        }

        public override void SetState(ButtonState value) {
            base.SetState(value);

            switch (value) {
                case ButtonState.Inactive:
                    break;

                case ButtonState.Active:
                    pressed.Hide(MenuButtonVisual.Type.Press);
                    break;
            }
        }
    }

}
