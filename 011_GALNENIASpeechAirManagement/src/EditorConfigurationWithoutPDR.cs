/*
 * Defines the editor rows for a settings file without PDR data. The public constructor appends a
 * header and one collapsible section holding a camera toggle, an NTP server text field and a
 * firmware path picker. Each row's validator asks the SDK's ConfigurationSettingValidator and
 * returns the result's text. The protected constructor skips adding rows, so a subclass can build
 * its own list and call AddSpeechAirOSSettings itself if it wants these rows.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using NLog;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Validation;

namespace GALNENIA.SpeechAir.Management
{
    /// <summary>
    /// PDR 無し用の設定
    /// </summary>
    internal class EditorConfigurationWithoutPDR : GALNENIA.ConfigurationEditor.Configuration.EditorConfigurationBase
    {
        /// <summary>
        /// リソースの接頭辞。
        /// </summary>
        private const string ResourcePrefixText = @"OS";

        /// <summary>
        /// 初期化一気にやる。
        /// </summary>
        public EditorConfigurationWithoutPDR() : base(1100)
        {
        	SDKLog.Enter(logger, "EditorConfigurationWithoutPDR", null);
            this.AddSpeechAirOSSettings();
        }

        /// <summary>
        /// 初期化一気にやる（サブクラス用の派生専用コンストラクタ）。
        /// </summary>
        protected EditorConfigurationWithoutPDR(bool temp) : base(1100)
        {
        	// The bool argument is never read; it only selects this overload, which adds no rows.
        	SDKLog.Enter(logger, "EditorConfigurationWithoutPDR", null, "prot");
        }

        /// <summary>
        /// SDK のバリデーションに問合せて文字列を得る
        /// </summary>
        protected static string ValidateInSDK<DATATYPE>(string propertyId, DATATYPE value)
        {
            // It is generic so one method fits SetValidator for both bool and string cells; the
            // SDK result is returned as its ToString text.
            return ConfigurationSettingValidator.I.Validate(propertyId, value).ToString();
        }

        /// <summary>
        /// PDR 無し用を追加
        /// </summary>
        protected void AddSpeechAirOSSettings()
        {
        	SDKLog.Enter(logger, "AddSpeechAirOSSettings", null);
            // A new repository is built on each call and bound to the camera and NTP rows; the
            // firmware row is given null instead.
            var RepositorySpeechAirOs = new SpeechAirManagementConfigurationRepository(new SpeechAirOSConfiguration(null), null, true);
            // Rows are appended to Settings, so every call adds another header and section. The
            // firmware validator sends only the file path to the SDK, or null when no firmware is
            // chosen.
            base.Settings.AddRange(new ISetting[]
            {
                new HeaderRow(ResourcePrefixText, "Header", false),

                new CollapsibleSection(ResourcePrefixText, "SpeechAir_Section",
                    // カメラを有効にするかどうか。
                    EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "CameraEnabled").SetValidator(ValidateInSDK<bool>), RepositorySpeechAirOs),

                    // NTP サーバアドレス。
                    EditorRowFactory.Create<string>(new TextCellEditor(ResourcePrefixText, "NTPServerAddress", 200) { HintText = @"2.android.pool.ntp.org" }.SetValidator(ValidateInSDK<string>), RepositorySpeechAirOs),

                    // LFH ファーム (the SDK checks the path of the firmware file to install)
                    EditorRowFactory.Create<FirmwarePathCellEditor.Firmware>(new FirmwarePathCellEditor(ResourcePrefixText, "Firmware").SetValidator((propertyId, firmware) => ValidateInSDK(propertyId, firmware?.Path)), null)
                ),
            });
        }

        /// <summary>
        /// [Apply] した項目しか編集させないので余計な欄は不要。
        /// </summary>
        public override bool IsLastKnownValueColumnVisible
        {
            // Returning false hides the last-known-value column for every row of this editor.
            get { return false; }
        }

        /// <summary>
        /// カラム定義。
        /// </summary>
        public override GridViewColumnCollection EditorColumnList
        {
            // The column set is looked up by key on each access. A missing key makes FindResource
            // throw, while a resource of another type makes the as-cast return null.
            get { return Application.Current.FindResource(@"ManagementToolColumns") as GridViewColumnCollection; }
        }

        /// <summary>
        /// ロガー
        /// </summary>
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
    }
}
