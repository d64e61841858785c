using System.Linq;
using System.Runtime.Serialization;
using SELive.Service.Web.Common.Types;

namespace SpExec.WebDrive.WebRole.Service.Faults
{
	/// <summary>
	/// Data contract defining our general form of faults that can be expected during communication.
	/// </summary>
	[DataContract]
	public class WebDriveServerBaseFault
	{
		/// <summary>
		/// Actions to communicate to the client on a fault.
		/// </summary>
		[DataMember]
		public ActionsToProvide ActionsToProvide { get; set; }

		/// <summary>
		/// Reference to an article in the help file.  Supplied when there is a need to direct the user to read information from the SpeechExec help file.
		/// </summary>
		[DataMember]
		public HelpReference HelpReference { get; set; }
	}
}
