using System;

namespace SpExec.Recorder.UI.Wpf.Exceptions
{
    /// <summary>A custom toolbar button was added in a slot that already holds one.</summary>
    public class CustomButtonAlreadyExistsException : Exception
    {
        public CustomButtonAlreadyExistsException(string message) : base(message)
        {
        }
    }
}
