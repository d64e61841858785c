/*
 * Keeps one instance, built by initialize. Its constructor fills AllowedDictPropIDs with fixed
 * IDs, ten list column IDs, and the custom properties of string, integer or date type.
 * renameByDictProps reads three settings, builds the name with buildName, and finds an unused path
 * through freeName and isTaken before moving the file. Every exception is caught and handed back
 * in the FileOperationResult, so callers never see it thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// "Rename the dictation by its properties" (DICT_RENAME_NEW_DICT_FILENAME_USING_DICT_PROPS): on finishing, a
    /// dictation gets the name made of the chosen properties' values (DICT_RENAME_NEW_DICT_FILENAME_DICT_PROP_IDS,
    /// in that order) joined by the separator (DICT_RENAME_NEW_DICT_FILENAME_SEPARATOR). The settings dialog offers the
    /// properties that make a name.
    /// </summary>
    internal sealed class RenameByDictPropsHelper : DictPropSelectorHelperBase
    {
        private static RenameByDictPropsHelper m_I;

        private RenameByDictPropsHelper()
        {
            determineAllowedProperties();
        }

        internal static RenameByDictPropsHelper I => m_I;

        internal static void initialize()
        {
            // The constructor reads the custom property list at this point, so calling initialize
            // again picks up custom properties added since.
            deinitialize();
            m_I = new RenameByDictPropsHelper();
        }

        internal static void deinitialize() => m_I = null;

        /// <summary>The settings' "properties for the name" button: the property list dialog.</summary>
        internal void OnEditRenameByDictationProperties(EditRenameByDictationPropertiesEventArgs e)
        {
            showSelectDictationProperties(WLStrings.FORM_TITLE_CONFIG_RENAME_BY_PROPERTIES, e, -1, true, false);
        }

        private void determineAllowedProperties()
        {
            AllowedDictPropIDs.AddRange(new[]
            {
                "Author", "Worktype", "Category", "Keyword", "Title", "Priority", "Transcriptionist", "RevisionAuthor",
                "CreationDate", "DPMKeywordContent1", "DPMKeywordContent2", "DPMKeywordContent3", "DPMKeywordContent4", "DPMKeywordContent5",
            });
            // Adds ListColumn1Content through ListColumn10Content.
            for (int i = 1; i <= 10; i++)
            {
                AllowedDictPropIDs.Add("ListColumn" + i + "Content");
            }
            var nameTypes = new[] { enBasicTypes.STRING, enBasicTypes.INTEGER, enBasicTypes.DATETIME };
            // A null identifier list counts as no custom properties.
            foreach (string id in DictContWrapper.CustomPropertyIdentifiers ?? new string[0])
            {
                IDictationPropertyInformation info = DictContWrapper.getDictationPropertyInfoObject(id);
                if (info != null && nameTypes.Contains(info.Type))
                {
                    AllowedDictPropIDs.Add(id);
                }
            }
        }

        /// <summary>
        /// Renames the dictation by its properties where the user set that up. A name another dictation has gets a
        /// counter ("_1", "_2" ...) where <paramref name="bAutoResolveConflicts"/>; otherwise nothing is renamed.
        /// </summary>
        internal FileOperationResult renameByDictProps(string sDictFileSpec, bool bAutoResolveConflicts, bool bShowErrors)
        {
            Trace.LogEnter(nameof(RenameByDictPropsHelper), nameof(renameByDictProps), "{0}, {1}", sDictFileSpec, bAutoResolveConflicts);
            // A result with OperationHappened false means nothing was renamed; every early return
            // hands it back unchanged.
            var result = new FileOperationResult(false);
            try
            {
                if (!UserSettController.I.getBoolItem(SettingIDs.Dict_RenameNewDictFilenameUsingDictProps).BoolValue)
                {
                    return result;
                }
                // Example: the setting "Author, Worktype,,Title " gives the three IDs Author,
                // Worktype and Title.
                string[] propIDs = UserSettController.I.getStringItem(SettingIDs.Dict_RenameNewDictFilenameDictPropIDs).Value
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
                string separator = UserSettController.I.getStringItem(SettingIDs.Dict_RenameNewDictFilenameSeparator).Value ?? "";
                IDictationProperty prop = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
                if (prop == null || propIDs.Length == 0)
                {
                    return result;
                }
                string name = buildName(prop, propIDs, separator);
                if (name.Length == 0)
                {
                    return result;
                }
                string target = freeName(sDictFileSpec, name, bAutoResolveConflicts);
                // A target equal to the current path means the file already has that name. Because
                // isTaken ignores case, a target differing only in letter case reaches the move
                // below.
                if (target == null || string.Equals(target, sDictFileSpec, StringComparison.Ordinal))
                {
                    return result;
                }
                // After the move, the old path is dropped from the property cache; the result
                // carries the new file.
                DictContWrapper.DictFileMan.Move(sDictFileSpec, target);
                DictContWrapper.DictPropController.DeleteFileFromCache(sDictFileSpec);
                result.OperationHappened = true;
                result.DestinationFileInfo = new FileInfo(target);
            }
            catch (Exception ex)
            {
                result.ErrorHappened = true;
                result.LastException = ex;
                if (bShowErrors)
                {
                    ErrorHelper.ShowErrorMessage(ex);
                }
                else
                {
                    Trace.LogError(ex);
                }
            }
            return result;
        }

        /// <summary>The properties' values (those that have one) joined by the separator, made fit for a file name.</summary>
        internal static string buildName(IDictationProperty prop, IEnumerable<string> propIDs, string separator)
        {
            var parts = new List<string>();
            foreach (string id in propIDs)
            {
                object value = null;
                try
                {
                    // An ID the dictation does not know throws here; its value becomes null and is
                    // skipped.
                    prop.GetCustomProperty(id, true, ref value);
                }
                catch (Exception)
                {
                    value = null;
                }
                // Dates use hyphens because colons cannot appear in file names. Empty values are
                // dropped, so with separator "-" the values "Smith", "" and 42 give "Smith-42"
                // with no doubled separator.
                string text = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH-mm-ss") : Convert.ToString(value)?.Trim();
                if (!string.IsNullOrEmpty(text))
                {
                    parts.Add(text);
                }
            }
            string name = string.Join(separator, parts);
            // The separator goes through this replacement too, so a separator "/" becomes "_".
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            // Trailing dots are trimmed because Windows drops them from file names.
            return name.Trim().TrimEnd('.');
        }

        /// <summary>The dictation's file under the name; with a counter where the name is taken; null when taken and not to be resolved.</summary>
        private static string freeName(string sDictFileSpec, string name, bool bAutoResolveConflicts)
        {
            string dir = Path.GetDirectoryName(sDictFileSpec);
            string ext = Path.GetExtension(sDictFileSpec);
            string target = Path.Combine(dir, name + ext);
            // Example: if "Smith.ds2" is taken, it tries "Smith_1.ds2", then "Smith_2.ds2", and so
            // on until one is free.
            for (int i = 1; isTaken(target, sDictFileSpec); i++)
            {
                if (!bAutoResolveConflicts)
                {
                    return null;
                }
                target = Path.Combine(dir, name + "_" + i + ext);
            }
            return target;
        }

        private static bool isTaken(string target, string self)
        {
            // The dictation's own path never counts as taken, compared without regard to case. Any
            // other name is taken when either the file or a ".xml" file of that name plus ".xml"
            // exists.
            return !string.Equals(target, self, StringComparison.OrdinalIgnoreCase) && (File.Exists(target) || File.Exists(target + ".xml"));
        }
    }
}
