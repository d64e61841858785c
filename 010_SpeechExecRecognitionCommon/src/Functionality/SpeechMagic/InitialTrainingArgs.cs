using System;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using ValdeZa.SpeechExec.Core.Interfaces;

namespace SpeechExec.Recognition.Common.Functionality.SpeechMagic
{
	/// <summary>
	/// Asks whether a user needs the initial training on an input channel; null when it could not
	/// be found out.
	/// </summary>
	public class GetIfInitialTrainingNeededArgs : SpeechMagicArgs
	{
		public GetIfInitialTrainingNeededArgs(string userName, InputChannel inputChannel)
		{
			this.UserName = userName;
			this.InputChannel = inputChannel;
		}

		public string UserName { get; private set; }

		public InputChannel InputChannel { get; private set; }

		public bool? IsInitialTrainingNeeded { get; set; }
	}

	/// <summary>
	/// Runs the initial training of a user on an input channel, its dialogs parented to a window.
	/// </summary>
	public class StartInitialTrainingArgs : SpeechMagicArgs
	{
		public StartInitialTrainingArgs(string userName, InputChannel inputChannel, IntPtr parentHandle, IProgressCallback progressCallback)
		{
			this.UserName = userName;
			this.InputChannel = inputChannel;
			this.ParentHandle = parentHandle;
			this.ProgressCallback = progressCallback;
		}

		public string UserName { get; private set; }

		public InputChannel InputChannel { get; private set; }

		public IntPtr ParentHandle { get; private set; }

		public IProgressCallback ProgressCallback { get; private set; }

		public InitialTrainingResult Result { get; set; }
	}
}
