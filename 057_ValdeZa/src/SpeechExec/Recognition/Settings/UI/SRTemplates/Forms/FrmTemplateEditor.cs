using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec;
using SpeechExec.Core.UI.Help;
using SpeechExec.Core.UI.WinForms.Forms;
using SpeechExec.Recognition.Settings.UI.SRTemplates.Controls;
using ResourcesUI = ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Dragon;
using System.IO;

namespace SpeechExec.Recognition.Settings.UI.SRTemplates.Forms
{
    /// <summary>
    /// FrmTemplateEditor
    /// </summary>
    public partial class FrmTemplateEditor : FrmCoreBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FrmTemplateEditor"/> class.
        /// </summary>
        public FrmTemplateEditor()
            : this(true)
        {
            Trace.LogEnter("FrmTemplateEditor", "FrmTemplateEditor");
        }

        /// <summary>
        /// Initializes a new instance of the class <see cref="FrmTemplateEditor" />.
        /// </summary>
        /// <param name="attachEvent">if set to <c>true</c> [attach event].</param>
        public FrmTemplateEditor(bool attachEvent)
        {
            Trace.LogEnter("FrmTemplateEditor", "FrmTemplateEditor", "{0}", attachEvent);

            InitializeComponent();

            // With false, neither the help file nor the help topic is set; the parameterless
            // constructor always passes true.
            if (attachEvent)
            {
                // Using the new HelpWrapper class
                HelpWrapperObject = new HelpWrapper(DirectoryHelper.getSpeechExecAppDirectoryForActualLanguage(), "SpeechExecRecognizer.chm");

                HelpID = 4;
            }
        }

        /// <summary>
        /// Sets the form title.
        /// </summary>
        /// <param name="documentFilePath">The document file path.</param>
        private void SetFormTitle(string documentFilePath)
        {
            Trace.LogEnter("FrmTemplateEditor", "SetFormTitle", "{0}", documentFilePath);

            // Only the file name goes into the title, so "C:\T\a.dot" shows as "a.dot".
            this.Text = string.Format(ResourcesUI.UIStrings.TEXT_SPEECHEXEC_TEMPLATE_EDITOR_TITLE, Path.GetFileName(documentFilePath));
        }

        /// <summary>
        /// Opens the specified filename.
        /// </summary>
        /// <param name="filename">The filename.</param>
        public void Open(string filename)
        {
            Trace.LogEnter("FrmTemplateEditor", "Open", "{0}", filename);

            SetFormTitle(filename);

            _editorControl.Open(filename);
        }

        /// <summary>
        /// Handles the FormClosing event of the FrmTemplateEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void FrmTemplateEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            Trace.LogEnter("FrmTemplateEditor", "FrmTemplateEditor_FormClosing");
        }

        /// <summary>WndProc</summary>
        /// <param name="m">Window message.</param>
        protected override void WndProc(ref Message m)
        {
            const int WM_QUERYENDSESSION = 0x0011;

            if (m.Msg == WM_QUERYENDSESSION)
            {
                Trace.LogDebug("FrmRecognition.WndProc({0})", m.Msg);
                if (this.CanProceedShutdown())
                {
                    // A nonzero result tells Windows this window agrees to end the session; it is
                    // set before the engine is stopped and the form closes.
                    m.Result = (IntPtr)1;
                    DragonWrapper.KillDragon(0, false);
                    this.Close();
                }
                else
                {
                    // A zero result asks Windows not to end the session, so the editor and the
                    // engine stay running.
                    m.Result = IntPtr.Zero;
                }
            }
            else
            {
                // Only the end-session query bypasses the base handler; every other message keeps
                // its normal form handling.
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// CanProceedShutdown
        /// </summary>
        /// <returns>true/false.</returns>
        private bool CanProceedShutdown()
        {
            Trace.LogEnter("FrmTemplateEditor", "CanProceedShutdown");

            // Starts false, so the confirmation box is always shown and only an OK answer allows
            // the shutdown.
            var logoff = false;

            // Display user confirmation window to user
            if (!logoff && MessageBox.Show(
                    SpExec.Core.UI.Resources.Strings.MESSAGE_CONFIRM_SYSTEM_SHUTDOWN,
                    SpExec.Core.UI.Resources.Strings.MESSAGE_TITLE_CONFIRM_SYSTEM_SHUTDOWN,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning) == DialogResult.OK)
            {
                logoff = true;
            }

            return logoff;
        }

        /// <summary>
        /// Closes recognition window
        /// </summary>
        private void FormClose()
        {
            Trace.LogEnter("FrmTemplateEditor", "FormClose");

            if (InvokeRequired)
            {
                // Re-enters on the UI thread and returns, so the rest runs once and only on the
                // thread that owns the form.
                this.Invoke(new Action(FormClose));
                return;
            }

            try
            {
                // The closing handler is detached before hiding; the form is hidden rather than
                // closed, so it can be shown again.
                this.FormClosing -= FrmTemplateEditor_FormClosing;
            }
            catch
            {
            }

            Hide();
        }

        /// <summary>
        /// FrmTemplateEditor_Shown.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Instance containing the event data.</param> 
        private void FrmTemplateEditor_Shown(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTemplateEditor", "FrmTemplateEditor_Shown");

            // set the focus to the editor control
            _editorControl.SetFocus();
        }

        private void _editorControl_TemplateEditorToolClicked(TemplateEditorToolbarItem item)
        {
            // Only the help command is handled here; other toolbar commands are ignored by the
            // form.
            if (item == TemplateEditorToolbarItem.Help)
            {
                ShowHelp();
            }
        }

        /// <summary>
        /// Gets the editor control.
        /// </summary>
        /// <value>
        /// The editor control.
        /// </value>
        public TemplateEditorControl EditorControl
        {
            get
            {
                return _editorControl;
            }
        }

    }
}
