using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One letter slot of a subtitle line. SetData fills the slot and keeps the letter hidden until
/// Draw shows it; Hide takes the letter away again, and Disable turns the unused slot off.
/// </summary>
public class JimakuString : MonoBehaviour
{
	[SerializeField] Text text;

	public void SetData(string _text)
	{
		text.text = _text;
		text.enabled = false;
		gameObject.SetActive(true);
	}

	public void Draw()
	{
		text.enabled = true;
	}

	public void Hide()
	{
		text.enabled = false;
	}

	public void Disable()
	{
		gameObject.SetActive(false);
	}
}
