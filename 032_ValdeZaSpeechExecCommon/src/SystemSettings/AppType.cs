using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
    /// <summary>
    /// Summary description for AppType.
    /// </summary>
    public class AppType
    {
        #region Fields
        private WorklistAppType m_appType;

        private bool m_bIsAuthor;

        private bool m_isEnterprise;

        private bool m_isAdmin;

        /// <summary>
        /// defines the role of the manager portion of the App only for ManagerApp.
        /// </summary>
        private ManagerAppType m_managerAppType;

        /// <summary>
        /// defines whether or not SR functionality is inlcuded in this setup.
        /// </summary>
        private bool m_srEnabled;

        /// <summary>
        /// defines whether or not SR functionality is inlcuded in this setup.
        /// </summary>
        private bool m_sr52Enabled;

        // make this class a singleton
        private static AppType m_Instance = new AppType();
        #endregion //Fields

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        private AppType()
        {
            // All flags stay false and the enums stay at their default until
            // SetAppTypeAndRoleForCommon is called.
            Trace.LogEnter("AppType", "AppType");
        }
        #endregion //Constructor

        #region Methods
        /// <summary>
        /// call this
        /// </summary>
        /// <param name="appType"></param>
        /// <param name="isAuthor"></param>
        /// <param name="isEnterprise"></param>
        /// <param name="isAdmin"></param>
        public void SetAppTypeAndRoleForCommon(WorklistAppType appType, bool isAuthor, bool isEnterprise, bool isAdmin)
        {
            Trace.LogEnter("AppType", "SetAppTypeAndRoleForCommon", "{0}, {1}, {2}", isAuthor, isEnterprise, isAdmin);
            m_appType = appType;
            m_bIsAuthor = isAuthor;
            m_isEnterprise = isEnterprise;
            m_isAdmin = isAdmin;
        }

        /// <summary>
        /// call this if calling from Manager App Editors
        /// </summary>
        /// <param name="appType"></param>
        /// <param name="isAuthor"></param>
        /// <param name="isEnterprise"></param>
        /// <param name="isAdmin"></param>
        /// <param name="managerAppType"></param>
        public void SetAppTypeAndRoleForCommon(WorklistAppType appType, bool isAuthor, bool isEnterprise, bool isAdmin, ManagerAppType managerAppType)
        {
            Trace.LogEnter("AppType", "SetAppTypeAndRoleForCommon", "{0}, {1}, {2}", isAuthor, isEnterprise, isAdmin);
            // The shared fields are set first, then the manager type, which the shorter overload
            // never changes.
            SetAppTypeAndRoleForCommon(appType, isAuthor, isEnterprise, isAdmin);
            m_managerAppType = managerAppType;
        }

        /// <summary>
        /// Set Author/PowerUser role.
        /// Note! This is valid only in combination with
        /// SetAppTypeAndRoleForCommon
        /// </summary>
        /// <param name="isAuthor"></param>
        public void SetRole(bool isAuthor)
        {
            Trace.LogEnter("AppType", "SetRole", "{0}", isAuthor);
            m_bIsAuthor = isAuthor;
        }
        #endregion //Methods

        #region Properties
        /// <summary>
        /// a static instance, make managers singletons for easy access
        /// </summary>
        public static AppType I
        {
            get
            {
                // The same instance is returned for the lifetime of the process.
                return m_Instance;
            }
        }

        /// <summary>
        /// Returns the worklist application type
        /// </summary>
        public WorklistAppType WorklistAppType
        {
            get
            {
                return m_appType;
            }
        }


        /// <summary>
        /// Returns whether the user is an author
        /// </summary>
        public bool IsAuthor
        {
            get
            {
                return m_bIsAuthor;
            }
        }


        /// <summary>
        /// Returns whether this is an enterprise setup
        /// </summary>
        public bool IsEnterprise
        {
            get
            {
                return m_isEnterprise;
            }
        }

        /// <summary>
        /// Returns whether the application runs as administrator
        /// </summary>
        public bool IsAdmin
        {
            get
            {
                // When false, applySystemSettings prunes admin-created folders that the system
                // level no longer has.
                return m_isAdmin;
            }
        }

        /// <summary>
        /// Returns sr engine enable setting.
        /// </summary>
        public bool IsSrEnabled
        {
            get
            {
                return m_srEnabled;
            }
            // Unlike the role fields, the SR flags can be set independently at any time.
            set
            {
                m_srEnabled = value;
            }
        }

        /// <summary>
        /// Returns sr engine enable setting.
        /// </summary>
        public bool IsSr52Enabled
        {
            get
            {
                return m_sr52Enabled;
            }
            set
            {
                m_sr52Enabled = value;
            }
        }

        /// <summary>
        /// Defines the role of the manager portion of the App only for ManagerApp.
        /// </summary>
        public ManagerAppType ManagerAppType
        {
            get
            {
                return m_managerAppType;
            }
        }
        #endregion  //Properties
    }
}
