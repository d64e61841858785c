/*
 * Edits one setting, the default template path, through a text box and a file browser, and keeps a
 * view model and the settings object in step with it. Every text change runs through the
 * TextChanged handler, whether typed, browsed or loaded, and that handler re-validates the path in
 * the view model. Only changes made by the user also raise UISettingChanged and write the value
 * back to the settings item. Loading from SettingsObject sets m_loading around the text assignment
 * to tell the two apart. UserRoleAsInt must be set before SettingsObject, since both the load and
 * the write-back look the item up with that role.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// The default template of new documents (Rules_DefaultTemplatePath) on the rules page: its path,
    /// with system variables, and a browse button. A path whose file doesn't exist is error 1 of the
    /// view model. The path is written to the settings object as it is edited.
    /// </summary>
    public class TemplateListPanel : UserControl
    {
        /// <summary>The view model of the panel: the default template path and its check.</summary>
        public class TemplateListViewModel : ViewModelBase
        {
            public const int ErrorDefaultTemplateNotFound = 1;

            /// <summary>Raised when the user changes the path.</summary>
            public event EventHandler UISettingChanged;

            internal void OnUISettingChanged()
            {
                UISettingChanged?.Invoke(this, EventArgs.Empty);
            }
            private string _defaultTemplateFilePath = "";

            public string DefaultTemplateFilePath
            {
                get { return _defaultTemplateFilePath; }
                set
                {
                    // A null path is stored as empty, and an empty path is never an error, so
                    // clearing the box removes error 1. A non-empty path is first resolved through
                    // DirectoryHelper.resolvePath, so a path written with system variables is
                    // checked at its expanded location.
                    _defaultTemplateFilePath = value ?? "";
                    if (_defaultTemplateFilePath.Length > 0 && !File.Exists(DirectoryHelper.resolvePath(_defaultTemplateFilePath)))
                    {
                        SetError(ErrorDefaultTemplateNotFound, UICommonStrings.TEXT_DEFAULT_TEMPLATE_PATH);
                    }
                    else
                    {
                        ClearError(ErrorDefaultTemplateNotFound);
                    }
                    // Raised on every assignment, even when the value is the same as before.
                    OnPropertyChanged("DefaultTemplateFilePath");
                }
            }
        }

        private readonly TextBox txtDefaultTemplateFilePath;
        private readonly Button btnBrowse;
        private SettingsBase m_settingsObject;
        /// <summary>
        /// True only while SettingsObject loads the text, so the TextChanged it causes validates
        /// the path but neither reports a user change nor writes the loaded value back into the
        /// settings.
        /// </summary>
        private bool m_loading;

        public TemplateListPanel()
        {
            ViewModel = new TemplateListViewModel();
            txtDefaultTemplateFilePath = new TextBox { Name = "txtDefaultTemplateFilePath", Dock = DockStyle.Fill };
            txtDefaultTemplateFilePath.TextChanged += txtDefaultTemplateFilePath_TextChanged;
            btnBrowse = new Button { Name = "btnBrowse", Text = "...", Dock = DockStyle.Right, Width = 30 };
            btnBrowse.Click += btnBrowse_Click;
            // The fill-docked text box is added before the right-docked button, so the button
            // takes its 30-pixel edge first and the box fills what remains.
            Controls.Add(txtDefaultTemplateFilePath);
            Controls.Add(btnBrowse);
        }

        [Browsable(false)]
        public TemplateListViewModel ViewModel { get; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int UserRoleAsInt { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SettingsWorkingStyleEnum WorkingStyle { get; set; }

        /// <summary>The settings whose default template path the panel shows and edits.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SettingsBase SettingsObject
        {
            get { return m_settingsObject; }
            set
            {
                m_settingsObject = value;
                SettingItemBase item = value?.getItem(SettingIDs.Rules_DefaultTemplatePath, UserRoleAsInt);
                m_loading = true;
                // A missing settings object or item shows an empty path.
                txtDefaultTemplateFilePath.Text = item != null ? item.Value : "";
                m_loading = false;
            }
        }

        public void SetFocusToDefaultTemplateFilePath()
        {
            txtDefaultTemplateFilePath.Focus();
            txtDefaultTemplateFilePath.SelectAll();
        }

        private void txtDefaultTemplateFilePath_TextChanged(object sender, EventArgs e)
        {
            // The view model is updated even while loading, so a loaded path whose file doesn't
            // exist shows error 1 at once.
            ViewModel.DefaultTemplateFilePath = txtDefaultTemplateFilePath.Text;
            if (!m_loading)
            {
                ViewModel.OnUISettingChanged();
            }
            SettingItemBase item = m_loading ? null : m_settingsObject?.getItem(SettingIDs.Rules_DefaultTemplatePath, UserRoleAsInt);
            if (item != null)
            {
                item.Value = txtDefaultTemplateFilePath.Text;
                // The item is changed and then handed back with setItem under the same role, so
                // the edit reaches the settings object.
                m_settingsObject.setItem(item, UserRoleAsInt);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // Setting the text goes through the TextChanged handler, so a browsed file is
                    // validated, reported and saved like a typed one; a cancelled dialog changes
                    // nothing.
                    txtDefaultTemplateFilePath.Text = dialog.FileName;
                }
            }
        }
    }
}
