/*
 * Wraps Cache so that Get and Clear run under one per-instance lock, so a value retrieval and a
 * clear never overlap across threads.
 */
using System;

namespace GALNENIA.RemoteDeviceManagement.Common
{
  public class ThreadSafeCache<TYPE> : Cache<TYPE>
  {
    private object _LockObject;

    public ThreadSafeCache(Func<TYPE> retrieveValueFunc, TimeSpan cacheExpirationTime) : base(retrieveValueFunc, cacheExpirationTime)
    {
      _LockObject = new object();
    }

    public override TYPE Get()
    {
      lock (_LockObject)
      {
        return base.Get();
      }
    }

    public override void Clear()
    {
      lock (_LockObject)
      {
        base.Clear();
      }
    }
  }
}
