/*
 * Operations a client can request. Each is tagged with SupportedClient attributes naming the
 * client kinds allowed to use it.
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	public enum FunctionalityType
	{
		[SupportedClient(SupportedClientType.EnterpriseDictate)]
		GetUserInfoForClient = 0,

		[SupportedClient(SupportedClientType.EnterpriseManager)]
		GetUserInfoForAdmin = 1,

		[SupportedClient(SupportedClientType.EnterpriseDictate)]
		GetIfInitialTrainingNeeded = 2,

		[SupportedClient(SupportedClientType.EnterpriseDictate)]
		StartInitialTraining = 3,

		[SupportedClient(SupportedClientType.EnterpriseDictate)]
		SendDictationForAdaptation = 4,

		[SupportedClient(SupportedClientType.EnterpriseDictate)]
		StartAudioWizard = 5,

		/// <summary>
		/// GetServersStatus and GetUserInfoForAdmin are the only members tagged for
		/// EnterpriseManager alone.
		/// </summary>
		[SupportedClient(SupportedClientType.EnterpriseManager)]
		GetServersStatus = 6,

		/// <summary>
		/// A second attribute marks members usable by both EnterpriseDictate and EnterpriseManager.
		/// No member lists EnterpriseTranscribe.
		/// </summary>
		[SupportedClient(SupportedClientType.EnterpriseDictate)]
		[SupportedClient(SupportedClientType.EnterpriseManager)]
		CreateAutotextSession = 7,

		[SupportedClient(SupportedClientType.EnterpriseDictate)]
		[SupportedClient(SupportedClientType.EnterpriseManager)]
		GetAvailableContexts = 8,

		[SupportedClient(SupportedClientType.EnterpriseDictate)]
		[SupportedClient(SupportedClientType.EnterpriseManager)]
		SynchronizeContexts = 9,
	}
}
