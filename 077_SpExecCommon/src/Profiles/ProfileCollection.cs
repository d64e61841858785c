using System;
using System.Collections.Generic;

namespace SpExec.Common.Profiles
{
	/// <summary>
	/// Ordered list of profiles, stored in settings as XML (XMLProfileListHelper).
	/// </summary>
	public class ProfileCollection : List<ProfileBase>
	{
		/// <summary>The profile with this key (case-insensitive); null when there is none.</summary>
		public ProfileBase this[string key]
		{
			get { return Find(p => string.Equals(p.CollectionKey, key, StringComparison.OrdinalIgnoreCase)); }
		}

		public bool Exists(string key)
		{
			return this[key] != null;
		}
	}
}
