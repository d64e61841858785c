using System.Linq;
using System.Runtime.Serialization;
using System.IO;
using System.Diagnostics;

namespace SpExec.WebDrive.WebRole.Service
{
	/// <summary>
	/// Frequent combination (but not alwyas necesserily used, if not, than its items are still usable).  Contains the full path plus the filename and here we have no hash information.
	/// </summary>	
	[DataContract]
	public class WebDriveFileInfoBase
	{
		/// <summary>
		/// File name
		/// </summary>
		[DataMember]
		public string Name { get; set; }
		
		/// <summary>
		/// Path
		/// </summary>
		[DataMember]
		public string Hierarchy { get; set; }
	}

	/// <summary>
	/// Frequent combination (but not alwyas necesserily used, if not, than its items are still usable).  Contains the full path plus the filename and ads sha512 hash information.
	/// </summary>	
	[DataContract]
	[DebuggerDisplay("FileName={Name}, Hierarchy={Hierarchy}")]
	public class WebDriveFileInfoWithHash : WebDriveFileInfoBase
	{
		/// <summary>
		/// Hash to identify file unambiguously, important for track down the file even if the name is changed
		/// </summary>
		[DataMember]
		public byte[] Hash { get; set; }
	}
	
	/// <summary>
	/// Same as the one without token, but this one uses file status with hash for on server state tracking
	/// </summary>	
	[DataContract]
	public class WebDriveFileClientStatusForUploadWithToken : WebDriveFileClientStatusForUpload
	{
		/// <summary>
		/// Token, to to hold reference to data flow
		/// </summary>
		[DataMember]
		public UploadToken UploadToken { get; set; }
		
		/// <summary>
		/// Count of all chunks transferred with this transfer
		/// </summary>
		[DataMember]
		public int ChunkCount { get; set; }
		
		/// <summary>
		/// Total count of bytes transferred trough this transfer
		/// </summary>
		[DataMember]
		public long SizeInBytes { get; set; }
	}
	
	/// <summary>
	/// Same as the one with token, but this one uses file status with hash for on server state tracking
	/// </summary>	
	[DataContract]
	public class WebDriveFileClientStatusForUpload
	{
		/// <summary>
		/// Original file info from the client side (id and filename of the original server side file, cold not be the same as the currently user
		/// wants to upload (e.g. here is no protection that one will re-upload the same file with the same filename if there is such already on the server)
		/// -> in this case the original server file id will be referred in this field, but filename probably will be changed client side (and provided in
		/// the CurrentFileInfo field (maybe not the same as the original file))
		/// </summary>
		[DataMember]
		public WebDriveFileInfoWithHash OriginalFile { get; set; }

		/// <summary>
		/// Current file info from the client side (id and filename of the currently user wants to upload)
		/// </summary>
		[DataMember]
		public WebDriveFileInfoWithHash CurrentFile { get; set; }
	}

    /// <summary>
	/// Derived from WebDriveFileInfoBase (because of better readbility), combines file information + upload token
	/// </summary>
	[DataContract]
	public class BeginUploadResult : WebDriveFileInfoBase
	{
		/// <summary>
		/// Data about the available file transfer flow (to the SADDL/Azure)  
		/// </summary>
		[DataMember]
		public UploadToken UploadToken { get; set; }
    }
}
