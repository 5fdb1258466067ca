/*
 * Extends a button visual so that each visibility change also toggles its first child object as a
 * selection effect, following the shown or hidden state; with no children the effect step does
 * nothing.
 */
using UnityEngine;
using SilverMenu;
namespace TELRIMEX
{
    public class ContactButtonVisualFocus : MenuButtonVisualGraphics
    {
        public override void Visibility(MenuButtonVisual.Type type, bool value) {
            base.Visibility(type, value);

            ShowSelectedFx(value);
        }

        public override void Show(MenuButtonVisual.Type type) {
            base.Show(type);
            ShowSelectedFx(true);
        }

        public override void Hide(MenuButtonVisual.Type type) {
            base.Hide(type);

            ShowSelectedFx(false);
        }


        void ShowSelectedFx(bool show) {
            if (transform.childCount > 0) {
                if (show) {
                    transform.GetChild(0).gameObject.SetActive(true);
                }
                else {
                    transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
    }
}
