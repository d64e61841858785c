/*
 * Keeps its own copy of a list and hands out a read-only view of it, logging each read of Items
 * and rethrowing any failure.
 */
#region Using directives

using System;
using System.Collections.Generic;
using NLog;

#endregion

namespace GALNENIA.SpeechAir.Common.Configuration
{
	/// <summary>
	/// Wrapper that exposes a copy of a list as read-only
	/// </summary>

	internal class ReadOnlyList<T>
	{
		private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger ();

		private List<T> _Items;
		public IList<T> Items
		{
			get
			{
				try
				{
					SDKLog.Enter(logger, "Items");

					return _Items.AsReadOnly ();
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		public ReadOnlyList (List<T> list)
		{
			// Copying means later changes to the caller's list never reach Items.
			this._Items = new List<T> (list);
		}
	}
}
