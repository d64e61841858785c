using System;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    /// <summary>
    /// Base of the Active Directory import errors that are shown to the user as they are: the message is the Res
    /// text "ERROR.&lt;type name&gt;" in the current UI culture.
    /// </summary>
    [Serializable]
    public abstract class ADReaderExceptionBase : Exception
    {
        public override string Message => Res.ResourceManager.GetString("ERROR." + GetType().Name) ?? base.Message;
    }
}
