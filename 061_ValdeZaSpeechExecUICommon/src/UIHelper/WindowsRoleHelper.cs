namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    using System.Security.Principal;

    /// <summary>
    /// A class that helps with check of Windows role.
    /// </summary>
    public class WindowsRoleHelper
    {
        /// <summary>
        /// Identity of the user running the application.
        /// </summary>
        static WindowsIdentity m_wi = WindowsIdentity.GetCurrent();

        /// <summary>
        /// Principal of the application.
        /// </summary>
        static WindowsPrincipal m_wp = new WindowsPrincipal(m_wi);

        /// <summary>
        /// Gets a value indicating whether the current application temporary
        /// or permanently has Administrator role assigned.
        /// </summary>
        public static bool IsAdministrator
        {
            // The identity and principal are captured once, so this answer does not follow role
            // changes made while the application runs.
            get
            {
                return m_wp.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
