using System.Collections;

namespace ValdeZa.SpeechExec.DictController
{
  using ValdeZa.SpeechExec.Shared.Exceptions;
  using ValdeZa.SpeechExec.Common;

  /// <summary>
  /// Provides access to the dictation property configuration.
  /// </summary>
  internal class DictationPropertyConfig : IDictationPropertyConfiguration
  {
    private DictationPropertyConfiguration m_DictPropConfig;

    #region implementaion of IDictationPropertyConfiguration

    /// <summary>
    /// The wrapped configuration is kept as passed. Every method below except HasDictationProperty
    /// and the two file properties rejects a null one with ExNotInitialized.
    /// </summary>
    public DictationPropertyConfig(DictationPropertyConfiguration oDictPropConfig)
    {
      m_DictPropConfig = oDictPropConfig;
    }
    /// <summary>
    /// Initialize the dictations properties configuration. The associated file
    /// will be read automatically.
    /// 
    /// </summary>
    public void Initialize()
    {
      // This does nothing here; the wrapped configuration is built before it reaches this class.
      return;
    }

    /// <summary>
    /// This method checks of the given identifier exists.
    /// </summary>
    public bool HasDictationProperty(string identifier)
    {
      // This has no null check, so a null configuration fails here with a NullReferenceException
      // rather than ExNotInitialized.
      return (m_DictPropConfig.HasDictationProperty(identifier));
    }

    /// <summary>
    /// This method returns information about a given property.
    /// </summary>
    public void GetDictationPropertyInformation(string sIdentifier, ref IDictationPropertyInformation DictPropInfo)
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      try
      {
        CommonDeclarations.PropertyConfigInfo info = m_DictPropConfig.GetPropertyConfigurationInformation(sIdentifier);
        DictPropInfo = new DictationPropertyInformation(info, m_DictPropConfig);
      }
      catch (ExecBaseException ex)
      {
        // Exceptions of the product's own hierarchy pass through unchanged and unlogged. Only
        // other failures are wrapped in ExInternalError and logged.
        throw ex;
      }
      catch (System.Exception ex)
      {
        ExInternalError ex1 = new ExInternalError("GetDictationPropertyInformation has failed.", ex);
        Trace.LogError(ex1);
        throw ex1;
      }
    }

    /// <summary>
    /// This function is to retrieve information for all properties.
    /// </summary>
    public void GetDictationPropertyInformationForAll(ref IDictationPropertyInformation[] roInformation)
    {
        // Default by: throws exceptions when problems in creation of DictationProperyInformation occur.
        GetDictationPropertyInformationForAll(ref roInformation, false);
    }

      /// <summary>
      /// Same as interface function except last parameter to avoid exceptions when DictationPropertyInformation coud not be created
      /// </summary>
      /// <param name="roInformation"></param>
      /// <param name="bNoException"></param>
      public void GetDictationPropertyInformationForAll(ref IDictationPropertyInformation[] roInformation,
       bool bNoException)
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      CommonDeclarations.PropertyConfigInfo[] rsInformation = m_DictPropConfig.GetPropertyConfigurationInformationForAll();

        ArrayList rosPropInfo = new ArrayList();
        // The entries are converted one by one, so a single bad entry only drops itself when
        // bNoException is true.
        foreach (CommonDeclarations.PropertyConfigInfo propInfo in rsInformation)
        {
            try
            {
                DictationPropertyInformation dicPropInfo = new DictationPropertyInformation(propInfo, m_DictPropConfig);
                rosPropInfo.Add(dicPropInfo);
            }
            catch
            {
                // With bNoException false, the first failing entry rethrows its original exception
                // and no array is assigned. With it true, the result may be shorter than the
                // configuration list.
                if (bNoException == false)
                    throw;
            }
        }

