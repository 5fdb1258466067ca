/*
 * A held button that fires a Pressed event every frame while pressed, by pointer or by the input
 * button named after its id. A coroutine started on press does the firing until release stops it.
 * Release also happens when the button turns inactive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using SilverMenu.Internal;

namespace SilverMessage{
	public class SilverScrollButton : MenuButton<SilverScrollButton>, IPointerDownHandler {
		[SerializeField]
		MenuButtonId id;

		string idString;
		float executeInterval = 1/30f;

		Coroutine coroutPointDown;

		bool isPressed;

		public MenuButtonId ID { get { return id; } }

		bool blockKeybordInput;
		
		protected override void Awake() {
			idString = id.ToString();
			base.Awake();
		}

		protected override void OnExecute() {}

		protected override void Update () {
			base.Update();
			// Keyboard polling stops while blocked, inactive or with a key state other than Off.
			if (blockKeybordInput || IsBlocked() || buttonState != ButtonState.Active) {
				return;
			}
			switch (keyState) {
				case KeyState.Off:
					if (SilverInput.GetButtonDown (idString)) {
						SetDown(true);
						OnMouseDown();
					}
					else if (SilverInput.GetButtonUp (idString)) {
						OnMouseUp();
					}
					break;
			}
		}

		public override void SetState(ButtonState value) {
			base.SetState(value);
			switch (value) {
				case ButtonState.Inactive:
					OnMouseUp();
					break;
			}
		}

		protected override void SetDown(bool value) {
			// While held, SetDown is ignored, so a repeated press cannot restart the down state.
			if (isPressed) {
				return;
			}
			base.SetDown(value);
		}

		protected override void OnMouseDown() {
			base.OnMouseDown();
			if (coroutPointDown != null) {
				StopCoroutine(coroutPointDown);
			}
			// StartCoroutine runs PointDown up to its first yield right away, so isPressed is
			// already true when this returns.
			coroutPointDown = StartCoroutine (PointDown ());
		}

		protected override void OnMouseUp() {
			// A release without a press does nothing, so turning inactive while idle has no
			// effect.
			if (!isPressed) {
				return;
			}
			base.OnMouseUp();

			if (coroutPointDown != null) {
				StopCoroutine (coroutPointDown);
			}
			coroutPointDown = null;
			// Cleared before SetDown(false), since the guard in SetDown would otherwise ignore it.
			isPressed = false;
			SetDown(false);
		}


		IEnumerator PointDown() {
			isPressed = true;
			float time = 0f;
			while (true) {
				InvokeEvent (ButtonEventType.Pressed);
				yield return null;
			}
		}

		public void SetBlockKeyboardInput(bool value) { 
			blockKeybordInput = value;
		}
	}
}
