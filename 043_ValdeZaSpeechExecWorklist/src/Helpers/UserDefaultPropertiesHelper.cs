/*
 * Keeps a cache of default dictation property values for the active author profile, applies them
 * to dictations, and lets the user edit them in the dictation properties dialog. Defaults are
 * stored as Base64 of the UTF-16 bytes of a dictation property XML file. Each operation writes
 * that to a temporary XML file, reads or edits it through DictContWrapper, re-encodes it if it
 * changed, and deletes the file. One instance is created by initialize and reached through I. The
 * cache is reloaded lazily whenever the active author profile name differs from the last one
 * loaded.
 */
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;
using SpExec.Common.Profiles;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	#region class UserDefaultPropertiesHelper
	//
	// class UserDefaultPropertiesHelper
	//
	internal sealed class UserDefaultPropertiesHelper
	{
		#region	Constructor/Destructor and helper methods
		//
		// Constructor/Destructor and helper methods
		//
		private UserDefaultPropertiesHelper()
		{
			// This list decides which properties fill the cache, which are applied to dictations
			// and which are shown for editing. Custom property identifiers are appended after the
			// fixed IDs.
			m_collAllowedDictPropIDs.Add("Priority");
			m_collAllowedDictPropIDs.Add("Author");
			m_collAllowedDictPropIDs.Add("Transcriptionist");
			m_collAllowedDictPropIDs.Add("Worktype");
			m_collAllowedDictPropIDs.Add("Title");
			m_collAllowedDictPropIDs.Add("Keyword");
			m_collAllowedDictPropIDs.Add("Comments");
			m_collAllowedDictPropIDs.Add("DPMKeywordContent5");
			m_collAllowedDictPropIDs.Add("DPMBarcode");
			m_collAllowedDictPropIDs.Add("DPMLabel1");
			m_collAllowedDictPropIDs.Add("DPMLabel2");
			m_collAllowedDictPropIDs.Add("NotificationAskForAttachments");
			m_collAllowedDictPropIDs.Add("NotificationReplyToAddresses");
			m_collAllowedDictPropIDs.Add("SendNotifications");
			m_collAllowedDictPropIDs.Add("Department");
			m_collAllowedDictPropIDs.Add("Category");
			m_collAllowedDictPropIDs.AddRange(DictContWrapper.CustomPropertyIdentifiers);

			// This runs before initialize sets m_bApplyBuiltInDefaults, so the Author fallback
			// step in it is skipped here; initialize applies that step right afterwards.
			loadDefaultPropertiesIfNeeded();
		}

		internal static void initialize(bool bApplyBuiltInDefaults)
		{
			// Any earlier instance is dropped, and the new one starts with an empty cache and
			// author name.
			deinitialize();
			m_I = new UserDefaultPropertiesHelper();
			m_I.m_bApplyBuiltInDefaults = bApplyBuiltInDefaults;
			if(bApplyBuiltInDefaults && RoleInfo.IsAuthor)
			{
				m_I.applyDefaultDictPropertiesForAuthorInHashTable();
			}
		}
	
		internal static void deinitialize()
		{
			m_I = null;
		}
	
		internal static UserDefaultPropertiesHelper I
		{
			get { return m_I; }
		}
		#endregion

		#region public methods
		//
		// public methods
		//
		internal static string getBase64StringOfDictationXML(string sFileName)
		{
			// The file is read as text with StreamReader's default encoding detection and then
			// re-encoded as UTF-16 before Base64. createTempFileForDefaultProperties reverses
			// these steps exactly.
			StreamReader sr = new StreamReader(sFileName);
			string strXML = "";
			try
			{
				strXML = sr.ReadToEnd();
			}
			finally
			{
				// Errors from Close are swallowed so they cannot replace an exception thrown while
				// reading.
				try{ sr.Close(); } catch {}
			}

			return System.Convert.ToBase64String(Encoding.Unicode.GetBytes(strXML));
		}

		internal string createTempFileForDefaultProperties(string sBase64XML)
		{
			// Passing an empty author name means the Author property is never filled in by this
			// overload.
			return createTempFileForDefaultProperties(sBase64XML, "");
		}
		
		internal string createTempFileForDefaultProperties(
			string sBase64XML, 
			string authorProfileName)
		{
			// The caller owns the returned file and must delete it; every caller in this class
			// does so through deleteFileSafe in a finally block.
			string sTempFileName = 
				DirectoryHelper.getTemporaryFileNameWithPath() + 
				".xml";

			// An empty Base64 value means no stored defaults, so a fresh dictation XML file is
			// created instead of decoding.
			if (sBase64XML == "")
			{
				// If XML string is empty, create a file with the default
				DictContWrapper.DictFileMan.CreateXMLFile(sTempFileName);

				IDictationProperty dict = 
					DictContWrapper.getDictationPropertyObject(sTempFileName);

				// Author is filled only for authors with built-in defaults enabled, when a profile
				// name is given and the new file's Author is blank; an existing Author is kept.
				if (m_bApplyBuiltInDefaults && authorProfileName != "" && RoleInfo.IsAuthor && dict != null)
				{
					string sAuthorFromDict = dict.Author;
					if (sAuthorFromDict == null || sAuthorFromDict.Trim() == "")
					{
						dict.Author = authorProfileName;
					}
				}

				dict.SaveDictationProperties(enPropertySaveMode.Save_AllowMandatoryValueTypeEmpty);
			}
			else
			{
				StreamWriter sw = new StreamWriter(sTempFileName);
				try
				{
					// Base64 is decoded to UTF-16 text, the same encoding
					// getBase64StringOfDictationXML produced.
					string s = Encoding.Unicode.GetString(System.Convert.FromBase64String(sBase64XML));
					sw.Write(s);
					sw.Flush();
				}
				finally
				{
					try{ sw.Close(); } catch {}
				}
			}

			return sTempFileName;
		}
		
		/// <summary>
		/// Opens the dialog on a temporary copy of e.Base64String, restricted to the allowed
		/// property IDs. The dialog's cancel state goes into e.Cancel. On OK, the edits are saved
		/// and re-encoded into e.Base64String, and the cache is refilled if the edited profile is
		/// the active one. The finally block resets the shared dialog state and deletes the
		/// temporary file even if the dialog throws.
		/// </summary>
		internal void OnEditUserDefaultDictationProperties(EditUserDefaultDictationPropertiesEventArgs e)
		{
			string sFileName = "";
			try 
			{
				sFileName = createTempFileForDefaultProperties(e.Base64String, e.AuthorProfileName);
					
				// Set dict prop dialog box params
				DictContWrapper.DictPropUI.Role = ValdeZa.SpeechExec.Worklist.RoleInfo.UserRole;
				DictContWrapper.DictPropUI.DisplayDictPropsOnly = true;
				DictContWrapper.DictPropUI.AllowedDictPropIDs = m_collAllowedDictPropIDs;
				DictContWrapper.DictPropUI.PrepareDialogBox(new string[]{sFileName}, false, true);
	
				// hide File name label (header) ...
				DictContWrapper.DictPropUI.DisplayFileNameInTitle = false;
				//
				// ... and some buttons in "DictPropUI"
				DictContWrapper.DictPropUI.EnableCopyToClipboard = false;
				DictContWrapper.DictPropUI.EnableEditVisibility = false;
	
				// Show prop dialog box
				DictContWrapper.DictPropUI.ShowDialogBox(FormManager.I.TopMostForm);
				e.Cancel = DictContWrapper.DictPropUI.DialogCanceled;
				

				// Save the result of the user editing ...
				if (!e.Cancel)
				{
					DictContWrapper.DictPropUI.SaveDictationProperties(enPropertySaveMode.Save_AllowMandatoryValueTypeEmpty);
					e.Base64String = getBase64StringOfDictationXML(sFileName);
					// If the user edited the default properties for the active author profile,
					// we have to reload them.
					if(UserSettController.QuickAccess != null
						&& StringHelper.compare(
							UserSettController.QuickAccess.Rules_ActiveAuthorProfileName, 
							e.AuthorProfileName, 
							true))
					{
						fillDefaultPropertiesFromFile(sFileName);
					}
				}
			}
			finally
			{
				// DictPropUI is shared, so the restrictions are lifted here to keep later users of
				// the dialog from seeing the reduced property set.
				DictContWrapper.DictPropUI.AllowedDictPropIDs = null;
				DictContWrapper.DictPropUI.DisplayDictPropsOnly = false;
				DirectoryHelper.deleteFileSafe(sFileName);
			}
		}

		internal void applyDefaultsToDictation(IDictationProperty dict)
		{
			applyDefaultsToDictation(dict, false);
		}
		
		internal void applyDefaultsToDictation(IDictationProperty dict, bool bForceOverwrite)
		{
			Trace.LogC(string.Format(
				"{0} bForceOverwrite:{1}",dict?.XMLFileName,bForceOverwrite), 
				"applyDefaultsToDictation");
			// Refreshes the cache first, so a change of active author profile takes effect on the
			// next dictation.
			loadDefaultPropertiesIfNeeded();

			if(m_hshDefaultValues == null || m_hshDefaultValues.Count == 0) { return; }

			object objDefaultVal = null;
			object objCurVal = null;
			foreach (string s in m_collAllowedDictPropIDs)
			{
				objDefaultVal = m_hshDefaultValues[s];
				
				if (objDefaultVal != null)
				{
					// check current value - set it only if necessary			
					objCurVal = null;
					try
					{
						// If reading fails, objCurVal stays null and the property is treated as
						// empty.
						dict.GetCustomProperty(s, ref objCurVal);
					}
					catch{}

					try
					{
						// && binds tighter than ||, so this is true for null or for an empty
						// string only; other types are never treated as empty here.
						bool bHasEmptyStringValue = objCurVal == null 
							|| objCurVal.GetType() == typeof(string) 
								&& (string)objCurVal == "";

                        IDictationPropertyInformation info = DictContWrapper.getDictationPropertyInfoObject(s);
                        // Properties with no type information are skipped without change.
                        if (info == null) continue;

                        if (info.Type == enBasicTypes.STRING)
						{
							// A mandatory string with a read-only list of exactly one value always
							// gets that value, whatever the default or current value is.
							if(info.StringPropertyIsMandatoryAndHasReadonlyList()
								&& info.EnumValues != null
								&& info.EnumValues.Length == 1)
							{
								dict.SetCustomProperty(s, info.EnumValues[0].Identifier);
								continue;
							}
							if (bForceOverwrite || bHasEmptyStringValue)
							{
								dict.SetCustomProperty(s, objDefaultVal);
							}
						}
						else
						{
							object intCurSelValAsInt = null;
							if(info.Type == enBasicTypes.INTEGER)
							{
								try { intCurSelValAsInt = (int)objCurVal; }
								catch {intCurSelValAsInt = null;}
							}

							// Non-string values are set when empty, when an int equals info.Min
							// (for example Min 0 and current 0 counts as unset), when forced and
							// the case-insensitive text differs, or always for BOOL. Only a boxed
							// int unboxes here; any other type leaves intCurSelValAsInt null.
							if (bHasEmptyStringValue
								|| intCurSelValAsInt != null 
									&& System.Convert.ToDouble(intCurSelValAsInt) == info.Min
								|| bForceOverwrite 
									&& objCurVal.ToString().ToLower() != objDefaultVal.ToString().ToLower() 
								|| info.Type == enBasicTypes.BOOL)
							{
								dict.SetCustomProperty(s, objDefaultVal);
							}
						}
					}
					catch
					{
						// A failure on one property is logged and the loop moves on to the next.
						Trace.LogError("UserDefaultPropertiesHelper.applyDefaultsToDictation: " 
						               + s + "[" + (objDefaultVal?.ToString()) + "]");
					}
				}
			}
		}

		/// <summary>
		/// Writes one value into the profile's stored defaults and replaces the profile's Base64
		/// string. The cache is patched in place only when this profile is the one currently
		/// cached, which avoids a full reload.
		/// </summary>
		internal void setProperty(AuthorProfile authorProfile, string sPropID, string sNewValue)
		{
			string sFileName = createTempFileForDefaultProperties(authorProfile.DefaultDictationProperties);
			try
			{
				IDictationProperty dict = DictContWrapper.getDictationPropertyObject(sFileName);
				dict.SetCustomProperty(sPropID, sNewValue);
				dict.SaveDictationProperties();

				if (StringHelper.compare(authorProfile.AuthorName, m_currentAuthorName, true))
				{
					m_hshDefaultValues[sPropID] = sNewValue;
				}

				authorProfile.DefaultDictationProperties = getBase64StringOfDictationXML(sFileName);
			}
			finally
			{
				// clean up temp file
				DirectoryHelper.deleteFileSafe(sFileName);
			}
		}
		#endregion

		#region private methods
		//
		// private methods
		//
		private void applyDefaultDictPropertiesForAuthorInHashTable()
		{
			// A non-blank cached Author is kept. Otherwise it falls back to the active author
			// profile name, or to the Windows user name when user settings are not available.
			string sAuthor = null;
			if (m_hshDefaultValues.ContainsKey("Author"))
			{
				sAuthor = m_hshDefaultValues["Author"] as string;
			}
			if (sAuthor == null || sAuthor.Trim() == "")
			{
				if (UserSettController.QuickAccess != null)
				{
					m_hshDefaultValues["Author"] = 
						UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
				}
				else
				{
					m_hshDefaultValues["Author"] = 
						System.Environment.UserName;
				}
			}
		}
		
		private void fillDefaultPropertiesFromBase64String(string sBase64Value)
		{
			string sFileName = createTempFileForDefaultProperties(sBase64Value);	
			try
			{
				if(sFileName != "")
				{
					fillDefaultPropertiesFromFile(sFileName);
				}
			}
			finally
			{
				// clean up temp file
				DirectoryHelper.deleteFileSafe(sFileName);
			}
		}

		/// <summary>
		/// Clears the cache and refills it with only the non-null values of the allowed IDs.
		/// objValue is reset after each property because it is passed by ref, so a property that
		/// returns nothing cannot keep the previous property's value.
		/// </summary>
		private void fillDefaultPropertiesFromFile(string sFileName)
		{
			IDictationProperty dict = null;
			DictContWrapper.DictPropController.GetDictationProperty(sFileName, ref dict);

			m_hshDefaultValues.Clear();
			object objValue = null;
			foreach (string s in m_collAllowedDictPropIDs)
			{
				dict.GetCustomProperty(s, true, ref objValue);
				if (objValue != null)
				{
					m_hshDefaultValues[s] = objValue;
				}
				objValue = null;
			}
		}

		/// <summary>
		/// m_currentAuthorName starts as the empty string, so the first call made while a profile
		/// is active loads its defaults. The cache is cleared even when the profile has no stored
		/// defaults, and the name is recorded so later calls skip the reload until the profile
		/// changes.
		/// </summary>
		private void loadDefaultPropertiesIfNeeded()
		{
			// Reload default properties if active author profile has changed
			if (UserSettController.QuickAccess != null 
				&& !StringHelper.compare(
					m_currentAuthorName,
					UserSettController.QuickAccess.Rules_ActiveAuthorProfileName,
					true)
				&& ValdeZa.SpeechExec.Worklist.Controllers.UserSettController.I != null)
			{
				string sBase64Value = UserSettController.I.getDefaultDictPropsFromActiveAuthorProfile();
				m_hshDefaultValues.Clear();
				if (sBase64Value != "")
				{
					fillDefaultPropertiesFromBase64String(sBase64Value);
				}
				
				m_currentAuthorName = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
			}

			// For authors with built-in defaults enabled, an empty cache still gets an Author
			// default, so applying defaults never sees an empty table once settings are available.
			if(m_hshDefaultValues.Count == 0 && m_bApplyBuiltInDefaults && RoleInfo.IsAuthor)
			{
				applyDefaultDictPropertiesForAuthorInHashTable();
			}
		}
		#endregion

		#region data
		//
		// data
		//
		private static UserDefaultPropertiesHelper m_I;
		
		/// <summary>
		/// Set by initialize; controls whether Author is filled from the profile or user name.
		/// </summary>
		private bool m_bApplyBuiltInDefaults;
		private string m_currentAuthorName = "";
		private StringCollection m_collAllowedDictPropIDs = new StringCollection();
		/// <summary>
		/// Maps property ID to its default value; only IDs from m_collAllowedDictPropIDs are ever
		/// used as keys.
		/// </summary>
		private Hashtable m_hshDefaultValues = new Hashtable(15);
		#endregion
	}		
	#endregion

}//namespace ValdeZa.SpeechExec.Worklist.Helpers
