/*
 * Turns a flat list of Operation objects into bindable rows, one row per application-control event
 * and modifier key. The formatter reads event IDs from the ApplicationControlEvents list in the
 * factory-default XML. It creates a None, a Control and a Shift row for each ID, and all rows
 * share the operation collection passed in. A row finds its pressed and released operations in
 * that list by event and modifier, and setting one appends to the list. UpdateAvailability marks
 * the None rows available or not for a device and copies each result to that event's Control and
 * Shift rows.
 */
namespace GALNENIA.DeviceControlCenter.Configuration
{
    using System.Linq;
    using System.Collections.Generic;
    using System;
    using GALNENIA.Common.Logger;
    using System.Xml.Linq;
    using System.Windows.Input;
    using System.Collections.ObjectModel;
    using GALNENIA.DeviceControlCenter.Common;
    using GALNENIA.DeviceControlCenter.Common.EngineOperation;
    using PIA.SpMikeCtrl;

    public class OperationListBindingFormatterEventItem : NotifyPropertyChangedObjectBase
    {
        /// <summary>
        /// This is the caller's collection, held by reference and shared with the formatter and
        /// every other row, so an operation added through one row is seen by all.
        /// </summary>
        private ObservableCollection<Operation> _OperationList;

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Usage",
            "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public OperationListBindingFormatterEventItem(
            string eventId,
            ModifierKeys modifier,
            ObservableCollection<Operation> operationList)
        {
            Trace.LogEnter("OperationListBindingFormatterEventItem", "OperationListBindingFormatterEventItem", null, new object[] { eventId, modifier });

            this.EventId = eventId;
            this.Modifier = modifier;
            // Rows start available, and only UpdateAvailability changes this later.
            this._AvailableOnActiveDevice = true;
            this._OperationList = operationList;
        }

        public string EventId
        {
            get;
            private set;
        }

        public ModifierKeys Modifier
        {
            get;
            private set;
        }

        private bool _AvailableOnActiveDevice;
        public bool AvailableOnActiveDevice
        {
            get
            {
                return this._AvailableOnActiveDevice;
            }
            set
            {
                this.SetValue(ref this._AvailableOnActiveDevice, value, "AvailableOnActiveDevice");
            }
        }

        public string EventDisplayName
        {
            get
            {
                Trace.LogEnter("OperationListBindingFormatterEventItem", "get_EventDisplayName", "[EventId={0}; Modifier={1}]", new object[] { this.EventId, this.Modifier });

                // Note getting the symbolic event description.
                string eventName = NameIdList.AllEventList.Single(e => e.Id == this.EventId).Name;

                // Only the three single values are handled, so a combined modifier such as
                // Control|Shift falls to the default case and throws.
                switch (this.Modifier)
                {
                    case ModifierKeys.Shift:
                        return string.Format(Properties.Resources.EventDisplay_Shift, eventName);

                    case ModifierKeys.Control:
                        return string.Format(Properties.Resources.EventDisplay_Control, eventName);

                    case ModifierKeys.None:
                        return eventName;

                    default:
                        throw new InvalidOperationException("INTERNAL ERROR: invalid modifier key specified: " + this.Modifier.ToString());
                }
            }
        }

        public Operation Pressed
        {
            get
            {
                Trace.LogEnter("OperationListBindingFormatterEventItem", "get_Pressed", "[EventId={0}; Modifier={1}]", new object[] { this.EventId, this.Modifier });

                return this.GetOperation(true);
            }

            set
            {
                Trace.LogEnter("OperationListBindingFormatterEventItem", "set_get_Pressed", "[EventId={0}; Modifier={1}]", new object[] { this.EventId, this.Modifier });

                // An operation can be set only once per event, modifier and direction; the setter
                // never replaces one that is already in the list.
                if (this.GetOperation(true) != null)
                    throw new InvalidOperationException("INTERNAL ERROR: cannot set operation again");

                this._OperationList.Add(value);
                // The getter recomputes its value from the list, so this notification makes
                // bindings read the newly added operation.
                this.FirePropertyChangedEvent("Pressed");
            }
        }

        public Operation Released
        {
            get
            {
                Trace.LogEnter("OperationListBindingFormatterEventItem", "get_Released", "[EventId={0}; Modifier={1}]", new object[] { this.EventId, this.Modifier });

                return this.GetOperation(false);
            }

            set
            {
                Trace.LogEnter("OperationListBindingFormatterEventItem", "set_Released", "[EventId={0}; Modifier={1}]", new object[] { this.EventId, this.Modifier });

                if (this.GetOperation(false) != null)
                    throw new InvalidOperationException("INTERNAL ERROR: cannot set operation again");

                this._OperationList.Add(value);
                this.FirePropertyChangedEvent("Released");
            }
        }

