/*
 * Base dialog for choosing a folder. Subclasses add their controls to panUpper, which fills the
 * form above a fixed 36-pixel bar holding OK and Cancel. Both buttons close the form with their
 * own DialogResult and are bound to Enter and Esc.
 */
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>A folder-choosing dialog: the chooser's controls go into panUpper, OK and Cancel sit below.</summary>
    public class FrmFolderInputBase : FrmBase
    {
        protected Panel panUpper;
        protected Panel panButtons;
        protected Button btnOK;
        protected Button btnCancel;

        public FrmFolderInputBase()
        {
            panUpper = new Panel { Dock = DockStyle.Fill, Name = "panUpper" };
            btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Top };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Top };
            panButtons = new Panel { Dock = DockStyle.Bottom, Height = 36, Name = "panButtons" };
            // The panel still has its default width here. Anchoring to the right keeps each
            // button's distance from the right edge when docking widens the panel, so Cancel ends
            // 8 pixels from that edge and OK 8 pixels left of Cancel.
            btnCancel.Location = new System.Drawing.Point(panButtons.Width - btnCancel.Width - 8, 6);
            btnOK.Location = new System.Drawing.Point(btnCancel.Left - btnOK.Width - 8, 6);
            panButtons.Controls.Add(btnOK);
            panButtons.Controls.Add(btnCancel);
            // panUpper is added first, so panButtons is docked first and the fill panel takes only
            // the space above it.
            Controls.Add(panUpper);
            Controls.Add(panButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.Sizable;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
