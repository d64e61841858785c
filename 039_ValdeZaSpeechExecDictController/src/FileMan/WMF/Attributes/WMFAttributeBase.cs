using System;

namespace ValdeZa.SpeechExec.DictController.FileMan.WMF.Attributes
{
  /// <summary>
  /// WMFAttributeBase is base class for all the meta data attribues from WMF.
  /// </summary>
  internal abstract class WMFAttributeBase
  {
    /// <summary>
    /// Handle to attibute name.
    /// </summary>
    private String m_sAttribName;

    /// <summary>
    /// Handle to attibute value.
    /// </summary>
    protected byte[] m_arrAttribValue;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="sAttribName">Name of the attribute.</param>
    /// <param name="arrAttribValue">Value of the attribute.</param>
    internal WMFAttributeBase(String sAttribName, byte[] arrAttribValue)
      : this(sAttribName)
    {
      // The value array is not stored here; subclasses keep their own parsed copy of it.
      Trace.LogEnter("WMFAttributeBase", "WMFAttributeBase", "{0}", sAttribName);
    }

    // needed this version to obtain meta info from file
    protected WMFAttributeBase(String sAttribName)
    {
      Trace.LogEnter("WMFAttributeBase", "WMFAttributeBase", "{0}", sAttribName);
      m_sAttribName = sAttribName;
    }

    #region Member access functions
    /// <summary>
    /// Gets the name of the attribute.
    /// </summary>
    /// <value>Name of attribute.</value>
    virtual public String AttribName
    {
      get
      {
        return m_sAttribName;
      }
    }
    #endregion
  }
}
