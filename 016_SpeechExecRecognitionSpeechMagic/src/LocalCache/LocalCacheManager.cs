using System;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechMagic.InterActive.DataSync;

namespace SpeechExec.Recognition.SpeechMagic.LocalCache
{
    /// <summary>
    /// The local cache of SpeechMagic users and ConTexts that the data synchronization fills and the
    /// sessions recognize with; by default under the user's local application data.
    /// </summary>
    public class LocalCacheManager
    {
        private static string _localCacheDir;

        public static string LocalCacheDir
        {
            get
            {
                return _localCacheDir ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                      "SpeechExec", "SpeechMagic", "LocalCache");
            }
            set { _localCacheDir = value; }
        }

        public static string LocalCacheConnectionString
        {
            get { return "Data Source=" + Path.Combine(LocalCacheDir, "LocalCache.sdf"); }
        }

        /// <summary>
        /// The ConTexts synchronized into the local cache, with their languages.
        /// </summary>
        public virtual Context[] GetAvailableContexts()
        {
            Trace.LogEnter(nameof(LocalCacheManager), nameof(GetAvailableContexts));

            IClient client = ObjectFactory.GetInstance<IClient, Client>();
            client.OpenForCache(new string[0], LocalCacheDir, LocalCacheConnectionString);
            try
            {
                return client.GetContexts(true)
                    .Select(x => new Context(x, (LanguageId)Enum.Parse(typeof(LanguageId), client.GetContextLanguage(x, true), true)))
                    .ToArray();
            }
            finally
            {
                client.Close();
            }
        }
    }
}
