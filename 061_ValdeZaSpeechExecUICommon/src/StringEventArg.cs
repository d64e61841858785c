/*
 * Event arguments carrying one string, fixed at construction and exposed read-only as Str.
 */
using System;

namespace ValdeZa.SpeechExec.UICommon
{
	public class StringEventArg : EventArgs
	{
		private string m_str;

		public StringEventArg(string str) : base()
		{	
			this.m_str = str;
		}
		
		public string Str
		{
			get { return this.m_str; }
		}
	}
}
