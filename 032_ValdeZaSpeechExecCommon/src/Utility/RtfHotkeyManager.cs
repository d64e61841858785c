using System.Collections.Generic;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// The Ctrl+key shortcuts of the recognition text editor. Copy, paste, cut, undo and redo are
	/// built into the editor control and cannot be given to another function.
	/// </summary>
	public static class RtfHotkeyManager
	{
		private static readonly Dictionary<Keys, RtfHotkeys> m_hotkeys = new Dictionary<Keys, RtfHotkeys>
		{
			{ Keys.B, RtfHotkeys.Bold },
			{ Keys.I, RtfHotkeys.Italic },
			{ Keys.U, RtfHotkeys.Underline },
			{ Keys.L, RtfHotkeys.LeftAlign },
			{ Keys.E, RtfHotkeys.CenterAlign },
			{ Keys.R, RtfHotkeys.RigthAlign },
			{ Keys.Z, RtfHotkeys.Undo },
			{ Keys.Y, RtfHotkeys.Redo },
			{ Keys.C, RtfHotkeys.Copy },
			{ Keys.V, RtfHotkeys.Paste },
			{ Keys.X, RtfHotkeys.Cut },
		};

		/// <summary>
		/// The editor function of Ctrl+key; Nothing when the editor leaves the key free.
		/// </summary>
		public static RtfHotkeys GetHotkey(Keys key)
		{
			RtfHotkeys hotkey;
			return m_hotkeys.TryGetValue(key & Keys.KeyCode, out hotkey) ? hotkey : RtfHotkeys.Nothing;
		}

		/// <summary>
		/// The key of the editor's fixed Ctrl shortcut for a toolbar item (Print, Find); Keys.None for any other item.
		/// </summary>
		public static Keys GetHardCodedShortCut(string itemName)
		{
			switch (itemName)
			{
				case "Print":
					return Keys.P;
				case "Find":
					return Keys.F;
				default:
					return Keys.None;
			}
		}

		public static bool IsReservedForHardCodedShortcut(Keys key)
		{
			switch (GetHotkey(key))
			{
				case RtfHotkeys.Copy:
				case RtfHotkeys.Paste:
				case RtfHotkeys.Cut:
				case RtfHotkeys.Undo:
				case RtfHotkeys.Redo:
					return true;
				default:
					return false;
			}
		}
	}
}
