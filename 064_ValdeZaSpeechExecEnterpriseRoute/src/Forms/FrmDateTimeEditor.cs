/*
 * A dialog that lets the user pick either a fixed date (or date and time) or a relative date, and
 * returns the choice through DateTimePropType. The caller sets DateTimePropType, and optionally
 * IsDateType, before showing the form. The setter checks one radio button and positions the combos
 * and the count. The getter reads them back after OK. A fixed choice comes back as a formatted
 * string and a relative choice as a RelativeDateTime. Whether a time part is shown and returned is
 * carried only by the picker's CustomFormat string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
using Infragistics.Win.Misc;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    /// <summary>
    /// Summary description for FrmDatetTimeEditor.
    /// </summary>
    public class FrmDateTimeEditor : FrmBase
    {
        //holds the handles to all controls which may be disabled as a result of other controls 
        //states. it helps to find out if the control participates in the corresponding enabled 
        //property so that the correct enabled state can be maintained. 
        private ControlAccessHelper     _controlAccessHelper;
        //----------------------------------------------------------------------------------------------------
        internal enum DateTimeType
        {
            Specific = 0,
            Relative = 1,
        }

        private System.Windows.Forms.RadioButton radRelative;
        private System.Windows.Forms.RadioButton radSpecific;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraGroupBox grpTime;
        private Infragistics.Win.Misc.UltraButton btnOK;
        /// <summary>
        /// Holds the number of minutes or hours for a relative interval; the designer sets both its
        /// Minimum and its starting Value to 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nupdTimeCount;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbTimeCountType;
        private System.Windows.Forms.ErrorProvider errProvider;
        /// <summary>
        /// Picker for a fixed value; its CustomFormat decides whether a time part is shown and
        /// returned, and IsDateType reads and writes that format.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpSpecific;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbRelativeType;
        private Infragistics.Win.Misc.UltraLabel lblRelativeExplanation;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        
        //----------------------------------------------------------------------------------------------------
        public FrmDateTimeEditor()
        {
            Trace.LogEnter("FrmDateTimeEditor", "FrmDateTimeEditor");
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // fill combo boxes
            //
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmDateTimeEditor));
            
            // Each item carries an ExecId whose Id is the enum value, which
            // EnableRelativeTypeRelatedControls reads back from the selected item; Specific comes
            // first, so index 0 means the interval form, as the DateTimePropType getter assumes.
            cmbRelativeType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        new Infragistics.Win.ValueListItem(new ExecId((int)RelativeDateType.Specific),resources.GetString("cmbRelativeType.Items")),
                        new Infragistics.Win.ValueListItem(new ExecId((int)RelativeDateType.Today), resources.GetString("cmbRelativeType.Items1"))});
			this.cmbTimeCountType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                        new Infragistics.Win.ValueListItem(new ExecId((int) RelativeSpecificTimeType.Minutes),  resources.GetString("cmbTimeCountType.Items")),
                       	new Infragistics.Win.ValueListItem(new ExecId((int) RelativeSpecificTimeType.Hours), resources.GetString("cmbTimeCountType.Items1"))});
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // Date and time is the default; setting IsDateType to true afterwards switches the
            // picker to date only.
            dtpSpecific.CustomFormat = DateHelper.SystemShortDateTimeFormat;
            FillControls();

            //
            // init controlAccessHelper
            //
            _controlAccessHelper = new ControlAccessHelper();
            // Pairs each radio button with the control that belongs to it; the relative combo's
            // EnabledChanged handler then updates the interval controls whenever that combo's
            // enabled state changes.
            _controlAccessHelper.AddCheckWatch((System.Windows.Forms.Control)radSpecific, (System.Windows.Forms.Control)dtpSpecific);
            _controlAccessHelper.AddCheckWatch((System.Windows.Forms.Control)radRelative, (System.Windows.Forms.Control)cmbRelativeType);

            this.HelpID = 11;
        }

        private void FillControls()
        {
            Trace.LogEnter("FrmDateTimeEditor", "FillControls");

            // Binds both combos to value lists built from their enums, showing each pair's Text
            // and keeping its Value.
            EnumValueCollection pairs = RouterAdminHelper.ListEnumValues(typeof(RelativeDateType), false);			
            
            cmbRelativeType.DataSource    = pairs;
            cmbRelativeType.DisplayMember = "Text";
            cmbRelativeType.ValueMember   = "Value";

            // fill the type for the relative time
            pairs = RouterAdminHelper.ListEnumValues(typeof(RelativeSpecificTimeType),false);
            
            cmbTimeCountType.DataSource    = pairs;
            cmbTimeCountType.DisplayMember = "Text";
            cmbTimeCountType.ValueMember   = "Value";
        }

        //----------------------------------------------------------------------------------------------------

        internal bool IsDateType
        {
            get
            {
                // True only when the format equals the system short date format exactly; any other
                // format counts as date and time.
                return dtpSpecific.CustomFormat == DateHelper.SystemShortDateFormat;
            }
            set
            {
                dtpSpecific.CustomFormat = (value == true)? DateHelper.SystemShortDateFormat : DateHelper.SystemShortDateTimeFormat;
            }
        }

        //----------------------------------------------------------------------------------------------------
        internal System.ICloneable DateTimePropType
        {
            get
            {
                // The fixed branch returns a string, which implements ICloneable, not a DateTime;
                // for example, with IsDateType true only the date part of dtpSpecific.Value is
                // formatted.
                if(radSpecific.Checked)
                {
                    if(IsDateType)
                    {
                        return DateHelper.dateTimeToDisplayedDateString(dtpSpecific.Value);
                    }
                    else
                    {
                        return DateHelper.dateTimeToDisplayedDateTimeString (dtpSpecific.Value);
                    }                                                           
                }
                else
                {
                    RelativeDateTime   returnDateTime = null;
                    // The selected index of each combo is cast straight to its enum, so the item
                    // order must match the enums' integer values for the getter and setter to
                    // round-trip.
                    if(cmbRelativeType.SelectedIndex == 0) // RelativeTime
                    {
                        // For example, a count of 3 with the second unit item selected gives an
                        // interval of 3 in unit (RelativeSpecificTimeType)1.
                        returnDateTime = new RelativeDateTime( new RelativeSpecificTimeInterval((int)nupdTimeCount.Value,
                                                                                                (RelativeSpecificTimeType)cmbTimeCountType.SelectedIndex, 
                                                                                                true));
                    }
                    else // LastChild
                    {
                        // Any other index, such as the Today entry, becomes a RelativeDateTime
                        // built from the enum value alone, with no count or unit.
                        returnDateTime = new RelativeDateTime((RelativeDateType)cmbRelativeType.SelectedIndex);
                    }
                    return returnDateTime;
                }
            }
            set
            {
                // A null value leaves the controls as they are, so the form keeps its designer
                // defaults: fixed value checked and a count of 1.
                if(value == null)
                {
                    return;
                }
                
                if(value is RelativeDateTime)
                {
                    radRelative.Checked = true;
                    RelativeDateTime option = value as RelativeDateTime;
                    // This is the inverse of the getter: the enum value is used directly as the
                    // combo index.
                    cmbRelativeType.SelectedIndex = (int)option.RelativeDateType;
                    if(option.RelativeDateType == RelativeDateType.Specific)
                    {
                        // NumericUpDown throws ArgumentOutOfRangeException if Interval is below
                        // its Minimum of 1 or above its Maximum.
                        nupdTimeCount.Value = option.SpecificTimeInterval.Interval;
                        cmbTimeCountType.SelectedIndex = (int)option.SpecificTimeInterval.SpecificTimeType;
                    }
                    else
                    {
                        // Resets the unit combo so the getter finds a valid index if the user
                        // later switches to the interval entry.
                        cmbTimeCountType.SelectedIndex = 0;
                    }

                }
                else
                {
                    radSpecific.Checked = true;
                    // Anything that is not a RelativeDateTime goes through Convert.ToDateTime, so
                    // a string is parsed with the current culture and a value that cannot be
                    // converted throws.
                    dtpSpecific.Value = Convert.ToDateTime(value);
                    cmbRelativeType.SelectedIndex = 0;
                    cmbTimeCountType.SelectedIndex = 0;
                }

            }
        }
        //----------------------------------------------------------------------------------------------------
        private void EnableRelativeTypeRelatedControls(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmDateTimeEditor", "EnableRelativeTypeRelatedControls");
            // Runs on both SelectionChanged and EnabledChanged; returning on -1 covers events
            // raised before any item is selected.
            if(cmbRelativeType.SelectedIndex==-1) // no selection yet
            {
                return;
            }
            
            Infragistics.Win.ValueListItem currentValueListItem=cmbRelativeType.Items[cmbRelativeType.SelectedIndex];
            if(currentValueListItem==null) // no selection yet
            {
                return;
            }
            
            ExecId currentRelativeType = currentValueListItem.DataValue as ExecId;
			                     
            // The combo must also be enabled, so disabling cmbRelativeType also disables the
            // count, the unit combo and the label; for example, selecting Today yields false.
            bool currRelativeTimeSelected = cmbRelativeType.Enabled && (currentRelativeType.Id == (int)RelativeDateType.Specific);
            nupdTimeCount.Enabled        = 
            cmbTimeCountType.Enabled     =
            lblRelativeExplanation.Enabled  =  currRelativeTimeSelected;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The access helper and the designer components are released only on explicit
            // disposal, before the base form cleans up.
            if( disposing )
            {
                if (_controlAccessHelper!=null)
                {
                    _controlAccessHelper.Dispose();
                }
            	if(components != null) 
            	{
            		components.Dispose();
            	}
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
#pragma warning disable 1591
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDateTimeEditor));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.grpTime = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblRelativeExplanation = new Infragistics.Win.Misc.UltraLabel();
            this.cmbRelativeType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.nupdTimeCount = new System.Windows.Forms.NumericUpDown();
            this.dtpSpecific = new System.Windows.Forms.DateTimePicker();
            this.cmbTimeCountType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.radRelative = new System.Windows.Forms.RadioButton();
            this.radSpecific = new System.Windows.Forms.RadioButton();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpTime)).BeginInit();
            this.grpTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRelativeType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdTimeCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTimeCountType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // 
            // grpTime
            // 
            resources.ApplyResources(this.grpTime, "grpTime");
            this.grpTime.Controls.Add(this.lblRelativeExplanation);
            this.grpTime.Controls.Add(this.cmbRelativeType);
            this.grpTime.Controls.Add(this.nupdTimeCount);
            this.grpTime.Controls.Add(this.dtpSpecific);
            this.grpTime.Controls.Add(this.cmbTimeCountType);
            this.grpTime.Controls.Add(this.radRelative);
            this.grpTime.Controls.Add(this.radSpecific);
            this.grpTime.Name = "grpTime";
            this.grpTime.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // lblRelativeExplanation
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.lblRelativeExplanation.Appearance = appearance1;
            resources.ApplyResources(this.lblRelativeExplanation, "lblRelativeExplanation");
            this.lblRelativeExplanation.Name = "lblRelativeExplanation";
            // 
            // cmbRelativeType
            // 
            this.cmbRelativeType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbRelativeType, "cmbRelativeType");
            this.cmbRelativeType.Name = "cmbRelativeType";
            this.cmbRelativeType.SyncWithCurrencyManager = false;
            this.cmbRelativeType.SelectionChanged += new System.EventHandler(this.EnableRelativeTypeRelatedControls);
            this.cmbRelativeType.EnabledChanged += new System.EventHandler(this.EnableRelativeTypeRelatedControls);
            // 
            // nupdTimeCount
            // 
            resources.ApplyResources(this.nupdTimeCount, "nupdTimeCount");
            this.nupdTimeCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupdTimeCount.Name = "nupdTimeCount";
            this.nupdTimeCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dtpSpecific
            // 
            this.dtpSpecific.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dtpSpecific, "dtpSpecific");
            this.dtpSpecific.Name = "dtpSpecific";
            this.dtpSpecific.Value = new System.DateTime(2007, 9, 4, 16, 38, 21, 817);
            // 
            // cmbTimeCountType
            // 
            this.cmbTimeCountType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbTimeCountType, "cmbTimeCountType");
            this.cmbTimeCountType.Name = "cmbTimeCountType";
            this.cmbTimeCountType.SyncWithCurrencyManager = false;
            // 
            // radRelative
            // 
            resources.ApplyResources(this.radRelative, "radRelative");
            this.radRelative.BackColor = System.Drawing.Color.Transparent;
            this.radRelative.Name = "radRelative";
            this.radRelative.UseVisualStyleBackColor = false;
            // 
            // radSpecific
            // 
            resources.ApplyResources(this.radSpecific, "radSpecific");
            this.radSpecific.BackColor = System.Drawing.Color.Transparent;
            this.radSpecific.Checked = true;
            this.radSpecific.Name = "radSpecific";
            this.radSpecific.TabStop = true;
            this.radSpecific.UseVisualStyleBackColor = false;
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FrmDateTimeEditor
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpTime);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmDateTimeEditor";
            ((System.ComponentModel.ISupportInitialize)(this.grpTime)).EndInit();
            this.grpTime.ResumeLayout(false);
            this.grpTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRelativeType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdTimeCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTimeCountType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);
        }
#pragma warning restore 1591
        #endregion
    }
}
