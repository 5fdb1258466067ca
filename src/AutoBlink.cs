/*
 * Blinks text and frame together, setting both to the inverse of text's state about every half
 * second; Init shows both and restarts timing.
 */
using UnityEngine;

public class AutoBlink : MonoBehaviour
{
	[SerializeField]
	private GameObject text;

	[SerializeField]
	private GameObject frame;

	private float t;

	private void Start()
	{
	}

	private void Update()
	{
		t += Time.deltaTime * 2f;
		if (t > 1f)
		{
			bool active = !text.activeSelf;
			text.SetActive(active);
			frame.SetActive(active);
			t = 0f;
		}
	}

	public void Init()
	{
		t = 0f;
		text.SetActive(value: true);
		frame.SetActive(value: true);
	}
}
