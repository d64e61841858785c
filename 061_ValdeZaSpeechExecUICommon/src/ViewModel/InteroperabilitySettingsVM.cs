/*
 * Manages data-exchange file settings: whether file creation is on, and the folder path for those
 * files. A new path, typed or chosen via BrowseForDataExchangeFolder, is resolved through the
 * IOOperation from ObjectFactory and checked as a UNC path. It is stored together with the result
 * of that check. Each real change raises property change and then SettingChanged.
 * IsDataExchangeEnabledAndPathIsInvalid combines the two inputs, and both of their setters raise
 * change for it by hand.
 */
namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.Core.Extensions;
    using ValdeZa.SpeechExec.Core.Interfaces;
    using ValdeZa.SpeechExec.Core.UI.ViewModel;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.Common.Utility;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;

    public class InteroperabilitySettingsVM : ViewModelBase, ISettingModifier
    {

        #region Fields
        private bool _isDataExchangeFileCreationEnabled;
        private string _dataExchangeFolderPath;
        private string _dataExchangeFolderPathResolved;
        private bool _isDataExchangeFolderPathInvalid;
        #endregion
        #region Public Events
        public event EventHandler SettingChanged;
        #endregion
        public InteroperabilitySettingsVM()
            :base()
        {
            Trace.LogEnter(nameof(InteroperabilitySettingsVM), nameof(InteroperabilitySettingsVM));
        }
        private void OnUISettingChanged()
        {
            Trace.LogEnter(nameof(InteroperabilitySettingsVM), nameof(OnUISettingChanged));
            if (SettingChanged != null)
            {
                 SettingChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Opens the directory selection dialog for choosing the data-exchange folder path.
        /// </summary>
        /// <param name="parentForm">The parent form to (modally) display the dialog from.</param>
        public void BrowseForDataExchangeFolder(Form parentForm)
        {
            Trace.LogEnter(nameof(InteroperabilitySettingsVM), nameof(BrowseForDataExchangeFolder));
            // The dialog opens at the current path. Only OK writes back, through the property so
            // that resolution and validation run, and the dialog is disposed afterwards.
            using (var folderBrowser = new FrmPathBrowser())
            {
                folderBrowser.FullPath = DataExchangeFolderPath;
                if(folderBrowser.ShowDialog(parentForm) == DialogResult.OK)
                {

                    DataExchangeFolderPath = folderBrowser.FullPath;
                }
            } //using
        }
        #region Properties

        public bool IsDataExchangeFileCreationEnabled
        {
            get
            {
                return _isDataExchangeFileCreationEnabled;
            }
            set
            {
                if (_isDataExchangeFileCreationEnabled != value)
                {
                    _isDataExchangeFileCreationEnabled = value;
                    OnPropertyChanged(this.GetPropertyName(x => x.IsDataExchangeFileCreationEnabled));
                    // The combined flag reads this value, so its change is raised here too.
                    OnPropertyChanged(this.GetPropertyName(x => x.IsDataExchangeEnabledAndPathIsInvalid));
                    OnUISettingChanged();
                }

            }

        }

        /// <summary>
        /// Gets or sets the relative path to the folder containing the data-exchange files.
        /// </summary>
        public string DataExchangeFolderPath
        {
            get
            {
                return _dataExchangeFolderPath;
            }
            set
            {
                // Equal text skips everything. Assigning null to a fresh instance therefore leaves
                // the path unresolved and the invalid flag false.
                if (_dataExchangeFolderPath != value)
                {
                    _dataExchangeFolderPath = value;
                    var fileOperation = ObjectFactory.GetInstance<IOOperation>();

                    // This is stored before validation because the check reads the resolved path
                    // back through the property.
                    DataExchangeFolderPathResolved = fileOperation.ResolvePath(value);
                    IsDataExchangeFolderPathInvalid = !fileOperation.IsValidUncPath(DataExchangeFolderPathResolved);
                    OnPropertyChanged(this.GetPropertyName(x => x.DataExchangeFolderPath));
                    // This is raised here because the validity setter itself announces only the
                    // combined flag.
                    OnPropertyChanged(this.GetPropertyName(x => x.IsDataExchangeFolderPathInvalid));
                    OnUISettingChanged();
                }
            }
        }

        /// <summary>
        /// Within this class, only the path setter assigns this property. Its change raises
        /// property change but never SettingChanged.
        /// </summary>
        public string DataExchangeFolderPathResolved
        {
            get
            {
                return _dataExchangeFolderPathResolved;
            }
            set
            {
                if (_dataExchangeFolderPathResolved != value)
                {
                    _dataExchangeFolderPathResolved = value;
                    OnPropertyChanged(this.GetPropertyName(x => x.DataExchangeFolderPathResolved));
                }

            }
        }

        [NotNotifyProperty]
        public bool IsDataExchangeFolderPathInvalid
        {
            get
            {
                return _isDataExchangeFolderPathInvalid;

            }
            // Internal, so only code in this assembly can mark the path invalid. Within the class,
            // only the path setter assigns it.
            internal set
            {
                // Only the combined flag is announced from here; the path setter announces this
                // property after assigning it.
                if (_isDataExchangeFolderPathInvalid != value)
                {
                    _isDataExchangeFolderPathInvalid = value;
                    OnPropertyChanged(this.GetPropertyName(x => x.IsDataExchangeEnabledAndPathIsInvalid));
                }

            }

        }

        [NotNotifyProperty]
        public bool IsDataExchangeEnabledAndPathIsInvalid
        {
            get
            {
                // Both inputs must hold. On with an invalid path gives true; off gives false
                // whatever the path.
                return IsDataExchangeFileCreationEnabled && IsDataExchangeFolderPathInvalid;
            }

        }

        #endregion

    }

}
