/*
 * Builds a table of non-transcriptionist users with their assigned mobile devices and writes it
 * back as one XML file. The constructor fills DataSet by walking every group and its members,
 * looking up display names and merging in the stored mappings. Save walks the rows, sets each
 * stored user XML's FinishedFolder path, collects them under one UserToMobileDeviceAssignment root
 * and hands that document to UserMobileDeviceHelper for writing.
 */
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using System;
using System.Data;
using System.Xml;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager;
using System.Linq;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserMobileDeviceManagement
{
	public class UserMobileDeviceXmlData
	{
		/// <summary>
		/// Filled by the constructor; Save reads its UserMobileDevices rows, so changes made to
		/// those rows are what gets written.
		/// </summary>
		public DSUserMobileDeviceAssignment DataSet { get; set; }

		/// <summary>
		/// The array must not be null, because FillDataSet calls Any on it.
		/// </summary>
		public UserMobileDeviceXmlData(UserMobileDeviceMapping[] storedUserMobileDeviceAssignments)
		{
			Trace.LogEnter(nameof(UserMobileDeviceXmlData), nameof(UserMobileDeviceXmlData));
			FillDataSet(storedUserMobileDeviceAssignments);
		}

		/// <summary>
		/// On cancellation it returns without writing the file; End is still called through
		/// finally.
		/// </summary>
		public void Save(IProgressCallback progressCallback, IBeginEndCallback beginEndCallback)
		{
			try
			{
				progressCallback.Begin(0, DataSet.UserMobileDevices.Rows.Count);
				XmlDocument userDocument = new XmlDocument();
				// Created before LoadXml replaces the document's content, so it stays owned by
				// userDocument and each loaded root can be moved into it with AppendChild, without
				// ImportNode.
				XmlElement userRootElement = userDocument.CreateElement("", "UserToMobileDeviceAssignment", "");
				foreach(DSUserMobileDeviceAssignment.UserMobileDevicesRow row in DataSet.UserMobileDevices.Rows)
				{
					// Rows with no stored XML, such as users absent from the file, add nothing to
					// the output.
					if(!string.IsNullOrEmpty(row.USER_XML_CONTENT))
					{
						userDocument.LoadXml(row.USER_XML_CONTENT);
						InsertFinishedFolderToUserElement(userDocument, row);
						userRootElement.AppendChild(userDocument.DocumentElement);
					}
					// Checked after each row, so the current row is already appended when a cancel
					// is seen.
					if(progressCallback.IsCancellationRequested)
					{
						return;
					}
					progressCallback.Increment(1);
				}
				// Each loaded root was moved out of the document, so the collected root becomes
				// its document element; with no XML rows it is empty.
				userDocument.AppendChild(userRootElement);
				new UserMobileDeviceHelper().WriteUserMobileDeviceAssignmentsFile(userDocument);
			}
			finally
			{
				beginEndCallback.End();
			}
		}

		private void FillDataSet(UserMobileDeviceMapping[] storedUserMobileDeviceAssignments)
		{
			Trace.LogEnter(nameof(UserMobileDeviceXmlData), nameof(FillDataSet));
			DataSet = new DSUserMobileDeviceAssignment();
			// Groups come in ascending order; transcriptionist groups are skipped, and so are
			// members whose user role is TRAN, while members without user data are kept.
			foreach(DSGROUPSETT.GROUPRow group2 in (TypedTableBase<DSGROUPSETT.GROUPRow>)EMSystemManagementCenter.I.GroupManager.GetGroups(true, true, SortMode.ASC))
			{
				if((enWorklistUserRoleEnum)group2.GRP_ROLE != enWorklistUserRoleEnum.Transcriptionist)
				{
					DSGROUPSETT.USERDataTable members = EMSystemManagementCenter.I.GetGroupMembers(group2.GRP_ID);
					if(members == null)
					{
						continue;
					}
					foreach(DSGROUPSETT.USERRow item in (TypedTableBase<DSGROUPSETT.USERRow>)members)
					{
						string userLoginName = item.USR_NAME;
						UserData userData = EMSystemManagementCenter.I.GetUserData(userLoginName, false);
						if(userData != null && userData.UserRole == enNewUserRole.TRAN)
						{
							continue;
						}
						string userDisplayName = "";
						ADUserAccessor aDAccessor = new ADUserAccessor(2000, int.MaxValue);
						ADUserQueryInfo queryInfo = new ADUserQueryInfo
						{
							UserName = userLoginName
						};
						// The display name stays empty when the lookup returns false.
						if(aDAccessor.GetUserDisplayName(queryInfo))
						{
							userDisplayName = queryInfo.DisplayName;
						}
						// Users with no stored entry get the empty GUID as their device text and
						// no XML.
						string assignedMobileDeviceIds = Guid.Empty.ToString();
						string userXmlContent = "";
						if(storedUserMobileDeviceAssignments.Any((UserMobileDeviceMapping x) => x.UserName == userLoginName))
						{
							// The first entry is used if the stored file holds two entries for one
							// user name.
							UserMobileDeviceMapping userMobileDeviceMapping = storedUserMobileDeviceAssignments.First((UserMobileDeviceMapping x) => x.UserName == userLoginName);
							// Device IDs are joined with " ; ", so ["A","B"] becomes "A ; B".
							assignedMobileDeviceIds = string.Join(" ; ", userMobileDeviceMapping.MobileDeviceIDs);
							userXmlContent = userMobileDeviceMapping.UserXmlContent;
						}
						// A user in two qualifying groups gets one row per group, each with that
						// member row's USR_GRP_ID, which Save later uses to find the group
						// settings file.
						DataSet.UserMobileDevices.AddUserMobileDevicesRow(userLoginName, userDisplayName, assignedMobileDeviceIds, userXmlContent, item.USR_GRP_ID);
					}
				}
			}
		}

		/// <summary>
		/// Sets User/UserFolders/FinishedFolder to the path derived from the row's group settings
		/// file and login name, creating any missing elements.
		/// </summary>
		private void InsertFinishedFolderToUserElement(XmlDocument xmlDocument, DSUserMobileDeviceAssignment.UserMobileDevicesRow mobileDeviceAssignmentRow)
		{
			string groupConfigFileName = EMSystemManagementCenter.I.GetSettingsFileForGroup(mobileDeviceAssignmentRow.GROUP_ID);
			UserFoldersItem userFolders = SEERootDirHelper.GetUserFolderPaths(ConfigurationManager.Instance.SEERootDirPath, groupConfigFileName, mobileDeviceAssignmentRow.USER_LOGIN_NAME, enWorklistUserRoleEnum.Undefined);
			// The path is relative to the document node, so it matches only when the root element
			// is named User; otherwise a new UserFolders is appended to whatever the root is.
			System.Xml.XPath.XPathNodeIterator userFoldersIterator = xmlDocument.CreateNavigator().Select("User/UserFolders");
			if(userFoldersIterator.MoveNext())
			{
				// If UserFolders exists without a FinishedFolder child, the child is appended.
				System.Xml.XPath.XPathNavigator userFoldersNavigator = userFoldersIterator.Current;
				if(userFoldersNavigator.MoveToChild("FinishedFolder", ""))
				{
					userFoldersNavigator.SetValue(userFolders.FinishedFolderPath);
				}
				else
				{
					userFoldersNavigator.AppendChildElement("", "FinishedFolder", "", userFolders.FinishedFolderPath);
				}
			}
			else
			{
				XmlElement userFoldersElements = xmlDocument.CreateElement("", "UserFolders", "");
				XmlElement userFinishedFolderElement = xmlDocument.CreateElement("", "FinishedFolder", "");
				userFinishedFolderElement.InnerText = userFolders.FinishedFolderPath;
				userFoldersElements.AppendChild(userFinishedFolderElement);
				xmlDocument.DocumentElement.AppendChild(userFoldersElements);
			}
		}
	}

}
