/*
 * Presents display-related device settings for editing: display mode, backlight, time format and
 * which item appears in each of four display positions. Every property reads from and writes
 * straight to the shared DeviceSettings object, and most raise a change notification only when the
 * stored value actually differs. The position properties translate between device display-area
 * values and list indexes through two helper methods, and those indexes have to line up with the
 * order of AdditionalKeywords. That list starts as just the off entry and is rebuilt from a
 * keywords page once AttachToKeywordsConfigPageVM is called, then again whenever that page reports
 * new keyword usage strings.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.ComponentModel.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Foundation.Defaults;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.Core.Extensions;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
	/// <summary>
	/// Uses DeviceSettings, Trace and the device-type flags IsDpm6000or7x00 and IsDpm8500 inherited
	/// from BaseConfigPageVM; the flags decide how list indexes map to display areas.
	/// </summary>
	public class DisplayConfigPageVM : BaseConfigPageVM
	{
		#region Ctor
        public DisplayConfigPageVM( DeviceSettings deviceSettings )
            : base( deviceSettings )
		{
            Trace.LogEnter("DisplayConfigPageVM", "DisplayConfigPageVM");
		}
		#endregion // Ctor

		#region Private Initialization and Overrides

		protected override void Initialize()
		{
            Trace.LogEnter("DisplayConfigPageVM", "Initialize");
            base.Initialize();

            // Enum.GetValues returns every BacklightOption member sorted by underlying value,
            // giving the full choice list for SelectedBacklightOption.
            BacklightOptions = (BacklightOption[])Enum.GetValues( typeof(BacklightOption) );

            // Holds only the off entry at index 0 until UpdateKeywordUsageStrings fills in the
            // rest; index 0 is also what DisplayAreaStringToIndex returns for any area without its
            // own entry.
            AdditionalKeywords = new ObservableCollection<string>
            {
                DPMStrings.Off,
            };
            
		}
        #endregion // Private Initialization and Overrides

        #region Public API
        public override string Title
        {
            get
            {
                return DPMStrings.ConfigDisplayPageTitle;
            }
        }

        /// <summary>
        /// Always true: no combination of values on this page is rejected.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override int HelpID
        {
            get
            {
                return 149;
            }
        }

        #endregion // Public API
        #region Public properties

        public virtual DisplayMode DisplayMode
		{
            get
            {
                // Appearance is stored as an int, so a number outside the DisplayMode members
                // comes back as that raw number cast to the enum.
                return (DisplayMode)DeviceSettings.Appearance;
            }
            set
            {
                
                // Comparing first means re-selecting the current mode neither rewrites the setting
                // nor raises a notification.
                if (DeviceSettings.Appearance != (int)value)
                {
                    DeviceSettings.Appearance = (int)value;
                    RaisePropertyChanged(_DisplayModeChangedArgs);
                }
            }
        }
		/// <summary>
		/// Built once per type, so every notification reuses the same event args instead of
		/// rebuilding them from the expression.
		/// </summary>
		private static readonly PropertyChangedEventArgs _DisplayModeChangedArgs = ObservableObject.CreateArgs<DisplayConfigPageVM>( o => o.DisplayMode );

        [NotNotifyProperty]
        public ObservableCollection<string> AdditionalKeywords
        {
            get;
            private set;
        }

        /// <summary>
        /// Selected list index for display position 1, recomputed from the area stored in the
        /// device on every read; positions 2 to 4 follow the same pattern with their own slot
        /// numbers.
        /// </summary>
        public int KeywordInPosition1
        {
            get
            {
                return DisplayAreaStringToIndex(DeviceSettings.GetDisplayAreaString(1));
            }
            set
            {
                // The check goes through the getter, so it compares against the device value after
                // mapping and no separate backing field has to be kept in step.
                if (KeywordInPosition1 != value)
                {
                    DeviceSettings.SetDisplayAreaString(1, IndexToDisplayAreaString(value));
                    RaisePropertyChanged(_KeywordInPosition1ChangedArgs);
                }
            }
        }
        private static readonly PropertyChangedEventArgs _KeywordInPosition1ChangedArgs = ObservableObject.CreateArgs<DisplayConfigPageVM>(o => o.KeywordInPosition1);

        public int KeywordInPosition2
        {
            get
            {
                return DisplayAreaStringToIndex(DeviceSettings.GetDisplayAreaString(2));
            }
            set
            {
                if (KeywordInPosition2 != value)
                {
                    DeviceSettings.SetDisplayAreaString(2, IndexToDisplayAreaString(value));
                    RaisePropertyChanged(_KeywordInPosition2ChangedArgs);
                }
            }
        }
        private static readonly PropertyChangedEventArgs _KeywordInPosition2ChangedArgs = ObservableObject.CreateArgs<DisplayConfigPageVM>(o => o.KeywordInPosition2);

        public int KeywordInPosition3
        {
            get
            {
                return DisplayAreaStringToIndex(DeviceSettings.GetDisplayAreaString(3));
            }
            set
            {
                if (KeywordInPosition3 != value)
                {
                    DeviceSettings.SetDisplayAreaString(3, IndexToDisplayAreaString(value));
                    RaisePropertyChanged(_KeywordInPosition3ChangedArgs);
                }
            }
        }
        private static readonly PropertyChangedEventArgs _KeywordInPosition3ChangedArgs = ObservableObject.CreateArgs<DisplayConfigPageVM>(o => o.KeywordInPosition3);

        public int KeywordInPosition4
        {
            get
            {
                return DisplayAreaStringToIndex(DeviceSettings.GetDisplayAreaString(4));
            }
            set
            {
                if (KeywordInPosition4 != value)
                {
                    DeviceSettings.SetDisplayAreaString(4, IndexToDisplayAreaString(value));
                    RaisePropertyChanged(_KeywordInPosition4ChangedArgs);
                }
            }
        }
        private static readonly PropertyChangedEventArgs _KeywordInPosition4ChangedArgs = ObservableObject.CreateArgs<DisplayConfigPageVM>(o => o.KeywordInPosition4);

        [NotNotifyProperty]
        public BacklightOption[] BacklightOptions
        {
            get; 
            private set;
        }

        public BacklightOption SelectedBacklightOption
		{
            get 
            {
                return (BacklightOption)DeviceSettings.Backlight;
            } 
            set 
            {
                if ( DeviceSettings.Backlight != (int)value )
				{
					DeviceSettings.Backlight = (int)value;
					RaisePropertyChanged( _BacklightOptionChangedArgs );
				}
            }
        }
        private static readonly PropertyChangedEventArgs _BacklightOptionChangedArgs = ObservableObject.CreateArgs<DisplayConfigPageVM>(o => o.SelectedBacklightOption);

        [NotNotifyProperty]
        public Boolean UseAmPmTimeFormat
        {
            // Writes through to UsDateTimeFormat only when the value differs, and raises no
            // property notification.
            get
            {
                return DeviceSettings.UsDateTimeFormat;
            }
            set
            {
                if (DeviceSettings.UsDateTimeFormat != value)
                {
                    DeviceSettings.UsDateTimeFormat = value;
                }
            }
        }

        #endregion // Public properties

        #region Private helpers

        /// <summary>
        /// Maps a stored display area to its index in AdditionalKeywords, depending on the device
        /// type. On a plain device the list is Off, keywords 1 to 4, current date/time and creation
        /// date/time (indexes 0 to 6). On a 6000/7x00, keywords 3 and 4 map to 0, so current and
        /// creation move to 3 and 4. On an 8500 a barcode entry at 5 pushes them to 6 and 7. These
        /// line up with the list when the keywords page supplies four usage strings, or two on a
        /// 6000/7x00.
        /// </summary>
        private int DisplayAreaStringToIndex(PIA.DpmCtrlLib.dpmDisplayAreaString displayValue)
        {
            switch (displayValue)
            {
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasKeyword1String: { return 1; }
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasKeyword2String: { return 2; }
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasKeyword3String: { return IsDpm6000or7x00 ? 0 : 3; }
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasKeyword4String: { return IsDpm6000or7x00 ? 0 : 4; }
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasBarcodeString: { return IsDpm8500 ? 5 : 0; }
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasCurrentDateTimeString: 
                	{ return IsDpm6000or7x00 ? 3 : (IsDpm8500 ? 6 : 5); }
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasCreationDateTimeString: 
                    { return IsDpm6000or7x00 ? 4 : (IsDpm8500 ? 7 : 6); }
                // These areas have no entry in the list and show as the off entry.
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasCaptionValue:
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasAuthorPinValue:
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasFilenameString:
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasUttUserString:
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasGroupAuthorString:
                case PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasJobNumber:
                	{ return 0; }
            }
            return 0;
        }

        /// <summary>
        /// Inverse of DisplayAreaStringToIndex for the same device type. Example on an 8500: 5
        /// gives barcode, 6 current date/time and 7 creation date/time. On a plain device 5 and 6
        /// give current and creation, and 7 falls through. Index 0, negative indexes, indexes past
        /// the device's last entry and the break cases all return the enum member whose value is 0.
        /// </summary>
        private PIA.DpmCtrlLib.dpmDisplayAreaString IndexToDisplayAreaString(int index)
        {
            switch (index)
            {
                case 1: { return PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasKeyword1String; }
                case 2: { return PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasKeyword2String; }
                case 3: { return IsDpm6000or7x00 ? PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasCurrentDateTimeString : PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasKeyword3String; }
                case 4: { return IsDpm6000or7x00 ? PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasCreationDateTimeString : PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasKeyword4String; }
                case 5:
                    {
                    	// A 6000/7x00 has no entries beyond 4, so 5 and 6 break out to the zero
                    	// result.
                    	if (!IsDpm6000or7x00)
                    	{
                        	return IsDpm8500 ? PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasBarcodeString : PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasCurrentDateTimeString;
                    	}
                    	break;
                    }
                case 6:
                    {
                        if (!IsDpm6000or7x00)
                    	{
                        	return IsDpm8500 ? PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasCurrentDateTimeString : PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasCreationDateTimeString;
                    	}
                    	break;
                    }
                case 7:
                    {
                        // Only the 8500 has a seventh entry, because its barcode slot shifts
                        // creation date/time up by one.
                        if (!IsDpm6000or7x00 && IsDpm8500)
                    	{
                        	return PIA.DpmCtrlLib.dpmDisplayAreaString.dpmdasCreationDateTimeString;
                    	}
                        break;
                    }
            }
            return 0;
        }

        #endregion // Private helpers

		#region Event handling
        
        /// <summary>
        /// Fills the list immediately so it is correct before any change arrives, then listens for
        /// later changes; a null page is ignored.
        /// </summary>
        internal virtual void AttachToKeywordsConfigPageVM(KeywordsConfigPageVM keywordsConfigPageVM)
        {
            Trace.LogEnter("DisplayConfigPageVM", "AttachToKeywordsConfigPageVM");
            if (keywordsConfigPageVM != null)
            {
                UpdateKeywordUsageStrings(keywordsConfigPageVM);
                keywordsConfigPageVM.PropertyChanged += keywordsConfigPageVM_PropertyChanged;
            }
        }

        /// <summary>
        /// Filters on the KeywordUsageStrings name so that other property changes on the keywords
        /// page do not rebuild the list; senders of any other type are ignored.
        /// </summary>
        internal void keywordsConfigPageVM_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            Trace.LogEnter("DisplayConfigPageVM", "keywordsConfigPageVM_PropertyChanged");
            var keywordsConfigPageVM = sender as KeywordsConfigPageVM;
            if (keywordsConfigPageVM != null)
            {
                if (e.PropertyName == keywordsConfigPageVM.GetPropertyName(x => x.KeywordUsageStrings))
                {
                    UpdateKeywordUsageStrings(keywordsConfigPageVM);
                }
            }
        }
        /// <summary>
        /// Rebuilds the existing collection in place rather than replacing it, because the setter
        /// is private and bound views hold this instance. The order is Off, the usage strings,
        /// barcode (8500 only), current date/time, then creation date/time, and the index helpers
        /// depend on it. For example, with four usage strings on an 8500 the list has eight
        /// entries, with creation date/time at index 7.
        /// </summary>
        private void UpdateKeywordUsageStrings(KeywordsConfigPageVM keywordsConfigPageVM)
        {
            Trace.LogEnter("DisplayConfigPageVM", "UpdateKeywordUsageStrings");
            AdditionalKeywords.Clear();
            AdditionalKeywords.Add(DPMStrings.Off);
            var keywordUsageStrings = keywordsConfigPageVM.KeywordUsageStrings;
            for (int i = 0; i < keywordUsageStrings.Length; i++)
            {
                AdditionalKeywords.Add(keywordUsageStrings[i]);
            }
            if (IsDpm8500)
            {
                AdditionalKeywords.Add(DPMStrings.KBOPTIONS_BARCODE);
            }
            AdditionalKeywords.Add(DPMStrings.CurrentDateTime);
            AdditionalKeywords.Add(DPMStrings.CreationDateTime);
        }
        #endregion // Event handling
    }
}
