using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Collections.Specialized;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	/// <summary>
	/// Provides methods to work with Settings XML-file.
	/// </summary>
	public class SettingsXMLHelper
	{
		#region Constants and static fields

			/// <summary>
			/// Format of the date/time values in the xml-file.
			/// </summary>
			public const string DATETIME_FORMAT = "yyyy-MM-ddTHH:mm:ss.fffffffzzz";

			/// <summary>
			/// Element names.
			/// </summary>
			public const string ROOT_ELEMENT_NAME = "DSSYSSETT";
			public const string SETTING_ELEMENT_NAME = "SETTING";
			public const string FOLDER_ELEMENT_NAME = "FOLDERS";
			public const string HOTKEY_ELEMENT_NAME = "HOTKEYS";
			public const string SETTINGSTYPE_ELEMENT_NAME = "SETTINGSTYPE";

			/// <summary>
			/// Attribute names of SETTING element.
			/// </summary>
			public const string SETTING_ID = "ID";
			public const string SETTING_ROLE = "ROLE";
			public const string SETTING_VALUE = "VALUE";
			public const string SETTING_USR_LOCKED = "USR_LOCKED";
			public const string SETTING_SYS_ONLY = "SYS_ONLY";
			public const string SETTING_SYS_OVERRIDE = "SYS_OVERRIDE";

			/// <summary>
			/// Attribute and subelement names of FOLDERS element.
			/// </summary>
			public const string FOLDER_ID = "ID";
			public const string FOLDER_ROLE = "ROLE";
			public const string FOLDER_VISIBLE = "VISIBLE";
			public const string FOLDER_ALLOW_SUBDIRS_IN_TREE = "ALLOW_SUBDIRS_IN_TREE";
			public const string FOLDER_ALLOW_SUBFILES_IN_LIST = "ALLOW_SUBFILES_IN_LIST";
			public const string FOLDER_LOCKED_BY_ADMIN_FOR_NEW_USER = "LOCKED_BY_ADMIN_FOR_NEW_USER";
			public const string FOLDER_LOCKED_BY_ADMIN_FOR_EXISTING_USER = "LOCKED_BY_ADMIN_FOR_EXISTING_USER";
			public const string FOLDER_LOCKED_FOR_CURRENT_USER = "LOCKED_FOR_CURRENT_USER";
			public const string FOLDER_LAST_MODIFIED = "LAST_MODIFIED";
			public const string FOLDER_DISPLAY_NAME = "DISPLAY_NAME";
			public const string FOLDER_PATH = "PATH";
			public const string FOLDER_TYPE = "TYPE";
			public const string FOLDER_CREATED_BY_ADMIN = "CREATED_BY_ADMIN";

			/// <summary>
			/// Attribute name of SETTINGSTYPE element.
			/// </summary>
			public const string SETTINGSTYPE_TYPE = "TYPE";

			/// <summary>
			/// The list of valid element names.
			/// </summary>
			private static List<string> m_validElementNames;

			/// <summary>
			/// The attributes of valid elements (index is the same as in m_validElementNames).
			/// </summary>
			private static List<XmlAttributeInfo>[] m_validElementAttributes;

		#endregion Constants and static fields

		#region Public static methods (kind of interface)

			#region Self-test

				/// <summary>
				/// Verifies all methods in order to find possible mistakes in the implementation.
				/// </summary>
				/// <param name="xmlPath">The path to Sys-Xml-file.</param>
				/// <exception cref="ExSettingsXMLHelperTest">Thrown when there is a mistake is one of the methods.</exception>
				public static void SelfTest(string xmlPath)
				{
					// The self test changes the file in place: it adds two settings and several
					// folders and removes some. Each step is followed by validation so that a
					// failure names the method that broke the file.
					Trace.LogEnter("SettingsXMLHelper", "SelfTest", "{0}", new object[] { xmlPath });

					#region Make sure that XML-file is valid now

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format("The initial state of the xml-file is already invalid! ({0})", xmlPath), e);
						}

					#endregion Make sure that XML-file is valid now

					#region Definition of variables

						// The placeholder receives the signature of the method under test.
						const string ErrorStr = "The following method probably made a mistake:\n{0}";

						// Some variables and constants used for testing
						enWorklistUserRoleEnum FolderRole = enWorklistUserRoleEnum.Transcriptionist;

						Dictionary<string, string> SettingAttributes = new Dictionary<string, string>();
						SettingAttributes[SETTING_ID] = "id1";
						SettingAttributes[SETTING_ROLE] = "0";
						SettingAttributes[SETTING_SYS_ONLY] = "false";
						SettingAttributes[SETTING_SYS_OVERRIDE] = "false";
						SettingAttributes[SETTING_USR_LOCKED] = "false";
						SettingAttributes[SETTING_VALUE] = "test";

						string[] SettingValues = new string[6] { "id2", "1", "test", "false", "false", "false" };

						List<FolderItem> Folders = new List<FolderItem>();
						List<FolderType> FolderTypes = new List<FolderType>();
						List<string> FolderIDs = new List<string>();

						Folders.Add(new FolderItem("ID-1",
															FolderType.AUTH_ARCHIVE_FOLDER,
															@"e:\Temp",
															"name-1",
															false,
															false,
															false,
															false,
															false,
															false,
															DateTime.Now,
															enFolderCreatedByAdmin.CREATED_BY_SYSADMIN));

						Folders.Add(new FolderItem("ID-2",
															FolderType.AUTH_ARCHIVE_FOLDER,
															@"e:\Temp",
															"name-2",
															false,
															false,
															false,
															false,
															false,
															false,
															DateTime.Now,
															enFolderCreatedByAdmin.CREATED_BY_USER_RELATIONSHIP));

						Folders.Add(new FolderItem("ID-3",
															FolderType.AUTH_ARCHIVE_FOLDER,
															@"e:\Temp",
															"name-3",
															false,
															false,
															false,
															false,
															false,
															false,
															DateTime.Now,
															enFolderCreatedByAdmin.CREATED_BY_USERADMIN));

						Folders.Add(new FolderItem("ID-4",
															FolderType.AUTH_ARCHIVE_FOLDER,
															@"e:\Temp",
															"name-4",
															false,
															false,
															false,
															false,
															false,
															false,
															DateTime.Now,
															enFolderCreatedByAdmin.CREATED_NOT_BY_ADMIN));

						Dictionary<FolderAttribute, string> FolderAttributes = new Dictionary<FolderAttribute, string>();
						FolderAttributes.Add(FolderAttribute.ALLOW_SUBDIRS_IN_TREE, "false");
						FolderAttributes.Add(FolderAttribute.ALLOW_SUBFILES_IN_LIST, "false");
						FolderAttributes.Add(FolderAttribute.CREATED_BY_ADMIN, "false");
						// DISPLAY_NAME is set to the constant's own text only as sample data.
						FolderAttributes.Add(FolderAttribute.DISPLAY_NAME, FOLDER_DISPLAY_NAME);
						FolderAttributes.Add(FolderAttribute.LAST_MODIFIED, DateTime.Now.ToString(DATETIME_FORMAT));
						FolderAttributes.Add(FolderAttribute.LOCKED_BY_ADMIN_FOR_EXISTING_USER, "false");
						FolderAttributes.Add(FolderAttribute.LOCKED_BY_ADMIN_FOR_NEW_USER, "false");
						FolderAttributes.Add(FolderAttribute.LOCKED_FOR_CURRENT_USER, "false");
						FolderAttributes.Add(FolderAttribute.PATH, @"d:\temp\temp");
						FolderAttributes.Add(FolderAttribute.VISIBLE, "false");

						Dictionary<string, Dictionary<FolderAttribute, string>> AttributesForFoldersByID = 
							new Dictionary<string, Dictionary<FolderAttribute, string>>();

						// Both IDs share one dictionary. IDs without a FOLDERS element for this
						// role are ignored by SetFoldersAttributes.
						AttributesForFoldersByID.Add("id1", FolderAttributes);
						AttributesForFoldersByID.Add("id2", FolderAttributes);

					#endregion Definition of variables

					#region Add setting (dictionary parameter)

						AddSetting(xmlPath, SettingAttributes);

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format(ErrorStr, "public static void AddSetting(string xmlPath, Dictionary<string, string> attributes)"), e);
						}

					#endregion Add setting (dictionary parameter)

					#region Add setting (array parameter)

						AddSetting(xmlPath, SettingValues);

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format(ErrorStr, "public static void AddSetting(string xmlPath, string[] attributeValues)"), e);
						}

					#endregion Add setting (array parameter)

					#region Add folder

						AddFolder(xmlPath, Folders[0], FolderRole, true);

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format(ErrorStr, 
									"public static void AddFolder(string xmlPath, FolderItem folderItem, enWorklistUserRoleEnum role, bool overwriteIfExists)"), e);
						}

					#endregion Add folder

					#region Add folders

						AddFolders(xmlPath, Folders.ToArray(), FolderRole, true);

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format(ErrorStr, 
								"public static void AddFolders(string xmlPath, List<FolderItem> folderItems, enWorklistUserRoleEnum role, bool overwriteIfExists)"), e);
						}

					#endregion Add folders

					#region Set folder attributes

						SetFolderAttributes(xmlPath, Folders[0], FolderRole);

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format(ErrorStr,
								"public static void SetFolderAttributes(string xmlPath, FolderItem folderItem, enWorklistUserRoleEnum role)"), e);
						}

					#endregion Set folder attributes

					#region Set folders attributes (dictionary based)

						SetFoldersAttributes(xmlPath, FolderRole, AttributesForFoldersByID);

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format(ErrorStr, 
								"public static int SetFoldersAttributes(string xmlPath, enWorklistUserRoleEnum role, Dictionary<string, Dictionary<FolderAttribute, string>> attributes)"), e);
						}

					#endregion Set folders attributes (dictionary based)

					#region Set folders attributes (list based)

						SetFoldersAttributes(xmlPath, Folders, FolderRole);

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format(ErrorStr, 
								"public static void SetFoldersAttributes(string xmlPath, List<FolderItem> folderItems, enWorklistUserRoleEnum role)"), e);
						}

					#endregion Set folders attributes (list based)

					#region Delete folder

						DeleteFolder(xmlPath, FolderRole, Folders[0].ID);

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format(ErrorStr,
								"public static bool DeleteFolder(string xmlPath, enWorklistUserRoleEnum role, string folderID)"), e);
						}

					#endregion Delete folder

					#region Delete folders (by folder type)

						// Folders[1] was added by AddFolders above, so deleting by its type also
						// removes every other folder of that type for this role.
						FolderTypes.Add(Folders[1].Type);

						DeleteFolders(xmlPath, FolderRole, FolderTypes);

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format(ErrorStr,
								"public static int DeleteFolders(string xmlPath, enWorklistUserRoleEnum role, List<FolderType> folderTypes)"), e);
						}

					#endregion Delete folders (by folder type)

					#region Delete folders (by folder ID)

						FolderIDs.Add(Folders[2].ID);

						DeleteFolders(xmlPath, FolderRole, FolderIDs.ToArray());

						try
						{
							ValidateXml(xmlPath);
						}
						catch (Exception e)
						{
							throw new ExSettingsXMLHelperTest(string.Format(ErrorStr,
								"public static int DeleteFolders(string xmlPath, enWorklistUserRoleEnum role, StringCollection folderIDs)"), e);
						}

					#endregion Delete folders (by folder ID)
				}

			#endregion Self-test

		#endregion Public static methods (kind of interface)

		#region Constructors

			/// <summary>
			/// Initializes static.
			/// </summary>
			/// <exception cref="ExInternalError">
			/// DSSYSSETT dataset contains a table with repeating name.
			/// DSSYSSETT dataset contains a table column with repeating name or empty name.
			/// </exception>
			/// 
			static SettingsXMLHelper()
			{
				// Initializes m_validElementNames and m_validElementAttributes
				ReadDSSchema();
			}

			/// <summary>
			/// Private constructor.
			/// </summary>
			private SettingsXMLHelper() // So, it is impossible to create an instance of this class
			{
				Trace.LogEnter("SettingsXMLHelper", "SettingsXMLHelper");
			}

		#endregion Constructors

		#region Public static methods

			/// <summary>
			/// Gets the number of supported attributes of xml-element.
			/// </summary>
			/// <param name="elementName">Element name.</param>
			/// <returns>The number of attributes. -1 if element is unknown.</returns>
			public static int GetValidElementAttributeNumber(string elementName)
			{
				Trace.LogEnter("SettingsXMLHelper", "GetValidElementAttributeNumber", "{0}", new object[] { elementName });
				List<XmlAttributeInfo> _attrs = GetValidElementAttributes(elementName);

				return _attrs == null ? -1 : _attrs.Count;
			}

			/// <summary>
			/// Gets the attributes of xml-element.
			/// </summary>
			/// <param name="elementName">Element name.</param>
			/// <returns>The attributes of the element. null if element is unknown.</returns>
			private static List<XmlAttributeInfo> GetValidElementAttributes(string elementName)
			{
				Trace.LogEnter("SettingsXMLHelper", "GetValidElementAttributes", "{0}", new object[] { elementName });
				int i = m_validElementNames.IndexOf(elementName);

				// The root element has a name index but no attribute entry, so it also returns
				// null.
				return (i == -1) || (i >= m_validElementAttributes.Length) ? null : m_validElementAttributes[i];
			}

			/// <summary>
			/// Gets the xml-file type.
			/// </summary>
			/// <param name="xmlPath">The path to Settings-Xml-file.</param>
			/// <returns>The Settings type. SettingsType.UNKNOWN if type isn't read.</returns>
			public static SettingsType GetFileType(string xmlPath)
			{
				Trace.LogEnter("SettingsXMLHelper", "GetFileType", "{0}", new object[] { xmlPath });
				SettingsType _SettType = SettingsType.UNKNOWN;

				using (FileStream _fs = File.Open(xmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
				using (StreamReader _sr = new StreamReader(_fs))
				{
					string _xmlRow, _SettTypeStr = string.Format("<{0} {1}=\"", SETTINGSTYPE_ELEMENT_NAME, SETTINGSTYPE_TYPE);

					// Search of <SETTINGSTYPE>-element in the very beginning of the file
					while (!_sr.EndOfStream)
					{
						// Read the file contents until the <SETTINGSTYPE>-element found.
						_xmlRow = _sr.ReadLine();

						// The last index passed is Length - 1. An empty line gives -1 here; how
						// StringHelper treats that is decided there.
						int _startPos = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref _xmlRow, ref _SettTypeStr, 0, _xmlRow.Length - 1);
						if (_startPos != -1)
						{
							// Only the single character after TYPE=" is parsed. A type value of
							// two or more digits is cut to its first digit, and a non-digit throws
							// FormatException.
							_SettType = (SettingsType)int.Parse(_xmlRow.Substring(_startPos + _SettTypeStr.Length, 1));

							break;
						}
					}
				}}

				return _SettType;
			}

			#region Deleting

				/// <summary>
				/// Deletes all folders of specified types.
				/// </summary>
				/// <param name="xmlPath">The path to Sys-Xml-file.</param>
				/// <param name="role">Username's role.</param>
				/// <param name="folderTypes">The list of folder types.</param>
				/// <returns>The number of deleted folder items.</returns>
				/// <exception cref="ExInvalidArgs">Role is within the valid range of enWorklistUserRoleEnum.</exception>
				public static int DeleteFolders(string xmlPath, enWorklistUserRoleEnum role, List<FolderType> folderTypes)
				{
					Trace.LogEnter("SettingsXMLHelper", "DeleteFolders", "{0}", new object[] { xmlPath });
					int _num = 0;

					// Reads all file contents
					string[] _xmlContents = File.ReadAllLines(xmlPath);

					// Deletes the file
					File.Delete(xmlPath);

					// Then uses StreamWriter to write file contents back
					using (StreamWriter _sw = File.CreateText(xmlPath))
					{
						enWorklistUserRoleEnum _Role;
						StringCollection _XmlFolderSection = new StringCollection();
						int _i = 0;

						// Skips everything before the first <FOLDERS>-element
						while (_i != _xmlContents.Length)
						{
							// This loop matches the plain text "<FOLDERS " anywhere in the row,
							// not only at the first '<' as IndexOfElementOpeningTag does.
							if(ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(_xmlContents[_i], "<FOLDERS ", 0) != -1)
								break;

							_sw.WriteLine(_xmlContents[_i]);

							_i++;
						}

						// Checks <FOLDERS>-elements and skips them if needed
						while (_i != _xmlContents.Length)
						{
							#region Search FOLDERS

							// The FOLDERS elements must be contiguous. The first non-FOLDERS row
							// ends the scan, and any later FOLDERS elements are copied unchanged.
							if (IndexOfElementOpeningTag(ref _xmlContents[_i], FOLDER_ELEMENT_NAME) != -1)
							{
								// Reads the current Folder-element from the source xml-file
								_XmlFolderSection.Clear();

								do {
									_XmlFolderSection.Add(_xmlContents[_i++]);
								} while (IndexOfElementClosingTag(ref _xmlContents[_i - 1], FOLDER_ELEMENT_NAME) == -1);

								// Parses the element and gets a folder item and user role for which this folder is read
								FolderItem _ftRead = GetFolderObject(_XmlFolderSection, out _Role);

								// The whole element is parsed only to get its type and role. An
								// element that GetFolderObject cannot parse throws here.
								if(_Role == role && folderTypes.Contains(_ftRead.Type))
									_num++; // In that case Folder item is ignored (shouldn't be written to file back)
								else
								{
									// Writes the read element to the destination file
									foreach (string _element in _XmlFolderSection)
										_sw.WriteLine(_element);
								}
							}
							else
								break; // The rest of the file is copied below

							#endregion Search FOLDERS
						}

						// Copies the rest of the file to the destination file
						while (_i != _xmlContents.Length)
						{
							_sw.WriteLine(_xmlContents[_i]);
							_i++;
						}
					}

					// Returns the number of deleted folder items
					return _num;
				}

				/// <summary>
				/// Deletes all folders with specified IDs.
				/// </summary>
				/// <param name="xmlPath">The path to Sys-Xml-file.</param>
				/// <param name="role">Username's role.</param>
				/// <param name="folderIDs">
				/// The collection of folder IDs. 
				/// This parameter is readonly, meaning that the method doesn't change it.
				/// </param>
				/// <returns>The number of deleted folder items.</returns>
				/// <exception cref="ExInvalidArgs">Role is within the valid range of enWorklistUserRoleEnum.</exception>
				public static int DeleteFolders(string xmlPath, enWorklistUserRoleEnum role, string[] folderIDs)
				{
					Trace.LogEnter("SettingsXMLHelper", "DeleteFolders", "{0}", new object[] { xmlPath });
					int _i;
					// A working copy is used because matched IDs are removed from it. This keeps
					// folderIDs unchanged and lets the return value be computed from the
					// leftovers.
					List<string> _ToDeleteIDs = new List<string>(); // A copy of folderIDs

					foreach (string _NewItem in folderIDs)
						_ToDeleteIDs.Add(_NewItem);

					// Reads all file contents
					string[] _xmlContents = File.ReadAllLines(xmlPath);

					// Deletes the file
					File.Delete(xmlPath);

					// Then uses StreamWriter to write file contents back
					using (StreamWriter _sw = File.CreateText(xmlPath))
					{
						int _index;
						string _curID;

						// Skips everything before the first <FOLDERS>-element
						_i = 0;
						while (_i != _xmlContents.Length)
						{
							if (IndexOfElementOpeningTag(ref _xmlContents[_i], FOLDER_ELEMENT_NAME) != -1)
								break;

							_sw.WriteLine(_xmlContents[_i]);

							_i++;
						}

						// Checks <FOLDERS>-elements and skips them if needed
						while (_i != _xmlContents.Length)
						{
							#region Search FOLDERS

							if (IndexOfElementOpeningTag(ref _xmlContents[_i], FOLDER_ELEMENT_NAME) == -1)
								break; // The rest of the file is copied below

							// ROLE is parsed with int.Parse, so a FOLDERS row without a numeric
							// ROLE attribute throws. The file has already been deleted and only
							// partly rewritten at that point.
							if (int.Parse(GetAttributeValue(_xmlContents[_i], FOLDER_ROLE)) == (int)role)
							{
								// Reads IDs of the current FOLDERS-element
								_curID = GetAttributeValue(_xmlContents[_i], FOLDER_ID);

								// Searches this ID in the copy of the parameter folderIDs
								_index = _ToDeleteIDs.IndexOf(_curID);

								// Each match removes one entry, so a folder ID listed once deletes
								// at most one element for this role.
								if (_index != -1) // ID is found - skip this element
								{
									// Move _i to the end of the element
									_i += 2;
									for (; IndexOfElementClosingTag(ref _xmlContents[_i - 1], FOLDER_ELEMENT_NAME) == -1; _i++);

									// Removes specified ID from the list of IDs
									_ToDeleteIDs.RemoveAt(_index);

									// Once every requested ID is removed, scanning stops. _i
									// already points past the removed element, so the rest is
									// copied by the loop below.
									if (_ToDeleteIDs.Count == 0)
										break;
								}
							}
							else
								_index = -1;

							if (_index == -1) // ID isn't found - write this element to the destination file
							{
								_sw.WriteLine(_xmlContents[_i]);
								_i++;

								do {
									_sw.WriteLine(_xmlContents[_i]);
									_i++;
								} while (IndexOfElementClosingTag(ref _xmlContents[_i - 1], FOLDER_ELEMENT_NAME) == -1);
							}

							#endregion Search FOLDERS
						}

						// Copies the rest of the file to the destination file
						while (_i != _xmlContents.Length)
						{
							_sw.WriteLine(_xmlContents[_i]);
							_i++;
						}
					}

					// Returns the number of deleted folder items
					return folderIDs.Length - _ToDeleteIDs.Count;
				}

				/// <summary>
				/// Deletes specified settings folder from the Sys-Xml-file.
				/// </summary>
				/// <param name="xmlPath">The path to Sys-Xml-file.</param>
				/// <param name="role">Username's role.</param>
				/// <param name="folderID">Folder ID to delete.</param>
				/// <returns>true if specified folder found for deletion; otherwise, false.</returns>
				/// <exception cref="ExInvalidArgs">Role is within the valid range of enWorklistUserRoleEnum.</exception>
				public static bool DeleteFolder(string xmlPath, enWorklistUserRoleEnum role, string folderID)
				{
					Trace.LogEnter("SettingsXMLHelper", "DeleteFolder", "{0}, {1}", new object[] { xmlPath, folderID });
					bool _result = false;

					// Reads all file contents
					string[] _xmlContents = File.ReadAllLines(xmlPath);

					// Deletes the file
					File.Delete(xmlPath);

					// Then uses StreamWriter to write file contents back
					using (StreamWriter _sw = File.CreateText(xmlPath))
					{
						int _i = 0;

						// Skips everything before the first <FOLDERS>-element
						while (_i != _xmlContents.Length)
						{
							if (IndexOfElementOpeningTag(ref _xmlContents[_i], FOLDER_ELEMENT_NAME) != -1)
								break;

							_sw.WriteLine(_xmlContents[_i]);

							_i++;
						}

						// Checks <FOLDERS>-elements and skips the specified one
						while (_i != _xmlContents.Length)
						{
							#region Search FOLDERS

							if (IndexOfElementOpeningTag(ref _xmlContents[_i], FOLDER_ELEMENT_NAME) != -1)
							{
								if (int.Parse(GetAttributeValue(_xmlContents[_i], FOLDER_ROLE)) == (int)role && 
									GetAttributeValue(_xmlContents[_i], FOLDER_ID) == folderID)
								{
									// ID is found so, record is skipped - move _i to the end of the element
									_result = true;
									// Same skip as in the other delete methods. The closing tag is
									// searched from the row after the opening row, and _i ends
									// just past the closing row.
									_i += 2;
									for (; IndexOfElementClosingTag(ref _xmlContents[_i - 1], FOLDER_ELEMENT_NAME) == -1; _i++);

									break;
								}

								// Writes a row and goes to the next <FOLDERS> element
								_sw.WriteLine(_xmlContents[_i]);
								_i++;
								do {
									_sw.WriteLine(_xmlContents[_i]);
									_i++;
								} while (IndexOfElementClosingTag(ref _xmlContents[_i - 1], FOLDER_ELEMENT_NAME) == -1);
							}
							else
								break; // The rest of the file is copied below

							#endregion Search FOLDERS
						}

						// Copies the rest of the file to the destination file
						while (_i != _xmlContents.Length)
						{
							_sw.WriteLine(_xmlContents[_i]);
							_i++;
						}
					}

					// Returns the result
					return _result;
				}

			#endregion Deleting

			#region Manipulating folders

				/// <summary>
				/// Sets settings attributes of the folder defined by the passed folder item.
				/// </summary>
				/// <param name="xmlPath">The path to Sys-Xml-file.</param>
				/// <param name="folderItem">FolderItem object which contents specifies the folder item to change to.</param>
				/// <param name="role">Username's role.</param>
				/// <exception cref="ExInvalidArgs">Role is within the valid range of enWorklistUserRoleEnum.</exception>
				public static void SetFolderAttributes(string xmlPath, FolderItem folderItem, enWorklistUserRoleEnum role)
				{
					Trace.LogEnter("SettingsXMLHelper", "SetFolderAttributes", "{0}", new object[] { xmlPath });

					// This behaves as an upsert: the folder is replaced if present for this role,
					// otherwise it is added.
					AddFolder(xmlPath, folderItem, role, true);
				}

				/// <summary>
				/// Sets settings attributes of the folders with the specified user role.
				/// </summary>
				/// <param name="xmlPath">The path to Sys-Xml-file.</param>
				/// <param name="role">Username's role.</param>
				/// <param name="attributes">The pairs of parameters where key is a folder ID and value is a dictionary which contains the folder attribute which specified value needs to be set.</param>
				/// <returns>The number of updated folders.</returns>
				/// <exception cref="ExInternalError">One of the attributes is readonly, not allowed to change or unknown.</exception>
				public static int SetFoldersAttributes(string xmlPath, enWorklistUserRoleEnum role, Dictionary<string, Dictionary<FolderAttribute, string>> attributes)
				{
					Trace.LogEnter("SettingsXMLHelper", "SetFoldersAttributes", "{0}", new object[] { xmlPath });
					int _num = 0;

					// Reads all file contents
					TextArraySource _contents = new TextArraySource(File.ReadAllLines(xmlPath));

					// Deletes the file
					File.Delete(xmlPath);
					
					// Then uses StreamWriter to write file contents back
					using (StreamWriter _sw = File.CreateText(xmlPath))
					{
						string _xmlRow, _RootElementName = FOLDER_ELEMENT_NAME, _SettingElementName = SETTING_ELEMENT_NAME;

						// Creates the string collection of IDs
						StringCollection _IDs = new StringCollection();
						foreach (string _ID in attributes.Keys)
							_IDs.Add(_ID);

						// Writes the first line
						_sw.WriteLine(_contents.ReadNextLine());

						while (!_contents.EndOfSource)
						{
							// Copies the <SETTING>-elements until another element is found.
							if (IndexOfElementOpeningTag(_contents.CurrentLine, ref _SettingElementName) == -1)
								break;

							_sw.WriteLine(_contents.CurrentLine);

							_contents.Step();
						}

						#region Search for FOLDERS-elements with specified IDs

						while (!_contents.EndOfSource && IndexOfElementOpeningTag(_contents.CurrentLine, ref _RootElementName) != -1)
						{
							// Reads a FOLDERS-element into a StringCollection variable
							StringCollection _element = GetNextFolderElement(_contents);

							// Parses the element and gets a folder item and user role for which this folder is read
							if (int.Parse(GetAttributeValue(_element[0], FOLDER_ROLE)) == (int)role)
							{
								// Gets current id
								_xmlRow = GetAttributeValue(_element[0], FOLDER_ID);

								// Only IDs that are keys in attributes are touched. A key mapped
								// to a null dictionary leaves that element unchanged.
								if (_IDs.Contains(_xmlRow))
								{
									Dictionary<FolderAttribute, string> _NewAttributes = attributes[_xmlRow];

									if (_NewAttributes != null)
									{
										// Parses the folder element
										FolderItem _ftRead = GetFolderObject(_element);

										// Updates the folder item
										UpdateFolderObject(ref _ftRead, _NewAttributes);

										// Writes the folder item to the destination xml-file
										WriteFolderItem(_sw, _ftRead, role);

										_num++;

										continue;
									}
								}
							}

							// Writes the folder item to the destination xml-file
							WriteLines(_sw, _element);
						}

						#endregion Search for FOLDERS-elements with specified IDs

						// Copies the rest of the file to the destination file
						_contents.WriteRemainingLines(_sw);
					}

					return _num;
				}

				/// <summary>
				/// Sets settings attributes of the defined by the list of folder items.
				/// </summary>
				/// <param name="xmlPath">The path to Sys-Xml-file.</param>
				/// <param name="folderItems">The list of 'FolderItem' objects the settings of which are considered further.</param>
				/// <param name="role">Username's role.</param>
				/// <exception cref="ExInvalidArgs">
				/// Role is within the valid range of enWorklistUserRoleEnum.
				/// Folderitem <> null.
				/// Folderitem.ID isn't null, isn't empty and doesn't contain ' ' character.
				/// Folderitem.Path isn't null and isn't empty.
				/// Folderitem.Type <> null and Folderitem.Type.ID isn't null and doesn't contain ' ' character.
				/// </exception>
				/// <exception cref="ExInternalError">FolderType - 'null' reference. The type of the folder doesn't defined. Element name doesn't match the table definition. One of the attributes has no name (null or empty value).</exception>
				public static void SetFoldersAttributes(string xmlPath, List<FolderItem> folderItems, enWorklistUserRoleEnum role)
				{
					Trace.LogEnter("SettingsXMLHelper", "SetFoldersAttributes", "{0}", new object[] { xmlPath });

					// This behaves as an upsert for every item, as in AddFolders with overwrite
					// enabled.
					AddFolders(xmlPath, folderItems.ToArray(), role, true);
				}

			#endregion Manipulating folders

			#region Adding folders

				/// <summary>
				/// Adds the folder item to the Sys-Xml-file. 
				/// Or jut saves it to Sys-Xml-file if the folder with such ID isn't in the file.
				/// </summary>
				/// <param name="xmlPath">The path to Sys-Xml-file.</param>
				/// <param name="folderItem">
				/// FolderItem object.
				/// This parameter is readonly, meaning that the method doesn't change it.
				/// </param>
				/// <param name="role">Username's role.</param>
				/// <param name="overwriteIfExists">
				/// Specifies whether to overwrite the folder item or not.
				/// Note: this parameter doesn't have an effect in xml isn't in Sys-Xml-file (adding happens anyway).
				/// </param>
				public static void AddFolder(string xmlPath, FolderItem folderItem, enWorklistUserRoleEnum role, bool overwriteIfExists)
				{
					Trace.LogEnter("SettingsXMLHelper", "AddFolder", "{0}, {1}", new object[] { xmlPath, overwriteIfExists });

					string[] _xmlSource = File.ReadAllLines(xmlPath);

					// Deletes the file
					File.Delete(xmlPath);

					// Then uses StreamWriter to write file contents back
					using (StreamWriter _sw = File.CreateText(xmlPath))
					{
						bool _found = false;
						int _j = 0;
						string _RootElementName = FOLDER_ELEMENT_NAME, _HotkeyElementName = HOTKEY_ELEMENT_NAME;

						// Skips everything before the first <FOLDERS>- or <HOTKEYS>-element
						while (_j != _xmlSource.Length &&
									IndexOfElementOpeningTag(ref _xmlSource[_j], ref _RootElementName) == -1 &&
									IndexOfElementOpeningTag(ref _xmlSource[_j], ref _HotkeyElementName) == -1)
						{
							_sw.WriteLine(_xmlSource[_j]);

							_j++;
						}

						// Searches the <FOLDERS>-elements for the folder with the same ID
						while (_j != _xmlSource.Length && IndexOfElementOpeningTag(ref _xmlSource[_j], FOLDER_ELEMENT_NAME) != -1)
						{
							if (int.Parse(GetAttributeValue(_xmlSource[_j], FOLDER_ROLE)) == (int)role &&
								GetAttributeValue(_xmlSource[_j], FOLDER_ID) == folderItem.ID)
							{
								_found = true;

								// When the folder exists and overwriteIfExists is false, the
								// existing element is copied as is and nothing new is written,
								// because _found is already true.
								if (overwriteIfExists)
								{
									// Writes the given folder item instead of the current one
									WriteFolderItem(_sw, folderItem, role);

									// Moves _j to the end of the current element
									_j += 2;
									for (; IndexOfElementClosingTag(ref _xmlSource[_j - 1], FOLDER_ELEMENT_NAME) == -1; _j++);

									break;
								}
							}

							// Writes the current element to the destination file
							_sw.WriteLine(_xmlSource[_j]);
							_j++;

							do {
								_sw.WriteLine(_xmlSource[_j]);
								_j++;
							} while (IndexOfElementClosingTag(ref _xmlSource[_j - 1], FOLDER_ELEMENT_NAME) == -1);

							// Only the first FOLDERS element with matching role and ID is
							// considered. The rest of the file is copied verbatim.
							if (_found)
								break;
						}

						// Adds the folder item if it doesn't exist yet
						if (!_found)
							WriteFolderItem(_sw, folderItem, role);

						// Copies the rest of the file to the destination file
						while (_j != _xmlSource.Length)
						{
							_sw.WriteLine(_xmlSource[_j]);

							_j++;
						}
					}
				}

				/// <summary>
				/// Adds the folder item to the Sys-Xml-file. 
				/// Or jut saves it to Sys-Xml-file if the folder with such ID isn't in the file.
				/// </summary>
				/// <param name="xmlPath">The path to Sys-Xml-file.</param>
				/// <param name="folderItems">FolderItem object.</param>
				/// <param name="role">Username's role.</param>
				/// <param name="overwriteIfExists">
				/// Specifies whether to overwrite the folder item or not.
				/// Note: this parameter doesn't have an effect in xml isn't in Sys-Xml-file (adding happens anyway).
				/// </param>
				public static void AddFolders(string xmlPath, FolderItem[] folderItems, enWorklistUserRoleEnum role, bool overwriteIfExists)
				{
					Trace.LogEnter("SettingsXMLHelper", "AddFolders", "{0}, {1}", new object[] { xmlPath, overwriteIfExists });
					
					string[] _xmlSource = File.ReadAllLines(xmlPath);

					// Deletes the file
					File.Delete(xmlPath);

					// Then uses StreamWriter to write file contents back
					using (StreamWriter _sw = File.CreateText(xmlPath))
					{
						string _curID;
						int _i, _j = 0, _num = 0;
						string _RootElementName = FOLDER_ELEMENT_NAME, _HotkeyElementName = HOTKEY_ELEMENT_NAME;
						// One flag per input item marks whether it was matched in the file.
						// Unmatched items are appended after the existing FOLDERS elements.
						List<bool> _AddedFolders = new List<bool>(); // To avoid searching for the same folder more than once

						for(_i = 0; _i < folderItems.Length; _i++)
							_AddedFolders.Add(false);

						// Skips everything before the first <FOLDERS>- or <HOTKEYS>-element
						while (_j != _xmlSource.Length && // <FOLDERS> elements aren't found yet
									IndexOfElementOpeningTag(ref _xmlSource[_j], ref _RootElementName) == -1 && // <HOTKEYS> elements aren't found yet
									IndexOfElementOpeningTag(ref _xmlSource[_j], ref _HotkeyElementName) == -1)
						{
							_sw.WriteLine(_xmlSource[_j]);

							_j++;
						}

						// Checks <FOLDERS>-elements and skips them if needed
						while (_j != _xmlSource.Length)
						{
							if (IndexOfElementOpeningTag(ref _xmlSource[_j], FOLDER_ELEMENT_NAME) != -1)
							{
								if (int.Parse(GetAttributeValue(_xmlSource[_j], FOLDER_ROLE)) == (int)role)
								{
									// Reads ID of the current FOLDERS-element
									_curID = GetAttributeValue(_xmlSource[_j], FOLDER_ID);

									// Searches for the current ID in the list
									_i = 0;
									while (_i != folderItems.Length)
									{
										// Matching is by ID alone within the given role. If
										// folderItems holds the same ID twice, only the first
										// entry is matched.
										if (_curID == folderItems[_i].ID) // ID is found - add the folder item to the specified place in Xml
										{
											_AddedFolders[_i] = true;
											_num++;

											if (overwriteIfExists) {
												// Writes the given folder item instead of the current one
												WriteFolderItem(_sw, folderItems[_i], role);

												// Moves _j to the end of the current element
												_j += 2;
												for (; IndexOfElementClosingTag(ref _xmlSource[_j - 1], FOLDER_ELEMENT_NAME) == -1; _j++);

												break;
											}

											// The folder item isn't added because the folder already exists and overwriteIfExists is false
											_i = folderItems.Length;

											break;
										}

										_i++;
									}
								}
								else
									_i = folderItems.Length;

								if (_i == folderItems.Length) // ID isn't found - write this element to the destination file
								{
									_sw.WriteLine(_xmlSource[_j]);
									_j++;

									do {
										_sw.WriteLine(_xmlSource[_j]);
										_j++;
									} while (IndexOfElementClosingTag(ref _xmlSource[_j - 1], FOLDER_ELEMENT_NAME) == -1);
								}

								// _num counts matched items. When it reaches the input count, the
								// remaining FOLDERS elements are copied by the final loop.
								if (_num == folderItems.Length) // No need to search for other <FOLDERS> elements... because all the folder items are added
									break;
							}
							else
								break; // The rest of the file is copied below
						}

						// Adds all folder items that weren't found in the file
						if (_num != folderItems.Length)
						{
							for (_i = 0; _i != folderItems.Length; _i++)
							{
								if (!_AddedFolders[_i])
									WriteFolderItem(_sw, folderItems[_i], role);
							}
						}

						// Copies the rest of the file to the destination file
						while (_j != _xmlSource.Length)
						{
							_sw.WriteLine(_xmlSource[_j]);

							_j++;
						}
					}
				}

			#endregion Adding folders
			
			#region Setting and Folder system configuration retrievers

				/// <summary>
				/// Returns the list of settings folders of specified user role. 
				/// </summary>
				/// <param name="xmlPath">The path to Settings-Xml-file.</param>
				/// <param name="role">Username's role.</param>
				/// <returns>The list of settings folders of specified user role.</returns>
				/// <exception cref="ExInvalidArgs">Role is within the valid range of enWorklistUserRoleEnum.</exception>
				public static List<FolderItem> GetFolders(string xmlPath, enWorklistUserRoleEnum role)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetFolders", "{0}", new object[] { xmlPath });

					List<FolderItem>[] _Results = GetFoldersBase(xmlPath, null, role);

					// Results are indexed by the role value, so this only works for roles 0 and 1.
					// Any other role value throws IndexOutOfRangeException.
					return _Results[(int)role];
				}

				/// <summary>
				/// Returns the list of settings folders of specified folder type.
				/// </summary>
				/// <param name="xmlPath">The path to Settings-Xml-file.</param>
				/// <param name="folderType">The folder type of which user needs to read.</param>
				/// <param name="role">Username's role.</param>
				/// <returns>The list of settings folders of specified folder type.</returns>
				/// <exception cref="ExInvalidArgs">Role is within the valid range of enWorklistUserRoleEnum.</exception>
				public static List<FolderItem> GetFolders(string xmlPath, FolderType folderType, enWorklistUserRoleEnum role)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetFolders", "{0}", new object[] { xmlPath });

					List<FolderItem>[] _Results = GetFoldersBase(xmlPath, folderType, role);

					return _Results[(int)role];
				}

				/// <summary>
				/// Returns two lists of settings folders of both Standard and Workflow users belong to.
				/// </summary>
				/// <param name="xmlPath">The path to Settings-Xml-file.</param>
				/// <returns>The list with folder folders where first item is read from xml-file for standard users and the second - Workflow users.</returns>
				/// <exception cref="ExInvalidArgs">None.</exception>
				public static List<FolderItem>[] GetFoldersOfBoth(string xmlPath)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetFoldersOfBoth", "{0}", new object[] { xmlPath });

					// -1 is the "both roles" marker understood by GetFoldersBase.
					return GetFoldersBase(xmlPath, null, (enWorklistUserRoleEnum)(-1));
				}

				/// <summary>
				/// Returns two lists of settings folders of both Standard and Workflow users belong to.
				/// </summary>
				/// <param name="xmlPath">The path to Settings-Xml-file.</param>
				/// <param name="folderType">The folder type of which user needs to read.</param>
				/// <returns>The list with folder folders where first item is read from xml-file for standard users and the second - Workflow users.</returns>
				/// <exception cref="ExInvalidArgs">None.</exception>
				public static List<FolderItem>[] GetFoldersOfBoth(string xmlPath, FolderType folderType)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetFoldersOfBoth", "{0}", new object[] { xmlPath });

					return GetFoldersBase(xmlPath, folderType, (enWorklistUserRoleEnum)(-1));
				}

				/// <summary>
				/// Reads the folders of the specified type and role from the Settings-Xml-file.
				/// </summary>
				/// <param name="xmlPath">The path to Settings-Xml-file.</param>
				/// <param name="folderType">The folder type to read; null - all types.</param>
				/// <param name="role">Username's role; -1 - both roles.</param>
				/// <returns>Two lists of folders: the first for standard users and the second for Workflow users.</returns>
				private static List<FolderItem>[] GetFoldersBase(string xmlPath, FolderType folderType, enWorklistUserRoleEnum role)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetFoldersBase", "{0}", new object[] { xmlPath });
					// Slot 0 holds role 0 and slot 1 holds role 1. A folder whose ROLE is outside
					// 0..1 makes the Add below throw.
					List<FolderItem>[] _Results = new List<FolderItem>[] { new List<FolderItem>(), new List<FolderItem>() };

					using (FileStream _fs = File.Open(xmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
					using (StreamReader _sr = new StreamReader(_fs))
					{
						TextStreamSource _source = new TextStreamSource(_sr);

						while (!_source.EndOfSource)
						{
							// Reads the next FOLDERS-element
							StringCollection _element = GetNextFolderElement(_source);

							// GetNextFolderElement returns null when only non-FOLDERS lines
							// remain, which ends the loop.
							if (_element != null)
							{
								enWorklistUserRoleEnum _Role;
								FolderItem _ftRead = GetFolderObject(_element, out _Role);

								if ((role == (enWorklistUserRoleEnum)(-1)) || (_Role == role))
								{
									// A null folderType means all types. Otherwise reference or
									// operator equality on FolderType decides.
									if ((folderType == null) || (_ftRead.Type == folderType))
										_Results[(int)_Role].Add(_ftRead);
								}
							}
						}
					}}

					return _Results;
				}

			#endregion Setting and Folder system configuration retrievers

			#region Folder element conversion

				/// <summary>
				/// Parses the FOLDERS-element and creates a folder item.
				/// </summary>
				/// <param name="xmlFolderSection">The rows of the FOLDERS-element.</param>
				/// <returns>The folder item.</returns>
				private static FolderItem GetFolderObject(StringCollection xmlFolderSection)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetFolderObject");
					enWorklistUserRoleEnum _Role;

					return GetFolderObject(xmlFolderSection, out _Role);
				}

				/// <summary>
				/// Changes the folder item according to the specified attributes.
				/// </summary>
				/// <param name="folderItem">The folder item to change.</param>
				/// <param name="newAttributes">The attributes and their new values.</param>
				/// <exception cref="ExInternalError">The attribute is readonly, not allowed to change or unknown.</exception>
				private static void UpdateFolderObject(ref FolderItem folderItem, Dictionary<FolderAttribute, string> newAttributes)
				{
					Trace.LogEnter("SettingsXMLHelper", "UpdateFolderObject");

					foreach (FolderAttribute _attr in newAttributes.Keys)
					{
						switch (_attr)
						{
							// ROLE decides which role an element belongs to, so it cannot be
							// changed through an attribute update.
							case FolderAttribute.ROLE:
								throw new ExInternalError(string.Format("Folder attribute is not allowed to change! ({0})", _attr));

							case FolderAttribute.ID:
							case FolderAttribute.TYPE:
								throw new ExInternalError(string.Format("Folder attribute is readonly! ({0})", _attr));

							case FolderAttribute.ALLOW_SUBDIRS_IN_TREE:
								folderItem.ShowSubfoldersInTree = bool.Parse(newAttributes[_attr]);
								break;

							case FolderAttribute.ALLOW_SUBFILES_IN_LIST:
								folderItem.ShowSubfolderContents = bool.Parse(newAttributes[_attr]);
								break;

							case FolderAttribute.CREATED_BY_ADMIN:
								// CREATED_BY_ADMIN is expected as the integer value of
								// enFolderCreatedByAdmin, not as "true"/"false".
								folderItem.CreatedByAdmin = (enFolderCreatedByAdmin)int.Parse(newAttributes[_attr]);
								break;

							case FolderAttribute.DISPLAY_NAME:
								folderItem.DisplayName = newAttributes[_attr];
								break;

							case FolderAttribute.LAST_MODIFIED:
								// DateTime.Parse uses the current culture, whereas WriteFolderItem
								// writes LAST_MODIFIED with InvariantCulture and DATETIME_FORMAT.
								folderItem.LastModified = DateTime.Parse(newAttributes[_attr]);
								break;

							case FolderAttribute.LOCKED_BY_ADMIN_FOR_EXISTING_USER:
								folderItem.LockedByAdminForExistingUser = bool.Parse(newAttributes[_attr]);
								break;

							case FolderAttribute.LOCKED_BY_ADMIN_FOR_NEW_USER:
								folderItem.LockedByAdminForNewUser = bool.Parse(newAttributes[_attr]);
								break;

							case FolderAttribute.LOCKED_FOR_CURRENT_USER:
								folderItem.LockedForCurrentUser = bool.Parse(newAttributes[_attr]);
								break;

							case FolderAttribute.PATH:
								folderItem.Path = newAttributes[_attr];
								break;

							case FolderAttribute.VISIBLE:
								folderItem.Visible = bool.Parse(newAttributes[_attr]);
								break;

							default:
								throw new ExInternalError(string.Format("Unknown folder attribute! ({0})", _attr));
						}
					}
				}

				/// <summary>
				/// Parses the FOLDERS-element and creates a folder item.
				/// </summary>
				/// <param name="xmlFolderSection">The rows of the FOLDERS-element.</param>
				/// <param name="role">The role the folder is defined for.</param>
				/// <returns>The folder item.</returns>
				/// <exception cref="ExSettingsXmlValidation">The element has an unknown attribute.</exception>
				private static FolderItem GetFolderObject(StringCollection xmlFolderSection, out enWorklistUserRoleEnum role)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetFolderObject");
					role = (enWorklistUserRoleEnum)(-1);

					string _xmlRow;
					int _start, _end;
					string _ID = "";
					DateTime _LastModified = DateTime.MinValue;
					bool _Visible = false;
					bool _AllowSubdirs = false;
					bool _AllowSubfiles = false;
					bool _LockedNew = false;
					bool _LockedExist = false;
					bool _LockedCurrent = false;

					// Reads the subelements
					string _Name = GetElementValue(xmlFolderSection[1]);
					// Subelements are read by row position: row 1 is DISPLAY_NAME, row 2 is PATH
					// and row 3 is TYPE (see FolderSubElements). This relies on one subelement per
					// line, as WriteFolderItem writes them.
					FolderType _Type = FolderType.getFolderTypeByID(GetElementValue(xmlFolderSection[3]));
					string _Path = GetElementValue(xmlFolderSection[2]);
					enFolderCreatedByAdmin _CreatedByAdmin = enFolderCreatedByAdmin.CREATED_NOT_BY_ADMIN;

					// CREATED_BY_ADMIN is optional. Without a fifth row whose text contains that
					// name, the item stays CREATED_NOT_BY_ADMIN.
					if (xmlFolderSection.Count > 4)
					{
						_xmlRow = xmlFolderSection[4];
						if (ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref _xmlRow, FolderSubElements.CREATED_BY_ADMIN.ToString(), 0) != -1)
							_CreatedByAdmin = (enFolderCreatedByAdmin)int.Parse(GetElementValue(_xmlRow));
					}

					// Reads the attributes of the opening tag
					string _FirstRow = xmlFolderSection[0];
					// The attribute list starts right after "S " of the opening "<FOLDERS " tag
					// and ends before the last '>'. The first occurrence of "S " must therefore be
					// the end of the element name.
					_start = _FirstRow.IndexOf("S ") + 2;
					_end = _FirstRow.LastIndexOf('>');
					_xmlRow = _FirstRow.Substring(_start, _end - _start);

					StringCollection _Values = GetAttributeValues(_xmlRow);

					for (int _i = 0; _i < _Values.Count; _i++)
					{
						// Values are mapped by position, not by name. The attribute order in the
						// row must match FolderAttributes, which is the order WriteFolderItem
						// writes. A tenth attribute reaches the default branch and throws.
						switch ((FolderAttributes)_i)
						{
							case FolderAttributes.ID:
								_ID = _Values[_i];
								break;

							case FolderAttributes.ROLE:
								role = (enWorklistUserRoleEnum)int.Parse(_Values[_i]);
								break;

							case FolderAttributes.VISIBLE:
								_Visible = bool.Parse(_Values[_i]);
								break;

							case FolderAttributes.ALLOW_SUBDIRS_IN_TREE:
								_AllowSubdirs = bool.Parse(_Values[_i]);
								break;

							case FolderAttributes.ALLOW_SUBFILES_IN_LIST:
								_AllowSubfiles = bool.Parse(_Values[_i]);
								break;

							case FolderAttributes.LOCKED_BY_ADMIN_FOR_NEW_USER:
								_LockedNew = bool.Parse(_Values[_i]);
								break;

							case FolderAttributes.LOCKED_BY_ADMIN_FOR_EXISTING_USER:
								_LockedExist = bool.Parse(_Values[_i]);
								break;

							case FolderAttributes.LOCKED_FOR_CURRENT_USER:
								_LockedCurrent = bool.Parse(_Values[_i]);
								break;

							case FolderAttributes.LAST_MODIFIED:
								_LastModified = DateTime.Parse(_Values[_i]);
								break;

							default:
								throw new ExSettingsXmlValidation(string.Format("Unknown Folder attribute! ({0})", (FolderAttributes)_i));
						}
					}

					return new FolderItem(_ID, _Type, _Path, _Name, _AllowSubdirs, _AllowSubfiles,
										_Visible, _LockedNew, _LockedExist, _LockedCurrent, _LastModified, _CreatedByAdmin);
				}

				/// <summary>
				/// Reads the next FOLDERS-element from the source.
				/// </summary>
				/// <param name="source">The source to read from.</param>
				/// <returns>The rows of the element; null if no more FOLDERS-elements found.</returns>
				public static StringCollection GetNextFolderElement(TextSourceBase source)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetNextFolderElement");
					int _pos = -1;
					string _ElementName = FOLDER_ELEMENT_NAME;
					string _xmlRow = "";

					// Searches the opening tag
					while (!source.EndOfSource)
					{
						_xmlRow = source.ReadNextLine();
						_pos = IndexOfElementOpeningTag(ref _xmlRow, ref _ElementName);

						if (_pos != -1)
							break;
					}

					// No opening tag is found before the end of the source.
					if (_pos == -1)
						return null;

					// Reads the element until the closing tag
					StringCollection _element = new StringCollection();
					_element.Add(_xmlRow);

					// Reading continues until the closing tag. If the source ends first,
					// ReadNextLine returns null from a stream (and the closing-tag check then
					// throws), or throws from an array.
					do {
						_xmlRow = source.ReadNextLine();
						_element.Add(_xmlRow);
					} while (IndexOfElementClosingTag(ref _xmlRow, ref _ElementName) == -1);

					return _element;
				}

				/// <summary>
				/// Writes the folder item as a FOLDERS-element.
				/// </summary>
				/// <param name="writer">The writer to write to.</param>
				/// <param name="folderItem">The folder item.</param>
				/// <param name="role">Username's role.</param>
				private static void WriteFolderItem(StreamWriter writer, FolderItem folderItem, enWorklistUserRoleEnum role)
				{
					Trace.LogEnter("SettingsXMLHelper", "WriteFolderItem");

					// The attribute order written here must match FolderAttributes, because
					// GetFolderObject reads values by position. Values are not XML-escaped.
					writer.WriteLine(
						string.Format("  <{0} ", FOLDER_ELEMENT_NAME) +
						string.Format("{0}=\"{1}\" ", FOLDER_ID, folderItem.ID) +
						string.Format("{0}=\"{1}\" ", FOLDER_ROLE, (int)role) +
						string.Format("{0}=\"{1}\" ", FOLDER_VISIBLE, folderItem.Visible.ToString().ToLower()) +
						string.Format("{0}=\"{1}\" ", FOLDER_ALLOW_SUBDIRS_IN_TREE, folderItem.ShowSubfoldersInTree.ToString().ToLower()) +
						string.Format("{0}=\"{1}\" ", FOLDER_ALLOW_SUBFILES_IN_LIST, folderItem.ShowSubfolderContents.ToString().ToLower()) +
						string.Format("{0}=\"{1}\" ", FOLDER_LOCKED_BY_ADMIN_FOR_NEW_USER, folderItem.LockedByAdminForNewUser.ToString().ToLower()) +
						string.Format("{0}=\"{1}\" ", FOLDER_LOCKED_BY_ADMIN_FOR_EXISTING_USER, folderItem.LockedByAdminForExistingUser.ToString().ToLower()) +
						string.Format("{0}=\"{1}\" ", FOLDER_LOCKED_FOR_CURRENT_USER, folderItem.LockedForCurrentUser.ToString().ToLower()) +
						string.Format("{0}=\"{1}\"", FOLDER_LAST_MODIFIED, folderItem.LastModified.ToString(DATETIME_FORMAT, CultureInfo.InvariantCulture)) +
						">");

					writer.WriteLine(string.Format("\t<{0}>{1}</{0}>", FOLDER_DISPLAY_NAME, folderItem.DisplayName));
					writer.WriteLine(string.Format("\t<{0}>{1}</{0}>", FOLDER_PATH, folderItem.Path));
					writer.WriteLine(string.Format("\t<{0}>{1}</{0}>", FOLDER_TYPE, folderItem.Type.ID));
					writer.WriteLine(string.Format("\t<{0}>{1}</{0}>", FOLDER_CREATED_BY_ADMIN, (int)folderItem.CreatedByAdmin));
					// The closing tag goes on its own line, which the line-based readers rely on
					// to find the element end.
					writer.WriteLine("\t</{0}>", FOLDER_ELEMENT_NAME);
				}

			#endregion Folder element conversion

			#region Other System Configuration operations

				#region /-/ Setting-related methods

					/// <summary>
					/// Adds the setting to the Sys-Xml-file. The setting is added before the first <SETTING>-element
					/// regardless of whether it already exists in the Xml-file or not.
					/// </summary>
					/// <param name="xmlPath">The path to Sys-Xml-file.</param>
					/// <param name="attributes">The dictionary of System config configuration attributes which values needs to be set.</param>
					public static void AddSetting(string xmlPath, Dictionary<string, string> attributes)
					{
						Trace.LogEnter("SettingsXMLHelper", "AddSetting", "{0}", new object[] { xmlPath });
						// The array length comes from the dictionary count, but values are placed
						// by SettingAttribute index 0..5. Fewer than six entries throws
						// IndexOutOfRangeException, and missing keys throw KeyNotFoundException.
						string[] _SettingValues = new string[attributes.Count];

						_SettingValues[(int)SettingAttribute.ID] = attributes[SETTING_ID];
						_SettingValues[(int)SettingAttribute.ROLE] = attributes[SETTING_ROLE];
						_SettingValues[(int)SettingAttribute.SYS_ONLY] = attributes[SETTING_SYS_ONLY];
						_SettingValues[(int)SettingAttribute.SYS_OVERRIDE] = attributes[SETTING_SYS_OVERRIDE];
						_SettingValues[(int)SettingAttribute.USR_LOCKED] = attributes[SETTING_USR_LOCKED];
						_SettingValues[(int)SettingAttribute.VALUE] = attributes[SETTING_VALUE];

						AddSetting(xmlPath, _SettingValues);
					}

					/// <summary>
					/// Adds the setting to the Sys-Xml-file. The setting is added before the first <SETTING>-element
					/// regardless of whether it already exists in the Xml-file or not.
					/// </summary>
					/// <param name="xmlPath">The path to Sys-Xml-file.</param>
					/// <param name="attributeValues">
					/// An array of values of a setting item to add.
					/// This parameter is readonly, meaning that the method doesn't change it.
					/// </param>
					public static void AddSetting(string xmlPath, string[] attributeValues)
					{
						Trace.LogEnter("SettingsXMLHelper", "AddSetting", "{0}", new object[] { xmlPath });

						// Reads all file contents
						string[] _xmlContents = File.ReadAllLines(xmlPath);

						// Deletes the file
						File.Delete(xmlPath);

						// Then uses StreamWriter to write file contents back
						using (StreamWriter _sw = File.CreateText(xmlPath))
						{
							int i = 0;
							// The new row is inserted before the first SETTING element. If there
							// is none, it is inserted after the last line. An existing setting
							// with the same ID and role is not removed.
							for (; i != _xmlContents.Length; i++)
							{
								if (IndexOfElementOpeningTag(ref _xmlContents[i], SETTING_ELEMENT_NAME) != -1)
									break;

								_sw.WriteLine(_xmlContents[i]);
							}

							// Setting xml template
							string _xmlRowToAdd =
								string.Format("  <{0} ", SETTING_ELEMENT_NAME) +
								string.Format("{0}=\"{1}\" ", SETTING_ID, attributeValues[(int)SettingAttribute.ID]) +
								string.Format("{0}=\"{1}\" ", SETTING_ROLE, attributeValues[(int)SettingAttribute.ROLE]) +
								string.Format("{0}=\"{1}\" ", SETTING_VALUE, attributeValues[(int)SettingAttribute.VALUE]) +
								string.Format("{0}=\"{1}\" ", SETTING_USR_LOCKED, attributeValues[(int)SettingAttribute.USR_LOCKED]) +
								string.Format("{0}=\"{1}\" ", SETTING_SYS_ONLY, attributeValues[(int)SettingAttribute.SYS_ONLY]) +
								string.Format("{0}=\"{1}\" ", SETTING_SYS_OVERRIDE, attributeValues[(int)SettingAttribute.SYS_OVERRIDE]) +
								"/" + ">";

							_sw.WriteLine(_xmlRowToAdd);

							for (; i != _xmlContents.Length; i++)
							{
								_sw.WriteLine(_xmlContents[i]);
							}
						}
					}

					/// <summary>
					/// Reads specified data from the Settings-Xml-file.
					/// </summary>
					/// <param name="sXmlPath">The path to Settings-Xml-file.</param>
					/// <param name="searchParams">The user input to the file contents.</param>
					/// <returns>The search result.</returns>
					/// <exception cref="ExSettingsXmlValidation">The xml file is empty.</exception>
					public static XMLContentSearchResult GetDataFromFile(string sXmlPath, XMLContentSearchParams searchParams)
					{
						Trace.LogEnter("SettingsXMLHelper", "GetDataFromFile", "{0}", new object[] { sXmlPath });
						string _XmlContent = "";

						// Unlike ValidateXml, reading here is retried on errors that
						// DirectoryHelper classes as retryable.
						_XmlContent = ReadXMLContentsAsStringWithRetries(sXmlPath);

						// Makes sure that the file could contain something interesting
						if (string.IsNullOrEmpty(_XmlContent))
							throw new ExSettingsXmlValidation(string.Format("Empty settings file: '{0}'", sXmlPath));

						// Initializes the search result
						XMLContentSearchResult _result = 
								new XMLContentSearchResult(new List<SettingObject>(), new List<FolderItem>());

						// Makes sure thaf file is valid and adds the neccessary data to the result variable
						//(that's why text content length is needed: last element can't be checked in the outer loop)
						int _i = 0, _start = 0;
						try
						{
							// Element names validity checker
							Stack<string> _ElemNames = new Stack<string>(4);

							// Attribute names validity checker
							List<XmlAttributeInfo> _TableDef = null;
							StringCollection _Attrs = null;
							Dictionary<string, string> _AttrsRead = new Dictionary<string, string>();
							string _ElemName = "";

							bool _ele_Ends = true;
							string _Name, _Val;

							while (_i < _XmlContent.Length)
							{
								bool _Whitespaces = false;
								_start = _i;

								for (; _i < _XmlContent.Length; _i++)
								{
									if (IsWhiteSpaceChar(_XmlContent[_i]))
										continue;

									if (_XmlContent[_i] == '<')
									{
										int _end;

										if (_XmlContent[_i + 1] == '/') // Tag is closing tag
										{
											// Searches the closing tag ending
											_end = _XmlContent.IndexOf('>', _i + 2);

											// Reads the tag name
											_Name = _XmlContent.Substring(_i + 2, _end - _i - 2).TrimEnd();

											// Checks whether there is a problem in closing tags or not
											if (_Name != _ElemNames.Pop())
												throw new ExSettingsXmlValidation(string.Format("Opening tag is missed!\n{0}", _Name));

											// Known element names report the element. Other names
											// are subelements whose text, from the end of the
											// previous tag to this closing tag, is stored under
											// the subelement name. This is how PATH, DISPLAY_NAME,
											// TYPE and CREATED_BY_ADMIN reach the folder.
											if (m_validElementNames.IndexOf(_Name) >= 0)
												SaveElementInSearchResultIfNecessary(_Name, _AttrsRead, searchParams, _result);
											else
												_AttrsRead[_Name] = _XmlContent.Substring(_start, _i - _start);

											// Moves the index to the end of the closing tag
											_i = _end + 1;
											_ele_Ends = true;

											break;
										}

										if (_Whitespaces)
										{
											// It isn't known whether the tag is opening or closing because length of the string is important
											throw new ExSettingsXmlValidation(string.Format("Closing tag is missed!\n{0}", _XmlContent.Substring(_start, _i - _start + 1)));
										}

										// Searches the end of the opening tag name
										_end = _i = _i + 1;
										while (_XmlContent[_i] != '/' && _XmlContent[_i] != '>' && !IsWhiteSpaceChar(_XmlContent[_i]))
											_i++;

										_Name = _XmlContent.Substring(_end, _i - _end);

										// Checks for the list of element for opening tag name
										_end = m_validElementNames.IndexOf(_Name);
										if (_end != -1)
										{
											// At this moment the previous element is already checked for having all the required attributes.. 
											// so if attributes string collection object isn't null, the previous element has wrong definition, that's why the exception is thrown
											if (_Attrs != null && !XmlAttributeInfo.IsPurelyOptional(_Attrs, _TableDef))
												throw new ExSettingsXmlValidation(string.Format("Some attributes are missed!\n{0}", XmlAttributeInfo.ToString(_Attrs, ", ")));

											// Checks whether any attributes defined for the current element.. 
											// If so - reads it for storing the current element attributes the user is interested in
											if (_end < m_validElementAttributes.Length)
											{
												_TableDef = m_validElementAttributes[_end];
												_Attrs = XmlAttributeInfo.GetNames(m_validElementAttributes[_end]);
												// Values are collected per known element. Subelement
												// texts read before the element closes stay in the
												// same dictionary.
												_AttrsRead.Clear();
											}
										}

										// From depth 2 on (inside a table element), a child
										// element's name is consumed like an attribute of that
										// table. Subelements are schema columns just like
										// attributes. Directly under the root, only known element
										// names are accepted.
										if (_ElemNames.Count > 1)
											RemoveAttribute(ref _Attrs, ref _Name, ref _TableDef); // All elements except the first can have attributes
										else // Only <DSSYSSETT> element allows to have no attributes (the first element in the file)
											if (_end == -1)
												throw new ExSettingsXmlValidation(string.Format("Invalid element!\n{0}", _Name));

										// Skips the white-space characters
										while (IsWhiteSpaceChar(_XmlContent[_i]))
											_i++;

										if (_XmlContent[_i] == '>')
										{
											// Adds the element to the stack because it is opening tag
											_ElemNames.Push(_Name);

											// Moves the index to the end of the opening tag
											_i = _i + 1;
											_ele_Ends = false;

											break;
										}

										_end = _XmlContent.IndexOf('>', _i + 1);
										// '/' before '>' marks a self-closing tag. Without
										// attributes it is skipped without touching the stack or
										// the expected-attribute list.
										if (_XmlContent[_end - 1] == '/') // Tag is alone tag
										{
											// Alone tag without attributes - moves the index to the end of the tag, ignoring the Stack
											if (_end - _i == 1)
											{
												_i = _end + 1;
												_ele_Ends = true;

												break;
											}
										}
										else
										{
											// Adds the element to the stack because it is opening tag
											_ElemNames.Push(_Name);
										}

										// Keeps the element name because _Name is reused for the attribute names below
										_ElemName = _Name;

										// Reads all attributes of the current element and removes them from the above list of expected attributes
										if (_Attrs == null)
											throw new ExSettingsXmlValidation(string.Format("Element has attribute but it should not have!\n{0}", _Name));

										do
										{
											// Reads the current attribute name. 
											if (!IsWhiteSpaceChar(_XmlContent[_i - 1])) // Validates the syntax 
												throw new ExSettingsXmlValidation(string.Format("Invalid character '{0}' found at position {1}!", _XmlContent[_i - 1], _i - 1));

											// Reads the attribute
											_end = _i;
											while (_XmlContent[_i] != '=')
												_i++;

											_Name = _XmlContent.Substring(_end, _i - _end).TrimEnd();

											// Removes attribute
											RemoveAttribute(ref _Attrs, ref _Name, ref _TableDef);

											// Moves the index to the beginning of the attribute value
											_i = _i + 1;
											while (IsWhiteSpaceChar(_XmlContent[_i]))
												_i++;

											// Checks whether the attribute name,=,"-sequence is valid or not
											if (_XmlContent[_i] != '"') // Validates the syntax
												throw new ExSettingsXmlValidation(string.Format("Attribute value assign syntax error!\n{0}", _XmlContent.Substring(_end, (_i - _end) + 1)));

											// Reads the attribute value
											_end = _i = _i + 1;
											while (_XmlContent[_i] != '"')
												_i++;

											_Val = _XmlContent.Substring(_end, _i - _end);

											// Saves attribute-value pair
											_AttrsRead[_Name] = _Val;

											// Moves the index to the end of the attribute
											_i = _i + 1;

											while (IsWhiteSpaceChar(_XmlContent[_i]))
												_i++;

											// Makes sure that there is no '/' character
											if (_XmlContent[_i] == '/')
												_i++;
										} while (_XmlContent[_i] != '>');

										// Checks whether the tag is alone-tag or not
										_ele_Ends = (_XmlContent[_i - 1] == '/'); // true - alone tag; false - opening tag

										// Save the element atttributes and values if an element defined as setting-type element 
										// and custom named parameter-value pairs used in the current element
										// Saved too if an element defined as folder-type element
										if (_ele_Ends)
											SaveElementInSearchResultIfNecessary(_ElemName, _AttrsRead, searchParams, _result);

										// Searches the end of the opening tag
										_i = _i + 1;

										break;
									}

									// Text isn't allowed before opening tag or after the closing one
									if (_ele_Ends)
										throw new ExSettingsXmlValidation(string.Format("Invalid character!\n{0}", _XmlContent.Substring(_start, _i - _start + 1)));

									_Whitespaces = true;
								}

								if (_i == _XmlContent.Length)
									break;
							}

							// Makes sure that the last attributes were removed
							if (_Attrs != null && !XmlAttributeInfo.IsPurelyOptional(_Attrs, _TableDef))
								throw new ExSettingsXmlValidation(string.Format("Some attributes are missed!\n{0}", XmlAttributeInfo.ToString(_Attrs, ", ")));

							// Makes sure that there is no closing tag left
							if (_ElemNames.Count > 0)
								throw new ExSettingsXmlValidation(string.Format("Closing tag is missed!\n{0}", _ElemNames.Peek()));
						}
						catch (IndexOutOfRangeException)
						{
							// Shows error details
							throw new ExSettingsXmlValidation(string.Format("XML syntax error!\n{0}", _XmlContent.Substring(_start, _i - _start)));
						}
						catch (Exception e)
						{
							throw e;
						}

						// Returns the search result
						return _result;
					}

					/// <summary>
					/// Reads the whole file, retrying when the file is temporarily not accessible.
					/// </summary>
					/// <param name="sXmlPath">The path to the file.</param>
					/// <returns>The file contents.</returns>
					private static string ReadXMLContentsAsStringWithRetries(string sXmlPath)
					{

						StreamReader _sr = null;
						int nReadRetries = 0;
						int nSleepTimeBetweenRetriesMillis = 50;

						string retVal;

						while (true)
						{
							try
							{
								_sr = new StreamReader(sXmlPath);
								retVal = _sr.ReadToEnd();
								break;
							}
							catch (Exception ex)
							{
								if ( ! ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.isRetryableException(ex))
								{ 
									throw; 
								}
								nReadRetries++;
								Trace.LogError(String.Format("SettingsXMLHelper.ReadXMLContentsAsStringWithRetries - {0}. retry", nReadRetries), null);
								Thread.Sleep(nSleepTimeBetweenRetriesMillis);
								// Wait times grow by 10% per retry and are truncated to whole
								// milliseconds: 50, 55, 60, 66 ms and so on.
								nSleepTimeBetweenRetriesMillis = (int)(nSleepTimeBetweenRetriesMillis * 1.1f);

								// The first read and 20 retries fail normally. On the 21st retry
								// the last exception is rethrown.
								if (nReadRetries > 20)
								{
									Trace.LogError(String.Format("SettingsXMLHelper.ReadXMLContentsAsStringWithRetries : file read failed after {0} retries!", nReadRetries), null);
									throw;
								}
							}
							finally
							{
								// The reader is closed on every pass, including the one that
								// succeeded.
								if (_sr != null)
								{
									_sr.Close();
								}
							}
						}

						return retVal;
					}

					/// <summary>
					/// Checks whether the character is a white-space character or not.
					/// </summary>
					/// <param name="c">The character to check.</param>
					/// <returns>true if the character is a white-space character.</returns>
					private static bool IsWhiteSpaceChar(char c)
					{
						Trace.LogEnter("SettingsXMLHelper", "IsWhiteSpaceChar");
						return (c == ' ' || c == '\t' || c == '\n' || c == '\r');
					}

					/// <summary>
					/// Checks whether the element should be saved in the result of the serach and saves it if so was required and the element type is right.
					/// </summary>
					/// <param name="sElementName">The element name in xml-file (supported only: SETTING, FOLDERS and SETTINGSTYPE).</param>
					/// <param name="elemAttrsRead">Element attributes and values that was read from xml-file.</param>
					/// <param name="searchParams">User input.</param>
					/// <param name="searchResult">In/out parameter that will be changed if element is needed.</param>
					/// <exception cref="ExSettingsXmlValidation">Attribute value and it's type doesn't much (see check methods in FolderItem constructor).</exception>
					private static void SaveElementInSearchResultIfNecessary(string sElementName, Dictionary<string, string> elemAttrsRead, XMLContentSearchParams searchParams, XMLContentSearchResult searchResult)
					{
						Trace.LogEnter("SettingsXMLHelper", "SaveElementInSearchResultIfNecessary", "{0}", new object[] { sElementName });

						// Checks the incoming parameters
						if ((elemAttrsRead == null) || (searchParams == null) || (searchResult == null))
							return;

						// Checks whether the dictionary given by the attributes read from the xml-file contains all necessary values
						if (sElementName == SETTING_ELEMENT_NAME) // Saves read setting
						{
							int _indx = m_validElementNames.IndexOf(sElementName);

							// Checks whether the element name is known or not
							if ((_indx < 0) || (_indx >= m_validElementAttributes.Length))
								return;

							// Checks whether the necessary attributes are in the read dictionary or not
							foreach (XmlAttributeInfo _attrsVal in m_validElementAttributes[_indx])
							{
								// Checks whether a mandatory attribute is missing
								if ((_attrsVal != null) && (_attrsVal.Optional == false) && !elemAttrsRead.ContainsKey(_attrsVal.Name))
									return;
							}

							// Reads ID and role - they should be defined
							string _sID = elemAttrsRead["ID"];
							enWorklistUserRoleEnum _role = (enWorklistUserRoleEnum)int.Parse(elemAttrsRead["ROLE"]);

							foreach (SettingSearchParams _searchParams in searchParams.SettingSearchParams)
							{
								// Tries to find such setting
								if ((_searchParams != null) && (_searchParams.SettingID == _sID))
								{
									// Checks whether the role needs to be checked and checks it 
									if (((_searchParams.Role == (enWorklistUserRoleEnum)(-1)) || (_searchParams.Role == _role)))
									{
										// The setting has been found for needed role!
										SettingObject _setting = new SettingObject();

										_setting.SettingID = _sID;
										_setting.Role = _role;
										// Optional attributes fall back to an empty value and
										// false.
										_setting.Value = elemAttrsRead.ContainsKey(SETTING_VALUE) ? elemAttrsRead[SETTING_VALUE] : "";
										_setting.UsrLocked = elemAttrsRead.ContainsKey(SETTING_USR_LOCKED) ? bool.Parse(elemAttrsRead[SETTING_USR_LOCKED]) : false;
										_setting.SysOnly = elemAttrsRead.ContainsKey(SETTING_SYS_ONLY) ? bool.Parse(elemAttrsRead[SETTING_SYS_ONLY]) : false;
										_setting.SysOverride = elemAttrsRead.ContainsKey(SETTING_SYS_OVERRIDE) ? bool.Parse(elemAttrsRead[SETTING_SYS_OVERRIDE]) : false;

										searchResult.SettingSearchResults.Add(_setting);

										return;
									}
								}
							}
						}
						else if (sElementName == FOLDER_ELEMENT_NAME) // Saves read folders
						{
							int _indx = m_validElementNames.IndexOf(sElementName);

							// Checks whether the element name is known or not
							if ((_indx < 0) || (_indx >= m_validElementAttributes.Length))
								return;

							// Checks whether the necessary attributes are in the read dictionary or not
							foreach (XmlAttributeInfo _attrsVal in m_validElementAttributes[_indx])
							{
								// Checks whether a mandatory attribute is missing
								if ((_attrsVal != null) && (_attrsVal.Optional == false) && !elemAttrsRead.ContainsKey(_attrsVal.Name))
									return;
							}

							// Reads ID and ROLE - they should be defined
							string _sID = elemAttrsRead[FOLDER_ID];
							enWorklistUserRoleEnum _role = (enWorklistUserRoleEnum)int.Parse(elemAttrsRead[FOLDER_ROLE]);
							// FOLDER_TYPE comes from the TYPE subelement's text stored in the
							// dictionary, not from an attribute.
							FolderType _type = FolderType.getFolderTypeByID(elemAttrsRead[FOLDER_TYPE]);

							// Searching in params list
							bool _found = false;
							if (searchParams.SearchAllFolders)
							{
								// SearchAllFolders with role -1 returns every folder; otherwise
								// only folders of that role are returned. Individual search
								// entries are checked only when this did not match.
								if ((searchParams.SearchAllFoldersForRole == (enWorklistUserRoleEnum)(-1)) || (searchParams.SearchAllFoldersForRole == _role))
									_found = true;
							}
							if (_found == false)
							{
								foreach (FolderSearchParams _searchParams in searchParams.FolderSearchParams)
								{
									// Validates the role
									if (_searchParams != null && _searchParams.Role == _role)
									{
										// Searches via ID
										if (((_searchParams.SearchFolderBy == enSearchFolderBy.SearchByFolderID) && (_searchParams.FolderID == _sID)) ||
											// Searches via type
											((_searchParams.SearchFolderBy == enSearchFolderBy.SearchByFolderType) && (_searchParams.FoldType == _type)))
										{
											// The folder has been found for needed role and by search method!
											_found = true;
											break;
										}
									}
								}
							}

							if (_found)
							{
								// Reads the optional attributes
								string _Path = (elemAttrsRead.ContainsKey(FOLDER_PATH)) ? elemAttrsRead[FOLDER_PATH] : "";
								string _Name = (elemAttrsRead.ContainsKey(FOLDER_DISPLAY_NAME)) ? elemAttrsRead[FOLDER_DISPLAY_NAME] : "";
								bool _AllowSubdirs = (elemAttrsRead.ContainsKey(FOLDER_ALLOW_SUBDIRS_IN_TREE)) ? bool.Parse(elemAttrsRead[FOLDER_ALLOW_SUBDIRS_IN_TREE]) : false;
								bool _AllowFolderContents = (elemAttrsRead.ContainsKey(FOLDER_ALLOW_SUBFILES_IN_LIST)) ? bool.Parse(elemAttrsRead[FOLDER_ALLOW_SUBFILES_IN_LIST]) : false;
								bool _Visib = (elemAttrsRead.ContainsKey(FOLDER_VISIBLE)) ? bool.Parse(elemAttrsRead[FOLDER_VISIBLE]) : false;
								bool _LockedNew = (elemAttrsRead.ContainsKey(FOLDER_LOCKED_BY_ADMIN_FOR_NEW_USER)) ? bool.Parse(elemAttrsRead[FOLDER_LOCKED_BY_ADMIN_FOR_NEW_USER]) : false;
								bool _LockedExist = (elemAttrsRead.ContainsKey(FOLDER_LOCKED_BY_ADMIN_FOR_EXISTING_USER)) ? bool.Parse(elemAttrsRead[FOLDER_LOCKED_BY_ADMIN_FOR_EXISTING_USER]) : false;
								bool _LockedCurrent = (elemAttrsRead.ContainsKey(FOLDER_LOCKED_FOR_CURRENT_USER)) ? bool.Parse(elemAttrsRead[FOLDER_LOCKED_FOR_CURRENT_USER]) : false;
								DateTime _LastModified = (elemAttrsRead.ContainsKey(FOLDER_LAST_MODIFIED)) ? DateTime.Parse(elemAttrsRead[FOLDER_LAST_MODIFIED]) : DateTime.MinValue;
								// A missing CREATED_BY_ADMIN maps to enum value 0.
								enFolderCreatedByAdmin _CreatedByAdmin = (enFolderCreatedByAdmin)((elemAttrsRead.ContainsKey(FOLDER_CREATED_BY_ADMIN)) ? int.Parse(elemAttrsRead[FOLDER_CREATED_BY_ADMIN]) : 0);

								// Creates new FolderItem object..
								FolderItem _FolderItem = new FolderItem(_sID, _type, _Path, _Name, _AllowSubdirs, _AllowFolderContents,
														_Visib, _LockedNew, _LockedExist, _LockedCurrent, _LastModified, _CreatedByAdmin);

								// ...and adds it to the search result
								searchResult.FolderSearchResults.Add(_FolderItem);

								return;
							}
						}
						else if (sElementName == SETTINGSTYPE_ELEMENT_NAME)
						{
							// A missing TYPE attribute is stored as SettingsType 1000.
							searchResult.SettType = (SettingsType)(elemAttrsRead.ContainsKey(SETTINGSTYPE_TYPE) ? int.Parse(elemAttrsRead[SETTINGSTYPE_TYPE]) : 1000);
						}
					}

					/// <summary>
					/// Gets the attributes of the setting defined by attribute name and method input parameter.
					/// </summary>
					/// <param name="xmlPath">The path to Sys-Xml-file.</param>
					/// <param name="settingID">The setting ID.</param>
					/// <param name="role">Username's role.</param>
					/// <returns>The list of StringCollection objects where first item is read from xml-file for standard users and the second - Workflow users.</returns>
					/// <exception cref="ExInvalidArgs">Role is within the valid range of enWorklistUserRoleEnum.</exception>
					public static List<StringCollection> GetSettingAttributes(string xmlPath, string settingID, enWorklistUserRoleEnum role)
					{
						Trace.LogEnter("SettingsXMLHelper", "GetSettingAttributes", "{0}, {1}", new object[] { xmlPath, settingID });
						List<StringCollection> _resultlist = new List<StringCollection>();

						StringCollection _SettingRow = GetSettingRow(xmlPath, settingID, role);
						{						
							for (int i = 0; i < _SettingRow.Count; i++)
							{
								string _xmlRow = _SettingRow[i];

								if (_xmlRow == null)
								{
									_resultlist.Add(null);
								}
								else
								{
									int _startPos = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref _xmlRow, " ", 0);
									int _endPos = _xmlRow.LastIndexOf('"');

									// The attribute text runs from the first space after the tag
									// name to the last quote, so the trailing "/>" is excluded, as
									// GetAttributeValues requires.
									_resultlist.Add(GetAttributeValues(_xmlRow.Substring(_startPos + 1, _endPos - _startPos)));
								}
							}
						}

						return _resultlist;
					}

					/// <summary>
					/// Gets the value of the setting defined by the setting name and method input parameter.
					/// </summary>
					/// <param name="xmlPath">The path to Sys-Xml-file.</param>
					/// <param name="settingID">The setting ID.</param>
					/// <param name="role">Username's role.</param>
					/// <returns>The list of StringCollection objects where first item is read from xml-file for standard users and the second - Workflow users.</returns>
					/// <exception cref="ExInvalidArgs">Role is within the valid range of enWorklistUserRoleEnum.</exception>
					public static StringCollection GetSettingValue(string xmlPath, string settingID, enWorklistUserRoleEnum role)
					{
						Trace.LogEnter("SettingsXMLHelper", "GetSettingValue", "{0}, {1}", new object[] { xmlPath, settingID });
						StringCollection _resultlist = GetSettingRow(xmlPath, settingID, role);
						string _AttributeToSearch = string.Format("{0}=\"", SETTING_VALUE);
						{
							for (int i = 0; i < _resultlist.Count; i++)
							{
								if (_resultlist[i] != null)
								{
									string _xmlRow = _resultlist[i];
									
									int _startPos = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref _xmlRow, ref _AttributeToSearch, 0, _xmlRow.Length - 1) + _AttributeToSearch.Length;
									int _endPos = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref _xmlRow, "\"", _startPos);

									_resultlist[i] = _xmlRow.Substring(_startPos, _endPos - _startPos);
								}
							}
						}
						
						return _resultlist;
					}

					/// <summary>
					/// Gets the single row for specified setting for running either as standard user or as workflow user.
					/// </summary>
					/// <param name="xmlPath">The path to Sys-Xml-file.</param>
					/// <param name="settingID">The setting ID.</param>
					/// <param name="role">Username's role.</param>
					/// <returns>The StringCollection object where first item is read from xml-file for standard users and the second - Workflow users.</returns>
					/// <exception cref="ExInternalError">Invalid role.</exception>
					private static StringCollection GetSettingRow(string xmlPath, string settingID, enWorklistUserRoleEnum role)
					{
						Trace.LogEnter("SettingsXMLHelper", "GetSettingRow", "{0}, {1}", new object[] { xmlPath, settingID });

						// Validates the method input parameters.
						if ((role != enWorklistUserRoleEnum.Transcriptionist) && 
							(role != enWorklistUserRoleEnum.Author) &&
							(role != (enWorklistUserRoleEnum)(-1)))
						{
							// Only the two worklist roles or -1 (both) are accepted.
							throw new ExInternalError(string.Format("Invalid role! ({0})", role));
						}

						// The result has one slot per requested role: one slot for a single role,
						// two for -1. A slot stays null when no matching row is found.
						StringCollection _ResultCollection = new StringCollection();
						_ResultCollection.Add(null);
						if (role == (enWorklistUserRoleEnum)(-1))
							_ResultCollection.Add(null);

						int _startPos = -1;
						int _endPos;
						string _ExpRoleString = string.Format("{0}=\"", SETTING_ROLE);
						string _curRowContents = "";
						int _curUserRoleInt;
						int _ResultsCount = 0;

						Func<Exception, bool> _isRetryable = ex => ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.isRetryableException(ex);

						using (FileStream _fs = new TaskHelper().DoActionWithRetry<FileStream>(
									() => File.Open(xmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite),
									"", false, default(LogWhen), _isRetryable)) {
						using (StreamReader _sr = new StreamReader(_fs))
						{
							while (!_sr.EndOfStream)
							{
								// Read the file contents until the setting row found.
								_curRowContents = _sr.ReadLine();
								// The row is matched by the presence of settingID text anywhere in
								// it, not by exact attribute value. The first such row per role
								// fills its slot.
								_startPos = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref _curRowContents, ref settingID, 0, _curRowContents.Length - 1);

								if (_startPos == -1)
									continue;

								// Setting attributes found, need to parse expected user role and get whole row
								_startPos = _startPos + settingID.Length;

								// ROLE is searched after the ID match. The row must contain ROLE="
								// after the setting ID, or the parse below fails.
								_startPos = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref _curRowContents, ref _ExpRoleString, _startPos, _curRowContents.Length - 1) + _ExpRoleString.Length;
								_endPos = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref _curRowContents, "\"", _startPos);

								_curUserRoleInt = int.Parse(_curRowContents.Substring(_startPos, _endPos - _startPos));

								if ((role == (enWorklistUserRoleEnum)(-1)) || // Searching for both roles settings
									(_curUserRoleInt == (int)role)) // Role of the parsed setting = needed role
								{
									_ResultsCount++;

									// With both roles requested, an author row goes to slot 1 and
									// any other role to slot 0.
									int _indx = ((role == (enWorklistUserRoleEnum)(-1)) && (_curUserRoleInt == (int)enWorklistUserRoleEnum.Author)) ? 1 : 0;
									_ResultCollection[_indx] = _curRowContents;
								}

								// Reading stops once every slot is filled. A later row for the
								// same role is never read after that.
								if (_ResultsCount == _ResultCollection.Count) // All the result options are filled - result is found
									break;
							}
						}}

						return _ResultCollection;
					}
				#endregion Setting-related methods

			#endregion Other System Configuration operations

			#region Validation (xsd-kind)

				/// <summary>
				/// Method validates the content of Settings Xml-file against the DSSYSSETT schema.
				/// </summary>
				/// <param name="sXmlPath">The path to file to be validated.</param>
				/// <exception cref="ExSettingsXmlValidation">Settings xml file contains invalid data.</exception>
				public static void ValidateXml(string sXmlPath) 
				{
					Trace.LogEnter("SettingsXMLHelper", "ValidateXml", "{0}", new object[] { sXmlPath });

					// Reads the contents of file
					string _XmlContent = "";
					{
						// Unlike GetDataFromFile, this read is not retried.
						_XmlContent = new ValdeZa.SpeechExec.Common.Utility.IOOperation().ReadAllText(sXmlPath);
					}

					// Makes sure that the file could contain something interesting
					if (string.IsNullOrEmpty(_XmlContent))
						throw new ExSettingsXmlValidation(string.Format("Empty settings file: '{0}'", _XmlContent));

					// Makes sure thaf file is valid (that's why text content length is needed: last element can't be checked in the outer loop)
					int _i = 0, _start = 0;
					try
					{
						// Element names validity checker
						Stack<string> _ElemNames = new Stack<string>(4);

						// Attribute names validity checker
						List<XmlAttributeInfo> _TableDef = null;
						StringCollection _Attrs = null;
						
						bool _ele_Ends = true;
						string _Name, _Val;

						while (_i < _XmlContent.Length)
						{
							bool _Whitespaces = false;
							_start = _i;

							for (; _i < _XmlContent.Length; _i++)
							{
								if(IsWhiteSpaceChar(_XmlContent[_i]))
									continue;
								
								if (_XmlContent[_i] == '<')
								{
									int _end;
									
									if (_XmlContent[_i + 1] == '/') // Tag is closing tag
									{
										// Searches the closing tag ending
										_end = _XmlContent.IndexOf('>', _i + 2);

										// Reads the tag name
										_Name = _XmlContent.Substring(_i + 2, _end - _i - 2).TrimEnd();

										// Checks whether there is a problem in closing tags or not
										if (_Name != _ElemNames.Pop())
											throw new ExSettingsXmlValidation(string.Format("Opening tag is missed!\n{0}", _Name));

										// Moves the index to the end of the closing tag
										_i = _end + 1;
										_ele_Ends = true;
										
										break;
									}
									
									if (_Whitespaces)
									{
										// It isn't known whether the tag is opening or closing because length of the string is important
										throw new ExSettingsXmlValidation(string.Format("Closing tag is missed!\n{0}", _XmlContent.Substring(_start, _i - _start + 1)));
									}
									
									// Searches the end of the opening tag name
									_end = _i = _i + 1;
									while ((_XmlContent[_i] != '/') && 
											(_XmlContent[_i] != '>') && 
											!IsWhiteSpaceChar(_XmlContent[_i]))
										_i++;

									_Name = _XmlContent.Substring(_end, _i - _end);
									
									// Checks for the list of element for opening tag name
									_end = m_validElementNames.IndexOf(_Name);
									if (_end != -1)
									{
										// At this moment the previous element is already checked for having all the required attributes.. 
										// so if attributes string collection object isn't null, the previous element has wrong definition, that's why the exception is thrown
										if ((_Attrs != null) && !XmlAttributeInfo.IsPurelyOptional(_Attrs, _TableDef))
											throw new ExSettingsXmlValidation(string.Format("Some attributes are missed!\n{0}", XmlAttributeInfo.ToString(_Attrs, ", ")));

										// Checks whether any attributes defined for the current element.. If so - reads it
										if (_end < m_validElementAttributes.Length)
										{
											_TableDef = m_validElementAttributes[_end];
											_Attrs = XmlAttributeInfo.GetNames(m_validElementAttributes[_end]);
										}
									}

									// Depth rule as in GetDataFromFile: nested elements are
									// consumed as columns of the enclosing table element.
									if (_ElemNames.Count > 1)
										RemoveAttribute(ref _Attrs, ref _Name, ref _TableDef); // All elements except the first can have attributes
									else // Only <DSSYSSETT> element allows to have no attributes (the first element in the file)
										if(_end == -1)
											throw new ExSettingsXmlValidation(string.Format("Invalid element!\n{0}", _Name));

									// Skips the white-space characters
									while (IsWhiteSpaceChar(_XmlContent[_i]))
										_i++;
									
									if (_XmlContent[_i] == '>')
									{
										// Adds the element to the stack because it is opening tag
										_ElemNames.Push(_Name);
										
										// Moves the index to the end of the opening tag
										_i = _i + 1;
										_ele_Ends = false;
										
										break;
									}

									// After the tag name, the next '>' decides the tag kind. '/'
									// just before it makes the tag self-closing, and it is then
									// not pushed on the stack.
									_end = _XmlContent.IndexOf('>', _i + 1);
									if (_XmlContent[_end - 1] == '/') // Tag is alone tag
									{
										// Alone tag without attributes - moves the index to the end of the tag, ignoring the Stack
										if(_end - _i == 1)
										{
											_i = _end + 1;
											_ele_Ends = true;

											break;
										}
									}
									else
									{
										// Adds the element to the stack because it is opening tag
										_ElemNames.Push(_Name);
									}
										
									// Reads all attributes of the current element and removes them from the above list of expected attributes
									if (_Attrs == null)
										throw new ExSettingsXmlValidation(string.Format("Element has attribute but it should not have!\n{0}", _Name));
									
									do
									{
										// Reads the current attribute name. 
										if (!IsWhiteSpaceChar(_XmlContent[_i - 1])) // Validates the syntax 
											throw new ExSettingsXmlValidation(string.Format("Invalid character '{0}' found at position {1}!", _XmlContent[_i - 1], _i - 1));
										
										// Reads the attribute
										_end = _i;
										while (_XmlContent[_i] != '=')
											_i++;
										
										_Name = _XmlContent.Substring(_end, _i - _end).TrimEnd();

										// Removes attribute
										RemoveAttribute(ref _Attrs, ref _Name, ref _TableDef);
										
										// Moves the index to the beginning of the attribute value
										_i = _i + 1;
										while (IsWhiteSpaceChar(_XmlContent[_i]))
											_i++;
										
										// Checks whether the attribute name,=,"-sequence is valid or not
										if (_XmlContent[_i] != '"') // Validates the syntax
											throw new ExSettingsXmlValidation(string.Format("Attribute value assign syntax error!\n{0}", _XmlContent.Substring(_end, (_i - _end) + 1)));
										
										// Reads the attribute value
										_end = _i = _i + 1;
										while (_XmlContent[_i] != '"')
											_i++;
										
										_Val = _XmlContent.Substring(_end, _i - _end);

										// Moves the index to the end of the attribute
										_i = _i + 1;
										
										while (IsWhiteSpaceChar(_XmlContent[_i]))
											_i++;
										
										// Makes sure that there is no '/' character
										if(_XmlContent[_i] == '/')
											_i++;
									}
									while (_XmlContent[_i] != '>');

									// Searches the end of the opening tag
									_i = _i + 1;

									// Checks whether the tag is alone-tag or not
									_ele_Ends = (_XmlContent[_i - 2] == '/'); // true - alone tag; false - opening tag
									
									break;
								}
									// Text isn't allowed before opening tag or after the closing one
								else if (_ele_Ends)
									throw new ExSettingsXmlValidation(string.Format("Invalid character!\n{0}", _XmlContent.Substring(_start, _i - _start + 1)));

								_Whitespaces = true;
							}

							if (_i == _XmlContent.Length)
								break;
						}

						// Makes sure that the last attributes were removed
						if ((_Attrs != null) && !XmlAttributeInfo.IsPurelyOptional(_Attrs, _TableDef))
							throw new ExSettingsXmlValidation(string.Format("Some attributes are missed!\n{0}", XmlAttributeInfo.ToString(_Attrs, ", ")));

						// Makes sure that there is no closing tag left
						if (_ElemNames.Count > 0)
							throw new ExSettingsXmlValidation(string.Format("Closing tag is missed!\n{0}", _ElemNames.Peek()));
					}
					catch (IndexOutOfRangeException)
					{
						// Shows error details
						throw new ExSettingsXmlValidation(string.Format("XML syntax error!\n{0}", _XmlContent.Substring(_start, _i - _start)));
					}
					catch (Exception e)
					{
						throw e;
					}
				}

			#endregion Validation (xsd-kind)

		#endregion Public static methods

		#region Private static methods

			/// <summary>
			/// Reads DSSYSSETT schema and fills the lists of valid element names and attributes.
			/// </summary>
			private static void ReadDSSchema()
			{
				Trace.LogEnter("SettingsXMLHelper", "ReadDSSchema");
				DSSYSSETT _tempDSSYSSETT = new DSSYSSETT();

				m_validElementNames = new List<string>();
				// One attribute list per schema table. The list index equals the table's position
				// in m_validElementNames.
				m_validElementAttributes = new List<XmlAttributeInfo>[_tempDSSYSSETT.Tables.Count];

				#region Reads DSSYSSETT schema

					// Reads DSSYSSETT schema
					foreach (DataTable _tbl in _tempDSSYSSETT.Tables)
					{
						// Creates a list of column names
						m_validElementNames.Add(_tbl.TableName);
						List<XmlAttributeInfo> _attrs = new List<XmlAttributeInfo>(_tbl.Columns.Count);
						foreach (DataColumn _col in _tbl.Columns)
						{
							// A column that allows DBNull becomes an optional attribute, and any
							// other column becomes mandatory.
							_attrs.Add(new XmlAttributeInfo(_col.ColumnName, _col.AllowDBNull));
						}

						m_validElementAttributes[m_validElementNames.Count - 1] = _attrs; // m_validElementNames.Count - 1 = _tbl index
					}

					// Adds Root node
					m_validElementNames.Add(ROOT_ELEMENT_NAME);
				#endregion Reads DSSYSSETT schema
			}

			#region Conversion

				/// <summary>
				/// Loads the xml from the specified path.
				/// </summary>
				/// <param name="xmlPath">The path to xml-file.</param>
				/// <returns>The xml contents from the specified path.</returns>
				/// <exception cref="ExSettingsXmlValidation">The xml file doesn't exist.</exception>
				private static string LoadXml(string xmlPath)
				{
					Trace.LogEnter("SettingsXMLHelper", "LoadXml", "{0}", new object[] { xmlPath });

					if (!File.Exists(xmlPath))
						throw new ExSettingsXmlValidation(string.Format("File doesn't exist!\n{0}", xmlPath));

					return File.ReadAllText(xmlPath);
				}

				/// <summary>
				/// Gets element value. E.g. the method returns "value" from the following string: <tagname>value</tagname>
				/// </summary>
				/// <param name="xmlRow">Row contents.</param>
				/// <returns>The contents of the element's text node.</returns>
				private static string GetElementValue(string xmlRow)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetElementValue", "{0}", new object[] { xmlRow });
					int i = xmlRow.IndexOf(">") + 1;
					// For "<NAME></NAME>" nothing follows the first '>' except the closing tag.
					// For a row ending in '>' the empty string is returned.
					if (i == xmlRow.Length) // Attributes string is in the following kind of form: <element></element>
						return "";

					int j = xmlRow.IndexOf("<", i);

					return xmlRow.Substring(i, j - i);
				}

				/// <summary>
				/// Gets the list of attribute values.
				/// </summary>
				/// <param name="xmlAttributeSection">Attribute section contents.</param>
				/// <returns>The collection of attribute values (from 'attr1="value1" '... '... attr-n="valnue-n"').</returns>
				private static StringCollection GetAttributeValues(string xmlAttributeSection)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetAttributeValues", "{0}", new object[] { xmlAttributeSection });
					StringCollection _ResultCollection = new StringCollection();

					// Reads all attributes and adds their values to the string collection
					{							
						int i = -1, j, _lastposition = xmlAttributeSection.Length - 1;
						
						// The loop stops when a closing quote is the section's last character, so
						// the section must end with a quote. For 'A="1" B="2"' this returns "1",
						// "2".
						while (i != _lastposition)
						{
							i = xmlAttributeSection.IndexOf("=\"", i + 1) + 2;
							j = xmlAttributeSection.IndexOf("\"", i);
							string _val = xmlAttributeSection.Substring(i, j - i);
							
							_ResultCollection.Add(_val);

							i = j;
						}
					}
					
					return _ResultCollection;
				}

				/// <summary>
				/// Returns the attribute value.
				/// </summary>
				/// <param name="xmlContent">XML-element contents.</param>
				/// <param name="attributeName">The required attribute name.</param>
				/// <returns>The attribute value if attribute is found; null - otherwise.</returns>
				private static string GetAttributeValue(string xmlContent, string attributeName)
				{
					Trace.LogEnter("SettingsXMLHelper", "GetAttributeValue", "{0}, {1}", new object[] { xmlContent, attributeName });
					string _AttributeToSearch = string.Format("{0}=\"", attributeName);
					int _startPos = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref xmlContent, _AttributeToSearch, 0, xmlContent.Length - 1);

					// A missing attribute returns null. Callers that pass this to int.Parse then
					// throw.
					if (_startPos == -1)
						return null;

					_startPos += _AttributeToSearch.Length;

					// The closing quote is searched from one past the value start, so the value
					// returned is never shorter than one character.
					int _endPos = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref xmlContent, "\"", _startPos + 1, xmlContent.Length - 1);

					return xmlContent.Substring(_startPos, _endPos - _startPos);
				}

			#endregion Conversion
		#endregion Private static methods

		#region Protected static methods

			/// <summary>
			/// Removes the attribute from collection if it exists. 
			/// If collections contains only one item and the specified one is found - makes collection a null object.
			/// </summary>
			/// <param name="items">
			/// The list of atributes to remove from. 
			/// This parameter is changing 
			/// (if the specified item is found - an object is removed from the collection 
			/// and if collection contains only the specified object - _tableDef object is set to null as well).
			/// </param>
			/// <param name="item">The required attribute.</param>
			/// <param name="_tableDef">
			/// A list of attributes generated by __tableDef object.
			/// This parameter is changing (if the specified item is found - an object is removed from the collection 
			/// and if collection contains only the specified object - _tableDef object is set to null as well).
			/// </param>
			/// <exception cref="ExSettingsXmlValidation">items collection is null or doesn't contain such attribute.</exception>
			private static void RemoveAttribute(ref StringCollection items, ref string item, ref List<XmlAttributeInfo> _tableDef)
			{
				Trace.LogEnter("SettingsXMLHelper", "RemoveAttribute", "{0}", new object[] { item });
				if (items != null)
				{
					int i = items.IndexOf(item);

					if (i != -1)
					{
						items.RemoveAt(i);

						// When the last expected attribute is consumed, both lists become null. A
						// null _Attrs later means nothing more is expected.
						if (items.Count == 0)
						{
							items = null;
							_tableDef = null;
						}
					}
					else
						throw new ExSettingsXmlValidation(string.Format("Not allowed or extra attribute! ({0}) [RemoveAttribute]", item));
				}
				else
					throw new ExSettingsXmlValidation(string.Format("Not allowed or extra attribute! ({0}) [RemoveAttribute]", item));
			}

			/// <summary>
			/// Returns the string representation of the collection using the specified separator to separate items.
			/// </summary>
			/// <param name="items">The collection of strings.</param>
			/// <param name="separator">The character or string to use as a separator.</param>
			/// <returns>Returns the string representation of the collection using the specified separator to separate items.</returns>
			private static string ToString(StringCollection items, string separator)
			{
				string _res = "";

				foreach (string _item in items)
				{
					if (_res.Length != 0)
						_res += separator;

					_res += _item;
				}

				return _res;
			}

		#endregion Protected static methods

		#region Methods to search for element name in XML

			/// <summary>
			/// Gets the index of xml-row <x:* >*</x:*> (non-closing) which contains elementname string.
			/// Index of the xml-row <x:* /> (closing) which contains elementname string.
			/// </summary>
			/// <param name="xmlRow">XML-row to test.</param>
			/// <param name="elementName">Element name 'x:*' where * is <c>elementName</c>.</param>
			/// <returns>
			/// Index of the xml-row <x:* >*</x:*> (non-closing) which contains elementname string. 
			/// Index of the xml-row <x:* /> (closing) which contains elementname string. 
			/// -1 otherwise.
			/// </returns>
			protected static int IndexOfElementOpeningTag(string xmlRow, string elementName)
			{
				Trace.LogEnter("SettingsXMLHelper", "IndexOfElementOpeningTag", "{0}, {1}", new object[] { xmlRow, elementName });
				return IndexOfElementOpeningTag(ref xmlRow, ref elementName);
			}

			/// <summary>
			/// Gets the index of xml-row <x:* >*</x:*> (non-closing) which contains elementname string.
			/// Index of the xml-row <x:* /> (closing) which contains elementname string.
			/// </summary>
			/// <param name="xmlRow">XML-row to test.</param>
			/// <param name="elementName">Element name 'x:*' where * is <c>elementName</c>.</param>
			/// <returns>
			/// Index of the xml-row <x:* >*</x:*> (non-closing) which contains elementname string. 
			/// Index of the xml-row <x:* /> (closing) which contains elementname string. 
			/// -1 otherwise.
			/// </returns>
			protected static int IndexOfElementOpeningTag(string xmlRow, ref string elementName)
			{
				Trace.LogEnter("SettingsXMLHelper", "IndexOfElementOpeningTag", "{0}, {1}", new object[] { xmlRow, elementName });
				return IndexOfElementOpeningTag(ref xmlRow, ref elementName);
			}

			/// <summary>
			/// Gets the index of xml-row <x:* >*</x:*> (non-closing) which contains elementname string.
			/// Index of the xml-row <x:* /> (closing) which contains elementname string.
			/// </summary>
			/// <param name="xmlRow">XML-row to test.</param>
			/// <param name="elementName">Element name 'x:*' where * is <c>elementName</c>.</param>
			/// <returns>
			/// Index of the xml-row <x:* >*</x:*> (non-closing) which contains elementname string. 
			/// Index of the xml-row <x:* /> (closing) which contains elementname string. 
			/// -1 otherwise.
			/// </returns>
			protected static int IndexOfElementOpeningTag(ref string xmlRow, string elementName)
			{
				Trace.LogEnter("SettingsXMLHelper", "IndexOfElementOpeningTag", "{0}, {1}", new object[] { xmlRow, elementName });
				return IndexOfElementOpeningTag(ref xmlRow, ref elementName);
			}

			/// <summary>
			/// Gets the index of xml-row <x:* >*</x:*> (non-closing) which contains elementname string.
			/// Index of the xml-row <x:* /> (closing) which contains elementname string.
			/// </summary>
			/// <param name="xmlRow">XML-row to test.</param>
			/// <param name="elementName">Element name 'x:*' where * is <c>elementName</c>.</param>
			/// <returns>
			/// Index of the xml-row <x:* >*</x:*> (non-closing) which contains elementname string. 
			/// Index of the xml-row <x:* /> (closing) which contains elementname string. 
			/// -1 otherwise.
			/// </returns>
			protected static int IndexOfElementOpeningTag(ref string xmlRow, ref string elementName)
			{
				Trace.LogEnter("SettingsXMLHelper", "IndexOfElementOpeningTag", "{0}, {1}", new object[] { xmlRow, elementName });
				int l = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref xmlRow, "<", 0); // Position of "<"
				// The row must hold at least '<', the name and one more character after the first
				// '<'. This keeps Substring and the xmlRow[j] access in range. Only the first '<'
				// of the row is examined.
				if ((l == -1) || (xmlRow.Length < l + elementName.Length + 2))
					return -1;

				// Checks <elementname_length_chars>
				int j = l + 1;
				if (xmlRow.Substring(j, elementName.Length).CompareTo(elementName) == 0)
				{
					j = j + elementName.Length;

					// Checks whether the element name is closed by white-space character (moving to attribute list): <elementname whitespace>
					// Or it is an end of opening tag: <elementname>
					if ((xmlRow[j] == ' ') || (xmlRow[j] == '>'))
						return l;
				}
				
				return -1;
			}

			/// <summary>
			/// Gets the index of the closing tag of the element which contains expelementname string.
			/// </summary>
			/// <param name="xmlRow">XML-row to test.</param>
			/// <param name="elementName">Element name.</param>
			/// <returns>
			/// Index of the closing tag that contains elementname string </x:*>. 
			/// -1 otherwise.
			/// </returns>
			protected static int IndexOfElementClosingTag(string xmlRow, string elementName)
			{
				Trace.LogEnter("SettingsXMLHelper", "IndexOfElementClosingTag", "{0}, {1}", new object[] { xmlRow, elementName });
				return IndexOfElementClosingTag(ref xmlRow, ref elementName);
			}

			/// <summary>
			/// Gets the index of the closing tag of the element which contains expelementname string.
			/// </summary>
			/// <param name="xmlRow">XML-row to test.</param>
			/// <param name="elementName">Element name.</param>
			/// <returns>
			/// Index of the closing tag that contains elementname string </x:*>. 
			/// -1 otherwise.
			/// </returns>
			protected static int IndexOfElementClosingTag(string xmlRow, ref string elementName)
			{
				Trace.LogEnter("SettingsXMLHelper", "IndexOfElementClosingTag", "{0}, {1}", new object[] { xmlRow, elementName });
				return IndexOfElementClosingTag(ref xmlRow, ref elementName);
			}

			/// <summary>
			/// Gets the index of the closing tag of the element which contains expelementname string.
			/// </summary>
			/// <param name="xmlRow">XML-row to test.</param>
			/// <param name="elementName">Element name.</param>
			/// <returns>
			/// Index of the closing tag that contains elementname string </x:*>. 
			/// -1 otherwise.
			/// </returns>
			protected static int IndexOfElementClosingTag(ref string xmlRow, string elementName)
			{
				Trace.LogEnter("SettingsXMLHelper", "IndexOfElementClosingTag", "{0}, {1}", new object[] { xmlRow, elementName });
				return IndexOfElementClosingTag(ref xmlRow, ref elementName);
			}

			/// <summary>
			/// Gets the index of the closing tag of the element which contains expelementname string.
			/// </summary>
			/// <param name="xmlRow">XML-row to test.</param>
			/// <param name="elementName">Element name.</param>
			/// <returns>
			/// Index of the closing tag that contains elementname string </x:*>. 
			/// -1 otherwise.
			/// </returns>
			protected static int IndexOfElementClosingTag(ref string xmlRow, ref string elementName)
			{
				Trace.LogEnter("SettingsXMLHelper", "IndexOfElementClosingTag", "{0}, {1}", new object[] { xmlRow, elementName });
				int l = ValdeZa.SpeechExec.Common.Utility.StringHelper.IndexOf(ref xmlRow, "</", 0); // Position of "</"
				// Needs "</", the name and '>' after the first "</" in the row. For "</FOLDERS>"
				// that is 2 + 7 + 1 = 10 characters from the "</".
				if ((l == -1) || (xmlRow.Length < l + elementName.Length + 3))
					return -1;

				// Checks </elementname>
				int j = l + 2;
				if ((xmlRow.Substring(j, elementName.Length).CompareTo(elementName) == 0) &&
						(xmlRow[j + elementName.Length] == '>'))
					return l;

				return -1;
			}

		#endregion Methods to search for element name in XML

		#region Utility methods

			/// <summary>
			/// Writes the lines to the stream.
			/// </summary>
			/// <param name="toStream">The stream to write to.</param>
			/// <param name="lines">The lines to write.</param>
			protected static void WriteLines(StreamWriter toStream, StringCollection lines)
			{
				Trace.LogEnter("SettingsXMLHelper", "WriteLines");

				foreach (string _line in lines)
					toStream.WriteLine(_line);
			}

			#region TextSourceBase & its sub-classes and other utility methods

				/// <summary>
				/// Defines a base class for the classes of data reader objects that read an
				/// array of strings.
				/// </summary>
				public abstract class TextSourceBase
				{
					/// <summary>
					/// Constructor
					/// </summary>
					public TextSourceBase()
					{
						Trace.LogEnter("TextSourceBase", "TextSourceBase");
					}

					/// <summary>
					/// Writes lines to a stream until the end is reached.
					/// </summary>
					/// <param name="toStream">The stream to write to.</param>
					public void WriteRemainingLines(StreamWriter toStream)
					{
						Trace.LogEnter("TextSourceBase", "WriteRemainingLines");
						while (!EndOfSource)
							toStream.WriteLine(ReadNextLine());
					}

					/// <summary>
					/// Gets whether the end of the source has been reached.
					/// </summary>
					public abstract bool EndOfSource
					{
						get;
					}

					/// <summary>
					/// Reads the next string from the source.
					/// </summary>
					/// <returns>The next string from the source or null if there are no more strings available.</returns>
					public abstract string ReadNextLine();
				}

				/// <summary>
				/// Reads lines from a stream.
				/// </summary>
				public class TextStreamSource : TextSourceBase
				{
					/// <summary>
					/// Reads lines from the stream.
					/// </summary>
					private StreamReader m_source;

					/// <summary>
					/// Initializes a new instance of the TextStreamSource class.
					/// </summary>
					/// <param name="source">The Stream to read from.</param>
					public TextStreamSource(StreamReader source)
					{
						Trace.LogEnter("TextStreamSource", "TextStreamSource");
						m_source = source;
					}
		
					/// <summary>
					/// Gets whether the end of the stream has been reached.
					/// </summary>
					public override bool EndOfSource
					{
						// The end is reported by the stream, so a trailing empty line is still
						// read as a line.
						get { return m_source.EndOfStream; }
					}

					/// <summary>
					/// Reads the next string from the stream.
					/// </summary>
					/// <returns>The next string from the stream or null if there are no more strings available.</returns>
					public override string ReadNextLine()
					{
						Trace.LogEnter("TextStreamSource", "ReadNextLine");
						return m_source.ReadLine();
					}
				}
		
				/// <summary>
				/// Reads lines from an array of strings.
				/// </summary>
				public class TextArraySource : TextSourceBase
				{
					/// <summary>
					/// Array to read.
					/// </summary>
					private string[] m_source;

					/// <summary>
					/// Current position in the source array.
					/// </summary>
					private int m_curPosition;

					/// <summary>
					/// Constructor. Initializes the source and current position.
					/// </summary>
					/// <param name="source">The source array to read.</param>
					public TextArraySource(string[] source)
					{
						Trace.LogEnter("TextArraySource", "TextArraySource");
						m_source = source;
						m_curPosition = 0;
					}
		
					/// <summary>
					/// Gets whether the end of the array has been reached.
					/// </summary>
					public override bool EndOfSource
					{
						get { return m_curPosition >= m_source.Length; }
					}
		
					/// <summary>
					/// Gets the current string.
					/// </summary>
					public string CurrentLine
					{
						// Valid only while EndOfSource is false.
						get { return m_source[m_curPosition]; }
					}

					/// <summary>
					/// Takes the next step in reading the array.
					/// </summary>
					public void Step()
					{
						Trace.LogEnter("TextArraySource", "Step");
						m_curPosition++;
					}

					/// <summary>
					/// Reads the next string from the array.
					/// </summary>
					/// <returns>The next string from the array.</returns>
					public override string ReadNextLine()
					{
						Trace.LogEnter("TextArraySource", "ReadNextLine");
						try {
							// Returns the current line, then advances, even when the index is out
							// of range and the read throws.
							return m_source[m_curPosition];
						} finally {
							m_curPosition++;
						}
					}
				}

			#endregion TextSourceBase & its sub-classes and other utility methods
			
			/// <summary>
			/// Class describes the XML element attribute.
			/// </summary>
			protected class XmlAttributeInfo
			{
				/// <summary>
				/// Attribute name.
				/// </summary>
				private string m_name;

				/// <summary>
				/// Specifies whether the attribute is optional or not.
				/// </summary>
				private bool m_optional;

				/// <summary>
				/// The constructor for <c>XmlAttributeInfo</c> class instances.
				/// </summary>
				/// <param name="name">Attribute name.</param>
				/// <param name="optional">
				/// Specifies whether the attribute is optional or not.
				/// </param>
				public XmlAttributeInfo(string name, bool optional)
				{
					Trace.LogEnter("XmlAttributeInfo", "XmlAttributeInfo", "{0}, {1}", new object[] { name, optional });
					Name = name;
					Optional = optional;
				}

				/// <summary>
				/// Gets or sets the <c>m_name</c> contents.
				/// </summary>
				/// <value>The attribute name.</value>
				public string Name
				{
					get { return m_name; }
					set { m_name = value; }
				}

				/// <summary>
				/// Gets or sets the <c>m_optional</c> contents.
				/// </summary>
				/// <value>
				/// Specifies whether the attribute is optional or not.
				/// </value>
				public bool Optional
				{
					get { return m_optional; }
					set { m_optional = value; }
				}

				/// <summary>
				/// Creates new <c>XmlAttributeInfo</c> object with the same parameters.
				/// </summary>
				/// <returns>A new <c>XmlAttributeInfo</c> object with the same parameters.</returns>
				public XmlAttributeInfo Copy()
				{
					Trace.LogEnter("XmlAttributeInfo", "Copy");
					
					return new XmlAttributeInfo(Name, Optional);
				}

				/// <summary>
				/// Checks whether all the attributes of the collection are optional according to the element definition.
				/// </summary>
				/// <param name="attrs">
				/// The list of attributes to check valdity for.
				/// This parameter is readonly, meaning that the method doesn't change it.
				/// </param>
				/// <param name="tableDef">
				/// The attribute definitions of the element.
				/// This parameter is readonly, meaning that the method doesn't change it.
				/// </param>
				/// <returns>
				/// true if the collection contains no mandatory attributes; false - otherwise.
				/// </returns>
				public static bool IsPurelyOptional(StringCollection attrs, List<XmlAttributeInfo> tableDef)
				{
					Trace.LogEnter("XmlAttributeInfo", "IsPurelyOptional");
					// An empty list means nothing is missing. Otherwise each remaining name must
					// be an optional column in tableDef.
					if (attrs.Count == 0)
						return true;

					for (int i = 0; i < attrs.Count; i++)
					{
						string _searchfor = attrs[i];
						// Names come from tableDef, so the index is always found.
						int _indx = IndexOf(tableDef, ref _searchfor);

						if (!tableDef[_indx].Optional)
							return false;
					}

					return true;
				}

				/// <summary>
				/// Removes an object from the collection if such object exists in the collection.
				/// </summary>
				/// <param name="attrs">
				/// The list of attributes to remove from. 
				/// </param>
				/// <param name="attrName">The required attribute.</param>
				/// <returns>
				/// true if the specified object is found and removed from the collection; 
				/// false - otherwise.
				/// </returns>
				public static bool Remove(List<XmlAttributeInfo> attrs, ref string attrName)
				{
					Trace.LogEnter("XmlAttributeInfo", "Remove", "{0}", new object[] { attrName });
					int i = IndexOf(attrs, ref attrName);

					if (i == -1)
						return false;

					attrs.RemoveAt(i);

					return true;
				}

				/// <summary>
				/// Searches for a value in a list.
				/// </summary>
				/// <param name="attrs">The list of attributes to search in.</param>
				/// <param name="attrName">
				/// The value to search.
				/// This parameter is readonly, meaning that the method doesn't change it.
				/// </param>
				/// <returns>The zero-based index of the value that is searched.</returns>
				public static int IndexOf(List<XmlAttributeInfo> attrs, ref string attrName)
				{
					Trace.LogEnter("XmlAttributeInfo", "IndexOf", "{0}", new object[] { attrName });
					for (int i = 0; i < attrs.Count; i++)
					{
						if (attrs[i].Name.CompareTo(attrName) == 0)
							return i;
					}

					return -1;
				}

				/// <summary>
				/// Gets the list of attribute names.
				/// </summary>
				/// <param name="attrs">
				/// The list of attribute names to get the names from.
				/// This parameter is readonly, meaning that the method doesn't change it.
				/// </param>
				/// <returns>
				/// The list of attribute names.
				/// </returns>
				public static StringCollection GetNames(List<XmlAttributeInfo> attrs)
				{
					Trace.LogEnter("XmlAttributeInfo", "GetNames");
					
					StringCollection _clone = new StringCollection();

					foreach (XmlAttributeInfo _attr in attrs)
					{
						_clone.Add(_attr.Name);
					}

					return _clone;
				}

				/// <summary>
				/// Returns the string representation of the attribute names list using the specified separator to separate items.
				/// </summary>
				/// <param name="attrs">
				/// The list of attributes separate items of which to get the string representation.
				/// This parameter is readonly, meaning that the method doesn't change it.
				/// </param>
				/// <param name="separator">The character or string to use as a separator.</param>
				/// <returns>Returns the string representation of the attribute list using the specified separator to separate items.</returns>
				public static string ToString(List<XmlAttributeInfo> attrs, string separator)
				{
					string _res = "";

					foreach (XmlAttributeInfo _attr in attrs)
					{
						if (_res.Length != 0)
							_res += separator;

						_res += _attr.Name;
					}

					return _res;
				}

				/// <summary>
				/// Returns the string representation of the collection using the specified separator to separate items.
				/// </summary>
				/// <param name="attrs">
				/// The collection of string objects separate items of which to get the string representation.
				/// This parameter is readonly, meaning that the method doesn't change it.
				/// </param>
				/// <param name="separator">The character or string to use as a separator.</param>
				/// <returns>Returns the string representation of the collection using the specified separator to separate items.</returns>
				public static string ToString(StringCollection attrs, string separator)
				{
					string _res = "";

					foreach (string _attrName in attrs)
					{
						if (_res.Length != 0)
							_res += separator;

						_res += _attrName;
					}

					return _res;
				}

				/// <summary>
				/// Creates new <c>XmlAttributeInfo</c> objects with the same parameters.
				/// </summary>
				/// <param name="attrs">
				/// The list of attributes to copy.
				/// This parameter is readonly, meaning that the method doesn't change it.
				/// </param>
				/// <returns>The list of attributes which are cloned from the given one.</returns>
				public static List<XmlAttributeInfo> Copy(List<XmlAttributeInfo> attrs)
				{
					Trace.LogEnter("XmlAttributeInfo", "Copy");
					List<XmlAttributeInfo> _clone = new List<XmlAttributeInfo>(attrs.Count);

					foreach (XmlAttributeInfo _attr in attrs)
					{
						_clone.Add(_attr.Copy());
					}

					return _clone;
				}
			}

		#endregion Utility methods

		#region Xml-file search-related definitions

			#region Enums

				/// <summary>
				/// The list of folder attributes accassable for the customer.
				/// </summary>
				public enum FolderAttribute
				{
					/// <summary>
					/// ID attribute of folder element
					/// </summary>
					ID = 0,

					/// <summary>
					/// ROLE attribute of folder element
					/// </summary>
					ROLE = 1,

					/// <summary>
					/// VISIBLE attribute of folder element
					/// </summary>
					VISIBLE = 2,

					/// <summary>
					/// ALLOW_SUBDIRS_IN_TREE attribute of folder element
					/// </summary>
					ALLOW_SUBDIRS_IN_TREE = 3,

					/// <summary>
					/// ALLOW_SUBFILES_IN_LIST attribute of folder element
					/// </summary>
					ALLOW_SUBFILES_IN_LIST = 4,

					/// <summary>
					/// LOCKED_BY_ADMIN_FOR_NEW_USER attribute of folder element
					/// </summary>
					LOCKED_BY_ADMIN_FOR_NEW_USER = 5,

					/// <summary>
					/// LOCKED_BY_ADMIN_FOR_EXISTING_USER attribute of folder element
					/// </summary>
					LOCKED_BY_ADMIN_FOR_EXISTING_USER = 6,

					/// <summary>
					/// LOCKED_FOR_CURRENT_USER attribute of folder element
					/// </summary>
					LOCKED_FOR_CURRENT_USER = 7,

					/// <summary>
					/// LAST_MODIFIED attribute of folder element
					/// </summary>
					LAST_MODIFIED = 8,

					/// <summary>
					/// DISPLAY_NAME subelement of folder element
					/// </summary>
					DISPLAY_NAME = 9,

					/// <summary>
					/// PATH subelement of folder element
					/// </summary>
					PATH = 10,

					/// <summary>
					/// TYPE subelement of folder element
					/// </summary>
					TYPE = 11,

					/// <summary>
					/// CREATED_BY_ADMIN subelement of folder element
					/// </summary>
					CREATED_BY_ADMIN = 12
				}

				/// <summary>
				/// The list of folder attributes (in the order of their appearance in the element).
				/// </summary>
				private enum FolderAttributes
				{
					ID = 0,
					ROLE = 1,
					VISIBLE = 2,
					ALLOW_SUBDIRS_IN_TREE = 3,
					ALLOW_SUBFILES_IN_LIST = 4,
					LOCKED_BY_ADMIN_FOR_NEW_USER = 5,
					LOCKED_BY_ADMIN_FOR_EXISTING_USER = 6,
					LOCKED_FOR_CURRENT_USER = 7,
					LAST_MODIFIED = 8
				}

				/// <summary>
				/// The list of subelements in FOLDERS element (value is the row of the subelement in the element).
				/// </summary>
				private enum FolderSubElements
				{
					DISPLAY_NAME = 1,
					PATH = 2,
					TYPE = 3,
					CREATED_BY_ADMIN = 4
				}

				/// <summary>
				/// The list of setting attributes.
				/// </summary>
				public enum SettingAttribute
				{
					/// <summary>
					/// ID attribute of setting element
					/// </summary>
					ID,

					/// <summary>
					/// ROLE attribute of setting element
					/// </summary>
					ROLE,

					/// <summary>
					/// VALUE attribute of setting element
					/// </summary>
					VALUE,

					/// <summary>
					/// USR_LOCKED attribute of setting element
					/// </summary>
					USR_LOCKED,

					/// <summary>
					/// SYS_ONLY attribute of setting element
					/// </summary>
					SYS_ONLY,

					/// <summary>
					/// SYS_OVERRIDE attribute of setting element
					/// </summary>
					SYS_OVERRIDE
				}

				/// <summary>
				/// The list of available search methods for folders.
				/// </summary>
				public enum enSearchFolderBy
				{
					/// <summary>
					/// Search via ID @see SettingsXMLHelper.FolderSearchParams.FolderID
					/// </summary>
					SearchByFolderID,

					/// <summary>
					/// Search via type @see SettingsXMLHelper.FolderSearchParams.FoldType
					/// </summary>
					SearchByFolderType
				}

			#endregion Enums

			#region Classes - containers of user search and search results

				/// <summary>
				/// The class which defines what folders the user of SpeechExec Configurator wants to read from Xml-file.
				/// </summary>
				public class XMLContentSearchParams
				{
					/// <summary>
					/// Search params for SETTING elements
					/// </summary>
					private List<SettingSearchParams> m_settingSearchParams;

					/// <summary>
					/// Search params for FOLDERS elements
					/// </summary>
					private List<FolderSearchParams> m_folderSearchParams;

					/// <summary>
					/// Tells is to search for all the folders (or only ones defined in m_folderSearchParams)
					/// </summary>
					private bool m_bSearchAllFolders;

					/// <summary>
					/// If m_bSearchAllFolders is true tells for what role to search all the folders
					/// </summary>
					private enWorklistUserRoleEnum m_searchAllFoldersForRole;

					/// <summary>
					/// Constructor
					/// </summary>
					public XMLContentSearchParams
					(
						List<SettingSearchParams> settingSearchParams,
						List<FolderSearchParams> folderSearchParams,
						bool bSearchAllFolders,
						enWorklistUserRoleEnum searchAllFoldersForRole
					)
					{
						Trace.LogEnter("XMLContentSearchParams", "XMLContentSearchParams", "{0}", new object[] { bSearchAllFolders });
						m_settingSearchParams = settingSearchParams;
						m_folderSearchParams = folderSearchParams;
						m_bSearchAllFolders = bSearchAllFolders;
						m_searchAllFoldersForRole = searchAllFoldersForRole;
					}

					/// <summary>
					/// Property for m_settingSearchParams
					/// </summary>
					public List<SettingSearchParams> SettingSearchParams
					{
						get { return m_settingSearchParams; }
					}

					/// <summary>
					/// Property for m_folderSearchParams
					/// </summary>
					public List<FolderSearchParams> FolderSearchParams
					{
						get { return m_folderSearchParams; }
					}

					/// <summary>
					/// Property for m_bSearchAllFolders
					/// </summary>
					public bool SearchAllFolders
					{
						get { return m_bSearchAllFolders; }
					}

					/// <summary>
					/// Property for m_searchAllFoldersForRole
					/// </summary>
					public enWorklistUserRoleEnum SearchAllFoldersForRole
					{
						get { return m_searchAllFoldersForRole; }
					}
				}

				/// <summary>
				/// A class which defines search params for reading setting elements from Xml-file.
				/// </summary>
				public class SettingSearchParams
				{
					/// <summary>
					/// Setting ID to be searched
					/// </summary>
					private string m_sSettingID;

					/// <summary>
					/// Role (Standard or Workflow user) to be searched
					/// </summary>
					private enWorklistUserRoleEnum m_role;

					/// <summary>
					/// The constructor
					/// </summary>
					public SettingSearchParams(string sSettingID, enWorklistUserRoleEnum role)
					{
						Trace.LogEnter("SettingSearchParams", "SettingSearchParams", "{0}", new object[] { sSettingID });
						m_sSettingID = sSettingID;
						m_role = role;
					}

					/// <summary>
					/// Property for m_sSettingID
					/// </summary>
					public string SettingID
					{
						get { return m_sSettingID; }
					}

					/// <summary>
					/// Property for m_role
					/// </summary>
					public enWorklistUserRoleEnum Role
					{
						get { return m_role; }
					}
				}

				/// <summary>
				/// A class which defines search params for reading folder elements from Xml-file.
				/// </summary>
				public class FolderSearchParams
				{
					/// <summary>
					/// Defines whether the user needs to serach via folder ID or folder type
					/// </summary>
					private enSearchFolderBy m_bSearchBy;

					/// <summary>
					/// Folder ID to be searched (if m_bSearchBy is enSearchFolderBy.SearchByFolderID)
					/// </summary>
					private string m_sFolderID = "";

					/// <summary>
					/// Folder type to be searched (if m_bSearchBy is enSearchFolderBy.SearchByFolderType)
					/// </summary>
					private FolderType m_folderType;

					/// <summary>
					/// The role to be searched
					/// </summary>
					private enWorklistUserRoleEnum m_role;

					/// <summary>
					/// The constructor (search via folder ID)
					/// </summary>
					public FolderSearchParams(string sFolderID, enWorklistUserRoleEnum role)
					{
						Trace.LogEnter("FolderSearchParams", "FolderSearchParams", "{0}", new object[] { sFolderID });
						m_sFolderID = sFolderID;
						m_role = role;
						m_bSearchBy = enSearchFolderBy.SearchByFolderID;
					}

					/// <summary>
					/// The constructor (search via folder type)
					/// </summary>
					public FolderSearchParams(FolderType folderType, enWorklistUserRoleEnum role)
					{
						Trace.LogEnter("FolderSearchParams", "FolderSearchParams");
						m_folderType = folderType;
						m_role = role;
						m_bSearchBy = enSearchFolderBy.SearchByFolderType;
					}

					/// <summary>
					/// Property for FolderID
					/// </summary>
					public string FolderID
					{
						get { return m_sFolderID; }
					}

					/// <summary>
					/// Property for FolderType
					/// </summary>
					public FolderType FoldType
					{
						get { return m_folderType; }
					}

					/// <summary>
					/// Property for Role
					/// </summary>
					public enWorklistUserRoleEnum Role
					{
						get { return m_role; }
					}

					/// <summary>
					/// Property for SearchFolderBy
					/// </summary>
					public enSearchFolderBy SearchFolderBy
					{
						get { return m_bSearchBy; }
					}
				}

				/// <summary>
				/// The class which is used to save the result from Xml-file searches
				/// </summary>
				public class XMLContentSearchResult
				{
					/// <summary>
					/// Folders found by user-given folder search params
					/// </summary>
					private List<FolderItem> m_folderSearchResults;

					/// <summary>
					/// Setting elements found by user-given setting search params
					/// </summary>
					private List<SettingObject> m_settingSearchResults;

					/// <summary>
					/// System settings type
					/// </summary>
					private SettingsType m_settingsType;

					/// <summary>
					/// The constructor
					/// </summary>
					public XMLContentSearchResult(List<SettingObject> settingSearchResults, 
													List<FolderItem> folderSearchResults)
					{
						Trace.LogEnter("XMLContentSearchResult", "XMLContentSearchResult");
						m_settingSearchResults = settingSearchResults;
						m_folderSearchResults = folderSearchResults;
					}

					/// <summary>
					/// Property for m_settingSearchResults
					/// </summary>
					public virtual List<SettingObject> SettingSearchResults
					{
						get { return m_settingSearchResults; }
					}

					/// <summary>
					/// Property for m_folderSearchResults
					/// </summary>
					public virtual List<FolderItem> FolderSearchResults
					{
						get { return m_folderSearchResults; }
					}

					/// <summary>
					/// Property for m_settingsType
					/// </summary>
					public SettingsType SettType
					{
						get { return m_settingsType; }
						set { m_settingsType = value; }
					}
				}

				/// <summary>
				/// A class which is used to save the information about setting element from Xml-file
				/// </summary>
				public class SettingObject
				{
					/// <summary>
					/// Setting ID
					/// </summary>
					private string m_sID = "";

					/// <summary>
					/// Setting role
					/// </summary>
					private enWorklistUserRoleEnum m_role;

					/// <summary>
					/// Setting value
					/// </summary>
					private string m_sValue = "";

					/// <summary>
					/// Setting USR_LOCKED attribute
					/// </summary>
					private bool m_bUsrLocked;

					/// <summary>
					/// Setting SYS_ONLY attribute
					/// </summary>
					private bool m_bSysOnly;

					/// <summary>
					/// Setting SYS_OVERRIDE attribute
					/// </summary>
					private bool m_bSysOverride;

					/// <summary>
					/// The constructor
					/// </summary>
					public SettingObject()
					{
						Trace.LogEnter("SettingObject", "SettingObject");
					}

					/// <summary>
					/// Property for m_sID
					/// </summary>
					public string SettingID
					{
						get { return m_sID; }
						set { m_sID = value; }
					}

					/// <summary>
					/// Property for m_role
					/// </summary>
					public enWorklistUserRoleEnum Role
					{
						get { return m_role; }
						set { m_role = value; }
					}

					/// <summary>
					/// Property for m_sValue
					/// </summary>
					public string Value
					{
						get { return m_sValue; }
						set { m_sValue = value; }
					}

					/// <summary>
					/// Property for m_bUsrLocked
					/// </summary>
					public bool UsrLocked
					{
						get { return m_bUsrLocked; }
						set { m_bUsrLocked = value; }
					}

					/// <summary>
					/// Property for m_bSysOnly
					/// </summary>
					public bool SysOnly
					{
						get { return m_bSysOnly; }
						set { m_bSysOnly = value; }
					}

					/// <summary>
					/// Property for m_bSysOverride
					/// </summary>
					public bool SysOverride
					{
						get { return m_bSysOverride; }
						set { m_bSysOverride = value; }
					}
				}

			#endregion Classes - containers of user search and search results

		#endregion Xml-file search-related definitions
	}
}
