/*
 * Exports the worklist settings of the author and transcriptionist roles as a readable listing:
 * plain XML, or CSV or HTML produced by an XSLT stylesheet embedded in the assembly. Each entry
 * point loads the settings and builds one settings panel per role, so that each setting ID can be
 * matched to its on-screen control. AddSettingsByRole then merges both roles into one DSSettings
 * dataset keyed by setting ID, always taking author before transcriptionist. For non-XML output,
 * CreateXsltFile copies the stylesheet to a temporary file, ConvertXmlWithXslt applies it to the
 * dataset, and the temporary stylesheet is deleted afterwards.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Reflection;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Worklist.Helpers.SettingsHelper;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Worklist.Helpers.SettingsHelper
{
    /// <summary>
    /// Every public entry point is static and builds its own dataset for each call.
    /// </summary>
    public sealed class SettingsPrinterHelper
    {
        #region SettingsPrinterHelper

        private static SettingsPrinterHelper m_instance;

        #endregion

        #region Constructor

        public SettingsPrinterHelper()
        {
        }

        #endregion

        #region CreateReadableFileFromSystemSettings

        /// <summary>
        /// Reads the same definition file once per role into one SysSettings, so that both role
        /// item arrays are filled. The output file's extension then picks the format in
        /// CreateReadableFileFromSettings.
        /// </summary>
        public static void CreateReadableFileFromSystemSettings(string systemDefFile, string outputFile)
        {
            SysSettings settings = new SysSettings();
            settings.initFromFile(systemDefFile, ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author);
            settings.initFromFile(systemDefFile, ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist);

            CreateReadableFileFromSettings(settings, outputFile);
        }

        #endregion

        #region CreateReadableFileFromUserSettings

        /// <summary>
        /// Create a readable settings file from user settings
        /// </summary>
        /// <param name="userSettingFiles">array of user settins files</param>
        /// <param name="outputFolder">folder for output file</param>
        /// <param name="outputFormat">type/format for output file</param>
        public static void CreateReadableFileFromUserSettings(string[] userSettingFiles, string outputFolder, SettingsOutputFormat outputFormat)
        {
            // The panels are initialised only from a role, not from file content, so one pair
            // serves every input file.
            DSSettings dsSettings = new DSSettings();

            SettingsPanel pnlAuthorSettings = new SettingsPanel();
            SettingsPanel pnlTranscriptionistSettings = new SettingsPanel();
            pnlAuthorSettings.InitForSettingsPrinter(ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author);
            pnlTranscriptionistSettings.InitForSettingsPrinter(ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist);

            //create dataset for each user settings file
            foreach (string file in userSettingFiles)
            {
                // One dataset is reused for all files, and clearing it here keeps rows of the
                // previous file out of this file's output.
                dsSettings.Clear();

                //load author settings from file
                UserSettings userSettings = new UserSettings(true, ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author, false, false, null);
                // The file is loaded once per role into separate UserSettings objects. The author
                // pass must run first so the transcriptionist pass finds existing rows and fills
                // the second value column.
                userSettings.initFromFile(file, false, false);
                //Read the settings values from settings controller and fill into the setting PK dataset
                AddSettingsByRole(userSettings, dsSettings, pnlAuthorSettings, ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author);

                //load transcriptionist settings from file
                UserSettings userSettings2 = new UserSettings(true, ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist, false, false, null);
                userSettings2.initFromFile(file, false, false);
                //Read the settings values from settings controller and fill into the setting PK dataset
                AddSettingsByRole(userSettings2, dsSettings, pnlTranscriptionistSettings, ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist);

                if (outputFormat != SettingsOutputFormat.Xml)
                {
                    string xsltFile = CreateXsltFile(outputFormat);
                    // The output name keeps the input file name and appends the format name, e.g.
                    // input "user1.xml" with Html gives "user1.xml.Html" in outputFolder.
                    ConvertXmlWithXslt(dsSettings, xsltFile, Path.Combine(outputFolder, Path.GetFileName(file)) + "." + outputFormat.ToString());
                    try
                    {
                        // A failed delete of the temporary stylesheet is swallowed, so an output
                        // that was already written still counts as done.
                        DirectoryHelper.deleteFile(xsltFile, 20, 50);
                    }
                    catch { }
                }
                else
                {
                    // XML output skips the transform entirely, e.g. "user1.xml" becomes
                    // "user1.xml.xml".
                    dsSettings.WriteXml(Path.Combine(outputFolder, Path.GetFileName(file)) + ".xml");
                }
            }
        }

        #endregion

        #region CreateReadableFileFromSettings

        /// <summary>
        /// Loads all settings of author and transcriptionist and lists them in a CSV(Comma seperated able), HTML or XML file
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="outputFile">output file, its extension selects the format</param>
        public static void CreateReadableFileFromSettings(SettingsBase settings, string outputFile)
        {
            DSSettings dsSettings = new DSSettings();

            // Each panel is disposed right after its role is added, because the dataset keeps only
            // the text and values read from the controls.
            using (SettingsPanel pnlAuthorSettings = new SettingsPanel())
            {
                pnlAuthorSettings.InitForSettingsPrinter(ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author);
                //Read the settings values from settings controller and fill into the setting PK dataset
                AddSettingsByRole(settings, dsSettings, pnlAuthorSettings, ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author);
            }

            using (SettingsPanel pnlTranscriptionistSettings = new SettingsPanel())
            {
                pnlTranscriptionistSettings.InitForSettingsPrinter(ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist);
                //Read the settings values from settings controller and fill into the setting PK dataset
                AddSettingsByRole(settings, dsSettings, pnlTranscriptionistSettings, ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist);
            }

            // Xml is the default, so only ".csv", ".htm" and ".html" (matched case-insensitively
            // after ToLower) lead to an XSLT transform.
            SettingsOutputFormat outputFormat = SettingsOutputFormat.Xml;
            string extension = Path.GetExtension(outputFile).ToLower();
            switch (extension)
            {
                case ".csv":
                    outputFormat = SettingsOutputFormat.Csv;
                    break;
                case ".htm":
                case ".html":
                    outputFormat = SettingsOutputFormat.Html;
                    break;
                case ".xml":
                    // An ".xml" target is written directly and leaves outputFormat at Xml, so no
                    // stylesheet is created.
                    dsSettings.WriteXml(outputFile);
                    break;
                default:
                    // Any other extension still produces dataset XML under an extra suffix, e.g.
                    // "settings.txt" becomes "settings.txt.xml".
                    dsSettings.WriteXml(outputFile + ".xml");
                    break;
            }

            if (outputFormat != SettingsOutputFormat.Xml)
            {
                string xsltFile = CreateXsltFile(outputFormat);
                ConvertXmlWithXslt(dsSettings, xsltFile, outputFile);
                try
                {
                    DirectoryHelper.deleteFile(xsltFile, 20, 50);
                }
                catch { }
            }
        }
        #endregion

        #region ConvertXmlWithXslt

        public static void ConvertXmlWithXslt(DSSettings dsSettings, string xsltFilePath, string outputFilePath)
        {
            // XmlDataDocument exposes the dataset's tables as an XML tree, so the stylesheet can
            // read the Setting and SettingGroup rows without a separate serialisation step.
            XmlDataDocument currDoc = new XmlDataDocument(dsSettings);
            XslCompiledTransform oXslTransform = new XslCompiledTransform();
            oXslTransform.Load(xsltFilePath);

            // The result is written as UTF-8, and the writer is closed after the transform to
            // flush the file.
            XmlTextWriter writer = new XmlTextWriter(outputFilePath, System.Text.Encoding.UTF8);
            oXslTransform.Transform(currDoc, null, writer);
            writer.Close();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Adds one row per setting item of the given role, or completes an existing row with the
        /// same ID. Its callers run it for author and then transcriptionist, so the author branch
        /// normally creates rows and the transcriptionist branch fills ValueTranscriptionist.
        /// </summary>
        private static void AddSettingsByRole(SettingsBase settings, DSSettings dsSettings, SettingsPanel pnlSettings, ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum role)
        {
            foreach (SettingItemBase settItem in settings.getItemArray((int)role))
            {
                //find the line in PK setting file
                Control ctrl = pnlSettings.GetControlBySettingID(settItem.ID);
                // A row for this ID exists only if an earlier pass over another role, into the
                // same dataset, added it.
                DSSettings.SettingRow existingRow = dsSettings.Setting.FindByID(settItem.ID.ID);
                // Settings without a control on the panel still get a row, labelled "NoControl".
                // For example, "&Save" becomes "Save".
                string ctrlText = ctrl == null ? "NoControl" : ctrl.Text.Replace("&", ""); //remove marker for shortcut in toolbar buttons

                if (existingRow != null)
                {
                    //the setting is already in the PK dataset - add the second role at the end of the row
                    if (role == ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author)
                    {
                        existingRow.ValueAuthor = GetSettItemValue(settItem, ctrl);
                    }
                    else if (role == ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist)
                    {
                        existingRow.ValueTranscriptionist = GetSettItemValue(settItem, ctrl);
                    }

                    // Text collects one line per role, e.g. "Role Author: Save" followed by a line
                    // "Role Transcriptionist: Save".
                    existingRow.Text = existingRow.Text + "\r\n" + string.Format("Role {0}: {1}", role.ToString(), ctrlText);
                }
                else
                {
                    DSSettings.SettingGroupRow group = null;

                    // The group is taken from the control's parent caption. Without a control,
                    // parent or caption, the row is added with no group.
                    if (ctrl != null && ctrl.Parent != null && !string.IsNullOrEmpty(ctrl.Parent.Text))
                    {
                        string groupName = ctrl.Parent.Text.Replace("&", "");
                        // Looking up by name first means settings under the same parent caption
                        // share one group row, which is created only on the first use of that
                        // name.
                        group = dsSettings.SettingGroup.FindFirstRowByName(groupName);
                        if (group == null)
                        {
                            group = dsSettings.SettingGroup.AddSettingGroupRow(null, groupName);
                        }
                    }

                    if (role == ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Author)
                    {
                        // Author values go in the fourth argument and transcriptionist values in
                        // the fifth, and the other column stays null until that role's pass.
                        dsSettings.Setting.AddSettingRow(settItem.ID.ID, group, string.Format("Role {0}: {1}", role.ToString(), ctrlText), GetSettItemValue(settItem, ctrl), null);
                    }
                    else if (role == ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Transcriptionist)
                    {
                        dsSettings.Setting.AddSettingRow(settItem.ID.ID, group, string.Format("Role {0}: {1}", role.ToString(), ctrlText), null, GetSettItemValue(settItem, ctrl));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the displayed value of a setting. Audio items are turned into their format text,
        /// and for all other items the raw Value string is returned whatever the control type.
        /// </summary>
        private static string GetSettItemValue(SettingItemBase settItem, Control control)
        {
            if (settItem is AudioSettingItem)
            {
                AudioSettingItem audItem = settItem as AudioSettingItem;
                // The format is resolved from the stored wave format structure. When it does not
                // resolve, the method falls back to the raw Value below.
                AudioFormat audFormat = AudioFormatHelper.getAudioFormat(audItem.WaveFormatEX);
                if (audFormat != null)
                {
                    // The sub-format depends on both the format ID and the sample rate. An empty
                    // result means only the main format name is shown.
                    string subFormatString = AudioFormatHelper.getAudioSubFormatString(audFormat.ID, audItem.WaveFormatEX.nSamplesPerSec);
                    if (subFormatString != "")
                    {
                        // Format name and sub-format appear on two lines of the same cell.
                        subFormatString = audFormat.Text + Environment.NewLine + subFormatString;
                        return subFormatString;
                    }
                    else
                    {
                        return audFormat.Text;
                    }
                }
                else
                {
                    return settItem.Value;
                }
            }
            else if (control is UICommon.Controls.FolderList.FolderListPanel)
            {
                return settItem.Value;
            }
            else if (control is HotKeyConf)
            {
                return settItem.Value;
            }
            else if (control is ProfileList)
            {
                return settItem.Value;
            }
            else if (control is UICommon.Controls.PriorityList.PriorityListPanel)
            {
                return settItem.Value;
            }
            else if (control is UICommon.Controls.Filtering.FilterListPanel)
            {
                return settItem.Value;
            }

            return settItem.Value;
        }

        /// <summary>
        /// Copies the embedded stylesheet for the given format to a temporary ".xslt" file and
        /// returns its path, or an empty string for Xml, a missing resource or any error.
        /// </summary>
        private static string CreateXsltFile(SettingsOutputFormat outputFormat)
        {
            if (outputFormat == SettingsOutputFormat.Xml)
                return string.Empty;

            // The temporary name only has its extension swapped, so a file with the ".xslt" name
            // may already exist there and is removed first.
            string tempFile = Path.ChangeExtension(Path.GetTempFileName(), ".xslt");
            if (DirectoryHelper.CommonFastFileExists(tempFile, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.FileExists))
            {
                try
                {
                    DirectoryHelper.deleteFile(tempFile, 20, 50);
                }
                catch
                {
                    return string.Empty;
                }
            }

            try
            {
                // The resource name uses the lowercased format name, e.g. Csv gives
                // "...Transformations.csv.xslt".
                string xsltResourceFileName = string.Format("ValdeZa.SpeechExec.Worklist.Helpers.SettingsHelper.Transformations.{0}.xslt", outputFormat.ToString().ToLower());

                Assembly.GetExecutingAssembly();
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(xsltResourceFileName);

                // A missing resource yields a null stream, and the method then falls through to
                // the empty-string result at the end.
                if (stream != null)
                {
                    using (StreamWriter writer = File.CreateText(tempFile))
                    {
                        System.IO.StreamReader sr = new StreamReader(stream);
                        writer.Write(sr.ReadToEnd());
                        writer.Flush();

                        sr.Close();
                        stream.Close();
                    }

                    return tempFile;
                }
            }
            catch
            {
                // Any read or write error gives an empty path instead of an exception.
                return string.Empty;
            }
            return string.Empty;
        }

        #endregion
    }
}
