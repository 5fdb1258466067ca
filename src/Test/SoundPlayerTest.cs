/*
 * Plays each configured resource path once, one second apart, waits one more second, then plays
 * them all again. On the second pass, some clips may still have tracked players while others'
 * players may already have been reset.
 */
#region

using System.Collections;
using UnityEngine;

#endregion

namespace Test
{
    public class SoundPlayerTest : MonoBehaviour
    {
        [SerializeField]
        private string[] audioClipResourceFolder;

        private void Start()
        {
            StartCoroutine( Test() );
        }

        private IEnumerator Test()
        {
            for ( int i = 0, max = audioClipResourceFolder.Length; i < max; i++ )
            {
                SoundPlayer.PlayOnce( audioClipResourceFolder[i] );
                yield return new WaitForSeconds( 1 );
            }

            yield return new WaitForSeconds( 1 );

            for ( int i = 0, max = audioClipResourceFolder.Length; i < max; i++ )
            {
                SoundPlayer.PlayOnce( audioClipResourceFolder[i] );
                yield return new WaitForSeconds( 1 );
            }
        }
    }
}
