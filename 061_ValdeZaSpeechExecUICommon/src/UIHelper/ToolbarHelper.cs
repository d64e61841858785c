/*
 * Removes tools by key from a toolbars manager's root tools collection while holding that
 * collection's SyncRoot lock. A single removal takes the lock around one RemoveAt, while the batch
 * overloads hold one lock for the whole batch and call the NoLock helpers inside it. Keys not
 * found are skipped. For collections that may hold toolbar instances rather than root tools, each
 * key is first resolved to its root tool; getToolKeysArray collects keys from arrays or
 * collections.
 */
using System;
using Infragistics.Win.UltraWinToolbars;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ToolbarHelper
    {
        public static void removeTool(UltraToolbarsManager tbMan, string sToolKey)
        {
            removeTool(tbMan.Tools, sToolKey);
        }

        public static void removeTool(RootToolsCollection toolColl, string sToolKey)
        {
            // IndexOf yields -1 for an unknown key, and in that case nothing is removed.
            int index = toolColl.IndexOf(sToolKey);
            if( index != -1 )
            {
                removeToolLock(toolColl, index);
            }
        }

        private static void removeToolNoLock(RootToolsCollection toolColl, string sToolKey)
        {
            int index = toolColl.IndexOf(sToolKey);
            if( index != -1 )
            {
                removeToolNoLock(toolColl, index);
            }
        }

        private static void removeToolNoLock(RootToolsCollection toolColl, int iIndex)
        {
            toolColl.RemoveAt(iIndex);
        }

        private static void removeToolLock(RootToolsCollection toolColl, int iIndex)
        {
            lock( toolColl.SyncRoot )
            {
                toolColl.RemoveAt(iIndex);
            }
        }

        /// <summary>
        /// Removes all tools with the associated keys from the toolbar collection.
        /// </summary>
        public static void removeTools(UltraToolbarsManager tbMan, string[] arrToolKeys)
        {
            // Null or empty input returns before taking the lock.
            if( arrToolKeys == null || arrToolKeys.Length == 0 )
            {
                return;
            }

            //use the ultratoolbar collection's sync object to perform a thread-safe(r) operation
            lock( tbMan.Tools.SyncRoot )
            {
                // Each key is looked up again right before its removal, so index shifts caused by
                // earlier removals do not matter.
                foreach( string key in arrToolKeys )
                {
                    removeToolNoLock(tbMan.Tools, key);
                }
            }
        }

        /// <summary>
        /// Removes all tools with the associated keys from the toolbar collection.
        /// </summary>
        public static void removeTools(UltraToolbarsManager tbMan, ToolsCollectionBase collTools)
        {
            //use the ultratoolbar collection's sync object to perform a thread-safe(r) operation
            lock( tbMan.Tools.SyncRoot )
            {
                ToolBase tbBase = null;
                // All keys are gathered before any removal, so indexing over collTools stays
                // stable even when collTools is tbMan.Tools itself.
                string[] arrRootKeys = new string[collTools.Count];
                for( int i = 0; i < arrRootKeys.Length; i++ )
                {
                    ToolBase tbTool = collTools[i];
                    //get the root tool: we need this for removing by key.
                    tbBase = (tbTool.IsRootTool ? tbTool : getRootTool(tbTool));
                    arrRootKeys[i] = tbBase.Key;
                }

                foreach( string key in arrRootKeys )
                {
                    removeToolNoLock(tbMan.Tools, key);
                }
            }
        }

        public static ToolBase getRootTool(ToolBase tool)
        {
            // Looks the key up in the tool's own manager's root collection.
            return tool.ToolbarsManager.Tools[tool.Key];
        }

        public static string[] getToolKeysArray(ToolBase[] arrTools)
        {
            if( arrTools == null || arrTools.Length == 0 )
            {
                // Returns null rather than an empty array, and removeTools(string[]) returns early
                // when given that null.
                return null;
            }

            string[] arrToolKeys = new string[arrTools.Length];
            for( int i = 0; i < arrToolKeys.Length; i++ )
            {
                arrToolKeys[i] = arrTools[i].Key;
            }
            return arrToolKeys;
        }

        public static string[] getToolKeysArray(ToolsCollectionBase collTools)
        {
            // Unlike the array overload, an empty collection gives an empty array, not null.
            string[] arrToolKeys = new string[collTools.Count];
            for( int i = 0; i < arrToolKeys.Length; i++ )
            {
                arrToolKeys[i] = collTools[i].Key;
            }
            return arrToolKeys;
        }
    }
}
