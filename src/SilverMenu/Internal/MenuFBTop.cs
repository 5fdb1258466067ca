/*
 * Runs the top menu as a rotating four-button dial. Left and right keys change a selection index
 * and animate the root's rotation to match, submit executes the button the dial points at, and
 * each button's action comes from AddListener. selectedButton has no bounds and can go negative;
 * it is reduced mod 4 only when a button is looked up, and selectedButton times 90 is the target
 * angle in degrees. Update calls onRoll without a check, so AddListenerNavigation must run before
 * the keys turn the dial.
 */
using TELRIMEX;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SilverMenu.Internal
{
	public class MenuFBTop : MenuFourButton
	{
		[SerializeField]
		CommandPanel commandPanel;

		[SerializeField]
		GameObject buttonRoot;

		[SerializeField]		
		RectTransform root;

		/// <summary>
		/// A key whose value is null marks a button that Reset keeps inactive.
		/// </summary>
		Dictionary<MenuButtonId, Action> dic = new Dictionary<MenuButtonId, Action>();
				
		string menuButtonIdLeft;
		string menuButtonIdRight;

		/// <summary>
		/// The start value of -1 matches absoluteRotation's starting -90 degrees.
		/// </summary>
		int selectedButton = -1;
		/// <summary>
		/// The Rotate coroutine keeps this updated, so an interrupted turn resumes from the angle
		/// it had reached.
		/// </summary>
		float absoluteRotation = -90;
		Action onRoll;

		bool isSubmitBlocked;

		protected override string label
		{
			get
			{
				return "Menú";
			}
		}

		protected override void Awake()
		{
			base.Awake();

			menuButtonIdLeft = MenuButtonId.left.ToString();
			menuButtonIdRight = MenuButtonId.right.ToString();
		}

		/// <summary>
		/// A null action turns the button inactive but leaves any earlier action in the dictionary.
		/// </summary>
		public void AddListener(MenuButtonId btnId, Action action)
		{
			if (!dic.ContainsKey(btnId))
				dic.Add(btnId, null);

			if(action == null)
            {
				GetButton(btnId).SetState(ButtonState.Inactive);
            }
            else
            {
				GetButton(btnId).SetState(ButtonState.Active);
				dic[btnId] = action;
            }
		}

		public void ButtonActive(bool value)
		{
			enabled = value;
			buttonRoot.SetActive(value);
			if (value)
			{
				ResetRotation();
			}
		}

		public void AddListenerNavigation(Action onRoll)
		{
			this.onRoll = onRoll;
		}

		void OnEnable()
		{
			ResetRotation();
		}

		protected override void OnButtonEvent(ButtonEventType eventType, MenuButtonKey button)
		{
			switch (eventType)
			{
				case ButtonEventType.Down:
					BlockAll(true, button);
					break;
				case ButtonEventType.Execute:
					MenuButtonId id = button.ID;
					int idIndex = EnumToIndex(id);
					// Executing any button other than up moves the dial straight to that button's
					// index.
					if (id != MenuButtonId.up)
					{						
						selectedButton = idIndex;
						AlignRotation2SelectedButton();
                    }
                    else
                    {
						// For up, the lap remainder is taken away and up's index is added back, so
						// the dial keeps its full turns and does not spin back through all of
						// them. For example, selectedButton 9 has lap 1 and becomes 8 plus up's
						// index. When the remainder is 3 in either direction, the offset applied
						// to the stripped value is 4 minus up's index.
						int lap = selectedButton % 4;
						if (idIndex != Mathf.Abs(lap))
						{
							selectedButton -= lap;
							if(lap<0)
								selectedButton += Mathf.Abs(lap) <= 2 ? idIndex : idIndex - 4;
							else
								selectedButton += Mathf.Abs(lap) <= 2 ? idIndex : 4 - idIndex;
						}
						AlignRotation2SelectedButton();
					}

					if (dic.ContainsKey(id) && dic[id] != null)
					{
						SoundPlayer.PlayOnceSE("SE_CONTSELECT", 1, 1);						
						dic[id]();
					}
					break;
				case ButtonEventType.Up:
					BlockAll(false);
					break;
			}
		}

		public override void SetFirstState()
		{			
			commandPanel.SetFirstState(MenuMain.MenuType.Top);
			Reset();
		}

		public override void SwitchPanel()
		{
			base.SwitchPanel();
			commandPanel.SwitchPanel(MenuMain.MenuType.Top);
			Reset();
		}

		public override void ShowUp()
		{
			base.ShowUp();
			commandPanel.ShowUp();
			Reset();
		}

		public void BlockSubmit(bool value)
		{
			isSubmitBlocked = value;
		}

		public void SetSelectedButton(MenuButtonId buttonId)
		{
			selectedButton = EnumToIndex(buttonId);
			ResetRotation();		
		}

		/// <summary>
		/// Order matters here: SetStateAll makes every button active first, then
		/// CheckInactiveButton turns off each button whose action is null.
		/// </summary>
		void Reset()
		{
			isSubmitBlocked = false;
			ResetRotation();
			BlockAll(false);
			SetStateAll(ButtonState.Active);
			CheckInactiveButton();
		}

		/// <summary>
		/// Snaps the dial to the current selection without animating.
		/// </summary>
		void ResetRotation()
		{
			absoluteRotation = selectedButton * 90;
			root.rotation = Quaternion.Euler(new Vector3(0, 0, absoluteRotation));
		}

		void Update()
		{
			if (SilverInput.GetButtonDown(menuButtonIdLeft))
			{
				selectedButton++;
				AlignRotation2SelectedButton();
				SoundPlayer.PlayOnceSE("SE_CONTSTOP2", 1, 1);
				onRoll();
			}
			else if (SilverInput.GetButtonDown(menuButtonIdRight))
			{
				selectedButton--;
				AlignRotation2SelectedButton();				
				SoundPlayer.PlayOnceSE("SE_CONTSTOP2", 1, 1);
				onRoll();
			}
			else if(!isSubmitBlocked && SilverInput.GetButtonDown("SubmitKeyOnly"))
			{
				// C#'s % keeps the sign of the left side, so a negative selection is moved into 0
				// to 3. For example, -5 % 4 is -1, and adding 4 gives slot 3.
				int index = selectedButton % 4;
				if(index<0)
				{
					index = 4 + index;
				}

				if(GetButton(index).GetState()!= ButtonState.Inactive)
				{
					GetButton(index).Execute();
				}
			}
		}

		void AlignRotation2SelectedButton()
		{
			// Stopping the running turn first means only one coroutine writes the rotation at a
			// time.
			StopAllCoroutines();
			StartCoroutine(Rotate(selectedButton));
		}

		IEnumerator Rotate(int value)
		{
			float rotzFrom = absoluteRotation;
			float rotzTo = value * 90;
			Vector3 rot = new Vector3();
			
			// t falls from 1 toward 0 over about one second of scaled time, and 1 - t⁴ eases out.
			// At t 0.5 the dial has already covered about 94% of the turn.
			for (float t = 1; t > 0; t -= Time.deltaTime)
			{
				absoluteRotation = rotzFrom + (rotzTo - rotzFrom) * (1 - t * t * t * t);
				rot.z = rotzFrom + (rotzTo - rotzFrom) * (1 - t * t * t * t);
				root.rotation = Quaternion.Euler(rot);
				yield return null;
			}
		}
		
		public override void Hide()
		{
			base.Hide();
			BlockAll();
			commandPanel.Hide();
		}

		void CheckInactiveButton()
		{
			foreach (KeyValuePair<MenuButtonId, Action> keyvalue in dic)
			{
				if(keyvalue.Value == null)
                {
					GetButton(keyvalue.Key).SetState(ButtonState.Inactive);
				}
			}
		}

		/// <summary>
		/// Blocking the keyboard also blocks submit in Update; the left and right checks there do
		/// not test this flag.
		/// </summary>
		public override void SetKeyboardBlock(bool value)
		{
			base.SetKeyboardBlock(value);
			BlockSubmit(value);
		}

		/// <summary>
		/// Shows the button's focus visual, which blinks where the visual is set to blink. Nothing
		/// happens while the menu is hidden, since a hidden visual cannot run its blink.
		/// </summary>
		public void BlinkStart(MenuButtonId btnId)
		{
			if (gameObject.activeInHierarchy)
				GetButton(btnId).SetVisualFocus(true);
		}
	}
}
