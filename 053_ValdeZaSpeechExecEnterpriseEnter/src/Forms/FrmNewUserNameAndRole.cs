/*
 * Collects a name and role for a new user, with an optional directory search panel for picking an
 * existing account name. The constructor selects the initial role, stores the full form height,
 * collapses the search panel and binds the grid to the ADU table of m_dsADUsers. The link expands
 * the panel, and Search fills that table from a directory query. Choosing a row by double-click or
 * the search OK button copies its login name into the name box and collapses the panel. OK closes
 * with DialogResult.OK only after validating the name; the caller then reads NewUserName,
 * SelectedNewRole and UseDisplayedUserName.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.DirectoryServices;
using System.IO;
using System.Globalization;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Forms.Admin;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Resources;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    /// <summary>
    /// Dialog that is displayed when user wants to create new SpeechExec user 
    /// out of existing Active Directory user. This dialog allows the adding new
    /// SpeechExec user named same as Active Directory user and selecting new SpeechExec
    /// user role (both author and transcriptionist, author only or transcriptionist only.
    /// </summary>
    internal partial class FrmNewUserNameAndRole : FrmBase
    {
        #region Private Class Variables

        /// <summary>
        /// Full form height including the search panel; the constructor overwrites this initializer
        /// with the designed Height, and the collapsed height is always derived as this value minus
        /// the search panel's height.
        /// </summary>
        private int _expandedHeight = 583;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes new instance of <see cref="FrmNewUserNameAndRole"/> class.
        /// </summary>
        /// <param name="initialRole">Instance of <see cref="EMFunctionality.enNewUserRole"/> enum that is initially selected.</param>
        /// <param name="useDisplayedUserNames">If true then use users displayed name from Domain for SpeechExec user name.</param>
        internal FrmNewUserNameAndRole(EMFunctionality.enNewUserRole initialRole, bool useDisplayedUserNames )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(FrmNewUserNameAndRole));
            InitializeComponent();

            // Must be read after InitializeComponent and before CloseADSearchPanel shrinks the
            // form; otherwise OpenADSearchPanel would restore an already collapsed height.
            _expandedHeight = Height;

            if( DesignMode )
            {
                return;
            }

            // Any role value other than the three handled ones falls back to the author radio
            // button.
            switch( initialRole )
            {
                case EMFunctionality.enNewUserRole.AUTH:
                    radAuthor.Checked = true;
                    break;

                case EMFunctionality.enNewUserRole.TRAN:
                    radTranscriptionist.Checked = true;
                    break;

                case EMFunctionality.enNewUserRole.BOTH:
                    radBoth.Checked = true;
                    break;

                default:
                    radAuthor.Checked = true;
                    break;
            }

            chkUseDisplayedUserName.Checked = useDisplayedUserNames;

            // Starts collapsed; this also empties the search box and the ADU table before the grid
            // is bound below.
            CloseADSearchPanel();
        
            TemplateFormWrapper.I.CopyGridTemplate( griFoundADUsers );
			BindDataSetToGrid();
            toolTipManager.SetUltraToolTip(picUseDisplayedUserNameInfo, new UltraToolTipInfo { ToolTipText = EMStrings.INFO_TEXT_USE_DISPLAYED_USERNAME });
            // OK stays disabled until txtNewUserName_TextChanged sees non-empty text.
            btnOK.Enabled = false;

        }

        #endregion

        #region Overrides

        /// <summary>
        /// Performs the user interface steps required to show the help file.
        /// </summary>
        public override void ShowHelp()
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(ShowHelp));
            // Set before the base call so it runs with this dialog's help id.
            HelpID = 8;
            base.ShowHelp();
        }

        #endregion

        #region Grid Helpers

        /// <summary>
        /// Unbinds dsADUsers (AD Found Users) dataset from grid
        /// </summary>
        private void UnbindDataSetFromGrid()
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(UnbindDataSetFromGrid));
            // btnSearch_Click detaches the grid with this, refills the table, then rebinds with
            // BindDataSetToGrid.
            griFoundADUsers.DataSource = null;
        }

        /// <summary>
        /// Binds dsADUsers (AD Found Users) to grid
        /// </summary>
        private void BindDataSetToGrid()
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(BindDataSetToGrid));
            // Column captions are reapplied from the WLStrings resources on every bind.
            griFoundADUsers.DataSource = m_dsADUsers.ADU;
			GridHelper.setGridDBColumnCaptions( griFoundADUsers, WLStrings.ResourceManager );
        }

        #endregion

        #region Helpers

        private int GetCollapsedHeight()
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(GetCollapsedHeight));
            return grpNewUserName.Top + panUserNameAndSearchInADLink.Height + panOptions.Height +
                ( btnOK.Top - grpNewUserName.Bottom ) + btnOK.Height + 10;
        }

        private void OpenADSearchPanel()
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(OpenADSearchPanel));
            // The link is disabled while the panel is open so it cannot be reopened;
            // CloseADSearchPanel re-enables it.
            llSearchUsersInAD.Enabled = false;
            Height = _expandedHeight;
            lblSpacer1.Visible = true;
            panSearchUsersInAD.Visible = true;
            // Search waits for text via txtSearch_TextChanged, and select waits for a grid
            // selection via griFoundADUsers_AfterSelectChange.
            btnSearch.Enabled = false;
            btnSearchOK.Enabled = false;
        }

        private void CloseADSearchPanel()
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(CloseADSearchPanel));
            lblSpacer1.Visible = false;
            panSearchUsersInAD.Visible = false;
            // Collapsed height: for example, with a stored height of 583 and a 250-pixel search
            // panel the form becomes 333 high; OnFirstPaint applies the same formula.
            Height = _expandedHeight - panSearchUsersInAD.Height;
            llSearchUsersInAD.Enabled = true;
            // Clearing the text fires txtSearch_TextChanged, which disables the search button for
            // the next opening.
            txtSearch.Text = string.Empty;
            m_dsADUsers.ADU.Clear();
        }

        /// <summary>
        /// Escapes the characters that have a special meaning in an LDAP filter,
        /// leaving the '*' wildcard usable.
        /// </summary>
        private static string EscapeLdapFilterValue( string value )
        {
            // Null and empty input are returned unchanged.
            if( string.IsNullOrEmpty( value ) )
            {
                return value;
            }

            // Each character is handled on its own, so "a(b" becomes "a\28b" while "jo*n" keeps
            // its '*' as a wildcard.
            StringBuilder sb = new StringBuilder( value.Length );
            foreach( char c in value )
            {
                switch( c )
                {
                    case '\\':
                        sb.Append( "\\5c" );
                        break;
                    case '(':
                        sb.Append( "\\28" );
                        break;
                    case ')':
                        sb.Append( "\\29" );
                        break;
                    case '\0':
                        sb.Append( "\\00" );
                        break;
                    default:
                        sb.Append( c );
                        break;
                }
            }
            return sb.ToString();
        }

        private void FindSpecificADUser()
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(FindSpecificADUser));
            // Trailing '*' is stripped because the filter appends its own; "  Smi** " becomes
            // "smi". An input of only stars gives an empty key, and each clause then becomes a
            // presence test of the form "attribute=*".
            string srchKey = txtSearch.Text.Trim().TrimEnd(new char[] { '*' }).ToLower();
            string filterKey = EscapeLdapFilterValue( srchKey );

            DirectorySearcher ds = new DirectorySearcher();

            // Matches objects whose category equals the person constant and whose account name,
            // display name, given name, surname or mail starts with the key.
            ds.Filter = "(&(" + StringConstants.AD_OBJECTCATEGORY + "=" + StringConstants.AD_PERSON + ")(|" +
                        "(" + StringConstants.AD_SAMACCOUNTNAME + "=" + filterKey + "*)" +
                        "(" + StringConstants.AD_DISPLAYNAME + "=" + filterKey + "*)" +
                        "(" + StringConstants.AD_GIVENNAME + "=" + filterKey + "*)" +
                        "(" + StringConstants.AD_SN + "=" + filterKey + "*)" +
                        "(" + StringConstants.AD_MAIL + "=" + filterKey + "*)" +
                        "))";

            // Only the account name and display name are loaded, the two values stored per row.
            ds.PropertiesToLoad.AddRange(new string[] { StringConstants.AD_SAMACCOUNTNAME, StringConstants.AD_DISPLAYNAME });

            // A DirectorySearcher built without arguments searches from the root of the current
            // domain.
            SearchResultCollection src = ds.FindAll();

            if( src != null )
            {
                // Earlier results are cleared only when a result collection is returned.
                m_dsADUsers.ADU.Clear();

                foreach( SearchResult sr in src )
                {
                    // User ID (SAM Account Name) property is mandatory
                    ResultPropertyValueCollection rpvc = sr.Properties[StringConstants.AD_SAMACCOUNTNAME];
                    // Entries whose account name is missing or multi-valued are skipped; srchKey
                    // is reused here to hold the account name.
                    if( rpvc != null && rpvc.Count == 1 )
                    {
                        srchKey = rpvc[0] as string;
                    }
                    else
                    {
                        continue;
                    }

                    // User name (complete name) property is not mandatory
                    string un = string.Empty;
                    // Display name is optional; it stays empty when absent or multi-valued.
                    rpvc = sr.Properties[StringConstants.AD_DISPLAYNAME];
                    if( rpvc != null && rpvc.Count == 1 )
                    {
                        un = rpvc[0] as string;
                    }

                    m_dsADUsers.ADU.AddADURow( srchKey, un );
                }
            }

            // dispose resources
            try
            {
                // Any exception from disposal is swallowed by the empty catch below.
                src.Dispose();
                ds.Dispose();
            }
            catch { }
        }

        #endregion

        #region Event Handlers

        private void txtNewUserName_TextChanged( object sender, EventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(txtNewUserName_TextChanged));
            try
            {
                // Checks the raw text, so whitespace alone enables OK; btnOK_Click then rejects it
                // because NewUserName trims.
                if( !string.IsNullOrEmpty( txtNewUserName.Text ) )
                {
                    btnOK.Enabled = true;
                }
                else
                {
                    btnOK.Enabled = false;
                }
            }
            catch( Exception ex )
            {
                Trace.LogError( ex );
                ErrorHelper.ShowAndLogErrorMessage( this, ex );
            }
        }

        private void btnOK_Click( object sender, EventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(btnOK_Click));
            try
            {
                // Trimmed name, so "  " arrives as an empty string and fails the next check.
                string userName = NewUserName;

                if( string.IsNullOrEmpty( userName ) )
                {
                    MessageBox.Show( this, 
                        string.Format( EMStrings.MESSAGE_ERROR_INVALID_USER_NAME, userName ),
                        EMCommonStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }

                // Names containing any character that is invalid in a file name are refused, for
                // example "a/b".
                var invalidFileNameChars = Path.GetInvalidFileNameChars();

                if( invalidFileNameChars != null )
                    foreach( var invalidFileChar in invalidFileNameChars )
                    {
                        if( userName.Contains( invalidFileChar.ToString(CultureInfo.InvariantCulture) ) )
                        {
                            MessageBox.Show(this, 
                                string.Format(EMStrings.MESSAGE_ERROR_INVALID_USER_NAME, userName),
                                EMCommonStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                // An existing name shows a detailed message listing it, and the dialog stays open
                // for correction.
                if( EMSystemManagementCenter.I.UserAlreadyExists( userName ) )
                {
                    string CAPTION = EMCommonStrings.MESSAGE_CAPTION;
                    string TEXT = EMStrings.MESSAGE_TEXT_FOLLOWING_USERS_ALREADY_EXIST;

                    using( FrmDetailedMessageBox frmMessage = new FrmDetailedMessageBox( CAPTION, TEXT, userName ) )
                    {
                        frmMessage.SetDetailsMode( true );
                        frmMessage.ShowDialog( this );
                    }

                    return;
                }

                // The only path that closes the dialog with OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch( Exception ex )
            {
                Trace.LogError( ex );
                ErrorHelper.ShowAndLogErrorMessage( this, ex );
            }
        }

        private void FrmNewUserNameAndRole_Shown( object sender, EventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(FrmNewUserNameAndRole_Shown));
            // Puts the caret in the name box once the form is visible.
            ActiveControl = txtNewUserName;
        }

        private void llSearchUsersInAD_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(llSearchUsersInAD_LinkClicked));
            OpenADSearchPanel();
            txtSearch.Focus();
        }

        private void btnSearchOK_Click( object sender, EventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(btnSearchOK_Click));
            // Copying the name fires txtNewUserName_TextChanged, which enables OK when the cell
            // value is non-empty.
            txtNewUserName.Text = griFoundADUsers.SelectedRow.Cells["ADU_LOGINNAME"].Value as string;
            CloseADSearchPanel();
        }

        private void griFoundADUsers_DoubleClick( object sender, EventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(griFoundADUsers_DoubleClick));
            try
            {
                // Get mouse related args and DO nothing if mouse right-button is pressed.
                MouseEventArgs mEA = e as MouseEventArgs;
                // Only left-button double clicks act; event arguments that are not mouse arguments
                // are ignored.
                if( mEA == null || mEA.Button != MouseButtons.Left ) return;

                // Get selected rows and DO nothing if row count of selected rows is not 1.
                Selected selected = griFoundADUsers.Selected;
                // Acts only when exactly one row is selected.
                if( selected == null || selected.Rows.Count != 1 ) return;

                // Get selected row and DO nothing if selected row is NULL.
                UltraGridRow selectedRow = selected.Rows[0];
                if( selectedRow == null ) return;

                txtNewUserName.Text = selectedRow.Cells["ADU_LOGINNAME"].Value as string;
                CloseADSearchPanel();
            }
            catch( Exception ex )
            {
                Trace.LogError( ex );
                ErrorHelper.ShowAndLogErrorMessage( this, ex );
            }
        }

        private void griFoundADUsers_BeforeRowsDeleted( object sender, BeforeRowsDeletedEventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(griFoundADUsers_BeforeRowsDeleted));
            // Rows can never be deleted from the results grid, and no prompt is shown.
            e.DisplayPromptMsg = false;
            e.Cancel = true;
        }

        private void btnSearch_Click( object sender, EventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(btnSearch_Click));
            try
            {
                // The finally block restores the default cursor even when the search throws.
                Cursor = Cursors.WaitCursor;
                UnbindDataSetFromGrid();
                FindSpecificADUser();
                BindDataSetToGrid();
            }
            catch( Exception ex )
            {
                Trace.LogError( ex );
                ErrorHelper.ShowAndLogErrorMessage( this, ex );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void txtSearch_TextChanged( object sender, EventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(txtSearch_TextChanged));
            // Whitespace-only text keeps the search button disabled.
            btnSearch.Enabled = !string.IsNullOrEmpty( txtSearch.Text.Trim() );
        }

        private void griFoundADUsers_AfterSelectChange( object sender, AfterSelectChangeEventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(griFoundADUsers_AfterSelectChange));
            // Multi-selection is reduced to the first selected row, keeping the results to a
            // single choice.
            if( griFoundADUsers.SelectedRows.Count > 1 )
            {
                int activeRowIndex = griFoundADUsers.FirstSelectedRowIndex;

                GridHelper.clearSelectionRowsFast( griFoundADUsers );
                GridHelper.setRowSelectedByIndexOrLastRow( griFoundADUsers, activeRowIndex );
            }

            // Select is possible whenever at least one row remains selected.
            btnSearchOK.Enabled = griFoundADUsers.SelectedRows.Count > 0;
        }

        protected override void OnFirstPaint( PaintEventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(OnFirstPaint));
            base.OnFirstPaint( e );
            // Reapplies the collapsed height when the form first paints.
            Height = _expandedHeight - panSearchUsersInAD.Height;
        }
        #endregion

        private void FrmNewUserNameAndRole_KeyDown( object sender, KeyEventArgs e )
        {
            Trace.LogEnter(nameof(FrmNewUserNameAndRole), nameof(FrmNewUserNameAndRole_KeyDown));

            try
            {
                // search when Enter key is pressed and textbox is focused
                if( e.KeyCode == Keys.Return && e.Modifiers == 0 )
                {
                    // Enter in the visible search box runs a search; the untrimmed check lets "  "
                    // search with an empty key. Elsewhere Enter runs the OK validation when OK is
                    // enabled.
                    if( panSearchUsersInAD.Visible && txtSearch.Focused )
                    {
                        if( !string.IsNullOrEmpty( txtSearch.Text ) )
                            btnSearch_Click( btnSearch, EventArgs.Empty );
                    }
                    else if( btnOK.Enabled )
                        btnOK_Click( btnOK, EventArgs.Empty );
                }
            }
            catch( Exception ex )
            {
                Trace.LogError( ex );
                ErrorHelper.ShowAndLogErrorMessage( this, ex );
            }
        }

        #region Enterprise Manager specific properties

        /// <summary>
        /// Gets new SpeechExec user name entered by user, trimmed. In case 
        /// SpeechExec user name is not entered an empty string is returned.
        /// </summary>
        internal string NewUserName
        {
            get
            {
                // Leading and trailing whitespace is removed; an empty box yields an empty string.
                return txtNewUserName.Text.Trim();
            }
        }

        /// <summary>
        /// Gets new SpeechExec user role selected by user
        /// </summary>
        internal EMFunctionality.enNewUserRole SelectedNewRole
        {
            get
            {
                // Checked in order author, then transcriptionist; if neither is checked the result
                // is BOTH.
                if( radAuthor.Checked )
                {
                    return EMFunctionality.enNewUserRole.AUTH;
                }
                if( radTranscriptionist.Checked )
                {
                    return EMFunctionality.enNewUserRole.TRAN;
                }

                return EMFunctionality.enNewUserRole.BOTH;
            }
        }

        internal bool UseDisplayedUserName
        {
            get
            {
                // Reflects the checkbox, initialized from the constructor argument and changeable
                // by the user.
                return chkUseDisplayedUserName.Checked;
            }
        }

        #endregion
    }
}
