using UnityEngine;

namespace SolneVik.Effect
{
	/// <summary>
	/// Camera3D adds this to every camera it renders with. The camera image goes to the window's
	/// render texture as it is.
	/// </summary>
	public class CustomRenderer : MonoBehaviour
	{
		private void OnRenderImage(RenderTexture src, RenderTexture dest)
		{
			Graphics.Blit(src, dest);
		}
	}
}
