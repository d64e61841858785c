namespace ValdeZa.SpeechExec.DictController
{
  using System.Windows;

  using ValdeZa.SpeechExec.Shared.Exceptions;

  using ValdeZa.SpeechExec.DictController;


  ///	<summary>
  /// Holds a mapping from a non-DPM2 property to a DPM2 property.
  /// </summary>
  internal class DPM2MappingInfoImpl : IDPM2MappingInfo
  {
    private string m_sNonDPM2Property;
    private string m_sMappedDPM2Property;

    /// <summary>
    /// Both identifiers start as empty strings, so a mapping read before it is filled never returns
    /// null.
    /// </summary>
    public DPM2MappingInfoImpl()
    {
      m_sNonDPM2Property = "";
      m_sMappedDPM2Property = "";
    }

    /// <summary>
    /// The identifier of the non-DPM2 property.
    /// </summary>
    public string sNonDPM2Property
    {
      get
      {
        return m_sNonDPM2Property;
      }
      set
      {
        // The value is stored as given, with no check for null or for an existing property of that
        // name.
        m_sNonDPM2Property = value;
      }
    }

    /// <summary>
    /// The identifier of the DPM2 property the non-DPM2 property is mapped to.
    /// </summary>
    public string sMappedDPM2Property
    {
      get
      {
        return m_sMappedDPM2Property;
      }
      set
      {
        m_sMappedDPM2Property = value;
      }
    }
  }
}
