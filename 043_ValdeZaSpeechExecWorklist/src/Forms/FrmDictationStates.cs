/*
 * Lets the user pick one target state for the selected dictations from the options
 * ChangeDictationStateVM.I offers, and choose whether their positions are reset. OnLoad fills the
 * list from the view model each time the form loads and preselects an option, and that
 * preselection is what enables OK. SelectState can only find an option after that load. OK writes
 * the chosen option back to ChangeDictationStateVM.I.SelectedStateOption and only then closes with
 * DialogResult.OK. When the option carries a warning, an OK/Cancel confirmation comes first. The
 * reset choice is read from the check box through the two position properties.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Dictation;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.ViewModel;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// "Change dictation state": the states the selected dictations may be set to (ChangeDictationStateVM's options),
    /// one to choose, and whether the dictations' positions go back to their start. OK sets the view model's
    /// SelectedStateOption; an option with a warning asks first.
    /// </summary>
    internal class FrmDictationStates : FrmBase
    {
        private readonly Label lblStates;
        private readonly ListBox lbStates;
        private readonly CheckBox chkResetPosition;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        internal FrmDictationStates()
        {
            Text = WLStrings.FORM_TITLE_CHANGE_DICTATION_STATE;
            ClientSize = new Size(320, 260);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            lblStates = new Label { Name = "lblStates", Text = WLStrings.LABEL_CHANGE_DICTATION_STATE_TO, Location = new Point(8, 8), AutoSize = true };
            lbStates = new ListBox { Name = "lbStates", Location = new Point(8, 28), Size = new Size(304, 150), IntegralHeight = false };
            // The lambdas read the btnOK field when the event fires, which is after the
            // constructor has assigned it. A double click with no selection does nothing.
            lbStates.DoubleClick += (s, e) => { if (lbStates.SelectedItem != null) btnOK.PerformClick(); };
            // Keeps OK usable only while an option is selected, so an empty option list leaves it
            // disabled.
            lbStates.SelectedIndexChanged += (s, e) => btnOK.Enabled = lbStates.SelectedItem != null;
            chkResetPosition = new CheckBox { Name = "chkResetPosition", Text = WLStrings.LABEL_RESET_DICTATION_POSITION, Location = new Point(8, 186), Size = new Size(304, 24) };
            // Starts disabled until OnLoad's preselection enables it. It has no DialogResult, so
            // the form closes only when onOK sets one.
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(152, 224), Size = new Size(76, 26), Enabled = false };
            btnOK.Click += onOK;
            btnCancel = new Button { Name = "btnCancel", Text = ValdeZa.SpeechExec.Common.Resources.CommonStrings.CANCEL, DialogResult = DialogResult.Cancel, Location = new Point(236, 224), Size = new Size(76, 26) };
            Controls.AddRange(new Control[] { lblStates, lbStates, chkResetPosition, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>The setting "reset the positions when changing the state": the check box's start.</summary>
        internal bool AutomaticallyResetDictationPositions
        {
            get => chkResetPosition.Checked;
            set => chkResetPosition.Checked = value;
        }

        /// <summary>Whether the dictations' positions go back to their start.</summary>
        internal bool ResetDictationPosition => chkResetPosition.Checked;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Clearing first keeps a repeated load from listing the options twice. A null
            // StateOptions gives an empty list.
            lbStates.Items.Clear();
            foreach (DictationStateOption option in ChangeDictationStateVM.I.StateOptions ?? Enumerable.Empty<DictationStateOption>())
            {
                lbStates.Items.Add(option);
            }
            DictationStateOption selected = ChangeDictationStateVM.I.SelectedStateOption;
            // Keeps the view model's current choice when the list contains it, else falls back to
            // the first option, else to no selection. For example, with three options and no prior
            // choice the first is selected and OK becomes enabled.
            lbStates.SelectedItem = selected != null && lbStates.Items.Contains(selected) ? (object)selected : (lbStates.Items.Count > 0 ? lbStates.Items[0] : null);
        }

        /// <summary>Chooses the state of that name (as a user clicks it); false when there is none.</summary>
        internal bool SelectState(string name)
        {
            foreach (DictationStateOption option in lbStates.Items)
            {
                // Compares ordinally, ignoring case, and takes the first match, so "abc" finds
                // "ABC". The list is empty until OnLoad has run, so earlier calls return false.
                if (string.Equals(option.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    lbStates.SelectedItem = option;
                    return true;
                }
            }
            return false;
        }

        private void onOK(object sender, EventArgs e)
        {
            var option = lbStates.SelectedItem as DictationStateOption;
            if (option == null)
            {
                return;
            }
            // Any answer other than OK to the warning leaves the dialog open and the view model
            // untouched.
            if (!string.IsNullOrEmpty(option.WarningMessage)
                && MessageBox.Show(this, option.WarningMessage, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                return;
            }
            // The view model is written before DialogResult is set, so a caller that sees OK
            // always finds the confirmed option there.
            ChangeDictationStateVM.I.SelectedStateOption = option;
            DialogResult = DialogResult.OK;
        }
    }
}
