/*
 * Holds one speech profile as read-only values set once in a constructor. Equals(DragonProfile)
 * backs both operators and ignores OfflineDictationSource, so profiles differing only there count
 * as equal. IsEmpty and IsRoamingProfile classify a profile from the same fields.
 */
using System;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    public class DragonProfile
    {
        private string _userName;
        private  string _topic;
        private string _roamingFolderPath;
        /// <summary>
        /// -1 marks an unset source, which IsEmpty checks for.
        /// </summary>
        private int _dictationSource = -1;
        private int _offlineDictationSource = -1;

        public DragonProfile()
            : this("", "", -1,-1, "")
        {
            Trace.LogEnter("DragonProfile", "DragonProfile");
        }

        public DragonProfile(string userName, string topic, int dictationSource, int offlineDictationSource, string roamingFolderPath)
        {
            Trace.LogEnter("DragonProfile", "DragonProfile", "{0}, {1}, {2}, {3}, {4}", userName, topic, dictationSource, offlineDictationSource, roamingFolderPath);
            _userName = userName;
            _topic = topic;
            _dictationSource = dictationSource;
            _offlineDictationSource = offlineDictationSource;
            _roamingFolderPath = roamingFolderPath;
        }
#region Overrides
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            DragonProfile p = obj as DragonProfile;
            // Casting to object tests for null without invoking the overloaded == operator.
            if ((object)p == null)
                return false;
            return Equals(p);
        }
        
        public bool Equals(DragonProfile p)
        {
            if ((object)p == null)
                return false;
            // User name is matched ignoring case, topic and dictation source exactly, and the
            // roaming path through DirectoryHelper.dirCompareByPath.
            return  String.Compare(UserName, p.UserName, true) == 0 && Topic == p.Topic && DictationSource == p.DictationSource && DirectoryHelper.dirCompareByPath(RoamingFolderPath, p.RoamingFolderPath);
        }
       
        public override int GetHashCode()
        {
            // The case-insensitive hash lets user names differing only in case hash alike, as
            // Equals requires; null strings hash as empty, and the roaming path is left out.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(_userName ?? "") ^ (_topic ?? "").GetHashCode() ^ _dictationSource.GetHashCode();    
        }

        public static Boolean operator == (DragonProfile a, DragonProfile b)
        {
            // If both are null, return true; if only the left one is null, return false.
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

       public static Boolean operator != (DragonProfile a, DragonProfile b)
       {
            return !(a == b);
       } 

        #endregion
        public bool IsEmpty
        {
            get
            {
                // Only these three fields decide emptiness; name "a", topic "b", source 0 is not
                // empty even with no roaming path.
                if (String.IsNullOrEmpty(UserName) || String.IsNullOrEmpty(Topic) || DictationSource == -1)
                    return true;
                return false;
            }
        }
       
        public int DictationSource
        {
            get { return _dictationSource; }
        }
        
        public int OfflineDictationSource
        {
            get { return _offlineDictationSource; }
        }

        public string Topic
        {
            get { return _topic; }
        }

        public string UserName
        {
            get { return _userName; }
        }

        public string RoamingFolderPath
        {
            get { return _roamingFolderPath; }
        }

        public bool IsRoamingProfile
        {
            get { return (!String.IsNullOrEmpty(RoamingFolderPath));}
        }

    }
}
