using UnityEngine;

/// <summary>
/// Works on the 3D body that stands for a face, the object named by the face's tag.
/// </summary>
public static class FaceUtility
{
	/// <summary>
	/// Puts the body's animator in the state of that full path ("Base Layer.STATE").
	/// </summary>
	public static void SetMotionLayer(string tag, string statePath)
	{
		GameObject.Find(tag).GetComponent<Animator>().Play(Animator.StringToHash(statePath));
	}
}
