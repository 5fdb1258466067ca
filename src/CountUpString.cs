/*
 * Drives one letter slot on a Text label. Given a letter and a slot position, it steps forward
 * from that letter through A to Z, one more step than the position, blinking each letter, and ends
 * on a yellow letter. CountUp animates the steps in a coroutine, SetCode jumps straight to the
 * same end letter, and Reset restores the color cached in Start. All three stop a running count
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CountUpString : MonoBehaviour {

    /// <summary>
    /// Read from the Text in Start. The blink and Reset rebuild the color from it, so Start must
    /// run before CountUp.
    /// </summary>
    Color stringColor = new Color();
    IEnumerator coroutine = null;

    private string[] alphabetString =  new string[]{
        "A",
        "B",
        "C",
        "D",
        "E",
        "F",
        "G",
        "H",
        "I",
        "J",
        "K",
        "L",
        "M",
        "N",
        "O",
        "P",
        "Q",
        "R",
        "S",
        "T",
        "U",
        "V",
        "W",
        "X",
        "Y",
        "Z"
    };

    // Use this for initialization
    void Start()
    {
        stringColor = GetComponent<Text>().color;
        coroutine = null;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CountUp( string _alphabet ,int _index ) //文字列の変更
    {
        // A letter that is not in the table leaves start at 0, as if it were A.
        int start = 0;

        for( int i = 0; i < 26; i++ )
        {
            if( _alphabet != alphabetString[i] )
            {
                continue;
            }

            start = i;
            break;
        }

        if( coroutine != null )
        {
            StopCoroutine( coroutine );
        }
        // Example: CountUp("Y", 2) finds 24 and runs _CountUp(25, 3), which shows Z, A, then B.
        coroutine = _CountUp( start + 1, _index + 1 );
        StartCoroutine( coroutine );
    }
    
    private IEnumerator _CountUp( int _start, int _count )
    {
        for( int i = _start; i < _start + _count; i++ )
        {
            // Adding 26 before the modulo wraps past Z back to A. Each letter is hidden for 0.05
            // s, then shown for 0.45 s.
            int j = ( 26 + i ) % 26;
            GetComponent<Text>().text = alphabetString[j];
            GetComponent<Text>().color = new Color( stringColor.r, stringColor.g, stringColor.b, 0f );
            yield return new WaitForSeconds( 0.05f );
            GetComponent<Text>().color = new Color( stringColor.r, stringColor.g, stringColor.b, 1f );
            yield return new WaitForSeconds( 0.45f );
        }
        GetComponent<Text>().color = Color.yellow;
        yield break;
    }

    public void Reset() //テキストカラーを戻す
    {
        GetComponent<Text>().color = stringColor;
        if( coroutine != null )
        {
            StopCoroutine( coroutine );
        }
    }

    public void SetCode( string _alphabet, int _index )
    {
        if( coroutine != null )
        {
            StopCoroutine( coroutine );
        }

        int keta = 0;

        for( int i = 0; i < 26; i++ )
        {
            if( _alphabet != alphabetString[i] )
            {
                continue;
            }

            keta = i;
            break;
        }

        keta += 1;
        int _count = keta + _index + 1;
        int start = 0;
        // Only the last pass matters, and it lands on CountUp's end letter. For Y at index 2, keta
        // is 25 and _count is 28, so start = 27 % 26 = 1, which is B.
        for( int i = keta; i < _count; i++ )
        {
            start = (26 + i) % 26;
        }

        GetComponent<Text>().text = alphabetString[start];
        GetComponent<Text>().color = Color.yellow;
    }
}
