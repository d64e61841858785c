using System.Runtime.Serialization;

namespace SpExec.WebDrive.WebRole
{
	/// <summary>
	/// Base data contract for transfer tokens in either direction; UploadToken and
	/// FileTransferToken derive from it and share its TransferId.
	/// </summary>
	[DataContract]
	/// <summary>
	/// Base, contains data required for file transfer in one direction or another
	/// </summary>
	public abstract class FileTransferTokenBase
	{
		/// <summary>
		/// Direction indepentent (could be both up- or download direction) id of the file transfer
		/// </summary>
		[DataMember]
		public string TransferId { get; set; }
	}
}
