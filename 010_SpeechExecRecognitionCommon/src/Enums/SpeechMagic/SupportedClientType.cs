/*
 * Client kinds named by the SupportedClient attribute on FunctionalityType.
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	public enum SupportedClientType
	{
		EnterpriseDictate = 0,
		EnterpriseTranscribe = 1,
		EnterpriseManager = 2,
	}
}
