/*
 * Adapts a DNSTools engine control so the rest of the program can use it through IDgnEngine while
 * every operation still runs on one inner DgnEngineControlClass instance. Each member forwards its
 * arguments and return value unchanged to that inner instance. Most methods first write an entry
 * trace and every property setter a debug trace. Property getters, events and the later block of
 * audio, command-file and administrative members forward without any tracing. Closing the current
 * speaker is the one operation routed through a helper, DragonProfileCloser, instead of being
 * forwarded directly, and event subscriptions are attached to the inner instance so that it, not
 * the wrapper, raises them.
 */
using System.Runtime.InteropServices;
using DNSTools;

namespace ValdeZa.SpeechExec.Recognition.Dragon.Wrapper
{
	/// <inheritdoc />
	public class DgnEngineWrapper : DgnEngineControl, IDgnEngine
	{
		/// <summary>
		/// The single engine behind every member. It is readonly and assigned only in the
		/// constructor, so each wrapper keeps exactly one engine for its whole lifetime, and all
		/// calls, settings and event subscriptions of that wrapper meet on it.
		/// </summary>
		private readonly DgnEngineControl _engine;

		/// <inheritdoc />
		public DgnEngineWrapper()
		{
			// The entry trace is written before the engine is created, so the log records the
			// attempt even if constructing DgnEngineControlClass throws.
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(DgnEngineWrapper));
			// A new instance is created per wrapper rather than passed in, so a wrapper cannot be
			// pointed at an engine object built elsewhere.
			_engine = new DgnEngineControlClass();
		}

