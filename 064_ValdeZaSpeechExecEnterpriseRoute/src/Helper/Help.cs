namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper
{
    using System;

    using ValdeZa.SpeechExec.Common.Utility;
    using global::SpeechExec.Core.UI.Help;

    internal sealed class Help : HelpWrapper
    {
	    // *** FIELDS ***

        static Help m_I;
	    private static readonly string HELP_FILE_NAME = "SpeechExecWorkflowManager.chm";


        // *** CTOR ***

        Help(string sHelpFileDirectory, string sHelpFileName)
		: 
			base(sHelpFileDirectory, sHelpFileName)
        {
	        Trace.LogEnter("Help", "Help", "{0}, {1}", sHelpFileDirectory, sHelpFileName);
        }

	    // *** PROPERTIES ***

	    internal static Help I
	    {
		    get
		    {
			    // The directory is looked up only on the first read. Every later read returns the
			    // same instance with that first directory.
			    if (m_I == null)
			    {
				    String HelpFileDirectory =
					    DirectoryHelper.addMissingBackslash(DirectoryHelper.getSpeechExecAppDirectoryForActualLanguage());
				    Trace.Log("Helpfile directory:" + HelpFileDirectory);
				    m_I = new Help(HelpFileDirectory, HELP_FILE_NAME);
			    }
			    return m_I;
		    }
	    }

		// *** METHODS ***
	    
	    internal void Show(int helpID)
	    {
		    Trace.LogEnter("Help", "Show", "{0}", helpID);
		    this.Help(helpID);
	    }

	    internal void Show(HelpId helpID)
	    {
		    Trace.LogEnter("Help", "Show", "{0}", helpID);
		    // The enum is cast to its integer value and handed to the int overload, so one call
		    // logs two trace entries.
		    Show((int) helpID);
	    }
    }
}
