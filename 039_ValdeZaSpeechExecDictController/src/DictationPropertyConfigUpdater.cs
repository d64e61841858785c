using System;
using System.Data;
using System.IO;
using System.Collections.Specialized;

#region GALNENIA.SpeechExec specific
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Core;
#endregion

namespace ValdeZa.SpeechExec.DictController
{


    /// <summary>
    /// Merges the user's dictation property configuration with the embedded per-language default.
    /// Fields and lists the default defines are refreshed from it, user-only fields and lists are
    /// carried over, and the IDs added from the default are reported.
    /// </summary>
    public class DictationPropertyConfigUpdater
    {
        public DictationPropertyConfigUpdater()
        {
        }

        /// <summary>
        /// Update dictation properties configuration file without exception. 
        /// </summary>
        /// <param name="sConfigurationFile">Configuration file name</param>
        /// <param name="sLanguageCode">Language code</param>
        public virtual void UpdateWithoutException(string sConfigurationFile, string sLanguageCode)
        {
            Trace.LogEnter("DictationPropertyConfigUpdater", "UpdateWithoutException", "{0}, {1}", sConfigurationFile, sLanguageCode);

            try
            {
                StringCollection collAddedPropIDs = null;
                StringCollection collAddedEnumIDs = null;
                // The call goes through the object factory rather than this instance, so any
                // registered substitute does the work. Every failure is swallowed and the added-ID
                // lists are discarded.
                ObjectFactory.GetInstance<DictationPropertyConfigUpdater>(false).Update(sConfigurationFile, sLanguageCode, out collAddedPropIDs, out collAddedEnumIDs);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Update dictation properties configuration file. 
        /// </summary>
        /// <param name="sConfigurationFile">Configuration file name</param>
        /// <param name="sLanguageCode">Language code</param>
        /// <param name="collAddedPropIDs">Added dictation property IDs</param>
        /// <param name="collAddedEnumIDs">Added dictation enum IDs</param>
        public void Update(string sConfigurationFile, string sLanguageCode, out StringCollection collAddedPropIDs, out StringCollection collAddedEnumIDs)
        {
            Trace.LogEnter("DictationPropertyConfigUpdater", "Update", "{0}, {1}", sConfigurationFile, sLanguageCode);
            collAddedPropIDs = new StringCollection();
            collAddedEnumIDs = new StringCollection();

            // Load reads the configuration file twice: once as the current data and once as an
            // emptied, writable target. Both objects point at the same file path.
            DictPropConfigBatchForUpdate dictPropConfigBatchFUpdate = Load(sConfigurationFile, sLanguageCode);

            DictPropConfigBatchForUpdateWithAddedFields dictPropConfigWithAddedFieldBatch = UpdatePropertyInfo(
                dictPropConfigBatchFUpdate.BaseConfiguration, 
                dictPropConfigBatchFUpdate.Configuration, 
                dictPropConfigBatchFUpdate.NewConfiguration, 
                dictPropConfigBatchFUpdate.BaseProperties, 
                dictPropConfigBatchFUpdate.Properties);

            // The out lists are replaced by the merge result's collections, so the empty ones
            // created above only matter if the merge throws.
            collAddedPropIDs = dictPropConfigWithAddedFieldBatch.AddedPropertyIDs;
            collAddedEnumIDs = dictPropConfigWithAddedFieldBatch.AddedEnumIDs;

            IDictationPropertyConfiguration dictPropConfigBase = dictPropConfigWithAddedFieldBatch.DictationPropertyConfigurationBatch.BaseConfiguration;
            IDictationPropertyConfiguration dictPropConfigNew = dictPropConfigWithAddedFieldBatch.DictationPropertyConfigurationBatch.NewConfiguration;

            // Save writes to the new configuration's file, which is the user's own path, so the
            // user's file is overwritten in place.
            Save(dictPropConfigBase, dictPropConfigNew);

            // The base configuration was loaded from a temporary copy, and Load's finally already
            // tried to delete it. This is a second attempt at that deletion, not a removal of the
            // user's file.
            if (DirectoryHelper.CommonFastFileExists(dictPropConfigBase.DictationPropertyConfigurationFile))
            {
                DirectoryHelper.deleteFileSafe(dictPropConfigBase.DictationPropertyConfigurationFile);
            }
            
        }

        /// <summary>
        /// Get new dictation properties. 
        /// </summary>
        /// <param name="sConfigurationFile">Configuration file name</param>
        /// <param name="sLanguageCode">Language code</param> 
        public StringCollection GetNewDictationProperties(string sConfigurationFile, string sLanguageCode)
        {
            Trace.LogEnter("DictationPropertyConfigUpdater", "GetNewDictationProperties", "{0}, {1}", sConfigurationFile, sLanguageCode);

            // Runs the same merge as Update but never saves, so this only reports what an update
            // would add. The new configuration object is still built in memory.
            DictPropConfigBatchForUpdate dictPropConfigBatchFUpdate = Load(sConfigurationFile, sLanguageCode);

            DictPropConfigBatchForUpdateWithAddedFields dictPropConfigWithAddedFieldBatch = UpdatePropertyInfo(
                dictPropConfigBatchFUpdate.BaseConfiguration,
                dictPropConfigBatchFUpdate.Configuration,
                dictPropConfigBatchFUpdate.NewConfiguration,
                dictPropConfigBatchFUpdate.BaseProperties,
                dictPropConfigBatchFUpdate.Properties);

            // Each ID is followed by ", ", so the logged text ends with a trailing separator. For
            // example, "A, B, ".
            string sAddedPropIDs = "The following dictation properties have been added: ";
            foreach(string sName in dictPropConfigWithAddedFieldBatch.AddedPropertyIDs)
            {
                sAddedPropIDs += sName + ", ";
            }
            Trace.Log(sAddedPropIDs);

            string sAddedEnumIDs = "The following dictation enum IDs have been added: ";
            foreach (string sName in dictPropConfigWithAddedFieldBatch.AddedEnumIDs)
            {
                sAddedEnumIDs += sName + ", ";
            }
            Trace.Log(sAddedEnumIDs);

            return dictPropConfigWithAddedFieldBatch.AddedPropertyIDs;
        }


        /// <summary>
        /// Load the base, current and new dictation property configurations. 
        /// </summary>
        /// <param name="sConfigurationFile">Configuration file name</param>
        /// <param name="sLanguageCode">Language code</param> 
        protected DictPropConfigBatchForUpdate Load(string sConfigurationFile, string sLanguageCode)
        {
            Trace.LogEnter("DictationPropertyConfigUpdater", "Load", "{0}, {1}", sConfigurationFile, sLanguageCode);

            // Three separate controls are used because each Initialize binds one configuration:
            // the default, the current file, and the emptied target.
            DictationPropertyControl dictationPropertyControl = new DictationPropertyControl();
            IDictationPropertyConfiguration dictPropConfigBase = null;
            IDictationPropertyInformation[] arrDictPropInformationBase = null;

            string sTempBasePropConfigFile = GetTempBasePropConfigFile(sLanguageCode);
            if (sTempBasePropConfigFile == "")
            {
                // If the requested language has no embedded default, English is used instead. If
                // English is missing too, the path stays "" and Initialize receives an empty path.
                sTempBasePropConfigFile = GetTempBasePropConfigFile("en");	//no localized file found, so grab the english one
            }

            try
            {
                dictationPropertyControl.Initialize(sTempBasePropConfigFile);
                dictationPropertyControl.GetDictationPropertyConfiguration(ref dictPropConfigBase);
                dictPropConfigBase.GetDictationPropertyInformationForAll(ref arrDictPropInformationBase);

                DictationPropertyControl dictationPropertyControl_1 = new DictationPropertyControl();
                IDictationPropertyConfiguration dictPropConfig = null;
                IDictationPropertyInformation[] arrDictPropInformation = null;

                // Read the old dictation property configuration information
                dictationPropertyControl_1.Initialize(sConfigurationFile, false);
                dictationPropertyControl_1.GetDictationPropertyConfiguration(ref dictPropConfig);

                // ditch the natural order of the props so we can preserve the user's sort order for this part of the update process
                dictPropConfig.GetDictationPropertyInformationForAll(ref arrDictPropInformation, true);

                DictationPropertyControl dictationPropertyControl_2 = new DictationPropertyControl();
                IDictationPropertyConfiguration dictPropConfigNew = null;

                // Read the new empty dictation property configuration information
                dictationPropertyControl_2.Initialize(sConfigurationFile, false);
                dictationPropertyControl_2.GetDictationPropertyConfiguration(ref dictPropConfigNew);

                // force activation of the writable new cfg
                dictPropConfigNew.DiscardDictationPropertyInformation();

                DictPropConfigBatchForUpdate dictPropConfigBatchForUpdate = new DictPropConfigBatchForUpdate()
                {
                    BaseConfiguration = dictPropConfigBase,
                    Configuration = dictPropConfig,
                    NewConfiguration = dictPropConfigNew,
                    BaseProperties = arrDictPropInformationBase,
                    Properties = arrDictPropInformation
                };

                return dictPropConfigBatchForUpdate;
            }
            finally
            {
                // The temporary default copy is removed even if loading throws. The returned
                // configuration objects are still used after this point, so they must not need the
                // file.
                ObjectFactory.GetInstance<Core.IO.CoreIOOperation>(false).TryDeleteFile(sTempBasePropConfigFile);
            }
        }

        /// <summary>
        /// Save dictation properties configuration to an XML file.
        /// </summary>
        protected void Save(IDictationPropertyConfiguration dictPropConfigBase,
                                IDictationPropertyConfiguration dictPropConfigNew)
        {
            Trace.LogEnter("DictationPropertyConfigUpdater", "Save");

            // The read-only flag is cleared so the save can write. The returned flag records
            // whether it was set, so it can be restored afterwards.
            bool isManuallyUpdatableWithReadonlyFileAttrib = 
                        DirectoryHelper.clearReadOnlyFileAttribute(dictPropConfigNew.DictationPropertyConfigurationFile);

            try
            {
                // The baseline version trumps any pre-existing version.
                //
                dictPropConfigNew.DictationPropertyConfigurationFileVersion =
                                dictPropConfigBase.DictationPropertyConfigurationFileVersion;
            }
            catch
            {
            }

            // Save the new dictation property configuration...
            //
            dictPropConfigNew.SavePropertyConfiguration();

            FileAttributes new_file_atrb;
            // The configuration file was originally read-only...
            if (isManuallyUpdatableWithReadonlyFileAttrib && 
                    !DirectoryHelper.isFileReadOnly(dictPropConfigNew.DictationPropertyConfigurationFile,
                                                        out new_file_atrb))
            {
                // so re-instantiate all file-attributes, but also the ReadOnly one. 
                new_file_atrb |= FileAttributes.ReadOnly;

                try
                {
                    DirectoryHelper.setFileAttributes(
                                        dictPropConfigNew.DictationPropertyConfigurationFile, new_file_atrb);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Update dictation properties information (Enums and Standard property fields)
        /// </summary>
        protected DictPropConfigBatchForUpdateWithAddedFields UpdatePropertyInfo(IDictationPropertyConfiguration dictPropConfigBase,
                                                                                        IDictationPropertyConfiguration dictPropConfig,
                                                                                        IDictationPropertyConfiguration dictPropConfigNew,
                                                                                        IDictationPropertyInformation[] baseDictProperties,
                                                                                        IDictationPropertyInformation[] dictProperties)
        {
            // The properties of the default configuration are written first, in the default's
            // order. Then come current properties the default does not know. The target therefore
            // ends up with the defaults' order followed by the user's custom fields.
            StringCollection collAddedPropIDs = new StringCollection();
            StringCollection collAddedEnumIDs = new StringCollection();

            // Update the standard dictation property fields if the fields are found in the base configuration
            foreach (IDictationPropertyInformation baseProp in baseDictProperties)
            {
                IDictationPropertyInformation currProp = null;
                try
                {
                    // Copy current property if exist
                    dictPropConfig.GetDictationPropertyInformation(baseProp.PropertyIdentifier, ref currProp);
                    // The custom flag always comes from the default, even when the user's copy of
                    // the field is kept.
                    currProp.CustomProperty = baseProp.CustomProperty;

                    // Update enum properties
                    if (currProp.EnumIdentifier != "")
                    {
                        // Create enum identifier (if needed)
                        try
                        {
                            // The enum identifier is created on the target, but not reported as
                            // added. Only the finally block records added enum IDs.
                            dictPropConfigNew.AddEnumIdentifier(currProp.EnumIdentifier, baseProp.Type == Shared.enBasicTypes.INTEGER);
                        }
                        catch (Shared.Exceptions.ExArgument)
                        {
                            // enum already exist
                        }

                        // Update the list of enum values and translations
                        if (baseProp.EnumValues != null)
                        {
                            bool bAllow = false;

                            // The user's work type list must not be overwritten. Default items are
                            // merged only when the target's Worktype property has no values.
                            if (baseProp.EnumIdentifier == "TWorkTypes")
                            {
                                // Allow the update of the work type enum only if the enum type has no elements in the default configuration.

                                IDictationPropertyInformation dictPropInfo = null;

                                // The target was emptied in Load, so this lookup depends on the
                                // Worktype entry already being added earlier in this loop.
                                // Otherwise it throws ExArgument into the outer catch, and
                                // Worktype would be reported as added.
                                dictPropConfigNew.GetDictationPropertyInformation("Worktype", ref dictPropInfo);

                                // A configuration file should have elements for the WorkType enum type at initial setup.
                                if (dictPropInfo.EnumValues.Length == 0)
                                    bAllow = true;
                            }
                            else
                                bAllow = true;


                            if (bAllow)
                            {
                                foreach (IEnumDescription enumValue in baseProp.EnumValues)
                                {
                                    try
                                    {
                                        // Duplicate or rejected items are skipped one at a time,
                                        // so one bad item does not stop the rest.
                                        dictPropConfigNew.AddEnumItem(currProp.EnumIdentifier, enumValue.Identifier, enumValue.Value);
                                    }
                                    catch
                                    {
                                        // Error in enum add handled in dictpropcontrol
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Shared.Exceptions.ExArgument)
                {
                    // The property is new for this user, so the default entry is added unchanged.
                    currProp = baseProp;
                    collAddedPropIDs.Add(baseProp.PropertyIdentifier);
                }
                finally
                {
                    // read/write the standard property into the new dictation configuration 
                    // NB! Not for the Worktype property.
                    if (baseProp.EnumIdentifier != "" && baseProp.PropertyIdentifier != "Worktype")
                    {
                        // static configs might add capability while remaining backcompat
                        currProp.StringSimpleEdit = baseProp.StringSimpleEdit;
                        currProp.EnumIdentifier = baseProp.EnumIdentifier;
                        currProp.EnumValues = baseProp.EnumValues;

                        // re-create the missing enum along with requisite Items (if needed)
                        try
                        {
                            dictPropConfigNew.AddEnumIdentifier(baseProp.EnumIdentifier, baseProp.Type == Shared.enBasicTypes.INTEGER);
                            // An enum ID is reported as added only when creating it succeeds. If
                            // it already exists, the item loop is skipped as well, because
                            // AddEnumIdentifier throws first.
                            collAddedEnumIDs.Add(baseProp.EnumIdentifier);

                            foreach (IEnumDescription enumValue in baseProp.EnumValues)
                            {
                                dictPropConfigNew.AddEnumItem(baseProp.EnumIdentifier, enumValue.Identifier, enumValue.Value);
                            }
                        }
                        catch (Shared.Exceptions.ExArgument)
                        {
                            // enum already exists
                        }
                    }

                    // add the property info into our outbound cfg
                    dictPropConfigNew.AddPropertyInformation(currProp);
                }
            } // foreach (IDictationPropertyInformation baseProp in baseDictProperties)

            // copy the custom properties that are not in the base configuration
            foreach (IDictationPropertyInformation dictProp in dictProperties)
            {
                IDictationPropertyInformation baseProp = null;

                try
                {
                    // Only properties the default does not define reach the catch and are copied.
                    // Properties found in the default were already handled in the first loop.
                    dictPropConfigBase.GetDictationPropertyInformation(dictProp.PropertyIdentifier, ref baseProp);
                }
                catch (Shared.Exceptions.ExArgument)
                {
                    // Copy current property

                    baseProp = dictProp;

                    // Update enum properties

                    if (dictProp.EnumIdentifier != "")
                    {
                        // static configs might add capability while remaining backcompat
                        baseProp.StringSimpleEdit = dictProp.StringSimpleEdit;
                        baseProp.EnumIdentifier = dictProp.EnumIdentifier;
                        baseProp.EnumValues = dictProp.EnumValues;

                        // Create enum identifier (if needed)
                        try
                        {
                            // If the user's enum identifier already exists, its items are not
                            // added again.
                            dictPropConfigNew.AddEnumIdentifier(dictProp.EnumIdentifier, dictProp.Type == Shared.enBasicTypes.INTEGER);

                            // Update the list of enum values and translations
                            foreach (IEnumDescription enumValue in dictProp.EnumValues)
                            {
                                dictPropConfigNew.AddEnumItem(dictProp.EnumIdentifier, enumValue.Identifier, enumValue.Value);
                            }
                        }
                        catch (Shared.Exceptions.ExArgument)
                        {
                            // enum already exist (sometimes the case)
                        }
                    }

                    // add the property info into our outbound cfg
                    dictPropConfigNew.AddPropertyInformation(baseProp);
                }

            } // foreach (IDictationPropertyInformation dictProp in dictProperties)

            // The property arrays are not filled in here. Only the three configurations and the
            // added-ID lists are passed on.
            DictPropConfigBatchForUpdateWithAddedFields dictPropConfigWithAddedFieldBatch = new DictPropConfigBatchForUpdateWithAddedFields()
            {
                DictationPropertyConfigurationBatch = new DictPropConfigBatchForUpdate()
                {
                    BaseConfiguration = dictPropConfigBase,
                    Configuration = dictPropConfig,
                    NewConfiguration = dictPropConfigNew
                },

                AddedPropertyIDs = collAddedPropIDs,
                AddedEnumIDs = collAddedEnumIDs
            };

            return dictPropConfigWithAddedFieldBatch;
        }

        /// <summary>
        /// Write the embedded default dictpropconfig.xml for the specified language code.
        /// </summary>
        /// <param name="sLanguageCode">The specified language code.</param>
        /// <param name="sDictPropConfigFile">The new path to export.</param>
        /// <returns>True if the exported file is present when the function terminates. Otherwise false.</returns>
        /// <remarks>
        /// Overwrites an existing file at the given path.
        /// </remarks>
        public bool CreateDefaultPropConfigFile(string sLanguageCode, string sDictPropConfigFile)
        {
            Trace.LogEnter("DictationPropertyConfigUpdater", "CreateDefaultPropConfigFile", "{0}, {1}", sLanguageCode, sDictPropConfigFile);

            // The existing file is deleted first. If the delete fails, the method returns false
            // and the old file stays.
            if (DirectoryHelper.CommonFastFileExists(sDictPropConfigFile))
            {
                try
                {
                    DirectoryHelper.deleteFile(sDictPropConfigFile);
                }
                catch
                {
                    return false;
                }
            }

            try
            {
                // Create the correct resource file string using the desired language code,
                // eg ValdeZa.SpeechExec.DictController.DictPropConfigUpdater.en.GALNENIA.SpeechExec.DictationPropConfiguration.xml
                string sCurrentlyNeeded_defaultML_DictPropConfigFile =
                    string.Format("ValdeZa.SpeechExec.DictController.DictPropConfigUpdater.{0}.GALNENIA.SpeechExec.DictationPropConfiguration.xml", sLanguageCode);

                // Fetch all the avaialble resource file names that are compiled into this viewer.
                string[] manifestResourceNames = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames();

                bool bFound = false;
                // Dump the matching resource file if possible. If not, then default to US English.
                foreach (string resourceFile in manifestResourceNames)
                {
                    // Resource names are compared case-insensitively, because embedded names keep
                    // their build-time casing.
                    if (resourceFile.ToLower() == sCurrentlyNeeded_defaultML_DictPropConfigFile.ToLower())
                    {
                        bFound = true;

                        // If the write fails, a partial file may be left behind while the catch
                        // returns false.
                        using (StreamWriter objWriter = System.IO.File.CreateText(sDictPropConfigFile))
                        {
                            Stream objZipStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceFile);
                            StreamReader objReader = new StreamReader(objZipStream);

                            objWriter.Write(objReader.ReadToEnd());
                            objWriter.Flush();

                            objReader.Close();
                            objZipStream.Close();

                            break; //no need for further searching
                        }
                    }
                }

                if (!bFound)
                {
                    // default the embedded en match
                    sCurrentlyNeeded_defaultML_DictPropConfigFile =
                        string.Format("ValdeZa.SpeechExec.DictController.DictPropConfigUpdater.en.GALNENIA.SpeechExec.DictationPropConfiguration.xml", sLanguageCode);

                    foreach (string resourceFile in manifestResourceNames)
                    {
                        if (resourceFile.ToLower() == sCurrentlyNeeded_defaultML_DictPropConfigFile.ToLower())
                        {
                            bFound = true;

                            using (StreamWriter objWriter = System.IO.File.CreateText(sDictPropConfigFile))
                            {
                                Stream objZipStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceFile);
                                StreamReader objReader = new StreamReader(objZipStream);

                                objWriter.Write(objReader.ReadToEnd());
                                objWriter.Flush();

                                objReader.Close();
                                objZipStream.Close();

                                break; //no need for further searching
                            }
                        }
                    }
                }
                return bFound;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Create a copy of the embedded dictpropconfig.xml in temp dir 
        /// </summary>
        /// <returns>Path to the xml file name (including the path)</returns>
        private string GetTempBasePropConfigFile(string sLanguageCode)
        {
            Trace.LogEnter("DictationPropertyConfigUpdater", "GetTempBasePropConfigFile", "{0}", sLanguageCode);

            // The temporary file name is taken before the lookup. When no resource matches, "" is
            // returned, and it is the caller's job to handle that file name.
            string sTempDictPropConfigFile = DirectoryHelper.getTemporaryFileNameWithPath();

            // Create the correct resource file string using the desired language code,
            // eg ValdeZa.SpeechExec.DictController.DictPropConfigUpdater.en.GALNENIA.SpeechExec.DictationPropConfiguration.xml
            string sCurrentlyNeeded_defaultML_DictPropConfigFile = 
                string.Format("ValdeZa.SpeechExec.DictController.DictPropConfigUpdater.{0}.GALNENIA.SpeechExec.DictationPropConfiguration.xml", sLanguageCode);

            // Fetch all the avaialble resource file names that are compiled into this viewer.
            string[] manifestResourceNames = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames();

            bool bFound = false;
            // Dump the matching resource file if possible.
            foreach (string resourceFile in manifestResourceNames)
            {
                // There is no break, so if several resources match case-insensitively, the last
                // one overwrites the file.
                if (resourceFile.ToLower() == sCurrentlyNeeded_defaultML_DictPropConfigFile.ToLower())
                {
                    bFound = true;

                    using (StreamWriter objWriter = System.IO.File.CreateText(sTempDictPropConfigFile))
                    {
                        Stream objZipStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceFile);
                        StreamReader objReader = new StreamReader(objZipStream);

                        objWriter.Write(objReader.ReadToEnd());
                        objWriter.Flush();

                        objReader.Close();
                        objZipStream.Close();
                    }            
                }
            }

            if (!bFound)
            { 
                return "";
            }
            
            return sTempDictPropConfigFile;
        }

        /// <summary>
        /// Get the dictationpropertyconfiguration languages that are supported by the SpeechExec application
        /// </summary>
        /// <returns>
        /// DataTable object with all the available translations in the default supported set of speechexec cfg files.
        /// </returns>
        public static DataTable GetDictPropConfigLanguages()
        {
            Trace.LogEnter("DictationPropertyConfigUpdater", "GetDictPropConfigLanguages");

            DataTable dictPropCfgTable = new DataTable();

            // Create columns
            DataColumn dictPropCfgColumn = new DataColumn("Text", typeof(string));
            dictPropCfgTable.Columns.Add(dictPropCfgColumn);
            dictPropCfgColumn = new DataColumn("Value", typeof(string));
            dictPropCfgTable.Columns.Add(dictPropCfgColumn);

            // Find the correct resource file string using the desired language code,
            // eg "ValdeZa.SpeechExec.DictController.DictPropConfigUpdater.en.GALNENIA.SpeechExec.DictationPropConfiguration.xml"
            // Fetch all the avaialble resource file names that are compiled into this viewer.
            string[] manifestResourceNames = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames();

            // parse for languages from each of the identifier strings
            foreach (string resourceFile in manifestResourceNames)
            {
                try
                {
                    // Create new entry
                    DataRow dr = dictPropCfgTable.NewRow();
                    /// NB case insensitive XML file naming conventions guarded for throughout.
                    /// 
                    // clean as much stuff out that's possible to normalize and contain the xml language code
                    string sLanguageCode = resourceFile.ToLower().Replace(".GALNENIA.SpeechExec.DictationPropConfiguration.xml".ToLower(), "");
                    sLanguageCode = sLanguageCode.Replace("ValdeZa.SpeechExec.DictController.DictPropConfigUpdater.".ToLower(), "");

                    // Resources whose remaining name is not a valid culture throw here and are
                    // skipped. An empty remainder would give the invariant culture.
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(sLanguageCode);

                    dr["Text"] = ci.NativeName;
                    dr["Value"] = sLanguageCode;

                    dictPropCfgTable.Rows.Add(dr);
                }
                catch
                {
                    // resource names that do not contain a valid language code are skipped
                }
            }

            return dictPropCfgTable;
        }

        /// <summary>
        /// Get a value indicating whether or not the passed in version string is older
        /// compared to system loaded dictpropconfig.xml metadata in DictationPropertyConfiguration.
        /// </summary>
        public static bool IsOlderVersion(string version)
        {
            Trace.LogEnter("DictationPropertyConfigUpdater", "IsOlderVersion", "{0}", version);

            DictationPropertyControl dictationPropertyControl = new DictationPropertyControl();
            IDictationPropertyConfiguration dictPropConfigBase = null;

            DictationPropertyConfigUpdater dictPropConfigUpdater = new DictationPropertyConfigUpdater();

            // Versions are always compared against the English default, whatever language the file
            // uses.
            string sTempBasePropConfigFile = dictPropConfigUpdater.GetTempBasePropConfigFile("en");

            try
            {
                dictationPropertyControl.Initialize(sTempBasePropConfigFile);
                dictationPropertyControl.GetDictationPropertyConfiguration(ref dictPropConfigBase);
                IDictationPropertyInformation[] arrDictPropInformationBase = null;
                dictPropConfigBase.GetDictationPropertyInformationForAll(ref arrDictPropInformationBase);

                string sDictPropConfigCfgVersion = dictPropConfigBase.DictationPropertyConfigurationFileVersion;

                float versionAsFloat;

                // en-US parsing with only AllowDecimalPoint means "1.5" parses, but "1,5", a
                // leading sign, or text with spaces fails. For example, "1.2" against a default of
                // "1.3" returns true.
                bool convertableResult = float.TryParse(version, System.Globalization.NumberStyles.AllowDecimalPoint,
                                                                System.Globalization.CultureInfo.CreateSpecificCulture("en-US"), 
                                                                out versionAsFloat);
                if (convertableResult)
                {
                    float sDictPropConfigCfgVersionAsFloat;
                    bool isConvertableMetaDataVersionFromDictPropConfig = float.TryParse(sDictPropConfigCfgVersion, System.Globalization.NumberStyles.AllowDecimalPoint,
                                                                        System.Globalization.CultureInfo.CreateSpecificCulture("en-US"),
                                                                        out sDictPropConfigCfgVersionAsFloat);
                    if (isConvertableMetaDataVersionFromDictPropConfig)
                    {
                        return versionAsFloat < sDictPropConfigCfgVersionAsFloat;
                    }
                    else
                    {
                        // If the default's own version cannot be parsed, nothing is considered
                        // older.
                        return false;
                    }
                }
                else
                {
                    // A version that cannot be parsed, including null or empty, counts as older,
                    // so it triggers an update.
                    return true;
                }
            }
            finally
            {
                ObjectFactory.GetInstance<Core.IO.CoreIOOperation>(false).TryDeleteFile(sTempBasePropConfigFile);
            }
        }
    }
}
