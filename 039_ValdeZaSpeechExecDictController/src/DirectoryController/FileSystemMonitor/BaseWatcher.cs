using System;
using System.Collections;

namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{
    /// <summary>
    /// Base for directory watchers. It holds the shared settings, the case-insensitive ignore list
    /// and a stop flag for polling loops.
    /// </summary>
    internal abstract class BaseWatcher : IDisposable
    {
        # region protected members

            /// <summary> client id </summary>
            protected int m_clientId;

            /// <summary> path to watch </summary>
            protected string m_strPath;

            /// <summary> filter to watch only pecific files </summary>
            protected string m_strFilter;

            /// <summary> timer interval in milliseconds </summary>
            protected long m_lTimerInterval;
            
            /// <summary> use event mechanism </summary>
            protected bool m_bEnableRaisingEvents;

            /// <summary> watches also subdirectories of the given path </summary>
            protected bool m_bIncludeSubdirectories;

            /// <summary> switch to control if polling is active or not </summary>
            protected bool m_bStopCurrentAction;

            /// <summary> list of files which should not be scanned </summary>
            protected Hashtable FilterList = new Hashtable();

            # endregion

            # region declaration of events

            /// <summary> file new event, fired when a file has beend added to the directory</summary>
            public abstract event FileNewEventHandler FileNewEvent;

            /// <summary> file changed event, fired when a file in the directory has changed</summary>
            public abstract event FileChangedEventHandler FileChangedEvent;

            /// <summary> file deleted event, fired when a file in the directory has been deleted</summary>
            public abstract event FileDeletedEventHandler FileDeletedEvent;

            /// <summary> directory deleted event, fired when a directory has been disconnected</summary>
            public abstract event DirectoryDeletedEventHandler DirectoryDeletedEvent;

            /// <summary> directory state event, fired when a directory has been connected/disconnected</summary>
            public abstract event DirectoryStateEventHandler DirectoryStateEvent;

            # endregion

            # region public methods

            public BaseWatcher()
            {
                // Init data
                m_clientId = 0;
                // Polling loops read this flag; SignalStop only sets it and touches nothing else.
                m_bStopCurrentAction = false;
                m_bEnableRaisingEvents = false;
                // Default interval of 10 seconds. DirectoryManager overrides it per watcher
                // through TimerInterval.
                m_lTimerInterval = 10000;				// 10000 MilliSeconds = 10 Seconds (Win98, NT4 Directory poll time === min 10 seconds)
                m_strPath = "";
            }

            /// <summary> set polling to stopped mode </summary>
            /// <remarks>
            /// The stop method is not called!
            /// This allows to call "SignalStop" from one thread and call "stop" within another thread non-critical.
            /// SignalStop is only and directly accessing private variables that should then be checked within the loop.
            /// SignalStop only changes the values of variables private variables, but doesn't impact any framework objects,
            /// which means it must not impact the framework for filewatching.
            /// You can safely change private objects.
            /// </remarks>
            public void SignalStop()
            {
                m_bStopCurrentAction = true;
            }

            # endregion

            # region public properties

            /// <summary> access to the client id </summary>
            /// <value> client id </value>
            /// <remarks>
            /// Read/write by properties
            /// </remarks>
            public int Id
            {
                get
                {
                    return m_clientId;
                }
                set
                {
                    // DirectoryManager stores the directory id here, so despite the field name
                    // this is the directory id seen in event callbacks.
                    m_clientId = value;
                }
            }

            /// <summary> file filter </summary>
            /// <value> string </value>
            /// <remarks>
            /// Read/write by properties
            /// </remarks>
            public virtual string Filter
            {
                get
                {
                    return m_strFilter;
                }
                set
                {
                    m_strFilter = value;
                }
            }

            /// <summary> access to the path </summary>
            /// <value> path that should be watched </value>
            /// <remarks>
            /// Read only by properties
            /// </remarks>
            public string Path
            {
                get
                {
                    return m_strPath;
                }
            }

            /// <summary> enables raising events / polling for the directory change</summary>
            /// <value> bool </value>
            /// <remarks>
            /// Read/write by properties
            /// </remarks>
            public virtual bool EnableRaisingEvents
            {
                get
                {
                    return m_bEnableRaisingEvents;
                }
                set
                {
                    m_bEnableRaisingEvents = value;
                }
            }

            /// <summary> timer between two polling actions </summary>
            /// <value> timer in milliseconds </value>
            /// <remarks>
            /// Read/write by properties
            /// </remarks>
            public virtual long TimerInterval
            {
                get
                {
                    return m_lTimerInterval;
                }
                set
                {
                    m_lTimerInterval = value;
                }
            }

            /// <summary> if true all subfolders are also watched </summary>
            /// <value> bool </value>
            /// <remarks>
            /// Read modus only by properties
            /// </remarks>
            public virtual bool IncludeSubdirectories
            {
                get
                {
                    return m_bIncludeSubdirectories;
                }
            }

            # endregion

            # region public methods

            /// <summary> add a file filter string (NON caseSensitive) </summary>
            /// <param name="strFilter"> full filename path, which should be ignored </param>
            /// <remarks>
            /// to reset the list use the resetIgnoreFilter methode.
            /// All files in the filter list are ignored, eg the .arw and the .rwp
            /// after a dictation file has beend deleted.
            /// They are not ignored if the dictation was deleted and created a new one
            /// with the same name immediately.
            /// </remarks>
            public void AddIgnoreFilter(string strFilter)
            {
                lock (FilterList.SyncRoot)
                {
                    // Keyed by the lower-cased path, so adding the same path in a different case
                    // keeps one entry. Entries stay until ResetIgnoreFilter is called.
                    FilterList[strFilter.ToLower()] = strFilter;
                }
            }

            /// <summary> reset the ignore filter </summary>
            public void ResetIgnoreFilter()
            {
                lock (FilterList.SyncRoot)
                {
                    FilterList.Clear();
                }
            }

            # endregion

            # region protected methods

        /// <summary> returns true if file has been filtered </summary>
            /// <param name="file"> file info class </param>
            /// <returns> bool </returns>
            protected bool IsFileFiltered(FileInfoClass file)
            {
                return IsFileFiltered(file.FullName);
            }

            /// <summary> returns true if file has been filtered </summary>
            /// <param name="file"> file object class </param>
            /// <returns> bool </returns>
            protected bool IsFileFiltered(FileObject file)
            {
                return IsFileFiltered(file.FullPath);
            }


            /// <summary> Is the file in the filter list? </summary>
            /// <param name="filePath"> path to the file </param>
            /// <returns> true: file is part of the filter list </returns>
            private bool IsFileFiltered(string filePath)
            {
                lock (FilterList.SyncRoot)
                {
                    // The lookup is case-insensitive because keys were lower-cased when added.
                    return FilterList.Contains(filePath.ToLower());
                }
            }

            # endregion

        # region IDisposable Members

        public abstract void Dispose();

        # endregion
    }
}
