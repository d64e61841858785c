using System;
using System.Collections.Specialized;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// This class represents a section in an INI file
    /// </summary>
    public sealed class INISection
    {
        #region Private members

        /// <summary>
        /// NameValueCollection keys are case-insensitive by default, so "SEDict" and "sedict" are
        /// the same setting.
        /// </summary>
        private NameValueCollection m_colSettings = new NameValueCollection();

        private String m_strSectionName = String.Empty;

        #endregion

        /// <summary>
        /// Constructor which takes the name of the section as a parameter
        /// </summary>
        /// <param name="name">The name of the section</param>
        public INISection(String name)
        {
            m_strSectionName = name;
        }

        /// <summary>
        /// Adds a setting to the section
        /// </summary>
        public void AddSetting(String name, String value)
        {
            // Set replaces an existing value rather than appending a second one.
            m_colSettings.Set(name, value);
        }

        /// <summary>
        /// Removes a setting from the section
        /// </summary>
        public void RemoveSetting(String name)
        {
            m_colSettings.Remove(name);
        }

        /// <summary>
        /// Gets the value of the setting based on the key name
        /// </summary>
        /// <param name="name">The key's name</param>
        /// <returns>The key's value</returns>
        public String Setting(String name)
        {
            // A missing key returns an empty string, never null, unlike reading through Settings
            // directly.
            String strResult = String.Empty;
            try
            {
                strResult = m_colSettings[name];
            }
            catch(Exception)
            {
                strResult = String.Empty;
            }
            if(strResult != null)
            {
                return strResult;
            }
            return String.Empty;
        }

        /// <summary>
        /// Retrieves a value based on its index in the internal collection
        /// </summary>
        /// <param name="index">Numeric index of the setting</param>
        /// <returns>The key's value</returns>
        public String Setting(int index)
        {
            // An out-of-range index returns an empty string instead of throwing.
            String strResult = String.Empty;

            try
            {
                strResult = m_colSettings[index];
            }
            catch(Exception)
            {
                strResult = String.Empty;
            }
            return strResult;
        }

        /// <summary>
        /// Retrieves a key name by its numeric index in the collection
        /// </summary>
        /// <param name="index">The key's numeric index in the collection</param>
        /// <returns>The name of the key</returns>
        public String Keys(int index)
        {
            String strResult = String.Empty;

            try
            {
                // A null key stored in the collection is returned as an empty string.
                strResult = m_colSettings.GetKey(index);
            }
            catch(Exception)
            {
                strResult = String.Empty;
            }
            if(strResult != null)
            {
                return strResult;
            } 
            return String.Empty;
        }

        /// <summary>
        /// Releases the name-value collection of the section
        /// </summary>
        public void Dispose()
        {
            // Any later access through Settings returns null.
            if(m_colSettings != null)
                m_colSettings = null;
        }

        /// <summary>
        /// Gets the collection of settings associated with the section
        /// </summary>
        /// <returns>A NamevalueCollection of settings</returns>
        public NameValueCollection Settings
        {
            // Returns the live collection; changes through it are what WriteINIFile saves.
            get { return m_colSettings; }
        }

        /// <summary>
        /// Gets the name of the section
        /// </summary>
        /// <returns>A String containing the name of the section</returns>
        public String Name
        {
            get { return m_strSectionName; }
        }
    }
}
