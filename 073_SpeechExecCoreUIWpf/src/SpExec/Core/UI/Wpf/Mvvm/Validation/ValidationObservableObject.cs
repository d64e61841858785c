/*
 * Keeps one error message per property name in a dictionary. WPF reads it through IDataErrorInfo,
 * and bindings read it through the HasError flags, which share the same dictionary. Derived view
 * models call SetError, ClearError or ClearErrors. Each change raises property-changed for the
 * property, HasError and HasErrors, so bound controls re-read their state.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace SpExec.Core.UI.Wpf.Mvvm.Validation
{
    /// <summary>
    /// A view model that keeps a validation error for each property and shows it to WPF bindings
    /// (IDataErrorInfo).
    /// </summary>
    public abstract class ValidationObservableObject : ObservableObject, IDataErrorInfo
    {
        private readonly Dictionary<string, string> errors = new Dictionary<string, string>();

        protected ValidationObservableObject()
        {
            // The flags get the dictionary itself, not a copy, so they always reflect the current
            // errors.
            HasError = new ErrorFlags(errors);
        }

        /// <summary>Whether a property has an error: <c>HasError["NewProductKey"]</c>.</summary>
        [NotNotifyProperty]
        public ErrorFlags HasError { get; }

        public bool HasErrors => errors.Count > 0;

        public string Error => string.Join("\n", errors.Values);

        public string this[string columnName]
        {
            get
            {
                string message;
                // A null name or a missing entry gives null, which IDataErrorInfo treats as no
                // error.
                return columnName != null && errors.TryGetValue(columnName, out message) ? message : null;
            }
        }

        protected void SetError(string propertyName, string message)
        {
            // A second SetError for the same property replaces its message.
            errors[propertyName] = message;
            ErrorsChanged(propertyName);
        }

        protected void ClearError(string propertyName)
        {
            if (errors.Remove(propertyName)) ErrorsChanged(propertyName);
        }

        protected void ClearErrors()
        {
            // The names are copied first, so each cleared property can be announced after the
            // dictionary is empty.
            var names = errors.Keys.ToList();
            errors.Clear();
            foreach (var n in names) ErrorsChanged(n);
        }

        /// <summary>The property and the error flags are announced again, so bindings show the new state.</summary>
        private void ErrorsChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            OnPropertyChanged(new PropertyChangedEventArgs("HasError"));
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(HasErrors)));
        }

        public sealed class ErrorFlags
        {
            private readonly Dictionary<string, string> errors;
            internal ErrorFlags(Dictionary<string, string> errors) { this.errors = errors; }
            public bool this[string propertyName] => propertyName != null && errors.ContainsKey(propertyName);
        }
    }
}
