using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Common.SimplePool {
    /// <summary>
    /// Keeps the returned items of one type for reuse. New items are copies of the reference item
    /// when there is one, otherwise new objects holding only the component. The first item of the
    /// type that wakes without being made by the pool (one placed in a scene or prefab) becomes the
    /// reference: it is deactivated and kept only to be copied.
    /// </summary>
    public class Pool<T> : ISimplePool<T> where T : PoolItem<T> {
        private List<T> stock = new List<T>();
        private T reference;
        private bool creating;
        private bool dontDestroyOnLoad;

        public T Fetch() {
            T item = null;
            // Items destroyed with their parent while waiting here are skipped.
            while (item == null && stock.Count > 0) {
                item = stock[stock.Count - 1];
                stock.RemoveAt(stock.Count - 1);
            }
            if (item == null) {
                item = Create();
            }
            item.gameObject.SetActive(true);
            item.OnPoolEvent(PoolEventType.Fetch);
            return item;
        }

        public void Acquire(T item) {
            if (stock.Contains(item)) {
                return;
            }
            item.OnPoolEvent(PoolEventType.Acquire);
            item.gameObject.SetActive(false);
            stock.Add(item);
        }

        private T Create() {
            creating = true;
            T item;
            if (reference != null) {
                item = Object.Instantiate(reference);
            } else {
                item = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            creating = false;
            if (dontDestroyOnLoad) {
                Object.DontDestroyOnLoad(item.gameObject);
            }
            return item;
        }

        public void OnItemAwake(T item) {
            if (creating || reference != null) {
                return;
            }
            reference = item;
            item.gameObject.SetActive(false);
            item.OnPoolEvent(PoolEventType.SetAsReference);
        }

        public void OnItemDestroy(T item) {
            stock.Remove(item);
            if (reference == item) {
                reference = null;
            }
            item.OnPoolEvent(PoolEventType.Destroy);
        }

        public void PoolClear() {
            for (int i = 0, n = stock.Count; i < n; i++) {
                if (stock[i] != null) {
                    Object.Destroy(stock[i].gameObject);
                }
            }
            stock.Clear();
        }

        public void PoolWarmUp(int count, Action onDone) {
            while (stock.Count < count) {
                Acquire(Create());
            }
            onDone();
        }

        public void PoolSetDontDestroyOnLoad(bool value) {
            dontDestroyOnLoad = value;
            if (value) {
                for (int i = 0, n = stock.Count; i < n; i++) {
                    Object.DontDestroyOnLoad(stock[i].gameObject);
                }
            }
        }
    }
}
