// Stand-in for the coclass DgnEngineControlClass of the Dragon NaturallySpeaking COM interop (DNSTools): opens,
// creates, lists, saves and exports user profiles, topics and dictation sources kept as folders (DragonStandInState),
// keeps options, roaming settings and compatibility-module switches, and raises the engine events on its own state
// changes. It shows no dialog and hears no microphone: dialogs close at once, wizards return at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace DNSTools
{
    public class DgnEngineControlClass : DgnEngineControl, IDgnEngine
    {
        /// <summary>The version the stand-in reports as its engine and tools version.</summary>
        public const short MajorVersion = 15, MinorVersion = 61, BuildVersion = 200;

        private readonly DragonStandInState _state = DragonStandInState.Current;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly Stack<int> _audioKeys = new Stack<int>();

        public event _DDgnEngineControlEvents_DialogClosedEventHandler DialogClosed;
        public event _DDgnEngineControlEvents_DragonBarCommandTriggeredEventHandler DragonBarCommandTriggered;
        public event _DDgnEngineControlEvents_DragonBarStatusChangedEventHandler DragonBarStatusChanged;
        public event _DDgnEngineControlEvents_LanguageChangedEventHandler LanguageChanged;
        public event _DDgnEngineControlEvents_MimicDoneEventHandler MimicDone;
        public event _DDgnEngineControlEvents_RecognitionStartingEventHandler RecognitionStarting;
        public event _DDgnEngineControlEvents_SpeakerChangedEventHandler SpeakerChanged;
        public event _DDgnEngineControlEvents_SpeakerClosingEventHandler SpeakerClosing;
        public event _DDgnEngineControlEvents_TopicChangedEventHandler TopicChanged;
        public event _DDgnEngineControlEvents_UtteranceBeginEventHandler UtteranceBegin;
        public event _DDgnEngineControlEvents_UtteranceEndEventHandler UtteranceEnd;
        public event _DDgnEngineControlEvents_AudioSourceMoreDataRequiredEventHandler AudioSourceMoreDataRequired;
        public event _DDgnEngineControlEvents_AudioSourceEndOfDataEventHandler AudioSourceEndOfData;
        public event _DDgnEngineControlEvents_TrainingStatusChangedEventHandler TrainingStatusChanged;
        public event _DDgnEngineControlEvents_DragonBarMessageChangedEventHandler DragonBarMessageChanged;
        public event _DDgnEngineControlEvents_DragonBarCompatibilityStatusChangedEventHandler DragonBarCompatibilityStatusChanged;
        public event _DDgnEngineControlEvents_RecognitionModeChangedEventHandler RecognitionModeChanged;
        public event _DDgnEngineControlEvents_DragonBarDisplayModeChangedEventHandler DragonBarDisplayModeChanged;
        public event _DDgnEngineControlEvents_DragonBarStateChangedEventHandler DragonBarStateChanged;
        public event _DDgnEngineControlEvents_SignalQualityEventHandler SignalQuality;

        #region Profiles

        /// <summary>A speaker given by path, by name in the speaker directory, or missing (the open one).</summary>
        private string ResolveSpeaker(object speaker)
        {
            string name = speaker as string;
            if (string.IsNullOrEmpty(name) || speaker is System.Reflection.Missing)
            {
                if (string.IsNullOrEmpty(_state.Speaker))
                {
                    throw new COMException("No Dragon user profile is open.");
                }
                return _state.SpeakerPath;
            }
            string path = Path.IsPathRooted(name) ? name : Path.Combine(_state.SpeakerDirectory, name);
            // Profile names are not case sensitive: the profile folder of another case is the speaker's.
            string folder = Path.GetDirectoryName(path);
            return Directory.Exists(path) || !Directory.Exists(folder) ? path
                : Directory.GetDirectories(folder).FirstOrDefault(d => string.Equals(Path.GetFileName(d), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase)) ?? path;
        }

        private static DgnStrings List(IEnumerable<string> items)
        {
            return new DgnStringsClass(items);
        }

        public string DefaultSpeakerDirectory { get { return _state.DefaultSpeakerDirectory; } }

        public string SpeakerDirectory
        {
            get { return _state.SpeakerDirectory; }
            set
            {
                if (!Directory.Exists(value))
                {
                    throw new ArgumentException("Speaker directory not found: " + value);
                }
                _state.SpeakerDirectory = value;
            }
        }

        public string Speaker
        {
            get { return _state.Speaker; }
            set
            {
                string path = ResolveSpeaker(value);
                string topic = get_Topics(path).Cast<string>().FirstOrDefault();
                var sources = DragonStandInState.ReadInts(DragonStandInState.ReadSpeaker(path), "sources");
                SpeakerTopicDictationSourceSelect(path, topic, (DgnDictationSourceConstants)sources.FirstOrDefault());
            }
        }

        public string Topic
        {
            get { return _state.Topic; }
            set { SpeakerTopicSelect(_state.SpeakerPath, value); }
        }

        public DgnDictationSourceConstants DictationSource
        {
            get { return _state.DictationSource; }
            set { SpeakerTopicDictationSourceSelect(_state.SpeakerPath, _state.Topic, value); }
        }

        public DgnStrings Speakers { get { return get_SpeakersInDirectory(_state.SpeakerDirectory); } }

        public string MostRecentlyUsedSpeaker { get { return Convert.ToString(_state.Options.ContainsKey("mru") ? _state.Options["mru"] : ""); } }

        public DgnStrings get_SpeakersInDirectory(string SpeakerDirectoryPath)
        {
            return List(Directory.Exists(SpeakerDirectoryPath)
                ? Directory.GetDirectories(SpeakerDirectoryPath).Where(DragonStandInState.IsSpeaker).Select(Path.GetFileName).OrderBy(x => x)
                : Enumerable.Empty<string>());
        }

        public DgnStrings get_Topics(string Speaker)
        {
            string path = ResolveSpeaker(Speaker);
            DragonStandInState.ReadSpeaker(path);
            return List(Directory.GetDirectories(path).Where(x => File.Exists(Path.Combine(x, "vocabulary.txt"))).Select(Path.GetFileName).OrderBy(x => x));
        }

        public IDgnDictationSourceConstantsCollection get_DictationSources([Optional] object Speaker)
        {
            var sources = DragonStandInState.ReadInts(DragonStandInState.ReadSpeaker(ResolveSpeaker(Speaker)), "sources");
            return new ConstantsCollection<DgnDictationSourceConstants>(sources.Select(x => (DgnDictationSourceConstants)x));
        }

        public void SpeakerTopicDictationSourceSelect(string Speaker, string Topic, DgnDictationSourceConstants DictationSource)
        {
            string path = ResolveSpeaker(Speaker);
            var values = DragonStandInState.ReadSpeaker(path);
            if (string.IsNullOrEmpty(Topic) || !File.Exists(Path.Combine(path, Topic, "vocabulary.txt")))
            {
                throw new ArgumentException("The topic " + Topic + " does not exist for " + path);
            }
            if (!DragonStandInState.ReadInts(values, "sources").Contains((int)DictationSource))
            {
                throw new ArgumentException("The dictation source " + DictationSource + " does not exist for " + path);
            }

            bool speakerChanged = !string.Equals(path, _state.SpeakerPath, StringComparison.OrdinalIgnoreCase) || _state.DictationSource != DictationSource;
            bool topicChanged = _state.Topic != Topic;
            if (speakerChanged && !string.IsNullOrEmpty(_state.Speaker))
            {
                SpeakerClosing?.Invoke();
            }
            _state.SpeakerDirectory = Path.GetDirectoryName(path);
            _state.Speaker = Path.GetFileName(path);
            _state.Topic = Topic;
            _state.DictationSource = DictationSource;
            _state.SpeakerModified = false;
            _state.Options["mru"] = _state.Speaker;
            if (speakerChanged) SpeakerChanged?.Invoke();
            if (topicChanged) TopicChanged?.Invoke();
        }

        public void SpeakerTopicSelect(string Speaker, string Topic)
        {
            string path = ResolveSpeaker(Speaker);
            var sources = DragonStandInState.ReadInts(DragonStandInState.ReadSpeaker(path), "sources");
            DgnDictationSourceConstants source = string.Equals(path, _state.SpeakerPath, StringComparison.OrdinalIgnoreCase) && sources.Contains((int)_state.DictationSource)
                ? _state.DictationSource
                : (DgnDictationSourceConstants)sources.FirstOrDefault();
            SpeakerTopicDictationSourceSelect(path, Topic, source);
        }

        public void SpeakerClose()
        {
            if (string.IsNullOrEmpty(_state.Speaker))
            {
                return;
            }
            SpeakerClosing?.Invoke();
            _state.Speaker = "";
            _state.Topic = "";
            _state.SpeakerModified = false;
            SpeakerChanged?.Invoke();
        }

        public void SpeakerForceClose(object SaveProfile)
        {
            if (SaveProfile is bool && (bool)SaveProfile && !string.IsNullOrEmpty(_state.Speaker))
            {
                SpeakerSave();
            }
            SpeakerClose();
        }

        public void SpeakerSave()
        {
            var values = DragonStandInState.ReadSpeaker(_state.SpeakerPath);
            int version;
            int.TryParse(values.ContainsKey("version") ? values["version"] : "0", out version);
            values["version"] = (version + 1).ToString();
            values["saved"] = DateTime.Now.ToString("o");
            DragonStandInState.WriteSpeaker(_state.SpeakerPath, values);
            _state.SpeakerModified = false;
        }

        public bool SpeakerModified { get { return _state.SpeakerModified; } }

        public void SpeakerCreate(string SpeakerName, [Optional] object SpeakerBasedOn)
        {
            SpeakerCreateWithDictationSource(SpeakerName, DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, "General");
        }

        public void SpeakerCreateWithDictationSource(string SpeakerName, DgnDictationSourceConstants DictationSource, string TopicBasedOn)
        {
            string path = ResolveSpeaker(SpeakerName);
            if (DragonStandInState.IsSpeaker(path))
            {
                throw new ArgumentException("The Dragon user profile exists already: " + path);
            }
            DragonStandInState.CreateSpeaker(Path.GetDirectoryName(path), Path.GetFileName(path), string.IsNullOrEmpty(TopicBasedOn) ? "General" : TopicBasedOn,
                                             DictationSource, DgnLanguageConstants.dgnlylEnglishUs);
        }

        public void SpeakerCreateWithDictationSourceEx(string SpeakerName, DgnDictationSourceConstants DictationSource, string BaseSpeakerModel)
        {
            // BaseSpeakerModel is dropped and the profile always gets the General topic, unlike
            // Dragon, which builds the new profile from the named base speaker model.
            SpeakerCreateWithDictationSource(SpeakerName, DictationSource, "General");
        }

        public void SpeakerCreateWithDictationSourceName(string SpeakerName, string DeviceName, string BaseSpeakerModel)
        {
            // DeviceName and BaseSpeakerModel are ignored, and the profile always gets a
            // microphone source and the General topic, unlike Dragon, which creates the profile
            // for the named audio device.
            SpeakerCreateWithDictationSource(SpeakerName, DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, "General");
        }

        public void SpeakerDelete(string SpeakerName)
        {
            string path = ResolveSpeaker(SpeakerName);
            if (string.Equals(path, _state.SpeakerPath, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(_state.Speaker))
            {
                throw new InvalidOperationException("The open user profile can't be deleted.");
            }
            DragonStandInState.ReadSpeaker(path);
            Directory.Delete(path, true);
        }

        public void SpeakerExport(string SpeakerName, string DestinationDirectory, [Optional] object Flags)
        {
            string source = ResolveSpeaker(SpeakerName);
            DragonStandInState.ReadSpeaker(source);
            CopyDirectory(source, Path.Combine(DestinationDirectory, Path.GetFileName(source)));
        }

        internal static void CopyDirectory(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }
            foreach (string directory in Directory.GetDirectories(source))
            {
                CopyDirectory(directory, Path.Combine(target, Path.GetFileName(directory)));
            }
        }

        public void SpeakerGetVersion(string SpeakerName, ref short MajorNum, ref short MinorNum, ref short Reserved1, ref short Reserved2)
        {
            DragonStandInState.ReadSpeaker(ResolveSpeaker(SpeakerName));
            MajorNum = MajorVersion;
            MinorNum = MinorVersion;
        }

        public void TopicCreate(string Speaker, string Topic, string TopicBasedOn)
        {
            string path = ResolveSpeaker(Speaker);
            DragonStandInState.ReadSpeaker(path);
            string folder = Path.Combine(path, Topic);
            if (Directory.Exists(folder))
            {
                throw new ArgumentException("The topic exists already: " + Topic);
            }
            Directory.CreateDirectory(folder);
            string basedOn = Path.Combine(path, TopicBasedOn ?? "", "vocabulary.txt");
            if (!string.IsNullOrEmpty(TopicBasedOn) && File.Exists(basedOn))
            {
                File.Copy(basedOn, Path.Combine(folder, "vocabulary.txt"));
            }
            else
            {
                File.WriteAllText(Path.Combine(folder, "vocabulary.txt"), "");
            }
        }

        public void TopicDelete(string Speaker, string Topic)
        {
            string path = ResolveSpeaker(Speaker);
            if (string.Equals(path, _state.SpeakerPath, StringComparison.OrdinalIgnoreCase) && Topic == _state.Topic)
            {
                throw new InvalidOperationException("The open topic can't be deleted.");
            }
            Directory.Delete(Path.Combine(path, Topic), true);
        }

        public void DictationSourceCreate(DgnDictationSourceConstants DictationSource, [Optional] object Speaker)
        {
            string path = ResolveSpeaker(Speaker);
            var values = DragonStandInState.ReadSpeaker(path);
            var sources = DragonStandInState.ReadInts(values, "sources");
            if (sources.Contains((int)DictationSource))
            {
                throw new ArgumentException("The dictation source exists already: " + DictationSource);
            }
            sources.Add((int)DictationSource);
            values["sources"] = string.Join(",", sources);
            DragonStandInState.WriteSpeaker(path, values);
        }

        public void DictationSourceCreateEx(DgnDictationSourceConstants DictationSource, string BaseSpeakerModel, [Optional] object SpeakerName)
        {
            DictationSourceCreate(DictationSource, SpeakerName);
        }

        public void DictationSourceCreateWithDeviceName(string DeviceName, string bstrBaseSpeakerModel, object varSpeaker)
        {
            DictationSourceCreate(DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, varSpeaker);
        }

        public void DictationSourceDelete(DgnDictationSourceConstants DictationSource, [Optional] object Speaker)
        {
            string path = ResolveSpeaker(Speaker);
            var values = DragonStandInState.ReadSpeaker(path);
            values["sources"] = string.Join(",", DragonStandInState.ReadInts(values, "sources").Where(x => x != (int)DictationSource));
            DragonStandInState.WriteSpeaker(path, values);
        }

        public string DictationSourceNameGet(DgnDictationSourceConstants DictationSource)
        {
            return DictationSource.ToString();
        }

        public string DictationSourceMicrophoneNameGet(string SpeakerName, DgnDictationSourceConstants DictationSource)
        {
            return DictationSource.ToString();
        }

        public string[] DictationSourcesByPriority()
        {
            return Enum.GetNames(typeof(DgnDictationSourceConstants));
        }

        public void UnpackDictationSourceConstant(DgnDictationSourceConstants PackedDictationSource, out DgnDictationSourceConstants DictationSource, out int DictationSourceIndexNumber)
        {
            DictationSource = (DgnDictationSourceConstants)((int)PackedDictationSource & 0xFF);
            DictationSourceIndexNumber = (int)PackedDictationSource >> 8;
        }

        /// <summary>A dictation source is trained once a training (general training or words) ran on it.</summary>
        public bool get_SpeakerDictationSourceTrained([Optional] object Speaker, [Optional] object DictationSource)
        {
            var values = DragonStandInState.ReadSpeaker(ResolveSpeaker(Speaker));
            int source = DictationSource is System.Reflection.Missing || DictationSource == null ? (int)_state.DictationSource : Convert.ToInt32(DictationSource);
            return DragonStandInState.ReadInts(values, "trained").Contains(source);
        }

        public bool get_SpeakerTrained(object Reserved)
        {
            return get_SpeakerDictationSourceTrained(Type.Missing, Type.Missing);
        }

        public bool SpeakerCalibrated { get { return get_SpeakerTrained(null); } }

        public bool SpeakerLMECompleted { get { return get_SpeakerTrained(null); } }

        /// <summary>
        /// Always zero here, however much training ran, unlike Dragon, which reports the training
        /// time of the open profile.
        /// </summary>
        public int SpeakerTrainingTime { get { return 0; } }

        public DgnLanguageConstants get_SpeakerLanguage(string Speaker)
        {
            var values = DragonStandInState.ReadSpeaker(ResolveSpeaker(Speaker));
            return (DgnLanguageConstants)int.Parse(values.ContainsKey("language") ? values["language"] : "1033");
        }

        public bool get_SpeakerIsRoamingUserCache([Optional] object Speaker)
        {
            string path = ResolveSpeaker(Speaker);
            string cache = Convert.ToString(get_RoamingUserOption(DgnRoamingUserOptionConstants.dgnrouLocalCachePath));
            return !string.IsNullOrEmpty(cache) && path.StartsWith(cache, StringComparison.OrdinalIgnoreCase);
        }

        public DgnTopicDomainConstants get_TopicDomain(string Speaker = "", string Topic = "")
        {
            // Always the general domain, whatever speaker and topic are given, even ones that
            // don't exist. Dragon reports the domain of the named topic.
            return DgnTopicDomainConstants.dgntdGeneral;
        }

        public uint get_AcousticContainerSizeInMB(DgnDictationSourceConstants DictationSource, string Speaker = "")
        {
            string path = ResolveSpeaker(Speaker);
            return (uint)(Directory.GetFiles(path, "*", SearchOption.AllDirectories).Sum(x => new FileInfo(x).Length) / (1024 * 1024));
        }

        /// <summary>General training marks the open user's dictation source as trained.</summary>
        public void GeneralTraining(string CommandLine)
        {
            var values = DragonStandInState.ReadSpeaker(_state.SpeakerPath);
            var trained = DragonStandInState.ReadInts(values, "trained");
            if (!trained.Contains((int)_state.DictationSource))
            {
                trained.Add((int)_state.DictationSource);
            }
            values["trained"] = string.Join(",", trained);
            DragonStandInState.WriteSpeaker(_state.SpeakerPath, values);
            TrainingStatusChanged?.Invoke(100);
        }

        public void TrainWordsFromFile(string WavFileName, string PhraseWrittenForm)
        {
            if (!File.Exists(WavFileName))
            {
                throw new FileNotFoundException("Wave file not found", WavFileName);
            }
            VocabularyFile.Add(_state.VocabularyFile, PhraseWrittenForm, null);
        }

        public double GetWaveFileSNR(string WaveFile)
        {
            // A fixed 20 for any wave whose duration is above zero, and 0 otherwise; no
            // signal-to-noise ratio is measured, unlike Dragon, which computes it from the
            // recording.
            return WaveInfo.Read(WaveFile).DurationMilliseconds > 0 ? 20.0 : 0.0;
        }

        /// <summary>
        /// Empty: no Vocabulary Builder runs and the topic's vocabulary.txt is left as it is,
        /// unlike Dragon, which starts its Vocabulary Builder.
        /// </summary>
        public void VocabularyBuilder(string CommandLine)
        {
        }

        public string get_BaseSpeakerModel(string Speaker, DgnDictationSourceConstants DictationSource) { return "Standard " + DictationSource; }

        public DgnLanguageConstants get_BaseSpeakerModelLanguage(string BaseSpeakerModel) { return DgnLanguageConstants.dgnlylEnglishUs; }

        public string get_BaseTopicModel(string Speaker, string Topic) { return Topic; }

        public DgnLanguageConstants get_BaseTopicModelLanguage(string BaseTopicModel) { return DgnLanguageConstants.dgnlylEnglishUs; }

        public string get_BestBaseSpeakerModel(DgnDictationSourceConstants DictationSource, string BaseTopicModel) { return "Standard " + DictationSource; }

        public DgnStrings BaseSpeakerModels { get { return List(Enum.GetNames(typeof(DgnDictationSourceConstants)).Select(x => "Standard " + x)); } }

        public DgnStrings BaseTopicModels { get { return List(new[] { "General" }); } }

        #endregion

        #region Roaming

        public IDgnNetworkDirectories RoamingUserNetworkDirectories { get { return new NetworkDirectories(_state); } }

        public object get_RoamingUserOption(DgnRoamingUserOptionConstants Option)
        {
            object value;
            _state.Options.TryGetValue("roaming." + Option, out value);
            if (Option == DgnRoamingUserOptionConstants.dgnrouRoamingEnabled)
            {
                return value != null && Convert.ToBoolean(value);
            }
            return value ?? (Option == DgnRoamingUserOptionConstants.dgnrouLocalCachePath ? Path.Combine(_state.RootPath, "RoamingCache") : null);
        }

        public void set_RoamingUserOption(DgnRoamingUserOptionConstants Option, object Value)
        {
            _state.Options["roaming." + Option] = Value;
            _state.Save();
        }

        public void RoamingUserBreakLockNow()
        {
            foreach (string lockFile in Directory.GetFiles(_state.SpeakerPath, "*.lck"))
            {
                File.Delete(lockFile);
            }
        }

        public object get_AdministrativeSetting(DgnAdminSettingsConstants Option)
        {
            object value;
            return _state.Options.TryGetValue("admin." + Option, out value) ? value : null;
        }

        public void set_AdministrativeSetting(DgnAdminSettingsConstants Option, object value)
        {
            _state.Options["admin." + Option] = value;
            _state.Save();
        }

        public void SetDataLocationDirectory(object iUser, string DataPath)
        {
            _state.Options["datalocation"] = DataPath;
        }

        #endregion

        #region Options, modes and parameters

        private T Get<T>(string key, T defaultValue)
        {
            object value;
            return _values.TryGetValue(key, out value) ? (T)value : defaultValue;
        }

        public object get_Option(DgnEngineOptionConstants Option) { return Get<object>("option." + Option, 0); }

        public void set_Option(DgnEngineOptionConstants Option, object Value) { _values["option." + Option] = Value; }

        public bool get_ItnOption(DgnItnOptionConstants Option) { return Get("itn." + Option, true); }

        public void set_ItnOption(DgnItnOptionConstants Option, bool Enabled) { _values["itn." + Option] = Enabled; }

        public string get_RecogParam(string Name) { return Get<string>("recog." + Name, null); }

        public void set_RecogParam(string Name, string Value) { _values["recog." + Name] = Value; }

        public string get_EngineParam(string RegName, string UserOrAppName, string ValueName) { return Get<string>("param." + RegName + "/" + UserOrAppName + "/" + ValueName, null); }

        public void set_EngineParam(string RegName, string UserOrAppName, string ValueName, string Value) { _values["param." + RegName + "/" + UserOrAppName + "/" + ValueName] = Value; }

        public bool get_GlobalDictation([Optional] object hWndApp) { return Get("global." + hWndApp, false); }

        public void set_GlobalDictation([Optional] object hWndApp, bool Enable) { _values["global." + hWndApp] = Enable; }

        public void set_GlobalDictationWindowClassSet(string WindowClass, bool value) { _values["globalclass." + WindowClass] = value; }

        public bool get_CompatibilityModule(DgnCompatibilityModuleConstants eModule, int hWndApp)
        {
            return Get("compat." + eModule, Get("compat." + DgnCompatibilityModuleConstants.dgncmod_All, true));
        }

        public void set_CompatibilityModule(DgnCompatibilityModuleConstants eModule, int hWndApp, bool Enable)
        {
            if (eModule == DgnCompatibilityModuleConstants.dgncmod_All)
            {
                foreach (string key in _values.Keys.Where(x => x.StartsWith("compat.")).ToList())
                {
                    _values.Remove(key);
                }
            }
            _values["compat." + eModule] = Enable;
        }

        public void LoadCompatibilityModules() { set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmod_All, 0, true); }

        public void UnloadCompatibilityModules() { set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmod_All, 0, false); }

        public DgnRecognitionModeConstants RecognitionMode
        {
            get { return Get("mode", DgnRecognitionModeConstants.dgnrmNormal); }
            set
            {
                _values["mode"] = value;
                RecognitionModeChanged?.Invoke(value);
            }
        }

        public DgnEngineUIConstants EngineUI
        {
            get { return Get("ui", DgnEngineUIConstants.dgneuiFull); }
            set { _values["ui"] = value; }
        }

        public string MyCommandsActiveState
        {
            get { return Get("mycommands", ""); }
            set { _values["mycommands"] = value; }
        }

        public int LocaleIdentifier { get { return (int)(string.IsNullOrEmpty(_state.Speaker) ? DgnLanguageConstants.dgnlylEnglishUs : get_SpeakerLanguage(null)); } }

        public DgnStrings DateFormatList { get { return List(new[] { System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern }); } }

        public IDgnLanguageConstantsCollection Languages
        {
            // Only US English is listed, whatever the profiles hold, unlike Dragon, which lists
            // the languages installed with the engine.
            get { return new ConstantsCollection<DgnLanguageConstants>(new[] { DgnLanguageConstants.dgnlylEnglishUs }); }
        }

        #endregion

        #region Engine, audio and tools

        /// <summary>
        /// Always true here, unlike Dragon, which reports whether the speech engine is actually
        /// running.
        /// </summary>
        public bool EngineRunning { get { return true; } }

        /// <summary>
        /// Always false, so callers that wait for the engine to become idle never wait here, unlike
        /// Dragon, which reports true while the engine is busy.
        /// </summary>
        public bool IsBusy { get { return false; } }

        public void Register([Optional] object Flags) { }

        public void UnRegister(bool LockServer) { }

        public void GetEngineVersion(ref short MajorNum, ref short MinorNum, ref short BuildNum)
        {
            MajorNum = MajorVersion; MinorNum = MinorVersion; BuildNum = BuildVersion;
        }

        public void GetToolsVersion(ref short MajorNum, ref short MinorNum, ref short BuildNum)
        {
            GetEngineVersion(ref MajorNum, ref MinorNum, ref BuildNum);
        }

        public void GetToolsVersionEx(ref short MajorNum, ref short MinorNum, ref short BuildNum, ref short InternalBuildNum)
        {
            GetEngineVersion(ref MajorNum, ref MinorNum, ref BuildNum);
            InternalBuildNum = 0;
        }

        /// <summary>
        /// No engine object is given here, and EngineSelect below ignores its argument; Dragon
        /// returns its speech engine objects, so callers that use them get null in this stub.
        /// </summary>
        public IDgnSpeechEngine SpeechEngine { get { return null; } }

        public IDgnSpeechEngines SpeechEngines { get { return null; } }

        public void EngineSelect(IDgnSpeechEngine Engine) { }

        /// <summary>
        /// Null here, unlike Dragon, which returns the DragonBar object; any caller that reads this
        /// must cope with null.
        /// </summary>
        public IDgnBar DragonBar { get { return null; } }

        public object ISRCentral { get { return null; } }

        public object IServiceProvider { get { return null; } }

        /// <summary>The stand-in needs no audio set-up: no sound device is used.</summary>
        public bool AudioSetupComplete { get { return true; } }

        /// <summary>
        /// Empty: no wizard runs and AudioSetupComplete stays true, unlike Dragon, which starts its
        /// audio setup wizard.
        /// </summary>
        public void AudioSetupWizard(string CommandLine) { }

        public int AudioQuery { get { return _audioKeys.Count; } }

        public void AudioPushCLSID(string Clsid, bool AutoPop, ref object ppIUnkAudioFile, ref int Key)
        {
            Key = _audioKeys.Count + 1;
            _audioKeys.Push(Key);
        }

        public void AudioPop(int Key)
        {
            if (_audioKeys.Count == 0 || _audioKeys.Peek() != Key)
            {
                throw new COMException("Audio source " + Key + " is not on top.");
            }
            _audioKeys.Pop();
        }

        public void AudioSourceEnable(int Channels, int SamplesPerSecond, int BitsPerSample) { _values["audiosource"] = true; }

        public void AudioSourceDisable() { _values.Remove("audiosource"); }

        /// <summary>
        /// The buffer is discarded and nothing is recognized; only the end-of-data event is raised.
        /// AudioSourceMoreDataRequired is never raised. Dragon feeds pushed audio into recognition.
        /// </summary>
        public void AudioSourcePushData(ref byte Buffer, uint BufferSize, bool EndOfData)
        {
            if (EndOfData) AudioSourceEndOfData?.Invoke();
        }

        public void AudioSourcePushDataEx(byte[] Buffer, bool EndOfData)
        {
            if (EndOfData) AudioSourceEndOfData?.Invoke();
        }

        /// <summary>Mimic types the utterance as a recognition would: the utterance events are raised.</summary>
        public void RecognitionMimic(string Utterance, [Optional] object Parameter)
        {
            if (string.IsNullOrEmpty(_state.Speaker))
            {
                throw new COMException("No Dragon user profile is open.");
            }
            RecognitionStarting?.Invoke();
            UtteranceBegin?.Invoke();
            UtteranceEnd?.Invoke();
            MimicDone?.Invoke();
        }

        /// <summary>
        /// type and Format are ignored, so every kind of mimic behaves like RecognitionMimic, which
        /// only raises the utterance events and types nothing.
        /// </summary>
        public void RecognitionMimicEx(DgnMimicTypeConstants type, DgnMimicFormatConstants Format, string Utterance, object Parameter)
        {
            RecognitionMimic(Utterance, Parameter);
        }

        /// <summary>
        /// Always null, unlike Dragon, which returns the program file of the process that owns the
        /// window.
        /// </summary>
        public string GetWindowModuleFileName(int hWnd) { return null; }

        /// <summary>
        /// No prompt is shown: the first of Values comes back at once, or null when Values is null
        /// or empty, unlike Dragon, which lets the user pick the value.
        /// </summary>
        public string PromptValue(ref string[] Values, string Description, int X = -1, int Y = -1)
        {
            return Values != null && Values.Length > 0 ? Values[0] : null;
        }

        public void LogMessage(string MessageString) { File.AppendAllText(Path.Combine(_state.RootPath, "dragon.log"), MessageString + Environment.NewLine); }

        public void LogMsg(_FILETIME ftEventMomentUTC, long llCPUtimestamp, uint dwProcessID, uint dwThreadID, string MessageString) { LogMessage(MessageString); }

        public void LogMsgFromCsharp(long i64EventMomentUTC, long llCPUtimestamp, uint dwProcessID, uint dwThreadID, string MessageString) { LogMessage(MessageString); }

        #endregion

        #region Dialogs and commands

        /// <summary>
        /// No dialog is shown: it is reported closed at once. The "select user" dialog opens the user profile named by
        /// the engine setting selectuser (engine.ini; no such setting: the user cancelled). The correction dialog given
        /// wave files ("a.wav;b.wav") transcribes them into Transcriptions/&lt;file name&gt;.txt of the stand-in folder.
        /// Every other dialog needs an open user profile.
        /// </summary>
        public void DlgShow(DgnDialogConstants Dialog, int hWndParent, [Optional] object Data, [Optional] object Flags)
        {
            if (Dialog == DgnDialogConstants.DGNSTR_SELECTUSER_DLG)
            {
                object choice;
                if (_state.Options.TryGetValue("selectuser", out choice) && !string.IsNullOrEmpty(Convert.ToString(choice)))
                {
                    string path = ResolveSpeaker(Convert.ToString(choice));
                    string topic = Directory.GetDirectories(path).Where(x => File.Exists(Path.Combine(x, "vocabulary.txt")))
                                            .Select(Path.GetFileName).OrderBy(x => x).FirstOrDefault();
                    SpeakerTopicSelect(path, topic);
                }
                DialogClosed?.Invoke(Dialog);
                return;
            }
            if (string.IsNullOrEmpty(_state.Speaker))
            {
                throw new COMException("No Dragon user profile is open.");
            }
            string waves = Data as string;
            if (Dialog == DgnDialogConstants.DGNSTR_CORRECT_DLG && !string.IsNullOrEmpty(waves))
            {
                string folder = Path.Combine(_state.RootPath, "Transcriptions");
                Directory.CreateDirectory(folder);
                foreach (string wave in waves.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] words = DgnDictCustomClass.RecognizeWords(wave, WaveInfo.Read(wave).DurationMilliseconds);
                    File.WriteAllText(Path.Combine(folder, Path.GetFileName(wave) + ".txt"), string.Join(" ", words));
                }
            }
            DialogClosed?.Invoke(Dialog);
        }

        public DgnDlgStatusConstants DlgStatusGet(DgnDialogConstants Dialog)
        {
            return string.IsNullOrEmpty(_state.Speaker) && Dialog != DgnDialogConstants.DGNSTR_SELECTUSER_DLG
                ? DgnDlgStatusConstants.dgndlgsDisabledNowButReEnabledLater
                : DgnDlgStatusConstants.dgndlgsClosed;
        }

        public void EnterAdministrationMode(int ParentHWND) { _values["admin"] = true; }

        public void LeaveAdministrationMode() { _values.Remove("admin"); }

        public void NewCommandWizard(int hWndParent) { DlgShow(DgnDialogConstants.dgndlgMyCmdNewCommand, hWndParent, Type.Missing, Type.Missing); }

        public void EditCommandWizard(int hWndParent) { DlgShow(DgnDialogConstants.dgndlgMyCommands, hWndParent, Type.Missing, Type.Missing); }

        private string CommandsFile { get { return Path.Combine(_state.SpeakerPath, "mycommands.xml"); } }

        public int ImportMyCommands(string FileName, bool vbValidateByDTD = false)
        {
            File.Copy(FileName, CommandsFile, true);
            return 0;
        }

        public void ExportMyCommands(string FileName)
        {
            if (File.Exists(CommandsFile)) File.Copy(CommandsFile, FileName, true);
            else File.WriteAllText(FileName, "<MyCommands/>");
        }

        public int MergeMyCommands(string DstFileName, string SrcFileName)
        {
            // The source file's text is appended as it stands, so two XML command files end up as
            // one file with two root elements rather than one merged command set as Dragon writes.
            // The result is always 0.
            File.AppendAllText(DstFileName, File.ReadAllText(SrcFileName));
            return 0;
        }

        #endregion
    }
}
