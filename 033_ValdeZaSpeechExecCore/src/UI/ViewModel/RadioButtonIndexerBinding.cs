using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Core.UI.ViewModel
{
    /// <summary>
    /// Binds a radio button to one value of an entry of the source's indexer, this[indexerValue]: the button is checked
    /// while the entry holds that value, and checking it writes the value (as the entry's own type: an enum value goes
    /// to an int entry as its number).
    /// </summary>
    public sealed class RadioButtonIndexerBinding<T> : IndexerBindingBase
    {
        private readonly object _checkedValue;

        public RadioButtonIndexerBinding(RadioButton radioButton, INotifyPropertyChanged bindingSource, T indexerValue, object checkedValue) :
            base(radioButton, "Checked", DataSourceUpdateMode.OnPropertyChanged, bindingSource, indexerValue)
        {
            _checkedValue = checkedValue;
        }

        public static RadioButtonIndexerBinding<T> CreateNewBinding(RadioButton radioButton, INotifyPropertyChanged bindingSource, T indexerValue, object checkedValue)
        {
            return new RadioButtonIndexerBinding<T>(radioButton, bindingSource, indexerValue, checkedValue);
        }

        protected override object GetBoundPropertyValue()
        {
            return SameValue(_propInfo.GetValue(_bindingSource, _indexerValues), _checkedValue);
        }

        protected override void SetBoundPropertyValue(object value)
        {
            if ((bool)value)
            {
                object current = _propInfo.GetValue(_bindingSource, _indexerValues);
                _propInfo.SetValue(_bindingSource, AsTypeOf(current, _checkedValue), _indexerValues);
            }
        }

        /// <summary>Enum values and numbers compare by their number.</summary>
        internal static bool SameValue(object a, object b)
        {
            if (a != null && b != null && (a is Enum || b is Enum) && !(a is bool) && !(b is bool))
            {
                return Convert.ToInt64(a) == Convert.ToInt64(b);
            }
            return Equals(a, b);
        }

        internal static object AsTypeOf(object current, object value)
        {
            return current != null && value is Enum && !(current is Enum) ? Convert.ChangeType(value, current.GetType()) : value;
        }
    }

    public static class BindingExtensions
    {
        /// <summary>The check box's Checked bound to the source's this[indexerValue].</summary>
        public static IndexerBinding<T> CreateNewCheckBoxBinding<T>(this CheckBox checkBox, INotifyPropertyChanged bindingSource, T indexerValue)
        {
            return IndexerBinding<T>.CreateNewCheckBoxBinding(checkBox, bindingSource, indexerValue);
        }

        /// <summary>The radio button checked while the source's this[indexerValue] holds checkedValue.</summary>
        public static RadioButtonIndexerBinding<T> CreateNewBinding<T>(this RadioButton radioButton, INotifyPropertyChanged bindingSource, T indexerValue, object checkedValue)
        {
            return RadioButtonIndexerBinding<T>.CreateNewBinding(radioButton, bindingSource, indexerValue, checkedValue);
        }

        /// <summary>The radio button checked while the source's property holds checkedValue; checking it sets the property.</summary>
        public static void CreateNewBinding(this RadioButton radioButton, INotifyPropertyChanged bindingSource, string propertyName, object checkedValue)
        {
            var binding = new Binding("Checked", bindingSource, propertyName, true, DataSourceUpdateMode.OnPropertyChanged);
            binding.Format += (s, e) => e.Value = RadioButtonIndexerBinding<object>.SameValue(e.Value, checkedValue);
            binding.Parse += (s, e) => e.Value = (bool)e.Value ? checkedValue : bindingSource.GetType().GetProperty(propertyName).GetValue(bindingSource);
            radioButton.DataBindings.Add(binding);
        }
    }
}
