/*
 * Stores the instance that last ran Awake in a static field, sets its window's priority to 257,
 * and lets callers set the manual frame's name position.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

public class FaceWindowManager : MonoBehaviour {
	public static FaceWindowManager Instance;

	[SerializeField] public FilmWindowBase window;
	[SerializeField] public FaceObject faceObject;
	[SerializeField] public FaceFrame manualFrame;

	void Awake () {
		Instance = this;
		window.SetPriority (257);
	}

	public static void SetNamePos (int pos) {
		Instance.manualFrame.NamePos = pos;
	}
}
