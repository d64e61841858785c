/*
 * Event data pairing a password with a file name, both set once in the constructor and read-only
 * elsewhere.
 */
using System;

namespace ValdeZa.SpeechExec.Common.EventHandling
{
	/// <summary>
	/// Arguments structure for an PasswordEvent.
	/// </summary>
	public class PasswordEventArgs : EventArgs
	{
        public PasswordEventArgs(string password, string fileName)
		{
            // Only the file name goes to the trace, never the password.
            Trace.LogEnter("PasswordEventArgs", "PasswordEventArgs", "{0}", fileName);
            Password = password;
	        FileName = fileName;
		}
        
        public string Password { get; private set; }

		public string FileName { get; private set; }
    }
}
