/*
 * Wraps the ASP.NET application cache in static helpers that read, insert and remove entries by
 * string key. The static constructor binds the shared _cache field once, and the other members
 * reach the cache only through that field. Nearly every member catches all exceptions, so callers
 * get null, a default object or no effect instead of an error. Insert calls pass through overload
 * chains that fill in a null dependency and Normal or High priority and skip null values. They end
 * in one of three private Init methods that set sliding, absolute or no expiration, and stored
 * entries are re-inserted by a removal callback when the cache reports them as expired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Text.RegularExpressions;
using System.Web.Caching;
using System.Web.Security;

namespace ObdaRa.Code.Common
{
    /// <summary>  
    /// 缓存工具类  
    /// </summary>  
    public class NetCache
    {
        /// <summary>
        /// Counts 5-second periods in a day: 24*60*60*1000 ms divided by 5000 ms gives 17280.
        /// </summary>
        public static readonly int DayFactor = 24 * 60 * 60 * 1000 / 5000; //一天一共720一个时钟周期的倍数:17280  
        /// <summary>
        /// Counts 5-second periods in an hour: 3600000 / 5000 = 720.
        /// </summary>
        public static readonly int HourFactor = 60 * 60 * 1000 / 5000;     //一个小时一共可以分为720个时钟周期:720  
        public static readonly int MinuteFactor = 12;                      //一分钟一共有12个5秒的时间  
        public static readonly double SecondFactor = 0.2;                  //一个秒一共有0.2/5秒  
        /// <summary>
        /// Set once in the static constructor; if that lookup throws, it stays null and every later
        /// call fails inside its own try, so reads return null and writes do nothing.
        /// </summary>
        private static readonly System.Web.Caching.Cache _cache;         //缓存全局对象  
        /// <summary>
        /// Starts at 1 in the static constructor and can be replaced by ReSetFactor; nothing else
        /// in this class reads or writes it.
        /// </summary>
        private static int Factor;                                         //缓存的强度系数  
        /// <summary>
        /// The private constructor blocks instances, so all access goes through the static members.
        /// </summary>
        private NetCache() { }
        /// <summary>  
        /// 静态初始化  
        /// </summary>  
        static NetCache()
        {
            try
            {
                // Outside a request, such as on a background thread, HttpContext.Current is null,
                // so the runtime cache is used instead; both give the application's shared cache.
                HttpContext context = HttpContext.Current;
                if (context == null)
                {
                    _cache = System.Web.HttpRuntime.Cache;
                }
                else
                {
                    _cache = context.Cache;
                }
            }
            catch
            {
            }
            // Assigned after the try block, so it is set even when the cache lookup throws.
            Factor = 1;
        }

        /// <summary>  
        /// 重新设置缓存强度系数  
        /// </summary>  
        /// <param name="cacheFactor"></param>  
        public static void ReSetFactor(int cacheFactor)
        {
            try
            {
                Factor = cacheFactor;
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 根据缓存强度系数计算秒数  
        /// </summary>  
        /// <param name="seconds"></param>  
        /// <returns></returns>  
        public static int SecondFactorCalculate(int seconds)
        {
            try
            {
                // Multiplies by 0.2 and rounds, turning seconds into whole 5-second periods: 60
                // gives 12 and 13 gives 2.6, which rounds to 3. Math.Round uses banker's rounding,
                // so 12.5 gives 2 rather than 3.
                return Convert.ToInt32(Math.Round(seconds * SecondFactor));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>  
        /// 获得缓存的全部KEY集合  
        /// </summary>  
        /// <returns></returns>  
        public static System.Collections.ArrayList GetCacheKeys()
        {
            try
            {
                // Walks the live cache and copies each key into a new list, so the result is a
                // snapshot that later inserts or removals do not change.
                IDictionaryEnumerator CacheEnum = _cache.GetEnumerator();
                ArrayList al = new ArrayList();
                while (CacheEnum.MoveNext())
                {
                    al.Add(CacheEnum.Key);
                }

                return al;
            }
            catch
            {
                // Null here, rather than an empty list, means the enumeration failed, for example
                // because _cache was never bound.
                return null;
            }
        }

        /// <summary>  
        /// 获取对象  
        /// </summary>  
        /// <param name="key"></param>  
        /// <returns></returns>  
        public static object Get(string key)
        {
            try
            {
                // The indexer yields null for a key that is absent or has already expired.
                return _cache[key];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>  
        /// 获取指定Key的缓存  
        /// </summary>  
        /// <param name="key"></param>  
        /// <returns></returns>  
        public static List<T> GetList<T>(string key) where T : new()
        {
            try
            {
                // The as cast yields null both for a missing key and for an entry of another type,
                // so callers cannot tell the two apart.
                return Get(key) as List<T>;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>  
        /// 获取指定Key的缓存  
        /// </summary>  
        /// <param name="key"></param>  
        /// <returns></returns>  
        public static T GetModel<T>(string key) where T : new()
        {
            try
            {
                // For a class type T, a missing key casts to null and is returned as null. An
                // entry of another type throws and falls through to a new T(). For a struct T,
                // unboxing null also throws, so a missing key gives new T().
                return (T)Get(key);
            }
            catch
            {
                return new T();
            }
        }

        /// <summary>  
        /// 将指定的Key,Value及加入缓存时间存放到缓存中  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="obj"></param>  
        /// <param name="minute"></param>  
        public static void InsertTempCacheRelative(string key, object obj, double minute)
        {
            try
            {
                // The null literal matches the CacheDependency overload, not the enum priority
                // one, so this call ends with no dependency and Normal priority.
                InsertTempCacheRelative(key, obj, minute, null);
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 将指定的Key,Value及加入缓存时间存放到缓存中  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="obj"></param>  
        /// <param name="minute"></param>  
        /// <param name="priority">存放时优先级</param>  
        public static void InsertTempCacheRelative(string key, object obj, double minute, System.Web.Caching.CacheItemPriority priority)
        {
            try
            {
                // Passes a null dependency and keeps the caller's priority.
                InsertTempCacheRelative(key, obj, minute, null, priority);
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 将指定的Key,Value及加入缓存时间存放到缓存中  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="obj"></param>  
        /// <param name="minute"></param>  
        /// <param name="dep">缓存依赖</param>  
        public static void InsertTempCacheRelative(string key, object obj, double minute, System.Web.Caching.CacheDependency dep)
        {
            try
            {
                InsertTempCacheRelative(key, obj, minute, dep, System.Web.Caching.CacheItemPriority.Normal);
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 将指定的Key,Value及加入缓存时间存放到缓存中  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="obj"></param>  
        /// <param name="minute"></param>  
        /// <param name="dep"></param>  
        /// <param name="priority"></param>  
        public static void InsertTempCacheRelative(string key, object obj, double minute, System.Web.Caching.CacheDependency dep, System.Web.Caching.CacheItemPriority priority)
        {
            try
            {
                // A null value stores nothing and leaves any existing entry under the key in
                // place.
                if (obj != null)
                {
                    InitTempCacheRelative(key, obj, minute, dep, priority);
                }
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 将指定的Key,Value及缓存绝对时间存放到缓存中  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="obj"></param>  
        /// <param name="minute"></param>  
        public static void InsertTempCacheAbsolute(string key, object obj, double minute)
        {
            try
            {
                if (obj != null)
                {
                    // Uses no dependency and Normal priority, the same defaults as the short
                    // relative overload.
                    InitTempCacheAbsolute(key, obj, minute, null, System.Web.Caching.CacheItemPriority.Normal);
                }
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 将指定的Key,Value及缓存绝对时间存放到缓存中  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="obj"></param>  
        /// <param name="minute"></param>  
        /// <param name="dep"></param>  
        /// <param name="priority"></param>  
        public static void InsertTempCacheAbsolute(string key, object obj, double minute, System.Web.Caching.CacheDependency dep, System.Web.Caching.CacheItemPriority priority)
        {
            try
            {
                if (obj != null)
                {
                    InitTempCacheAbsolute(key, obj, minute, dep, priority);
                }
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 无限时间存放到缓存中  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="obj"></param>  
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
        /// 无限时间存放到缓存中  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="obj"></param>  
        /// <param name="dep"></param>  
        public static void InsertForeverCache(string key, object obj, System.Web.Caching.CacheDependency dep)
        {
            try
            {
                if (obj != null)
                {
                    // Entries without expiration get High priority, so under memory pressure the
                    // cache drops them later than Normal ones.
                    InitForeverCache(key, obj, dep, System.Web.Caching.CacheItemPriority.High);
                }
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 清除所有缓存  
        /// </summary>  
        public static void Clear()
        {
            try
            {
                IDictionaryEnumerator CacheEnum = _cache.GetEnumerator();
                ArrayList al = new ArrayList();
                while (CacheEnum.MoveNext())
                {
                    al.Add(CacheEnum.Key);
                }

                // Keys are removed from the copied list, not from the enumerator, so removal does
                // not happen while the cache is being walked.
                foreach (string key in al)
                {
                    _cache.Remove(key);
                }
            }
            catch
            {
            }
        }

        /// <summary>  
        ///  按模式清除Key  
        /// </summary>  
        /// <param name="pattern"></param>  
        public static void RemoveByPattern(string pattern)
        {
            try
            {
                IDictionaryEnumerator CacheEnum = _cache.GetEnumerator();
                // IsMatch finds the pattern anywhere in the key unless it is anchored: "user"
                // removes both "UserList" and "currentuser", because case is ignored.
                Regex r = new Regex(pattern, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
                while (CacheEnum.MoveNext())
                {
                    if (r.IsMatch(CacheEnum.Key.ToString()))
                    {
                        _cache.Remove(CacheEnum.Key.ToString());
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 溢出单个Key  
        /// </summary>  
        /// <param name="key"></param>  
        public static void Remove(string key)
        {
            try
            {
                // Removing a key that is absent has no effect.
                _cache.Remove(key);
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 按策略将无限时间的缓存数据放入Cache  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="CacheModel"></param>  
        /// <param name="dep"></param>  
        /// <param name="priority"></param>  
        private static void InitForeverCache(object key, object CacheModel, object dep, System.Web.Caching.CacheItemPriority priority)
        {
            try
            {
                // Insert replaces any existing entry with the same key. The dep parameter is typed
                // object, so anything that is not a CacheDependency becomes null here.
                _cache.Insert(key.ToString(), CacheModel, dep as System.Web.Caching.CacheDependency, System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, priority, new System.Web.Caching.CacheItemRemovedCallback(RefreshForeverCacheCallback));
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 无限期缓存回调函数  
        /// </summary>  
        private static void RefreshForeverCacheCallback(object key, object CacheModel, CacheItemRemovedReason reason)
        {
            try
            {
                // Only the Expired reason re-inserts the value. Entries removed explicitly, by a
                // changed dependency, or as Underused under memory pressure stay removed.
                bool Expired = reason == CacheItemRemovedReason.Expired;
                if (Expired)
                {
                    //刷新完整的缓存  
                    InitForeverCache(key, CacheModel, null, System.Web.Caching.CacheItemPriority.High);
                }
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 将对象加入缓存  
        /// 相对过期  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="CacheModel"></param>  
        /// <param name="TempTime"></param>  
        /// <param name="dep"></param>  
        /// <param name="priority"></param>  
        private static void InitTempCacheRelative(object key, object CacheModel, double TempTime, object dep, System.Web.Caching.CacheItemPriority priority)
        {
            try
            {
                // A zero or negative time falls back to 10 minutes: a minute of 0 gives a
                // 10-minute sliding window.
                if (TempTime <= 0)
                {
                    TempTime = 10;
                }

                // Sliding expiration restarts the window on each read, so an entry read every few
                // minutes with a 10-minute window never expires.
                _cache.Insert(key.ToString(), CacheModel, dep as System.Web.Caching.CacheDependency, System.Web.Caching.Cache.NoAbsoluteExpiration, System.TimeSpan.FromMinutes(TempTime), priority, new System.Web.Caching.CacheItemRemovedCallback(RefreshTempCacheCallback));
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 缓存中插入代价可浮动的缓存绝对过期  
        /// </summary>  
        /// <param name="key"></param>  
        /// <param name="CacheModel"></param>  
        /// <param name="TempTime"></param>  
        /// <param name="dep"></param>  
        /// <param name="priority"></param>  
        private static void InitTempCacheAbsolute(object key, object CacheModel, double TempTime, object dep, System.Web.Caching.CacheItemPriority priority)
        {
            try
            {
                // Unlike the relative path, the time is not clamped: 0 or a negative value gives
                // an expiry moment that is already reached. TimeSpan.Zero means no sliding
                // expiration, so reads do not extend the deadline.
                _cache.Insert(key.ToString(), CacheModel, dep as System.Web.Caching.CacheDependency, System.DateTime.Now.AddMinutes(TempTime), System.TimeSpan.Zero, priority, new System.Web.Caching.CacheItemRemovedCallback(RefreshTempCacheCallback));
            }
            catch
            {
            }
        }

        /// <summary>  
        /// 临时缓存回调函数  
        /// </summary>  
        private static void RefreshTempCacheCallback(object key, object CacheModel, CacheItemRemovedReason reason)
        {

        }
    }
}
