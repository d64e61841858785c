/*
 * Code-behind for the device information window; it only loads the XAML layout and adds no
 * behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace GALNENIA.SpeechAir.Management
{
    /// <summary>
    /// デバイス情報ウィンドウ
    /// </summary>
    public partial class DeviceInfoWindow : GALNENIA.Common.UI.WindowBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceInfoWindow()
        {
            InitializeComponent();
        }
    }
}
