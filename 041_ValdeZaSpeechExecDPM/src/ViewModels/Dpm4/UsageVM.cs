/*
 * Provides the text shown for one keyword usage: the entered value when it contains visible
 * characters, otherwise the title as a fallback. Value is a facade object whose change events keep
 * a cached emptiness flag up to date. DisplayValue is registered as depending on both Title and
 * the facade's Value, so bindings refresh it when either changes. The flag is computed once in the
 * constructor and again on each change of the facade's Value.
 */
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Foundation.Interfaces;
using System.ComponentModel;
using System.Linq;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    public class UsageVM : ObservableObject
    {
        private static readonly PropertyChangedEventArgs _TitleChangedArgs = CreateArgs((UsageVM o) => o.Title);
        private static readonly PropertyChangedEventArgs _IsUsageEmptyOrContainsOnlyWhitespacesChangedArgs = CreateArgs((UsageVM o) => o.IsUsageEmptyOrContainsOnlyWhitespaces);

        public UsageVM()
        {
            Trace.LogEnter("UsageVM", "UsageVM");
            // Value is created here and its setter is private, so the instance and the handler
            // attached to it stay the same for the object's lifetime.
            Value = new DpmEnabledString();

            // add PropertyChanged event handler to know when the property Value changes
            Value.PropertyChanged += new PropertyChangedEventHandler(Value_PropertyChanged);

            // The flag is computed here because the handler reacts only to later changes. Without
            // this, the flag would stay false and a blank value would be shown instead of the
            // title. string.IsNullOrWhiteSpace receives Value through its conversion to string.
            IsUsageEmptyOrContainsOnlyWhitespaces = string.IsNullOrWhiteSpace(Value);

            // 
            // Get PropertyChanged events from the facade to further notify of changes on the facade properties
            //
            this.AddPropertyDependecy(this, (UsageVM x) => x.Title, (UsageVM x) => x.DisplayValue);
            // DisplayValue has no setter and no event of its own, so it is reported only through
            // these two dependencies.
            this.AddPropertyDependecy(Value, (DpmEnabledString x) => x.Value, (UsageVM x) => x.DisplayValue);
        }

        /// <summary>
        /// Called when a property of the facade vm changed; updates IsUsageEmptyOrContainsOnlyWhitespaces when the value (the string) changed
        /// </summary>
        void Value_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Trace.LogEnter("UsageVM", "Value_PropertyChanged");
            // The incoming name is compared with one taken from an expression on DpmEnabledString.
            // Changes to any other property of the facade therefore leave the flag alone.
            if (e.PropertyName == Value.GetPropertyName((DpmEnabledString x) => x.Value))
            {
                IsUsageEmptyOrContainsOnlyWhitespaces = string.IsNullOrWhiteSpace(Value);
            }
        }

        string _title;

        public virtual string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    RaisePropertyChanged(_TitleChangedArgs);
                }
            }
        }

        [NotNotifyProperty]
        public virtual DpmEnabledString Value { get; private set; }

        public virtual string DisplayValue
        {
            get
            {
                // For example, a value of three spaces sets the flag, so the title is returned; a
                // value of "A" returns "A".
                if (!IsUsageEmptyOrContainsOnlyWhitespaces)
                {
                    return Value;
                }
                else
                {
                    return Title;
                }
            }
        }

        /// <summary>
        /// This caches string.IsNullOrWhiteSpace on Value, which is true for null, empty or
        /// whitespace-only text.
        /// </summary>
        bool _isUsageEmptyOrContainsOnlyWhitespaces;

        public bool IsUsageEmptyOrContainsOnlyWhitespaces
        {
            get
            {
                return _isUsageEmptyOrContainsOnlyWhitespaces;
            }
            // The setter is public, so a caller can change the flag directly; the next change of
            // Value recomputes it.
            set
            {
                if (_isUsageEmptyOrContainsOnlyWhitespaces != value)
                {
                    _isUsageEmptyOrContainsOnlyWhitespaces = value;
                    RaisePropertyChanged(_IsUsageEmptyOrContainsOnlyWhitespacesChangedArgs);
                }
            }
        }
    }
}
