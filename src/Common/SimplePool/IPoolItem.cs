/*
 * Contract for pooled objects, which receive pool events through OnPoolEvent.
 */
using UnityEngine;

namespace Common.SimplePool
{
    public interface IPoolItem
    {
        void OnPoolEvent(PoolEventType poolEvent);
    }
}
