using System;

namespace ValdeZa.SpeechExec
{
	/// <summary>
	/// Defines extension types.
	/// The value of the enumeration describes also the grouping of the extension 
	/// for the loading process There is One Provider per Type. Order by increasing value.
	/// </summary>
	public enum SpeechExecDictationExtensionType
	{
		/// <summary>
		/// ISpeechExecDictationMetadataExchange interface (Metadata exchange)
		/// </summary>
		[RelatedSpeechExecDictationExtensionAttribute(typeof(ISpeechExecDictationMetadataExchange))]
		MetadataExchange = 1
	}
}
