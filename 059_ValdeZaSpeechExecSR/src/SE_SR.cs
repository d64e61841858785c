using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.ComponentModel;

using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec;

// PRODUCTION CODE - DO NOT DELETE OR RENAME
namespace ValdeZa.SpeechExec.SR
{
	/// <summary>
	/// Event arguments for the conversion of sound files into the format required by a recognizer.
	/// </summary>
	public class ConversionEventArg : CancelEventArgs
	{
		/// <summary> Reference to the recognizer engine, for which the conversion event is relevant</summary>
		protected IRecognizerEngine m_oRecognizer;

		/// <summary> Object modeling a conversion data</summary>
		public SConversionStruct[] m_oConversionDataList;

		/// <summary>Private constructor to assign default members </summary>
		/// <param name="a_oConversionDataList"> Object modeling a conversion data</param>
		private ConversionEventArg( SConversionStruct[] a_oConversionDataList )
		{
			// Only reached through the internal constructor, so every instance carries the
			// recognizer reference as well.
			m_oConversionDataList = a_oConversionDataList;
		}

		/// <summary> Constructor to assign default members and bind recognized engine and conversion data</summary>
		/// <param name="oRecognizerEngine">Recognizer engine</param>
		/// <param name="a_oConversionDataList"> Object modeling a conversion data</param>
		[ExcludeFromCodeCoverage]
		internal ConversionEventArg(IRecognizerEngine oRecognizerEngine, SConversionStruct[] a_oConversionDataList)
			: this( a_oConversionDataList )
		{
			Trace.LogEnter("ConversionEventArg", "ConversionEventArg");
			// Handlers get the engine through RecognizerEngine, for example to call
			// GetAcceptedFormat for each file.
			m_oRecognizer = oRecognizerEngine;        
		}

		/// <summary> Returns reference to the recognizer engine</summary>
		public IRecognizerEngine RecognizerEngine
		{
			get
			{
				return m_oRecognizer;
			}
		}
	}

	/// <summary>
	/// Event arguments passed when the recognition is done.
	/// </summary>
	public class RecognitionDoneEventArg
	{
		/// <summary> Data member containing all input and output info</summary>
		public SConversionStruct[] m_oConversionDataList;

		/// <summary>  Recognition status</summary>
		public RcgStatus m_eStatus;


		/// <summary>
		/// The array is stored by reference, so subscribers see the same entries the recognizer
		/// filled.
		/// </summary>
		public RecognitionDoneEventArg(SConversionStruct[] a_oConversionDataList, RcgStatus a_eStatus)
		{
			Trace.LogEnter("RecognitionDoneEventArg", "RecognitionDoneEventArg");

			m_oConversionDataList = a_oConversionDataList;

			m_eStatus = a_eStatus;
		}

	};



	/// <summary>
	/// Base class for the recognizer engines.
	/// </summary>
	public abstract class BaseRecognizer : IRecognizerEngine
	{
		/// <summary> Event to fire object parameter specific conversion events </summary> 
		public event Conversion_EventHandler Conversion;

		/// <summary> Event to fire object parameters specific recognition done event </summary>
		public event RecognitionDone_EventHandler RecognitionDone;

		/// <summary> Parent handle of the recognizer </summary>
		protected int m_hParent;

		/// <summary> Recognition status on calling Recognize, Error will be set from recognizers for specific cases </summary>
		protected RcgStatus m_eStatus;

		/// <summary> Internal data required for firing conversion event and Recognition done event</summary>
		protected SConversionStruct[] m_oConversionDataList;		
		
		/// <summary>
		/// Associate Recognizer parent and set recognition
		/// default status properties
		/// </summary>
		/// <param name="a_hParent">Parent handle</param>
		public BaseRecognizer(int a_hParent)
		{
			Trace.LogEnter("BaseRecognizer", "BaseRecognizer", "{0}", a_hParent);
			
			// Each recognizer starts at NoError. Only the failure paths in derived classes change
			// the status.
			m_eStatus = RcgStatus.NoError;
			m_hParent = a_hParent;
		}

		/// <summary>
		/// Interface method for clients to recognize generated sound files.
		/// This method Creates list of source files to recog and initializes
		/// engines specific conversion format members
		/// </summary>
		/// <param name="a_sUserName">User name</param>
		/// <param name="a_sSoundFileList">Source sound file list</param>
		public void Recognize(string a_sUserName, string[] a_sSoundFileList)
		{
			// A null file list throws on Length. An empty list produces an empty array, and no
			// jobs are queued.
			Trace.LogEnter("BaseRecognizer", "Recognize", "{0}", a_sUserName);
			
			// Fill conversion source filename members
			m_oConversionDataList = new SConversionStruct[a_sSoundFileList.Length];
			
			for( int i = 0; i < a_sSoundFileList.Length; i++ )
			{
				// Each entry starts with no converted name and channel 0. The conversion handler
				// and GetAcceptedFormat are expected to fill these before jobs are queued.
				m_oConversionDataList[i].m_sSourceFileName = a_sSoundFileList[i];
				m_oConversionDataList[i].m_sConvertedFileName = "";
				m_oConversionDataList[i].m_iInputChannel = 0;
			}

			// On success the derived class fires the done event itself (SMRecognizer does so after
			// queueing). Firing it here only on failure gives one done event per call on both
			// paths.
			if( !InitRecognition( a_sUserName ) )
			{
				FireRecognitionDoneEvent(); 
			}
		}

		/// <summary>
		/// Interface method implemented for each speech recognition engine.
		/// This method is called to get target format and input channel for
		/// the speech recognition engine.
		/// </summary>
		/// <param name="a_oSourceFormat">Source Format of the sound file</param>
		/// <param name="a_oTargetFormat">Target format required by the engine</param>
		/// <param name="a_oConversionData">Conversion structure to set engine specific param</param>
		public abstract void GetAcceptedFormat(WAVEFORMATEX a_oSourceFormat, out WAVEFORMATEX a_oTargetFormat, ref SConversionStruct a_oConversionData);


		/// <summary>
		/// Initializes the engine specific recognition for the given user.
		/// </summary>
		/// <param name="a_sUserName"></param>
		/// <returns></returns>
		protected abstract bool InitRecognition(string a_sUserName);

		protected void FireRecognitionDoneEvent()
		{ 
			Trace.LogEnter("BaseRecognizer", "FireRecognitionDoneEvent");

			// With no subscriber the final status and the file list are not reported anywhere.
			if( RecognitionDone != null )
			{
				RecognitionDoneEventArg args = new RecognitionDoneEventArg( m_oConversionDataList, m_eStatus );
				RecognitionDone( args );
			}
		}

		/// <summary>
		/// Fires Conversion Event and sets conversion data and output file names 
		/// </summary>
		/// <returns>returns false when cancelled</returns>
		protected bool FireConversion()
		{ 
			Trace.LogEnter("BaseRecognizer", "FireConversion");

			// Convert and set converted file name
			if( Conversion != null )
			{
				// The handler gets the recognizer's own array, not a copy, so file names and
				// channels it writes into the entries are what StartRecognition later reads.
				ConversionEventArg args = new ConversionEventArg(this, m_oConversionDataList);
				// Reset explicitly so that only a handler can request cancellation.
				args.Cancel = false;
				Conversion( ref args);
				if( args.Cancel )
				{
					return false;
				}
			}
			// With no handler the call counts as accepted, and the converted names stay empty.
			return true;
		}
		
	}
}