		/// <inheritdoc />
		public void AudioPop(int Key)
		{
			// Every traced method follows this pattern. LogEnter receives the class name, the
			// member name, a composite format and the values to fill it; a Key of 3 fills "{0}"
			// with 3. The engine call runs afterwards, so a call that fails still leaves its entry
			// in the trace.
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(AudioPop), "{0}", Key);
			_engine.AudioPop(Key);
		}

		/// <inheritdoc />
		public void AudioPushCLSID(string Clsid, bool AutoPop, ref object ppIUnkAudioFile, ref int Key)
		{
			// Key is logged with the value it holds before the call. Both ppIUnkAudioFile and Key
			// are passed on by ref, so whatever the engine writes into them reaches the caller
			// after return, but never appears in this trace.
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(AudioPushCLSID), "{0}, {1}, {2}", Clsid, AutoPop, Key);
			_engine.AudioPushCLSID(Clsid, AutoPop, ref ppIUnkAudioFile, ref Key);
		}

		/// <inheritdoc />
		public int AudioQuery
		{
			// Property getters forward without tracing, so repeated reads add nothing to the log;
			// only setters are traced.
			get { return _engine.AudioQuery; }
		}

		/// <inheritdoc />
		public bool AudioSetupComplete
		{
			get { return _engine.AudioSetupComplete; }
		}

		/// <inheritdoc />
		public void AudioSetupWizard(string CommandLine)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(AudioSetupWizard), "{0}", CommandLine);
			_engine.AudioSetupWizard(CommandLine);
		}

		/// <inheritdoc />
		public DgnStrings BaseSpeakerModels
		{
			get { return _engine.BaseSpeakerModels; }
		}

		/// <inheritdoc />
		public DgnStrings BaseTopicModels
		{
			get { return _engine.BaseTopicModels; }
		}

		/// <inheritdoc />
		public string DefaultSpeakerDirectory
		{
			get { return _engine.DefaultSpeakerDirectory; }
		}

		/// <inheritdoc />
		public DgnDictationSourceConstants DictationSource
		{
			get { return _engine.DictationSource; }
			set
			{
				// The doubled braces are escaped by the interpolation, leaving the format
				// "DgnEngineWrapper.DictationSource set to {0}" for LogDebug to fill with value.
				// The value is logged before it is handed to the engine, so a value the engine
				// refuses still shows up in the log.
				Trace.LogDebug($"{nameof(DgnEngineWrapper)}.{nameof(DictationSource)} set to {{0}}", value);
				_engine.DictationSource = value;
			}
		}

		/// <inheritdoc />
		public void DictationSourceCreate(DgnDictationSourceConstants DictationSource, [Optional] object Speaker)
		{
			// Only the method name is traced. Speaker is an [Optional] object; when a caller
			// leaves it out, the compiler supplies Type.Missing, which is passed on unchanged
			// rather than turned into null.
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(DictationSourceCreate));
			_engine.DictationSourceCreate(DictationSource, Speaker);
		}

		/// <inheritdoc />
		public void DictationSourceCreateEx(DgnDictationSourceConstants DictationSource,
			string BaseSpeakerModel, [Optional] object SpeakerName)
		{
			// Only BaseSpeakerModel is traced; the dictation source and the speaker name reach the
			// engine but not the log.
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(DictationSourceCreateEx), "{0}", BaseSpeakerModel);
			_engine.DictationSourceCreateEx(DictationSource, BaseSpeakerModel, SpeakerName);
		}

		/// <inheritdoc />
		public void DictationSourceDelete(DgnDictationSourceConstants DictationSource, [Optional] object Speaker)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(DictationSourceDelete));
			_engine.DictationSourceDelete(DictationSource, Speaker);
		}

		/// <inheritdoc />
		public string DictationSourceNameGet(DgnDictationSourceConstants DictationSource)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(DictationSourceNameGet));
			return _engine.DictationSourceNameGet(DictationSource);
		}

		/// <inheritdoc />
		public void DlgShow(DgnDialogConstants Dialog, int hWndParent, [Optional] object Data, [Optional] object Flags)
		{
			// The trace records only the parent window handle. Dialog, Data and Flags are
			// forwarded without being logged.
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(DlgShow), "{0}", hWndParent);
			_engine.DlgShow(Dialog, hWndParent, Data, Flags);
		}

		/// <inheritdoc />
		public DgnDlgStatusConstants DlgStatusGet(DgnDialogConstants Dialog)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(DlgStatusGet));
			return _engine.DlgStatusGet(Dialog);
		}

		/// <inheritdoc />
		public IDgnBar DragonBar
		{
			get { return _engine.DragonBar; }
		}

		/// <inheritdoc />
		public void EditCommandWizard(int hWndParent)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(EditCommandWizard), "{0}", hWndParent);
			_engine.EditCommandWizard(hWndParent);
		}

		/// <inheritdoc />
		public bool EngineRunning
		{
			get { return _engine.EngineRunning; }
		}

		/// <inheritdoc />
		public void EngineSelect(IDgnSpeechEngine Engine)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(EngineSelect));
			// The chosen IDgnSpeechEngine goes straight through; the trace shows that a selection
			// happened, not which engine was chosen.
			_engine.EngineSelect(Engine);
		}

		/// <inheritdoc />
		public DgnEngineUIConstants EngineUI
		{
			get { return _engine.EngineUI; }
			set
			{
				Trace.LogDebug($"{nameof(DgnEngineWrapper)}.{nameof(EngineUI)} set to {{0}}", value);
				_engine.EngineUI = value;
			}
		}

		/// <inheritdoc />
		public void EnterAdministrationMode(int ParentHWND)
		{
			// Administration mode is entered and left through two separately forwarded calls. The
			// wrapper keeps no flag of its own, so pairing EnterAdministrationMode with
			// LeaveAdministrationMode is up to the caller.
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(EnterAdministrationMode), "{0}", ParentHWND);
			_engine.EnterAdministrationMode(ParentHWND);
		}

		/// <inheritdoc />
		public void GeneralTraining(string CommandLine)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(GeneralTraining), "{0}", CommandLine);
			_engine.GeneralTraining(CommandLine);
		}

		/// <inheritdoc />
		public void GetEngineVersion(ref short MajorNum, ref short MinorNum, ref short BuildNum)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(GetEngineVersion));
			// The three shorts are ref parameters filled in by the engine. The trace is written
			// before the call, so it holds no version numbers; the caller reads them from its own
			// variables afterwards.
			_engine.GetEngineVersion(ref MajorNum, ref MinorNum, ref BuildNum);
		}

		/// <inheritdoc />
		public void GetToolsVersion(ref short MajorNum, ref short MinorNum, ref short BuildNum)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(GetToolsVersion));
			_engine.GetToolsVersion(ref MajorNum, ref MinorNum, ref BuildNum);
		}

		/// <inheritdoc />
		public void GetToolsVersionEx(ref short MajorNum, ref short MinorNum, ref short BuildNum, ref short InternalBuildNum)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(GetToolsVersionEx));
			// The Ex form adds a fourth ref short, InternalBuildNum, which is filled the same way
			// as the other three.
			_engine.GetToolsVersionEx(ref MajorNum, ref MinorNum, ref BuildNum, ref InternalBuildNum);
		}

		/// <inheritdoc />
		public string GetWindowModuleFileName(int hWnd)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(GetWindowModuleFileName), "{0}", hWnd);
			return _engine.GetWindowModuleFileName(hWnd);
		}

		/// <inheritdoc />
		public object ISRCentral
		{
			get { return _engine.ISRCentral; }
		}

		/// <inheritdoc />
		public object IServiceProvider
		{
			get { return _engine.IServiceProvider; }
		}

		/// <inheritdoc />
		public int ImportMyCommands(string FileName, bool vbValidateByDTD = false)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(ImportMyCommands), "{0}", FileName);
			// vbValidateByDTD defaults to false and is forwarded as given. The integer the engine
			// returns comes back unchanged, and only FileName is traced.
			return _engine.ImportMyCommands(FileName, vbValidateByDTD);
		}

		/// <inheritdoc />
		public bool IsBusy
		{
			get { return _engine.IsBusy; }
		}

		/// <inheritdoc />
		public IDgnLanguageConstantsCollection Languages
		{
			get { return _engine.Languages; }
		}

		/// <inheritdoc />
		public void LeaveAdministrationMode()
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(LeaveAdministrationMode));
			_engine.LeaveAdministrationMode();
		}

		/// <inheritdoc />
		public void LoadCompatibilityModules()
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(LoadCompatibilityModules));
			// LoadCompatibilityModules and UnloadCompatibilityModules forward one-to-one with no
			// state kept here, so the wrapper itself cannot tell whether the modules are loaded.
			_engine.LoadCompatibilityModules();
		}

		/// <inheritdoc />
		public void LogMessage(string MessageString)
		{
			// The same text is written to the local trace first and then handed to the engine.
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(LogMessage), "{0}", MessageString);
			_engine.LogMessage(MessageString);
		}

		/// <inheritdoc />
		public string MostRecentlyUsedSpeaker
		{
			get { return _engine.MostRecentlyUsedSpeaker; }
		}

		/// <inheritdoc />
		public string MyCommandsActiveState
		{
			get { return _engine.MyCommandsActiveState; }
			set
			{
				Trace.LogDebug($"{nameof(DgnEngineWrapper)}.{nameof(MyCommandsActiveState)} set to {{0}}", value);
				_engine.MyCommandsActiveState = value;
			}
		}

		/// <inheritdoc />
		public void NewCommandWizard(int hWndParent)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(NewCommandWizard), "{0}", hWndParent);
			_engine.NewCommandWizard(hWndParent);
		}

		/// <inheritdoc />
		public string PromptValue(ref string[] Values, string Description, int X = -1, int Y = -1)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(PromptValue), "{0}", Description);
			// Only the array reference is copied into values, and values, not Values, is passed by
			// ref. If the engine assigns a new array to its ref argument, that array stays in the
			// local and the caller's Values keeps the old one. Writes into the elements of the
			// original array are still seen by the caller. X and Y default to -1 and are forwarded
			// as given.
			string[] values = Values;
			return _engine.PromptValue(ref values, Description, X, Y);
		}

		/// <inheritdoc />
		public void RecognitionMimic(string Utterance, [Optional] object Parameter)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(RecognitionMimic), "{0}", Utterance);
			// Utterance is traced before it is handed to the engine, so the log shows the text
			// whether or not the engine accepts it. An omitted Parameter is forwarded as a missing
			// optional argument.
			_engine.RecognitionMimic(Utterance, Parameter);
		}

		/// <inheritdoc />
		public DgnRecognitionModeConstants RecognitionMode
		{
			get { return _engine.RecognitionMode; }
			set
			{
				Trace.LogDebug($"{nameof(DgnEngineWrapper)}.{nameof(RecognitionMode)} set to {{0}}", value);
				_engine.RecognitionMode = value;
			}
		}

		/// <inheritdoc />
		public void Register([Optional] object Flags)
		{
			// Register and UnRegister are forwarded separately and no registration state is kept
			// here. UnRegister's LockServer flag is traced; Register's optional Flags are not.
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(Register));
			_engine.Register(Flags);
		}

		/// <inheritdoc />
		public void RoamingUserBreakLockNow()
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(RoamingUserBreakLockNow));
			_engine.RoamingUserBreakLockNow();
		}

		/// <inheritdoc />
		public IDgnNetworkDirectories RoamingUserNetworkDirectories
		{
			get { return _engine.RoamingUserNetworkDirectories; }
		}

		/// <inheritdoc />
		public string Speaker
		{
			get { return _engine.Speaker; }
			set
			{
				Trace.LogDebug($"{nameof(DgnEngineWrapper)}.{nameof(Speaker)} set to {{0}}", value);
				_engine.Speaker = value;
			}
		}

		/// <inheritdoc />
		public bool SpeakerCalibrated
		{
			get { return _engine.SpeakerCalibrated; }
		}

		/// <inheritdoc />
		public void SpeakerClose()
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(SpeakerClose));
			// This member is not forwarded directly. A new DragonProfileCloser is built around the
			// same inner engine and its Close does the work. SpeakerForceClose, further down,
			// calls the engine directly instead.
			new DragonProfileCloser(_engine).Close();
		}

		/// <inheritdoc />
		public void SpeakerCreate(string SpeakerName, [Optional] object SpeakerBasedOn)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(SpeakerCreate), "{0}", SpeakerName);
			// The name being created is traced, but the optional profile it is based on is not.
			_engine.SpeakerCreate(SpeakerName, SpeakerBasedOn);
		}

		/// <inheritdoc />
		public void SpeakerCreateWithDictationSource(string SpeakerName, DgnDictationSourceConstants DictationSource, string TopicBasedOn)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(SpeakerCreateWithDictationSource), "{0}, {1}", SpeakerName, TopicBasedOn);
			_engine.SpeakerCreateWithDictationSource(SpeakerName, DictationSource, TopicBasedOn);
		}

		/// <inheritdoc />
		public void SpeakerCreateWithDictationSourceEx(string SpeakerName, DgnDictationSourceConstants DictationSource, string BaseSpeakerModel)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(SpeakerCreateWithDictationSourceEx), "{0}, {1}", SpeakerName, BaseSpeakerModel);
			// The Ex variant differs only in its third argument, a base speaker model instead of a
			// topic; both variants trace that argument along with the speaker name.
			_engine.SpeakerCreateWithDictationSourceEx(SpeakerName, DictationSource, BaseSpeakerModel);
		}

		/// <inheritdoc />
		public void SpeakerDelete(string SpeakerName)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(SpeakerDelete), "{0}", SpeakerName);
			_engine.SpeakerDelete(SpeakerName);
		}

		/// <inheritdoc />
		public string SpeakerDirectory
		{
			get { return _engine.SpeakerDirectory; }
			set
			{
				Trace.LogDebug($"{nameof(DgnEngineWrapper)}.{nameof(SpeakerDirectory)} set to {{0}}", value);
				_engine.SpeakerDirectory = value;
			}
		}

		/// <inheritdoc />
		public void SpeakerExport(string SpeakerName, string DestinationDirectory, [Optional] object Flags)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(SpeakerExport), "{0}, {1}", SpeakerName, DestinationDirectory);
			_engine.SpeakerExport(SpeakerName, DestinationDirectory, Flags);
		}

		/// <inheritdoc />
		public void SpeakerGetVersion(string SpeakerName, ref short MajorNum, ref short MinorNum, ref short Reserved1, ref short Reserved2)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(SpeakerGetVersion), "{0}", SpeakerName);
			// SpeakerName is traced before the call. All four ref shorts, including the two
			// reserved ones, are filled by the engine, so the caller must supply variables for
			// them too.
			_engine.SpeakerGetVersion(SpeakerName, ref MajorNum, ref MinorNum, ref Reserved1, ref Reserved2);
		}

		/// <inheritdoc />
		public bool SpeakerLMECompleted
		{
			get { return _engine.SpeakerLMECompleted; }
		}

		/// <inheritdoc />
		public bool SpeakerModified
		{
			get { return _engine.SpeakerModified; }
		}

		/// <inheritdoc />
		public void SpeakerSave()
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(SpeakerSave));
			// SpeakerSave does not consult SpeakerModified; reading that flag first is left to the
			// caller.
			_engine.SpeakerSave();
		}

		/// <inheritdoc />
		public void SpeakerTopicDictationSourceSelect(string Speaker, string Topic, DgnDictationSourceConstants DictationSource)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(SpeakerTopicDictationSourceSelect), "{0}, {1}", Speaker, Topic);
			// Speaker and Topic are traced; the dictation source goes to the engine untraced.
			_engine.SpeakerTopicDictationSourceSelect(Speaker, Topic, DictationSource);
		}

		/// <inheritdoc />
		public void SpeakerTopicSelect(string Speaker, string Topic)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(SpeakerTopicSelect), "{0}, {1}", Speaker, Topic);
			_engine.SpeakerTopicSelect(Speaker, Topic);
		}

		/// <inheritdoc />
		public int SpeakerTrainingTime
		{
			get { return _engine.SpeakerTrainingTime; }
		}

		/// <inheritdoc />
		public DgnStrings Speakers
		{
			get { return _engine.Speakers; }
		}

		/// <inheritdoc />
		public IDgnSpeechEngine SpeechEngine
		{
			get { return _engine.SpeechEngine; }
		}

		/// <inheritdoc />
		public IDgnSpeechEngines SpeechEngines
		{
			get { return _engine.SpeechEngines; }
		}

		/// <inheritdoc />
		public string Topic
		{
			get { return _engine.Topic; }
			set
			{
				Trace.LogDebug($"{nameof(DgnEngineWrapper)}.{nameof(Topic)} set to {{0}}", value);
				_engine.Topic = value;
			}
		}

		/// <inheritdoc />
		public int LocaleIdentifier
		{
			get { return _engine.LocaleIdentifier; }
		}

		/// <inheritdoc />
		public DgnStrings DateFormatList
		{
			get { return _engine.DateFormatList; }
		}

		/// <inheritdoc />
		public void TopicCreate(string Speaker, string Topic, string TopicBasedOn)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(TopicCreate), "{0}, {1}, {2}", Speaker, Topic, TopicBasedOn);
			// All three names, including TopicBasedOn, are traced before the engine is asked to
			// create the topic.
			_engine.TopicCreate(Speaker, Topic, TopicBasedOn);
		}

		/// <inheritdoc />
		public void TopicDelete(string Speaker, string Topic)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(TopicDelete), "{0}, {1}", Speaker, Topic);
			_engine.TopicDelete(Speaker, Topic);
		}

		/// <inheritdoc />
		public void UnRegister(bool LockServer)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(UnRegister), "{0}", LockServer);
			_engine.UnRegister(LockServer);
		}

		/// <inheritdoc />
		public void UnloadCompatibilityModules()
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(UnloadCompatibilityModules));
			_engine.UnloadCompatibilityModules();
		}

		/// <inheritdoc />
		public void VocabularyBuilder(string CommandLine)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(VocabularyBuilder), "{0}", CommandLine);
			_engine.VocabularyBuilder(CommandLine);
		}

		/// <inheritdoc />
		public string get_BaseSpeakerModel(string Speaker, DgnDictationSourceConstants DictationSource)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_BaseSpeakerModel), "{0}", Speaker);
			// The get_ and set_ members below are accessor-style methods. Each one forwards its
			// arguments and returns the engine's result unchanged.
			return _engine.get_BaseSpeakerModel(Speaker, DictationSource);
		}

		/// <inheritdoc />
		public DgnLanguageConstants get_BaseSpeakerModelLanguage(string BaseSpeakerModel)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_BaseSpeakerModelLanguage), "{0}", BaseSpeakerModel);
			return _engine.get_BaseSpeakerModelLanguage(BaseSpeakerModel);
		}

		/// <inheritdoc />
		public string get_BaseTopicModel(string Speaker, string Topic)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_BaseTopicModel), "{0}, {1}", Speaker, Topic);
			return _engine.get_BaseTopicModel(Speaker, Topic);
		}

		/// <inheritdoc />
		public DgnLanguageConstants get_BaseTopicModelLanguage(string BaseTopicModel)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_BaseTopicModelLanguage), "{0}", BaseTopicModel);
			return _engine.get_BaseTopicModelLanguage(BaseTopicModel);
		}

		/// <inheritdoc />
		public string get_BestBaseSpeakerModel(DgnDictationSourceConstants DictationSource, string BaseTopicModel)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_BestBaseSpeakerModel), "{0}", BaseTopicModel);
			return _engine.get_BestBaseSpeakerModel(DictationSource, BaseTopicModel);
		}

		/// <inheritdoc />
		public bool get_CompatibilityModule(DgnCompatibilityModuleConstants eModule, int hWndApp)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_CompatibilityModule), "{0}", hWndApp);
			// The trace shows the window handle but not which compatibility module is being
			// queried.
			return _engine.get_CompatibilityModule(eModule, hWndApp);
		}

		/// <inheritdoc />
		public IDgnDictationSourceConstantsCollection get_DictationSources([Optional] object Speaker)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_DictationSources));
			return _engine.get_DictationSources(Speaker);
		}

		/// <inheritdoc />
		public string get_EngineParam(string RegName, string UserOrAppName, string ValueName)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_EngineParam), "{0}, {1}, {2}", RegName, UserOrAppName, ValueName);
			// All three lookup strings are traced. set_EngineParam takes the same three keys plus
			// the value to store.
			return _engine.get_EngineParam(RegName, UserOrAppName, ValueName);
		}

		/// <inheritdoc />
		public bool get_GlobalDictation([Optional] object hWndApp)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_GlobalDictation));
			// hWndApp is an optional object rather than an int, so a caller may omit it; it is not
			// traced.
			return _engine.get_GlobalDictation(hWndApp);
		}

		/// <inheritdoc />
		public bool get_ItnOption(DgnItnOptionConstants Option)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_ItnOption));
			return _engine.get_ItnOption(Option);
		}

		/// <inheritdoc />
		public object get_Option(DgnEngineOptionConstants Option)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_Option));
			// The result is returned as an object exactly as the engine gives it, with no
			// conversion and no logging.
			return _engine.get_Option(Option);
		}

		/// <inheritdoc />
		public string get_RecogParam(string Name)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_RecogParam), "{0}", Name);
			return _engine.get_RecogParam(Name);
		}

		/// <inheritdoc />
		public object get_RoamingUserOption(DgnRoamingUserOptionConstants Option)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_RoamingUserOption));
			return _engine.get_RoamingUserOption(Option);
		}

		/// <inheritdoc />
		public bool get_SpeakerDictationSourceTrained([Optional] object Speaker, [Optional] object DictationSource)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_SpeakerDictationSourceTrained));
			// Both parameters are optional objects and may be omitted independently; neither is
			// traced.
			return _engine.get_SpeakerDictationSourceTrained(Speaker, DictationSource);
		}

		/// <inheritdoc />
		public bool get_SpeakerIsRoamingUserCache([Optional] object Speaker)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_SpeakerIsRoamingUserCache));
			return _engine.get_SpeakerIsRoamingUserCache(Speaker);
		}

		/// <inheritdoc />
		public DgnLanguageConstants get_SpeakerLanguage(string Speaker)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_SpeakerLanguage), "{0}", Speaker);
			return _engine.get_SpeakerLanguage(Speaker);
		}

		/// <inheritdoc />
		public bool get_SpeakerTrained(object Reserved)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_SpeakerTrained));
			// Reserved is a required object here, unlike the optional parameters elsewhere, so
			// callers must pass a value.
			return _engine.get_SpeakerTrained(Reserved);
		}

		/// <inheritdoc />
		public DgnStrings get_SpeakersInDirectory(string SpeakerDirectoryPath)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_SpeakersInDirectory), "{0}", SpeakerDirectoryPath);
			return _engine.get_SpeakersInDirectory(SpeakerDirectoryPath);
		}

		/// <inheritdoc />
		public DgnStrings get_Topics(string Speaker)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(get_Topics), "{0}", Speaker);
			return _engine.get_Topics(Speaker);
		}

		/// <inheritdoc />
		public void set_CompatibilityModule(DgnCompatibilityModuleConstants eModule, int hWndApp, bool Enable)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(set_CompatibilityModule), "{0}, {1}", hWndApp, Enable);
			_engine.set_CompatibilityModule(eModule, hWndApp, Enable);
		}

		/// <inheritdoc />
		public void set_EngineParam(string RegName, string UserOrAppName, string ValueName, string Value)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(set_EngineParam), "{0}, {1}, {2}, {3}",
												RegName, UserOrAppName, ValueName, Value);
			// All four strings, including Value, are traced before the engine receives them, so
			// every value written through here appears in the log.
			_engine.set_EngineParam(RegName, UserOrAppName, ValueName, Value);
		}

		/// <inheritdoc />
		public void set_GlobalDictation([Optional] object hWndApp, bool Enable)
		{
			// hWndApp is marked [Optional] but comes before the required Enable, so callers still
			// have to supply it positionally or pass Enable by name. Only Enable is traced.
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(set_GlobalDictation), "{0}", Enable);
			_engine.set_GlobalDictation(hWndApp, Enable);
		}

		/// <inheritdoc />
		public void set_GlobalDictationWindowClassSet(string WindowClass, bool value)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(set_GlobalDictationWindowClassSet), "{0}, {1}", WindowClass, value);
			_engine.set_GlobalDictationWindowClassSet(WindowClass, value);
		}

		/// <inheritdoc />
		public void set_ItnOption(DgnItnOptionConstants Option, bool Enabled)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(set_ItnOption), "{0}", Enabled);
			_engine.set_ItnOption(Option, Enabled);
		}

		/// <inheritdoc />
		public void set_Option(DgnEngineOptionConstants Option, object Value)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(set_Option));
			// Value is an object and is not traced, unlike the string values of set_RecogParam and
			// set_EngineParam.
			_engine.set_Option(Option, Value);
		}

		/// <inheritdoc />
		public void set_RecogParam(string Name, string Value)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(set_RecogParam), "{0}, {1}", Name, Value);
			_engine.set_RecogParam(Name, Value);
		}

		/// <inheritdoc />
		public void set_RoamingUserOption(DgnRoamingUserOptionConstants Option, object Value)
		{
			Trace.LogEnter(nameof(DgnEngineWrapper), nameof(set_RoamingUserOption));
			// As with set_Option, the object value reaches the engine without appearing in the
			// trace.
			_engine.set_RoamingUserOption(Option, Value);
		}

        /// <summary>
        /// From here on, members forward without any trace call, so none of these operations leave
        /// entries in the log.
        /// </summary>
        public void AudioSourceEnable(int Channels, int SamplesPerSecond, int BitsPerSample)
        {
            // The channel count, sample rate and bit depth go to the engine with no range check
            // here.
            _engine.AudioSourceEnable(Channels, SamplesPerSecond, BitsPerSample);
        }

        public void AudioSourceDisable()
        {
            _engine.AudioSourceDisable();
        }

        /// <summary>
        /// Buffer is a single byte passed by reference, with the length given separately in
        /// BufferSize. The Ex variant below takes a whole byte array and has no separate size
        /// argument.
        /// </summary>
        public void AudioSourcePushData(ref byte Buffer, uint BufferSize, bool EndOfData)
        {
            _engine.AudioSourcePushData(ref Buffer, BufferSize, EndOfData);
        }

        public int MergeMyCommands(string DstFileName, string SrcFileName)
        {
            // The destination and source file names are forwarded in that order, and the engine's
            // integer result is returned unchanged.
            return _engine.MergeMyCommands(DstFileName, SrcFileName);
        }

        public void RecognitionMimicEx(DgnMimicTypeConstants type, DgnMimicFormatConstants Format, string Utterance, object Parameter)
        {
            // Unlike in RecognitionMimic, Parameter is required here, and the mimic type and
            // format come before the utterance.
            _engine.RecognitionMimicEx(type, Format, Utterance, Parameter);
        }

        public void TrainWordsFromFile(string WavFileName, string PhraseWrittenForm)
        {
            _engine.TrainWordsFromFile(WavFileName, PhraseWrittenForm);
        }

        public double GetWaveFileSNR(string WaveFile)
        {
            // The engine's double is returned with no caching, so every call reaches the engine
            // again.
            return _engine.GetWaveFileSNR(WaveFile);
        }

        public void AudioSourcePushDataEx(byte[] Buffer, bool EndOfData)
        {
            _engine.AudioSourcePushDataEx(Buffer, EndOfData);
        }

        /// <summary>
        /// LogMsg takes the event moment as a _FILETIME structure, while LogMsgFromCsharp takes it
        /// as a long. The other four arguments match and both methods forward them unchanged.
        /// </summary>
        public void LogMsg(_FILETIME ftEventMomentUTC, long llCPUtimestamp, uint dwProcessID, uint dwThreadID, string MessageString)
        {
            _engine.LogMsg(ftEventMomentUTC, llCPUtimestamp, dwProcessID, dwThreadID, MessageString);
        }

        public void LogMsgFromCsharp(long i64EventMomentUTC, long llCPUtimestamp, uint dwProcessID, uint dwThreadID, string MessageString)
        {
            _engine.LogMsgFromCsharp(i64EventMomentUTC, llCPUtimestamp, dwProcessID, dwThreadID, MessageString);
        }

        public void ExportMyCommands(string FileName)
        {
          // ExportMyCommands returns nothing, unlike ImportMyCommands and MergeMyCommands, which
          // return the engine's integer.
          _engine.ExportMyCommands(FileName);
        }

        public void UnpackDictationSourceConstant(DgnDictationSourceConstants PackedDictationSource, out DgnDictationSourceConstants DictationSource, out int DictationSourceIndexNumber)
        {
            // Both out parameters are assigned by the engine call itself, which satisfies their
            // out contract without the wrapper touching them.
            _engine.UnpackDictationSourceConstant(PackedDictationSource, out DictationSource, out DictationSourceIndexNumber);
        }

        public string DictationSourceMicrophoneNameGet(string SpeakerName, DgnDictationSourceConstants DictationSource)
        {
            return _engine.DictationSourceMicrophoneNameGet(SpeakerName, DictationSource);
        }

        public void SpeakerForceClose(object SaveProfile)
        {
            // SaveProfile is an object passed straight to the engine. This path bypasses
            // DragonProfileCloser, which only SpeakerClose uses.
            _engine.SpeakerForceClose(SaveProfile);
        }

        public void SetDataLocationDirectory(object iUser, string DataPath)
        {
            _engine.SetDataLocationDirectory(iUser, DataPath);
        }

        public string[] DictationSourcesByPriority()
        {
            // The engine's array is handed back as is, without copying.
            return _engine.DictationSourcesByPriority();
        }

        public void SpeakerCreateWithDictationSourceName(string SpeakerName, string DeviceName, string BaseSpeakerModel)
        {
            _engine.SpeakerCreateWithDictationSourceName(SpeakerName, DeviceName, BaseSpeakerModel);
        }

        public void DictationSourceCreateWithDeviceName(string DeviceName, string bstrBaseSpeakerModel, object varSpeaker)
        {
            _engine.DictationSourceCreateWithDeviceName(DeviceName, bstrBaseSpeakerModel, varSpeaker);
        }

        public object get_AdministrativeSetting(DgnAdminSettingsConstants Option)
        {
            return _engine.get_AdministrativeSetting(Option);
        }

        public void set_AdministrativeSetting(DgnAdminSettingsConstants Option, object value)
        {
            _engine.set_AdministrativeSetting(Option, value);
        }

        public DgnTopicDomainConstants get_TopicDomain(string Speaker = "", string Topic = "")
        {
            // Speaker and Topic default to empty strings and are forwarded as given. The wrapper
            // does not substitute the current Speaker or Topic property values.
            return _engine.get_TopicDomain(Speaker, Topic);
        }

        public uint get_AcousticContainerSizeInMB(DgnDictationSourceConstants DictationSource, string Speaker = "")
        {
            // Only Speaker has a default; DictationSource must always be supplied.
            return _engine.get_AcousticContainerSizeInMB(DictationSource, Speaker);
        }

        #region events
        /// <summary>
        /// Each event uses explicit add and remove accessors that attach the handler to the inner
        /// engine's event, so the wrapper stores no delegates. Handlers run when the inner engine
        /// raises the event, and removal needs the same delegate instance that was added.
        /// </summary>
        public event _DDgnEngineControlEvents_DialogClosedEventHandler DialogClosed
        {
            add
            {
                _engine.DialogClosed += value;
            }
            remove
            {
                _engine.DialogClosed -= value;
            }
        }

        public event _DDgnEngineControlEvents_DragonBarCommandTriggeredEventHandler DragonBarCommandTriggered
        {
            add
            {
                _engine.DragonBarCommandTriggered += value;
            }
            remove
            {
                _engine.DragonBarCommandTriggered -= value;
            }
        }

        public event _DDgnEngineControlEvents_DragonBarStatusChangedEventHandler DragonBarStatusChanged
        {
            add
            {
                _engine.DragonBarStatusChanged += value;
            }
            remove
            {
                _engine.DragonBarStatusChanged -= value;
            }
        }

        public event _DDgnEngineControlEvents_LanguageChangedEventHandler LanguageChanged
        {
            add
            {
                _engine.LanguageChanged += value;
            }
            remove
            {
                _engine.LanguageChanged -= value;
            }
        }

        public event _DDgnEngineControlEvents_MimicDoneEventHandler MimicDone
        {
            add
            {
                _engine.MimicDone += value;
            }
            remove
            {
                _engine.MimicDone -= value;
            }
        }

        /// <summary>
        /// Subscribing and unsubscribing are not traced, so the log does not show which handlers
        /// are attached.
        /// </summary>
        public event _DDgnEngineControlEvents_RecognitionStartingEventHandler RecognitionStarting
        {
            add
            {
                _engine.RecognitionStarting += value;
            }
            remove
            {
                _engine.RecognitionStarting -= value;
            }
        }

        public event _DDgnEngineControlEvents_SpeakerChangedEventHandler SpeakerChanged
        {
            add
            {
                _engine.SpeakerChanged += value;
            }
            remove
            {
                _engine.SpeakerChanged -= value;
            }
        }

        public event _DDgnEngineControlEvents_SpeakerClosingEventHandler SpeakerClosing
        {
            add
            {
                _engine.SpeakerClosing += value;
            }
            remove
            {
                _engine.SpeakerClosing -= value;
            }
        }

        public event _DDgnEngineControlEvents_TopicChangedEventHandler TopicChanged
        {
            add
            {
                _engine.TopicChanged += value;
            }
            remove
            {
                _engine.TopicChanged -= value;
            }
        }

        public event _DDgnEngineControlEvents_UtteranceBeginEventHandler UtteranceBegin
        {
            add
            {
                _engine.UtteranceBegin += value;
            }
            remove
            {
                _engine.UtteranceBegin -= value;
            }
        }

        public event _DDgnEngineControlEvents_UtteranceEndEventHandler UtteranceEnd
        {
            add
            {
                _engine.UtteranceEnd += value;
            }
            remove
            {
                _engine.UtteranceEnd -= value;
            }
        }

        /// <summary>
        /// The remaining events follow the same forwarding pattern, written on single lines, and
        /// none adds logic between subscriber and engine.
        /// </summary>
        public event _DDgnEngineControlEvents_AudioSourceMoreDataRequiredEventHandler AudioSourceMoreDataRequired { add { _engine.AudioSourceMoreDataRequired += value; } remove { _engine.AudioSourceMoreDataRequired -= value; } }
        public event _DDgnEngineControlEvents_AudioSourceEndOfDataEventHandler AudioSourceEndOfData { add { _engine.AudioSourceEndOfData += value; } remove { _engine.AudioSourceEndOfData -= value; } }
        public event _DDgnEngineControlEvents_TrainingStatusChangedEventHandler TrainingStatusChanged { add { _engine.TrainingStatusChanged += value; } remove { _engine.TrainingStatusChanged -= value; } }
        public event _DDgnEngineControlEvents_DragonBarMessageChangedEventHandler DragonBarMessageChanged { add { _engine.DragonBarMessageChanged += value; } remove { _engine.DragonBarMessageChanged -= value; } }
        public event _DDgnEngineControlEvents_DragonBarCompatibilityStatusChangedEventHandler DragonBarCompatibilityStatusChanged { add { _engine.DragonBarCompatibilityStatusChanged += value; } remove { _engine.DragonBarCompatibilityStatusChanged -= value; } }
        public event _DDgnEngineControlEvents_RecognitionModeChangedEventHandler RecognitionModeChanged { add { _engine.RecognitionModeChanged += value; } remove { _engine.RecognitionModeChanged -= value; } }
        public event _DDgnEngineControlEvents_DragonBarDisplayModeChangedEventHandler DragonBarDisplayModeChanged { add { _engine.DragonBarDisplayModeChanged += value; } remove { _engine.DragonBarDisplayModeChanged -= value; } }
        public event _DDgnEngineControlEvents_DragonBarStateChangedEventHandler DragonBarStateChanged { add { _engine.DragonBarStateChanged += value; } remove { _engine.DragonBarStateChanged -= value; } }
        public event _DDgnEngineControlEvents_SignalQualityEventHandler SignalQuality { add { _engine.SignalQuality += value; } remove { _engine.SignalQuality -= value; } }
        #endregion
    }
}
