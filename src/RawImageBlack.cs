using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A RawImage that shows black, not white, while it has no texture, so an empty video or window
/// canvas stays dark.
/// </summary>
public class RawImageBlack : RawImage
{
	public override Texture mainTexture
	{
		get
		{
			if (texture == null)
			{
				return Texture2D.blackTexture;
			}
			return base.mainTexture;
		}
	}
}
