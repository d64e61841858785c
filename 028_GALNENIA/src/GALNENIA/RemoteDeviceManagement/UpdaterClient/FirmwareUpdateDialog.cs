/*
 * Shows firmware upload progress for one device in a fixed dialog with no control box. The
 * constructor stores the device id and builds the controls. SetDevice fills both labels, choosing
 * the warning text from the device type and, for SMIcon types, from the connection mode. The
 * caller then forwards progress and device-list events, and the dialog closes itself when its own
 * device disconnects. SetDevice writes to controls created in InitializeComponent, so it only
 * works after construction.
 */
using GALNENIA.RemoteDeviceManagement.Common.Device;
using System.ComponentModel;
using System.Windows.Forms;
using PIA.SpMikeCtrl;


namespace GALNENIA.RemoteDeviceManagement.UpdaterClient
{
    public class FirmwareUpdateDialog : Form
    {
        private int _lDeviceID;

        public int LastProgressState { get; set; }

        public void SetDevice(DeviceType deviceType, spmConnectionMode? connectionMode)
        {
            fwUpgradeMessage.Text = Common.Res.Updater_FirmwareUploadWindow_Message;

            switch (deviceType)
            {
                case DeviceType.SMA:
                    warningMessage.Text = Common.Res.Updater_FirmwareUploadWindow_SMAWarning;
                    break;

                case DeviceType.SM3:
                case DeviceType.SM3MIC:
                    warningMessage.Text = Common.Res.Updater_FirmwareUploadWindow_SM3Warning;
                    break;

                case DeviceType.SMIcon:
                case DeviceType.SMIconXL:
                    // For SMIcon and SMIconXL the caller must pass a non-null mode, since .Value
                    // on null throws; any mode other than dock or Bluetooth leaves warningMessage
                    // unchanged.
                    if (connectionMode.Value == spmConnectionMode.spmConnectionDock)
                    {
                        warningMessage.Text = Common.Res.Updater_FirmwareUploadWindow_SMPA_SO_ViaDock_Warning;
                        break;
                    }
                    else if (connectionMode.Value == spmConnectionMode.spmConnectionBluetooth)
                    {
                        warningMessage.Text = Common.Res.Updater_FirmwareUploadWindow_SMPA_SO_ViaAirBridge_Warning;
                        break;
                    }
                    break;

                default:
                    break;
            }
        }

        public FirmwareUpdateDialog(int lDeviceID)
        {
            LastProgressState = 0;
            _lDeviceID = lDeviceID;

            Icon = GALNENIA.RemoteDeviceManagement.Common.Res.UpdaterClient_16x16;
            // Text is set after InitializeComponent so the resource title replaces the designer's
            // default "FirmwareUpdateDialog".
            InitializeComponent();
            Text = Common.Res.Updater_FirmwareUpgradeWindowTitle;
        }

        public void onFirmwareUpgradeProgress(int lDeviceID, int lPercent)
        {
            // The raw percent is kept so callers can read the last reported value even after the
            // bar switches style.
            LastProgressState = lPercent;
            // With the default 0–100 range, a value outside it throws ArgumentOutOfRangeException.
            progressBar.Value = lPercent;

            // At 100 the bar turns into a marquee, showing ongoing activity while the device
            // finishes after upload; for example, 99 keeps a solid bar and 100 switches.
            if (lPercent > 99)
            {
                progressBar.Style = ProgressBarStyle.Marquee;
            }
        }

        public void onDeviceListChanged(int deviceId, bool deviceConnected)
        {
            // Events for other devices, and connect events for this one, are ignored.
            if (!deviceConnected && deviceId == _lDeviceID)
            {
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Code généré par le Concepteur Windows Form

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label fwUpgradeMessage;
        private System.Windows.Forms.Label warningMessage;

        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.fwUpgradeMessage = new System.Windows.Forms.Label();
            this.warningMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // progressBar
            //
            this.progressBar.Location = new System.Drawing.Point(12, 82);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(362, 25);
            this.progressBar.TabIndex = 0;
            //
            // fwUpgradeMessage
            //
            this.fwUpgradeMessage.Location = new System.Drawing.Point(12, 9);
            this.fwUpgradeMessage.Name = "fwUpgradeMessage";
            this.fwUpgradeMessage.Size = new System.Drawing.Size(362, 70);
            this.fwUpgradeMessage.TabIndex = 1;
            this.fwUpgradeMessage.Text = "fwUpgradeMessage";
            //
            // warningMessage
            //
            this.warningMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.warningMessage.ForeColor = System.Drawing.Color.Red;
            this.warningMessage.Location = new System.Drawing.Point(12, 110);
            this.warningMessage.Name = "warningMessage";
            this.warningMessage.Size = new System.Drawing.Size(362, 70);
            this.warningMessage.TabIndex = 2;
            this.warningMessage.Text = "warningMessage";
            //
            // FirmwareUpdateDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 196);
            this.ControlBox = false;
            this.Controls.Add(this.warningMessage);
            this.Controls.Add(this.fwUpgradeMessage);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FirmwareUpdateDialog";
            this.Text = "FirmwareUpdateDialog";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
