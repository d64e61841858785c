using System;

namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>The view model base of the Device Control Center: the common one, with its change event by this name.</summary>
    [System.Xml.Serialization.XmlType("DeviceControlCenterNotifyingObject")]
    public class NotifyPropertyChangedObjectBase : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        protected void FirePropertyChangedEvent(string propertyName)
        {
            RaisePropertyChangedEvent(propertyName);
        }
    }

    public class RelayCommand : GALNENIA.Common.UI.RelayCommand
    {
        public RelayCommand(Action execute) : base(execute)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute) : base(execute, canExecute)
        {
        }
    }
}
