/*
 * Keeps two parallel rows of letter slots, up and down, indexed by position. A new letter is
 * written to both rows, then the down slot counts forward through CountUpString, or jumps to its
 * end letter through SetCode. EraseString clears slots 0 up to but not including _index, and
 * EraseChar clears one slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class StringContManager : MonoBehaviour {

    [SerializeField]
    Text[] up = null;
    [SerializeField]
    Text[] down = null;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetString( string _alphabet ,int _index ) //新しい文字をセットする
    {
        up[_index].text = _alphabet;
        down[_index].text = _alphabet;
        down[_index].GetComponent<CountUpString>().CountUp( _alphabet, _index );
    }

    public void SetCode( int _index )
    {
        down[_index].GetComponent<CountUpString>().SetCode( up[_index].text, _index );
    }

    public void EraseString( int _index )
    {
        for( int i = 0; i < _index; i++ )
        {
            up[i].text = string.Empty;
            down[i].text = string.Empty;
            down[i].GetComponent<CountUpString>().Reset();
        }
    }

    public void EraseChar( int _index )
    {
        up[_index].text = string.Empty;
        down[_index].text = string.Empty;
        down[_index].GetComponent<CountUpString>().Reset();
    }
}
