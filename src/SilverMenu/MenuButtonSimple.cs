/*
 * A concrete button whose OnExecute raises the base Execute and Up events and then calls an
 * optional plain Action for listeners in code.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Common;
using System;
using SilverMenu.Internal;

namespace SilverMenu
{
    public class MenuButtonSimple : MenuButton<MenuButtonSimple>
    {
        public Action onExecuteEvent;

        protected override void OnExecute()
        {
            base.OnExecute();
            if (onExecuteEvent != null)
            {
                onExecuteEvent();
            }
        }
    }
}
