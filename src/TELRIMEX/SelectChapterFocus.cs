/*
 * Shows or hides the focus visual by activating or deactivating its game object; visibility
 * changes are ignored.
 */
using SilverMenu;
using UnityEngine;

namespace TELRIMEX {
	public class SelectChapterFocus : MenuButtonVisual {

		override public void Visibility (Type type, bool value) {
		}

		override public void Show (Type type) {
			this.gameObject.SetActive (true);
		}

		override public void Hide (Type type) {
			this.gameObject.SetActive (false);
		}
	}
}
