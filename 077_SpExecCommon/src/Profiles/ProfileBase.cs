using System.Xml.Serialization;

namespace SpExec.Common.Profiles
{
	/// <summary>
	/// A profile kept in a ProfileCollection; the derived types are listed for XmlSerializer.
	/// </summary>
	[XmlInclude(typeof(AuthorProfile))]
	[XmlInclude(typeof(Delivery.SMTPProfile))]
	public abstract class ProfileBase
	{
		/// <summary>The name the profile is found by in its collection.</summary>
		public string CollectionKey { get; set; }
	}
}
