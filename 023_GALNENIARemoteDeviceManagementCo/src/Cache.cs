/*
 * Holds one lazily loaded value that Get reloads through the supplied function once it expires.
 * Clear drops both the value and its timestamp, which forces a reload on the next Get.
 */
using GALNENIA.Common.Logger;
using System;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    public class Cache<TYPE>
    {
        public Cache(Func<TYPE> retrieveValueFunc, TimeSpan cacheExpirationTime)
        {
            _RetrieveValueFunc = retrieveValueFunc;
            _CacheExpirationTime = cacheExpirationTime;
        }

        public virtual TYPE Get()
        {
            Trace.LogEnter(nameof(Cache<TYPE>), "Get");
            // The age must strictly exceed the span, so with a five-minute span a Get exactly five
            // minutes after loading reuses the value. If the function throws, neither field
            // changes and the next call retries.
            if (!_CacheTime.HasValue || (DateTime.Now - _CacheTime) > _CacheExpirationTime)
            {
                Trace.LogEnter(nameof(Cache<TYPE>) + ".Get", "/retrieve");
                _CachedValue = _RetrieveValueFunc();
                _CacheTime = DateTime.Now;
            }

            return _CachedValue;
        }

        public virtual void Clear()
        {
            Trace.LogEnter(nameof(Cache<TYPE>), "Clear");
            _CacheTime = null;
            _CachedValue = default(TYPE);
        }

        private Func<TYPE> _RetrieveValueFunc;
        private TimeSpan _CacheExpirationTime;
        private TYPE _CachedValue = default(TYPE);
        private DateTime? _CacheTime = null;
    }
}
