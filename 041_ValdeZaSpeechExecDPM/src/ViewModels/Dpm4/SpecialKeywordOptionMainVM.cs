/*
 * Builds the list of special keyword options shown for a keyword configuration page, where each
 * option is a row of four keyword check boxes. The constructor creates the empty backing
 * collection and exposes it read-only, adding sample rows and keyword usages only in design mode.
 * Initialize then creates rows that copy the checked and enabled states from the page's barcode
 * and mandatory option sets. The barcode row is added only for one device type.
 */
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration;
using PIA.DpmCtrlLib;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Foundation.Interfaces;
using System;
using System.Collections.ObjectModel;
using EnumHelper = System.Enum;
namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    public class SpecialKeywordOptionMainVM : ObservableObject
    {
        public SpecialKeywordOptionMainVM()
        {
            Trace.LogEnter("SpecialKeywordOptionMainVM", "SpecialKeywordOptionMainVM");
            // Rows are added only through this private collection. The read-only wrapper handed to
            // bindings reflects each addition.
            _options = new ObservableCollection<SpecialKeywordOptionVM>();
            Options = new ReadOnlyObservableCollection<SpecialKeywordOptionVM>(_options);

            // This is sample data for the designer. At run time the list stays empty until
            // Initialize is called.
            if (IsInDesignModeStatic)
            {
                SpecialKeywordOptionVM option;

                option = new SpecialKeywordOptionVM { Name = DPMStrings.ConfigMoreKeywordSettingsBarcode };
                _options.Add(option);

                option = new SpecialKeywordOptionVM { Name = DPMStrings.ConfigMoreKeywordSettingsMandatory };
                _options.Add(option);

                Keyword1Usage = "Author";
                Keyword2Usage = "Worktype";
                Keyword3Usage = "Comment";
                Keyword4Usage = "Destination";
            }
        }

        private ObservableCollection<SpecialKeywordOptionVM> _options;

        [NotNotifyProperty]
        public virtual ReadOnlyObservableCollection<SpecialKeywordOptionVM> Options { get; private set; }

        /// <summary>
        /// These are the usage texts for the four keyword columns. This class sets them only in
        /// design mode, and they raise no change notification.
        /// </summary>
        [NotNotifyProperty]
        public virtual string Keyword1Usage { get; set; }

        [NotNotifyProperty]
        public virtual string Keyword2Usage { get; set; }

        [NotNotifyProperty]
        public virtual string Keyword3Usage { get; set; }

        [NotNotifyProperty]
        public virtual string Keyword4Usage { get; set; }

        /// <summary>
        /// This appends rows without clearing the list first, so each call adds another set of
        /// rows. keywordVM, its DeviceSettings and its option sets are dereferenced without checks
        /// and must not be null.
        /// </summary>
        public virtual void Initialize(KeywordsConfigPageVM keywordVM)
        {
            Trace.LogEnter("MoreKeywordSettingsVM", "Initialize");
            SpecialKeywordOptionVM option;

            // The barcode row comes first and exists only for the dpmDevice8500 device type; every
            // other device gets only the mandatory row.
            if (keywordVM.DeviceSettings.DeviceType == dpmDeviceType.dpmDevice8500)
            {
                option = new SpecialKeywordOptionVM { Name = DPMStrings.ConfigMoreKeywordSettingsBarcode };
                // The states are copied once. Later changes on either side are not carried across.
                option.Keyword1.IsChecked = keywordVM.BarcodeKeywordOptions.Keyword1.IsChecked;
                option.Keyword2.IsChecked = keywordVM.BarcodeKeywordOptions.Keyword2.IsChecked;
                option.Keyword3.IsChecked = keywordVM.BarcodeKeywordOptions.Keyword3.IsChecked;
                option.Keyword4.IsChecked = keywordVM.BarcodeKeywordOptions.Keyword4.IsChecked;

                option.Keyword1.IsEnabled = keywordVM.BarcodeKeywordOptions.Keyword1.IsEnabled;
                option.Keyword2.IsEnabled = keywordVM.BarcodeKeywordOptions.Keyword2.IsEnabled;
                option.Keyword3.IsEnabled = keywordVM.BarcodeKeywordOptions.Keyword3.IsEnabled;
                option.Keyword4.IsEnabled = keywordVM.BarcodeKeywordOptions.Keyword4.IsEnabled;
                _options.Add(option);
            }

            // The mandatory row is added for every device type, after the barcode row if that row
            // exists.
            option = new SpecialKeywordOptionVM { Name = DPMStrings.ConfigMoreKeywordSettingsMandatory };
            option.Keyword1.IsChecked = keywordVM.MandatoryKeywordOptions.Keyword1.IsChecked;
            option.Keyword2.IsChecked = keywordVM.MandatoryKeywordOptions.Keyword2.IsChecked;
            option.Keyword3.IsChecked = keywordVM.MandatoryKeywordOptions.Keyword3.IsChecked;
            option.Keyword4.IsChecked = keywordVM.MandatoryKeywordOptions.Keyword4.IsChecked;

            option.Keyword1.IsEnabled = keywordVM.MandatoryKeywordOptions.Keyword1.IsEnabled;
            option.Keyword2.IsEnabled = keywordVM.MandatoryKeywordOptions.Keyword2.IsEnabled;
            option.Keyword3.IsEnabled = keywordVM.MandatoryKeywordOptions.Keyword3.IsEnabled;
            option.Keyword4.IsEnabled = keywordVM.MandatoryKeywordOptions.Keyword4.IsEnabled;
            _options.Add(option);
        }
    }
}