        private Operation GetOperation(bool pressed)
        {
            Trace.LogEnter("OperationListBindingFormatter", "GetOperation", null, new object[] { pressed });

            // The enum member name is built from the event ID. For example, EventId "Play" with
            // pressed true gives spmPlayPressed. Enum.Parse throws if spmControlDeviceEvent has no
            // member of that name.
            spmControlDeviceEvent eventId = (spmControlDeviceEvent)Enum.Parse(typeof(spmControlDeviceEvent), string.Format("spm{0}{1}", this.EventId, pressed ? "Pressed" : "Released"));
            // SingleOrDefault returns null when no operation matches, and it throws if two
            // operations share the same event and modifier.
            Operation operation = this._OperationList.SingleOrDefault(o => o.Event == eventId && o.ModifierKey == this.Modifier);
            return operation;
        }
    }

    public class OperationListBindingFormatter
    {
        private ObservableCollection<Operation> _OperationList;

        public OperationListBindingFormatter(ObservableCollection<Operation> operationList)
        {
            Trace.LogEnter("OperationListBindingFormatter", "OperationListBindingFormatter");

            this._OperationList = operationList;

            // EventList must exist before BuildEventList fills it.
            this.EventList = new ObservableCollection<OperationListBindingFormatterEventItem>();
            this.BuildEventList();
        }

        public ObservableCollection<OperationListBindingFormatterEventItem> EventList
        {
            get;
            private set;
        }

        private void BuildEventList()
        {
            Trace.LogEnter("OperationListBindingFormatter", "BuildEventList");

            // The factory-default XML is parsed again each time a formatter is constructed.
            XElement allDevices = XElement.Parse(Common.Helpers.FactoryDefaults);
            IEnumerable<XElement> EventLists = allDevices.Element("EventLists").Elements("EventList");

            // Single requires exactly one EventList whose DeviceType is ApplicationControlEvents.
            IEnumerable<XElement> appEventNodes = EventLists.Single(type => type.Attribute("DeviceType").Value == "ApplicationControlEvents").Elements("Event");

            // The three loops fix the row order as all None rows, then all Control rows, then all
            // Shift rows, each group in XML order. For example, four events give twelve rows.
            // appEventNodes is a lazy query, so each loop enumerates the XML again.
            foreach (var item in appEventNodes)
                this.EventList.Add(new OperationListBindingFormatterEventItem(
                    item.Attribute("Id").Value, ModifierKeys.None, this._OperationList));

            foreach (var item in appEventNodes)
                this.EventList.Add(new OperationListBindingFormatterEventItem(
                    item.Attribute("Id").Value, ModifierKeys.Control, this._OperationList));

            foreach (var item in appEventNodes)
                this.EventList.Add(new OperationListBindingFormatterEventItem(
                    item.Attribute("Id").Value, ModifierKeys.Shift, this._OperationList));
        }

        public void UpdateAvailability(DeviceSettings deviceSettings, bool enableAll)
        {
            Trace.LogEnter("OperationListBindingFormatter", "UpdateAvailability");

            // Only the None rows are evaluated, and the Control and Shift rows mirror their result
            // below.
            IEnumerable<OperationListBindingFormatterEventItem> noModifierEventList =
                this.EventList.Where(e => e.Modifier == ModifierKeys.None);

            foreach (var item in noModifierEventList)
            {
                bool oldValue, newValue;
                oldValue = item.AvailableOnActiveDevice;
                // When enableAll is true, deviceSettings is not read at all.
                if (enableAll)
                {
                    newValue = true;
                }
                else
                {
                    string modifiedEventId = item.EventId;

                    // Treat Play the same as PlayStopToggle, if this device can do that.

                    if (deviceSettings.IsPlayStopToggleDevice)
                    {
                        switch (modifiedEventId)
                        {
                            case "Play":
                                modifiedEventId = "";
                                break;

                            case "PlayStopToggle":
                                modifiedEventId = "Play";
                                break;
                        }
                    }

                    // A row is available when any button event of the device carries the same
                    // event ID.
                    newValue = deviceSettings.ButtonEventList.Any(d => d.EventId == modifiedEventId);
                }

                // Rows are written only when their value changes, so unchanged rows are left
                // alone.
                if (oldValue != newValue)
                {
                    item.AvailableOnActiveDevice = newValue;
                        // also must update dependent Control-key and Shift-key rows:
                    this.EventList.Single(e => e.EventId == item.EventId && e.Modifier == ModifierKeys.Control).AvailableOnActiveDevice = newValue;
                    this.EventList.Single(e => e.EventId == item.EventId && e.Modifier == ModifierKeys.Shift).AvailableOnActiveDevice = newValue;
                }
            }
        }
    }
}
