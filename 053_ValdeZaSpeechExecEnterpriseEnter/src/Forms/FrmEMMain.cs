/*
 * Builds the Enterprise Manager main window in code: a menu strip, a left bar of tool buttons, a
 * status panel with the configuration path, and a label that fills the rest with tool details.
 * Every menu item and tool button sends its key to StartTool, which passes the logged-in user to
 * EMFunctionalityHelper and shows any exception. OnShown sets the explanation label, then asks for
 * a modal login; anything but OK closes the window, and success stores the user for later tool
 * starts. One key string serves as resource name, control Name and dictionary key, so captions,
 * click routing and bold highlighting all depend on it.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using SpExec.Enterprise.ADSync.Common;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using Help = ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Help;

    /// <summary>
    /// The main window of the Enterprise Manager: the bar of tools (System Management Center, License Manager,
    /// Dictation Statistics, Workflow Manager), each with its description, the menus File (settings, backup, restore,
    /// exit), Tools and Help, and the path of the system configuration (SEE root). The administrator logs in when the
    /// window is first shown; every tool and menu item goes to <see cref="EMFunctionalityHelper.StartTool"/>.
    /// </summary>
    internal class FrmEMMain : FrmBase
    {
        /// <summary>
        /// Each row pairs a tool key with the resource name of that tool's description; the second
        /// value goes into the button's Tag and is read on hover and in SetActiveExplorerBarGroup.
        /// </summary>
        private static readonly string[][] Tools =
        {
            new[] { EMFunctionalityHelper.MNU_TOOL_SYSTEM_ADMIN, "DETAILS_SYSTEM_ADMINISTRATION" },
            new[] { EMFunctionalityHelper.MNU_TOOL_LICENSE_ADMIN, "DETAILS_LICENSE_ADMINISTRATION" },
            new[] { EMFunctionalityHelper.MNU_TOOL_STATISTICS, "DETAILS_DICT_STATISTICS" },
            new[] { EMFunctionalityHelper.MNU_TOOL_WORKFLOW_MANAGER, "DETAILS_WORKFLOW_MANAGER" },
        };

        /// <summary>
        /// Keyed by tool key, filled once in the constructor and only read afterwards.
        /// </summary>
        private readonly Dictionary<string, Button> _toolButtons = new Dictionary<string, Button>();
        private readonly Label _lblSystemConfigPath = new Label { AutoSize = true };
        private readonly Label _lblSysAdmExplanation = new Label { AutoSize = false, Height = 40 };
        private readonly Label _lblToolDetails = new Label { AutoSize = false, Dock = DockStyle.Fill, Padding = new Padding(12) };

        internal FrmEMMain()
        {
            Trace.LogEnter("FrmEMMain", "FrmEMMain");
            this.Text = EMStrings.MESSAGE_CAPTION;
            this.ClientSize = new Size(760, 480);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.RestorePositionInFirstPaint = false;
            this.RestoreSizeInFirstPaint = false;
            this.HelpWrapperObject = Help.I;

            var menu = new MenuStrip();
            menu.Items.Add(this.CreateMenu(EMStrings.MNU_FILE_TOP, EMFunctionalityHelper.MNU_FILE_EM_SETTINGS, EMFunctionalityHelper.MNU_FILE_BACKUP_SYSTEM,
                EMFunctionalityHelper.MNU_FILE_RESTORE_SYSTEM, EMFunctionalityHelper.MNU_FILE_EXIT));
            menu.Items.Add(this.CreateMenu(EMStrings.MNU_TOOLS_TOP, EMFunctionalityHelper.MNU_TOOL_SYSTEM_ADMIN, EMFunctionalityHelper.MNU_TOOL_LICENSE_ADMIN,
                EMFunctionalityHelper.MNU_TOOL_STATISTICS, EMFunctionalityHelper.MNU_TOOL_WORKFLOW_MANAGER));
            menu.Items.Add(this.CreateMenu(EMStrings.MNU_HELP_TOP, EMFunctionalityHelper.MNU_HELP_CONTENTS, EMFunctionalityHelper.MNU_HELP_ABOUT));

            var bar = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 220, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8), BackColor = Color.FromArgb(207, 222, 240) };
            foreach (string[] tool in Tools)
            {
                var button = new Button { Name = tool[0], Text = this.GetToolDisplayName(tool[0]), Width = 200, Height = 36, Tag = tool[1] };
                // The key is read from the sender's Name, so each handler starts the tool of the
                // button that was clicked.
                button.Click += (s, e) => this.StartTool(((Button)s).Name);
                // When the description resource is missing, GetString returns null and the label
                // shows empty text.
                button.MouseEnter += (s, e) => this._lblToolDetails.Text = EMStrings.ResourceManager.GetString((string)((Button)s).Tag);
                this._toolButtons[tool[0]] = button;
                bar.Controls.Add(button);
            }

            var status = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 104, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            this._lblSysAdmExplanation.Width = 520;
            status.Controls.Add(new Label { AutoSize = true, Text = EMStrings.TEXT_SYSTEM_CONFIGURATION_PATH });
            status.Controls.Add(this._lblSystemConfigPath);
            status.Controls.Add(this._lblSysAdmExplanation);

            // The last control added is docked first, so the menu takes the top, the bar the left,
            // the status panel the bottom, and the details label fills what is left.
            this.Controls.Add(this._lblToolDetails);
            this.Controls.Add(status);
            this.Controls.Add(bar);
            this.Controls.Add(menu);
            this.MainMenuStrip = menu;

            // The configuration path is shown once at construction; a null root shows as empty
            // text through the setter.
            this.SystemConfigPathLabelText = ConfigurationManager.Instance.SEERootDirPath;
        }

        /// <summary>
        /// The administrator who logged in with the domain's account; null after a login with the License Server's
        /// password.
        /// </summary>
        internal ADUser AuthenticatedUser { get; private set; }

        /// <summary>
        /// The path of the system configuration (the SEE root) as the window shows it.
        /// </summary>
        internal string SystemConfigPathLabelText
        {
            get { return this._lblSystemConfigPath.Text; }
            set { this._lblSystemConfigPath.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The name of a tool or menu item, from its key.
        /// </summary>
        internal string GetToolDisplayName(string toolKey)
        {
            // Falls back to the key itself when no resource exists, then drops every '&', so
            // "E&xit" would become "Exit".
            return (EMStrings.ResourceManager.GetString(toolKey) ?? toolKey).Replace("&", string.Empty);
        }

        /// <summary>
        /// Marks the tool that runs.
        /// </summary>
        internal void SetActiveExplorerBarGroup(string toolKey)
        {
            Trace.LogEnter("FrmEMMain", "SetActiveExplorerBarGroup", "{0}", toolKey);
            foreach (KeyValuePair<string, Button> tool in this._toolButtons)
            {
                // Each button gets a new Font built from its current one: bold only for the
                // matching key and regular for the rest, so an unknown key leaves no button bold.
                tool.Value.Font = new Font(tool.Value.Font, tool.Key == toolKey ? FontStyle.Bold : FontStyle.Regular);
            }

            string details;
            // Short-circuit evaluation means the description is looked up only for a known tool
            // key; File or Help keys, or a missing resource, clear the details text.
            this._lblToolDetails.Text = this._toolButtons.ContainsKey(toolKey) && (details = EMStrings.ResourceManager.GetString((string)this._toolButtons[toolKey].Tag)) != null ? details : string.Empty;
        }

        /// <summary>
        /// Explains the System Management Center, or that it needs a valid system configuration path.
        /// </summary>
        internal void SetSysAdmExplanationLabel(bool isSystemConfigPathValid)
        {
            this._lblSysAdmExplanation.Text = isSystemConfigPathValid ? EMStrings.TEXT_SYS_CONF_PATH_DESCRIPTION : EMStrings.TEXT_WARNING_INVALID_SYS_CONF_PATH;
            // Red text marks an invalid path; otherwise the normal control text colour is
            // restored.
            this._lblSysAdmExplanation.ForeColor = isSystemConfigPathValid ? SystemColors.ControlText : Color.Red;
        }

        public override void ShowHelp()
        {
            Trace.LogEnter("FrmEMMain", "ShowHelp");
            // The help file type must be set before the base class opens help.
            Help.SetHelpFileType(Help.HelpFileType.ENTERPRISE_MANAGER);
            base.ShowHelp();
        }

        /// <summary>
        /// The administrator logs in first; without a login the program ends.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The label is set before the login dialog opens, so the main window already shows
            // whether the path is usable.
            this.SetSysAdmExplanationLabel(EMFunctionalityHelper.I.SystemManagementCenterCanBeStarted());
            ADUser user;
            // Any result other than OK, such as a cancelled login, ends with Close before a user
            // is stored.
            if (EMLicenseHelper.I.ShowLicenceRequestForm(isModal: true, isLicenseAdmin: true, autoLogin: false, usr: out user) != DialogResult.OK)
            {
                this.Close();
                return;
            }

            // StartTool passes this value on every later tool start, so tools started after login
            // get this user.
            this.AuthenticatedUser = user;
        }

        private ToolStripMenuItem CreateMenu(string text, params string[] keys)
        {
            var menu = new ToolStripMenuItem(text);
            foreach (string key in keys)
            {
                // Unlike button captions, menu texts keep their '&' characters; a missing resource
                // shows the raw key.
                var item = new ToolStripMenuItem(EMStrings.ResourceManager.GetString(key) ?? key) { Name = key };
                // Storing the key in Name lets menu items go through the same StartTool path as
                // the tool buttons.
                item.Click += (s, e) => this.StartTool(((ToolStripMenuItem)s).Name);
                menu.DropDownItems.Add(item);
            }

            return menu;
        }

        private void StartTool(string toolKey)
        {
            try
            {
                // Any exception from starting a tool is shown and logged here, so a failing tool
                // leaves the main window running.
                EMFunctionalityHelper.I.StartTool(toolKey, this.AuthenticatedUser);
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers.ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }
    }
}
