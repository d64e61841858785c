/*
 * Defines the contract for settings panel pages and the descriptions that tie each setting ID to
 * the control that edits it. A derived page builds a SettingControlDescriptionList with AddNew,
 * then uses the returned descriptions to add the controls that follow a check box and, through
 * LockData, the controls tied to an admin lock. WatchCheckRelatedControls reads that list to
 * register check-box watches on a helper supplied by the panel. A field-level attribute pairs a
 * page type with a help ID.
 */
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using SpExec.Core.UI.Helpers;
using SpeechExec.Core.UI.WinForms.Dialogs;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages
{
    /// <summary>
    /// Marks a field with the settings page type it belongs to and a help ID. It can be placed only
    /// on fields, at most once per field.
    /// </summary>
    [AttributeUsage(
      System.AttributeTargets.Field,
      AllowMultiple = false,
      Inherited = false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Minor Code Smell", "S3604:Member initializer values should not be redundant", Justification = "<Pending>")]
    internal sealed class RelatedSettingsPanelPageAttribute : Attribute
    {
        public RelatedSettingsPanelPageAttribute(System.Type typeOfTabPage, int helpID)
        {
            TabPageType = typeOfTabPage;
            HelpID = helpID;
        }

        public System.Type TabPageType { get; private set; }

        public int HelpID { get; private set; }
    }

    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::SpExec.Core.UI.Helpers.AbstractUserControlProvider))]
    internal abstract class SettingsPanelPageBase : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised only through OnSettingsChanged.
        /// </summary>
        public event Action SettingsChanged;

        public SettingsPanelPageBase(ISettingsPanel settingsPanel)
        {
            SettingsPanel = settingsPanel;
        }

        public ISettingsPanel SettingsPanel { get; private set; }

        public abstract SettingControlDescriptionList GetSettingControlDescriptionList();

        public abstract void TransferSettingsFromControls();

        public abstract void TransferSettingsToControls();

        public abstract void PageSelected();

        /// <summary>
        /// The base version does nothing, so pages without background work need not override it.
        /// </summary>
        public virtual void CancelAnyRunningTask()
        {
        }

        /// <summary>
        /// The base returns null, not an empty sequence, so callers must check for null before
        /// enumerating.
        /// </summary>
        public virtual IEnumerable<KeyValuePair<string, string>> ValidateFolderSettings()
        {
            return null;
        }

        /// <summary>
        /// The base accepts every state; pages override this to reject their own invalid input.
        /// </summary>
        public virtual bool ValidateSettings()
        {
            return true;
        }

        /// <summary>
        /// Each check box of the page enables the controls it governs (AddCheckRelatedControl) and
        /// disables them while unchecked, through the helper of the panel that shows the page.
        /// </summary>
        internal void WatchCheckRelatedControls(UIHelper.ControlAccessHelper controlAccessHelper)
        {
            foreach (SettingControlDescription description in GetSettingControlDescriptionList())
            {
                // The property builds a new array on each read, so it is read once into a local.
                System.Windows.Forms.Control[] governedControls = description.RelatedControlsToDisableInUIIfDisabled;
                // Descriptions with no governed controls register no watch.
                if (governedControls.Length > 0)
                {
                    controlAccessHelper.AddCheckWatch(description.Control, governedControls);
                }
            }
        }

        protected void OnSettingsChanged()
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a NullReferenceException.
            Action action = SettingsChanged;

            if (action != null)
                action();
        }

        /// <summary>
        /// Shows an open-file dialog owned by the form that contains this page, and writes the
        /// chosen path into the given text box.
        /// </summary>
        protected void BrowseForFile(string fileFilter, UltraTextEditor targetTextBox)
        {
            Trace.LogEnter(nameof(SettingsPanelPageBase), "browseForFile", "{0}", fileFilter);
            // The using block disposes the dialog whether or not a file was chosen.
            using (var FD = FileDialogHelper.getOpenFileDialog())
            {
                FD.Filter = fileFilter;

                if (DialogResult.OK == FD.ShowDialog(FindForm()))
                {
                    string sPath = FD.FileName.Trim();

                    // A cancelled dialog, or a name that trims to empty (for example "  "), leaves
                    // the text box unchanged.
                    if (sPath != "")
                        targetTextBox.Text = sPath;
                }
            }
        }
    }

    /// <summary>
    /// Keeps descriptions in the order they were added, and exposes them only for enumeration.
    /// </summary>
    internal class SettingControlDescriptionList : IEnumerable<SettingControlDescription>
    {
        private List<SettingControlDescription> _settings;

        public SettingControlDescriptionList()
        {
            _settings = new List<SettingControlDescription>();
        }

        /// <summary>
        /// Returns the new description so the caller can add related controls to it or to its
        /// LockData. Adding the same setting ID twice stores two entries.
        /// </summary>
        public SettingControlDescription AddNew(SettingID id, System.Windows.Forms.Control control, bool directlyBound = true, bool lockableByAdmin = true)
        {
            SettingControlDescription SettingControlDescription = new SettingControlDescription(id, control, directlyBound, lockableByAdmin);

            _settings.Add(SettingControlDescription);

            return SettingControlDescription;
        }

        #region IEnumerable members

        /// <summary>
        /// Enumerates the internal List directly, so calling AddNew during a foreach makes the
        /// enumerator throw InvalidOperationException.
        /// </summary>
        IEnumerator<SettingControlDescription> IEnumerable<SettingControlDescription>.GetEnumerator()
        {
            return _settings.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _settings.GetEnumerator();
        }

        #endregion IEnumerable members
    }

    internal class SettingControlDescription
    {
        private List<System.Windows.Forms.Control> _relatedControlsToDisableInUIIfDisabled;

        public SettingControlDescription(SettingID id, System.Windows.Forms.Control control, bool directlyBound, bool lockableByAdmin)
        {
            SettingID = id;
            Control = control;
            IsDirectlyBound = directlyBound;
            // LockData is null when the setting is not lockable, so code that reads it must check
            // for null first.
            LockData = lockableByAdmin ? new ControlLockData(this) : null;
            _relatedControlsToDisableInUIIfDisabled = new List<System.Windows.Forms.Control>();
        }

        public void AddCheckRelatedControl(System.Windows.Forms.Control relatedControl)
        {
            _relatedControlsToDisableInUIIfDisabled.Add(relatedControl);
        }

        public SettingID SettingID { get; private set; }

        public System.Windows.Forms.Control Control { get; private set; }

        public bool IsDirectlyBound { get; private set; }

        public ControlLockData LockData { get; private set; }

        /// <summary>
        /// Returns a copy, so changing the array does not change the description.
        /// </summary>
        public System.Windows.Forms.Control[] RelatedControlsToDisableInUIIfDisabled { get { return _relatedControlsToDisableInUIIfDisabled.ToArray(); } }
    }

    /// <summary>
    /// Holds which controls a setting's admin lock affects: the control whose setting is locked,
    /// where the lock icon goes, which controls respond to a right-click for the lock, and which
    /// are disabled while the setting is locked.
    /// </summary>
    internal class ControlLockData
    {
        private List<SettingControlDescription> _relatedControlsWithSettingIDToLockInSettings;
        private List<System.Windows.Forms.Control> _relatedControlsToDisableInUIIfLocked;
        private List<System.Windows.Forms.Control> _controlsToHandleRightMouseClickForLock;

        public ControlLockData(SettingControlDescription controlWithSettingIDToLock)
        {
            // At first the locked control, the icon host and the only right-click target are all
            // the setting's own control. ControlWithLockIconPlacement can be reassigned later.
            ControlWithSettingIDToLock = controlWithSettingIDToLock.Control;
            ControlWithLockIconPlacement = controlWithSettingIDToLock.Control;
            _controlsToHandleRightMouseClickForLock = new List<System.Windows.Forms.Control>() { controlWithSettingIDToLock.Control };
            _relatedControlsToDisableInUIIfLocked = new List<System.Windows.Forms.Control>();
            _relatedControlsWithSettingIDToLockInSettings = new List<SettingControlDescription>();
        }

        /// <summary>
        /// The control always responds to a right-click for the lock. It is disabled while locked
        /// unless disableNonSettingControlIfLocked is false. Adding the same control twice stores
        /// it twice.
        /// </summary>
        public void AddLockRelatedControl(System.Windows.Forms.Control relatedControl, bool disableNonSettingControlIfLocked = true)
        {
            _controlsToHandleRightMouseClickForLock.Add(relatedControl);

            if (disableNonSettingControlIfLocked)
                _relatedControlsToDisableInUIIfLocked.Add(relatedControl);
        }

        /// <summary>
        /// A related setting control goes into all three lists, so the lock also covers that
        /// control's own setting ID.
        /// </summary>
        public void AddRelatedSettingControl(SettingControlDescription relatedControl)
        {
            _controlsToHandleRightMouseClickForLock.Add(relatedControl.Control);
            _relatedControlsToDisableInUIIfLocked.Add(relatedControl.Control);
            _relatedControlsWithSettingIDToLockInSettings.Add(relatedControl);
        }

        public System.Windows.Forms.Control ControlWithSettingIDToLock { get; private set; }
        public System.Windows.Forms.Control ControlWithLockIconPlacement { get; set; }
        /// <summary>
        /// Each array property returns a new copy on each read.
        /// </summary>
        public System.Windows.Forms.Control[] RelatedControlsToDisableInUIIfLocked { get { return _relatedControlsToDisableInUIIfLocked.ToArray(); } }
        public SettingControlDescription[] RelatedControlsWithSettingIDToLockInSettings { get { return _relatedControlsWithSettingIDToLockInSettings.ToArray(); } }
        public System.Windows.Forms.Control[] ControlsToHandleRightMouseClickForLock { get { return _controlsToHandleRightMouseClickForLock.ToArray(); } }
    }
}
