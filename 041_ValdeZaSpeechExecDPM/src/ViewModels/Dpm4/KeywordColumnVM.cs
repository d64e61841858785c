/*
 * Holds the display state of one keyword column. It has a usage entry created once in the
 * constructor, and two flags, hidden and read-only, that notify bound views only when their value
 * changes.
 */
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using System.ComponentModel;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Controls;
using ValdeZa.SpeechExec.DPM.Controls;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    public class KeywordColumnVM : ObservableObject
    {
        public KeywordColumnVM()
        {
            Trace.LogEnter(nameof(KeywordColumnVM), nameof(KeywordColumnVM));
            this.Usage = new UsageVM();

            // In the designer the usage gets sample title and value text, so the layout shows
            // content. At run time both keep whatever the new UsageVM starts with.
            if (IsInDesignMode)
            {
                this.Usage.Title = "Usage title";
                this.Usage.Value.Value = "Usage value";
            }
        }

        /// <summary>
        /// Assigned only in the constructor, so no change notification is needed.
        /// </summary>
        [NotNotifyProperty]
        public virtual UsageVM Usage { get; private set; }

        private static readonly PropertyChangedEventArgs _IsHiddenChangedArgs = CreateArgs<KeywordColumnVM>(o => o.IsHidden);
        private bool _IsHidden;
        public virtual bool IsHidden
        {
            get { return this._IsHidden; }
            set
            {
                if (this._IsHidden!=value)
                {
                    this._IsHidden = value;
                    RaisePropertyChanged(_IsHiddenChangedArgs);
                }
            }
        }

        private static readonly PropertyChangedEventArgs _IsReadOnlyChangedArgs = CreateArgs<KeywordColumnVM>(o => o.IsReadOnly);
        private bool _IsReadOnly;
        public virtual bool IsReadOnly
        {
            get { return this._IsReadOnly;}
            set
            {
                if (this._IsReadOnly!=value)
                {
                    this._IsReadOnly = value;
                    this.RaisePropertyChanged(_IsReadOnlyChangedArgs);
                }
            }
        }
    }
}
