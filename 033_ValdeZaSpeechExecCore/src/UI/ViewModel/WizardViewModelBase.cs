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
        private TPage[] _pages;

        protected WizardViewModelBase()
        {
            this.InitializeWizardPages();
        }

        /// <summary>
        /// Sets <see cref="Pages"/> when a wizard shows fewer pages than <typeparamref name="TPage"/> has; none by default.
        /// </summary>
        protected virtual void InitializeWizardPages()
        {
        }

        /// <summary>
        /// The wizard's pages in their order: every member of <typeparamref name="TPage"/> unless the wizard set its own.
        /// </summary>
        public TPage[] Pages
        {
            get { return this._pages ?? (TPage[])Enum.GetValues(typeof(TPage)); }
            protected set
            {
                this._pages = value;
                this.OnPropertyChanged("Pages");
                this.OnPropertyChanged("CurrentPage");
            }
        }

        protected int PageCount
        {
            get { return this.Pages.Length; }
        }

        public int CurrentPageIndex
        {
            get { return this._currentPageIndex; }
            set
            {
                if (this._currentPageIndex != value)
                {
                    this._currentPageIndex = value;
                    foreach (string property in new[] { "CurrentPageIndex", "CurrentPage", "IsNextEnabled", "IsNextVisible", "IsBackEnabled", "IsBackVisible", "IsCancelEnabled", "IsFinishEnabled", "IsFinishVisible", "HelpID", "NextButtonText", "CancelButtonText" })
                    {
                        this.OnPropertyChanged(property);
                    }
                }
            }
        }

        public TPage CurrentPage
        {
            get { return this.Pages[this._currentPageIndex]; }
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

        /// <summary>Finish is offered on the last page.</summary>
        public virtual bool IsFinishEnabled
        {
            get { return this.IsFinishVisible; }
        }

        public virtual bool IsFinishVisible
        {
            get { return this._currentPageIndex == this.PageCount - 1; }
        }

        /// <summary>The help topic of the wizard; pages may give their own.</summary>
        public virtual int HelpID
        {
            get { return 0; }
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
