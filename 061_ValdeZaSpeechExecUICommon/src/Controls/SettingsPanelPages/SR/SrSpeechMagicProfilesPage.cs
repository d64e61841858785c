using System;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
	/// <summary>
	/// Unit for the speech recognition SpeechMagic Profiles Settings page.
	/// </summary>
    internal partial class SrSpeechMagicProfilesPage : SettingsPanelPageBase, ISpeechMagicSettingsPanelPage
	{
		/// <summary>
		/// Initialized flag.
		/// </summary>
		private bool _initialized;

		/// <summary>
		/// Lock object to ensure thread safety when registering events.
		/// </summary>
		private object _eventRegisteringLock = new object();

		/// <summary>
		/// Initializes a new instance of the SrSpeechMagicProfilesPage class.
		/// </summary>
		/// <param name="settingsPanel"></param>
		public SrSpeechMagicProfilesPage( ISettingsPanel settingsPanel ) : base( settingsPanel )
		{
			Trace.LogEnter( nameof( SrSpeechMagicProfilesPage ),
				nameof( SrSpeechMagicProfilesPage ) );

			InitializeComponent();

			_initialized = false;
		}

		/// <summary>
		/// GetSettingValueList - returns list of SettingIDs of all setting controls
		/// on the panel (this allows for a generic way of handling the GetSettingValues
		/// and IsSettingLocked methods).
		/// </summary>
		/// <returns></returns>
		public override SettingControlDescriptionList GetSettingControlDescriptionList()
		{
			Trace.LogEnter( nameof( SrSpeechMagicProfilesPage ),
				nameof( GetSettingControlDescriptionList ) );

			return profilesControl.GetSettingControlDescriptionList();
		}

		/// <summary>
		/// TransferSettingsFromControls - transfers setting values from controls
		/// to working settings; this is ueed by settings panels.
		/// </summary>
		public override void TransferSettingsFromControls()
		{
			Trace.LogEnter( nameof( SrSpeechMagicProfilesPage ), nameof( TransferSettingsFromControls ) );
		}

		/// <summary>
		/// TransferSettingsToControls - transfers setting values from working settings
		/// controls; this is used by the settings panels.
		/// </summary>
		public override void TransferSettingsToControls()
		{
			Trace.LogEnter( nameof( SrSpeechMagicProfilesPage ), nameof( TransferSettingsToControls ) );
		}

		/// <summary>
		/// This method is called when the page is selected in the settings window.
		/// </summary>
		public override void PageSelected()
		{
			Trace.LogEnter( nameof( SrSpeechMagicProfilesPage ), nameof( PageSelected ) );
			// Profiles load only on the first selection. Later selections keep the list that is
			// already loaded.
			if ( _initialized )
				return;
			// The flag is set before loading starts, so selecting the page again while the list is
			// still loading does not start a second load.
			_initialized = true;

			// The entry offered when no profile is picked depends on the working style: the admin
			// view shows the "always ask" text and the user view shows the "let user choose" text.
			string toBeFilledType = SettingsPanel.WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN ?
				UICommonStrings.TextOptionAlwaysAsk :
				UICommonStrings.TextOptionLetUserChoose;

			// The lock state of the SpeechMagic user name setting is read here, once. The last
			// argument is true only in the USER working style.
			profilesControl.Initialize(
				SettingsPanel.IsSettingLocked( SettingIDs.SR_SpeechMagic_UserName ),
				toBeFilledType,
				SettingsPanel.WorkingStyle == SettingsWorkingStyleEnum.USER );

			profilesControl.UpdateSpeechMagicUserNameListInTask( true );
		}

		/// <summary>
		/// Cancels any running task.
		/// </summary>
		public override void CancelAnyRunningTask()
		{
			Trace.LogEnter( nameof( SrSpeechMagicProfilesPage ), "CancelRunningTask" );
			// This stops the profile load started in PageSelected.
			profilesControl.CancelAnyRunningTask();
		}

        /// <summary>
        /// Handlers are attached directly to profilesControl, so removing one needs the same
        /// delegate instance.
        /// </summary>
        event Action<SpeechMagicArgs> ISpeechMagicSettingsPanelPage.RequestSpeechMagicFunctionality
		{
			add
			{
				lock ( _eventRegisteringLock )
				{
					profilesControl.RequestSpeechMagicFunctionality += value;
				}
			}
			remove
			{
				lock ( _eventRegisteringLock )
				{
					profilesControl.RequestSpeechMagicFunctionality -= value;
				}
			}
		}
	}
}
