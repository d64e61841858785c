/*
 * Routes global keyboard hotkeys and SpeechMike device buttons to application functionalities in
 * the worklist. A lazily created singleton subscribes to the hotkey helper's global event. Each
 * incoming hotkey ID is either handled here (the toggle that suspends the other hotkeys) or
 * checked against the user's edit-tool and index-marker settings. It is then translated through a
 * static table into a FunctionalityID for FunctionalityController. SpeechMike button events are
 * turned into device codes, matched against the user's hotkey items and sent down the same
 * dispatch path. The flag m_bHotkeysTemporarilyDeactivated is shared by registration and the
 * toggle handler and records whether the non-toggle hotkeys are currently unregistered.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using System.Collections;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
	//===========================================================================
	/// <summary> Controller of hotkeys functionality in the WorkList </summary>
	/// 
	internal sealed class HotkeyController
	{
		#region Public Members
		//---------------------------------------------------------------------------
		internal static HotkeyController I
		{
			get
			{
				if( m_I == null )
				{
					initialize();
				}

				return m_I;
			}
		}
		//---------------------------------------------------------------------------
		private static void initialize()
		{
			Trace.LogEnter( classname, "initialize" );

			m_I = new HotkeyController();

			m_I.initializeInstance();
		}
		//---------------------------------------------------------------------------
		private static void deinitialize()
		{
			Trace.LogEnter( classname, "deinitialize" );

			if( m_I != null )
			{
				m_I.deinitializeInstance();
			}

			m_I = null;
		}
		#endregion //Public Members
		
		#region Private Members
		//---------------------------------------------------------------------------
		private void initializeInstance()
		{
			Trace.LogEnter( classname, "initializeInstance" );

			// After this subscription every global hotkey press reaches onGlobalHotkeyEvent until
			// deinitializeInstance removes it again.
			HotkeyHelper.I.GlobalHotkeyEvent += 
				new HotkeyHelper.GlobalHotkeyPressedEventHandler( onGlobalHotkeyEvent );
		}
		//---------------------------------------------------------------------------
		private void deinitializeInstance()
		{
			Trace.LogEnter( classname, "deinitializeInstance" );

			try
			{
				// A new delegate built from the same target and method detaches the handler added
				// in initializeInstance, because delegates compare equal by target and method. Any
				// exception here is swallowed so the unregistration below still runs.
				HotkeyHelper.I.GlobalHotkeyEvent -= 
					new HotkeyHelper.GlobalHotkeyPressedEventHandler( onGlobalHotkeyEvent );
			}
			catch { }

			unregisterAllUserHotkeys();
		}
		//---------------------------------------------------------------------------
		internal void InitializeCommonSpMikeRelatedHotkeys()
		{
			Trace.LogEnter( classname, "InitializeCommonSpMikeRelatedHotkeys" );

			// This is kept apart from initializeInstance so the caller decides when SpeechMike
			// buttons start driving worklist hotkeys. Each call adds one more subscription, so it
			// should be paired with DeinitializeCommonSpMikeRelatedHotkeys.
			ValdeZa.SpeechExec.Worklist.Controllers.PlayRecController.I.HotkeyableDeviceButtonReleased += 
				new CommonDeviceButtonEventHandler( SpeechMikeFunctionButtonPressedInWorklist );
		}
		//---------------------------------------------------------------------------
		internal void DeinitializeCommonSpMikeRelatedHotkeys()
		{
			Trace.LogEnter( classname, "DeinitializeCommonSpMikeRelatedHotkeys" );

			try
			{
				// Exceptions from detaching are ignored, letting shutdown continue even if the
				// play/record controller cannot be reached.
				ValdeZa.SpeechExec.Worklist.Controllers.PlayRecController.I.HotkeyableDeviceButtonReleased -= 
					new CommonDeviceButtonEventHandler( SpeechMikeFunctionButtonPressedInWorklist );
			}
			catch { }
		}
		//---------------------------------------------------------------------------
		internal void registerAllUserHotkeys()
		{
			Trace.LogEnter( classname, "registerAllUserHotkeys" );

			// Registers every hotkey item from the user settings, the activation toggle included,
			// and goes through registerHotkeys so the deactivated flag is adjusted as well.
			registerHotkeys( UserSettController.I.getAllHotkeyItems() );
		}
		//---------------------------------------------------------------------------
		internal void unregisterAllUserHotkeys()
		{
			Trace.LogEnter( classname, "unregisterAllUserHotkeys" );

			unregisterHotkeys( UserSettController.I.getAllHotkeyItems() );
		}
		//---------------------------------------------------------------------------
		internal void unregisterHotkeys( HotkeyItem[] arrHotKeys )
		{
			Trace.LogEnter( classname, "unregisterHotkeys" );

			// A null array means there is nothing to unregister and is accepted silently; an empty
			// array is still handed to the helper.
			if( arrHotKeys == null )
			{
				return;
			}

			HotkeyHelper.I.UnregisterHotkeys( arrHotKeys );

		}
		//---------------------------------------------------------------------------
		internal void registerHotkeys( HotkeyItem[] arrHotKeys )
		{
			Trace.LogEnter( classname, "registerHotkeys" );

			if( arrHotKeys == null )
			{
				return;
			}

			HotkeyHelper.I.RegisterHotkeys( arrHotKeys );

			// Without an assigned toggle hotkey no key could bring suspended hotkeys back, so the
			// deactivated state is cleared after a registration.
			if( ! IsACTIVATE_FUNCTION_KEY_TOGGLEHotkeyItemEnabled )
			{
				m_bHotkeysTemporarilyDeactivated = false;
			}
		}
		//---------------------------------------------------------------------------
		private bool IsACTIVATE_FUNCTION_KEY_TOGGLEHotkeyItemEnabled
		{
			get
			{
				HotkeyItem activateFunctionKeyToggleHotkeyItem =
					UserSettController.I.getHotkeyItem( HotkeyableFunctionIDs.ACTIVATE_FUNCTION_KEY_TOGGLE );

				// True only when the settings hold an item for the toggle and that item is marked
				// as assigned; a missing item counts as not enabled.
				return ( activateFunctionKeyToggleHotkeyItem != null && activateFunctionKeyToggleHotkeyItem.Assigned );
			}
		}
		//---------------------------------------------------------------------------
		private HotkeyItem[] AllUserHotkeysWithoutACTIVATE_FUNCTION_KEY_TOGGLE
		{
			get
			{
				// Builds a filtered copy of the user hotkey items in their original order,
				// dropping only the toggle entry; for example [VOLUME_UP,
				// ACTIVATE_FUNCTION_KEY_TOGGLE, STOP] yields [VOLUME_UP, STOP].
				ArrayList hotkeyItems = new ArrayList();

				HotkeyItem[] allUserHotkeyItems = 
					UserSettController.I.getAllHotkeyItems();

				foreach( HotkeyItem hotkeyItem in allUserHotkeyItems )
				{
					if( hotkeyItem.Function != HotkeyableFunctionIDs.ACTIVATE_FUNCTION_KEY_TOGGLE )
					{
						hotkeyItems.Add( hotkeyItem );
					}
				}

				// ArrayList.ToArray with an element type returns a HotkeyItem array typed as
				// Array, which the cast restores.
				return hotkeyItems.ToArray( typeof( HotkeyItem ) ) as HotkeyItem[];
			}
		}
		//---------------------------------------------------------------------------
		private void onACTIVATE_FUNCTION_KEY_TOGGLEPressed()
		{
			Trace.LogEnter( classname, "onACTIVATE_FUNCTION_KEY_TOGGLEPressed" );
			// When hotkeys are suspended the whole set is registered again. Otherwise all but the
			// toggle are unregistered, so the toggle key stays live and can later restore the
			// rest.
			if( m_bHotkeysTemporarilyDeactivated )
			{
				registerAllUserHotkeys();
			}
			else
			{
				HotkeyHelper.I.UnregisterHotkeys( AllUserHotkeysWithoutACTIVATE_FUNCTION_KEY_TOGGLE );
			}

			// The flag flips after either branch, so successive presses alternate: the first press
			// suspends and the second restores.
			m_bHotkeysTemporarilyDeactivated = ! m_bHotkeysTemporarilyDeactivated;
		}
		//---------------------------------------------------------------------------
		private void onGlobalHotkeyEvent( HotkeyableFunctionID id )
		{
			Trace.LogEnter( classname, "onGlobalHotkeyEvent" );
			Trace.Log( "onGlobalHotkeyEvent: " + id.FuncID );

			// The toggle is handled here and never goes through the functionality table. Edit
			// actions and index-marker creation are dropped when the matching user setting is off,
			// and every other ID falls through to the lookup below.
			switch( id.FuncID )
			{
				case enHotkeyableFunctionIDs.ACTIVATE_FUNCTION_KEY_TOGGLE:
					onACTIVATE_FUNCTION_KEY_TOGGLEPressed();
					return;
				
				case enHotkeyableFunctionIDs.COPY_DICTATION:
				case enHotkeyableFunctionIDs.CUT_DICTATION:
				case enHotkeyableFunctionIDs.PASTE_DICTATION:
				case enHotkeyableFunctionIDs.DELETE_MARKED_SELECTION:
				case enHotkeyableFunctionIDs.UNDO_MARK:
					// For example, COPY_DICTATION returns here when edit tools are disabled. When
					// they are enabled it continues and is mapped to FUNC_COPY_BY_HOTKEY.
					if( ! UserSettController.QuickAccess.PR_EditToolsEnabled )
					{
						return;
					}
					break;
				case enHotkeyableFunctionIDs.CREATE_NEW_INDEX_MARKER:
					if( ! UserSettController.QuickAccess.PR_CreateIndexMarkerEnabled )
					{
						return;
					}
					break;
				default:
					break;
			}

			// getFunctionalityID returns null for an ID with no entry in the mapping table, and
			// that null is passed on unchanged.
			FunctionalityController.executeFunctionality( 
				HotkeyToFunctionalityMapping.getFunctionalityID( id ) );

		}
		//---------------------------------------------------------------------------
		internal void SpeechMikeFunctionButtonPressedInPreferences( enAudioControlDeviceEvent deviceEvent )
		{
			Trace.LogEnter( "HotkeyFunctionalityWrapper", "SpeechMikeFunctionButtonPressedInPreferences" );

			// Each device event is mapped to a DeviceButton and reported to the hotkey helper.
			// Several buttons cover two events, and the second argument is true only for the
			// second event of each pair. For example, DirectRecordPressed gives InsOvr with true
			// while PlayPressed gives InsOvr with false. Events not listed are ignored.
			switch( deviceEvent )
			{
				case enAudioControlDeviceEvent.Function1Pressed:
					HotkeyHelper.I.SetDeviceButtonReleased( DeviceButton.FunctionButton1, false );

					break;
				case enAudioControlDeviceEvent.Function2Pressed:
					HotkeyHelper.I.SetDeviceButtonReleased( DeviceButton.FunctionButton2, false );

					break;
				case enAudioControlDeviceEvent.Function3Pressed:
					HotkeyHelper.I.SetDeviceButtonReleased( DeviceButton.FunctionButton3, false );

					break;
				case enAudioControlDeviceEvent.Function4Pressed:
					HotkeyHelper.I.SetDeviceButtonReleased( DeviceButton.FunctionButton4, false );

					break;

				case enAudioControlDeviceEvent.StopPressed:
				case enAudioControlDeviceEvent.DirectStopPressed:
					HotkeyHelper.I.SetDeviceButtonReleased( DeviceButton.Stop, false );

					break;

				case enAudioControlDeviceEvent.PlayPressed:
				case enAudioControlDeviceEvent.DirectRecordPressed:
					HotkeyHelper.I.SetDeviceButtonReleased( DeviceButton.InsOvr, deviceEvent == enAudioControlDeviceEvent.DirectRecordPressed );

					break;

				case enAudioControlDeviceEvent.FastRewindPressed:
				case enAudioControlDeviceEvent.DirectPlayPressed:
					HotkeyHelper.I.SetDeviceButtonReleased( DeviceButton.FastRewind, deviceEvent == enAudioControlDeviceEvent.DirectPlayPressed );

					break;

				case enAudioControlDeviceEvent.FastForwardPressed:
				case enAudioControlDeviceEvent.PlayStopTogglePressed:
					HotkeyHelper.I.SetDeviceButtonReleased( DeviceButton.FastForward, deviceEvent == enAudioControlDeviceEvent.PlayStopTogglePressed );

					break;

				case enAudioControlDeviceEvent.RecordPressed:
					HotkeyHelper.I.SetDeviceButtonReleased( DeviceButton.Record, false );

					break;

				case enAudioControlDeviceEvent.TriggerPressed:
					HotkeyHelper.I.SetDeviceButtonReleased( DeviceButton.Scan, false );

					break;
			}

		}
		//---------------------------------------------------------------------------
		internal void SpeechMikeFunctionButtonPressedInWorklist( enAudioControlDeviceEvent deviceEvent )
		{
			Trace.LogEnter( "HotkeyFunctionalityWrapper", "SpeechMikeFunctionButtonPressedInWorklist" );
			// Only play, fast rewind, fast forward and record events become hotkey dispatches
			// here; every other device event does nothing in the worklist.
			switch( deviceEvent )
			{
				case enAudioControlDeviceEvent.PlayPressed:
					ExecuteSpeechMikeHotKeyFunctionality( (int)DeviceButton.InsOvr );
					break;
				case enAudioControlDeviceEvent.FastRewindPressed:
					ExecuteSpeechMikeHotKeyFunctionality( (int)DeviceButton.FastRewind );
					break;
				case enAudioControlDeviceEvent.FastForwardPressed:
					ExecuteSpeechMikeHotKeyFunctionality( (int)DeviceButton.FastForward );
					break;
				case enAudioControlDeviceEvent.RecordPressed:
					ExecuteSpeechMikeHotKeyFunctionality( (int)DeviceButton.Record );
					break;
			}
		}
		//---------------------------------------------------------------------------
		private void ExecuteSpeechMikeHotKeyFunctionality( int speechMikeCode )
		{
			Trace.LogEnter( "HotkeyFunctionalityWrapper", "ExecuteSpeechMikeHotKeyFunctionality", "{0}", speechMikeCode );
			// Codes of zero or below are ignored. Every user hotkey item whose SpeechMikeCode
			// matches is dispatched, so two items bound to the same button both fire, in settings
			// order.
			if( speechMikeCode > 0 )
			{
				// The toggle item is excluded, so a SpeechMike button can never suspend or restore
				// hotkeys.
				HotkeyItem[] allUserHotkeys = AllUserHotkeysWithoutACTIVATE_FUNCTION_KEY_TOGGLE;
				foreach( HotkeyItem hotkeyItem in allUserHotkeys )
				{
					if( hotkeyItem.SpeechMikeCode == speechMikeCode )
					{
						// Going through onGlobalHotkeyEvent applies the same edit-tools and
						// index-marker checks as a keyboard hotkey.
						onGlobalHotkeyEvent( hotkeyItem.Function );
					}
				}
			}
		}
		//---------------------------------------------------------------------------
		#endregion
		#region Embedded class(es)
		//===============================================================================
		private class HotkeyToFunctionalityMapping
		{
			private const string classname = "HotkeyToFunctionalityMapping";

			//-----------------------------------------------------------------------
			static HotkeyToFunctionalityMapping()
			{
				// The static constructor fills both tables once, before the first use of
				// getFunctionalityID or isWLMapping. m_hshAllMappings holds every
				// hotkey-to-functionality pair, while m_hshWLOnlyMappings holds only those added
				// through addWLMapping.
				m_hshAllMappings = new Hashtable();
				m_hshWLOnlyMappings = new Hashtable();

				addWLMappings();
				addPlayRecMappings();
			}
			//-----------------------------------------------------------------------
			internal static FunctionalityID getFunctionalityID( HotkeyableFunctionID hotKeyID )
			{
				Trace.LogEnter( classname, "getFunctionalityID" );

				// Keys are HotkeyableFunctionID objects, so lookup depends on that type's equality
				// and hashing. A missing key makes the indexer return null, and the as-cast keeps
				// it null.
				HotkeyFunctionalityWrapper hfw = m_hshAllMappings[ hotKeyID ] as HotkeyFunctionalityWrapper;

				return hfw != null ? hfw.FuncID : null;
			}
			//-----------------------------------------------------------------------
			internal static bool isWLMapping( HotkeyableFunctionID hotKeyID )
			{
				Trace.LogEnter( classname, "isWLMapping" );

				// True only for IDs added through addWLMappings, such as REFRESH; play/record IDs
				// such as STOP return false.
				return m_hshWLOnlyMappings.ContainsKey( hotKeyID );
			}
			//-----------------------------------------------------------------------
			#region Private Members

			private static Hashtable m_hshAllMappings;
			private static Hashtable m_hshWLOnlyMappings;

			//-----------------------------------------------------------------------
			private static void addWLMappings()
			{
				Trace.LogEnter( classname, "addWLMappings" );

				// Each worklist mapping is stored in both tables.
				addWLMapping( HotkeyableFunctionIDs.SHOW_DICTATION_PROPERTIES, FunctionalityID.HOTKEY_SHOW_DICT_PROPERTIES );
				addWLMapping( HotkeyableFunctionIDs.OPEN_NEXT_TRANSCRIPTION, FunctionalityID.FUNC_START_NEXT_TRANSCRIPTION );
				addWLMapping( HotkeyableFunctionIDs.ONLINE_HELP, FunctionalityID.FUNC_SHOW_F1_HELP );
				addWLMapping( HotkeyableFunctionIDs.COPY_DICTATION, FunctionalityID.FUNC_COPY_BY_HOTKEY );
				addWLMapping( HotkeyableFunctionIDs.CUT_DICTATION, FunctionalityID.FUNC_CUT_BY_HOTKEY );
				addWLMapping( HotkeyableFunctionIDs.PASTE_DICTATION, FunctionalityID.FUNC_PASTE_BY_HOTKEY );
				addWLMapping( HotkeyableFunctionIDs.REFRESH, FunctionalityID.FUNC_REFRESH_BY_HOTKEY );
			}
			//-----------------------------------------------------------------------
			private static void addPlayRecMappings()
			{
				Trace.LogEnter( classname, "addPlayRecMappings" );

				// Play/record mappings go only into the all-mappings table.
				addMapping( HotkeyableFunctionIDs.VOLUME_UP, FunctionalityID.FUNC_VOLUME_UP );
				addMapping( HotkeyableFunctionIDs.VOLUME_DOWN, FunctionalityID.FUNC_VOLUME_DOWN );
				addMapping( HotkeyableFunctionIDs.SPEED_UP, FunctionalityID.FUNC_SPEED_UP );
				addMapping( HotkeyableFunctionIDs.SPEED_DOWN, FunctionalityID.FUNC_SPEED_DOWN );
				addMapping( HotkeyableFunctionIDs.TONE_UP, FunctionalityID.FUNC_TONE_UP );
				addMapping( HotkeyableFunctionIDs.TONE_DOWN, FunctionalityID.FUNC_TONE_DOWN );
				addMapping( HotkeyableFunctionIDs.RECORDING_VOLUME_UP, FunctionalityID.FUNC_RECORDING_VOLUME_UP );
				addMapping( HotkeyableFunctionIDs.RECORDING_VOLUME_DOWN, FunctionalityID.FUNC_RECORDING_VOLUME_DOWN );
				addMapping( HotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_1S, FunctionalityID.PR_FUNC_ADAPT_PB1 );
				addMapping( HotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_2S, FunctionalityID.PR_FUNC_ADAPT_PB2 );
				addMapping( HotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_3S, FunctionalityID.PR_FUNC_ADAPT_PB3 );
				addMapping( HotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_4S, FunctionalityID.PR_FUNC_ADAPT_PB4 );
				addMapping( HotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_5S, FunctionalityID.PR_FUNC_ADAPT_PB5 );
				addMapping( HotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_6S, FunctionalityID.PR_FUNC_ADAPT_PB6 );
				addMapping( HotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_7S, FunctionalityID.PR_FUNC_ADAPT_PB7 );
				addMapping( HotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_8S, FunctionalityID.PR_FUNC_ADAPT_PB8 );
				addMapping( HotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_9S, FunctionalityID.PR_FUNC_ADAPT_PB9 );
				addMapping( HotkeyableFunctionIDs.ADAPTIVE_PLAYBACK_10S, FunctionalityID.PR_FUNC_ADAPT_PB10 );

				addMapping( HotkeyableFunctionIDs.RECORD_STOP_DICTATION_TOGGLE, FunctionalityID.PR_REC_STOP_DICT_TOGGLE );
				addMapping( HotkeyableFunctionIDs.RECORD_STOP_SPECIAL_INSTRUCTION_TOGGLE, FunctionalityID.PR_REC_STOP_SPEC_INSTR_TOGGLE );
				addMapping( HotkeyableFunctionIDs.RECORD_STOP_SPOKEN_INSTRUCTION_TOGGLE, FunctionalityID.PR_REC_STOP_SPOKEN_INSTR_TOGGLE );
				addMapping( HotkeyableFunctionIDs.GO_TO_PREVIOUS_SPOKEN_INSTRUCTION_TOGGLE, FunctionalityID.PR_GOTO_PREV_SPOKEN_INSTR );
				addMapping( HotkeyableFunctionIDs.GO_TO_NEXT_SPOKEN_INSTRUCTION, FunctionalityID.PR_GOTO_NEXT_SPOKEN_INSTR );
				addMapping( HotkeyableFunctionIDs.STOP, FunctionalityID.PR_STOP );
				addMapping( HotkeyableFunctionIDs.PLAY_DICTATION_IN_PLAYER, FunctionalityID.PR_PLAY );
				addMapping( HotkeyableFunctionIDs.FAST_FORWARD, FunctionalityID.PR_FFWD );
				addMapping( HotkeyableFunctionIDs.FAST_REWIND, FunctionalityID.PR_REW );
				addMapping( HotkeyableFunctionIDs.INSERT_OVERWRITE_TOGGLE, FunctionalityID.PR_INS_OVRWRITE_TOGGLE );
				addMapping( HotkeyableFunctionIDs.FINISH, FunctionalityID.PR_FINISH );
				addMapping( HotkeyableFunctionIDs.SUSPEND, FunctionalityID.PR_SUSPEND );
				addMapping( HotkeyableFunctionIDs.CANCEL, FunctionalityID.PR_CANCEL );
				addMapping( HotkeyableFunctionIDs.START_NEW_SEQUENCE, FunctionalityID.PR_START_NEW_SEQUENCE );
				addMapping( HotkeyableFunctionIDs.CREATE_NEW_INDEX_MARKER, FunctionalityID.PR_CREATE_NEW_INDEX_MARKER );
				addMapping( HotkeyableFunctionIDs.GOTO_BEGINNING_OF_DICTATION, FunctionalityID.PR_GOTO_BEGINNING_OF_DICTATION );
				addMapping( HotkeyableFunctionIDs.GOTO_END_OF_DICTATION, FunctionalityID.PR_GOTO_END_OF_DICTATION );
				addMapping( HotkeyableFunctionIDs.MARK_BEGINNING_OF_SELECTION, FunctionalityID.PR_MARK_BEGINNING_OF_SELECTION );
				addMapping( HotkeyableFunctionIDs.MARK_END_OF_SELECTION, FunctionalityID.PR_MARK_END_OF_SELECTION );
				addMapping( HotkeyableFunctionIDs.DELETE_MARKED_SELECTION, FunctionalityID.PR_DELETE_MARKED_SELECTION );
				addMapping( HotkeyableFunctionIDs.UNDO_IN_RECORDER, FunctionalityID.PR_UNDO_IN_RECORDER );
				addMapping( HotkeyableFunctionIDs.UNDO_MARK, FunctionalityID.PR_UNDO_MARKED_SELECTION );
			}
			//-----------------------------------------------------------------------
			private static void addWLMapping( HotkeyableFunctionID hotKeyID, FunctionalityID funcID )
			{
				Trace.LogEnter( classname, "addWLMapping" );

				addMapping( m_hshAllMappings, hotKeyID, funcID );
				addMapping( m_hshWLOnlyMappings, hotKeyID, funcID );
			}
			//-----------------------------------------------------------------------
			private static void addMapping( HotkeyableFunctionID hotKeyID, FunctionalityID funcID )
			{
				Trace.LogEnter( classname, "addMapping" );

				addMapping( m_hshAllMappings, hotKeyID, funcID );
			}
			//-----------------------------------------------------------------------
			private static void addMapping( Hashtable hsh, HotkeyableFunctionID hotKeyID, FunctionalityID funcID )
			{
				Trace.LogEnter( classname, "addMapping" );

				// Hashtable.Add throws ArgumentException on a duplicate key. Each hotkey ID may
				// therefore appear only once across addWLMappings and addPlayRecMappings, or the
				// static constructor fails.
				hsh.Add( hotKeyID, new HotkeyFunctionalityWrapper( hotKeyID, funcID ) );
			}
			//---------------------------------------------------------------------------
			#endregion //Private Members
		}//end of embedded class "HotkeyToFunctionalityMapping"
		//=======================================================================
		private class HotkeyFunctionalityWrapper
		{
			#region Public Members
			//-------------------------------------------------------------------
			internal HotkeyFunctionalityWrapper( HotkeyableFunctionID hotKeyID, FunctionalityID funcID )
			{
				// Pairs a hotkey ID with its functionality; the table lookup reads only FuncID.
				this.HotKeyID = hotKeyID;
				this.FuncID = funcID;
			}
			//-------------------------------------------------------------------
			#endregion //Public Members

			#region Private Members

			//-------------------------------------------------------------------

			internal HotkeyableFunctionID HotKeyID;
			internal FunctionalityID FuncID;
			//-------------------------------------------------------------------
			#endregion //Private Members
		}//end of embedded class "HotkeyFunctionalityWrapper"
		#endregion //Embedded class(es)

		#region Private Members
		//---------------------------------------------------------------------------

		private HotkeyController()
		{
			// The constructor is private, so instances come only from I.
			Trace.LogEnter( classname, "HotkeyController" );
		}
		//---------------------------------------------------------------------------
		private const string classname = "HotkeyController";

		private static HotkeyController m_I;

		private HotkeyToFunctionalityMapping m_mapping = new HotkeyToFunctionalityMapping();

		/// <summary>
		/// True while the toggle has unregistered every user hotkey except itself; registerHotkeys
		/// resets it to false when no toggle is assigned.
		/// </summary>
		private bool m_bHotkeysTemporarilyDeactivated = false;

		#endregion //Private Members
	}//end of class "HotkeyController"
	//===========================================================================
}//end of namespace "ValdeZa.SpeechExec.Worklist.Controllers"
