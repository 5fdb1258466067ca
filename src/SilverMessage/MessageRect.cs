/*
 * Keeps this object's RectTransform pivot and anchors matching an inspector-assigned parentRect.
 * It polls the parent every frame and copies its values, re-centring on the new anchors, only when
 * something changed.
 */
using UnityEngine;

namespace SilverMessage
{
    public class MessageRect : MonoBehaviour
    {
        #region inspector properties
        [SerializeField]
        private RectTransform parentRect;
        #endregion

        #region private properties
        private RectTransform rect;
        private Vector2 pivot;
        private Vector2 anchorMin;
        private Vector2 anchorMax;
        private Vector2 oldPivot;
        private Vector2 oldAnchorMin;
        private Vector2 oldAnchorMax;
        #endregion

        #region monobehaviour methods
        void Awake ()
        {
            rect = GetComponent<RectTransform> ();
            pivot = new Vector2 (parentRect.pivot.x, parentRect.pivot.y);
            anchorMin = new Vector2 (parentRect.anchorMin.x, parentRect.anchorMin.y);
            anchorMax = new Vector2 (parentRect.anchorMax.x, parentRect.anchorMax.y);
            // Seeding the snapshot with the same values means the first Update sees no change, so
            // this rect keeps its own layout until the parent's values change.
            oldPivot = pivot;
            oldAnchorMin = anchorMin;
            oldAnchorMax = anchorMax;
        }
        void Update ()
        {
            pivot = new Vector2 (parentRect.pivot.x, parentRect.pivot.y);
            anchorMin = new Vector2 (parentRect.anchorMin.x, parentRect.anchorMin.y);
            anchorMax = new Vector2 (parentRect.anchorMax.x, parentRect.anchorMax.y);
            // Unity's Vector2 equality is approximate, so tiny float drift is not treated as a
            // change.
            if (pivot != oldPivot || anchorMin != oldAnchorMin || anchorMax != oldAnchorMax) {
                oldPivot = pivot;
                oldAnchorMin = anchorMin;
                oldAnchorMax = anchorMax;
                rect.pivot = pivot;
                rect.anchorMin = anchorMin;
                rect.anchorMax = anchorMax;
                // Zero places the pivot on the anchor reference point: anchors and pivot (1,1) sit
                // flush in the parent's top-right corner.
                rect.anchoredPosition = new Vector2(0, 0);
            }
        }
        #endregion
    }
}
