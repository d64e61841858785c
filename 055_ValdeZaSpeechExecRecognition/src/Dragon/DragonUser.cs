/*
 * Holds a named user together with that user's topic and dictation-source lists, dirty flags and
 * two flags for whether each list has been queried. Static helpers find users by name, ignoring
 * case with the invariant culture, or list their names. Setting IsDirty to true also marks every
 * topic and dictation source the user holds at that moment as dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    public sealed class DragonUser : IComparable
    {
        public DragonUser(string userName)
        {
            Trace.LogEnter("DragonUser", "DragonUser", "{0}", userName);
            Name = userName;
            // Both lists start empty and have private setters, so callers change their contents
            // but never replace them.
            _userTopics = new List<DragonTopic>();
            _userSources = new List<DictationSource>();
        }

        public override string ToString()
        {
            return _name;
        }

        public override int GetHashCode()
        {
            return _name.GetHashCode();
        }

        /// <summary>
        /// Unlike the topic lookup, this ignores case: looking up "JOHN" finds "john". It returns
        /// the first match in list order, or -1.
        /// </summary>
        public static int IndexOf(List<DragonUser> users, string userName)
        {
            Trace.LogEnter("DragonUser", "IndexOf", "{0}", userName);
            for (var i = 0; i < users.Count; i++)
                if (String.Equals(users[i].Name, userName, StringComparison.InvariantCultureIgnoreCase))
                    return i;
            return -1;
        }

        public static int IndexOf(BindingList<DragonUser> users, string userName)
        {
            Trace.LogEnter("DragonUser", "IndexOf", "{0}", userName);
            for (var i = 0; i < users.Count; i++)
                if (String.Equals(users[i].Name, userName, StringComparison.InvariantCultureIgnoreCase))
                    return i;
            return -1;
        }

        public static DragonUser GetDragonUserByName(List<DragonUser> users, string userName)
        {
            Trace.LogEnter("DragonUser", "GetDragonUserByName", "{0}", userName);
            var id = IndexOf(users, userName);
            // Returns null when no user matches.
            return id == -1 ? null : users[id];
        }

        public static List<string> GetUserNames(List<DragonUser> users)
        {
            Trace.LogEnter("DragonUser", "GetUserNames");
            var list = new List<string>();
            foreach (var user in users)
                list.Add(user.Name);
            return list;
        }

        /// <summary>
        /// ToLower uses the current culture, then Trim removes outer whitespace; " Anna " becomes
        /// "anna". The result is used for comparison, not display.
        /// </summary>
        public static List<string> GetUserNamesTrimmedAndLowered(List<DragonUser> users)
        {
            Trace.LogEnter("DragonUser", "GetUserNamesTrimmedAndLowered");
            var list = new List<string>();
            foreach (var user in users)
                list.Add(user.Name.ToLower().Trim());
            return list;
        }

        public static List<string> GetUserNames(BindingList<DragonUser> users)
        {
            Trace.LogEnter("DragonUser", "GetUserNames");
            var list = new List<string>();
            foreach (var user in users)
                list.Add(user.Name);
            return list;
        }



        private string _name = string.Empty;
        private bool _isDirty;
        /// <summary>
        /// Neither query flag is read by this class; they are set and read from outside.
        /// </summary>
        private bool _isTopicsQueried;
        private bool _isDictationSourcesQueried;

        private List<DragonTopic> _userTopics;
        private List<DictationSource> _userSources;

        public bool IsTopicsQueried { get { return _isTopicsQueried; } set { _isTopicsQueried = value; } }
        public bool IsDictationSourcesQueried { get { return _isDictationSourcesQueried; } set { _isDictationSourcesQueried = value; } }
        public string Name { get { return _name; } private set { _name = value; } }
        /// <summary>
        /// Setting true cascades to topics and dictation sources; setting false clears only the
        /// user's own flag and leaves theirs unchanged.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                if (value)                           // mark all topics and dictation sources as dirty
                {
                    // Only items already in the lists are marked; ones added later keep their own
                    // flag.
                    Topics.ForEach(x => x.IsDirty = true);
                    DictationSources.ForEach(x => x.IsDirty = true);
                }
            }
        }

        public List<DragonTopic> Topics { get { return _userTopics; } private set { _userTopics = value; } }
        public List<DictationSource> DictationSources { get { return _userSources; } private set { _userSources = value; } }

        /// <summary>
        /// obj must be a DragonUser; users are sorted by name, ignoring case.
        /// </summary>
        public int CompareTo(object obj)
        {
            return String.Compare(Name, (obj as DragonUser).Name, true);
        }
    }
}
