/*
 * Tracks system-wide named mutexes so a process can tell whether it was the first to claim a name.
 * The single shared instance, reached through I, records each mutex it created fresh in a static
 * table. CheckInstance then reports whether a name is held here, and Dispose releases every
 * recorded mutex.
 */
using System;
using System.Collections;
using System.Threading;

namespace ValdeZa.SpeechExec.Common.SingleInstance
{
    public class SingleInstanceManager : IDisposable
    {
        private static SingleInstanceManager m_instance = null;

        static private Hashtable m_htMutexes;

        static SingleInstanceManager()
        {
            m_instance = new SingleInstanceManager();
            m_htMutexes = new Hashtable();
        }

        private SingleInstanceManager()
        {
            Trace.LogEnter("SingleInstanceManager", "SingleInstanceManager");
        }

        public void CreateInstance(string name)
        {
            Trace.LogEnter("SingleInstanceManager", "CreateInstance", "{0}", name);
            bool bCreateNew;
            // Asks for initial ownership. bCreateNew is true only when no mutex with this name
            // existed yet, so only the first claimant records it and later calls leave the table
            // unchanged.
            Mutex mutex = new Mutex(true, name, out bCreateNew);

            if (bCreateNew)
            {
                m_htMutexes.Add(name, mutex);
            }

        }

        public bool CheckInstance(string name)
        {
            Trace.LogEnter("SingleInstanceManager", "CheckInstance", "{0}", name);

            // True only for names this process created itself; a name already claimed by another
            // process reads as absent.
            if (m_htMutexes[name] != null)
            {
                return true;
            }

            return false;
        }
        
        public static SingleInstanceManager I
        {
            get
            {
                return m_instance;
            }
        }

        public void Dispose()
        {
            Trace.LogEnter("SingleInstanceManager", "Dispose");

            foreach (Mutex mutex in m_htMutexes.Values)
            {
                // ReleaseMutex must run on the thread that acquired the mutex in CreateInstance,
                // otherwise it throws.
                mutex.ReleaseMutex();
            }
        }
    }
}
