/*
 * Implements the recorder's IErrorDisplayer by delegating to one SpeechExecDictation instance.
 * Display and event methods forward directly. The conversion and device-open handlers rely on the
 * dictation methods reporting their result by throwing an ExecBaseException. Each wrapper catches
 * that exception and returns it as a value, and it returns null when the call completes without
 * throwing. Exceptions of any other type are not caught and reach the caller.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Dictation.Features
{
	internal class ErrorDisplayer : SpExec.Recorder.UI.IErrorDisplayer
	{
		private SpeechExecDictation _dictation;

		internal ErrorDisplayer( SpeechExecDictation dictation )
		{
			Trace.LogEnter( nameof(ErrorDisplayer), nameof(ErrorDisplayer) );
			_dictation = dictation;
		}

		public void ShowErrorMessage( string errorMessage )
		{
			Trace.LogEnter( nameof(ErrorDisplayer), nameof(ShowErrorMessage), "{0}", errorMessage );

			_dictation.ShowErrorMessage( errorMessage );
		}

		public string ConvertExecBaseExceptionMessage( ExecBaseException ex )
		{
			Trace.LogEnter( nameof(ErrorDisplayer), nameof(ConvertExecBaseExceptionMessage) );

			return _dictation.ConvertExecBaseExceptionMessage( ex );
		}

		public void SendUIErrorEvent( ExecBaseException execBaseEx)
		{
			Trace.LogEnter( nameof(ErrorDisplayer), nameof(SendUIErrorEvent) );

			_dictation.SendUIErrorEvent( execBaseEx );
		}
	
		public ExecBaseException ConvertComExceptionToExecBaseException(COMException ex)
		{
			Trace.LogEnter( nameof(ErrorDisplayer), nameof(ConvertComExceptionToExecBaseException) );

			// HResultToComException signals the converted exception by throwing it; catching turns
			// the throw into a return value, so callers test for null instead of catching.
			try
			{
				_dictation.HResultToComException( ex );
			}
			catch(ExecBaseException execBaseEx)
			{
				return execBaseEx;
			}

			return null;
		}

		public ExecBaseException HandleDeviceOpenErrorDuringPlayback(COMException ex)
		{
			Trace.LogEnter( nameof(ErrorDisplayer), nameof(HandleDeviceOpenErrorDuringPlayback) );

			try
			{
				_dictation.HandleDeviceOpenErrorDuringPlayback( ex );
			}
			catch(ExecBaseException execBaseEx)
			{
				return execBaseEx;
			}

			return null;			
		}

		public ExecBaseException HandleDeviceOpenErrorDuringRecording(COMException ex)
		{
			Trace.LogEnter( nameof(ErrorDisplayer), nameof(HandleDeviceOpenErrorDuringRecording) );

			try
			{
				_dictation.HandleDeviceOpenErrorDuringRecording( ex );
			}
			catch(ExecBaseException execBaseEx)
			{
				return execBaseEx;
			}

			return null;
		}
	}
}
