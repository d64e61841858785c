using ValdeZa.SpeechExec.Core.IO;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// The file operations of the Core library, under the name that Common and its callers use and
	/// register in ObjectFactory.
	/// </summary>
	public class IOOperation : CoreIOOperation
	{
	}
}
