/*
 * Calls ScreenFadeInIM, then runs script function funcNumber, which is set in the inspector.
 */
using UnityEngine;

namespace SilverDebug
{
    public class DebugChapter : MonoBehaviour
    {
        [SerializeField] public int funcNumber = 0;
        
        protected void Start()
        {
            SystemWindowManager.ScreenFadeInIM();
            ScriptManager.ExecFunc(funcNumber);
        }
    }
}
