/*
 * A WinForms user control for choosing a SpeechMagic user name, context and input channel through
 * three linked combo boxes, filled with user information fetched through the
 * RequestSpeechMagicFunctionality event. The host calls Initialize, optionally
 * InitializeDefaultSelection, then UpdateSpeechMagicUserNameListInTask. That method runs the
 * request on a thread-pool task and applies the result on the UI scheduler captured in the
 * constructor. Picking a user rebuilds the context list, picking a context rebuilds the channel
 * list, and in client mode the channel choice starts a background check of whether initial
 * training is needed. Last-selected indexes and the flags _updatingInputChannels and
 * _enableTrainingStateUpdate stop combo events raised by the code's own rebinding from starting
 * duplicate work.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.UICommon.Forms.ProgressForms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpeechExec.Core.UI.WinForms.BaseControls;
using SpeechExec.Core.UI.WinForms.Styling;
using SpeechExec.Recognition.Common.Data;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechMagicResources = SpeechExec.Recognition.SpeechMagic.UI.Properties.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
	/// <summary>
	/// The control passes itself as the ICancelableCallback in user-information requests. Once
	/// CancelAnyRunningTask sets the event, IsCancellationRequested stays true for the life of this
	/// instance, because nothing here resets it.
	/// </summary>
	public class SpeechMagicProfilesControl : UserControl, ICancelableCallback
	{
		#region Fields
		/// <summary>
		/// Merged cache of every user entry fetched so far, plus an optional pseudo-entry for
		/// _emptyUserName with null contexts and channels. Initialize replaces it with an empty
		/// list.
		/// </summary>
		private List<UserInfo> _userInfos = null;

		/// <summary>
		/// Context arrays of all entries whose name matches the selected user. More than one array
		/// is possible after merges.
		/// </summary>
		private IEnumerable<Context[]> _currentUserContexts = null;

		private IEnumerable<InputChannel[]> _currentUserInputChannels = null;

		/// <summary>
		/// Display name of the "no specific user" entry. When null, no such entry is added, and
		/// Initialize hides the training button.
		/// </summary>
		private string _emptyUserName = null;

		/// <summary>
		/// In client mode, requests carry the locked user name and training checks run. In admin
		/// mode, training checks are skipped and each fetch replaces the list.
		/// </summary>
		private bool _clientMode = false;

		private bool _userNameLocked = false;

		/// <summary>
		/// Cleared while UpdateUserNameList rebinds cbUserName, so rebinding events start no
		/// training check. A single check runs after rebinding finishes.
		/// </summary>
		private bool _enableTrainingStateUpdate = true;

		/// <summary>
		/// Set while code fills cbInputChannel, so its SelectedIndexChanged handler does not start
		/// a check for every intermediate selection.
		/// </summary>
		private bool _updatingInputChannels = false;

		/// <summary>
		/// A value of -1 forces the next SelectedIndexChanged of the matching combo to be handled
		/// even if the index looks unchanged.
		/// </summary>
		private int _lastSelectedUserIndex = -1;

		private int _lastSelectedContextIndex = -1;

		private int _lastSelectedInputChannelIndex = -1;

		/// <summary>
		/// Signalled by CancelAnyRunningTask and polled without blocking by
		/// IsCancellationRequested.
		/// </summary>
		readonly ManualResetEvent _cancelEvent = new ManualResetEvent(false);

		/// <summary> Contains thread synchronization logic. </summary>
		readonly TaskScheduler _uiContext;
		#endregion

		#region Events
		/// <summary>
		/// Single channel for all server work. The handler fills the passed args (results, error
		/// message) synchronously. For user lists and training checks it is raised on a thread-pool
		/// thread, so handlers must not touch UI controls.
		/// </summary>
		public event Action<SpeechMagicArgs> RequestSpeechMagicFunctionality;

		public event Action UserUpdateStarted;

		public event Action UserUpdateFinished;

		public event Action CheckInitialTrainingStarted;

		public event Action CheckInitialTrainingFinished;
		#endregion

		#region Constructors
		/// <summary>
		/// Must be constructed on the UI thread, because the constructor captures the current
		/// synchronization context and every continuation is marshalled back through it.
		/// </summary>
		public SpeechMagicProfilesControl()
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(SpeechMagicProfilesControl));

			InitializeComponent();

			TemplateFormWrapper.I.InitLinkButtonAppearance(this.btnRefreshUserNames);
			TemplateFormWrapper.I.InitLinkButtonAppearance(this.btnStartInitialTraining);

			// Tooltips explain the two progress pictures that UpdateSpeechMagicUserNameListInTask
			// shows, one beside the user name and one beside the context for a locked user.
			this.toolTipManager.SetUltraToolTip(this.picProgressUserName, new UltraToolTipInfo() { ToolTipTextFormatted = UICommonStrings.TextUpdatingSpeechMagicUserInformations });
			this.toolTipManager.SetUltraToolTip(this.picProgressContext, new UltraToolTipInfo() { ToolTipTextFormatted = UICommonStrings.TextUpdatingSpeechMagicUserInformationsForLockedUser });

			this.errProvider.SetIconAlignment(this.cbUserName, ErrorIconAlignment.MiddleRight);
			this.errProvider.SetIconAlignment(this.cbContext, ErrorIconAlignment.MiddleRight);

			//Initialize context for async functions
			_uiContext = TaskScheduler.FromCurrentSynchronizationContext();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Built from the current combo texts. The channel is read from the selected item's
		/// ValueText, the setting string and not the display name, so it expects an EnumValue to be
		/// selected, as the list-building code produces.
		/// </summary>
		public UserProfile SelectedUserProfile
		{
			get => new UserProfile(this.cbUserName.Text, this.cbContext.Text, new InputChannel(((EnumValue)this.cbInputChannel.SelectedItem).ValueText));
		}

		/// <summary> Indicates whether initial training is required for selected user profile. If state is not determined, then null value is returned. </summary>
		public bool? IsInitialTrainingRequiredForSelectedUserProfile { get; private set; } = null;
		#endregion

		#region Methods
		/// <summary>  Initializes generic visual control properties. </summary>
		public void Initialize(bool userNameLocked, string emptyUserNameDisplayName = null, bool clientMode = true)
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(Initialize), $"{nameof(userNameLocked)} = {userNameLocked}, {nameof(clientMode)} = {clientMode}");

			// When server actions are not allowed, the whole control is disabled with an error
			// icon, and every later public action returns at once.
			this.Enabled = GroupSettingsManager.I.CanExecuteSpeechMagicServerActions();
			if (!this.Enabled)
			{
				// Inform amdins that they're probably trying to setup SpeechMagic user on a wrong machine
				this.errProvider.SetIconAlignment(this, ErrorIconAlignment.TopLeft);
				this.errProvider.SetError(this, clientMode ? SpeechMagicResources.ErrorServerIsUndefined : SpeechMagicResources.ErrorServerIsUndefinedAdminMode);
			}

			_userNameLocked = userNameLocked;
			_emptyUserName = emptyUserNameDisplayName;
			_clientMode = clientMode;

			// Must run before any selection event needs _userInfos, because those handlers test
			// its count.
			this._userInfos = new List<UserInfo>();

			// Without an empty-user entry the training button stays hidden. A locked user name
			// gets a lock icon on the label and a disabled combo.
			if (emptyUserNameDisplayName == null)
			{
				this.btnStartInitialTraining.Visible = false;

				if (_userNameLocked)
				{
					this.lockProvider.Icon = Properties.Resources.UserLocked;
					this.lockProvider.SetError(this.lblUserName, "User:" + UICommonStrings.SETT_LOCKED_ICON_TOOLTIP);
					this.cbUserName.Enabled = false;
				}
			}

			// Admin mode drops the training label and button and shrinks the control by their
			// heights plus a 5-pixel gap.
			if (!clientMode)
			{
				this.lblInitialTrainingNeededWarning.Visible = false;
				this.btnStartInitialTraining.Visible = false;
				this.Height -= this.lblInitialTrainingNeededWarning.Height + this.btnStartInitialTraining.Height + 5;
			}
		}

		/// <summary> Initializes current visual control to have default values selected. Use this method only for initial control setup. </summary>
		public void InitializeDefaultSelection(string userName, string context, InputChannel inputChannel)
		{
			// Seeds each combo with one item so stored settings show before server data arrives.
			// inputChannel is dereferenced here, so it must not be null. The user combo is only
			// replaced when a name is given.
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(InitializeDefaultSelection), $"{nameof(userName)} = {userName}, {nameof(context)} = {context}, {nameof(inputChannel)} = {inputChannel.SettingStringValue}");

			// Keeps the channel combo's selection change from starting a training check while the
			// saved value is inserted.
			_updatingInputChannels = true;

			if (!string.IsNullOrEmpty(userName))
			{
				this.cbUserName.Items.Clear();
				this.cbUserName.Items.Add(userName);
				this.cbUserName.SelectedIndex = 0;
			}

			this.cbContext.Items.Clear();
			this.cbContext.Items.Add(context);
			this.cbContext.SelectedIndex = 0;

			this.cbInputChannel.Items.Clear();
			// A plain setting string goes in here. While no user information exists,
			// cbInputChannel_TextChanged turns a single text item into an EnumValue placeholder.
			this.cbInputChannel.Items.Add(inputChannel.SettingStringValue);
			this.cbInputChannel.SelectedIndex = 0;

			_updatingInputChannels = false;
		}

		/// <summary> Updates SpeechMagic user name combobox </summary>
		/// <remarks> In Windows Forms applications, you can also refresh the user interface (UI) within a Task that runs to completion by using TaskScheduler.FromCurrentSynchronizationContext() to store the context for a form’s synchronization context. </remarks>
		public void UpdateSpeechMagicUserNameListInTask(bool getCachedInfo)
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(UpdateSpeechMagicUserNameListInTask), $"{nameof(getCachedInfo)} = {getCachedInfo}");

			// Disabled controls (see Initialize) never fetch, so no start or finish event is
			// raised.
			if (!this.Enabled)
			{
				return;
			}

			UserUpdateStarted?.Invoke();

			DisableAllControls();

			// With a locked user the user combo stays disabled, so progress and errors are shown
			// beside the context combo instead.
			if (_userNameLocked)
			{
				this.errProvider.SetError(this.cbContext, string.Empty);
				this.picProgressContext.Visible = true;
				this.lblInitialTrainingNeededWarning.Text = UICommonStrings.TextUpdatingSpeechMagicUserInformationsForLockedUser;
			}
			else
			{
				this.errProvider.SetError(this.cbUserName, string.Empty);
				this.picProgressUserName.Visible = true;
				this.lblInitialTrainingNeededWarning.Text = UICommonStrings.TextUpdatingSpeechMagicUserInformations;
			}
			this.lblInitialTrainingNeededWarning.Appearance.ForeColor = StyleConstants.DefaultForeColor;
			this.lblInitialTrainingNeededWarning.Appearance.Image = Properties.Resources.helpicon_14x14;

			// Reset selected row state, so the next row selection will be handled properly
			_lastSelectedUserIndex = -1;

			// The task state is the current user name only for a cached fetch, otherwise null.
			// Client args get it as the locked user name plus this control as cancel callback,
			// while admin args use neither. The args object is returned so the continuation can
			// read what the handler filled in.
			var task = new Task<GetAllUserInformationsArgsBase>((lockedUserName) =>
			{
				GetAllUserInformationsArgsBase args;

				if (_clientMode)
				{
					args = new GetAllUserInformationsForClientArgs(getCachedInfo, lockedUserName as string, this);
				}
				else
				{
					args = new GetAllUserInformationsForAdminArgs(getCachedInfo, this);
				}

				RequestSpeechMagicFunctionality?.Invoke(args);

				return args;
			}
			, getCachedInfo ? cbUserName.Text : null);

			// Runs on the UI scheduler whatever the outcome. If the request threw, reading
			// t.Result rethrows it here wrapped in an AggregateException.
			task.ContinueWith(t =>
			{
				if (string.IsNullOrEmpty(t.Result.ErrorMessage))
				{
					// Existing data is cleared for a cached fetch or in admin mode. A fresh client
					// fetch (refresh button, getCachedInfo false) merges into what is already
					// cached.
					UpdateUserNameList(t.Result.UserInformation, getCachedInfo || !_clientMode);

					// If initial training progress is visible, then don't enable cbUserName control, because use shouldn't change any values selected
					if (!this.picInitialTrainingProgress.Visible)
					{
						this.cbUserName.Enabled = !_userNameLocked;
					}
				}
				else
				{
					// The error goes on the combo the user can see as active. If earlier data is
					// cached, the combos are re-enabled so the user can keep working with it.
					this.errProvider.SetError(_userNameLocked ? this.cbContext : this.cbUserName, string.Format(UICommonStrings.ErrorOccuredDuringSpeechMagicFunctionality, t.Result.ErrorMessage));
					this.lblInitialTrainingNeededWarning.Appearance.Image = Properties.Resources.warning_16x16;
					this.lblInitialTrainingNeededWarning.Text = UICommonStrings.ErrorCouldNotGetSpeechMagicUsersInformations;

					if (_userInfos.Count > 0)
					{
						this.cbUserName.Enabled = !_userNameLocked;
						this.cbContext.Enabled = this.cbInputChannel.Enabled = IsSelectedUserNameValid();
					}
				}

				// After this, the refresh button is re-enabled unless a training check is running.
				// It stays off only in client mode for a locked user whose shown name equals
				// _emptyUserName, e.g. locked, client, name "(default)" equal to _emptyUserName
				// gives false.
				this.picProgressUserName.Visible = this.picProgressContext.Visible = false;

				// If initial training check progress is visible, then don't enable control, because use shouldn't start inital training while previous check process is running
				if (!this.picInitialTrainingProgress.Visible)
				{
					// If client mode is running, then don't show refresh button for locked user, because list refresh will do nothing. Otherwise, allow it.
					this.btnRefreshUserNames.Enabled = !_userNameLocked || this.cbUserName.Text != _emptyUserName || !_clientMode;
				}

				UserUpdateFinished?.Invoke();
			}, _uiContext);

			// Starts on the default scheduler so the request never blocks the UI thread.
			task.Start(TaskScheduler.Default);
		}

		/// <summary> Start initial user training with progress form that does not block all progress http windows. </summary>
		public bool StartInitialTrainingWithProgress(bool transparentProgress = true)
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(StartInitialTrainingWithProgress), $"{nameof(transparentProgress)} = {transparentProgress}");

			// Returns true only when training reports Success. Declining the confirmation returns
			// true, and a disabled control returns false.
			if (!this.Enabled)
			{
				return false;
			}

			// Ask user if he really wants to perform initial training, if is not required
			if (!(this.IsInitialTrainingRequiredForSelectedUserProfile ?? true))
			{
				var result = MessageBox.Show(this.FindForm(), UICommonStrings.TextPerformInitialTrainingForNotNeededProfile, this.FindForm().Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

				// Stop initial training process start function, if user responses not to proceed
				if (result != DialogResult.Yes)
				{
					return true;
				}
			}

			// The progress form is disposed after the dialog closes. Opacity 1 makes it fully
			// opaque instead of transparent.
			using (var blockingForm = new TransparentProgress())
			{
				if (!transparentProgress)
				{
					blockingForm.Opacity = 1;
				}

				// The args carry the user combo text, the selected channel, the owner window
				// handle and the progress form, so the handler can parent its own UI and update
				// progress text.
				StartInitialTrainingArgs args = new StartInitialTrainingArgs(cbUserName.Text, this.SelectedUserProfile.InputChannel, this.FindForm().Handle, blockingForm);

				blockingForm.InitializeFormToShowTextOnly();
				blockingForm.ShowDialogWithBackgroundTask(this.FindForm(), (StartInitialTrainingArgs startArgs) =>
				{
					blockingForm.SetProgressLabel(UICommonStrings.TextPrepareToStartInitialTraining);
					RequestSpeechMagicFunctionality?.Invoke(startArgs);
				}
				, args
				, exc =>
				{
					// Exceptions from the background delegate are logged. args.Result is then read
					// as the handler left it.
					Trace.LogError("Error occured while starting SpeechMagic initial training.", exc);
					return true;
				});

				if (args.Result == InitialTrainingResult.NoAudioDevice)
				{
					Form currentForm = this.FindForm();
					MessageBox.Show(currentForm, SpeechMagicResources.ErrorNoAudioDevice, currentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

				return args.Result == InitialTrainingResult.Success;
			}
		}

		/// <summary> Gets descriptions of the setting controls shown by this control. </summary>
		internal SettingControlDescriptionList GetSettingControlDescriptionList()
		{
			// Maps the three combos to their setting IDs. Only the user name entry gets lock data:
			// the lock icon sits on its label, and the refresh button and label are registered as
			// lock-related controls.
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(GetSettingControlDescriptionList));

			var result = new SettingControlDescriptionList();

			// Locking-enabled settings
			var SR_SpeechMagic_UserName = result.AddNew(SettingIDs.SR_SpeechMagic_UserName, cbUserName, true, true);
			SR_SpeechMagic_UserName.LockData.ControlWithLockIconPlacement = lblUserName;
			SR_SpeechMagic_UserName.LockData.AddLockRelatedControl(btnRefreshUserNames, true);
			SR_SpeechMagic_UserName.LockData.AddLockRelatedControl(lblUserName, false);

			result.AddNew(SettingIDs.SR_SpeechMagic_Context, cbContext, true, false);
			result.AddNew(SettingIDs.SR_SpeechMagic_InputChannel, cbInputChannel, true, false);

			return result;
		}

		/// <summary> Cancels any under going functionality. Control async method calls according to passed cancel tokens and their cancel variable's state. </summary>
		public void CancelAnyRunningTask()
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(CancelAnyRunningTask));

			// Affects only requests that received this control as callback, which here are the
			// user-information fetches.
			this._cancelEvent.Set();
		}

		/// <summary> Updates user name combobox with given user info. </summary>
		private void UpdateUserNameList(UserInfo[] userInfos, bool clearExistingData)
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(UpdateUserNameList), $"{nameof(clearExistingData)} = {clearExistingData}");

			// The continuation can arrive after the hosting form closed, so a disposed control is
			// left alone.
			if (this.IsDisposed || this.Disposing)
			{
				return;
			}

			// Saved before rebinding, because assigning DataSource changes the selection and text.
			var selectedUsername = cbUserName.Text;

			if (clearExistingData)
			{
				_userInfos.Clear();

				if (_emptyUserName != null)
				{
					// Add empty user name, so operator could use default users settings 
					this._userInfos.Add(new UserInfo(_emptyUserName, null, null));
				}
			}

			// Rebinding raises cbUserName_SelectedIndexChanged, which cascades into the context
			// and channel lists. This flag keeps those cascades from each starting a training
			// check.
			_enableTrainingStateUpdate = false;

			// Update user info storage
			this._userInfos = userInfos.Union(_userInfos).ToList();

			// A deferred query, sorted by the default string comparer each time it is enumerated.
			// For example, "bob", "alice" become "alice", "bob".
			var orderedUserNames = this._userInfos.Select(x => x.UserName).AsParallel().OrderBy(x => x);

			// Empty user name will just block your combo box to not have any value when component is initialized
			if (string.IsNullOrEmpty(_emptyUserName))
			{
				// Without an empty-user entry the combo binds plain strings, and the previous text
				// is restored.
				cbUserName.DataSource = orderedUserNames.ToList();

				cbUserName.Text = selectedUsername;
			}
			else if (!_userNameLocked || this._userInfos.Any(x => x.UserName == selectedUsername) || string.IsNullOrEmpty(selectedUsername))
			{
				// Wrap empty user name displayed into EnumValue class
				var enumValueCollection = new EnumValueCollection();

				// With an empty-user entry, rebinding happens when the name is not locked, the
				// previous name is in the merged list, or nothing was selected. Indexes follow
				// sorted order, e.g. "(none)", "alice", "bob" get 0, 1, 2, and the empty user's
				// item gets an empty ValueText.
				int userIndex = 0;
				foreach (var uName in orderedUserNames)
				{
					var enumValue = new EnumValue(userIndex++, uName);
					if (uName == _emptyUserName)
					{
						enumValue.ValueText = string.Empty;
					}

					enumValueCollection.Add(enumValue);
				}

				cbUserName.DataSource = enumValueCollection;

				cbUserName.Text = selectedUsername;
			}

			// One training check after rebinding, for whatever selection ended up current.
			_enableTrainingStateUpdate = true;

			CheckInitialTrainingStateInTask();
		}

		/// <summary> Updates SpeechMagic context combobox </summary>
		private void UpdateContextList()
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(UpdateContextList));

			// Check if selected user is valid
			if (!IsSelectedUserNameValid())
			{
				this.cbContext.Enabled = false;
				this.cbInputChannel.Enabled = false;

				UpdateInitialTrainingControls();

				return;
			}

			this.cbContext.Enabled = true;

			this._currentUserContexts = this._userInfos.Where(x => x.UserName == cbUserName.Text).Select(x => x.Contexts);

			//selected index will be always 0, since there is no default context for a given user
			string selectedContext = this.cbContext.Text;
			// Prefers the entry whose contexts contain the previous selection, otherwise the first
			// entry. For example, previous "Radiology" and entries [General], [General, Radiology]
			// give the second array.
			Context[] lastContext = this._currentUserContexts.Where(x => x.Any(y => y.Name == selectedContext)).FirstOrDefault();

			if (lastContext == null)
			{
				lastContext = this._currentUserContexts.ElementAt(0);
			}

			// Binding raises cbContext_SelectedIndexChanged, which rebuilds the channel list,
			// because the user change reset the stored context index to -1.
			this.cbContext.DataSource = lastContext.OrderBy(x => x.Name).ToList();

			this.cbContext.Text = selectedContext;
		}

		/// <summary> Updates SpeechMagic input channel combobox </summary>
		private void UpdateInputChannelList()
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(UpdateInputChannelList));

			// Check if selected user is valid
			if (!IsSelectedUserNameValid())
			{
				this.cbInputChannel.Enabled = false;

				return;
			}

			this.cbInputChannel.Enabled = true;

			_currentUserInputChannels = _userInfos.Where(x => x.UserName == cbUserName.Text).Select(x => x.InputChannels);

			//selected index will be always 0, since there is no default input channel for a given user
			//and there is no way to change the input channel from Operator GPO
			var lastInputChannel = _userInfos.Where(x => x.UserName == cbUserName.Text).Select(x => x.GetInputChannelsForContext(cbContext.Text)).FirstOrDefault();

			// Channels come from the first matching entry's channels for the current context. When
			// that yields null, the first entry's full channel list is used.
			if (lastInputChannel == null)
			{
				lastInputChannel = _currentUserInputChannels.ElementAt(0);
			}

			EnumValue lastItemValue = null;
			EnumValueCollection enumValues = new EnumValueCollection();
			int iter = 0;

			// The setting string of the previous selection, or the raw text when the selected item
			// is not an EnumValue (e.g. the seeded string).
			string lastInputChannelSetting = (this.cbInputChannel.SelectedItem as EnumValue)?.ValueText ?? this.cbInputChannel.Text;

			// Builds one EnumValue per channel, numbered from 0, showing the display name with the
			// setting string as ValueText. It remembers the item matching the previous setting.
			foreach (var ic in from x in lastInputChannel
							   select x)
			{
				var newValue = new EnumValue(iter++, GetInputChannelDisplayName(ic));
				newValue.ValueText = ic.SettingStringValue;

				enumValues.Add(newValue);

				if (ic.SettingStringValue == lastInputChannelSetting)
				{
					lastItemValue = newValue;
				}
			}

			// DataSource settings trigger cbInputChannel_TextChanged, so every input channel is immediately passed to the component
			_updatingInputChannels = true;
			this.cbInputChannel.DataSource = enumValues;

			// SelectedItem settings also triggers OnTextChanged event, so every input channel setting is immediately passed to the component
			if (!(lastItemValue is null))
			{
				// Properly select last selected item
				this.cbInputChannel.SelectedItem = lastItemValue;
			}
			else
			{
				// Select setting, wich is not found in SpeechMagic database, but still is stored in settings
				this.cbInputChannel.Text = lastInputChannelSetting;
			}
			// Cleared only after the selection is restored, so the check below runs once for the
			// final channel.
			_updatingInputChannels = false;

			CheckInitialTrainingStateInTask();
		}

		/// <summary> Gets input channel display name to be shown in input channels combobox </summary>
		private string GetInputChannelDisplayName(InputChannel inputChannel)
		{
			// Empty value indicates "default" value specified by SpeechMagic
			if (inputChannel.Language == LanguageId.LNG_00)
			{
				return String.Empty;
			}

			// Use SpeechMagic defined descriptions for channal type, bandwidth and resolution
			return $"{UICommonStrings.ResourceManager.GetString($"InputChannelType_{inputChannel.Type.ToString()}")} - {UICommonStrings.ResourceManager.GetString($"InputChannelBandwidth_{inputChannel.Bandwidth.ToString()}")} ({UICommonStrings.ResourceManager.GetString($"InputChannelResolution_{inputChannel.Resolution.ToString()}")})";
		}

		/// <summary> Disables all SpeechMagic combobox controls. This usually happens while SpeechMagic user information update is running. </summary>
		private void DisableAllControls()
		{
			// Called before each background request. Each continuation re-enables only the
			// controls that fit the result.
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(DisableAllControls));

			this.cbUserName.Enabled = false;
			this.cbContext.Enabled = false;
			this.cbInputChannel.Enabled = false;
			this.btnRefreshUserNames.Enabled = false;
			this.btnStartInitialTraining.Enabled = false;
		}

		/// <summary> Gets state, if user name is valid, so it could contain context and input channel values or not </summary>
		private bool IsSelectedUserNameValid()
		{
			// False for a missing list, empty text, or the empty pseudo-user, none of which has
			// contexts or channels.
			return this._userInfos != null && !string.IsNullOrEmpty(this.cbUserName.Text) && this.cbUserName.Text != this._emptyUserName;
		}

		/// <summary> Checks state, whether train data for selected user profile is present. </summary>
		private void CheckInitialTrainingStateInTask()
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(CheckInitialTrainingStateInTask));

			// Ignore method call in not client mode or if check action disabling flag is set to true
			if (!_clientMode || !_enableTrainingStateUpdate)
			{
				return;
			}

			// Check if selected user is valid
			if (this.cbInputChannel.Enabled && _clientMode)
			{
				// Set last selectd input channel flag
				_lastSelectedInputChannelIndex = cbInputChannel.SelectedIndex;

				CheckInitialTrainingStarted?.Invoke();

				DisableAllControls();

				this.picInitialTrainingProgress.Visible = true;
				this.lblInitialTrainingNeededWarning.Text = UICommonStrings.TextUpdatingSpeechMagicUserInitialTrainingState;
				this.lblInitialTrainingNeededWarning.Appearance.ForeColor = StyleConstants.DefaultForeColor;
				this.lblInitialTrainingNeededWarning.Appearance.Image = Properties.Resources.helpicon_14x14;

				// Built on the UI thread before the task starts, because it reads combo state.
				var initialTrainingArgs = new GetIfInitialTrainingNeededArgs(cbUserName.Text, this.SelectedUserProfile.InputChannel);

				var task = new Task(args => RequestSpeechMagicFunctionality?.Invoke((GetIfInitialTrainingNeededArgs)args), initialTrainingArgs);

				task.ContinueWith(t =>
				{
					// Reads the args after the handler filled them. The handler's result or error
					// picks the label state.
					UpdateInitialTrainingControls(initialTrainingArgs.IsInitialTrainingNeeded, initialTrainingArgs.ErrorMessage);

					// An undetermined result is stored as false, so a later manual start asks for
					// confirmation.
					this.IsInitialTrainingRequiredForSelectedUserProfile = initialTrainingArgs.IsInitialTrainingNeeded ?? false;

					this.picInitialTrainingProgress.Visible = false;
					this.cbUserName.Enabled = !_userNameLocked;
					this.cbContext.Enabled = this.cbInputChannel.Enabled = true;
					// Same refresh rule as after a user-list fetch.
					this.btnRefreshUserNames.Enabled = !_userNameLocked || this.cbUserName.Text != _emptyUserName || !_clientMode;

					CheckInitialTrainingFinished?.Invoke();
				}, _uiContext);

				task.Start(TaskScheduler.Default);
			}
			else
			{
				// With no valid channel, training is treated as not required, and the label shows
				// its neutral state.
				this.IsInitialTrainingRequiredForSelectedUserProfile = false;

				UpdateInitialTrainingControls();
			}
		}

		/// <summary> Updates controls visibility for initial training warning label message. </summary>
		private void UpdateInitialTrainingControls(bool? initialTrainingNeeded = null, string errorMessage = null)
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(UpdateInitialTrainingControls));

			// Three states: a known result (orange warning if needed, info otherwise); an error
			// (indeterminate text, error icon on the channel combo, button still enabled); neither
			// (neutral "always ask" text, button disabled).
			if (initialTrainingNeeded != null)
			{
				this.btnStartInitialTraining.Enabled = true;
				this.errProvider.SetError(this.cbInputChannel, string.Empty);

				if (initialTrainingNeeded.Value)
				{
					this.lblInitialTrainingNeededWarning.Appearance.Image = Properties.Resources.warning_16x16;
					this.lblInitialTrainingNeededWarning.Appearance.ForeColor = Color.DarkOrange;
					this.lblInitialTrainingNeededWarning.Text = UICommonStrings.TextInitialTrainingNeeded;
				}
				else
				{
					this.lblInitialTrainingNeededWarning.Appearance.Image = Properties.Resources.helpicon_14x14;
					this.lblInitialTrainingNeededWarning.Appearance.ForeColor = StyleConstants.DefaultForeColor;
					this.lblInitialTrainingNeededWarning.Text = UICommonStrings.TextInitialTrainingNotNeeded;
				}
			}
			else if (errorMessage != null)
			{
				this.errProvider.SetError(this.cbInputChannel, string.Format(UICommonStrings.TextInitialTrainingStateIndeterminateWithError, errorMessage));
				this.lblInitialTrainingNeededWarning.Appearance.Image = Properties.Resources.warning_16x16;
				this.lblInitialTrainingNeededWarning.Appearance.ForeColor = StyleConstants.DefaultForeColor;
				this.lblInitialTrainingNeededWarning.Text = UICommonStrings.TextInitialTrainingStateIndeterminate;
				this.btnStartInitialTraining.Enabled = true;
			}
			else
			{
				this.errProvider.SetError(this.cbInputChannel, string.Empty);
				this.lblInitialTrainingNeededWarning.Appearance.Image = Properties.Resources.helpicon_14x14;
				this.lblInitialTrainingNeededWarning.Appearance.ForeColor = StyleConstants.DefaultForeColor;
				this.lblInitialTrainingNeededWarning.Text = UICommonStrings.TextSpeechMagicUserAlwaysAskSelected;
				this.btnStartInitialTraining.Enabled = false;
			}
		}

		/// <summary> Event for manual start of SpeechMagic initial training process. The SpeechMagic user selected in SpeechMagic profiles control is to be used. </summary>
		private void btnStartInitialTraining_Click(object sender, EventArgs e)
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(btnStartInitialTraining_Click));

			// After Success, the label shows "not needed".
			// IsInitialTrainingRequiredForSelectedUserProfile itself is left unchanged.
			if (this.StartInitialTrainingWithProgress())
			{
				// User may have changed, so IsInitialTrainingRequiredForSelectedUserProfile is not to be used
				UpdateInitialTrainingControls(false);
			}
		}

		private void btnRefreshUserNames_Click(object sender, EventArgs e)
		{
			Trace.LogEnter(nameof(SpeechMagicProfilesControl), nameof(btnRefreshUserNames_Click));

			// Forces a fresh fetch. In client mode the result is merged with the cached entries.
			UpdateSpeechMagicUserNameListInTask(false);
		}

		private void cbUserName_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignores events before data exists and repeats of the same index. Resetting the
			// context index makes the next context event rebuild channels.
			if (this._userInfos != null && this._userInfos.Count > 0 && _lastSelectedUserIndex != cbUserName.SelectedIndex)
			{
				// Set last selectd user index
				_lastSelectedUserIndex = cbUserName.SelectedIndex;
				_lastSelectedContextIndex = -1;

				UpdateContextList();
			}
		}

		private void cbContext_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._userInfos != null && this._userInfos.Count > 0 && _lastSelectedContextIndex != cbContext.SelectedIndex)
			{
				// Set last selectd context index
				_lastSelectedContextIndex = cbContext.SelectedIndex;
				_lastSelectedInputChannelIndex = -1;

				UpdateInputChannelList();
			}
		}

		private void cbInputChannel_TextChanged(object sender, EventArgs e)
		{
			// Only acts before any user information exists. A single text item, such as the string
			// seeded by InitializeDefaultSelection, is replaced by an EnumValue placeholder parsed
			// from that text as a setting string.
			string newInputChannel = cbInputChannel.Text;
			if (this._userInfos == null || this._userInfos.Count == 0)
			{
				// If no user information was gathered, add placeholder combobox element
				// Otherwise, combobox DataSource setup when this._currentUserInputChannels == null caused infinite recursion and StackOverflow exception
				if (!String.IsNullOrEmpty(newInputChannel) && cbInputChannel.Items.Count == 1)
				{
					var placeholderInputChannel = new InputChannel(newInputChannel);
					EnumValueCollection enumValues = new EnumValueCollection();
					var newValueItem = new EnumValue(0, GetInputChannelDisplayName(placeholderInputChannel));
					newValueItem.ValueText = placeholderInputChannel.SettingStringValue;

					enumValues.Add(newValueItem);

					this.cbInputChannel.DataSource = enumValues;

					this.cbInputChannel.SelectedItem = newValueItem;
				}
			}
		}

		private void cbInputChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips events raised while code fills the combo, and re-selection of the index
			// already checked.
			if (!_updatingInputChannels && _lastSelectedInputChannelIndex != cbInputChannel.SelectedIndex)
			{
				CheckInitialTrainingStateInTask();
			}
		}
		#endregion

		#region ICancelableCallback Members
		private bool IsCancellationRequested
		{
			// WaitOne with a zero timeout only tests the signal state and returns immediately.
			get { return _cancelEvent.WaitOne(0, false); }
		}

		bool ICancelableCallback.IsCancellationRequested
		{
			get { return IsCancellationRequested; }
		}

		void ICancelableCallback.ThrowIfCancellationRequested()
		{
			// Lets request handlers unwind with OperationCanceledException once cancellation was
			// requested.
			if (IsCancellationRequested)
			{
				throw new OperationCanceledException();
			}
		}
		#endregion

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		private ExecUltraGroupBoxCommonStyle grbSpeechMagicProfiles;
		private ExecComboBoxCommonStyle cbContext;
		private ExecComboBoxCommonStyle cbUserName;
		private ExecUltraLabelCommonStyle lblContext;
		private ExecUltraLabelCommonStyle lblUserName;
		private ExecComboBoxCommonStyle cbInputChannel;
		private ExecUltraLabelCommonStyle lblInputChannel;
		private Infragistics.Win.Misc.UltraButton btnRefreshUserNames;
		private System.Windows.Forms.PictureBox picProgressUserName;
		private System.Windows.Forms.PictureBox picProgressContext;
		private Infragistics.Win.Misc.UltraButton btnStartInitialTraining;
		private ExecUltraLabel lblInitialTrainingNeededWarning;
		private System.Windows.Forms.PictureBox picInitialTrainingProgress;
		private System.Windows.Forms.ErrorProvider errProvider;
		private ExecToolTipManager toolTipManager;
		private System.Windows.Forms.ErrorProvider lockProvider;

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			// The container holds the error providers and tooltip manager created in
			// InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the child controls and wires the Click, SelectedIndexChanged and TextChanged
		/// handlers the logic above relies on. All three combos use DropDownList style, and both
		/// error providers never blink.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeechMagicProfilesControl));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.grbSpeechMagicProfiles = new ExecUltraGroupBoxCommonStyle();
			this.picInitialTrainingProgress = new System.Windows.Forms.PictureBox();
			this.btnStartInitialTraining = new Infragistics.Win.Misc.UltraButton();
			this.lblInitialTrainingNeededWarning = new ExecUltraLabel();
			this.picProgressContext = new System.Windows.Forms.PictureBox();
			this.picProgressUserName = new System.Windows.Forms.PictureBox();
			this.btnRefreshUserNames = new Infragistics.Win.Misc.UltraButton();
			this.cbInputChannel = new ExecComboBoxCommonStyle();
			this.lblInputChannel = new ExecUltraLabelCommonStyle();
			this.cbContext = new ExecComboBoxCommonStyle();
			this.cbUserName = new ExecComboBoxCommonStyle();
			this.lblContext = new ExecUltraLabelCommonStyle();
			this.lblUserName = new ExecUltraLabelCommonStyle();
			this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.toolTipManager = new ExecToolTipManager(this.components);
			this.lockProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grbSpeechMagicProfiles)).BeginInit();
			this.grbSpeechMagicProfiles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picInitialTrainingProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picProgressContext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picProgressUserName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lockProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// grbSpeechMagicProfiles
			// 
			this.grbSpeechMagicProfiles.Controls.Add(this.picInitialTrainingProgress);
			this.grbSpeechMagicProfiles.Controls.Add(this.btnStartInitialTraining);
			this.grbSpeechMagicProfiles.Controls.Add(this.lblInitialTrainingNeededWarning);
			this.grbSpeechMagicProfiles.Controls.Add(this.picProgressContext);
			this.grbSpeechMagicProfiles.Controls.Add(this.picProgressUserName);
			this.grbSpeechMagicProfiles.Controls.Add(this.btnRefreshUserNames);
			this.grbSpeechMagicProfiles.Controls.Add(this.cbInputChannel);
			this.grbSpeechMagicProfiles.Controls.Add(this.lblInputChannel);
			this.grbSpeechMagicProfiles.Controls.Add(this.cbContext);
			this.grbSpeechMagicProfiles.Controls.Add(this.cbUserName);
			this.grbSpeechMagicProfiles.Controls.Add(this.lblContext);
			this.grbSpeechMagicProfiles.Controls.Add(this.lblUserName);
			resources.ApplyResources(this.grbSpeechMagicProfiles, "grbSpeechMagicProfiles");
			this.grbSpeechMagicProfiles.Name = "grbSpeechMagicProfiles";
			this.grbSpeechMagicProfiles.StyleLibraryName = "NEWSTYLESET";
			this.grbSpeechMagicProfiles.StyleSetName = "ULTRAGRPBOX";
			// 
			// picInitialTrainingProgress
			// 
			resources.ApplyResources(this.picInitialTrainingProgress, "picInitialTrainingProgress");
			this.picInitialTrainingProgress.BackColor = System.Drawing.Color.Transparent;
			this.picInitialTrainingProgress.Image = Properties.Resources.LoadingSmall;
			this.picInitialTrainingProgress.Name = "picInitialTrainingProgress";
			this.picInitialTrainingProgress.TabStop = false;
			// 
			// btnStartInitialTraining
			// 
			resources.ApplyResources(this.btnStartInitialTraining, "btnStartInitialTraining");
			this.btnStartInitialTraining.Name = "btnStartInitialTraining";
			this.btnStartInitialTraining.Click += new System.EventHandler(this.btnStartInitialTraining_Click);
			// 
			// lblInitialTrainingNeededWarning
			// 
			resources.ApplyResources(this.lblInitialTrainingNeededWarning, "lblInitialTrainingNeededWarning");
			resources.ApplyResources(appearance1, "appearance1");
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			appearance1.ForceApplyResources = "FontData|";
			this.lblInitialTrainingNeededWarning.Appearance = appearance1;
			this.lblInitialTrainingNeededWarning.Name = "lblInitialTrainingNeededWarning";
			// 
			// picProgressContext
			// 
			resources.ApplyResources(this.picProgressContext, "picProgressContext");
			this.picProgressContext.BackColor = System.Drawing.Color.Transparent;
			this.picProgressContext.Image = Properties.Resources.LoadingSmall;
			this.picProgressContext.Name = "picProgressContext";
			this.picProgressContext.TabStop = false;
			// 
			// picProgressUserName
			// 
			resources.ApplyResources(this.picProgressUserName, "picProgressUserName");
			this.picProgressUserName.BackColor = System.Drawing.Color.Transparent;
			this.picProgressUserName.Image = Properties.Resources.LoadingSmall;
			this.picProgressUserName.Name = "picProgressUserName";
			this.picProgressUserName.TabStop = false;
			// 
			// btnRefreshUserNames
			// 
			resources.ApplyResources(this.btnRefreshUserNames, "btnRefreshUserNames");
			this.btnRefreshUserNames.Name = "btnRefreshUserNames";
			this.btnRefreshUserNames.Click += new System.EventHandler(this.btnRefreshUserNames_Click);
			// 
			// cbInputChannel
			// 
			resources.ApplyResources(this.cbInputChannel, "cbInputChannel");
			this.cbInputChannel.BackColor = System.Drawing.Color.White;
			this.cbInputChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbInputChannel.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
			this.cbInputChannel.FormattingEnabled = true;
			this.cbInputChannel.Name = "cbInputChannel";
			this.cbInputChannel.SelectedIndexChanged += new System.EventHandler(this.cbInputChannel_SelectedIndexChanged);
			this.cbInputChannel.TextChanged += new System.EventHandler(this.cbInputChannel_TextChanged);
			// 
			// lblInputChannel
			// 
			resources.ApplyResources(this.lblInputChannel, "lblInputChannel");
			this.lblInputChannel.Name = "lblInputChannel";
			this.lblInputChannel.StyleLibraryName = "NEWSTYLESET";
			this.lblInputChannel.StyleSetName = "ULTRALABEL";
			// 
			// cbContext
			// 
			resources.ApplyResources(this.cbContext, "cbContext");
			this.cbContext.BackColor = System.Drawing.Color.White;
			this.cbContext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbContext.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
			this.cbContext.FormattingEnabled = true;
			this.cbContext.Name = "cbContext";
			this.cbContext.SelectedIndexChanged += new System.EventHandler(this.cbContext_SelectedIndexChanged);
			// 
			// cbUserName
			// 
			resources.ApplyResources(this.cbUserName, "cbUserName");
			this.cbUserName.BackColor = System.Drawing.Color.White;
			this.cbUserName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUserName.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
			this.cbUserName.FormattingEnabled = true;
			this.cbUserName.Name = "cbUserName";
			this.cbUserName.SelectedIndexChanged += new System.EventHandler(this.cbUserName_SelectedIndexChanged);
			// 
			// lblContext
			// 
			resources.ApplyResources(this.lblContext, "lblContext");
			this.lblContext.Name = "lblContext";
			this.lblContext.StyleLibraryName = "NEWSTYLESET";
			this.lblContext.StyleSetName = "ULTRALABEL";
			// 
			// lblUserName
			// 
			resources.ApplyResources(this.lblUserName, "lblUserName");
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.StyleLibraryName = "NEWSTYLESET";
			this.lblUserName.StyleSetName = "ULTRALABEL";
			// 
			// errProvider
			// 
			this.errProvider.BlinkRate = 0;
			this.errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errProvider.ContainerControl = this;
			// 
			// toolTipManager
			// 
			this.toolTipManager.AutoPopDelay = 15000;
			this.toolTipManager.ContainingControl = this;
			this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
			this.toolTipManager.MaxLength = 100;
			// 
			// lockProvider
			// 
			this.lockProvider.BlinkRate = 0;
			this.lockProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.lockProvider.ContainerControl = this;
			// 
			// SpeechMagicProfilesControl
			// 
			this.Controls.Add(this.grbSpeechMagicProfiles);
			this.Name = "SpeechMagicProfilesControl";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			((System.ComponentModel.ISupportInitialize)(this.grbSpeechMagicProfiles)).EndInit();
			this.grbSpeechMagicProfiles.ResumeLayout(false);
			this.grbSpeechMagicProfiles.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picInitialTrainingProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picProgressContext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picProgressUserName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lockProvider)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
