using System.Threading;

namespace SEESRServerCommon
{
    /// <summary>
    /// Names a thread of the SR service, so that its log lines and a debugger show which one it is.
    /// </summary>
    public class ChangeThreadProperties
    {
        private readonly Thread _thread;

        public ChangeThreadProperties(Thread thread)
        {
            _thread = thread;
        }

        /// <summary>A thread can be named once only; a thread that has a name keeps it.</summary>
        public void changeName(string name)
        {
            if (_thread.Name == null)
            {
                _thread.Name = name;
            }
        }
    }
}
