using System.Collections.Generic;


namespace ValdeZa.SpeechExec.Core.KeyValueStorage
{
    /// <summary>
    /// Defines a Xml key-value storage
    /// </summary>
    public interface IKeyValueXmlStore
    {
        /// <summary>
        /// Replaces the store's content with the pairs parsed from the XML.
        /// </summary>
        void LoadFromXmlContent(string xmlContent);

        /// <summary>
        /// Gives back the same XML form that LoadFromXmlContent reads.
        /// </summary>
        string GetAsXmlContent();

        /// <summary>
        /// Adds a new key-value pair to the store.
        /// </summary>
        /// <param name="key">Must be a valid XML tag name (e.g. no empty strings, no tags starting with numbers etc.)</param>
        /// <param name="value">May not contain any control characters such as \r\n\t, etc..</param>
        /// <exception cref="KeyAlreadyExistsException"></exception>
        void Add(string key, string value);

        /// <summary>
        /// Gets the value for a key or <code>null</code> if the key is unknown.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        string Get(string key);

        /// <summary>
        /// Combines Exist and Get.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value">Only guaranteed to be valid if return result is true</param>
        /// <returns></returns>
        bool TryGet(string key, out string value);


        /// <summary>
        /// Flat copy of all key-value pairs.
        /// </summary>
        Dictionary<string, string> ToDictionary();


        /// <summary>
        /// Sets the value for a key overriding any existing value.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <exception cref="KeyUnknownException"></exception>
        void Set(string key, string value);
    }
}
