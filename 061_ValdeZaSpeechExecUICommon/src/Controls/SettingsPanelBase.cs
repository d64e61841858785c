/*
 * Binds setting IDs to WinForms and Infragistics editor controls and copies values both ways
 * between those controls and a SettingsBase object. In the two admin working styles it also marks
 * controls with lock icons, which a right-click menu toggles. Assigning SettingsObject runs the
 * visibility, fill and registration hooks, where setSettIDToCtl records each ID-to-control pair
 * and forwards that control's change event to SettingsChanged; assigning WorkingStyle clears the
 * icons, recreates the four ErrorProviders and runs setAdminDefaultableControls, where
 * storeAdminDefaultableControl builds the lock containers. transferSettingsToControls fills the
 * controls and applies lock state, while transferSettingsFromControls writes values back only
 * where the working style and the item's lock flags allow it, then stores the lock flags.
 * WorkingStyle must be set before any container with a notification control is stored, because the
 * ErrorProviders stay null until that setter runs.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.PropertyControls;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls.FolderList;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferences;

#endregion Using directives

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	[ComVisible(false)]
	public partial class SettingsPanelBase : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Written only through the WorkingStyle setter, so every change of style also rebuilds the
		/// icon and container state.
		/// </summary>
		private SettingsWorkingStyleEnum m_enWorkingStyle;
		private ValdeZa.SpeechExec.Common.Enums.WorklistAppType m_enAppType;

		/// <summary>
		/// The object every read and write goes through. When lock flags are saved it is cast to
		/// SysSettings in SYSTEM_ADMIN style and to UserSettingsBase in SINGLE_USER_ADMIN style, so
		/// it must have the matching runtime type in those styles.
		/// </summary>
		protected ValdeZa.SpeechExec.Common.SystemSettings.SettingsBase m_settObj;
		/// <summary>
		/// False while transferSettingsToControls is filling controls and set back to true in its
		/// finally block. It also starts out false, so it reads false until the first transfer has
		/// finished.
		/// </summary>
		private bool m_bEnableCheckBoxEventHandlingByUser = false;

		/// <summary>
		/// Created on first use by AddToLockableControlList and filled only in admin mode.
		/// resetAdminDefaultableSettings does not clear it; only ClearLockableControlsList does, so
		/// entries from an earlier working style remain until that call.
		/// </summary>
		protected List<ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.AdminDefaultableControlCont> _lockableControls;

		/// <summary>
		/// These texts become the ErrorProvider error strings, and a non-empty string is what makes
		/// the icon visible. The user-lock icons show the same texts with a "User:" prefix added.
		/// </summary>
		protected readonly string NON_LOCKED_ICON_TOOLTIP = global::ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.SETT_NON_LOCKED_ICON_TOOLTIP;
		protected readonly string LOCKED_ICON_TOOLTIP = global::ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.SETT_LOCKED_ICON_TOOLTIP;
		
		/// <summary>
		/// One provider for each icon kind: admin locked, admin not locked, user not locked and
		/// user locked. All four are replaced by initErrorProviders and are null until WorkingStyle
		/// has been assigned once.
		/// </summary>
		protected ErrorProvider m_errAdminNonLocked = null;
		protected ErrorProvider m_errAdminLocked = null;
		protected ErrorProvider m_errUserNonLocked = null;
		protected ErrorProvider m_errUserLocked = null;

		/// <summary>
		/// Holds one container per storeAdminDefaultableControl call. Lookups go by value control,
		/// by notification control or by related locked control. The collection is emptied every
		/// time WorkingStyle is set.
		/// </summary>
		private AdminDefaultableControlContCollection m_collDefaultableControls = new AdminDefaultableControlContCollection();
		/// <summary>
		/// Maps every control that reacts to a right-click (each related icon control) to the
		/// notification control that carries its icon. It is used to find the container behind a
		/// click and to detach the MouseUp handlers again.
		/// </summary>
		private Hashtable m_hshIconControlAssignments = new Hashtable(50);
		/// <summary>
		/// Maps SettingID to the single value control bound to it; assigning a second control to
		/// the same ID replaces the first. Both transfers, the folder helpers and the Dispose
		/// unhooking walk this map.
		/// </summary>
		private Hashtable m_hshSettIdControlAssignments = new Hashtable(50);

		/// <summary>
		/// This is used to handle associated controls to a setting.
		/// For example the videoMagic setting is associated with the
		/// Fonts, Colours, Paragraph, Indent and Justify controls.
		/// </summary>
		protected Dictionary<SettingID, ChildControls> m_hshVMSettIdControlAssignments = new Dictionary<SettingID, ChildControls>(10);

		/// <summary>
		/// Converted to int by UserRoleAsInt and passed as the role index to most settings-object
		/// calls.
		/// </summary>
		private enWorklistUserRoleEnum m_enUserRole = enWorklistUserRoleEnum.Undefined;
		protected Infragistics.Win.Misc.UltraPanel panAll;
	    private System.ComponentModel.IContainer components;

		/// <summary>
		/// Stores and handles the enabled properties of all controls, which are locked by admin.
		/// </summary>
		protected ControlAccessHelper _controlAccessHelper = new ControlAccessHelper();

		/// <summary>
		/// A single menu shared by both right-click handlers; each handler clears and rebuilds its
		/// items before showing it.
		/// </summary>
		private ContextMenu _ctx = new ContextMenu();

		/// <summary>
		/// Builds only the designer layout. The settings object and working style are supplied
		/// later through their properties.
		/// </summary>
		public SettingsPanelBase()
		{
			Trace.LogEnter("SettingsPanelBase", "SettingsPanelBase");

			InitializeComponent();
		}

		/// <summary>
		/// Central initialization function which should be called after the control is created.
		/// E.g. on load or parse time
		/// </summary>
		protected virtual void initAfterConstruction()
		{
			// The base implementation only traces, and nothing in this class calls it.
			Trace.LogEnter("SettingsPanelBase", "initAfterConstruction");
		}

		/// <summary>
		/// Linear scan that returns the first tab whose Key equals the name exactly (ordinal,
		/// case-sensitive), or null. It needs a TabCtrl override that returns a control, because
		/// the base property returns null and the loop dereferences it.
		/// </summary>
		protected UltraTab getUltraTabByName(string sName)
		{
			Trace.LogEnter("SettingsPanelBase", "getUltraTabByName", "{0}", sName);

			for (int i = 0; i < TabCtrl.Tabs.Count; i++)
			{
				if (TabCtrl.Tabs[i].Key == sName)
				{
					return TabCtrl.Tabs[i];
				}
			}

			return null;
		}
	
		/// <summary>
		/// Raised by OnSettingsChanged for any change event hooked in setSettIDToCtl. The sender is
		/// always this panel, not the edited control.
		/// </summary>
		public event EventHandler SettingsChanged;

		/// <summary>
		/// The base returns null; getUltraTabByName depends on an override.
		/// </summary>
		protected virtual UltraTabControl TabCtrl
		{
			get { return null; }
		}

		/// <summary>
		/// The setter order matters: the object is stored first, so the visibility, fill and
		/// registration hooks can all read m_settObj. Registration runs last, after the controls
		/// have been filled. In this class all three hooks only trace.
		/// </summary>
		[Browsable(false)]
		public virtual SettingsBase SettingsObject
		{
			set
			{
				this.m_settObj = value;

				setControlsVisibilityBySettObjType();

				// transfer settings to controls
				fillControls();
				
				// assign settings to specific controls
				setSettIDsToControls();
			}
			get
			{
				return this.m_settObj;
			}
		}

	    /// <summary>
	    /// The setter clears the old icons and handlers, recreates the ErrorProviders, empties the
	    /// container collection and only then calls setAdminDefaultableControls. Containers are
	    /// therefore always built against the new style.
	    /// </summary>
	    [Browsable(false)]
	    public virtual SettingsWorkingStyleEnum WorkingStyle
	    {
	        get { return m_enWorkingStyle; }
	        set
	        {
	            m_enWorkingStyle = value;

	            resetAdminDefaultableSettings();

	            setAdminDefaultableControls();
	        }
	    }

	    /// <summary>
	    /// A plain setter with no side effects; controls are not reloaded when the role changes.
	    /// </summary>
	    [Browsable(false)]
	    public virtual enWorklistUserRoleEnum UserRole
	    {
	        get { return m_enUserRole; }
	        set { m_enUserRole = value; }
	    }

	    [Browsable(false)]
	    public virtual WorklistAppType AppType
	    {
	        get { return m_enAppType; }
	        set { m_enAppType = value; }
	    }

	    /// <summary>
	    /// Read-only for subclasses; only the private setter below changes it.
	    /// </summary>
	    [Browsable(false)]
	    protected bool EnableCheckBoxEventHandlingByUser
	    {
	        get { return m_bEnableCheckBoxEventHandlingByUser; }
	    }

	    private void setEnableCheckBoxEventHandlingByUser(bool bNewValue)
	    {
	        Trace.LogEnter("SettingsPanelBase", "setEnableCheckBoxEventHandlingByUser", "{0}", bNewValue);

			this.m_bEnableCheckBoxEventHandlingByUser = bNewValue;
	    }

	    /// <summary>
	    /// Each of these three properties compares AppType with one enum value, so at most one of
	    /// them is true at a time.
	    /// </summary>
	    [Browsable(false)]
	    public bool IsProAppType
	    {
	        get { return AppType == WorklistAppType.PRO; }
	    }

	    [Browsable(false)]
	    public bool IsTranscribeAppType
	    {
	        get { return AppType == WorklistAppType.TRANSCRIBE; }
	    }

	    [Browsable(false)]
	    public bool IsDictateAppType
	    {
	        get { return AppType == WorklistAppType.DPM_DICTATE; }
	    }

	    /// <summary>
	    /// The enum value cast to int, used as the role index in settings-object calls when no
	    /// UserSettingsBase RoleID overrides it.
	    /// </summary>
	    [Browsable(false)]
	    protected int UserRoleAsInt
	    {
	        get
	        {
				return (int)m_enUserRole;
	        }
	    }

	    /// <summary>
	    /// True for SYSTEM_ADMIN and SINGLE_USER_ADMIN. USER and any other style give false, which
	    /// turns off right-click menus and lock-flag saving.
	    /// </summary>
	    protected bool AdminMode
	    {
	        get
	        {
	            return (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
	                || (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN);
	        }
	    }

	    /// <summary>
	    /// The base returns 0.
	    /// </summary>
	    public virtual int HelpID
	    {
	        get { return 0; }
	    }

		#region Help methods

		/// <summary>
		/// Writes the chosen path into the editor only when the dialog returns OK and the trimmed
		/// name is not empty; on cancel the old text stays. If the editor was registered through
		/// setSettIDToCtl, the assignment raises SettingsChanged through its TextChanged handler.
		/// </summary>
		protected void browseForFile(string fileFilter, UltraTextEditor targetTextBox)
		{
			Trace.LogEnter("SettingsPanelBase", "browseForFile", "{0}", fileFilter);

			using (OpenFileDialog dlg = global::SpeechExec.Core.UI.WinForms.Dialogs.FileDialogHelper.getOpenFileDialog())
			{
				dlg.Filter = fileFilter;

				if (DialogResult.OK == dlg.ShowDialog(this))
				{
					string sFileName = dlg.FileName.Trim();
					if (sFileName != "")
					{
						targetTextBox.Text = sFileName;
					}
				}
			}
		}

		#endregion  // Help methods

		#region Error providers

		/// <summary>
		/// Creates new providers on every call and overwrites the old references. That is why
		/// resetAdminDefaultableSettings clears the icons through the old providers before calling
		/// this.
		/// </summary>
		private void initErrorProviders()
		{
			Trace.LogEnter("SettingsPanelBase", "initErrorProviders");

			initErrorProvider(ref m_errAdminLocked, Properties.Resources.AdminLocked, Properties.Resources.AdminLocked_32x32);
			initErrorProvider(ref m_errAdminNonLocked, Properties.Resources.AdminNotLocked, Properties.Resources.AdminNotLocked_32x32);
			initErrorProvider(ref m_errUserLocked, Properties.Resources.UserLocked, Properties.Resources.UserLocked_32x32);
			initErrorProvider(ref m_errUserNonLocked, Properties.Resources.UserNotLocked, Properties.Resources.UserNotLocked_32x32);
		}

		/// <summary>
		/// The provider is parented to this control and never blinks. Its icon is produced by
		/// ImageHelper.ResizeErrorProviderIcon from the small and the optional large icon.
		/// </summary>
		private void initErrorProvider(ref ErrorProvider err, Icon icon, Icon largeIcon = null)
		{
			Trace.LogEnter("SettingsPanelBase", "initErrorProvider");

			err = new ErrorProvider(this);
			err.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			err.Icon = ImageHelper.ResizeErrorProviderIcon(icon, largeIcon);
		}
		#endregion  // Error providers

		/// <summary>
		/// A hook run by the SettingsObject setter before fillControls; the base only traces.
		/// </summary>
		protected virtual void setControlsVisibilityBySettObjType()
		{
			Trace.LogEnter("SettingsPanelBase", "setControlsVisibilityBySettObjType");
		}
		
		/// <summary>
		/// Records the pair, then subscribes OnSettingsChanged to the change event matching the
		/// control's type. The checks run in order, and the first type the control matches wins and
		/// returns. A control that matches none is still stored in the map but raises no
		/// SettingsChanged.
		/// </summary>
		protected void setSettIDToCtl(SettingID id, Control c)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettIDToCtl");

			m_hshSettIdControlAssignments[id] = c;

			// register changed event handler to the assigned control according to its type

			TextBox chkTxtBox = c as TextBox;
			if (chkTxtBox != null)
			{
				// type of textbox
				chkTxtBox.TextChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			UltraTextEditor chkUltraTxtEditor = c as UltraTextEditor;
			if (chkUltraTxtEditor != null)
			{
				// type of ultra textbox / texteditor
				chkUltraTxtEditor.TextChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}
			
			CheckBox chkChkBox = c as CheckBox;
			if (chkChkBox != null)
			{
				// type of checkbox
				chkChkBox.CheckedChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}
			
			RadioButton chkRadBtn = c as RadioButton;
			if (chkRadBtn != null)
			{
				// type of radiobutton
				chkRadBtn.CheckedChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			NumericUpDown chkNupd = c as NumericUpDown;
			if (chkNupd != null)
			{
				// type of numeric up down
				chkNupd.ValueChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			UltraNumericEditor chkUltraNumericEditor = c as UltraNumericEditor;
			if (chkUltraNumericEditor != null)
			{
				// type of numeric editor
				chkUltraNumericEditor.ValueChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			PlaybackDeviceComboBox chkPlaybackComboBox = c as PlaybackDeviceComboBox;
			if (chkPlaybackComboBox != null)
			{
				// type of playbackdevice combo box
				chkPlaybackComboBox.SelectedIndexChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}
			
			RecordingDeviceComboBox chkRecordingComboBox = c as RecordingDeviceComboBox;
			if (chkRecordingComboBox != null)
			{
				// type of recordingdevice combo box
				chkRecordingComboBox.SelectedIndexChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}
			
			LanguageSettingsComboBox chkLanguageComboBox = c as LanguageSettingsComboBox;
			if (chkLanguageComboBox != null)
			{
				// type of language options combo box
				chkLanguageComboBox.SelectedIndexChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}
			
			ExecCheckList chkExecCheckList = c as ExecCheckList;
			if (chkExecCheckList != null)
			{
				// type of exec check list
				chkExecCheckList.ItemChecked += new ItemCheckedEventHandler(this.OnSettingsChanged);
				return;
			}
			
			ComboBox chkComboBox = c as ComboBox;
			if (chkComboBox != null)
			{
				// type of combo box
				chkComboBox.SelectedIndexChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			TrackBar chkTrackBar = c as TrackBar;
			if (chkTrackBar != null)
			{
				// type of track bar
				chkTrackBar.ValueChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			AudioSettingItemWrapperControl chkAudioSettingItemWrapperControl = c as AudioSettingItemWrapperControl;
			if (chkAudioSettingItemWrapperControl != null)
			{
				// type of audio configuration panel
				chkAudioSettingItemWrapperControl.ValueChanged += new EventHandler(OnSettingsChanged);
				return;
			}

			FolderListPanel chkFolderListPanel = c as FolderListPanel;
			if (chkFolderListPanel != null)
			{
				// type of folder list panel
				chkFolderListPanel.FolderSettingsChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			HotKeyConf chkHKPanel = c as HotKeyConf;
			if (chkHKPanel != null)
			{
				// type of hotkey panel
				chkHKPanel.HotkeySettingsChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			ProfileList chkProfileControl = c as ProfileList;
			if (chkProfileControl != null)
			{
				// type of profile list
				chkProfileControl.ProfileSettingsChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityListPanel chkPriorityControl = c as ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityListPanel;
			if (chkPriorityControl != null)
			{
				// type of priority list panel
				chkPriorityControl.PrioritySettingsChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			ValdeZa.SpeechExec.UICommon.Controls.Filtering.FilterListPanel chkFilterControl = c as ValdeZa.SpeechExec.UICommon.Controls.Filtering.FilterListPanel;
			if (chkFilterControl != null)
			{
				// type of filter list panel
				chkFilterControl.FilterSettingsChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			ValdeZa.SpeechExec.UICommon.Controls.SystemVariables.VariableEditor chkVariableControl = c as ValdeZa.SpeechExec.UICommon.Controls.SystemVariables.VariableEditor;
			if (chkVariableControl != null)
			{
				// type of variable list editor panel
				chkVariableControl.VariablesChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

			StartupFolderPanel chkStartupFolderListPanel = c as StartupFolderPanel;
			if (chkStartupFolderListPanel != null)
			{
				// type of startup folder panel
				chkStartupFolderListPanel.FolderChanged += new EventHandler(this.OnSettingsChanged);
				return;
			}

		}

		/// <summary>
		/// Mirrors the type order of setSettIDToCtl. Removing with a new delegate instance works
		/// because delegates compare equal by target and method. Each call removes one
		/// subscription, so a control registered twice keeps one handler.
		/// </summary>
		protected void UnregisterSettingsChangedEventHandler(Control control)
		{
			Trace.LogEnter("SettingsPanelBase", "UnregisterSettingsChangedEventHandler");

			TextBox chkTxtBox = control as TextBox;
			if (chkTxtBox != null)
			{
				// type of textbox
				chkTxtBox.TextChanged -= new EventHandler(OnSettingsChanged);
				return;
			}
			
			UltraTextEditor chkUltraTxtEditor = control as UltraTextEditor;
			if (chkUltraTxtEditor != null)
			{
				// type of ultra textbox / texteditor
				chkUltraTxtEditor.TextChanged -= new EventHandler(OnSettingsChanged);
				return;
			}
			
			CheckBox chkChkBox = control as CheckBox;
			if (chkChkBox != null)
			{
				// type of checkbox
				chkChkBox.CheckedChanged -= new EventHandler(OnSettingsChanged);
				return;
			}
			
			RadioButton chkRadBtn = control as RadioButton;
			if (chkRadBtn != null)
			{
				// type of radiobutton
				chkRadBtn.CheckedChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			NumericUpDown chkNupd = control as NumericUpDown;
			if (chkNupd != null)
			{
				// type of numeric up down
				chkNupd.ValueChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			UltraNumericEditor chkUltraNumericEditor = control as UltraNumericEditor;
			if (chkUltraNumericEditor != null)
			{
				// type of numeric editor
				chkUltraNumericEditor.ValueChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			PlaybackDeviceComboBox chkPlaybackComboBox = control as PlaybackDeviceComboBox;
			if (chkPlaybackComboBox != null)
			{
				// type of playbackdevice combo box
				chkPlaybackComboBox.SelectedIndexChanged -= new EventHandler(OnSettingsChanged);
				return;
			}
		
			RecordingDeviceComboBox chkRecordingComboBox = control as RecordingDeviceComboBox;
			if (chkRecordingComboBox != null)
			{
				// type of recordingdevice combo box
				chkRecordingComboBox.SelectedIndexChanged -= new EventHandler(OnSettingsChanged);
				return;
			}
		
			LanguageSettingsComboBox chkLanguageComboBox = control as LanguageSettingsComboBox;
			if (chkLanguageComboBox != null)
			{
				// type of language options combo box
				chkLanguageComboBox.SelectedIndexChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			ExecCheckList chkExecCheckList = control as ExecCheckList;
			if (chkExecCheckList != null)
			{
				// type of exec check list
				chkExecCheckList.ItemChecked -= new ItemCheckedEventHandler(OnSettingsChanged);
				return;
			}
			
			ComboBox chkComboBox = control as ComboBox;
			if (chkComboBox != null)
			{
				// type of combo box
				chkComboBox.SelectedIndexChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			TrackBar chkTrackBar = control as TrackBar;
			if (chkTrackBar != null)
			{
				// type of track bar
				chkTrackBar.ValueChanged -= new EventHandler(OnSettingsChanged);
				return;
			}
			
			AudioSettingItemWrapperControl chkAudioSettingItemWrapperControl = control as AudioSettingItemWrapperControl;
			if (chkAudioSettingItemWrapperControl != null)
			{
				// type of audio configuration panel
				chkAudioSettingItemWrapperControl.ValueChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			FolderListPanel chkFolderListPanel = control as FolderListPanel;
			if (chkFolderListPanel != null)
			{
				// type of folder list panel
				chkFolderListPanel.FolderSettingsChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			HotKeyConf chkHKPanel = control as HotKeyConf;
			if (chkHKPanel != null)
			{
				// type of hotkey panel
				chkHKPanel.HotkeySettingsChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			ProfileList chkProfileControl = control as ProfileList;
			if (chkProfileControl != null)
			{
				// type of profile list
				chkProfileControl.ProfileSettingsChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityListPanel chkPriorityControl = control as ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityListPanel;
			if (chkPriorityControl != null)
			{
				// type of priority list panel
				chkPriorityControl.PrioritySettingsChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			ValdeZa.SpeechExec.UICommon.Controls.Filtering.FilterListPanel chkFilterControl = control as ValdeZa.SpeechExec.UICommon.Controls.Filtering.FilterListPanel;
			if (chkFilterControl != null)
			{
				// type of filter list panel
				chkFilterControl.FilterSettingsChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			ValdeZa.SpeechExec.UICommon.Controls.SystemVariables.VariableEditor chkVariableControl = control as ValdeZa.SpeechExec.UICommon.Controls.SystemVariables.VariableEditor;
			if (chkVariableControl != null)
			{
				// type of variable list editor panel
				chkVariableControl.VariablesChanged -= new EventHandler(OnSettingsChanged);
				return;
			}

			StartupFolderPanel chkStartupFolderListPanel = control as StartupFolderPanel;
			if (chkStartupFolderListPanel != null)
			{
				// type of startup folder panel
				chkStartupFolderListPanel.FolderChanged -= new EventHandler(OnSettingsChanged);
				return;
			}
		}

		/// <summary>
		/// A hook run last by the SettingsObject setter, where the ID-to-control pairs are
		/// registered; the base only traces.
		/// </summary>
		protected virtual void setSettIDsToControls()
		{
			Trace.LogEnter("SettingsPanelBase", "setSettIDsToControls");
		}

		/// <summary>
		/// A hook run by the SettingsObject setter to copy settings into controls; the base only
		/// traces.
		/// </summary>
		protected virtual void fillControls()
		{
			Trace.LogEnter("SettingsPanelBase", "fillControls");
		}

		protected void resetAdminDefaultableSettings()
		{
			Trace.LogEnter("SettingsPanelBase", "resetAdminDefaultableSettings");

			// Must run while the old providers still exist, because it clears icons through them.
			// On the first call the icon map is empty, so the still-null providers are never
			// touched.
			clearIconControlAssignments();
			
			initErrorProviders();

			// we always need a new container list in this scenario,
			// because after changing settings object (switching between users)
			// the admin defaultable are new (unchecked) for each user
			m_collDefaultableControls.Clear();
		}

		/// <summary>
		/// Detaches both right-click handlers from each mapped control; removing a handler that was
		/// never added is a no-op, so trying both is harmless. Setting an empty error text hides
		/// that provider's icon. The map is emptied afterwards.
		/// </summary>
		protected void clearIconControlAssignments()
		{
			Trace.LogEnter("SettingsPanelBase", "clearIconControlAssignments");

			foreach (DictionaryEntry de in m_hshIconControlAssignments)
			{
				Control c = de.Key as Control;
				if (c != null)
				{
					try { c.MouseUp -= this.onAdminDefaultableControlMouseUp; }
					catch (Exception) { }
					try { c.MouseUp -= this.onAdminDefaultableControlMouseUpForSingleUserAdmin; }
					catch (Exception) { }

					m_errAdminLocked.SetError(c, "");
					m_errAdminNonLocked.SetError(c, "");
					m_errUserLocked.SetError(c, "");
					m_errUserNonLocked.SetError(c, "");
				}
			}

			m_hshIconControlAssignments.Clear();
		}

		/// <summary>
		/// A hook called by the WorkingStyle setter after the reset; subclasses register containers
		/// here through the storeAdminDefaultableControl overloads.
		/// </summary>
		protected virtual void setAdminDefaultableControls()
		{
			Trace.LogEnter("SettingsPanelBase", "setAdminDefaultableControls");
		}

		/// <summary>
		/// The single control serves as value control, notification icon control and the only
		/// right-click target.
		/// </summary>
		protected virtual void storeAdminDefaultableControl(Control cValueControl)
		{
			Trace.LogEnter("SettingsPanelBase", "storeAdminDefaultableControl");

			storeAdminDefaultableControl(cValueControl, cValueControl, new Control[1] { cValueControl });
		}

		/// <param name="cValueControl">control, which holds configuration value</param>
		/// <param name="cNotificationIconControl">notification icon is placed anchored* to this control</param>
		/// <remarks>* means the icon is placed near this control with low risc to be overlapped by other controls</remarks>
		protected virtual void storeAdminDefaultableControl(Control cValueControl, Control cNotificationIconControl)
		{
			// The icon control is also the only right-click target here, so a click on the value
			// control itself opens no menu.
			Trace.LogEnter("SettingsPanelBase", "storeAdminDefaultableControl");

			storeAdminDefaultableControl(cValueControl, cNotificationIconControl, new Control[1] { cNotificationIconControl });
		}

		/// <summary>
		/// Wraps the one related control in an array so the plural overload can propagate lock
		/// changes to its container.
		/// </summary>
		protected virtual void storeAdminDefaultableControlWithRelatedLockedControl(Control cValueControl, Control cNotificationIconControl, Control cRelatedLockedControl)
		{
			Trace.LogEnter("SettingsPanelBase", "storeAdminDefaultableControlWithRelatedLockedControl");

			storeAdminDefaultableControlWithRelatedLockedControls(cValueControl, cNotificationIconControl, new Control[1] { cRelatedLockedControl});
		}
		/// <summary>
		/// Stores no extra value controls, and the icon control is the only right-click target. The
		/// related locked controls receive the same lock change through
		/// setNotificationIconByAdminDefContainer.
		/// </summary>
		protected virtual void storeAdminDefaultableControlWithRelatedLockedControls(Control cValueControl, 
			Control cNotificationIconControl, 
			Control[] arrRelatedLockedControls)
		{
			Trace.LogEnter("SettingsPanelBase", "storeAdminDefaultableControlWithRelatedLockedControls");

			storeAdminDefaultableControl(cValueControl, null, cNotificationIconControl, new Control[1] { cNotificationIconControl },
				arrRelatedLockedControls);
		}
		/// <summary>
		/// The extra value controls are disabled and re-enabled together with the value control
		/// when a lock applies.
		/// </summary>
		protected virtual void storeAdminDefaultableControl(Control cValueControl, Control[] arrValueRelatedControls, Control cNotificationIconControl)
		{
			Trace.LogEnter("SettingsPanelBase", "storeAdminDefaultableControl");

			storeAdminDefaultableControl(cValueControl, arrValueRelatedControls, cNotificationIconControl, new Control[1] { cNotificationIconControl });
		}
			
		protected virtual void storeAdminDefaultableControl(Control cValueControl, Control cNotificationIconControl, Control[] arrRelatedIconControls)
		{
			Trace.LogEnter("SettingsPanelBase", "storeAdminDefaultableControl");
			// Forwards with no extra value controls.
			storeAdminDefaultableControl(cValueControl, null, cNotificationIconControl, arrRelatedIconControls);
		}

		protected virtual void storeAdminDefaultableControl(Control cValueControl, 
			Control[] arrValueRelatedControls,
			Control cNotificationIconControl,
			Control[] arrRelatedIconControls)
		{
			Trace.LogEnter("SettingsPanelBase", "storeAdminDefaultableControl");

			// Forwards with no related locked controls, so lock changes do not spread to other
			// containers.
			storeAdminDefaultableControl(cValueControl, arrValueRelatedControls, cNotificationIconControl, arrRelatedIconControls,null);
		}
		/// <summary>
		/// The core registration. The container is added in every working style, so
		/// setControlLockedBySettings and SaveLockedPropertyOfSetting can find it later, but
		/// right-click handlers are attached only in admin mode. A non-null notification control
		/// requires the ErrorProviders to exist, which means WorkingStyle must already be set.
		/// </summary>
		protected virtual void storeAdminDefaultableControl(Control cValueControl, Control[] arrValueRelatedControls, Control cNotificationIconControl, Control[] arrRelatedIconControls, 
			Control[] arrRelatedLockedControls)
		{
			Trace.LogEnter("SettingsPanelBase", "storeAdminDefaultableControl");

			if (cNotificationIconControl != null)
			{
				// Controls whose caption sits next to a box or glyph get the icon centred at their
				// left side; all other controls get it at the top left corner.
				ErrorIconAlignment alignment = (cNotificationIconControl is CheckBox || cNotificationIconControl is RadioButton ||
				                                cNotificationIconControl is Infragistics.Win.Misc.UltraButton ||
				                                cNotificationIconControl is ComboBox)
					? ErrorIconAlignment.MiddleLeft
					: ErrorIconAlignment.TopLeft;
				m_errAdminLocked.SetIconAlignment(cNotificationIconControl, alignment);
				m_errAdminNonLocked.SetIconAlignment(cNotificationIconControl, alignment);

				// The user-lock providers are aligned only outside SYSTEM_ADMIN, because that
				// style never shows user-lock icons.
				if (WorkingStyle != SettingsWorkingStyleEnum.SYSTEM_ADMIN)
				{
					m_errUserLocked.SetIconAlignment(cNotificationIconControl, alignment);
					m_errUserNonLocked.SetIconAlignment(cNotificationIconControl, alignment);
				}
			}

			AdminDefaultableControlCont cont = AdminDefaultableControlCont.createContainer(cValueControl, cNotificationIconControl);
			cont.AdditionalValueRelatedControls = arrValueRelatedControls;
			cont.RelatedIconControls = arrRelatedIconControls;
			cont.RelatedLockedControls = arrRelatedLockedControls;

			m_collDefaultableControls.Add(cont);

			MouseEventHandler chkMouseHandler = null;

			// Both admin styles set a handler here, so chkMouseHandler is non-null whenever it is
			// attached below.
			if (AdminMode)
			{
				AddToLockableControlList(cont);

				if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
				{
					chkMouseHandler = new MouseEventHandler(this.onAdminDefaultableControlMouseUp);
				}
				else if (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
				{
					chkMouseHandler = new MouseEventHandler(this.onAdminDefaultableControlMouseUpForSingleUserAdmin);
				}

				// With a null array the container still exists and can be locked from code, but no
				// click opens its menu.
				if (arrRelatedIconControls != null)
				{
					foreach (Control cRelated in arrRelatedIconControls)
					{
						m_hshIconControlAssignments[cRelated] = cNotificationIconControl;
						cRelated.MouseUp += chkMouseHandler;
					}
				}
			}
		}

		/// <summary>
		/// Ignores null, creates the list on first use and skips a container the list already
		/// contains.
		/// </summary>
		private void AddToLockableControlList(AdminDefaultableControlCont cont)
		{
			Trace.LogEnter("SettingsPanelBase", "AddToLockableControlList");
			if (cont == null)
			{
				return;
			}

			if (_lockableControls == null)
			{
				_lockableControls = new List<AdminDefaultableControlCont>();
			}

			if (!_lockableControls.Contains(cont))
			{
				_lockableControls.Add(cont);
			}

		}

		/// <summary>
		/// The list is only cleared, so it can be refilled by later storeAdminDefaultableControl
		/// calls in admin mode.
		/// </summary>
		protected void ClearLockableControlsList()
		{
			Trace.LogEnter("SettingsPanelBase", "ClearLockableControlsList");
			if (_lockableControls != null)
			{
				_lockableControls.Clear();
			}
		}

		/// <summary>
		/// In SINGLE_USER_ADMIN it skips containers the system admin already forced and user-locks
		/// the rest; in SYSTEM_ADMIN it admin-locks every entry. For example, a single-user admin
		/// container with ForceAdminDefault false gets ForceUserLocked true and the user-locked
		/// icon, while one with ForceAdminDefault true is left alone.
		/// </summary>
		public virtual void LockAllLockableControls()
		{
			Trace.LogEnter("SettingsPanelBase", "LockAllLockableControls");
			if (_lockableControls == null)
			{
				return;
			}

			foreach (var cont1 in _lockableControls)
			{
				if (WorkingStyle != SettingsWorkingStyleEnum.SINGLE_USER_ADMIN ||
					! cont1.ForceAdminDefault)
				{
					setNotificationIconByAdminDefContainer(cont1, true, WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN);
				}
			}

		}

		/// <summary>
		/// Two steps: the clicked control leads through the icon map to its notification control,
		/// and that control leads to the container. The result is null when the control was never
		/// mapped.
		/// </summary>
		protected AdminDefaultableControlCont getAdminDefContByClickedControl(Control _cClicked)
		{
			Trace.LogEnter("SettingsPanelBase", "getAdminDefContByClickedControl");

			return (_cClicked == null) ? null
				: m_collDefaultableControls.getItemByNotificationControl (getNotificationControlByClickedControl(_cClicked));
		}

		/// <summary>
		/// The Hashtable indexer returns null for a missing key, so unmapped controls yield null
		/// instead of throwing.
		/// </summary>
		protected Control getNotificationControlByClickedControl(Control _cClicked)
		{
			Trace.LogEnter("SettingsPanelBase", "getNotificationControlByClickedControl");

			return (_cClicked == null) ? null
				: m_hshIconControlAssignments[_cClicked] as Control;
		}

		/// <summary>
		/// Uses the same click-to-icon lookup; a null or unmapped control ends quietly in the null
		/// checks further down.
		/// </summary>
		protected void setNotificationIconByClickedControl(Control cClicked, bool bSet, bool bForSysAdminIcon)
		{
			Trace.LogEnter("SettingsPanelBase", "setNotificationIconByClickedControl", "{0}, {1}", bSet, bForSysAdminIcon);

			if (cClicked == null) { return; }
			
			Control cNotifIcon = m_hshIconControlAssignments[cClicked] as Control;
			setNotificationIconByNotificationControl (cNotifIcon, bSet, bForSysAdminIcon);
		}

		/// <summary>
		/// Looks up the container by notification control; an unknown control gives a null
		/// container, which the next call ignores.
		/// </summary>
		protected void setNotificationIconByNotificationControl(Control cNotificationIconControl, bool bSet, bool bForSysAdminIcon)
		{
			Trace.LogEnter("SettingsPanelBase", "setNotificationIconByNotificationControl", "{0}, {1}", bSet, bForSysAdminIcon);

			if (cNotificationIconControl == null) { return; }

			AdminDefaultableControlCont cc = m_collDefaultableControls.getItemByNotificationControl (cNotificationIconControl);
			setNotificationIconByAdminDefContainer (cc, bSet, bForSysAdminIcon);
		}

		/// <summary>
		/// Clears only the two providers of the requested kind and leaves the other kind's icon
		/// visible.
		/// </summary>
		protected void resetNotificationIconForControl(Control notifControl, bool bForSysAdminIcon)
		{
			Trace.LogEnter("SettingsPanelBase", "resetNotificationIconForControl", "{0}", bForSysAdminIcon);

			if (bForSysAdminIcon)
			{
				m_errAdminLocked.SetError(notifControl, string.Empty);
				m_errAdminNonLocked.SetError(notifControl, string.Empty);
			}
			else
			{
				m_errUserLocked.SetError(notifControl, string.Empty);
				m_errUserNonLocked.SetError(notifControl, string.Empty);
			}
		}

		/// <summary>
		/// Sets the container flag (ForceAdminDefault for the admin kind, ForceUserLocked for the
		/// user kind), clears that kind's icons, then shows the locked icon or, only in the owning
		/// style, the non-locked icon. For example, in SYSTEM_ADMIN with bSet false the locked icon
		/// disappears and the non-locked icon shows NON_LOCKED_ICON_TOOLTIP. In SINGLE_USER_ADMIN
		/// the admin kind never shows a non-locked icon.
		/// </summary>
		protected void setNotificationIconByAdminDefContainer(AdminDefaultableControlCont cc, bool bSet, bool bForSysAdminIcon)
		{
			Trace.LogEnter("SettingsPanelBase", "setNotificationIconByAdminDefContainer", "{0}, {1}", bSet, bForSysAdminIcon);

			if (cc == null)
			{
				return;
			}
			
			if (bForSysAdminIcon)
			{
				cc.ForceAdminDefault = bSet;
			}
			else
			{
				cc.ForceUserLocked = bSet;
			}

			if (cc.NotificationIconControl != null)
			{
				resetNotificationIconForControl(cc.NotificationIconControl, bForSysAdminIcon);

				if (bForSysAdminIcon)
				{
					m_errAdminLocked.SetError(cc.NotificationIconControl, (bSet) ? LOCKED_ICON_TOOLTIP : string.Empty);

					if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
					{
						m_errAdminNonLocked.SetError(cc.NotificationIconControl, (bSet) ? string.Empty : NON_LOCKED_ICON_TOOLTIP);
					}
				}
				else // non-sys admin
				{
					m_errUserLocked.SetError(cc.NotificationIconControl, (bSet) ? "User:" + LOCKED_ICON_TOOLTIP : string.Empty);
					
					if (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
					{
						m_errUserNonLocked.SetError(cc.NotificationIconControl, (bSet) ? string.Empty : "User:" + NON_LOCKED_ICON_TOOLTIP);
					}
				}
			}

			// Applies the same state to the container of each related locked control, found
			// through that control as a value control. The container itself is skipped, and a
			// control without a container gives null, which the early return ignores.
			if (cc.RelatedLockedControls != null)
			{
				foreach (Control cc1 in cc.RelatedLockedControls)
				{
					AdminDefaultableControlCont cont1 = m_collDefaultableControls.getItemByValueControl(cc1);
					if (cont1 != cc)
					{
						setNotificationIconByAdminDefContainer(cont1, bSet, bForSysAdminIcon);
					}
				}
			}
		}
		
		/// <summary>
		/// Reacts to the right button only. It builds one menu item whose check mark mirrors
		/// ForceUserLocked and shows the menu at the click point relative to the clicked control.
		/// </summary>
		protected void onAdminDefaultableControlMouseUpForSingleUserAdmin(object sender, MouseEventArgs e)
		{
			Trace.LogEnter("SettingsPanelBase", "onAdminDefaultableControlMouseUpForSingleUserAdmin");

			if (e.Button == MouseButtons.Right)
			{
				Control cClicked = sender as Control;

				AdminDefaultableControlCont cDefaultableCont = getAdminDefContByClickedControl(cClicked);
				if (cDefaultableCont != null)
				{
					_ctx.MenuItems.Clear();

					var item = new SettingsNotificationCtxMenuItem(cDefaultableCont);
					item.Checked = cDefaultableCont.ForceUserLocked; 
					item.Text = UICommonStrings.SETT_LOCK_FOR_SINGLE_USER_ONLY_CTXMENU_ITEM;
					item.Click += onNotificationContextMenuItemClickForSingleUserAdmin;

					_ctx.MenuItems.Add(item);

					_ctx.Show(cClicked, new Point(e.X, e.Y));
				}
			}
		}

		/// <summary>
		/// Works like the single-user handler, but the check mark mirrors ForceAdminDefault and the
		/// click toggles the admin lock.
		/// </summary>
		protected void onAdminDefaultableControlMouseUp(object sender, MouseEventArgs e)
		{
			Trace.LogEnter("SettingsPanelBase", "onAdminDefaultableControlMouseUp");

			if (e.Button == MouseButtons.Right)
			{
				Control cClicked = sender as Control;

				AdminDefaultableControlCont cDefaultableCont = getAdminDefContByClickedControl(cClicked);
				if (cDefaultableCont != null)
				{
					// To avoid disposing the context menu twice, it is reused rather than
					// created anew whenever a context menu item is clicked.
					_ctx.MenuItems.Clear();

					var item = new SettingsNotificationCtxMenuItem(cDefaultableCont);
					item.Checked = cDefaultableCont.ForceAdminDefault; 
					item.Text = UICommonStrings.CTX_ITEM_SETTINGS_FORCE_ADMIN_DEFAULT; 
					item.Click += onNotificationContextMenuItemClick;

					_ctx.MenuItems.Add (item);

					_ctx.Show(cClicked, new Point(e.X, e.Y));


				}
			}
		}

		/// <summary>
		/// Passes the inverted check state, so a click flips the lock: a checked item
		/// (ForceAdminDefault true) sets it to false. The flag changes only on the container; it
		/// reaches the settings object when transferSettingsFromControls calls
		/// SaveLockedPropertyOfSetting.
		/// </summary>
		protected void onNotificationContextMenuItemClick(Object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanelBase", "onNotificationContextMenuItemClick");

			SettingsNotificationCtxMenuItem ctx = sender as SettingsNotificationCtxMenuItem;
			setNotificationIconByAdminDefContainer(ctx.AdminDefaultableControlCont, !ctx.Checked, true);
		}

		/// <summary>
		/// Like the admin version, but it flips ForceUserLocked and uses the user-lock icons.
		/// </summary>
		protected void onNotificationContextMenuItemClickForSingleUserAdmin(Object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanelBase", "onNotificationContextMenuItemClickForSingleUserAdmin");

			SettingsNotificationCtxMenuItem ctx = sender as SettingsNotificationCtxMenuItem;
			setNotificationIconByAdminDefContainer(ctx.AdminDefaultableControlCont, !ctx.Checked, false);
		}

		/// <summary>
		/// Dispatches on the control type; the checks run in order and the first match wins.
		/// FolderListPanel and HotKeyConf ignore settItem and load their whole collections from
		/// m_settObj. A control of any unlisted type is left unchanged.
		/// </summary>
		protected void setControlValueFromSettings(Control targetCtl, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setControlValueFromSettings");

			// check control type and set value
			if (targetCtl is TextBox)
				setTextBoxValue(targetCtl as TextBox, settItem);
			else if (targetCtl is UltraTextEditor)
				setUltraTextEditorValue(targetCtl as UltraTextEditor, settItem);
			else if (targetCtl is CheckBox)
				setCheckBoxValue(targetCtl as CheckBox, settItem);
			else if (targetCtl is RadioButton)
				setRadioButtonValue(targetCtl as RadioButton, settItem);
			else if (targetCtl is NumericUpDown)
				setNumericUpDownValue(targetCtl as NumericUpDown, settItem);
			else if (targetCtl is UltraNumericEditor)
				setUltraNumericEditorValue(targetCtl as UltraNumericEditor, settItem);
			else if (targetCtl is TrackBar)
				setTrackBarValue(targetCtl as TrackBar, settItem);
			else if (targetCtl is PlaybackDeviceComboBox)
				setPlaybackDeviceComboBoxValue(targetCtl as PlaybackDeviceComboBox, settItem);
			else if (targetCtl is RecordingDeviceComboBox)
				setRecordingDeviceComboBoxValue(targetCtl as RecordingDeviceComboBox, settItem);
			else if (targetCtl is LanguageSettingsComboBox)
				setLanguageSettingsComboBoxValue(targetCtl as LanguageSettingsComboBox, settItem);
			else if (targetCtl is ExecCheckList)
				(targetCtl as ExecCheckList).SetExecSetting(settItem);
			else if (targetCtl is ComboBox)
				setComboBoxValue(targetCtl as ComboBox, settItem);
			else if (targetCtl is AudioSettingItemWrapperControl)
				setAudioConfPanelValue((AudioSettingItemWrapperControl)targetCtl, settItem);
			else if (targetCtl is FolderListPanel)
				setFolderPanelValue((FolderListPanel)targetCtl);
			else if (targetCtl is HotKeyConf)
				setHotkeyPanelValue((HotKeyConf)targetCtl);
			else if (targetCtl is ProfileList)
				setProfileListValue((ProfileList)targetCtl, settItem);
			else if (targetCtl is ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityListPanel)
				setPriorityListValue((ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityListPanel)targetCtl, settItem);
			else if (targetCtl is ValdeZa.SpeechExec.UICommon.Controls.Filtering.FilterListPanel)
				setFilterListValue((ValdeZa.SpeechExec.UICommon.Controls.Filtering.FilterListPanel)targetCtl, settItem);
			else if (targetCtl is ValdeZa.SpeechExec.UICommon.Controls.SystemVariables.VariableEditor)
				setVariableListValue((ValdeZa.SpeechExec.UICommon.Controls.SystemVariables.VariableEditor)targetCtl, settItem);
		}

		/// <summary>
		/// Profiles is cleared first, so an empty value or a decoding error leaves the list null.
		/// Decoding errors are published and not rethrown.
		/// </summary>
		protected void setProfileListValue(ProfileList profileListControl, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setProfileListValue");

			profileListControl.Profiles = null;

			if (settItem.Value == "")
			{
				return;
			}

			try
			{
				SpExec.Common.Profiles.ProfileCollection profiles = null;

				profiles = XMLProfileListHelper.fromBase64(settItem.Value);

				// type of profiles list control
				profileListControl.Profiles = profiles;

			}
			catch (Exception e)
			{
				Trace.PublishException(e);
			}
		}

		/// <summary>
		/// An empty value gives the default variables. If decoding throws, the error is published
		/// and the panel keeps whatever list it had, because the assignment is skipped.
		/// </summary>
		protected void setVariableListValue(ValdeZa.SpeechExec.UICommon.Controls.SystemVariables.VariableEditor variableListPanel, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setVariableListValue");

			VariableList varList = new VariableList();
			try
			{
				if (settItem.Value == "")
				{
					varList.InitializeDefaults();
				}
				else
				{
					varList.fromBase64(settItem.Value);
				}

				variableListPanel.VariableList = varList;
			}
			catch (Exception e)
			{
				Trace.PublishException(e);
			}
		}

		/// <summary>
		/// FixBoundaries runs only on decoded lists, not on the defaults. A decoding error is
		/// published and the panel's previous list stays.
		/// </summary>
		protected void setPriorityListValue(ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityListPanel priorityListPanel, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setPriorityListValue");
			ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityList priorityList =
				new SpeechExec.UICommon.Controls.PriorityList.PriorityList();
			try
			{
				if (settItem.Value == "")
				{
					priorityList.InitializeDefaults();
				}
				else
				{
					priorityList.fromBase64(settItem.Value);
					priorityList.FixBoundaries();
				}

				priorityListPanel.PriorityList = priorityList;
			}
			catch (Exception e)
			{
				Trace.PublishException(e);
			}
		}

		/// <summary>
		/// An empty value assigns a new empty filter list. A decoding error is published and the
		/// assignment is skipped.
		/// </summary>
		protected void setFilterListValue(ValdeZa.SpeechExec.UICommon.Controls.Filtering.FilterListPanel filterListPanel, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setFilterListValue");

			var filterList =
				new SpeechExec.Common.Filtering.FilterList();
			try
			{
				if (settItem.Value != "")
				{
					filterList.FromBase64(settItem.Value);
				}

				filterListPanel.FilterList = filterList;
			}
			catch (Exception e)
			{
				Trace.PublishException(e);
			}
		}


		/// <summary>
		/// AppType and UserRole are pushed before Folders, so the panel has both when it receives
		/// the items. The role index is UserRoleAsInt, not a UserSettingsBase RoleID.
		/// </summary>
		protected void setFolderPanelValue(FolderListPanel folderPanel)
		{
			Trace.LogEnter("SettingsPanelBase", "setFolderPanelValue");

			folderPanel.AppType = AppType;
			folderPanel.UserRole = UserRole;

			// type of folderlist
			folderPanel.Folders = m_settObj.getFolderItems(UserRoleAsInt);
		}

		/// <summary>
		/// Here the items are set before the role, the reverse of the folder panel's order.
		/// </summary>
		protected void setHotkeyPanelValue(HotKeyConf hotkeyPanel)
		{
			Trace.LogEnter("SettingsPanelBase", "setHotkeyPanelValue");

			// type of hotkeys
			hotkeyPanel.HotkeyItems = m_settObj.getAllHotkeyItems(UserRoleAsInt);
		    hotkeyPanel.UserRole = UserRole;
		}


		/// <summary>
		/// AUDIO items set the wave format. STRING items set nothing on load, although
		/// setSettingFromAudioConfPanel writes the extension back into them. Any other type throws.
		/// </summary>
		protected void setAudioConfPanelValue(AudioSettingItemWrapperControl audioWrapperControl, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setAudioConfPanelValue");

			if (audioWrapperControl == null)
			{
				return;
			}
			
			// type of audio configuration panel
			// type of wavefile
			if (settItem.DataType == SettingDataType.AUDIO)
			{
				AudioSettingItem audioSetting = settItem as AudioSettingItem;
				audioWrapperControl.setAudioFormat(audioSetting.WaveFormatEX);
			}
			else if (settItem.DataType != SettingDataType.STRING)
				throwIncorrectSettingTypeException(settItem.DataType, audioWrapperControl);
		}

		/// <summary>
		/// Clears the selection first. INT maps the int through the EnumValueCollection data
		/// source, which must be present. STRING sets Text on editable combos; on a DropDownList
		/// without a data source it rebuilds the items as the single stored value and selects it. A
		/// DropDownList with a data source keeps no selection, and other types throw.
		/// </summary>
		protected void setComboBoxValue(ComboBox comboControl, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setComboBoxValue");
			
			comboControl.SelectedIndex = -1;

			// type of int
			if (settItem.DataType == SettingDataType.INT)
			{
				var collection = comboControl.DataSource as EnumValueCollection;
				comboControl.SelectedItem = collection.GetItemToIntValue((settItem as IntSettingItem).IntValue);
				return;
			}
			if (settItem.DataType == SettingDataType.STRING)
			{
				if (comboControl.DropDownStyle != ComboBoxStyle.DropDownList)
				{
					comboControl.Text = settItem.Value;
					return;
				}
				//combo box with empty datasource
				if (comboControl.DataSource == null)
				{
					comboControl.Items.Clear();
					comboControl.Items.Add(settItem.Value);
					comboControl.SelectedIndex = 0;
				}
			}
			else
			{
				throwIncorrectSettingTypeException(settItem.DataType, comboControl);
			}
		}

		/// <summary>
		/// Clamps into the bar's range, because the TrackBar.Value setter throws on values outside
		/// it; with Minimum 0 and Maximum 10, a stored 15 shows 10 and a stored -3 shows 0.
		/// </summary>
		protected void setTrackBarValue(TrackBar trackControl, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setTrackBarValue");
			
			// type of int
			if (settItem.DataType == SettingDataType.INT)
				trackControl.Value = Math.Max (trackControl.Minimum, Math.Min (trackControl.Maximum, (settItem as IntSettingItem).IntValue));
			else
				throwIncorrectSettingTypeException(settItem.DataType, trackControl);
		}
		
		/// <summary>
		/// The same clamp, done in decimal after the int converts implicitly; with a range of 1 to
		/// 60, a stored 0 shows 1.
		/// </summary>
		protected void setNumericUpDownValue(NumericUpDown nupdControl, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setNumericUpDownValue");

			// type of int
			if (settItem.DataType == SettingDataType.INT)
				nupdControl.Value = Math.Max (nupdControl.Minimum, Math.Min (nupdControl.Maximum, (settItem as IntSettingItem).IntValue));
			else
				throwIncorrectSettingTypeException(settItem.DataType, nupdControl);
		}

		/// <summary>
		/// The same clamp against MinValue and MaxValue, both cast to Int32.
		/// </summary>
		protected void setUltraNumericEditorValue(UltraNumericEditor ultraNumericEditor, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setUltraNumericEditorValue");

			// type of int
			if (settItem.DataType == SettingDataType.INT)
			{
				ultraNumericEditor.Value = Math.Max ((Int32)ultraNumericEditor.MinValue, Math.Min ((Int32)ultraNumericEditor.MaxValue, (settItem as IntSettingItem).IntValue));
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, ultraNumericEditor);
		}

		/// <summary>
		/// Accepts BOOL items only; anything else throws through
		/// throwIncorrectSettingTypeException.
		/// </summary>
		protected void setRadioButtonValue(RadioButton radioButton, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setRadioButtonValue");

			// type of bool
			if (settItem.DataType == SettingDataType.BOOL)
				radioButton.Checked = (bool)(settItem as BoolSettingItem).BoolValue;
			else
				throwIncorrectSettingTypeException(settItem.DataType, radioButton);
		}

		/// <summary>
		/// Accepts BOOL items only; anything else throws.
		/// </summary>
		protected void setCheckBoxValue(CheckBox chkBox, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setCheckBoxValue");

			// type of bool
			if (settItem.DataType == SettingDataType.BOOL)
				chkBox.Checked = (bool)(settItem as BoolSettingItem).BoolValue;
			else
				throwIncorrectSettingTypeException(settItem.DataType, chkBox);
		}

		/// <summary>
		/// Accepts STRING items only; the value is copied as-is.
		/// </summary>
		protected void setTextBoxValue(TextBox txtBox, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setTextBoxValue");

			// type of string
			if (settItem.DataType == SettingDataType.STRING)
				txtBox.Text = settItem.Value;
			else
				throwIncorrectSettingTypeException(settItem.DataType, txtBox);
		}

		/// <summary>
		/// Accepts STRING items only; the value is copied as-is.
		/// </summary>
		protected void setUltraTextEditorValue(UltraTextEditor txtEditor, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setUltraTextEditorValue");

			// type of string
			if (settItem.DataType == SettingDataType.STRING)
				txtEditor.Text = settItem.Value;
			else
				throwIncorrectSettingTypeException(settItem.DataType, txtEditor);
		}

		protected void setPlaybackDeviceComboBoxValue(PlaybackDeviceComboBox comboControl, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setPlaybackDeviceComboBoxValue");

			comboControl.SelectedIndex = -1;		// something is fishy with deselect
													// item events are received, when combo is cleared, but then nothing can be
													// selected from the combo
			comboControl.SelectedIndex = -1;

			// type of string
			if (settItem.DataType == SettingDataType.STRING)
			{
				// The stored sentinel DEFAULT_PLAYBACK_DEVICE is shown as localized display text,
				// and setSettingFromPlaybackDeviceComboBox maps that text back, so the sentinel
				// survives a round trip.
				if (settItem.Value == StringConstants.DEFAULT_PLAYBACK_DEVICE)
				{
					comboControl.Text = CommonStrings.PR_DEFAULT_PLAYBACK_DEVICE;
				}
				else 
				{
					comboControl.Text = settItem.Value;

					// If assigning Text leaves the combo empty, for example when the stored value
					// is empty, the localized default entry is shown instead.
					if (comboControl.Text == "")
						comboControl.Text = CommonStrings.PR_DEFAULT_PLAYBACK_DEVICE;
				}
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, comboControl);
		}

		protected void setRecordingDeviceComboBoxValue(RecordingDeviceComboBox comboControl, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setRecordingDeviceComboBoxValue");

			comboControl.SelectedIndex = -1;		// something is fishy with deselect
													// item events are received, when combo is cleared, but then nothing can be
													// selected from the combo
			comboControl.SelectedIndex = -1;

			// type of string
			if (settItem.DataType == SettingDataType.STRING)
			{
				// The same mapping between sentinel and localized default text as for playback
				// devices; setSettingFromRecordingDeviceComboBox reverses it.
				if (settItem.Value == StringConstants.DEFAULT_RECORDING_DEVICE)
				{
					comboControl.Text = CommonStrings.PR_DEFAULT_RECORDING_DEVICE;
				}
				else
				{
					comboControl.Text = settItem.Value;

					if (comboControl.Text == "")
						comboControl.Text = CommonStrings.PR_DEFAULT_RECORDING_DEVICE;
				}
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, comboControl);
		}
		
		/// <summary>
		/// The stored value is parsed as an int (Convert.ToInt32 throws on non-numeric text) and
		/// mapped to a display name. If the items contain that name it is selected; otherwise the
		/// first item is selected, and an empty combo keeps no selection.
		/// </summary>
		protected void setLanguageSettingsComboBoxValue(LanguageSettingsComboBox comboControl, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setLanguageSettingsComboBoxValue");

			comboControl.SelectedIndex = -1;		// something is fishy with deselect
													// item events are received, when combo is cleared, but then nothing can be
													// selected from the combo

			// type of int
			if (settItem.DataType == SettingDataType.INT)
			{
				String sSelected = LanguageSettingsHelper.GetDisplayNameOfLanguage((SupportedLanguageEnum)System.Convert.ToInt32(settItem.Value));

				System.Collections.IList lstItems = (System.Collections.IList)comboControl.Items;
				
				if (lstItems.Contains(sSelected))
				{
					comboControl.SelectedItem = sSelected;
				}
				else if (lstItems.Count > 0)
				{
					comboControl.SelectedIndex = 0;
				}
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, comboControl);
		}

		/// <summary>
		/// Always throws ApplicationException; the setSettingFrom methods rely on this throw to
		/// stop before their unconditional write.
		/// </summary>
		protected void throwIncorrectSettingTypeException(SettingDataType settDataType, Control targetCtl)
		{
			Trace.LogEnter("SettingsPanelBase", "throwIncorrectSettingTypeException");
			
			throw (new ApplicationException ("May be incorrect setting type: " + (string) settDataType
				+ " to " + targetCtl.Name));
		}

		/// <summary>
		/// Folder and hotkey panels are switched through ReadOnly; every other control is switched
		/// through Enabled.
		/// </summary>
		protected void setControlEnabled(Control targetCtl, bool bEnabled)
		{
			Trace.LogEnter("SettingsPanelBase", "setControlEnabled", "{0}", bEnabled);
		
			FolderListPanel folderListPanel = targetCtl as FolderListPanel;
		
			if (folderListPanel != null)
			{
				// type of folder list panel
                folderListPanel.ReadOnly = !bEnabled;
				return;
			}

			HotKeyConf hotKeyConf = targetCtl as HotKeyConf;
		
			if (hotKeyConf != null)
			{
				// type of hotkey panel
                hotKeyConf.ReadOnly = !bEnabled;
				return;
			}

			targetCtl.Enabled = bEnabled;
		}

		/// <summary>
		/// Should be overridden by derived classes to take care of check for admin-block 
		/// and for setting up notification labels
		/// </summary>
		/// <param name="targetCtl"></param>
		/// <param name="settItem"></param>
		protected virtual void setControlLockedBySettings(Control targetCtl, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setControlLockedBySettings");

			// Only controls registered with a container are handled. In SYSTEM_ADMIN only the
			// admin icon is updated and the method returns without disabling anything.
			AdminDefaultableControlCont ch_cDefaultableCont = m_collDefaultableControls.getItemByValueControl(targetCtl);
			if (ch_cDefaultableCont == null) return;
			
			// update notification icons
			if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
			{
				setNotificationIconByAdminDefContainer(ch_cDefaultableCont, settItem.SysOverride, true);
				return;
			}
			else
			{
				// Outside SYSTEM_ADMIN an admin override takes precedence and shows the admin
				// icon; only without it does the user-lock icon reflect UserLocked.
				if (settItem.SysOverride)
				{
					// this should be already done by admin, but can not be hurt to set it up again
					setNotificationIconByAdminDefContainer(ch_cDefaultableCont, settItem.SysOverride, true);
				}
				else
				{
					setNotificationIconByAdminDefContainer(ch_cDefaultableCont, settItem.UserLocked, false);
				}
			}

			// Disabling happens for SINGLE_USER_ADMIN when the admin override is set and for USER
			// when Locked is set. For example, a USER-style item with Locked true disables the
			// control and its extra value controls and records them in _controlAccessHelper.
			if ((WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN
				 && settItem.SysOverride)
				|| (WorkingStyle == SettingsWorkingStyleEnum.USER
				 && settItem.Locked))
			{
                setControlEnabled(targetCtl, false);
				_controlAccessHelper.AddControlLockedByAdmin (targetCtl);
				
				// Removing the single-user menu handler stops the user from toggling a lock the
				// admin has imposed.
				if (ch_cDefaultableCont.RelatedIconControls != null)
				{
					foreach (Control cc in ch_cDefaultableCont.RelatedIconControls)
					{
						try
						{
							cc.MouseUp -= onAdminDefaultableControlMouseUpForSingleUserAdmin;
						}
						catch (Exception)
						{
						}
					}
				}
				
				if (ch_cDefaultableCont.AdditionalValueRelatedControls != null)
				{
					foreach (Control cc in ch_cDefaultableCont.AdditionalValueRelatedControls)
					{
						setControlEnabled(cc, false);
						_controlAccessHelper.AddControlLockedByAdmin(cc);
					}
				}
			}
		}

		/// <summary>
		/// A null folder is ignored; otherwise its AsSettingValue string is written under the
		/// string rule.
		/// </summary>
		protected void setSettingFromValue(StartupFolder  value, SettingID settID)
		{
			if (value != null)
			{
				setSettingFromValue(value.AsSettingValue(), settID);
			}
		}

		/// <summary>
		/// Writes a value that no control holds (e.g. the startup folder) to the setting, under the
		/// same rule as setSettingFromControlValue: only where the working style may change it.
		/// </summary>
		protected void setSettingFromValue(string value, SettingID settID)
		{
			setSettingFromValue(settID, settItem => settItem.Value = value);
		}

		/// <summary>
		/// The item must be a BoolSettingItem; otherwise the cast throws InvalidCastException.
		/// </summary>
		protected void setSettingFromValue(bool value, SettingID settID)
		{
			setSettingFromValue(settID, settItem => ((BoolSettingItem)settItem).BoolValue = value);
		}

		/// <summary>
		/// A UserSettingsBase supplies its own RoleID instead of UserRole. An unknown ID is
		/// ignored. The write rule matches setSettingFromControlValue, but no lock flags are saved
		/// here.
		/// </summary>
		private void setSettingFromValue(SettingID settID, Action<SettingItemBase> writeValue)
		{
			int uid = UserRoleAsInt;
			var userSettings = m_settObj as UserSettingsBase;
			if (userSettings != null)
			{
				uid = userSettings.RoleID;
			}
			SettingItemBase settItem = m_settObj.getItem(settID, uid);
			if (settItem == null)
			{
				return;
			}
			if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN
				|| (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN && !settItem.SysOverride)
				|| (WorkingStyle == SettingsWorkingStyleEnum.USER && !settItem.Locked))
			{
				writeValue(settItem);
				m_settObj.setItem(settItem, uid);
			}
		}

		/// <summary>
		/// The value is written back in SYSTEM_ADMIN always, in SINGLE_USER_ADMIN unless the admin
		/// override is set, and in USER unless the item is Locked. For example, a USER-style Locked
		/// item keeps its stored value whatever the control shows. The lock flags are saved
		/// afterwards in either case.
		/// </summary>
		protected void setSettingFromControlValue(Control sourceCtl, SettingID settID)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromControlValue");

			int uid = UserRoleAsInt;
			var userSettings = m_settObj as UserSettingsBase;
			if (userSettings != null)
			{
				uid = userSettings.RoleID;
			}

			SettingItemBase settItem = m_settObj.getItem(settID, uid);
			if(settItem == null)
			{
				return;
			}

			if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN
				|| (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN
					&& ! settItem.SysOverride)
				|| (WorkingStyle == SettingsWorkingStyleEnum.USER
					&& ! settItem.Locked))
			{
				// The checks run in order and the first type match wins. Folder and hotkey panels
				// write their collections through their own calls, and the untouched settItem is
				// still written back by setItem.
				if (sourceCtl is TextBox)
					setSettingFromTextBox(sourceCtl as TextBox, ref settItem);
				else if (sourceCtl is UltraTextEditor)
					setSettingFromUltraTextEditor(sourceCtl as UltraTextEditor, ref settItem);
				else if (sourceCtl is CheckBox)
					setSettingFromCheckBox(sourceCtl as CheckBox, ref settItem);
				else if (sourceCtl is RadioButton)
					setSettingFromRadioButton(sourceCtl as RadioButton, ref settItem);
				else if (sourceCtl is NumericUpDown)
					setSettingFromNumericUpDown(sourceCtl as NumericUpDown, ref settItem);
				else if (sourceCtl is UltraNumericEditor)
					setSettingFromUltraNumericEditor(sourceCtl as UltraNumericEditor, ref settItem);
				else if (sourceCtl is TrackBar)
					setSettingFromTrackBar(sourceCtl as TrackBar, ref settItem);
				else if (sourceCtl is PlaybackDeviceComboBox)
					setSettingFromPlaybackDeviceComboBox(sourceCtl as PlaybackDeviceComboBox, ref settItem);
				else if (sourceCtl is RecordingDeviceComboBox)
					setSettingFromRecordingDeviceComboBox(sourceCtl as RecordingDeviceComboBox, ref settItem);
				else if (sourceCtl is LanguageSettingsComboBox)
					setSettingFromLanguageSettingsComboBox(sourceCtl as LanguageSettingsComboBox, ref settItem);
				else if (sourceCtl is ExecCheckList)
					(sourceCtl as ExecCheckList).GetExecSetting(ref settItem);
				else if (sourceCtl is ComboBox)
					setSettingFromComboBox(sourceCtl as ComboBox, ref settItem);
				else if (sourceCtl is AudioSettingItemWrapperControl)
					setSettingFromAudioConfPanel((AudioSettingItemWrapperControl)sourceCtl, ref settItem);
				else if (sourceCtl is FolderListPanel)
					setSettingFromFolderPanel((FolderListPanel)sourceCtl);
				else if (sourceCtl is HotKeyConf)
					setSettingFromHotkeyPanel((HotKeyConf)sourceCtl);
				else if (sourceCtl is ProfileList)
					setSettingFromProfileList((ProfileList)sourceCtl, ref settItem);
				else if (sourceCtl is ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityListPanel)
					setSettingFromPriorityList((ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityListPanel)sourceCtl, ref settItem);
				else if (sourceCtl is ValdeZa.SpeechExec.UICommon.Controls.Filtering.FilterListPanel)
					setSettingFromFilterList((ValdeZa.SpeechExec.UICommon.Controls.Filtering.FilterListPanel)sourceCtl, ref settItem);
				else if (sourceCtl is ValdeZa.SpeechExec.UICommon.Controls.SystemVariables.VariableEditor)
					setSettingFromVariableList((ValdeZa.SpeechExec.UICommon.Controls.SystemVariables.VariableEditor)sourceCtl, ref settItem);
				
				m_settObj.setItem(settItem, uid);
			}
			// save lockstatus for sys settings and user settings
			SaveLockedPropertyOfSetting(sourceCtl, settID, uid);
		}

		/// <summary>
		/// Runs in admin mode only. The container is found by value control or else by related
		/// locked control. SYSTEM_ADMIN stores ForceAdminDefault as the system override;
		/// SINGLE_USER_ADMIN stores ForceUserLocked as the user lock. A control without a container
		/// saves nothing.
		/// </summary>
		private void SaveLockedPropertyOfSetting(Control sourceCtrl, SettingID settID, int roleAsInt)
		{
			Trace.LogEnter("SettingsPanelBase", "SaveLockedPropertyOfSetting", "{0}", roleAsInt);

			if (!AdminMode)
			{
				return;
			}

			AdminDefaultableControlCont ch_cDefaultableCont = m_collDefaultableControls.getItemByValueControl(sourceCtrl);

			if (ch_cDefaultableCont == null)
			{
				ch_cDefaultableCont = m_collDefaultableControls.getItemByRelatedLockedControl(sourceCtrl);
			}

			if (ch_cDefaultableCont != null)
			{
				if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
				{
					((SysSettings)m_settObj).setItemSysOverride(settID, roleAsInt, ch_cDefaultableCont.ForceAdminDefault);
				}
				else
				{
					((UserSettingsBase)m_settObj).setItemUserLocked(settID, roleAsInt, ch_cDefaultableCont.ForceUserLocked);
				}
			}
		}

		/// <summary>
		/// The type check throws before the write, so a mismatched item is never changed.
		/// </summary>
		protected void setSettingFromTextBox(TextBox txtCtl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromTextBox");

			// type of string
			if (settItem.DataType != SettingDataType.STRING)
				throwIncorrectSettingTypeException(settItem.DataType, txtCtl);

			settItem.Value = txtCtl.Text;
		}

		/// <summary>
		/// The type check throws before the write, so a mismatched item is never changed.
		/// </summary>
		protected void setSettingFromUltraTextEditor(UltraTextEditor txtCtl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromUltraTextEditor");

			// type of string
			if (settItem.DataType != SettingDataType.STRING)
				throwIncorrectSettingTypeException(settItem.DataType, txtCtl);

			settItem.Value = txtCtl.Text;
		}
		
		/// <summary>
		/// Accepts BOOL items only; the throw stops the cast below from running on any other type.
		/// </summary>
		protected void setSettingFromCheckBox(CheckBox chkCtl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromCheckBox");

			// type of bool
			if (settItem.DataType != SettingDataType.BOOL)
				throwIncorrectSettingTypeException(settItem.DataType, chkCtl);

			(settItem as BoolSettingItem).BoolValue = chkCtl.Checked;
		}

		/// <summary>
		/// A radio button stores its own Checked state, so each button of a group needs its own
		/// setting ID.
		/// </summary>
		protected void setSettingFromRadioButton(RadioButton radCtl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromRadioButton");

			// type of bool
			if (settItem.DataType != SettingDataType.BOOL)
				throwIncorrectSettingTypeException(settItem.DataType, radCtl);

			(settItem as BoolSettingItem).BoolValue = radCtl.Checked;
		}
		
		/// <summary>
		/// The cast from decimal truncates toward zero, so 2.7 is stored as 2.
		/// </summary>
		protected void setSettingFromNumericUpDown(NumericUpDown nupdCtl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromNumericUpDown");

			// type of int
			if (settItem.DataType != SettingDataType.INT)
				throwIncorrectSettingTypeException(settItem.DataType, nupdCtl);

			(settItem as IntSettingItem).IntValue = (int) nupdCtl.Value;
		}

		/// <summary>
		/// A null Value leaves the item unchanged. Unboxing to int needs a boxed int exactly, so a
		/// boxed double or decimal fails here; that failure is logged and the item keeps its old
		/// value.
		/// </summary>
		protected void setSettingFromUltraNumericEditor(UltraNumericEditor ultraNumEditor, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromUltraNumericEditor");

			// type of int
			if (settItem.DataType != SettingDataType.INT)
				throwIncorrectSettingTypeException(settItem.DataType, ultraNumEditor);

			if (ultraNumEditor.Value != null)
			{
				try
				{
					(settItem as IntSettingItem).IntValue = (int)ultraNumEditor.Value;
				}
				catch(Exception e1)
				{
					Trace.LogError(string.Format("setSettingFromUltraNumericEditor: Couldn't save value [{0}] for " + settItem.ID.ID, ultraNumEditor.Value), null);
					Trace.LogError("setSettingFromUltraNumericEditor: " + e1.Message, null);
				}
			}
		}

		/// <summary>
		/// No clamp is needed here, because a TrackBar value is always within its range.
		/// </summary>
		protected void setSettingFromTrackBar(TrackBar trackCtl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromTrackBar");

			// type of int
			if (settItem.DataType != SettingDataType.INT)
				throwIncorrectSettingTypeException(settItem.DataType, trackCtl);

			(settItem as IntSettingItem).IntValue = trackCtl.Value;
		}
		
		/// <summary>
		/// Writes all folder items with the keep-values flag set, using UserRoleAsInt rather than a
		/// UserSettingsBase RoleID.
		/// </summary>
		protected void setSettingFromFolderPanel(FolderListPanel folderPanel)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromFolderPanel");

			FolderItem[] folderItems = folderPanel.Folders;

			m_settObj.setAllFolderItems(folderItems, /*bKeepValues = */true, UserRoleAsInt);
		}

		/// <summary>
		/// Writes all hotkey items with the keep-values flag set, using UserRoleAsInt.
		/// </summary>
		protected void setSettingFromHotkeyPanel(HotKeyConf hotkeyPanel)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromHotkeyPanel");

			HotkeyItem[] hotkeyItems = hotkeyPanel.HotkeyItems;

			m_settObj.setAllHotkeyItems(hotkeyItems, /*bKeepValues = */true, UserRoleAsInt);
		}

		// use this when save sys settings (there must not be any dependency to user settings)
		protected void setSettingFromAudioConfPanel(AudioSettingItemWrapperControl audioWrapperControl, ref SettingItemBase settItem)
		{
			// AUDIO items take the control's wave format and STRING items take its extension; any
			// other type throws.
			Trace.LogEnter("SettingsPanelBase", "setSettingFromAudioConfPanel");

			if (audioWrapperControl == null)
			{
				return;
			}
			
			// type of audio configuration panel
			// type of wavefile
			if (settItem.DataType == SettingDataType.AUDIO)
			{
				AudioSettingItem audioSettingItem = settItem as AudioSettingItem;

				audioSettingItem.WaveFormatEX = audioWrapperControl.WaveFormatEX;
			}
			else if(settItem.DataType == SettingDataType.STRING)
			{
				settItem.Value = audioWrapperControl.Extension;
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, audioWrapperControl);
		}

		/// <summary>
		/// An empty or null collection is stored as an empty string, which setProfileListValue
		/// reads back as no profiles. An encoding failure is published and the previous value
		/// stays.
		/// </summary>
		protected void setSettingFromProfileList(ProfileList profileListControl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromProfileList");

			if (settItem.DataType == SettingDataType.STRING)
			{
				SpExec.Common.Profiles.ProfileCollection profiles = profileListControl.Profiles;

				if (profiles == null || profiles.Count == 0)
				{
					settItem.Value = "";
					return;
				}

				string profileBlob = "";

				try
				{
					profileBlob = XMLProfileListHelper.toBase64(profiles);
					settItem.Value = profileBlob;
				}
				catch (Exception e)
				{
					Trace.PublishException(e);
				}
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, profileListControl);
		}

		/// <summary>
		/// An encoding failure is published and the previous value stays.
		/// </summary>
		protected void setSettingFromVariableList(ValdeZa.SpeechExec.UICommon.Controls.SystemVariables.VariableEditor variableListPanel, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromVariableList");

			if (settItem.DataType == SettingDataType.STRING)
			{
				try
				{
					settItem.Value = variableListPanel.VariableList.toBase64();
				}
				catch (Exception e)
				{
					Trace.PublishException(e);
				}
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, variableListPanel);
		}


		/// <summary>
		/// An encoding failure is published and the previous value stays.
		/// </summary>
		protected void setSettingFromPriorityList(ValdeZa.SpeechExec.UICommon.Controls.PriorityList.PriorityListPanel priorityListPanel, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromPriorityList");
			if (settItem.DataType == SettingDataType.STRING)
			{
				try
				{
					settItem.Value = priorityListPanel.PriorityList.toBase64();
				}
				catch (Exception e)
				{
					Trace.PublishException(e);
				}
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, priorityListPanel);
		}

		/// <summary>
		/// An encoding failure is published and the previous value stays.
		/// </summary>
		protected void setSettingFromFilterList(ValdeZa.SpeechExec.UICommon.Controls.Filtering.FilterListPanel filterListPanel, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromFilterList");
			if (settItem.DataType == SettingDataType.STRING)
			{
				try
				{
					settItem.Value = filterListPanel.FilterList.ToBase64();
				}
				catch (Exception e)
				{
					Trace.PublishException(e);
				}
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, filterListPanel);
		}

		/// <summary>
		/// INT stores the selected EnumValue's Id, and no selection leaves the item unchanged.
		/// STRING stores the EnumValue's ValueText, or the combo's Text when the selection is not
		/// an EnumValue (including when nothing is selected).
		/// </summary>
		protected void setSettingFromComboBox(ComboBox comboCtl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromComboBox");

			// type of int
			if (settItem.DataType == SettingDataType.INT)
			{
				var valueItem = comboCtl.SelectedItem as EnumValue;
				if (valueItem != null)
				{
					(settItem as IntSettingItem).IntValue = valueItem.Value.Id;
				}
			}
			// type of string
			else if (settItem.DataType == SettingDataType.STRING)
			{
				var item = comboCtl.SelectedItem as EnumValue;
				if (item != null)
				{
					settItem.Value = item.ValueText;
				}
				else
				{
					settItem.Value = comboCtl.Text;
				}
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, comboCtl);
		}

		/// <summary>
		/// Without braces, the first else belongs to the inner text check and the second else to
		/// the outer type check. The localized default text is turned back into
		/// DEFAULT_PLAYBACK_DEVICE.
		/// </summary>
		protected void setSettingFromPlaybackDeviceComboBox(PlaybackDeviceComboBox comboCtl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromPlaybackDeviceComboBox");

			// type of string
			if (settItem.DataType == SettingDataType.STRING)
				if (comboCtl.Text == CommonStrings.PR_DEFAULT_PLAYBACK_DEVICE)
				{
					settItem.Value = StringConstants.DEFAULT_PLAYBACK_DEVICE;
				}
				else
				{
					settItem.Value = comboCtl.Text;
				}
			else
				throwIncorrectSettingTypeException(settItem.DataType, comboCtl);
		}

		/// <summary>
		/// Same brace layout as the playback version; the localized default text becomes
		/// DEFAULT_RECORDING_DEVICE.
		/// </summary>
		protected void setSettingFromRecordingDeviceComboBox(RecordingDeviceComboBox comboCtl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromRecordingDeviceComboBox");

			// type of string
			if (settItem.DataType == SettingDataType.STRING)
				if (comboCtl.Text == CommonStrings.PR_DEFAULT_RECORDING_DEVICE)
				{
					settItem.Value = StringConstants.DEFAULT_RECORDING_DEVICE;
				}
				else
				{
					settItem.Value = comboCtl.Text;
				}
			else
				throwIncorrectSettingTypeException(settItem.DataType, comboCtl);
		}
		
		/// <summary>
		/// The Tag must hold the SupportedLanguage array. The text is compared case-insensitively
		/// with each DisplayName; with no match or no array the item stays unchanged, and with
		/// duplicate names the last match wins.
		/// </summary>
		protected void setSettingFromLanguageSettingsComboBox(LanguageSettingsComboBox comboCtl, ref SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "setSettingFromLanguageSettingsComboBox");

			// type of int
			if (settItem.DataType == SettingDataType.INT)
			{
				string sSelected = comboCtl.Text;
				SupportedLanguage[] arrLanguages = comboCtl.Tag as SupportedLanguage[];
				if (arrLanguages != null)
				{
					foreach (SupportedLanguage lang in arrLanguages)
					{
						if (lang != null && sSelected.ToLower() == lang.DisplayName.ToLower())
						{
							(settItem as IntSettingItem).IntValue = (int) lang.ID;
						}
					}
				}
			}
			else
				throwIncorrectSettingTypeException(settItem.DataType, comboCtl);
		}

		/// <summary>
		/// FindForm supplies the owner window, so the box is modal to the form hosting this panel.
		/// </summary>
		protected DialogResult showMsgBox(string sMessage, string sTitle, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			Trace.LogEnter("SettingsPanelBase", "showMsgBox", "{0}, {1}", sMessage, sTitle);

			return MessageBox.Show(this.FindForm(), sMessage, sTitle, buttons, icon);
		}

		protected DialogResult showErrorMsgBox(string sMessage, string sTitle, MessageBoxButtons buttons)
		{
			Trace.LogEnter("SettingsPanelBase", "showErrorMsgBox", "{0}, {1}", sMessage, sTitle);

			// Hand gives the error icon; the warning and info helpers below use Exclamation and
			// Asterisk.
			return showMsgBox(sMessage, sTitle, buttons, MessageBoxIcon.Hand);
		}

		protected DialogResult showWarningMsgBox(string sMessage, string sTitle, MessageBoxButtons buttons)
		{
			Trace.LogEnter("SettingsPanelBase", "showWarningMsgBox", "{0}, {1}", sMessage, sTitle);

			return showMsgBox(sMessage, sTitle, buttons, MessageBoxIcon.Exclamation);
		}

		protected DialogResult showWarningMsgBox(string sMessage, MessageBoxButtons buttons)
		{
			Trace.LogEnter("SettingsPanelBase", "showWarningMsgBox", "{0}", sMessage);

			return showWarningMsgBox(sMessage, CommonStrings.WARNING, buttons);
		}

		protected DialogResult showWarningMsgBox(string sMessage)
		{
			Trace.LogEnter("SettingsPanelBase", "showWarningMsgBox", "{0}", sMessage);

			return showWarningMsgBox(sMessage, CommonStrings.WARNING, MessageBoxButtons.OK);
		}

		protected DialogResult showInfoMsgBox(string sMessage, string sTitle, MessageBoxButtons buttons)
		{
			Trace.LogEnter("SettingsPanelBase", "showInfoMsgBox", "{0}, {1}", sMessage, sTitle);

			return showMsgBox(sMessage, sTitle, buttons, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Checks the event for null before raising it. The sender is replaced by this panel, while
		/// the arguments pass through unchanged, including ItemCheckedEventArgs from an
		/// ExecCheckList.
		/// </summary>
		protected virtual void OnSettingsChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanelBase", "OnSettingsChanged");

			if (SettingsChanged != null)
				SettingsChanged(this, e);
		}

		/// <summary>
		/// Runs in admin mode only. It hides every icon, and in SINGLE_USER_ADMIN it re-enables
		/// controls disabled by an admin override, using the same three lookups as
		/// transferSettingsToControls. Afterwards both ID maps and the locked-control list are
		/// empty, so the transfers do nothing until the controls are registered again.
		/// </summary>
		public virtual void ResetInAdminMode()
		{
			Trace.LogEnter("SettingsPanelBase", "ResetInAdminMode");

			if (AdminMode)
			{
				m_errAdminLocked.Clear();
				m_errAdminNonLocked.Clear();
				m_errUserLocked.Clear();
				m_errUserNonLocked.Clear();

				if (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN
					&& m_settObj != null)
				{
					Control c = null;
					foreach (SettingItemBase sett in m_settObj.getItemArray(UserRoleAsInt))
					{
						if (m_hshSettIdControlAssignments.ContainsKey(sett.ID))
						{
							c = m_hshSettIdControlAssignments[sett.ID] as Control;

							ResetControlEnabledState(c, sett);
						}
						else if ( m_hshVMSettIdControlAssignments.ContainsKey(sett.ID))
						{
							c = m_hshVMSettIdControlAssignments[sett.ID].Control;
							ResetControlEnabledState(c, sett);

						}
						else
						{
							foreach (KeyValuePair<SettingID, ChildControls> de in m_hshVMSettIdControlAssignments)
							{
								if (de.Value.Children != null && de.Value.Children.ContainsKey(sett.ID))
								{
									ResetControlEnabledState(de.Value.Children[sett.ID], m_settObj.getItem(sett.ID, UserRoleAsInt));
								}
							}
						}

					}

				}


				m_hshSettIdControlAssignments.Clear();
				m_hshVMSettIdControlAssignments.Clear();

				_controlAccessHelper.LockedControls.Clear();
			}
		}

		/// <summary>
		/// Undoes only the SINGLE_USER_ADMIN disabling done in setControlLockedBySettings. Controls
		/// locked in USER style stay disabled, and the MouseUp handlers removed there are not
		/// reattached.
		/// </summary>
		private void ResetControlEnabledState(Control control, SettingItemBase settItem)
		{
			Trace.LogEnter("SettingsPanelBase", "ResetControlEnabledState");

			AdminDefaultableControlCont ch_cDefaultableCont = m_collDefaultableControls.getItemByValueControl(control);
			if (ch_cDefaultableCont == null) return;
			
			if (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN
				&& settItem.SysOverride)
			{
				setControlEnabled(control, true);
				_controlAccessHelper.RemoveControlLockedByAdmin (control);
				
				if (ch_cDefaultableCont.AdditionalValueRelatedControls != null)
				{
					foreach (Control cc in ch_cDefaultableCont.AdditionalValueRelatedControls)
					{
						setControlEnabled(cc, true);
						_controlAccessHelper.RemoveControlLockedByAdmin(cc);
					}
				}
			}
		}

		public virtual void transferSettingsToControls()
		{
			Trace.LogEnter("SettingsPanelBase", "transferSettingsToControls");

			// The finally block restores the flag even when a mismatched setting type throws
			// partway through.
			try
			{
				//control event handlers of checkboxes are ignored now
				//to prevent switching on userlock for all checkboxes, which will be checked afterwards
				setEnableCheckBoxEventHandlingByUser(false);
				
				// Directly mapped IDs get both value and lock state. A parent control from
				// m_hshVMSettIdControlAssignments gets only its lock state. A child ID gets lock
				// state from its item fetched again by ID. IDs with no mapping are skipped.
				// m_settObj must be non-null.
				foreach (SettingItemBase sett in m_settObj.getItemArray(UserRoleAsInt))
				{
					if (m_hshSettIdControlAssignments.ContainsKey (sett.ID))
					{
						Control c = m_hshSettIdControlAssignments[sett.ID] as Control;

						setControlValueFromSettings (c, sett);
						setControlLockedBySettings (c, sett);
					}
					else if (m_hshVMSettIdControlAssignments.ContainsKey (sett.ID))
					{
						Control c = m_hshVMSettIdControlAssignments[sett.ID].Control;
						setControlLockedBySettings(c, sett);
					}
					else
					{
						foreach (KeyValuePair<SettingID, ChildControls> vmItem in m_hshVMSettIdControlAssignments)
						{
							if (vmItem.Value.Children != null && vmItem.Value.Children.ContainsKey(sett.ID))
							{
								setControlLockedBySettings(vmItem.Value.Children[sett.ID], m_settObj.getItem(sett.ID, UserRoleAsInt));
							}
						}
						
					}
				}
			}
			finally
			{
				setEnableCheckBoxEventHandlingByUser(true);
			}
		}

		/// <summary>
		/// Direct controls go through setSettingFromControlValue, which also saves their lock
		/// flags. Parent controls from m_hshVMSettIdControlAssignments save only the lock flag,
		/// always with UserRoleAsInt. Each child ID then receives the parent container's flag, so a
		/// parent that has children needs a container from storeAdminDefaultableControl.
		/// </summary>
		public virtual void transferSettingsFromControls()
		{
			Trace.LogEnter("SettingsPanelBase", "transferSettingsFromControls");

			SettingID chkID;
			Control chkControl;

		    foreach (DictionaryEntry de in m_hshSettIdControlAssignments)
			{
				chkID = (SettingID) de.Key;
				chkControl = (Control) de.Value;

				setSettingFromControlValue (chkControl, chkID);
			}

			foreach (KeyValuePair<SettingID, ChildControls> vmItem in m_hshVMSettIdControlAssignments)
			{
				chkID = vmItem.Key;
				chkControl = vmItem.Value.Control;
				SaveLockedPropertyOfSetting(chkControl, chkID, UserRoleAsInt);

				AdminDefaultableControlCont ch_cDefaultableCont = m_collDefaultableControls.getItemByValueControl(chkControl);

				//video magic specific code
				if (vmItem.Value.Children != null)
				{
					foreach (KeyValuePair<SettingID, Control> childItem in vmItem.Value.Children)
					{
						if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
						{
							((SysSettings)m_settObj).setItemSysOverride(childItem.Key, UserRoleAsInt, ch_cDefaultableCont.ForceAdminDefault);
						}
						else if (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
						{
							((UserSettingsBase)m_settObj).setItemUserLocked(childItem.Key, UserRoleAsInt, ch_cDefaultableCont.ForceUserLocked);
						}
					}

				}
			}

		}

		/// <summary>
		/// Concatenates the folders of every mapped FolderListPanel; Hashtable order is
		/// unspecified, and null lists are skipped. With no panels the result is an empty array,
		/// not null.
		/// </summary>
		public FolderItem[] GetFoldersFromFolderControls()
		{
			Trace.LogEnter("SettingsPanelBase", "GetFoldersFromFolderControls");

			SettingID chkID;
			Control chkControl;
			ArrayList chkList = new ArrayList();

			foreach (DictionaryEntry de in m_hshSettIdControlAssignments)
			{
				chkID = (SettingID)de.Key;
				chkControl = (Control)de.Value;
				if (chkControl is FolderListPanel)
				{
					FolderItem[] folders = (chkControl as FolderListPanel).Folders;

					if (folders != null)
					{
						chkList.AddRange(folders);
					}
				}
			}

			return (FolderItem[])chkList.ToArray(typeof(FolderItem));
		}

		/// <summary>
		/// Passes the same array to every mapped FolderListPanel.
		/// </summary>
		public void SetFolderItemsInFolderControls(FolderItem[] folderItems)
		{
			Trace.LogEnter("SettingsPanelBase", "SetFolderItemsInFolderControls");

			SettingID chkID;
			Control chkControl;

			foreach (DictionaryEntry de in m_hshSettIdControlAssignments)
			{
				chkID = (SettingID)de.Key;
				chkControl = (Control)de.Value;
				if (chkControl is FolderListPanel)
				{
					(chkControl as FolderListPanel).ChangeFolderList(folderItems);
				}
			}
		}

		/// <summary>
		/// Returns null for an ID that has no mapped control.
		/// </summary>
		public Control GetControlBySettingID(SettingID id)
		{
			Trace.LogEnter("SettingsPanelBase", "GetControlBySettingID");

			if (m_hshSettIdControlAssignments.ContainsKey(id))
			{
				return m_hshSettIdControlAssignments[id] as Control;
			}

			return null;
		}

		/// <summary>
		/// Sets the role field directly. Only when there is no settings object does it create an
		/// empty SysSettings and register the controls, without filling them; an existing object is
		/// kept.
		/// </summary>
		public void InitForSettingsPrinter(enWorklistUserRoleEnum role)
		{
			Trace.LogEnter("SettingsPanelBase", "InitForSettingsPrinter");

			m_enUserRole = role;	
			if ( m_settObj == null)
			{
				m_settObj = new SysSettings();
				setSettIDsToControls();
			}
		}

		/// <summary>
		/// Disposes the access helper, detaches the change handlers of all mapped controls and
		/// disposes the designer components before the base cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Trace.LogEnter("SettingsPanelBase", "Dispose", "{0}", disposing);

			if (disposing)
			{
			    if (_controlAccessHelper != null)
			    {
			        _controlAccessHelper.Dispose();
			    }

			    if (m_hshSettIdControlAssignments != null)
			    {
			        foreach (Control c in (m_hshSettIdControlAssignments.Values))
			        {
			            UnregisterSettingsChangedEventHandler(c);
			        }
			    }

			    if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SettingsPanelBase));
			this.panAll = new Infragistics.Win.Misc.UltraPanel();
			this.SuspendLayout();
			// 
			// panAll
			// 
			this.panAll.AccessibleDescription = resources.GetString("panAll.AccessibleDescription");
			this.panAll.AccessibleName = resources.GetString("panAll.AccessibleName");
			this.panAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panAll.Anchor")));
			this.panAll.AutoScroll = ((bool)(resources.GetObject("panAll.AutoScroll")));
			this.panAll.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panAll.AutoScrollMargin")));
			this.panAll.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panAll.AutoScrollMinSize")));
			this.panAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panAll.BackgroundImage")));
			this.panAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panAll.Dock")));
			this.panAll.Enabled = ((bool)(resources.GetObject("panAll.Enabled")));
			this.panAll.Font = ((System.Drawing.Font)(resources.GetObject("panAll.Font")));
			this.panAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panAll.ImeMode")));
			this.panAll.Location = ((System.Drawing.Point)(resources.GetObject("panAll.Location")));
			this.panAll.Name = "panAll";
			this.panAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panAll.RightToLeft")));
			this.panAll.Size = ((System.Drawing.Size)(resources.GetObject("panAll.Size")));
			this.panAll.TabIndex = ((int)(resources.GetObject("panAll.TabIndex")));
			this.panAll.Text = resources.GetString("panAll.Text");
			this.panAll.Visible = ((bool)(resources.GetObject("panAll.Visible")));
			// 
			// SettingsPanelBase
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panAll);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SettingsPanelBase";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		#endregion
		}

	    /// <summary>
	    /// Entry type of m_hshVMSettIdControlAssignments. Control is the parent control, whose
	    /// container holds the lock flags; Children maps further setting IDs to controls that
	    /// inherit those flags.
	    /// </summary>
	    protected class ChildControls
	    {
	        public Control Control { get; set; }
	        public SettingID SettingID { get; set; }

	        public Dictionary<SettingID, Control> Children { get; set; }
	    }
	}
}
