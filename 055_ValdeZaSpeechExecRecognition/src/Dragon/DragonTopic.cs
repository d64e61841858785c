/*
 * Holds a named topic with a dirty flag, plus static helpers that find topics by name or list
 * their names. Name lookups compare exactly and case-sensitively, and return the first match or -1
 * (or null). CompareTo sorts names ignoring case.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    public sealed class DragonTopic : IComparable
    {
        public DragonTopic(string name)
        {
            Trace.LogEnter("DragonTopic", "DragonTopic", "{0}", name);
            Name = name;
        }

        /// <summary>
        /// Scans in list order. For example, with names "A", "b", "B", looking up "B" returns 2,
        /// not 1.
        /// </summary>
        public static int IndexOf(List<DragonTopic> items, string item)
        {
            Trace.LogEnter("DragonTopic", "IndexOf", "{0}", item);
            for (var i = 0; i < items.Count; i++)
                if (items[i].Name == item) 
                    return i;
            return -1;
        }

        /// <summary>
        /// Same scan as the List overload, for a BindingList.
        /// </summary>
        public static int IndexOf(BindingList<DragonTopic> items, string item)
        {
            Trace.LogEnter("DragonTopic", "IndexOf", "{0}", item);
            for (var i = 0; i < items.Count; i++)
                if (items[i].Name == item)
                    return i;
            return -1;
        }

        public static DragonTopic GetDragonTopicByName(List<DragonTopic> items, string item)
        {
            Trace.LogEnter("DragonTopic", "GetDragonTopicByName", "{0}", item);
            var id = IndexOf(items, item);
            // Returns null when nothing matches, so callers must check before use.
            return id == -1 ? null : items[id];
        }
        
        public static List<string> GetTopicNames(List<DragonTopic> items)
        {
            Trace.LogEnter("DragonTopic", "GetTopicNames");
            var list = new List<string>();
            foreach (var item in items)
                list.Add(item.Name);
            return list;
        }

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// Equals is not overridden, so equal hash codes do not make two topics equal.
        /// </summary>
        public override int GetHashCode()
        {
            return _name.GetHashCode();
        }



        private string _name = string.Empty;
        private bool _isDirty;

        public string Name { get { return _name; } private set { _name = value; } }
        public bool IsDirty { get { return _isDirty; } set { _isDirty = value; } }
        /// <summary>
        /// obj must be a DragonTopic; the comparison ignores case, so "abc" and "ABC" sort as
        /// equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            Trace.LogEnter("DragonTopic", "CompareTo");
            return String.Compare(Name, (obj as DragonTopic).Name, true);
        }
    }
}
