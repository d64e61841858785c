/*
 * A server client for initial training, adaptation and context synchronization. Dictations are
 * registered by job id and audio path and uploaded separately. Contexts are synchronized as a
 * batch with step progress, or one at a time.
 */
using System;
using ValdeZa.SpeechExec.Core.Interfaces;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic
{
	public interface IDataSyncClient : IClient, IDisposable
	{
		void PerformInitialTraining(StartInitialTrainingArgs args);

		void RegisterDictationForAdaptation(string jobId, string audioFilePath);

		void UploadAdaptationData();

		void SynchronizeContexts(Context[] contexts, IStepProgressCallback progressCallback);

		void SynchronizeContext(SynchronizeContextsArgs args);
	}
}
