/*
 * Wraps a native device driver library, choosing at every call between the 32-bit and 64-bit DLL
 * exports by Environment.Is64BitProcess. The constructor creates one native instance, registering
 * a managed callback through which the driver reports device connect and disconnect events, and
 * stores the returned handle. Instance methods pass that handle to the native exports and throw
 * InvalidOperationException if it is zero. Dispose or the finalizer destroys the handle once,
 * after which instance calls throw. The static usage-tracking property needs no instance and maps
 * a bool onto a native uint flag.
 */
using System;
using System.Runtime.InteropServices;
using GALNENIA.SpeechAir.Common;

namespace GALNENIA.SpeechAir.Common.Device
{
    /** Physical device tracking class. Acts as C# wrapper and proxy for the GALNENIA.SpeechAir.Device native DLL driver.
     */
    internal class NativeLibrary : IDisposable
    {
        #region nested_classes

        // device callback prototype
        // NOTE: make sure all types are blitable specified here and in unmanaged code - otherwise things will bite you if unaligned.
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public delegate void DeviceCallback(DeviceEvent eventId, uint instanceId, string rootPath);

        #endregion // nested_classes

        #region DeviceEvent

        /// <summary>
        /// Device callback event IDs.<para/>
        /// NOTE: eventId param in the DeviceCallback callback.
        /// </summary>
        internal enum DeviceEvent : uint
        {
            /// <summary>Connected:
            /// instanceId - device equipment type ID (product Line & Family)
            /// rootPath - device UNC path (disk root path)
            /// </summary>
            Connected = 1,

            /// <summary>Disconnected:
            /// instanceId - device equipment type ID (product Line & Family)
            /// rootPath - device UNC path (disk root path)
            /// </summary>
            Disconnected = 2,
        }

        #endregion // DeviceEvent

        #region Fields

        /// <summary>
        /// Static so that both instances and the static AnonymousUsageTracking property, which has
        /// no instance state, can log through it.
        /// </summary>
        private static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        /// <summary>
        /// Set after the first Dispose run completes, so Dispose and the finalizer release the
        /// native instance at most once.
        /// </summary>
        private bool disposedValue; // To detect redundant calls
        /// <summary>
        /// Keeps the delegate handed to native code reachable from this object; a function pointer
        /// marshaled from a delegate does not keep that delegate alive, so native callbacks would
        /// reach a collected delegate if nothing referenced it.
        /// </summary>
        private DeviceCallback _DeviceCallbackRef;

        // this is a native library instance pointer:
        // default is NULL
        private System.IntPtr _NativeInstancePtr = System.IntPtr.Zero;


        #endregion // Fields

        #region native_imports

