/*
 * Pulses the material's grey emission from 0 up to 0.625 and back every 12.5 seconds.
 */
using UnityEngine;

public class Roka_Loop : MonoBehaviour
{
	[SerializeField] private Material emitMaterial;

	private float time;

	private void Update()
	{
		time += Time.deltaTime;

		float _time = Mathf.PingPong(time / 10, 0.625f);

		emitMaterial.SetColor("_EmissionColor", new Color(_time, _time, _time));
	}
}
