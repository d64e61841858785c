/*
 * Holds the device details shown in the device information window. The constructor chooses the
 * device type's display name once from its numeric type. Serial number and firmware version are
 * set afterwards by whoever fills the model. Each setter passes its own name string to the base
 * class's SetValue along with the backing field.
 */
using System.Windows.Controls;
using System.Windows.Markup;
using GALNENIA.Common.UI;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Validation;

namespace GALNENIA.SpeechAir.Management
{
    /// <summary>
    /// デバイス情報ビューモデルクラス
    /// </summary>
    internal class DeviceInfoViewModel : NotifyPropertyChangedObjectBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="LFH">デバイス種別番号</param>
        public DeviceInfoViewModel(int LFH)
        {
            // Known type numbers map to localized resource names; any other value, e.g. 3000,
            // shows as "LFH 3000".
            switch (LFH)
            {
                case 1100:
                    this.DeviceTypeText = Management.Properties.Resources.DeviceInfoWindow_DeviceTypeText_1100;
                    break;
                case 2100:
                    this.DeviceTypeText = Management.Properties.Resources.DeviceInfoWindow_DeviceTypeText_2100;
                    break;
                default:
                    this.DeviceTypeText = string.Format("LFH {0}", LFH);
                    break;
            }
        }

        /// <summary>
        /// デバイス種別名
        /// </summary>
        #region string DeviceTypeText Plop
        private string _storageof_DeviceTypeText;
        /// <summary>
        /// The name string passed to SetValue matches the property name exactly, so renaming the
        /// property means renaming the string too.
        /// </summary>
        public string DeviceTypeText
        {
        	get { return this._storageof_DeviceTypeText; }
        	set { this.SetValue<string>(ref this._storageof_DeviceTypeText, value, "DeviceTypeText"); }
        }
        #endregion

        /// <summary>
        /// デバイスのシリアル番号
        /// </summary>
        #region string SerialNumber Plop
        private string _storageof_SerialNumer;
        /// <summary>
        /// Bindings refer to SerialNumer as spelled here, and the SetValue name string uses the
        /// same spelling.
        /// </summary>
        public string SerialNumer
        {
        	get { return this._storageof_SerialNumer; }
        	set { this.SetValue<string>(ref this._storageof_SerialNumer, value, "SerialNumer"); }
        }
        #endregion

        /// <summary>
        /// デバイスのファームウェアバージョン
        /// </summary>
        #region string FirmwareVersion Plop
        private string _storageof_FirmwareVersion;
        /// <summary>
        /// The constructor never sets this or SerialNumer, so both stay null until assigned from
        /// outside.
        /// </summary>
        public string FirmwareVersion
        {
        	get { return this._storageof_FirmwareVersion; }
        	set { this.SetValue<string>(ref this._storageof_FirmwareVersion, value, "FirmwareVersion"); }
        }
        #endregion
    }
}
