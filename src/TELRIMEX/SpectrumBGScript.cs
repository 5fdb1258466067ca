/*
 * Plays the assigned particle system each time ParticleAnim is called.
 */
using UnityEngine;
namespace TELRIMEX {
    public class SpectrumBGScript : MonoBehaviour
    {
        [SerializeField]
        ParticleSystem _ps;
        public void ParticleAnim()
        {
            _ps.Play();
        }

    }
}
