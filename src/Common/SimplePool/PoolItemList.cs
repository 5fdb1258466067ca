/*
 * Each concrete pooled type T gets its own static Pool<T>, shared by all instances of that T. The
 * static Pool property, the instance pool override and both Fetch overloads all use that same
 * storage.
 */
using Common.SimplePool;


namespace Common.SimplePool {
    public abstract class PoolItemList<T> : PoolItem<T> where T: PoolItemList<T> {

        protected static Pool<T> storage = new Pool<T>();

        protected PoolItemList() {
        }

        public static new ISimplePool<T> Pool {
            get { return storage; }
        }

        protected override Pool<T> pool {
            get { return storage; }
        }

        public static new T Fetch() {
            return Fetch(storage);
        }

        public static new T Fetch(UnityEngine.Vector3 position) {
            return Fetch(storage, position);
        }
    }
}
