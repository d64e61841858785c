namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>The windows of the Device Control Center: the common modal window base.</summary>
    public class WindowBase : GALNENIA.Common.UI.WindowBase
    {
    }

    /// <summary>The pages of the configuration window: the common page base.</summary>
    public class PageBase : GALNENIA.Common.UI.PageBase
    {
    }
}
