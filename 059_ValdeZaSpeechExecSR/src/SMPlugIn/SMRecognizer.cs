using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

//PRODUCTION CODE - DO NOT DELETE OR RENAME
using ValdeZa.SpeechExec.Shared;
using SMXACTNLib;
using ValdeZa.SpeechExec.SR;
using ValdeZa.SpeechExec;

using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;

namespace ValdeZa.SpeechExec.SR.SMPlugIn
{
	/// <summary>
	/// Recognizer that queues converted sound files as recognition jobs.
	/// </summary>
	public class SMRecognizer : BaseRecognizer, IDisposable
	{
		/// <summary> Generic SmAction class engine control interface</summary>
		SmActionClass m_ISmEngineControl;

		/// <summary> Flag indicating whether the speaker has mobile input channel </summary>
		private bool m_bUserHasMobileChannel;

		/// <summary> Flag indicating whether the speaker has telephony input channel</summary>
		private bool m_bUserHasTelephoneChannel;


		#region Constructor
			/// <summary>
			/// Constructor for SMRecognizer class.
			/// </summary>
			/// <param name="a_hParent"> Parent handle to associate this recognizer with.
			/// </param>
			public SMRecognizer(int a_hParent) : base( a_hParent )
			{
				Trace.LogEnter("SMRecognizer", "SMRecognizer", "{0}", a_hParent);
				m_bUserHasMobileChannel = false;
				m_bUserHasTelephoneChannel = false;

				//Associate interface instances
				m_ISmEngineControl = new SmActionClass();
				m_ISmEngineControl.Initialize();
				// Set once here, so this job status applies to every job this instance queues.
				m_ISmEngineControl.JobStatus = (SmXJobStatus)1;
				m_ISmEngineControl.UseForCtxtAdapt = true;
				m_ISmEngineControl.UseForAtr = true;
		}
		#endregion

		/// <summary>
		/// Is intended to be overwritten in derived classes to determine if the recognition
		/// engine is intalled
		/// </summary>
		/// <returns>True if the engine is available, false otherwise</returns>
		public static bool IsAvailable()
		{
			Trace.LogEnter("SMRecognizer", "IsAvailable");

			return false;
		}

		/// <summary>
		/// Destroy interface
		/// </summary>
		public void Dispose()
		{
			Trace.LogEnter("SMRecognizer", "Dispose");
			
			m_ISmEngineControl.Deinitialize();
		}

		/// <summary>
		/// This method is to be called before the file needs to be converted to
		/// the accepted format by the sound recognition engine. The source format is passed in and
		/// the target format and input channel are calculated and returned.
		/// </summary>
		/// <param name="a_oSourceFormat"> Source format</param>
		/// <param name="a_oTargetFormat"> Target format, the format needed for the sound recognition engine</param>
		/// <param name="a_oConversionData">Conversion structure to set engine specific param</param>
		public override void GetAcceptedFormat(WAVEFORMATEX a_oSourceFormat, out WAVEFORMATEX a_oTargetFormat, ref SConversionStruct a_oConversionData)
		{
			Trace.LogEnter("SMRecognizer", "GetAcceptedFormat");

			// Telephony Audio data (CELP format tag)
			if(a_oSourceFormat.wFormatTag == 289 && a_oSourceFormat.nSamplesPerSec == 8000 && m_bUserHasTelephoneChannel)
			{
				// Target format required by the engine
				a_oTargetFormat = SupportedAudioFormats.CELP8kHzMono.WaveFormatEx;

				// Channel for telephone input
				a_oConversionData.m_iInputChannel = 100;
			}
			else
			{
				// Target format required by the engine
				a_oTargetFormat = SupportedAudioFormats.CELP16kHzMono.WaveFormatEx;
             
				//Mobile Channel
				if(m_bUserHasMobileChannel)
				{
					// Same value the dialog probed for the mobile channel.
					a_oConversionData.m_iInputChannel = 200;
				}
				else
				{
					// The else branch and Recognize both write 0, so a file keeps 0 unless the
					// mobile or telephone branch above applies.
					a_oConversionData.m_iInputChannel = 0;
				}
			}
		}




