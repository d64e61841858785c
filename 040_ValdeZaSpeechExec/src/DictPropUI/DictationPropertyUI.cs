/*
 * Shows the properties of one or more dictation files in a modal property-list dialog, lets the
 * user edit them, and writes the edits back. The expected call order is Initialize, then
 * PrepareDialogBox, then ShowDialogBox, then SaveDictationProperties. PrepareDialogBox loads one
 * property object per file and builds a tabbed PropertyColl from them. ShowDialogBox sets the
 * changed values on every loaded property object, and SaveDictationProperties persists them.
 * PrepareDialogBox and ShowDialogBox reset most display switches to their defaults, so callers set
 * them again before each call. Hosts join in through events and delegate fields for loading,
 * decryption, barcode lookups, audio playback and closing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Common.ExtensionMethods;

namespace ValdeZa.SpeechExec.DictPropUI
{
	/// <summary>
	/// Implements the dictation properties dialog box for importing dyn..files
	/// and also to re-define properties
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(ValdeZa.SpeechExec.DictPropUI._DDictationPropertyControlUIEvents))]
	[Guid("F1EA3101-9C21-42d7-8D30-C61C964976A2")]
	public class DictationPropertyUI : ValdeZa.SpeechExec.DictPropUI.IDictationPropertyControlUI
	{
		/// <summary>
		/// Fills the fixed list of IDs that IsPropertyEnabled rejects before it looks at the
		/// application-dependent list or AllowedDictPropIDs. No caller setting can make these IDs
		/// visible. Some IDs here also appear in the application-dependent list; Contains needs
		/// only one hit, so the repetition does not change any result.
		/// </summary>
		public DictationPropertyUI()
		{
			Trace.LogEnter("DictationPropertyUI", "DictationPropertyUI");


			// Add the hard coded always hidden property IDs
			this.m_arrAlwaysHiddenPropertyIDs.Add("TranscriptionPosition");
			this.m_arrAlwaysHiddenPropertyIDs.Add("DictationPosition");
			this.m_arrAlwaysHiddenPropertyIDs.Add("RecognitionPosition");
			this.m_arrAlwaysHiddenPropertyIDs.Add("CorrectionPosition");
			this.m_arrAlwaysHiddenPropertyIDs.Add("SRInformation");
			this.m_arrAlwaysHiddenPropertyIDs.Add("Delivery");
			this.m_arrAlwaysHiddenPropertyIDs.Add("DPMKeywordContent1");
			this.m_arrAlwaysHiddenPropertyIDs.Add("DPMKeywordContent2");
			this.m_arrAlwaysHiddenPropertyIDs.Add("DPMKeywordContent3");
			this.m_arrAlwaysHiddenPropertyIDs.Add("DPMKeywordContent4");
			this.m_arrAlwaysHiddenPropertyIDs.Add("DPMKeywordContent5");
			this.m_arrAlwaysHiddenPropertyIDs.Add("DictationHistory");
			this.m_arrAlwaysHiddenPropertyIDs.Add("ReadOnlySimpleEditStrings");
			this.m_arrAlwaysHiddenPropertyIDs.Add("EncryptedFields");
			this.m_arrAlwaysHiddenPropertyIDs.Add("DictationPluginID");
			this.m_arrAlwaysHiddenPropertyIDs.Add("MasterdataImport.StatusCode");
			this.m_arrAlwaysHiddenPropertyIDs.Add("MasterdataImport.AtDateTime");
			this.m_arrAlwaysHiddenPropertyIDs.Add("MasterdataImport.SEOperation");
			this.m_arrAlwaysHiddenPropertyIDs.Add("MasterdataImport.ExtraInfo");
			this.m_arrAlwaysHiddenPropertyIDs.Add("SpeechKit_DocumentID");

		}


		#region Private fields

		/// <summary>
		/// Collection built by PrepareDialogBox from the dictation, audio, file and document tabs.
		/// ShowDialogBox hands an ordered copy of it to the form, AddDictationPropertiesToNamedTab
		/// appends to it, and PreparedProperties returns a clone. It stays null until the first
		/// PrepareDialogBox reaches its build step.
		/// </summary>
		private Common.Property.PropertyColl m_propColl;

		#endregion


		#region Public Events

		#region CloseDialogBox

		/// <summary>
		/// A controle should subscribe to the 'CloseDialogBox' event, if it want to be informed
		/// when the dictation property dialog box is ended.
		/// </summary>
		public event DictPropDialogButtonPressedEventHandler CloseDialogBox;

		#endregion


		#region EditDictationPropertiesVisibilityAndOrder

		/// <summary>
		/// A controle should subscribe to the 'EditDictationPropertiesVisibilityAndOrder' event, if it want to be informed
		/// when the edit dictation properties visibility and order dialog is requested.
		/// </summary>
		public event ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventHandler EditDictationPropertiesVisibilityAndOrder;

		#endregion

		#region AudioCommonPlayButtonClick

		/// <summary>
		/// A controle should subscribe to the 'AudioCommonPlayButtonClick' event, if it want to be informed
		/// when the specialinstruction or dictation play button click in dictation property dialog box is happened.
		/// </summary>
		public event ValdeZa.SpeechExec.Common.EventHandling.TemplatedVoidDelegate<bool> AudioCommonPlayButtonClick;

		#endregion

		#region AudioStopPlayback

		/// <summary>
		/// A controle should subscribe to the 'AudioStopPlayback' event, if it want to be informed
		/// when the dictation property dialog box is closing and its playback control has to release the playback.
		/// </summary>
		public event ValdeZa.SpeechExec.Common.EventHandling.VoidDelegate AudioStopPlayback;



		#endregion

		/// <summary>
		/// Raised once per file inside PrepareDialogBox, right after that file's property object is
		/// fetched. It fires before the file's file and audio information are read and before any
		/// PropertyColl is built.
		/// </summary>
		public event Action<ValdeZa.SpeechExec.DictController.IDictationProperty> PropertiesLoaded;
		private void OnPropertiesLoaded(ValdeZa.SpeechExec.DictController.IDictationProperty prop)
		{
			Trace.LogEnter("DictationPropertyUI", "OnPropertiesLoaded");
			if (this.PropertiesLoaded != null)
			{
				this.PropertiesLoaded(prop);
			}
		}

		/// <summary>
		/// Raised after the dictation properties are collected, to decrypt encrypted property values.
		/// </summary>
		public event Action<ValdeZa.SpeechExec.DictController.IDictationProperty[], ValdeZa.SpeechExec.Common.Property.PropertyColl> DecryptAES256EncryptedProperties;

		/// <summary>
		/// Called after the dictation property objects have been created in PrepareDialogBox.
		/// </summary>
		public Action AfterDictPropsCreated;

		/// <summary>
		/// Delivers the master data fields after a barcode was scanned in the dialog.
		/// </summary>
		public Func<ValdeZa.SpeechExec.Common.Property.PropertyColl, ValdeZa.SpeechExec.DictController.IDictationProperty[], Dictionary<string, string>> GetMasterDataFieldsAfterBarcodeScanned;

		/// <summary>
		/// Delivers the displayed text for a speech recognition result code.
		/// </summary>
		public Func<int, string> GetSpeechKitOfflineSRLastResultText;

		/// <summary>
		/// Initializes "m_collAppDependentAlwaysHiddenPropertyIDs" with application
		/// specific hidden property IDs.
		/// For both Author and Transcriptionist applications the same definition applies.
		/// </summary>
		private void initAppDepHiddenPropIDs(ValdeZa.SpeechExec.Common.Enums.WorklistAppType worklistAppType)
		{
			Trace.LogEnter("DictationPropertyUI", "initAppDepHiddenPropIDs");

			// A new collection is created on each call, so calling Initialize again with another
			// application type replaces the earlier hidden IDs instead of adding to them.
			// IsPropertyEnabled reads this field without a null check, so it works only after
			// Initialize has run.
			m_collAppDependentAlwaysHiddenPropertyIDs = new StringCollection();

			// Add application dependent properties
			switch (worklistAppType)
			{
				// Only these two application types hide extra properties. Any other value leaves
				// the collection empty, and then only the constructor list and AllowedDictPropIDs
				// filter properties.
				case ValdeZa.SpeechExec.Common.Enums.WorklistAppType.DPM_DICTATE:
				case ValdeZa.SpeechExec.Common.Enums.WorklistAppType.TRANSCRIBE:
					m_collAppDependentAlwaysHiddenPropertyIDs.AddRange
						(new string[]{	"SendNotifications",
										  "NotificationAskForAttachments",
										  "NotificationReplyToAddresses",
										  "DPMKeywordContent1",
										  "DPMKeywordContent2",
										  "DPMKeywordContent3",
										  "DPMKeywordContent4",
										  "DPMKeywordContent5",
										  "DPMBarcode",
										  "SpecialInstructionsLength"
										});
					break;
			}
			
		}

		
		#endregion

		#region IDictationPropertyControlUI Members

		/// <summary>
		/// Initializes the dictation property controller with the given configuration file.
		/// </summary>
		public void Initialize(string sDictationPropertyConfigurationFile, ValdeZa.SpeechExec.Common.Enums.WorklistAppType worklistAppType)
		{
			Trace.LogEnter("DictationPropertyUI", "Initialize", "{0}", sDictationPropertyConfigurationFile);

			// Clears both locking switches so a new controller does not start with values left
			// from an earlier session; PrepareDialogBox clears them again after every preparation.
			BypassLockedFlag = false;
			ShowAsLocked = false;
			m_worklistAppType = worklistAppType;
			initAppDepHiddenPropIDs(worklistAppType);

			// The concrete class is created here because
			// InitializeWithMasterDataPropertiesInjected is called on the class itself. Everything
			// else in this class uses only the interface stored in m_DictationPropertyController.
			ValdeZa.SpeechExec.DictController.DictationPropertyControl dictPropControl = new ValdeZa.SpeechExec.DictController.DictationPropertyControl();
			m_DictationPropertyController = dictPropControl;
			try
			{
				dictPropControl.InitializeWithMasterDataPropertiesInjected(sDictationPropertyConfigurationFile);
				m_DictationPropertyController.SupportMixedEnvironment = true;
				// The configuration supplies the per-ID metadata used to build and store
				// properties: type, display name, role-based required and editable flags, and enum
				// values. The file manager fetched just below is used for the read-only check in
				// SaveDictationProperties.
				m_DictationPropertyController.GetDictationPropertyConfiguration(ref m_IDictationPropertyConfiguration);
				// Drops the per-dictation objects of any earlier PrepareDialogBox, so
				// ShowDialogBox cannot work on dictations loaded through a previous controller.
				m_IDictationProperty = null;
				m_IDictationFileInformation = null;
				m_IDictationFileAudioInformation = null;
				m_DictationPropertyController.GetDictationFileManager(ref m_DictFileMan);
			}
			catch (ValdeZa.SpeechExec.Shared.Exceptions.ExecBaseException ex)
			{
				// ExecBaseException-derived exceptions pass on unchanged. Anything else raised
				// inside the try is wrapped in an ExInternalError, logged and thrown, so every
				// failure there leaves as one of these two kinds.
				throw ex;
			}
			catch (Exception ex)
			{
				ValdeZa.SpeechExec.Shared.Exceptions.ExInternalError internalError = new ValdeZa.SpeechExec.Shared.Exceptions.ExInternalError("Initialize has failed.", ex);
				Trace.LogError(internalError);
				throw internalError;
			}
		}

		/// <summary>
		/// Prepares the dialog box for the given dictation files.
		/// </summary>
		public void PrepareDialogBox(string[] sDictationFileName)
		{
			Trace.LogEnter("DictationPropertyUI", "PrepareDialogBox");
			// This overload shows the document tab and never bypasses the locked flag, so a Locked
			// dictation makes all shown properties read-only.
			PrepareDialogBox(sDictationFileName, true, false);
		}

		/// <summary>
		/// Prepares the dialog box for the given dictation file.
		/// </summary>
		public void PrepareDialogBox(string sDictationFileName, bool bShowDocumentTab)
		{
			Trace.LogEnter("DictationPropertyUI", "PrepareDialogBox", "{0}, {1}", sDictationFileName, bShowDocumentTab);
			// Wraps the single file into a one-element array. With exactly one dictation, the
			// audio and file tabs can be added, and the document tab too when requested.
			PrepareDialogBox(new string[] { sDictationFileName }, bShowDocumentTab, false);
		}

		/// <summary>
		/// Prepares the dialog box: loads the dictation properties and builds the property collection.
		/// </summary>
		public void PrepareDialogBox(string[] sDictationFileName, bool bShowDocumentTab, bool bBypassLockedFlag)
		{
			Trace.LogEnter("DictationPropertyUI", "PrepareDialogBox", "{0}, {1}", bShowDocumentTab, bBypassLockedFlag);

			try
			{
				// These switches only matter to ShowDialogBox and are reset to defaults here. A
				// caller must therefore set them after PrepareDialogBox and before ShowDialogBox;
				// values set earlier are lost. HiddenPropertyIDs is cleared to null here as well.
				ResetHiddenPropertyIDs();
				ResetSkipAllVisible();
				ResetDisplayFileNameInTitle();
				ResetEnableEditVisibility();
				ResetEnableCopyToClipboard();
				ResetDisplayFileNameInTitle();
				ResetEnableOK();
				ResetEnableCancel();

				// BypassLockedFlag, ShowAsLocked and DisplayDictPropsOnly are read during this
				// call, mostly in getDictPropColl, and cleared again in the finally block.
				// ShowAsLocked and DisplayDictPropsOnly must therefore be set right before each
				// PrepareDialogBox.
				BypassLockedFlag = bBypassLockedFlag;
				// The custom OK caption is cleared here too, so OKButtonCaption must also be set
				// after PrepareDialogBox to take effect in the next dialog.
				m_sDisplayedFileSpec = null;
				m_sOKButtonCaption = null;

				// Without a prior Initialize there is no controller, and the call fails with
				// ExNotInitialized; the finally block still resets the three locking switches.
				if (m_DictationPropertyController == null)
				{
					ValdeZa.SpeechExec.Shared.Exceptions.ExNotInitialized notInitialized = new ValdeZa.SpeechExec.Shared.Exceptions.ExNotInitialized("No dictation property control interface available.");
					Trace.LogError(notInitialized);
					throw notInitialized;
				}

				// If loading fails partway, m_IDictationProperty keeps its new array with null
				// entries for the files not yet loaded. SaveDictationProperties detects those
				// nulls and throws ExNotInitialized.
				m_IDictationProperty = null;
				m_IDictationFileInformation = null;
				m_IDictationFileAudioInformation = null;

				// Set as soon as any file has an .m4a extension, compared case-insensitively.
				// getAudioPropColl then shows only the format name and skips tag, byte rate, bit
				// depth, channels and sample rate. The audio tab needs exactly one dictation, so
				// in practice this affects a single .m4a file, such as b.M4A.
				bool bGetFormatNameOnly = false;
				string[] arrPropIDs;
				try
				{
					string sFile = "";
					// Both arrays are sized to the input and filled in the same order. Index i of
					// m_sDisplayedFileSpec is the path used to load m_IDictationProperty[i], and
					// SaveDictationProperties relies on this pairing.
					m_IDictationProperty = new ValdeZa.SpeechExec.DictController.IDictationProperty[sDictationFileName.Length];
					m_sDisplayedFileSpec = new string[sDictationFileName.Length];
					for (int i = 0; i < sDictationFileName.Length; i++)
					{
						sFile = sDictationFileName[i];
						if (!bGetFormatNameOnly && string.Compare(System.IO.Path.GetExtension(sFile), ".m4a", true) == 0)
						{
							bGetFormatNameOnly = true;
						}
						// Passing true makes a load failure throw, which leaves the loop through
						// the catch blocks below. PropertiesLoaded is raised only for files that
						// loaded.
						m_IDictationProperty[i] = getDictationPropertyObject(sFile, true);
						OnPropertiesLoaded(m_IDictationProperty[i]);
						m_sDisplayedFileSpec[i] = sFile;

						// File and audio information are fetched for each file into the same two
						// fields, and any failure is swallowed. They are only shown when exactly
						// one dictation is prepared, and then they belong to that file.
						if (!DisplayDictPropsOnly)
						{
							try
							{
								m_DictationPropertyController.GetDictationFileInformation(sFile, ref m_IDictationFileInformation);
							}
							catch
							{
							}
							try
							{
								m_DictationPropertyController.GetDictationFileAudioInformation(sFile, ref m_IDictationFileAudioInformation);
							}
							catch
							{
							}
						}
					}
				}
				catch (ValdeZa.SpeechExec.Shared.Exceptions.ExecBaseException ex)
				{
					throw ex;
				}
				catch (Exception ex)
				{
					ValdeZa.SpeechExec.Shared.Exceptions.ExInternalError internalError = new ValdeZa.SpeechExec.Shared.Exceptions.ExInternalError("Initialize has failed.", ex);
					Trace.LogError(internalError);
					throw internalError;
				}

				// Runs once after all property objects exist and before getDictPropColl reads them
				// to build the first collection.
				AfterDictPropsCreated?.Invoke();

				m_propColl = new Common.Property.PropertyColl();
				arrPropIDs = null;
				// Property identifiers come from the first dictation only; getDictPropColl then
				// looks up the same IDs on every dictation. An empty file array fails here,
				// because element 0 does not exist.
				m_IDictationProperty[0].GetDictationPropertyIdentifiers(ref arrPropIDs);
				m_propColl.Add(getDictPropColl(arrPropIDs));

				// The audio, file and document tabs are built only for a single dictation, and
				// only when DisplayDictPropsOnly was not set for this call.
				if (!DisplayDictPropsOnly)
				{
					if (m_IDictationFileAudioInformation != null || m_IDictationFileInformation != null)
					{
						if (m_IDictationProperty.Length == 1)
						{
							m_propColl.Add(getAudioPropColl(m_IDictationFileAudioInformation, m_IDictationProperty[0], bGetFormatNameOnly));
							m_propColl.Add(getFilePropColl(m_IDictationFileInformation));
							if (bShowDocumentTab)
							{
								// Reuses the same identifier list. getDocumentPropColl keeps only
								// the DOCUMENT-typed properties, which getDictPropColl skips.
								m_propColl.Add(getDocumentPropColl(arrPropIDs));
							}
						}
					}
				}
			}
			finally
			{
				// Runs even when preparation throws, so these three switches never carry over into
				// the next PrepareDialogBox.
				ResetShowAsLocked();
				ResetDisplayDictPropsOnly();
				ResetBypassLockedFlag();
			}
		}

		/// <summary>
		/// Shows the dictation property dialog box.
		/// </summary>
		public void ShowDialogBox(SpExec.Core.UI.IWindow parentForm)
		{
			Trace.LogEnter("DictationPropertyUI", "ShowDialogBox");
			ShowDialogBox(parentForm, false);
		}

		/// <summary>
		/// Shows the dictation property dialog box.
		/// </summary>
		public void ShowDialogBox(SpExec.Core.UI.IWindow parentForm, bool bTopMost)
		{
			Trace.LogEnter("DictationPropertyUI", "ShowDialogBox", "{0}", bTopMost);
			// A non-null parent must also implement System.Windows.Forms.IWin32Window, because it
			// is cast to read its Handle; a null parent gives IntPtr.Zero. The window object is
			// passed on too, and the private overload prefers it over the handle as the dialog
			// owner.
			ShowDialogBox(parentForm != null ? ((System.Windows.Forms.IWin32Window)parentForm).Handle : IntPtr.Zero, parentForm, bTopMost);
		}

		/// <summary>
		/// Shows the dictation property dialog box.
		/// </summary>
		public void ShowDialogBox()
		{
			Trace.LogEnter("DictationPropertyUI", "ShowDialogBox");
			// Handle 0 becomes IntPtr.Zero. With no window object, the dialog is then owned by a
			// Win32WindowWrapper around that zero handle.
			ShowDialogBox(0);
		}

		/// <summary>
		/// Shows the dictation property dialog box.
		/// </summary>
		public void ShowDialogBox(int iWndHandle)
		{
			Trace.LogEnter("DictationPropertyUI", "ShowDialogBox", "{0}", iWndHandle);
			// The integer is widened to IntPtr, so only handle values that fit in an int can be
			// passed this way.
			ShowDialogBox(new IntPtr(iWndHandle));
		}

		/// <summary>
		/// Shows the dictation property dialog box.
		/// </summary>
		public void ShowDialogBox(IntPtr ptrWndHandle)
		{
			Trace.LogEnter("DictationPropertyUI", "ShowDialogBox");
			ShowDialogBox(ptrWndHandle, null, false);
		}

		/// <summary>
		/// Saves the dictation properties.
		/// </summary>
		public void SaveDictationProperties()
		{
			Trace.LogEnter("DictationPropertyUI", "SaveDictationProperties");
			// Save_Normal is the default mode. The null list means every prepared dictation that
			// is not read-only is saved.
			SaveDictationProperties(ValdeZa.SpeechExec.DictController.enPropertySaveMode.Save_Normal);
		}

		/// <summary>
		/// Saves the dictation properties.
		/// </summary>
		public void SaveDictationProperties(ValdeZa.SpeechExec.DictController.enPropertySaveMode saveMode)
		{
			Trace.LogEnter("DictationPropertyUI", "SaveDictationProperties");
			SaveDictationProperties(saveMode, null);
		}

		/// <summary>
		/// Saves the dictation properties of the dictations that are not locked.
		/// If notLockedDicts is null, all dictations are saved.
		/// </summary>
		public void SaveDictationProperties(ValdeZa.SpeechExec.DictController.enPropertySaveMode saveMode, List<string> notLockedDicts)
		{
			Trace.LogEnter("DictationPropertyUI", "SaveDictationProperties");

			// All entries are checked before any save, so a partly loaded array from a failed
			// PrepareDialogBox throws ExNotInitialized without saving anything. If
			// PrepareDialogBox never ran, the array itself is null and reading Length fails.
			for (int i = 0; i < m_IDictationProperty.Length; i++)
			{
				if (m_IDictationProperty[i] == null)
				{
					ValdeZa.SpeechExec.Shared.Exceptions.ExNotInitialized notInitialized = new ValdeZa.SpeechExec.Shared.Exceptions.ExNotInitialized("No dictation property control interface available.");
					Trace.LogError(notInitialized);
					throw notInitialized;
				}
			}

			for (int i = 0; i < m_IDictationProperty.Length; i++)
			{
				// A read-only dictation is skipped. Dictations after it in the list are still
				// saved.
				if (m_DictFileMan.IsDictationReadOnly(m_sDisplayedFileSpec[i]))
				{
					continue;
				}

				// Entries of notLockedDicts must be lower case, because the dictation's file name
				// is lowered before List.Contains compares, case-sensitively. For example, a list
				// holding "c:\d\a.wav" matches a dictation named "C:\D\A.WAV", but a list holding
				// "C:\D\A.WAV" matches nothing.
				if (notLockedDicts == null || notLockedDicts.Contains(m_IDictationProperty[i].DictationFileName.ToLower()))
				{
					bool bSaved = false;
					try
					{
						m_IDictationProperty[i].SaveDictationProperties(saveMode);
						bSaved = true;
					}
					catch
					{
					}

					// If saving with the given mode throws, the property object for that file is
					// fetched again, throwing on failure, and stored back in the array. It is then
					// saved with the parameterless overload. An exception from this second save
					// leaves the loop, and the remaining dictations are not saved.
					if (!bSaved)
					{
						m_IDictationProperty[i] = getDictationPropertyObject(m_sDisplayedFileSpec[i], true);
						m_IDictationProperty[i].SaveDictationProperties();
					}
				}
			}
		}

		/// <summary>
		/// Sets the visibility of the audio controls panel.
		/// </summary>
		public void SetAudioPanelVisible(bool visibility)
		{
			Trace.LogEnter("DictationPropertyUI", "SetAudioPanelVisible", "{0}", visibility);
			// Read only when the dialog is shown and never reset, so it stays in effect for later
			// ShowDialogBox calls until changed.
			m_AudioPanelVisible = visibility;
		}

		/// <summary>
		/// Adds properties to the tab with the given name. The tab is appended if it doesn't exist.
		/// </summary>
		public void AddDictationPropertiesToNamedTab(string tabName, string[] names, string[] values)
		{
			Trace.LogEnter("DictationPropertyUI", "AddDictationPropertiesToNamedTab", "{0}", tabName);

			// Copies the current titles into a list while searching for the first title equal to
			// the trimmed tab name. If none matches, the name is appended and its position becomes
			// the tab index. Example: titles {"", "", ""} and tab "Extra" give index 3 and four
			// titles; a second call with "Extra" then finds index 3.
			List<string> listTabTitles = new List<string>();
			int iTabIndex = -1;
			for (int i = 0; i < m_arrTabTitles.Length; i++)
			{
				if (m_arrTabTitles[i] == tabName.Trim() && iTabIndex == -1)
				{
					iTabIndex = i;
				}
				listTabTitles.Add(m_arrTabTitles[i]);
			}
			if (iTabIndex == -1)
			{
				iTabIndex = listTabTitles.Count;
				listTabTitles.Add(tabName);
			}
			m_arrTabTitles = listTabTitles.ToArray();

			// Each pair becomes a property whose unique ID is the tab name followed by the
			// property name, so tab "Extra" with name "Ward" gives "ExtraWard". The name is the
			// display text and the value is used as given. values needs at least as many entries
			// as names.
			Common.Property.PropertyColl propColl = new Common.Property.PropertyColl();
			for (int i = 0; i < names.Length; i++)
			{
				string sName = names[i];
				string sValue = values[i];
				ValdeZa.SpeechExec.Common.Property.Property prop = new ValdeZa.SpeechExec.Common.Property.Property(tabName + sName, sName, "", sValue);
				prop.TabIndex = iTabIndex;
				propColl.Add(prop);
			}
			// m_propColl must already exist, so this works only after PrepareDialogBox. The next
			// PrepareDialogBox builds a new collection without these properties, while the
			// extended titles stay in m_arrTabTitles.
			m_propColl.Add(propColl);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Shows the dictation property dialog box and stores the changed properties.
		/// </summary>
		private void ShowDialogBox(IntPtr ptrWndHandle, SpExec.Core.UI.IWindow parentForm, bool bTopMost)
		{
			Trace.LogEnter("DictationPropertyUI", "ShowDialogBox", "{0}", bTopMost);

			// Reentrancy guard: a call made while the dialog is open returns at once. It shows
			// nothing and leaves the result flags untouched. The inner finally at the end clears
			// the guard.
			if (m_bDictPropDlgIsShown)
			{
				return;
			}
			m_bDictPropDlgIsShown = true;
			Trace.LogDebug("DictationPropertyUI.ShowDialogBox starts");

			try
			{
				// Results of the previous dialog are cleared first, so DialogCanceled and
				// SkipAllCanceled describe only this run. AllowedDictPropIDs is also set to null,
				// so a filter must be set again before each PrepareDialogBox that needs it.
				ResetDialogCanceled();
				ResetSkipAllCanceled();
				m_collAllowedDictPropIDs = null;

				if (m_DictationPropertyController == null)
				{
					ValdeZa.SpeechExec.Shared.Exceptions.ExNotInitialized notInitialized = new ValdeZa.SpeechExec.Shared.Exceptions.ExNotInitialized("No dictation property control interface available.");
					Trace.LogError(notInitialized);
					throw notInitialized;
				}
				if (m_IDictationPropertyConfiguration == null)
				{
					ValdeZa.SpeechExec.Shared.Exceptions.ExNotInitialized notInitialized = new ValdeZa.SpeechExec.Shared.Exceptions.ExNotInitialized("No dictation property configuration interface available.");
					Trace.LogError(notInitialized);
					throw notInitialized;
				}
				if (m_IDictationProperty == null)
				{
					ValdeZa.SpeechExec.Shared.Exceptions.ExNotInitialized notInitialized = new ValdeZa.SpeechExec.Shared.Exceptions.ExNotInitialized("No dictation property interface available.");
					Trace.LogError(notInitialized);
					throw notInitialized;
				}

				using (ValdeZa.SpeechExec.UICommon.Forms.FrmPropertyList frmPropList = new ValdeZa.SpeechExec.UICommon.Forms.FrmPropertyList())
				{
					System.Windows.Forms.DialogResult result;
					StringCollection collChangedPropIDs;

					// Title example: three dictations append " - 3" and the plural word to the
					// form's title. One dictation named C:\d\a.wav appends " - " plus the name
					// returned by DirectoryHelper.getFileName, unless that name is empty.
					if (DisplayFileNameInTitle)
					{
						string sCount = Convert.ToString(m_IDictationProperty.Length);
						string sFileName = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.getFileName(m_IDictationProperty[0].DictationFileName);
						if (m_IDictationProperty.Length > 1)
						{
							if (sCount != "")
							{
								frmPropList.Text = frmPropList.Text + " - " + sCount + " " + ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.TITLE_DICTATION_PLURAL;
							}
						}
						else if (sFileName != "")
						{
							frmPropList.Text = frmPropList.Text + " - " + sFileName;
						}
					}

					if (m_sOKButtonCaption != null)
					{
						frmPropList.OKButtonCaption = m_sOKButtonCaption;
					}
					frmPropList.OKButtonVisible = OKButtonVisible;
					frmPropList.TopMost = bTopMost;
					frmPropList.SkipAllVisible = m_bSkipAllVisible;
					frmPropList.CurrentDictHasMandatoryProperty = m_bCurrentDictHasMandatoryProperty;
					frmPropList.RemainingDictsHaveMandatoryProperty = m_bRemainingDictsHaveMandatoryProperty;
					frmPropList.TabTitles = m_arrTabTitles;
					frmPropList.IsCopyToClipboardButtonVisible = EnableCopyToClipboard;
					frmPropList.IsVisiblePropertiesButtonVisible = EnableEditVisibility;
					// When the visibility button is hidden, the copy-to-clipboard button is moved
					// to the location that button would have had.
					if (!frmPropList.IsVisiblePropertiesButtonVisible)
					{
						frmPropList.CopyToClipboardButtonLocation = frmPropList.VisiblePropertiesButtonLocation;
					}
					frmPropList.HiddenPropertyIDs = HiddenPropertyIDs;

					// Stores the negation of validateAllRequiredAttributes on the prepared
					// collection before the user edits anything. The OK and Cancel handlers pass
					// this value to CloseDialogBox subscribers.
					m_bAllRequiredPropertiesFilledBeforeShow = !ValdeZa.SpeechExec.PropertyControls.Classes.PropertyControlHelperFunctions.validateAllRequiredAttributes(m_propColl);

					// The form receives a reordered collection built from the
					// RequiredEditableNormalOrder sort and the caller's PropertiesOrder. Edits are
					// later read back from frmPropList.Properties, not from m_propColl.
					frmPropList.Properties = m_propColl.getAsOrderedCollection(ValdeZa.SpeechExec.Common.Property.PropertyCollectionSortType.RequiredEditableNormalOrder, PropertiesOrder);
					frmPropList.PropertiesOrder = PropertiesOrder;
					frmPropList.OKButtonClick += onOKButtonPressed;
					frmPropList.CancelButtonClick += onCancelButtonPressed;
					frmPropList.EditDictationPropertiesVisibilityAndOrder += onEditDictationPropertiesVisibilityAndOrder;
					// m_sEditedPropertyID is "" unless EditedPropertyID was set before this call,
					// and the finally block resets it to "".
					frmPropList.editProperty(m_sEditedPropertyID);
					// The lambda reads m_IDictationProperty when the scan happens, not when the
					// lambda is created. Without a host delegate it returns null.
					frmPropList.GetMasterDataFieldsAfterBarcodeScanned = propColl => GetMasterDataFieldsAfterBarcodeScanned?.Invoke(propColl, m_IDictationProperty);

					if (m_AudioPanelVisible)
					{
						// The second argument is true when the first dictation's
						// SpecialInstructionFileName is non-empty. Handlers are registered only in
						// this branch, but UnRegisterAudioClickHandlers runs either way and
						// ignores removal failures.
						frmPropList.SetAudioControlsPanelVisible(true, m_IDictationProperty[0].SpecialInstructionFileName.Length > 0);
						RegisterAudioClickHandlers(frmPropList);
					}

					if (m_bShowWelcomeHelp)
					{
						frmPropList.HelpID = 1;
					}

					// Without a window object, the raw handle is wrapped so ShowDialog gets an
					// IWin32Window; otherwise the window object itself is the owner.
					if (parentForm == null)
					{
						result = frmPropList.ShowDialog(new ValdeZa.SpeechExec.UICommon.Forms.Win32WindowWrapper(ptrWndHandle));
					}
					else
					{
						result = frmPropList.ShowDialog((System.Windows.Forms.IWin32Window)parentForm);
					}

					// The form's hidden IDs and property order are read back even after Cancel.
					// HiddenPropertyIDs keeps them until the next PrepareDialogBox clears it, and
					// PropertiesOrder until it is set again.
					HiddenPropertyIDs = frmPropList.HiddenPropertyIDs;
					PropertiesOrder = frmPropList.PropertiesOrder;
					collChangedPropIDs = frmPropList.ChangedPropertyIDs;
					m_bDialogCanceled = result == System.Windows.Forms.DialogResult.Cancel;
					m_bSkipAllCanceled = frmPropList.SkipAllClicked;

					// Changed values go into the dictation property objects only when the dialog
					// was not cancelled and the form reports changed IDs.
					if (!m_bDialogCanceled && collChangedPropIDs != null)
					{
						storePropertyChanges(collChangedPropIDs, frmPropList.Properties);
					}

					UnRegisterAudioClickHandlers(frmPropList);
				}
			}
			finally
			{
				// Restores the per-show switches to their defaults even when showing failed.
				// OnStopPlayback raises AudioStopPlayback, so subscribers are told that playback
				// must end.
				try
				{
					ResetAllRequiredPropertiesFilledBeforeShow();
					ResetEditedPropertyID();
					ResetSkipAllVisible();
					ResetDisplayFileNameInTitle();
					ResetEnableEditVisibility();
					ResetEnableCopyToClipboard();
					ResetDisplayFileNameInTitle();
					ResetEnableOK();
					ResetOKButtonVisible();
					ResetEnableCancel();
					m_bShowWelcomeHelp = false;
					OnStopPlayback();
				}
				finally
				{
					// Cleared in its own finally, so an exception from a reset step or an
					// AudioStopPlayback handler cannot leave the guard set and block every later
					// dialog.
					m_bDictPropDlgIsShown = false;
				}
			}
		}

		/// <summary>
		/// Stores the changed property values into all dictations.
		/// </summary>
		private void storePropertyChanges(StringCollection changedPropIDs, ValdeZa.SpeechExec.Common.Property.PropertyColl collChangedProps)
		{
			Trace.LogEnter("DictationPropertyUI", "storePropertyChanges");

			// Converts each changed value from the form's string form into the type the
			// configuration metadata gives for that ID. It then sets the value on every prepared
			// dictation, so one edit applies to all selected dictations.
			string sID = "";
			string sValue = null;
			ValdeZa.SpeechExec.DictController.IDictationPropertyInformation propMetaData = null;

			for (int iIndex = 0; iIndex < changedPropIDs.Count; iIndex++)
			{
				try
				{
					sID = changedPropIDs[iIndex];
					// Any exception during lookup or conversion of one ID is logged by the outer
					// catch, and processing goes on with the next ID.
					ValdeZa.SpeechExec.Common.Property.Property prop = collChangedProps[sID];
					sValue = collChangedProps[sID].Value;
					m_IDictationPropertyConfiguration.GetDictationPropertyInformation(sID, ref propMetaData);

					object objValue = null;
					bool bStoreValue = true;

					switch (propMetaData.Type)
					{
						case ValdeZa.SpeechExec.Shared.enBasicTypes.STRING:
							// Strings are trimmed before storing. For a non-simple string edited
							// while custom strings are enabled, a value that matches none of the
							// property's enum texts is added to the user's custom strings, unless
							// it is already stored for this property.
							sValue = sValue.Trim();
							objValue = sValue;
							if (prop.StringSimpleEdit != ValdeZa.SpeechExec.Shared.enStringEditTypes.Simple
								&& ValdeZa.SpeechExec.Common.UserSettings.UserCustomStringsController.I.Enabled
								&& prop.EnumValues.GetIndexToText(sValue) == -1
								&& ValdeZa.SpeechExec.Common.UserSettings.UserCustomStringsController.I.CustomStringProperties[prop.UniqueID, sValue] == null)
							{
								ValdeZa.SpeechExec.Common.UserSettings.UserCustomStringsController.I.CustomStringProperties.Add(prop.UniqueID, sValue);
							}
							break;

						case ValdeZa.SpeechExec.Shared.enBasicTypes.INTEGER:
							// An empty entry is stored as an empty string instead of a number; the
							// float case below does the same.
							if (sValue == "")
							{
								objValue = "";
							}
							else
							{
								objValue = ValdeZa.SpeechExec.Common.Utility.NumberHelper.innerStringToInt(sValue);
							}
							break;

						case ValdeZa.SpeechExec.Shared.enBasicTypes.FLOAT:
							if (sValue == "")
							{
								objValue = "";
							}
							else
							{
								objValue = ValdeZa.SpeechExec.Common.Utility.NumberHelper.stringToFloat(sValue);
							}
							break;

						case ValdeZa.SpeechExec.Shared.enBasicTypes.DATE:
							objValue = ValdeZa.SpeechExec.Common.Utility.DateHelper.innerDateStringToDate(sValue);
							break;

						case ValdeZa.SpeechExec.Shared.enBasicTypes.DATETIME:
							objValue = ValdeZa.SpeechExec.Common.Utility.DateHelper.innerDateTimeStringToDateTime(sValue);
							break;

						case ValdeZa.SpeechExec.Shared.enBasicTypes.ENUM:
							// ENUM values arrive as the inner string of the selected value and are
							// stored as int.
							objValue = ValdeZa.SpeechExec.Common.Utility.NumberHelper.innerStringToInt(sValue);
							break;

						case ValdeZa.SpeechExec.Shared.enBasicTypes.BOOL:
							// The string "-1" is stored as an empty string instead of a bool; any
							// other value goes through getBoolFromDbString.
							if (sValue == "-1")
							{
								objValue = "";
							}
							else
							{
								objValue = ValdeZa.SpeechExec.Common.Enums.EnumHelper.getBoolFromDbString(sValue);
							}
							break;

						case ValdeZa.SpeechExec.Shared.enBasicTypes.MULTIENUM:
							// The multi-enum value is rebuilt from the property's selected IDs,
							// not from its Value text.
							objValue = getMultiEnumChangedValue(prop);
							break;

						case ValdeZa.SpeechExec.Shared.enBasicTypes.DIRECTORY:
						case ValdeZa.SpeechExec.Shared.enBasicTypes.FILE:
							objValue = sValue;
							break;

						default:
							// Types without a case here, such as DOCUMENT, are never written back.
							bStoreValue = false;
							break;
					}

					if (bStoreValue)
					{
						try
						{
							// The whole loop sits inside one try. If setting the value on one
							// dictation throws, the dictations after it keep their old value for
							// this ID, and the error is logged.
							for (int i = 0; i < m_IDictationProperty.Length; i++)
							{
								m_IDictationProperty[i].SetCustomProperty(sID, objValue);
							}
						}
						catch (Exception ex)
						{
							Trace.LogError("Error when setting value of: " + sID + "<" + ((objValue == null) ? "NULL" : objValue) + ">", null);
							Trace.LogError(ex);
						}
					}
				}
				catch (Exception ex)
				{
					Trace.LogError("Error when determining changed value of: " + sID, null);
					Trace.LogError(ex);
				}
				// Cleared so each ID's lookup starts from null instead of holding the previous
				// ID's metadata.
				propMetaData = null;
			}
		}

		/// <summary>
		/// Gets the comma separated list of the selected enum ids of a multiple enum property.
		/// </summary>
		private string getMultiEnumChangedValue(ValdeZa.SpeechExec.Common.Property.Property prop)
		{
			Trace.LogEnter("DictationPropertyUI", "getMultiEnumChangedValue");

			// No selected IDs give an empty string. Otherwise each ID is written as its inner
			// string, and addPostfixIfNotEmpty places a comma between items.
			// setMultiEnumPropDisplayedValue splits this same format on commas.
			string sValue = "";
			foreach (Common.IDs.ExecId id in prop.SelectedEnumIDs)
			{
				ValdeZa.SpeechExec.Common.Utility.StringHelper.addPostfixIfNotEmpty(ref sValue, ",");
				sValue += ValdeZa.SpeechExec.Common.Utility.NumberHelper.intToInnerString(id.Id);
			}
			return sValue;
		}

		private void RegisterAudioClickHandlers(ValdeZa.SpeechExec.UICommon.Forms.FrmPropertyList frmPropList)
		{
			Trace.LogEnter("DictationPropertyUI", "RegisterAudioClickHandlers");
			// Forwards the playback panel's play and stop events to AudioCommonPlayButtonClick and
			// AudioStopPlayback.
			frmPropList.PlaybackPanel.CommonPlayButtonClick += OnCommonPlayBtnClick;
			frmPropList.PlaybackPanel.StopPlayback += OnStopPlayback;
		}

		private void UnRegisterAudioClickHandlers(ValdeZa.SpeechExec.UICommon.Forms.FrmPropertyList frmPropList)
		{
			Trace.LogEnter("DictationPropertyUI", "UnRegisterAudioClickHandlers");
			// Each removal has its own empty catch, so a failure with one handler does not keep
			// the other from being removed. This also runs when the handlers were never added.
			try
			{
				frmPropList.PlaybackPanel.CommonPlayButtonClick -= OnCommonPlayBtnClick;
			}
			catch
			{
			}
			try
			{
				frmPropList.PlaybackPanel.StopPlayback -= OnStopPlayback;
			}
			catch
			{
			}
		}

		private void OnCommonPlayBtnClick(bool specialInst)
		{
			Trace.LogEnter("DictationPropertyUI", "OnCommonPlayBtnClick", "{0}", specialInst);
			if (AudioCommonPlayButtonClick != null)
			{
				AudioCommonPlayButtonClick(specialInst);
			}
		}

		private void OnStopPlayback()
		{
			Trace.LogEnter("DictationPropertyUI", "OnStopPlayback");
			if (AudioStopPlayback != null)
			{
				AudioStopPlayback();
			}
		}

		protected void onEditDictationPropertiesVisibilityAndOrder(ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventArgs e)
		{
			Trace.LogEnter("DictationPropertyUI", "onEditDictationPropertiesVisibilityAndOrder");
			if (EditDictationPropertiesVisibilityAndOrder != null)
			{
				EditDictationPropertiesVisibilityAndOrder(e);
			}
		}

		protected virtual void OnCloseDialogBox(DictPropDialogButtonPressedEventArgs e)
		{
			Trace.LogEnter("DictationPropertyUI", "OnCloseDialogBox");
			if (CloseDialogBox != null)
			{
				CloseDialogBox(e);
			}
		}

		private void onOKButtonPressed(ValdeZa.SpeechExec.UICommon.Forms.Classes.PropertyListCancelEventArgs e)
		{
			Trace.LogEnter("DictationPropertyUI", "onOKButtonPressed");
			// Turns the form's OK event into CloseDialogBox, passing the form's properties and the
			// pre-show required-fields result. Cancel starts as the form's value and is copied
			// back after subscribers run, so a subscriber that sets Cancel changes what the form
			// sees.
			DictPropDialogButtonPressedEventArgs args = new DictPropDialogButtonPressedEventArgs(e.Cancel, e.Properties);
			args.PressedButton = enDictPropDialogPressedButtonEnum.OK;
			args.AllRequiredPropertiesFilledBeforeShow = AllRequiredPropertiesFilledBeforeShow;
			OnCloseDialogBox(args);
			e.Cancel = args.Cancel;
		}

		private void onCancelButtonPressed(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Trace.LogEnter("DictationPropertyUI", "onCancelButtonPressed");
			// Same as the OK path, but without properties.
			DictPropDialogButtonPressedEventArgs args = new DictPropDialogButtonPressedEventArgs(e.Cancel, null);
			args.PressedButton = enDictPropDialogPressedButtonEnum.Cancel;
			args.AllRequiredPropertiesFilledBeforeShow = AllRequiredPropertiesFilledBeforeShow;
			OnCloseDialogBox(args);
			e.Cancel = args.Cancel;
		}

		private void ResetEditedPropertyID()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetEditedPropertyID");
			EditedPropertyID = "";
		}

		private void ResetAllRequiredPropertiesFilledBeforeShow()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetAllRequiredPropertiesFilledBeforeShow");
			m_bAllRequiredPropertiesFilledBeforeShow = false;
		}

		private void ResetBypassLockedFlag()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetBypassLockedFlag");
			BypassLockedFlag = false;
		}

		private void ResetShowAsLocked()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetShowAsLocked");
			ShowAsLocked = false;
		}

		private void ResetDisplayDictPropsOnly()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetDisplayDictPropsOnly");
			DisplayDictPropsOnly = false;
		}

		/// <summary>
		/// Defaults after reset: EnableOK, OKButtonVisible, EnableCancel, EnableCopyToClipboard and
		/// DisplayFileNameInTitle become true; EnableEditVisibility and SkipAllVisible become
		/// false.
		/// </summary>
		private void ResetEnableOK()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetEnableOK");
			EnableOK = true;
		}

		private void ResetOKButtonVisible()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetOKButtonVisible");
			OKButtonVisible = true;
		}

		private void ResetEnableCancel()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetEnableCancel");
			EnableCancel = true;
		}

		private void ResetEnableEditVisibility()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetEnableEditVisibility");
			EnableEditVisibility = false;
		}

		private void ResetEnableCopyToClipboard()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetEnableCopyToClipboard");
			EnableCopyToClipboard = true;
		}

		private void ResetDisplayFileNameInTitle()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetDisplayFileNameInTitle");
			DisplayFileNameInTitle = true;
		}

		private void ResetSkipAllVisible()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetSkipAllVisible");
			SkipAllVisible = false;
		}

		private void ResetHiddenPropertyIDs()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetHiddenPropertyIDs");
			m_collHiddenPropertyIDs = null;
		}

		private void ResetEditDictationProperties()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetEditDictationProperties");
			EditDictationProperties = true;
		}

		private void ResetDialogCanceled()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetDialogCanceled");
			m_bDialogCanceled = false;
		}

		private void ResetSkipAllCanceled()
		{
			Trace.LogEnter("DictationPropertyUI", "ResetSkipAllCanceled");
			m_bSkipAllCanceled = false;
		}


		/// <summary>
		/// Gets an audio properties collection object
		/// </summary>
		private ValdeZa.SpeechExec.Common.Property.PropertyColl getAudioPropColl(ValdeZa.SpeechExec.DictController.IDictationFileAudioInformation audioInfo,
			ValdeZa.SpeechExec.DictController.IDictationProperty dictProps, bool getFormatNameOnly)
		{
			Trace.LogEnter("DictationPropertyUI", "getAudioPropColl");


			// Returns null without audio information. Each ID comes from addNewPropertyByEnumType,
			// such as "DictationAudioPropertyColumn.FormatName". Invalid audio information still
			// gives a FormatName entry with an empty value. The detail entries are added only for
			// valid information when getFormatNameOnly is false.
			if (audioInfo == null)
			{
				return null;
			}
			Common.Property.PropertyColl propColl = new Common.Property.PropertyColl();

			int iTabIndex = (int)enDictPropDialogTabIdEnum.DictationFileAudioPropertiesTab;

			addNewPropertyByEnumType(propColl, DictationAudioPropertyColumn.FormatName, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.AUDIO_PROP_FORMATNAME,
				(audioInfo.Valid ? getCleanAudioFormatName(audioInfo.FormatName, dictProps) : ""), iTabIndex);
			if ((!getFormatNameOnly) && (audioInfo.Valid))
			{
				addNewPropertyByEnumType(propColl, DictationAudioPropertyColumn.FormatTag, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.AUDIO_PROP_FORMATTAG, audioInfo.FormatTag.ToString(), iTabIndex);
				addNewPropertyByEnumType(propColl, DictationAudioPropertyColumn.AvgBytesPerSec, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.AUDIO_PROP_AVG_BYTES_PER_SEC, audioInfo.AvgBytesPerSec.ToString(), iTabIndex);
				addNewPropertyByEnumType(propColl, DictationAudioPropertyColumn.BitsPerSample, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.AUDIO_PROP_BITS_PER_SAMPLE, audioInfo.BitsPerSample.ToString(), iTabIndex);
				addNewPropertyByEnumType(propColl, DictationAudioPropertyColumn.Channels, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.AUDIO_PROP_CHANNELS, audioInfo.Channels.ToString(), iTabIndex);
				addNewPropertyByEnumType(propColl, DictationAudioPropertyColumn.SamplesPerSec, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.AUDIO_PROP_SAMPLES_PER_SEC, audioInfo.SamplesPerSec.ToString(), iTabIndex);
			}

			return propColl;
		}


		/// <summary>
		/// Gets a clean audio format name
		/// It seems that the dyn file can contain dirty data!
		/// If no clean format name is in the dyn file, get it from the dictation file name
		/// </summary>
		private string getCleanAudioFormatName(string sOrigFormatName, ValdeZa.SpeechExec.DictController.IDictationProperty dictProps)
		{
			Trace.LogEnter("DictationPropertyUI", "getCleanAudioFormatName", "{0}", sOrigFormatName);

			string sCleanName = sOrigFormatName;
			// A null or whitespace name falls back to the file extension, upper-cased and without
			// the dot, so C:\d\a.wav gives "WAV". If that step throws, for example on a null file
			// name, the original value is returned.
			if (sCleanName == null ||
               sCleanName.Trim() == "")
			{
				try
				{
					sCleanName = System.IO.Path.GetExtension(dictProps.DictationFileName).ToUpper().Replace(".", "");
				}
				catch
				{
				}
			}
			return sCleanName;
		}


		/// <summary>
		/// Gets a file properties collection object
		/// </summary>
		private ValdeZa.SpeechExec.Common.Property.PropertyColl getFilePropColl
			(ValdeZa.SpeechExec.DictController.IDictationFileInformation fileInfo)
		{
			Trace.LogEnter("DictationPropertyUI", "getFilePropColl");
			if (fileInfo == null)
			{
				return null;
			}
			Common.Property.PropertyColl propColl = new Common.Property.PropertyColl();

			int iTabIndex = (int)enDictPropDialogTabIdEnum.DictationFilePropertiesTab;

			// Length appears twice: once through convertToUnitString on the value cast to ulong,
			// and once as the raw number. Attributes and times use their own ToString output.
			addNewPropertyByEnumType(propColl, DictationFilePropertyColumn.Attributes, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.FILE_PROP_ATTRIBUTES, fileInfo.Attributes.ToString(), iTabIndex);
			addNewPropertyByEnumType(propColl, DictationFilePropertyColumn.LengthFormatted, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.FILE_PROP_LENGTH_FORMATTED, ValdeZa.SpeechExec.Common.Utility.StringHelper.convertToUnitString((ulong)fileInfo.Length), iTabIndex);
			addNewPropertyByEnumType(propColl, DictationFilePropertyColumn.Length, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.FILE_PROP_LENGTH, fileInfo.Length.ToString(), iTabIndex);
			addNewPropertyByEnumType(propColl, DictationFilePropertyColumn.CreationTime, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.FILE_PROP_CREATION_TIME, fileInfo.CreationTime.ToString(), iTabIndex);
			addNewPropertyByEnumType(propColl, DictationFilePropertyColumn.LastAccessTime, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.FILE_PROP_LAST_ACCESS_TIME, fileInfo.LastAccessTime.ToString(), iTabIndex);
			addNewPropertyByEnumType(propColl, DictationFilePropertyColumn.LastWriteTime, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.FILE_PROP_LAST_WRITE_TIME, fileInfo.LastWriteTime.ToString(), iTabIndex);

			return propColl;
		}


		/// <summary>
		/// Helper function to add a new property to a property collection object
		/// </summary>
		private ValdeZa.SpeechExec.Common.Property.Property addNewPropertyByEnumType(ValdeZa.SpeechExec.Common.Property.PropertyColl collProps,
			System.Enum enType, string sName, string sValue, int iTabIndex)
		{
			Trace.LogEnter("DictationPropertyUI", "addNewPropertyByEnumType", "{0}, {1}, {2}, {3}", enType, sName, sValue, iTabIndex);

			// The unique ID joins the enum's type name and member name, so
			// DictationFilePropertyColumn.Length gives "DictationFilePropertyColumn.Length", and
			// members of different enums get different IDs. With a null collection, the property
			// is only created and returned.
			ValdeZa.SpeechExec.Common.Property.Property prop =
				new ValdeZa.SpeechExec.Common.Property.Property(enType.GetType().Name + "." + enType.ToString(), sName, "", sValue);
			prop.TabIndex = iTabIndex;

			if (collProps != null)
			{
				collProps.Add(prop);
			}

			return prop;
		}


		// this value is the read-only group related property id list. 
		private bool isPropAlwaysReadOnly(string sID)
		{
			Trace.LogEnter("DictationPropertyUI", "isPropAlwaysReadOnly", "{0}", sID);
			// A null AlwaysReadOnlyPropIDs forces no property read-only. A listed ID is never made
			// editable in getDictPropColl.
			return (AlwaysReadOnlyPropIDs != null && AlwaysReadOnlyPropIDs.Contains(sID));
		}


		/// <summary>
		/// Gets a dictations properties collection object
		/// </summary>
		private ValdeZa.SpeechExec.Common.Property.PropertyColl getDictPropColl(string[] arrPropIDs)
		{
			Trace.LogEnter("DictationPropertyUI", "getDictPropColl");

			ValdeZa.SpeechExec.Common.Property.PropertyColl propColl =
				new Common.Property.PropertyColl();

			string sID;
			object objValue = null;
			int iTabIndex = (int)enDictPropDialogTabIdEnum.DictationPropertiesTab;

			ValdeZa.SpeechExec.Common.Property.Property prop;
			ValdeZa.SpeechExec.DictController.IDictationPropertyInformation propMetaData = null;

			// Locking is decided once for the whole selection. Every property is shown read-only
			// if ShowAsLocked is set, or any dictation is Locked without BypassLockedFlag, or any
			// dictation is an adaptation dictation. Because && binds tighter than ||,
			// BypassLockedFlag cancels only the Locked test, not the other two.
			bool bIsOneDictationLocked = false;
			bool bAdaptationDictSelected = false;
			foreach (ValdeZa.SpeechExec.DictController.IDictationProperty dictProp in m_IDictationProperty)
			{
				if (ShowAsLocked || dictProp.Locked && !BypassLockedFlag 
					|| ValdeZa.SpeechExec.DictController.Utilities.isAdaptationDictation(dictProp.State))
				{
					bIsOneDictationLocked = true;
				}
				if (ValdeZa.SpeechExec.DictController.Utilities.isAdaptationDictation(dictProp.State))
				{
					bAdaptationDictSelected = true;
					// An adaptation dictation hides the OK button; ShowDialogBox sets
					// OKButtonVisible back to true only after its dialog closes.
					OKButtonVisible = false;
				}
			}

			for (int iIndex = 0; iIndex < arrPropIDs.Length; iIndex++)
			{
				sID = arrPropIDs[iIndex];

				// Hidden or filtered IDs are skipped first, then IDs without metadata. DOCUMENT
				// properties are left to getDocumentPropColl.
				if (IsPropertyEnabled(sID))
				{

					m_IDictationPropertyConfiguration.GetDictationPropertyInformation(sID, ref propMetaData);
					if (propMetaData != null && propMetaData.Type != ValdeZa.SpeechExec.Shared.enBasicTypes.DOCUMENT)
					{
						bool required = false;

						// Required and editable flags both depend on Role. The author flag counts
						// only when Role is Author, and the transcriptionist flag only when Role
						// is Transcriptionist; any other role gets neither.
						if ((propMetaData.RequiredByAuthor && Role == ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author)
							||
							(propMetaData.RequiredByTranscriptionist && Role == ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist))
						{
							required = true;
						}

						prop = new ValdeZa.SpeechExec.Common.Property.Property(sID, propMetaData.DisplayName);

						
						object currentDictPropObjValue = null;
						bool anyValueConflict = false;
						// Editable is assigned only in this branch. It requires that nothing is
						// locked, the ID is not always read-only, and Author is not forced
						// read-only by ShowAuthorAsLocked.
						if (!(bIsOneDictationLocked || isPropAlwaysReadOnly(sID)))
						{
							// display read only Author when locked from PSAP
							if (!ShowAuthorAsLocked || sID != "Author")
							{
								prop.Editable = (
										(propMetaData.EditableByAuthor && Role == ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author)
										||
										(propMetaData.EditableByTranscriptionist && Role == ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist)
									);
							}
						}
						// With several dictations, a property that is not editable is left out
						// unless ShowAsLocked is set or an adaptation dictation is selected. With
						// one dictation, every enabled property goes on.
						if (prop.Editable || m_IDictationProperty.Length == 1 || ShowAsLocked || bAdaptationDictSelected)
						{
							// we'll show the post-processed (record) value
							for (int i = 0; i < m_IDictationProperty.Length; i++)
							{
								try
								{
									m_IDictationProperty[i].GetCustomProperty(sID, ref objValue);
								}
								catch (Exception ex)
								{
									Trace.LogError("Cannot get " + sID + " dictation property value.", null);
									Trace.LogDebug(ex);
								}
								if (objValue != null)
								{
									if (currentDictPropObjValue == null)
									{
										currentDictPropObjValue = objValue;
									}
									if (i >= 1 && !objValue.Equals(currentDictPropObjValue))
									{
										if (propMetaData.Type == ValdeZa.SpeechExec.Shared.enBasicTypes.MULTIENUM)
										{
											objValue = "";
										}
										else if (propMetaData.Type == ValdeZa.SpeechExec.Shared.enBasicTypes.ENUM)
										{
											objValue = "";
										}
										else if (propMetaData.Type == ValdeZa.SpeechExec.Shared.enBasicTypes.BOOL)
										{
											objValue = false;
										}
										else
										{
											objValue = "";
										}
										anyValueConflict = true;
										break;
									}
								}
							}


							// A property is added only when at least one dictation returned a
							// non-null value.
							if (currentDictPropObjValue != null)
							{
								prop.ValuesConflict = anyValueConflict;
								prop.TabIndex = iTabIndex;
								prop.Required = required;
								// Type is set before the value is converted. getPropValue checks
								// destProp.Type, and BOOL properties show as yes/no ENUM values
								// only after getPropType has mapped them.
								prop.Type = getPropType(propMetaData.Type);
								prop.StringSimpleEdit = propMetaData.StringSimpleEdit;
								prop.EnumValues = getEnumValuesFromDictProp(propMetaData);
								prop.Max = propMetaData.Max;
								prop.Min = propMetaData.Min;
								prop.StringMaxLength = propMetaData.StringMaxLength;

								try
								{
									if (propMetaData.Type == ValdeZa.SpeechExec.Shared.enBasicTypes.MULTIENUM)
									{
										setMultiEnumPropDisplayedValue(prop, objValue as string);
									}
									else if (propMetaData.Type == ValdeZa.SpeechExec.Shared.enBasicTypes.ENUM)
									{
										prop.Value = getEnumPropValue(propMetaData.EnumValues, objValue);
									}
									else if (propMetaData.Type == ValdeZa.SpeechExec.Shared.enBasicTypes.BOOL)
									{
										// For required yes/no properties, the value is read again
										// from each dictation with the extra true argument, and
										// the last one read is displayed. A null result shows as
										// empty, which matches the with-empty-selection list from
										// getEnumValuesFromDictProp.
										if (required) // get the original value if required
										{
											for (int i = 0; i < m_IDictationProperty.Length; i++)
											{
												m_IDictationProperty[i].GetCustomProperty(sID, true, ref objValue);
											}
										}
										prop.Value = (objValue == null) ? "" : getPropValue(prop, propMetaData.Type, objValue);
									}
									else
									{
										prop.Value = getPropValue(prop, propMetaData.Type, objValue);
									}
									// Must run after prop.Value is set, because it may overwrite
									// that value with the host's result text.
									SetSpeechKitOfflineSRLastResult(prop, propColl);
								}
								catch (Exception ex)
								{
									// A conversion failure is logged, and the property is still
									// added below with whatever Value it had when the failure
									// happened.
									Trace.LogError("Error when getting value of: " + sID + "<" + ((objValue == null) ? "NULL" : objValue) + ">", null);
									Trace.LogError(ex);
								}

								propColl.Add(prop);
								// objValue and propMetaData are reset only for properties that
								// were added.
								objValue = null;
								propMetaData = null;
							}
						}
					}
				}
			}

			// ----------------------------------------------------------------------------------

            DecryptAES256EncryptedProperties?.Invoke(m_IDictationProperty, propColl);

			// Just before this return, DecryptAES256EncryptedProperties receives the dictation
			// objects and the finished dictation-tab collection.
			return propColl;
		}

		private void SetSpeechKitOfflineSRLastResult(Common.Property.Property prop, Common.Property.PropertyColl propColl)
		{
			Trace.LogEnter("DictationPropertyUI", "SetSpeechKitOfflineSRLastResult");

			// Replaces the last-result text with the host's text for the numeric result code, but
			// only if the result-code property is already in propColl. That property must
			// therefore be enabled and come earlier in the identifier list. Otherwise, or without
			// a host delegate, the stored text stays.
			if (prop.UniqueID == "SpeechKit_OfflineSR_LastResultText"
				&& propColl.IsUniqueIDExists("SRServerRecognitionResultCode"))
			{
				int resultCode = ValdeZa.SpeechExec.Common.Utility.NumberHelper.innerStringToInt(propColl["SRServerRecognitionResultCode"].Value);
				if (GetSpeechKitOfflineSRLastResultText != null)
				{
					prop.Value = GetSpeechKitOfflineSRLastResultText(resultCode);
				}
			}
		}

		/// <summary>
		/// Gets a document properies collection object
		/// </summary>
		private ValdeZa.SpeechExec.Common.Property.PropertyColl getDocumentPropColl(string[] arrPropIDs)
		{
			Trace.LogEnter("DictationPropertyUI", "getDocumentPropColl");

			ValdeZa.SpeechExec.Common.Property.PropertyColl propColl =
				new Common.Property.PropertyColl();


			string sID;
			object objValue = null;
			int iTabIndex = (int)enDictPropDialogTabIdEnum.DictationDocumentPropertiesTab;

			ValdeZa.SpeechExec.Common.Property.Property prop;
			ValdeZa.SpeechExec.DictController.IDictationPropertyInformation propMetaData = null;

			for (int iIndex = 0; iIndex < arrPropIDs.Length; iIndex++)
			{
				sID = arrPropIDs[iIndex];

				if (IsPropertyEnabled(sID))
				{

					try
					{
						m_IDictationPropertyConfiguration.GetDictationPropertyInformation(sID, ref propMetaData);
					}
					catch (Exception ex)
					{
						Trace.LogError("Cannot get " + sID + " dictation property value.", null);
						Trace.LogDebug(ex);
					}
					if (propMetaData != null && propMetaData.Type == ValdeZa.SpeechExec.Shared.enBasicTypes.DOCUMENT)
					{

						// Reads the document value from each dictation in turn and keeps the last
						// one read; this tab is only built when a single dictation is prepared.
						foreach (ValdeZa.SpeechExec.DictController.IDictationProperty dictProp in m_IDictationProperty)
						{
							dictProp.GetCustomProperty(sID, ref objValue);
						}
						if (objValue != null)
						{
							// Document properties are always read-only. prop.Type is not set here,
							// so getPropValue reaches its final ToString for any non-date value.
							prop = new ValdeZa.SpeechExec.Common.Property.Property(sID, propMetaData.DisplayName);
							prop.Value = getPropValue(prop, propMetaData.Type, objValue);
							prop.TabIndex = iTabIndex;
							prop.Editable = false;
							propColl.Add(prop);
							objValue = null;
							propMetaData = null;

							foreach (ValdeZa.SpeechExec.DictController.IDictationProperty dictProp in m_IDictationProperty)
							{
								// The value is used as a file name in the dictation's directory:
								// getDirectory's result, called with true, is joined directly with
								// it. A missing file still gets Size and LastWriteTime entries,
								// with empty values.
								System.IO.FileInfo info = new System.IO.FileInfo(ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.getDirectory(dictProp.DictationFileName, true) + prop.Value);
								if (!info.Exists)
								{
									addNewPropertyByEnumType(propColl, DictationDocumentPropertyColumn.Size, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.DOCUMENT_PROP_SIZE, "", iTabIndex);
									addNewPropertyByEnumType(propColl, DictationDocumentPropertyColumn.LastWriteTime, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.DOCUMENT_PROP_LAST_WRITE_TIME, "", iTabIndex);
								}
								else
								{
									addNewPropertyByEnumType(propColl, DictationDocumentPropertyColumn.Size, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.DOCUMENT_PROP_SIZE, info.Length.ToString(), iTabIndex);
									addNewPropertyByEnumType(propColl, DictationDocumentPropertyColumn.LastWriteTime, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.DOCUMENT_PROP_LAST_WRITE_TIME, info.LastWriteTime.ToString(), iTabIndex);
								}
							}
						}
					}
				}
			}
			return propColl;
		}

		/// <summary>
		/// Sets the displayed value of a prop in the multiple enumeration prop case.
		/// </summary>
		/// <param name="origValue">The original value (list of enum values).</param>
		private void setMultiEnumPropDisplayedValue(Common.Property.Property prop, string origValue)
		{
			Trace.LogEnter("DictationPropertyUI", "setMultiEnumPropDisplayedValue", "{0}", origValue);

			if (origValue == null ||
               origValue == "")
			{
				return;
			}

			// Example: "3,7" gives two IDs, from innerStringToInt of "3" and "7", and the property
			// marks both as selected. A null or empty value leaves the selection unchanged.
			string[] arrValuesOfList = origValue.Split(',');
			if (arrValuesOfList.Length == 0)
			{
				return;
			}

			Common.IDs.IdList idsOfSelectedListItems = new Common.IDs.IdList();

			foreach (string sItem in arrValuesOfList)
			{
				idsOfSelectedListItems.add(new Common.IDs.ExecId(Common.Utility.NumberHelper.innerStringToInt(sItem)));
			}

			prop.SetSelectedEnumItems(idsOfSelectedListItems);
		}



		/// <summary>
		/// gets an enum property value from a dictationproperty return value
		/// Note: although the type of origValue is object, we need to get the Int32
		/// number from it later. However, using "(int)origValue" is not reliable
		/// becuase origValue might not be a number inside actually in some installations.
		/// Solution: the value is converted with Convert.ToInt32 instead.
		/// </summary>
		private string getEnumPropValue(ValdeZa.SpeechExec.DictController.IEnumDescription[] enumValues, object origValue)
		{
			Trace.LogEnter("DictationPropertyUI", "getEnumPropValue");

			int iEnumValue = -1;
			try
			{
				// A value Convert.ToInt32 cannot convert leaves iEnumValue at -1, which counts as
				// no value, so an enum entry whose value is -1 can never be shown. The result is
				// the inner string of the value only if the configured list contains it; otherwise
				// it is "".
				iEnumValue = Convert.ToInt32(origValue);
			}
			catch
			{
			}
			string sInnerString = "";
			if (iEnumValue != -1)
			{
				foreach (ValdeZa.SpeechExec.DictController.IEnumDescription enumDesc in enumValues)
				{
					if (enumDesc.Value == iEnumValue)
					{
						sInnerString = global::ValdeZa.SpeechExec.Common.Utility.NumberHelper.intToInnerString(iEnumValue);
						break;
					}
				}

			}
			return sInnerString;
		}


		/// <summary>
		/// Converts the enum values of a dictionalry property into an ordered
		/// hash tabel where the display value of the property is the key and the inner value
		/// is the value, that can be retreived with an index. The index is needed for the
		/// display combo box to stay in sequence
		/// </summary>
		private Common.Property.EnumValueCollection getEnumValuesFromDictProp(ValdeZa.SpeechExec.DictController.IDictationPropertyInformation propMetaData)
		{
			Trace.LogEnter("DictationPropertyUI", "getEnumValuesFromDictProp");

			ValdeZa.SpeechExec.DictController.IEnumDescription[] enumValues;

			Common.Property.EnumValueCollection orderedEnumValues = new Common.Property.EnumValueCollection();

			ValdeZa.SpeechExec.DictController.IEnumDescription enumDesc = null;

			switch (propMetaData.Type)
			{
				// Yes/no properties always get a fixed list. Required ones get the variant with an
				// empty selection, so no answer can be shown.
				case ValdeZa.SpeechExec.Shared.enBasicTypes.BOOL:
					if ((propMetaData.RequiredByAuthor && Role == ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author)
						||
						(propMetaData.RequiredByTranscriptionist && Role == ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist))
					{
						return Common.Enums.EnumHelper.YesNoEnumValuesWithEmptySelection;
					}
					else
					{
						return Common.Enums.EnumHelper.YesNoEnumValues;
					}

				case ValdeZa.SpeechExec.Shared.enBasicTypes.STRING:
					// Non-simple strings offer their configured values as choices, in
					// configuration order. Simple strings and strings without configured values
					// get null.
					if (propMetaData.StringSimpleEdit != ValdeZa.SpeechExec.Shared.enStringEditTypes.Simple)
					{
						enumValues = propMetaData.EnumValues;
						if (enumValues == null || enumValues.Length == 0)
						{
							return null;
						}

						for (int iIndex = 0; iIndex < enumValues.Length; iIndex++)
						{
							enumDesc = enumValues[iIndex];
							orderedEnumValues.Add(new Common.Property.EnumValue(enumDesc.Value, enumDesc.Identifier));
						}
						return orderedEnumValues;
					}
					return null;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.ENUM:
				case ValdeZa.SpeechExec.Shared.enBasicTypes.MULTIENUM:
					enumValues = propMetaData.EnumValues;
					if (enumValues == null || enumValues.Length == 0)
					{
						return null;
					}
					for (int iIndex = 0; iIndex < enumValues.Length; iIndex++)
					{
						enumDesc = enumValues[iIndex];
						orderedEnumValues.Add(new Common.Property.EnumValue(enumDesc.Value, enumDesc.Identifier));
					}
					return orderedEnumValues;

				// Every other type has no value list.
				default:
					return null;
			}
		}


		/// <summary>
		/// gets an property value in its string representation for use in internal property objects.
		/// </summary>
		private string getPropValue(ValdeZa.SpeechExec.Common.Property.Property destProp, ValdeZa.SpeechExec.Shared.enBasicTypes metaDataType, object oOrigValue)
		{
			Trace.LogEnter("DictationPropertyUI", "getPropValue");

			// Checks run in a fixed order: null, yes/no shown as ENUM, DateTime values, ENUM, the
			// two length IDs, the error-code and language IDs, then ToString. An empty date gives
			// "". A DateTime for a property that is neither DATE nor DATETIME also gives "".
			if (oOrigValue == null)
			{
				return "";
			}

			//******************************************************************************************
			// Bool -> Enum                                     NEW == Bool is displayed as YesNo Enum
			//******************************************************************************************
			if ((metaDataType == ValdeZa.SpeechExec.Shared.enBasicTypes.BOOL) &&
					(destProp.Type == ValdeZa.SpeechExec.Shared.enBasicTypes.ENUM))
			{
				return getPropValueFromBoolDictProp(oOrigValue);
			}

			//******************************************************************************************
			// Date
			//******************************************************************************************
			if (oOrigValue is DateTime)
			{
				try
				{
					DateTime dtDate = (DateTime)oOrigValue;

					if (Common.Utility.DateHelper.isEmptyDate(dtDate))
					{
						return "";
					}

					if (destProp.Type == ValdeZa.SpeechExec.Shared.enBasicTypes.DATE)
					{
						return Common.Utility.DateHelper.dateToInnerString(dtDate);
					}
					else if (metaDataType == ValdeZa.SpeechExec.Shared.enBasicTypes.DATETIME)
					{
						return Common.Utility.DateHelper.dateTimeToInnerString(dtDate);
					}
				}
				catch
				{
				}

				return "";
			}


			//******************************************************************************************
			// Enum
			//******************************************************************************************

			if (metaDataType == ValdeZa.SpeechExec.Shared.enBasicTypes.ENUM)
			{
				// ENUM values are unboxed with (int), so only a boxed int works. Any other type
				// throws InvalidCastException, which getDictPropColl catches and logs.
				return Common.Utility.NumberHelper.intToInnerString((int)oOrigValue);
			}


			if (destProp.UniqueID == "DictationLength" ||
					destProp.UniqueID == "SpecialInstructionsLength")
			{
				// The two length IDs hold milliseconds and are shown as a TimeSpan rounded to
				// seconds; for example, 65000 gives "00:01:05".
				return Common.Utility.DateHelper.intMillisecToTimeSpanSecondRounded((int)oOrigValue).ToString();
			}

			if (destProp.UniqueID == "SELiveLastDictationErrorCode")
			{
				// Zero means no error and shows as empty. A defined code shows the resource named
				// TSRejectReason_ plus the member name, and an undefined code shows the
				// unknown-reason text. Either is followed by the code from ToStringInParentheses.
				if ((int)oOrigValue != 0)
				{
					ValdeZa.SpeechExec.Common.Enums.SpeechLiveServiceRejectReasonCode rejectReasonCode = (Common.Enums.SpeechLiveServiceRejectReasonCode)oOrigValue;
					IEnumerable<Common.Enums.SpeechLiveServiceRejectReasonCode> reasonValues = Enum.GetValues(typeof(Common.Enums.SpeechLiveServiceRejectReasonCode)).Cast<Common.Enums.SpeechLiveServiceRejectReasonCode>();
					string ret = "";
					if (reasonValues.Contains(rejectReasonCode))
					{
						ret = Common.Resources.CommonStrings.ResourceManager.GetString("TSRejectReason_" + rejectReasonCode.ToString());
					}
					else
					{
						ret = Common.Resources.CommonStrings.TSRejectReason_Unknown;
					}

					return ret + rejectReasonCode.ToStringInParentheses();
				}
				else
				{
					return "";
				}
			}
			else if (destProp.UniqueID == "SELiveSpeechRecLanguageCode6Char")
			{
				// The language value must arrive as a string, since it is cast to string before
				// the helper turns it into the displayed text.
				return new Common.Utility.SELiveVoiceRecognitionLanguageHelper().GetLanguageDisplayedValue((string)oOrigValue);
			}


			//******************************************************************************************
			// Every other standard case
			//******************************************************************************************
			return oOrigValue.ToString();
		}


		/// <summary>
		/// gets a displayable propertyvalue from a boolean.
		/// </summary>
		private string getPropValueFromBoolDictProp(object oOrigValue)
		{
			Trace.LogEnter("DictationPropertyUI", "getPropValueFromBoolDictProp");

			// Only real bool values are converted with getDbStringFromBool; anything else, such as
			// a string, shows as empty.
			if (oOrigValue is System.Boolean)
			{
				return ValdeZa.SpeechExec.Common.Enums.EnumHelper.getDbStringFromBool((bool)oOrigValue);
			}
			return "";
		}


		/// <summary>
		/// gets the property type for the returned property from the original property type
		/// </summary>
		private ValdeZa.SpeechExec.Shared.enBasicTypes getPropType(ValdeZa.SpeechExec.Shared.enBasicTypes metaDataType)
		{
			Trace.LogEnter("DictationPropertyUI", "getPropType");

			// BOOL is the only type remapped: yes/no values are edited as an ENUM, and
			// storePropertyChanges turns them back into bools through getBoolFromDbString.
			if (metaDataType == ValdeZa.SpeechExec.Shared.enBasicTypes.BOOL)
			{
				return ValdeZa.SpeechExec.Shared.enBasicTypes.ENUM;
			}
			else
			{
				return metaDataType;
			}
		}

		/// <summary>
		/// If getting the DictationProperty interface fails return null, because the UI has to use null to
		/// detect the faulty dictation.
		/// Additionally workflow error messages will be generated.
		/// </summary>
		public ValdeZa.SpeechExec.DictController.IDictationProperty getDictationPropertyObject(string sFile, bool bThrowException)
		{
			Trace.LogEnter("DictationPropertyUI", "getDictationPropertyObject", "{0}, {1}", sFile, bThrowException);

			ValdeZa.SpeechExec.DictController.IDictationProperty dictProp = null;
			try
			{
				// With bThrowException false, a failure returns null after logging.
				// PrepareDialogBox and SaveDictationProperties both pass true, so for them a
				// failure propagates.
				m_DictationPropertyController.GetDictationProperty(sFile, ref dictProp);
			}
			catch (Exception ex)
			{
				Trace.LogError("DictationPropertyUI.getDictationPropertyObject: couldn't get dict. prop. object for: " + sFile, null);
				Trace.LogError(ex);
				dictProp = null;
				if (bThrowException)
				{
					throw ex;
				}
			}

			return dictProp;
		}

		#endregion

		#region private members

		/// <summary>
		/// list of property tab titles.
		/// Read when initializing all dictation property UI tabs 
		/// </summary>
		private string[] m_arrTabTitles =
			new string[3] { "", "", "" };



		/// <summary>
		/// indicates whether a property is edited and it is
		/// the id of that property; "" otherwise.
		/// Read only in ShowDialogBox.
		/// </summary>
		private string m_sEditedPropertyID = "";



		/// <summary>
		/// list of always hidden properties.
		/// Read in IsPropertyEnabled().
		/// </summary>
		private StringCollection m_arrAlwaysHiddenPropertyIDs =
			new StringCollection();

		/// <summary>
		/// visibility of the OK button 
		/// </summary>
		private bool m_OKButtonVisible = true;
		/// <summary>
		/// The getter is private, so outside code can only set it. It is reset to true after every
		/// ShowDialogBox, and PrepareDialogBox sets it to false when an adaptation dictation is
		/// loaded.
		/// </summary>
		public bool OKButtonVisible
		{
			private get { return this.m_OKButtonVisible; }
			set { this.m_OKButtonVisible = value; }
		}
		#endregion

		#region public members

		/// <summary>
		/// Gets the dictationpropertyUI's prepared properties.
		/// </summary>
		public ValdeZa.SpeechExec.Common.Property.PropertyColl PreparedProperties
		{
			get
			{
				// Returns m_propColl.Clone() instead of the field, and null before the first
				// PrepareDialogBox builds the collection.
				if (this.m_propColl != null)
				{
					return this.m_propColl.Clone();
				}
				else
				{
					return null;
				}
			}

		}

		/// <summary>
		/// Property accessor of m_collAllowedDictPropIDs.
		/// A list containing all dictation property IDs that shall be shown on the UI.
		/// If m_collAllowedDictPropIDs is null, then all non-hardcoded
		/// properties are shown. Default value is null.
		/// Affected property pages automatically use all properties if the
		/// accessor is not set.
		/// </summary>
		public System.Collections.Specialized.StringCollection AllowedDictPropIDs
		{
			get
			{
				return this.m_collAllowedDictPropIDs;
			}
			// Read by IsPropertyEnabled while PrepareDialogBox builds the collections.
			// ShowDialogBox sets the field back to null, so the filter has to be set again before
			// each preparation that needs it.
			set
			{
				this.m_collAllowedDictPropIDs = value;
			}
		}


		/// <summary>
		/// Property accessor of m_collAlwaysReadOnlyPropIDs.
		/// A list containing all property identifiers that shall be read-only
		/// on the UI.
		/// Default value is null, which means that no properties are read-only.
		/// </summary>
		public System.Collections.Specialized.StringCollection AlwaysReadOnlyPropIDs
		{
			get
			{
				return this.m_collAlwaysReadOnlyPropIDs;
			}
			set
			{
				this.m_collAlwaysReadOnlyPropIDs = value;
			}
		}

		/// <summary>
		/// Set to TRUE if the file name shall be displayed in the title.
		/// </summary>
		public bool DisplayFileNameInTitle
		{
			get
			{
				return this.m_bDisplayFileNameInTitle;
			}
			set
			{
				this.m_bDisplayFileNameInTitle = value;
			}
		}

		/// <summary>
		/// Set to TRUE if only the dictation properties shall be displayed,
		/// default is FALSE.
		/// </summary>
		public bool DisplayDictPropsOnly
		{
			get
			{
				return this.m_bDisplayDictPropsOnly;
			}
			set
			{
				this.m_bDisplayDictPropsOnly = value;
			}
		}

		/// <summary>
		/// Contains if all required properties are filled before showing the dialog.
		/// </summary>
		public bool AllRequiredPropertiesFilledBeforeShow
		{
			get { return this.m_bAllRequiredPropertiesFilledBeforeShow; }
		}

		/// <summary>
		/// Set to TRUE if the locked flag of a dictation shall be bypassed.
		/// Often used in combination with the DisplayDictPropsOnly property.
		/// Default value is false.
		/// </summary>
		public bool BypassLockedFlag
		{
			get
			{
				return this.m_bBypassLockedFlag;
			}
			set
			{
				this.m_bBypassLockedFlag = value;
			}
		}

		/// <summary>
		/// Display all properties as locked.
		/// </summary>
		public bool ShowAsLocked
		{
			get
			{
				return this.m_bShowAsLocked;
			}
			set
			{
				this.m_bShowAsLocked = value;
			}
		}

		/// <summary>
		/// Display Author property as locked.
		/// </summary>
		public bool ShowAuthorAsLocked
		{
			get
			{
				return this.m_bShowAuthorAsLocked;
			}
			set
			{
				// Neither PrepareDialogBox nor ShowDialogBox resets it, so it stays in effect
				// until changed.
				this.m_bShowAuthorAsLocked = value;
			}
		}

		/// <summary>
		/// Returns TRUE, when the dictation property dialog was canceled. The dictation properties shall
		/// not be stored.
		/// </summary>
		public bool DialogCanceled
		{
			get
			{
				return this.m_bDialogCanceled;
			}
		}

        /// <summary>
        /// Returns TRUE, when the skip all button was clicked.
        /// </summary>
        public bool SkipAllCanceled
        {
            get
            {
                return this.m_bSkipAllCanceled;
            }
        }

        /// <summary>
        /// A collection of property indentifiers that defines the properties order.
        /// </summary>
        public System.Collections.Specialized.StringCollection PropertiesOrder
		{
			get
			{
				return this.m_collPropertiesOrder;
			}
			// ShowDialogBox also writes this from the form after each dialog, so the user's
			// ordering carries over into the next show.
			set
			{
				this.m_collPropertiesOrder = value;
			}
		}

		/// <summary>
		/// A collection of dictation property IDs that shall not be displayed.
		/// </summary>
		public System.Collections.Specialized.StringCollection HiddenPropertyIDs
		{
			get
			{
				return this.m_collHiddenPropertyIDs;
			}
			// PrepareDialogBox clears this, so it must be set between PrepareDialogBox and
			// ShowDialogBox. After the dialog it holds the form's list.
			set
			{
				this.m_collHiddenPropertyIDs = value;
			}
		}

		/// <summary>
		/// Set to  <see>
		///           <cref>TRUE</cref>
		///         </see>
		///     if the skip all button shal; be displayed.
		/// </summary>
		public bool SkipAllVisible
		{
			set
			{
				this.m_bSkipAllVisible = value;
			}
		}


		/// <summary>
		/// Sets the tab tilts or appends dictation properties.
		/// </summary>
		public string[] TabTitles
		{
			set
			{
				// Replaces the whole array. The TabIndex values given to properties, from
				// enDictPropDialogTabIdEnum or from AddDictationPropertiesToNamedTab, point into
				// it.
				this.m_arrTabTitles = value;
			}
		}


		/// <summary>
		/// Sets the m_sEditedPropertyID.
		/// </summary>
		public string EditedPropertyID
		{
			set
			{
				// Null is stored as "", the same value the reset after each dialog uses.
				this.m_sEditedPropertyID = (value == null) ? "" : value;
			}
		}

		/// <summary>
		/// Set to TRUE if the dictation properties shall be editable.
		/// </summary>
		public bool EditDictationProperties
		{
			get
			{
				return this.m_bEditDictationProperties;
			}
			set
			{
				this.m_bEditDictationProperties = value;
			}
		}

		/// <summary>
		/// The role of the current worklist user.
		/// </summary>
		public ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum Role
		{
			get
			{
				return this.m_Role;
			}
			set
			{
				// Read while building the dictation tab to decide which required and editable
				// flags apply; it is never reset.
				this.m_Role = value;
			}
		}

		/// <summary>
		/// The tab that shall be shown first.
		/// </summary>
		public enDictPropDialogTabIdEnum StartTab
		{
			get
			{
				return this.m_StartTab;
			}
			set
			{
				this.m_StartTab = value;
			}
		}

		/// <summary>
		/// Set to TRUE if the welcome help shall be shown.
		/// </summary>
		public bool ShowWelcomeHelp
		{
			set
			{
				this.m_bShowWelcomeHelp = value;
			}
		}

		/// <summary>
		/// Enables the OK button.
		/// </summary>
		public bool EnableOK
		{
			get
			{
				return this.m_bEnableOK;
			}
			set
			{
				this.m_bEnableOK = value;
			}
		}

		/// <summary>
		/// Sets the caption of the OK button.
		/// </summary>
		public string OKButtonCaption
		{
			set
			{
				this.m_sOKButtonCaption = value;
			}
		}

		/// <summary>
		/// Enables the Cancel button.
		/// </summary>
		public bool EnableCancel
		{
			get
			{
				return this.m_bEnableCancel;
			}
			set
			{
				this.m_bEnableCancel = value;
			}
		}

		/// <summary>
		/// Shows the button to edit the visibility of the properties.
		/// </summary>
		public bool EnableEditVisibility
		{
			get
			{
				return this.m_bEnableEditVisibility;
			}
			set
			{
				this.m_bEnableEditVisibility = value;
			}
		}

		/// <summary>
		/// Shows the copy to clipboard button.
		/// </summary>
		public bool EnableCopyToClipboard
		{
			get
			{
				return this.m_bEnableCopyToClipboard;
			}
			set
			{
				this.m_bEnableCopyToClipboard = value;
			}
		}

		/// <summary>
		/// Gets the dictation property configuration.
		/// </summary>
		public ValdeZa.SpeechExec.DictController.IDictationPropertyConfiguration DictationPropertyConfiguration
		{
			get
			{
				return this.m_IDictationPropertyConfiguration;
			}
		}

		/// <summary>
		/// Gets the dictation property objects of all prepared dictations.
		/// </summary>
		public ValdeZa.SpeechExec.DictController.IDictationProperty[] DictationProperties
		{
			get
			{
				return this.m_IDictationProperty;
			}
		}

		/// <summary>
		/// Gets the dictation property object of the first prepared dictation.
		/// </summary>
		public ValdeZa.SpeechExec.DictController.IDictationProperty DictationProperty
		{
			get
			{
				// Fails before PrepareDialogBox, while the array is null.
				return this.m_IDictationProperty[0];
			}
		}

		/// <summary>
		/// Set to TRUE if the current dictation has a mandatory property.
		/// </summary>
		public bool CurrentDictHasMandatoryProperty
		{
			get
			{
				return this.m_bCurrentDictHasMandatoryProperty;
			}
			set
			{
				// Passed to the form in ShowDialogBox and never reset;
				// RemainingDictsHaveMandatoryProperty below behaves the same way.
				this.m_bCurrentDictHasMandatoryProperty = value;
			}
		}

		/// <summary>
		/// Set to TRUE if the remaining dictations have a mandatory property.
		/// </summary>
		public bool RemainingDictsHaveMandatoryProperty
		{
			get
			{
				return this.m_bRemainingDictsHaveMandatoryProperty;
			}
			set
			{
				this.m_bRemainingDictsHaveMandatoryProperty = value;
			}
		}
		#endregion



		#region IDictationPropertyControlUI Members

		/// <summary>
		/// check if the property is always hidden.
		/// </summary>
		public bool IsPropertyEnabled(string propId)
		{
			Trace.LogEnter("DictationPropertyUI", "IsPropertyEnabled", "{0}", propId);

			// A property passes only if it is not in the constructor list, not in the
			// application-dependent list, and either no allow list is set or the allow list
			// contains it. Example: with AllowedDictPropIDs {"Author"}, "Author" passes,
			// "Delivery" fails the first check, and any other ID fails the last.
			return (!this.m_arrAlwaysHiddenPropertyIDs.Contains(propId))
				&&
				(!(this.m_collAppDependentAlwaysHiddenPropertyIDs.Contains(propId)))
				&&
				(this.m_collAllowedDictPropIDs == null || this.m_collAllowedDictPropIDs.Contains(propId));
		}
		#endregion

		#region private fields

		// dictation property UI private fields
		private enDictPropDialogTabIdEnum m_StartTab;
		private ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum m_Role;
		private bool m_bBypassLockedFlag;
		private bool m_bShowAsLocked;
		private bool m_bShowAuthorAsLocked;
		private bool m_bDisplayDictPropsOnly;
		private StringCollection m_collAllowedDictPropIDs;
		private StringCollection m_collAlwaysReadOnlyPropIDs;
		// members need to set and reset.
		private bool m_bEnableOK;
		private bool m_bEnableCancel;
		private bool m_bEnableEditVisibility;
		private bool m_bEnableCopyToClipboard;
		private bool m_bDisplayFileNameInTitle;
		private bool m_bSkipAllVisible;
		private bool m_bEditDictationProperties;
		private string m_sOKButtonCaption;
		private StringCollection m_collHiddenPropertyIDs;
		private StringCollection m_collPropertiesOrder;
		// members which don't need to be reset.
		private StringCollection m_collAppDependentAlwaysHiddenPropertyIDs;
		/// <summary>
		/// Reset to false after each dialog; while true, ShowDialogBox gives the form a help ID.
		/// </summary>
		private bool m_bShowWelcomeHelp;
		private bool m_bAllRequiredPropertiesFilledBeforeShow;
		private bool m_bDialogCanceled;
		private bool m_bSkipAllCanceled;
		/// <summary>
		/// Set by Initialize and required by ShowDialogBox; it supplies the metadata for each
		/// property ID.
		/// </summary>
		private ValdeZa.SpeechExec.DictController.IDictationPropertyConfiguration m_IDictationPropertyConfiguration;
		/// <summary>
		/// One entry per file passed to PrepareDialogBox, in that order. SaveDictationProperties
		/// replaces an entry when a save falls back to reloading.
		/// </summary>
		private ValdeZa.SpeechExec.DictController.IDictationProperty[] m_IDictationProperty;
		private ValdeZa.SpeechExec.DictController.IDictationPropertyControl m_DictationPropertyController;
		private ValdeZa.SpeechExec.DictController.IDictationFileManager m_DictFileMan;
		/// <summary>
		/// Filled by PrepareDialogBox and shown only when a single dictation was prepared.
		/// </summary>
		private ValdeZa.SpeechExec.DictController.IDictationFileInformation m_IDictationFileInformation;
		private ValdeZa.SpeechExec.DictController.IDictationFileAudioInformation m_IDictationFileAudioInformation;
		/// <summary>
		/// File paths in the same order as m_IDictationProperty. SaveDictationProperties uses them
		/// for the read-only check and for reloading.
		/// </summary>
		private string[] m_sDisplayedFileSpec;
		private ValdeZa.SpeechExec.Common.Enums.WorklistAppType m_worklistAppType;
		private bool m_AudioPanelVisible;
		private bool m_bCurrentDictHasMandatoryProperty;
		private bool m_bRemainingDictsHaveMandatoryProperty;
		/// <summary>
		/// Set while the dialog of the private ShowDialogBox is running, and cleared in its
		/// innermost finally.
		/// </summary>
		private bool m_bDictPropDlgIsShown;

		#endregion
	}
}
