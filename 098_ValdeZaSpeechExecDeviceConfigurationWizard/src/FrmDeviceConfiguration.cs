using System.Windows.Forms;

namespace ValdeZa.SpeechExec.AudioManager
{
    /// <summary>
    /// Part of the stand-in for the maker's configuration wizard of the SpeechMike, SpeechOne and foot control devices
    /// (see DCWizard): the wizard's one page, the connected devices and the hands-free mode, confirmed with OK.
    /// </summary>
    internal sealed class FrmDeviceConfiguration : Form
    {
        private readonly CheckBox chkHandsFreeMode = new CheckBox { Name = "chkHandsFreeMode", AutoSize = true, Text = DevConfWizResources.TextHandsFreeMode };

        internal FrmDeviceConfiguration(string devices, bool handsFreeMode)
        {
            Text = DevConfWizResources.TitleDeviceConfiguration;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);
            chkHandsFreeMode.Checked = handsFreeMode;
            var btnOK = new Button { Name = "btnOK", Text = DevConfWizResources.ButtonOK, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Name = "btnCancel", Text = DevConfWizResources.ButtonCancel, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            var page = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Dock = DockStyle.Fill };
            page.Controls.Add(new Label { Name = "lblDevices", AutoSize = true, MaximumSize = new System.Drawing.Size(420, 0), Text = devices, Margin = new Padding(3, 3, 3, 12) });
            page.Controls.Add(chkHandsFreeMode);
            page.Controls.Add(buttons);
            Controls.Add(page);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>The hands-free mode as the user left it.</summary>
        internal bool HandsFreeMode => chkHandsFreeMode.Checked;
    }
}
