using System;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics
{
    /// <summary>
    /// Pure helper class of the CHM help.
    /// </summary>
    internal sealed class Help : global::SpeechExec.Core.UI.Help.HelpWrapper

    {
        private static Help m_I;

        //************************************************************************
        // This constructor stays private because this class is a singleton.
        // Singleton instances may only be constructed from within the class itself. 
        // Therefore the whole class is sealed.
        private Help(string sHelpFileDirectory, string sHelpFileName)
            : base(sHelpFileDirectory, sHelpFileName)
        {
            Trace.LogEnter("Help", "Help", "{0}, {1}", sHelpFileDirectory, sHelpFileName);
        }

        //************************************************************************
        // This class is a singleton
        internal static Help I
        {
            get
            {
                // locking is not really necessary here.
                // If two threads get in at the same time, then nothing bad happens.
                if (m_I == null)
                {
                    // The directory depends on the current UI language, and a trailing backslash
                    // is ensured before the file name is appended.
                    String  sHelpFileDirectory      = DirectoryHelper.addMissingBackslash( DirectoryHelper.getSpeechExecAppDirectoryForActualLanguage() );                                            
                             Trace.Log("Helpfile directory:" + sHelpFileDirectory);
                    // Built lazily on first access; a race may create two instances, and the last
                    // one assigned wins, which is harmless since both are equivalent.
                    m_I = new EMStatistics.Help(sHelpFileDirectory, HELP_FILE_NAME);
                }

                return m_I;
            }
        }

        //************************************************************************
        private static readonly string HELP_FILE_NAME = "SpeechExecDictationStatistics.chm";

        internal void Show(int helpID)
        {
            Trace.LogEnter("Help", "Show", "{0}", helpID);
                // Calls the base wrapper's Help method with the topic id.
                Help(helpID);
        }
    }
}
