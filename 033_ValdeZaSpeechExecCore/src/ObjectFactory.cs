using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace ValdeZa.SpeechExec.Core
{
    /// <summary>
    /// This is the class base for any singleton implementation
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class ObjectFactory
    {
        /// <summary>
        /// Collection of created adn registered objects; worker threads (the health scans, for one) look up and register
        /// at the same time, so the methods that may register run one at a time.
        /// </summary>
        private static Dictionary<Type, object> _objects = new Dictionary<Type, object>();

        /// <summary>
        /// Determines whether we have an instance with the specific type
        /// </summary>
        /// <typeparam name="T">A type</typeparam>
        /// <returns>True - found; False - not found</returns>
        public static bool ContainsInstance<T>()
        {
            Type type = typeof(T);
            return _objects.ContainsKey(type);
        }

        /// <summary>
        /// Determines whether we have an instance with the specific type
        /// </summary>
        /// <param name="type">A type</param>
        /// <returns>True - found; False - not found</returns>
        public static bool ContainsInstance(Type type)
        {
            return _objects.ContainsKey(type);
        }

        /// <summary>
        /// Gets an instance of type T, registers it if registerInstance is true and paramsForConstructor is not null, otherwise it tries to get a registered parameter  
        /// </summary>
        /// <typeparam name="T">A type of object to look for</typeparam>
        /// <param name="registerInstance">Register instance after construction</param>
        /// <param name="paramsForConstructor">Constructor parameters</param>
        /// <returns>An instance of the specific type if found and constructed/register instance, otherwise null</returns>
        public static T GetInstance<T>(bool registerInstance, params object[] paramsForConstructor)
        {
            return GetInstance<T, T>(registerInstance, paramsForConstructor);
        }

        /// <summary>
        /// As GetInstance&lt;T&gt;(false, ...): a registered instance, else a new one that is not registered.
        /// </summary>
        public static T GetInstance<T>(params object[] paramsForConstructor)
        {
            return GetInstance<T, T>(false, paramsForConstructor);
        }

        /// <summary>
        /// As GetInstance&lt;T, RealType&gt;(false, ...): a registered instance, else a new one that is not registered.
        /// </summary>
        public static T GetInstance<T, RealType>(params object[] paramsForConstructor) where RealType : T
        {
            return GetInstance<T, RealType>(false, paramsForConstructor);
        }

        /// <summary>
        /// Gets an instance of type T, registers it if registerInstance is true and paramsForConstructor is not null, otherwise it tries to get a registered parameter  
        /// </summary>
        /// <typeparam name="T">A type of object to look for</typeparam>
        /// <param name="registerInstance">Register instance after construction</param>
        /// <param name="paramsForConstructor">Constructor parameters</param>
        /// <returns>An instance of the specific type if found and constructed/register instance, otherwise null</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static T GetInstance<T, RealType>(bool registerInstance, params object[] paramsForConstructor) where RealType : T
        {
            Type type = typeof(T);
            // Only a registered instance is reused; without registration every call builds a new
            // object, so these calls do not give a singleton.
            if (!_objects.ContainsKey(type))
            {
                // The registry is keyed by the requested type T, so a RealType implementation is
                // later returned for T, not for RealType.
                object instance = Activator.CreateInstance(typeof(RealType), paramsForConstructor);
                if (registerInstance)
                    RegisterInstance(type, instance);
                return (T)instance;
            }

            // The cast throws InvalidCastException if the instance registered under T is not
            // assignable to T.
            return ((T)_objects[type]);
        }

        /// <summary>
        /// Gets an instance of type tType, registers it if registerInstance is true and paramsForConstructor is not null, otherwise it tries to get a registered parameter  
        /// </summary>
        /// <param name="registerInstance">Register instance after construction</param>
        /// <param name="tType">A type of object to look for</param>
        /// <param name="paramsForConstructor">Constructor parameters</param>
        /// <returns>An instance of the specific type if found and constructed/register instance, otherwise null</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static object GetInstance(bool registerInstance, Type tType, params object[] paramsForConstructor)
        {
            if (!_objects.ContainsKey(tType))
            {
                object instanceObject = Activator.CreateInstance(tType, paramsForConstructor);
                if (registerInstance)
                    RegisterInstance(tType, instanceObject);
                return instanceObject;
            }

            return _objects[tType];
        }

        /// <summary>
        /// Registers an instance so we can refer to it
        /// </summary>
        /// <typeparam name="T">A type</typeparam>
        /// <param name="instance">An instance of type T</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void RegisterInstance(Type type, object instance)
        {
            // Remove before Add makes registration overwrite, so registering twice replaces the
            // instance and never throws on a duplicate key.
            _objects.Remove(type);
            _objects.Add(type, instance);
        }

        public static void RegisterInstance<T>(T instance)
        {
            RegisterInstance(typeof(T), instance);
        }

        /// <summary>
        /// Unregisters an instance of specified type
        /// </summary>
        /// <param name="type">Instance type</param>
        public static void UnregisterInstance(Type type)
        {
            if (_objects.ContainsKey(type))
            {
                _objects.Remove(type);
            }
        }

        /// <summary>
        /// Unregisters an instance of specified type
        /// </summary>
        /// <param name="instance">Instance type</param>
        public static void UnregisterInstance<T>(T instance)
        {
            // The key is the static type T, not the runtime type of the instance, and the instance
            // itself is never compared.
            if (_objects.ContainsKey(typeof(T)))
            {
                _objects.Remove(typeof(T));
            }
        }

        /// <summary>
        /// Clears the object factory
        /// </summary>
        public static void Clear()
        {
            _objects.Clear();
        }
    }
}
