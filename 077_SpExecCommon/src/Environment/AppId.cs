namespace SpExec.Common.Environment
{
	/// <summary>
	/// Which program is running.
	/// </summary>
	public enum AppId
	{
		AppIdWorklist
	}
}
