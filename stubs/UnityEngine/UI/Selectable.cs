// Stands in for the Unity engine: Selectable, Button, InputField and Scrollbar. There is no event
// system object: one selectable at a time is selected (Select, or a pointer press on it), and the one
// it replaces is deselected. A focused InputField takes the text typed in each frame (Input.inputString:
// a backspace deletes, a return ends the edit).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
	{
		private static Selectable s_Selected;

		[SerializeField] private bool m_Interactable = true;

		public virtual bool IsInteractable()
		{
			return m_Interactable;
		}

		public virtual void Select()
		{
			if (s_Selected == this) return;
			Selectable old = s_Selected;
			s_Selected = this;
			if (old != null) old.OnDeselect(new BaseEventData());
			OnSelect(new BaseEventData());
		}

		protected override void OnDisable()
		{
			if (s_Selected == this)
			{
				s_Selected = null;
				OnDeselect(new BaseEventData());
			}
			base.OnDisable();
		}

		public virtual void OnSelect(BaseEventData eventData)
		{
		}

		public virtual void OnDeselect(BaseEventData eventData)
		{
		}

		// No event system sends moves between selectables here.
		public virtual void OnMove(AxisEventData eventData)
		{
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			if (IsInteractable()) Select();
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
		}

		public virtual void OnPointerEnter(PointerEventData eventData)
		{
		}

		public virtual void OnPointerExit(PointerEventData eventData)
		{
		}
	}

	// Only named by a using alias; nothing makes or calls a button.
	public class Button : Selectable
	{
	}

	public class InputField : Selectable
	{
		public delegate char OnValidateInput(string text, int charIndex, char addedChar);

		[Serializable]
		public class SubmitEvent : UnityEvent<string>
		{
		}

		[Serializable]
		public class OnChangeEvent : UnityEvent<string>
		{
		}

		[SerializeField] protected Text m_TextComponent;
		[SerializeField] private int m_CharacterLimit = 0;
		[SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
		[SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		[SerializeField] protected string m_Text = "";

		private OnValidateInput m_OnValidateInput;
		private bool m_HasFocus;
		private int m_CaretPosition;

		public Text textComponent
		{
			get { return m_TextComponent; }
			set { m_TextComponent = value; UpdateLabel(); }
		}

		public int characterLimit
		{
			get { return m_CharacterLimit; }
			set { m_CharacterLimit = Math.Max(0, value); }
		}

		public SubmitEvent onEndEdit
		{
			get { return m_OnEndEdit; }
			set { m_OnEndEdit = value; }
		}

		public OnChangeEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		public OnValidateInput onValidateInput
		{
			get { return m_OnValidateInput; }
			set { m_OnValidateInput = value; }
		}

		// A set text is cut to the character limit; a change is sent to onValueChanged.
		public string text
		{
			get { return m_Text; }
			set
			{
				if (value == null) value = "";
				if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
				if (m_Text == value) return;
				m_Text = value;
				m_CaretPosition = Math.Min(m_CaretPosition, m_Text.Length);
				UpdateLabel();
				m_OnValueChanged.Invoke(m_Text);
			}
		}

		// Where typed text goes in.
		public int selectionAnchorPosition
		{
			get { return m_CaretPosition; }
			set { m_CaretPosition = Mathf.Clamp(value, 0, m_Text.Length); }
		}

		public void MoveTextEnd(bool shift)
		{
			m_CaretPosition = m_Text.Length;
		}

		public void ActivateInputField()
		{
			if (m_TextComponent == null || !IsActive() || !IsInteractable()) return;
			m_HasFocus = true;
		}

		public void DeactivateInputField()
		{
			if (!m_HasFocus) return;
			m_HasFocus = false;
			m_OnEndEdit.Invoke(m_Text);
		}

		public override void OnSelect(BaseEventData eventData)
		{
			base.OnSelect(eventData);
			ActivateInputField();
		}

		public override void OnDeselect(BaseEventData eventData)
		{
			DeactivateInputField();
			base.OnDeselect(eventData);
		}

		protected override void OnDisable()
		{
			DeactivateInputField();
			base.OnDisable();
		}

		protected virtual void LateUpdate()
		{
			if (!m_HasFocus) return;
			foreach (char c in Input.inputString)
			{
				if (c == '\b')
				{
					if (m_CaretPosition > 0)
					{
						int at = m_CaretPosition - 1;
						m_CaretPosition = at;
						text = m_Text.Remove(at, 1);
					}
				}
				else if (c == '\n' || c == '\r')
				{
					DeactivateInputField();
					return;
				}
				else
				{
					Append(c);
				}
			}
		}

		private void Append(char input)
		{
			if (m_CharacterLimit > 0 && m_Text.Length >= m_CharacterLimit) return;
			int at = Mathf.Clamp(m_CaretPosition, 0, m_Text.Length);
			if (m_OnValidateInput != null) input = m_OnValidateInput(m_Text, at, input);
			if (input == '\0') return;
			m_CaretPosition = at + 1;
			text = m_Text.Insert(at, input.ToString());
		}

		private void UpdateLabel()
		{
			if (m_TextComponent != null) m_TextComponent.text = m_Text;
		}
	}

	// The bar is taken as vertical, its value 0 at the bottom and 1 at the top.
	public class Scrollbar : Selectable
	{
		[SerializeField] private float m_Value;
		[SerializeField] private float m_Size = 0.2f;

		public float value
		{
			get { return m_Value; }
			set { m_Value = Mathf.Clamp01(value); }
		}

		public float size
		{
			get { return m_Size; }
			set { m_Size = Mathf.Clamp01(value); }
		}

		// No pointer drags here, so a drag begun moves nothing.
		public virtual void OnBeginDrag(PointerEventData eventData)
		{
		}
	}
}
