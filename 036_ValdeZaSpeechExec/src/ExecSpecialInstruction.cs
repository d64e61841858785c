/*
 * Manages one special instruction audio file for a dictation by driving an SmAudioClass audio
 * object through new, open, record, play, save, close and delete. The audio object is created
 * lazily on first use and released again in Close, while m_sFileName keeps the current path so a
 * later Play or Record can reopen the file on demand through OpenInstructionFile. COM errors and
 * other exceptions are handed to the owning SpeechExecDictation's HResultToComException and
 * ExceptionHandler. State notifications from the audio object are translated and passed both to
 * the dictation and to AudioStateChanged subscribers. File name changes, creation, opening,
 * closing and deletion raise SpecialInstructionFileExistenceChanged.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ValdeZa.SpeechMagic.SmXAudioLib;

using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Dictation.Exceptions;
using ValdeZa.SpeechExec.Dictation.Helper;

using SpExec.Recorder.Types.Audio;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec
{
	/// <summary>
	/// Handling of special instructions.
	/// </summary>
	internal partial class ExecSpecialInstruction : ISpecialInstruction, ISpecialInstructionExtended
	{
		#region private members

		/// <summary>
		/// Current file path. Delete, Record, Play and Stop do nothing while it is empty. Close
		/// does not clear it, so the same file can be reopened later.
		/// </summary>
		private string m_sFileName = "";
		/// <summary>
		/// Null until CreateAudioControl runs, and set back to null by CloseAudioControl, so every
		/// member checks for null before using it.
		/// </summary>
		private SmAudioClass m_audioCtrl = null;
		/// <summary>
		/// Owning dictation that supplies the app mode, the encryption password, device activation
		/// and exception handling.
		/// </summary>
		private SpeechExecDictation m_execDictation = null;

		#endregion

		#region public members

		/// <summary>
		///  The name of the special instruction file.
		/// </summary>
		public string FileName
		{
			get { return m_sFileName; }
			set 
			{
				// Only stores the path and raises the event, even when the value is unchanged; the
				// file itself is opened later by Play or Record.
				m_sFileName = value;
				OnSpecialInstructionStateChangedEvent();
			}
		}

		/// <summary>
		/// Specifies wether the file has been modified.
		/// </summary>
		public bool FileModified 
		{
			get 
			{
				try 
				{
					// No audio object or no open file counts as unmodified.
					if (m_audioCtrl == null)
						return false;
					if (m_audioCtrl.State == SmXAudioState.smxNotInitialized)
						return false;
					return m_audioCtrl.FileModified;
				}
				catch(COMException e)
				{
					// After the dictation has handled the COM error, the getter reports false.
					m_execDictation.HResultToComException(e);
					return false;
				}
			}
		}


		/// <summary>
		/// Gets the special instruction recording time
		/// </summary>
		public int FileLength 
		{
			get 
			{
				try 
				{
					if (m_audioCtrl == null)
						return 0;
					// Reports the audio object's length only while a file is open; otherwise 0.
					if (m_audioCtrl.State != SmXAudioState.smxNotInitialized)
						return m_audioCtrl.SoundLength;
					return 0;
				}
				catch(COMException e)
				{
					m_execDictation.HResultToComException(e);
					return 0;
				}
			}
		}


		/// <summary>
		/// Gets or sets the special instruction play / record position
		/// </summary>
		public int FilePosition 
		{
			get 
			{
				try 
				{
					if (m_audioCtrl == null)
						return 0;
					if (m_audioCtrl.State != SmXAudioState.smxNotInitialized)
						return m_audioCtrl.SoundPosition;
					return 0;
				}
				catch(COMException e)
				{
					m_execDictation.HResultToComException(e);
					return 0;
				}
			}
			set 
			{
				try 
				{
					if (m_audioCtrl == null)
						return;
					// With no open file, the new position is silently ignored.
					if (m_audioCtrl.State != SmXAudioState.smxNotInitialized)
						m_audioCtrl.SoundPosition = value;
				}
				catch(COMException e)
				{
					m_execDictation.HResultToComException(e);
				}
			}
		}


		public enAudioState State 
		{
			get 
			{
				// Returned unchanged when there is no audio object or when an exception is
				// handled.
				enAudioState sState = enAudioState.NoSoundFile;
				try 
				{
					if (m_audioCtrl == null)
						return sState;
					SmXAudioState smxState = m_audioCtrl.State;
					// Starts from the generic conversion, then overrides the four states that have
					// special instruction values; any other state keeps the converted value.
					sState = smxState.ToenAudioState();
					switch ( smxState )
					{
						case SmXAudioState.smxNotInitialized:
							sState = enAudioState.NoSoundFile;
							break;

						case SmXAudioState.smxPlaying :
							sState =  enAudioState.PlaybackSpecialInstruction;
							break;
		
						case SmXAudioState.smxRecording:
							sState =  enAudioState.RecordSpecialInstruction;
							break;
		
						case SmXAudioState.smxStopped:
							sState =  enAudioState.StopSpecialInstruction;
							break;
					}
				}
				catch ( COMException exc )
				{
					m_execDictation.HResultToComException( exc );
				}
				catch ( Exception exc )
				{
					m_execDictation.ExceptionHandler( exc );
				}
				return sState;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Only stores the dictation; the audio object is not created until an operation needs it.
		/// </summary>
		public ExecSpecialInstruction(SpeechExecDictation execDictation)
		{
			Trace.LogEnter("ExecSpecialInstruction", "ExecSpecialInstruction");
			m_execDictation = execDictation;
		}
		#endregion

		#region public methods
		/// <summary>
		/// Initializes the Special Instruction recording
		/// </summary>
		/// <param name="sFileName">The Special Instruction filename</param>
		public void New(string sFileName)
		{
			Trace.LogEnter("ExecSpecialInstruction", "New", "{0}", sFileName);
			try
			{
				// The Player mode check comes first, so in Player mode even an empty name ends in
				// ExNotSupported being passed to ExceptionHandler.
				if (m_execDictation.AppMode == enAppMode.Player)
				{
					throw new ExNotSupported("Creating a Special Instruction is not supported in Player mode");
				}

				if (sFileName == "")
					return;
				if (m_audioCtrl == null)
					CreateAudioControl();
				// Only one file can be open at a time; Close must run before New is called with
				// another name.
				if (m_audioCtrl.State != SmXAudioState.smxNotInitialized)
					throw new ValdeZa.SpeechExec.Dictation.Exceptions.ExIncorrectState("A special instruction file is already open");
			
				// The format is set before NewFile creates the uncompressed wave file. The
				// password is set next, and SaveFileAs then writes the file to disk at once.
				SetAudioFormat(sFileName);
				m_audioCtrl.NewFileType = SmXFileType.smxUncompressedWave;
				m_audioCtrl.NewFile();

				// write password to SI file if the DSS is encrypted
				if (m_execDictation.IsDSSEncrypted && !string.IsNullOrEmpty(m_execDictation.PwdForSpecInstrPlayback))
				{
					m_audioCtrl.EncryptionPassword = m_execDictation.PwdForSpecInstrPlayback;
				}

				m_audioCtrl.SaveFileAs(sFileName);
				// The name is stored only after the save succeeded, so a failure leaves the
				// previous name in place.
				m_sFileName = sFileName;
				OnSpecialInstructionStateChangedEvent();
			}
			catch ( COMException exc )
			{
				m_execDictation.HResultToComException( exc );
			}
			catch ( Exception exc )
			{
				m_execDictation.ExceptionHandler( exc );
			}
		}

		/// <summary>
		/// Opens an existing Special Instruction file.
		/// </summary>
		/// <param name="sFileName">The Special Instruction filename</param>
		public void Open(string sFileName)
		{
			Trace.LogEnter("ExecSpecialInstruction", "Open", "{0}", sFileName);
			try 
			{
				if(sFileName == "")
					return;
				if (m_audioCtrl == null)
					CreateAudioControl();
				if (m_audioCtrl.State != SmXAudioState.smxNotInitialized)
					throw new ValdeZa.SpeechExec.Dictation.Exceptions.ExIncorrectState("A special instruction file is already open");
				
				// Unlike New, Open is allowed in Player mode, but the file is opened read-only
				// there.
				if (m_execDictation.AppMode == enAppMode.Player)
				{
					m_audioCtrl.OpenReadOnly = true;
				}
				m_audioCtrl.OpenFile(sFileName);

				// If setting the password fails, the failure is swallowed, so the file stays open
				// and the name is still stored.
				if (m_audioCtrl.IsEncrypted && m_execDictation != null)
				{
					try
					{
						m_audioCtrl.EncryptionPassword = m_execDictation.PwdForSpecInstrPlayback;
					}
					catch
					{
						// we need this try/catch block here
						// type conversion must fail if old SI file has been opened
					}
				}

				m_sFileName = sFileName;
				OnSpecialInstructionStateChangedEvent();
			}
			catch(COMException exc) 
			{
				m_execDictation.HResultToComException(exc);
			}
			catch(Exception exc) 
			{
				m_execDictation.ExceptionHandler(exc);
			}
		}

		/// <summary>
		/// Saves the opened Special Instruction file.
		/// </summary>
		public void Save() 
		{
			Trace.LogEnter("ExecSpecialInstruction", "Save");
			try 
			{
				if (m_audioCtrl == null)
					return;
				// Writes back to the file that is already open; does nothing when none is open.
				if (m_audioCtrl.State != SmXAudioState.smxNotInitialized)
					m_audioCtrl.SaveFile();
			}
			catch(COMException exc) 
			{
				m_execDictation.HResultToComException(exc);
			}
			catch(Exception exc) 
			{
				m_execDictation.ExceptionHandler(exc);
			}
		}

		/// <summary>
		/// Closes the Special Instruction file
		/// </summary>
		public void Close() 
		{
			Trace.LogEnter("ExecSpecialInstruction", "Close");
			try 
			{
				if (m_audioCtrl == null)
					return;
				if (m_audioCtrl.State != SmXAudioState.smxNotInitialized)
					m_audioCtrl.CloseFile();
			
				// The event is raised before the audio object is released, while m_sFileName still
				// holds the closed file's name.
				OnSpecialInstructionStateChangedEvent();
                CloseAudioControl();
            }
			catch(COMException exc) 
			{
				m_execDictation.HResultToComException(exc);
			}
			catch(Exception exc) 
			{
				m_execDictation.ExceptionHandler(exc);
			}
		}

		/// <summary>
		/// Deletes the Special Instruction file.
		/// </summary>
		public void Delete() 
		{
			Trace.LogEnter("ExecSpecialInstruction", "Delete");
			try 
			{
				if (m_execDictation.AppMode == enAppMode.Player)
				{
					throw new ExNotSupported("Deleting a Special Instruction is not supported in Player mode");
				}
				if(m_sFileName == "")
					return;
				string sFileName = m_sFileName;
				// Creating the control here lets Close go past its null check, so the event is
				// raised and the object released even if nothing was open.
				if (m_audioCtrl == null)
					CreateAudioControl();
				// Close releases the audio object before the file is removed from disk.
				Close();
				FileInfo fInfo = new FileInfo(sFileName);
				// If the file does not exist, nothing further happens. m_sFileName stays set, so a
				// later Record recreates the file through New.
				if (fInfo.Exists)
				{
                    fInfo.Delete();
					OnSpecialInstructionStateChangedEvent();
				}
			}
			catch(COMException exc) 
			{
				m_execDictation.HResultToComException(exc);
			}
			catch(Exception exc) 
			{
				m_execDictation.ExceptionHandler(exc);
			}

		}

		/// <summary>
		/// Starts the recording of opened Special Instruction file.
		/// </summary>
		public void Record() 
		{
			Trace.LogEnter("ExecSpecialInstruction", "Record");
			try 
			{
				if (m_execDictation.AppMode == enAppMode.Player)
				{
					throw new ExNotSupported("Recording a Special Instruction is not supported in Player mode");
				}
				if(m_sFileName == "")
					return;

				if (m_audioCtrl == null)
					CreateAudioControl();
                
				if (m_audioCtrl.State == SmXAudioState.smxNotInitialized )
				{
					// Opens the existing file or, if it is missing, creates it through New. If
					// that fails, the state stays uninitialized and the check below skips
					// recording.
					OpenInstructionFile(true);
				}

				if (m_audioCtrl.State != SmXAudioState.smxNotInitialized )
				{
					// Only a file without audio gets the format and, for encrypted dictations, the
					// password before the first recording; an existing recording keeps its format.
					if (m_audioCtrl.SoundLength == 0)
					{
						SetAudioFormat();

                        // write password to SI file if the DSS is encrypted
                        if (m_execDictation.IsDSSEncrypted && !string.IsNullOrEmpty(m_execDictation.PwdForSpecInstrPlayback))
                        {
                            m_audioCtrl.EncryptionPassword = m_execDictation.PwdForSpecInstrPlayback;
                        }
                    }

					// Recording starts at the end of the existing audio; for example, with a
					// length of 5000 the position is set to 5000 first.
					m_audioCtrl.SoundPosition = m_audioCtrl.SoundLength;
					m_audioCtrl.Record();
					m_execDictation.ActivateDeviceControl();
				}
			}
			catch(COMException exc) 
			{
				m_execDictation.HResultToComException(exc);
			}
			catch(Exception exc) 
			{
				m_execDictation.ExceptionHandler(exc);
			}
		}

		/// <summary>
		/// Starts the playback of the opened Special Instruction file.
		/// </summary>	
		public void Play() 
		{
			Trace.LogEnter("ExecSpecialInstruction", "Play");
			try 
			{
				if(m_sFileName == "")
					return;
				if (m_audioCtrl == null)
					CreateAudioControl();
				if (m_audioCtrl.State == SmXAudioState.smxNotInitialized )
				{
					// Passing false means a missing file is not created, so the state stays
					// uninitialized and nothing plays.
					OpenInstructionFile(false);
				}

				if (m_audioCtrl.State != SmXAudioState.smxNotInitialized )
				{
					// Playback always restarts from position 0.
					m_audioCtrl.SoundPosition = 0;
					m_audioCtrl.Play();
					m_execDictation.ActivateDeviceControl();
				}
			}
			catch(COMException exc) 
			{
				m_execDictation.HResultToComException(exc);
			}
			catch(Exception exc) 
			{
				m_execDictation.ExceptionHandler(exc);
			}
		}

		/// <summary>
		/// Playback From to Position
		/// </summary>
		/// <param name="From">From Position</param>
		/// <param name="To">To Position</param>
		public void 	PlayFromTo(int From, int To)
		{
			Trace.LogEnter("ExecSpecialInstruction", "PlayFromTo", "{0}, {1}", From, To);
			try 
			{
				// No empty name check here, but OpenInstructionFile returns at once for an empty
				// name, so nothing is opened or played.
				if (m_audioCtrl == null)
					CreateAudioControl();
				if (m_audioCtrl.State == SmXAudioState.smxNotInitialized )
				{
					OpenInstructionFile(false);
				}

				if (m_audioCtrl.State != SmXAudioState.smxNotInitialized )
				{
					m_audioCtrl.PlayFromTo(From, To);
				}
			}
			catch(COMException exc) 
			{
				m_execDictation.HResultToComException(exc);
			}
			catch(Exception exc) 
			{
				m_execDictation.ExceptionHandler(exc);
			}
		}
		/// <summary>
		/// Stops any operation with the opened recording / playback file.
		/// </summary>
		public void Stop() 
		{
			Trace.LogEnter("ExecSpecialInstruction", "Stop");
			try 
			{
				// Stop never creates the audio object; it acts only on a file that is already
				// open.
				if(m_sFileName == "")
					return;
				if (m_audioCtrl == null)
					return;
				if (m_audioCtrl.State != SmXAudioState.smxNotInitialized )
				{
					m_audioCtrl.Stop();
				}
			}
			catch(COMException exc)
			{
				m_execDictation.HResultToComException(exc);
			}
			catch(Exception exc) 
			{
				m_execDictation.ExceptionHandler(exc);
			}
		}

		#endregion

		#region events

		/// <summary>
		/// Only traces the call; the error is not passed on.
		/// </summary>
		private void m_audioCtrl_Error(SmXAudioError Error)
		{
			Trace.LogEnter("ExecSpecialInstruction", "m_audioCtrl_Error");
		}

		private void m_audioCtrl_Volume(int NewLevel)
		{
			Trace.LogEnter("ExecSpecialInstruction", "m_audioCtrl_Volume", "{0}", NewLevel);
			// Forwards the level to VolumeChanged subscribers.
			OnVolumeChangeEvent(NewLevel);
		}

		private void m_audioCtrl_State(SmXAudioState State)
		{
			Trace.LogEnter("ExecSpecialInstruction", "m_audioCtrl_State", "{0}", State);
			// Same translation as the State property, except that paused is also mapped to a
			// special instruction value here.
			AudioState iState = State.ToAudioState();
			switch ( State )
			{
				case SmXAudioState.smxNotInitialized :
					iState = AudioState.NoFileOpen;
					break;

				case SmXAudioState.smxPlaying :
					iState =  AudioState.PlaybackSpecialInstruction;
					break;
		
				case SmXAudioState.smxRecording:
					iState =  AudioState.RecordSpecialInstruction;
					break;
		
				case SmXAudioState.smxStopped:
					iState =  AudioState.StopSpecialInstruction;
					break;

				case SmXAudioState.smxPaused:
					iState =  AudioState.PauseSpecialInstruction;
					break;
			}
			// The translated state goes to the dictation as enAudioState and to AudioStateChanged
			// subscribers as AudioState.
			m_execDictation.OnStateEvent(iState.ToenAudioState()); 
			OnAudioStateChangeEvent(iState);
		}
		#endregion

		#region helper methods
		private void CreateAudioControl()
		{
			Trace.LogEnter("ExecSpecialInstruction", "CreateAudioControl");
			try 
			{
				// The guard makes repeated calls reuse the object, so Initialize and the event
				// hookup run once per object.
				if (m_audioCtrl == null)
				{
					m_audioCtrl = new SmAudioClass();
					m_audioCtrl.Initialize();
					SetAudioControlEvents();
				}
			}
			catch(COMException exc) 
			{
				m_execDictation.HResultToComException(exc);
			}
			catch(Exception exc) 
			{
				m_execDictation.ExceptionHandler(exc);
			}
		}

		private void CloseAudioControl()
		{
			Trace.LogEnter("ExecSpecialInstruction", "CloseAudioControl");
			try 
			{
				// Errors from Deinitialize are only traced. If it throws, the reference is kept
				// rather than cleared.
				if (m_audioCtrl != null)
				{					
					m_audioCtrl.Deinitialize();					
					m_audioCtrl = null;
				}
			}
			catch(COMException c)
			{
				Trace.Log(ConversionHelper.ComExceptionErrorString(c));
			}
			catch(Exception e)
			{
				Trace.Log("Exception in m_audioCtrl.Deinitialize(): " + e.Message);
			}
		}

		#endregion

		#region private methods
		/// <summary>
		/// Opens the Special Instruction file if the file have not been open already.
		/// </summary>
		private void OpenInstructionFile(bool bCreateFile)
		{
			Trace.LogEnter("ExecSpecialInstruction", "OpenInstructionFile", "{0}", bCreateFile);
			// An existing file is opened. A missing one is created only when bCreateFile is true;
			// otherwise the audio object stays uninitialized for the caller to check.
			if (m_sFileName == "")
				return;

			FileInfo fInfo = new FileInfo ( m_sFileName );
			
			if ( fInfo.Exists )
			{
				Open(m_sFileName);
			}
			else
			{
				if ( bCreateFile )
				{
					New(m_sFileName);
				}
			}
		}

		private void SetAudioFormat()
		{
			Trace.LogEnter("ExecSpecialInstruction", "SetAudioFormat");
			// Applies the format for the current file name.
			SetAudioFormat(m_sFileName);
		}


		#endregion

		#region ISpecialInstructionExtended Members

		/// <summary>
		/// The explicit interface members forward to the public ones; only State converts its
		/// value, from enAudioState to AudioState.
		/// </summary>
		string ISpecialInstructionExtended.FileName
		{
			get => FileName;
			set => FileName = value;
		}

		bool ISpecialInstructionExtended.FileModified
		{
			get => FileModified;
		}

		int ISpecialInstructionExtended.FileLength
		{
			get => FileLength;
		}

		int ISpecialInstructionExtended.FilePosition
		{
			get => FilePosition;
			set => FilePosition = value;
		}

		AudioState ISpecialInstructionExtended.State
		{
			get => State.ToAudioState();
		}

		void ISpecialInstructionExtended.New(string fileName)
		{
			New(fileName);
		}

		void ISpecialInstructionExtended.Open(string fileName)
		{
			Open(fileName);
		}

		void ISpecialInstructionExtended.Save()
		{
			Save();
		}

		void ISpecialInstructionExtended.Close()
		{
			Close();
		}

		void ISpecialInstructionExtended.Delete()
		{
			Delete();
		}

		void ISpecialInstructionExtended.Record()
		{
			Record();
		}

		void ISpecialInstructionExtended.Play()
		{
			Play();
		}

		void ISpecialInstructionExtended.PlayFromTo(int From, int To)
		{
			PlayFromTo(From, To);
		}

		void ISpecialInstructionExtended.Stop()
		{
			Stop();
		}

		#endregion
		#region Event Handling


		public event System.Action<AudioState> AudioStateChanged;
		public event System.Action<int> VolumeChanged;
		/// <summary>
		/// Receives the current file name, which may be empty.
		/// </summary>
		public event System.Action<String> SpecialInstructionFileExistenceChanged;


		/// <summary>
		/// Raises the AudioStateChanged event
		/// </summary>
		/// <param name="audioState">New Audio State</param>
		public void OnAudioStateChangeEvent(AudioState audioState)
		{
			Trace.LogEnter("ExecSpecialInstruction", "OnAudioStateChangeEvent", "{0}", audioState);
			// With no subscribers, raising the event does nothing.
			if (AudioStateChanged != null)
			{
				AudioStateChanged(audioState);
			}
		}


		/// <summary>
		/// Raises the VolumeChanged event
		/// </summary>
		/// <param name="volume">The new volume level</param>
		public void OnVolumeChangeEvent(int volume)
		{
			Trace.LogEnter("ExecSpecialInstruction", "OnVolumeChangeEvent", "{0}", volume);
			if (VolumeChanged != null)
			{
				VolumeChanged(volume);
			}
		}


		/// <summary>
		/// Raises the SpecialInstructionFileExistenceChanged event
		/// </summary>
		public void OnSpecialInstructionStateChangedEvent()
		{
			Trace.LogEnter("ExecSpecialInstruction", "OnSpecialInstructionStateChangedEvent");
			if (SpecialInstructionFileExistenceChanged != null)
			{
				// Passes m_sFileName as it is at the moment the event is raised.
				SpecialInstructionFileExistenceChanged(m_sFileName);
			}
		}


		#endregion
	}
}
