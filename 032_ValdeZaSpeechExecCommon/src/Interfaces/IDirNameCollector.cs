/*
 * Contract that returns the directories found under a given parent directory.
 */
namespace ValdeZa.SpeechExec.Common.Interfaces
{
	public interface IDirNameCollector
	{
		string[] getDirectories( string sParentDirectory );

	}
}
