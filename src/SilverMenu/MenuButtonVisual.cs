/*
 * Defines the abstract look that MenuButton drives for each state Type, with Visibility used by
 * Reset and InitVisibility, and Show and Hide used as press, focus, deactivation or hiding change.
 */
using UnityEngine;
using Common;

namespace SilverMenu
{
    /// <summary>
    /// 通常(normal), 決定時(press), frame(focus).
    /// 使用する際は継承して使用する。
    /// </summary>
    public abstract class MenuButtonVisual : MonoCached
    {
        public enum Type
        {
            /// <summary>Normal, Normalを含むenumアイテムが多いと思い、型通知の意味を含めてNormalとした。</summary>
            Normal,

            Press,
            Focus,
            Deactiveted,
            Pressed,
        }

        /// <summary>
        /// visualを表示非表示(表示データの保存のみ)
        /// </summary>
        public abstract void Visibility(Type type, bool value);
        public abstract void Show(Type type);
        public abstract void Hide(Type type);
    }
}
