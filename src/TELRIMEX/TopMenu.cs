/*
 * Builds a row of buttons from a fixed list of labels, one every 0.2 seconds, selects the last one
 * and then runs the caller's callback; HideMenu removes them again, one every 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace TELRIMEX {
    public class TopMenu : MonoBehaviour {

        public GameObject ButtonContainer;
        public int margin = 10;
        private string[] Buttons = { "24 ward", "Area E3", "Cauliflower", "1F" };
        // Use this for initialization
        void Start() {

        }

        IEnumerator DestroyButtons() {
            for (int i = Buttons.Length - 1; i >= 0; i--) {
                // Destroys children by index from the last label down, expecting the first
                // children to be the buttons; going backwards leaves the lower indices unchanged
                // after each removal.
                Destroy(transform.GetChild(i).gameObject);
                yield return new WaitForSeconds(.1f);
            }
        }

        public void MountMenu(Action OnComplete) {
            StartCoroutine(CreateButtons(() => {
                OnComplete();
            }));

        }

        public void HideMenu() {
            StartCoroutine(DestroyButtons());
        }

        IEnumerator CreateButtons(Action OnComplete) {
            float pos = 0;
            for (int i = 0; i < Buttons.Length; i++) {
                GameObject g;
                g = Instantiate(ButtonContainer);
                g.transform.SetParent(transform, false);
                ButtonContainer gg = g.GetComponent<ButtonContainer>();
                gg.SetText(Buttons[i]);
                RectTransform r = g.GetComponent<RectTransform>();
                Vector2 _p = r.anchoredPosition;
                // Buttons are placed by their centres: widths 140 and 220 with margin 10 give
                // centres 70 and 260, with pos advancing to 150 and then 380.
                r.anchoredPosition = new Vector2(pos + gg.width / 2f, _p.y);
                pos += gg.width + margin;
                if (i == Buttons.Length - 1) {
                    gg.Selected();
                }
                yield return new WaitForSeconds(.2f);
            }

            OnComplete();
        }
    }
}
