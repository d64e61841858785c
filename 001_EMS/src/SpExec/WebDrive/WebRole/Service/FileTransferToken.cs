using System.Runtime.Serialization;

namespace SpExec.WebDrive.WebRole.Service
{
	/// <summary>
	/// Information required for file transfer getting later (the download is not triggered here, only all information is provided for direct DL)
	/// </summary>
	[DataContract]
	public class FileTransferToken : FileTransferTokenBase
	{
		/// <summary>
		/// The endpoint where the file was uploaded to.
		/// </summary>
		[DataMember]
		public string StorageAccount { get; set; }

		/// <summary>
		/// The shared access signature 
		/// </summary>
		[DataMember]
		public string AccessSignature { get; set; }
		
		/// <summary>
		/// Defines a blob reference used for creation of blob client
		/// </summary>
		[DataMember]
		public string BlobReference { get; set; }
	}
}
