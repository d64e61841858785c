/*
 * Shows a device's keyword settings as one configuration page. It loads keyword usage labels,
 * barcode-scan flags and mandatory flags from DeviceSettings into child view models. The
 * property-changed handlers then write each later change straight back to DeviceSettings.
 * Initialize reads KeywordUsageCount before building the keyword view models, so keyword slots 3,
 * 4 and 5 are wired only when the device reports more than 2, 3 or 4 usages. Linking keywords or
 * using an author PIN list hides or locks rows through UpdateKeywordsVisibility. Commands import
 * or paste text into the keyword grid at the active cell, pass a transfer request to a subscriber,
 * or open a dialog whose confirmed options overwrite the barcode and mandatory flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using PIA.DpmCtrlLib;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.DPM.Windows;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls;
using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Helpers;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Windows;
using Trace = ValdeZa.SpeechExec.Common.Logging.Log;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
    public class KeywordsConfigPageVM : BaseConfigPageVM
    {
        /// <summary>
        /// Raised by TransferKeywords with this page and the parent window. If nothing has
        /// subscribed, the command does nothing.
        /// </summary>
        public event Action<KeywordsConfigPageVM, Window> TransferKeywordsRequested;

        private bool _areKeywordsLinked;
        private bool _isAuthorPinListUsed;
        /// <summary>
        /// Starts at 0, so the import and paste commands can execute before any cell is chosen. A
        /// negative value disables both commands.
        /// </summary>
        private int _currentActiveKeywordRowIndex;
        /// <summary>
        /// Copied once in Initialize. It decides which keyword slots get handlers and array entries
        /// and which stay hidden.
        /// </summary>
        private int _keywordsUsageCount;

        public KeywordsConfigPageVM(DeviceSettings deviceSettings)
            : base(deviceSettings)
        {
            Trace.LogEnter("KeywordsConfigPageVM", "KeywordsConfigPageVM");
            // Commands are created here, but the keyword view models are built only in Initialize.
            // The transfer command's CanExecute reads Keywords, so it needs Initialize to have
            // run.
            InitializeCommands();
        }

        protected override void Initialize()
        {
            Trace.LogEnter("KeywordsConfigPageVM", "Initialize");
            base.Initialize();
            // Must be read before InitializeKeywords, which uses it to choose how many slots to
            // wire.
            _keywordsUsageCount = DeviceSettings.KeywordUsageCount;
            InitializeKeywords();
        }

        private void InitializeCommands()
        {
            Trace.LogEnter("KeywordsConfigPageVM", "InitializeCommands");
            // The transfer command is executable only while the device is connected and the
            // keyword grid is valid.
            TransferKeywordsCommand = new RelayCommand<Window>(TransferKeywords, w => IsTransferKeywordsEnabled);
            ImportValuesCommand = new RelayCommand(ImportKeywords, () => (CurrentActiveKeywordRowIndex >= 0));
            PasteValuesCommand = new RelayCommand(PasteKeywords, () => (CurrentActiveKeywordRowIndex >= 0));
            // Has no CanExecute, so this command is always available.
            ShowMoreSettingsCommand = new RelayCommand<IWindow>(ShowMoreSettings);
        }

        /// <summary>
        /// Slots 1 and 2 are always wired. Slot 3 is wired when the count is above 2, slot 4 above
        /// 3 and slot 5 above 4. For example, a count of 3 wires slots 1 to 3, hides slots 4 and 5,
        /// and gives KeywordUsageStrings three entries.
        /// </summary>
        protected virtual void InitializeKeywords()
        {
            Trace.LogEnter("KeywordsConfigPageVM", "InitializeKeywords");

            Keywords = ObjectFactory.GetInstance<KeywordOptionsMainVM>(false, DeviceSettings);
            Keywords.Keyword1.Usage.Title = DPMStrings.KeywordAuthor;
            Keywords.Keyword1.Usage.Value.Value = DeviceSettings.GetKeywordUsageString((int)KeywordSet.FirstKeyword);
            Keywords.Keyword1.Usage.PropertyChanged += KeywordUsage_PropertyChanged;
            // Ties the usage's DisplayValue to this page's KeywordUsageStrings, so a change to the
            // label is announced as a change to the array.
            this.AddPropertyDependecy(Keywords.Keyword1.Usage, x => x.DisplayValue, x => x.KeywordUsageStrings);

            Keywords.Keyword2.Usage.Title = DPMStrings.KeywordWorktype;
            Keywords.Keyword2.Usage.Value.Value = DeviceSettings.GetKeywordUsageString((int)KeywordSet.SecondKeyword);
            Keywords.Keyword2.Usage.PropertyChanged += KeywordUsage_PropertyChanged;
            this.AddPropertyDependecy(Keywords.Keyword2.Usage, x => x.DisplayValue, x => x.KeywordUsageStrings);

            // Barcode and mandatory flags exist only for slots 1 to 4. Slot 5 never gets either
            // flag.
            BarcodeKeywordOptions = new SpecialKeywordOptionVM();
            BarcodeKeywordOptions.Keyword1.IsChecked = DeviceSettings.GetKeywordBarcodeScan((int)KeywordSet.FirstKeyword);
            BarcodeKeywordOptions.Keyword1.PropertyChanged += KeywordBarcodeScan_PropertyChanged;
            BarcodeKeywordOptions.Keyword2.IsChecked = DeviceSettings.GetKeywordBarcodeScan((int)KeywordSet.SecondKeyword);
            BarcodeKeywordOptions.Keyword2.PropertyChanged += KeywordBarcodeScan_PropertyChanged;

            MandatoryKeywordOptions = new SpecialKeywordOptionVM();
            MandatoryKeywordOptions.Keyword1.IsChecked = DeviceSettings.GetKeywordMandatory((int)KeywordSet.FirstKeyword);
            MandatoryKeywordOptions.Keyword1.PropertyChanged += KeywordMandatory_PropertyChanged;
            MandatoryKeywordOptions.Keyword2.IsChecked = DeviceSettings.GetKeywordMandatory((int)KeywordSet.SecondKeyword);
            MandatoryKeywordOptions.Keyword2.PropertyChanged += KeywordMandatory_PropertyChanged;

            // Entries are added in slot order, so index 0 to 4 here matches the fixed indices that
            // KeywordUsage_PropertyChanged writes to.
            var keywordUsages = new List<string>
            {
                Keywords.Keyword1.Usage.DisplayValue,
                Keywords.Keyword2.Usage.DisplayValue
            };

            if (_keywordsUsageCount > 2)
            {
                Keywords.Keyword3.Usage.Title = DPMStrings.KeywordComment;
                Keywords.Keyword3.Usage.Value.Value = DeviceSettings.GetKeywordUsageString((int)KeywordSet.ThirdKeyword);
                Keywords.Keyword3.Usage.PropertyChanged += KeywordUsage_PropertyChanged;
                this.AddPropertyDependecy(Keywords.Keyword3.Usage, x => x.DisplayValue, x => x.KeywordUsageStrings);

                BarcodeKeywordOptions.Keyword3.IsChecked = DeviceSettings.GetKeywordBarcodeScan((int)KeywordSet.ThirdKeyword);
                BarcodeKeywordOptions.Keyword3.PropertyChanged += KeywordBarcodeScan_PropertyChanged;
                MandatoryKeywordOptions.Keyword3.IsChecked = DeviceSettings.GetKeywordMandatory((int)KeywordSet.ThirdKeyword);
                MandatoryKeywordOptions.Keyword3.PropertyChanged += KeywordMandatory_PropertyChanged;

                keywordUsages.Add(Keywords.Keyword3.Usage.DisplayValue);
            }
            else
            {
                // With two or fewer usages, slot 3 gets no title, value, handlers or array entry.
                // The same pattern hides slots 4 and 5 below.
                Keywords.Keyword3.IsHidden = true;
            }

            if (_keywordsUsageCount > 3)
            {
                Keywords.Keyword4.Usage.Title = DPMStrings.KeywordDelivery;
                Keywords.Keyword4.Usage.Value.Value = DeviceSettings.GetKeywordUsageString((int)KeywordSet.FourthKeyword);
                Keywords.Keyword4.Usage.PropertyChanged += KeywordUsage_PropertyChanged;
                this.AddPropertyDependecy(Keywords.Keyword4.Usage, x => x.DisplayValue, x => x.KeywordUsageStrings);

                BarcodeKeywordOptions.Keyword4.IsChecked = DeviceSettings.GetKeywordBarcodeScan((int)KeywordSet.FourthKeyword);
                BarcodeKeywordOptions.Keyword4.PropertyChanged += KeywordBarcodeScan_PropertyChanged;
                MandatoryKeywordOptions.Keyword4.IsChecked = DeviceSettings.GetKeywordMandatory((int)KeywordSet.FourthKeyword);
                MandatoryKeywordOptions.Keyword4.PropertyChanged += KeywordMandatory_PropertyChanged;

                keywordUsages.Add(Keywords.Keyword4.Usage.DisplayValue);
            }
            else
            {
                Keywords.Keyword4.IsHidden = true;
            }

            if (_keywordsUsageCount > 4)
            {
                // The fifth slot gets an empty title, unlike slots 1 to 4.
                Keywords.Keyword5.Usage.Title = string.Empty;
                Keywords.Keyword5.Usage.Value.Value = DeviceSettings.GetKeywordUsageString((int)KeywordSet.FifthKeyword); 
                Keywords.Keyword5.Usage.PropertyChanged += KeywordUsage_PropertyChanged;
                this.AddPropertyDependecy(Keywords.Keyword5.Usage, x => x.DisplayValue, x => x.KeywordUsageStrings);

                keywordUsages.Add(Keywords.Keyword5.Usage.DisplayValue);
            }
            else
            {
                Keywords.Keyword5.IsHidden = true;
            }
            
            // The array length is fixed here. A slot's handler is subscribed only when its entry
            // was added, so the handler's writes at indices 2 to 4 stay in range.
            KeywordUsageStrings = keywordUsages.ToArray();

            // These go through the setters. The setters run UpdateKeywordsVisibility only when the
            // value differs from the default false, so when both settings are false the hidden
            // flags set above remain.
            AreKeywordsLinked = DeviceSettings.LinkKeywords;
            IsAuthorPinListUsed = DeviceSettings.IsAuthorPinListUsed;

            // Either flag changing re-announces the combined property, which has no backing field
            // of its own.
            this.AddPropertyDependecy(this, x => x.IsAuthorPinListUsed, x => x.AreKeywordsLinkedOrAuthorPinListUsed);
            this.AddPropertyDependecy(this, x => x.AreKeywordsLinked, x => x.AreKeywordsLinkedOrAuthorPinListUsed);

            // Grid validity drives both the transfer command's availability and this page's
            // IsValid.
            this.AddPropertyDependecy(Keywords, x => x.IsValid, x => x.IsTransferKeywordsEnabled);
            this.AddPropertyDependecy(Keywords, x => x.IsValid, x => x.IsValid);
        }

        #region Implementation of IViewModel

        public override string Title
        {
            get { return DPMStrings.ConfigKeywordsPageTitle; }
        }

        /// <summary>
        /// The page is valid exactly when the keyword grid is valid.
        /// </summary>
        public override bool IsValid
        {
            get { return Keywords.IsValid; }
        }

        #endregion

        #region Implementation of IHelpVM

        public override int HelpID
        {
            get { return (int)HelpId.HelpConfigKeywords; }
        }

        #endregion

        /// <summary>
        /// Reads the connection state on every access. Notifications for this property are tied
        /// only to Keywords.IsValid in InitializeKeywords.
        /// </summary>
        public bool IsTransferKeywordsEnabled
        {
            get { return DeviceSettings.Connected && Keywords.IsValid; }
        }

        [NotNotifyProperty]
        public virtual string[] KeywordUsageStrings
        {
            get;
            private set;
        }

        [NotNotifyProperty]
        public virtual KeywordOptionsMainVM Keywords
        {
            get;
            private set;
        }

        [NotNotifyProperty]
        public virtual SpecialKeywordOptionVM BarcodeKeywordOptions
        {
            get;
            private set;
        }

        [NotNotifyProperty]
        public virtual SpecialKeywordOptionVM MandatoryKeywordOptions
        {
            get;
            private set;
        }

        /// <summary>
        /// Setting the same value is a no-op. A real change notifies and then re-applies row
        /// visibility.
        /// </summary>
        public virtual bool AreKeywordsLinked
        {
            get
            {
                return _areKeywordsLinked;
            }
            set
            {
                if( _areKeywordsLinked == value )
                    return;
                _areKeywordsLinked = value;

                RaisePropertyChanged( _AreKeywordsLinkedChangedArgs );
                UpdateKeywordsVisibility();
            }
        }

        /// <summary>
        /// True only when keywords are linked and the base class does not report the
        /// IsDpm6000or7x00 device family.
        /// </summary>
        public bool AreKeywordsLinkedAndNotDpm4Entry 
        {
            get 
            { 
                return AreKeywordsLinked && !IsDpm6000or7x00;
            }
        }

        public bool AreKeywordsLinkedAndDpm4Entry 
        {
            get 
            {
                return AreKeywordsLinked && IsDpm6000or7x00;
            }
        }

        /// <summary>
        /// Same pattern as AreKeywordsLinked. A change notifies and re-applies visibility, which
        /// here controls whether keyword 1 is read-only.
        /// </summary>
        public virtual bool IsAuthorPinListUsed
        {
            get
            {
                return _isAuthorPinListUsed;
            }
            set
            {
                if (_isAuthorPinListUsed == value)
                    return;
                _isAuthorPinListUsed = value;

                RaisePropertyChanged(_IsAuthorPinListUsedChangedArgs);
                UpdateKeywordsVisibility();
            }
        }

        /// <summary>
        /// Recomputed on each read. Change notification comes from the two dependencies registered
        /// in InitializeKeywords.
        /// </summary>
        public bool AreKeywordsLinkedOrAuthorPinListUsed
        {
            get
            {
                return AreKeywordsLinked || IsAuthorPinListUsed;
            }
        }

        [NotNotifyProperty]
        public RelayCommand<Window> TransferKeywordsCommand
        {
            get;
            private set;
        }

        [NotNotifyProperty]
        public RelayCommand ImportValuesCommand
        {
            get;
            private set;
        }

        [NotNotifyProperty]
        public RelayCommand PasteValuesCommand
        {
            get;
            private set;
        }

        [NotNotifyProperty]
        public RelayCommand<IWindow> ShowMoreSettingsCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Notifies only on a real change. The import and paste commands use the value as the start
        /// row and require it to be 0 or more.
        /// </summary>
        public virtual int CurrentActiveKeywordRowIndex
        {
            get
            {
                return _currentActiveKeywordRowIndex;
            }
            set
            {
                if (_currentActiveKeywordRowIndex == value)
                    return;
                _currentActiveKeywordRowIndex = value;

                RaisePropertyChanged(_CurrentActiveKeywordRowIndexChangedArgs);
            }
        }

        /// <summary>
        /// Raises no notification. It is the start column that import and paste pass to
        /// InsertValuesIntoKeywordSets together with the row index.
        /// </summary>
        [NotNotifyProperty]
        public virtual int CurrentActiveKeywordColumnIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies the slot by comparing sender with each slot's usage view model. It writes
        /// DeviceSettings only when DisplayValue changed, but refreshes the cached array entry on
        /// any property change.
        /// </summary>
        private void KeywordUsage_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            Trace.LogEnter( "KeywordsConfigPageVM", "KeywordUsage_PropertyChanged" );

            UsageVM usageVM = sender as UsageVM;
            // Events from anything other than a UsageVM are ignored.
            if ( usageVM == null )
                return;

            if ( sender.Equals( Keywords.Keyword1.Usage ) )
            {
                if ( e.PropertyName == usageVM.GetPropertyName( x => x.DisplayValue ) )
                {
                    DeviceSettings.SetKeywordUsageString( (int)KeywordSet.FirstKeyword, (string)Keywords.Keyword1.Usage.Value );
                }
                // Updated even for other property names, so the array always mirrors the latest
                // display text.
                KeywordUsageStrings[0] = Keywords.Keyword1.Usage.DisplayValue;
            }
            else if ( sender.Equals( Keywords.Keyword2.Usage ) )
            {
                if (e.PropertyName == usageVM.GetPropertyName(x => x.DisplayValue))
                {
                    DeviceSettings.SetKeywordUsageString((int)KeywordSet.SecondKeyword, (string)Keywords.Keyword2.Usage.Value );
                }
                KeywordUsageStrings[1] = Keywords.Keyword2.Usage.DisplayValue;
            }
            else if ( sender.Equals( Keywords.Keyword3.Usage ) )
            {
                if (e.PropertyName == usageVM.GetPropertyName(x => x.DisplayValue))
                {
                    DeviceSettings.SetKeywordUsageString((int)KeywordSet.ThirdKeyword, (string)Keywords.Keyword3.Usage.Value );
                }
                KeywordUsageStrings[2] = Keywords.Keyword3.Usage.DisplayValue; 
            }
            else if ( sender.Equals( Keywords.Keyword4.Usage ) )
            {
                if ( e.PropertyName == usageVM.GetPropertyName( x => x.DisplayValue ) )
                {
                    DeviceSettings.SetKeywordUsageString((int)KeywordSet.FourthKeyword, (string)Keywords.Keyword4.Usage.Value );
                }
                KeywordUsageStrings[3] = Keywords.Keyword4.Usage.DisplayValue; 
            }
            else if ( sender.Equals( Keywords.Keyword5.Usage ) )
            {
                if (e.PropertyName == usageVM.GetPropertyName(x => x.DisplayValue))
                {
                    DeviceSettings.SetKeywordUsageString((int)KeywordSet.FifthKeyword, (string)Keywords.Keyword5.Usage.Value );
                }
                KeywordUsageStrings[4] = Keywords.Keyword5.Usage.DisplayValue;
            }
        }

        /// <summary>
        /// Reacts only to IsChecked changes. Slot 5 has no branch because it never subscribed.
        /// </summary>
        private void KeywordBarcodeScan_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            Trace.LogEnter( "KeywordsConfigPageVM", "KeywordBarcodeScan_PropertyChanged" );

            SpecialKeywordVM vm = sender as SpecialKeywordVM;
            if ( vm == null || e.PropertyName != vm.GetPropertyName( x => x.IsChecked ) )
                return;

            // Each branch writes the new flag for its slot directly to DeviceSettings.
            if ( sender.Equals( BarcodeKeywordOptions.Keyword1 ) )
            {
                DeviceSettings.SetKeywordBarcodeScan( (int)KeywordSet.FirstKeyword, BarcodeKeywordOptions.Keyword1.IsChecked );
            }
            else if ( sender.Equals( BarcodeKeywordOptions.Keyword2 ) )
            {
                DeviceSettings.SetKeywordBarcodeScan( (int)KeywordSet.SecondKeyword, BarcodeKeywordOptions.Keyword2.IsChecked );
            }
            else if ( sender.Equals( BarcodeKeywordOptions.Keyword3 ) )
            {
                DeviceSettings.SetKeywordBarcodeScan( (int)KeywordSet.ThirdKeyword, BarcodeKeywordOptions.Keyword3.IsChecked );
            }
            else if ( sender.Equals( BarcodeKeywordOptions.Keyword4 ) )
            {
                DeviceSettings.SetKeywordBarcodeScan((int)KeywordSet.FourthKeyword, BarcodeKeywordOptions.Keyword4.IsChecked);
            }
        }

        /// <summary>
        /// Same routing as the barcode handler, but it writes the mandatory flag. Only IsChecked
        /// changes on slots 1 to 4 are stored.
        /// </summary>
        private void KeywordMandatory_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            Trace.LogEnter( "KeywordsConfigPageVM", "KeywordMandatory_PropertyChanged" );

            SpecialKeywordVM vm = sender as SpecialKeywordVM;
            if ( vm == null || e.PropertyName != vm.GetPropertyName( x => x.IsChecked ) )
                return;

            if ( sender.Equals( MandatoryKeywordOptions.Keyword1 ) )
            {
                DeviceSettings.SetKeywordMandatory( (int)KeywordSet.FirstKeyword, MandatoryKeywordOptions.Keyword1.IsChecked );
            }
            else if ( sender.Equals( MandatoryKeywordOptions.Keyword2 ) )
            {
                DeviceSettings.SetKeywordMandatory( (int)KeywordSet.SecondKeyword, MandatoryKeywordOptions.Keyword2.IsChecked );
            }
            else if ( sender.Equals( MandatoryKeywordOptions.Keyword3 ) )
            {
                DeviceSettings.SetKeywordMandatory( (int)KeywordSet.ThirdKeyword, MandatoryKeywordOptions.Keyword3.IsChecked );
            }
            else if ( sender.Equals( MandatoryKeywordOptions.Keyword4 ) )
            {
                DeviceSettings.SetKeywordMandatory((int)KeywordSet.FourthKeyword, MandatoryKeywordOptions.Keyword4.IsChecked);
            }
        }

        /// <summary>
        /// Keyword 1 becomes read-only while the author PIN list is used. Keywords 2 to 4 are
        /// hidden while linked. Keywords 3 and 4 also stay hidden when the device has too few
        /// usages; for example, a count of 3 shows keyword 3 (3 &lt; 3 is false) and hides keyword
        /// 4. Keyword 5 is not touched, so it keeps the state set in InitializeKeywords.
        /// </summary>
        private void UpdateKeywordsVisibility()
        {
            Trace.LogEnter( "KeywordsConfigPageVM", "UpdateKeywordsVisibility" );

            Keywords.Keyword1.IsReadOnly = IsAuthorPinListUsed;
            Keywords.Keyword2.IsHidden = AreKeywordsLinked;
            Keywords.Keyword3.IsHidden = ( AreKeywordsLinked || ( _keywordsUsageCount < 3 ) );
            Keywords.Keyword4.IsHidden = ( AreKeywordsLinked || ( _keywordsUsageCount < 4 ) );
        }

        private void TransferKeywords(Window parentWindow)
        {
            Trace.LogEnter("AdvancedConfigPageVM", "TransferKeywords");

            // Copies the delegate first, so a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            var handler = TransferKeywordsRequested;
            if (handler != null)
                handler(this, parentWindow);
        }

        private void ImportKeywords()
        {
            Trace.LogEnter("AdvancedConfigPageVM", "ImportKeywords");

            string file = ObjectFactory.GetInstance<FileDialogHelper>().SelectSingleFile(DPMStrings.TEXT_PROP_VALUES_IMPORT_FILE_EXTENSION_FILTER_NAME);
            // A null path from the file dialog ends the import without any change.
            if (file != null)
            {
                string text = ObjectFactory.GetInstance<IOOperation>().ReadAllText(file);
                // Text is inserted into the keyword sets starting at the active row and column.
                if (text != null)
                    Keywords.InsertValuesIntoKeywordSets(CurrentActiveKeywordRowIndex, CurrentActiveKeywordColumnIndex, text);
            }
        }

        private void PasteKeywords()
        {
            Trace.LogEnter("AdvancedConfigPageVM", "PasteKeywords");

            // Null clipboard text leaves the keywords unchanged. Otherwise the text is inserted
            // from the active cell.
            string text = ObjectFactory.GetInstance<ClipboardAccessor>().GetUnicodeText();
            if (text != null)
                Keywords.InsertValuesIntoKeywordSets(CurrentActiveKeywordRowIndex, CurrentActiveKeywordColumnIndex, text);
        }

        private void ShowMoreSettings(IWindow parent)
        {
            Trace.LogEnter("AdvancedConfigPageVM", "ShowMoreSettings");

            MoreKeywordSettingsVM viewModel = ObjectFactory.GetInstance<MoreKeywordSettingsVM>();
            // Gives the dialog this page, so it can start from the current settings.
            viewModel.Initialize(this);
            WndBase window = ObjectFactory.GetInstance<WndBase, WndKeywordSettings>(viewModel);
            // GetValueOrDefault treats a null result as false, so only an explicit true applies
            // the options.
            bool? result = window.ShowDialog(parent.Handle);
            if(result.GetValueOrDefault())
            {
                SpecialKeywordOptionMainVM options = viewModel.SpecialKeywordOptions;
                // The dialog's option list is read by position. On a dpmDevice8500, entry 0 holds
                // the barcode flags and entry 1 the mandatory flags; on other devices the
                // mandatory flags are entry 0.
                int offset = 0;
                if (DeviceSettings.DeviceType == dpmDeviceType.dpmDevice8500)
                {
                    // Setting IsChecked fires KeywordBarcodeScan_PropertyChanged, which stores the
                    // value in DeviceSettings for each subscribed slot.
                    BarcodeKeywordOptions.Keyword1.IsChecked = options.Options[offset].Keyword1.IsChecked;
                    BarcodeKeywordOptions.Keyword2.IsChecked = options.Options[offset].Keyword2.IsChecked;
                    BarcodeKeywordOptions.Keyword3.IsChecked = options.Options[offset].Keyword3.IsChecked;
                    BarcodeKeywordOptions.Keyword4.IsChecked = options.Options[offset].Keyword4.IsChecked;
                    BarcodeKeywordOptions.Keyword1.IsEnabled = options.Options[offset].Keyword1.IsEnabled;
                    BarcodeKeywordOptions.Keyword2.IsEnabled = options.Options[offset].Keyword2.IsEnabled;
                    BarcodeKeywordOptions.Keyword3.IsEnabled = options.Options[offset].Keyword3.IsEnabled;
                    BarcodeKeywordOptions.Keyword4.IsEnabled = options.Options[offset].Keyword4.IsEnabled;
                    offset++;
                }
                // Setting IsChecked fires KeywordMandatory_PropertyChanged, so the confirmed flags
                // reach DeviceSettings without a separate save.
                MandatoryKeywordOptions.Keyword1.IsChecked = options.Options[offset].Keyword1.IsChecked;
                MandatoryKeywordOptions.Keyword2.IsChecked = options.Options[offset].Keyword2.IsChecked;
                MandatoryKeywordOptions.Keyword3.IsChecked = options.Options[offset].Keyword3.IsChecked;
                MandatoryKeywordOptions.Keyword4.IsChecked = options.Options[offset].Keyword4.IsChecked;
                MandatoryKeywordOptions.Keyword1.IsEnabled = options.Options[offset].Keyword1.IsEnabled;
                MandatoryKeywordOptions.Keyword2.IsEnabled = options.Options[offset].Keyword2.IsEnabled;
                MandatoryKeywordOptions.Keyword3.IsEnabled = options.Options[offset].Keyword3.IsEnabled;
                MandatoryKeywordOptions.Keyword4.IsEnabled = options.Options[offset].Keyword4.IsEnabled;
            }
        }

        /// <summary>
        /// The event args are built once per type, so the setters do not rebuild the expression on
        /// every change.
        /// </summary>
        private static readonly PropertyChangedEventArgs _AreKeywordsLinkedChangedArgs = ObservableObject.CreateArgs<KeywordsConfigPageVM>(o => o.AreKeywordsLinked);
        private static readonly PropertyChangedEventArgs _IsAuthorPinListUsedChangedArgs = ObservableObject.CreateArgs<KeywordsConfigPageVM>(o => o.IsAuthorPinListUsed);
        private static readonly PropertyChangedEventArgs _CurrentActiveKeywordRowIndexChangedArgs = ObservableObject.CreateArgs<KeywordsConfigPageVM>( o => o.CurrentActiveKeywordRowIndex );
    }
}
