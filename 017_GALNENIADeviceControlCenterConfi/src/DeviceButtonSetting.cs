/*
 * Holds the configuration of one device button: its id, display name, bound event and a
 * barcode-trigger flag, with every property write going through the base class's SetValue.
 */
using GALNENIA.DeviceControlCenter.Common;

namespace GALNENIA.DeviceControlCenter.Configuration
{
    public class DeviceButtonSetting : NotifyPropertyChangedObjectBase
    {
        private string _ButtonId;
        private string _ButtonName;
        private string _EventId;
        private bool _BarcodeTrigger;

        /// <summary>
        /// Fields are written directly here, bypassing SetValue, so construction itself goes
        /// through no setter; a new button starts with EventId as the literal "NoEvent" and
        /// BarcodeTrigger false.
        /// </summary>
        public DeviceButtonSetting(string buttonId, string buttonName)
        {
            _ButtonId = buttonId;
            _ButtonName = buttonName;
            _EventId = "NoEvent";
            _BarcodeTrigger = false;
        }

        public string ButtonId
        {
            get { return _ButtonId; }
            // The string given to SetValue is the property's own name, as in every setter below;
            // renaming a property means changing its literal too.
            set { SetValue<string>(ref _ButtonId, value, "ButtonId"); }
        }

        public string ButtonName
        {
            get { return _ButtonName; }
            set { SetValue<string>(ref _ButtonName, value, "ButtonName"); }
        }

        public string EventId
        {
            get { return _EventId; }
            set { SetValue<string>(ref _EventId, value, "EventId"); }
        }

        public bool BarcodeTrigger
        {
            get { return _BarcodeTrigger; }
            set { SetValue<bool>(ref _BarcodeTrigger, value, "BarcodeTrigger"); }
        }
    }
}
