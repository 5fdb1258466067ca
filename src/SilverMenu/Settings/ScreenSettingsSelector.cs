/*
 * Keeps a list of option buttons in step with an Option array and forwards each button's Execute
 * event to onItemExecute. The builder hook in Awake attaches the listener to every item the
 * inherited list creates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SilverMenu.Internal;

using DG.Tweening;

namespace SilverMenu.Settings
{
	public class ScreenSettingsSelector : MenuButtonList<ScreenSettingOption>
	{
        protected override void Awake()
        {
            base.Awake();

            itemList.OnBuildElement(obj =>
            {
                obj.onButtonEvent.AddListener(OnButtonEvent);
            });
        }

        public System.Action onItemExecute;
        
		public void Set(Option[] optionList)
		{
            // Items are added or removed only when the count differs. Every item is then
            // overwritten, so reused items show the new options.
            if (itemList.Count != optionList.Length)
            {
                AdjustItemCount(optionList.Length);
            }

            for (int i = 0, count = optionList.Length; i < count; i++)
            {
                itemList[i].Set(optionList[i]);
            }
        }

       

        public object GetCurrentItemId()
        {
            return currentItem.id;
        }

        private void OnButtonEvent(ButtonEventType eventType, ScreenSettingOption btn)
        {
            switch(eventType)
            {
                case ButtonEventType.Execute:
                    {
                        if (onItemExecute != null)
                        {
                            onItemExecute();
                        }
                    }
                    break;
            }
        }
    }
}
