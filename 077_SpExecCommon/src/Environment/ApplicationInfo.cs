namespace SpExec.Common.Environment
{
	/// <summary>
	/// Role, application and level of the running program, set once at start by Initialize.
	/// Until then it holds the defaults: Author, Worklist, not in admin mode.
	/// </summary>
	public class ApplicationInfo
	{
		private static readonly ApplicationInfo m_instance = new ApplicationInfo();

		private ApplicationInfo()
		{
		}

		public static ApplicationInfo I
		{
			get { return m_instance; }
		}

		public Role Role { get; private set; }

		public AppId AppId { get; private set; }

		public ApplicationLevel Level { get; private set; }

		public bool IsInAdminMode { get; private set; }

		public void Initialize(Role role, AppId appId, ApplicationLevel level, bool isAdmin = false)
		{
			Role = role;
			AppId = appId;
			Level = level;
			IsInAdminMode = isAdmin;
		}
	}
}
