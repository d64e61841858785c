/*
 * Shows a fixed-size modal dialog saying the license is invalid, with an OK button and a help
 * button linked to the license-invalid help topic. The static constructor loads one shared icon
 * from the entry assembly's resources the first time the class is used. show() first moves onto
 * the parent's UI thread, then displays the dialog modally and disposes it once it closes.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Worklist.Forms.Licensing
{
    /// <summary>
    /// Shows the invalid license form.
    /// </summary>
    public class FrmInvalidLicense : FrmBase
    {
        /// <summary>
        /// Icon
        /// </summary>
        private static Icon ms_Icon;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnHelp;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Static constructor
        /// </summary>
        static FrmInvalidLicense()
        {
            // Scans the entry assembly's manifest resources and loads the first one whose name
            // contains ".Bitmaps." as the icon; if no name matches, ms_Icon stays null.
            Assembly executingAssembly = Assembly.GetEntryAssembly();
            string[] resourceNames = executingAssembly.GetManifestResourceNames();

            foreach (string resourceName in resourceNames)
            {
                if (resourceName.IndexOf(".Bitmaps.") > -1)
                {
                    Stream stream = executingAssembly.GetManifestResourceStream(resourceName);
                    ms_Icon = new Icon(stream);
                    stream.Close();
                    // Returning here stops the scan after the first match, so any later matching
                    // resources are ignored.
                    return;
                }
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        public FrmInvalidLicense()
        {
            Trace.LogEnter("FrmInvalidLicense", "FrmInvalidLicense");
            InitializeComponent();
            // The form shows in the taskbar only when a FormManager instance exists and currently
            // has a top-most form.
            this.ShowInTaskbar = ((FormManager.I != null) && 
                                  (FormManager.I.TopMostForm != null));
            HelpWrapperObject = Help.I;
            HelpID = (int)eSynWinHelpProg.LicenseInvalid;
        }
        
        /// <summary>
        /// Shows this form.
        /// </summary>
        /// <param name="parent">Parent.</param>
        internal static void show(FrmBase parent)
        {
            Trace.LogEnter("FrmInvalidLicense", "show");

            // When called from a thread other than the parent's UI thread, Invoke runs show again
            // on that thread, where InvokeRequired is false, so the dialog is created and owned
            // there; Invoke blocks the calling thread until the dialog closes.
            if (parent != null && parent.InvokeRequired)
            {
                parent.Invoke(new System.Action<FrmBase>(show), parent);
                return;
            }

            // The using block disposes the form as soon as ShowDialog returns; a null parent shows
            // the dialog without an owner.
            using (FrmInvalidLicense form = new FrmInvalidLicense())
            {
                form.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("FrmInvalidLicense", "Dispose", "{0}", disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmInvalidLicense));
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // FrmInvalidLicense
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmInvalidLicense";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
