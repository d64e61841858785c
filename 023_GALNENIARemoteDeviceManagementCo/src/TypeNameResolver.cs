/*
 * Looks up a type by its full name across all assemblies loaded in the current AppDomain. It
 * caches each type it finds, along with flags for whether the type has a public string constructor
 * and a public parameterless one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GALNENIA.RemoteDeviceManagement.Common
{
  public static class TypeNameResolver
  {
    static Dictionary<String, TypeInfo> _TypeCache = new Dictionary<string, TypeInfo>();

    public class TypeInfo
    {
      public TypeInfo(Type type)
      {
        this.Type = type;
        this.HasStringConstructor = null != this.Type.GetConstructor(new[] { typeof(String) });
        this.HasNoParameterConstructor = null != this.Type.GetConstructor(new Type[0]);
      }

      public Type Type { get; private set; }
      public Boolean HasStringConstructor { get; private set; }
      public Boolean HasNoParameterConstructor { get; private set; }
    }

    public static bool TryFindByName(String typeName, out TypeInfo typeInfo)
    {
      // The whole lookup holds the lock. Only hits are cached, so a missing name scans every
      // assembly again on each call and leaves typeInfo null.
      lock (_TypeCache)
      {
        if (_TypeCache.TryGetValue(typeName, out typeInfo))
        {
          return true;
        }

        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
          Type type = assembly.GetType(typeName);
          if (null != type)
          {
            typeInfo = new TypeInfo(type);
            _TypeCache[typeName] = typeInfo;
            return true;
          }
        }
      }

      return false;
    }
  }
}
