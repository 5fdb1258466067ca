/*
 * Builds and runs the contact menu, a vertical list with one button for each block event the
 * camera can see in its current look direction. Show and the camera's look events call
 * CheckAvailableContact, which refills the buffer, resizes the pooled button list and restores
 * focus to the last chosen title. Update moves focus with up and down, wrapping at both ends, and
 * runs the focused button on submit. A button's Execute returns through OnButtonEvent, which runs
 * the entry's callback or fires its event id. Show and Hide both invoke onVisibilityChanged
 * without a null check, so it must be assigned before either is called.
 */
using SolneVik;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SilverMenu.Internal
{
	public class MenuContactOperator : Common.MonoCached
	{
		/// <summary>
		/// Null means nothing is focused, and then Update ignores keys. Hide clears it so the next
		/// rebuild picks a focus again.
		/// </summary>
		MenuContactButton focusBtn;

		/// <summary>
		/// The same list is cleared and reused on every rebuild.
		/// </summary>
		List<MenuContact.ContactData> contactDataListBuffer = new List<MenuContact.ContactData>();

		[SerializeField]
		MenuContactButton contactButton;
		Common.MonoList<MenuContactButton> contactButtonList;
		
		public bool active { get; private set; }


		string keyMenuUp;
		string keyMenuDown;

		public Action onVisibilityChanged;

		/// <summary>
		/// Focus is restored by matching this title, so when two entries share a title the first
		/// one in the list gets focus.
		/// </summary>
		string lastSelectedCommandName;

		protected override void Awake()
		{
			base.Awake();
		
			contactButtonList = new Common.MonoList<MenuContactButton>(this.contactButton);

			// Every pooled button sends its events to OnButtonEvent, which ties the list and the
			// operator together for the button's lifetime.
			contactButtonList.OnBuildElement(
				(obj) =>
					{
						obj.onButtonEvent.AddListener(OnButtonEvent);
					});
			contactButtonList.keepAliveCount = 0;

			// The key names are turned into strings once, so Update does not build them every
			// frame.
			keyMenuUp = MenuButtonId.up.ToString();
			keyMenuDown = MenuButtonId.down.ToString();
		}

		void Start()
		{
			Window3DGeneric<int>.CameraViewpointListenerAdd(OnCameraEvent);
		}

		void Update()
		{
			// Submit takes priority over navigation when both happen in the same frame.
			if (SilverInput.GetButtonDown("SubmitKeyOnly") && focusBtn != null)
			{
				SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1, 1);

				focusBtn.Execute();
			}
			else if(focusBtn != null)
            {
				int moveDir = 0;

				if (SilverInput.GetButtonDown(this.keyMenuUp))
				{
					SoundPlayer.PlayOnceSE("SE_CONTSTOP2", 1, 1);
					moveDir--;
				}
				else if (SilverInput.GetButtonDown(this.keyMenuDown))
				{
					SoundPlayer.PlayOnceSE("SE_CONTSTOP2", 1, 1);
					moveDir++;
				}
				
				if(moveDir != 0)
                {
					// The index is -1 when the focused button is not in the list, and then focus
					// does not move.
					int index = contactButtonList.GetElementIndex(focusBtn);

					if (index >= 0)
					{
						index += moveDir;

						// Focus wraps at both ends. Stepping up from index 0 gives -1 and picks
						// the last button; stepping down from the last button of 3 gives 3, and 3
						// % 3 picks button 0.
						if (index < 0)
                        {
							contactButtonList[contactButtonList.Count - 1].Focus(true);
						}
                        else
                        {
							contactButtonList[index % contactButtonList.Count].Focus(true);
						}
					}
                }
            }
		}

		public void Toggle()
		{
			if (this.active)
				Hide();
			else
				Show();
		}

		public void Show()
		{
			// Calling Show again while the menu is open does nothing.
			if (!active)
			{
				this.active = true;

				gameObject.SetActive(true);

				CheckAvailableContact();
				onVisibilityChanged();
			}
		}

		/// <summary>
		/// Unlike Show, Hide has no guard, so it runs and calls onVisibilityChanged even when the
		/// menu is already hidden.
		/// </summary>
		public void Hide()
		{
			HideAll();
			focusBtn = null;

			SilverLockonManager.Hide();
			Deactivate();
			onVisibilityChanged();
		}

        /// <summary>
        /// Deactivate only turns the object off. It keeps focus and does not notify listeners.
        /// </summary>
        private void Deactivate()
        {
			active = false;
			gameObject.SetActive(false);
		}

		void OnCameraEvent(Camera3D.ViewPointEventData cameraEvent)
		{
			switch (cameraEvent.eventType)
			{
				// Moving away from the viewpoint closes the menu. A change of look direction only
				// rebuilds the list, because which entries can be seen depends on that direction.
				case Camera3D.ViewPointEvent.LeaveMove:
				case Camera3D.ViewPointEvent.LeaveDir:
				case Camera3D.ViewPointEvent.LeaveLook:
					
					Hide();

					break;
				case Camera3D.ViewPointEvent.LookDown:
				case Camera3D.ViewPointEvent.LookUp:
				case Camera3D.ViewPointEvent.LookForward:

					CheckAvailableContact();

					break;
			}
		}

		void CheckAvailableContact()
		{	
			HideAll();

			contactDataListBuffer.Clear();	

			// Null leaves the buffer empty, which makes the menu deactivate further down.
			int[] indexList = Window3DGeneric<int>.GetCameraViewportBlockEventIndexList();

			if(indexList != null)
            {
				Camera3D.LookOption option = Window3DGeneric<int>.GetCameraLook();

				for (int i = 0, length = indexList.Length; i < length; i++)
				{
					SifData.BlockEventData block = Window3DGeneric<int>.GetStageBlockEventData(indexList[i]);

					// The for-loop variable is shared across iterations, so the lambda captures
					// this copy; otherwise every entry's rect lookup would read the final index.
					// The rect is computed each time it is asked for, so it follows the block's
					// current position on screen.
					int j = i;
					MenuContact.ContactData contact = new MenuContact.ContactData(block.name, () => Window3DGeneric<int>.GetBlockCanvasRect(indexList[j]), block.eventId);

					// An entry with a negative event id is dropped after its contact object has
					// already been built.
					if (block.eventId < 0)
						continue;
				
					// Attribute 7 is listed only when looking down and attribute 11 only when
					// looking up; no other attribute is ever added.
					switch (block.attr)
					{
						case 7:
							if (option == Camera3D.LookOption.DOWN)
								contactDataListBuffer.Add(contact);
							break;

						case 11:
							if (option == Camera3D.LookOption.UP)
								contactDataListBuffer.Add(contact);
							break;
					}				
				}
			}
			
			// The buffer is handed in place to MenuContact.Operator before any buttons are built,
			// so whatever that call leaves in the list decides the buttons.
			MenuContact.Operator.GetContactData(contactDataListBuffer);

			// Resizes the pool to exactly one button per entry.
			contactButtonList.Adjust(contactDataListBuffer.Count);

			for (int i = 0, length = contactDataListBuffer.Count; i < length; i++)
			{
				contactButtonList[i].SetData(contactDataListBuffer[i]);
				// HideRemove(this) undoes the HideSet(this) from HideAll, but only for the buttons
				// now in use.
				contactButtonList[i].HideRemove(this);
			}

			// Focus is set only while the menu is open and nothing is focused yet. An existing
			// focus is kept through the rebuild, and an empty list deactivates the object without
			// clearing focus.
			if (contactDataListBuffer.Count > 0 && this.active)
			{
                if (this.focusBtn == null)
				{
					for (int i = 0, length = contactButtonList.Count; i < length; i++)
					{
						if (contactButtonList[i].ContactData.title == lastSelectedCommandName)
						{
							FocusOnCommand(contactButtonList[i]);
							return;
						}
					}
				    FocusOnCommand(contactButtonList[0]);
				}
			}
			else
			{
                Deactivate();
            }
		}

		void OnButtonEvent(ButtonEventType eventType, MenuContactButton btn)
		{
			switch (eventType)
			{
				case ButtonEventType.Down:
					break;
				case ButtonEventType.Execute:
					Window3DGeneric<int>.FocusHide();

					// The selection frame is hidden first, then Menu.OperateDisableB wraps the
					// action. An entry's callback takes priority over firing its event id.
					Menu.OperateDisableB(() =>
					{
						if (btn.ContactData.callback != null)
							btn.ContactData.callback();
						else
							MenuContact.Operator.FireEvent(btn.ContactData.eventId);
					});
				
					break;
				case ButtonEventType.InFocus:
					FocusOnCommand(btn);					
					break;
				case ButtonEventType.OutFocus:
					break;
				case ButtonEventType.Up:
					break;
			}
		}

		/// <summary>
		/// When moving from one button to another, the old one is unfocused and the frame animates
		/// to the new rect. The first focus places the frame with FocusOn instead. Refocusing the
		/// current button only reassigns focusBtn, with no sound and no move.
		/// </summary>
		void FocusOnCommand(MenuContactButton btn)
		{
			if (focusBtn != null)
			{
				if (btn != focusBtn)
				{
					focusBtn.Focus(false);
					focusBtn.SetVisualFocus(false);
					lastSelectedCommandName = btn.ContactData.title;
					btn.SetVisualFocus(true);

					SoundPlayer.PlayOnceSE("SE_CONTSTOP2", 1, 1);
					Window3DGeneric<int>.FocusMoveTo(btn.ContactData.getScreenRect());
				}
			}
			else
			{
				lastSelectedCommandName = btn.ContactData.title;
				btn.SetVisualFocus(true);

				SoundPlayer.PlayOnceSE("SE_CONTSTOP2", 1, 1);
				Window3DGeneric<int>.FocusOn(btn.ContactData.getScreenRect());
			}
			focusBtn = btn;
		}

		void HideAll()
		{
			for (int i = 0, length = contactButtonList.Count; i < length; i++)
			{
				contactButtonList[i].HideSet(this);
			}
		}

        /// <summary>
        /// Removes the camera listener added in Start and clears MenuContact's shared data.
        /// </summary>
        private void OnDestroy()
        {
			Window3DGeneric<int>.CameraViewpointListenerRemove(OnCameraEvent);
			MenuContact.Clear();
		}
    }
}
