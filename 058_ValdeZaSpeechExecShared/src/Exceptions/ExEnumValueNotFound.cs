/*
 * Exception with only a parameterless, fixed-message constructor. Init replaces the base E_FAIL
 * HResult with SPX_E_ENUMVALUENOTFOUND.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExEnumValueNotFound.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExEnumValueNotFound : ExecBaseException
    {
        public ExEnumValueNotFound() : base("EnumValueNotFoundException") { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_ENUMVALUENOTFOUND);
        }

    }
}
