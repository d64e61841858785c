namespace ValdeZa.SpeechExec.Common.Logging
{
	/// <summary>
	/// Common's log, for callers in other assemblies that write through it.
	/// </summary>
	public static class Log
	{
		public static void LogEnter(string className, string methodName)
		{
			Trace.LogEnter(className, methodName);
		}
	}
}
