namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
    using System;
    using System.Windows.Forms;
    using SpExec.Enterprise.ADSync.Common;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms;
    using LicenseClient = ValdeZa.SpeechExec.Enterprise.LicenseClient.LicenseClient;

    /// <summary>
    /// The administrator's login and the licences the tools need, from the License Server the administrator logged in
    /// to: the Enterprise Manager licence for the License Manager, the statistics licence (StatisticsCAL) for the
    /// Dictation Statistics. A refused licence is shown with the server's reason, and the tool does not start.
    /// </summary>
    internal class EMLicenseHelper
    {
        private static readonly EMLicenseHelper _instance = new EMLicenseHelper();

        private LicenseClient _statisticsLicenseClient;

        private EMLicenseHelper()
        {
        }

        internal static EMLicenseHelper I
        {
            get { return _instance; }
        }

        /// <summary>
        /// The License Server's administrator password given at the last login.
        /// </summary>
        internal string Password { get; set; }

        /// <summary>
        /// False after a failed login.
        /// </summary>
        internal bool LicenseRequestSuccessfull { get; set; }

        /// <summary>
        /// The client holding the Enterprise Manager licence, handed to the License Manager.
        /// </summary>
        internal LicenseClient LicenseClientMain { get; private set; }

        /// <summary>
        /// Shows the login: at the start (modal) with the choice of a domain login, for a tool with the License Server
        /// only, with its administrator password when the License Manager asks.
        /// </summary>
        internal DialogResult ShowLicenceRequestForm(bool isModal, bool isLicenseAdmin, bool autoLogin, out ADUser usr)
        {
            Trace.LogEnter("EMLicenseHelper", "ShowLicenceRequestForm", "{0}, {1}, {2}", isModal, isLicenseAdmin, autoLogin);
            usr = null;
            using (LicenceRequestFrm frm = new LicenceRequestFrm())
            {
                frm.IsLoginTypeSelectable = isModal;
                frm.IsPasswordRequiredForLicenseServer = isLicenseAdmin;
                frm.LoginAutomatically = autoLogin;
                DialogResult result = frm.ShowDialog(Program.I == null ? null : Program.I.MainForm);
                this.LicenseRequestSuccessfull = result == DialogResult.OK;
                usr = frm.AuthenticatedAdmin;
                return result;
            }
        }

        /// <summary>
        /// Takes the Enterprise Manager licence for the administrator; false, after showing why, when the server
        /// refuses it.
        /// </summary>
        internal bool RequestAdminLicense()
        {
            Trace.LogEnter("EMLicenseHelper", "RequestAdminLicense");
            LicenseClient client = null;
            try
            {
                client = new LicenseClient(ConfigurationManager.Instance.SelectedLicenseServerName, ConfigurationManager.Instance.SelectedLicenseServerPort,
                    (uint)LicenseClient.LicenseId.EnterpriseManager, this.Password);
                client.RequestLicense();
                this.LicenseClientMain = client;
                return true;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                Free(client);
                ErrorHelper.ShowLicenceException(Program.I.MainForm, ex);
                return false;
            }
        }

        internal void FreeAdminLicense()
        {
            Trace.LogEnter("EMLicenseHelper", "FreeAdminLicense");
            Free(this.LicenseClientMain);
            this.LicenseClientMain = null;
        }

        /// <summary>
        /// Takes the statistics licence (StatisticsCAL); false, after showing why, when the server refuses it.
        /// </summary>
        internal bool RequestStatisticsCALLicense()
        {
            Trace.LogEnter("EMLicenseHelper", "RequestStatisticsCALLicense");
            LicenseClient client = null;
            try
            {
                client = new LicenseClient(ConfigurationManager.Instance.SelectedLicenseServerName, ConfigurationManager.Instance.SelectedLicenseServerPort,
                    (uint)LicenseClient.LicenseId.StatisticsCAL);
                client.RequestLicense();
                this._statisticsLicenseClient = client;
                return true;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                Free(client);
                ErrorHelper.ShowLicenceException(Program.I.MainForm, ex);
                return false;
            }
        }

        /// <summary>
        /// Frees the statistics licence.
        /// </summary>
        internal void FreeLicense()
        {
            Trace.LogEnter("EMLicenseHelper", "FreeLicense");
            Free(this._statisticsLicenseClient);
            this._statisticsLicenseClient = null;
        }

        private static void Free(LicenseClient client)
        {
            try
            {
                if (client != null)
                {
                    client.FreeLicense();
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
    }
}
