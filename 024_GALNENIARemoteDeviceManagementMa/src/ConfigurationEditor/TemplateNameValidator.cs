using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    /// <summary>
    /// A template needs a name: not empty, not only blanks. (That it is unique for its device type is the server's
    /// unique key; the server's refusal is shown as ERROR_UniqueTemplateName.)
    /// </summary>
    internal class TemplateNameValidator
    {
        public TemplateNameValidator(string name)
        {
            Trace.LogEnter("TemplateNameValidator", nameof(TemplateNameValidator), null, name);

            IsValid = !string.IsNullOrWhiteSpace(name);
            if (!IsValid)
            {
                ErrorMessage = Res.ERROR_TemplateName;
            }
        }

        public bool IsValid { get; private set; }
        public string ErrorMessage { get; private set; }
    }
}
