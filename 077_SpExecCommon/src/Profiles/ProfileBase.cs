using System.Xml.Serialization;

namespace SpExec.Common.Profiles
{
	/// <summary>
	/// A profile kept in a ProfileCollection; the derived types are listed for XmlSerializer.
	/// </summary>
	[XmlInclude(typeof(AuthorProfile))]
	public abstract class ProfileBase
	{
	}
}
