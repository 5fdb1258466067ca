/*
 * Menu button for one quiz choice whose label text can be replaced at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SilverQuiz {
    public class QuizAnswer : SilverMenu.Internal.MenuButton<QuizAnswer> {
        [SerializeField] private Text innerText;
        public void SetText(string text) {
            innerText.text = text;
        }
    }
}
