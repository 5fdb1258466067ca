// Stands in for the Unity engine: the pointer, fed by the host and the tests (not part of Unity's API).
// There is no raycasting: the pointer is put on the object named. Like the other input it takes effect
// at the start of the next frame. The events go to the handlers as Unity's event system sends them:
// enter and exit to each object from the one under the pointer up to the first one shared with the
// old target; down and click to the first object upward that handles them; up to the object
// that took the press; click only if that same object handles it. Disabled components get nothing.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static partial class StandIn
	{
		static GameObject s_PointerOver;
		static GameObject s_LastPress;
		static readonly PointerEventData s_Pointer = new PointerEventData { pointerId = -1, button = PointerEventData.InputButton.Left };

		// Moves the pointer onto target, then presses and releases the left button there.
		public static void Click(GameObject target)
		{
			At(1, () => ClickNow(target));
		}

		// t is ancestor or below it.
		static bool IsUnder(Transform t, Transform ancestor)
		{
			for (; t != null; t = t.parent)
			{
				if (t == ancestor) return true;
			}
			return false;
		}

		static void ClickNow(GameObject target)
		{
			if (target == null || !target.activeInHierarchy) return;
			MovePointer(target);

			GameObject press = ExecuteHierarchy<IPointerDownHandler>(target, h => h.OnPointerDown(s_Pointer));
			if (press == null) press = GetEventHandler<IPointerClickHandler>(target);
			float time = Time.unscaledTime;
			s_Pointer.clickCount = press != null && press == s_LastPress && time - s_Pointer.clickTime < 0.3f ? s_Pointer.clickCount + 1 : 1;
			s_Pointer.clickTime = time;
			s_Pointer.pointerPress = press;
			s_LastPress = press;

			if (press != null) Execute<IPointerUpHandler>(press, h => h.OnPointerUp(s_Pointer));
			if (press != null && press == GetEventHandler<IPointerClickHandler>(target))
			{
				Execute<IPointerClickHandler>(press, h => h.OnPointerClick(s_Pointer));
			}
			s_Pointer.pointerPress = null;
		}

		static void MovePointer(GameObject target)
		{
			GameObject old = s_PointerOver != null ? s_PointerOver : null;
			if (old == target) return;
			Transform common = null;
			if (old != null && target != null)
			{
				for (Transform t = old.transform; t != null && common == null; t = t.parent)
				{
					if (IsUnder(target.transform, t)) common = t;
				}
			}
			if (old != null)
			{
				for (Transform t = old.transform; t != null && t != common; t = t.parent)
				{
					Execute<IPointerExitHandler>(t.gameObject, h => h.OnPointerExit(s_Pointer));
				}
			}
			s_PointerOver = target;
			s_Pointer.pointerEnter = target;
			if (target != null)
			{
				for (Transform t = target.transform; t != null && t != common; t = t.parent)
				{
					Execute<IPointerEnterHandler>(t.gameObject, h => h.OnPointerEnter(s_Pointer));
				}
			}
		}

		static List<T> Handlers<T>(GameObject go) where T : class
		{
			List<T> list = new List<T>();
			if (go == null || !go.activeInHierarchy) return list;
			foreach (Component c in go.GetComponents<Component>())
			{
				T handler = c as T;
				if (handler == null) continue;
				Behaviour b = c as Behaviour;
				if (b != null && !b.isActiveAndEnabled) continue;
				list.Add(handler);
			}
			return list;
		}

		static bool Execute<T>(GameObject go, Action<T> call) where T : class
		{
			List<T> handlers = Handlers<T>(go);
			foreach (T h in handlers)
			{
				try
				{
					call(h);
				}
				catch (Exception e)
				{
					Debug.LogException(e, h as Object);
				}
			}
			return handlers.Count > 0;
		}

		static GameObject GetEventHandler<T>(GameObject go) where T : class
		{
			for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
			{
				if (Handlers<T>(t.gameObject).Count > 0) return t.gameObject;
			}
			return null;
		}

		static GameObject ExecuteHierarchy<T>(GameObject root, Action<T> call) where T : class
		{
			GameObject handler = GetEventHandler<T>(root);
			if (handler != null) Execute(handler, call);
			return handler;
		}
	}
}
