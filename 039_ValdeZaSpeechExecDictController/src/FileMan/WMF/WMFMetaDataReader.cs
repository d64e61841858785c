using System;

using ValdeZa.SpeechExec.DictController.FileMan.WMF.Attributes;

namespace ValdeZa.SpeechExec.DictController.FileMan.WMF
{
  /// <summary>
  /// WMFMetaDataReader gives a wrapper around functions retrieving meta data from WMF.
  /// </summary>
  internal class WMFMetaDataReader
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    internal WMFMetaDataReader() : base()
    {
      Trace.LogEnter("WMFMetaDataReader", "WMFMetaDataReader");
    }

    #region member access functions
    /// <summary>
    /// Returns the file duration in milliseconds
    /// </summary>
    /// <param name="sFileName">Name of the file.</param>
    /// <returns>
    /// Duration attribute of the file in milliseconds. If the file duration could
    /// not be found, null will be returned.
    /// </returns>
    internal WMFQWordAttribute GetDurationAttribute(String sFileName)
    {
      Trace.LogEnter("WMFMetaDataReader", "GetDurationAttribute", "{0}", sFileName);
      WMFQWordAttribute attrDuration = GetWMFAttributeByName(sFileName, "Duration") as WMFQWordAttribute;
      // Null here means the file could not be opened or has no Duration attribute; callers get
      // null instead of an exception.
      if (attrDuration != null)  // conversion missing due to wrong unit system in WMFSDK 12.0
      {
        // The SDK reports Duration in 100-nanosecond units; dividing by 10000 gives milliseconds,
        // so 600000000 becomes 60000 (one minute).
        attrDuration = new WMFQWordAttribute(attrDuration.AttribName, attrDuration.ValueAsLong / 10000);
      }
      return attrDuration;
    }
    #endregion

    #region private helper methods
    /// <summary>
    /// Finds the WMF meta data attribute with the given name in the given file.
    /// </summary>
    /// <param name="sFileName">Name of the file.</param>
    /// <param name="sAttrName">Name of the attribute.</param>
    /// <returns>The attribute with the given name.</returns>
    private WMFAttributeBase GetWMFAttributeByName(String sFileName, String sAttrName)
    {
      Trace.LogEnter("WMFMetaDataReader", "GetWMFAttributeByName", "{0}, {1}", sFileName, sAttrName);
      // Every failure, including a missing file or a value shorter than eight bytes, is turned
      // into a null result.
      try
      {
        byte[] arrAttrValue = null;
        arrAttrValue = GetAttributeValueByName(sFileName, sAttrName);
        // Every attribute is wrapped as an eight-byte value, whatever type the header reports, so
        // this only suits QWORD attributes such as Duration.
        if (arrAttrValue != null) return new WMFQWordAttribute(sAttrName, arrAttrValue);
      }
      catch
      { // silently catch exception. Don't log since this will happen very often for "not existing files".
      }
      return null;
    }

    /// <summary>
    /// Gets the attribute value of the atribute with the given name in the given file.
    /// </summary>
    /// <param name="sFileName">Name of the file.</param>
    /// <param name="sAttrName">Name of the attribute.</param>
    /// <returns></returns>
    private byte[] GetAttributeValueByName(String sFileName, String sAttrName)
    {
      Trace.LogEnter("WMFMetaDataReader", "GetAttributeValueByName", "{0}, {1}", sFileName, sAttrName);
      IWMMetadataEditor metadataEditorInterface = null;
      byte[] arrAttr = null;
      try
      {
        // Stream number 0 asks for file-level attributes, not those of a single stream.
        ushort uStreamNum = 0;
        WMT_ATTR_DATATYPE dataType;
        ushort uValueLength = 0;

        WMFSDKFunctions.WMCreateEditor(out metadataEditorInterface);
        metadataEditorInterface.Open(sFileName);
        IWMHeaderInfo3 pHeaderInfo = (IWMHeaderInfo3)metadataEditorInterface;
        // The first call passes a null buffer so the SDK only reports the needed length in
        // uValueLength.
        pHeaderInfo.GetAttributeByName(ref uStreamNum, sAttrName, out dataType, arrAttr, ref uValueLength);
        arrAttr = new byte[uValueLength];
        // The second call fills the buffer sized from the first call; the two calls must stay in
        // this order.
        pHeaderInfo.GetAttributeByName(ref uStreamNum, sAttrName, out dataType, arrAttr, ref uValueLength);
        return arrAttr;
      }
      finally
      {
        // The editor is null when creation failed; Close is only tried on one that exists.
        if(metadataEditorInterface != null)
        {
          try
          {
            // A failure while closing is swallowed so it cannot hide the real exception or the
            // result.
            metadataEditorInterface.Close();
          }
          catch
          {
          }
        }
      }
    }
    #endregion
  }
}
