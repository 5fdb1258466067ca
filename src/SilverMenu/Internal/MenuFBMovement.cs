/*
 * Runs the four-button movement pad: executing a direction moves the camera that way, and the
 * buttons stay blocked while the camera moves. Camera events show or hide the forward button
 * through CheckForwardPath, depending on whether the current direction has a path ahead. Holding
 * lookup or lookdown aims the camera every frame, and on CameraStopped any button still held is
 * executed again, so holding a direction keeps the camera moving. SetFirstState, SwitchPanel and
 * ShowUp each end in Reset, which clears the hidden flag, unblocks the buttons and checks the
 * forward path again.
 */
using TELRIMEX;
using SolneVik;
using UnityEngine;

namespace SilverMenu.Internal
{
	public class MenuFBMovement : MenuFourButton
	{
		[SerializeField]
		CommandPanel commandPanel;

		[SerializeField]
		MenuMovementCompass compass;

		/// <summary>
		/// Set from Hide until the next Reset, and while set, held buttons are not executed again
		/// on CameraStopped.
		/// </summary>
		bool isHidden = false;

		protected override string label
		{
			get
			{
				return "Movimiento";
			}
		}

		void Start()
		{
			Window3DGeneric<int>.CameraViewpointListenerAdd(OnCameraEvent);
		}

		protected override void OnButtonEvent(ButtonEventType eventType, MenuButtonKey btn)
		{
			switch (eventType)
			{
				case ButtonEventType.Down:
					BlockAll(true, btn);					
					break;
				case ButtonEventType.Execute:					
					// The button's direction index is cast directly to a camera MoveOption, so
					// both enums must share the same order.
					// A direction that the chapter turned off (Menu.CameraDirectionEnable) does not move.
					if (!Menu.GetDirectionEnable(EnumToIndex(btn.ID))) break;
					Window3DGeneric<int>.CameraMoveTo((Camera3D.MoveOption)EnumToIndex(btn.ID), true);
					break;
				case ButtonEventType.Up:
					BlockAll(false);
					break;
			}
		}

		void OnCameraEvent(Camera3D.ViewPointEventData cameraEvent)
		{
			switch (cameraEvent.eventType)
			{
				case Camera3D.ViewPointEvent.Set:				
				case Camera3D.ViewPointEvent.WillArriveDir:				
				case Camera3D.ViewPointEvent.WillArriveMove:
					CheckForwardPath();
					break;
				case Camera3D.ViewPointEvent.ArriveMove:				
				case Camera3D.ViewPointEvent.ArriveDir:				
				case Camera3D.ViewPointEvent.Canceled:
					// Blocks stay in place while the base reports isOnHide, but the buttons are
					// still set back to Active.
					if(!isOnHide)
						BlockAll(false);
					SetStateAll(ButtonState.Active);
					break;
				// All buttons stay blocked from the moment the camera leaves until it arrives or
				// the move is canceled.
				case Camera3D.ViewPointEvent.LeaveMove:
				case Camera3D.ViewPointEvent.LeaveDir:
					BlockAll();
					break;
				case Camera3D.ViewPointEvent.LeaveLook:					
				case Camera3D.ViewPointEvent.LookDown:
				case Camera3D.ViewPointEvent.LookUp:
				case Camera3D.ViewPointEvent.LookForward:
					break;
				case Camera3D.ViewPointEvent.CameraStopped:
					if(!isHidden)
					{
						for(int i=0,max=this.Buttons.Length;i<max;i++)
						{
							if(this.Buttons[i].IsPressed)
							{
								this.Buttons[i].Execute();
							}
						}
					}
					break;
			}
		}

		void CheckForwardPath()
		{						
			SifData.DirData dir = Window3DGeneric<int>.GetCameraDirectionData();
			
			// Index 0 is the up button in the order that MenuFourButton's Awake builds, and it
			// serves here as forward.
			MenuButtonKey button = GetButton(0);

			// Forward is shown and active only when the direction has a path with some advance.
			// For example, pathNo 2 with advance 0 hides the button.
			if (dir.pathNo > -1 && dir.advance >0)
			{
				button.HideRemove(this);
				if(button.buttonState!=ButtonState.Active)
				 button.SetState(ButtonState.Active);
			}
			else
			{
				button.SetState(ButtonState.Inactive);
				button.HideSet(this);
			}
		}

		private void Update()
		{
			// Look up wins when both look buttons are held.
			if (SilverInput.GetButton("lookup"))
			{
				Window3DGeneric<int>.CameraLookTo(Camera3D.LookOption.UP);
			}else if (SilverInput.GetButton("lookdown"))
			{
				Window3DGeneric<int>.CameraLookTo(Camera3D.LookOption.DOWN);
			}
		}
		

		public override void SetFirstState()
		{
			base.SetFirstState();
			commandPanel.SetFirstState(MenuMain.MenuType.Movement);
			Reset();
		}

		public override void SwitchPanel()
		{
			base.SwitchPanel();
			commandPanel.SwitchPanel(MenuMain.MenuType.Movement);
			Reset();
		}

		public override void ShowUp()
		{
			base.ShowUp();
			commandPanel.ShowUp();
			Reset();
		}
		
		public override void Hide()
		{
			base.Hide();
			BlockAll();
			commandPanel.Hide();
			isHidden = true;
		}

		void Reset()
		{
			isHidden = false;
			BlockAll(false);
			ResetButton();
			CheckForwardPath();
		}

		public void SetNorthDir(int value)
		{
			// Each step of value is a quarter turn, so value 3 gives a compass offset of 270
			// degrees.
			compass.SetOffset(90 * value);
		}

		private void OnDestroy()
		{
			Window3DGeneric<int>.CameraViewpointListenerRemove(OnCameraEvent);
		}
	}
}
