using System.Runtime.Serialization;

namespace SpExec.WebDrive.WebRole.Service
{
    /// <summary>
	/// Token is needed for file transfer, this one is specialized for upload (currently contains nothing more than the base, derivation is made to be able to distinguish between the two type)
	/// </summary>
	[DataContract]
	public class UploadToken : FileTransferTokenBase
	{
	}
}
