/*
 * Wraps MemoryCache.Default in a read-through cache: each call checks the key, and on a miss runs
 * the caller's populate delegate, stores the result under a policy, and returns it. Both
 * GetCacheItem overloads take the same static lock and re-check the key inside it, so two
 * concurrent misses run the delegate only once. The first overload takes the expiry values
 * directly; the second turns a TimeSpan and an ExpirationTimeType into a policy and can skip the
 * cache altogether. Both build their policy through CreatePolicy.
 */
using System;
using System.Runtime.Caching;

namespace DBUtility.Common
{
    /// <summary>
    /// 基于MemoryCache的缓存操作辅助类
    /// </summary>
    public static class MemoryCacheHelper
    {
        /// <summary>
        /// One lock is shared by every key and by both overloads, so a slow populate for one key
        /// holds up a miss on any other key until it returns.
        /// </summary>
        static readonly object _locker = new object();

        /// <summary>
        /// 获取当前应用程序指定CacheKey的Cache值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="cachePopulate">缓存不存在时执行的委托</param>
        /// <param name="slidingExpiration">滑动过期(可空)</param>
        /// <param name="absoluteExpiration">绝对过期(可空，滑动过期与绝对过期只能存其一)</param>
        /// <returns></returns>
        public static T GetCacheItem<T>(string key, Func<T> cachePopulate, TimeSpan? slidingExpiration = null, DateTime? absoluteExpiration = null)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("CacheKey-MemoryCacheHelper");
            if (cachePopulate == null)
                throw new ArgumentNullException("Func<T> cachePopulate-MemoryCacheHelper");
            // This check runs before the cache is read, so a call with neither expiry value throws
            // even when the key is already cached.
            if (slidingExpiration == null && absoluteExpiration == null)
                throw new ArgumentException("Either a sliding expiration or absolute must be provided.");

            if (MemoryCache.Default.Get(key) == null)
            {
                lock (_locker)
                {
                    // Checked again under the lock because another thread may have filled the key
                    // while this one waited.
                    if (MemoryCache.Default.Get(key) == null)
                    {
                        var value = cachePopulate();
                        // A null result is returned without being stored, so the next call for
                        // this key runs cachePopulate again.
                        if (value == null)
                            return value;
                        var item = new CacheItem(key, value);
                        var policy = CreatePolicy(slidingExpiration, absoluteExpiration);

                        MemoryCache.Default.Add(item, policy);
                    }
                }
            }

            // If the stored object is not a T, for example when the same key was cached with
            // another type, default(T) comes back instead of throwing a cast error.
            return (MemoryCache.Default.Get(key) is T) ? (T)MemoryCache.Default.Get(key) : default(T);
        }

        public static T GetCacheItem<T>(string key, Func<T> cachePopulate, TimeSpan expirationTime, ExpirationTimeType expirationTimeType, bool enabledCache = true)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("CacheKey-MemoryCacheHelper");
            if (cachePopulate == null)
                throw new ArgumentNullException("Func<T> cachePopulate-MemoryCacheHelper");

            // With enabledCache false the cache is neither read nor written, and cachePopulate
            // runs on every call.
            if (enabledCache)
            {
                if (MemoryCache.Default.Get(key) == null)
                {
                    lock (_locker)
                    {
                        if (MemoryCache.Default.Get(key) == null)
                        {
                            Console.WriteLine("出发-出发-出发");

                            var value = cachePopulate();
                            if (value == null)
                                return value;
                            var item = new CacheItem(key, value);

                            CacheItemPolicy policy;

                            //绝对过期
                            if (expirationTimeType == ExpirationTimeType.AbsoluteExpirationTimeType)
                            {
                                // The deadline is now plus expirationTime, taken when the value is
                                // stored; for example, a 10-minute span stored at 08:00 expires at
                                // 08:10 however often it is read.
                                policy = CreatePolicy(null, DateTime.Now.Add(expirationTime));
                            }
                            //滑动过期
                            else if (expirationTimeType == ExpirationTimeType.SlidingExpirationTimeType)
                            {
                                policy = CreatePolicy(expirationTime, null);
                            }
                            //永远不会过期
                            else
                            {
                                // Any other enum value, including an undefined one such as 0,
                                // gives a sliding expiration of TimeSpan.Zero, which MemoryCache
                                // treats as no sliding expiration; with no absolute time set
                                // either, the entry does not expire.
                                policy = CreatePolicy(TimeSpan.Zero, null);
                            }
                            MemoryCache.Default.Add(item, policy);
                        }
                    }
                }

                return (MemoryCache.Default.Get(key) is T) ? (T)MemoryCache.Default.Get(key) : default(T);
            }
            else
            {
                return cachePopulate();
            }      
        }
        private static CacheItemPolicy CreatePolicy(TimeSpan? slidingExpiration, DateTime? absoluteExpiration)
        {
            if (slidingExpiration == null && absoluteExpiration == null)
                throw new ArgumentException("Either a sliding expiration or absolute must be provided.");
            CacheItemPolicy policy = new CacheItemPolicy();

            // When both values are given, only the sliding one is applied and the absolute one is
            // ignored.
            if (slidingExpiration != null)
            {
                policy.SlidingExpiration = slidingExpiration.Value;
            }
            else if (absoluteExpiration != null)
            {
                policy.AbsoluteExpiration = absoluteExpiration.Value;
            }
            policy.Priority = CacheItemPriority.Default;

            return policy;
        }

        /// <summary>
        /// 过期时间类型
        /// </summary>
        public enum ExpirationTimeType
        {
            /// <summary>
            /// Values start at 1, so default(ExpirationTimeType), which is 0, matches neither
            /// member and falls to the no-expiry branch above.
            /// </summary>
            SlidingExpirationTimeType = 1,
            AbsoluteExpirationTimeType = 2
        }
    }
}
