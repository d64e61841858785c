using System;
using System.Collections.Generic;
using System.Xml.Schema;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Shared.Exceptions.FileOperation;

namespace ValdeZa.SpeechExec.DictController
{
	/// <summary>
	/// NOTES:
	///  - Each returned object denotes a property and has to implement the IDictationProperty interface
	///  - The class uses a class implementing IDictation to get access to specific property information.
	///  - Common approach is to define a new derived class from this class.
	/// </summary>
	public class DictationProperty : IDictationProperty, IDictationPropertyCustomGetSet, IGetDictAudioProperties
	{
		private Dictation m_Dictation = null;
		private DictationPropertyConfiguration m_DictPropConfig = null;
		
		public DictationProperty(Dictation dict, DictationPropertyConfiguration oDictPropConfig, bool bReadProperties)
		:this(dict, oDictPropConfig, bReadProperties, bReadProperties)
		{
		}

		public DictationProperty(Dictation dict, DictationPropertyConfiguration oDictPropConfig, bool bReadProperties, bool bClearNotExistingAttachments)
		{
			if(dict == null)
			{
				ExArgumentNull ex = new ExArgumentNull("Dictation object is null.");
				Trace.LogError(ex);
				throw ex;
			}
			if(oDictPropConfig == null)
			{
				ExArgumentNull ex = new ExArgumentNull("DictPropConfig object is null.");
				Trace.LogError(ex);
				throw ex;
			}

			try
			{
				m_DictPropConfig = oDictPropConfig;
				m_Dictation = dict;
				// bClearNotExistingAttachments defaults to bReadProperties in the shorter
				// constructor. It only has an effect when properties are read here.
				if(bReadProperties)
					m_Dictation.ReadProperties(bClearNotExistingAttachments);
			}
			catch(ExecBaseException ex)
			{
				// Exceptions from this framework pass through unchanged. Only foreign exceptions
				// are wrapped as ExInternalError and logged.
				throw ex;
			}
			catch(System.Exception ex)
			{
				ExInternalError newEx = new ExInternalError("DictationProperty: Construction has failed.", ex);
				Trace.LogError(newEx);
				throw newEx;
			}
		}

		#region IDictationProperty Members
		/// <summary>
        /// Calls Dictation.GetPropertyIdentifiers.
		/// The returned string array is read-only.
        /// Its only used by a user in the context to obtain the identifier names.
		/// The alProperties parameter will be filled with the new property set, on success.
        /// </summary>
        /// <param name="alProperties">String array the identifier names.</param>
        /// <exception cref="ExNotInitialized"/>
		/// <exception cref="ExInternalError"/>
		/// <date>17.12.08</date>
		public void GetDictationPropertyIdentifiers(ref string[] alProperties)
		{
			if(m_Dictation == null)
			{
				ExNotInitialized ex = new ExNotInitialized("Dictation object not available.");
				Trace.LogError(ex);
				throw ex;
			}
			try
			{
				alProperties = m_Dictation.GetPropertyIdentifiers();
			}
			catch(ExecBaseException ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				ExInternalError newEx = new ExInternalError("GetDictationPropertyIdentifiers has failed.", ex);
				Trace.LogError(newEx);
				throw newEx;
			}
		}

		/// <summary>
		/// Calls Dictation.SaveProperties(enPropertySaveOptions.Save_Normal).
		/// </summary>
        /// <exception cref="ExNotInitialized"/>
		/// <exception cref="ExInternalError"/>
		/// <date>17.12.08</date>
		public virtual void SaveDictationProperties()
		{
			this.SaveDictationProperties(enPropertySaveMode.Save_Normal);
		}

		/// <summary>
		/// Converts the dictation into native format if necessary, 
		/// then calls Dictation.SaveProperties(enPropertySaveMode).
		/// </summary>
		/// <param name="saveMode">enPropertySaveMode</param>
		/// <exception cref="ExNotInitialized"/>
		/// <exception cref="ExInternalError"/>
		/// <exception cref="FileOperationException"/>
		/// <date>13.12.19</date>
		public void SaveDictationProperties(enPropertySaveMode saveMode)
		{
			if(m_Dictation == null)
			{
				ExNotInitialized ex = new ExNotInitialized("Dictation object not available.");
				Trace.LogError(ex);
				throw ex;
			}
			try
			{
				// A non-native dictation is converted first, and this object then follows the new
				// native dictation. Later reads and writes go to the converted file, not the
				// original one.
				if(!m_Dictation.IsNative())
				{
					Dictation dictNative = m_Dictation.MakeNative();
					m_Dictation = dictNative;
				}
				m_Dictation.SaveProperties(saveMode);
			}
			catch (UnauthorizedAccessException ex_ua)
			{
				// m_Dictation may already be the converted native dictation when the access
				// failure happens, so the reported file can be the new one.
				string strFileName = (m_Dictation != null ? m_Dictation.XMLFileName() : "???");
				string strMessage = "UnauthorizedAccessException in SaveDictationProperties(enPropertySaveMode). File: " + strFileName;
				string strMsgForMbox = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
				// This failure is deliberately not logged here. It carries a user-facing message
				// in addition to the technical one.
				FileOperationException ex = new FileOperationException(strMessage, strMsgForMbox);
				//By uptime we not log this exception - we log it only for native files throught Dictation.SaveProperties(enPropertySaveMode).
				throw ex;
			}
			catch(ExecBaseException ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				ExInternalError newEx = new ExInternalError("SaveProperties has failed.", ex);
				Trace.LogError(newEx);
				throw newEx;
			}
		}

		#endregion

		#region IDictationPropertyCustomGetSet Members

