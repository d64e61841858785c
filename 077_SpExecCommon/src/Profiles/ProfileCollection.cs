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

		/// <summary>Removes the profile with this key (case-insensitive), if there is one.</summary>
		public void Remove(string key)
		{
			ProfileBase profile = this[key];
			if (profile != null)
			{
				Remove(profile);
			}
		}

		/// <summary>Inserts the profile at the position.</summary>
		public void Add(ProfileBase profile, int index)
		{
			Insert(index, profile);
		}

		public bool Exists(string key)
		{
			return this[key] != null;
		}
	}
}
