/*
 * Shows and edits the SpeechMagic autotexts stored in settings as Base64 strings, one setting for
 * group level and one for user level. TransferSettingsToControls loads and merges them into an
 * AutotextList that is bound to the grid, and TransferSettingsFromControls writes it back for the
 * current level. Every server-side action (creating an editor session, reading or synchronizing
 * contexts) goes out through the RequestSpeechMagicFunctionality event, whose handler fills in the
 * args object it receives. Edits pass through a fixed chain of checks (level rights, OS version,
 * contexts, session) before the editor dialog opens, and grid events keep row appearance and
 * button states in step with the list.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinGrid;
    using ValdeZa.SpeechExec.Common;
    using ValdeZa.SpeechExec.Common.Constants;
    using ValdeZa.SpeechExec.Common.GroupSettings;
    using ValdeZa.SpeechExec.Common.Resources;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Core.Extensions;
    using ValdeZa.SpeechExec.Core.Interfaces;
    using ValdeZa.SpeechExec.UICommon.Forms.ProgressForms;
    using ValdeZa.SpeechExec.UICommon.Forms.Recognition.SpeechMagic;
    using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
    using ValdeZa.SpeechExec.UICommon.Interfaces;
    using ValdeZa.SpeechExec.UICommon.Properties;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using global::SpeechExec.Core.UI.WinForms.Forms;
    using global::SpeechExec.Core.UI.WinForms.Styling;
    using global::SpeechExec.Recognition.Common.Data.SpeechMagic;
    using global::SpeechExec.Recognition.Common.Functionality.SpeechMagic;
    using global::SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
    using global::SpeechExec.Recognition.SpeechMagic.UI.Interfaces;
    using global::SpeechExec.Recognition.SpeechMagic.UI.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using UI = global::SpeechExec.Recognition.SpeechMagic.UI.Properties;

    internal partial class SrSpeechMagicAutotextPage : SettingsPanelPageBase, ISpeechMagicSettingsPanelPage
    {
        #region Private fields

        /// <summary>
        /// Context of the most recently closed editor; a new autotext starts with it, and it is
        /// empty until the editor has been shown once.
        /// </summary>
        private string _lastUsedContext;
        /// <summary>
        /// Context names from the last CheckLocalContexts call; never null after that call, and
        /// EditAutotext relies on it having at least one entry.
        /// </summary>
        private string[] _contexts;
        /// <summary>
        /// The list bound to the grid; rows added in the editor or deleted in the grid change this
        /// same list, which is what TransferSettingsFromControls serializes.
        /// </summary>
        private AutotextList _autotexts;
        /// <summary>
        /// Editor session created lazily by InitializeSessionIfNeeded and then reused for every
        /// later edit on this page.
        /// </summary>
        private IAutotextEditorSession _session;
        /// <summary>
        /// Level given to new and copied autotexts, and the level that decides which setting is
        /// written on save.
        /// </summary>
        private AutotextLevel _currentLevel;

        #endregion

        #region Events

        /// <summary>
        /// Single outlet for SpeechMagic work; each caller passes a specific args type and reads
        /// its results back from that object after the handler returns, so with no subscriber the
        /// args keep their defaults.
        /// </summary>
        public event Action<SpeechMagicArgs> RequestSpeechMagicFunctionality;

        #endregion

        #region Contructors and Destructors

        public SrSpeechMagicAutotextPage(ISettingsPanel settingsPanel) : base(settingsPanel)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "SrSpeechMagicAutotextPage");

            InitializeComponent();

            TemplateFormWrapper.I.InitLinkButtonAppearance(this.btnNew);
            TemplateFormWrapper.I.InitLinkButtonAppearance(this.btnEdit);
            TemplateFormWrapper.I.InitLinkButtonAppearance(this.btnCopy);
            TemplateFormWrapper.I.InitLinkButtonAppearance(this.btnDelete);

            // Initialize properties.
            this._lastUsedContext = string.Empty;
            // Admins work on group-level autotexts, everyone else on user-level ones; this choice
            // is fixed for the page's lifetime.
            this._currentLevel = SettingsPanel.WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN ? AutotextLevel.Group : AutotextLevel.User;
        }

        #endregion 

        #region Abstract methods from SettingsPanelPageBase

        /// <summary>
        /// The page has no per-control setting descriptors, so an empty list is returned.
        /// </summary>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "GetSettingControlDescriptionList");

            return new SettingControlDescriptionList();
        }

        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "TransferSettingsFromControls");

            // Both the setting ID and the level handed to ToBase64 follow _currentLevel, so an
            // admin writes the group setting and any other user writes the user setting.
            SettingsPanel.SetStringValue(
                this._currentLevel == AutotextLevel.Group ? SettingIDs.SR_SpeechMagic_GroupLevelAutotexts : SettingIDs.SR_SpeechMagic_UserLevelAutotexts,
                this._autotexts.ToBase64(this._currentLevel));
        }

        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "TransferSettingsFromControls");

            // Get autotexts from group settings.
            string base64String = SettingsPanel.GetStringValue(SettingIDs.SR_SpeechMagic_GroupLevelAutotexts);
            // If the helper yields null, an empty list is used so later grid binding and Add calls
            // never meet a null list.
            this._autotexts = Base64Helper.FromBase64WithXmlSerializer<AutotextList>(base64String) ?? new AutotextList();

            // Non-admins see their own autotexts together with the group ones.
            if (SettingsPanel.WorkingStyle != SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                // Get autotexts from user settings.
                var userLevelAutotexts = Base64Helper.FromBase64WithXmlSerializer<AutotextList>(SettingsPanel.GetStringValue(SettingIDs.SR_SpeechMagic_UserLevelAutotexts)) ?? new AutotextList();

                // User-level entries come first in the union, and duplicates are dropped according
                // to the equality Autotext defines.
                this._autotexts = new AutotextList(userLevelAutotexts.Union(this._autotexts).ToList());
            }

            // Rebinding here means the grid always shows the freshly loaded list.
            InitializeGrid();
        }

        public override void PageSelected()
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "PageSelected");

            // The whole group box is disabled when SpeechMagic server actions cannot run, which
            // blocks every button and the grid.
            grbAutotext.Enabled = GroupSettingsManager.I.CanExecuteSpeechMagicServerActions();

            if (grbAutotext.Enabled)
            {
                this.gridAutotexts.Focus();
            }
            else
            {
                // The error icon is resized before use, then placed at the top left of the group
                // box with three pixels of padding.
                this.errProvider.Icon = ImageHelper.ResizeErrorProviderIcon(this.errProvider.Icon, Resources.Error_32x32);
                this.errProvider.SetIconPadding(grbAutotext, 3);
                this.errProvider.SetIconAlignment(grbAutotext, ErrorIconAlignment.TopLeft);

                // The message differs depending on whether the working style is the enum's default
                // value.
                errProvider.SetError(
                    grbAutotext,
                    SettingsPanel.WorkingStyle == default(SettingsWorkingStyleEnum) ? UI.Resources.ErrorServerIsUndefined : UI.Resources.ErrorServerIsUndefinedAdminMode);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Rebuilds the grid layout for the current _autotexts; it runs on every
        /// TransferSettingsToControls call.
        /// </summary>
        private void InitializeGrid()
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "InitializeGrid");

            // Initialize grid.
            TemplateFormWrapper.InitGridAppearance(this.gridAutotexts);
            this.gridAutotexts.StyleLibraryName = StyleConstants.NEWSTYLESET;
            this.gridAutotexts.StyleSetName = StyleConstants.ULTRAGRID;

            // Update grid appearances.
            UltraGridLayout displayLayout = gridAutotexts.DisplayLayout;
            // Cleared first so repeated calls start from nothing; appearances are keyed by the
            // level name, which UpdateRowAppearance uses to find them.
            displayLayout.Appearances.Clear();

            var groupLevelAppearance = displayLayout.Appearances.Add(AutotextLevel.Group.ToString());
            // Group-level rows get a light blue background and dark green text; the user-level
            // appearance stays empty.
            groupLevelAppearance.BackColor = Color.FromArgb(240, 248, 255);
            groupLevelAppearance.ForeColor = Color.DarkGreen;

            displayLayout.Appearances.Add(AutotextLevel.User.ToString());

            // Binding creates one column per bound property; all are hidden below and only the
            // wanted ones shown again.
            this.gridAutotexts.DataSource = this._autotexts;
            displayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            displayLayout.GroupByBox.Hidden = true;
            displayLayout.Override.AllowAddNew = AllowAddNew.No;
            displayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            displayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            displayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            displayLayout.Override.HeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

            // Initialice layout columns.
            foreach (var column in displayLayout.Bands[0].Columns)
            {
                column.Hidden = true;
            }

            // Column keys come from the property names by expression, so renaming a property keeps
            // the key in step.
            UltraGridColumn displayNameColumn = displayLayout.Bands[0].Columns[ObjectExtension.GetPropertyName<Autotext, string>(x => x.DisplayName)];
            displayNameColumn.Hidden = false;
            displayNameColumn.Header.Caption = UICommonStrings.Autotext_DisplayName;
            displayNameColumn.Header.VisiblePosition = 0;
            displayNameColumn.SortIndicator = SortIndicator.Ascending;

            var contextColumn = displayLayout.Bands[0].Columns[ObjectExtension.GetPropertyName<Autotext, string>(x => x.Context)];
            contextColumn.Hidden = false;
            contextColumn.Header.Caption = UICommonStrings.Autotext_Context;
            contextColumn.Header.VisiblePosition = 1;

            // Admins see only group-level rows, so the group colour is dropped and alternating row
            // colour is used instead.
            if (SettingsPanel.WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                groupLevelAppearance.Reset();
                displayLayout.Override.RowAlternateAppearance.BackColor = Color.AliceBlue;
            }
            else
            {
                // Non-admins get a read-only Level column showing localized text for each level
                // value.
                var levelColumn = displayLayout.Bands[0].Columns[ObjectExtension.GetPropertyName<Autotext, AutotextLevel>(x => x.Level)];
                levelColumn.Hidden = false;
                levelColumn.Header.Caption = UICommonStrings.Autotext_Level;
                levelColumn.Header.VisiblePosition = 2;
                levelColumn.MinWidth = 100;
                levelColumn.MaxWidth = 100;
                levelColumn.CellActivation = Activation.Disabled;

                var valueList = new Infragistics.Win.ValueList();
                valueList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;
                Infragistics.Win.ValueListItem userValueListItem = valueList.ValueListItems.Add(AutotextLevel.User, UICommonStrings.AutotextLevel_User);
                Infragistics.Win.ValueListItem groupValueListItem = valueList.ValueListItems.Add(AutotextLevel.Group, UICommonStrings.AutotextLevel_Group);
                levelColumn.ValueList = valueList;

                // The level column is sorted first, and descending only when the user caption
                // sorts after the group caption, so user rows come first in any language; for
                // example "User" versus "Group" compares greater than zero, giving descending
                // order.
                displayLayout.Bands[0].SortedColumns.Add(levelColumn, userValueListItem.DisplayText.CompareTo(groupValueListItem.DisplayText) > 0);
            }

            // Display name is added as a secondary ascending sort after any level sort.
            displayLayout.Bands[0].SortedColumns.Add(displayNameColumn, false);
        }


        /// <summary>
        /// Creates the editor session once; on failure _session stays null, so the next edit tries
        /// again.
        /// </summary>
        private void InitializeSessionIfNeeded()
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "InitializeSessionIfNeeded");

            // Create session if needed.
            if (this._session == null)
            {
                // The event handler is expected to set Session or ErrorMessage on these args.
                var args = new CreateAutotextSessionArgs();

                // A text-only progress form blocks the page while the request runs as its
                // background task.
                using (var blockingForm = new TransparentProgress())
                {
                    blockingForm.InitializeFormToShowTextOnly();
                    blockingForm.ShowDialogWithBackgroundTask(
                        this.FindForm(),
                        (formHandle) =>
                        {
                            blockingForm.SetProgressLabel(UICommonStrings.TextInitializingSpeechMagicAutotextSession);
                            // Without a subscriber nothing is set, ErrorMessage stays empty and
                            // args.Session is stored as is.
                            RequestSpeechMagicFunctionality?.Invoke(args);
                        },
                        this.Handle,
                        (exc) =>
                        {
                            return true;
                        });
                }

                // An error message is shown to the user and no session is kept.
                if (!string.IsNullOrEmpty(args.ErrorMessage))
                {
                    MessageBox.Show(
                        this.FindForm(),
                        string.Format(UICommonStrings.ErrorCouldNotCreateAutotextSession, args.ErrorMessage),
                        CommonStrings.ERROR,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
                else
                {
                    // Initialization was successful; store the autotext session.
                    this._session = args.Session;
                }
            }
        }


        /// <summary>
        /// Reloads the context list through the event and reports whether it can be used for the
        /// given context.
        /// </summary>
        private bool CheckLocalContexts(string selectedContext)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "CheckLocalContexts");

            // Get available contexts.
            var args = new GetAvailableContextsArgs();

            // The wait cursor is shown only while a handler actually runs.
            if (RequestSpeechMagicFunctionality != null)
            {
                this.Cursor = Cursors.WaitCursor;
                RequestSpeechMagicFunctionality(args);
                this.Cursor = Cursors.Default;
            }

            // A null result becomes an empty array, so _contexts is never null afterwards.
            this._contexts = args.AvailableContexts == null ? new string[0] : args.AvailableContexts.Select(x => x.Name).ToArray();

            // Return if there are available contexts and they contain the selected context.
            if (this._contexts.Length > 0 &&
                (string.IsNullOrEmpty(selectedContext) || this._contexts.Any(x => x == selectedContext)))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns true when contexts are usable, possibly after the user chose to synchronize
        /// them; returns false when the user chooses to do nothing or cancels.
        /// </summary>
        private bool SynchronizeContextsIfNeeded(string selectedContext)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "SynchronizeContextsIfNeeded");

            // The fast path needs no dialog when the local contexts already fit.
            if (CheckLocalContexts(selectedContext))
            {
                return true;
            }
            else if (GroupSettingsManager.I.CanExecuteSpeechMagicServerActions())
            {
                // No contexts and or the selected context is missing => ask user how to proceed.
                using (var dlg = new FrmTaskDialog())
                {
                    // When server actions are not allowed, no dialog appears and the final check
                    // below decides.
                    dlg.StartPosition = FormStartPosition.CenterParent;

                    // Set texts.
                    dlg.Title = this._contexts.Length == 0 ?
                        UICommonStrings.SynchronizeContextTitleNoContexts :
                        UICommonStrings.SynchronizeContextTitleNoSelectedContext;

                    dlg.Message = this._contexts.Length == 0 ?
                        UICommonStrings.SynchronizeContextDescriptionNoContexts :
                        String.Format(UICommonStrings.SynchronizeContextDescriptionNoSelectedContext, selectedContext);

                    // Set options.
                    int optionIndex = 0;
                    // The last argument is the value that ShowDialog returns for that option and
                    // that the switch below matches.
                    dlg.SetButtonOptions(optionIndex++, UICommonStrings.SynchronizeContextOptionAll, UICommonStrings.SynchronizeContextOptionAllDescription, 1);

                    if (!string.IsNullOrEmpty(selectedContext))
                    {
                        // The sync-selected option appears only for a non-empty context and when
                        // the working style is the enum's default value or some contexts already
                        // exist.
                        if (SettingsPanel.WorkingStyle == default(SettingsWorkingStyleEnum) || this._contexts.Length != 0)
                        {
                            dlg.SetButtonOptions(optionIndex++, UICommonStrings.SynchronizeContextOptionOnlySelected, string.Format(UICommonStrings.SynchronizeContextOptionOnlySelectedDescription, selectedContext), 2);
                        }
                    }

                    // Any result other than 1 or 2, including cancel, falls to the default branch
                    // and returns false.
                    dlg.SetButtonOptions(optionIndex++, UICommonStrings.SynchronizeContextOptionDoNothing, UICommonStrings.SynchronizeContextOptionDoNothingDescription, 999);
                    dlg.IsCancelable = true;
                    dlg.Icon = System.Drawing.SystemIcons.Question;

                    // Take user action accordingly.
                    switch (dlg.ShowDialog(this.FindForm()))
                    {
                        case (1):
                            // Synchronize all contexts.
                            SynchronizeContexts();
                            break;
                        case (2):
                            // Synchronize only selected contest.
                            SynchronizeContexts(selectedContext);
                            break;
                        case (999):
                        default:
                            // Do nothing.
                            return false;
                    }
                }
            }

            // Checked with null, this needs only at least one context, so it can return true even
            // though the originally selected context is still absent.
            return CheckLocalContexts(null);
        }


        /// <summary>
        /// With no context name, all contexts are synchronized under a step progress dialog; with a
        /// name, only that one is synchronized under a transparent progress form.
        /// </summary>
        private void SynchronizeContexts(string selectedContext = null)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "SynchronizeContexts");

            if (string.IsNullOrEmpty(selectedContext))
            {
                using (var dlg = new StepProgress())
                {
                    // The args carry the dialog so the handler can report steps on it; the dialog
                    // closes itself on success.
                    var args = new SynchronizeContextsArgs(dlg);

                    dlg.CloseDialogIfSucceeded = true;
                    dlg.Text = UICommonStrings.ConnectAndSynchronizeSpeechMagicTitle;
                    dlg.Description = UICommonStrings.ConnectAndSynchronizeSpeechMagicDescription;

                    dlg.ShowDialogWithBackgroundTask(
                            this.FindForm(),
                            /*backgroundTask*/(taskArgs) =>
                            {
                                RequestSpeechMagicFunctionality?.Invoke(taskArgs);
                            },
                            args,
                            (exc) =>
                            {
                                Trace.LogError("Error occured while synchronizing contexts to SpeechMagic servers.", exc);
                                return true;
                            });
                }
            }
            else
            {
                using (var dlg = new TransparentProgress())
                {
                    var args = new SynchronizeContextsArgs(selectedContext, dlg);

                    dlg.InitializeFormToShowTextAndProgressBar();
                    dlg.ShowDialogWithBackgroundTask(
                            this.FindForm(),
                            /*backgroundTask*/(formHandle) =>
                            {
                                RequestSpeechMagicFunctionality?.Invoke(args);
                            },
                            this.Handle,
                            (exc) =>
                            {
                                Trace.LogError("Error occured while synchronizing ConText from SpeechMagic servers.", exc);
                                return true;
                            });

                    // Only the single-context path shows an error message from the args.
                    if (!string.IsNullOrEmpty(args.ErrorMessage))
                    {
                        MessageBox.Show(this.FindForm(),
                            string.Format(UICommonStrings.ErrorOccuredDuringSpeechMagicFunctionality, args.ErrorMessage),
                            CommonStrings.ERROR,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                }
            }
        }


        /// <summary>
        /// Starts an edit for a new autotext at the current level; on first use the context is
        /// empty, and EditAutotext then picks the first available one.
        /// </summary>
        private void CreateNewAutotext()
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "CreateNewAutotext");

            var autotext = new Autotext()
            {
                Level = this._currentLevel,
                Context = this._lastUsedContext,
            };

            // No row index is passed, so EditAutotext treats this as an addition.
            EditAutotext(autotext);
        }


        /// <summary>
        /// A rowIndex of -1 means a new autotext to be added on first save; any other value is the
        /// grid row of an existing one.
        /// </summary>
        private void EditAutotext(Autotext autotext, int rowIndex = -1)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "CreateOrEditAutotext");

            // Non-admins may not edit group-level autotexts, and this returns silently without a
            // message.
            if (autotext.Level == AutotextLevel.Group && SettingsPanel.WorkingStyle != SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                return;
            }

            // Check OS.
            if (!CheckOsVersion())
            {
                return;
            }

            // Synchronize contexts if needed.
            if (!SynchronizeContextsIfNeeded(autotext.Context))
            {
                return;
            }

            // Initialize session if needed.
            InitializeSessionIfNeeded();
            if (this._session == null)
            {
                return;
            }

            // Initialize and show autotext editor form.
            using (var frm = new FrmSpeechMagicEditor())
            {
                var autotextAdded = false;

                IEnumerable<Autotext> filteredAutotexts = this._autotexts;

                // An empty context is replaced by a fresh autotext on the first context; _contexts
                // is non-empty here because SynchronizeContextsIfNeeded returns true only when
                // CheckLocalContexts found at least one.
                if (string.IsNullOrEmpty(autotext.Context))
                {
                    autotext = new Autotext()
                    {
                        Context = this._contexts[0],
                        Level = this._currentLevel,
                    };
                }

                // The autotext's own Id is excluded so it is not reported as conflicting with
                // itself.
                if (rowIndex > -1)
                {
                    // Don't check conflicts with 'itself' when editing current autotext.
                    filteredAutotexts = filteredAutotexts.Where(x => x.Id != autotext.Id);
                }

                // Initialize editor view model.
                var vm = new SpeechMagicAutotextEditorVM(
                    autotext,
                    this._session,
                    frm)
                {
                    RtfZoomFactor = SettingsPanel.GetFloatValue(SettingIDs.SR_SpeechMagic_DefaultZoomLevel),
                    IsDictationPropertyPanelVisible = true,
                };

                // The editor receives the context list and the other autotexts to check the edit
                // against.
                vm.AutotextProperties.Initialize(this._contexts, filteredAutotexts);

                // The save handler can run more than once during one dialog; the flag and rowIndex
                // make the first save of a new autotext add it and later saves only refresh its
                // row.
                vm.SaveRequested += () =>
                {
                    if (rowIndex > -1)
                    {
                        this.UpdateRowAppearance(this.gridAutotexts.Rows[rowIndex]);
                    }
                    else if (autotextAdded == false)
                    {
                        // Adding to the bound list creates a grid row, which InitializeRow then
                        // styles.
                        this._autotexts.Add(autotext);
                        autotextAdded = true;

                        foreach (UltraGridRow row in this.gridAutotexts.Rows)
                        {
                            // The new row is found by reference so that rowIndex points to it for
                            // later saves.
                            if (row.ListObject as Autotext == autotext)
                            {
                                rowIndex = row.Index;
                                break;
                            }
                        }
                    }

                    // Every save marks the settings as changed, whether the autotext was added or
                    // updated.
                    OnSettingsChanged();
                };

                // Show editor.
                frm.HelpID = 168;
                frm.ShowDialog(this.FindForm());

                // Save context.
                this._lastUsedContext = vm.AutotextProperties.ContextName;
            }
        }


        /// <summary>
        /// Deletes the selected rows after confirmation; non-admins delete only user-level rows and
        /// any selected group-level rows stay.
        /// </summary>
        private void DeleteSelectedAutotexts()
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "DeleteSelectedAutotexts");

            if (MessageBox.Show(
                    this.FindForm(),
                    this.SettingsPanel.WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN ? UICommonStrings.TextAutotextDeleteConfirmation : UICommonStrings.TextAutotextDeleteConfirmationUser,
                    CommonStrings.CONFIRMATION,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Rows are gathered first and deleted afterwards, so the selection is not changed
                // while it is being enumerated.
                var rowsToDelete = new List<UltraGridRow>();

                foreach (var row in this.gridAutotexts.Selected.Rows)
                {
                    var autotext = row.ListObject as Autotext;

                    if (autotext != null)
                    {
                        if (SettingsPanel.WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN || autotext.Level == AutotextLevel.User)
                        {
                            rowsToDelete.Add(row);
                        }
                    }
                }

                if (rowsToDelete.Count > 0)
                {
                    // Passing false deletes without the grid's own prompt, since the user already
                    // confirmed.
                    rowsToDelete.ForEach(x => x.Delete(false));

                    OnSettingsChanged();
                }
            }
        }


        /// <summary>
        /// Single selection: Copy is on, and Edit and Delete are on for admins or for a user-level
        /// row. Other selections turn Copy and Edit off; Delete is on for admins with any row
        /// selected, or for others when at least one selected row is user level.
        /// </summary>
        private void UpdateButtonsState()
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "UpdateButtonsState");

            var selectedRows = this.gridAutotexts.Selected.Rows;

            if (selectedRows.Count == 1)
            {
                btnCopy.Enabled = true;

                var userIsAdmin = (SettingsPanel.WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN);
                // This flag is true when the selected row's Level cell holds User.
                var selectedRowIsGroupLevel = (AutotextLevel)selectedRows[0].Cells[ObjectExtension.GetPropertyName<Autotext, AutotextLevel>(x => x.Level)].Value == AutotextLevel.User;

                btnEdit.Enabled = btnDelete.Enabled = userIsAdmin || selectedRowIsGroupLevel;
            }
            else
            {
                btnCopy.Enabled = btnEdit.Enabled = false;

                if (SettingsPanel.WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
                {
                    btnDelete.Enabled = (selectedRows.Count > 0);
                }
                else
                {
                    Boolean groupLevelAutotextsExist = false;

                    foreach (var row in selectedRows)
                    {
                        Autotext autotext = row.ListObject as Autotext;

                        if (autotext != null)
                        {
                            // This flag becomes true at the first selected user-level autotext,
                            // and the loop stops there.
                            groupLevelAutotextsExist = (autotext.Level == AutotextLevel.User);

                            if (groupLevelAutotextsExist)
                            {
                                break;
                            }
                        }
                    }

                    btnDelete.Enabled = groupLevelAutotextsExist;
                }
            }
        }


        /// <summary>
        /// Wired to the SizeChanged of all four buttons; it lays them out left to right after
        /// btnNew with six-pixel gaps, so if btnNew.Right is 80, btnEdit starts at 86.
        /// </summary>
        private void ButtonSizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "ButtonSizeChanged");

            btnEdit.Left = btnNew.Right + 6;
            btnCopy.Left = btnEdit.Right + 6;
            btnDelete.Left = btnCopy.Right + 6;
        }


        /// <summary>
        /// Applies the level appearance to a row and, for non-admins' user-level rows, marks
        /// conflicts with group-level autotexts on the name cell.
        /// </summary>
        private void UpdateRowAppearance(UltraGridRow row)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "UpdateRowAppearance");

            var autotext = row.ListObject as Autotext;

            if (autotext != null)
            {
                row.Appearance = this.gridAutotexts.DisplayLayout.Appearances[autotext.Level.ToString()];

                if (SettingsPanel.WorkingStyle != SettingsWorkingStyleEnum.SYSTEM_ADMIN && autotext.Level == AutotextLevel.User)
                {
                    // Updates the autotext's Conflict value against the whole list; the returned
                    // group-level autotext supplies the name in the tooltip.
                    var groupLevelAutotext = autotext.UpdateConflictedState(this._autotexts);
                    UltraGridCell nameCell = row.Cells[ObjectExtension.GetPropertyName<Autotext, String>(x => x.DisplayName)];

                    switch (autotext.Conflict)
                    {
                        case AutotextConflict.None:
                            // Clearing the image and tooltip removes a warning left from an
                            // earlier conflict.
                            nameCell.Appearance.Image = null;
                            nameCell.ToolTipText = string.Empty;
                            break;
                        case AutotextConflict.Name:
                            nameCell.Appearance.Image = Resources.warning_16x16;
                            nameCell.Appearance.ImageHAlign = Infragistics.Win.HAlign.Right;
                            nameCell.ToolTipText = UI.Resources.WarningAutotextOverridesGroupAutotext;
                            break;
                        case AutotextConflict.PhoneticTranscription:
                            nameCell.Appearance.Image = Resources.warning_16x16;
                            nameCell.Appearance.ImageHAlign = Infragistics.Win.HAlign.Right;

                            StringBuilder stb = new StringBuilder();
                            stb.AppendLine(UI.Resources.WarningPhoneticTranscriptionOverridesGroupAutotext);
                            stb.AppendFormat(UI.Resources.ConflictedAutotextName, groupLevelAutotext.Name);
                            nameCell.ToolTipText = stb.ToString();
                            break;
                        default:
                            break;
                    }
                }

                // The level or name may have changed, so the row is moved to its sorted place.
                row.RefreshSortPosition();
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Runs as rows are created or reset, giving every bound row its appearance and conflict
        /// marker.
        /// </summary>
        private void gridAutotexts_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "gridAutotexts_InitializeRow");

            UpdateRowAppearance(e.Row);
        }

        private void gridAutotexts_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "gridAutotexts_AfterSelectChange");

            UpdateButtonsState();
        }

        /// <summary>
        /// The Delete key without modifiers acts only when the Delete button is enabled, so the
        /// keyboard follows the same rules as the button.
        /// </summary>
        private void gridAutotexts_KeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "gridAutotexts_KeyDown");

            // Delete selected rows with Delete key.
            if (e.KeyCode == Keys.Delete &&
                e.Modifiers == Keys.None &&
                this.btnDelete.Enabled)
            {
                DeleteSelectedAutotexts();
            }
        }

        private void gridAutotexts_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "gridAutotexts_DoubleClickRow");

            var autotext = e.Row.ListObject as Autotext;

            if (autotext != null)
            {
                // The row index makes EditAutotext treat this as an update of that row.
                EditAutotext(autotext, e.Row.Index);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "btnNew_Click");

            CreateNewAutotext();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "btnEdit_Click");

            var selectedRows = this.gridAutotexts.Selected.Rows;

            if (selectedRows.Count == 1)
            {
                var autotext = selectedRows[0].ListObject as Autotext;

                if (autotext != null)
                {
                    EditAutotext(autotext, selectedRows[0].Index);
                }
            }
        }

        /// <summary>
        /// Copies the single selected autotext into a new one at the current level, so a non-admin
        /// can copy a group-level autotext to user level.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "btnCopy_Click");

            // Check OS.
            if (!CheckOsVersion())
            {
                return;
            }

            var selectedRows = this.gridAutotexts.Selected.Rows;

            if (selectedRows.Count == 1)
            {
                var autotext = selectedRows[0].ListObject as Autotext;

                if (autotext != null)
                {
                    var autotextToEdit = autotext.Clone();
                    autotextToEdit.Level = this._currentLevel;

                    // No row index is passed, so the copy is added as a new autotext on first
                    // save.
                    EditAutotext(autotextToEdit);
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "btnDelete_Click");

            DeleteSelectedAutotexts();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Shows an error and returns false when SystemInfo reports a Windows version below Vista;
        /// the copy and edit paths stop on false.
        /// </summary>
        private bool CheckOsVersion()
        {
            Trace.LogEnter("SrSpeechMagicAutotextPage", "CheckOsVersion");

            if (!SystemInfo.IsWindowsVistaOrHigher)
            {
                MessageBox.Show(
                    this.FindForm(),
                    UICommonStrings.CannotExecuteOperation + Environment.NewLine + UICommonStrings.OsVersionIsNotSupported,
                    CommonStrings.ERROR,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                return false;
            }

            return true;
        }

        #endregion

    }
}
