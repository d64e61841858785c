namespace SpExec.Common.Profiles.Delivery
{
	/// <summary>
	/// The way an e-mail profile sends: through Simple or Extended MAPI, straight to an SMTP server, or
	/// through Lotus Notes or GroupWise. Unknown: none chosen.
	/// </summary>
	public enum EMailProtocolTypeEnum
	{
		Unknown,
		SimpleMAPI,
		ExtendedMAPI,
		SMTP,
		LotusNotes,
		GroupWise
	}
}
