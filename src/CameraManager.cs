using UnityEngine;
using System.Collections;

/// <summary>
/// Moves and turns the main camera of the 3D scenes. A B call holds the script that made it until
/// the camera has arrived; IsMove tells the scripts that wait by themselves.
/// </summary>
public static class CameraManager
{
	/// <summary>
	/// Units per second of the moves; 0 puts the camera there at once. A move under way takes up
	/// a new speed on its next frame.
	/// </summary>
	private static float moveSpeed;
	private static int moving;

	public static void MoveSpeed(float speed)
	{
		moveSpeed = speed;
	}

	public static bool IsMove()
	{
		return moving > 0;
	}

	/// <summary>
	/// The camera's turn about the vertical axis, in degrees.
	/// </summary>
	public static float DirY()
	{
		return Camera.main.transform.eulerAngles.y;
	}

	/// <summary>
	/// Moves the camera to the object of that name.
	/// </summary>
	public static void MoveToTargetB(string targetName)
	{
		MoveB(GameObject.Find(targetName).transform.position);
	}

	/// <summary>
	/// Moves the camera by the offset from where it stands.
	/// </summary>
	public static void MoveToB(float x, float y, float z)
	{
		MoveB(Camera.main.transform.position + new Vector3(x, y, z));
	}

	/// <summary>
	/// Turns the camera to face angle degrees about the vertical axis over time seconds.
	/// </summary>
	public static void DoRotYB(float angle, float time)
	{
		int block = ScriptManager.SetBlock(true);
		moving++;
		CoroutineManager.StartCoroutine(RotY(angle, time, block));
	}

	public static void ResetRot()
	{
		Camera.main.transform.rotation = Quaternion.identity;
	}

	/// <summary>
	/// Darkens the screen, and WipeIn brings it back.
	/// </summary>
	public static void WipeOut()
	{
		SystemWindowManager.ScreenFadeOut();
	}

	public static void WipeIn()
	{
		SystemWindowManager.ScreenFadeIn();
	}

	private static void MoveB(Vector3 to)
	{
		int block = ScriptManager.SetBlock(true);
		moving++;
		CoroutineManager.StartCoroutine(Move(to, block));
	}

	private static IEnumerator Move(Vector3 to, int block)
	{
		Transform cam = Camera.main.transform;
		while (moveSpeed > 0f && (to - cam.position).magnitude > moveSpeed * Time.deltaTime)
		{
			cam.position += (to - cam.position).normalized * moveSpeed * Time.deltaTime;
			yield return null;
		}
		cam.position = to;
		moving--;
		ScriptManager.SetBlock(false, block);
	}

	private static IEnumerator RotY(float angle, float time, int block)
	{
		Transform cam = Camera.main.transform;
		Quaternion from = cam.rotation;
		Quaternion to = Quaternion.Euler(cam.eulerAngles.x, angle, cam.eulerAngles.z);
		for (float t = 0f; t < time; t += Time.deltaTime)
		{
			cam.rotation = Quaternion.Lerp(from, to, t / time);
			yield return null;
		}
		cam.rotation = to;
		moving--;
		ScriptManager.SetBlock(false, block);
	}
}
