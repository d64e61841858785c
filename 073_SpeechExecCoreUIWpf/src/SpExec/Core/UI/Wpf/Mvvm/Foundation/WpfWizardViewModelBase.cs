using System;
using System.ComponentModel;

namespace SpExec.Core.UI.Wpf.Mvvm.Foundation
{
    /// <summary>
    /// View model of a wizard over the pages TPage: the current page, and Next and Back commands
    /// that move between them while allowed.
    /// </summary>
    public abstract class WpfWizardViewModelBase<TPage> : ObservableObject
    {
        private static readonly PropertyChangedEventArgs CurrentPageIndexChangedArgs = new PropertyChangedEventArgs(nameof(CurrentPageIndex));
        private static readonly PropertyChangedEventArgs CurrentPageChangedArgs = new PropertyChangedEventArgs(nameof(CurrentPage));
        private static readonly PropertyChangedEventArgs IsBackEnabledChangedArgs = new PropertyChangedEventArgs(nameof(IsBackEnabled));
        private static readonly PropertyChangedEventArgs IsNextEnabledChangedArgs = new PropertyChangedEventArgs(nameof(IsNextEnabled));
        private int currentPageIndex;

        protected WpfWizardViewModelBase()
        {
            Pages = new TPage[0];
            InitializeWizardPages();
            InitializeCommands();
        }

        /// <summary>The pages shown, in order.</summary>
        [NotNotifyProperty]
        public TPage[] Pages { get; protected set; }

        public int CurrentPageIndex
        {
            get => currentPageIndex;
            set
            {
                if (value < 0 || value >= Pages.Length) throw new ArgumentOutOfRangeException(nameof(value));
                if (currentPageIndex == value) return;
                currentPageIndex = value;
                RaisePropertyChanged(CurrentPageIndexChangedArgs);
                RaisePropertyChanged(CurrentPageChangedArgs);
                RaisePropertyChanged(IsBackEnabledChangedArgs);
                RaisePropertyChanged(IsNextEnabledChangedArgs);
            }
        }

        public TPage CurrentPage => Pages.Length == 0 ? default(TPage) : Pages[currentPageIndex];

        public virtual bool IsBackEnabled => currentPageIndex > 0;

        public virtual bool IsNextEnabled => currentPageIndex < Pages.Length - 1;

        /// <summary>The help topic of the wizard; 0 for none.</summary>
        public virtual int HelpID => 0;

        [NotNotifyProperty]
        public RelayCommand NextCommand { get; private set; }

        [NotNotifyProperty]
        public RelayCommand BackCommand { get; private set; }

        /// <summary>Fills Pages; called once by the constructor.</summary>
        protected abstract void InitializeWizardPages();

        /// <summary>Creates the commands; derived wizards add theirs after calling the base.</summary>
        protected virtual void InitializeCommands()
        {
            NextCommand = new RelayCommand(() => CurrentPageIndex++, () => IsNextEnabled);
            BackCommand = new RelayCommand(() => CurrentPageIndex--, () => IsBackEnabled);
        }
    }
}
