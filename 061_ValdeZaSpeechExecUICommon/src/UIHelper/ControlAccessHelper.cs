using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.UIHelper.Relations;
using ValdeZa.SpeechExec.UICommon.Controls;
using Infragistics.Win.UltraWinEditors;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// is to Contol the relationship among controls, when there is relationship with control, it assists them automatically.
    /// </summary>
    public class ControlAccessHelper : IDisposable
    {
        /// <summary>
        /// Starts at the enum's default value, so a new helper works standalone and evaluates each
        /// relation as soon as it is added.
        /// </summary>
        private SettingsWorkingStyleEnum m_workingStyle;
        /// <summary>
        /// Controls in this list are left out of new watches and are always disabled by the newer
        /// watch handlers, whatever the source state.
        /// </summary>
        private List<Control> m_LockedControls;
        /// <summary>
        /// Old-style relations keyed by each source control. One relation appears under every
        /// source it watches, so it is evaluated once per source event.
        /// </summary>
        private Dictionary<Control, List<RelationShip>> m_Relations;
        private ErrorProvider m_errProvider;

        /// <summary>
        /// Newer-style relations, kept apart from m_Relations so that Dispose can detach exactly
        /// the handlers AddWatch attached.
        /// </summary>
        private Dictionary<Control, List<CheckRelationship>> _dictCheckRelations = new Dictionary<Control, List<CheckRelationship>>();
        private Dictionary<Control, List<EnableRelationship>> _dictEnableRelations = new Dictionary<Control, List<EnableRelationship>>();

        public ControlAccessHelper()
        {
            m_LockedControls = new List<Control>();
            m_Relations = new Dictionary<Control, List<RelationShip>>();
        }

        /// <summary>
        /// May stay unset. SetError then does nothing, and watches still enable and disable
        /// controls but show no icon.
        /// </summary>
        internal ErrorProvider ErrorProvider
        {
            set { m_errProvider = value; }
        }

        /// <summary>
        /// Working style. If working style is group style, should manually call <see cref="RelationShip.Evaluate"/> 
        /// to evaluate the control. Default value is SettingsWorkingStyleEnum.USER.
        /// </summary>
        public SettingsWorkingStyleEnum WorkingStyle
        {
            set 
            {
                // Leaving standalone enables every old-style destination, because evaluation stops
                // and the group caller must call Evaluate itself.
                if (m_workingStyle == SettingsWorkingStyleEnum.USER && value != SettingsWorkingStyleEnum.USER)
                {
                    foreach (List<RelationShip> relations in m_Relations.Values)
                    {
                        foreach (RelationShip relation in relations)
                        {
                            relation.EnableAll();
                        }
                    }
                }
                else if (m_workingStyle != SettingsWorkingStyleEnum.USER && value == SettingsWorkingStyleEnum.USER)
                {
                    foreach (List<RelationShip> relations in m_Relations.Values)
                    {
                        foreach (RelationShip relation in relations)
                        {
                            relation.Evaluate();
                        }
                    }
                }
                // Assigned last so the checks above compare against the previous style. Relations
                // in _dictCheckRelations and _dictEnableRelations are not affected by the style.
                m_workingStyle = value; 
            }
        }

        internal List<Control> LockedControls
        {
            get { return m_LockedControls; }
        }
        
        /// <summary>
        /// An empty message clears the icon. The alignment is MiddleLeft unless the control's Tag
        /// is a string holding the token ErrorTopLeft.
        /// </summary>
        internal void SetError(Control control, string errorMessage)
        {
            ErrorIconAlignment alignment = ErrorIconAlignment.MiddleLeft;
            if (control.Tag != null)
            {
                string strErrorPositionSettings = control.Tag as string;
                if (!string.IsNullOrEmpty(strErrorPositionSettings))
                {
                    // The Tag may carry several settings split by semicolons. For example
                    // "Foo;ErrorTopLeft" gives TopLeft, and unknown tokens are ignored.
                    string[] strPositionSettings = strErrorPositionSettings.Split(new char[] {';'});
                    if (strPositionSettings != null && strPositionSettings.Length > 0)
                    {
                        foreach (string positionSetting in strPositionSettings)
                        {
                            switch (positionSetting)
                            {
                                case @"ErrorTopLeft":
                                    alignment = ErrorIconAlignment.TopLeft;
                                    break;
                            }
                        }
                    }
                }
            }

            if (m_errProvider != null)
            {
                m_errProvider.SetError(control, errorMessage);
                // The alignment is set on every call, including clears, so the icon position is
                // fixed before the next error is shown.
                m_errProvider.SetIconAlignment(control, alignment);
            }
        }

        /// <summary>
        /// Deprecated, call AddEnableWatch instead.
        /// 
        /// When the checkControl's checkstate is false, it will automatically disable relatedControl. 
        /// If want enable relatedControl when the checkControl's checkstate is 
        /// false should set AddDenyWatch's parameter reverse value true.
        /// </summary>
        [Obsolete(@"Deprecated, call AddEnableWatch instead.")]
        public void AddDenyWatch(Control checkControl, Control[] relatedControls)
        {
            AddDenyWatch(checkControl, relatedControls, false);
        }

        /// <summary>
        /// Deprecated, call AddWatch(WatchType.EnabledChanged, ...) instead.
        /// 
        /// When the checkControl's checkstate is false, it will automatically disable relatedControl. If want enable relatedControl when the checkControl's checkstate is 
        /// false should set AddDenyWatch's parameter reverse value true.
        /// </summary>
        /// <param name="checkControl">the control you want to check</param>
        /// <param name="relatedControls">the controls you want to denyed by the check control</param> 
        /// <param name="reverse">true if you want reverse the function</param>
        [Obsolete(@"Deprecated, call AddWatch(WatchType.EnabledChanged, ...) instead.")]
        public void AddDenyWatch(Control checkControl, Control[] relatedControls, bool reverse)
        {
            AddDenyWatch(new Control[] { checkControl }, relatedControls, reverse, SourceControlOperator.OR);
        }

        /// <summary>
        /// Deprecated, call AddWatch(WatchType.EnabledChanged, ...) instead.
        /// 
        /// When the source control's enable state is false, it will automatically deny the destination controls' enable state. 
        /// If want deny dest control when the source control's enable state is 
        /// false should set AddDenyWatch's parameter reverse value true.
        /// </summary>
        /// <param name="sourceControls">the first control to evaluate, if source control's enable state false, will deny dest control</param>
        /// <param name="relatedControls">the controls you want to denyed by the check control</param> 
        /// <param name="reverse">true if you want reverse the function</param>
        /// <param name="sourceOperator">the operator for check the source controls' enable state</param>
        [Obsolete(@"Deprecated, call AddWatch(WatchType.EnabledChanged, ...) instead.")]
        public void AddDenyWatch(Control[] sourceControls, Control[] relatedControls, bool reverse, SourceControlOperator sourceOperator)
        {
            // Locked destinations are dropped before the relation is built, so this relation never
            // changes them, even after they are unlocked later.
            Trace.LogEnter(@"ControlAccessHelper", @"AddDenyWatch");
            List<Control> destCtrls = new List<Control>();
            foreach (Control control in relatedControls)
            {
                if (!m_LockedControls.Contains(control))
                {
                    destCtrls.Add(control);
                }
            }

            // When every destination is locked, no relation is created and no handler is attached
            // to the sources.
            if (destCtrls.Count == 0)
            {
                return;
            }

            relatedControls = destCtrls.ToArray();

            DenyRelationShip relateion = new DenyRelationShip(sourceControls, relatedControls, reverse, sourceOperator);

            foreach (Control watchedCtrl in sourceControls)
            {
                // Handlers are attached only the first time a source is seen. Later relations join
                // its list, so events are not raised twice.
                if (!m_Relations.ContainsKey(watchedCtrl))
                {
                    List<RelationShip> relateList = new List<RelationShip>();
                    relateList.Add(relateion);
                    m_Relations.Add(watchedCtrl, relateList);
                    // Deny relations hang off EnabledChanged through OnEnabledChanged, which is
                    // what evaluates deny entries.
                    watchedCtrl.EnabledChanged += new EventHandler(OnEnabledChanged);
                    CheckBox chk = watchedCtrl as CheckBox;
                    if (chk != null)
                    {
                        chk.CheckedChanged += new EventHandler(OnCheckedChanged);
                    }
                    else
                    {
                        RadioButton radio = watchedCtrl as RadioButton;
                        if (radio != null)
                        {
                            radio.CheckedChanged += new EventHandler(OnCheckedChanged);
                        }
                        else
                        {
                            UltraCheckEditor ultraChk = watchedCtrl as UltraCheckEditor;
                            if (ultraChk != null)
                            {
                                ultraChk.CheckedChanged += new EventHandler(OnCheckedChanged);
                            }
                        }
                    }
                }
                else
                {
                    m_Relations[watchedCtrl].Add(relateion);
                }
            }

            // In group style the relation is added without any evaluation or enabling, unlike
            // AddWatchedControl below, which enables everything.
            if (m_workingStyle == SettingsWorkingStyleEnum.USER)
            {
                relateion.Evaluate();
            }
        }

        /// <summary>
        /// Deprecated, call AddCheckWatch instead.
        /// </summary>
        [Obsolete(@"Deprecated, call AddCheckWatch instead.")]
        public void AddWatchedControl(Control sourceControl, Control destControl)
        {
            AddWatchedControl(sourceControl, new Control[] { destControl });
        }

        /// <summary>
        /// Deprecated, call AddCheckWatch instead.
        /// </summary>
        /// <param name="sourceControl">the source control, if the control is CheckBox and check operator will base on check state. not CheckBox, check operator will base on Enabled value</param>
        /// <param name="destControls">the control will be evaluted by sourceControl's state</param>
        [Obsolete(@"Deprecated, call AddCheckWatch instead.")]
        public void AddWatchedControl(Control sourceControl, Control[] destControls)
        {
            AddWatchedControl(sourceControl, destControls, string.Empty);
        }

        /// <summary>
        /// Deprecated, call AddWatch(WatchType.CheckedChanged, ...) instead.
        /// </summary>
        [Obsolete(@"Deprecated, call AddWatch(WatchType.CheckedChanged, ...) instead.")]
        public void AddWatchedControl(Control sourceControl, Control[] destControls, string denyReason)
        {
            AddWatchedControl(sourceControl, destControls, denyReason, false);
        }

        /// <summary>
        /// Deprecated, call AddWatch(WatchType.CheckedChanged, ...) instead.
        /// </summary>
        [Obsolete(@"Deprecated, call AddWatch(WatchType.CheckedChanged, ...) instead.")]
        public void AddWatchedControl(Control sourceControl, Control[] destControls, string denyReason, bool changeDestsOnlyIfSourceEnabled)
        {
            AddWatchedControl(sourceControl, destControls, denyReason, changeDestsOnlyIfSourceEnabled, false);
        }

        /// <summary>
        /// Deprecated, call AddWatch(WatchType.CheckedChanged, ...) instead.
        /// </summary>
        [Obsolete(@"Deprecated, call AddWatch(WatchType.CheckedChanged, ...) instead.")]
        public void AddWatchedControl(Control sourceControl, Control[] destControls, string denyReason,
                        bool changeDestsOnlyIfSourceEnabled, bool reverseChecking)
        {
            AddWatchedControl(new Control[] { sourceControl }, destControls, denyReason,
                changeDestsOnlyIfSourceEnabled, reverseChecking, SourceControlOperator.OR);
        }
        
        /// <summary>
        /// Deprecated, call AddWatch(WatchType.CheckedChanged, ...) instead.
        /// </summary>
        [Obsolete(@"Deprecated, call AddWatch(WatchType.CheckedChanged, ...) instead.")]
        public void AddWatchedControl(Control[] sourceControls, Control[] destControls, 
                                SourceControlOperator sourceOperator)
        {
            AddWatchedControl(sourceControls, destControls, string.Empty, 
                            false, false, sourceOperator);
        }

        /// <summary>
        /// Deprecated, call AddWatch(WatchType.CheckedChanged, ...) instead.
        /// </summary>
        /// <param name="sourceControls">the first control to evaluate,if source control is check box or radio button the operator is 
        /// SourceControlOperator, if reverse is flase operator is and</param>
        [Obsolete(@"Deprecated, call AddWatch(WatchType.CheckedChanged, ...) instead.")]
        public void AddWatchedControl(Control[] sourceControls, Control[] destControls, string denyReason,
                        bool changeDestsOnlyIfSourceEnabled, bool reverseChecking, SourceControlOperator sourceOperator)
        {
            Trace.LogEnter(@"ControlAccessHelper", @"AddWatchedControl");
            List<Control> destCtrls = new List<Control>();

            foreach (Control control in destControls)
            {
                if (!m_LockedControls.Contains(control))
                {
                    destCtrls.Add(control);
                }
            }

            if (destCtrls.Count == 0)
            {
                return;
            }

            destControls = destCtrls.ToArray();

            // The helper instance is passed in, so the relation can reach locked controls or the
            // error provider.
            CheckRelationShip relateion = new CheckRelationShip(sourceControls, destControls, denyReason, changeDestsOnlyIfSourceEnabled, reverseChecking, sourceOperator, this);
            foreach (Control watchedCtrl in sourceControls)
            {
                if (!m_Relations.ContainsKey(watchedCtrl))
                {
                    m_Relations.Add(watchedCtrl, new List<RelationShip>());
                    m_Relations[watchedCtrl].Add(relateion);
                    // EnabledChanged goes to OnEnabledChanged, which re-evaluates a check relation
                    // only when ChangeDestsOnlyIfSourceEnabled is set.
                    watchedCtrl.EnabledChanged += new EventHandler(OnEnabledChanged);
                    CheckBox chk = watchedCtrl as CheckBox;
                    if (chk != null)
                    {
                        chk.CheckedChanged += new EventHandler(OnCheckedChanged);
                    }
                    else
                    {
                        RadioButton radio = watchedCtrl as RadioButton;
                        if (radio != null)
                        {
                            radio.CheckedChanged += new EventHandler(OnCheckedChanged);
                        }
                        else
                        {
                            UltraCheckEditor ultraChk = watchedCtrl as UltraCheckEditor;
                            if (ultraChk != null)
                            {
                                ultraChk.CheckedChanged += new EventHandler(OnCheckedChanged);
                            }
                        }
                    }
                }
                else
                {
                    m_Relations[watchedCtrl].Add(relateion);
                }
            }

            if (m_workingStyle == SettingsWorkingStyleEnum.USER)
            {
                relateion.Evaluate();
            }
            else
            {
                // Group style leaves the destinations enabled until the caller evaluates, which
                // matches what the WorkingStyle setter does.
                relateion.EnableAll();
            }
        }

        /// <summary>
        /// Performs a erification of a chained relationship of check boxes
        /// </summary>
        public void AddCheckWatch(Control sourceControl, Control destControl)
        {
            AddCheckWatch(sourceControl, new Control[] { destControl });
        }

        /// <summary>
        /// Performs a erification of a chained relationship of check boxes
        /// </summary>
        public void AddCheckWatch(Control sourceControl, Control[] destControls)
        {
            AddWatch(WatchType.CheckedChanged, sourceControl, destControls, null);
        }

        /// <summary>
        /// Performs a verification of a chained relationship of enabled elements
        /// </summary>
        public void AddEnableWatch(Control sourceControl, Control destControl)
        {
            AddEnableWatch(sourceControl, new Control[] { destControl });
        }

        /// <summary>
        /// Performs a verification of a chained relationship of enabled elements
        /// </summary>
        public void AddEnableWatch(Control sourceControl, Control[] destControls)
        {
            AddWatch(WatchType.EnabledChanged, sourceControl, destControls, null);
        }

        public void AddWatch(WatchType watchType, Control sourceControl, Control destControl)
        {
            AddWatch(watchType, sourceControl, new Control[] { destControl });
        }
        public void AddWatch(WatchType watchType, Control sourceControl, Control[] destControls)
        {
            AddWatch(watchType, sourceControl, destControls, null);
        }
        public void AddWatch(WatchType watchType, Control sourceControl, Control[] destControls, string[] constraintProperties)
        {
            AddWatch(watchType, sourceControl, destControls, constraintProperties, true);
        }
        public void AddWatch(WatchType watchType, Control sourceControl, Control[] destControls, string[] constraintProperties, bool desiredDestinationPropertyValue)
        {
            AddWatch(watchType, sourceControl, destControls, constraintProperties, desiredDestinationPropertyValue, null);
        }
        public void AddWatch(WatchType watchType, Control sourceControl, Control[] destControls, string[] constraintProperties, bool desiredDestinationPropertyValue, string denyMessage)
        {
            AddWatch(watchType, new Control[] { sourceControl }, destControls, constraintProperties, desiredDestinationPropertyValue, denyMessage, LogicalOperators.OR);
        }
        /// <summary>
        /// Unlike the older methods, locked destinations stay in the relation, and the handlers
        /// force them disabled instead. Working style is ignored here.
        /// </summary>
        public void AddWatch(WatchType watchType, Control[] sourceControls, Control[] destControls, string[] constraintProperties, bool desiredDestinationPropertyValue, string denyMessage, LogicalOperators sourceOperator)
        {
            Trace.LogEnter(@"ControlAccessHelper", @"AddWatch");

            Relationship relationship = null;
            switch (watchType)
            {
                case WatchType.CheckedChanged:
                    relationship = new CheckRelationship(sourceControls, destControls, sourceOperator, denyMessage, desiredDestinationPropertyValue, constraintProperties);
                    break;
                case WatchType.EnabledChanged:
                    relationship = new EnableRelationship(sourceControls, destControls, sourceOperator, denyMessage, desiredDestinationPropertyValue, constraintProperties);
                    break;
            }

            // A WatchType value outside the two cases leaves relationship null, and the call then
            // does nothing.
            if (relationship != null)
            {
                foreach (Control sourceControl in sourceControls)
                {
                    switch (watchType)
                    {
                        case WatchType.CheckedChanged:
                            if (!_dictCheckRelations.ContainsKey(sourceControl))
                            {
                                _dictCheckRelations.Add(sourceControl, new List<CheckRelationship>());
                                // The event is found by name through reflection, so any control
                                // type with a CheckedChanged event of type EventHandler can act as
                                // a source. Types without one are registered but never raise
                                // updates.
                                System.Reflection.EventInfo eventInfo = sourceControl.GetType().GetEvent("CheckedChanged");
                                if (eventInfo != null)
                                {
                                    // subscribe to the checkedChanged event of the sourceControl
                                    eventInfo.AddEventHandler(sourceControl, new EventHandler(WatchedControlCheckedChanged));
                                }
                            }
                            // With several sources, the same relation object is added under each
                            // source, and one initial evaluation runs per source.
                            _dictCheckRelations[sourceControl].Add((CheckRelationship)relationship);

                            // check the state of the destination control associated with the leftmost source control
                            WatchedControlCheckedChanged(sourceControl, null);
                            break;
                        case WatchType.EnabledChanged:
                            if (!_dictEnableRelations.ContainsKey(sourceControl))
                            {
                                _dictEnableRelations.Add(sourceControl, new List<EnableRelationship>());
                                sourceControl.EnabledChanged += new EventHandler(WatchedControlEnabledChanged);
                            }
                            _dictEnableRelations[sourceControl].Add((EnableRelationship)relationship);

                            // check the state of the destination control associated with the leftmost source control
                            WatchedControlEnabledChanged(sourceControl, null);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The event Handler connected to the CheckedChanged event of all relevant controls
        /// </summary>
        private void WatchedControlCheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(@"ControlAccessHelper", @"WatchedControlCheckedChanged");
            Control watchedControl = sender as Control;
            if (watchedControl != null)
            {
                if (_dictCheckRelations.ContainsKey(watchedControl))
                {
                    foreach (CheckRelationship relationship in _dictCheckRelations[watchedControl])
                    {
                        bool controlCondition = relationship.Evaluate();
                        foreach (Control child in relationship.DestinationControls)
                        {
                            if (child != null)
                            {
                                // Locked controls are disabled even when the condition holds, and
                                // an unlock takes effect only at the next evaluation.
                                child.Enabled = (!m_LockedControls.Contains(child) && controlCondition);
                                // The deny message shows only while the condition is false, and a
                                // later true evaluation clears it.
                                SetError(child, (controlCondition ? string.Empty : relationship.DenyMessage));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The event Handler connected to the EnabledChanged event of all relevant controls
        /// </summary>
        private void WatchedControlEnabledChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(@"ControlAccessHelper", @"WatchedControlEnabledChanged");
            Control watchedControl = sender as Control;
            if (watchedControl != null)
            {
                if (_dictEnableRelations.ContainsKey(watchedControl))
                {
                    foreach (EnableRelationship relationship in _dictEnableRelations[watchedControl])
                    {
                        bool controlCondition = relationship.Evaluate();
                        foreach (Control child in relationship.DestinationControls)
                        {
                            if (child != null)
                            {
                                child.Enabled = (!m_LockedControls.Contains(child) && controlCondition);
                                SetError(child, (controlCondition ? string.Empty : relationship.DenyMessage));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used for CheckedChanged on watched sources, but it acts only on CheckRelationShip
        /// entries.
        /// </summary>
        void OnCheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(@"ControlAccessHelper", @"OnCheckedChangedForCheckRelations");
            // In group style, events are ignored here and evaluation is left to the caller.
            if (m_workingStyle != SettingsWorkingStyleEnum.USER)
            {
                return;
            }
            Control watchedControl = sender as Control;

            if (watchedControl != null && m_Relations.ContainsKey(watchedControl))
            {
                foreach (RelationShip relateControl in m_Relations[watchedControl])
                {
                    if (relateControl is CheckRelationShip)
                    {
                        relateControl.Evaluate();
                    }
                }
            }
        }

        void OnEnabledChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(@"ControlAccessHelper", @"OnEnabledChangedForCheckRelations");
            if (m_workingStyle != SettingsWorkingStyleEnum.USER)
            {
                return;
            }
            Control watchedControl = sender as Control;

            if (watchedControl != null && m_Relations.ContainsKey(watchedControl))
            {
                foreach (RelationShip relateControl in m_Relations[watchedControl])
                {
                    CheckRelationShip controlRelationship = relateControl as CheckRelationShip;
                    if (controlRelationship == null)
                    {
                        if (relateControl is DenyRelationShip)
                        {
                            relateControl.Evaluate();
                        }
                    }
                    else
                    {
                        // Without this flag, a change in the source's Enabled state does not
                        // re-evaluate a check relation.
                        if (controlRelationship.ChangeDestsOnlyIfSourceEnabled)
                        {
                            controlRelationship.Evaluate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add control locked by admin.
        /// </summary>
        public void AddControlLockedByAdmin(Control control)
        {
            AddControlLockedByAdmin(new Control[] { control });
        }
        
        /// <summary>
        /// Add control array locked by admin.
        /// </summary>
        public void AddControlLockedByAdmin(Control[] controls)
        {
            Trace.LogEnter(@"ControlAccessHelper", @"AddControlLockedByAdmin");
            foreach (Control control in controls)
            {
                if (!m_LockedControls.Contains(control))
                {
                    m_LockedControls.Add(control);
                }
            }
        }

        /// <summary>
        /// Remove control from locked list.
        /// </summary>
        public void RemoveControlLockedByAdmin(Control control)
        {
            RemoveControlLockedByAdmin(new Control[] { control });
        }
        
        /// <summary>
        /// Remove control array from locked list.
        /// </summary>
        public void RemoveControlLockedByAdmin(Control[] controls)
        {
            Trace.LogEnter(@"ControlAccessHelper", @"RemoveControlLockedByAdmin");
            foreach (Control control in controls)
            {
                // Removing a control that is not in the list does nothing. The control stays
                // disabled until a relation evaluates it again.
                m_LockedControls.Remove(control);
            }
        }

        /// <summary>
        /// Detaches the event handlers of the watched controls
        /// </summary>
        public void Dispose()
        {
            foreach (Control watchedControl in _dictCheckRelations.Keys)
            {
                System.Reflection.EventInfo eventInfo = watchedControl.GetType().GetEvent("CheckedChanged");
                if (eventInfo != null)
                {
                    // unsubscribe from the checkedChanged event of the watched control
                    try
                    {
                        // A new delegate over the same method and target counts as equal, so
                        // removal works without keeping the original delegate.
                        eventInfo.RemoveEventHandler(watchedControl, new EventHandler(WatchedControlCheckedChanged));
                    }
                    catch
                    {
                    }
                }
            }

            foreach (Control watchedControl in _dictEnableRelations.Keys)
            {
                try
                {
                    watchedControl.EnabledChanged -= new EventHandler(WatchedControlEnabledChanged);
                }
                catch
                {
                }
            }

            _dictCheckRelations.Clear();
            _dictEnableRelations.Clear();
        }
    }
}
