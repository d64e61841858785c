using System.Collections.ObjectModel;
using System.ComponentModel;
using SpExec.WebDrive.Client.Broker;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;


namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    #region Class SelectSpeechLiveAccountPageVM

    /// <summary>
    /// SelectSpeechLiveAccount page view model.
    /// </summary>
    public class SelectSpeechLiveAccountPageVM : ObservableObject
    {
        #region Constructor

        /// <summary>
        /// Initializes an instance.
        /// </summary>
        public SelectSpeechLiveAccountPageVM()
        {
            Trace.LogEnter(CLASS_NAME, nameof(SelectSpeechLiveAccountPageVM));

            // Both collections are created here and cleared in place later, so bindings keep the
            // same instances.
            DesktopAccounts = new ObservableCollection<SubscriptionContext>();
            NonDesktopAccounts = new ObservableCollection<SubscriptionContext>();
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// When selection was changed
        /// </summary>
        public System.Action SelectionChanged;

        #endregion

        #region Initialization

        /// <summary>
        /// Clears accounts.
        /// </summary>
        public void ClearAccounts()
        {
            Trace.LogEnter(CLASS_NAME, nameof(ClearAccounts));
            // Clearing raises no change notification for IsNonDesktopAccountsVisible, and
            // SelectedAccount is left as it was.
            DesktopAccounts.Clear();
            NonDesktopAccounts.Clear();
        }

        #endregion

        #region Controlling properties

        /// <summary>
        /// Gets or sets the desktop accounts for the currently selected language.
        /// </summary>
        public ObservableCollection<SubscriptionContext> DesktopAccounts { get; set; }

        /// <summary>
        /// Gets or sets the non desktop accounts for the currently selected language.
        /// </summary>
        public ObservableCollection<SubscriptionContext> NonDesktopAccounts { get; set; }

        private static readonly PropertyChangedEventArgs _SelectedAccountChangedArgs = CreateArgs<SelectSpeechLiveAccountPageVM>(o => o.SelectedAccount);
        private SubscriptionContext _selectedAccount;
        
        /// <summary>
        /// Selected SpeechLive account
        /// </summary>
        public virtual SubscriptionContext SelectedAccount
        {
            get
            {
                return _selectedAccount;
            }

            set
            {
                // The comparison uses reference or overridden equality of SubscriptionContext;
                // listeners are notified only on a change.
                if( _selectedAccount != value)
                {
                    _selectedAccount = value;
                    RaisePropertyChanged(_SelectedAccountChangedArgs);
                    SelectionChanged?.Invoke();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the non desktop accounts radio buttons should be visible or not.
        /// </summary>
        public bool IsNonDesktopAccountsVisible => NonDesktopAccounts.Count > 0;

        #endregion

        #region Constants

        private const string CLASS_NAME = "SelectSpeechLiveAccountPageVM";

        #endregion
    }

    #endregion
}
