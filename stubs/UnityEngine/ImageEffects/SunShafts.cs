// Stands in for the Unity standard assets' SunShafts image effect: a component that is only
// switched on and off; it draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
	public class SunShafts : MonoBehaviour {
	}
}
