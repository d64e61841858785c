/*
 * Loads a dictation's properties from its XML properties file into typed property objects, and
 * writes them back. ReadPropertiesFromXML walks every property configuration from
 * m_DictPropConfig, builds the matching type from the stored text and adds it to
 * m_DictationProperties. For document properties it also gathers the linked file names and the
 * main document's extension. LinkedDocuments and MainDocumentExtension run this load on first
 * access. SavePropertiesToXML clears the known entries, rewrites each configured property from the
 * collection, an empty value or a factory default, and then writes the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController.PropTypes;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController.DictationTypes
{
  public abstract class NativeDictBase : Dictation
  {
    /// <summary>
    /// Used by both the load and the save path, and dereferenced there without a null check, so it
    /// must be set before either runs.
    /// </summary>
    protected DictationPropertiesXMLFile m_XMLFile;

    // Keep track of the file names from the system info sections 
    // so that we can find them later via the ISpeechExec interface.
    protected List<string> m_arrDocuments = null;
    /// <summary>
    /// Set by ReadPropertiesFromXML so the two lazy getters trigger at most one load. It becomes
    /// true before the config checks, so a load that throws is not started again by the getters.
    /// </summary>
    protected bool m_bLoadedPropertiesFromXML = false;
    protected string[] LinkedDocuments
    {
      get
      {
        if (m_bLoadedPropertiesFromXML == false)
        {
          ReadPropertiesFromXML(true);
        }

        // Until a document passes the check the list is null, so callers get an empty array rather
        // than null. ToArray returns a new array, so callers can't change the list.
        if (m_arrDocuments == null) return new string[0];

        return m_arrDocuments.ToArray();
      }
    }

    protected string m_MainDocumentExtension = "";
    /// <summary>
    /// Holds the extension, dot included, of the MainDocumentFileName value when that file passed
    /// the check, e.g. "dict1.dss" gives ".dss". Otherwise it stays empty.
    /// </summary>
    public string MainDocumentExtension
    {
      get
      {
        if (m_bLoadedPropertiesFromXML == false)
          ReadPropertiesFromXML(true);
        return m_MainDocumentExtension;
      }
    }

    /// <summary>
    /// bClearNotExistingAttachments controls the on-disk check for document entries. With true, a
    /// name whose file is missing, has a predefined extension or is executable is blanked and not
    /// listed. With false, every non-empty name is accepted as linked.
    /// </summary>
    protected void ReadPropertiesFromXML(bool bClearNotExistingAttachments)
    {
      Trace.LogEnter(null, "{0}", bClearNotExistingAttachments);

      // The XML file is read only once; later calls reuse the loaded data.
      if (m_XMLFile.IsXmlFileAlreadyLoaded == false)
      {
        m_XMLFile.ReadXMLFileOrCreateSchema();
      }
      m_bLoadedPropertiesFromXML = true;

      if (m_DictPropConfig == null)
      {
        var exNotInit = new ExNotInitialized("Dictation properties config. object not available.");
        Trace.LogError(exNotInit);
        throw exNotInit;
      }

      // Each configuration entry names one property and its basic type, plus an enumeration
      // identifier used by the ENUM, MULTIENUM and STRING cases.
      CommonDeclarations.PropertyConfigInfo[] confs = m_DictPropConfig.GetPropertyConfigurationInformationForAll();
      if (confs == null)
      {
        var exNotInit = new ExNotInitialized("No Dictation property config information available.");
        Trace.LogError(exNotInit);
        throw exNotInit;
      }

      foreach (CommonDeclarations.PropertyConfigInfo conf in confs)
      {
        // Get the value from file and check if the file is available
        // check if attachments are not there dont attach it protected dict;
        string textValueFromXML = m_XMLFile.IsDataSetValid ? m_XMLFile[conf.sIdentifier] : string.Empty;

        try
        {
          // BOOL, DATETIME, DATE, ENUM, FLOAT and INTEGER are skipped when the stored text is
          // empty, so they stay out of the collection. DIRECTORY, FILE, MULTIENUM, STRING and
          // DOCUMENT are added even with an empty value, which is what every property reads when
          // the data set is invalid.
          switch (conf.nType)
          {
            case Shared.enBasicTypes.UNKNOWN:
              {
                var exArgument = new ExArgument("Unknown type for Identifier: " + conf.sIdentifier);
                Trace.LogError(exArgument);
                throw exArgument;
              }

            case Shared.enBasicTypes.BOOL:
              {
                if (textValueFromXML != "")
                {
                  BoolType b = new BoolType(conf.sIdentifier, textValueFromXML);
                  m_DictationProperties.Add(b.Identifier, b);
                }
              }

              break;
            case Shared.enBasicTypes.DATETIME:
              {
                if (textValueFromXML != "")
                {
                  DateTimeType dateTimeType = new DateTimeType(conf.sIdentifier, textValueFromXML);
                  m_DictationProperties.Add(dateTimeType.Identifier, dateTimeType);
                }
              }

              break;
            case Shared.enBasicTypes.DATE:
              {
                if (textValueFromXML != "")
                {
                  DateType dateTimeType = new DateType(conf.sIdentifier, textValueFromXML);
                  m_DictationProperties.Add(dateTimeType.Identifier, dateTimeType);
                }
              }

              break;
            case Shared.enBasicTypes.DIRECTORY:
              {
                DirectoryType dirType = new DirectoryType(conf.sIdentifier, textValueFromXML);
                m_DictationProperties.Add(dirType.Identifier, dirType);
              }

              break;
            case Shared.enBasicTypes.ENUM:
              {
                if (textValueFromXML != "")
                {
                  EnumerationType enumType = new EnumerationType(conf.sEnumIdentifier, conf.sIdentifier, textValueFromXML);
                  m_DictationProperties.Add(enumType.Identifier, enumType);
                }
              }

              break;
            case Shared.enBasicTypes.FILE:
              {
                FileType fileType = new FileType(conf.sIdentifier, textValueFromXML);
                m_DictationProperties.Add(fileType.Identifier, fileType);
              }

              break;
            case Shared.enBasicTypes.FLOAT:
              {
                if (textValueFromXML != "")
                {
                  FloatType fFloatTye = new FloatType(conf.sIdentifier, textValueFromXML);
                  m_DictationProperties.Add(fFloatTye.Identifier, fFloatTye);
                }
              }

              break;
            case Shared.enBasicTypes.INTEGER:
              {
                if (textValueFromXML != "")
                {
                  IntegerType intType = new IntegerType(conf.sIdentifier, textValueFromXML);
                  m_DictationProperties.Add(intType.Identifier, intType);
                }
              }

              break;
            case Shared.enBasicTypes.MULTIENUM:
              {
                MultipleChoiceEnumType multiType = new MultipleChoiceEnumType(conf.sEnumIdentifier, conf.sIdentifier, textValueFromXML);
                m_DictationProperties.Add(multiType.Identifier, multiType);
              }

              break;
            case Shared.enBasicTypes.STRING:
              {
                // A simple-edit string gets no enumeration identifier; any other edit type passes
                // the configured one.
                StringType StringType = new StringType(
                  (conf.nStringSimpleEdit != Shared.enStringEditTypes.Simple ? conf.sEnumIdentifier : ""), conf.sIdentifier, textValueFromXML);

                m_DictationProperties.Add(StringType.Identifier, StringType);
              }

              break;
            case Shared.enBasicTypes.DOCUMENT:
              {
                DocumentType docType = new DocumentType(conf.sIdentifier, textValueFromXML);
                if (textValueFromXML != "")
                {
                  // The name is resolved against DirectoryName and lowercased only for the checks,
                  // while the list keeps the name as stored.
                  string sCheckFilePath = Path.Combine(DirectoryName, textValueFromXML).ToLower();
                  // Check if File Exists
                  //    Yes -> Add Attachment
                  //    No  -> Clear Attachment Name
                  //
                  if (!bClearNotExistingAttachments ||
                      (DirectoryHelper.CommonFastFileExists(sCheckFilePath, Common.Enums.FileExistsCheckMethod.GetAttributes) &&
                       !Common.Constants.ExtensionConstants.fileHasPredefinedExtension(sCheckFilePath) &&
                       !DirectoryHelper.isFileExecutable(sCheckFilePath)))
                  {
                    if (m_arrDocuments == null)
                    {
                      m_arrDocuments = new List<string>();
                    }

                    // Keeps each name once when several document properties point at the same
                    // file.
                    if (m_arrDocuments.Contains(textValueFromXML) == false && string.Empty != textValueFromXML)
                    {
                      m_arrDocuments.Add(textValueFromXML);
                    }

                    if (docType.Identifier == "MainDocumentFileName")
                    {
                      m_MainDocumentExtension = Path.GetExtension(docType.Value);
                    }
                  }
                  else
                  {
                    // A rejected file keeps its property in the collection, but with an empty
                    // value.
                    docType.Value = "";
                  }
                }

                m_DictationProperties.Add(docType.Identifier, docType);
              }

              break;
            default:
              {
                var exArgument = new ExArgument("Unknown type for Identifier: " + conf.sIdentifier);
                Trace.LogError(exArgument);
                throw exArgument;
              }
          }
        }
        catch (Exception)
        {
          // Any exception from building or adding one property, including the unknown-type
          // ExArgument above, is logged as a warning and the loop moves on. One bad entry
          // therefore doesn't stop the rest from loading.
          Trace.LogWarning("Error reading property: " + conf.sIdentifier);
        }
      }
    }

    /// <summary>
    /// saveMode decides what mandatory BOOL, FLOAT or INTEGER properties get.
    /// Save_SetMandatoryValueTypeEmpty always writes them empty, and
    /// Save_AllowMandatoryValueTypeEmpty writes them empty only when they are absent from the
    /// collection. Otherwise they get their collection value or, when absent, the factory default.
    /// </summary>
    protected void SavePropertiesToXML(enPropertySaveMode saveMode)
    {
      Trace.LogEnter();
      bool bNodeMandatory = false;

      CommonDeclarations.PropertyConfigInfo[] confs = m_DictPropConfig.GetPropertyConfigurationInformationForAll();

      // Clean all known properties before rewriting them. This is because they might have disappeared since the job has been loaded.
      // This will cause DataSet exceptions because the property configuration cannot be cloned into the job's XML structure schema
      // To prevent that, do not save them either - except if they're marked as mandatory.
      m_XMLFile.ClearKnownProperties( confs );

      // Example: an INTEGER with author input required is mandatory when the app runs as author;
      // run as transcriptionist, it is mandatory only if transcriptionist input is required too.
      // Other types are never mandatory here.
      foreach (CommonDeclarations.PropertyConfigInfo conf in confs)
      {
        // Check if the value is mandatory and the user must enter data before saving is possible.
        bNodeMandatory = (conf.nType == Shared.enBasicTypes.BOOL || conf.nType == Shared.enBasicTypes.FLOAT || conf.nType == Shared.enBasicTypes.INTEGER) &&
                          ((conf.bAuthorInputRequired && Common.SystemSettings.AppType.I.IsAuthor) ||
                          (conf.bTranscriptionistInputRequired && !Common.SystemSettings.AppType.I.IsAuthor));

        // if saving is triggerd and the source field is empty then node has to be updated
        if (saveMode == enPropertySaveMode.Save_SetMandatoryValueTypeEmpty && bNodeMandatory)
        {
          // Set the empty value to node
          m_XMLFile[conf.sIdentifier] = "";
        }
        else if (m_DictationProperties.Contains(conf.sIdentifier))
        {
          DictationPropertyType dt = (DictationPropertyType)m_DictationProperties[conf.sIdentifier];
          if (dt != null)
          {
            // Properties present on this dictation are written through their string form.
            m_XMLFile[conf.sIdentifier] = dt.ToString();
          }
        }
        else if (!conf.bIsDPM2Property)
        {
          // Reached only for non-DPM2 properties missing from the collection. DPM2 ones in that
          // case get nothing written after the clear.
          if (saveMode == enPropertySaveMode.Save_AllowMandatoryValueTypeEmpty && bNodeMandatory)
          {
            // Added to store mandatory property before dialog is opend 
            m_XMLFile[conf.sIdentifier] = "";
          }
          else
          {
            // Set to factory default value
            DictationPropertyType dt = Utilities.GetFactoryDefault(conf.sIdentifier, m_DictPropConfig);
            m_XMLFile[conf.sIdentifier] = dt.ToString();
          }
        }
      }//for all conf's

      // The rewritten data set is saved once, after every property has been set.
      m_XMLFile.WriteXMLFile();
    }


    public bool _bMandatoryValueType { get; set; }

  } // class NativeDictBase
} // namespace
