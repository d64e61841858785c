/*
 * Opens FrmDetailedMessageBox without showing it modally and checks the details area and the
 * buttons through controls found by name. Application.DoEvents runs the pending layout after each
 * change, so that sizes and visibility can be read.
 */
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using Xunit;

// WinForms under Mono: one form thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// The message and input dialogs that the worklist and the Enterprise Manager open.
    /// </summary>
    public class DialogsTests
    {
        private static Control Find(Control parent, string name)
        {
            // Single fails at once if the name is missing or appears twice in the control tree.
            return parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void TheDetailedMessageBoxShowsItsDetailsOnlyOnRequest()
        {
            using (var box = new FrmDetailedMessageBox("Export", "The export failed.", "Access to /tmp/x denied"))
            {
                box.Show();
                Application.DoEvents();
                Assert.Equal("The export failed.", Find(box, "lblMessage").Text);
                Assert.False(Find(box, "txtDetails").Visible);
                // The OK button must lie within the client area both with and without details.
                Assert.InRange(Find(box, "btnOK").Bottom, 1, box.ClientSize.Height);

                box.SetDetailsMode(true);
                Application.DoEvents();
                Assert.True(Find(box, "txtDetails").Visible);
                Assert.InRange(Find(box, "btnOK").Bottom, 1, box.ClientSize.Height);
                // The opened details box must fit inside the message group.
                Assert.InRange(Find(box, "txtDetails").Bottom, 1, Find(box, "grpMessages").Height);
                Assert.Equal("Access to /tmp/x denied", Find(box, "txtDetails").Text);

                // Buttons is a flags value, and only the buttons that are set are shown.
                box.Buttons = DetailedMsgBoxButtons.OK | DetailedMsgBoxButtons.Help;
                Assert.True(Find(box, "btnHelp").Visible);
                Assert.False(Find(box, "btnCancel").Visible);
            }

            // With null details, details mode can show neither the details box nor the link that
            // opens it.
            using (var box = new FrmDetailedMessageBox("Export", "Done.", null))
            {
                box.Show();
                box.SetDetailsMode(true);
                Assert.False(Find(box, "txtDetails").Visible);
                Assert.False(Find(box, "lnkShowDetails").Visible);
            }
        }
    }
}
