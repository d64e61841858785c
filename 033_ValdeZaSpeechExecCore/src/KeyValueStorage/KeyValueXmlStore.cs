using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml.XPath;

namespace ValdeZa.SpeechExec.Core.KeyValueStorage
{
    public class KeyValueXmlStore : IKeyValueXmlStore
    {
        private DSKEYVALUE m_DS = new DSKEYVALUE();

        // This method expects the complete data, e.g. read from a file.
        public void LoadFromXmlContent(string xmlContent)
        {
            // ReadXml merges into the rows already held, so the earlier entries are cleared first.
            m_DS.Clear();
            m_DS.ReadXml(new MemoryStream(Encoding.Unicode.GetBytes(xmlContent)));
        }

        public string GetAsXmlContent()
        {
            return m_DS.GetXml();
        }

        // Add a string key with its corresponding value.
        // To assign a mapping key --> value even when OldValue exists instead, use Set()
        public void Add(string key, string value)
        {
            ValidateKeyWithException(key);
            // An existing key is rejected, so no duplicate rows are stored.
            string existing;
            if (TryGet(key, out existing))
                throw new ArgumentException("KeyValueXmlStore: key already exists!", "key");
            m_DS.T.AddTRow(key, value);
        }

        void ValidateKeyWithException(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                // An empty key also raises ArgumentNullException, not ArgumentException.
                throw new ArgumentNullException("key");
            }
        }

        // Get the value corresponding to the given key.
        // Note: If its key is not found, the function returns null.
        public string Get(string key)
        {
            ValidateKeyWithException(key);
            DSKEYVALUE.TRow kvs = m_DS.T.FirstOrDefault(r => r.KEY.Equals(key, StringComparison.InvariantCultureIgnoreCase));
            if (kvs == null)
                return null;
            return kvs.VALUE;
        }

        // Try to get the value corresponding to the given key.
        // Returns False if the key is not found.
        public bool TryGet(string key, out string value)
        {
            ValidateKeyWithException(key);
            DSKEYVALUE.TRow kvs = m_DS.T.FirstOrDefault(r => r.KEY.Equals(key, StringComparison.InvariantCultureIgnoreCase));
            // On a miss the out value is null, so callers should test the return value.
            value = kvs != null ? kvs.VALUE : null;
            return (kvs != null);
        }

        // Create a Dictionary from the current key-value data.
        // Meant to make reading of this data more readily available.
        // Note.
        // Instead of accessing this Dictionary, for changing the data use the class functions.
        public Dictionary<string, string> ToDictionary()
        {
            Dictionary<string, string> kvp = new Dictionary<string, string>();
            foreach (DSKEYVALUE.TRow row in m_DS.T)
            {
                // This dictionary compares keys case-sensitively, unlike the store's lookups. Keys
                // that differ only in case become separate entries, and exactly equal keys make
                // Add throw ArgumentException.
                kvp.Add(row.KEY, row.VALUE);
            }
            return kvp;
        }

        // Assign a value to a key.
        // If the key already exists, its OldValue will be replaced by the new one.
        // Otherwise if the key does not exist then it will added with the given value.
        public void Set(string key, string value)
        {
            // No key check is needed before the lookup, since a null or empty key matches no row
            // and Add then raises the ArgumentNullException.
            DSKEYVALUE.TRow kvs = m_DS.T.FirstOrDefault(r => r.KEY.Equals(key, StringComparison.InvariantCultureIgnoreCase));
            if (kvs != null)
            {
                kvs.VALUE = value;
            }
            else
            {
                this.Add(key, value);
            }
        }
    }
}
