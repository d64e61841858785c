using System;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController.Exceptions
{
  /// <summary>
  /// Exception for signalisation if a property with a specific ID (number) was not found.
  /// </summary>
  [ComVisible(false)]
  public class ExPropertyNotFoundException : ArgumentException 
  {
      public string NotFoundPropertyIdentifier
      {
          get;
          protected set;
      }

      /// <summary>
      /// The identifier is kept both in the message text and in NotFoundPropertyIdentifier for
      /// callers that need it alone.
      /// </summary>
      public ExPropertyNotFoundException(string sIdentifier)
          : base(string.Format("Property ID {0} not found", sIdentifier))
      {
          NotFoundPropertyIdentifier = sIdentifier;
      }
  }
}
