using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace SpeechExec.Core.WinAPI
{
    /// <summary>
    /// A key with its modifiers, as the keyboard input that types it.
    /// </summary>
    public class Hotkey
    {
        public Hotkey(Key key, ModifierKeys modifiers)
        {
            Key = key;
            Modifiers = modifiers;
        }

        public Key Key { get; private set; }

        public ModifierKeys Modifiers { get; private set; }

        /// <summary>Modifiers down, key down, key up, modifiers up.</summary>
        public InputList GetInputList()
        {
            var modifierKeys = new List<Key>();
            if (Modifiers.HasFlag(ModifierKeys.Control)) modifierKeys.Add(Key.LeftCtrl);
            if (Modifiers.HasFlag(ModifierKeys.Alt)) modifierKeys.Add(Key.LeftAlt);
            if (Modifiers.HasFlag(ModifierKeys.Shift)) modifierKeys.Add(Key.LeftShift);
            if (Modifiers.HasFlag(ModifierKeys.Windows)) modifierKeys.Add(Key.LWin);

            var list = new InputList();
            modifierKeys.ForEach(x => list.Add(x, false));
            list.Add(Key, false);
            list.Add(Key, true);
            modifierKeys.ForEach(x => list.Add(x, true));
            return list;
        }
    }

    /// <summary>
    /// Keyboard input events for user32 SendInput.
    /// </summary>
    public class InputList : List<InputList.INPUT>
    {
        private const int INPUT_KEYBOARD = 1;
        private const uint KEYEVENTF_KEYUP = 0x0002;

        [StructLayout(LayoutKind.Sequential)]
        public struct KEYBDINPUT
        {
            public ushort wVk;
            public ushort wScan;
            public uint dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        [StructLayout(LayoutKind.Explicit)]
        public struct INPUT
        {
            [FieldOffset(0)] public int type;
            [FieldOffset(8)] public KEYBDINPUT ki;
        }

        public void Add(Key key, bool keyUp)
        {
            Add(new INPUT
            {
                type = INPUT_KEYBOARD,
                ki = new KEYBDINPUT { wVk = (ushort)KeyInterop.VirtualKeyFromKey(key), dwFlags = keyUp ? KEYEVENTF_KEYUP : 0 },
            });
        }

        /// <summary>Sends the events to the system; gives how many were sent.</summary>
        public uint SendInput()
        {
            INPUT[] inputs = ToArray();
            return SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(typeof(INPUT)));
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint nInputs, INPUT[] pInputs, int cbSize);
    }
}
