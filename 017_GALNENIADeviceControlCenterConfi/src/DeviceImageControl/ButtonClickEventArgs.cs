namespace GALNENIA.DeviceControlCenter.Configuration.DeviceImageControl
{
    using System;

    /// <summary>
    /// EventArgs for button click event in <see cref="DeviceImageControl"/>
    /// </summary>
    public class ButtonClickEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the button id.
        /// </summary>
        public string ButtonId { get; set; }

        /// <summary>
        /// Gets or sets the event id.
        /// </summary>
        public string EventId { get; set; }
    }
}
