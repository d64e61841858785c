using System;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
	/// <summary>
	/// Delivery failure that carries a numeric error code, a function name and an extra error text.
	/// Only the extra text and the message reach ToString.
	/// </summary>
	public class ExMAPIException : ExBaseDeliveryException
	{
    /// <summary>
    /// Create a new instance of the ExMAPIException class.
    /// </summary>
    public ExMAPIException()
      : base("MAPIException")
    {
      Trace.LogEnter("ExMAPIException", "ExMAPIException");
      // Init runs before any field is assigned. This gives every field a non-null or zero value.
      Init();
    }
    /// <summary>
    /// Create a new instance of the ExMAPIException class with a specified error number.
    /// </summary>
    /// <param name="iMAPIErrorCode">The error number that describes the fault.</param>
    public ExMAPIException(int iMAPIErrorCode)
      : base("MAPIException")
    {
      Trace.LogEnter("ExMAPIException", "ExMAPIException", "{0}", iMAPIErrorCode);
      Init();
      // Must follow Init, because Init would reset the code back to zero.
      m_iMAPIErrorCode = iMAPIErrorCode;
    }
    /// <summary>
    /// Create a new instance of the ExMAPIException class with a specified error number.
    /// </summary>
    /// <param name="iMAPIErrorCode">The error number that describes the fault.</param>
    /// <param name="message">The message that describes the error.</param>
    public ExMAPIException(int iMAPIErrorCode, string message)
      : base(message)
    {
      Trace.LogEnter("ExMAPIException", "ExMAPIException", "{0}, {1}", iMAPIErrorCode, message);
      Init();
      // The message replaces the literal default. MAPIErrorMsg still starts empty.
      m_iMAPIErrorCode = iMAPIErrorCode;
    }
    /// <summary>
    /// Create a new instance of the ExMAPIException class with a specified error number.
    /// </summary>
    /// <param name="iMAPIErrorCode">The error number that describes the fault.</param>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="sFunctionName">The MAPI function that failed.</param>
    public ExMAPIException(int iMAPIErrorCode, string message, string sFunctionName)
      : base(message)
    {
      Trace.LogEnter("ExMAPIException", "ExMAPIException", "{0}, {1}, {2}", iMAPIErrorCode, message, sFunctionName);
      Init();
      m_iMAPIErrorCode = iMAPIErrorCode;
      // A null function name is stored as empty text, so this constructor never leaves
      // MAPIFunction null. The setter can still assign null.
      m_sMAPIFunction  = sFunctionName ?? "";
    }

    /// <summary>
    /// Resets all fields. It is called first in every constructor, so any later assignment wins.
    /// </summary>
    private void Init()
    {
      Trace.LogEnter("ExMAPIException", "Init");
      m_iMAPIErrorCode = 0;
      // No constructor fills MAPIErrorMsg. Only its setter does.
      m_sMAPIErrorMsg  = "";
      m_sMAPIFunction  = "";
    }

		private int    m_iMAPIErrorCode;
    private string m_sMAPIErrorMsg;
    private string m_sMAPIFunction;

    public int MAPIErrorCode
    {
      get{ return m_iMAPIErrorCode; }
      set{ m_iMAPIErrorCode = value; }
    }

    public string MAPIErrorMsg
    {
      get{ return m_sMAPIErrorMsg; }
      set{ m_sMAPIErrorMsg = value; }
    }

    public string MAPIFunction
    {
      get{ return m_sMAPIFunction; }
      set{ m_sMAPIFunction = value; }
    }

    // MRI Launcher requires a specialized version of the ToString() method in order to
    // display the proper message and description. Refer to Exception Database.doc
    // for more information.
    public override string ToString()
    {
      // The code and function name are not included. With MAPIErrorMsg empty, the result starts
      // with a space: "" + " " + "MAPIException" gives " MAPIException". A null MAPIErrorMsg
      // concatenates as empty text.
      return MAPIErrorMsg + " " + base.Message;
    }

  }
}
