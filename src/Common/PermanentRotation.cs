/*
 * Each frame, resets the rect's world rotation to identity so it never shows the rotation of its
 * parents.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Common
{
	public class PermanentRotation : MonoRectCached {
		void Update () {
			cRectTransform.rotation = Quaternion.identity;
		}
	}
}
