/*
 * Base control for views that bind to a view model. Subclasses must override BindToViewModel,
 * because the base version only traces and then throws NotImplementedException.
 */
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using System;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Core.UI
{
    public class BindableUserControl : UserControl
    {
        protected BindableUserControl()
        {
            Trace.LogEnter("BindableUserControl", "BindableUserControl");
        }

        public virtual void BindToViewModel(ViewModelBase viewModel)
        {
            Trace.LogEnter("BindableUserControl", "BindToViewModel");
            throw new NotImplementedException("Implement this method!");
        }
    }
}
