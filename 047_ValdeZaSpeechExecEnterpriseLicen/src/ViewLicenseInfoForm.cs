/*
 * Shows license details read-only. InitializeComponent builds paired labels and read-only editors
 * from the form's resources. On Load, the first row of the shared ManagerGlobals.ClientInfo
 * dataset fills the customer, dealer, server id and expiration boxes, and the first
 * LicenseExtraInfo row supplies the dealer phone. ManagerGlobals.ClientInfo must be assigned
 * before the form loads, or every box keeps its designer text.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager {
    public class ViewLicenseInfoForm : FormBase {

        private UltraTextEditor ServerIdTxt;
        private UltraTextEditor CustomInfoTxt;
        private UltraTextEditor DealerAddressTxt;
        private UltraTextEditor DealerNameTxt;
        private UltraTextEditor CustomerContactTxt;
        private UltraTextEditor CustomerAddressTxt;
        private UltraTextEditor CustomerNameTxt;
        private UltraButton CloseBtn;
        private UltraLabel ServerIdLbl;
        private UltraLabel LicenseExpirationLbl;
        private UltraTextEditor LicenseExpirationTxt;
        private UltraLabel CustomInfoLbl;
        private UltraLabel DealerAddressLbl;
        private UltraLabel DealerNameLbl;
        private UltraLabel CustomerContactLbl;
        private UltraLabel CustomerAddressLbl;
        private UltraLabel CustomerNameLbl;
        private UltraTextEditor DealerPhoneNrTxt;
        private UltraLabel DealerPhoneNrLbl;
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public ViewLicenseInfoForm() {
            Trace.LogEnter("ViewLicenseInfoForm", "ViewLicenseInfoForm");

            InitializeComponent();

            MaximizeBox = false;
            // Making CloseBtn both the accept and cancel button lets Enter and Esc raise its Click
            // handler, which closes the form.
            CancelButton = AcceptButton = CloseBtn;
        }

        /// <summary>
        /// Initializes disposable resources used by the instance.
        /// </summary>
        /// <param name="disposing">Indicates whether disposable resources should be disposed.</param>
        protected override void Dispose(bool disposing) {
            Trace.LogEnter("ViewLicenseInfoForm", "Dispose", "{0}", disposing);
            // Owned components are released only on an explicit Dispose (disposing true), not
            // during finalization.
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the form.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewLicenseInfoForm));
            Infragistics.Win.Appearance closeBtnAppearance = new Infragistics.Win.Appearance();
            ServerIdLbl = new UltraLabel();
            ServerIdTxt = new UltraTextEditor();
            LicenseExpirationLbl = new UltraLabel();
            LicenseExpirationTxt = new UltraTextEditor();
            CustomInfoTxt = new UltraTextEditor();
            CustomInfoLbl = new UltraLabel();
            DealerAddressTxt = new UltraTextEditor();
            DealerAddressLbl = new UltraLabel();
            DealerNameTxt = new UltraTextEditor();
            DealerNameLbl = new UltraLabel();
            CustomerContactTxt = new UltraTextEditor();
            CustomerContactLbl = new UltraLabel();
            CustomerAddressTxt = new UltraTextEditor();
            CustomerAddressLbl = new UltraLabel();
            CustomerNameTxt = new UltraTextEditor();
            CustomerNameLbl = new UltraLabel();
            CloseBtn = new UltraButton();
            DealerPhoneNrTxt = new UltraTextEditor();
            DealerPhoneNrLbl = new UltraLabel();
            ((System.ComponentModel.ISupportInitialize)ServerIdTxt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LicenseExpirationTxt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CustomInfoTxt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DealerAddressTxt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DealerNameTxt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CustomerContactTxt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CustomerAddressTxt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CustomerNameTxt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DealerPhoneNrTxt).BeginInit();
            SuspendLayout();

            // ServerIdLbl
            resources.ApplyResources(ServerIdLbl, "ServerIdLbl");
            ServerIdLbl.Name = "ServerIdLbl";
            ServerIdLbl.StyleLibraryName = "SEE_EM";
            ServerIdLbl.StyleSetName = "SEE_EM_STATIC_LABELS";

            // ServerIdTxt
            resources.ApplyResources(ServerIdTxt, "ServerIdTxt");
            ServerIdTxt.Name = "ServerIdTxt";
            ServerIdTxt.ReadOnly = true;

            // LicenseExpirationLbl
            resources.ApplyResources(LicenseExpirationLbl, "LicenseExpirationLbl");
            LicenseExpirationLbl.Name = "LicenseExpirationLbl";
            LicenseExpirationLbl.StyleLibraryName = "SEE_EM";
            LicenseExpirationLbl.StyleSetName = "SEE_EM_STATIC_LABELS";

            // LicenseExpirationTxt
            resources.ApplyResources(LicenseExpirationTxt, "LicenseExpirationTxt");
            LicenseExpirationTxt.Name = "LicenseExpirationTxt";
            LicenseExpirationTxt.ReadOnly = true;

            // CustomInfoTxt
            resources.ApplyResources(CustomInfoTxt, "CustomInfoTxt");
            CustomInfoTxt.Name = "CustomInfoTxt";
            CustomInfoTxt.ReadOnly = true;

            // CustomInfoLbl
            resources.ApplyResources(CustomInfoLbl, "CustomInfoLbl");
            CustomInfoLbl.Name = "CustomInfoLbl";
            CustomInfoLbl.StyleLibraryName = "SEE_EM";
            CustomInfoLbl.StyleSetName = "SEE_EM_STATIC_LABELS";

            // DealerAddressTxt
            resources.ApplyResources(DealerAddressTxt, "DealerAddressTxt");
            DealerAddressTxt.Name = "DealerAddressTxt";
            DealerAddressTxt.ReadOnly = true;

            // DealerAddressLbl
            resources.ApplyResources(DealerAddressLbl, "DealerAddressLbl");
            DealerAddressLbl.Name = "DealerAddressLbl";
            DealerAddressLbl.StyleLibraryName = "SEE_EM";
            DealerAddressLbl.StyleSetName = "SEE_EM_STATIC_LABELS";

            // DealerNameTxt
            resources.ApplyResources(DealerNameTxt, "DealerNameTxt");
            DealerNameTxt.Name = "DealerNameTxt";
            DealerNameTxt.ReadOnly = true;

            // DealerNameLbl
            resources.ApplyResources(DealerNameLbl, "DealerNameLbl");
            DealerNameLbl.Name = "DealerNameLbl";
            DealerNameLbl.StyleLibraryName = "SEE_EM";
            DealerNameLbl.StyleSetName = "SEE_EM_STATIC_LABELS";

            // CustomerContactTxt
            resources.ApplyResources(CustomerContactTxt, "CustomerContactTxt");
            CustomerContactTxt.Name = "CustomerContactTxt";
            CustomerContactTxt.ReadOnly = true;

            // CustomerContactLbl
            resources.ApplyResources(CustomerContactLbl, "CustomerContactLbl");
            CustomerContactLbl.Name = "CustomerContactLbl";
            CustomerContactLbl.StyleLibraryName = "SEE_EM";
            CustomerContactLbl.StyleSetName = "SEE_EM_STATIC_LABELS";

            // CustomerAddressTxt
            resources.ApplyResources(CustomerAddressTxt, "CustomerAddressTxt");
            CustomerAddressTxt.Name = "CustomerAddressTxt";
            CustomerAddressTxt.ReadOnly = true;

            // CustomerAddressLbl
            resources.ApplyResources(CustomerAddressLbl, "CustomerAddressLbl");
            CustomerAddressLbl.Name = "CustomerAddressLbl";
            CustomerAddressLbl.StyleLibraryName = "SEE_EM";
            CustomerAddressLbl.StyleSetName = "SEE_EM_STATIC_LABELS";

            // CustomerNameTxt
            resources.ApplyResources(CustomerNameTxt, "CustomerNameTxt");
            CustomerNameTxt.Name = "CustomerNameTxt";
            CustomerNameTxt.ReadOnly = true;

            // CustomerNameLbl
            resources.ApplyResources(CustomerNameLbl, "CustomerNameLbl");
            CustomerNameLbl.Name = "CustomerNameLbl";
            CustomerNameLbl.StyleLibraryName = "SEE_EM";
            CustomerNameLbl.StyleSetName = "SEE_EM_STATIC_LABELS";

            // CloseBtn
            resources.ApplyResources(CloseBtn, "CloseBtn");
            closeBtnAppearance.BackColor = System.Drawing.Color.Transparent;
            CloseBtn.Appearance = closeBtnAppearance;
            CloseBtn.Name = "CloseBtn";
            CloseBtn.Click += new System.EventHandler(CloseBtn_Click);

            // DealerPhoneNrTxt
            resources.ApplyResources(DealerPhoneNrTxt, "DealerPhoneNrTxt");
            DealerPhoneNrTxt.Name = "DealerPhoneNrTxt";
            DealerPhoneNrTxt.ReadOnly = true;

            // DealerPhoneNrLbl
            resources.ApplyResources(DealerPhoneNrLbl, "DealerPhoneNrLbl");
            DealerPhoneNrLbl.Name = "DealerPhoneNrLbl";
            DealerPhoneNrLbl.StyleLibraryName = "SEE_EM";
            DealerPhoneNrLbl.StyleSetName = "SEE_EM_STATIC_LABELS";

            // ViewLicenseInfoForm
            resources.ApplyResources(this, "$this");
            BackColor = System.Drawing.Color.White;
            Controls.Add(DealerPhoneNrTxt);
            Controls.Add(DealerPhoneNrLbl);
            Controls.Add(CloseBtn);
            Controls.Add(CustomInfoTxt);
            Controls.Add(CustomInfoLbl);
            Controls.Add(DealerAddressTxt);
            Controls.Add(DealerAddressLbl);
            Controls.Add(DealerNameTxt);
            Controls.Add(DealerNameLbl);
            Controls.Add(CustomerContactTxt);
            Controls.Add(CustomerContactLbl);
            Controls.Add(CustomerAddressTxt);
            Controls.Add(CustomerAddressLbl);
            Controls.Add(CustomerNameTxt);
            Controls.Add(CustomerNameLbl);
            Controls.Add(ServerIdLbl);
            Controls.Add(ServerIdTxt);
            Controls.Add(LicenseExpirationLbl);
            Controls.Add(LicenseExpirationTxt);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "ViewLicenseInfoForm";
            Load += new System.EventHandler(ViewLicenseInfoForm_Load);
            ((System.ComponentModel.ISupportInitialize)ServerIdTxt).EndInit();
            ((System.ComponentModel.ISupportInitialize)LicenseExpirationTxt).EndInit();
            ((System.ComponentModel.ISupportInitialize)CustomInfoTxt).EndInit();
            ((System.ComponentModel.ISupportInitialize)DealerAddressTxt).EndInit();
            ((System.ComponentModel.ISupportInitialize)DealerNameTxt).EndInit();
            ((System.ComponentModel.ISupportInitialize)CustomerContactTxt).EndInit();
            ((System.ComponentModel.ISupportInitialize)CustomerAddressTxt).EndInit();
            ((System.ComponentModel.ISupportInitialize)CustomerNameTxt).EndInit();
            ((System.ComponentModel.ISupportInitialize)DealerPhoneNrTxt).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }


        #region Event Handlers

        /// <summary>
        /// Called when the user clicks on the CloseBtn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseBtn_Click(object sender, System.EventArgs e) {
            Trace.LogEnter("ViewLicenseInfoForm", "CloseBtn_Click");
            Close();
        }

        /// <summary>
        /// Called when the form is loaded.
        /// </summary>
        /// <param name="sender">Reference to event raising object.</param>
        /// <param name="e">Event arguments.</param>
        private void ViewLicenseInfoForm_Load(object sender, System.EventArgs e) {
            Trace.LogEnter("ViewLicenseInfoForm", "ViewLicenseInfoForm_Load");
            
            // Nothing to show without client info
            if (ManagerGlobals.ClientInfo == null || ManagerGlobals.ClientInfo.ClientInfo.Count == 0) {
                // A missing dataset or an empty ClientInfo table is not an error; the form just
                // opens with nothing filled in.
                return;
            }

            // Only the first ClientInfo row is shown; any further rows are ignored.
            ClientInfoDS.ClientInfoRow ci = ManagerGlobals.ClientInfo.ClientInfo[0];
            
            // Each column is checked with its Is...Null method first, because reading a DBNull
            // column through a typed-dataset property throws instead of returning null.
            if(! ci.IsCustomerNameNull()) {
                CustomerNameTxt.Text = ci.CustomerName;
            }
            
            if(! ci.IsCustomerAddressNull()) {
                CustomerAddressTxt.Text = ci.CustomerAddress;
            }
            
            if(! ci.IsCustomerContactNull()) {
                CustomerContactTxt.Text = ci.CustomerContact;
            }
            
            if(! ci.IsDealerNameNull()) {
                DealerNameTxt.Text = ci.DealerName;
            }
            
            if(! ci.IsDealerAddressNull()) {
                DealerAddressTxt.Text = ci.DealerAddress;
            }
                        
            if(! ci.IsCustomInfoNull()) {
                CustomInfoTxt.Text = ci.CustomInfo;
            }
            
            if(! ci.IsServerIdNull()) {
                ServerIdTxt.Text = ci.ServerId;
            }

            if(! ci.IsLicenseExpirationNull()) {
                // "d" formats with the current culture's short date pattern and drops the time
                // part.
                LicenseExpirationTxt.Text = ci.LicenseExpiration.ToString("d");
            }

            // The dealer phone is stored in a separate LicenseExtraInfo table, so it has its own
            // null and empty checks, and again only the first row is used.
            if(ManagerGlobals.ClientInfo.LicenseExtraInfo != null && ManagerGlobals.ClientInfo.LicenseExtraInfo.Count > 0) {
                ClientInfoDS.LicenseExtraInfoRow lei = ManagerGlobals.ClientInfo.LicenseExtraInfo[0];
                if(!lei.IsDealerPhoneNrNull()) {
                    DealerPhoneNrTxt.Text = lei.DealerPhoneNr;
                }
            }
        }
        #endregion
    }
}
