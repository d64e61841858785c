using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using ValdeZa.SpeechExec.Core.Threading.Exceptions;

namespace ValdeZa.SpeechExec.Core.Threading
{
    /// <summary>
    /// Starts, finds and ends processes and threads, behind a class that ObjectFactory hands out.
    /// </summary>
    public class ProcessHelper
    {
        private const int ERROR_CANCELLED = 1223;

        public virtual bool IsInAdminMode
        {
            get
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
        }

        public virtual void Sleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// Opens a file, folder or address with the program the system has for it.
        /// </summary>
        public virtual Process Start(string fileName, string arguments = null)
        {
            return Process.Start(new ProcessStartInfo(fileName, arguments ?? string.Empty) { UseShellExecute = true });
        }

        /// <summary>
        /// Runs a program of the given folder with administrator rights and waits for it; gives its exit
        /// code. A refused prompt throws UserCanceledElevationException.
        /// </summary>
        public virtual int StartElevated(string fileName, string workingDirectory, string arguments, int waitMilliseconds)
        {
            var startInfo = new ProcessStartInfo(Path.Combine(workingDirectory, fileName), arguments)
            {
                WorkingDirectory = workingDirectory,
                UseShellExecute = true,
                Verb = "runas",
            };
            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    if (!process.WaitForExit(waitMilliseconds))
                    {
                        throw new TimeoutException(fileName + " did not end within " + waitMilliseconds + " ms.");
                    }
                    return process.ExitCode;
                }
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == ERROR_CANCELLED)
            {
                throw new UserCanceledElevationException("The elevation of " + fileName + " was cancelled.", ex);
            }
        }

        public virtual bool CheckProcessExists(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            foreach (Process process in processes)
            {
                process.Dispose();
            }
            return processes.Length > 0;
        }

        /// <summary>
        /// Kills every process of the name and waits for each to end; true when none is left.
        /// </summary>
        public virtual bool KillProcesses(string processName, int waitMilliseconds, bool throwOnError)
        {
            foreach (Process process in Process.GetProcessesByName(processName))
            {
                using (process)
                {
                    try
                    {
                        process.Kill();
                        process.WaitForExit(waitMilliseconds);
                    }
                    catch (Exception)
                    {
                        if (throwOnError)
                        {
                            throw;
                        }
                    }
                }
            }
            return !CheckProcessExists(processName);
        }

        /// <summary>
        /// Runs the callback in a new background thread of the given name.
        /// </summary>
        public virtual Thread StartCallbackInNewThread(ThreadStart callback, string threadName)
        {
            var thread = new Thread(callback) { Name = threadName, IsBackground = true };
            thread.Start();
            return thread;
        }
    }
}
