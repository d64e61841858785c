/*
 * A singleton that the caller creates with initialize, which replaces any earlier instance. The
 * constructor fills the base class's AllowedDictPropIDs from all known dictation properties. It
 * leaves out a fixed list of string, date, number and file properties, takes every bool,
 * multi-enum and document property, and ignores other types. OnSelectDictationProperties opens the
 * base class's selection dialog under the recorder user-label title. createUserLabelsString reads
 * the comma-separated ID list from the PR_UserLabelIDs setting and prepares the dictation property
 * UI for one file, limited to those IDs. It then formats the properties it finds in the setting's
 * order as a clipboard string, which createUserLabelsStringArray splits into lines.
 */
using System;

using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	sealed class PlayRecUserLabelsHelper : DictPropSelectorHelperBase
	{
		private static PlayRecUserLabelsHelper m_I;

		private PlayRecUserLabelsHelper()
		{
			GetAllowedDictPropIDs();
		}

		/// <summary>
		/// Types not named in the switch never become allowed. An exception is logged and leaves
		/// the list holding whatever was added before it.
		/// </summary>
		private void GetAllowedDictPropIDs()
		{
			Trace.LogEnter("PlayRecUserLabelsHelper", "GetAllowedDictPropIDs");
			try
			{
				foreach (DictController.IDictationPropertyInformation dictPropInfo in DictContWrapper.AllDictPropInfos)
				{
					switch (dictPropInfo.Type)
					{
						case enBasicTypes.STRING:
							if (dictPropInfo.PropertyIdentifier != "Delivery"
								&& dictPropInfo.PropertyIdentifier != "DictationHistory"
								&& dictPropInfo.PropertyIdentifier != "SRInformation"
								&& dictPropInfo.PropertyIdentifier != "EncryptedFields"
								&& dictPropInfo.PropertyIdentifier != "DictationPluginID"
								&& dictPropInfo.PropertyIdentifier != "MasterdataImport.SEOperation"
								&& dictPropInfo.PropertyIdentifier != "MasterdataImport.ExtraInfo"
								&& dictPropInfo.PropertyIdentifier != "SpeechKit_CreationLanguageAndTopic"
								&& dictPropInfo.PropertyIdentifier != "SpeechKit_CreationProfileName"
								&& dictPropInfo.PropertyIdentifier != "SpeechKit_OfflineSR_RetryCount"
								&& dictPropInfo.PropertyIdentifier != "SpeechKit_OfflineSR_LastRecognitionServerHostName"
								&& dictPropInfo.PropertyIdentifier != "SpeechKit_OfflineSR_LastRecognitionStartedAtUTCDateTime"
								&& dictPropInfo.PropertyIdentifier != "SpeechKit_OfflineSR_LastRecognitionFinishedAtUTCDateTime"
								&& dictPropInfo.PropertyIdentifier != "SpeechKit_DocumentID")
							{
								AllowedDictPropIDs.Add(dictPropInfo.PropertyIdentifier);
							}
							break;

						case enBasicTypes.DATETIME:
						case enBasicTypes.INTEGER:
						case enBasicTypes.FLOAT:
						case enBasicTypes.FILE:
							if (dictPropInfo.PropertyIdentifier != "DictationPosition"
								&& dictPropInfo.PropertyIdentifier != "TranscriptionPosition"
								&& dictPropInfo.PropertyIdentifier != "RecognitionPosition"
								&& dictPropInfo.PropertyIdentifier != "CorrectionPosition"
								&& dictPropInfo.PropertyIdentifier != "MasterdataImport.StatusCode"
								&& dictPropInfo.PropertyIdentifier != "MasterdataImport.AtDateTime")
							{
								AllowedDictPropIDs.Add(dictPropInfo.PropertyIdentifier);
							}
							break;

						case enBasicTypes.BOOL:
						case enBasicTypes.MULTIENUM:
						case enBasicTypes.DOCUMENT:
							AllowedDictPropIDs.Add(dictPropInfo.PropertyIdentifier);
							break;
					}
				}
			}
			catch (Exception e)
			{
				Trace.LogError(e);
			}
		}

		internal static PlayRecUserLabelsHelper I
		{
			get
			{
				return m_I;
			}
		}

		internal static void initialize()
		{
			// Clearing first means each initialize builds a fresh instance that reads the property
			// information again.
			deinitialize();

			m_I = new PlayRecUserLabelsHelper();
		}

		internal static void deinitialize()
		{
			m_I = null;
		}

		internal void OnSelectDictationProperties(RequestDictationPropertiesEventArgs e)
		{
			showSelectDictationProperties(WLStrings.FORM_TITLE_CONFIG_USER_LABELS_FOR_RECORDER, e);
		}

		internal string createUserLabelsString(string sDictFileName)
		{
			PropertyColl pColl = null;
			string[] aIDs = null;

			try
			{
				System.Collections.Specialized.StringCollection allowDictPropertyIDs =
				new System.Collections.Specialized.StringCollection();

				// Empty entries are dropped but entries are not trimmed. For example,
				// "Author,,Priority" gives ["Author","Priority"], while "Author, Priority" keeps "
				// Priority" with its leading space.
				aIDs = ((ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemBase)UserSettController.I.getStringItem(SettingIDs.PR_UserLabelIDs)).Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

				allowDictPropertyIDs.AddRange(aIDs);

				// With no configured IDs the dialog is not prepared and pColl stays null, so the
				// result is an empty string.
				if (allowDictPropertyIDs.Count > 0)
				{
					DictContWrapper.DictPropUI.DisplayDictPropsOnly = true;
					DictContWrapper.DictPropUI.AllowedDictPropIDs = allowDictPropertyIDs;
					DictContWrapper.DictPropUI.PrepareDialogBox(sDictFileName, true);
					pColl = DictContWrapper.DictPropUI.PreparedProperties;
				}
			}
			catch (Exception e)
			{
				Trace.LogError(e);
				ErrorHelper.ShowErrorMessage(e);
			}

			finally
			{
				// Runs even after an error, so the property UI does not stay in display-only mode.
				DictContWrapper.DictPropUI.DisplayDictPropsOnly = false;
			}

			string sResult = "";

			if (pColl != null && aIDs != null && aIDs.Length > 0)
			{
				PropertyColl sortedColl = new PropertyColl();

				Property foundProp = null;
				string sID = "";
				// The loop follows the setting's order rather than the collection's. A failed
				// lookup is swallowed and foundProp is reset each time, so a missing ID is skipped
				// instead of repeating the previous property. For example,
				// "Author,Missing,Priority" yields Author then Priority.
				for (int i = 0; i < aIDs.Length; i++)
				{
					sID = aIDs[i];

					try
					{
						foundProp = pColl[sID];
					}
					catch { }

					if (foundProp != null)
						sortedColl.Add(foundProp);

					foundProp = null;
				}

				return PropertyHelper.createClipboardStringFromPropertyCollection(sortedColl);
			}

			return sResult;
		}

		internal string[] createUserLabelsStringArray(string sDictFileName)
		{
			// The field delimiter becomes ": " and each row becomes its own element. An empty
			// label string gives an empty array.
			return createUserLabelsString(sDictFileName)
				.Replace(PropertyHelper.CLIPBOARD_FIELD_DELIMITER, ": ")
				.Replace(PropertyHelper.CLIPBOARD_ROW_DELIMITER, "\n")
				.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
