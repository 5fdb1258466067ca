using UnityEngine;
using UnityEngine.UI;
using Common;

/// <summary>
/// A box on the UI: a frame line (RectFrame) over a fill (Image), each with its own colour and
/// alpha. Position and size are the box's anchored position and size.
/// </summary>
public class SilverBox : MonoBehaviour
{
	[SerializeField]
	private RectFrame frame;
	[SerializeField]
	private Image fill;

	private RectTransform rectTransform;

	void Awake()
	{
		rectTransform = GetComponent<RectTransform>();
	}

	public void SetPos(Vector2 pos)
	{
		rectTransform.anchoredPosition = pos;
	}

	public void SetSize(Vector2 size)
	{
		rectTransform.sizeDelta = size;
	}

	public void SetFrameColor(Color color)
	{
		frame.color = color;
	}

	public void SetFillColor(Color color)
	{
		fill.color = color;
	}

	// The alpha setters keep the colour and change only its alpha.
	public void SetFrameAlpha(float alpha)
	{
		Color color = frame.color;
		color.a = alpha;
		frame.color = color;
	}

	public void SetFillAlpha(float alpha)
	{
		Color color = fill.color;
		color.a = alpha;
		fill.color = color;
	}

	public void Visible(bool flag)
	{
		gameObject.SetActive(flag);
	}
}