        /// <summary>
        /// Every export is imported from both the 32-bit and the 64-bit DLL under the same entry
        /// point; since DllImport resolves a library only at first call, and each wrapper below
        /// calls only the variant matching process bitness, only the matching DLL gets loaded.
        /// </summary>
        [DllImport("GALNENIA.SpeechAir.Device32.dll", EntryPoint = "CreateInstance", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr CreateInstance32(DeviceCallback callback);

        [DllImport("GALNENIA.SpeechAir.Device64.dll", EntryPoint = "CreateInstance", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr CreateInstance64(DeviceCallback callback);


        [DllImport("GALNENIA.SpeechAir.Device32.dll", EntryPoint = "DestroyInstance", CallingConvention = CallingConvention.Cdecl)]
        private static extern void DestroyInstance32(System.IntPtr instance);

        [DllImport("GALNENIA.SpeechAir.Device64.dll", EntryPoint = "DestroyInstance", CallingConvention = CallingConvention.Cdecl)]
        private static extern void DestroyInstance64(System.IntPtr instance);


        [DllImport("GALNENIA.SpeechAir.Device32.dll", EntryPoint = "GetLFHNumber", CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt16 GetLFHNumber32(System.IntPtr instance, uint deviceInstanceId);

        [DllImport("GALNENIA.SpeechAir.Device64.dll", EntryPoint = "GetLFHNumber", CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt16 GetLFHNumber64(System.IntPtr instance, uint deviceInstanceId);


        [DllImport("GALNENIA.SpeechAir.Device32.dll", EntryPoint = "GetAnonymousUsageTracking", CallingConvention = CallingConvention.Cdecl)]
        private static extern uint GetAnonymousUsageTracking32();

        [DllImport("GALNENIA.SpeechAir.Device64.dll", EntryPoint = "GetAnonymousUsageTracking", CallingConvention = CallingConvention.Cdecl)]
        private static extern uint GetAnonymousUsageTracking64();


        [DllImport("GALNENIA.SpeechAir.Device32.dll", EntryPoint = "SetAnonymousUsageTracking", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetAnonymousUsageTracking32(uint newValue);

        [DllImport("GALNENIA.SpeechAir.Device64.dll", EntryPoint = "SetAnonymousUsageTracking", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetAnonymousUsageTracking64(uint newValue);


        /// <summary>
        /// CharSet.Unicode marshals serial and firmwareVersion as UTF-16 strings, whereas the
        /// callback's rootPath is declared Ansi.
        /// </summary>
        [DllImport("GALNENIA.SpeechAir.Device32.dll", EntryPoint = "DeviceConnected", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DeviceConnected32(System.IntPtr instance, int LFH, string serial, string firmwareVersion);

        [DllImport("GALNENIA.SpeechAir.Device64.dll", EntryPoint = "DeviceConnected", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DeviceConnected64(System.IntPtr instance, int LFH, string serial, string firmwareVersion);


        [DllImport("GALNENIA.SpeechAir.Device32.dll", EntryPoint = "TrackCallCount", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void TrackCallCount32(System.IntPtr instance, string eventName);

        [DllImport("GALNENIA.SpeechAir.Device64.dll", EntryPoint = "TrackCallCount", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void TrackCallCount64(System.IntPtr instance, string eventName);


        #endregion // native_imports

        #region ctor

        /// <summary>
        /// Device tracking DLL wrapper object.
        /// </summary>
        /// <param name="callback">Callback route for notifications.</param>
        public NativeLibrary(DeviceCallback callback)
        {
            SDKLog.Enter(logger, "NativeLibrary");

            // Bitness is logged because it decides which DLL every later call goes to.
            logger.Debug(Environment.Is64BitProcess ? "64 bit process" : "32 bit process");

            // If creation throws, no handle is stored; the finalizer can still run on the
            // half-built object, and it then finds a zero handle and skips destruction.
            CreateInstance(callback);
        }

        #region dispose

        protected virtual void Dispose(bool disposing)
        {
            SDKLog.Enter(logger, "Dispose", null, disposing);
            // Makes a second Dispose call a no-op instead of destroying the native instance again.
            if (!disposedValue)
            {
                // Managed references are cleared only on an explicit Dispose, because during
                // finalization other managed objects may already have been finalized.
                if (disposing)
                {
                    _DeviceCallbackRef = null;
                }

                // The native handle is released on both the Dispose and the finalizer path, as
                // unmanaged memory is not reclaimed by the GC; the zero check avoids
                // DestroyInstance's throw when construction never produced a handle.
                if (_NativeInstancePtr != System.IntPtr.Zero)
                    DestroyInstance();

                disposedValue = true;
            }
        }

        ~NativeLibrary()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // The native instance is already released, so running the finalizer later would only
            // repeat a guarded no-op.
            GC.SuppressFinalize(this);
        }
        #endregion // dispose

        #endregion // ctor

        #region native_calls

        private void CreateInstance(DeviceCallback callback)
        {
            SDKLog.Enter(logger, "CreateInstance");

            // Rejected before any native call, so the native library never receives a null
            // function pointer.
            if (callback == null)
                throw new System.ArgumentNullException(nameof(callback));

            // The delegate is marshaled to a function pointer the native instance will call on
            // device events; a zero return means the native side failed to create an instance.
            var nativeInstancePtr = System.Environment.Is64BitProcess ? CreateInstance64(callback) : CreateInstance32(callback);

            if (nativeInstancePtr == System.IntPtr.Zero)
                throw new System.InvalidOperationException("Failed to create native library instance");

            // Both fields are assigned only after success, so a failed create leaves the handle
            // zero and nothing to destroy.
            _DeviceCallbackRef = callback;
            _NativeInstancePtr = nativeInstancePtr;
        }

        private void DestroyInstance()
        {
            SDKLog.Enter(logger, "DestroyInstance");

            if (_NativeInstancePtr == System.IntPtr.Zero)
                throw new System.InvalidOperationException("INTERNAL ERROR: native library is called without instantiating");

            // Copying to a local separates the handle being destroyed from the field, which is
            // reset only after the native call returns.
            System.IntPtr instancePtr = _NativeInstancePtr;

            if (System.Environment.Is64BitProcess)
            {
                DestroyInstance64(instancePtr);
            }
            else
            {
                DestroyInstance32(instancePtr);
            }

            // Zeroing the handle makes every later instance method throw InvalidOperationException
            // rather than pass a freed pointer to native code.
            _NativeInstancePtr = System.IntPtr.Zero;
        }


        /// <summary>
        /// Returns device Line and Family UINT 16bit product ID.
        /// </summary>
        /// <param name="instanceId">Device instance ID.</param>
        /// <returns>Value reported by the native library.</returns>
        public UInt16 GetLFHNumber(uint instanceId)
        {
            SDKLog.Enter(logger, nameof(GetLFHNumber), null, instanceId);

            // Same guard as in DeviceConnected and TrackCallCount: calls after DestroyInstance or
            // on a failed instance fail in managed code.
            if (_NativeInstancePtr == System.IntPtr.Zero)
                throw new System.InvalidOperationException("INTERNAL ERROR: native library is called without instantiating");

            // instanceId is passed unchanged to the native lookup, and the 16-bit result is
            // returned as reported.
            var LFH = System.Environment.Is64BitProcess ? GetLFHNumber64(_NativeInstancePtr, instanceId) : GetLFHNumber32(_NativeInstancePtr, instanceId);

            logger.Debug($"{nameof(GetLFHNumber)} = {LFH}");

            return LFH;
        }

        #region device_usage_tracking

        // Anonymous device usage tracking property
        public static bool AnonymousUsageTracking
        {
            get
            {
                // Reads a process-wide native setting, so it works even when no NativeLibrary
                // instance exists.
                var value = System.Environment.Is64BitProcess ? GetAnonymousUsageTracking64() : GetAnonymousUsageTracking32();

                logger.Debug($"get_{nameof(AnonymousUsageTracking)} = {value}");
                // Any nonzero native value reads as enabled; for example 2 returns true, 0 returns
                // false.
                return value != 0 ? true : false;
            }

            set
            {
                // The setter writes exactly 1 for true and 0 for false, so the native side only
                // ever receives these two values from here.
                logger.Debug($"put_{nameof(AnonymousUsageTracking)} = {value}");

                // seting to reasonable values...
                uint v = value ? 1U : 0U;
                if (System.Environment.Is64BitProcess)
                {
                    SetAnonymousUsageTracking64(v);
                }
                else
                {
                    SetAnonymousUsageTracking32(v);
                }
            }
        }

        // reports a connected device with its S/N and FW version
        public void DeviceConnected(int LFH, string serial, string firmwareVersion)
        {
            // serial and firmwareVersion are forwarded without checks; only the instance handle is
            // validated.
            if (_NativeInstancePtr == System.IntPtr.Zero)
                throw new System.InvalidOperationException("INTERNAL ERROR: native library is called without instantiating");

            if (System.Environment.Is64BitProcess)
            {
                DeviceConnected64(_NativeInstancePtr, LFH, serial, firmwareVersion);
            }
            else
            {
                DeviceConnected32(_NativeInstancePtr, LFH, serial, firmwareVersion);
            }
        }

        // track certain events
        public void TrackCallCount(string eventName)
        {
            // eventName is passed straight to the native instance, which does the counting; this
            // wrapper keeps no counts of its own.
            if (_NativeInstancePtr == System.IntPtr.Zero)
                throw new System.InvalidOperationException("INTERNAL ERROR: native library is called without instantiating");

            if (System.Environment.Is64BitProcess)
            {
                TrackCallCount64(_NativeInstancePtr, eventName);
            }
            else
            {
                TrackCallCount32(_NativeInstancePtr, eventName);
            }
        }

        #endregion // device_usage_tracking

        #endregion // native_calls
    }
}
