/*
 * A pooled list item wrapping a SilverFrame, letting callers recolour it fully opaque or change
 * only its transparency.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace SilverMessage
{
    public class MessageStringFrame : Common.SimplePool.PoolItemListRectCached<MessageStringFrame>
    {
        #region inspector properties
        [SerializeField]
        private SilverFrame frame;

        #endregion

        #region public methods
        public void ShowUp(Color color)
        {
            // The given colour's alpha is discarded and forced to 1.
            frame.SetColor(new Color(color.r,color.g,color.b,1));
        }

    public void SetAlpha(float alpha){
            frame.SetAlpha(alpha);
    }
        #endregion
    }
}
