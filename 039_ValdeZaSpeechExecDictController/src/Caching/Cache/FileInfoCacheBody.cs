using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.DictController.Caching.Cache
{
    /// <summary>
    /// The cached dictation property values of one dictation, as identifier and string value.
    /// </summary>
    [Serializable]
    internal class FileInfoCacheBody
    {
        private readonly Dictionary<string, string> m_properties = new Dictionary<string, string>();

        internal Dictionary<string, string> Properties
        {
            get { return m_properties; }
        }
    }
}
