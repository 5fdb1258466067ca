/*
 * Adds a RectTransform that Awake looks up once, so SetParent can reparent without a lookup.
 * Passing false keeps the item's local layout instead of its world position.
 */
using Common.SimplePool;
using UnityEngine;


namespace Common.SimplePool {
    public abstract class PoolItemListRectCached<T> : PoolItemList<T> where T: PoolItemListRectCached<T> {
        protected RectTransform cRectTransform;

        protected PoolItemListRectCached() {
        }

        protected override void Awake() {
            base.Awake();
            cRectTransform = GetComponent<RectTransform>();
        }

        public void SetParent(Transform parent) {
            cRectTransform.SetParent(parent, false);
        }
    }
}
