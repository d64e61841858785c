/*
 * Shows candidate startup folders in a grid and lets the user tick one of them, exposing the
 * result as SelectedStartupFolder and raising FolderChanged. Initialize must be called first. It
 * fills the StartupFolders table with a "last used" row plus the qualifying folders, maps each ID
 * to display text, then sets column widths, images, editability and sorting. A left click on a
 * bool cell clears IsSelected on every row, ticks the clicked one and commits. The
 * BeforeCellUpdate handler then bolds that row, shows or hides the warning panel and recomputes
 * the selection; InitializeRow does the same for rows that are bound already selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferences;

namespace ValdeZa.SpeechExec.UICommon.Controls.FolderList
{
  public class StartupFolderPanel : UserControl
  {
    #region Public Constants

    /// <summary>
    /// Folder type given to the "last used" row; RefillFoldersDS uses it in place of a FolderType
    /// ID, and the image lookup in InitializeGridLayout skips it.
    /// </summary>
    public const string LastUsedFolderType = "LAST";

    #endregion

    #region Public Fields

    /// <summary>
    /// Ranks the six folder types the panel accepts plus the "last used" type, 1 to 7;
    /// InitializeGridLayout builds the folder-type value list from these keys.
    /// </summary>
    public readonly static Dictionary<string, int> OrderedFolderTypes = new Dictionary<string, int>()
		{
			{ LastUsedFolderType, 1 },
			{ FolderType.VIRTUAL_FOLDER.ID, 2 },
			{ FolderType.TRAN_SUSPENDED_FOLDER.ID, 3 },
			{ FolderType.TRAN_PENDING_FOLDER.ID, 4 },
			{ FolderType.GENERIC_FOLDER.ID, 5 },
			{ FolderType.INBOX_FOLDER.ID, 6 },
			{ FolderType.LOCAL_WORK_FOLDER.ID, 7 }
		};

    #endregion

    #region Public Events

    /// <summary>
    /// Asked once per folder type key, except the "last used" type, when the layout is built; with
    /// no handler the items get no image, and with several handlers the last one's result is used.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
    public event Func<string, Image> GetTreeNodeImage;

    /// <summary>Fires when the selected folder is changed.</summary>
    public event EventHandler FolderChanged;

    #endregion

    #region Constructors

    /// <summary>
    /// Handlers are attached after InitializeComponent because gri only exists from then on; the
    /// warning panel stays hidden until a selected row is not visible.
    /// </summary>
    public StartupFolderPanel()
    {
      Trace.LogEnter("StartupFolderPanel", "StartupFolderPanel");

      InitializeComponent();

      gri.InitializeRow += new InitializeRowEventHandler(gri_InitializeRow);
      gri.BeforeCellUpdate += new BeforeCellUpdateEventHandler(gri_BeforeCellUpdate);
      gri.LeftMouseDown += new MouseEventHandler(gri_LeftMouseDown);
      panWarningMessage.Visible = false;
    }

    #endregion

    #region Public Properties

    /// <summary>Gets the selected startup folder.</summary>
    public StartupFolder SelectedStartupFolder { get; private set; }

    #endregion

    #region Control event handlers, protected/private methods

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Binds gri to ds.StartupFolders and declares its six columns, with fonts and sizes taken from
    /// the resources.
    /// </summary>
    private void InitializeComponent()
    {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupFolderPanel));
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand bandsSerializerUltraGridBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("StartupFolders", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn colIsSelected = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsSelected");
			Infragistics.Win.UltraWinGrid.UltraGridColumn colFolderType = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FolderType");
			Infragistics.Win.UltraWinGrid.UltraGridColumn colFolderName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FolderName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn colFolderAdditionalInfo = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AdditionalInfo");
			Infragistics.Win.UltraWinGrid.UltraGridColumn colFolderPath = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FolderPath");
			Infragistics.Win.UltraWinGrid.UltraGridColumn colFolderID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			this.lblWarningMessage = new ExecUltraLabelCommonStyle();
			this.gri = new ExecUltraGrid();
			this.ds = new ValdeZa.SpeechExec.UICommon.UserSettings.DSUserData();
			this.panWarningMessage = new Infragistics.Win.Misc.UltraPanel();
			this.picWarning = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.gri)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			this.panWarningMessage.ClientArea.SuspendLayout();
			this.panWarningMessage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picWarning)).BeginInit();
			this.SuspendLayout();
			// 
			// lblWarningMessage
			// 
			resources.ApplyResources(appearance5, "appearance5");
			resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
			appearance5.ForceApplyResources = "FontData|";
			this.lblWarningMessage.Appearance = appearance5;
			resources.ApplyResources(this.lblWarningMessage, "lblWarningMessage");
			this.lblWarningMessage.Name = "lblWarningMessage";
			this.lblWarningMessage.StyleLibraryName = "NEWSTYLESET";
			this.lblWarningMessage.StyleSetName = "ULTRALABEL";
			// 
			// gri
			// 
			this.gri.AutoApplySorting = true;
			this.gri.DataSource = this.ds.StartupFolders;
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			resources.ApplyResources(appearance1, "appearance1");
			appearance1.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.Appearance = appearance1;
			colIsSelected.Header.VisiblePosition = 0;
			colFolderType.Header.VisiblePosition = 1;
			colFolderName.Header.VisiblePosition = 5;
			colFolderAdditionalInfo.Header.VisiblePosition = 3;
			colFolderPath.Header.VisiblePosition = 4;
			colFolderID.Header.VisiblePosition = 2;
			bandsSerializerUltraGridBand.Columns.AddRange(new object[] {
            colIsSelected,
            colFolderType,
            colFolderName,
            colFolderAdditionalInfo,
            colFolderPath,
            colFolderID});
			this.gri.DisplayLayout.BandsSerializer.Add(bandsSerializerUltraGridBand);
			this.gri.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.gri.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
			resources.ApplyResources(appearance2, "appearance2");
			appearance2.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
			resources.ApplyResources(appearance4, "appearance4");
			appearance4.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
			this.gri.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance3.BackColor2 = System.Drawing.SystemColors.Control;
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
			resources.ApplyResources(appearance3, "appearance3");
			appearance3.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
			this.gri.DisplayLayout.MaxColScrollRegions = 1;
			this.gri.DisplayLayout.MaxRowScrollRegions = 1;
			this.gri.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance12.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
			resources.ApplyResources(appearance12, "appearance12");
			appearance12.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.Override.CardAreaAppearance = appearance12;
			appearance8.BorderColor = System.Drawing.Color.Transparent;
			appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
			resources.ApplyResources(appearance8, "appearance8");
			appearance8.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.Override.CellAppearance = appearance8;
			this.gri.DisplayLayout.Override.CellPadding = 0;
			appearance6.BackColor = System.Drawing.SystemColors.Control;
			appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance6.BorderColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
			resources.ApplyResources(appearance6, "appearance6");
			appearance6.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.Override.GroupByRowAppearance = appearance6;
			resources.ApplyResources(appearance7, "appearance7");
			resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
			appearance7.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.Override.HeaderAppearance = appearance7;
			this.gri.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.gri.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance10.BackColor = System.Drawing.SystemColors.Window;
			appearance10.BorderColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
			resources.ApplyResources(appearance10, "appearance10");
			appearance10.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.Override.RowAppearance = appearance10;
			this.gri.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance11.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
			resources.ApplyResources(appearance11, "appearance11");
			appearance11.ForceApplyResources = "FontData|";
			this.gri.DisplayLayout.Override.TemplateAddRowAppearance = appearance11;
			this.gri.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.gri.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.gri.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			resources.ApplyResources(this.gri, "gri");
			this.gri.GridLinesVisible = true;
			this.gri.Name = "gri";
			this.gri.StyleLibraryName = "NEWSTYLESET";
			this.gri.StyleSetName = "ULTRAGRID";
			this.gri.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnUpdate;
			// 
			// ds
			// 
			this.ds.DataSetName = "DSUserData";
			this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// panWarningMessage
			// 
			this.panWarningMessage.ClientArea.Controls.Add(this.picWarning);
			this.panWarningMessage.ClientArea.Controls.Add(this.lblWarningMessage);
			resources.ApplyResources(this.panWarningMessage, "panWarningMessage");
			this.panWarningMessage.Name = "panWarningMessage";
			// 
			// picWarning
			// 
			this.picWarning.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
			resources.ApplyResources(this.picWarning, "picWarning");
			this.picWarning.Name = "picWarning";
			this.picWarning.TabStop = false;
			// 
			// StartupFolderPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gri);
			this.Controls.Add(this.panWarningMessage);
			this.Name = "StartupFolderPanel";
			((System.ComponentModel.ISupportInitialize)(this.gri)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			this.panWarningMessage.ClientArea.ResumeLayout(false);
			this.panWarningMessage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picWarning)).EndInit();
			this.ResumeLayout(false);

    }

    private ExecUltraLabelCommonStyle lblWarningMessage;
    private IContainer components = null;
    private ExecUltraGrid gri;
    private UltraPanel panWarningMessage;
    ///<summary>Use this empty dataset to store the startup folders.</summary> 
    private DSUserData ds;
    private System.Windows.Forms.PictureBox picWarning;

    /// <summary>
    /// Runs for each bound row; Initialize later overwrites the selection derived here with the
    /// stored startup folder.
    /// </summary>
    private void gri_InitializeRow(object sender, InitializeRowEventArgs e)
    {
      Trace.LogEnter("StartupFolderPanel", "gri_InitializeRow");

      var foldersDataTable = ds.StartupFolders;
      AdditionalStartupFolderInfo additionalStartupFolderInfo = GetStartupFolderInfoValueFromRow(e.Row);
      // The ID cell is the one that shows the folder name, through the value list built in
      // ReinitializeFolderNameValueList, so bolding it bolds the visible name.
      if ((bool)e.Row.Cells[foldersDataTable.IsSelectedColumn.ColumnName].Value)
      {
        e.Row.Cells[foldersDataTable.IDColumn.ColumnName].Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
        SetWarningMessageVisible(additionalStartupFolderInfo);
        SetSelectedStartupFolder(e.Row);
      }

      // Enum.Parse has already thrown for any name it does not know, so the default branch is
      // reached only by a parsed value missing from these cases.
      switch (additionalStartupFolderInfo)
      {
        case AdditionalStartupFolderInfo.LastUsedFolder:
          e.Row.Cells[foldersDataTable.AdditionalInfoColumn.ColumnName].ToolTipText = UICommonStrings.TOOLTIP_LAST_USED_FOLDER;
          break;
        case AdditionalStartupFolderInfo.FolderVisible:
        case AdditionalStartupFolderInfo.FolderNotVisible:
          e.Row.Cells[foldersDataTable.AdditionalInfoColumn.ColumnName].ToolTipText = GetAdditionalInfoToolTip(e.Row, additionalStartupFolderInfo);
          break;
        default:
          throw new ArgumentException("Unknown AdditionalStartupFolderInfo type");
      }
    }

    /// <summary>
    /// Reads back the enum name that RefillFoldersDS stored with ToString.
    /// </summary>
    private AdditionalStartupFolderInfo GetStartupFolderInfoValueFromRow(UltraGridRow row)
    {
      Trace.LogEnter("StartupFolderPanel", "GetStartupFolderInfoValueFromRow");
      return (AdditionalStartupFolderInfo)Enum.Parse(typeof(AdditionalStartupFolderInfo),
                                                     (string)row.Cells[ds.StartupFolders.AdditionalInfoColumn.ColumnName].Value);
    }

    /// <summary>
    /// Builds four lines: name, folder type text in parentheses, visible or not-visible text, and
    /// the resolved path.
    /// </summary>
    private string GetAdditionalInfoToolTip(UltraGridRow row, AdditionalStartupFolderInfo startupFolderInfo)
    {
      Trace.LogEnter("StartupFolderPanel", "GetAdditionalInfoToolTip");

      var foldersDataTable = ds.StartupFolders;
      string folderName = (string)row.Cells[foldersDataTable.FolderNameColumn.ColumnName].Value;
      string folderType = FolderType.getFolderTypeByID((string)row.Cells[foldersDataTable.FolderTypeColumn.ColumnName].Value).Text;
      string folderInfo = startupFolderInfo == AdditionalStartupFolderInfo.FolderNotVisible ? UICommonStrings.TEXT_STARTUP_FOLDER_NOT_VISIBLE : UICommonStrings.TEXT_STARTUP_FOLDER_VISIBLE;
      string folderPath = (string)row.Cells[foldersDataTable.FolderPathColumn.ColumnName].Value;

      return string.Format("{0}\n({1})\n{2}\n{3}", folderName, folderType, folderInfo, folderPath);
    }

    private void SetWarningMessageVisible(AdditionalStartupFolderInfo folderInfo)
    {
      Trace.LogEnter("StartupFolderPanel", "SetWarningMessageVisible");
      // Any value other than FolderNotVisible hides the panel, including LastUsedFolder.
      panWarningMessage.Visible = (folderInfo == AdditionalStartupFolderInfo.FolderNotVisible);
    }

    private void SetSelectedStartupFolder(UltraGridRow row)
    {
      var foldersDataTable = ds.StartupFolders;
      // The "last used" row is given no ID, so a null or empty ID selects
      // StartupFolder.LastUsedFolder; every other row becomes a StartupFolder built from its four
      // cells.
      if (string.IsNullOrEmpty((string)row.Cells[foldersDataTable.IDColumn.ColumnName].Value))
      {
        SelectedStartupFolder = StartupFolder.LastUsedFolder;
        return;
      }

      SelectedStartupFolder = new StartupFolder((string)row.Cells[foldersDataTable.IDColumn.ColumnName].Value,
                                                     (string)row.Cells[foldersDataTable.FolderNameColumn.ColumnName].Value,
                                                     (string)row.Cells[foldersDataTable.FolderTypeColumn.ColumnName].Value,
                                                     (string)row.Cells[foldersDataTable.FolderPathColumn.ColumnName].Value);
    }

    /// <summary>
    /// Reacts only to the IsSelected column. It moves the bold from every row to the edited row,
    /// updates the warning and selection from that row, and notifies listeners. This happens
    /// whatever the new value is.
    /// </summary>
    private void gri_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
    {
      Trace.LogEnter("StartupFolderPanel", "gri_BeforeCellUpdate");

      var foldersDataTable = ds.StartupFolders;
      if (e.Cell.Column.Key == foldersDataTable.IsSelectedColumn.ColumnName)
      {
        foreach (UltraGridRow row in gri.Rows)
        {
          row.Cells[foldersDataTable.IDColumn.ColumnName].Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
        }
        e.Cell.Row.Cells[foldersDataTable.IDColumn.ColumnName].Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

        SetWarningMessageVisible(GetStartupFolderInfoValueFromRow(e.Cell.Row));
        SetSelectedStartupFolder(e.Cell.Row);

        // Raised only when there is a subscriber.
        if (this.FolderChanged != null)
        {
          this.FolderChanged(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Makes the checkbox column act like radio buttons. For example, with row 3 ticked, a click on
    /// row 5 sets all rows to false and then row 5 to !false, which is true. Clicking the row that
    /// is already ticked also leaves it true, so the choice can never become empty.
    /// </summary>
    private void gri_LeftMouseDown(object sender, MouseEventArgs e)
    {
      Trace.LogEnter("StartupFolderPanel", "gri_LeftMouseDown");

      // get cell and row information at the mouse point
      CellUIElement cellUIElement = gri.getCellUIElementFromPoint(e);
      if (cellUIElement != null)
      {
        if (cellUIElement.Column.DataType == typeof(bool))
        {
          foreach (UltraGridRow row in gri.Rows)
          {
            // unselect all rows
            row.Cells[ds.StartupFolders.IsSelectedColumn.ColumnName].Value = false;
          }

          // make the current cell as selected
          cellUIElement.Cell.Value = !(bool)cellUIElement.Cell.Value;
          // UpdateMode is OnUpdate, so the new values reach ds only when UpdateData commits them.
          gri.UpdateData();
        }
      }
    }
		
    #endregion

    /// <summary>
    /// Rows and the ID value list must exist before the layout is applied. The final assignment
    /// keeps the stored folder even when no row matched it and row 0 was ticked instead.
    /// </summary>
    public void Initialize(FolderItem[] folders, StartupFolder storedStartupFolder)
    {
      Trace.LogEnter("StartupFolderPanel", "Initialize");

      ReloadFolders(folders, storedStartupFolder);
      InitializeGridLayout();
      this.SelectedStartupFolder = storedStartupFolder;
    }

    /// <summary>
    /// Can be called again after Initialize to rebuild the rows and their ID display texts without
    /// redoing the layout.
    /// </summary>
    public void ReloadFolders(FolderItem[] folders, StartupFolder storedStartupFolder)
    {
      Trace.LogEnter("StartupFolderPanel", "ReloadFolders");

      RefillFoldersDS(folders, storedStartupFolder);
      ReinitializeFolderNameValueList();
    }

    /// <summary>
    /// Replaces all rows. The "last used" row is added first, followed by folders of the six
    /// accepted types; other types are skipped. A row is ticked when storedStartupFolder.Equals
    /// matches its ID, name, type and path.
    /// </summary>
    private void RefillFoldersDS(FolderItem[] folders, StartupFolder storedStartupFolder)
    {
      Trace.LogEnter("StartupFolderPanel", "RefillFoldersDS");

      ds.StartupFolders.Clear();

      try
      {
        // Paint is suspended while the table is rebuilt; the finally block resumes it even if a
        // row throws.
        this.gri.BeginUpdate();

        // Add "last used" folder first.
        var newRow = ds.StartupFolders.NewStartupFoldersRow();
        newRow.FolderType = LastUsedFolderType;
        newRow.FolderName = UICommonStrings.TEXT_LAST_USED_FOLDER;
        newRow.AdditionalInfo = AdditionalStartupFolderInfo.LastUsedFolder.ToString();
        newRow.IsSelected = storedStartupFolder.Equals(newRow.ID, newRow.FolderName, newRow.FolderType, newRow.FolderPath);
        ds.StartupFolders.AddStartupFoldersRow(newRow);

        foreach (FolderItem folder in folders)
        {
          if (folder.Type == FolderType.INBOX_FOLDER || folder.Type == FolderType.LOCAL_WORK_FOLDER ||
              folder.Type == FolderType.GENERIC_FOLDER || folder.Type == FolderType.TRAN_PENDING_FOLDER ||
              folder.Type == FolderType.TRAN_SUSPENDED_FOLDER || folder.Type == FolderType.VIRTUAL_FOLDER)
          {
            newRow = ds.StartupFolders.NewStartupFoldersRow();
            newRow.ID = folder.ID;
            newRow.FolderType = folder.Type.ID;
            newRow.FolderName = folder.DisplayName;
            newRow.AdditionalInfo = folder.Visible ? AdditionalStartupFolderInfo.FolderVisible.ToString() : AdditionalStartupFolderInfo.FolderNotVisible.ToString();
            // The path is resolved before the comparison below, so the stored folder is matched
            // against the resolved form.
            newRow.FolderPath = DirectoryHelper.resolvePath(folder.Path);
            newRow.IsSelected = storedStartupFolder.Equals(newRow.ID, newRow.FolderName, newRow.FolderType, newRow.FolderPath);
            ds.StartupFolders.AddStartupFoldersRow(newRow);
          }
        }

        // When nothing matched, row 0, the "last used" row, is ticked.
        if (!ds.StartupFolders.Any(f => f.IsSelected))
        {
          ds.StartupFolders[0].IsSelected = true;
        }
      }
      finally
      {
        // Marks every row unchanged so the rebuilt table has no pending edits.
        ds.StartupFolders.AcceptChanges();
        this.gri.EndUpdate();
      }
    }

    /// <summary>
    /// Maps each row's ID to the text shown in the ID column, with the not-visible text added in
    /// parentheses, e.g. "Archive (text)"; the "last used" row maps its empty ID to its name.
    /// </summary>
    private void ReinitializeFolderNameValueList()
    {
      var folderList = new ValueList();
      foreach (DSUserData.StartupFoldersRow folder in ds.StartupFolders.Rows)
      {
        var info = (AdditionalStartupFolderInfo)Enum.Parse(typeof(AdditionalStartupFolderInfo), folder.AdditionalInfo);
        string text = null;
        if (info == AdditionalStartupFolderInfo.FolderNotVisible)
        {
          text = string.Format("{0} ({1})", folder.FolderName, UICommonStrings.TEXT_STARTUP_FOLDER_NOT_VISIBLE);
        }
        else
        {
          text = folder.FolderName;
        }

        folderList.ValueListItems.Add(folder.ID, text);
      }

      this.gri.DisplayLayout.Bands[0].Columns[ds.StartupFolders.IDColumn.ColumnName].ValueList = folderList;
    }

    private void InitializeGridLayout()
    {
      Trace.LogEnter("StartupFolderPanel", "InitializeGridLayout");

      var foldersDataTable = ds.StartupFolders;
      gri.GridLinesVisible = false;
      gri.DrawFilter = new InfragisticsControlNoFocusRectDrawFilter();

      // allow only to change IsSelected column, all other columns will be un-editable
      foreach (UltraGridColumn col in gri.Columns)
      {
        // Only the checkbox column can be edited; every other cell is read-only.
        col.CellActivation = col.Key == foldersDataTable.IsSelectedColumn.ColumnName ? Activation.AllowEdit : Activation.NoEdit;
      }

      UltraGridLayout displayLayout = this.gri.DisplayLayout;

      // hide the column header 
      displayLayout.Bands[0].ColHeadersVisible = false;

      // set the border 
      displayLayout.Appearance.BorderColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultFrameBorderColor;
      // Text and images in the cells are centred vertically, and images horizontally.
      displayLayout.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
      // Center the image in the cell vertically.
      displayLayout.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
      displayLayout.Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;

      // clear the sort 
      displayLayout.Bands[0].SortedColumns.Clear();

      // set the override options 
      var gridOverride = displayLayout.Override;
      gridOverride.SelectTypeRow = SelectType.None; // rows cannot be selected 
      gridOverride.SelectTypeCell = SelectType.None; // cells cannot be selected

      gridOverride.RowAlternateAppearance.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;

      var selectedColumn = displayLayout.Bands[0].Columns[foldersDataTable.IsSelectedColumn.ColumnName];
      try
      {
        // Pins the column to 40 pixels; an exception from these setters is ignored so the rest of
        // the layout still applies.
        selectedColumn.Width = selectedColumn.MinWidth = selectedColumn.MaxWidth = 40;
      }
      catch
      {
      }

      var folderTypeColumn = displayLayout.Bands[0].Columns[foldersDataTable.FolderTypeColumn.ColumnName];
      try
      {
        folderTypeColumn.Width = folderTypeColumn.MinWidth = folderTypeColumn.MaxWidth = 40;
      }
      catch
      {
      }

      // Rows are sorted by folder type through FolderTypeComparer, ascending, because the second
      // argument is the descending flag.
      folderTypeColumn.SortComparer = new FolderTypeComparer();
      displayLayout.Bands[0].SortedColumns.Add(folderTypeColumn, false);

      var folderTypeList = new ValueList();
      foreach (string folderType in OrderedFolderTypes.Keys)
      {
        Image img = null;
        //we have no image that would be related to the "last used" folder type
        if (string.Compare(folderType, LastUsedFolderType, true) != 0 && this.GetTreeNodeImage != null)
        {
          img = this.GetTreeNodeImage(folderType);
        }

        var item = new ValueListItem(folderType);
        item.Appearance.Image = img;
        folderTypeList.ValueListItems.Add(item);
      }

      // Each cell shows its value together with its image.
      folderTypeList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValueAndPicture;
      folderTypeColumn.ValueList = folderTypeList;

      // Colour of the folder name text shown through the ID column.
      displayLayout.Bands[0].Columns[foldersDataTable.IDColumn.ColumnName].CellAppearance.ForeColor = Color.FromArgb(42, 90, 125);

      var additionalInfoColumn = displayLayout.Bands[0].Columns[foldersDataTable.AdditionalInfoColumn.ColumnName];
      try
      {
        // Width for the info icon column, with the same ignored-exception handling as the columns
        // above.
        additionalInfoColumn.Width = additionalInfoColumn.MinWidth = additionalInfoColumn.MaxWidth = 30;
      }
      catch
      {
      }

      //Format additional info column
      var additionalInfoList = new ValueList();
      // Last-used and visible folders show a help icon, not-visible ones a warning icon; the
      // matching tooltips are set in gri_InitializeRow.
      ValueListItem item1 = new ValueListItem(AdditionalStartupFolderInfo.LastUsedFolder.ToString());
      item1.Appearance.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.helpicon_14x14;
      additionalInfoList.ValueListItems.Add(item1);
      item1 = new ValueListItem(AdditionalStartupFolderInfo.FolderVisible.ToString());
      item1.Appearance.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.helpicon_14x14;
      additionalInfoList.ValueListItems.Add(item1);
      item1 = new ValueListItem(AdditionalStartupFolderInfo.FolderNotVisible.ToString());
      item1.Appearance.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
      additionalInfoList.ValueListItems.Add(item1);
      additionalInfoList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValueAndPicture;
      additionalInfoColumn.ValueList = additionalInfoList;

      // Within one folder type, rows are sorted by name even though that column is hidden.
      displayLayout.Bands[0].SortedColumns.Add(displayLayout.Bands[0].Columns[foldersDataTable.FolderNameColumn.ColumnName], false);

      // Hide columns.
      displayLayout.Bands[0].Columns[foldersDataTable.FolderPathColumn.ColumnName].Hidden = true;
      // The name is still shown through the ID column's value list.
      displayLayout.Bands[0].Columns[foldersDataTable.FolderNameColumn.ColumnName].Hidden = true;
    }
  }
}
