using System;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Enterprise.StatisticsInterface
{
    /// <summary>
    /// A failure of the statistics server itself (its data could not be read), sent to the client with a text
    /// for the user.
    /// </summary>
    [Serializable]
    public class BackEndException : Exception
    {
        public BackEndException(string message, string localizedMessage)
            : base(message)
        {
            this.LocalizedMessage = localizedMessage;
        }

        protected BackEndException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.LocalizedMessage = info.GetString(nameof(LocalizedMessage));
        }

        public string LocalizedMessage { get; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(LocalizedMessage), this.LocalizedMessage);
        }
    }
}
