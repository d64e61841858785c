using System.Collections.Generic;
using System.Linq;

namespace ValdeZa.SpeechExec
{
	/// <summary>
	/// A copy of an extension's import result, taken at once so that the result stays readable after
	/// the extension (which may live in its own application domain) is gone.
	/// </summary>
	public class LocalImportResult : IImportResult
	{
		public LocalImportResult(IImportResult result)
		{
			Result = result.Result;
			Metadata = result.Metadata == null ? new List<KeyValuePair<string, string>>() : result.Metadata.ToList();
			LocalizedErrorMessage = result.LocalizedErrorMessage;
			InternalErrorMessage = result.InternalErrorMessage;
		}

		public Result Result { get; private set; }

		public IEnumerable<KeyValuePair<string, string>> Metadata { get; private set; }

		public string LocalizedErrorMessage { get; private set; }

		public string InternalErrorMessage { get; private set; }
	}
}
