/*
 * Pairs a history file path with the entries decoded from it, so DictationHistoryManager can queue
 * old session files and delete each file once its package is handled.
 */
namespace ValdeZa.SpeechExec.BackEnd.BackEndProxy.DictationHistory
{
using ValdeZa.SpeechExec.BackEnd.BackEndProxy.Utility;
	
	internal class DictationHistoryPackage
	{
		private string m_fileName;
		private DictationInformation[] m_arDictInfos;

		internal DictationHistoryPackage(string fileName, DictationInformation[] dictInfos)
		{
			Trace.LogEnter( "DictationHistoryPackage", "DictationHistoryPackage", "{0}", fileName );
			this.m_fileName = fileName;
			// The array reference is kept as given, not copied.
			this.m_arDictInfos = dictInfos;
		}

		internal string FileName
		{
			get
			{
				return m_fileName;
			}
		}

		internal DictationInformation[] DictationInformations
		{
			get
			{
				return m_arDictInfos;
			}
		}
	}
}
