/*
 * Callbacks through which metadata import shows progress while blocking the UI, reports errors,
 * and asks the user to confirm imported values.
 */
using System.Collections.Generic;

namespace ValdeZa.SpeechExec
{
	public interface ISpeechExecDictationExtensibilityUIProvider
	{
		void ExecuteActionWithBlockingForm(System.Action<ITokenSource> action, ITokenSource cancellableToken, string message, bool showErrorDialog = false);

		void DisplayError(string errorMessage, string details);

		bool ConfirmMetadataInfo(IEnumerable<KeyValuePair<string, string>> metadata, out bool doNotShowAgain);
	}
}
