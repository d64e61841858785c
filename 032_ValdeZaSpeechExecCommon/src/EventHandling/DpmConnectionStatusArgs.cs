/*
 * Carries a DPM device's connection state, device type text and QP capability to status listeners;
 * the constructor sets and logs all three, and they stay writable afterward.
 */
using System;

namespace ValdeZa.SpeechExec.Common.EventHandling
{
    /// <summary>
    /// Passed when sending status updates for a DPM device
    /// </summary>
    public class DpmConnectionStatusArgs
    {
        public DpmConnectionStatusArgs(bool isConnected, String deviceType, bool isQPCapable)
        {
            Trace.LogEnter("DpmConnectionStatusArgs", "DpmConnectionStatusArgs", "{0}, {1}, {2}", isConnected, deviceType, isQPCapable);
            IsConnected = isConnected;
            DeviceTypeString = deviceType;
            IsQPCapable = isQPCapable;
        }

        public bool IsConnected { get; set; }

        public String DeviceTypeString { get; set; }

        public bool IsQPCapable { get; set; }
    }
}
