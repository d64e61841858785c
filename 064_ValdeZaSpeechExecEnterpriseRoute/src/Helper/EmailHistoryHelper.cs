namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper
{
	using System;
	using System.Collections.Generic;

	using ValdeZa.SpeechExec.Common.Utility;
	using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;

	/// <summary>
	/// Keeps a per-user history of e-mail addresses in the application settings.
	/// </summary>
	internal class EmailHistoryHelper
	{
		// Thread safe: Only one thread at the same time can use this.
		private static object m_lockObject = new object();

		internal static void SaveEmailHistory(List<string> emailAddresses)
		{
			// The read-merge-save sequence runs under one lock so concurrent saves cannot lose
			// each other's addresses.
			lock (m_lockObject)
			{
				// Any failure while reading or saving is swallowed, and the history stays as
				// before.
				try
				{
					// Append new email addresses
					string[] addresses = EMailHelper.ReadEmailAddresses(Settings.Default.EmailAddressHistory);
					List<string> allAddresses = new List<string>();
					foreach (string address in addresses)
					{
						allAddresses.Add(address);
					}
					foreach (string address in emailAddresses)
					{
						// Skips duplicates with an exact, case-sensitive match; existing order is
						// kept and new addresses go at the end.
						if (!allAddresses.Contains(address))
						{
							allAddresses.Add(address);
						}
					}

					Settings.Default.EmailAddressHistory = EMailHelper.MakeEmailAddressesString(allAddresses.ToArray());
					Settings.Default.Save();
				}
					// ReSharper disable EmptyGeneralCatchClause
				catch
					// ReSharper restore EmptyGeneralCatchClause
				{
				}
			}
		}

		internal static string[] LoadEmailHistory()
		{
			lock (m_lockObject)
			{
				try
				{
					return EMailHelper.ReadEmailAddresses(Settings.Default.EmailAddressHistory);
				}
					// ReSharper disable EmptyGeneralCatchClause
				catch
					// ReSharper restore EmptyGeneralCatchClause
				{
				}
			}

			// Reached only when reading failed, so callers always get an array, never null.
			return new string[0];
		}
	}
}
