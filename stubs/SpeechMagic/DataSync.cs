// Stand-in for SpeechMagic.InterActive.DataSync, the data synchronization client of the SpeechMagic SDK:
// it copies users and ConTexts from the first reachable server folder (StandInStore) into a local cache folder
// and uploads dictations for adaptation, reporting progress in percent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SpeechMagic.InterActive.DataSync
{
    /// <summary>
    /// Client finds its server on every access through ServerFolder. That property takes the first
    /// entry of the list given to OpenForCache whose StandInStore folder exists, records it in
    /// Server, and throws if the client was never opened, has been closed, or no folder exists. So
    /// OpenForCache must run first; it also creates the cache folder. User queries read values from
    /// the user's INI file through StandInStore, and a missing "version" key gives -1;
    /// UploadInitialTraining raises the server version by one. SynchronizeUser copies the user
    /// file, then each listed ConText that exists on the server, reporting 0, 50 and 100. A
    /// registered dictation is a "&lt;jobId&gt;.registered" file that holds an audio path.
    /// Uploading copies each existing audio file next to its registration, deletes the
    /// registration, and reports the percentage of registrations handled, so 1 of 4 gives 25.
    /// </summary>
    public delegate void ProgressEventHandler(int progress);

    public interface IClient
    {
        event ProgressEventHandler OnProgress;

        void OpenForCache(string[] servers, string cacheDirectory, string cacheConnectionString);

        void Close();

        string Server { get; }

        int GetUserVersion(string userName, bool inCache);

        void SynchronizeUser(string userName);

        string[] GetUserNames();

        string[] GetUserContexts(string userName);

        string[] GetUserInputChannels(string userName);

        bool IsUserTrained(string userName, string inputChannel);

        void UploadInitialTraining(string userName, string inputChannel);

        string[] GetContexts(bool inCache);

        string GetContextLanguage(string context, bool inCache);

        void SynchronizeContext(string context);

        void RegisterDictation(string jobId, string audioFilePath);

        int UploadRegisteredDictations();
    }

    public class Client : IClient
    {
        private string[] _servers;
        private string _cacheDirectory;

        public event ProgressEventHandler OnProgress;

        public string Server { get; private set; }

        public void OpenForCache(string[] servers, string cacheDirectory, string cacheConnectionString)
        {
            _servers = servers ?? new string[0];
            _cacheDirectory = cacheDirectory;
            Directory.CreateDirectory(cacheDirectory);
        }

        public void Close()
        {
            _servers = null;
            Server = null;
        }

        private string ServerFolder
        {
            get
            {
                if (_servers == null)
                {
                    throw new InvalidOperationException("The client is not open.");
                }
                string server = _servers.FirstOrDefault(x => Directory.Exists(StandInStore.ServerFolder(x)));
                if (server == null)
                {
                    throw new IOException("No SpeechMagic server reachable: " + string.Join(";", _servers));
                }
                Server = server;
                return StandInStore.ServerFolder(server);
            }
        }

        private void Progress(int percent)
        {
            OnProgress?.Invoke(percent);
        }

        public int GetUserVersion(string userName, bool inCache)
        {
            string file = StandInStore.UserFile(inCache ? _cacheDirectory : ServerFolder, userName);
            string version;
            return StandInStore.ReadIni(file).TryGetValue("version", out version) ? int.Parse(version) : -1;
        }

        public void SynchronizeUser(string userName)
        {
            string source = StandInStore.UserFile(ServerFolder, userName);
            if (!File.Exists(source))
            {
                throw new FileNotFoundException("Unknown SpeechMagic user: " + userName, source);
            }
            Progress(0);
            string target = StandInStore.UserFile(_cacheDirectory, userName);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(source, target, true);
            Progress(50);
            foreach (string context in StandInStore.List(StandInStore.ReadIni(source), "contexts"))
            {
                if (File.Exists(StandInStore.ContextFile(ServerFolder, context)))
                {
                    SynchronizeContext(context);
                }
            }
            Progress(100);
        }

        public string[] GetUserNames()
        {
            string users = Path.Combine(ServerFolder, "Users");
            return Directory.Exists(users) ? Directory.GetDirectories(users).Select(Path.GetFileName).OrderBy(x => x).ToArray() : new string[0];
        }

        public string[] GetUserContexts(string userName)
        {
            return StandInStore.List(StandInStore.ReadIni(StandInStore.UserFile(ServerFolder, userName)), "contexts");
        }

        public string[] GetUserInputChannels(string userName)
        {
            return StandInStore.List(StandInStore.ReadIni(StandInStore.UserFile(ServerFolder, userName)), "channels");
        }

        public bool IsUserTrained(string userName, string inputChannel)
        {
            return StandInStore.List(StandInStore.ReadIni(StandInStore.UserFile(ServerFolder, userName)), "trained").Contains(inputChannel);
        }

        public void UploadInitialTraining(string userName, string inputChannel)
        {
            string file = StandInStore.UserFile(ServerFolder, userName);
            var values = StandInStore.ReadIni(file);
            var trained = StandInStore.List(values, "trained").Union(new[] { inputChannel });
            values["trained"] = string.Join(",", trained);
            values["version"] = (GetUserVersion(userName, false) + 1).ToString();
            StandInStore.WriteIni(file, values);
        }

        public string[] GetContexts(bool inCache)
        {
            string folder = Path.Combine(inCache ? _cacheDirectory : ServerFolder, "Contexts");
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.ctx").Select(Path.GetFileNameWithoutExtension).OrderBy(x => x).ToArray() : new string[0];
        }

        public string GetContextLanguage(string context, bool inCache)
        {
            string file = StandInStore.ContextFile(inCache ? _cacheDirectory : ServerFolder, context);
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("Unknown ConText: " + context, file);
            }
            string language;
            return StandInStore.ReadIni(file).TryGetValue("language", out language) ? language : null;
        }

        public void SynchronizeContext(string context)
        {
            string source = StandInStore.ContextFile(ServerFolder, context);
            if (!File.Exists(source))
            {
                throw new FileNotFoundException("Unknown ConText: " + context, source);
            }
            string target = StandInStore.ContextFile(_cacheDirectory, context);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(source, target, true);
        }

        /// <summary>Registers a dictation's audio with the server; it is copied there by UploadRegisteredDictations.</summary>
        public void RegisterDictation(string jobId, string audioFilePath)
        {
            string folder = Path.Combine(ServerFolder, "Adaptation");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, jobId + ".registered"), audioFilePath);
        }

        public int UploadRegisteredDictations()
        {
            string folder = Path.Combine(ServerFolder, "Adaptation");
            string[] registered = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.registered") : new string[0];
            int done = 0, uploaded = 0;
            foreach (string registration in registered)
            {
                string audioFilePath = File.ReadAllText(registration).Trim();
                if (File.Exists(audioFilePath))
                {
                    File.Copy(audioFilePath, Path.ChangeExtension(registration, Path.GetExtension(audioFilePath)), true);
                    File.Delete(registration);
                    uploaded++;
                }
                Progress(100 * ++done / registered.Length);
            }
            return uploaded;
        }
    }
}
