using System.Collections.Generic;

namespace SpExec.Common.Profiles
{
	/// <summary>
	/// Ordered list of profiles, stored in settings as XML (XMLProfileListHelper).
	/// </summary>
	public class ProfileCollection : List<ProfileBase>
	{
	}
}
