using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.UICommon.Controls;

namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition
{
    /// <summary>
    /// Exports local Dragon profiles to the roaming folder (RoamingPath) through DragonProfileExportControl;
    /// the control is released when the dialog closes.
    /// </summary>
    public class FrmDragonProfileExport : FrmBase
    {
        private readonly DragonProfileExportControl exportControl;

        public FrmDragonProfileExport()
        {
            exportControl = new DragonProfileExportControl { Dock = DockStyle.Fill };
            Button btnClose = new Button { Text = CommonStrings.CLOSE, DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom, Height = 28 };
            Controls.Add(exportControl);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
        }

        /// <summary>The folder the profiles are exported to.</summary>
        public string RoamingPath
        {
            set { exportControl.RoamingPath = value; }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            exportControl.DeInitialize();
            base.OnFormClosed(e);
        }
    }
}
