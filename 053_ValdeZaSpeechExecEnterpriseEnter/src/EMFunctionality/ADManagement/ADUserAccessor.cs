namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement
{
    using System;
    using System.Threading;
    using SpExec.Enterprise.ADSync.Common;
    using ValdeZa.SpeechExec.Core;

    /// <summary>
    /// Looks up the names of one user in the domain on a thread of its own, and gives up after a timeout. Counts the
    /// lookups that run, so that the caller can limit them.
    /// </summary>
    internal class ADUserAccessor
    {
        private static int _actualNumberOfThreads;

        private readonly int _timeout;
        private readonly int _index;

        internal ADUserAccessor(int timeout, int index)
        {
            this._timeout = timeout;
            this._index = index;
        }

        /// <summary>
        /// The lookups running now.
        /// </summary>
        internal static int ActualNumberOfThreads
        {
            get { return _actualNumberOfThreads; }
        }

        /// <summary>
        /// Forgets the running lookups (their threads end on their own).
        /// </summary>
        internal static void ClearThreads()
        {
            Interlocked.Exchange(ref _actualNumberOfThreads, 0);
        }

        /// <summary>
        /// Fills in the user's display, first and last name; false when the domain has no name for the user or the
        /// lookup did not end in time.
        /// </summary>
        internal bool GetUserDisplayName(ADUserQueryInfo userInfo)
        {
            Trace.LogEnter("ADUserAccessor", "GetUserDisplayName", "{0}, {1}", userInfo.UserName, this._index);
            string[] names = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    ADFunctionality ad = ObjectFactory.GetInstance<ADFunctionality>();
                    string displayName = ad.GetDisplayName(userInfo.UserName);
                    if (displayName != null)
                    {
                        string[] parts = displayName.Split(new[] { ' ' }, 2);
                        names = new[] { displayName, parts[0], parts.Length > 1 ? parts[1] : string.Empty };
                    }
                }
                catch (Exception e)
                {
                    Trace.LogError(e);
                }
                finally
                {
                    Interlocked.Decrement(ref _actualNumberOfThreads);
                }
            }) { IsBackground = true, Name = "ADUserAccessor" + this._index };
            Interlocked.Increment(ref _actualNumberOfThreads);
            thread.Start();
            if (!thread.Join(this._timeout) || names == null)
            {
                return false;
            }

            lock (userInfo)
            {
                userInfo.DisplayName = names[0];
                userInfo.FirstName = names[1];
                userInfo.LastName = names[2];
            }

            return true;
        }
    }
}
