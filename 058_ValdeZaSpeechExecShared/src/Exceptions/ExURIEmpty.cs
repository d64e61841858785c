namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    //-------------------------------------------------------------------------
	/// <summary>
	/// Empty URI given.
	/// </summary>
	public class ExURIEmpty : ExURIBaseException
	{
    	//---------------------------------------------------------------------
	    // construction
    	public ExURIEmpty()
    	:base("Empty URI!")
	    {}
	}
}
