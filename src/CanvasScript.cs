/*
 * Publishes this object's Transform and CanvasScaler through static properties set in Awake and
 * cleared on destroy, for other scripts to read.
 */
using UnityEngine;

using UnityEngine.UI;
public class CanvasScript : MonoBehaviour {
    public static CanvasScaler Canvas { get; private set; }
    public static Transform Transform { get; private set; }
	// Use this for initialization
	void Awake () {
		Transform = GetComponent<Transform>();
		Canvas = GetComponent<CanvasScaler>();
    }
	
    private void OnDestroy() {
        Canvas = null;
        Transform = null;
    }
}
