using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

// Resharper disable once CheckNamespace
namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// A framework class with embedded threadsafe functionality
    /// </summary>
    [SuppressMessage( "Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix" )]
    public class SafeList<T> : List<T>
    {
        /// <summary>
        /// Enumerating this list, and the inherited List members not hidden here, take no lock;
        /// callers must lock on this object for those.
        /// </summary>
        public object SyncRoot => syncRoot;

        /// <summary>
        /// This readonly object is used to lock access to the list
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// A constructor wrapper for the underlying list. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public SafeList()
        {
            Trace.LogEnter("SafeList<T>", "SafeList");
        }

        /// <summary>
        /// A constructor wrapper for the underlying list. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public SafeList(int capacity) : base(capacity)
        {
            Trace.LogEnter("SafeList<T>", "SafeList", "{0}", capacity);
        }

        /// <summary>
        /// A method wrapper for the underlying list. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public new void Add(T value)
        {
            Trace.LogEnter("SafeList<T>", "Add");
            lock (syncRoot)
            {
                base.Add(value);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying list. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public new void Clear()
        {
            Trace.LogEnter("SafeList<T>", "Clear");
            lock (syncRoot)
            {
                base.Clear();
            }
        }

        /// <summary>
        /// A method wrapper for the underlying list. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public new bool Contains(T value)
        {
            Trace.LogEnter("SafeList<T>", "Contains");
            //  Locked so the read does not overlap a concurrent change
            lock (syncRoot)
            {
                return base.Contains(value);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying list. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public new int IndexOf(T value)
        {
            Trace.LogEnter("SafeList<T>", "IndexOf");
            //  Locked so the read does not overlap a concurrent change
            lock (syncRoot)
            {
                return base.IndexOf(value);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying list. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public new void Insert(int index, T value)
        {
            Trace.LogEnter("SafeList<T>", "Insert", "{0}", index);
            lock (syncRoot)
            {
                base.Insert(index, value);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying list. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public new void Remove(T value)
        {
            Trace.LogEnter("SafeList<T>", "Remove");
            // Removes only the first matching element; a value not present leaves the list
            // unchanged.
            lock (syncRoot)
            {
                base.Remove(value);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying list. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public new void RemoveAt(int index)
        {
            Trace.LogEnter("SafeList<T>", "RemoveAt", "{0}", index);
            lock (syncRoot)
            {
                base.RemoveAt(index);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying list. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public new T this[int index]
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to Count - 1, as List
            // does.
            get
            {
                //  Locked so the read does not overlap a concurrent change
                lock (syncRoot)
                {
                    return base[index];
                }
            }
            set
            {
                // Replacing an element at an existing index only; the setter does not grow the
                // list.
                lock (syncRoot)
                {
                    base[index] = value;
                }
            }
        }
    }
}
