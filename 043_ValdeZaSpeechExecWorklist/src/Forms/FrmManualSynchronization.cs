/*
 * Shows the rows of the SYNCFILES table that still lack a place, lets the user assign destination
 * folders, and moves them there on OK. The grid is bound straight to the caller's data set, so
 * typed or browsed destinations are written into its rows at once, whether the form ends with OK
 * or Cancel. OK groups the rows by DESTINATION and makes one DictCopyHelper.copyDictations call
 * per folder, passing that group's FILESPEC paths. It then closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Forms.DataSets;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The local work folder's dictations that were not placed automatically: the user chooses (or confirms) a
    /// folder for each, and OK moves every dictation that has one there.
    /// </summary>
    internal class FrmManualSynchronization : FrmBase
    {
        private readonly DSMANUALSYNC m_ds;
        private readonly Label lblDescription = new Label { Dock = DockStyle.Top, Height = 40, Name = "lblDescription" };
        private readonly DataGridView griFiles = new DataGridView { Dock = DockStyle.Fill, Name = "griFiles", AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private readonly Button btnBrowse = new Button { Name = "btnBrowse", Text = "...", AutoSize = true };
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "OK" };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        internal FrmManualSynchronization(DSMANUALSYNC ds)
        {
            m_ds = ds;
            Text = WLStrings.SYNCHRONIZE_TASK_DIALOG_CAPTION;
            griFiles.DataSource = ds.SYNCFILES;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow the first control added sits rightmost: Cancel, then OK,
            // then the browse button.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK, btnBrowse });
            // The grid is added before the top and bottom bars, so they are docked first and the
            // fill grid takes the space between them.
            Controls.Add(griFiles);
            Controls.Add(lblDescription);
            Controls.Add(buttons);
            ClientSize = new Size(640, 320);
            StartPosition = FormStartPosition.CenterParent;
            // No AcceptButton is set, so Enter does not trigger the move.
            CancelButton = btnCancel;
            btnBrowse.Click += onBrowseClick;
            btnOK.Click += onOKClick;
        }

        internal string Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        private void onBrowseClick(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // Every selected row gets the chosen folder; for example, three selected rows all
                // get the same DESTINATION. A cancelled folder dialog changes nothing.
                foreach (DataGridViewRow gridRow in griFiles.SelectedRows)
                {
                    ((DataRowView)gridRow.DataBoundItem).Row["DESTINATION"] = dialog.SelectedPath;
                }
            }
        }

        private void onOKClick(object sender, EventArgs e)
        {
            // Rows whose DESTINATION is empty or not a string, such as DBNull, are skipped. For
            // example, rows D1 and D2 both bound for folder F make one call for F with two paths.
            foreach (var group in m_ds.SYNCFILES.Rows.Cast<DataRow>()
                         .Where(r => !string.IsNullOrEmpty(r["DESTINATION"] as string))
                         .GroupBy(r => (string)r["DESTINATION"]))
            {
                DictCopyHelper.copyDictations(group.Key, group.Select(r => (string)r["FILESPEC"]).ToArray(), true, false,
                    WLStrings.PROGRESS_TITLE_MOVING, false, false, (enDictationState)(-1), enDictationRefreshMode.REFRESH_ONE_BY_ONE);
            }
            // Set only after every group has been handed over, so an exception from a copy leaves
            // the form open.
            DialogResult = DialogResult.OK;
        }
    }
}
