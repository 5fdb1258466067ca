/*
 * Blinks all direct children of this object by toggling their active state flashCount times,
 * waiting flashSpeed seconds between toggles, then forces every child active and invokes the
 * caller's callback.
 */
using System.Collections;
using System;
using UnityEngine;

public class Flash : MonoBehaviour
{
    [Range(0, 5)]
    public int flashCount = 3;
    [Range(0, 1f)]
    public float flashSpeed = 0.08f;

    /// <summary>
    /// Persists between calls, so each flash starts from the last toggle's value.
    /// </summary>
    private bool _a = true;

    public void flash(Action onComplete) => StartCoroutine(StartFlash(() => onComplete()));

    IEnumerator StartFlash(Action Complete)
    {
        for (int i = 0; i < flashCount; i++)
        {
            _a = !_a;

            for (int c = 0; c < gameObject.transform.childCount; c++)
            {
                gameObject.transform.GetChild(c).gameObject.SetActive(_a);
            }

            yield return new WaitForSeconds(flashSpeed);
        }

        for (int c = 0; c < gameObject.transform.childCount; c++)
        {
            gameObject.transform.GetChild(c).gameObject.SetActive(true);
        }

        Complete();
    }
}
