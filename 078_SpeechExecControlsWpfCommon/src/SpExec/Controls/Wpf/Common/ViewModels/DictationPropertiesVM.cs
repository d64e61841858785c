using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Property.Interface;

namespace SpExec.Controls.Wpf.Common.ViewModels
{
    /// <summary>The dictation properties panel of an editor window; the editors hand it on to their windows.</summary>
    public class DictationPropertiesVM : ObservableObject
    {
        private Action _commandAction;

        public DictationPropertiesVM()
        {
            Properties = new ObservableCollection<IDictationProperty>();
            PropertiesCommand = new RelayCommand(() => _commandAction?.Invoke(), () => _commandAction != null);
        }

        /// <summary>The properties the panel shows and edits.</summary>
        public ObservableCollection<IDictationProperty> Properties { get; }

        /// <summary>The panel's properties button: runs what the editor registered.</summary>
        public ICommand PropertiesCommand { get; }

        public void RegisterCommandAction(Action action)
        {
            _commandAction = action;
        }

        /// <summary>
        /// Checks the edited values: a mandatory property needs a value and a text may not exceed its
        /// maximum length. Returns one line per fault, or null when all values are valid.
        /// </summary>
        public string ValidateDictationPropertyChanges()
        {
            var faults = new List<string>();
            foreach (IDictationProperty property in Properties.Where(p => p.IsEnabled && !p.IsReadOnly))
            {
                string text = property.Value?.ToString();
                if (property.IsMandatory && string.IsNullOrEmpty(text))
                {
                    faults.Add(property.PropertyName + ": a value is required.");
                    continue;
                }
                ValidationConstraint maxLength = property.Constraints?.FirstOrDefault(c => c.ValidationKey == ValidationKey.MAX_LENGTH);
                if (maxLength != null && text != null && text.Length > Convert.ToInt32(maxLength.ValidationValue))
                {
                    faults.Add(property.PropertyName + ": at most " + maxLength.ValidationValue + " characters are allowed.");
                }
            }
            return faults.Count == 0 ? null : string.Join(Environment.NewLine, faults);
        }
    }
}
