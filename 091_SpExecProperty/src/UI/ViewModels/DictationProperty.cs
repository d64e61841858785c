/*
 * Holds one dictation property as a bindable object for the panel's editor: its id, data type,
 * flags, constraints and offered values.
 */
using System.Collections.Generic;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Property.Interface;

namespace SpExec.Property.UI.ViewModels
{
    /// <summary>
    /// A dictation property of one data type, bound to the panel's editor; a new value is announced.
    /// </summary>
    public class DictationProperty : ObservableObject, IDictationProperty
    {
        private object _value;

        public DictationProperty(string propertyId, IPropertyDataType propertyDataType)
        {
            PropertyId = propertyId;
            PropertyDataType = propertyDataType;
            // A new property starts enabled with an empty constraint list; the other flags start
            // false.
            IsEnabled = true;
            Constraints = new List<ValidationConstraint>();
        }

        public string PropertyId { get; }

        public IPropertyDataType PropertyDataType { get; }

        public string PropertyName { get; set; }

        public object Value
        {
            get { return _value; }
            set
            {
                // Compared with object.Equals, so a boxed 5 replacing a boxed 5 raises nothing.
                // The other properties raise no notification when set.
                if (!Equals(_value, value))
                {
                    _value = value;
                    RaisePropertyChanged(nameof(Value));
                }
            }
        }

        public bool IsReadOnly { get; set; }

        public bool IsMandatory { get; set; }

        public bool IsEnabled { get; set; }

        public bool IsMasterDataAssigned { get; set; }

        public bool IsEditableList { get; set; }

        public List<ValidationConstraint> Constraints { get; set; }

        /// <summary>Texts the editor offers to choose from.</summary>
        public IEnumerable<string> PreDefinedValues { get; set; }
    }
}
