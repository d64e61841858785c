/*
 * View model behind the metadata-import button: its command checks a license through the
 * RequestLicense callback, discovers the metadata-exchange extension, and makes sure every
 * property the extension displays exists in the dictation properties view model. It then runs the
 * import under the UI provider's blocking form. ProcessResult may ask the user to confirm, then
 * copies returned values into matching string properties. All dialogs and errors go through the UI
 * provider. RequestLicense must be assigned before the command runs, or the import stops with the
 * no-license error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Controls.Wpf.Common.ViewModels;
using ValdeZa.SpeechExec.Dictation.Properties;
using System.Linq;
using SpExec.Common.Resources.Properties;

namespace ValdeZa.SpeechExec.Dictation.ViewModels
{
    public class MetadataExchangeVM : ObservableObject
    {
        #region Change notification args

        /// <summary>
        /// Event args are built once per class from the property expression and reused on every
        /// change notification, so setters don't allocate new args.
        /// </summary>
        private static readonly PropertyChangedEventArgs _IsMetadataExchangeEnabledChangedArgs = CreateArgs<MetadataExchangeVM>(o => o.IsMetadataExchangeEnabled);
        private static readonly PropertyChangedEventArgs _ButtonCaptionChangedArgs = CreateArgs<MetadataExchangeVM>(o => o.ButtonCaption);

        #endregion

        // Fields
        private bool _IsMetadataExchangeEnabled;
        private string _ButtonCaption;

        private ISpeechExecDictationExtensibility _dictationExtensiblity;
        private ISpeechExecDictationExtensibilityUIProvider _uiProvider;

        private DictationPropertiesVM _dictationPropertiesVM;
        /// <summary>
        /// Maps extension property IDs to the names shown in the confirmation dialog; IDs missing
        /// from it are left out of that dialog.
        /// </summary>
        Dictionary<string, string> _displayedDictationPropertyNamesMapping;

        /// <summary>
        /// Callback to request the license for import/export
        /// </summary>
        public Action RequestLicense;

        #region Constructors

        public MetadataExchangeVM(ISpeechExecDictationExtensibility dictationExtensiblity, 
            ISpeechExecDictationExtensibilityUIProvider uiProvider, 
            DictationPropertiesVM dictationPropertiesVM,
            Dictionary<string,string> displayedDictationPropertyNamesMapping)
        {
            Trace.LogEnter(nameof(MetadataExchangeVM), nameof(MetadataExchangeVM));

            _uiProvider = uiProvider;
            _dictationExtensiblity = dictationExtensiblity;
            _dictationPropertiesVM = dictationPropertiesVM;
            _displayedDictationPropertyNamesMapping = displayedDictationPropertyNamesMapping;
            // The command passes the parent window to ImportMetadata, though the import itself
            // does not use it.
            ImportMetadataCommmand = new RelayCommand<IWindow>(ImportMetadata);
            
        }

        #endregion

        #region Private Methods

        private void ImportMetadata(IWindow parent)
        {
            Trace.LogEnter(nameof(MetadataExchangeVM), nameof(ImportMetadata));
            try
            {
                // An unassigned callback also throws here (NullReferenceException), so it reaches
                // the same catch and shows the no-license error.
                RequestLicense();
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                _uiProvider.DisplayError(Dictation.Properties.Resources.ErrorImportMetadataNoLicenseFound, null);
                return;
            }

            // If no metadata-exchange provider is found, the command ends with no message at all.
            if (_dictationExtensiblity.Discover(SpeechExecDictationExtensionType.MetadataExchange))
            {
                TargetPropertyIDs = _dictationExtensiblity.MetadataExchange.GetTargetPropertyIds();

                List<string> notfoundProperties = new List<string>();
                string[] displayedProperties = _dictationExtensiblity.MetadataExchange.GetDisplayedPropertyIds();

                // Every property the extension will display must already be present in the view
                // model, otherwise the import is refused before it starts.
                foreach (var propertyId in displayedProperties)
                {
                    var propertyExistInUX = _dictationPropertiesVM.Properties.FirstOrDefault(x => x.PropertyId == propertyId);
                    if (propertyExistInUX == null)
                        notfoundProperties.Add(propertyId);
                }

                if (notfoundProperties.Count > 0)
                {
                    // The missing IDs are listed one per line as the error details.
                    _uiProvider.DisplayError(Dictation.Properties.Resources.ErrorImportMetadataDisabledHiddenProperties, string.Join(Environment.NewLine, notfoundProperties));
                    return;
                }

                IImportResult result = null;
                // result is only assigned inside the callback, so it stays null unless the action
                // runs to the end; a null result skips version capture and processing.
                _uiProvider.ExecuteActionWithBlockingForm(
                       (ITokenSource token) => 
                       {
                           result = _dictationExtensiblity.MetadataExchange.Import(token);
                       },
                       _dictationExtensiblity.GetNewCancellationToken(),
                       Dictation.Properties.Resources.ImportMetadataProgress,
                       true
                       );
                if (result != null)
                {
                    AssemblyVersion = _dictationExtensiblity.MetadataExchange.GetAssemblyVersion();
                    LocalImportResult localResult = new LocalImportResult(result);
                    ProcessResult(localResult, displayedProperties);
                }

            }
        }

        /// <summary>
        /// Ignores a null or Cancelted result, shows the provider's error for any other non-OK
        /// result, and otherwise applies the metadata, confirming first when
        /// IsMetadataConfirmationNeeded is true.
        /// </summary>
        internal virtual void ProcessResult(IImportResult result, string[] displayedPropertyIDs)
        {
            Trace.LogEnter(nameof(MetadataExchangeVM), nameof(ProcessResult));

            if (result == null || result.Result == Result.Cancelted)
            {
                return;
            }
            if (result.Result == Result.OK)
            {
                if (IsMetadataConfirmationNeeded)
                {
                    bool doNotShowAgain;
                    var metadataResultWithProperPropertyNames =  GetProperlyDisplayedDictationProperties(result.Metadata, displayedPropertyIDs);
                    // The dialog gets only displayed properties with a known display name, but
                    // once confirmed, all returned metadata is applied below.
                    var importConfirmed = _uiProvider.ConfirmMetadataInfo(metadataResultWithProperPropertyNames,out doNotShowAgain);
                    if (importConfirmed)
                    {
                        // Ticking "do not show again" clears the flag, so later imports on this
                        // instance skip the dialog; declining leaves it as it was.
                        IsMetadataConfirmationNeeded = !doNotShowAgain;
                    }
                    else
                    {
                        return;
                    }
                }
                foreach (KeyValuePair<string, string> kvp in result.Metadata)
                {
                    // A value is written only to a property with the same ID and a string data
                    // type; keys matching a non-string property are skipped.
                    var property = _dictationPropertiesVM.Properties.FirstOrDefault(x => x.PropertyId == kvp.Key && x.PropertyDataType is SpExec.Property.DataTypes.StringPropertyDataType);
                    if (property != null)
                    {
                        property.Value = kvp.Value;
                    }
                    else if (kvp.Key == "Custom4")
                    {
                        // Custom4 is taken here only when no string property with that ID exists.
                        CustomPropertiesXml = kvp.Value;
                    }
                }
                // Set on any OK result that gets this far, even if no key matched; nothing in this
                // class sets it back to false.
                ImportedSuccessfully = true;
            }
            else
            {
                _uiProvider.DisplayError(result.LocalizedErrorMessage, result.InternalErrorMessage);
            }
        }

        /// <summary>
        /// Example: metadata {A: "x", B: "y"}, displayed IDs ["A","B"], mapping {A: "Author"} gives
        /// {"Author": "x"}; B is dropped for lack of a mapping. Two IDs mapped to the same name
        /// make Add throw.
        /// </summary>
        private Dictionary<string, string> GetProperlyDisplayedDictationProperties(IEnumerable<KeyValuePair<string,string>> resultMetadata, string[] displayedPropertyIDs)
        {
            Dictionary<string, string> properlyDisplayedDictationPropertyNames = new Dictionary<string, string>();
            foreach (var result in resultMetadata)
            {
                if (displayedPropertyIDs.Contains(result.Key))
                {
                    if(_displayedDictationPropertyNamesMapping.ContainsKey(result.Key))
                    properlyDisplayedDictationPropertyNames.Add(_displayedDictationPropertyNamesMapping[result.Key], result.Value);
                }
            }
            return properlyDisplayedDictationPropertyNames;
        }

        #endregion

        #region Properties

        /// <summary>
        /// If false, displays the warning that the account settings do not fit the library
        /// </summary>
        [NotNotifyPropertyAttribute]
        public bool IsEncryptionSettingsConfiguredProperly { get; set; }

        [NotNotifyPropertyAttribute]
        public bool IsWarningVisible
        {
            // Derived only from IsEncryptionSettingsConfiguredProperly; since both are excluded
            // from notification, the view sees changes only if it rereads them.
            get { return !IsEncryptionSettingsConfiguredProperly; }
        }

        [NotNotifyPropertyAttribute]
        public string WarningText
        {
            get
            {
                return SpExec.Common.Resources.Properties.Resources.EncryptionSettingsIncorrect;
            }
        }
        #endregion

        /// <summary>
        /// Command to import metadata through the extension
        /// </summary>
        public RelayCommand<IWindow> ImportMetadataCommmand { get; private set; }

        /// <summary>
        /// If true, the Button is vissible
        /// </summary>
        public bool IsMetadataExchangeEnabled
        {
            get { return _IsMetadataExchangeEnabled; }
            set
            {
                // Notifies only on a real change, so setting the same value again raises nothing.
                if (_IsMetadataExchangeEnabled != value)
                {
                    _IsMetadataExchangeEnabled = value;
                    RaisePropertyChanged(_IsMetadataExchangeEnabledChangedArgs);
                }
            }
        }

        /// <summary>
        /// True if metadata import is confirmed.
        /// This property saves a user confirmation not to ask it in every import metadata action.        
        /// </summary>
        [NotNotifyPropertyAttribute]
        public bool IsMetadataConfirmationNeeded { get; set; }

        /// <summary>
        /// Holds the buttonCaption
        /// </summary>
        public string ButtonCaption
        {
            get { return _ButtonCaption; }
            set
            {
                // Uses the same compare-then-notify pattern as IsMetadataExchangeEnabled.
                if (_ButtonCaption != value)
                {
                    _ButtonCaption = value;
                    RaisePropertyChanged(_ButtonCaptionChangedArgs);
                }
            }
        }

        [NotNotifyPropertyAttribute]
        public bool ImportedSuccessfully { get; private set; }

        [NotNotifyPropertyAttribute]
        public string[] TargetPropertyIDs { get; private set; }

        [NotNotifyPropertyAttribute]
        public string AssemblyVersion { get; private set; }

        [NotNotifyPropertyAttribute]
        public string CustomPropertiesXml { get; private set; }

        /// <summary>
        /// Button visibility is always false.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public bool IsUnlockIDButtonVisible => false;


        /// <summary>
        /// Button caption is always empty.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public string UnlockIDButtonCaption => "";
    }
}
