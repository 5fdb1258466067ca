/*
 * Displays a text block inside a SilverScroll and estimates the box size it needs. Awake hooks the
 * Text's vertex rebuild, so line positions are rebuilt from the layout line count whenever the
 * text changes. SetText assigns new text fully transparent and resets the scroll. TextVisible and
 * TextHide then change only the alpha.
 */
namespace SilverMessage
{
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class SilverScrollMail : SilverScroll
    {
        [SerializeField] private Text uiText;
        protected override void Awake()
        {
            base.Awake ();
            // Fires whenever the Text's vertices are marked dirty, so the line count read here
            // reflects the latest assigned text.
            uiText.RegisterDirtyVerticesCallback ( () => 
                {
                    // 行数の判定が終わったら
                    BuildLinePosition ( uiText.cachedTextGeneratorForLayout.lineCount );
                });
        }

        public void SetText (string text)
        {
            uiText.text = text;
            uiText.color = new Color (uiText.color.r, uiText.color.g, uiText.color.b, 0.0f);

            ResetScroll ();
        }

        public void TextVisible ()
        {
            uiText.color = new Color (uiText.color.r, uiText.color.g, uiText.color.b, 1.0f);
        }
        public void TextHide ()
        {
            uiText.color = new Color (uiText.color.r, uiText.color.g, uiText.color.b, 0.0f);
        }

        public float GetWidth ()
        {
            // 横幅
            string[] lines = uiText.text.Split ( new string[]{ "\n" }, System.StringSplitOptions.None );
            // Width is estimated from the longest line's character count rather than measured:
            // with sizeDelta.x 200, spacing 2, a longest line of 10 characters and scale 1, the
            // result is 200 + 20 + 18 + 45 = 283.
            int length_max = 0;
            for (int i = 0; i < lines.Length; ++i)
            {
                if (length_max < lines [i].Length)
                    length_max = lines [i].Length;
            }

            float width_word = 0.0f;
            RectTransform rect = null;
            LetterSpacing spacing = uiText.gameObject.GetComponent<LetterSpacing> ();
            {
                rect = uiText.gameObject.GetComponent<RectTransform> ();
                width_word = rect.sizeDelta.x + spacing.spacing * length_max;
            }
            return width_word * rect.localScale.x + 18.0f + 45.0f;
        }
        public float GetHeight ()
        {
            RectTransform rect = uiText.gameObject.GetComponent<RectTransform> ();
            return rect.sizeDelta.y * rect.localScale.y + 18.0f;
        }
    }
}
