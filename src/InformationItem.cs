using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of InformationManager's location line: a label whose panel fits its text and that
/// slides between y 0 (in view) and y 156 (hidden). The new UI's effects are drawn by an optional
/// TELRIMEX.InformationItemScript, which is told the state and the focus.
/// </summary>
public class InformationItem : MonoBehaviour
{
	public enum STATE
	{
		HIDE,
		MOVE,
		VIEW,
	}

	//スライドの時間(秒)
	private const float MOVE_TIME = 0.25f;

	[SerializeField]
	private Text text;
	[SerializeField]
	private Graphic[] frame;
	[SerializeField]
	private TELRIMEX.InformationItemScript effect;

	private RectTransform rectTransform;

	public STATE state { get; private set; }

	void Awake()
	{
		rectTransform = GetComponent<RectTransform>();
	}

	public string GetText()
	{
		return text.text;
	}

	public void SetText(string value)
	{
		text.text = value;
		// An empty entry takes no room in the line.
		float width = (value == string.Empty) ? 0f : text.preferredWidth;
		rectTransform.sizeDelta = new Vector2(width, rectTransform.sizeDelta.y);
	}

	public float GetWidth()
	{
		return rectTransform.sizeDelta.x;
	}

	public void SetColor(Color color)
	{
		for (int i = 0; i < frame.Length; i++) {
			frame[i].color = new Color(color.r, color.g, color.b, frame[i].color.a);
		}
	}

	public void SetFocus(bool focus)
	{
		if (effect != null) {
			effect.SetFocus(focus);
		}
	}

	public void SetX(float x)
	{
		rectTransform.anchoredPosition = new Vector2(x, rectTransform.anchoredPosition.y);
	}

	/// <summary>
	/// Puts the entry at y at once; y 0 counts as in view, any other y as hidden.
	/// </summary>
	public void SetY(float y)
	{
		rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, y);
		SetState(y == 0f ? STATE.VIEW : STATE.HIDE);
	}

	/// <summary>
	/// Slides the entry from y from to y to over MOVE_TIME; the state is MOVE until it arrives.
	/// </summary>
	public IEnumerator Move(float from, float to)
	{
		SetState(STATE.MOVE);
		float time = 0f;
		while (time < MOVE_TIME) {
			rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, Mathf.Lerp(from, to, time / MOVE_TIME));
			yield return null;
			time += Time.deltaTime;
		}
		SetY(to);
	}

	private void SetState(STATE value)
	{
		state = value;
		if (effect != null) {
			effect.SetState(value);
		}
	}
}
