using UnityEngine;

/// <summary>
/// The window of the empty debug scene. A chapter that starts from that scene destroys it before
/// its scenario starts.
/// </summary>
public class DebugNullScene : MonoBehaviour
{
	public static void DestroyWindow()
	{
		var window = FindObjectOfType<DebugNullScene>();
		if (window != null)
		{
			Destroy(window.gameObject);
		}
	}
}
