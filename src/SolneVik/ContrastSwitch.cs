using UnityEngine;

namespace SolneVik
{
	/// <summary>
	/// コントラスト切り替え
	/// Image effect on a stage camera: while enabled, the camera image is drawn through the
	/// contrast material. Camera3D.ContrastSwitch turns it on and off.
	/// </summary>
	public class ContrastSwitch : MonoBehaviour
	{
		[SerializeField]
		private Material material;

		public void Enable()
		{
			enabled = true;
		}

		public void Disable()
		{
			enabled = false;
		}

		private void OnRenderImage(RenderTexture src, RenderTexture dest)
		{
			Graphics.Blit(src, dest, material);
		}
	}
}
