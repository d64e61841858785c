/*
 * Shows four caller-supplied strings (a receive timestamp, a server, a path and a history) in
 * read-only text boxes. The caller sets the strings through the properties, then calls
 * TransferSettingsToControls to copy them into the boxes. Initialize clears all four strings, so
 * it must run before the properties are set, not after. The single OK button serves as both
 * AcceptButton and CancelButton, so Enter and Esc both close the dialog with DialogResult.OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
    public class dlgFTPDeliveryReceived : FrmBase
    {
        /// <summary>
        /// The timestamp is displayed exactly as the caller formats it; this class does no date
        /// parsing or formatting.
        /// </summary>
        private string m_sReceivedTimeStamp;
        private string m_sServer;
        private string m_sPath;
        private string m_sHistory;
        private Label lblReceivedOn;
        private Label lblServer;
        private TextBox editServer;
        private Label lblPath;
        private TextBox editPath;
        private Label lblHistory;
        private Button btnOK;
        private TextBox editHistory;
        private TextBox editReceivedTimeStamp;
        private Button btnHelp;
        private Container components;

        public dlgFTPDeliveryReceived()
        {
            Trace.LogEnter("dlgFTPDeliveryReceived", "dlgFTPDeliveryReceived");

            InitializeComponent();

            HelpID = (int)HelpIDs.HID_DELIVERY_FTP_PAGE;
        }

        public string ReceivedTimeStamp
        {
            get { return m_sReceivedTimeStamp; }
            set { m_sReceivedTimeStamp = value; }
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
        /// This overwrites anything already assigned through the properties.
        /// </summary>
        public void Initialize()
        {
            Trace.LogEnter("dlgFTPDeliveryReceived", "Initialize");

            m_sReceivedTimeStamp = "";
            m_sServer = "";
            m_sPath = "";
            m_sHistory = "";
        }

        /// <summary>
        /// The copy runs one way only. Later property changes appear only after another call, and
        /// there is no reverse copy because every box is read-only.
        /// </summary>
        public void TransferSettingsToControls()
        {
            Trace.LogEnter("dlgFTPDeliveryReceived", "TransferSettingsToControls");

            editReceivedTimeStamp.Text = m_sReceivedTimeStamp;
            editServer.Text = m_sServer;
            editPath.Text = m_sPath;
            editHistory.Text = m_sHistory;
            
        }

        /// <summary>
        /// Disposes the component container when one exists, then hands off to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("dlgFTPDeliveryReceived", "Dispose", "{0}", disposing);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(dlgFTPDeliveryReceived));
            this.lblReceivedOn = new Label();
            this.editReceivedTimeStamp = new TextBox();
            this.lblServer = new Label();
            this.editServer = new TextBox();
            this.lblPath = new Label();
            this.editPath = new TextBox();
            this.lblHistory = new Label();
            this.editHistory = new TextBox();
            this.btnOK = new Button();
            this.btnHelp = new Button();
            this.SuspendLayout();
            // 
            // lblReceivedOn
            // 
            resources.ApplyResources(this.lblReceivedOn, "lblReceivedOn");
            this.lblReceivedOn.Name = "lblReceivedOn";
            // 
            // editReceivedTimeStamp
            // 
            resources.ApplyResources(this.editReceivedTimeStamp, "editReceivedTimeStamp");
            this.editReceivedTimeStamp.Name = "editReceivedTimeStamp";
            this.editReceivedTimeStamp.ReadOnly = true;
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.Name = "lblServer";
            // 
            // editServer
            // 
            resources.ApplyResources(this.editServer, "editServer");
            this.editServer.Name = "editServer";
            this.editServer.ReadOnly = true;
            // 
            // lblPath
            // 
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.Name = "lblPath";
            // 
            // editPath
            // 
            resources.ApplyResources(this.editPath, "editPath");
            this.editPath.Name = "editPath";
            this.editPath.ReadOnly = true;
            // 
            // lblHistory
            // 
            resources.ApplyResources(this.lblHistory, "lblHistory");
            this.lblHistory.Name = "lblHistory";
            // 
            // editHistory
            // 
            resources.ApplyResources(this.editHistory, "editHistory");
            this.editHistory.Name = "editHistory";
            this.editHistory.ReadOnly = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // dlgFTPDeliveryReceived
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
            this.Controls.Add(this.editReceivedTimeStamp);
            this.Controls.Add(this.lblReceivedOn);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "dlgFTPDeliveryReceived";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
