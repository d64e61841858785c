// Stand-in for the Dragon NaturallySpeaking engine process (natspeak) behind the DNSTools interop: its state is kept
// in one folder (DRAGON_STANDIN_ROOT, else <temp>/DragonStandIn). A user profile is <speaker directory>/<name>/
// with speaker.ini (language, dictation sources, trained sources, version) and one folder per topic holding
// vocabulary.txt (one word a line: written form, optionally a tab and the spoken form). engine.ini keeps the
// roaming settings, network directories and other engine settings (selectuser: the user profile the "select user"
// dialog opens; none: the dialog is cancelled).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DNSTools
{
    public class DragonStandInState
    {
        private static readonly object _lock = new object();
        private static DragonStandInState _current;

        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("DRAGON_STANDIN_ROOT");
                return string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "DragonStandIn") : root;
            }
        }

        /// <summary>The engine's state, shared by all its COM objects, as the one engine process is.</summary>
        public static DragonStandInState Current
        {
            get
            {
                lock (_lock)
                {
                    if (_current == null || _current.RootPath != Root)
                    {
                        _current = new DragonStandInState(Root);
                    }
                    return _current;
                }
            }
        }

        private DragonStandInState(string root)
        {
            RootPath = root;
            DefaultSpeakerDirectory = Path.Combine(root, "Users");
            Directory.CreateDirectory(DefaultSpeakerDirectory);
            SpeakerDirectory = DefaultSpeakerDirectory;
            Speaker = "";
            Topic = "";
            RoamingDirectories = new List<DgnNetworkDirectoryClass>();
            Options = new Dictionary<string, object>();
            Load();
        }

        public string RootPath { get; private set; }
        public string DefaultSpeakerDirectory { get; private set; }
        public string SpeakerDirectory { get; set; }
        public string Speaker { get; set; }
        public string Topic { get; set; }
        public DgnDictationSourceConstants DictationSource { get; set; }
        public bool SpeakerModified { get; set; }
        internal List<DgnNetworkDirectoryClass> RoamingDirectories { get; private set; }
        internal Dictionary<string, object> Options { get; private set; }

        public string SpeakerPath { get { return Path.Combine(SpeakerDirectory, Speaker); } }

        private string EngineIni { get { return Path.Combine(RootPath, "engine.ini"); } }

        private void Load()
        {
            foreach (var pair in Ini.Read(EngineIni))
            {
                if (pair.Key.StartsWith("roamingdir."))
                {
                    string[] parts = pair.Value.Split('|');
                    RoamingDirectories.Add(new DgnNetworkDirectoryClass { DisplayName = parts[0], Location = parts.Length > 1 ? parts[1] : "" });
                }
                else
                {
                    Options[pair.Key] = pair.Value;
                }
            }
        }

        internal void Save()
        {
            var values = Options.Where(x => x.Value != null).ToDictionary(x => x.Key, x => Convert.ToString(x.Value));
            int i = 0;
            foreach (var directory in RoamingDirectories)
            {
                values["roamingdir." + i++] = directory.DisplayName + "|" + directory.Location;
            }
            Ini.Write(EngineIni, values);
        }

        /// <summary>Sets an engine setting of engine.ini, e.g. selectuser (the user the "select user" dialog opens).</summary>
        public void SetSetting(string key, string value)
        {
            Options[key] = value;
            Save();
        }

        /// <summary>Creates a user profile with one topic and one dictation source (for set-up and tests).</summary>
        public static void CreateSpeaker(string speakerDirectory, string name, string topic, DgnDictationSourceConstants source, DgnLanguageConstants language)
        {
            string folder = Path.Combine(speakerDirectory, name);
            Ini.Write(Path.Combine(folder, "speaker.ini"), new Dictionary<string, string>
            {
                { "language", ((int)language).ToString() },
                { "sources", ((int)source).ToString() },
                { "trained", "" },
            });
            Directory.CreateDirectory(Path.Combine(folder, topic));
            File.WriteAllText(Path.Combine(folder, topic, "vocabulary.txt"), "");
        }

        internal static bool IsSpeaker(string speakerPath)
        {
            return File.Exists(Path.Combine(speakerPath, "speaker.ini"));
        }

        internal static Dictionary<string, string> ReadSpeaker(string speakerPath)
        {
            if (!IsSpeaker(speakerPath))
            {
                throw new ArgumentException("Not a Dragon user profile: " + speakerPath);
            }
            return Ini.Read(Path.Combine(speakerPath, "speaker.ini"));
        }

        internal static void WriteSpeaker(string speakerPath, Dictionary<string, string> values)
        {
            Ini.Write(Path.Combine(speakerPath, "speaker.ini"), values);
        }

        internal static List<int> ReadInts(Dictionary<string, string> values, string key)
        {
            string value;
            return values.TryGetValue(key, out value)
                ? value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList()
                : new List<int>();
        }

        /// <summary>The vocabulary file of the open user's topic.</summary>
        public string VocabularyFile
        {
            get
            {
                if (string.IsNullOrEmpty(Speaker))
                {
                    throw new InvalidOperationException("No Dragon user profile is open.");
                }
                return Path.Combine(SpeakerPath, Topic, "vocabulary.txt");
            }
        }

        internal static class Ini
        {
            public static Dictionary<string, string> Read(string file)
            {
                var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0)
                        {
                            values[line.Substring(0, i)] = line.Substring(i + 1);
                        }
                    }
                }
                return values;
            }

            public static void Write(string file, Dictionary<string, string> values)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllLines(file, values.Select(x => x.Key + "=" + x.Value).ToArray());
            }
        }
    }
}
