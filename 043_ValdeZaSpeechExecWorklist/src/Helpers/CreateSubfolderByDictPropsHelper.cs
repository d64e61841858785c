/*
 * Builds nested subfolders below a base folder, one level for each configured dictation property,
 * named after that property's value in a given dictation. The singleton is created by initialize,
 * cleared by deinitialize and reached through I. getAndCreatePropertyBasedSubFolder walks the
 * configured property IDs in order and passes each step's result to getPropertyBasedSubFolderPath
 * as the next base, so the folders nest in the order of the setting. A value that cannot be read,
 * a property with no value and a folder that is not writable all fall back to the current base
 * instead of throwing.
 */
using System;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    public class CreateSubfolderByDictPropsHelper
    {
        private static CreateSubfolderByDictPropsHelper m_I;

        internal static CreateSubfolderByDictPropsHelper I { get { return m_I; } }

        internal static void initialize()
        {
            // Clears any previous instance first, so calling initialize again replaces the
            // instance.
            deinitialize();
            m_I = new CreateSubfolderByDictPropsHelper();
        }
        internal static void deinitialize()
        {
            m_I = null;
        }

        /// <summary>
        /// Returns the deepest folder it could build, or sBaseFolder unchanged. For example, with
        /// base D:\Finished and the properties Author then Worktype holding Smith and Letter, the
        /// first step gives D:\Finished\Smith, and that folder becomes the base for the Letter
        /// step. bKeepCreatedSubFolder is passed through to every step.
        /// </summary>
        internal String getAndCreatePropertyBasedSubFolder(String sBaseFolder, IDictationProperty dict, bool bKeepCreatedSubFolder = true)
        {
            Trace.LogEnter("WorkflowManager", "getAndCreatePropertyBasedSubFolder", "{0}, {1}", sBaseFolder, bKeepCreatedSubFolder);

            // The base is returned unchanged when there is no dictation, the base is empty, the
            // rule is switched off, or the base is the local work path.
            if (dict == null || String.IsNullOrEmpty(sBaseFolder) ||
                !UserSettController.QuickAccess.Rules_CreateFinishSubfolderByDictPropertyEnabled ||
                StringHelper.compare(sBaseFolder, UserSettController.QuickAccess.USER_LOCALWORK_PATH, true)) // no subfolder creation below localwork;
            {
                return sBaseFolder;
            }

            // The order of this array sets the nesting order of the folders.
            String[] arrPropertyIDs = UserSettController.QuickAccess.Rules_CreateFinishSubfolderByDictPropertyIDs;

            foreach (String sProperty in arrPropertyIDs)
            {
                if (!DictContWrapper.isExistingDictPropertyID(sProperty))
                {
                    continue;       // property was maybe removed; no exception
                }
                // A step that produces no subfolder returns the base itself, so the comparison
                // below leaves the base as it is and the next property is tried at the same level.
                String sTemp = getPropertyBasedSubFolderPath(sBaseFolder, dict, sProperty, bKeepCreatedSubFolder);
                if (sTemp != sBaseFolder)
                {
                    sBaseFolder = DirectoryHelper.addMissingBackslash(sTemp); // use always the last created subfolder as base for the next property
                }
            }
            return sBaseFolder;

        }

        /// <summary>
        /// Reads one property of the dictation, turns its value into folder-name text by property
        /// type, and returns the combined path when that folder is writable, or sBaseFolder
        /// otherwise. Any exception while reading the value ends the step and returns sBaseFolder.
        /// </summary>
        private String getPropertyBasedSubFolderPath(String sBaseFolder, IDictationProperty dict, string sPropertyID, bool bKeepCreatedSubFolder)
        {
            Trace.LogEnter("WorkflowManager", "getPropertyBasedSubFolderPath", "{0}, {1}, {2}", sBaseFolder, sPropertyID, bKeepCreatedSubFolder);

            string sReturnFolderPath = "";
            String sPropValue = "";

            try
            {

                object propValue = null;
                // A null value leaves sPropValue empty, and the step then ends up at the base
                // folder.
                dict.GetCustomProperty(sPropertyID, ref propValue);
                if (propValue != null)
                {
                    // Every call inside this try is covered by the catch below, so a failed type
                    // lookup also returns the base.
                    enBasicTypes type = DictContWrapper.getDictationPropertyInfoObject(sPropertyID).Type;

                    switch (type)
                    {
                        #region enumeration
                        case enBasicTypes.ENUM:
                            {
                                // The value is unboxed straight to int, so a value boxed as any
                                // other type throws InvalidCastException, which the outer catch
                                // turns into a return of the base.
                                sPropValue = DictContWrapper.getEnumText(sPropertyID, (int)propValue);
                                break;
                            }
                        #endregion
                        #region multiEnumeration
                        case enBasicTypes.MULTIENUM:
                            {
                                // take only the first property
                                string[] sValues = DictContWrapper.getMultiEnumTextArray(sPropertyID, propValue.ToString());
                                // Only the first text of a multi-enum value names the folder; an
                                // empty result leaves the value empty.
                                if (sValues.Length > 0 && sValues[0] != null && sValues[0] != "")
                                {
                                    sPropValue = sValues[0];
                                }
                                break;
                            }
                        #endregion
                        #region boolean
                        case enBasicTypes.BOOL:
                            {
                                try
                                {
                                    // The value is normalised through an int parse, so a text of 1
                                    // gives a folder named 1. Text that is not an integer, such as
                                    // that of a boxed bool, leaves the value empty.
                                    int x = Int32.Parse(propValue.ToString());
                                    sPropValue = x.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                                }
                                catch
                                {
                                    // property cannot be parsed as int?!
                                    // leave check value empty
                                }
                                break;
                            }
                        #endregion
                        #region default
                        default:
                            {
                                sPropValue = propValue.ToString();
                                break;
                            }
                        #endregion
                    }
                }
            }
            catch
            {
                return sBaseFolder;   // cannot get property value; no exception
            }

            // The value is cleaned before it is used as a path segment. If the result is empty,
            // Path.Combine returns the base, and the caller treats the step as having produced no
            // subfolder.
            sPropValue = ValdeZa.SpeechExec.Common.Utility.StringHelper.cleanFileNameString(sPropValue);
            sReturnFolderPath = System.IO.Path.Combine(sBaseFolder, sPropValue);

            // test directory existance first and create it if it not exists
            bool bDirExists = DirectoryHelper.directoryExists(sReturnFolderPath);
            // Existence is sampled before the writability check. This lets the step tell a folder
            // that was already there from one that was missing beforehand.
            bool bDirCreated = DirectoryHelper.directoryWritable(sReturnFolderPath);
            // A folder that was missing before the check is removed again when the caller does not
            // want to keep it. The path is still returned below when it was found writable.
            if (!bDirExists && !bKeepCreatedSubFolder)
            {
                try
                {
                    System.IO.Directory.Delete(sReturnFolderPath);
                }
                catch
                {
                    // no budy cares; try to delete a created folder is just for the special case of an additional use property based sub-folder that was created on-the-fly
                    // it doesnt matter if it cannnot be deleted
                }
            }

            // A folder that is not writable is not used; the step falls back to the base.
            if (!bDirCreated)
            {
                sReturnFolderPath = sBaseFolder;
            }
            else if (!bDirExists && bKeepCreatedSubFolder)
            {
                // refresh subfolders
                FolderItem[] arrFolderItems = UserSettController.I.getFolderItems();
                // Only after a newly kept folder is added are the tree nodes refreshed. The
                // refresh covers each configured folder node whose path matches the parent, so the
                // new child can appear under it.
                foreach (FolderItem item in arrFolderItems)
                {
                    PhysFolderNode node = FolderTreeController.getNode(item.ID) as PhysFolderNode;
                    if (node != null && DirectoryHelper.dirCompareByPath(node.FolderPath, sBaseFolder))
                    {
                        node.refreshInfo();
                    }
                }
            }

            return sReturnFolderPath;
        }


    }

}
