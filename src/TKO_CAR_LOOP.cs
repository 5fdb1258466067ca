/*
 * Animates a looping car scene each frame: road pieces scroll sideways and wrap, the car body
 * tilts along a looping keyframe track, and the wheels spin at a fixed rate.
 */
using UnityEngine;

public class TKO_CAR_LOOP : MonoBehaviour {
	[SerializeField] private Transform[] roadTrans;
	[SerializeField] private float speed;
	[SerializeField] private float space;
	/// <summary>
	/// Scroll offset, wrapped by space so the roads move at most one spacing before jumping back.
	/// </summary>
	private float posX;

	[SerializeField] private Transform carTrans;
	[SerializeField] private Transform[] wheelTrans;
	private ModelAnimation.ModelAnimationKeyData[] keyData = {
		new ModelAnimation.ModelAnimationKeyData( 0, 0,0,0,0, 0, 0),
		new ModelAnimation.ModelAnimationKeyData( 4, 0,0,0,0, 0, -0.5f),
		new ModelAnimation.ModelAnimationKeyData( 7, 0,0,0,0, 0, 0),
		new ModelAnimation.ModelAnimationKeyData(10, 0,0,0,0, 0, 0.3219f),
		new ModelAnimation.ModelAnimationKeyData(13, 0,0,0,0, 0, -0.002f),
		new ModelAnimation.ModelAnimationKeyData(199, 0,0,0,-0.5f, 0, 2),
		new ModelAnimation.ModelAnimationKeyData(280, 0,0,0,0, 0, 0),
	};

	private float animTime;
	private float rotZ;

	private void Update () {
		posX += speed * Time.deltaTime;
		posX %= space;
		for(int i = 0; i < roadTrans.Length; i++) {
			// Each road sits one spacing after the last, shifted by posX; with space 10 and posX
			// 9.5, road 1 sits at 0.5.
			roadTrans[i].localPosition = new Vector3(space * i - posX, roadTrans[i].localPosition.y, roadTrans[i].localPosition.z);
		}

		animTime += Time.deltaTime;
		// Wheels turn 2000 degrees per second, wrapped at 360.
		rotZ -= 2000 * Time.deltaTime;
		rotZ %= 360;
		// The keys end at frame 280, so the tilt repeats about every 4.67 seconds.
		var animData = ModelAnimation.GetAnimData(keyData, animTime);
		carTrans.localRotation = Quaternion.Euler(animData.rotX, animData.rotY, animData.rotZ);
		for(int i = 0; i < wheelTrans.Length; i++) {
			wheelTrans[i].localRotation = Quaternion.Euler(0, 0, rotZ);
		}
	}
}