		//By uptime we use it for reading DOCFILEi and ATTi. For DOCFILEi and ATTi if not file provided we return empty string.
		public void GetCustomProperty(string sIdentifier, bool bNullEnabled, ref object roValue)
		{
			Trace.LogEnter("DictationProperty", "GetCustomProperty", "{0}", sIdentifier);
			try
			{
				DictationPropertyType dict = this.GetDictationProperty(sIdentifier, bNullEnabled);

				// A null only comes back here when bNullEnabled is true, so missing values
				// short-circuit before the type dispatch. Without bNullEnabled, a missing value
				// becomes its factory default and goes through the dispatch below.
				if (dict == null && bNullEnabled)
				{
					roValue = null;
					return;
				}

				// The order of the type tests matters if any of these property types derive from
				// each other. The first match wins, so a derived type must be tested before its
				// base.
				if(dict is PropTypes.BoolType)
				{
					PropTypes.BoolType bDict = (PropTypes.BoolType)dict;
					roValue = bDict.Value;
				}
				else if(dict is PropTypes.DateTimeType)
				{
					PropTypes.DateTimeType dtDict = (PropTypes.DateTimeType)dict;
					roValue = dtDict.Value;
				}
				else if(dict is PropTypes.DateType)
				{
					PropTypes.DateType dtDict = (PropTypes.DateType)dict;
					roValue = dtDict.Value;
				}
				else if(dict is PropTypes.DirectoryType)
				{
					// Directory, file, document, multiple-choice and string values are returned
					// through ToString rather than a typed Value. This is how missing
					// DOCFILEi/ATTi files come back as empty strings, per the note above.
					roValue = dict.ToString();
				}
				else if(dict is PropTypes.EnumerationType)
				{
					PropTypes.EnumerationType enDict = (PropTypes.EnumerationType)dict;
					roValue = enDict.Value;
				}
				else if(dict is PropTypes.FileType)
				{
					roValue = dict.ToString();
				}
				else if(dict is PropTypes.DocumentType)
				{
					roValue = dict.ToString();
				}
				else if(dict is PropTypes.FloatType)
				{
					PropTypes.FloatType flDict = (PropTypes.FloatType)dict;
					// Float values are always returned boxed as double, matching what
					// SetCustomProperty accepts for btFloat.
					roValue = (double)flDict.Value;
				}
				else if(dict is PropTypes.IntegerType)
				{
					PropTypes.IntegerType inDict = (PropTypes.IntegerType)dict;
					roValue = inDict.Value;
				}
				else if(dict is PropTypes.MultipleChoiceEnumType)
				{
					roValue = dict.ToString();
				}
				else if(dict is PropTypes.StringType)
				{
					roValue = dict.ToString();
				}
				else
				{
					// A property type not listed above makes the read fail rather than return an
					// untyped object.
					ExInternalError ex = new ExInternalError("Property has unknown type.");
					Trace.LogError(ex);
					throw ex;
				}
			}
			catch(ExecBaseException ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				ExInternalError newEx = new ExInternalError("GetCustomProperty has failed.", ex);
				Trace.LogError(newEx);
				throw newEx;
			}
		}

		public void GetCustomProperty(string sIdentifier, ref object roValue)
		{
			GetCustomProperty(sIdentifier, false, ref roValue);
		}

