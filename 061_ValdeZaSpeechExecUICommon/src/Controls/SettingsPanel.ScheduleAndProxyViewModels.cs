/*
 * Builds view models for the two speech recognition adaptation schedules, the proxy settings, the
 * data exchange (interoperability) settings and the master data settings, and wires each one to
 * its WinForms controls. Each Init method follows the same path: it creates a view model, adds
 * binding objects to the shared _vmControlSettingBindings list, adds direct DataBindings for
 * indicator pictures and labels, then hooks the view model's SettingChanged event to
 * OnSettingsChanged. The schedule and proxy view models are always built. The interoperability and
 * master data view models are built only when AppType.I.IsEnterprise is true, so their fields stay
 * unassigned otherwise.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Recognition.Settings.UI;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Core.UI.Wpf;
using System;
using System.Windows.Controls;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Settings user control.
    /// </summary>
    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        #region Private Methods

        #region InitializeViewModels

        #region Initialize AdaptationScheduleVM

        /// <summary>
        /// Initializes the schedule view models.
        /// </summary>
        private void InitAdaptationScheduleVMs()
        {
            // The schedule setting item is kept in a variable, not just its value, because its
            // Locked and SysOverride flags decide below whether the no-day warning picture gets a
            // binding.
            var setting = m_settObj.getItem(SettingIDs.SR_VocabularyExtensionSchedule, UserRoleAsInt);
            // The cast uses as, so a value that is not a string reaches the view model as null
            // rather than throwing.
            var scheduleStringValue = setting.Value as string;
            var lastExecutionTime = m_settObj.getItem(SettingIDs.SR_VocabularyExtensionScheduleLastExecTime, UserRoleAsInt).Value;
            // The schedule view model is seeded from the stored schedule string and last run time,
            // and gets the shared _srViewModel.
            _vocabularyExtensionScheduleVM = new ViewModel.AdaptationScheduleVM(scheduleStringValue, lastExecutionTime, _srViewModel);
            // The trailing _srViewModel and IsSrEnabledAndAvailable pair act as the enable source,
            // so the scheduling checkbox follows whether speech recognition is enabled and
            // available.
            _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(
                SettingsObject.getItem(SettingIDs.SR_VocabularyExtensionSchedulingEnabled, UserRoleAsInt),
                chkSRVocExtScheduleEnabled, _vocabularyExtensionScheduleVM,
                _vocabularyExtensionScheduleVM.GetPropertyName(x => x.IsAdaptationSchedulingEnabled),
                _srViewModel, _srViewModel.GetPropertyName(x => x.IsSrEnabledAndAvailable), (SettingsWorkingTypeEnum)WorkingStyle));
            // Start time, recurrence and days pass null instead of a setting item, so these
            // bindings carry no setting of their own; their values sit in the view model built
            // from the schedule string.
            _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(null,
                dtpSRVocExtScheduleStartAt, _vocabularyExtensionScheduleVM,
                _vocabularyExtensionScheduleVM.GetPropertyName(x => x.StartTime), (SettingsWorkingTypeEnum)WorkingStyle));
            _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(null,
                nupdSRVocExtScheduleWeek, _vocabularyExtensionScheduleVM,
                _vocabularyExtensionScheduleVM.GetPropertyName(x => x.Recurrence), (SettingsWorkingTypeEnum)WorkingStyle));
            // The checked list box is filled with every DayOfWeek value, localized with the
            // "DayOfWeek_" key prefix, and its checked items map to SelectedDays.
            _vmControlSettingBindings.Add(new VMControlSettingBindingForCheckedListBox<DayOfWeek>(null,
                chklbSRVocExtScheduleDays, _vocabularyExtensionScheduleVM,
                _vocabularyExtensionScheduleVM.GetPropertyName(x => x.SelectedDays),
                new LocalizedEnumValues<DayOfWeek>("DayOfWeek_").AllValues, 
                (SettingsWorkingTypeEnum)WorkingStyle));

            // Because && binds tighter than ||, the condition reads (not Locked and SYSTEM_ADMIN)
            // or (not SysOverride and SINGLE_USER_ADMIN) or SYSTEM_ADMIN. As written, every
            // SYSTEM_ADMIN style takes this branch whatever Locked is, SINGLE_USER_ADMIN takes it
            // only when SysOverride is false, and any other style hides the picture.
            if (!setting.Locked && WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN ||
                (!setting.SysOverride && WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN ||
                 WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN))
            {
                // Clearing first means a second call replaces the binding; WinForms throws when
                // the same control property is bound twice.
                picSRVocExtScheduleNoDaySelected.DataBindings.Clear();
                // DataSourceUpdateMode.Never makes the binding one way: the picture shows
                // IsEnabledAndNoDaySelected but never writes back.
                picSRVocExtScheduleNoDaySelected.DataBindings.Add("Visible",
                    _vocabularyExtensionScheduleVM,
                    _vocabularyExtensionScheduleVM.GetPropertyName(x => x.IsEnabledAndNoDaySelected),
                    false, DataSourceUpdateMode.Never);
            }
            else
            {
                picSRVocExtScheduleNoDaySelected.Visible = false;
            }
            // The last execution label is hidden in SYSTEM_ADMIN style; in any other style it
            // shows the view model's LastExecutionTime, read only.
            if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                lblSRVocExtScheduleLastExecution.Visible = false;
            }
            else
            {
                lblSRVocExtScheduleLastExecution.DataBindings.Clear();
                lblSRVocExtScheduleLastExecution.DataBindings.Add("Text",
                    _vocabularyExtensionScheduleVM,
                    _vocabularyExtensionScheduleVM.GetPropertyName(x => x.LastExecutionTime),
                    false, DataSourceUpdateMode.Never);
            }
            // Changes raised by the view model are forwarded to the panel's common
            // OnSettingsChanged handler.
            _vocabularyExtensionScheduleVM.SettingChanged += OnSettingsChanged;

            // The variable setting is reused, so the Locked and SysOverride checks further down
            // refer to the acoustic schedule item, not the vocabulary one.
            setting = m_settObj.getItem(SettingIDs.SR_AcousticAdaptationSchedule, UserRoleAsInt);
            scheduleStringValue = setting.Value as string;
            lastExecutionTime = m_settObj.getItem(SettingIDs.SR_AcousticAdaptationScheduleLastExecTime, UserRoleAsInt).Value;
            // Built the same way as the vocabulary extension schedule, with the acoustic
            // adaptation setting IDs and controls.
            _acousticAdaptationScheduleVM = new ViewModel.AdaptationScheduleVM(scheduleStringValue, lastExecutionTime, _srViewModel);
            _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(
                SettingsObject.getItem(SettingIDs.SR_AcousticAdaptationSchedulingEnabled, UserRoleAsInt),
                chkSRAcousticAdaptScheduleEnabled, _acousticAdaptationScheduleVM,
                _acousticAdaptationScheduleVM.GetPropertyName(x => x.IsAdaptationSchedulingEnabled),
                _srViewModel, _srViewModel.GetPropertyName(x => x.IsSrEnabledAndAvailable), (SettingsWorkingTypeEnum)WorkingStyle));
            _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(null,
                dtpSRAcousticAdaptScheduleStartAt, _acousticAdaptationScheduleVM,
                _acousticAdaptationScheduleVM.GetPropertyName(x => x.StartTime), (SettingsWorkingTypeEnum)WorkingStyle));
            _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(null,
                nupdSRAcousticAdaptSchedule, _acousticAdaptationScheduleVM,
                _acousticAdaptationScheduleVM.GetPropertyName(x => x.Recurrence), (SettingsWorkingTypeEnum)WorkingStyle));
            _vmControlSettingBindings.Add(new VMControlSettingBindingForCheckedListBox<DayOfWeek>(null,
                chklbSRAcousticAdaptScheduleDays, _acousticAdaptationScheduleVM,
                _acousticAdaptationScheduleVM.GetPropertyName(x => x.SelectedDays),
                new LocalizedEnumValues<DayOfWeek>("DayOfWeek_").AllValues, (SettingsWorkingTypeEnum)WorkingStyle));

            // Same precedence as the vocabulary schedule check: any SYSTEM_ADMIN style binds the
            // picture, SINGLE_USER_ADMIN binds it only without SysOverride.
            if (!setting.Locked && WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN ||
                (!setting.SysOverride && WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN ||
                 WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN))
            {
                picSRAcousticAdaptScheduleNoDaySelected.DataBindings.Clear();
                picSRAcousticAdaptScheduleNoDaySelected.DataBindings.Add("Visible",
                    _acousticAdaptationScheduleVM,
                    _acousticAdaptationScheduleVM.GetPropertyName(x => x.IsEnabledAndNoDaySelected),
                    false, DataSourceUpdateMode.Never);
            }
            else
            {
                picSRAcousticAdaptScheduleNoDaySelected.Visible = false;
            }
            if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                lblSRAcousticAdaptScheduleLastExecution.Visible = false;
            }
            else
            {
                lblSRAcousticAdaptScheduleLastExecution.DataBindings.Clear();
                lblSRAcousticAdaptScheduleLastExecution.DataBindings.Add("Text",
                    _acousticAdaptationScheduleVM,
                    _acousticAdaptationScheduleVM.GetPropertyName(x => x.LastExecutionTime),
                    false, DataSourceUpdateMode.Never);
            }
            _acousticAdaptationScheduleVM.SettingChanged += OnSettingsChanged;
        }

        #endregion

        /// <summary>
        /// Initializes the proxy settings.
        /// </summary>
        private void InitProxySettingsVM()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(InitProxySettingsVM));
            // The proxy view model takes no stored values in its constructor; each value arrives
            // through the setting items passed to its bindings.
            _proxySettingsVM = new ProxySettingsVM();
            // The use proxy checkbox has no separate enable source, unlike the address and port
            // bindings after it.
            _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(SettingsObject.getItem(SettingIDs.UPD_UseProxyEnabled, UserRoleAsInt),
                                                                                      chkUpdUseProxy, _proxySettingsVM, _proxySettingsVM.GetPropertyName(x => x.IsProxySettingsEnabled), (SettingsWorkingTypeEnum)WorkingStyle));
            // Address and port name _proxySettingsVM.IsProxySettingsEnabled as their enable
            // source, so both follow the use proxy checkbox.
            _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(SettingsObject.getItem(SettingIDs.UPD_ProxyAddress, UserRoleAsInt),
                                                                                      txtUpdProxyAddress, _proxySettingsVM, _proxySettingsVM.GetPropertyName(x => x.ProxyServer),
                                                                                      _proxySettingsVM, _proxySettingsVM.GetPropertyName(x => x.IsProxySettingsEnabled), (SettingsWorkingTypeEnum)WorkingStyle));
            _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(SettingsObject.getItem(SettingIDs.UPD_ProxyPort, UserRoleAsInt),
                                                                                      unumUpdProxyPort, _proxySettingsVM, _proxySettingsVM.GetPropertyName(x => x.ProxyServerPort),
                                                                                      _proxySettingsVM, _proxySettingsVM.GetPropertyName(x => x.IsProxySettingsEnabled), (SettingsWorkingTypeEnum)WorkingStyle));
            _proxySettingsVM.SettingChanged += OnSettingsChanged;
        }


        /// <summary>
        /// Inits interoperability VM.
        /// </summary>
        private void InitInteroperabilitySettingsVM()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(InitInteroperabilitySettingsVM));
            // Interoperability settings exist only in the enterprise application type; otherwise
            // no view model, binding or event hookup is created.
            if (Common.SystemSettings.AppType.I.IsEnterprise)
            {
                _interoperabilitySettingsVM = new ViewModel.InteroperabilitySettingsVM();

                _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(SettingsObject.getItem(SettingIDs.Enterprise_DataExchangeFileCreationDuringDictationWorkflowEnabled, UserRoleAsInt),
                                                                                          chkEnableDataExchangeFileCreation, _interoperabilitySettingsVM, _interoperabilitySettingsVM.GetPropertyName(x => x.IsDataExchangeFileCreationEnabled), (SettingsWorkingTypeEnum)WorkingStyle));
                // The folder path text box uses IsDataExchangeFileCreationEnabled as its enable
                // source, so it follows the creation checkbox.
                _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(SettingsObject.getItem(SettingIDs.Enterprise_DataExchangeFolderPath, UserRoleAsInt),
                                                                                          txtDataExchangeFileCreationPath, _interoperabilitySettingsVM, _interoperabilitySettingsVM.GetPropertyName(x => x.DataExchangeFolderPath),
                                                                                          _interoperabilitySettingsVM, _interoperabilitySettingsVM.GetPropertyName(x => x.IsDataExchangeFileCreationEnabled), (SettingsWorkingTypeEnum)WorkingStyle));
                // The browse button gets a base binding on the same folder path setting item and
                // on IsDataExchangeFileCreationEnabled, tying the button to the path setting and
                // the enable flag.
                _vmControlSettingBindings.Add(new VMControlSettingBindingBase(SettingsObject.getItem(SettingIDs.Enterprise_DataExchangeFolderPath, UserRoleAsInt),
                                                                              btnDataExchangeFileCreationPathBrowse, _interoperabilitySettingsVM, _interoperabilitySettingsVM.GetPropertyName(x => x.IsDataExchangeFileCreationEnabled), (SettingsWorkingTypeEnum)WorkingStyle));
                txtDataExchangeFileCreationPathResolved.DataBindings.Clear();
                // This Add overload uses the default update mode, OnValidation, where the schedule
                // bindings above use Never.
                txtDataExchangeFileCreationPathResolved.DataBindings.Add("Text", _interoperabilitySettingsVM, _interoperabilitySettingsVM.GetPropertyName(x => x.DataExchangeFolderPathResolved));
                picDataExchangeFileCreationPathInvalid.DataBindings.Clear();
                // The invalid path picture is visible only while
                // IsDataExchangeEnabledAndPathIsInvalid is true.
                picDataExchangeFileCreationPathInvalid.DataBindings.Add("Visible", _interoperabilitySettingsVM, _interoperabilitySettingsVM.GetPropertyName(x => x.IsDataExchangeEnabledAndPathIsInvalid));
                _interoperabilitySettingsVM.SettingChanged += OnSettingsChanged;
            }
        }

        /// <summary>
        /// Inits master data settings.
        /// </summary>
        private void InitMasterDataSettingsVM()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(InitMasterDataSettingsVM));

            // As with interoperability, master data settings are set up only for the enterprise
            // application type.
            if (Common.SystemSettings.AppType.I.IsEnterprise)
            {
                // CheckMasterDataAssignmentsLoaded may have no handler; the null conditional call
                // then yields a null bool rather than throwing.
                var masterDataAssignmentsLoaded = CheckMasterDataAssignmentsLoaded?.Invoke();

                // A null result counts as not loaded. For example, no handler gives null, then
                // false; a handler that returns true gives true.
                _masterDataSettingsVM = new ViewModel.MasterDataSettingsVM(masterDataAssignmentsLoaded != null && masterDataAssignmentsLoaded.Value, WorkingStyle);

                // The auto import checkbox takes its enabled state from
                // IsAutoImportMasterDataCheckBoxEnabled on the same view model, not from a
                // separate source.
                _vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(SettingsObject.getItem(SettingIDs.Enterprise_AutoImportDictPropsFromSEEConfigService, UserRoleAsInt),
                                                                                          chkEntAutoImportDictPropsFromSEEDB, _masterDataSettingsVM,
                                                                                          _masterDataSettingsVM.GetPropertyName(x => x.IsAutoImportMasterDataEnabled),
                                                                                          _masterDataSettingsVM, _masterDataSettingsVM.GetPropertyName(x => x.IsAutoImportMasterDataCheckBoxEnabled),
                                                                                          (SettingsWorkingTypeEnum)WorkingStyle));
                // The group box is enabled only while master data assignments are loaded, and the
                // unavailable picture is shown in the opposite case through
                // IsMasterDataAssignmentsNotLoaded.
                grbEntAutoImportDictPropsFromSEEDB.DataBindings.Clear();
                grbEntAutoImportDictPropsFromSEEDB.DataBindings.Add("Enabled", _masterDataSettingsVM, _masterDataSettingsVM.GetPropertyName(x => x.IsMasterDataAssignmentsLoaded));
                picEntAutoImportSettingsUnavailable.DataBindings.Clear();
                picEntAutoImportSettingsUnavailable.DataBindings.Add("Visible", _masterDataSettingsVM, _masterDataSettingsVM.GetPropertyName(x => x.IsMasterDataAssignmentsNotLoaded));
                // Subscribed last, after all bindings for this view model are in place.
                _masterDataSettingsVM.SettingChanged += OnSettingsChanged;
            }
        }

        #endregion

        #endregion
    }
}
