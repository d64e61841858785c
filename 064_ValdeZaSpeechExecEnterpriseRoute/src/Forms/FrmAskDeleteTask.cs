namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    using System.Drawing;
    using System.Windows.Forms;

    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;

    /// <summary>
    /// Asks before the selected tasks are deleted: Yes or No, and whether a task that is running is
    /// cancelled and deleted too.
    /// </summary>
    internal class FrmAskDeleteTask : Form
    {
        private readonly CheckBox chkCancelRunningTasks;

        internal FrmAskDeleteTask(string question, string caption)
        {
            Text = caption;
            var lblQuestion = new Label { Text = question, Location = new Point(12, 12), Size = new Size(360, 40) };
            chkCancelRunningTasks = new CheckBox { Text = RouterStrings.CancelRunningTasks, Location = new Point(12, 56), Size = new Size(360, 24) };
            var btnYes = new Button { Text = "&Yes", DialogResult = DialogResult.Yes, Location = new Point(196, 90), Size = new Size(85, 26) };
            var btnNo = new Button { Text = "&No", DialogResult = DialogResult.No, Location = new Point(287, 90), Size = new Size(85, 26) };
            Controls.AddRange(new Control[] { lblQuestion, chkCancelRunningTasks, btnYes, btnNo });
            AcceptButton = btnYes;
            CancelButton = btnNo;
            ClientSize = new Size(384, 128);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
        }

        /// <summary>Whether tasks that are running are cancelled and deleted as well.</summary>
        internal bool CancelRunningTasks
        {
            get { return chkCancelRunningTasks.Checked; }
        }
    }
}
