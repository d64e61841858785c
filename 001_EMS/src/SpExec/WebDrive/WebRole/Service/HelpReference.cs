using System.Runtime.Serialization;

namespace SpExec.WebDrive.WebRole.Service
{
	/// <summary>
	/// Gets file info: where to find the help document and also what is the name we want to display
	/// </summary>
	[DataContract]
	public class HelpReference
	{
		/// <summary>
		/// how to refer/display the help document
		/// </summary>
		[DataMember]
		public string DisplayedName { get; set; }

		/// <summary>
		/// where can we find the given help document in the web drive (the file to download)
		/// </summary>
		[DataMember]
		public string LinkValue { get; set; }
	}
}
