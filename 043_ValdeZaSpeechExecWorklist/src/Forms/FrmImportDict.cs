/*
 * Collects the settings for importing dictation files: the files picked in the import panel,
 * whether to delete the source files, a destination folder and the state the imported dictations
 * should get. The folder is chosen by raising RequestDestinationFolder to a subscriber. The full
 * path that comes back is stored as the tooltip of the destination text box, and DestinationPath
 * reads it from there, while the box's Text shows a readable name. The import button is enabled
 * only when files are selected and that tooltip path is not empty. Clicking it copies the chosen
 * combo state into NewDictState for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Form to import dictations
    /// </summary>
    public partial class FrmImportDict : FrmBase
    {
        /// <summary>
        /// Keeps this default if import is clicked while the combo has no selection. The first
        /// combo item carries this same value.
        /// </summary>
        private ValdeZa.SpeechExec.DictController.enDictationState m_eNewDictState = ValdeZa.SpeechExec.DictController.enDictationState.DICTATION_SUSPENDED;
        /// <summary>
        /// Pairs a display text with a dictation state. ToString returns Name, so the ComboBox
        /// shows that text.
        /// </summary>
        protected class DictStateComboItem  
        {
            public string Name { get; set; }
            public enDictationState State { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Construct UI
        /// </summary>
        public FrmImportDict()
        {
            Trace.LogEnter( nameof(DictStateComboItem), nameof(FrmImportDict) );

            InitializeComponent();

            btnChangeDestinationFolder.Cursor = Cursors.Hand;

            btnChangeDestinationFolder.Appearance.Image = WLResources.BrowseForFolderNormal;
            btnChangeDestinationFolder.HotTrackAppearance.Image = WLResources.BrowseForFolderHotTrack;

            // The tooltip stores the destination path, so it has to exist before DestinationPath
            // or setImportButtonEnabled read it.
            m_tt = new ToolTip();

            HelpID = 53;

            // Rechecks the import button whenever the panel's file list changes.
            impPan.FileListCountChanged += new EventHandler( impPan_FileListCountChanged );

            // fill dictation state combo
            cbChangeStateTo.Items.Clear();

            // The "keep state unchanged" entry is always at index 0 and maps to
            // DICTATION_SUSPENDED.
            cbChangeStateTo.Items.Add( new DictStateComboItem()
            {
                Name = UICommonStrings.LIST_ITEM_KEEP_STATE_UNCHANGED,
                State = enDictationState.DICTATION_SUSPENDED
            } );

            if( AppType.I.IsAuthor )
            {
                // Removes ampersands from the resource strings because the combo list would show
                // them literally.
                String dssText = UICommonStrings.DICT_STATE_DICTATION_SUSPENDED.Replace("&", string.Empty);
                String ptText  = UICommonStrings.DICT_STATE_TRANSCRIPTION_PENDING.Replace("&", string.Empty);
                
                cbChangeStateTo.Items.Add( new DictStateComboItem()
                {
                    Name = dssText,
                    State = enDictationState.DICTATION_SUSPENDED
                } );

                // Items.Add returns the new item's index, so Transcription pending (index 2 here)
                // becomes the default selection.
                cbChangeStateTo.SelectedIndex = cbChangeStateTo.Items.Add( new DictStateComboItem()
                {
                    Name = ptText,
                    State = enDictationState.TRANSCRIPTION_PENDING
                } );
            }
            else
            {
                String ptText  = UICommonStrings.DICT_STATE_TRANSCRIPTION_PENDING.Replace("&", string.Empty);
                String tssText = UICommonStrings.DICT_STATE_TRANSCRIPTION_SUSPENDED.Replace("&", string.Empty);

                // tr#21177 decision to make PT the default
                cbChangeStateTo.SelectedIndex = cbChangeStateTo.Items.Add(new DictStateComboItem()
                {
                    Name = ptText,
                    State = enDictationState.TRANSCRIPTION_PENDING
                });

                cbChangeStateTo.Items.Add( new DictStateComboItem()
                {
                    Name = tssText,
                    State = enDictationState.TRANSCRIPTION_SUSPENDED
                } );
            }
        }

        internal string[] SelectedFiles
        {
            get { return impPan.SelectedFiles; }
        }

        internal bool DeleteSourceFiles
        {
            get { return chkDeleteFiles.Checked; }
        }

        internal string DestinationPath
        {
            // GetToolTip returns an empty string until a folder has been chosen.
            get { return m_tt.GetToolTip( txtDestinationFolder ); }
        }

        internal ValdeZa.SpeechExec.DictController.enDictationState NewDictState
        {
            get { return m_eNewDictState; }
            // Set only in btnImport_Click.
            private set { m_eNewDictState = value; }
        }

        internal event BrowseForFolderEventHandler RequestDestinationFolder;

        private void btnChangeDestinationFolder_Click( object sender, EventArgs e )
        {
            Trace.LogEnter( nameof(DictStateComboItem), nameof(btnChangeDestinationFolder_Click) );

            OnRequestDestinationFolder();
        }

        private void impPan_FileListCountChanged( object sender, EventArgs e )
        {
            Trace.LogEnter( nameof(DictStateComboItem), nameof(impPan_FileListCountChanged) );

            setImportButtonEnabled();
        }

        /// <summary>
        /// Runs before the dialog closes, because btnImport's DialogResult is OK.
        /// </summary>
        private void btnImport_Click( object sender, EventArgs e )
        {
            Trace.LogEnter( nameof(DictStateComboItem), nameof(btnImport_Click) );

            DictStateComboItem selectedDsi = cbChangeStateTo.SelectedItem as DictStateComboItem;

            if (selectedDsi != null)
            {
                NewDictState = selectedDsi.State;
            }
        }

        protected virtual void OnRequestDestinationFolder()
        {
            Trace.LogEnter( nameof(DictStateComboItem), nameof(OnRequestDestinationFolder) );

            // Does nothing when no handler is attached. The current path and the allowed folder
            // types are passed as the starting point.
            if( RequestDestinationFolder != null )
            {
                BrowseForFolderEventArgs browseForFolderEventArgs =
                    new BrowseForFolderEventArgs( m_tt.GetToolTip( txtDestinationFolder ),
                                                  new List<FolderType>()
                                                  {
                                                      FolderType.AUTH_ARCHIVE_FOLDER,
                                                      FolderType.TRAN_ARCHIVE_FOLDER,
                                                      FolderType.BACKUP_FOLDER
                                                  } );

                RequestDestinationFolder( browseForFolderEventArgs );

                // On cancel, the previous path, text and button state stay unchanged.
                if( !browseForFolderEventArgs.Cancel )
                {
                    // destination folder tooltip shows full path, but we need a pretty name to show the user...
                    // so we will indirectly store that name in the Text property
                    // A kludge, but it works ok since nobody will ever see the text...
                    txtDestinationFolder.Appearance.Reset();
                    // For a sub-folder of the root, the root's display name is combined with the
                    // rest of the path. Starting at RootFolderPath.Length - 1 keeps the separator.
                    // Example: root "C:\Archive\" (length 11) and folder "C:\Archive\Sub\" give
                    // Substring(10) = "\Sub\", trimmed to "\Sub". Otherwise the folder's own
                    // display name is used.
                    txtDestinationFolder.Text = browseForFolderEventArgs.RootFolderPath.Length < browseForFolderEventArgs.FolderPath.Length ?
                        browseForFolderEventArgs.RootFolderDisplayName + browseForFolderEventArgs.FolderPath.Substring(browseForFolderEventArgs.RootFolderPath.Length - 1).TrimEnd(new char[]{'\\'}) :
                        browseForFolderEventArgs.FolderDisplayName;

                    // Shows the root folder's icon in the box.
                    txtDestinationFolder.Appearance.Image = browseForFolderEventArgs.RootFolderImage;

                    // customize the appearance of the tooltip
                    m_tt.InitialDelay = m_tt.ReshowDelay = 100;

                    // assign the fullpath as the tooltip so that it can be retrived easier.
                    m_tt.SetToolTip( txtDestinationFolder, browseForFolderEventArgs.FolderPath );
                    // Shows the same full path when hovering over the browse button.
                    m_tt.SetToolTip( btnChangeDestinationFolder, browseForFolderEventArgs.FolderPath );
                    // Rechecks the import button now that a path is stored.
                    setImportButtonEnabled();
                }
            }
        }

        private void setImportButtonEnabled()
        {
            Trace.LogEnter( nameof(DictStateComboItem), nameof(setImportButtonEnabled) );

            // Both conditions are needed: at least one selected file and a non-empty stored path.
            bool newState = impPan.SelectedFiles.Length > 0 && !string.IsNullOrEmpty( m_tt.GetToolTip( txtDestinationFolder ) );

            // Assigns only on a change, so an unchanged state is not written again.
            if( btnImport.Enabled != newState )
                btnImport.Enabled = newState;
        }

        private void FrmImportDict_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including cancel, so playback started from the dialog is
            // stopped.
            Trace.LogEnter( nameof(DictStateComboItem), nameof(FrmImportDict_FormClosing) );

            // #15786: stop playback when import dictation dialog closed
            PlayStopToggleHelper.stop();
        }
    }
}
