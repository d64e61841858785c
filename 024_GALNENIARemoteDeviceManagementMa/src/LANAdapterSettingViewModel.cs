/*
 * Backs the LAN adapter settings dialog. The constructor wires three commands, then Load reads the
 * stored export path from the server settings into FolderPath. Setting FolderPath toggles
 * ExportNowEnabled, and setting ErrorText toggles ErrorTextVisibility, so the view only needs to
 * bind to properties. Save writes the path back into the dataset that Load kept and raises
 * CloseRequested. Export Now runs a full export to the path currently shown, whether or not it has
 * been saved.
 */
using System;
using System.Windows;
using System.Linq;
using GALNENIA.Common.UI;
using GALNENIA.Common.Logger;
using System.Windows.Input;
using GALNENIA.RemoteDeviceManagement.Common;
using System.Windows.Forms;
using System.IO;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class LANAdapterSettingViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase, IClosableViewModel
    {
        private string _FolderPath;
        private bool _ExportNowEnabled;
        private string _ErrorText;
        private Visibility _ErrorTextVisibility;
        /// <summary>
        /// Server settings dataset kept from Load, so Save edits and sends back the same SystemInfo
        /// row instead of reloading it.
        /// </summary>
        private PRDM2Config _Data;

        #region ctor
        public LANAdapterSettingViewModel()
        {
            Trace.LogEnter(nameof(LANAdapterSettingViewModel), nameof(LANAdapterSettingViewModel));

            // commands
            this.BrowseForFolderCommand = new RelayCommand(() => BrowseForFolder());
            // Clears the old message first, then shows whatever text ExportAll returns. ExportAll
            // blocks in a modal progress window until the background export ends. The finally
            // block restores the cursor even if the export throws.
            this.ExportNowCommand = new RelayCommand(() =>
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                try
                {
                    ErrorText = null;
                    this.ErrorText = LANAdapterExporter.ExportAll(this.FolderPath);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            });
            this.SaveCommand = new RelayCommand(() =>
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                try
                {
                    // Save runs only when the path check passes. Otherwise Validate has already
                    // put the path error into ErrorText and the dialog stays open.
                    if (Validate())
                    {
                        this.Save();
                    }
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            });

            // Validate runs before Load, while FolderPath is still unset, so it passes here. The
            // loaded path is first checked when Save runs.
            Validate();
            Load();
        }
        #endregion

        #region FolderPath
        public string FolderPath
        {
            get
            {
                return this._FolderPath;
            }
            set
            {
                if (SetValue(ref _FolderPath, value))
                {
                    // Export Now is allowed for any non-empty text. Whether the folder exists is
                    // checked only by the exporter's own directory check.
                    ExportNowEnabled = !string.IsNullOrEmpty(_FolderPath);
                }
            }
        }
        #endregion

        #region BrowseForFolder
        /// <summary>
        /// Gets the command used to browse the export folder.
        /// </summary>
        public RelayCommand BrowseForFolderCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Handles the BrowseForFolderCommand.
        /// </summary>
        private void BrowseForFolder()
        {
            Trace.LogEnter(nameof(LANAdapterSettingViewModel), nameof(BrowseForFolder));
            var dialog = new FolderBrowserDialog();
            // Starts the browser at the current path. Only an OK result replaces FolderPath, which
            // in turn updates ExportNowEnabled.
            dialog.SelectedPath = this.FolderPath;
            dialog.ShowNewFolderButton = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.FolderPath = dialog.SelectedPath;
            }
        }
        #endregion

        #region ExportNow
        /// <summary>
        /// Gets the command used to export all configurations immediately.
        /// </summary>
        public RelayCommand ExportNowCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Indicates whether the user can export manually.
        /// </summary>
        public bool ExportNowEnabled
        {
            get
            {
                return this._ExportNowEnabled;
            }
            set
            {
                SetValue(ref _ExportNowEnabled, value);
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Gets the command used to save settings.
        /// </summary>
        public RelayCommand SaveCommand
        {
            get;
            private set;
        }
        #endregion

        #region Load
        /// <summary>
        /// Loads the settings.
        /// </summary>
        void Load()
        {
            Trace.LogEnter(nameof(LANAdapterSettingViewModel), nameof(Load));
            // load dataset
            _Data = Globals.GetServerSettings(false);
            // Single throws unless the settings hold exactly one SystemInfo row. A null export
            // path leaves FolderPath unset, so Export Now stays disabled.
            var sysInfo = _Data.SystemInfo.Single();
            // display path
            if (!sysInfo.IsLANAdapterExportPathNull())
            {
                FolderPath = sysInfo.LANAdapterExportPath;
            }
        }
        #endregion

        #region ErrorText
        /// <summary>
        /// Gets the error text.
        /// </summary>
        public string ErrorText
        {
            get
            {
                return this._ErrorText;
            }
            set
            {
                if (SetValue(ref _ErrorText, value))
                {
                    ErrorTextVisibility = string.IsNullOrEmpty(ErrorText) ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Gets the visibility of the error text.
        /// </summary>
        public Visibility ErrorTextVisibility
        {
            get
            {
                return this._ErrorTextVisibility;
            }
            set
            {
                SetValue(ref _ErrorTextVisibility, value);
            }
        }
        #endregion

        #region validation and save

        /// <summary>
        /// Validates the settings.
        /// </summary>
        /// <returns>true if the settings are OK, otherwise false</returns>
        bool Validate()
        {
            Trace.LogEnter(nameof(LANAdapterSettingViewModel), nameof(Validate));
            ErrorText = null;
            // validate path
            if (!string.IsNullOrEmpty(FolderPath) && !Directory.Exists(FolderPath))
            {
                // An empty path counts as valid, because it means export is off. Only a non-empty
                // path that is not an existing directory fails.
                ErrorText = Common.Res.LANAdapterExport_PathAccessError;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        void Save()
        {
            Trace.LogEnter(nameof(LANAdapterSettingViewModel), nameof(Save));
            var sysInfo = _Data.SystemInfo.Single();
            // update export path
            if (!string.IsNullOrEmpty(FolderPath))
            {
                sysInfo.LANAdapterExportPath = FolderPath;
            }
            else
            {
                // An empty path is stored as null, which the exporter's export by configuration
                // IDs reads as export disabled.
                sysInfo.SetLANAdapterExportPathNull();
            }
            // save settings
            Globals.SaveServerSettings(_Data, SetServerSettingsMode.LANAdapterExport);
            // Reached only after SaveServerSettings returns, so a save that throws leaves the
            // dialog open. It passes true as the dialog result.
            CloseRequested?.Invoke(true);
        }
        #endregion

        public event Action<bool?> CloseRequested;
    }
}
