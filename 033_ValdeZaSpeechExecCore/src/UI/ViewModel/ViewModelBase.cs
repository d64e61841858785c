using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValdeZa.SpeechExec.Internal.Utils;

namespace ValdeZa.SpeechExec.Core.UI.ViewModel
{
    /// <summary>
    /// Keeps one message per error code. Every change raises PropertyChanged for "Item", the name
    /// IndexerBindingBase listens for, so controls bound to this[code] refresh.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IErrorMessageProvider
    {
        #region private vars

        private HasErrorNotifier _hasError;
        private Dictionary<int, string> _errorMessages = new Dictionary<int, string>();

        #endregion

        #region Constructors
        /// <summary>
        /// Standard constructor.
        /// </summary>
        public ViewModelBase()
        {
            Trace.LogEnter("ViewModelBase", "ViewModelBase");
            _hasError = new HasErrorNotifier(this);
        }
        #endregion

        /// <summary>
        /// No event is raised when the code already holds the same message. A null message is
        /// stored as an entry: the indexer then returns null as if there were no error, yet
        /// HasError(code) reports true.
        /// </summary>
        protected void SetError(int errorCode, string errorMessage)
        {
            Trace.LogEnter("ViewModelBase", "SetError", "{0}, {1}", errorCode, errorMessage);
            if (_errorMessages.ContainsKey(errorCode))
            {
                if (_errorMessages[errorCode] != errorMessage)
                {
                    _errorMessages[errorCode] = errorMessage;
                    OnPropertyChanged("Item");
                }
            }
            else
            {
                _errorMessages.Add(errorCode, errorMessage);
                OnPropertyChanged("Item");
            }
        }

        /// <summary>
        /// Clearing a code that has no entry changes nothing and raises no event.
        /// </summary>
        protected void ClearError(int errorCode)
        {
            Trace.LogEnter("ViewModelBase", "ClearError", "{0}", errorCode);
            if (_errorMessages.ContainsKey(errorCode))
            {
                _errorMessages.Remove(errorCode);
                OnPropertyChanged("Item");
            }
        }

        /// <summary>
        /// Read-only. A code with no entry yields null rather than throwing.
        /// </summary>
        public string this[int errorCode]
        {
            get
            {
                if (_errorMessages.ContainsKey(errorCode))
                    return _errorMessages[errorCode];
                else
                    return null;
            }
        }

        public HasErrorNotifier HasError
        {
            get
            {
                return _hasError;
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged.
        /// </summary>
        /// <param name="propertyName"></param>
        protected internal void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion // INotifyPropertyChanged Members

        #region IErrorMessageProvider Members

        bool IErrorMessageProvider.HasError(int errorCode)
        {
            return _errorMessages.ContainsKey(errorCode);
        }

        #endregion

        #region Debugging Aides

        /// <summary>
        /// Warns the developer if this object does not have
        /// a public property with the specified name. Calls to this
        /// method are omitted in a Release build.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            Trace.LogEnter("ObservableObject", "VerifyPropertyName", "{0}", propertyName);
            
            // Verify that the property name matches a real, 
            // public, instance property on this object.
            if (string.IsNullOrEmpty(propertyName))
                return;

            // Indexers are not among the properties TypeDescriptor lists, so "Item", the name used
            // for indexer changes, is let through.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null && propertyName != "Item")
            {
                string msg = "Invalid property name: " + propertyName;

                // The default is false and the setter is private, so only a subclass override
                // makes an unknown name throw. Otherwise it passes silently.
                if (this.ThrowOnInvalidPropertyName)
                    throw new ArgumentException(msg);
            }
        }

        /// <summary>
        /// Returns whether an exception is thrown
        /// when an invalid property name is passed to the VerifyPropertyName method.
        /// The default value is false.
        /// </summary>
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        #endregion // Debugging Aides
    }
}
