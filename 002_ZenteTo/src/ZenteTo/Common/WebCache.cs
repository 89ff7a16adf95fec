/*
 * Wraps the ASP.NET application cache in one static helper that stores, reads and evicts entries
 * under string keys. Three storage kinds are offered: items with no expiry that re-add themselves
 * when removed for expiry, items with a sliding timeout, and items with an absolute deadline. The
 * public insert overloads fill in defaults and drop null values, then forward to private inner
 * methods that call Cache.Insert with the chosen removal callback. Every member catches all
 * exceptions, so failures come back as null, zero, a default instance, or nothing at all.
 */
namespace ZenteTo.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Caching;
    using System.Text.RegularExpressions;

    public class WebCache
    {
        /// <summary>
        /// The factors are consistent with one unit per five seconds: 17280 = 24 × 720, 720 = 60 ×
        /// 12, and 12 / 60 = 0.2.
        /// </summary>
        public static readonly int DayFactor;
        public static readonly int HourFactor;
        public static readonly int MinuteFactor;
        public static readonly double SecondFactor;
        /// <summary>
        /// Shared by all members; it stays null if the static constructor fails, and each later
        /// call then fails inside its own catch.
        /// </summary>
        private static readonly System.Web.Caching.Cache _cache;
        private static int CacheFactor;

        /// <summary>
        /// Uses the current request's cache when a request is active, otherwise HttpRuntime.Cache,
        /// so the class also works outside a request.
        /// </summary>
        static WebCache()
        {
            HttpContext context = null;
            DayFactor = 17280;
            HourFactor = 720;
            MinuteFactor = 12;
            SecondFactor = 0.2;
            CacheFactor = 1;
            try
            {
                context = HttpContext.Current;
                if (context != null)
                {
                    _cache = context.Cache;
                }
                else
                {
                    _cache = HttpRuntime.Cache;
                }
            }
            catch
            {
            }
        }

        private WebCache()
        {
        }

        public static void ReSetFactor(int cacheFactor)
        {
            try
            {
                CacheFactor = cacheFactor;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keys are copied into a list first so that removals happen after enumeration ends, not
        /// while the cache enumerator is still running.
        /// </summary>
        public static void Clear()
        {
            try
            {
                IDictionaryEnumerator enumerator = _cache.GetEnumerator();
                ArrayList list = new ArrayList();
                while (enumerator.MoveNext())
                {
                    list.Add(enumerator.Key);
                }
                foreach (string str in list)
                {
                    _cache.Remove(str);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null both for a missing key and when the lookup throws.
        /// </summary>
        public static object Get(string key)
        {
            try
            {
                return _cache[key];
            }
            catch
            {
                return null;
            }
        }

        public static ArrayList GetCacheKeys()
        {
            try
            {
                ArrayList list = new ArrayList();
                IDictionaryEnumerator enumerator = _cache.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    list.Add(enumerator.Key);
                }
                return list;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A missing key gives null, and a stored value of another type makes the cast throw, which
        /// also returns null.
        /// </summary>
        public static List<T> GetList<T>(string key) where T: new()
        {
            try
            {
                return (List<T>) Get(key);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A missing key returns null for reference types; for value types, unboxing null throws,
        /// so the catch returns a new T, as it also does for a type mismatch.
        /// </summary>
        public static T GetModel<T>(string key) where T: new()
        {
            try
            {
                return (T) Get(key);
            }
            catch
            {
                return Activator.CreateInstance<T>();
            }
        }

        /// <summary>
        /// No expiry of either kind is set, and OnRemove is registered, so these entries leave only
        /// through explicit removal, a dependency change or memory pressure.
        /// </summary>
        private static void InsertCacheInner(object key, object obj, System.Web.Caching.CacheDependency dep, CacheItemPriority priority)
        {
            try
            {
                _cache.Insert((string) key, obj, dep, System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, priority, new CacheItemRemovedCallback(WebCache.OnRemove));
            }
            catch
            {
            }
        }

        private static void InsertFileCacheInner(object key, object obj, double minute, System.Web.Caching.CacheDependency dep, CacheItemPriority priority)
        {
            try
            {
                // A zero or negative timeout becomes a ten-minute sliding window, so such an entry
                // does not expire at once.
                if (minute <= 0.0)
                {
                    minute = 10.0;
                }
                _cache.Insert((string) key, obj, dep, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(minute), priority, new CacheItemRemovedCallback(WebCache.OnLogRemove));
            }
            catch
            {
            }
        }

        private static void InsertTempCacheAbsoluteInner(object key, object obj, double minute, System.Web.Caching.CacheDependency dep, CacheItemPriority priority)
        {
            try
            {
                // The deadline is taken from local time plus the given minutes; TimeSpan.Zero is
                // passed for sliding expiration, as Cache.Insert requires when an absolute time is
                // used.
                _cache.Insert((string) key, obj, dep, DateTime.Now.AddMinutes(minute), TimeSpan.Zero, priority, new CacheItemRemovedCallback(WebCache.OnLogRemove));
            }
            catch
            {
            }
        }

        private static void OnLogRemove(string k, object v, CacheItemRemovedReason r)
        {
        }

        /// <summary>
        /// Only removals whose reason is Expired put the value back, with High priority and without
        /// the original dependency; removals for other reasons are final.
        /// </summary>
        private static void OnRemove(string k, object v, CacheItemRemovedReason r)
        {
            try
            {
                if (r == CacheItemRemovedReason.Expired)
                {
                    InsertCacheInner(k, v, null, CacheItemPriority.High);
                }
            }
            catch
            {
            }
        }

        public static void Remove(string key)
        {
            try
            {
                _cache.Remove(key);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The pattern is matched case-insensitively against each key's string form, and matching
        /// entries are removed during the same pass over the enumerator.
        /// </summary>
        public static void RemoveByPattern(string pattern)
        {
            try
            {
                IDictionaryEnumerator enumerator = _cache.GetEnumerator();
                Regex regex = new Regex(pattern, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
                while (enumerator.MoveNext())
                {
                    if (regex.IsMatch(enumerator.Key.ToString()))
                    {
                        _cache.Remove(enumerator.Key.ToString());
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts seconds into the five-second units above and rounds the result: 30 gives 6, 7
        /// gives 1.4 and so 1, 13 gives 2.6 and so 3.
        /// </summary>
        public static int SecondFactorCalculate(int seconds)
        {
            try
            {
                return Convert.ToInt32(Math.Round((double) (((double) seconds) * SecondFactor)));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Delegates to the dependency overload with no dependency, which in turn uses Normal
        /// priority.
        /// </summary>
        public static void InsertTempCacheRelative(string key, object obj, double minute)
        {
            try
            {
                InsertTempCacheRelative(key, obj, minute, (System.Web.Caching.CacheDependency) null);
            }
            catch
            {
            }
        }

        public static void InsertTempCacheRelative(string key, object obj, double minute, CacheItemPriority priority)
        {
            try
            {
                InsertTempCacheRelative(key, obj, minute, null, priority);
            }
            catch
            {
            }
        }

        public static void InsertTempCacheRelative(string key, object obj, double minute, System.Web.Caching.CacheDependency dep)
        {
            try
            {
                InsertTempCacheRelative(key, obj, minute, dep, CacheItemPriority.Normal);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A null value is ignored, so nothing is stored under the key and any existing entry stays
        /// in place; otherwise the entry gets a sliding timeout.
        /// </summary>
        public static void InsertTempCacheRelative(string key, object obj, double minute, System.Web.Caching.CacheDependency dep, CacheItemPriority priority)
        {
            try
            {
                if (obj != null)
                {
                    InsertFileCacheInner(key, obj, minute, dep, priority);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores with no dependency and Normal priority; as in the other inserts, an existing
        /// entry with the same key is replaced.
        /// </summary>
        public static void InsertTempCacheAbsolute(string key, object obj, double minute)
        {
            try
            {
                if (obj != null)
                {
                    InsertTempCacheAbsoluteInner(key, obj, minute, null, CacheItemPriority.Normal);
                }
            }
            catch
            {
            }
        }

        public static void InsertTempCacheAbsolute(string key, object obj, double minute, System.Web.Caching.CacheDependency dep, CacheItemPriority priority)
        {
            try
            {
                if (obj != null)
                {
                    InsertTempCacheAbsoluteInner(key, obj, minute, dep, priority);
                }
            }
            catch
            {
            }
        }

        public static void InsertForeverCache(string key, object obj)
        {
            try
            {
                InsertForeverCache(key, obj, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A null value is skipped; otherwise the entry gets High priority and no expiry, and it is
        /// re-added by OnRemove if it is ever removed as expired.
        /// </summary>
        public static void InsertForeverCache(string key, object obj, System.Web.Caching.CacheDependency dep)
        {
            try
            {
                if (obj != null)
                {
                    InsertCacheInner(key, obj, dep, CacheItemPriority.High);
                }
            }
            catch
            {
            }
        }
    }
}
