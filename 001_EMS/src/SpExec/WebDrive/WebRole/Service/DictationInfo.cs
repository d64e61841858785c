using System;
using System.Runtime.Serialization;

namespace SpExec.WebDrive.WebRole.Service
{
	/// <summary>
	/// Contains general information required for uploading a new dictation file
	/// </summary>
	[DataContract]
	public class DictationsContext
	{
		/// <summary>
		/// Datas about the dictations
		/// </summary>
		[DataMember]
		public DictationInfo[] DictationInfos { get; set; }
	}
	
	/// <summary>
	/// Resume details of a dictation
	/// </summary>	
	[DataContract]
	public class DictationInfo
	{
        /// <summary>
		/// Dictation ID.
		/// </summary>
		[DataMember]
        public Guid ID { get; set; }

		/// <summary>
		/// Dictation state.
		/// </summary>
		[DataMember]
		public int State { get; set; }

		/// <summary>
		/// Has attachment.
		/// </summary>
		[DataMember]
		public bool HasAttachment { get; set; }
    }
}
