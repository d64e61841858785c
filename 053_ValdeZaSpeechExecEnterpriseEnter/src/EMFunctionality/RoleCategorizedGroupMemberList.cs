/*
 * Sorts one group's members into an author table, a transcriptionist table and a combined table,
 * looking up each member's role by name through EMSystemManagementCenter.I.GetUserData. The
 * constructor records the group ID and the inaccessible-user names, then builds the tables once.
 * The three properties only expose what that build produced.
 */
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
    internal class RoleCategorizedGroupMemberList
    {
        private DSUser.T_UserDataTable m_authors;
        private DSUser.T_UserDataTable m_trans;
        private DSUser.T_UserDataTable m_all;
        private int m_groupID;

        internal RoleCategorizedGroupMemberList(int groupID, DSGROUPSETT.USERDataTable usersOfGroup, string[] inaccessibleUsers)
        {
            Trace.LogEnter("RoleCategorizedGroupMemberList", "RoleCategorizedGroupMemberList", "{0}", new object[] { groupID });

            this.m_groupID = groupID;
            // Stored exactly as passed; these names play no part in building the tables.
            this.InaccessibleUsers = inaccessibleUsers;
            this.CreateRoleCategorizedGroupMemberList(usersOfGroup);
        }

        private void CreateRoleCategorizedGroupMemberList(DSGROUPSETT.USERDataTable usersOfGroup)
        {
            Trace.LogEnter("RoleCategorizedGroupMemberList", "CreateRoleCategorizedGroupMemberList");

            // With a null table the fields keep their default null, so Authors, Transcriptionists
            // and All return null rather than empty tables.
            if (usersOfGroup != null)
            {
                DSUser.T_UserDataTable authors = new DSUser.T_UserDataTable();
                DSUser.T_UserDataTable trans = new DSUser.T_UserDataTable();
                DSUser.T_UserDataTable all = new DSUser.T_UserDataTable();

                string userName = "";
                UserData userData = null;
                object[] dataRow = null;
                // Null rows and rows with a blank USR_NAME are skipped and reach no table.
                foreach (DSGROUPSETT.USERRow row in usersOfGroup.Rows)
                {
                    if (row != null)
                    {
                        userName = row.USR_NAME;
                        if (!string.IsNullOrWhiteSpace(userName))
                        {                            
                            try
                            {
                                // If this lookup throws, the member still goes into All with an
                                // empty display name, so a member whose details cannot be read
                                // stays listed.
                                userData = EMSystemManagementCenter.I.GetUserData(userName, true);
                            }
                            catch
                            {
                                dataRow = new object[] { this.m_groupID, userName, string.Empty };
                                all.Rows.Add(dataRow);
                                continue;
                            }

                            // A lookup that returns null, unlike one that throws, leaves the
                            // member out of every table.
                            if (userData != null)
                            {
                                // Values fill the table columns by position: group ID, user name,
                                // display name. The same array is added to several tables, and
                                // each Add creates a separate row in its own table.
                                dataRow = new object[] { this.m_groupID, userName, userData.DisplayName ?? string.Empty };

                                // Every member with details goes into All. BOTH also goes into
                                // both role tables, AUTH and TRAN into their own table, and any
                                // other role only into All. Example: roles AUTH, BOTH, TRAN give 2
                                // authors, 2 transcriptionists and 3 in All.
                                if (userData.UserRole == enNewUserRole.BOTH)
                                {
                                    authors.Rows.Add(dataRow);
                                    trans.Rows.Add(dataRow);
                                    all.Rows.Add(dataRow);
                                }
                                else if (userData.UserRole == enNewUserRole.AUTH)
                                {
                                    authors.Rows.Add(dataRow);
                                    all.Rows.Add(dataRow);
                                }
                                else if (userData.UserRole == enNewUserRole.TRAN)
                                {
                                    trans.Rows.Add(dataRow);
                                    all.Rows.Add(dataRow);
                                }
                                else
                                {
                                    all.Rows.Add(dataRow);
                                }
                            }
                        }
                    }
                }
                // The fields are assigned only after the whole loop has finished.
                this.m_authors = authors;
                this.m_trans = trans;
                this.m_all = all;
            }
        }

        internal DSUser.T_UserDataTable Authors
        {
            get
            {
                return this.m_authors;
            }
        }

        internal DSUser.T_UserDataTable Transcriptionists
        {
            get
            {
                return this.m_trans;
            }
        }

        internal DSUser.T_UserDataTable All
        {
            get
            {
                return this.m_all;
            }
        }

        internal string[] InaccessibleUsers { get; private set; }

    }
}
