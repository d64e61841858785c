/*
 * Hashtable of received mail keyed by message ID, whose Remove checks for the key before removing
 * it.
 */
using System;
using System.Collections;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Delivery.GroupWise
{
	public class GWMailHash : Hashtable
	{
		public GWMailHash()
		{
			Trace.LogEnter("GWMailHash", "GWMailHash");
		}

		public override void Add(object key, object value)
		{
			base.Add (key, value);
		}

		public override void Remove(object key)
		{
            if (this.Contains(key)) base.Remove(key);
		}
	}
}
