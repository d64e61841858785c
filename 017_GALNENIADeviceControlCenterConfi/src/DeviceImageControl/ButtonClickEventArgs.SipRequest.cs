using System;
using GALNENIA.DeviceControlCenter.Common;

namespace GALNENIA.DeviceControlCenter.Configuration.DeviceImageControl
{
    /// <summary>
    /// Event data for Button click events
    /// </summary>
    public class ButtonClickEventArgs : EventArgs
    {
        /// <summary>
        /// create a new instance
        /// </summary>
        /// <param name="useSip">is the button wanting a Sip</param>
        public ButtonClickEventArgs(bool useSip)
        {
            // The value is fixed at construction; the private setter keeps handlers from changing
            // it while the event is raised.
            UseSip = useSip;
        }

        /// <summary>
        /// Does the requesting button wish a sip
        /// </summary>
        public bool UseSip { get; private set; }
    }
}
