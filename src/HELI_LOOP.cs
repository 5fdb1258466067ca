/*
 * Spins two rotor transforms 2000 degrees per second on different axes and sways the body,
 * recomputing all three rotations every frame.
 */
using UnityEngine;

public class HELI_LOOP : MonoBehaviour
{
	[SerializeField]
	private Transform mainRotor;

	[SerializeField]
	private Transform subRotor;

	[SerializeField]
	private Transform body;

	private float rot;
	private float time;

	private void Update()
	{
		rot += 2000f * Time.deltaTime;
		// Wrapping keeps the angle within 0 to 360 so it does not grow without bound.
		rot %= 360f;
		time += Time.deltaTime;
		mainRotor.localRotation = Quaternion.Euler(0f, rot, 0f);
		subRotor.localRotation = Quaternion.Euler(rot, 0f, 0f);
		// The sine of elapsed seconds gives a slow yaw sway of at most 2 degrees either way.
		body.localRotation = Quaternion.Euler(0f, Mathf.Sin(time) * 2f, 0f);
	}
}
