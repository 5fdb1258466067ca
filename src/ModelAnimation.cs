/*
 * Samples a keyframe track at a time in seconds by converting it to frames at 60 per second and
 * linearly blending the two keys that bracket it. The search expects keys in ascending frame
 * order.
 */
using UnityEngine;

public class ModelAnimation : MonoBehaviour {
	public class ModelAnimationKeyData {
		public float frame;
		public float posX;
		public float posY;
		public float posZ;
		public float rotX;
		public float rotY;
		public float rotZ;

		public ModelAnimationKeyData(float _frame, float _posX, float _posY, float _posZ, float _rotX, float _rotY, float _rotZ = 0) {
			frame = _frame;
			posX = _posX;
			posY = _posY;
			posZ = _posZ;
			rotX = _rotX;
			rotY = _rotY;
			rotZ = _rotZ;
		}
	}

	public static ModelAnimationKeyData GetAnimData(ModelAnimationKeyData[] keyData, float time, bool loop = true) {
		time = time * 60;
		// At or past the last key's frame, looping wraps the time back into range (300 frames with
		// a last key at 280 becomes 20); without looping the last key is returned.
		if(time >= keyData[keyData.Length-1].frame) {
			if(loop) {
				time %= keyData[keyData.Length-1].frame;
			} else {
				return keyData[keyData.Length-1];
			}
		}

		if(keyData.Length == 1) {
			return keyData[0];
		}

		for(int i = 0; i < keyData.Length - 1; i++) {
			if(keyData[i].frame <= time && time < keyData[i+1].frame) {
				// Fraction through the segment: time 5.5 between frames 4 and 7 gives 0.5, so the
				// blended frame equals the time itself.
				var par = (time - keyData[i].frame)/(keyData[i+1].frame - keyData[i].frame);
				return new ModelAnimationKeyData(
					Mathf.Lerp(keyData[i].frame, keyData[i+1].frame, par),
					Mathf.Lerp(keyData[i].posX, keyData[i+1].posX, par),
					Mathf.Lerp(keyData[i].posY, keyData[i+1].posY, par),
					Mathf.Lerp(keyData[i].posZ, keyData[i+1].posZ, par),
					Mathf.Lerp(keyData[i].rotX, keyData[i+1].rotX, par),
					Mathf.Lerp(keyData[i].rotY, keyData[i+1].rotY, par),
					Mathf.Lerp(keyData[i].rotZ, keyData[i+1].rotZ, par)
				);
			}
		}
		// Reached when no segment holds the time, such as a time below the first key's frame.
		Debug.LogError("AnimationDataError");
		return new ModelAnimationKeyData(0,0,0,0,0,0,0);
	}
}
