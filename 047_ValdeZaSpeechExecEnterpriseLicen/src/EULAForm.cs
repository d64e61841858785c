/*
 * Shows the license agreement as RTF in the current UI language and returns OK or Cancel through
 * two buttons. The Continue button is enabled only while the accept checkbox is checked. Links in
 * the text open through the shell.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using ValdeZa.SpeechExec.Enterprise.LicenseManager.Properties;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
    public class EULAForm : FormBase
    {
        private Infragistics.Win.Misc.UltraButton CancelBtn;
        private Infragistics.Win.Misc.UltraLabel AcceptingLbl;
        private System.Windows.Forms.RichTextBox EULARtf;
        private Infragistics.Win.Misc.UltraButton ContinueBtn;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor AcceptingChk;
        private System.ComponentModel.IContainer components;

        public EULAForm()
        {
            Trace.LogEnter("EULAForm", "EULAForm");
            
            InitializeComponent();

            MaximizeBox = false;
            CancelButton = CancelBtn;
            // Both AcceptButton and CancelButton are CancelBtn, so Enter and Escape both cancel;
            // accepting needs an explicit Continue click.
            AcceptButton = CancelBtn;
            SetEulaText();
        }

        /// <summary>
        /// Puts the appropriate text in the RTF edit control.
        /// </summary>
        private void SetEulaText()
        {
            Trace.LogEnter("EULAForm", "SetEulaText");

            string eulaText = "";
            // Only exact culture names match. "de" picks German, but "de-DE" or "fr-CA" fall to
            // the default and get English.
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "de":
                    eulaText = Strings.Eula_de;
                    break;
                case "fr":
                    eulaText = Strings.Eula_fr;
                    break;
                default:
                    eulaText = Strings.Eula_en;
                    break;
            }

            // The resource strings are assigned as RTF markup, not plain text.
            EULARtf.Rtf = eulaText;
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("EULAForm", "Dispose", "{0}", disposing);

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EULAForm));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.AcceptingLbl = new Infragistics.Win.Misc.UltraLabel();
            this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.EULARtf = new System.Windows.Forms.RichTextBox();
            this.ContinueBtn = new Infragistics.Win.Misc.UltraButton();
            this.AcceptingChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.AcceptingChk)).BeginInit();
            this.SuspendLayout();
            // 
            // AcceptingLbl
            // 
            resources.ApplyResources(this.AcceptingLbl, "AcceptingLbl");
            this.AcceptingLbl.Name = "AcceptingLbl";
            this.AcceptingLbl.StyleLibraryName = "SEE_EM";
            this.AcceptingLbl.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            appearance2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.CancelBtn.Appearance = appearance2;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // EULARtf
            // 
            resources.ApplyResources(this.EULARtf, "EULARtf");
            this.EULARtf.DetectUrls = true;
            this.EULARtf.Name = "EULARtf";
            this.EULARtf.ReadOnly = true;
            this.EULARtf.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.EULARtf_LinkClicked);
            // 
            // ContinueBtn
            // 
            resources.ApplyResources(this.ContinueBtn, "ContinueBtn");
            appearance1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ContinueBtn.Appearance = appearance1;
            this.ContinueBtn.Name = "ContinueBtn";
            this.ContinueBtn.Click += new System.EventHandler(this.ContinueBtn_Click);
            // 
            // AcceptingChk
            // 
            resources.ApplyResources(this.AcceptingChk, "AcceptingChk");
            this.AcceptingChk.Name = "AcceptingChk";
            this.AcceptingChk.UseMnemonics = true;
            this.AcceptingChk.CheckedChanged += new System.EventHandler(this.AcceptingChk_CheckedChanged);
            // 
            // EULAForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.AcceptingChk);
            this.Controls.Add(this.ContinueBtn);
            this.Controls.Add(this.EULARtf);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.AcceptingLbl);
            this.MaximizeBox = false;
            this.Name = "EULAForm";
            ((System.ComponentModel.ISupportInitialize)(this.AcceptingChk)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("EULAForm", "CancelBtn_Click");

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ContinueBtn_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("EULAForm", "ContinueBtn_Click");

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void AcceptingChk_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("EULAForm", "AcceptingChk_CheckedChanged");

            // The Continue button's enabled state follows each change of the checkbox.
            ContinueBtn.Enabled = AcceptingChk.Checked;
        }

        private void EULARtf_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Find returns the index of the first occurrence of the link text, so the selection
            // moves to that spot before Process.Start hands the text to the shell to open.
            EULARtf.SelectionStart = EULARtf.Find(e.LinkText);
            System.Diagnostics.Process.Start(e.LinkText);
        }
    }
}
