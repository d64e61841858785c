/*
 * A dialog that edits the back-end server name and port kept by ConfigurationManager.Instance. On
 * load it fills both text boxes from the stored settings, using DEFAULT_BACKEND_SERVER_PORT when
 * the stored port is blank. OK writes the trimmed values back and saves them. Test passes the
 * trimmed values to StatisticsServerManager.I.TestServerSettings and reports the result in a
 * message box without saving anything. The port box drops keystrokes that are neither number nor
 * control characters.
 */
#pragma warning disable CS8632

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls;
using SpeechExec.Core.UI.WinForms.Forms;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    public class ConfigFrm : ValdeZa.SpeechExec.UICommon.Forms.FrmBase
    {
        public ConfigFrm()
        {
            InitializeComponent();
            // Enter fires btnOk, whose DialogResult is OK. Escape fires btnCancel, whose
            // DialogResult is Cancel, so the form closes without calling ApplyConfig.
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            RestoreSizeInFirstPaint = false;
        }

        #region Protected methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigFrm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this.grpConfiguration = new Infragistics.Win.Misc.UltraGroupBox();
            this.grpAdvSettings = new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.CheckGroupBox();
            this.txtBackEndServerPort = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblBackEndServerPort = new Infragistics.Win.Misc.UltraLabel();
            this.btnDefault = new Infragistics.Win.Misc.UltraButton();
            this.lblConfigDesc = new Infragistics.Win.Misc.UltraLabel();
            this.btnTest = new Infragistics.Win.Misc.UltraButton();
            this.txtBackEndServerName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblBackEndServerName = new Infragistics.Win.Misc.UltraLabel();
            this.comboBox1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label3 = new Infragistics.Win.Misc.UltraLabel();
            this.MSSQLDatabaseTxt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpConfiguration)).BeginInit();
            this.grpConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdvSettings)).BeginInit();
            this.grpAdvSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackEndServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackEndServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MSSQLDatabaseTxt)).BeginInit();
            this.SuspendLayout();
            // 
            // grpConfiguration
            // 
            resources.ApplyResources(this.grpConfiguration, "grpConfiguration");
            this.grpConfiguration.Controls.Add(this.grpAdvSettings);
            this.grpConfiguration.Controls.Add(this.lblConfigDesc);
            this.grpConfiguration.Controls.Add(this.btnTest);
            this.grpConfiguration.Controls.Add(this.txtBackEndServerName);
            this.grpConfiguration.Controls.Add(this.lblBackEndServerName);
            this.grpConfiguration.Name = "grpConfiguration";
            this.grpConfiguration.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // grpAdvSettings
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.grpAdvSettings.Appearance = appearance1;
            this.grpAdvSettings.Controls.Add(this.txtBackEndServerPort);
            this.grpAdvSettings.Controls.Add(this.lblBackEndServerPort);
            this.grpAdvSettings.Controls.Add(this.btnDefault);
            appearance3.ForeColor = System.Drawing.Color.Transparent;
            this.grpAdvSettings.HeaderAppearance = appearance3;
            resources.ApplyResources(this.grpAdvSettings, "grpAdvSettings");
            this.grpAdvSettings.Name = "grpAdvSettings";
            this.grpAdvSettings.ShowGroupBoxWhenUnchecked = false;
            this.grpAdvSettings.Style = ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.CheckGroupStyle.Expandable;
            this.grpAdvSettings.UseMnemonic = false;
            this.grpAdvSettings.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // txtBackEndServerPort
            // 
            resources.ApplyResources(this.txtBackEndServerPort, "txtBackEndServerPort");
            this.txtBackEndServerPort.Name = "txtBackEndServerPort";
            this.txtBackEndServerPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBackEndServerPort_KeyPress);
            // 
            // lblBackEndServerPort
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this.lblBackEndServerPort.Appearance = appearance13;
            resources.ApplyResources(this.lblBackEndServerPort, "lblBackEndServerPort");
            this.lblBackEndServerPort.Name = "lblBackEndServerPort";
            this.lblBackEndServerPort.StyleLibraryName = "SEE_EM";
            this.lblBackEndServerPort.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.btnDefault.Appearance = appearance4;
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // lblConfigDesc
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.lblConfigDesc.Appearance = appearance7;
            resources.ApplyResources(this.lblConfigDesc, "lblConfigDesc");
            this.lblConfigDesc.Name = "lblConfigDesc";
            this.lblConfigDesc.StyleLibraryName = "SEE_EM";
            this.lblConfigDesc.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            appearance11.BackColor = System.Drawing.Color.Transparent;
            this.btnTest.Appearance = appearance11;
            this.btnTest.Name = "btnTest";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // txtBackEndServerName
            // 
            resources.ApplyResources(this.txtBackEndServerName, "txtBackEndServerName");
            this.txtBackEndServerName.Name = "txtBackEndServerName";
            // 
            // lblBackEndServerName
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            this.lblBackEndServerName.Appearance = appearance16;
            resources.ApplyResources(this.lblBackEndServerName, "lblBackEndServerName");
            this.lblBackEndServerName.Name = "lblBackEndServerName";
            this.lblBackEndServerName.StyleLibraryName = "SEE_EM";
            this.lblBackEndServerName.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // MSSQLDatabaseTxt
            // 
            resources.ApplyResources(this.MSSQLDatabaseTxt, "MSSQLDatabaseTxt");
            this.MSSQLDatabaseTxt.Name = "MSSQLDatabaseTxt";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            appearance22.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Appearance = appearance22;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            appearance24.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Appearance = appearance24;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ConfigFrm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpConfiguration);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ConfigFrm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.ConfigFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpConfiguration)).EndInit();
            this.grpConfiguration.ResumeLayout(false);
            this.grpConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdvSettings)).EndInit();
            this.grpAdvSettings.ResumeLayout(false);
            this.grpAdvSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackEndServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackEndServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MSSQLDatabaseTxt)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Applies the configuration settings
        /// </summary>
        private void ApplyConfig()
        {
            try
            {
                Trace.LogEnter("ConfigForm", "ApplyConfig");

                // Both values are trimmed before storing. SaveConfig runs only after both
                // properties are set, and any exception from these steps is shown and logged here
                // instead of being thrown.
                ConfigurationManager.Instance.BackEndServerName = txtBackEndServerName.Text.Trim();
                ConfigurationManager.Instance.BackEndServerPort = txtBackEndServerPort.Text.Trim();
                ConfigurationManager.Instance.SaveConfig();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        #endregion

        #region EventHandlers

        private void ConfigFrm_Load(object sender, EventArgs e)
        {
            try
            {
                Trace.LogEnter("ConfigForm", "ConfigFrm_Load");
                this.Show();
                txtBackEndServerName.Text = ConfigurationManager.Instance.BackEndServerName;
                txtBackEndServerPort.Text = ConfigurationManager.Instance.BackEndServerPort;
                // Only the port gets a fallback. A stored port of "  " trims to "" and is replaced
                // by the default constant, while a blank server name stays blank.
                if (txtBackEndServerPort.Text.Trim() == "")
                {
                    txtBackEndServerPort.Text = ConfigurationManager.DEFAULT_BACKEND_SERVER_PORT;
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("ConfigForm", "btnOk_Click");
            // ApplyConfig catches its own exceptions, so Close still runs after a failed save,
            // once the error has been shown.
            ApplyConfig();
            this.Close();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("ConfigForm", "btnTest_Click");
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // A false return shows a warning. A BackEndException shows its own localized
                // message, and any other exception shows the generic unsuccessful text. Each
                // exception is logged first.
                if (StatisticsServerManager.I.TestServerSettings(txtBackEndServerName.Text.Trim(),
                    txtBackEndServerPort.Text.Trim()))
                {
                    StatisticsFrmManager.MsgBoxShow(this, EMStatisticsStrings.TEST_CONNECTION_SUCCESSFUL, EMStatisticsStrings.MESSAGE_CAPTION);
                }
                else
                {
                    StatisticsFrmManager.MsgBoxShow(this, EMStatisticsStrings.TEST_CONNECTION_UNSUCCESSFUL, EMStatisticsStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (BackEndException ex)
            {
                Trace.LogError(ex);
                StatisticsFrmManager.MsgBoxShow(this, ex.LocalizedMessage, EMStatisticsStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                StatisticsFrmManager.MsgBoxShow(this, EMStatisticsStrings.TEST_CONNECTION_UNSUCCESSFUL, EMStatisticsStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // All exceptions from the test are caught above, so the wait cursor is reset after
            // success, failure and error alike.
            this.Cursor = Cursors.Default;
        }

        private void txtBackEndServerPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            Trace.LogEnter("ConfigForm", "txtBackEndServerPort_KeyPress");
            // Setting Handled to true discards the key. Control characters such as Backspace pass
            // through so the text stays editable. Typing "4a9" leaves "49".
            if (Char.IsNumber(e.KeyChar) || Char.IsControl(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // This only fills the box. Nothing is stored until OK runs ApplyConfig.
            txtBackEndServerPort.Text = "49255";
        }

        #endregion

        private UltraGroupBox grpConfiguration;
        private UltraLabel lblBackEndServerName;
        private UltraLabel lblBackEndServerPort;
        private UltraTextEditor MSSQLDatabaseTxt;
        private UltraLabel label3;
        private UltraComboEditor comboBox1;
        private UltraTextEditor txtBackEndServerName;
        private UltraButton btnCancel;
        private UltraButton btnOk;
        private UltraTextEditor txtBackEndServerPort;
        private Infragistics.Win.Misc.UltraButton btnTest;
        private Infragistics.Win.Misc.UltraLabel lblConfigDesc;
        private CheckGroupBox grpAdvSettings;
        private Infragistics.Win.Misc.UltraButton btnDefault;
        private System.ComponentModel.Container components;
    }
}
