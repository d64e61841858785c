using System;
using System.Collections.Specialized;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// This class is a collection for the sections and their settings
    /// from an INI file
    /// </summary>
    public sealed class INISections : NameObjectCollectionBase
    {

        #region private members

        /// <summary>
        /// The section AddSetting writes to; it is null until the first AddSection call.
        /// </summary>
        private INISection m_section;

        #endregion

        /// <summary>
        /// Constructor - this class can only be created by the INIFileHandler
        /// </summary>
        internal INISections()
        {
        }

        /// <summary>
        /// Adds a new seciton to the collection
        /// </summary>
        /// <param name="name">The name of the new section to be added</param>
        /// <returns>The new section</returns>
        public INISection AddSection(String name)
        {
            // When the name exists, the new instance is discarded and the existing section becomes
            // current.
            m_section = new INISection(name);
            INISection existingSection = (INISection) BaseGet(name);
            if (existingSection == null)
            {
                BaseAdd(name, m_section);
            }
            else
            {
                m_section = existingSection;
            }
            return m_section;
        }

        /// <summary>
        /// Adds a setting to the section on top of the stack
        /// </summary>
        /// <param name="name">The setting name to be added</param>
        /// <param name="value">The setting value</param>
        public void AddSetting(String name, String value)
        {
            // Throws NullReferenceException if called before any AddSection.
            m_section.AddSetting(name, value);
        }

        /// <summary>
        /// Returns a section of the collection based on its name
        /// </summary>
        /// <param name="name">The name of the section to be retrieved from the collection</param>
        /// <returns>The associated section</returns>
        public INISection Section(String name)
        {
            // Returns null for an unknown name; lookup is case-insensitive.
            return (INISection) BaseGet(name);
        }

        /// <summary>
        /// Returns a section of the collection based on its numeric index
        /// </summary>
        /// <param name="index">The index of the section to be retrieved from the collection</param>
        /// <returns>The associated section</returns>
        public INISection Section(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside the collection.
            return (INISection) BaseGet(index);
        }
    }
}
