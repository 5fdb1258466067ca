using UnityEngine;

namespace Common.SimplePool {
    /// <summary>
    /// A component that lives in a pool: Fetch takes one out (made when the pool is empty) and
    /// Acquire hands it back, inactive, for the next Fetch. Subclasses name their pool and
    /// override Awake, OnDestroy and _OnPoolEvent, calling the base versions.
    /// </summary>
    public abstract class PoolItem<T> : MonoBehaviour, IPoolItem where T : PoolItem<T> {

        protected abstract Pool<T> pool { get; }

        protected static T Fetch(Pool<T> pool) {
            return pool.Fetch();
        }

        protected static T Fetch(Pool<T> pool, Vector3 position) {
            var item = pool.Fetch();
            item.transform.position = position;
            return item;
        }

        /// <summary>
        /// Returns this item to its pool; it is deactivated, which also ends its coroutines.
        /// </summary>
        public void Acquire() {
            pool.Acquire((T)this);
        }

        public void OnPoolEvent(PoolEventType poolEvent) {
            _OnPoolEvent(poolEvent);
        }

        protected virtual void _OnPoolEvent(PoolEventType poolEvent) {
        }

        protected virtual void Awake() {
            pool.OnItemAwake((T)this);
        }

        protected virtual void OnDestroy() {
            pool.OnItemDestroy((T)this);
        }
    }
}
