namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
    using ValdeZa.SpeechExec.Common.Resources;
    using System.ComponentModel;
    using System.Text;
    using System.Windows.Forms;

    using ValdeZa.SpeechExec.Common.Enums;

    /// <summary>
    /// Parent class for shortcut key assignment configuration settings.
    /// </summary>
    public class HotkeyItemBase : INotifyPropertyChanged
    {
        /// <summary>Backing field for the device or keyboard keycode property.</summary>
        protected int m_iScanCode;

        /// <summary>Backing field for the Ctrl modifier property.</summary>
        protected bool m_bCtrl;

        /// <summary>Backing field for the Alt modifier property.</summary>
        protected bool m_bAlt;

        /// <summary>Backing field for the Shift modifier property.</summary>
        protected bool m_bShift;

        /// <summary>Backing field for the device key code property.</summary>
        protected int m_speechMikeCode;

        /// <summary>Backing field for the indicator of whether the shortcut key will be used to execute a function directly.</summary>
        protected bool m_isKeyItem = true;

        /// <summary>
        /// Initializes a new instance of the HotkeyItemBase class.
        /// </summary>
        /// <param name="iScanCode">Keycode.</param>
        /// <param name="bCtrl">Ctrl modifier.</param>
        /// <param name="bAlt">Alt modifier.</param>
        /// <param name="bShift">Shift modifier.</param>
        public HotkeyItemBase(int iScanCode, bool bCtrl, bool bAlt, bool bShift)
        {
            m_iScanCode = iScanCode;
            m_bCtrl = bCtrl;
            m_bAlt = bAlt;
            m_bShift = bShift;
        }

        /// <summary>
        /// Initializes a new instance of the HotkeyItemBase class.
        /// </summary>
        /// <param name="code">Keycode.</param>
        /// <param name="isSpeechMikeItem">Whether the new instance is of device SpeechMike.</param>
        public HotkeyItemBase(int code, bool isSpeechMikeItem)
        {
            // Only the code for the chosen kind is stored. The other code and all modifiers keep
            // their default of 0 or false.
            this.m_isKeyItem = !isSpeechMikeItem;
            if (!this.m_isKeyItem)
            {
                this.m_speechMikeCode = code;
            }
            else
            {
                this.m_iScanCode = code;
            }
        }

        /// <summary>The device code of the assigned key or event.</summary>
        public DeviceButton DeviceButtonCode
        {
            get
            {
                // The cast is unchecked, so any stored int comes back, including values that match
                // no named DeviceButton.
                return (DeviceButton)this.SpeechMikeCode;
            }
        }
     
        /// <summary>The device key code.</summary>
        public int SpeechMikeCode
        {
            get
            {
                return this.m_speechMikeCode;
            }

            set
            {
                this.m_speechMikeCode = value;
                // ShortcutString is derived from this code, so listeners are told to re-read it
                // too.
                this.OnPropertyChanged("SpeechMikeCode");
                this.OnPropertyChanged("ShortcutString");
            }
        }

        /// <summary><c>True</c> if the new instance is a key, and <c>false</c> if it is a device.</summary>
        public bool IsKeyItem
        {
            get
            {
                return this.m_isKeyItem;
            }

            set
            {
                // Setting this raises no change event, although ShortcutString and Assigned depend
                // on it.
                this.m_isKeyItem = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the new instance is not a key and, thus, is a device.
        /// </summary>
        public bool IsSpeechMikeItem
        {
            get
            {
                return !IsKeyItem;
            }

            set
            {
                IsKeyItem = !value;
            }
        }

        /// <summary>Key code.</summary>
        public int ScanCode
        {
            get
            {
                return m_iScanCode;
            }

            set
            {
                // ShortcutString is derived from this code, so listeners are told to re-read it
                // too.
                m_iScanCode = value;
                OnPropertyChanged("ScanCode");
                OnPropertyChanged("ShortcutString");
            }
        }

        /// <summary><c>True</c> if the hotkey must be pressed with Ctrl, and <c>false</c> if Ctrl is not necessary.</summary>
        public bool Ctrl
        {
            get
            {
                return m_bCtrl;
            }

            set
            {
                m_bCtrl = value;
                OnPropertyChanged("Ctrl");
                OnPropertyChanged("ShortcutString");
            }
        }

        /// <summary><c>True</c> if the hotkey must be pressed with Alt, and <c>false</c> if Alt is not necessary.</summary>
        public bool Alt
        {
            get
            {
                return m_bAlt;
            }

            set
            {
                m_bAlt = value;
                OnPropertyChanged("Alt");
                OnPropertyChanged("ShortcutString");
            }
        }

        /// <summary><c>True</c> if the hotkey must be pressed with Shift, and <c>false</c> if Shift is not necessary.</summary>
        public bool Shift
        {
            get
            {
                return m_bShift;
            }

            set
            {
                m_bShift = value;
                OnPropertyChanged("Shift");
                OnPropertyChanged("ShortcutString");
            }
        }

        /// <summary><c>True</c> if either the <c>ScanCode</c> or <c>SpeechMikeCode</c> property is not 0, indicating that the shortcut key is assigned.</summary>
        public bool Assigned
        {
            get
            {
                // Only the code of the active kind counts here. The modifiers and the inactive
                // code are ignored.
                return IsKeyItem ? ScanCode != 0 : SpeechMikeCode != 0;
            }
        }

        /// <summary>
        /// A textual description of the hotkey combination in the Winword-like form consisting of alternating Ctrl, Alt, and Shift keys separated by plus signs.
        /// </summary>
        public string ShortcutString
        {
            get
            {
                if (!IsKeyItem)
                {
                    return createSpeechMikeButtonLabelText();
                }
                var sb = new StringBuilder();
                if (Ctrl)
                {
                    sb.Append("Ctrl");
                }

                if (Alt)
                {
                    addPlus(sb).Append("Alt");
                }

                if (Shift)
                {
                    addPlus(sb).Append("Shift");
                }

                // The separator is added before the main key whenever any modifier was written.
                // With Ctrl and ScanCode 0 the text is "Ctrl + ". With no modifiers and ScanCode 0
                // it is empty.
                addPlus(sb);
                if (ScanCode != 0)
                {
                    var key = (System.Windows.Forms.Keys)ScanCode;
                    var keyStr = key.ToString();
                    // Replace drops every capital "D", which turns the digit-row names into bare
                    // digits: Keys.D7 gives "7". NumPad names contain only a lowercase "d" and so
                    // stay whole: Keys.NumPad7 gives "NumPad7".
                    sb.Append(isKeyNumeric(key) ? keyStr.Replace("D", "") : keyStr);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Determine whether the other hotkey indicates the same combination of main key, modifiers, and whether device or key reference.
        /// </summary>
        /// <param name="otherItem">other hotkey object.</param>
        /// <returns><c>True</c> if the hotkeys are the same.</returns>
        public virtual bool IsSameHotkey(HotkeyItemBase otherItem)
        {
            // Both codes are compared whatever the item kind, so a leftover code of the inactive
            // kind makes two items differ. A null otherItem throws NullReferenceException.
            return (ScanCode == otherItem.ScanCode) &&
                    (Alt == otherItem.Alt) &&
                    (Shift == otherItem.Shift) &&
                    (Ctrl == otherItem.Ctrl) &&
                    (IsKeyItem == otherItem.IsKeyItem) &&
                    (SpeechMikeCode == otherItem.SpeechMikeCode);
        }

        /// <summary>Resets the <c>ScanCode</c> or the <c>SpeechMikeCode</c> property to 0, the <c>IsKeyItem</c> property to false, and the modifiers to false, indicating that no entry is assigned.</summary>
        public void Unassign()
        {
            // The chained assignment runs the Alt setter first, then Ctrl, then Shift. Each one
            // raises its own change event plus one for ShortcutString.
            Shift = Ctrl = Alt = false;
            ScanCode = 0;
            SpeechMikeCode = 0;
            // This setter raises no change event. After Unassign the item counts as a device item,
            // so Assigned checks SpeechMikeCode and ShortcutString takes the device-label path.
            IsKeyItem = false;
        }

        /// <summary>
        /// Create a text description of the assigned device event.
        /// </summary>
        /// <returns>Description of the device event.</returns>
        internal virtual string createSpeechMikeButtonLabelText()
        {
            // This check repeats the one in ShortcutString and covers direct calls. Key items and
            // codes without a listed label return an empty string.
            if (IsSpeechMikeItem)
            {
                switch ((DeviceButton)SpeechMikeCode)
                {
                    case DeviceButton.FunctionButton1:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_FunctionButton1;
                    case DeviceButton.FunctionButton2:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_FunctionButton2;
                    case DeviceButton.FunctionButton3:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_FunctionButton3;
                    case DeviceButton.FunctionButton4:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_FunctionButton4;
                    case DeviceButton.Eol:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_Eol;
                    case DeviceButton.InsOvr:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_InsOvr;
                    case DeviceButton.Instruction:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_Instruction;
                    case DeviceButton.Menu:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_Menu;
                    case DeviceButton.FastForward:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_FastForward;
                    case DeviceButton.FastRewind:
                        return CommonStrings.HOTKEY_DEVICE_EVENT_FastRewind;
                }
            }

            return string.Empty;
        }

        private StringBuilder addPlus(StringBuilder sb)
        {
            // Separators go only between parts, so a key without modifiers gets no leading " + ".
            // Ctrl, Shift and D5 give "Ctrl + Shift + 5".
            if (sb.Length > 0)
            {
                sb.Append(" + ");
            }

            return sb;
        }

        private static bool isKeyNumeric(Keys key)
        {
            // This relies on the digit-row and NumPad members of Keys each being ten consecutive
            // values, D0 to D9 and NumPad0 to NumPad9.
            return (Keys.D0 <= key && key <= Keys.D9) || (Keys.NumPad0 <= key) & (key <= Keys.NumPad9);
        }

        public event PropertyChangedEventHandler PropertyChanged;
   
        /// <summary>
        /// Invoke the <c>PropertyChanged</c> event for the named property.
        /// </summary>
        /// <param name="propertyName">Name of the property for which there has been a change of value.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the change is dropped without raising anything.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