		/// <summary>
		/// Selects user and context if needed, converts the sound files and queues them for recognition
		/// </summary>
		/// <returns>false if user abort or on error, else true</returns>
		/// <param name="a_sUserName">User profile name</param>
		protected override bool InitRecognition(string a_sUserName)
		{
			Trace.LogEnter("SMRecognizer", "InitRecognition", "{0}", a_sUserName);

			bool bStatus = true;
			
			try 
			{
				// The dialog appears only while no author is set. Later calls on the same instance
				// reuse the author, context and channel flags from the first selection.
				if( m_ISmEngineControl.Author.Length == 0 )
				{
					m_bUserHasMobileChannel = false;
					m_bUserHasTelephoneChannel = false;

					FrmSMAdmin frmUserContextSelection = new FrmSMAdmin();

					try
					{
						// Presetting an unknown user may throw. That is ignored and the user picks
						// in the dialog.
						frmUserContextSelection.User = a_sUserName;
					}
					catch
					{}

					if (frmUserContextSelection.ShowDialog() == DialogResult.Cancel)
					{
						// Returning false makes BaseRecognizer.Recognize fire the done event with
						// this status.
						m_eStatus = RcgStatus.Cancelled;
						frmUserContextSelection.Dispose();
						return false;
					}
				

					m_ISmEngineControl.Author = frmUserContextSelection.User;
					m_ISmEngineControl.ConText = frmUserContextSelection.ConText;

					// The flags must be set before FireConversion, because the handler's calls to
					// GetAcceptedFormat read them to choose the format and channel.
					m_bUserHasMobileChannel = frmUserContextSelection.HasMobileChannel;
					m_bUserHasTelephoneChannel = frmUserContextSelection.HasTelephoneChannel;
					frmUserContextSelection.Dispose();
				}

                if (FireConversion())
                {
                    // Create Queue for all jobs then start speech processing
                    bStatus = StartRecognition();

                    if (bStatus)
                    {
                        // Fired only on success. On failure the false return lets the base class
                        // fire it, so the event is never raised twice.
                        FireRecognitionDoneEvent();
                    }
                }
                else
                {
                    m_eStatus = RcgStatus.Cancelled;
                    bStatus = false;
                }
			}
			catch( COMException )
			{
				// Any failure, including from the dialog or the conversion handler, ends as a
				// status and never propagates to the caller of Recognize.
				m_eStatus = RcgStatus.ComError;
				bStatus = false;
			}		
			catch 
			{
				m_eStatus = RcgStatus.OtherError;
				bStatus = false;
			}
			return bStatus;						
		}

		/// <summary>
		/// Start speech recognition process
		/// </summary>
		/// <returns>Returns true if speech recognition process is success</returns>
		private bool StartRecognition()
		{            
			Trace.LogEnter("SMRecognizer", "StartRecognition");

			bool bStatus = true;

			try
			{
				// Create job queue and start processing
				foreach( SConversionStruct conversion in m_oConversionDataList )
				{
					// Set Properties
					m_ISmEngineControl.InputChannel = (SmXInputChannel)conversion.m_iInputChannel;
					// foreach copies each struct, so the values read here are those present when
					// the loop reached the entry.
					m_ISmEngineControl.SpeechFile = conversion.m_sConvertedFileName;

					// Job names come from the converted file name without its extension, so two
					// files with the same base name map to the same job name.
					string sJobName = System.IO.Path.GetFileNameWithoutExtension(conversion.m_sConvertedFileName);

					try
					{
						m_ISmEngineControl.QueueJob(sJobName);
					}
					catch (COMException ex)
					{
						// Suppressing the exception if the job is already present in the queue instead of displaying the message again.
						if (ex.ErrorCode != (int)SMQueueJobErrorsEnum.SMAPI_ERR_JOB_IN_USE)
						{
							throw;
						}
					}
				}
			}
			catch( COMException )
			{
				// Jobs queued before the failure stay queued. Only the status reports the error.
				m_eStatus = RcgStatus.ComError;
				bStatus = false;
			}		
			catch 
			{
				m_eStatus = RcgStatus.OtherError;
				bStatus = false;
			}
			
			return bStatus;
		}
	}
}
