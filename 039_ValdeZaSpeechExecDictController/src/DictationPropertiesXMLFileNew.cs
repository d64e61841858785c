/*
 * Keeps dictation properties in an in-memory dictionary keyed by identifier and uses the typed
 * NewDataSet only briefly, to turn XML into entries when loading and entries back into XML when
 * saving. Loading, from a file or a byte array, goes through innerReadXMLFileOrCreateSchema, which
 * starts a new dictionary, runs the supplied reader, and falls back to an empty one on any error.
 * The base Initialize(string) overloads still choose between loading and an empty store, and their
 * virtual calls land in the overrides here. The indexer getter, ClearKnownProperties and the
 * writers all work on that dictionary, so an Initialize overload or CreateSchema must run before
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Linq;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.DictController.Data;

namespace ValdeZa.SpeechExec.DictController
{
    [ComVisible(false)]
    public class DictationPropertiesXMLFileNew : DictationPropertiesXMLFile
    {
        private const string CLASS_NAME = "DictationPropertiesXMLFileNew";
        /// <summary>
        /// Replaces the base DataSet as the store; identifiers compare with the default
        /// case-sensitive string comparer, and each maps to one value.
        /// </summary>
        private Dictionary<string, string> m_DictProps;

        #region property overrides

        public override string this[string sIdentifier]
        {
            get
            {
                if (m_DictProps == null)
                {
                    ExNotInitialized exInput = new ExNotInitialized("Dataset not available.");
                    Trace.LogError(exInput);
                    throw exInput;
                }

                // A null lookup result becomes an empty string, so the getter never returns null.
                return DictionaryExtension.GetValueIfExist(m_DictProps, sIdentifier) ?? "";
            }
            set
            {
                if (m_DictProps == null)
                {
                    CreateSchema();
                }

                // The dictionary indexer adds a new identifier or overwrites an existing one; a
                // null identifier throws ArgumentNullException.
                m_DictProps[sIdentifier] = value;
            }
        }

        public override bool IsDataSetValid
        {
            get
            {
                // Only checks that a dictionary exists; once innerReadXMLFileOrCreateSchema has
                // set one, the outcome of a load depends on whether the reader threw.
                return m_DictProps != null;
            }
        }

        #endregion property overrides

        #region constructor

        /// <summary>
        /// CTOR
        /// </summary>
        public DictationPropertiesXMLFileNew()
        {
            Trace.LogEnter(CLASS_NAME, "ctor");
            m_sXMLFileName = "";
            m_DictProps = null;
        }

        #endregion constructor

        #region public method overrides

        public override void Initialize(byte[] xmlFileContent)
        {
            Trace.LogEnterC("", CLASS_NAME, "Initialize");
            // The lambda is the reader step; any exception in it, as from a null or malformed
            // array, ends with an empty dictionary and IsXmlFileValid false.
            innerReadXMLFileOrCreateSchema(() => 
            {
                using (NewDataSet dataSet = new NewDataSet())
                {
                    using (var mstream = new MemoryStream(xmlFileContent))
                    {
                        // IgnoreSchema reads data only into the typed schema's tables, so elements
                        // that do not fit it are discarded rather than added as new tables.
                        dataSet.ReadXml(mstream, XmlReadMode.IgnoreSchema);
                    }
                    SetDictPropsDictionary(dataSet);
                }
            });
        }

        /// <summary>
        /// Replaces m_DictProps with a new dictionary built from the typed table, one entry per
        /// non-null row.
        /// </summary>
        private void SetDictPropsDictionary(NewDataSet dataSet)
        {
            Trace.LogEnterC("", CLASS_NAME, "SetDictPropsDictionary");
            try
            {
                // ToDictionary throws on a duplicate identifier. The catch logs and rethrows, so
                // m_DictProps keeps the empty dictionary created just before, and IsXmlFileValid
                // ends up false.
                m_DictProps =
                    dataSet.DictationProperties.Where(item => item != null)
                    .ToDictionary(row => row.PropertyIdentifier, row => row.PropertyValue);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }
        }

        internal override void ReadXMLFileOrCreateSchema()
        {
            Trace.LogEnterC("", CLASS_NAME, "ReadXMLFileOrCreateSchema");
            // ReadXMLFile is passed as the reader, so the file load gets the same reset and
            // fallback as the byte-array overload.
            innerReadXMLFileOrCreateSchema(ReadXMLFile);
        }

        private void innerReadXMLFileOrCreateSchema(Action readXmlFileContents)
        {
            Trace.LogEnterC("", CLASS_NAME, "innerReadXMLFileOrCreateSchema");

            // Old entries are cleared and a new dictionary is set before reading, so nothing from
            // an earlier load survives a failed one.
            if (m_DictProps != null)
            {
                m_DictProps.Clear();
            }

            m_DictProps = new Dictionary<string, string>();
            try
            {
                readXmlFileContents();
                if (!IsDataSetValid) // If DataSet structure doesn't looks like it should, create new structure
                {
                    IsXmlFileValid = false;
                    CreateSchema();
                }
                else
                {
                    IsXmlFileValid = true;
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                IsXmlFileValid = false;
                // The failure is logged and not rethrown; callers learn of it only through
                // IsXmlFileValid.
                CreateSchema();
            }
        }

        /// <summary>
        /// Retrieve the XML file from disk
        /// </summary>
        public override void ReadXMLFile()
        {
            Trace.LogEnterC("", CLASS_NAME, "ReadXMLFile");
            // Same schedule as the base read: delays of 50, 55, 60, 66 ms and onward, rethrowing
            // after the 21st failed attempt.
            int retryCount = 0, retryDelay = 50; // loop until we get a valid result
            // The typed DataSet lives only for this read and is disposed once its rows are copied
            // into the dictionary.
            using (NewDataSet m_DataSet = new NewDataSet())
            {
                while (true)
                {
                    try
                    {
                        m_DataSet.ReadXml(m_sXMLFileName, XmlReadMode.IgnoreSchema);
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Non-retryable errors skip the wait and go straight to the caller's
                        // catch.
                        if (!DirectoryHelper.isRetryableException(ex))
                        {
                            throw;
                        }
                        retryCount++;
                        Trace.LogError($"DictationPropertiesXMLFileNew.ReadXMLFile - {retryCount}. retry");
                        Thread.Sleep(retryDelay);
                        retryDelay = (int)(retryDelay * 1.1f); // increase sleep after each retry...
                        if (retryCount > 20)
                        {
                            Trace.LogError($"DictationPropertiesXMLFileNew.ReadXMLFile: file read failed after {retryCount} retries!");
                            throw;
                        }
                    }
                }
                // Conversion runs only after a successful read, since every failure path leaves
                // the loop by throwing.
                SetDictPropsDictionary(m_DataSet);
            }
        }

        public override void ClearKnownProperties(CommonDeclarations.PropertyConfigInfo[] arrDictPropsConfig)
        {
            Trace.LogEnterC($"{arrDictPropsConfig?.Length}", CLASS_NAME, "ClearKnownProperties");
            // Removing an identifier that is absent does nothing, so the list may name properties
            // the file never had.
            foreach (CommonDeclarations.PropertyConfigInfo prop in arrDictPropsConfig)
            {
                m_DictProps.Remove(prop.sIdentifier);
            }
        }

        public override string GetXmlFileContent()
        {
            Trace.LogEnterC("", CLASS_NAME, "GetXmlFileContent");
            // A new typed DataSet is filled from the dictionary on each call, so the output
            // reflects the current entries.
            using (var dataSet = new NewDataSet())
            {
                CreateDataTableFromDictPropsDictionary(dataSet.DictationProperties);
                using (var ms = new MemoryStream())
                {
                    dataSet.WriteXml(ms, XmlWriteMode.IgnoreSchema);
                    // Rewind so ReadToEnd starts at the first byte written.
                    ms.Position = 0;
                    return new StreamReader(ms).ReadToEnd();
                }
            }
        }

        public override void WriteXMLFile()
        {
            Trace.LogEnterC("", CLASS_NAME, "WriteXMLFile");
            // The snapshot is built before DirectoryHelper runs the write callback and is disposed
            // only after that call returns.
            using (var m_DataSet = new NewDataSet())
            {
                CreateDataTableFromDictPropsDictionary(m_DataSet.DictationProperties);
                DirectoryHelper.WriteXMLFile(m_sXMLFileName, () =>
                {
                    m_DataSet.WriteXml(m_sXMLFileName, System.Data.XmlWriteMode.IgnoreSchema);
                });
            }
        }

        private void CreateDataTableFromDictPropsDictionary(NewDataSet.DictationPropertiesDataTable dictPropsDSTable)
        {
            // Rows follow the dictionary's enumeration order; keys are unique, so the typed table
            // gets no duplicate identifiers.
            foreach (KeyValuePair<string, string> dictProp in m_DictProps)
            {
                NewDataSet.DictationPropertiesRow newRow = dictPropsDSTable.NewDictationPropertiesRow();
                newRow.PropertyIdentifier = dictProp.Key;
                newRow.PropertyValue = dictProp.Value;
                dictPropsDSTable.Rows.Add(newRow);
            }
        }

        protected override void CreateSchema()
        {
            Trace.LogEnterC("", CLASS_NAME, "CreateSchema");
            // Discards all entries; this is the fallback after a failed load and what the setter
            // uses before first use.
            m_DictProps = new Dictionary<string, string>();
        }

        #endregion public method overrides
    }
}
