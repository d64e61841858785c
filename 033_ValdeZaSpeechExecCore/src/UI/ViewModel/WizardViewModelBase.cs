using System;

namespace ValdeZa.SpeechExec.Core.UI.ViewModel
{
    /// <summary>
    /// A wizard whose pages are the members of <typeparamref name="TPage"/>, in their order: Next and Back move one page,
    /// the last page is the result page (no Next, no Back).
    /// </summary>
    public abstract class WizardViewModelBase<TPage> : ViewModelBase where TPage : struct
    {
        private int _currentPageIndex;

        protected int PageCount
        {
            get { return Enum.GetValues(typeof(TPage)).Length; }
        }

        public int CurrentPageIndex
        {
            get { return this._currentPageIndex; }
            set
            {
                if (this._currentPageIndex != value)
                {
                    this._currentPageIndex = value;
                    foreach (string property in new[] { "CurrentPageIndex", "CurrentPage", "IsNextEnabled", "IsNextVisible", "IsBackEnabled", "IsBackVisible", "IsCancelEnabled", "NextButtonText", "CancelButtonText" })
                    {
                        this.OnPropertyChanged(property);
                    }
                }
            }
        }

        public TPage CurrentPage
        {
            get { return (TPage)Enum.GetValues(typeof(TPage)).GetValue(this._currentPageIndex); }
        }

        public virtual bool IsNextEnabled
        {
            get { return this.IsNextVisible; }
        }

        public virtual bool IsNextVisible
        {
            get { return this._currentPageIndex < this.PageCount - 1; }
        }

        public virtual bool IsBackEnabled
        {
            get { return this.IsBackVisible; }
        }

        public virtual bool IsBackVisible
        {
            get { return this._currentPageIndex > 0 && this._currentPageIndex < this.PageCount - 1; }
        }

        public virtual bool IsCancelEnabled
        {
            get { return true; }
        }

        public virtual bool IsCancelVisible
        {
            get { return true; }
        }

        public virtual void Next()
        {
            if (this._currentPageIndex < this.PageCount - 1)
            {
                this.CurrentPageIndex = this._currentPageIndex + 1;
            }
        }

        public virtual void Back()
        {
            if (this._currentPageIndex > 0)
            {
                this.CurrentPageIndex = this._currentPageIndex - 1;
            }
        }
    }
}
