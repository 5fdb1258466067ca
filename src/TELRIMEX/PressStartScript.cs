/*
 * Animates a prompt label in an endless cycle: it erases the current text, blinks a frame box,
 * types the other of text1 and text2, waits, then repeats. Each cycle ends by starting a new
 * ChangeText coroutine through the callback, and every OnEnable starts such a chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TELRIMEX;

namespace TELRIMEX {
    public class PressStartScript : MonoBehaviour {

        private Text _text;

        [SerializeField]
        private Common.RectFrame _box;


        public string text1 = "Pulsa Start";
        public string text2 = "Por favor Start";

        void Awake() {
            _text = GetComponent<Text>();
            _text.text = text1;
        }

        void OnEnable() {
            StartTextAnim();
        }

        private void StartTextAnim() {
            StartCoroutine(ChangeText(() => {
                StartTextAnim();
            }));
        }

        private IEnumerator ChangeText(Action onComplete) {
            string t = _text.text;
            int c = _text.text.ToString().Length;
            float speed = 0.05f;

            for (int i = 0; i < c; i++) {
                // Drops one character from the end every 0.05 seconds; after the last step the
                // label is empty.
                _text.text = _text.text.Substring(0, c - 1 - i);
                yield return new WaitForSeconds(speed);
            }

            _box.color = new Color(_box.color.r, _box.color.g, _box.color.b, 1f);
            yield return new WaitForSeconds(0.2f);
            _box.color = new Color(_box.color.r, _box.color.g, _box.color.b, 0f);
            yield return new WaitForSeconds(0.2f);
            _box.color = new Color(_box.color.r, _box.color.g, _box.color.b, 1f);

            yield return new WaitForSeconds(0.5f);

            _box.color = new Color(_box.color.r, _box.color.g, _box.color.b, 0f);

            // Alternation compares the text captured before erasing, so a label holding neither
            // string switches to text1.
            t = t.Equals(text1) ? text2 : text1;
            c = t.Length;

            for (int i = 0; i < c; i++) {
                _text.text = t.Substring(0, i + 1);
                // Each typed character waits between 0.06 and 0.19 seconds.
                yield return new WaitForSeconds(speed * UnityEngine.Random.Range(1.2f, 3.8f));
            }
            // The integer Range excludes its upper bound, so the pause is a whole 4 to 9 seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(4, 10));

            onComplete();
        }
    }
}
