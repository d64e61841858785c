using System.Runtime.InteropServices;

namespace SpeechExec.Core.WinAPI
{
    /// <summary>
    /// Releases COM objects, behind a class that ObjectFactory hands out. A plain .NET object is left
    /// to the garbage collector.
    /// </summary>
    public class UnmanagedFunctionality
    {
        public virtual void ReleaseComObject(object comObject)
        {
            if (comObject != null && Marshal.IsComObject(comObject))
            {
                Marshal.ReleaseComObject(comObject);
            }
        }
    }
}
