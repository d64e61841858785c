namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
	/// <summary>
	/// Holds one feature's identifier, enable state, run flag and handler.
	/// </summary>
	internal class Functionality
	{
		/// <summary>
		//	Initializes a new instance of the <see cref="Functionality"/> class.
		/// </summary>
		/// <param name="funcID">Identifier of functionality</param>
		/// <param name="bCanEnable">The part code will be enabled only if this flag is true</param>
		internal Functionality(FunctionalityID funcID, bool bCanEnable)
            : this(funcID, bCanEnable, true)
        {
		
		}

        /// <summary>
        //	Initializes a new instance of the <see cref="Functionality"/> class.
        /// </summary>
        /// <param name="funcID">Identifier of functionality</param>
        /// <param name="bCanEnable">The part code will be enabled only if this flag is true</param>
        /// <param name="bSingleExecute">The flag determines whether the functionality can be simultaneously executed in several places</param>
        internal Functionality(FunctionalityID funcID, bool bCanEnable, bool bSingleExecute)
        {
            // Enabled is not set here; it starts false and changes only through the Enabled
            // setter.
            m_ID = funcID;
            m_bCanEnable = bCanEnable;
            // These assignments overwrite the field initializers, so the constructor arguments
            // always win.
            m_bSingleExecute = bSingleExecute;
        }

		/// <summary>
		/// This property returns part code's ID
		/// </summary>
		internal FunctionalityID FuncID
		{
			get{ return m_ID; } 
		}

		/// <summary>
		/// This property indicates if the part code is enabled or not
		/// </summary>
		internal bool Enabled
		{
			get{ return m_bEnabled; }
			// Writes are silently dropped when CanEnable is false, so such a functionality keeps
			// the default false and can never be enabled, since m_bCanEnable is fixed at
			// construction.
			set { if (CanEnable) m_bEnabled = value; }
		}

		/// <summary>
		/// This property indicates if the part code can be enabled by user
		/// </summary>
		internal bool CanEnable
		{
			get { return m_bCanEnable; }
        }

        /// <summary>
        /// Indicates if the functionality can be executed simultaneously
        /// </summary>
        internal bool SingleExecute
        {
            // The two-argument constructor passes true for this flag.
            get { return m_bSingleExecute; }
        }

        /// <summary>
        /// This property indicates if the part code is being executed by another object "WorklistFunctionality"
        /// </summary>
        internal bool BeingExecuted
        {
            get
            {
                // Each read and write takes the per-instance lock, so the flag can be read and set
                // from different threads.
                lock (m_lockObj)
                {
                    return m_bBeingExecuted;
                }
            }
            set
            {
                lock (m_lockObj)
                {
                    m_bBeingExecuted = value;
                }
            }
        }

        /// <summary>
        /// Specifies delegate that the functionality calls 
        /// </summary>
        internal object FunctionalityExecutorHandler
        {
            get { return m_delFuncHandler; }
            // Stored as a plain object with no type check; callers must cast it to the delegate
            // type they expect.
            set { m_delFuncHandler = value; }
        }

		/// <summary>
		/// This member stores part code's ID
		/// </summary>
		private FunctionalityID m_ID;
		
		/// <summary>
		/// This member indicates if the part code is enabled or not 
		/// </summary>
		private bool m_bEnabled;

        /// <summary>
        /// Indicates if functionality can be executed simultaneously by several Worklist elements
        /// </summary>
        private bool m_bSingleExecute = true; 

        /// <summary>
        /// This member indicates if the part code can be enabled by user or not
        /// </summary>
        private bool m_bCanEnable = true;

        /// <summary>
        /// This member indicates whether the part code is being executed by another object "WorklistFunctionality"
        /// </summary>
        private bool m_bBeingExecuted;

        /// <summary>
        /// Contains event handler to call
        /// </summary>
        private object m_delFuncHandler;

        /// <summary>
        /// This object is used to lock "m_bBeingExecuted" flag
        /// </summary>
        private object m_lockObj = new object();
	}
}
