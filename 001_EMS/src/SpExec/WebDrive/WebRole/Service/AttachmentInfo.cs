using System.Runtime.Serialization;

namespace SpExec.WebDrive.WebRole.Service
{
	/// <summary>
	/// Values for uploading an attachment file
	/// </summary>	
	[DataContract]
	public class AttachmentInfo
	{
	    /// <summary>
		/// Name of the attachment file to be uploaded
		/// </summary>
		[DataMember]
		public string FileName { get; set; }

		/// <summary>
		/// Length of the attachment file (in bytes)
		/// </summary>
		[DataMember]
		public long FileSize { get; set; }

		/// <summary>
		/// Token is needed for file transfer
		/// </summary>
		[DataMember]
		public FileTransferToken FileTransferToken { get; set; }
	}
}
