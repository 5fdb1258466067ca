using UnityEngine;

namespace TELRIMEX
{
	/// <summary>
	/// Post effect on the main camera: draws the camera image through the glitch material at the
	/// given intensity. GlitchEffectEddit enables it and drives the intensity.
	/// </summary>
	public class DigitalGlitch : MonoBehaviour
	{
		[Range(0f, 1f)]
		public float intensity;

		[SerializeField]
		private Material _material;

		private void OnRenderImage(RenderTexture src, RenderTexture dest)
		{
			_material.SetFloat("_Intensity", intensity);
			Graphics.Blit(src, dest, _material);
		}
	}
}
