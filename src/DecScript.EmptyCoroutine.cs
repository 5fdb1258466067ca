/*
 * Gives DecScript an iterator that yields one null, then ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class DecScript : MonoBehaviour, ISilverChapter
{
    IEnumerator Ienumerator()
    {
        // Under StartCoroutine, this pauses a single frame.
        yield return null;
    }
}
