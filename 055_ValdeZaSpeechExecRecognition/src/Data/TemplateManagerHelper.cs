using System;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Recognition.Data
{
    /// <summary>
    /// Chooses the result template of a dictation: the row of its author and worktype, else of its author
    /// (any worktype), else of its worktype (any author), else the default template; only a template of
    /// the supported type (its extension) counts.
    /// </summary>
    public class TemplateManagerHelper
    {
        public virtual string GetTemplatePathbyAuthorAndWorktype(DSTemplates templates, string defaultTemplatePath, string author, string worktype, SupportedTemplateType templateType)
        {
            Trace.LogEnter("TemplateManagerHelper", "GetTemplatePathbyAuthorAndWorktype", "{0}, {1}", author, worktype);

            var rows = templates.SrTemplate.Rows.Cast<DSTemplates.SrTemplateRow>().Where(x => IsOfType(x.TemplatePath, templateType)).ToList();
            Func<string, string, bool> same = (a, b) => string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);

            var row = rows.FirstOrDefault(x => same(x.Author, author) && same(x.Worktype, worktype))
                      ?? rows.FirstOrDefault(x => same(x.Author, author) && x.Worktype == "")
                      ?? rows.FirstOrDefault(x => x.Author == "" && same(x.Worktype, worktype));

            return row != null ? row.TemplatePath : (IsOfType(defaultTemplatePath, templateType) ? defaultTemplatePath : "");
        }

        private static bool IsOfType(string path, SupportedTemplateType templateType)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            if (templateType.HasFlag(SupportedTemplateType.Any))
            {
                return true;
            }
            string extension = Path.GetExtension(path).TrimStart('.');
            return Enum.GetNames(typeof(SupportedTemplateType)).Any(x => string.Equals(x, extension, StringComparison.OrdinalIgnoreCase)
                                                                        && templateType.HasFlag((SupportedTemplateType)Enum.Parse(typeof(SupportedTemplateType), x)));
        }
    }
}
