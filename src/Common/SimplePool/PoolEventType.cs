/*
 * Pool events passed to IPoolItem.OnPoolEvent; values follow declaration order, so Fetch is 0.
 */
using UnityEngine;

namespace Common.SimplePool {
    public enum PoolEventType {
        Fetch,
        Destroy,
        Acquire,
        SetAsReference,
    }
}
