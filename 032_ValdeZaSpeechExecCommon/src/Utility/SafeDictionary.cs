using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

// Resharper disable once CheckNamespace
namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// A framework class with embedded threadsafe functionality
    /// </summary>
    [SuppressMessage( "Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix" )]
    public class SafeDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// We need the underlying class object to do the actual work: 
        /// </summary>
        private Dictionary<TKey, TValue> dict = null;

        /// <summary>
        /// Callers that enumerate or combine several calls must lock on this same object, since the
        /// members lock only for their own call.
        /// </summary>
        public object SyncRoot => syncRoot;

        /// <summary>
        /// This readonly object is used to lock access to the dict variable
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// A constructor wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public SafeDictionary()
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "SafeDictionary");
            dict = new Dictionary<TKey, TValue>();
        }

        /// <summary>
        /// A constructor wrapper for the underlying dictionary with specified size. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public SafeDictionary(int capacity)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "SafeDictionary", "{0}", capacity);
            dict = new Dictionary<TKey, TValue>(capacity);
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "Add");
            lock (syncRoot)
            {
                dict.Add(key, value);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public virtual void AddRange(SafeDictionary<TKey, TValue> valuesToAdd)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "AddRange");
            lock (syncRoot)
            {
                // Lock is reentrant, so calling Add inside the held lock does not deadlock; the
                // source dictionary is enumerated without its own lock. A duplicate key throws
                // partway, leaving earlier pairs added.
                foreach (KeyValuePair<TKey, TValue> pair in valuesToAdd)
                {
                    Add(pair.Key, pair.Value);
                }
            }
        }
        
        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public void CopyValues(TValue[] into, int index)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "CopyValues", "{0}", index);
            lock (syncRoot)
            {
                dict.Values.CopyTo(into, index);
            }
        }

        public TValue[] ValuesInArray
        {
            get
            {
                lock (syncRoot)
                {
                    // Count and the copy run under one lock, so the array length matches the
                    // number of values copied.
                    var arr = new TValue[Count];
                    CopyValues(arr, 0);
                    return arr;
                }
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public void CopyKeys(TKey[] into, int index)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "CopyKeys", "{0}", index);
            lock (syncRoot)
            {
                dict.Keys.CopyTo(into, index);
            }
        }
        
        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public TKey[] KeysInArray
        {
            get
            {
                lock (syncRoot)
                {
                    // Same pattern as ValuesInArray: sizing and copying happen under one lock so
                    // no writer can change the count between them.
                    var arr = new TKey[Count];
                    CopyKeys(arr, 0);
                    return arr;
                }
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public bool ContainsKey(TKey key)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "ContainsKey");
            //  Reads take the lock too, since writers may change the dictionary concurrently
            lock (syncRoot)
            {
                return dict.ContainsKey(key);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                lock (syncRoot)
                {
                    // The returned collection is a live view of the dictionary; enumerating it
                    // after the lock is released is not protected.
                    return dict.Keys;
                }
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public bool Remove(TKey key)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "Remove");
            lock (syncRoot)
            {
                return dict.Remove(key);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "TryGetValue");
            lock (syncRoot)
            {
                return dict.TryGetValue(key, out value);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public ICollection<TValue> Values
        {
            get
            {
                lock (syncRoot)
                {
                    // Also a live view; take ValuesInArray for a snapshot.
                    return dict.Values;
                }
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public TValue this[TKey key]
        {
            // Unlike Dictionary, a missing key returns default(TValue) instead of throwing.
            get
            {
                //  The check and the read happen under one lock, so writers cannot interleave
                lock (syncRoot)
                {
                    if (dict.ContainsKey(key))
                    {
                        return dict[key];
                    }
                    else
                    {
                        return default( TValue );
                    }
                }
            }
            // Inserts or overwrites, so setting never throws on a new or existing key.
            set
            {
                lock (syncRoot)
                {
                    // The check and the write happen under one lock, so two writers cannot both
                    // see the key missing and both Add.
                    if (dict.ContainsKey(key))
                    {
                        dict[key] = value;
                    }
                    else
                    {
                        dict.Add(key, value);
                    }
                }
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "Add");
            lock (syncRoot)
            {
                ((IDictionary<TKey, TValue>)dict).Add(item);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public void Clear()
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "Clear");
            lock (syncRoot)
            {
                dict.Clear();
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "Contains");
            lock (syncRoot)
            {
                return ( (IDictionary<TKey, TValue>)dict).Contains(item);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "CopyTo", "{0}", arrayIndex);
            lock (syncRoot)
            {
                ((IDictionary<TKey, TValue>) dict).CopyTo(array, arrayIndex);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public int Count
        {
            //  This method does not alter the underlying object, therefore the lock is redundant
            get {return dict.Count;}
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public bool IsReadOnly
        {
            // Always false; every mutating member is supported.
            get { return false; }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "Remove");
            lock (syncRoot)
            {
                return ((IDictionary<TKey, TValue>)dict).Remove(item);
            }
        }

        /// <summary>
        /// A method wrapper for the underlying dictionary. Nothing too complex, but kept here for simplicity.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            Trace.LogEnter("SafeDictionary<TKey, TValue>", "GetEnumerator");
            //  This method does not alter the underlying object, therefore the lock is redundant
            return ((IDictionary<TKey, TValue>)dict).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            //  This method does not alter the underlying object, therefore the lock is redundant
            return ((IEnumerable)dict).GetEnumerator();
        }
    }
}
