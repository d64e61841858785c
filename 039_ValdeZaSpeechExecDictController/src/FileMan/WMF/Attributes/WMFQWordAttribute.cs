using System;

namespace ValdeZa.SpeechExec.DictController.FileMan.WMF.Attributes
{
  /// <summary>
  /// WMFQWordAttribute represents some "Quad(8 Bytes) word WMF meta data attribute".
  /// </summary>
  internal class WMFQWordAttribute : WMFAttributeBase
  {
    /// <summary>
    /// Handle to the attribute value.
    /// </summary>
    private long m_ValueAsLong;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="sAttribName">Name of the attribute.</param>
    /// <param name="arrAttribValue">Value of the attribute.</param>
    internal WMFQWordAttribute(String sAttribName, byte[] arrAttribValue) : base(sAttribName, arrAttribValue)
    {
      Trace.LogEnter("WMFQWordAttribute", "WMFQWordAttribute", "{0}", sAttribName);
      // Reads the first eight bytes in machine byte order; throws if the array has fewer than
      // eight bytes or is null.
      m_ValueAsLong = BitConverter.ToInt64(arrAttribValue, 0);
    }

    /// <summary>
    /// Builds an attribute from a value already converted, such as the duration in milliseconds.
    /// </summary>
    internal WMFQWordAttribute(String sAttribName, long lAttribValue)
      : base(sAttribName)
    {
      Trace.LogEnter("WMFQWordAttribute", "WMFQWordAttribute", "{0}", sAttribName);
      m_ValueAsLong = lAttribValue;
    }

    #region member access function
    public virtual Int64 ValueAsLong
    {
      get
      {
        return m_ValueAsLong;
      }
    }
    #endregion
  }
}