		public void SetCustomProperty(string sIdentifier, object oValue)
		{
			if(m_DictPropConfig == null)
			{
				ExNotInitialized ex = new ExNotInitialized("Dict. prop. config not available.");
				Trace.LogError(ex);
				throw ex;
			}
				
			try
			{
				// The configuration lookup is expected to return an entry even for an unknown
				// identifier. A mismatching identifier in that entry is what marks the property as
				// unknown.
				CommonDeclarations.PropertyConfigInfo pci = m_DictPropConfig.GetPropertyConfigurationInformation(sIdentifier);
				if(pci.sIdentifier != sIdentifier)
				{
					ExArgument ex = new ExArgument("Unknown property: " + sIdentifier);
					Trace.LogError(ex);
					throw ex;
				}
			
				DictationPropertyType newType = null;

				// The configured basic type decides which boxed type oValue must be. There is no
				// conversion between types, so for example a long for btInteger or a string for
				// btBool is rejected.
				switch(pci.nType)
				{
					case enBasicTypes.UNKNOWN:
					{
						ExInternalError ex = new ExInternalError("Property has unknown type.");
						Trace.LogError(ex);
						throw ex;
					}
					case enBasicTypes.BOOL:
					{
						if (oValue is bool)
						{
							newType = new PropTypes.BoolType(sIdentifier, (bool)oValue);
						}
						else if (oValue as string == "")
						{
							//By uptime defined in requirements, if other provider reports empty string as value then DO NOT set it, for this bool property !
							//For not existing bool - we are not allow to store "" !
							if ((pci.bAuthorInputRequired && Common.SystemSettings.AppType.I.IsAuthor) ||
								(pci.bTranscriptionistInputRequired && !Common.SystemSettings.AppType.I.IsAuthor))
							{
								newType = new PropTypes.StringType(sIdentifier, "");
							}
							else
							{
								ExArgument ex = new ExArgument("Passed type does not match property type.");
								Trace.LogError(ex);
								throw ex;
							}
						}
						else
						{
							ExArgument ex = new ExArgument("Passed type does not match property type.");
							Trace.LogError(ex);
							throw ex;
						}
						break;
					}
					case enBasicTypes.DATETIME:
					{
						if(oValue is DateTime)
						{
							newType = new PropTypes.DateTimeType(sIdentifier, (DateTime)oValue);
						}
						else
						{
							ExArgument ex = new ExArgument("Passed type does not match property type.");
							Trace.LogError(ex);
							throw ex;
						}
						break;
					}
					case enBasicTypes.DATE:
					{
						if(oValue is DateTime)
						{
							newType = new PropTypes.DateType(sIdentifier, (DateTime)oValue);
						}
						else
						{
							ExArgument ex = new ExArgument("Passed type does not match property type.");
							Trace.LogError(ex);
							throw ex;
						}
						break;
					}
					case enBasicTypes.DIRECTORY:
					{
						if(oValue is string)
						{
							newType = new PropTypes.DirectoryType(sIdentifier, (string)oValue);
						}
						else
						{
							ExArgument ex = new ExArgument("Passed type does not match property type.");
							Trace.LogError(ex);
							throw ex;
						}
						break;
					}
					case enBasicTypes.ENUM:
					{
						if(oValue is int)
						{
							// The argument order matches CommonSetEnumPropertyValue, which
							// passes the enum identifier first. The enum identifier comes from
							// the configuration, followed by the property identifier.
							newType = new PropTypes.EnumerationType(pci.sEnumIdentifier, sIdentifier, (int)oValue);
						}
						else
						{
							ExArgument ex = new ExArgument("Passed type does not match property type.");
							Trace.LogError(ex);
							throw ex;
						}
						break;
					}
					case enBasicTypes.FILE:
					{
						if(oValue is string)
						{
							newType = new PropTypes.FileType(sIdentifier, (string)oValue);
						}
						else
						{
							ExArgument ex = new ExArgument("Passed type does not match property type.");
							Trace.LogError(ex);
							throw ex;
						}
						break;
					}
					case enBasicTypes.FLOAT:
					{
						if(oValue is double || oValue is float)
						{
							newType = new PropTypes.FloatType(sIdentifier, Convert.ToDouble(oValue));
						}
						else if (oValue as string == "")
						{
							//By uptime defined in requirements, if other provider reports empty string as value then DO NOT set it, for this int or float property !
							//For not existing int or float - we are not allow to store "" !
							if ((pci.bAuthorInputRequired && Common.SystemSettings.AppType.I.IsAuthor) ||
								(pci.bTranscriptionistInputRequired && !Common.SystemSettings.AppType.I.IsAuthor))
							{
								newType = new PropTypes.StringType(sIdentifier, "");
							}
							else
							{
								ExArgument ex = new ExArgument("Passed type does not match property type.");
								Trace.LogError(ex);
								throw ex;
							}
						}
						else
						{
							ExArgument ex = new ExArgument("Passed type does not match property type.");
							Trace.LogError(ex);
							throw ex;
						}
						break;
					}
					case enBasicTypes.INTEGER:
					{
						if(oValue is int)
						{
							newType = new PropTypes.IntegerType(sIdentifier, (int)oValue);
						}
						else if (oValue as string == "")
						{
							//By uptime defined in requirements, if other provider reports empty string as value then DO NOT set it, for this int or float property !
							//For not existing int or float - we are not allow to store "" !
							if ((pci.bAuthorInputRequired && Common.SystemSettings.AppType.I.IsAuthor) ||
								(pci.bTranscriptionistInputRequired && !Common.SystemSettings.AppType.I.IsAuthor))
							{
								newType = new PropTypes.StringType(sIdentifier, "");
							}
							else
							{
								ExArgument ex = new ExArgument("Passed type does not match property type.");
								Trace.LogError(ex);
								throw ex;
							}
						}
						else
						{
							ExArgument ex = new ExArgument("Passed type does not match property type.");
							Trace.LogError(ex);
							throw ex;
						}
						break;
					}
					case enBasicTypes.MULTIENUM:
					{
						if(oValue is string)
						{
							// Multiple-choice values take the enum identifier from the
							// configuration. The string form is parsed by MultipleChoiceEnumType.
							newType = new PropTypes.MultipleChoiceEnumType(pci.sEnumIdentifier, sIdentifier, (string)oValue);
						}
						else
						{
							ExArgument ex = new ExArgument("Passed type does not match property type.");
							Trace.LogError(ex);
							throw ex;
						}
						break;
					}
					case enBasicTypes.STRING:
					{
						if(oValue is string)
						{
							newType = new PropTypes.StringType(sIdentifier, (string)oValue);
						}
						else
						{
							ExArgument ex = new ExArgument("Passed type does not match property type.");
							Trace.LogError(ex);
							throw ex;
						}
						break;
					}
					case enBasicTypes.DOCUMENT:
					{
						// A null or non-string value is rejected. An empty string is accepted and
						// stored.
						string strValue = oValue as string;
						if(strValue != null)
						{
							//We store it empty if we get it empty - By uptime - to easily identify appropriate properties content.
							//We don't clean it up on removing a link - we clean it up completely (in relevant places) on document removal)
							newType = new PropTypes.DocumentType(sIdentifier, strValue);
						}
						else
						{
							// This mismatch is thrown without being written to the trace, unlike
							// the other branches.
							throw new ExArgument("Passed type does not match property type.");
						}
						break;
					}
					default:
					{
						ExInternalError ex = new ExInternalError("Property has unknown type.");
						Trace.LogError(ex);
						throw ex;
					}
				}

				// This call goes straight to the dictation and does not pass through
				// SetDictationProperty, so a null m_Dictation surfaces through the generic catch
				// as ExInternalError.
				m_Dictation.SetDictationProperty(newType);
			}
			catch(ExecBaseException ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				ExInternalError newEx = new ExInternalError("SetCustomProperty has failed.", ex);
				Trace.LogError(newEx);
				throw newEx;
			}
		}
		
		#endregion

		#region Common functionality for derived classes
		/// <summary>
		/// Is a convenience class for derived classes.
		/// </summary>
		/// <returns>String</returns>
		/// <date>27.11.08</date>
		public string DictationFileName
		{
			// Like the other accessors in this group, this reads m_Dictation without a null check.
			get{return this.m_Dictation.SoundFileName;}
		}

