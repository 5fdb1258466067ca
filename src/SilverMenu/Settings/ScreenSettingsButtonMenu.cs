/*
 * Makes the inherited button menu respond to the left and right keys, bound once in Awake, for
 * horizontal button rows.
 */
using Common;
using SilverMenu.Internal;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

using Button = UnityEngine.UI.Button;

namespace SilverMenu.Settings
{
    public class ScreenSettingsButtonMenu : ScreenButtonMenuList<MenuButtonSimple>
    {
        protected override void Awake()
        {
            base.Awake();
            
            SetKeyId(MenuButtonId.left, MenuButtonId.right);
        }
    }
}
