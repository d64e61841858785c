using System;
using System.IO;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// This class handles an INI file
    /// </summary>
    public sealed class INIFileHandler
    {
        /// <summary>
        /// Remembered by ReadFile and used as the target of WriteINIFile.
        /// </summary>
        private String m_filename;
        private INISections m_sections = new INISections();
        /// <summary>
        /// Lines are split and joined with the platform line break, so a file using other line
        /// breaks reads as one long line.
        /// </summary>
        private String newLine = Environment.NewLine;

        internal INIFileHandler()
        {
        }

        /// <summary>
        /// This contructor calls the ReadFile method
        /// </summary>
        /// <param name="strINIFile">The INI file to be opened and read</param>
        public INIFileHandler(string strINIFile)
        {
            // The result of ReadFile is dropped; a failed read leaves whatever sections were
            // parsed before the error.
            ReadFile(strINIFile);
        }

        /// <summary>
        /// This method returns the collection of in memory INI sections sections
        /// </summary>
        /// <returns>An INISections collection</returns>
        public INISections GetSections()
        {
            return m_sections;
        }

        /// <summary>
        /// Gets a defined INI section based on its name
        /// </summary>
        /// <param name="name">The name of the section</param>
        /// <returns>An INISection</returns>
        public INISection GetSection(String name)
        {
            // Returns null rather than the empty placeholder when no section has that name.
            INISection sect = new INISection(String.Empty);
            try
            {
                sect = m_sections.Section(name);
            }
            catch
            {
            }
            if(sect != null)
            {
                return sect;
            }
            return null;
        }

        /// <summary>
        /// Gets a defined INI section based on its numerical index
        /// </summary>
        /// <param name="index">The index of in memory INI sections sections</param>
        /// <returns>An INISection</returns>
        public INISection GetSection(int index)
        {
            // Unlike the name overload, an out-of-range index yields an empty unnamed section,
            // never null.
            INISection sect = new INISection(String.Empty);
            try
            {
                sect = m_sections.Section(index);
            }
            catch
            {
            }
            if(sect != null)
            {
                return sect;
            }
            return new INISection(String.Empty);
        }

        /// <summary>
        /// This method opens an INI file and reads the sections/settings into
        /// an in memory collection
        /// </summary>
        /// <param name="strINIFile">The INI file to be opened</param>
        /// <returns>True if the file is successfully read or False if there is an error</returns>
        public Boolean ReadFile(String strINIFile)
        {
            Boolean bRC = false;
            try
            {
                m_filename = strINIFile;
                StreamReader oStreamReader = File.OpenText(strINIFile);
                String strAll = oStreamReader.ReadToEnd();
                String currentSection = string.Empty;
                String currentSetting;
                String currentValue = string.Empty;
                // Comment lines must begin with ";" in the first column; indented comments are
                // parsed as settings.
                String[] arrStrLines = strAll.Split(new String[] { newLine }, StringSplitOptions.None); //uses the line break string defined by the current runtime environment
                oStreamReader.Close();
                oStreamReader = null;

                // examine each line for []=
                for(int j = 0;j < arrStrLines.Length;j++)
                {

                    // ignore blank lines or comment lines
                    if(arrStrLines[j].Trim().Length > 0 && !arrStrLines[j].StartsWith(";"))
                    {

                        // get section name, strip [] and add to Collection
                        if(arrStrLines[j].ToUpper().StartsWith("["))
                        {
                            // Assumes the line ends with "]"; trailing spaces after the bracket
                            // become part of the name.
                            currentSection = arrStrLines[j].Substring(1, arrStrLines[j].Length - 2);
                            // A repeated section name merges into the existing section instead of
                            // adding a second one.
                            m_sections.AddSection(currentSection);
                        }

                        // extract setting name/value and add to settings collection
                        // for the current section
                        else if(currentSection.Length > 0)
                        {
                            // A line without "=" throws here and aborts the whole read; the value
                            // keeps everything after the first "=".
                            String[] arrStrItems = arrStrLines[j].Split(new char[] { '=' }, 2);
                            currentSetting = arrStrItems[0].ToString().Trim();
                            currentValue = arrStrItems[1].ToString().Trim();
                            // Goes to the most recently added section; a repeated key keeps only
                            // its last value.
                            m_sections.AddSetting(currentSetting, currentValue);
                        }
                    } //if - line not blank or a comment
                } // for - loop through each line
                bRC = true;
            }           
            catch(Exception)
            {
                // Any parse or IO error is reported only through the return value.
                bRC = false;
            }
            return bRC;
        }

        /// <summary>
        /// This method writes the in memory INI sections and their settings
        /// to the currently opened INI file
        /// </summary>
        /// <returns>True if the save is successful or False if there is an error</returns>
        public Boolean WriteINIFile()
        {
            Boolean bRC = false;
            try
            {
                String strSave = this.ToString();
                // An empty in-memory set is never written, so the file keeps its old content and
                // false is returned.
                if(strSave != null && strSave.Length > 0)
                {
                    // FileMode.Create truncates the existing file before writing.
                    var oStream = new FileStream(m_filename, FileMode.Create, FileAccess.Write);
                    var oWrtr = new StreamWriter(oStream);
                    oWrtr.Write(strSave);
                    oWrtr.Flush();
                    oStream.Flush();
                    oStream.Close();
                    bRC = true;
                }
                else
                {
                    bRC = false;
                }
            }
            catch(Exception)
            {
                bRC = false;
            }
            return bRC;
        }

        /// <summary>
        /// Not IDisposable; after this call GetSections returns null and ToString yields an empty
        /// string.
        /// </summary>
        public void Dispose()
        {
            //Dispose of collection objects
            if(m_sections != null)
                m_sections = null;
        }// Dispose

        public override String ToString()
        {
            String strOut = String.Empty;
            try
            {
                String Sections = String.Empty;

                // write in memory INI data to string and then save to file
                for(int i = 0;i < m_sections.Count;i++)
                {
                    Sections = Sections + "[" + m_sections.Section(i).Name + "]" + newLine;
                    for(int j = 0;j < m_sections.Section(i).Settings.Count;j++)
                    {
                        String strValue = m_sections.Section(i).Settings[j];
                        String strKey = m_sections.Section(i).Keys(j);
                        Sections = Sections + strKey + "=" + strValue + newLine;
                    }
                    // Puts a blank line between sections; Trim below drops the final one.
                    Sections = Sections + String.Empty + newLine;
                }
                // Trimming also strips leading whitespace of the first section and trailing
                // whitespace of the last value.
                strOut = Sections.Trim();
            }
           
            catch(Exception)
            {
                strOut = String.Empty;
            }
            return strOut;
        }
    }
}
