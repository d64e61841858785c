/*
 * A server client for user, initial-training and context queries. Each call takes an args object
 * and returns nothing.
 */
using System;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic
{
	public interface IDataQueryClient : IClient, IDisposable
	{
		void GetAvailableUserInformations(GetAllUserInformationsArgsBase args);

		void GetInitialTrainingState(GetIfInitialTrainingNeededArgs args);

		void GetAvailableContexts(SynchronizeContextsArgs args);

		void GetContextLanguage(SynchronizeContextsArgs args);
	}
}
