using System.IO;
using System.Collections.Generic;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Logging;
using ValdeZa.SpeechExec.Common.Utility; 

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Finds the user folders whose current profile looks like an engine profile.
    /// </summary>
    public class NonDragonProfileLister
    {
        public NonDragonProfileLister()
        {
            Trace.LogEnter("NonDragonProfileLister", "NonDragonProfileLister");
        }

        /// <summary>
        /// returns the list of users for which the users profile folder contains a dragon profile
        /// </summary>
        /// <param name="userPath">folder holding the user profile folders</param>
        /// <returns>names of the matching user profile folders</returns>
        public virtual List<string> GetUsersWithoutDragon(string userPath)
        {
            Trace.LogEnter("NonDragonProfileLister", "GetUsersWithoutDragon", "{0}", userPath);
            List<string> list = new List<string>();
            try
            {
                // A missing or unreadable userPath is caught below, and the method then returns
                // the users found so far.
                string[] arrayUserDirs = Directory.GetDirectories(userPath);
                byte[] buffer = new byte[1];
                // The version byte of the profile must be at least this value for the profile to
                // count.
                byte _DragonVersion = 53;   //55 for NS12, 54 fos NS11.5, 53 for NS11

                foreach (string sUserDir in arrayUserDirs)
                {
                    bool bDragonProfile = false;
                    string sSigPath = Path.Combine(sUserDir, @"current\voice\");
                    if (DirectoryHelper.directoryExists(sSigPath))
                    {
                        string[] findfiles = Directory.GetFiles(sSigPath, "*.sig");
                        if (findfiles != null && findfiles.Length != 0)
                        {
                            // Only the first .sig file found is checked. Its byte at offset 7 is
                            // compared with the minimum version.
                            using (FileStream fileStream = new FileStream(findfiles[0], FileMode.Open, FileAccess.Read))
                            {
                                fileStream.Position = 7;
                                // A file shorter than 8 bytes reads 0 bytes, so the profile is not
                                // counted.
                                if (fileStream.Read(buffer, 0, 1) == 1)
                                {
                                    if (buffer[0] >= _DragonVersion)//version of NaturallySpeaking must be at least 11
                                        bDragonProfile = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        //lets have backward compatibilty for the profiles created with the Dragon 9, 10 in which topics.ini is available and not the sig file
                        try
                        {
                            // Used only when the voice folder is missing. Any error in this check
                            // is ignored and the folder is not counted.
                            if (File.Exists(Path.Combine(sUserDir, @"current\topics.ini")))
                                bDragonProfile = true;//as the file exists, it should be dragon 9, 10 profile
                        }
                        catch
                        {
                        }
                    }
                    if (bDragonProfile)
                    {
                        // The folder name is returned whole, including any dots it contains.
                        list.Add(Path.GetFileName(sUserDir));
                    }
                }
            }
            catch (System.Exception ex)
            {
                Trace.LogError(ex);
            }
            return list;
        }

    }
}
