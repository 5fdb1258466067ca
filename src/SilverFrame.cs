using UnityEngine;
using UnityEngine.UI;
using Common;

/// <summary>
/// A frame drawn by the UI graphics on this object and its children. Colour and alpha apply to all
/// of them at once; Draw shows the frame and Hide takes it off the screen.
/// </summary>
public class SilverFrame : MonoRectCached
{
	private Graphic[] graphics;
	private Color color = Color.white;

	private Graphic[] Graphics
	{
		get
		{
			if (graphics == null)
			{
				graphics = GetComponentsInChildren<Graphic>(true);
			}
			return graphics;
		}
	}

	public void Draw()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void SetColor(Color _color)
	{
		color = _color;
		Apply();
	}

	/// <summary>
	/// Keeps the colour and changes only its alpha.
	/// </summary>
	public void SetAlpha(float alpha)
	{
		color.a = alpha;
		Apply();
	}

	public float GetAlpha()
	{
		return color.a;
	}

	public Vector2 GetRectSize()
	{
		return cRectTransform.rect.size;
	}

	private void Apply()
	{
		var list = Graphics;
		for (int i = 0; i < list.Length; i++)
		{
			list[i].color = color;
		}
	}
}

/// <summary>
/// The lock-on cursor's frame, as the face frame names it.
/// </summary>
public class SilverLockonCursor : SilverFrame
{
}
