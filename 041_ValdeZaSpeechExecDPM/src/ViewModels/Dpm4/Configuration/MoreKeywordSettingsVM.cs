/*
 * Manages special keyword options, keeping the per-keyword check boxes of a barcode option and a
 * mandatory option consistent with each other and with device constraints. Initialize loads the
 * options from a keywords page and hooks change handlers onto them by position. It then copies the
 * keyword usage labels and sets the device and linking flags, whose setters disable check boxes
 * that do not apply. On an 8500 the barcode option sits at Options[0] and the mandatory option at
 * Options[1]; otherwise the mandatory option is Options[0]. Checking keywords on the barcode
 * option forces them on the mandatory option, and with linked keywords, keywords 2 to 4 of the
 * mandatory option move together.
 */
using System;
using System.Linq;
using System.ComponentModel;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.ComponentModel.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Foundation.Defaults;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
    public class MoreKeywordSettingsVM : ObservableObject 
	{
        #region Fields

        /// <summary>
        /// Backing fields start false, so the setters called from Initialize react only when the
        /// page supplies true.
        /// </summary>
        private bool _IsDpm8500;
        private bool _areKeywordsLinked;
        private bool _isAuthorPinListUsed;

        #endregion // Fields

        #region Ctor

        public MoreKeywordSettingsVM()
        {
            Trace.LogEnter("MoreKeywordSettingsVM", "MoreKeywordSettingsVM");
            // UpdateKeywordsAvailability does nothing while this container's Options list is
            // empty.
            SpecialKeywordOptions = ObjectFactory.GetInstance<SpecialKeywordOptionMainVM>();
            // Both flags feed IsDpm8500AndKeywordsAreLinked, so each is registered as its
            // dependency.
            this.AddPropertyDependecy(this, x => x.IsDpm8500, x => x.IsDpm8500AndKeywordsAreLinked);
            this.AddPropertyDependecy(this, x => x.AreKeywordsLinked, x => x.IsDpm8500AndKeywordsAreLinked);
        }

        #endregion // Ctor

        #region Public API

        public virtual void Initialize( KeywordsConfigPageVM vm )
        {
            Trace.LogEnter("MoreKeywordSettingsVM", "Initialize");
            // Runs first because the lines below index into Options and expect it filled for this
            // page.
            SpecialKeywordOptions.Initialize( vm );

            // The 8500 is the only type treated as having a barcode option, and that option shifts
            // the mandatory option from index 0 to 1.
            bool hasBarcode = vm.DeviceSettings.DeviceType == PIA.DpmCtrlLib.dpmDeviceType.dpmDevice8500;
            int index = 0;
            if( hasBarcode )
            {
                SpecialKeywordOptions.Options[index++].PropertyChanged += BarcodeKeywordOption_PropertyChanged;
            }
            SpecialKeywordOptions.Options[index].PropertyChanged += MandatoryKeywordOption_PropertyChanged;

            var keywordsSettings = vm.Keywords;
            SpecialKeywordOptions.Keyword1Usage = keywordsSettings.Keyword1.Usage.DisplayValue;
            SpecialKeywordOptions.Keyword2Usage = keywordsSettings.Keyword2.Usage.DisplayValue;
            SpecialKeywordOptions.Keyword3Usage = keywordsSettings.Keyword3.Usage.DisplayValue;
            SpecialKeywordOptions.Keyword4Usage = keywordsSettings.Keyword4.Usage.DisplayValue;
            // IsDpm8500 is set before the two flags below because their setters call
            // UpdateKeywordsAvailability, which picks option indexes from it.
            IsDpm8500 = hasBarcode;
            AreKeywordsLinked = vm.AreKeywordsLinked;
            IsAuthorPinListUsed = vm.IsAuthorPinListUsed;
        }

        public int HelpID
        {
            get
            {
                return 156;
            }
        }

		#endregion // Public API

		#region Public properties

        [NotNotifyProperty]
        public virtual SpecialKeywordOptionMainVM SpecialKeywordOptions
        {
            get; 
            private set;
        }

		public bool IsDpm8500
		{
			get { return _IsDpm8500; }
			set
			{
				if ( _IsDpm8500 != value )
				{
					_IsDpm8500 = value;
					RaisePropertyChanged( _IsDpm8500ChangedArgs );
				}
			}
		}
		private static readonly PropertyChangedEventArgs _IsDpm8500ChangedArgs = ObservableObject.CreateArgs<MoreKeywordSettingsVM>( o => o.IsDpm8500 );

        public bool AreKeywordsLinked
        {
            get { return _areKeywordsLinked; }
            set
            {
                if (_areKeywordsLinked != value)
                {
                    _areKeywordsLinked = value;
                    RaisePropertyChanged(_AreKeywordsLinkedChangedArgs);
                    UpdateKeywordsAvailability();
                }
            }
        }
        private static readonly PropertyChangedEventArgs _AreKeywordsLinkedChangedArgs = ObservableObject.CreateArgs<MoreKeywordSettingsVM>(o => o.AreKeywordsLinked);
        /// <summary>
        /// Computed from the two flags; notifications for it come from the dependencies registered
        /// in the constructor.
        /// </summary>
        public bool IsDpm8500AndKeywordsAreLinked
        {
            get
            {
                return IsDpm8500 && AreKeywordsLinked;
            }
        }

        public bool IsAuthorPinListUsed
        {
            get { return _isAuthorPinListUsed; }
            set
            {
                if (_isAuthorPinListUsed != value)
                {
                    _isAuthorPinListUsed = value;
                    RaisePropertyChanged(_IsAuthorPinListUsedChangedArgs);
                    UpdateKeywordsAvailability();
                }
            }
        }
        private static readonly PropertyChangedEventArgs _IsAuthorPinListUsedChangedArgs = ObservableObject.CreateArgs<KeywordsConfigPageVM>(o => o.IsAuthorPinListUsed);
        #endregion // Public properties

        #region Event Handling

        /// <summary>
        /// Only disables and unchecks check boxes; nothing here re-enables them. With linked
        /// keywords on an 8500, keywords 2 to 4 of the barcode option are turned off. With an
        /// author PIN list, keyword 1 is turned off on the mandatory option and, on an 8500, on the
        /// barcode option too.
        /// </summary>
        private void UpdateKeywordsAvailability()
        {
            Trace.LogEnter("MoreKeywordSettingsVM", "UpdateKeywordsAvailability");

            // Only do this when all options are loaded and when actually required
            if (SpecialKeywordOptions.Options.Count == 0)
            {
                return;
            }

            if (AreKeywordsLinked && IsDpm8500)
            {
                // The chained assignment sets IsEnabled to false and then IsChecked to that same
                // false.
                SpecialKeywordOptions.Options[0].Keyword2.IsChecked = SpecialKeywordOptions.Options[0].Keyword2.IsEnabled = false;
                SpecialKeywordOptions.Options[0].Keyword3.IsChecked = SpecialKeywordOptions.Options[0].Keyword3.IsEnabled = false;
                SpecialKeywordOptions.Options[0].Keyword4.IsChecked = SpecialKeywordOptions.Options[0].Keyword4.IsEnabled = false;
            }

            if (IsAuthorPinListUsed)
            {
                int index = 0;
                if (IsDpm8500)
                {
                    SpecialKeywordOptions.Options[index].Keyword1.IsChecked = SpecialKeywordOptions.Options[index].Keyword1.IsEnabled = false;
                    ++index;
                }
                SpecialKeywordOptions.Options[index].Keyword1.IsChecked = SpecialKeywordOptions.Options[index].Keyword1.IsEnabled = false;
            }
        }

        /// <summary>
        /// Mirrors barcode selections onto the mandatory option at Options[1]. A change to any
        /// property other than Keyword1 to Keyword4 leaves changedOptionState false and takes the
        /// unchecked branch. When a keyword was checked and the barcode option now has 2 or 4
        /// checked, each checked one is checked and locked on the mandatory option; counts of 1 or
        /// 3 change nothing. Example: keywords 1 and 3 checked gives a count of 2, so mandatory
        /// keywords at indexes 0 and 2 are checked and disabled.
        /// </summary>
        internal void BarcodeKeywordOption_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            Trace.LogEnter("MoreKeywordSettingsVM", "BarcodeKeywordOption_PropertyChanged");
            var changedOption = sender as SpecialKeywordOptionVM;
            if (changedOption == null)
            {
                return;
            }

            bool changedOptionState = false;
            if (e.PropertyName == changedOption.GetPropertyName(x => x.Keyword1))
            {
                changedOptionState = changedOption.Keyword1.IsChecked;
            }
            else if (e.PropertyName == changedOption.GetPropertyName(x => x.Keyword2))
            {
                changedOptionState = changedOption.Keyword2.IsChecked;
            }
            else if (e.PropertyName == changedOption.GetPropertyName(x => x.Keyword3))
            {
                changedOptionState = changedOption.Keyword3.IsChecked;
            }
            else if (e.PropertyName == changedOption.GetPropertyName(x => x.Keyword4))
            {
                changedOptionState = changedOption.Keyword4.IsChecked;
            }

            int checkedCount = new bool[] { changedOption.Keyword1.IsChecked, changedOption.Keyword2.IsChecked, changedOption.Keyword3.IsChecked, changedOption.Keyword4.IsChecked }.Count(x => x);

            // a barcode keyword option has changed
            if (changedOptionState) // if it was checked, than...
            {
                if (checkedCount == 4 || checkedCount == 2)
				{
					var vals = new[] { changedOption.Keyword1.IsChecked, changedOption.Keyword2.IsChecked, changedOption.Keyword3.IsChecked, changedOption.Keyword4.IsChecked };
					for (int i = 0; i < 4; i++)
					{
						if (vals[i])
						{
							SpecialKeywordOptions.Options[1].SetKeywordCheckedState( i, true );
							SpecialKeywordOptions.Options[1].SetKeywordEnabledState( i, false );
						}
					}
				}
            }
            else // not checked
            {
                // On uncheck, re-enables mandatory keywords without unchecking them. All four are
                // re-enabled when exactly one barcode keyword is still checked. Otherwise each
                // keyword not checked on the barcode option is re-enabled, skipping keyword 1 (i
                // == 0) while an author PIN list is used. Example: with keywords 1, 2 and 4
                // checked and 3 just unchecked, the count is 3, so only index 2 is re-enabled.
                for (int i = 0; i != 4; ++i)
                {
                    if (checkedCount == 1
                        || (!(i == 0 ? changedOption.Keyword1.IsChecked
                            : i == 1 ? changedOption.Keyword2.IsChecked
                            : i == 2 ? changedOption.Keyword3.IsChecked
                            : changedOption.Keyword4.IsChecked) && (!IsAuthorPinListUsed || i > 0)))
                    {
                        SpecialKeywordOptions.Options[1].SetKeywordEnabledState(i, true);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only while keywords are linked and the change names Keyword2, 3 or 4. It copies
        /// that keyword's checked state to all three so they stay together, and leaves Keyword1
        /// changes alone.
        /// </summary>
        internal void MandatoryKeywordOption_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            Trace.LogEnter("MoreKeywordSettingsVM", "MandatoryKeywordOption_PropertyChanged");
            var changedOption = sender as SpecialKeywordOptionVM;
            if (changedOption == null)
            {
                return;
            }

            if (AreKeywordsLinked)
            {
                bool found = false;
                bool changedState = false;
                if (e.PropertyName == changedOption.GetPropertyName(x => x.Keyword2))
                {
                    found = true;
                    changedState = changedOption.Keyword2.IsChecked;
                }
                else if (e.PropertyName == changedOption.GetPropertyName(x => x.Keyword3))
                {
                    found = true;
                    changedState = changedOption.Keyword3.IsChecked;
                }
                else if (e.PropertyName == changedOption.GetPropertyName(x => x.Keyword4))
                {
                    found = true;
                    changedState = changedOption.Keyword4.IsChecked;
                }

                // Only do if we had the exact keyword
                if (found)
                {
                    changedOption.Keyword2.IsChecked = changedState;
                    changedOption.Keyword3.IsChecked = changedState;
                    changedOption.Keyword4.IsChecked = changedState;
                }
            }
        }

        #endregion // Event Handling
    }
}
