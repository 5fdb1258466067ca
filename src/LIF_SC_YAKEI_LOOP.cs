using UnityEngine;

/// <summary>
/// Moves scenery backward to fake forward travel; the modulo wraps positions so they repeat
/// forever.
/// </summary>
public class LIF_SC_YAKEI_LOOP : MonoBehaviour
{
	[SerializeField]
	private Transform[] WoodTrans;
	[SerializeField]
	private Transform ObjectTrans;
	[SerializeField]
	private Transform GroundTrans;

	private float posZ;
	private float speed = 70;

	// Start is called before the first frame update
	private void Start()
	{

	}

	// Update is called once per frame
	private void Update()
	{
		posZ -= speed * Time.deltaTime;

		for (int i = 0; i < WoodTrans.Length; i++)
		{
			// Trees repeat every 30 units, each spaced 20 apart; e.g. i = 2 sits 20 behind the
			// wrapped offset.
			WoodTrans[i].localPosition = new Vector3(0, 0, posZ % 30 + (20 - i * 20));
		}

		// Object repeats every 100 units, shifted 60 ahead.
		ObjectTrans.localPosition = new Vector3(0, 0, posZ % 100 + 60);

		GroundTrans.localPosition = new Vector3(0, 0, posZ % 30);
	}
}
