using System;
using GALNENIA.DeviceControlCenter.Common;

namespace GALNENIA.DeviceControlCenter.Configuration.DeviceImageControl
{
    /// <summary>
    /// Delegate definition for button click handling
    /// </summary>
    /// <param name="sender">sender of event</param>
    /// <param name="e">button click event data</param>
    public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);
}
