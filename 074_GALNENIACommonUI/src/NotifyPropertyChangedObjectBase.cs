using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GALNENIA.Common.UI
{
    /// <summary>
    /// Base of the view models: SetValue stores a new value, marks the object modified and raises
    /// PropertyChanged; an equal value changes nothing.
    /// </summary>
    public class NotifyPropertyChangedObjectBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual bool IsModified { get; private set; }

        public virtual void ClearModified()
        {
            IsModified = false;
        }

        /// <summary>True when the value was new and the change was announced.</summary>
        protected bool SetValue<TYPE>(ref TYPE storage, TYPE newValue, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<TYPE>.Default.Equals(storage, newValue)) return false;
            storage = newValue;
            IsModified = true;
            RaisePropertyChangedEvent(propertyName);
            return true;
        }

        protected void RaisePropertyChangedEvent(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
