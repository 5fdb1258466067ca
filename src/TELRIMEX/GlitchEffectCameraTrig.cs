/*
 * Static entry point for the glitch effect on the main camera. The last-awakened instance is
 * stored in a static field, and StartGlitch or StaticLastGlitch forward to it, doing nothing when
 * none exists.
 */
using UnityEngine;

namespace TELRIMEX
{
    public class GlitchEffectCameraTrig : MonoBehaviour
    {

        private void Awake()
        {
            instance = this;
        }

        void OnEnable()
        {
            Glitch();
        }
        void OnDestroy()
        {
            instance = null;
        }

        public static GlitchEffectCameraTrig instance;
        public static void StartGlitch()
        {
            if (instance)
                instance.Glitch();
        }

        public static void StaticLastGlitch()
        {
            if (instance)
                instance.LastGlitch();
        }

        static GlitchEffectCamera GetGlich()
        {
            var camera = Camera.main;
            // Returns null when there is no main camera.
            if (camera)
                return camera.GetComponent<GlitchEffectCamera>();
            return null;
        }

        void Glitch()
        {
            var effect = GetGlich();
            // Enabling the effect runs its OnEnable, which restarts the flicker, only if it was
            // disabled.
            if (effect != null)
                effect.enabled = true;
        }

        void LastGlitch()
        {
            var effect = GetGlich();
            if (effect != null)
                effect.LastGlitch();
        }
    }
}
