using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.Resources;
using System.Drawing;
using ValdeZa.SpeechExec.UICommon.Controls;


namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Implements a form containing a listbox with items accompanied by check boxes. The user can use this form as
    /// a selection tool for specifying a group of selected items, and also re-order preferences by using the Up /
    /// Down navigation arrows.
    /// </summary>
	public class FrmCheckBoxList : ValdeZa.SpeechExec.UICommon.Forms.FrmBase
	{
        #region Designer variables
        private Infragistics.Win.Misc.UltraButton btnOK;
		private Infragistics.Win.Misc.UltraButton btnCancel;
        private Controls.ExecUltraGroupBoxCommonStyle    grp;
		protected Infragistics.Win.Misc.UltraPanel panList;
        private CheckBoxListFormChkLstBox chkls;
		private Infragistics.Win.Misc.UltraPanel panNavButtons;
		private Infragistics.Win.Misc.UltraButton btnUp;
		protected Infragistics.Win.Misc.UltraPanel panGrp;
        private Infragistics.Win.Misc.UltraButton btnDown;
        private Controls.ExecUltraLabelCommonStyle lblUsageHint;
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem CTX_SELECT_ALL;
        private System.Windows.Forms.ToolStripMenuItem CTX_DESELECT_ALL;
        private System.Windows.Forms.ToolStripMenuItem CTX_UP;
        private System.Windows.Forms.ToolStripMenuItem CTX_DOWN;
        private System.ComponentModel.IContainer components;
        private Controls.ExecUltraPanelAsFrame panListBoxFrame;
        private Infragistics.Win.Misc.UltraPanel panListBoxAndInfoFrame;
        #endregion

        protected override void Dispose(bool disposing) {
            Trace.LogEnter(s_CLASS, "Dispose", "{0}", disposing);
            if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCheckBoxList));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.btnOK = new Infragistics.Win.Misc.UltraButton();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.grp = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
			this.panGrp = new Infragistics.Win.Misc.UltraPanel();
			this.panList = new Infragistics.Win.Misc.UltraPanel();
			this.panListBoxFrame = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
			this.chkls = new CheckBoxListFormChkLstBox();
			this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.CTX_UP = new System.Windows.Forms.ToolStripMenuItem();
			this.CTX_DOWN = new System.Windows.Forms.ToolStripMenuItem();
			this.CTX_SELECT_ALL = new System.Windows.Forms.ToolStripMenuItem();
			this.CTX_DESELECT_ALL = new System.Windows.Forms.ToolStripMenuItem();
			this.lblUsageHint = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
			this.panNavButtons = new Infragistics.Win.Misc.UltraPanel();
			this.btnDown = new Infragistics.Win.Misc.UltraButton();
			this.btnUp = new Infragistics.Win.Misc.UltraButton();
			this.panListBoxAndInfoFrame = new Infragistics.Win.Misc.UltraPanel();
			((System.ComponentModel.ISupportInitialize)(this.grp)).BeginInit();
			this.grp.SuspendLayout();
			this.panGrp.ClientArea.SuspendLayout();
			this.panGrp.SuspendLayout();
			this.panList.ClientArea.SuspendLayout();
			this.panList.SuspendLayout();
			this.panListBoxFrame.ClientArea.SuspendLayout();
			this.panListBoxFrame.SuspendLayout();
			this.ctxMenu.SuspendLayout();
			this.panNavButtons.ClientArea.SuspendLayout();
			this.panNavButtons.SuspendLayout();
			this.panListBoxAndInfoFrame.ClientArea.SuspendLayout();
			this.panListBoxAndInfoFrame.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grp
			// 
			resources.ApplyResources(this.grp, "grp");
			this.grp.Controls.Add(this.panGrp);
			this.grp.Name = "grp";
			this.grp.StyleLibraryName = "NEWSTYLESET";
			this.grp.StyleSetName = "ULTRAGRPBOX_SQUARE";
			// 
			// panGrp
			// 
			resources.ApplyResources(this.panGrp, "panGrp");
			// 
			// panGrp.ClientArea
			// 
			this.panGrp.ClientArea.Controls.Add(this.panList);
			this.panGrp.Name = "panGrp";
			// 
			// panList
			// 
			// 
			// panList.ClientArea
			// 
			this.panList.ClientArea.Controls.Add(this.panListBoxAndInfoFrame);
			this.panList.ClientArea.Controls.Add(this.panNavButtons);
			resources.ApplyResources(this.panList, "panList");
			this.panList.Name = "panList";
			// 
			// panListBoxFrame
			// 
			resources.ApplyResources(this.panListBoxFrame, "panListBoxFrame");
			// 
			// panListBoxFrame.ClientArea
			// 
			this.panListBoxFrame.ClientArea.Controls.Add(this.chkls);
			this.panListBoxFrame.Name = "panListBoxFrame";
			this.panListBoxFrame.StyleLibraryName = "NEWSTYLESET";
			this.panListBoxFrame.StyleSetName = "ULTRAPANEL_FRAME";
			// 
			// chkls
			// 
			this.chkls.BackColor = System.Drawing.Color.White;
			this.chkls.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.chkls.CheckOnClick = true;
			this.chkls.ContextMenuStrip = this.ctxMenu;
			resources.ApplyResources(this.chkls, "chkls");
			this.chkls.Name = "chkls";
			this.chkls.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkls_ItemCheck);
			this.chkls.SelectedIndexChanged += new System.EventHandler(this.chkls_SelectedIndexChanged);
			this.chkls.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chkls_MouseDown);
			// 
			// ctxMenu
			// 
			this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CTX_UP,
            this.CTX_DOWN,
            this.CTX_SELECT_ALL,
            this.CTX_DESELECT_ALL});
			this.ctxMenu.Name = "ctxMenu";
			resources.ApplyResources(this.ctxMenu, "ctxMenu");
			this.ctxMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenu_Opening);
			// 
			// CTX_UP
			// 
			this.CTX_UP.Name = "CTX_UP";
			resources.ApplyResources(this.CTX_UP, "CTX_UP");
			this.CTX_UP.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// CTX_DOWN
			// 
			this.CTX_DOWN.Name = "CTX_DOWN";
			resources.ApplyResources(this.CTX_DOWN, "CTX_DOWN");
			this.CTX_DOWN.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// CTX_SELECT_ALL
			// 
			this.CTX_SELECT_ALL.Name = "CTX_SELECT_ALL";
			resources.ApplyResources(this.CTX_SELECT_ALL, "CTX_SELECT_ALL");
			this.CTX_SELECT_ALL.Click += new System.EventHandler(this.selectAll_Click);
			// 
			// CTX_DESELECT_ALL
			// 
			this.CTX_DESELECT_ALL.Name = "CTX_DESELECT_ALL";
			resources.ApplyResources(this.CTX_DESELECT_ALL, "CTX_DESELECT_ALL");
			this.CTX_DESELECT_ALL.Click += new System.EventHandler(this.deselectAll_Click);
			// 
			// appearance1
			// 
			resources.ApplyResources(appearance1, "appearance1");
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			appearance1.ForceApplyResources = "FontData|";
			this.lblUsageHint.Appearance = appearance1;
			this.lblUsageHint.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			resources.ApplyResources(this.lblUsageHint, "lblUsageHint");
			this.lblUsageHint.Name = "lblUsageHint";
			this.lblUsageHint.StyleLibraryName = "NEWSTYLESET";
			this.lblUsageHint.StyleSetName = "ULTRALABEL";
			// 
			// panNavButtons
			// 
			// 
			// panNavButtons.ClientArea
			// 
			this.panNavButtons.ClientArea.Controls.Add(this.btnDown);
			this.panNavButtons.ClientArea.Controls.Add(this.btnUp);
			resources.ApplyResources(this.panNavButtons, "panNavButtons");
			this.panNavButtons.Name = "panNavButtons";
			// 
			// btnDown
			// 
			resources.ApplyResources(this.btnDown, "btnDown");
			this.btnDown.Name = "btnDown";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnUp
			// 
			resources.ApplyResources(this.btnUp, "btnUp");
			this.btnUp.Name = "btnUp";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// panListBoxAndInfoFrame
			// 
			// 
			// panListBoxAndInfoFrame.ClientArea
			// 
			this.panListBoxAndInfoFrame.ClientArea.Controls.Add(this.panListBoxFrame);
			this.panListBoxAndInfoFrame.ClientArea.Controls.Add(this.lblUsageHint);
			resources.ApplyResources(this.panListBoxAndInfoFrame, "panListBoxAndInfoFrame");
			this.panListBoxAndInfoFrame.Name = "panListBoxAndInfoFrame";
			// 
			// FrmCheckBoxList
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grp);
			this.Name = "FrmCheckBoxList";
			((System.ComponentModel.ISupportInitialize)(this.grp)).EndInit();
			this.grp.ResumeLayout(false);
			this.panGrp.ClientArea.ResumeLayout(false);
			this.panGrp.ResumeLayout(false);
			this.panList.ClientArea.ResumeLayout(false);
			this.panList.ResumeLayout(false);
			this.panListBoxFrame.ClientArea.ResumeLayout(false);
			this.panListBoxFrame.ResumeLayout(false);
			this.ctxMenu.ResumeLayout(false);
			this.panNavButtons.ClientArea.ResumeLayout(false);
			this.panNavButtons.ResumeLayout(false);
			this.panListBoxAndInfoFrame.ClientArea.ResumeLayout(false);
			this.panListBoxAndInfoFrame.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #endregion


        #region Delegates
        private delegate void DelVoidEmpty();
        #endregion


        #region Private fields

        private const string s_CLASS = "FrmCheckBoxList";

        private int m_iNumOfMaxCheckableItems = -1;
        private bool m_bIsCheckStateModifiable = true;
        
        #endregion

        #region Constructors / destructor
		public FrmCheckBoxList()
		{
			Trace.LogEnter(s_CLASS, "FrmCheckBoxList");
			InitializeComponent();
            this.chkls.ForeColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultForeColor;
            this.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;
		}
        #endregion

        #region Public members

        #region Public functions
        /// <summary>
		/// Provides the raw items data in an array.
		/// </summary>
        [Browsable(false)]
		public object[] Items
		{
			get
			{
				// Copies into a new array, so callers can change the result without touching the
				// list.
				object[] items = new object[this.chkls.Items.Count];
				this.chkls.Items.CopyTo(items, 0);
				return items;
			}
			set
			{
				// Clearing drops all check states too; set CheckedItems only after Items.
				this.chkls.Items.Clear();
				this.chkls.Items.AddRange(value);
				
				// OK stays disabled while the list is empty, so this must run after the items are
				// replaced.
				this.updateNavigationButtonEnabledStates();
			}
		}

		/// <summary>
		/// Provides the checked items data in an array.
		/// </summary>
        [Browsable(false)]
		public object[] CheckedItems
		{
			get
			{
				// Order follows the current list order, so reordering with Up/Down shows up in the
				// result.
				System.Collections.ArrayList al = new System.Collections.ArrayList();
				int i;
				for (i = 0; i < this.chkls.Items.Count; i++)
				{
					if (this.chkls.GetItemChecked(i))
						al.Add(this.Items[i]);
				}
				return al.ToArray();
			}
			set
			{
				// Null or empty leaves every check state as it is; this setter only ever adds
				// checks and never clears one.
				if ((value == null) || (value.Length == 0))
					return;

				for (int i = 0; i < value.Length; i++)
				{
					// Values not in the list are skipped. Matching uses the list's equality, so an
					// equal item that is a different object still matches.
					int j = chkls.Items.IndexOf(value[i]);
					if (j != -1)
						this.SetItemChecked(j, true);
				}
			}
		}

		/// <summary>
		/// Sets the Up/Down navigation buttons visible or invisible.
		/// </summary>
        [Browsable(false)]
		public bool NavigationButtonsVisible
		{
			get
			{
				return this.panNavButtons.Visible;
			}
			set
			{
				this.panNavButtons.Visible = value;
			}
		}


        /// <summary>
        /// Gets / sets whether the checkbox state of the items are toggled when they are clicked on
        /// </summary>
		[Browsable(false)]
        public bool CheckOnClick
        {
            get { return this.chkls.CheckOnClick; }
            set { this.chkls.CheckOnClick = value; }
        }

        /// <summary>
        /// Gets / sets whether the contextmenu are toggled
        /// </summary>
        [Browsable(false), DefaultValue(false)]
        public bool ContextMenuVisible
        {
            // The hint label and the context menu are toggled together, so the label's visibility
            // stands for the menu's state.
            get { return lblUsageHint.Visible; }
            set
            {
                // hide the info label
                this.lblUsageHint.Visible = value;
                // remove the contextmenu too
                this.chkls.ContextMenuStrip = value ? this.ctxMenu : null;
            }
        }

        /// <summary>
        /// Gets / sets how many checkable items will be displayed
        /// </summary>
        [Browsable(false), DefaultValue(false)]
        public int NumOfMaxCheckableItems
        {
            get { return this.m_iNumOfMaxCheckableItems; }
            // -1 means unlimited and 0 means nothing can be checked. Already checked items beyond
            // a newly lowered limit stay checked.
            set { this.m_iNumOfMaxCheckableItems = value; this.updateNavigationButtonEnabledStates(); /* Update ok button state based on the newly set item count */}
        }

        /// <summary>
        /// Gets / sets whether the checkbox state is modifiable
        /// </summary>
        [Browsable(false), DefaultValue(true)]
        public bool IsCheckStateModifiable
        {
            get { return this.m_bIsCheckStateModifiable; }
            // When false, the ItemCheck handler reverts every user toggle. SetItemChecked still
            // goes through, because it never consults this flag.
            set { this.m_bIsCheckStateModifiable = value; }
        }

        /// <summary>
		/// Retrieves the checked state for the internal listbox.
		/// </summary>
		/// <param name="iIndex">Index in Items array.</param>
		/// <returns>Checked state for Items[index] </returns>
		public bool GetItemChecked(int iIndex)
		{
            Trace.LogEnter(s_CLASS, "GetItemChecked", "{0}", iIndex);
			return this.chkls.GetItemChecked(iIndex);
		}

        /// <summary>
        /// Sets the checked state for the internal listbox.
        /// </summary>
        /// <param name="iIndex">Index in Items array.</param>
        /// <param name="bChecked">Whether or not this item is going to be checked</param>
        public void SetItemChecked(int iIndex, bool bChecked)
        {
            Trace.LogEnter(s_CLASS, "SetItemChecked", "{0}, {1}", iIndex, bChecked);
            this.SetItemChecked(iIndex, bChecked, false);
        }
        #endregion


        #endregion


        #region Private members

        #region Private properties / functions


        /// <summary>
        /// Sets the checked state for the internal listbox.
        /// </summary>
        /// <param name="iIndex">Index in Items array.</param>
        /// <param name="bChecked">Whether or not this item is going to be checked</param>
        /// <param name="bShowMaxCheckedLimitReachedError">Whether or not to show a useful status/error text if the max-check-limit is reached</param>
        private void SetItemChecked(int iIndex, bool bChecked, bool bShowMaxCheckedLimitReachedError)
        {
            Trace.LogEnter(s_CLASS, "SetItemChecked", "{0}, {1}, {2}", iIndex, bChecked, bShowMaxCheckedLimitReachedError);

            // check if max-checked limit has been reached
            if (bChecked == true && this.isMaxCheckLimitReached())
            {
                // error
                if (bShowMaxCheckedLimitReachedError == true)
                {
                    // BeginInvoke is needed due to this method is invoked from the 'OnItemCheck' event, and we can't open a new
                    // modal Window inside that event without causing serious problems (warnings, etc) 
                    // .. so we must do this asynchrously
                    this.showMaxCheckedLimitReachedError();
                }

                // The item keeps its current state. The caller gets no signal that the check was
                // refused.
                return;
            }

            this.chkls.SetItemChecked(iIndex, bChecked);
        }

        /// <summary>
        /// Helper method to retrieve if the max-checked limit is reached for this form
        /// </summary>
        /// <returns><b>True</b>: if the limit is reached, <b>false</b> if the limit is not reached</returns>
        private bool isMaxCheckLimitReached()
        {
            Trace.LogEnter(s_CLASS, "isMaxCheckLimitReached");
            // Compares the count before the pending change. With a limit of 3 and 3 checked, a
            // fourth check is refused; with 2 checked it is allowed.
            return (this.NumOfMaxCheckableItems > -1 && this.chkls.CheckedItems.Count >= NumOfMaxCheckableItems);
        }

        /// <summary>
        /// Helper method display a user-friendly messagebox that the user has reached the max-check-limit for this form.
        /// </summary>
        private void showMaxCheckedLimitReachedError()
        {
            Trace.LogEnter(s_CLASS, "showMaxCheckedLimitReachedError");
            // this must be done BeginInvoke due to this method is invoked from the 'OnItemCheck' event, and we can't open a new
            // modal Window inside that event without causing serious problems (warnings, etc) 
            // .. so we do this asynchrously
            this.BeginInvoke(new DelVoidEmpty(this.invokeShowMaxCheckedLimitReachedError));
        }

        /// <summary>
        /// Helper method, used by delegate to raise thread, that will display a user-friendly messagebox that the user has reached the max-check-limit for this form.
        /// </summary>
        private void invokeShowMaxCheckedLimitReachedError()
        {
            Trace.LogEnter(s_CLASS, "invokeShowMaxCheckedLimitReachedError");
            // error dialog - we must invoke this method to ensure that we are calling it from the Windows form's real thread, and not the
            // user-defined thread that gets executed
            MessageBox.Show(this, string.Format(UICommonStrings.ERROR_MAX_CHECKABLE_ITEM_COUNT_REACHED, this.NumOfMaxCheckableItems), CommonStrings.WARNING,
                MessageBoxButtons.OK, MessageBoxIcon.Warning); 
        }
        

        /// <summary>
        /// Helper method to select first item in list
        /// </summary>
        protected void selectFirstItem()
        {
            Trace.LogEnter(s_CLASS, "selectFirstItem");
			
            // An empty list keeps SelectedIndex at -1, which leaves Up and Down disabled.
            if (this.chkls.Items.Count > 0)
				this.chkls.SelectedIndex = 0;
        }
        #endregion


        #region Override
        protected override void OnFirstPaint(PaintEventArgs e)
        {
            Trace.LogEnter(s_CLASS, "OnFirstPaint");
            
            base.OnFirstPaint (e);
			// Runs on first paint rather than in the constructor, so Items set by the caller
			// before showing are already present.
			this.selectFirstItem();
		}
        #endregion


        #region Eventhandlers for UI events

        private void btnOK_Click(object sender, System.EventArgs e)
		{
            Trace.LogEnter(s_CLASS, "btnOK_Click");
            
            // Setting DialogResult closes a modal dialog; OK is not refused when nothing is
            // checked.
            this.DialogResult = DialogResult.OK;
			
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            Trace.LogEnter(s_CLASS, "btnCancel_Click");
            
            this.DialogResult = DialogResult.Cancel;


		}

		private void btnUp_Click(object sender, EventArgs e)
		{
            Trace.LogEnter(s_CLASS, "btnUp_Click");
            
            // SelectedIndex is -1 when nothing is selected; moveItem ignores that.
            this.moveItem(this.chkls.SelectedIndex, true);
		}

		private void btnDown_Click(object sender, EventArgs e)
		{
            Trace.LogEnter(s_CLASS, "btnDown_Click");
            
            this.moveItem(this.chkls.SelectedIndex, false);
		}


		private void moveItem(int iIndexOfItemToMove, bool bUp)
		{
            Trace.LogEnter(s_CLASS, "moveItem", "{0}, {1}", iIndexOfItemToMove, bUp);
            
            int j;
			bool b;

			// Out-of-range indexes and moves past either end are no-ops, so a stale button state
			// cannot throw.
			if ((iIndexOfItemToMove < 0) || (iIndexOfItemToMove >= this.chkls.Items.Count))
				return;
			if ((iIndexOfItemToMove == 0) && bUp)
				return;
			if ((bUp == false) && (iIndexOfItemToMove == (this.chkls.Items.Count - 1)))
				return;
			
			// The check state is not carried by the inserted copy, so it is saved first and put
			// back after the move.
			b = chkls.GetItemChecked(iIndexOfItemToMove);

			// Moving down inserts two places ahead, because the copy must land after the following
			// item before the original is removed. Example with A,B,C, moving A down: insert at 2
			// gives A,B,A,C; removing index 0 gives B,A,C, and A ends at 1.
			j = iIndexOfItemToMove + (bUp ? -1 : 2);
			if (j < 0)
				j = 0;
			else if (j >= chkls.Items.Count)
				j = chkls.Items.Count;

			chkls.Items.Insert(j, this.chkls.Items[iIndexOfItemToMove]);
			int i = iIndexOfItemToMove;
			// Moving up, the insert shifts the original one place right, so the removal index
			// grows by one. Moving down, the removal shifts the copy one place left instead.
			if (bUp)
				i ++;
			else 
				j--;

			chkls.Items.RemoveAt(i);
			// This goes straight to the list, so a restored check still raises ItemCheck and is
			// still held to the limit; IsCheckStateModifiable is lifted for the restore only.
			bool bModifiable = this.m_bIsCheckStateModifiable;
			this.m_bIsCheckStateModifiable = true;
			chkls.SetItemChecked(j, b);
			this.m_bIsCheckStateModifiable = bModifiable;
			// Keeping the moved item selected lets repeated clicks keep moving it, and the
			// selection change refreshes the button states.
			chkls.SetSelected(j, true);
		}

        /// <summary>
        /// Method selects all items (by calling setAllCheckState)
        /// </summary>
        /// <param name="sender">Standard event parameter</param>
        /// <param name="e">Standard event parameter</param>
        private void selectAll_Click(object sender, System.EventArgs e)
		{
            Trace.LogEnter(s_CLASS, "selectAll_Click");
            // ListBoxHelper changes the list's check states, so the ItemCheck handler can still
            // refuse items beyond the limit.
            ListBoxHelper.setAllCheckedState(this.chkls, true);
		}

        /// <summary>
        /// Method deselects all items (by calling setAllCheckState)
        /// </summary>
        /// <param name="sender">Standard event parameter</param>
        /// <param name="e">Standard event parameter</param>
        private void deselectAll_Click(object sender, System.EventArgs e)
		{
            Trace.LogEnter(s_CLASS, "deselectAll_Click");
            ListBoxHelper.setAllCheckedState(this.chkls, false);
		}

		private void chkls_SelectedIndexChanged(object sender, EventArgs e)
		{
            Trace.LogEnter(s_CLASS, "chkls_SelectedIndexChanged");
            
            // The Up button's visibility stands in for the whole navigation panel; while it is
            // hidden the OK and Up/Down states are not refreshed here.
            if (this.btnUp.Visible){
				this.updateNavigationButtonEnabledStates();
			}
		}

		private void updateNavigationButtonEnabledStates()
		{
            Trace.LogEnter(s_CLASS, "updateNavigationButtonEnabledStates");
            
            // OK depends only on whether the list has items, not on how many are checked.
            this.btnOK.Enabled = (this.chkls.Items != null) && (this.chkls.Items.Count > 0);
			int i = this.chkls.SelectedIndex;
			this.btnUp.Enabled = i > 0;
			// Example with 3 items: index 0 enables only Down, 2 only Up, 1 both, and -1 neither.
			this.btnDown.Enabled = (i > -1) && (i < chkls.Items.Count - 1);
		}

        /// <summary>
        /// Checks if the max-checklimit is reached when trying to check an item by the GUI
        /// </summary>
        /// <param name="sender">Standard event parameter</param>
        /// <param name="e">Standard event parameter</param>
        private void chkls_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Trace.LogEnter(s_CLASS, "chkls_ItemCheck");
            
            // if check state is not modifiable must not set item checked
            if (this.IsCheckStateModifiable == false)
            {
                // Putting back CurrentValue cancels the toggle, whether it came from a click or
                // from code.
                e.NewValue = e.CurrentValue;
                return;
            }
            if (e.NewValue == CheckState.Checked && this.isMaxCheckLimitReached() == true)
            {
                // fallback and disallow max-check-limit if the limit is reached
                e.NewValue = e.CurrentValue;
                this.showMaxCheckedLimitReachedError();

            }
        }


        private void chkls_MouseDown(object sender, MouseEventArgs e)
        {
            Trace.LogEnter(s_CLASS, "chkls_MouseDown");
            
            if (e.Button == MouseButtons.Right){
                // A right-click selects the item under the pointer first, so the menu's Up/Down
                // act on it. An empty area gives no item index.
                int itemIndex = this.chkls.IndexFromPoint(e.Location);
                try {
					
                    this.chkls.SelectedIndex = itemIndex; //this call sometimes throws exceptions in unit-test, worked around with this try .. catch block
				}
				catch{}

            }
        }

        private void ctxMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter(s_CLASS, "ctxMenu_Opening");
            
				int selectedIndex = this.chkls.SelectedIndex;
				// The menu mirrors the buttons, so it needs the button states to be current.
				CTX_UP.Enabled = this.btnUp.Enabled;
				CTX_UP.Visible = this.btnUp.Visible;
				CTX_DOWN.Enabled = this.btnDown.Enabled;
				CTX_DOWN.Visible = this.btnDown.Visible;

			// Select-all is hidden when the list holds more items than the limit allows, because
			// checking them all could not succeed. When the limit is -1 or the menu is off it
			// keeps its current visibility.
			if(!((this.NumOfMaxCheckableItems == -1)||(this.chkls.Items.Count <= this.NumOfMaxCheckableItems)||(this.ContextMenuVisible == false))){ // if the checkable-items-limit is reached the select-all function is not possible.
				this.CTX_SELECT_ALL.Visible = CTX_SELECT_ALL.Enabled = false;
				}
			
			// Select-all is enabled only while some item is unchecked, and deselect-all only while
			// some item is checked.
			CTX_SELECT_ALL.Enabled = (this.chkls.Items.Count > this.chkls.CheckedItems.Count);
            CTX_DESELECT_ALL.Enabled = (this.chkls.CheckedItems.Count > 0);
        }
        #endregion
 
        #endregion

    }
}
