using ValdeZa.SpeechExec.Recognition.Helpers;
using SpeechExec.Recognition.Common.Enums;
using System;

namespace ValdeZa.SpeechExec.Recognition
{
  /// <summary>
  /// This exception should be used by recognition service only to indicate various exception status happened during recognition
  /// </summary>
  public sealed class RecognitionRejectException : RecognitionBaseException
  {
    /// <summary>
    /// Gets the RejectionCode
    /// </summary>
    public RejectionCode RejectionCode;

    /// <summary>
    /// Constructor for RecognitionRejectException
    /// </summary>
    /// <param name="message">Error message text</param>
    /// <param name="rejectionCode">Rejection code of type RejectionCode.</param>
    /// <param name="innerException">Inner exception</param>
    /// <param name="formatParams">Optional parameters for string.Format</param>
    public RecognitionRejectException( string message, RejectionCode rejectionCode, Exception innerException, params object[] formatParams ) 
      : base(message, RejectionHelper.GetReasonString(rejectionCode, formatParams), innerException)
    {
      // The localized reason has already been built in the base constructor call, before this
      // field is assigned. It uses the culture in effect when the exception is created. The
      // constructors without format arguments pass a null array, so any placeholders in that text
      // stay unformatted.
      this.RejectionCode = rejectionCode;
    }

    /// <summary>
    /// Constructor for RecognitionRejectException
    /// </summary>
    /// <param name="message">Error message text</param>
    /// <param name="errorCode">Rejection code of type RejectionCode.</param>
    /// <param name="innerException">Inner exception</param>
    public RecognitionRejectException( string message, RejectionCode errorCode, Exception innerException ) : this( message, errorCode, innerException, null )
    {
    }

    /// <summary>
    /// Constructor for RecognitionRejectException
    /// </summary>
    /// <param name="message">Error message text</param>
    /// <param name="errorCode">Rejection code of type RejectionCode.</param>
    public RecognitionRejectException( string message, RejectionCode errorCode ) : this( message, errorCode, null )
    {
    }

    /// <summary>
    /// Gets the RejectionInformation
    /// </summary>
    public string RejectionInformation => LocalizedMessage;
  }
}
