/*
 * Each constructor calls Init after the base constructor has run, so HResult ends as
 * SPX_E_ACM_FORMAT_ENUM_INVALPARAM instead of the E_FAIL that ExecBaseException sets first.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExACMFormatEnumInvalParam.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExACMFormatEnumInvalParam : ExecBaseException
    {
        public ExACMFormatEnumInvalParam() : base("ArgumentNullException") { Init(); }
        public ExACMFormatEnumInvalParam(string message) : base(message) { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_ACM_FORMAT_ENUM_INVALPARAM);
        }
    }
}
