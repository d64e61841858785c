using System.Reflection;

namespace ValdeZa.SpeechExec.Common.Logging
{
	/// <summary>
	/// Names for the log.
	/// </summary>
	public static class LogHelper
	{
		/// <summary>
		/// The method's name as the log shows it: the name with its parameter types, e.g. "Click(Object, EventArgs)".
		/// </summary>
		public static string FormatMethodName(MethodBase method)
		{
			if (method == null)
				return string.Empty;
			System.Collections.Generic.List<string> parameters = new System.Collections.Generic.List<string>();
			foreach (ParameterInfo parameter in method.GetParameters())
				parameters.Add(parameter.ParameterType.Name);
			return method.Name + "(" + string.Join(", ", parameters) + ")";
		}
	}
}