        // ArrayList.ToArray with the interface type yields a typed array, so the cast succeeds. An
        // empty configuration gives an empty array, not null.
        roInformation = rosPropInfo.ToArray(typeof(IDictationPropertyInformation)) as IDictationPropertyInformation[];
    }

    /// <summary>
    /// This function leaves the configuration in a basic state. It is automatically called by the store and
    ///	the load method. When there was a load or save action, a call of this
    ///	method is necessary to release the properties in the configuration.
    /// </summary>
    public void DiscardDictationPropertyInformation()
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      m_DictPropConfig.DiscardDictationPropertyInformation();
    }

    /// <summary>
    /// With this function the client can enter a <c>PropertyConfigInfo</c>
    ///	into the configurations property list.
    /// </summary>
    public void AddPropertyInformation(IDictationPropertyInformation oDictPropInformation)
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      // The interface values are copied field by field into a new struct. Later changes to the
      // passed object do not reach the stored entry through this call.
      CommonDeclarations.PropertyConfigInfo PropInfo = new CommonDeclarations.PropertyConfigInfo();

      // from IDictationPropertyInformation to new struct
      PropInfo.sIdentifier = oDictPropInformation.PropertyIdentifier;
      PropInfo.sLabel = oDictPropInformation.DisplayName;
      PropInfo.nType = oDictPropInformation.Type;
      PropInfo.bAuthorInputRequired = oDictPropInformation.RequiredByAuthor;
      PropInfo.bTranscriptionistInputRequired = oDictPropInformation.RequiredByTranscriptionist;
      PropInfo.bEditableForAuthor = oDictPropInformation.EditableByAuthor;
      PropInfo.bEditableForTranscriptionist = oDictPropInformation.EditableByTranscriptionist;
      PropInfo.bCustomProperty = oDictPropInformation.CustomProperty;
      PropInfo.bDisplayedDirectly = oDictPropInformation.DisplayedDirectly;
      PropInfo.bIsDPM2Property = oDictPropInformation.DPM2Property;
      PropInfo.nStringSimpleEdit = oDictPropInformation.StringSimpleEdit;
      PropInfo.sEnumIdentifier = oDictPropInformation.EnumIdentifier;
      PropInfo.dfMin = oDictPropInformation.Min;
      PropInfo.dfMax = oDictPropInformation.Max;

      m_DictPropConfig.AddPropertyInformation(PropInfo);
    }

    /// <summary>
    /// With this function the client can ask the Dictation Properties configuration to 
    /// create a <c>DictationPropertyInformationItem</c> to be able to set properties
    ///	like <c>PropertyConfigInfo</c>. 
    /// </summary>
    public void CreateDictationPropertyInformationItem(ref IDictationPropertyInformation roInformation)
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }
      CommonDeclarations.PropertyConfigInfo oPropInfo = new CommonDeclarations.PropertyConfigInfo();
      // The default struct holds null and zero fields until the caller sets them. It is not added
      // to the configuration; AddPropertyInformation has to be called for that.
      DictationPropertyInformation oDicPropInfo = new DictationPropertyInformation(oPropInfo, m_DictPropConfig);

      roInformation = oDicPropInfo;
    }

    /// <summary>
    ///	This function leaves the enum property info configuration in a basic state. It is automatically called by the store and
    ///	the load method. When there was a load or save action, a call of this
    ///	method is necessary to release the enums in the configuration.
    /// </summary>
    public void DiscardEnumInformation()
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      m_DictPropConfig.DiscardEnumInformation();
    }

    /// <summary>
    /// This function is used to store a new complexe property to the configuration.
    /// </summary>
    public void AddEnumIdentifier(string sIdentifier, bool bIsMultiSelectEnum)
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      // An enum identifier is expected to exist before AddEnumItem refers to it by
      // sEnumIdentifier.
      m_DictPropConfig.AddEnumIdentifier(sIdentifier, bIsMultiSelectEnum);
    }

    /// <summary>
    /// function that appends an item with its value to an enum identifier
    /// </summary>
    public void AddEnumItem(string sEnumIdentifier, string sItem, int iValue)
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      // Items are appended in call order under the given enum identifier.
      m_DictPropConfig.AddEnumItem(sEnumIdentifier, sItem, iValue);
    }
    #region DPM2 Mapping Methods

    /// <summary>
    /// This function returns all current mappings
    /// </summary>
    public void GetCompleteDPM2MappingInfo(ref IDPM2MappingInfo[] roDPM2MappingTable)
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      CommonDeclarations.DPM2MappingInfo[] oAllMappings = m_DictPropConfig.GetCompleteDPM2MappingInfo();

      // A null list from the configuration becomes an empty array, so callers always get an array
      // they can iterate.
      if (oAllMappings == null)
      {
        ArrayList oEmptyArray = new ArrayList();
        roDPM2MappingTable = (IDPM2MappingInfo[])oEmptyArray.ToArray(typeof(IDPM2MappingInfo));
        return;
      }
      
      ArrayList rosPropInfo = new ArrayList();
      foreach (CommonDeclarations.DPM2MappingInfo item in oAllMappings)
      {
        // Each mapping is copied into a new DPM2MappingInfoImpl. Editing the returned objects does
        // not change the configuration; use AddDPM2Mapping or DiscardDPM2MappingInfo for that.
        DPM2MappingInfoImpl oItem = new DPM2MappingInfoImpl();

        oItem.sNonDPM2Property = item.sNonDPM2Indentifier;
        oItem.sMappedDPM2Property = item.sDPM2Indentifier;
        rosPropInfo.Add(oItem);
      }

      roDPM2MappingTable = rosPropInfo.ToArray(typeof(IDPM2MappingInfo)) as IDPM2MappingInfo[];       
    }
    
    /// <summary>
    ///	This function leaves the DPM2 mapping configuration in a basic state. It is automatically called by the store and
    ///	the load method. When there was a load or save action, a call of this
    ///	method is necessary to release the enums in the configuration.
    /// </summary>
    public void DiscardDPM2MappingInfo()
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      m_DictPropConfig.DiscardDPM2MappingInfo();
    }


    /// <summary>
    /// This function is used to add a new Mapping item
    /// to the current Mapping list. 
    /// </summary>
    public void AddDPM2Mapping(string sNonDPM2Property, string sMappedProperty)
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      // The non-DPM2 identifier comes first and the DPM2 target second, the same order
      // GetCompleteDPM2MappingInfo reports.
      m_DictPropConfig.AddDPM2Mapping(sNonDPM2Property, sMappedProperty);
    }

    #endregion

    public void SavePropertyConfiguration()
    {
      if (m_DictPropConfig == null)
      {
        ExNotInitialized ex = new ExNotInitialized("No dict. prop. config info has been set.");
        Trace.LogError(ex);
        throw ex;
      }

      // Properties, enums and mappings added through this class are written to the file only by
      // this call.
      m_DictPropConfig.SavePropertyConfiguration();
    }

    /// <summary>
    /// The full path of the property configuration file.
    /// </summary>
    public string DictationPropertyConfigurationFile
    {
      get
      {
        // This has no null check and throws NullReferenceException when the configuration is null.
        return m_DictPropConfig.PropConfigFileFullPath;
      }
    }

    /// <summary>
    /// The version of the property configuration file.
    /// </summary>
    public string DictationPropertyConfigurationFileVersion
    {
      get
      {
        return m_DictPropConfig.DictationPropertyConfigurationFileVersion;
      }
      set
      {
        // The version is set on the wrapped configuration. It reaches the file only with the next
        // SavePropertyConfiguration.
        m_DictPropConfig.DictationPropertyConfigurationFileVersion = value;
      }
    }
    #endregion
  }
}
