/*
 * Wraps a string for data binding and keeps an IsValid flag in step with it. Every change of Value
 * recomputes IsValid, and each property raises its change notification only when its value
 * actually changed.
 */
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.DPM.Enums;
using System.ComponentModel;
using ValdeZa.SpeechExec.DPM.Controls;
using System.Linq.Expressions;
using ValdeZa.SpeechExec.Common.Utility;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;


namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    public class DpmEnabledString:ObservableObject
    {
        public static readonly int MaxLength = 30;
        /// <summary>
        /// The backing field starts null, so assigning the empty string counts as a change and
        /// computes IsValid. Passing null to the other constructor leaves IsValid at false, because
        /// the setter sees no change.
        /// </summary>
        public DpmEnabledString():this(string.Empty) { }
        public DpmEnabledString(string value)
        {
            Value = value; 
        }

        private static readonly PropertyChangedEventArgs _ValueChangedArgs = CreateArgs<DpmEnabledString>(o => o.Value);
        private string _value;
        public virtual string Value
        {
            get { return this._value; }
            set
            {
                if (this._value!=value)
                {
                    this._value = value;
                    // Valid means the helper returns the text unchanged. IsValid is updated before
                    // Value's notification, so listeners on Value already see the new flag.
                    IsValid = (StringHelper.getValidStringForDPM(this.Value, null) == this.Value);
                    RaisePropertyChanged(_ValueChangedArgs);
                }
            }
        }

        private static readonly PropertyChangedEventArgs _IsValidChangedArgs = CreateArgs<DpmEnabledString>(o => o.IsValid);
        private bool _isValid;
        public virtual bool IsValid
        {
            get { return this._isValid; }
            set
            {
                if (this._isValid!=value)
                {
                    this._isValid = value;
                    RaisePropertyChanged(_IsValidChangedArgs);
                }
            }
        }

        public override string ToString()
        {
            return Value;
        }

        public static implicit operator string(DpmEnabledString s)
        {
            return s.Value;
        }
    }
}
