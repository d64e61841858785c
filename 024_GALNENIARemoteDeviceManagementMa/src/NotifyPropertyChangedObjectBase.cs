/*
 * Base for bindable objects: it raises PropertyChanged when a setter stores a different value, and
 * it tracks whether any property changed since the last ClearModified call. A derived setter
 * passes its backing field to SetValue. SetValue logs the call, compares the values, assigns, sets
 * IsModified and fires the event through FirePropertyChangedEvent.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class NotifyPropertyChangedObjectBase : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler pchanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { pchanged += value; }
            remove { pchanged -= value; }
        }

        public NotifyPropertyChangedObjectBase()
        {
            // ClearModified is virtual, so a derived override runs here before the derived
            // constructor body.
            ClearModified();
        }

        protected bool SetValue<TYPE>(
            ref TYPE storage, TYPE newValue, 
            [CallerMemberName] string propertyName = null)
        {
            Trace.LogEnter(nameof(NotifyPropertyChangedObjectBase), "SetValue<>", 
                "Property={0}; Old={1}; New={2}", propertyName, storage, newValue);

            var result = false;

            // A null current value always counts as a change, so null over null still fires and
            // marks modified; otherwise Equals decides, e.g. 5 over 5 returns false and raises
            // nothing.
            if (storage == null || !storage.Equals(newValue))
            {
                storage = newValue;
                IsModified = true;
                FirePropertyChangedEvent(propertyName);

                result = true;
            }

            return result;
        }

        protected void FirePropertyChangedEvent(string propertyName)
        {
            // Reading the delegate once into a local keeps the null check and the call on the same
            // handler list.
            var changed = pchanged;

            if (changed != null)
            {
                Trace.LogDebug("NotifyPropertyChangedObjectBase.PropertyChanged (Property={0}) fired", propertyName);
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public virtual bool IsModified { get; private set; }
        public virtual void ClearModified()
        {
            IsModified = false;
        }
    }
}
