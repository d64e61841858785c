/*
 * Builds per-button settings for a SpeechMike device from the factory-defaults XML, loads each
 * button's current assignment from the device, lets the user edit it in a modal dialog, and writes
 * the settings back. Keyboard lists hold SpeechMikeButtonKeyboardConfig items, where a button maps
 * either to a microphone event or to a hotkey. Browser lists hold SpeechMikeButtonBrowserConfig
 * items, where a hotkey, a gamepad mapping and a microphone event can be set together. The list
 * constructor must run first to create the items; DownloadSettings then fills them through
 * SpeechMike getters, and UploadSettings pushes them through the matching setters. Each item's
 * ChangeKey copies its state into a view model, shows the window, and copies values back only when
 * the dialog returns true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using System.Windows.Input;
using PIA.SpMikeCtrl;
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;
using MicrophoneEvent = GALNENIA.DeviceControlCenter.Common.SpeechMike.MicrophoneEvent;

namespace GALNENIA.DeviceControlCenter.Configuration
{
    #region SpeechMikeButtonKeyboardConfig

    /// <summary>
    /// Observable collection with one keyboard-configuration item per configurable button of a
    /// single device.
    /// </summary>
    public class SpeechMikeButtonKeyboardConfigList : ObservableCollection<SpeechMikeButtonKeyboardConfig>
    {
        /// <summary>
        /// Reads the Id attribute of every Button under the Device whose LFH attribute matches.
        /// Buttons with DisableKeyboardConfiguration equal to 'true' are skipped; buttons without
        /// the attribute, or with any other value, are kept. Each Id "X" is parsed as the enum
        /// member "spmX", and Enum.Parse throws if no such member exists. Items are added in
        /// document order.
        /// </summary>
        public SpeechMikeButtonKeyboardConfigList(DeviceInfo device, IEnumerable<DeviceButtonSetting> buttonEventList)
        {
            Trace.LogEnter();
            this.Device = device;
            // 2015-04-11: extend factorydefaults by attribute DisableKeyboardConfiguration for button element
            using (var factoryDefaultsReader = new System.IO.StringReader(Helpers.FactoryDefaults))
            {
                var factoryDefaultsNavigator = new XPathDocument(factoryDefaultsReader).CreateNavigator();
                // LFH is inserted between single quotes, so the device lookup is an exact string
                // match on that attribute.
                var iteratorQuery = string.Format("/FactoryDefaults/Devices/Device[@LFH='{0}']/Buttons/Button[not (@DisableKeyboardConfiguration) or @DisableKeyboardConfiguration!='true']/@Id", device.LFH);
                var factoryDefaultsIterator = factoryDefaultsNavigator.Select(iteratorQuery);
                while (factoryDefaultsIterator.MoveNext())
                {
                    var button = (spmSpeechMikeButtons)Enum.Parse(typeof(spmSpeechMikeButtons), "spm" + factoryDefaultsIterator.Current.Value);
                    // Single throws InvalidOperationException if buttonEventList holds no setting,
                    // or more than one, with this ButtonId. It is evaluated at once, so the lambda
                    // reads the iterator's current node.
                    this.Add(new SpeechMikeButtonKeyboardConfig(device, button, buttonEventList.Single(b => b.ButtonId == factoryDefaultsIterator.Current.Value)));
                }
            }
        }

        public DeviceInfo Device { get; private set; }

        /// <summary>
        /// Overwrites every item with the assignment currently stored on the device. Setters raise
        /// change notifications only for values that actually change.
        /// </summary>
        internal void DownloadSettings()
        {
            Trace.LogEnter();

            MicrophoneEvent mic_event;
            bool ctrl, shift, alt, win;
            Key? key;

            foreach (var config in this)
            {
                // The out variables are reused for each button; every field is assigned again on
                // each pass, so no value carries over between buttons.
                SpeechMike.GetButtonKeyboardEvent(Device, config.Button, out mic_event, out ctrl, out shift, out alt, out win, out key);
                config.CurrentMicrophoneEvent = mic_event;
                config.ControlKey = ctrl;
                config.ShiftKey = shift;
                config.AltKey = alt;
                config.WindowsKey = win;
                config.Key = key;
            }
        }

        /// <summary>
        /// Writes every item to the device, including items that were not edited.
        /// </summary>
        internal void UploadSettings()
        {
            Trace.LogEnter();
            foreach (var config in this)
            {
                SpeechMike.SetButtonKeyboardEvent(Device, config.Button, config.CurrentMicrophoneEvent, config.ControlKey, config.ShiftKey, config.AltKey, config.WindowsKey, config.Key);
            }
        }
    }

    /// <summary>
    /// One button's assignment. A CurrentMicrophoneEvent of NO_OPERATION means keyboard mode, in
    /// which case the modifier flags and Key make up the hotkey.
    /// </summary>
    public class SpeechMikeButtonKeyboardConfig : NotifyPropertyChangedObjectBase
    {
        protected DeviceInfo _Device;
        /// <summary>
        /// Optional shared per-button setting. BarcodeTrigger reads and writes through it without a
        /// null check, so that property works only on items built with a non-null reference.
        /// </summary>
        private DeviceButtonSetting _EventButtonRefence;
        public SpeechMikeButtonKeyboardConfig(DeviceInfo device, spmSpeechMikeButtons button, DeviceButtonSetting eventButtonRef)
        {
            Trace.LogEnter(new Object[] { device.LFH, button });
            _Device = device;
            this.Button = button;
            _EventButtonRefence = eventButtonRef;
            // The view-model subclass passes null, so no handler is attached in that case.
            if (_EventButtonRefence != null)
            {
                _EventButtonRefence.PropertyChanged += EventButtonRefence_PropertyChanged;
            }
            // ChangeKey is virtual, so the command opens the dialog that matches the runtime type.
            this.ChangeKeyCommand = new RelayCommand(() => { ChangeKey(); });
        }

        public spmSpeechMikeButtons Button { get; private set; }

        public String ButtonName
        {
            get
            {
                // Substring(3) removes the "spm" prefix that the list constructor added, which
                // gives back the XML Id.
                var buttonid = Button.ToString().Substring(3);
                using (var factoryDefaultsReader = new System.IO.StringReader(Helpers.FactoryDefaults))
                {
                    var factoryDefaultsNavigator = new XPathDocument(factoryDefaultsReader).CreateNavigator();
                    var iteratorQuery = string.Format("/FactoryDefaults/Devices/Device[@LFH='{0}']/Buttons/Button[@Id='{1}']", _Device.LFH, buttonid);
                    var factoryDefaultsIterator = factoryDefaultsNavigator.Select(iteratorQuery);
                    // Any count other than exactly one throws, and that includes zero matches.
                    if (factoryDefaultsIterator.Count != 1) throw new InvalidOperationException(String.Format("INTERNAL ERROR: more results found, LFH={0} Button={1}", _Device.LFH, Button));
                    factoryDefaultsIterator.MoveNext();
                    // The ButtonName attribute is used as the resource key. When it is missing or
                    // empty, the key becomes "Event_" plus the DefaultEventId attribute.
                    // ResourceManager.GetString returns null when the key is not found.
                    var resourceKey = factoryDefaultsIterator.Current.GetAttribute("ButtonName", "");
                    if (String.IsNullOrEmpty(resourceKey))
                    {
                        resourceKey = "Event_" + factoryDefaultsIterator.Current.GetAttribute("DefaultEventId", "");
                    }
                    return Properties.Resources.ResourceManager.GetString(resourceKey);
                }
            }
        }

        private MicrophoneEvent _CurrentMicrophoneEvent;
        /// <summary>
        /// DisplayText is announced again only when SetValue reports a change; the modifier setters
        /// below follow the same pattern.
        /// </summary>
        public MicrophoneEvent CurrentMicrophoneEvent { get { return _CurrentMicrophoneEvent; } set { if (SetValue(ref _CurrentMicrophoneEvent, value, "CurrentMicrophoneEvent")) FirePropertyChangedEvent("DisplayText"); } }

        private bool _ControlKey;
        public bool ControlKey { get { return _ControlKey; } set { if (SetValue(ref _ControlKey, value, "ControlKey")) FirePropertyChangedEvent("DisplayText"); } }

        private bool _ShiftKey;
        public bool ShiftKey { get { return _ShiftKey; } set { if (SetValue(ref _ShiftKey, value, "ShiftKey")) FirePropertyChangedEvent("DisplayText"); } }

        private bool _AltKey;
        public bool AltKey { get { return _AltKey; } set { if (SetValue(ref _AltKey, value, "AltKey")) FirePropertyChangedEvent("DisplayText"); } }

        private bool _WindowsKey;
        public bool WindowsKey { get { return _WindowsKey; } set { if (SetValue(ref _WindowsKey, value, "WindowsKey")) FirePropertyChangedEvent("DisplayText"); } }

        private Key? _Key;
        public Key? Key
        {
            get { return _Key; }
            set
            {
                // A change of Key also changes the key texts, so those texts are announced along
                // with DisplayText.
                if (SetValue(ref _Key, value, "Key"))
                {
                    FirePropertyChangedEvent("DisplayText");
                    FirePropertyChangedEvent("KeyText");
                    FirePropertyChangedEvent("KeyCharText");
                }
            }
        }

        /// <summary>
        /// Empty when no key is set; otherwise the key is passed through the Format extension.
        /// </summary>
        public String KeyText { get { return (Key.HasValue) ? Key.Value.Format() : String.Empty; } }

        public virtual String DisplayText
        {
            get
            {
                // In keyboard mode (NO_OPERATION) this shows the hotkey text. Otherwise it shows
                // the resource "SpeechMike_MicrophoneEvent_" followed by the enum member name.
                return (CurrentMicrophoneEvent == MicrophoneEvent.SM_MICROPHONEEVENT_NO_OPERATION) ? GetFormattedHotkeyDisplayText() : Common.Properties.Resources.ResourceManager.GetString("SpeechMike_MicrophoneEvent_" + CurrentMicrophoneEvent.ToString());
            }
        }
        /// <summary>
        /// Joins the active parts in a fixed order: Control, Shift, Alt, Windows, then the key. The
        /// doubled braces in the format string produce literal braces. For example, with Control
        /// and a key set, the result is "{&lt;control text&gt;+&lt;key text&gt;}". With nothing
        /// set, the result is an empty string instead of "{}".
        /// </summary>
        protected String GetFormattedHotkeyDisplayText()
        {
            var listModifier = new List<string>();
            if (ControlKey) listModifier.Add(Common.Properties.Resources.ModifierKeyControl);
            if (ShiftKey) listModifier.Add(Common.Properties.Resources.ModifierKeyShift);
            if (AltKey) listModifier.Add(Common.Properties.Resources.ModifierKeyAlt);
            if (WindowsKey) listModifier.Add(Common.Properties.Resources.ModifierKeyWindows);
            if (Key.HasValue) listModifier.Add(KeyText);
            return (listModifier.Count > 0) ? String.Format("{{{0}}}", string.Join("+", listModifier)) : String.Empty;
        }

        public RelayCommand ChangeKeyCommand { get; private set; }
        /// <summary>
        /// Sets the dialog mode from the item's state. NO_OPERATION with any modifier or key gives
        /// Keyboard mode and copies the hotkey; NO_OPERATION with no hotkey gives NoOperation mode.
        /// The four listed events give MicrophoneEvent mode. Any other event leaves CurrentMode as
        /// the view model set it.
        /// </summary>
        protected virtual void ChangeKey()
        {
            Trace.LogEnter();
            var wnd = new SpeechMikeButtonKeyboardConfigWindow();
            var vm = new SpeechMikeButtonKeyboardConfigViewModel(_Device, Button) { CurrentMicrophoneEvent = CurrentMicrophoneEvent };

            switch (vm.CurrentMicrophoneEvent)
            {
                case MicrophoneEvent.SM_MICROPHONEEVENT_NO_OPERATION:
                    if (Key.HasValue || ControlKey || ShiftKey || AltKey || WindowsKey)
                    {
                        vm.CurrentMode = SpeechMikeButtonKeyboardConfigViewModel.Mode.Keyboard;
                        vm.ControlKey = ControlKey;
                        vm.ShiftKey = ShiftKey;
                        vm.AltKey = AltKey;
                        vm.WindowsKey = WindowsKey;
                        vm.Key = Key;
                    }
                    else vm.CurrentMode = SpeechMikeButtonKeyboardConfigViewModel.Mode.NoOperation;
                    // In both non-event modes the event selector still needs a default: UP when
                    // the view model reports a slider button, SHORTCLICK otherwise.
                    vm.CurrentMicrophoneEvent = (vm.IsSliderButton) ? MicrophoneEvent.SM_MICROPHONEEVENT_UP : MicrophoneEvent.SM_MICROPHONEEVENT_SHORTCLICK;
                    break;
                case MicrophoneEvent.SM_MICROPHONEEVENT_UP:
                case MicrophoneEvent.SM_MICROPHONEEVENT_DOWN:
                case MicrophoneEvent.SM_MICROPHONEEVENT_SHORTCLICK:
                case MicrophoneEvent.SM_MICROPHONEEVENT_LONGCLICK:
                    vm.CurrentMode = SpeechMikeButtonKeyboardConfigViewModel.Mode.MicrophoneEvent;
                    break;
            }

            wnd.DataContext = vm;
            var result = wnd.ShowDialog(System.Windows.Application.Current.MainWindow);
            // Only an explicit true applies changes; false or null leaves the item untouched.
            if (result.HasValue && result.Value)
            {
                switch (vm.CurrentMode)
                {
                    case SpeechMikeButtonKeyboardConfigViewModel.Mode.Keyboard:
                        // Keyboard mode is stored as NO_OPERATION, because that value is what
                        // DisplayText and the next ChangeKey read as keyboard mode.
                        CurrentMicrophoneEvent = MicrophoneEvent.SM_MICROPHONEEVENT_NO_OPERATION;
                        ControlKey = vm.ControlKey;
                        ShiftKey = vm.ShiftKey;
                        AltKey = vm.AltKey;
                        WindowsKey = vm.WindowsKey;
                        Key = vm.Key;
                        break;
                    case SpeechMikeButtonKeyboardConfigViewModel.Mode.MicrophoneEvent:
                        CurrentMicrophoneEvent = vm.CurrentMicrophoneEvent;
                        // A microphone event and a hotkey exclude each other here, so the key data
                        // is cleared.
                        ClearKeyConfiguration();
                        break;
                    case SpeechMikeButtonKeyboardConfigViewModel.Mode.NoOperation:
                        CurrentMicrophoneEvent = MicrophoneEvent.SM_MICROPHONEEVENT_NO_OPERATION;
                        ClearKeyConfiguration();
                        break;
                }
            }
        }

        /// <summary>
        /// Key is cleared first, then the four modifiers; each setter raises its own notifications.
        /// </summary>
        protected void ClearKeyConfiguration()
        {
            Trace.LogEnter();
            Key = null;
            ControlKey = ShiftKey = AltKey = WindowsKey = false;
        }

        /// <summary>
        /// Passes straight through to the shared DeviceButtonSetting, so every holder of that
        /// setting sees the same value.
        /// </summary>
        public bool BarcodeTrigger
        {
            get { return _EventButtonRefence.BarcodeTrigger; }
            set { _EventButtonRefence.BarcodeTrigger = value; }
        }
        private void EventButtonRefence_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Raises the event again under this item's name, so bindings on this item refresh when
            // the shared setting changes elsewhere.
            if (e.PropertyName == "BarcodeTrigger") FirePropertyChangedEvent("BarcodeTrigger");
        }
    }


    #endregion SpeechMikeButtonKeyboardConfig

    #region SpeechMikeButtonBrowserConfig

    /// <summary>
    /// Browser counterpart of the keyboard list; it selects buttons with the same XPath filter and
    /// has the same Single and Enum.Parse failure cases.
    /// </summary>
    public class SpeechMikeButtonBrowserConfigList : ObservableCollection<SpeechMikeButtonBrowserConfig>
    {
        public SpeechMikeButtonBrowserConfigList(DeviceInfo device, IEnumerable<DeviceButtonSetting> buttonEventList)
        {
            Trace.LogEnter();
            this.Device = device;
            using (var factoryDefaultsReader = new System.IO.StringReader(Helpers.FactoryDefaults))
            {
                var factoryDefaultsNavigator = new XPathDocument(factoryDefaultsReader).CreateNavigator();
                var iteratorQuery = string.Format("/FactoryDefaults/Devices/Device[@LFH='{0}']/Buttons/Button[not (@DisableKeyboardConfiguration) or @DisableKeyboardConfiguration!='true']/@Id", device.LFH);
                var factoryDefaultsIterator = factoryDefaultsNavigator.Select(iteratorQuery);
                while (factoryDefaultsIterator.MoveNext())
                {
                    var button = (spmSpeechMikeButtons)Enum.Parse(typeof(spmSpeechMikeButtons), "spm" + factoryDefaultsIterator.Current.Value);
                    this.Add(new SpeechMikeButtonBrowserConfig(device, button, buttonEventList.Single(b => b.ButtonId == factoryDefaultsIterator.Current.Value)));
                }
            }
        }

        public DeviceInfo Device { get; private set; }

        /// <summary>
        /// The getter returns no hotkey flag, so HotkeyEnabled is derived from the values just
        /// read. It is assigned after Key and the modifiers so IsHotKeyConfigured sees the new
        /// values.
        /// </summary>
        internal void DownloadSettings()
        {
            Trace.LogEnter();

            MicrophoneEvent mic_event;
            bool ctrl, shift, alt, win, gamepad;
            Key? key;

            foreach (var config in this)
            {
                SpeechMike.GetButtonBrowserEvent(Device, config.Button, out mic_event, out ctrl, out shift, out alt, out win, out key, out gamepad);
                config.CurrentMicrophoneEvent = mic_event;
                config.ControlKey = ctrl;
                config.ShiftKey = shift;
                config.AltKey = alt;
                config.WindowsKey = win;
                config.Key = key;
                config.HotkeyEnabled = config.IsHotKeyConfigured;
                config.GamepadEnabled = gamepad;
            }
        }

        internal void UploadSettings()
        {
            Trace.LogEnter();
            foreach (var config in this)
            {
                // When HotkeyEnabled is false, every modifier is sent as false and the key as
                // null, whatever values the item still holds.
                SpeechMike.SetButtonBrowserEvent(Device, config.Button, config.CurrentMicrophoneEvent, config.HotkeyEnabled && config.ControlKey, config.HotkeyEnabled && config.ShiftKey, config.HotkeyEnabled && config.AltKey, config.HotkeyEnabled && config.WindowsKey, (config.HotkeyEnabled) ? config.Key : null, config.GamepadEnabled);
            }
        }
    }

    /// <summary>
    /// Browser variant: the gamepad, hotkey and microphone-event flags are independent and shown
    /// together.
    /// </summary>
    public class SpeechMikeButtonBrowserConfig : SpeechMikeButtonKeyboardConfig
    {
        public SpeechMikeButtonBrowserConfig(DeviceInfo device, spmSpeechMikeButtons button, DeviceButtonSetting eventButtonRef)
            : base(device, button, eventButtonRef)
        {
            Trace.LogEnter(new Object[] { device.LFH, button });
        }

        private Boolean _storageof_HotkeyEnabled;
        public Boolean HotkeyEnabled
        {
            get { return _storageof_HotkeyEnabled; }
            set { if (SetValue(ref _storageof_HotkeyEnabled, value, "HotkeyEnabled")) FirePropertyChangedEvent("DisplayText"); }
        }

        private Boolean _storageof_GamepadEnabled;
        public Boolean GamepadEnabled
        {
            get { return _storageof_GamepadEnabled; }
            set { if (SetValue(ref _storageof_GamepadEnabled, value, "GamepadEnabled")) FirePropertyChangedEvent("DisplayText"); }
        }

        /// <summary>
        /// Gamepad takes precedence over hotkey, and only one of the two is shown. A microphone
        /// event is appended after ", ". For example, a hotkey with SHORTCLICK gives "{...},
        /// &lt;shortclick text&gt;", and gamepad alone gives the resource
        /// "GamepadButtonText_&lt;LFH&gt;_&lt;Id&gt;".
        /// </summary>
        public override string DisplayText
        {
            get
            {
                StringBuilder displayText = new StringBuilder();

                if (GamepadEnabled)
                {
                    displayText.Append(Common.Properties.Resources.ResourceManager.GetString(string.Format("GamepadButtonText_{0}_{1}", _Device.LFH, Button.ToString().Substring(3))));
                }
                else if (HotkeyEnabled)
                {
                    displayText.Append(GetFormattedHotkeyDisplayText());
                }

                if (CurrentMicrophoneEvent != MicrophoneEvent.SM_MICROPHONEEVENT_NO_OPERATION)
                {
                    if (displayText.Length > 0) displayText.Append(", ");
                    displayText.Append(Common.Properties.Resources.ResourceManager.GetString("SpeechMike_MicrophoneEvent_" + CurrentMicrophoneEvent.ToString()));
                }

                return displayText.ToString();
            }
        }

        /// <summary>
        /// True if any modifier or a key is set. DownloadSettings uses it to derive HotkeyEnabled.
        /// </summary>
        public Boolean IsHotKeyConfigured { get { return ControlKey || ShiftKey || AltKey || WindowsKey || Key.HasValue; } }

        /// <summary>
        /// Hotkey values are copied into the dialog only when the hotkey is enabled, so a disabled
        /// hotkey opens empty. NoOperationSelected is set when neither the hotkey nor the gamepad
        /// is on. With no event assigned, the event selector defaults to SHORTCLICK.
        /// </summary>
        protected override void ChangeKey()
        {
            Trace.LogEnter();
            var wnd = new SpeechMikeButtonBrowserConfigWindow();
            var vm = new SpeechMikeButtonBrowserConfigViewModel(_Device, Button);
            vm.HotkeyEnabled = HotkeyEnabled;
            if (HotkeyEnabled)
            {
                vm.ControlKey = ControlKey;
                vm.ShiftKey = ShiftKey;
                vm.AltKey = AltKey;
                vm.WindowsKey = WindowsKey;
                vm.Key = Key;
            }

            vm.GamepadEnabled = GamepadEnabled;
            vm.NoOperationSelected = !vm.HotkeyEnabled && !vm.GamepadEnabled;
            vm.MicrophoneEventEnabled = (CurrentMicrophoneEvent != MicrophoneEvent.SM_MICROPHONEEVENT_NO_OPERATION);
            if (vm.MicrophoneEventEnabled)
            {
                vm.CurrentMicrophoneEvent = CurrentMicrophoneEvent;
            }
            else
            {
                vm.CurrentMicrophoneEvent = MicrophoneEvent.SM_MICROPHONEEVENT_SHORTCLICK;
            }

            wnd.DataContext = vm;
            var result = wnd.ShowDialog(System.Windows.Application.Current.MainWindow);
            // Comparing the nullable result with true treats both null and false as cancel.
            if (result == true)
            {
                // The hotkey stays enabled only if it is checked and something was captured. A
                // checked but empty hotkey is stored as disabled and cleared.
                HotkeyEnabled = vm.HotkeyEnabled && vm.IsHotKeyConfigured;
                if (HotkeyEnabled)
                {
                    ControlKey = vm.ControlKey;
                    ShiftKey = vm.ShiftKey;
                    AltKey = vm.AltKey;
                    WindowsKey = vm.WindowsKey;
                    Key = vm.Key;
                }
                else
                {
                    ClearKeyConfiguration();
                }

                GamepadEnabled = vm.GamepadEnabled;
                // An unchecked microphone event is stored as NO_OPERATION, the value DisplayText
                // treats as no event.
                if (vm.MicrophoneEventEnabled)
                {
                    CurrentMicrophoneEvent = vm.CurrentMicrophoneEvent;
                }
                else
                {
                    CurrentMicrophoneEvent = MicrophoneEvent.SM_MICROPHONEEVENT_NO_OPERATION;
                }
            }
        }
    }

    /// <summary>
    /// The dialog view model reuses the item's properties and notifications. It passes a null
    /// setting reference, so its BarcodeTrigger must not be used.
    /// </summary>
    internal class SpeechMikeButtonBrowserConfigViewModel : SpeechMikeButtonBrowserConfig
    {
        public SpeechMikeButtonBrowserConfigViewModel(DeviceInfo device, spmSpeechMikeButtons button)
            : base(device, button, null)
        {
            Trace.LogEnter(new Object[] { device.LFH, button });
            IsKeyCaptureEnabled = true;
            // OK only sets DialogResult. Clear removes the key but keeps the modifier flags.
            OKCommand = new RelayCommand(() =>
            {
                Trace.LogEnter(); this.DialogResult = true;
            });
            ClearCommand = new RelayCommand(() => { Trace.LogEnter(); this.Key = null; });
            // Listens to its own notifications so that KeyChar follows every change of Key,
            // including those made by ClearCommand.
            PropertyChanged += SpeechMikeButtonBrowserConfigViewModel_PropertyChanged;
        }

        private Nullable<Boolean> _DialogResult;
        public Nullable<Boolean> DialogResult { get { return _DialogResult; } set { SetValue(ref _DialogResult, value, "DialogResult"); } }

        private Boolean _IsKeyCaptureEnabled;
        public Boolean IsKeyCaptureEnabled
        {
            get { return _IsKeyCaptureEnabled; }
            set
            {
                SetValue(ref _IsKeyCaptureEnabled, value, "IsKeyCaptureEnabled");
            }
        }

        private String _KeyChar;
        public String KeyChar
        {
            get { return _KeyChar; }
            set { SetValue(ref _KeyChar, value, "KeyChar"); }
        }

        public RelayCommand OKCommand { get; private set; }
        public RelayCommand ClearCommand { get; private set; }

        /// <summary>
        /// Captures keys only while the hotkey is enabled. Pause switches capture on and off. While
        /// capture is off, e.Handled is left false, so keys reach the window's controls normally.
        /// </summary>
        internal void PreviewKeyDown(KeyEventArgs e)
        {
            Trace.LogEnter(new Object[] { e.Key });
            if (!HotkeyEnabled) return;

            if (e.Key == System.Windows.Input.Key.Pause) IsKeyCaptureEnabled = !IsKeyCaptureEnabled;
            if (!IsKeyCaptureEnabled) return;

            e.Handled = true;

            // While Alt is involved, WPF reports Key.System and puts the real key in SystemKey, so
            // SystemKey is preferred whenever it is set.
            var key = (e.SystemKey != System.Windows.Input.Key.None) ? e.SystemKey : e.Key;
            Trace.LogInfo("Hotkey: handling key {0}", key);
            switch (key)
            {
                case System.Windows.Input.Key.LeftCtrl:
                case System.Windows.Input.Key.RightCtrl:
                    Trace.LogInfo("Hotkey: changing control state");
                    // Modifiers toggle on each press instead of tracking whether they are held.
                    // Pressing Ctrl twice leaves ControlKey false.
                    ControlKey = !ControlKey;
                    break;
                case System.Windows.Input.Key.LeftShift:
                case System.Windows.Input.Key.RightShift:
                    Trace.LogInfo("Hotkey: changing shift state");
                    ShiftKey = !ShiftKey;
                    break;
                case System.Windows.Input.Key.LeftAlt:
                case System.Windows.Input.Key.RightAlt:
                // Key.System is treated as Alt, which covers an Alt press with no other key
                // reported in SystemKey.
                case System.Windows.Input.Key.System:
                    Trace.LogInfo("Hotkey: changing alt state");
                    AltKey = !AltKey;
                    break;
                case System.Windows.Input.Key.LWin:
                case System.Windows.Input.Key.RWin:
                    Trace.LogInfo("Hotkey: changing windows state");
                    WindowsKey = !WindowsKey;
                    break;
                // Pause was already handled before the switch, so it is only swallowed here.
                case System.Windows.Input.Key.Pause:
                    break;
                default:
                    // Only keys in Helpers.ValidKeys are stored; any other non-modifier key clears
                    // Key instead of keeping the previous one.
                    if (Helpers.ValidKeys.Contains(key))
                    {
                        Trace.LogInfo("Hotkey: supported key");
                        Key = key;
                    }
                    else
                    {
                        Trace.LogInfo("Hotkey: not supported key");
                        Key = null;
                    }
                    break;
            }
        }

        void SpeechMikeButtonBrowserConfigViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Key")
            {
                // No key gives an empty text. Otherwise Helpers.GetKeyCharText gets the key and
                // the resource text for non-character keys.
                KeyChar = (Key.HasValue) ? Helpers.GetKeyCharText(Key.Value, Common.Properties.Resources.ApplicationControlOperationElementEditorWindow_Hotkey_NoncharKey) : String.Empty;
            }
        }

        /// <summary>
        /// True only for the underlying button values 8, 9, 10 and 11.
        /// </summary>
        public Boolean IsSliderButton
        {
            get
            {
                switch (Button)
                {
                    case (spmSpeechMikeButtons)8:
                    case (spmSpeechMikeButtons)9:
                    case (spmSpeechMikeButtons)10:
                    case (spmSpeechMikeButtons)11:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Dialog-bound flag for whether a microphone event is assigned. ChangeKey sets it before
        /// the dialog opens and reads it afterwards.
        /// </summary>
        private bool _storageof_MicrophoneEventEnabled;
        public bool MicrophoneEventEnabled
        {
            get { return _storageof_MicrophoneEventEnabled; }
            set { SetValue(ref _storageof_MicrophoneEventEnabled, value, "MicrophoneEventEnabled"); }
        }

        /// <summary>
        /// Dialog-bound flag. ChangeKey sets it when neither the hotkey nor the gamepad is enabled
        /// on open; its value is not read back afterwards.
        /// </summary>
        private bool _storageof_NoOperationSelected;
        public bool NoOperationSelected
        {
            get { return _storageof_NoOperationSelected; }
            set { SetValue(ref _storageof_NoOperationSelected, value, "NoOperationSelected"); }
        }
    }

    #endregion SpeechMikeButtonBrowserConfig
}
