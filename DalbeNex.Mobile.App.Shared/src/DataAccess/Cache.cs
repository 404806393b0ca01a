/*
 * Wraps a keyed dictionary that is loaded lazily from a supplied factory and coordinated by a
 * CacheManager. The constructor subscribes to the manager's RequestInitialize and RequestClear
 * events: the first loads the dictionary, and the second drops it so the next read loads it again.
 * Each public read waits on the manager's WaitForInit handle and then gets the dictionary through
 * a double-checked lock, so the factory is not run twice for the same load. Clear only nulls the
 * field, so a reader that already holds the old dictionary keeps using it.
 */
using System.Linq;
using System.Collections.Generic;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
    public class Cache<R, S> where S : class
    {
        private Dictionary<R, S> _dictionary;
        private System.Func<Dictionary<R, S>> getDictionary;
        private CacheManager cacheManager;

        private object lockObject = new object();

        internal Cache(System.Func<Dictionary<R, S>> getDictionary, CacheManager cacheManager)
        {
            this.getDictionary = getDictionary;
            this.cacheManager = cacheManager;

            cacheManager.RequestInitialize += OnRequestInitialize;
            cacheManager.RequestClear += OnRequestClear;
        }

        private void OnRequestClear(object sender, System.EventArgs e)
        {
            Clear();
        }

        private void OnRequestInitialize(object sender, System.EventArgs e)
        {
            Initialize();
        }

        /// <summary>
        /// Loads the dictionary at once and, unlike the read methods, does not wait on WaitForInit.
        /// </summary>
        public void Initialize()
        {
            GetCache();
        }

        public S[] GetAll()
        {
            return ReadData(GetAllInternal);
        }

        private S[] GetAllInternal(Dictionary<R, S> dic)
        {
            return dic.Values.ToArray();
        }

        public CacheResult<S> Get(R key)
        {
            // A null key returns not-found without waiting or loading, because a Dictionary lookup
            // throws on a null key; when R is a value type this check is always false.
            if (key == null)
                return new CacheResult<S>(false, null);

            return ReadData(dic => GetInternal(dic, key));
        }

        private CacheResult<S> GetInternal(Dictionary<R, S> dic, R key)
        {
            S s;
            return new CacheResult<S>(dic.TryGetValue(key, out s), s);
        }

        private T ReadData<T>(System.Func<Dictionary<R, S>, T> exec)
        {
            // WaitOne has no timeout, so every read blocks until the manager signals this handle.
            cacheManager.WaitForInit.WaitOne();
            var cache = GetCache();
            return exec(cache);
        }

        public void Clear()
        {
            _dictionary = null;
        }

        public int Count {
            get{ 
                return ReadData(dic =>
                    {
                        return dic.Count;
                    });
            }
        }

        public bool KeyExists(R key)
        {
            return ReadData(dic => 
                {
                    return dic.ContainsKey(key);
                });
        }

        public R[] GetAllKeys()
        {
            return ReadData(GetAllKeysInternal);
        }

        private R[] GetAllKeysInternal(Dictionary<R, S> dic)
        {
            return dic.Keys.ToArray();
        }

        private Dictionary<R, S> GetCache()
        {
            // The field is read once into a local, so a Clear that runs at the same time cannot
            // make this call return null. The second check inside the lock stops two threads that
            // both saw null from each calling the factory.
            var cache = _dictionary;
            if (cache == null)
            {
                lock (lockObject)
                {
                    cache = _dictionary;
                    if (cache == null)
                    {
                        cache = getDictionary();
                        _dictionary = cache;
                    }
                }
            }
            return cache;
        }
    }
}
