/*
 * A modal dialog that edits an ISchedule in place: its start and end dates, a daily or weekly
 * recurrence interval, and either one fixed run time per day or a repeating run within a time
 * range. The constructor snapshots the schedule's current values, binds the unit combo and the day
 * checklist to enum value lists, moves dates the pickers cannot show to today, and then copies the
 * schedule into the controls. OK validates the controls and, when they pass, writes them back
 * through ControlsToObject; on a failure it sets DialogResult to None so the dialog stays open.
 * Cancel puts the snapshot values back. ScheduleText describes the current control state, not the
 * stored schedule.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval;
using Infragistics.Win;
using Infragistics.Win.Misc;


namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    /// <summary>
    /// Works directly on the ISchedule passed to the constructor, so the caller's object itself is
    /// changed, both by OK and by the date clamping done while the form is built.
    /// </summary>
    public class FrmScheduleEditor : FrmBase
    {
        /// <summary>
        /// The order matters. The snapshot is taken before CheckScheduleDuration can overwrite the
        /// dates, so Cancel can restore the caller's values. BindComponent must run before
        /// ObjectToControls, because the combo needs a data source before its Value is set and the
        /// checklist needs its day items before SelectedScheduleDays can tick them.
        /// </summary>
        public FrmScheduleEditor(ISchedule schedule)
        {
            Trace.LogEnter("FrmScheduleEditor", "FrmScheduleEditor");
            this.InitializeComponent();
            var resources = new ComponentResourceManager(typeof(FrmScheduleEditor));

            this.MinimumSize = new Size(634, 426);
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // The designer checks radTypeDaily before it wires the CheckedChanged handler, so that
            // handler has not run yet; the weekly panel is disabled here to match the daily
            // default.
            this.panWeeklyFreq.Enabled = false;

            this.cmbEveryTimeType.SelectedIndex = 0;

            // Store originals
            this._originalExecutionDateTime = schedule.LastExecutionDateTime;
            this._originalNextScheduledDateTime = schedule.NextScheduledDateTime;

            this._originalScheduleStartDate = schedule.ScheduleStartDate;
            this._originalScheduleEndDate = schedule.ScheduleEnd.EndDate;
            this._originalScheduleEndIsInfinite = schedule.ScheduleEnd.IsInfinite;

            // Store original interval
            if (schedule.ScheduleInterval != null)
            {
                // Any interval type other than Daily is taken as weekly and cast to
                // WeeklySchedule.
                if (schedule.ScheduleInterval.ScheduleIntervalType == ScheduleIntervalType.Daily)
                {
                    // The recurrence interval is copied into a new DailySchedule, so the snapshot
                    // is a separate object from the schedule's live interval.
                    this._originalDailySchedule = new DailySchedule();
                    this._originalDailySchedule.RecurranceInterval = schedule.ScheduleInterval.RecurranceInterval;
                }
                else
                {
                    this._originalWeeklySchedule = new WeeklySchedule(((WeeklySchedule) schedule.ScheduleInterval).ScheduledDays);
                    this._originalWeeklySchedule.RecurranceInterval = schedule.ScheduleInterval.RecurranceInterval;
                }
            }

            // Store original daily frequency
            if (schedule.DailyFrequency != null)
            {
                // Any frequency type other than Fixed is taken as a time range and copied field by
                // field into a new object.
                if (schedule.DailyFrequency.DailyFrequencyType == DailyFrequencyType.Fixed)
                    this._originalFixedDailyFrequency = new FixedTimeDailyFrequency(((FixedTimeDailyFrequency) schedule.DailyFrequency).FixedRunTime);
                else
                {
                    this._originalTimeRangeDailyFrequency = new TimeRangeDailyFrequency();
                    this._originalTimeRangeDailyFrequency.Frequency = ((TimeRangeDailyFrequency) schedule.DailyFrequency).Frequency;
                    this._originalTimeRangeDailyFrequency.FrequencyType = ((TimeRangeDailyFrequency) schedule.DailyFrequency).FrequencyType;
                    this._originalTimeRangeDailyFrequency.RangeStartTime = ((TimeRangeDailyFrequency) schedule.DailyFrequency).RangeStartTime;
                    this._originalTimeRangeDailyFrequency.RangeEndTime = ((TimeRangeDailyFrequency) schedule.DailyFrequency).RangeEndTime;
                }
            }

            this.m_schedule = schedule;
            this.BindComponent();
            // A date outside a picker's MinDate..MaxDate range would make the assignment in
            // ObjectToControls throw, so this step must come first.
            this.CheckScheduleDuration();

            this.ObjectToControls();

            this.HelpID = (int)HelpId.ScheduleEditor;
        }

        /// <summary>
        /// Built only from the controls, so it reflects edits that have not been saved. For a daily
        /// value of 3 the text is ScheduleEvery, then "3. " and ScheduleDays; for a value of 1 it
        /// is ScheduleEvery followed by the singular ScheduleDay, with no number.
        /// </summary>
        public string ScheduleText
        {
            get
            {
                string scheduleText = string.Empty;

                if (this.radTypeDaily.Checked)
                {
                    scheduleText += Enterprise.RouterAdmin.Properties.RouterStrings.ScheduleEvery + " ";
                    scheduleText += this.nupdFreqDailyValue.Value > 1 ? this.nupdFreqDailyValue.Value.ToString()
                                                                            + ". " + Enterprise.RouterAdmin.Properties.RouterStrings.ScheduleDays + ", "
                                                                            : Enterprise.RouterAdmin.Properties.RouterStrings.ScheduleDay + ", ";
                }
                else if (this.radTypeWeekly.Checked)
                {
                    scheduleText += Enterprise.RouterAdmin.Properties.RouterStrings.ScheduleEvery + " ";
                    // A weekly value of 1 adds no count at all. The list of checked day names
                    // follows directly after ScheduleEvery.
                    if (this.nupdFreqWeeklyValue.Value > 1)
                        scheduleText += this.nupdFreqWeeklyValue.Value.ToString()
                                        + ". " + Enterprise.RouterAdmin.Properties.RouterStrings.ScheduleWeeks + " ";

                    var selectedDays = this.SelectedScheduleDays;
                    var scheduleDaysList = RouterAdminHelper.ListEnumValues(typeof(ScheduleDays), false);
                    // The first enum entry is removed before matching. Any entry whose id is 0
                    // would pass the mask test below for every selection.
                    scheduleDaysList.RemoveAt(0);

                    foreach (EnumValue d in scheduleDaysList)
                    {
                        // Example: with selectedDays 5, an id of 4 gives 4 & 5 = 4 and is listed,
                        // while an id of 2 gives 0 and is skipped.
                        if ((d.Value.Id & (int)selectedDays) == d.Value.Id)
                            scheduleText += d.Text + ", ";
                    }
                }
                
                if (this.radDailyOnce.Checked)
                {
                    scheduleText += Enterprise.RouterAdmin.Properties.RouterStrings.ScheduleAtTime + " "
                                    + this.datOneTimeDailyOccurenceTime.Value.ToShortTimeString();
                }
                else if (this.radDailyEvery.Checked)
                {
                    // Lower-cased because here the word falls in the middle of the sentence, after
                    // the interval text.
                    scheduleText += Enterprise.RouterAdmin.Properties.RouterStrings.ScheduleEvery.ToLower() + " "
                                    + this.nupdEveryValue.Value.ToString() + " ";
                    // Id 0 is read as hours and any other id as minutes. This is the same mapping
                    // BindComponent uses for the combo index.
                    scheduleText += ((ExecId)this.cmbEveryTimeType.SelectedItem.DataValue).Id == 0 ? Enterprise.RouterAdmin.Properties.RouterStrings.TimeRangeFrequencyType_Hour : Enterprise.RouterAdmin.Properties.RouterStrings.TimeRangeFrequencyType_Minute;

                    // ScheduleFromTo is a format string that takes the range start and end times
                    // as its two arguments.
                    scheduleText += " " + string.Format(Enterprise.RouterAdmin.Properties.RouterStrings.ScheduleFromTo
                                                   , this.datTimeRangeStart.Value.ToShortTimeString()
                                                   , this.datTimeRangeEnd.Value.ToShortTimeString());
                }

                return scheduleText;
            }
        }

        /// <summary>
        /// Puts the controls back to their defaults without touching m_schedule. The stored
        /// schedule changes only if OK is later pressed.
        /// </summary>
        public void ResetControls()
        {
            Trace.LogEnter("FrmScheduleEditor", "ResetControls");
            this.radTypeDaily.Checked = true;

            // Only EnumValue items are unchecked; any other kind of item is left as it is.
            for (var i = 0; i < this.chklbWeeklyDays.Items.Count; i++)
            {
                if (this.chklbWeeklyDays.Items[i] is EnumValue)
                    this.chklbWeeklyDays.SetItemChecked(i, false);
            }

            this.nupdFreqDailyValue.Value = 1;
            this.nupdFreqWeeklyValue.Value = 1;

            // Setting this fires radDailyEvery_CheckedChanged, which enables the range controls
            // and disables the one-time picker.
            this.radDailyEvery.Checked = true;
            this.datOneTimeDailyOccurenceTime.Value = DateTime.Now;
            this.datTimeRangeStart.Value = DateTime.Now.Date;
            // Midnight today minus one second gives 23:59:59 on the previous day. Only the time of
            // day is used later, so the default range covers the whole day, 00:00:00 to 23:59:59.
            this.datTimeRangeEnd.Value = DateTime.Now.Date.AddSeconds(-1);
            this.nupdEveryValue.Value = 1;
            this.cmbEveryTimeType.SelectedIndex = 0;

            this.datDurStartDate.Value = DateTime.Now;
            this.datDurEndDate.Value = DateTime.Now;
            // Checking radDurNoEndDate unchecks radDurEndDate, and its handler then disables the
            // end date picker.
            this.radDurNoEndDate.Checked = true;
        }

        /// <summary>
        /// DateTimePicker throws when its Value is set outside MinDate..MaxDate. Any stored date
        /// outside that range is replaced by today before it reaches a picker. This writes to
        /// m_schedule; btnCancel_Click restores both dates from the snapshot.
        /// </summary>
        private void CheckScheduleDuration()
        {
            Trace.LogEnter("FrmScheduleEditor", "CheckScheduleDuration");
            if (this.datDurStartDate.MinDate > this.m_schedule.ScheduleStartDate
               || this.datDurStartDate.MaxDate < this.m_schedule.ScheduleStartDate)
            {
                // Example: a start date of DateTime.MinValue lies below the picker's minimum and
                // becomes today.
                this.m_schedule.ScheduleStartDate = DateTime.Today;
            }

            if (this.datDurEndDate.MinDate > this.m_schedule.ScheduleEnd.EndDate
                || this.datDurEndDate.MaxDate < this.m_schedule.ScheduleEnd.EndDate)
            {
                this.m_schedule.ScheduleEnd.EndDate = DateTime.Today;
            }
        }

        /// <summary>
        /// Builds the flag value by adding the ids of the checked items. With distinct bit ids,
        /// adding gives the same result as OR: ids 1 and 4 checked give 5.
        /// </summary>
        private ScheduleDays SelectedScheduleDays
        {
            get
            {
                var days = 0;
                foreach (EnumValue e in chklbWeeklyDays.CheckedItems)
                    days += e.Value.Id;
                return (ScheduleDays)days;
            }
            set
            {
                // The setter ticks each EnumValue item whose id bits are all present in the value
                // and unticks the rest.
                var scheduleDays = (int) value;

                for (var i = 0; i < chklbWeeklyDays.Items.Count; i++)
                {
                    var day = chklbWeeklyDays.Items[i] as EnumValue;
                    if (day != null)
                        chklbWeeklyDays.SetItemChecked(i, (day.Value.Id & scheduleDays) == day.Value.Id);
                }
            }
        }

        /// <summary>
        /// Gives the unit combo and the day checklist their item lists. It must run before any code
        /// reads or sets their values.
        /// </summary>
        private void BindComponent()
        {
            Trace.LogEnter("FrmScheduleEditor", "BindComponent");
            this.cmbEveryTimeType.DataSource = RouterAdminHelper.ListEnumValues(typeof(TimeRangeFrequencyType), false);
            this.cmbEveryTimeType.DisplayMember = "Text";
            this.cmbEveryTimeType.ValueMember = "Value";

            var m_timeRangeDailyFrequency = m_schedule.DailyFrequency as TimeRangeDailyFrequency;
            if (m_timeRangeDailyFrequency != null)
                this.cmbEveryTimeType.SelectedIndex = m_timeRangeDailyFrequency.FrequencyType == TimeRangeFrequencyType.Hour ? 0 : 1;
            else
            {
                // With no time-range frequency stored, the combo defaults to hours.
                this.cmbEveryTimeType.SelectedIndex = 0;
            }

            EnumValueCollection scheduleDaysList = RouterAdminHelper.ListEnumValues(typeof(ScheduleDays), false);
            // Drops the id 0 entry before the list is bound, so it cannot be ticked in the
            // checklist.
            scheduleDaysList.Remove(new ExecId(0));
            this.chklbWeeklyDays.DataSource = scheduleDaysList;
            this.chklbWeeklyDays.DisplayMember = "Text";
            this.chklbWeeklyDays.ValueMember = "Value";
        }

        /// <summary>
        /// Copies the stored schedule into the controls. A null interval or null frequency leaves
        /// its controls at their current defaults.
        /// </summary>
        private void ObjectToControls()
        {
            Trace.LogEnter("FrmScheduleEditor", "ObjectToControls");
            this.datDurStartDate.Value = this.m_schedule.ScheduleStartDate;
            this.datDurEndDate.Value = this.m_schedule.ScheduleEnd.EndDate;
            // Setting radDurNoEndDate to false does not check radDurEndDate by itself. The
            // designer default already has radDurEndDate checked.
            this.radDurNoEndDate.Checked = this.m_schedule.ScheduleEnd.IsInfinite;

            // Schedule interval
            if (this.m_schedule.ScheduleInterval != null)
            {
                switch (this.m_schedule.ScheduleInterval.ScheduleIntervalType)
                {
                    case ScheduleIntervalType.Daily:
                        {
                            this.radTypeDaily.Checked = true;
                            var dailyInterval = (DailySchedule)this.m_schedule.ScheduleInterval;
                            this.nupdFreqDailyValue.Value = (decimal)dailyInterval.RecurranceInterval;
                        }
                        break;
                    case ScheduleIntervalType.Weekly:
                        {
                            this.radTypeWeekly.Checked = true;
                            var weeklyInterval = (WeeklySchedule)this.m_schedule.ScheduleInterval;
                            this.nupdFreqWeeklyValue.Value = (decimal)weeklyInterval.RecurranceInterval;
                            // Must run after BindComponent has filled the checklist; otherwise
                            // there are no items to tick.
                            this.SelectedScheduleDays = weeklyInterval.ScheduledDays;
                        }
                        break;
                }
            }

            // Daily frequency
            if (this.m_schedule.DailyFrequency != null)
            {
                switch (this.m_schedule.DailyFrequency.DailyFrequencyType)
                {
                    case DailyFrequencyType.Fixed:
                        {
                            this.radDailyOnce.Checked = true;
                            var fixedFrequency = (FixedTimeDailyFrequency)this.m_schedule.DailyFrequency;
                            this.datOneTimeDailyOccurenceTime.Value = RouterAdminHelper.TimeFromTimeSpan(fixedFrequency.FixedRunTime);
                        }
                        break;
                    case DailyFrequencyType.TimeRange:
                        {
                            this.radDailyEvery.Checked = true;
                            var rangeFrequency = (TimeRangeDailyFrequency)this.m_schedule.DailyFrequency;
                            this.nupdEveryValue.Value = (decimal)rangeFrequency.Frequency;
                            // The combo value is matched through an ExecId built from the enum's
                            // integer value.
                            this.cmbEveryTimeType.Value = new ExecId((int)rangeFrequency.FrequencyType);
                            this.datTimeRangeStart.Value = RouterAdminHelper.TimeFromTimeSpan(rangeFrequency.RangeStartTime);
                            this.datTimeRangeEnd.Value = RouterAdminHelper.TimeFromTimeSpan(rangeFrequency.RangeEndTime);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes every control value into m_schedule. The interval and the frequency are each
        /// replaced with a new object, not changed in place. The method does no checking of its
        /// own; btnOK_Click validates before calling it.
        /// </summary>
        private void ControlsToObject()
        {
            Trace.LogEnter("FrmScheduleEditor", "ControlsToObject");
            this.m_schedule.ScheduleStartDate = this.datDurStartDate.Value;
            this.m_schedule.ScheduleEnd.EndDate = this.datDurEndDate.Value;
            this.m_schedule.ScheduleEnd.IsInfinite = this.radDurNoEndDate.Checked;

            // If neither type radio is checked, the stored interval is left untouched. The
            // frequency block below works the same way.
            if (this.radTypeDaily.Checked)
            {
                var temp = new DailySchedule();
                temp.RecurranceInterval = (int) this.nupdFreqDailyValue.Value;
                this.m_schedule.ScheduleInterval = temp;
            }
            else if (this.radTypeWeekly.Checked)
            {
                var temp = new WeeklySchedule(this.SelectedScheduleDays);
                temp.RecurranceInterval = (int)this.nupdFreqWeeklyValue.Value;
                this.m_schedule.ScheduleInterval = temp;
            }

            if (this.radDailyOnce.Checked)
            {
                this.m_schedule.DailyFrequency = new FixedTimeDailyFrequency(RouterAdminHelper.TimeSpanFromTime(this.datOneTimeDailyOccurenceTime.Value));
            }
            else if (radDailyEvery.Checked)
            {
                var df = new TimeRangeDailyFrequency();
                df.Frequency = (int)this.nupdEveryValue.Value;
                // The unit is taken from the ExecId id of the selected combo item, cast back to
                // TimeRangeFrequencyType.
                df.FrequencyType = (TimeRangeFrequencyType)((ExecId)this.cmbEveryTimeType.SelectedItem.DataValue).Id;
                df.RangeStartTime = RouterAdminHelper.TimeSpanFromTime(this.datTimeRangeStart.Value);
                df.RangeEndTime = RouterAdminHelper.TimeSpanFromTime(this.datTimeRangeEnd.Value);
                this.m_schedule.DailyFrequency = df;
            }
        }

        #region ===========================> EVENT HANDLERS AND HELPER FUNCTIONS
        /// <summary>
        /// Only one daily mode's inputs are editable at a time. The range panel and the one-time
        /// picker are toggled in opposite directions.
        /// </summary>
        private void radDailyEvery_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmScheduleEditor", "radDailyEvery_CheckedChanged");
            this.panDailyEveryControls.Enabled = this.radDailyEvery.Checked;
            this.datOneTimeDailyOccurenceTime.Enabled = !this.radDailyEvery.Checked;
        }

        /// <summary>
        /// Enables the panel for whichever interval type is selected and disables the other.
        /// </summary>
        private void radTypeDaily_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmScheduleEditor", "radTypeDaily_CheckedChanged");
            this.panDailyFreq.Enabled = this.radTypeDaily.Checked;
            this.panWeeklyFreq.Enabled = !this.radTypeDaily.Checked;
        }

        private void radDurEndDate_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmScheduleEditor", "radDurEndDate_CheckedChanged");
            this.datDurEndDate.Enabled = this.radDurEndDate.Checked;
        }

        private void FrmScheduleEditor_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmScheduleEditor", "FrmScheduleEditor_Load");
        }

        /// <summary>
        /// Limits the repeat count to less than one day of the chosen unit: 23 for hours, and 1439
        /// (24 × 60 − 1) for minutes.
        /// </summary>
        private void cmbEveryTimeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmScheduleEditor", "cmbEveryTimeType_SelectedIndexChanged");
            var selectedIndex = this.cmbEveryTimeType.SelectedIndex;

            // A selected index of −1, meaning nothing is selected, leaves the maximum unchanged.
            if (selectedIndex >= 0)
            {
                var selectedItem = this.cmbEveryTimeType.Items[selectedIndex];

				if (selectedItem != null)
				{
					var dataValue = selectedItem.DataValue as ExecId;

                    if (dataValue.Id == 0) // By Hours
                        nupdEveryValue.Maximum = 23;
                    else if (dataValue.Id == 1) // By Minutes
                        nupdEveryValue.Maximum = 1439;
				}
            }
        }

        /// <summary>
        /// btnOK is set to DialogResult.OK, so the form closes after this handler unless the catch
        /// resets DialogResult. All the checks run before any exception is thrown, so every invalid
        /// field shows its error icon at once.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmScheduleEditor", "btnOK_Click");
            try
            {
                this.errProvider.Clear();

                bool errFlag = false;

                // Check the end date
                if (radDurEndDate.Checked && datDurEndDate.Value < datDurStartDate.Value)
                {
                    errProvider.SetError(datDurEndDate, Enterprise.RouterAdmin.Properties.RouterStrings.ErrorScheduleInvalidEndDate);
                    errFlag = true;
                }

                // Check the time range
                if (radDailyEvery.Checked)
                {
                    // Only the times of day are compared, and equal times pass. Example: a range
                    // from 22:00 to 06:00 is rejected.
                    if (datTimeRangeEnd.Value.TimeOfDay < datTimeRangeStart.Value.TimeOfDay)
                    {
                        errProvider.SetError(datTimeRangeEnd, Enterprise.RouterAdmin.Properties.RouterStrings.ErrorScheduleInvalidTimeRange);
                        errFlag = true;
                    }
                }

                // Check days
                if (this.radTypeWeekly.Checked)
                {
					if (this.SelectedScheduleDays == ScheduleDays.None)
					{
                        errProvider.SetError(chklbWeeklyDays, Enterprise.RouterAdmin.Properties.RouterStrings.ErrorScheduleNoDaySelected);
                        errFlag = true;
					}
                }

                // Throws with an empty message. The catch calls ShowError only when
                // GetErrorMessage returns non-empty text, while failures thrown by
                // ControlsToObject still reach ShowError.
                if (errFlag)
                    throw new Exception(string.Empty);

                this.ControlsToObject();
            }
            catch (Exception ex)
            {
                // Setting None keeps the dialog open so the user can correct the fields.
                this.DialogResult = DialogResult.None;
                if (RouterAdminHelper.GetErrorMessage(ex) != string.Empty)
                    RouterAdminHelper.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Puts the snapshot values back into m_schedule. This also undoes the date clamping done
        /// in the constructor. A snapshot field that is null leaves the current value as it is. The
        /// snapshot objects themselves are assigned, not copies.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmScheduleEditor", "btnCancel_Click");
            m_schedule.ScheduleStartDate = this._originalScheduleStartDate;
            m_schedule.ScheduleEnd.EndDate = this._originalScheduleEndDate;
            m_schedule.ScheduleEnd.IsInfinite = this._originalScheduleEndIsInfinite;

            if (this._originalDailySchedule != null)
                m_schedule.ScheduleInterval = this._originalDailySchedule;

            if (this._originalWeeklySchedule != null)
                m_schedule.ScheduleInterval = this._originalWeeklySchedule;

            if (this._originalFixedDailyFrequency != null)
                m_schedule.DailyFrequency = this._originalFixedDailyFrequency;

            if (this._originalTimeRangeDailyFrequency != null)
                m_schedule.DailyFrequency = this._originalTimeRangeDailyFrequency;

            // Clears any error icons left over from an earlier OK attempt.
            this.errProvider.Clear();
        }
        #endregion

        /// <summary>
        /// Values taken from the schedule in the constructor. Of the interval pair, at most one is
        /// set, and likewise for the frequency pair, depending on the stored types.
        /// </summary>
        private DateTime _originalExecutionDateTime;
        private DateTime _originalNextScheduledDateTime;
        private DateTime _originalScheduleStartDate;
        private DateTime _originalScheduleEndDate;
        private bool _originalScheduleEndIsInfinite;
        private DailySchedule _originalDailySchedule;
        private WeeklySchedule _originalWeeklySchedule;
        private FixedTimeDailyFrequency _originalFixedDailyFrequency;
        private TimeRangeDailyFrequency _originalTimeRangeDailyFrequency;
        /// <summary>
        /// The schedule being edited. ObjectToControls reads it, and ControlsToObject,
        /// CheckScheduleDuration and btnCancel_Click write to it.
        /// </summary>
        private ISchedule m_schedule;

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container, which owns errProvider, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmScheduleEditor));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.chklbWeeklyDays = new System.Windows.Forms.CheckedListBox();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.btnOK = new Infragistics.Win.Misc.UltraButton();
			this.grpDailyFrequency = new Infragistics.Win.Misc.UltraGroupBox();
			this.panDailyEveryControls = new System.Windows.Forms.Panel();
			this.datTimeRangeEnd = new System.Windows.Forms.DateTimePicker();
			this.datTimeRangeStart = new System.Windows.Forms.DateTimePicker();
			this.nupdEveryValue = new System.Windows.Forms.NumericUpDown();
			this.lblTimeRangeEnd = new Infragistics.Win.Misc.UltraLabel();
			this.cmbEveryTimeType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblTimeRangeStart = new Infragistics.Win.Misc.UltraLabel();
			this.radDailyEvery = new System.Windows.Forms.RadioButton();
			this.datOneTimeDailyOccurenceTime = new System.Windows.Forms.DateTimePicker();
			this.radDailyOnce = new System.Windows.Forms.RadioButton();
			this.grpFrequencyType = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblFreqHorizSep = new Infragistics.Win.Misc.UltraLabel();
			this.panDailyFreq = new System.Windows.Forms.Panel();
			this.lblFreqDailyEvery = new Infragistics.Win.Misc.UltraLabel();
			this.lblFreqDailyDays = new Infragistics.Win.Misc.UltraLabel();
			this.nupdFreqDailyValue = new System.Windows.Forms.NumericUpDown();
			this.radTypeWeekly = new System.Windows.Forms.RadioButton();
			this.radTypeDaily = new System.Windows.Forms.RadioButton();
			this.panWeeklyFreq = new System.Windows.Forms.Panel();
			this.lblFreqWeeklyEvery = new Infragistics.Win.Misc.UltraLabel();
			this.lblFreqWeeklyWeeks = new Infragistics.Win.Misc.UltraLabel();
			this.nupdFreqWeeklyValue = new System.Windows.Forms.NumericUpDown();
			this.lblDurStartDate = new Infragistics.Win.Misc.UltraLabel();
			this.grpDuration = new Infragistics.Win.Misc.UltraGroupBox();
			this.datDurEndDate = new System.Windows.Forms.DateTimePicker();
			this.radDurNoEndDate = new System.Windows.Forms.RadioButton();
			this.radDurEndDate = new System.Windows.Forms.RadioButton();
			this.datDurStartDate = new System.Windows.Forms.DateTimePicker();
			this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grpDailyFrequency)).BeginInit();
			this.grpDailyFrequency.SuspendLayout();
			this.panDailyEveryControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupdEveryValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbEveryTimeType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpFrequencyType)).BeginInit();
			this.grpFrequencyType.SuspendLayout();
			this.panDailyFreq.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupdFreqDailyValue)).BeginInit();
			this.panWeeklyFreq.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupdFreqWeeklyValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpDuration)).BeginInit();
			this.grpDuration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// chklbWeeklyDays
			// 
			this.chklbWeeklyDays.CheckOnClick = true;
			this.chklbWeeklyDays.FormattingEnabled = true;
			resources.ApplyResources(this.chklbWeeklyDays, "chklbWeeklyDays");
			this.chklbWeeklyDays.MultiColumn = true;
			this.chklbWeeklyDays.Name = "chklbWeeklyDays";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// grpDailyFrequency
			// 
			resources.ApplyResources(this.grpDailyFrequency, "grpDailyFrequency");
			this.grpDailyFrequency.Controls.Add(this.panDailyEveryControls);
			this.grpDailyFrequency.Controls.Add(this.radDailyEvery);
			this.grpDailyFrequency.Controls.Add(this.datOneTimeDailyOccurenceTime);
			this.grpDailyFrequency.Controls.Add(this.radDailyOnce);
			this.grpDailyFrequency.Name = "grpDailyFrequency";
			this.grpDailyFrequency.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// panDailyEveryControls
			// 
			this.panDailyEveryControls.BackColor = System.Drawing.Color.Transparent;
			this.panDailyEveryControls.Controls.Add(this.datTimeRangeEnd);
			this.panDailyEveryControls.Controls.Add(this.datTimeRangeStart);
			this.panDailyEveryControls.Controls.Add(this.nupdEveryValue);
			this.panDailyEveryControls.Controls.Add(this.lblTimeRangeEnd);
			this.panDailyEveryControls.Controls.Add(this.cmbEveryTimeType);
			this.panDailyEveryControls.Controls.Add(this.lblTimeRangeStart);
			resources.ApplyResources(this.panDailyEveryControls, "panDailyEveryControls");
			this.panDailyEveryControls.Name = "panDailyEveryControls";
			// 
			// datTimeRangeEnd
			// 
			this.datTimeRangeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			resources.ApplyResources(this.datTimeRangeEnd, "datTimeRangeEnd");
			this.datTimeRangeEnd.Name = "datTimeRangeEnd";
			this.datTimeRangeEnd.ShowUpDown = true;
			this.datTimeRangeEnd.Value = new System.DateTime(2007, 1, 1, 23, 59, 59, 0);
			// 
			// datTimeRangeStart
			// 
			this.datTimeRangeStart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			resources.ApplyResources(this.datTimeRangeStart, "datTimeRangeStart");
			this.datTimeRangeStart.Name = "datTimeRangeStart";
			this.datTimeRangeStart.ShowUpDown = true;
			this.datTimeRangeStart.Value = new System.DateTime(2007, 7, 25, 0, 0, 0, 0);
			// 
			// nupdEveryValue
			// 
			resources.ApplyResources(this.nupdEveryValue, "nupdEveryValue");
			this.nupdEveryValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nupdEveryValue.Name = "nupdEveryValue";
			this.nupdEveryValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lblTimeRangeEnd
			// 
			resources.ApplyResources(this.lblTimeRangeEnd, "lblTimeRangeEnd");
			this.lblTimeRangeEnd.Name = "lblTimeRangeEnd";
			// 
			// cmbEveryTimeType
			// 
			this.cmbEveryTimeType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbEveryTimeType, "cmbEveryTimeType");
			this.cmbEveryTimeType.Name = "cmbEveryTimeType";
			this.cmbEveryTimeType.SyncWithCurrencyManager = false;
			this.cmbEveryTimeType.SelectionChanged += new System.EventHandler(this.cmbEveryTimeType_SelectedIndexChanged);
			// 
			// lblTimeRangeStart
			// 
			resources.ApplyResources(this.lblTimeRangeStart, "lblTimeRangeStart");
			this.lblTimeRangeStart.Name = "lblTimeRangeStart";
			// 
			// radDailyEvery
			// 
			resources.ApplyResources(this.radDailyEvery, "radDailyEvery");
			this.radDailyEvery.BackColor = System.Drawing.Color.Transparent;
			this.radDailyEvery.Checked = true;
			this.radDailyEvery.Name = "radDailyEvery";
			this.radDailyEvery.TabStop = true;
			this.radDailyEvery.UseVisualStyleBackColor = false;
			this.radDailyEvery.CheckedChanged += new System.EventHandler(this.radDailyEvery_CheckedChanged);
			// 
			// datOneTimeDailyOccurenceTime
			// 
			resources.ApplyResources(this.datOneTimeDailyOccurenceTime, "datOneTimeDailyOccurenceTime");
			this.datOneTimeDailyOccurenceTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.datOneTimeDailyOccurenceTime.Name = "datOneTimeDailyOccurenceTime";
			this.datOneTimeDailyOccurenceTime.ShowUpDown = true;
			// 
			// radDailyOnce
			// 
			resources.ApplyResources(this.radDailyOnce, "radDailyOnce");
			this.radDailyOnce.BackColor = System.Drawing.Color.Transparent;
			this.radDailyOnce.Name = "radDailyOnce";
			this.radDailyOnce.UseVisualStyleBackColor = false;
			// 
			// grpFrequencyType
			// 
			resources.ApplyResources(this.grpFrequencyType, "grpFrequencyType");
			this.grpFrequencyType.Controls.Add(this.lblFreqHorizSep);
			this.grpFrequencyType.Controls.Add(this.panDailyFreq);
			this.grpFrequencyType.Controls.Add(this.radTypeWeekly);
			this.grpFrequencyType.Controls.Add(this.radTypeDaily);
			this.grpFrequencyType.Controls.Add(this.panWeeklyFreq);
			this.grpFrequencyType.Name = "grpFrequencyType";
			this.grpFrequencyType.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// lblFreqHorizSep
			// 
			resources.ApplyResources(this.lblFreqHorizSep, "lblFreqHorizSep");
			this.lblFreqHorizSep.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Etched;
			this.lblFreqHorizSep.Name = "lblFreqHorizSep";
			// 
			// panDailyFreq
			// 
			this.panDailyFreq.BackColor = System.Drawing.Color.Transparent;
			this.panDailyFreq.Controls.Add(this.lblFreqDailyEvery);
			this.panDailyFreq.Controls.Add(this.lblFreqDailyDays);
			this.panDailyFreq.Controls.Add(this.nupdFreqDailyValue);
			resources.ApplyResources(this.panDailyFreq, "panDailyFreq");
			this.panDailyFreq.Name = "panDailyFreq";
			// 
			// lblFreqDailyEvery
			// 
			resources.ApplyResources(this.lblFreqDailyEvery, "lblFreqDailyEvery");
			this.lblFreqDailyEvery.Name = "lblFreqDailyEvery";
			// 
			// lblFreqDailyDays
			// 
			resources.ApplyResources(this.lblFreqDailyDays, "lblFreqDailyDays");
			this.lblFreqDailyDays.Name = "lblFreqDailyDays";
			// 
			// nupdFreqDailyValue
			// 
			resources.ApplyResources(this.nupdFreqDailyValue, "nupdFreqDailyValue");
			this.nupdFreqDailyValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nupdFreqDailyValue.Name = "nupdFreqDailyValue";
			this.nupdFreqDailyValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// radTypeWeekly
			// 
			resources.ApplyResources(this.radTypeWeekly, "radTypeWeekly");
			this.radTypeWeekly.BackColor = System.Drawing.Color.Transparent;
			this.radTypeWeekly.Name = "radTypeWeekly";
			this.radTypeWeekly.UseVisualStyleBackColor = false;
			// 
			// radTypeDaily
			// 
			resources.ApplyResources(this.radTypeDaily, "radTypeDaily");
			this.radTypeDaily.BackColor = System.Drawing.Color.Transparent;
			this.radTypeDaily.Checked = true;
			this.radTypeDaily.Name = "radTypeDaily";
			this.radTypeDaily.TabStop = true;
			this.radTypeDaily.UseVisualStyleBackColor = false;
			this.radTypeDaily.CheckedChanged += new System.EventHandler(this.radTypeDaily_CheckedChanged);
			// 
			// panWeeklyFreq
			// 
			this.panWeeklyFreq.BackColor = System.Drawing.Color.Transparent;
			this.panWeeklyFreq.Controls.Add(this.lblFreqWeeklyEvery);
			this.panWeeklyFreq.Controls.Add(this.lblFreqWeeklyWeeks);
			this.panWeeklyFreq.Controls.Add(this.nupdFreqWeeklyValue);
			this.panWeeklyFreq.Controls.Add(this.chklbWeeklyDays);
			resources.ApplyResources(this.panWeeklyFreq, "panWeeklyFreq");
			this.panWeeklyFreq.Name = "panWeeklyFreq";
			// 
			// lblFreqWeeklyEvery
			// 
			resources.ApplyResources(this.lblFreqWeeklyEvery, "lblFreqWeeklyEvery");
			this.lblFreqWeeklyEvery.Name = "lblFreqWeeklyEvery";
			// 
			// lblFreqWeeklyWeeks
			// 
			resources.ApplyResources(this.lblFreqWeeklyWeeks, "lblFreqWeeklyWeeks");
			this.lblFreqWeeklyWeeks.Name = "lblFreqWeeklyWeeks";
			// 
			// nupdFreqWeeklyValue
			// 
			resources.ApplyResources(this.nupdFreqWeeklyValue, "nupdFreqWeeklyValue");
			this.nupdFreqWeeklyValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nupdFreqWeeklyValue.Name = "nupdFreqWeeklyValue";
			this.nupdFreqWeeklyValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lblDurStartDate
			// 
			appearance1.BackColor = System.Drawing.Color.Transparent;
			this.lblDurStartDate.Appearance = appearance1;
			resources.ApplyResources(this.lblDurStartDate, "lblDurStartDate");
			this.lblDurStartDate.Name = "lblDurStartDate";
			// 
			// grpDuration
			// 
			resources.ApplyResources(this.grpDuration, "grpDuration");
			this.grpDuration.Controls.Add(this.datDurEndDate);
			this.grpDuration.Controls.Add(this.radDurNoEndDate);
			this.grpDuration.Controls.Add(this.radDurEndDate);
			this.grpDuration.Controls.Add(this.lblDurStartDate);
			this.grpDuration.Controls.Add(this.datDurStartDate);
			this.grpDuration.Name = "grpDuration";
			this.grpDuration.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// datDurEndDate
			// 
			this.datDurEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			resources.ApplyResources(this.datDurEndDate, "datDurEndDate");
			this.datDurEndDate.Name = "datDurEndDate";
			this.datDurEndDate.ShowUpDown = true;
			// 
			// radDurNoEndDate
			// 
			resources.ApplyResources(this.radDurNoEndDate, "radDurNoEndDate");
			this.radDurNoEndDate.BackColor = System.Drawing.Color.Transparent;
			this.radDurNoEndDate.Name = "radDurNoEndDate";
			this.radDurNoEndDate.UseVisualStyleBackColor = false;
			// 
			// radDurEndDate
			// 
			resources.ApplyResources(this.radDurEndDate, "radDurEndDate");
			this.radDurEndDate.BackColor = System.Drawing.Color.Transparent;
			this.radDurEndDate.Checked = true;
			this.radDurEndDate.Name = "radDurEndDate";
			this.radDurEndDate.TabStop = true;
			this.radDurEndDate.UseVisualStyleBackColor = false;
			this.radDurEndDate.CheckedChanged += new System.EventHandler(this.radDurEndDate_CheckedChanged);
			// 
			// datDurStartDate
			// 
			this.datDurStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			resources.ApplyResources(this.datDurStartDate, "datDurStartDate");
			this.datDurStartDate.Name = "datDurStartDate";
			this.datDurStartDate.ShowUpDown = true;
			// 
			// errProvider
			// 
			this.errProvider.ContainerControl = this;
			// 
			// FrmScheduleEditor
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.grpDuration);
			this.Controls.Add(this.grpFrequencyType);
			this.Controls.Add(this.grpDailyFrequency);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmScheduleEditor";
			this.Load += new System.EventHandler(this.FrmScheduleEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.grpDailyFrequency)).EndInit();
			this.grpDailyFrequency.ResumeLayout(false);
			this.grpDailyFrequency.PerformLayout();
			this.panDailyEveryControls.ResumeLayout(false);
			this.panDailyEveryControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupdEveryValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbEveryTimeType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpFrequencyType)).EndInit();
			this.grpFrequencyType.ResumeLayout(false);
			this.grpFrequencyType.PerformLayout();
			this.panDailyFreq.ResumeLayout(false);
			this.panDailyFreq.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupdFreqDailyValue)).EndInit();
			this.panWeeklyFreq.ResumeLayout(false);
			this.panWeeklyFreq.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupdFreqWeeklyValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpDuration)).EndInit();
			this.grpDuration.ResumeLayout(false);
			this.grpDuration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

		/// <summary>
		/// Designer-created controls. The code above addresses them by these names, so renaming one
		/// here requires the same change in the handlers and the mapping methods.
		/// </summary>
		private System.Windows.Forms.CheckedListBox chklbWeeklyDays;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraButton btnOK;
		private Infragistics.Win.Misc.UltraGroupBox grpDailyFrequency;
		private Infragistics.Win.Misc.UltraGroupBox grpFrequencyType;
		private System.Windows.Forms.DateTimePicker datOneTimeDailyOccurenceTime;
		private System.Windows.Forms.RadioButton radDailyEvery;
		private System.Windows.Forms.RadioButton radDailyOnce;
		private System.Windows.Forms.NumericUpDown nupdEveryValue;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbEveryTimeType;
		private System.Windows.Forms.DateTimePicker datTimeRangeEnd;
		private System.Windows.Forms.DateTimePicker datTimeRangeStart;
		private Infragistics.Win.Misc.UltraLabel lblTimeRangeEnd;
		private Infragistics.Win.Misc.UltraLabel lblTimeRangeStart;
		private System.Windows.Forms.RadioButton radTypeWeekly;
		private System.Windows.Forms.RadioButton radTypeDaily;
		private System.Windows.Forms.Panel panDailyEveryControls;
		private Infragistics.Win.Misc.UltraLabel lblFreqDailyDays;
		private System.Windows.Forms.NumericUpDown nupdFreqDailyValue;
		private Infragistics.Win.Misc.UltraLabel lblDurStartDate;
		private System.Windows.Forms.Panel panWeeklyFreq;
		private Infragistics.Win.Misc.UltraLabel lblFreqWeeklyEvery;
		private Infragistics.Win.Misc.UltraLabel lblFreqWeeklyWeeks;
		private System.Windows.Forms.NumericUpDown nupdFreqWeeklyValue;
		private System.Windows.Forms.Panel panDailyFreq;
		private Infragistics.Win.Misc.UltraGroupBox grpDuration;
		private System.Windows.Forms.DateTimePicker datDurStartDate;
		private System.Windows.Forms.RadioButton radDurNoEndDate;
		private System.Windows.Forms.RadioButton radDurEndDate;
		private System.Windows.Forms.DateTimePicker datDurEndDate;
		private Infragistics.Win.Misc.UltraLabel lblFreqDailyEvery;
		private Infragistics.Win.Misc.UltraLabel lblFreqHorizSep;
		/// <summary>
		/// Shows the per-control validation messages set in btnOK_Click. It is cleared at the start
		/// of each OK attempt and on Cancel.
		/// </summary>
		private ErrorProvider errProvider;
	}
}
