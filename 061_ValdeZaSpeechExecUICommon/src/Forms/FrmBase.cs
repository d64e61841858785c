using System;
using System.Drawing;
using System.Windows.Forms;

using SpeechExec.Core.UI.Help;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Base of the dialogs: help on F1 through HelpWrapperObject and HelpID, a first and a
    /// second paint hook, and the flags that LocalPreferencesManager.loadFormAttributes reads.
    /// </summary>
    public class FrmBase : Form
    {
        private int _paintCount;
        private readonly System.Collections.Generic.List<Control> _noSystemFlatStyleControls = new System.Collections.Generic.List<Control>();

        public FrmBase()
        {
            RestoreSizeInFirstPaint = true;
            RestorePositionInFirstPaint = true;
        }

        /// <summary>Raised once, on the form's first paint (after OnFirstPaint).</summary>
        public event Action FirstPaint;

        /// <summary>Raised once, on the form's second paint.</summary>
        public event EventHandler SecondPaint;

        public HelpWrapper HelpWrapperObject { get; set; }

        public int HelpID { get; set; }

        public bool RestoreSizeInFirstPaint { get; set; }

        public bool RestorePositionInFirstPaint { get; set; }

        /// <summary>False: F1 opens no help for this form.</summary>
        public bool UseF1Help { get; set; } = true;

        /// <summary>Gives the form the size stored in the user's local preferences.</summary>
        public virtual void restoreSizeFromUserLocalPreferences()
        {
            UserSettings.LocalPreferencesManager.I?.loadFormAttributes(this, null, true, false);
        }

        /// <summary>The factor the form was scaled by (DPI or font), Empty while unscaled; LocalPreferencesManager stores sizes unscaled.</summary>
        public SizeF ScaleFactor { get; private set; }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            ScaleFactor = ScaleFactor == SizeF.Empty ? factor : new SizeF(ScaleFactor.Width * factor.Width, ScaleFactor.Height * factor.Height);
        }

        /// <summary>Drops the data bindings of the control and of all controls in it (before disposing).</summary>
        protected void clearChildBindings(Control control)
        {
            control.DataBindings.Clear();
            foreach (Control child in control.Controls)
            {
                clearChildBindings(child);
            }
        }

        public virtual void ShowHelp()
        {
            Trace.LogEnter("FrmBase", "ShowHelp", "HelpID = {0}", HelpID);
            if (HelpWrapperObject != null)
            {
                HelpWrapperObject.Help(HelpID);
            }
        }

        public new virtual void Show()
        {
            base.Show();
        }

        public new virtual DialogResult ShowDialog()
        {
            return base.ShowDialog();
        }

        public new virtual DialogResult ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }

        /// <summary>
        /// The control keeps a flat style of its own (not FlatStyle.System), e.g. a label whose colours are set.
        /// </summary>
        protected void addControlWithNoSystemFlatStyle(Control control)
        {
            _noSystemFlatStyleControls.Add(control);
        }

        protected override void OnLoad(EventArgs e)
        {
            foreach (Control control in _noSystemFlatStyleControls)
            {
                if (control is Label label && label.FlatStyle == FlatStyle.System)
                    label.FlatStyle = FlatStyle.Standard;
                else if (control is ButtonBase button && button.FlatStyle == FlatStyle.System)
                    button.FlatStyle = FlatStyle.Standard;
            }
            base.OnLoad(e);
        }

        /// <summary>True once the form has painted for the first time.</summary>
        protected bool Painted
        {
            get { return _paintCount > 0; }
        }

        protected virtual void OnFirstPaint(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _paintCount++;
            if (_paintCount == 1)
            {
                OnFirstPaint(e);
                FirstPaint?.Invoke();
                // A shown form is painted once; the second paint is asked for here (Refresh paints at once,
                // so SecondPaint is raised inside the first paint).
                if (SecondPaint != null)
                {
                    Refresh();
                }
            }
            else if (_paintCount == 2)
            {
                SecondPaint?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            hevent.Handled = true;
            if (UseF1Help)
            {
                ShowHelp();
            }
        }
    }
}
