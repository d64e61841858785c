using System.Xml.Serialization;

namespace SpExec.Common.Profiles
{
	/// <summary>
	/// A profile kept in a ProfileCollection; the derived types are listed for XmlSerializer.
	/// </summary>
	[XmlInclude(typeof(AuthorProfile))]
	[XmlInclude(typeof(Delivery.SMTPProfile))]
	[XmlInclude(typeof(Delivery.MAPIProfile))]
	[XmlInclude(typeof(Delivery.LotusNotesProfile))]
	[XmlInclude(typeof(Delivery.GroupWiseProfile))]
	[XmlInclude(typeof(Delivery.FTPProfile))]
	public abstract class ProfileBase
	{
		/// <summary>The name the profile is found by in its collection.</summary>
		public string CollectionKey { get; set; }

		/// <summary>A copy of the profile (its members are values and strings).</summary>
		public ProfileBase Clone()
		{
			return (ProfileBase)MemberwiseClone();
		}

		/// <summary>The name, as lists show it.</summary>
		public override string ToString()
		{
			return CollectionKey;
		}
	}
}
