using System.Runtime.Serialization;

namespace SELive.Service.Web.Common.Types
{
    [DataContract]
    public enum UserRole
    {
        [EnumMember]
        Author,
        [EnumMember]
        Transcriptionist
    }

    /// <summary>
    /// What a client may offer the user after a fault.
    /// </summary>
    [DataContract]
    public enum ActionsToProvide
    {
        [EnumMember]
        None
    }
}
