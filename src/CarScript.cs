using UnityEngine;
using System.Collections;

/// <summary>
/// A car of a chase scene. Each move takes the car from where it stands to a position and
/// rotation over a time in seconds; the returned coroutine ends when the car arrives.
/// </summary>
public class CarScript : MonoBehaviour {

	public Coroutine Move(Vector3 position, Vector3 rotation, float time){
		return StartCoroutine(MoveTo(position, rotation, time, false));
	}

	/// <summary>
	/// Same as Move, but the car speeds up at the start and slows down at the end.
	/// </summary>
	public Coroutine MoveEasing(Vector3 position, Vector3 rotation, float time){
		return StartCoroutine(MoveTo(position, rotation, time, true));
	}

	private IEnumerator MoveTo(Vector3 position, Vector3 rotation, float time, bool easing){
		Vector3 fromPos = transform.position;
		Quaternion fromRot = transform.rotation;
		Quaternion toRot = Quaternion.Euler(rotation);
		for(float t = 0f; t < time; t += Time.deltaTime){
			float rate = t / time;
			if(easing){
				rate = rate * rate * (3f - 2f * rate);
			}
			transform.position = Vector3.Lerp(fromPos, position, rate);
			transform.rotation = Quaternion.Lerp(fromRot, toRot, rate);
			yield return null;
		}
		transform.position = position;
		transform.rotation = toRot;
	}
}
