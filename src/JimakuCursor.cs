using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The block cursor that leads a subtitle line while its letters appear. Draw shows it steadily,
/// StartFade makes it blink, Hide takes it away.
/// </summary>
public class JimakuCursor : MonoBehaviour
{
	[SerializeField] Image image;

	public void Draw()
	{
		StopAllCoroutines();
		gameObject.SetActive(true);
		image.color = new Color(image.color.r, image.color.g, image.color.b, 1f);
	}

	public void StartFade()
	{
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(_Fade());
	}

	IEnumerator _Fade()
	{
		float time = 0f;
		while (true)
		{
			// The alpha ping-pongs between 1 and 0 once a second.
			image.color = new Color(image.color.r, image.color.g, image.color.b, 1f - Mathf.PingPong(time * 2f, 1f));
			yield return null;
			time += Time.deltaTime;
		}
	}

	public void Hide()
	{
		StopAllCoroutines();
		gameObject.SetActive(false);
	}
}
