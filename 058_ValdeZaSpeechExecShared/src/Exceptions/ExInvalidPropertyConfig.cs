/*
 * Exception for a faulty property configuration that can carry the names of missing tags and the
 * path of the corrupt configuration file. Each constructor reaches Init, either directly or
 * through the (message, slMissingTags) constructor, so HResult is SPX_E_INVALIDFILE, the same code
 * ExInvalidFile reports. ToString lists the missing tags but not the file path.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExInvalidPropertyConfig.
    /// </summary>
    public class ExInvalidPropertyConfig : ExecBaseException
    {
        /// <summary>
        /// Null unless a constructor with slMissingTags is used. MissingTags returns this same
        /// array, not a copy.
        /// </summary>
        protected string[] m_slMissingTags;

        /// <summary>
        /// Starts as an empty string; only the three-argument constructor that takes a file spec
        /// replaces it.
        /// </summary>
        protected string m_sCorruptDictPropConfigFileSpec = "";

        public ExInvalidPropertyConfig() : base("InvalidPropertyConfigException") { Init(); }
        public ExInvalidPropertyConfig(string message) : base(message) { Init(); }
        public ExInvalidPropertyConfig(string message, Exception innerException) : base(message, innerException) { Init(); }
        public ExInvalidPropertyConfig(string message, string[] slMissingTags)
            : base(message)
        {
            Init();
            m_slMissingTags = slMissingTags;
        }
        /// <summary>
        /// Chains to the two-argument constructor, which runs Init and stores the tags before the
        /// file spec is set here.
        /// </summary>
        public ExInvalidPropertyConfig(string message,
                                       string[] slMissingTags,
                                       string sCorruptDictPropConfigFileSpec) : this(message,slMissingTags)
        {
            m_sCorruptDictPropConfigFileSpec = sCorruptDictPropConfigFileSpec;
        }
        public ExInvalidPropertyConfig(string message, string[] slMissingTags, Exception innerException)
            : base(message, innerException)
        {
            Init();
            m_slMissingTags = slMissingTags;
        }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_INVALIDFILE);
        }

        public virtual string[] MissingTags
        {
            get { return m_slMissingTags; }
        }

        public virtual string CorruptDictPropConfigFileSpec
        {
            get { return m_sCorruptDictPropConfigFileSpec; }
        }

        override public String ToString()
        {
            String message = this.GetType().FullName + ": " + this.Message;
            if (m_slMissingTags != null)
            {
                message += Environment.NewLine;
                message += "Missing property info: (";
                // Tags are joined with ", " inside parentheses. For example, {"Author", "Length"}
                // gives "Missing property info: (Author, Length)", and an empty array gives "()".
                for (int i = 0; i < m_slMissingTags.Length; i++)
                {
                    if (i > 0)
                        message += ", ";
                    message += m_slMissingTags[i];
                }
                message += ")";
            }
            if (this.InnerException != null)
            {
                message += Environment.NewLine;
                message = message + " ---> " + this.InnerException.ToString();
            }

            if (this.StackTrace != null)
                message = message + Environment.NewLine + this.StackTrace;

            return message;
        }
    }
}