		/// <summary>
		/// Is a convenience class for derived classes.
		/// </summary>
		/// <returns>String</returns>
		/// <date>27.11.08</date>
		public string SpecialInstructionFileName
		{
			get{return this.m_Dictation.SpecialInsFileName();}
		}
		
		/// <summary>
		/// Is a convenience class for derived classes.
		/// </summary>
		/// <returns>String</returns>
		/// <date>27.11.08</date>
		public virtual string XMLFileName
		{
			get{return this.m_Dictation.XMLFileName();}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public int SpecialInstructionLength
		{
			get{return CommonGetIntPropertyValue("SpecialInstructionsLength");}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public virtual int DictationLength
		{
			get{return CommonGetIntPropertyValue("DictationLength");}
		}

        /// <summary>
        /// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
        /// </summary>
        /// <date>27.11.08</date>
        public virtual DateTime CreationDateTime
		{
			get{return CommonGetDateTimePropertyValue("CreationDateTime");}
        }

        /// <summary>
        /// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
        /// </summary>
        /// <date>27.11.08</date>
        public DateTime LastModificationDateTime
        {
            get { return CommonGetDateTimePropertyValue("LastModified"); }
        }
		
        /// <summary>
        /// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
        /// </summary>
        /// <date>27.11.08</date>
        public virtual enDictationState State
		{
			get{return (enDictationState)CommonGetEnumPropertyValue("Status");}
			// The getter reads the property "Status", while the setter also names the enum
			// "TStatusItems" that the value belongs to.
			set{CommonSetEnumPropertyValue("TStatusItems", "Status", (int)value);}
		}

        /// <summary>
        /// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
        /// </summary>
        /// <date>18.04.18</date>
        public virtual RecordingSource RecordedWith
        {
            get{ return (RecordingSource)CommonGetEnumPropertyValue("RecordedWith"); }
            set { CommonSetEnumPropertyValue("RecordedWith", "RecordedWith", (int)value); }
        }

        /// <summary>
        /// Convenience function for derived classes. Calls relative method from Dictation object.
        /// </summary>
        /// <date>27.11.08</date>
        public virtual bool Locked
		{
			get{return this.m_Dictation.Locked;}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2012-07-09</date>
		public string LastUserName
		{
			get{return CommonGetStringPropertyValue("LastUserName");}
			set{CommonSetStringPropertyValue("LastUserName", value);}
		}

		public virtual bool Encrypted
		{
			get { return CommonGetBoolPropertyValue("Encrypted"); }
			set { CommonSetBoolPropertyValue("Encrypted", value); }
		}

        /// <summary>
        /// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
        /// </summary>
        /// <date>04.04.12</date>
        public string Delivery
        {
            get
            {
                return CommonGetStringPropertyValue("Delivery");
            }
            set
            {
                CommonSetStringPropertyValue("Delivery", value);
            }
        }

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>10.09.08</date>
		public int[] SendNotifications
		{
			get 
			{
				// A null here means the stored value or default is not a multiple-choice type,
				// which is raised as an internal error.
				PropTypes.MultipleChoiceEnumType mce = GetDictationProperty<PropTypes.MultipleChoiceEnumType>("SendNotifications");
				if(mce != null)
				{
					return mce.Value;
				}
				
				ExInternalError ex = new ExInternalError("SendNotifications: wrong type stored internally.");
				Trace.LogError(ex);
				throw ex;
			}
			set 
			{
				// Setting replaces the entire set of chosen notification states with the given
				// array.
				PropTypes.MultipleChoiceEnumType propEx = new PropTypes.MultipleChoiceEnumType("TNotificationStates", "SendNotifications", value);
				SetDictationProperty("SendNotifications", propEx);
			}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>17.06.18</date>
		public bool AskForNotificationAttachments
		{
			get { return CommonGetBoolPropertyValue("NotificationAskForAttachments"); }
			set { CommonSetBoolPropertyValue("NotificationAskForAttachments", value); }
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>17.06.18</date>
		public string[] NotificationReplyToAddresses
		{
			get
			{
				string str = CommonGetStringPropertyValue("NotificationReplyToAddresses");
				// The property is stored as a single string. The conversion in both directions
				// goes through EMailHelper.
				return EMailHelper.ReadEmailAddresses(str);
			}
			set
			{
				string str = EMailHelper.MakeEmailAddressesString(value);
				CommonSetStringPropertyValue("NotificationReplyToAddresses", str);
			}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public virtual string Author
		{
			get{return CommonGetStringPropertyValue("Author");}
			set{CommonSetStringPropertyValue("Author", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string RevisionAuthor
		{
			get{return CommonGetStringPropertyValue("RevisionAuthor");}
			set{CommonSetStringPropertyValue("RevisionAuthor", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string Title
		{
			get{return CommonGetStringPropertyValue("Title");}
			set{CommonSetStringPropertyValue("Title", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string Keyword
		{
			get{return CommonGetStringPropertyValue("Keyword");}
			set{CommonSetStringPropertyValue("Keyword", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string Comment
		{
			get{return CommonGetStringPropertyValue("Comments");}
			set{CommonSetStringPropertyValue("Comments", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public int Priority
		{
			get{return CommonGetIntPropertyValue("Priority");}
			set{CommonSetIntPropertyValue("Priority", value);}
		}

        /// <summary>
        /// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
        /// </summary>
        /// <date>27.11.08</date>
        public bool EOL
		{
			get{return CommonGetBoolPropertyValue("EOL");}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>06.12.17</date>
		public string Keyword1
		{
			get{return CommonGetStringPropertyValue("DPMKeywordContent1");}
			set{CommonSetStringPropertyValue("DPMKeywordContent1", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>06.12.17</date>
		public string Keyword2
		{
			get{return CommonGetStringPropertyValue("DPMKeywordContent2");}
			set{CommonSetStringPropertyValue("DPMKeywordContent2", value);}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>06.12.17</date>
		public string Keyword3
		{
			get{return CommonGetStringPropertyValue("DPMKeywordContent3");}
			set{CommonSetStringPropertyValue("DPMKeywordContent3", value);}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>06.12.17</date>
		public string Keyword4
		{
			get{return CommonGetStringPropertyValue("DPMKeywordContent4");}
			set{CommonSetStringPropertyValue("DPMKeywordContent4", value);}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>06.12.17</date>
		public string Keyword5
		{
			get { return CommonGetStringPropertyValue("DPMKeywordContent5"); }
			set { CommonSetStringPropertyValue("DPMKeywordContent5", value); }
		}
			
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>23.10.17</date>
		public string Label1
		{
			get{return CommonGetStringPropertyValue("DPMLabel1");}
			set{CommonSetStringPropertyValue("DPMLabel1", value);}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>23.10.17</date>
		public string Label2
		{
			get{return CommonGetStringPropertyValue("DPMLabel2");}
			set{CommonSetStringPropertyValue("DPMLabel2", value);}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>06.12.17</date>
		public string Barcode
		{
			get { return CommonGetStringPropertyValue("DPMBarcode"); }
			set { CommonSetStringPropertyValue("DPMBarcode", value); }
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>25.03.2019</date>
		public DateTime DownloadDate
		{
			get { return CommonGetDateTimePropertyValue("DPMDownloadDate"); }
			set { CommonSetDateTimePropertyValue("DPMDownloadDate", value); }
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public int DictationPosition
		{
			get{return CommonGetIntPropertyValue("DictationPosition");}
			set{CommonSetIntPropertyValue("DictationPosition", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public int TranscriptionPosition
		{
			get{return CommonGetIntPropertyValue("TranscriptionPosition");}
			set{CommonSetIntPropertyValue("TranscriptionPosition", value);}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public virtual string Worktype
		{
			get{return CommonGetStringPropertyValue("Worktype");}
			// Worktype is stored as a string bound to the "TWorkTypes" enumeration. The other
			// string setters store free text with no enumeration.
			set{CommonSetStringPropertyValue("Worktype", value, "TWorkTypes");}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string Transcriptionist
		{
			get{return CommonGetStringPropertyValue("Transcriptionist");}
			set{CommonSetStringPropertyValue("Transcriptionist", value);}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string DictationId
		{
			get{return CommonGetStringPropertyValue("DictationId");}
			set{CommonSetStringPropertyValue("DictationId", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string Department
		{
			get{return CommonGetStringPropertyValue("Department");}
			set{CommonSetStringPropertyValue("Department", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string Custom1
		{
			get{return CommonGetStringPropertyValue("Custom1");}
			set{CommonSetStringPropertyValue("Custom1", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string Custom2
		{
			get{return CommonGetStringPropertyValue("Custom2");}
			set{CommonSetStringPropertyValue("Custom2", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string Custom3
		{
			get{return CommonGetStringPropertyValue("Custom3");}
			set{CommonSetStringPropertyValue("Custom3", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string Custom4
		{
			get{return CommonGetStringPropertyValue("Custom4");}
			set{CommonSetStringPropertyValue("Custom4", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public string Custom5
		{
			get{return CommonGetStringPropertyValue("Custom5");}
			set{CommonSetStringPropertyValue("Custom5", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2012-07-09</date>
		public string DictationHistory
		{
			get{return CommonGetStringPropertyValue("DictationHistory");}
			set{CommonSetStringPropertyValue("DictationHistory", value);}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>16.11.17</date>
		public virtual string MainDocumentFileName
		{
			get
			{
				try
				{
					PropTypes.DocumentType de = GetDictationProperty<PropTypes.DocumentType>("MainDocumentFileName");
					if (de != null)
					{
						return de.Value;
					}
				}
				catch
				{
					return "";
				}
				ExInternalError ex = new ExInternalError("MainDocumentFileName: wrong type stored internally.");
				Trace.LogError(ex);
				throw ex;
			}
			set
			{
				PropTypes.DocumentType propEx = new PropTypes.DocumentType("MainDocumentFileName", value);
				SetDictationProperty("MainDocumentFileName", propEx);
			}
		}

        /// <summary>
        /// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
        /// </summary>
        /// <date>20.07.18</date>
        public string [] AttachedDocuments
		{
			get
			{
				List<string> strLstAttachedDocuments = new List<string>();
				// Every property identifier is probed. Identifiers that are not document-typed, or
				// whose read fails, are skipped silently.
				foreach (string strIdentifier in m_Dictation.GetPropertyIdentifiers())
				{
					try
					{
						PropTypes.DocumentType de = GetDictationProperty<PropTypes.DocumentType>(strIdentifier);
						// Empty document slots are left out, so the result lists only attached
						// files and may be shorter than DocumentTypePropertyIDs.
						if (de != null && de.Value != "")
						{
							strLstAttachedDocuments.Add(de.Value);
						}
					}
					catch { }
				}
				return strLstAttachedDocuments.ToArray();
			}
		}

        /// <summary>
        /// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
        /// </summary>
        /// <date>20.07.18</date>
        public string[] DocumentTypePropertyIDs
        {
            get
            {
                List<string> strLstDocumentTypeProperties = new List<string>();
                foreach (string strIdentifier in m_Dictation.GetPropertyIdentifiers())
                {
                    try
                    {
                        PropTypes.DocumentType de = GetDictationProperty<PropTypes.DocumentType>(strIdentifier);
                        // Unlike AttachedDocuments, this includes document properties whose value
                        // is empty.
                        if (de != null)
                        {
                            strLstDocumentTypeProperties.Add(strIdentifier);
                        }
                    }
                    catch { }
                }
                return strLstDocumentTypeProperties.ToArray();
            }
        }

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public virtual bool IsSrDictation
		{
			get
			{
				// The result is true when either the stored flag is set or the file location marks
				// the dictation as recognised speech. The setter writes only the stored flag, so
				// setting false can still read back as true.
				bool isSrDictation = CommonGetBoolPropertyValue("IsSrDictation");
				//Old "rec" folder & speech messages or new "voicemessage" folder & action phrases
				bool isDragonDictation = DirectoryHelper.IsDragonDictation(DictationFileName);
				return isSrDictation || isDragonDictation;
			}

			set
			{
				CommonSetBoolPropertyValue("IsSrDictation", value);
			}
		}

        /// <summary>
        /// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
        /// </summary>
        /// <date>27.11.08</date>
        public virtual bool IsQueuedForRecognition
		{
			get{return CommonGetBoolPropertyValue("IsQueuedForRecognition");}
			set{CommonSetBoolPropertyValue("IsQueuedForRecognition", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public int RecognitionPosition
		{
			get{return CommonGetIntPropertyValue("RecognitionPosition");}
			set{CommonSetIntPropertyValue("RecognitionPosition", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public int CorrectionPosition
		{
			get{return CommonGetIntPropertyValue("CorrectionPosition");}
			set{CommonSetIntPropertyValue("CorrectionPosition", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public virtual string QueuedForRecognitionBy
		{
			get{return CommonGetStringPropertyValue("QueuedForRecognitionBy");}
			set{CommonSetStringPropertyValue("QueuedForRecognitionBy", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2014/04/09</date>
		public virtual string SRInformation
		{
			get{return CommonGetStringPropertyValue("SRInformation");}
			set{CommonSetStringPropertyValue("SRInformation", value);}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public virtual bool WordAnalyzingDone
		{
			get{return CommonGetBoolPropertyValue("WordAnalyzingDone");}
			set{CommonSetBoolPropertyValue("WordAnalyzingDone", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public virtual string Category
		{
			get{return CommonGetStringPropertyValue("Category");}
			set{CommonSetStringPropertyValue("Category", value);}
		}
		
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public virtual DictationType DictationType
		{
			get{return (DictationType)CommonGetEnumPropertyValue("DictationType");}
			set{CommonSetEnumPropertyValue("TDictationTypes", "DictationType", (int)value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public virtual NumberOfSpeakers NumberOfSpeakers
		{
			get{return (NumberOfSpeakers)CommonGetEnumPropertyValue("NumberOfSpeakers");}
			set{CommonSetEnumPropertyValue("TSpeakerTypes", "NumberOfSpeakers", (int)value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2015/08/04</date>
		public virtual string SELiveLastDictationErrorText
		{
			get { return this.CommonGetStringPropertyValue("SELiveLastDictationErrorText"); }
			set { this.CommonSetStringPropertyValue("SELiveLastDictationErrorText", value); }
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2015/08/04</date>
		public virtual int SELiveLastDictationErrorCode
		{
			get { return this.CommonGetIntPropertyValue("SELiveLastDictationErrorCode"); }
			set { this.CommonSetIntPropertyValue("SELiveLastDictationErrorCode", value); }
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2015/08/04</date>
		public virtual string SELiveSpeechRecLanguageCode6Char
		{
			get { return this.CommonGetStringPropertyValue("SELiveSpeechRecLanguageCode6Char"); }
			// A failing write of this property is only logged and never reaches the caller, so the
			// value can stay unchanged without the caller noticing.
			set { try
                {
                    this.CommonSetStringPropertyValue("SELiveSpeechRecLanguageCode6Char", value);
                }
                catch(Exception ex )
                {
                    Trace.LogError(ex);
                }
			}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2017-11-13</date>
		public virtual string ListColumn1Content
		{
			get {return CommonGetStringPropertyValue("ListColumn1Content");}
			set {CommonSetStringPropertyValue("ListColumn1Content", value);}
		}
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2017-11-13</date>
		public virtual string ListColumn2Content
		{
			get {return CommonGetStringPropertyValue("ListColumn2Content");}
			set {CommonSetStringPropertyValue("ListColumn2Content", value);}
		}
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2017-11-13</date>
		public virtual string ListColumn3Content
		{
			get {return CommonGetStringPropertyValue("ListColumn3Content");}
			set {CommonSetStringPropertyValue("ListColumn3Content", value);}
		}
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2017-11-13</date>
		public virtual string ListColumn4Content
		{
			get {return CommonGetStringPropertyValue("ListColumn4Content");}
			set {CommonSetStringPropertyValue("ListColumn4Content", value);}
		}
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2017-11-13</date>
		public virtual string ListColumn5Content
		{
			get {return CommonGetStringPropertyValue("ListColumn5Content");}
			set {CommonSetStringPropertyValue("ListColumn5Content", value);}
		}
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2017-11-13</date>
		public virtual string ListColumn6Content
		{
			get {return CommonGetStringPropertyValue("ListColumn6Content");}
			set {CommonSetStringPropertyValue("ListColumn6Content", value);}
		}
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2017-11-13</date>
		public virtual string ListColumn7Content
		{
			get {return CommonGetStringPropertyValue("ListColumn7Content");}
			set {CommonSetStringPropertyValue("ListColumn7Content", value);}
		}
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2017-11-13</date>
		public virtual string ListColumn8Content
		{
			get {return CommonGetStringPropertyValue("ListColumn8Content");}
			set {CommonSetStringPropertyValue("ListColumn8Content", value);}
		}
		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2017-11-13</date>
		public virtual string ListColumn9Content
		{
			get {return CommonGetStringPropertyValue("ListColumn9Content");}
			set {CommonSetStringPropertyValue("ListColumn9Content", value);}
		}

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>2017-11-13</date>
		public virtual string ListColumn10Content
		{
			get { return CommonGetStringPropertyValue("ListColumn10Content"); }
			set { CommonSetStringPropertyValue("ListColumn10Content", value); }
		}



		private int CommonGetIntPropertyValue(string propID)
		{
			PropTypes.IntegerType value = GetDictationProperty<PropTypes.IntegerType>(propID);
			if (value != null)
			{
				return value.Value;
			}

			throw LogWrongTypeError(propID);
		}

		private void CommonSetIntPropertyValue(string propID, int value)
		{
			PropTypes.IntegerType propType = new PropTypes.IntegerType(propID, value);
			SetDictationProperty(propID, propType);
		}

		private int CommonGetEnumPropertyValue(string propID)
		{
			PropTypes.EnumerationType value = GetDictationProperty<PropTypes.EnumerationType>(propID);
			if (value != null)
			{
				return value.Value;
			}

			throw LogWrongTypeError(propID);
		}

		private void CommonSetEnumPropertyValue(string enumID, string propID, int value)
		{
			PropTypes.EnumerationType propType = new PropTypes.EnumerationType(enumID, propID, value);
			SetDictationProperty(propID, propType);
		}

		private bool CommonGetBoolPropertyValue(string propID)
		{
			PropTypes.BoolType value = GetDictationProperty<PropTypes.BoolType>(propID);
			if (value != null)
			{
				return value.Value;
			}

			throw LogWrongTypeError(propID);
		}

		private void CommonSetBoolPropertyValue(string propID, bool value)
		{
			PropTypes.BoolType propType = new PropTypes.BoolType(propID, value);
			SetDictationProperty(propID, propType);
		}

		private DateTime CommonGetDateTimePropertyValue(string propID)
		{
			PropTypes.DateTimeType value = GetDictationProperty<PropTypes.DateTimeType>(propID);
			if (value != null)
			{
				return value.Value;
			}

			throw LogWrongTypeError(propID);
		}

		private void CommonSetDateTimePropertyValue(string propID, DateTime value)
		{
			PropTypes.DateTimeType propType = new PropTypes.DateTimeType(propID, value);
			SetDictationProperty(propID, propType);
		}
				
		private string CommonGetStringPropertyValue(string propID)
		{
			PropTypes.StringType value = GetDictationProperty<PropTypes.StringType>(propID);
			if (value != null)
			{
				return value.Value;
			}

			throw LogWrongTypeError(propID);
		}

		private void CommonSetStringPropertyValue(string propID, string value, string enumID = "") 
		{
			PropTypes.StringType propType = null;

			// An empty enumID means free text. Any other value ties the string to that
			// enumeration.
			if (String.IsNullOrEmpty(enumID))
			{
				propType = new PropTypes.StringType(propID, value);
			}
			else
			{
				propType = new PropTypes.StringType(enumID, propID, value);
			}

			SetDictationProperty(propID, propType);
		}

		/// <summary>
		/// This returns the exception instead of throwing it, so callers write "throw
		/// LogWrongTypeError(...)" and the compiler sees that every path ends.
		/// </summary>
		private Exception LogWrongTypeError(string propID)
		{
			ExInternalError ex = new ExInternalError(propID + ": wrong type stored internally.");
			Trace.LogError(ex);
			return ex;
		}

        protected DictationPropertyType GetDictationProperty(string sIdentifier)
        {
            return this.GetDictationProperty(sIdentifier, false);
        }

        /// <summary>
        /// The "as T" cast returns null when the stored or default value has a different property
        /// type. Every typed getter relies on this null to raise its "wrong type stored internally"
        /// error.
        /// </summary>
        protected T GetDictationProperty<T>(string sIdentifier) where T : DictationPropertyType
        {
            return GetDictationProperty(sIdentifier, false) as T;
        }

        /// <summary>
        /// Central read path for every property getter. Null-enabled reads return null for a
        /// missing value; otherwise a missing value is replaced by the factory default from the
        /// property configuration. A stored value outside its range is not returned as is: a new
        /// in-range value is created and returned instead, and the stored value itself is left
        /// unchanged here.
        /// </summary>
        protected DictationPropertyType GetDictationProperty(string sIdentifier, bool bNullEnabled)
        {
            Trace.LogEnter("DictationProperty", "GetDictationProperty", "{0}", sIdentifier);
            if (m_Dictation == null)
            {
                ExNotInitialized ex = new ExNotInitialized("Dictation object not available.");
                Trace.LogError(ex);
                throw ex;
            }

            DictationPropertyType value = null;
            try
            {
                value = m_Dictation.GetDictationProperty(sIdentifier);
                if (value == null)
                {
                    if (bNullEnabled)
                    {
                        return null;
                    }

                    // A missing value is filled from the configuration's factory default. Typed
                    // getters therefore only fail when that default is also of another type.
                    return Utilities.GetFactoryDefault(sIdentifier, m_DictPropConfig);
                }

                // An out-of-range value yields a substitute in range. Callers never see the raw
                // stored value through this path; GetRawPropertyValue is the way to read it
                // unchanged.
                if (!value.IsValueInRange())
                {
                    return (DictationPropertyType)value.CreateValueInRange();
                }

                return value;
            }
            catch (ExecBaseException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                ExInternalError newEx = new ExInternalError("Reading custom property has failed.", ex);
                // Unlike the other wrappers, this failure is logged at debug level only. Several
                // callers probe many identifiers and swallow the failures, so reads may fail
                // often.
                Trace.LogDebug(newEx);
                throw newEx;
            }
        }

        /// <summary>
        /// The sIdentifier parameter is not used. The identifier stored in oDictProp decides which
        /// property is written.
        /// </summary>
        protected void SetDictationProperty(string sIdentifier, DictationPropertyType oDictProp)
		{
			if(m_Dictation == null)
			{
				ExNotInitialized ex = new ExNotInitialized("Dictation object not available.");
				Trace.LogError(ex);
				throw ex;
			}

			try
			{
				m_Dictation.SetDictationProperty(oDictProp);
			}
			catch(ExecBaseException ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				// Although this is the write path, it reuses the message text of the read path.
				ExInternalError newEx = new ExInternalError("Reading custom property has failed.", ex);
				Trace.LogError(newEx);
				throw newEx;
			}
		}

		#endregion

        #region Methods and property accessor to provide additional properties

		/// <summary>
		/// Convenience function for derived classes. Uses GetDictationProperty and returns value of required type.
		/// </summary>
		/// <date>27.11.08</date>
		public virtual string EncryptedFields
		{
			get{return CommonGetStringPropertyValue("EncryptedFields");}
			set{CommonSetStringPropertyValue("EncryptedFields", value);}
		}

		public virtual string DictationPluginID
        {
			get
			{
				return CommonGetStringPropertyValue("DictationPluginID");
			}
			set
			{
				CommonSetStringPropertyValue("DictationPluginID", value);
			}
        }

        public int SRServerRecognitionResultCode
        {
			get 
			{
				return CommonGetIntPropertyValue("SRServerRecognitionResultCode");
			}
			set 
			{
				CommonSetIntPropertyValue("SRServerRecognitionResultCode", value);
			}            
        }

        public string SRServerRecognitionResultText
        {
			get 
			{
				return CommonGetStringPropertyValue("SRServerRecognitionResultText");
			}
			set 
			{
				CommonSetStringPropertyValue("SRServerRecognitionResultText", value);
			}            
        }

		public int MasterDataImportStatusCode
		{
			get
			{
				return CommonGetIntPropertyValue("MasterdataImport.StatusCode");
			}
			set
			{
				CommonSetIntPropertyValue("MasterdataImport.StatusCode", value);
			}
		}

		public DateTime MasterDataImportAtDateTime
		{
			get
			{
				return CommonGetDateTimePropertyValue("MasterdataImport.AtDateTime");
			}
			set
			{
				CommonSetDateTimePropertyValue("MasterdataImport.AtDateTime", value);
			}
		}

		public string MasterDataImportSEOperation
		{
			get
			{
				return CommonGetStringPropertyValue("MasterdataImport.SEOperation");
			}
			set
			{
				CommonSetStringPropertyValue("MasterdataImport.SEOperation", value);
			}
		}

		public string MasterDataImportExtraInfo
		{
			get
			{
				return CommonGetStringPropertyValue("MasterdataImport.ExtraInfo");
			}
			set
			{
				CommonSetStringPropertyValue("MasterdataImport.ExtraInfo", value);
			}
		}

		
		public string SpeechKit_CreationLanguageAndTopic
		{
			get
			{
				return CommonGetStringPropertyValue("SpeechKit_CreationLanguageAndTopic");
			}
			set
			{
				CommonSetStringPropertyValue("SpeechKit_CreationLanguageAndTopic", value);
			}
		}

		public string SpeechKit_CreationProfileName
		{
			get
			{
				return CommonGetStringPropertyValue("SpeechKit_CreationProfileName");
			}
			set
			{
				CommonSetStringPropertyValue("SpeechKit_CreationProfileName", value);
			}
		}

		public int SpeechKit_OfflineSR_RetryCount
		{
			get
			{
				return CommonGetIntPropertyValue("SpeechKit_OfflineSR_RetryCount");
			}
			set
			{
				CommonSetIntPropertyValue("SpeechKit_OfflineSR_RetryCount", value);
			}
		}

		public string SpeechKit_OfflineSR_LastRecognitionServerHostName
		{
			get
			{
				return CommonGetStringPropertyValue("SpeechKit_OfflineSR_LastRecognitionServerHostName");
			}
			set
			{
				CommonSetStringPropertyValue("SpeechKit_OfflineSR_LastRecognitionServerHostName", value);
			}
		}

		public DateTime SpeechKit_OfflineSR_LastRecognitionStartedAtUTCDateTime
		{
			get
			{
				return CommonGetDateTimePropertyValue("SpeechKit_OfflineSR_LastRecognitionStartedAtUTCDateTime");
			}
			set
			{
				CommonSetDateTimePropertyValue("SpeechKit_OfflineSR_LastRecognitionStartedAtUTCDateTime", value);
			}
		}

		public DateTime SpeechKit_OfflineSR_LastRecognitionFinishedAtUTCDateTime
		{
			get
			{
				return CommonGetDateTimePropertyValue("SpeechKit_OfflineSR_LastRecognitionFinishedAtUTCDateTime");
			}
			set
			{
				CommonSetDateTimePropertyValue("SpeechKit_OfflineSR_LastRecognitionFinishedAtUTCDateTime", value);
			}
		}

		public string SpeechKit_DocumentID
		{
			get
			{
				return CommonGetStringPropertyValue("SpeechKit_DocumentID");
			}
			set
			{
				CommonSetStringPropertyValue("SpeechKit_DocumentID", value);
			}
		}

        #endregion
		
		#region IGetDictAudioProperties Members

		public string GetSoundFileName()
		{
			return m_Dictation.SoundFileName;
		}

		public SAudioProperties GetAudioProperties()
		{
			return m_Dictation.AudioProperties;
		}

		#endregion

		#region GetRaw functions for derived classes

		/// <summary>
		/// Returns the stored text without the range correction or factory default applied by
		/// GetDictationProperty.
		/// </summary>
		public string GetRawPropertyValue(string identifier)
		{
			return m_Dictation.GetRawPropertyValue(identifier);
		}

		public string GetKeyword4UsageValueFromAudioHeader()
		{
			return m_Dictation.GetKeyword4UsageValueFromAudioHeader();
		}

		#endregion

	}
}
