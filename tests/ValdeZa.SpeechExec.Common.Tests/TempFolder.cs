/*
 * Base class that gives every test its own empty folder under the temp path, named with a new GUID
 * so tests never share one, and deletes the folder with all its content on Dispose.
 */
using System;
using System.IO;

namespace ValdeZa.SpeechExec.Common.Tests
{
    /// <summary>
    /// A fresh folder for each test, removed afterwards.
    /// </summary>
    public abstract class TempFolder : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "h4-common-" + Guid.NewGuid().ToString("N"));

        protected TempFolder()
        {
            Directory.CreateDirectory(Folder);
        }

        public virtual void Dispose()
        {
            // An IOException during the delete is swallowed, so cleanup never fails a test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
