/*
 * Adapts a managed INotifySink for the native notification layer. GetNativeNotifySink hands out
 * the native sink pointer. Each On method receives one notification in native form and calls the
 * matching INotifySink method directly, on the calling thread. Character pointers are converted to
 * managed strings first, and all other values pass through unchanged. Dispose destroys the native
 * sink and clears the pointer.
 */
using System;
using System.Runtime.ExceptionServices;

namespace FendaVik
{
    public class NotifySinkBridgeManaged : System.IDisposable
    {
        private unsafe NotifySink* _internalNotifySink;
        private INotifySink _notifySinkNative;
        private unsafe void DisposeUnmanaged()
        {
            // destroyNotifySink is called only when a pointer is held, and the field is zeroed
            // afterwards, so a second Dispose makes no native call.
            NotifySink* notifySink = this._internalNotifySink != default(NotifySink*) ? (NotifySink*)((void*)Normenex.Capture.Internal.Native.destroyNotifySink((IntPtr)(void*)this._internalNotifySink)) : default(NotifySink*);
            this._internalNotifySink = default(NotifySink*);
        }
        public unsafe NotifySink* GetNativeNotifySink()
        {
            return this._internalNotifySink;
        }

        /// <summary>
        /// Every forwarder calls the wrapped sink with no null check and no try/catch, so the sink
        /// must be set before any notification arrives, and an exception thrown by the sink goes
        /// straight back to the caller.
        /// </summary>
        public void OnPosition(int position)
        {
            this._notifySinkNative.OnPosition(position);
        }
        public void OnLength(int length)
        {
            this._notifySinkNative.OnLength(length);
        }
        public void OnLevel(int level)
        {
            this._notifySinkNative.OnLevel(level);
        }
        public void OnError(int error)
        {
            this._notifySinkNative.OnError(error);
        }
        public void OnState(FendaVik.State state)
        {
            this._notifySinkNative.OnState(state);
        }
        public void OnQuality(FendaVik.Quality quality)
        {
            this._notifySinkNative.OnQuality(quality);
        }
        public void OnEOS()
        {
            this._notifySinkNative.OnEOS();
        }
        public void OnBlockPlayed(long id)
        {
            this._notifySinkNative.OnBlockPlayed(id);
        }
        /// <summary>
        /// The name is read up to its null terminator, and a null pointer gives an empty string.
        /// INotifySink gives this callback an empty virtual body, so nothing happens unless the
        /// sink overrides it.
        /// </summary>
        public unsafe void OnDeviceStateChanged(char* deviceName, DeviceState state)
        {
            this._notifySinkNative.OnDeviceStateChanged(new string(deviceName), state);
        }
        public void OnAudioDeviceStateChanged(AudioDeviceState state, int deviceID)
        {
            this._notifySinkNative.OnAudioDeviceStateChanged(state, deviceID);
        }

        /// <summary>
        /// Same string conversion as OnDeviceStateChanged; the start and end positions in
        /// milliseconds are forwarded untouched.
        /// </summary>
        public unsafe void OnWakeUpWordDetected(char* wakeUpWord, int startPosMs, int endPosMs)
        {
            this._notifySinkNative.OnWakeUpWordDetected(new string(wakeUpWord), startPosMs, endPosMs);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DisposeUnmanaged();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
