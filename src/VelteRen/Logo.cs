/*
 * Base for logo objects that hide themselves on load and reappear when Show is called.
 */
namespace VelteRen
{
    using UnityEngine;
    using System;

    public abstract class Logo : MonoBehaviour
    {
        private void Awake()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// This base version only reactivates the object; it does not call onFinish.
        /// </summary>
        public virtual void Show(Action onFinish)
        {
            this.gameObject.SetActive(true);
        }
    }
}
