/*
 * Keeps the configured WLANs as composite settings keyed by SSID, which enter only through
 * Add(WLAN, bool). The inherited members for adding, inserting and replacing are hidden and throw
 * NotSupportedException. Removal is refused for locked entries in MasterLockDisabled mode. The
 * hiding with new only applies to calls made through a WLANList reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;

using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration.Setting;

namespace GALNENIA.SpeechAir.Common.Configuration
{
	// internal
	internal class WLANList : List<ICompositeSetting<WLAN>>, IWLANList
	{
		private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger ();

		/// <summary>
		/// Its Mode decides the lock rules, and each new CompositeSetting receives it.
		/// </summary>
		private ISDKContext _Context;

		public new ICompositeSetting<WLAN> this[int index]
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "indexer", null, index);
					return base [index];
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
			set
			{
				SDKLog.Enter (logger, "indexer", null, index, value);
				var e = new NotSupportedException ();
				SDKLog.Exception (logger, e);
				throw e;
			}
		}

		public WLANList (ISDKContext context)
		{
			_Context = context;
		}

		public new void Add (ICompositeSetting<WLAN> item)
		{
			SDKLog.Enter (logger, "Add");
			var e = new NotSupportedException ("Use Add (WLAN) instead.");
			SDKLog.Exception (logger, e);
			throw e;
		}

		/// <summary>
		/// Rejects locked entries unless the context Mode equals the default SpeechAirControlMode
		/// value, then hands off to AddWithoutLockEnabledCheck.
		/// </summary>
		public void Add (WLAN item, bool locked)
		{
			try
			{
				SDKLog.Enter (logger, "Add", null, locked);

				if (locked && (_Context.Mode != default (SpeechAirControlMode)))
				{
					throw new InvalidOperationException ("Lock is not supported in MasterLockDisabled mode.");
				}

				AddWithoutLockEnabledCheck (item, locked);
			}
			catch (Exception e)
			{
				SDKLog.Exception (logger, e);
				throw;
			}

		}
		internal void AddWithoutLockEnabledCheck (WLAN item, bool locked)
		{
			try
			{
				SDKLog.Enter (logger, "AddWithoutLockEnabledCheck", null, locked);

				// Checked before anything is built, so a duplicate SSID leaves both the list and
				// the item untouched.
				if (this.Any (w => w.Value.SSID == item.SSID))
				{
					throw new ArgumentException ("SSID must be unique.", "item");
				}

				// The setting is keyed by SSID, starts from a new WLAN and then takes item as its
				// Value. Item and the stored value are linked back to the setting and to this list
				// before the setting is appended.
				var setting = new CompositeSetting<WLAN> (item.SSID, new WLAN (), _Context) { Value = item };
				setting.SetLocked (locked);
				item.SetSettingBase (setting);
				setting.Value.setList (this);
				base.Add (setting);
			}
			catch (Exception e)
			{
				SDKLog.Exception (logger, e);
				throw;
			}
		}

		public new void Insert (int index, ICompositeSetting<WLAN> item)
		{
			SDKLog.Enter (logger, "Insert", null, index);
			var e = new NotSupportedException ("The order of the networks does not matter.");
			SDKLog.Exception (logger, e);
			throw e;
		}

		public new bool Remove (ICompositeSetting<WLAN> item)
		{
			if ((_Context.Mode == SpeechAirControlMode.MasterLockDisabled) && (item.Locked == true))
			{
				throw new InvalidOperationException ("Cannot remove a locked WLAN in MasterLockDisabled mode.");
			}

			return base.Remove (item);
		}

		public new void RemoveAt (int index)
		{
			// Reads through the logging indexer, and only in MasterLockDisabled mode. An
			// out-of-range index throws ArgumentOutOfRangeException here or in base.RemoveAt.
			if ((_Context.Mode == SpeechAirControlMode.MasterLockDisabled) && (this[index].Locked == true))
			{
				throw new InvalidOperationException ("Cannot remove a locked WLAN in MasterLockDisabled mode.");
			}

			base.RemoveAt (index);
		}
	}
}
