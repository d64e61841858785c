/*
 * Shows three caller-supplied strings (server, path and history) in read-only text boxes. It
 * follows the same sequence as the received-delivery dialog but has no timestamp. Initialize
 * clears the strings, the properties then set them, and TransferSettingsToControls copies them
 * into the boxes. Calling Initialize after the properties wipes them. OK is both AcceptButton and
 * CancelButton, so Enter and Esc both close with DialogResult.OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
    public class dlgFTPDeliverySend : FrmBase
    {
        private string m_sServer;
        private string m_sPath;
        private string m_sHistory;
        private Button btnOK;
        private TextBox editHistory;
        private Label lblHistory;
        private TextBox editPath;
        private Label lblPath;
        private TextBox editServer;
        private Label lblServer;
        private Button btnHelp;
        private Container components;

        public dlgFTPDeliverySend()
        {
            Trace.LogEnter("dlgFTPDeliverySend", "dlgFTPDeliverySend");

            InitializeComponent();

            HelpID = (int)HelpIDs.HID_DELIVERY_FTP_PAGE;
        }

        public string FTPServer
        {
            get { return m_sServer; }
            set { m_sServer = value; }
        }

        public string MainPath
        {
            get { return m_sPath; }
            set { m_sPath = value; }
        }

        public string History
        {
            get { return m_sHistory; }
            set { m_sHistory = value; }
        }

        /// <summary>
        /// Run this before assigning the properties, or their values are lost.
        /// </summary>
        public void Initialize()
        {
            Trace.LogEnter("dlgFTPDeliverySend", "Initialize");

            m_sServer = "";
            m_sPath = "";
            m_sHistory = "";
        }

        /// <summary>
        /// The copy is one way; the boxes cannot be edited, so nothing is read back.
        /// </summary>
        public void TransferSettingsToControls()
        {
            Trace.LogEnter("dlgFTPDeliverySend", "TransferSettingsToControls");

            editServer.Text = m_sServer;
            editPath.Text = m_sPath;
            editHistory.Text = m_sHistory;
        }
        #region Dispose

        /// <summary>
        /// The container is disposed only on an explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("dlgFTPDeliverySend", "Dispose", "{0}", disposing);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Dispose

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(dlgFTPDeliverySend));
            this.btnOK = new Button();
            this.editHistory = new TextBox();
            this.lblHistory = new Label();
            this.editPath = new TextBox();
            this.lblPath = new Label();
            this.editServer = new TextBox();
            this.lblServer = new Label();
            this.btnHelp = new Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            // 
            // editHistory
            // 
            resources.ApplyResources(this.editHistory, "editHistory");
            this.editHistory.Name = "editHistory";
            this.editHistory.ReadOnly = true;
            // 
            // lblHistory
            // 
            resources.ApplyResources(this.lblHistory, "lblHistory");
            this.lblHistory.Name = "lblHistory";
            // 
            // editPath
            // 
            resources.ApplyResources(this.editPath, "editPath");
            this.editPath.Name = "editPath";
            this.editPath.ReadOnly = true;
            // 
            // lblPath
            // 
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.Name = "lblPath";
            // 
            // editServer
            // 
            resources.ApplyResources(this.editServer, "editServer");
            this.editServer.Name = "editServer";
            this.editServer.ReadOnly = true;
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.Name = "lblServer";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // dlgFTPDeliverySend
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.editHistory);
            this.Controls.Add(this.lblHistory);
            this.Controls.Add(this.editPath);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.editServer);
            this.Controls.Add(this.lblServer);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "dlgFTPDeliverySend";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
