using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    /// <summary>
    /// A template name is not empty and holds no hyphen, underscore or backslash (the rule that ERROR_TemplateName
    /// tells the user). That it is unique for its device type is the server's unique key; the server's refusal is
    /// shown as ERROR_UniqueTemplateName.
    /// </summary>
    internal class TemplateNameValidator
    {
        private static readonly char[] InvalidCharacters = { '-', '_', '\\' };

        public TemplateNameValidator(string name)
        {
            Trace.LogEnter("TemplateNameValidator", nameof(TemplateNameValidator), null, name);

            IsValid = !string.IsNullOrWhiteSpace(name) && name.IndexOfAny(InvalidCharacters) < 0;
            if (!IsValid)
            {
                ErrorMessage = string.Format(Res.ERROR_TemplateName, Res.ManagementConsole_ConfigurationPage_TemplateListPage_NameHeader);
            }
        }

        public bool IsValid { get; private set; }
        public string ErrorMessage { get; private set; }
    }
}
