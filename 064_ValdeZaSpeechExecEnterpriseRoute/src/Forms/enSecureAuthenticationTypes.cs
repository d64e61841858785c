namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
	/// <summary>
	/// The enumeration which contains possible secure authentication types.
	/// </summary>
	internal enum enSecureAuthenticationTypes
	{
		/// <summary>Do not use TLS or SSL.</summary>
		OFF,
		
		/// <summary>Use TLS if it is supported by the server.</summary>
		TLS_IF_AVAILABLE,
		
		/// <summary> Use TLS or fail.</summary>
		TLS,

		/// <summary>Use SSL or fail.</summary>
		SSL
		
	};
}
