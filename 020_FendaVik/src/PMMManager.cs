/*
 * Wraps a native manager created by Native.createPMMManager and exposes pairing-state changes as
 * the PairingStateChanged event. raisePairingStateChangedEvent is the public way in: it hands the
 * new state and an opaque user-data pointer to every subscriber. Disposing detaches the native
 * event handler, destroys the native manager, and clears the pointer, in that order.
 */
using System;
using System.Runtime.ExceptionServices;

namespace FendaVik
{
    public class PMMManager : System.IDisposable
    {
        /// <summary>
        /// pUserData is passed to subscribers unchanged; this class never reads it.
        /// </summary>
        public delegate void ParingStateChangeDelegate(PMMPairingState newState, IntPtr pUserData);
        public event ParingStateChangeDelegate PairingStateChanged;
        private unsafe Normenex.Capture.Internal.IPMMManager* _pm;
        private PMMExceptionMapper pm_exceptionMapper = null;
        private LoggerBridgeManaged _loggerBridge;
        public unsafe PMMManager()
        {

            pm_exceptionMapper = new PMMExceptionMapper();
            this._pm = (Normenex.Capture.Internal.IPMMManager*)(void*)Normenex.Capture.Internal.Native.createPMMManager();
        }

        private unsafe void DisposeUnmanaged()
        {
            // The handler is unset before the manager is destroyed, and the field is zeroed
            // afterwards, so a second Dispose passes a null pointer to destroyPMMManager.
            Normenex.Capture.Internal.Native.unset_UnmanagedNativeEventHandler();
            Normenex.Capture.Internal.Native.destroyPMMManager((IntPtr)(void*)this._pm);
            this._pm = default(Normenex.Capture.Internal.IPMMManager*);
        }

        protected void raise_PairingStateChanged(PMMPairingState newState , IntPtr pUserData)
        {
            // The event is copied to a local before the null check, so a subscriber removed by
            // another thread between the check and the call cannot make the invocation null.
            ParingStateChangeDelegate paringStateChangedEvent = null;
            paringStateChangedEvent = PairingStateChanged;
            if (paringStateChangedEvent != null)
            {
                paringStateChangedEvent(newState, pUserData);

            }
        }

        /// <summary>
        /// With no subscribers this call does nothing.
        /// </summary>
        public void raisePairingStateChangedEvent(PMMPairingState newState, IntPtr pUserData)
        {
            raise_PairingStateChanged(newState, pUserData);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeUnmanaged();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
