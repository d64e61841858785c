/*
 * Registers system-wide keyboard hotkeys against a hidden native window and turns the resulting
 * hotkey messages into GlobalHotkeyEvent calls that carry the matching function ID. One lazily
 * created instance owns the window: its constructor creates the handle and Dispose releases it.
 * Each hotkey is registered under its function's integer Id, and the window's message handler maps
 * the message's WParam back to a function ID through that same Id. The class also relays device
 * button releases to internal subscribers through SetDeviceButtonReleased.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.API;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    [ComVisible(false)]
    public sealed class HotkeyHelper : IDisposable
    {
        private static HotkeyHelper ms_Instance;
        /// <summary>
        /// Hidden window whose handle identifies every registration; hotkey messages for this
        /// program are delivered to its WndProc.
        /// </summary>
        private HotkeyWindow m_oWindow = new HotkeyWindow();
        private HotkeyHelper()
        {
            // create the handle (with an empty caption: Mono's X11 driver can't name a window with none)
            if (m_oWindow.Handle == IntPtr.Zero)
            {
                m_oWindow.CreateHandle(new CreateParams { Caption = "" });
            }
        }
        /// <summary>
        /// Creates the single instance on first access; HotkeyWindow also reaches the event
        /// subscribers through this property.
        /// </summary>
        public static HotkeyHelper I
        {
            get
            {
                if (ms_Instance == null)
                {
                    ms_Instance = new HotkeyHelper();
                }

                return ms_Instance;
            }
        }

        public void Dispose()
        {
            if (m_oWindow.Handle != IntPtr.Zero)
            {
                m_oWindow.DestroyHandle();
            }
        }
        /// <summary>
        /// Skips null entries and entries without a function; each registration is removed by the
        /// window handle and the function Id it was registered under.
        /// </summary>
        public void UnregisterHotkeys(HotkeyItem[] arrHotkeys)
        {
            foreach (HotkeyItem oHotkey in arrHotkeys)
            {
                if (oHotkey != null && oHotkey.Function != null)
                {
                    APIHelper.UnregisterHotKey(m_oWindow.Handle, oHotkey.Function.Id);
                }
            }
        }

        public delegate void GlobalHotkeyPressedEventHandler(HotkeyableFunctionID id);
        /// <summary>
        /// Raised from HotkeyWindow.WndProc with the function ID decoded from the hotkey message's
        /// WParam.
        /// </summary>
        public event GlobalHotkeyPressedEventHandler GlobalHotkeyEvent;

        internal event DeviceButtonReleasedHandler DeviceButtonReleased;

        private void OnDeviceButtonReleased(DeviceButton button, bool isDpm4SmartButton)
        {
            // Copied to a local so that a subscriber removed between the null test and the call
            // cannot cause a null invocation.
            DeviceButtonReleasedHandler handler = DeviceButtonReleased;
            if (handler != null)
                handler(button, isDpm4SmartButton);
        }

        /// <summary>
        /// Lets code outside the class raise DeviceButtonReleased, which only the class itself can
        /// invoke.
        /// </summary>
        public void SetDeviceButtonReleased(DeviceButton button, bool isDpm4SmartButton)
        {
            OnDeviceButtonReleased(button, isDpm4SmartButton);
        }

        public bool RegisterHotkeys(HotkeyItem[] arrHotkeys)
        {
            bool isRegistered = true;

            // Removing the same list first makes re-registration replace earlier bindings instead
            // of colliding with them.
            UnregisterHotkeys(arrHotkeys);

            foreach (HotkeyItem hotkey in arrHotkeys)
            {
                if (hotkey != null)
                {
                    // Only assigned keyboard hotkeys are registered; entries with a nonzero
                    // SpeechMikeCode are skipped.
                    if (hotkey.Assigned && hotkey.SpeechMikeCode == 0)
                    {
                        // The modifier flags add up as a bit field, e.g. Ctrl+Shift gives 2 + 4 =
                        // 6.
                        uint modifierField = 0;
                        modifierField += (uint)(hotkey.Shift ? MOD_SHIFT : 0);
                        modifierField += (uint)(hotkey.Ctrl ? MOD_CONTROL : 0);
                        modifierField += (uint)(hotkey.Alt ? MOD_ALT : 0);
                        bool bRegistered = APIHelper.RegisterHotKey(m_oWindow.Handle, hotkey.Function.Id, modifierField, (uint)hotkey.ScanCode);
                        // A failed registration makes the result false but does not stop the loop,
                        // so the remaining hotkeys are still registered.
                        isRegistered &= bRegistered;
                    }
                }
            }
            return isRegistered;
        }

        /// <summary>
        /// Bit values of the Windows RegisterHotKey modifier flags.
        /// </summary>
        private const uint MOD_ALT = 1;
        private const uint MOD_CONTROL = 2;
        private const uint MOD_SHIFT = 4;


        // overriding the default window procedure hooks window messages
        class HotkeyWindow : NativeWindow
        {
            protected override void WndProc(ref Message m)
            {
                // Hotkey messages are consumed here even when there is no subscriber and are not
                // passed to the default procedure; all other messages are passed on.
                if (m.Msg == ((int)APIHelper.WM_HOTKEY))
                {
                    Trace.LogDebug("HotkeyWindow.WndProc({0})", m.Msg);
                    if (HotkeyHelper.I.GlobalHotkeyEvent != null)
                    {
                        // WParam holds the id given at registration, which is the function's Id.
                        HotkeyableFunctionID hotkeyFunction = HotkeyableFunctionIDs.getByIntID(m.WParam.ToInt32());
                        HotkeyHelper.I.GlobalHotkeyEvent(hotkeyFunction);
                    }
                }
                else
                {
                    base.WndProc(ref m);
                }
            }
        }
    }
}
