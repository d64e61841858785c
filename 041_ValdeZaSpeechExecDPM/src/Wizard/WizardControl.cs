using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.DPM.Wizard
{
    /// <summary>
    /// The page host of WizardForm: a tab control without visible tabs whose pages (WizardTabPage) are walked with
    /// the form's Next, Back, Finish and Cancel buttons. Hidden pages are skipped; Finish shows on the last page and on
    /// pages with ShowFinish; the title label shows the page's text. Each move is first offered to the handlers,
    /// which may cancel it.
    /// </summary>
    public class WizardControl : TabControl
    {
        private Button _next, _back, _finish, _cancel;
        private bool _initialized;

        public event Handle_Initialize Event_Initialize;
        public event Handle_MoveNext Event_MoveNext;
        public event Handle_MoveBack Event_MoveBack;
        public event Handle_PageChanged Event_PageChanged;
        public event Handle_Finished Event_Finished;
        public event Handle_Cancelled Event_Cancelled;

        public WizardControl()
        {
            Appearance = TabAppearance.FlatButtons;
            ItemSize = new Size(0, 1);
            SizeMode = TabSizeMode.Fixed;
        }

        public Label TitleLabel { get; set; }

        /// <summary>The form's buttons, each set once (by the designer code).</summary>
        public Button NextButton { get => _next; set => _next = Wire(value, (s, e) => MoveNext()); }
        public Button BackButton { get => _back; set => _back = Wire(value, (s, e) => MoveBack()); }
        public Button FinishButton { get => _finish; set => _finish = Wire(value, OnFinishClick); }
        public Button CancelButton { get => _cancel; set => _cancel = Wire(value, OnCancelClick); }

        private static Button Wire(Button button, EventHandler click)
        {
            button.Click += click;
            return button;
        }

        /// <summary>Shows the first page that isn't hidden.</summary>
        public void MoveFirst()
        {
            int first = Step(-1, 1);
            if (first >= 0)
            {
                SelectedIndex = first;
            }
            UpdateButtons();
        }

        /// <summary>Offers the move to the handlers, then shows the next page that isn't hidden.</summary>
        public void MoveNext()
        {
            var cancel = new CancelEventArgs();
            Event_MoveNext?.Invoke(this, SelectedTab as WizardTabPage, cancel);
            int next = Step(SelectedIndex, 1);
            if (!cancel.Cancel && next >= 0)
            {
                SelectedIndex = next;
            }
        }

        public void MoveBack()
        {
            var cancel = new CancelEventArgs();
            Event_MoveBack?.Invoke(this, SelectedTab as WizardTabPage, cancel);
            int back = Step(SelectedIndex, -1);
            if (!cancel.Cancel && back >= 0)
            {
                SelectedIndex = back;
            }
        }

        /// <summary>The index of the next page in the direction that isn't hidden, or -1.</summary>
        private int Step(int from, int direction)
        {
            for (int i = from + direction; i >= 0 && i < TabPages.Count; i += direction)
            {
                if (!(TabPages[i] is WizardTabPage page) || !page.Hidden)
                {
                    return i;
                }
            }
            return -1;
        }

        private void OnFinishClick(object sender, EventArgs e)
        {
            var cancel = new CancelEventArgs();
            Event_Finished?.Invoke(this, cancel);
            Form form = FindForm();
            if (cancel.Cancel && form != null)
            {
                form.DialogResult = DialogResult.None;
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            var cancel = new CancelEventArgs();
            Event_Cancelled?.Invoke(this, cancel);
            Form form = FindForm();
            if (cancel.Cancel && form != null)
            {
                form.DialogResult = DialogResult.None;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!_initialized)
            {
                _initialized = true;
                Event_Initialize?.Invoke(this);
                UpdateButtons();
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            UpdateButtons();
            Event_PageChanged?.Invoke(this, SelectedTab as WizardTabPage);
        }

        private void UpdateButtons()
        {
            bool last = Step(SelectedIndex, 1) < 0;
            if (_back != null)
            {
                _back.Enabled = Step(SelectedIndex, -1) >= 0;
            }
            if (_next != null)
            {
                _next.Enabled = !last;
            }
            if (_finish != null)
            {
                _finish.Visible = last || (SelectedTab as WizardTabPage)?.ShowFinish == true;
                _finish.BringToFront();
            }
            if (TitleLabel != null && SelectedTab != null)
            {
                TitleLabel.Text = SelectedTab.Text;
            }
        }
    }
}
