/*
 * Manages the extension feature settings: an on/off flag and an extension folder path, plus event
 * data that carries such a path in raw and resolved form. A new path, typed or picked via
 * BrowseForExtensionFolder, is resolved through the IOOperation from ObjectFactory. The resolved
 * form is stored along with whether it failed the UNC check, and then change and SettingChanged
 * are raised. Two read-only flags combine the enabled flag with that check, and the constructor
 * ties their notifications to their inputs.
 */
namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.Core.Interfaces;
    using ValdeZa.SpeechExec.Core.UI.ViewModel;
    using ValdeZa.SpeechExec.UICommon.Enums;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.Common.Utility;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
#region Public Event Arguments
    /// <summary>
    /// Carries an extension path both as written, with system variables, and resolved, together
    /// with a parent window.
    /// </summary>
    public class CheckExtensionsEventArgs : EventArgs
    {
        public CheckExtensionsEventArgs(string path, string pathResolved, IWin32Window parent)
        {
            Trace.LogEnter(nameof(CheckExtensionsEventArgs), nameof(CheckExtensionsEventArgs), "path = {0}, pathResolved = {1}", path, pathResolved);
            ExtensionPathWithSystemVariables = path;
            ExtensionPathResolved = pathResolved;
            Parent = parent;
        }
        public string ExtensionPathWithSystemVariables { get; private set; }
        public string ExtensionPathResolved { get; private set; }
        public IWin32Window Parent { get; private set; }

    }
#endregion
    public class ExtensibilitySettingsVM : ViewModelBase, ISettingModifier
    {
        private bool _isExtensibilityEnabled;
        private string _ExtensionFolderPath;
        private string _ExtensionFolderPathResolved;
        private bool _isExtensionFolderPathInvalid;


        public event EventHandler SettingChanged;
        public ExtensibilitySettingsVM()
            :base()
        {
            Trace.LogEnter(nameof(ExtensibilitySettingsVM), nameof(ExtensibilitySettingsVM));
            // The combined flags have no setters, and the setters of their inputs raise change
            // only for themselves. These four calls pair each input with both combined flags.
            this.AddPropertyDependecy(this, x => x.IsExtensibilityEnabled, x => x.IsExtensionEnabledAndPathIsValid);
            this.AddPropertyDependecy(this, x => x.IsExtensibilityEnabled, x => x.IsExtensionEnabledAndPathIsInvalid);

            this.AddPropertyDependecy(this, x => x.IsExtensionFolderPathInvalid, x => x.IsExtensionEnabledAndPathIsValid);
            this.AddPropertyDependecy(this, x => x.IsExtensionFolderPathInvalid, x => x.IsExtensionEnabledAndPathIsInvalid);

        }

        private void OnUISettingChanged()
        {
            Trace.LogEnter(nameof(ExtensibilitySettingsVM), nameof(OnUISettingChanged));
            if (SettingChanged != null)
            {
                 SettingChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Opens the directory selection dialog for choosing the extension folder path.
        /// </summary>
        /// <param name="parentForm">The parent form to (modally) display the dialog from.</param>
        /// <returns><c>true</c> is the dialog returned with <see cref="DialogResult.OK"/>; otherwise <c>false</c></returns>
        public bool BrowseForExtensionFolder(IWin32Window parentForm)
        {
            Trace.LogEnter(nameof(ExtensibilitySettingsVM), nameof(BrowseForExtensionFolder));

            // The dialog starts at the current path and is disposed on leaving the block, whatever
            // the outcome.
            using (var folderBrowser = new FrmPathBrowser())
            {
                folderBrowser.FullPath = ExtensionFolderPath;
                if (folderBrowser.ShowDialog(parentForm) == DialogResult.OK)
                {
                    // Assigning through the property rather than the field runs resolution,
                    // validation and the notifications.
                    ExtensionFolderPath = folderBrowser.FullPath;
                    return true;
                }
                // Any result other than OK leaves the path untouched and reports false.
                return false;
            }
        }

        public bool IsExtensibilityEnabled
        {
            get
            {
                return _isExtensibilityEnabled;

            }
            set
            {
                // Assigning the current value again raises nothing.
                if (_isExtensibilityEnabled != value)
                {
                    _isExtensibilityEnabled = value;
                    this.OnPropertyChanged(x => x.IsExtensibilityEnabled);
                    OnUISettingChanged();
                }

            }

        }

        /// <summary>
        /// Gets or sets the relative path to the folder containing the extensions library.
        /// </summary>
        public string ExtensionFolderPath
        {
            get
            {
                return _ExtensionFolderPath;

            }
            set
            {
                // Equal text skips the whole block. The first assignment of null to a fresh
                // instance therefore neither resolves nor validates.
                if (_ExtensionFolderPath != value)
                {
                    _ExtensionFolderPath = value;
                    var fileOperation = ObjectFactory.GetInstance<IOOperation>();
                    // The resolved path is stored first because the validity check that follows
                    // reads it back through the property.
                    ExtensionFolderPathResolved = fileOperation.ResolvePath(value);
                    // Until a path is assigned, this flag stays false, so an unset path counts as
                    // valid.
                    IsExtensionFolderPathInvalid = !fileOperation.IsValidUncPath(ExtensionFolderPathResolved);
                    this.OnPropertyChanged(x => x.ExtensionFolderPath);
                    // The setters of the resolved path and of the validity flag raise only
                    // property change, never SettingChanged.
                    OnUISettingChanged();
                }
            }
        }


        public string ExtensionFolderPathResolved
        {
            get
            {
                return _ExtensionFolderPathResolved;

            }
            set
            {
                if (_ExtensionFolderPathResolved != value)
                {
                    _ExtensionFolderPathResolved = value;
                    this.OnPropertyChanged(x => x.ExtensionFolderPathResolved);
                }

            }

        }


        [NotNotifyProperty]
        public bool IsExtensionFolderPathInvalid
        {
            get
            {
                return _isExtensionFolderPathInvalid;

            }
            internal set
            {
                if (_isExtensionFolderPathInvalid != value)
                {
                    _isExtensionFolderPathInvalid = value;
                    this.OnPropertyChanged(x => x.IsExtensionFolderPathInvalid);
                }

            }

        }

        [NotNotifyProperty]
        public bool IsExtensionEnabledAndPathIsValid
        {
            get
            {
                // True only when the feature is on and the path passed the check. For example,
                // enabled with an invalid path gives false here and true in the flag below.
                return IsExtensibilityEnabled && !IsExtensionFolderPathInvalid;
            }

        }

        [NotNotifyProperty]
        public bool IsExtensionEnabledAndPathIsInvalid
        {
            get
            {
                return IsExtensibilityEnabled && IsExtensionFolderPathInvalid;
            }

        }

    }

}
