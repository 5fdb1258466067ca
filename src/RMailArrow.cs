/*
 * Blinks an up arrow and a down arrow, which are Polyline components, by moving their alpha back
 * and forth each frame. SetBlink picks which arrows blink and puts any arrow that is not blinking
 * back to full opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class RMailArrow : MonoBehaviour {
    //--------------------変数--------------------
    //----->経過時間
    private float t = 0.0f;
    //----->矢印
    [SerializeField]
    private GameObject[] arrow;
    /// <summary>
    /// Index 0 is the up arrow and index 1 is the down arrow. Both start false, so nothing blinks
    /// until SetBlink is called.
    /// </summary>
    private bool[] blink = new bool[2];
    //--------------------

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The alpha rises and falls with a period of 0.8 s. For example, t = 0.5 gives
        // PingPong(1.25, 1) = 0.75.
        float alpha = Mathf.PingPong(t * 2.5f, 1.0f);
        for (int i = 0; i < 2; i++) {
            if (blink[i]) {
                arrow[i].GetComponent<Common.Polyline>().color
                    = new Color(
                        arrow[i].GetComponent<Common.Polyline>().color.r,
                        arrow[i].GetComponent<Common.Polyline>().color.g,
                        arrow[i].GetComponent<Common.Polyline>().color.b,
                        alpha
                    );
            }
        }
        // At t = 4, t times 2.5 is 10, which is exactly five cycles, so the reset to 0 keeps the
        // alpha curve continuous.
        if(t >= 4.0f) {
            t = 0.0f;
        }
        t += Time.deltaTime;
	}

    //--------------------点灯--------------------
    public void SetBlink(bool _up, bool _down) {
        blink[0] = _up;
        blink[1] = _down;
        // Update stops changing an arrow whose flag is cleared, so that arrow is set to alpha 1
        // here so it does not stay partly faded.
        for (int i = 0; i < 2; i++) {
            if (!blink[i]) {
                arrow[i].GetComponent<Common.Polyline>().color
                    = new Color(
                        arrow[i].GetComponent<Common.Polyline>().color.r,
                        arrow[i].GetComponent<Common.Polyline>().color.g,
                        arrow[i].GetComponent<Common.Polyline>().color.b,
                        1.0f
                    );
            }
        }
    }
    public bool GetBlink(int _index) {
        return blink[_index];
    }
    //--------------------
}
