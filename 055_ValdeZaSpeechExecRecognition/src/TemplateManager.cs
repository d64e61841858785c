/*
 * Keeps a private copy of speech-recognition template rows and resolves a template path for an
 * author and worktype through TemplateManagerHelper. A shared instance is created lazily through
 * I. Callers set IsTemplateInUse, DefaultTemplatePath and Templates before asking for a path,
 * because GetTemplatePath reads all three.
 */
using System.Collections.Generic;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Recognition.Data;

namespace ValdeZa.SpeechExec.Recognition
{
    public class TemplateManager
    {
        #region Fields

        private static TemplateManager _instance;
        private DSTemplates _dsTemplates;

        private TemplateManagerHelper _templateHelper;
        #endregion

        #region Public Constructor

        /// <summary>
        /// The parameterless constructor gets the helper from ObjectFactory, while the second
        /// constructor takes it directly.
        /// </summary>
        public TemplateManager() :
            this(ObjectFactory.GetInstance<TemplateManagerHelper>())
        { }

        public TemplateManager(TemplateManagerHelper templateHelper)
        {
            _dsTemplates = new DSTemplates();
            _templateHelper = templateHelper;
        }

        #endregion

        #region Public Methods

        public string GetTemplatePath(string author, string worktype, SupportedTemplateType templateType)
        {
            Trace.LogEnter("TemplateManager", "GetTemplatePath");
            // Returns an empty string unless templates are switched on and the table exists.
            // Otherwise the helper receives the whole dataset along with the default path.
            if (IsTemplateInUse && _dsTemplates.SrTemplate != null)
            {
                return _templateHelper.GetTemplatePathbyAuthorAndWorktype(_dsTemplates, DefaultTemplatePath, author, worktype, templateType);
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region Public Properties

        public static TemplateManager I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TemplateManager();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }
        /// <summary>
        /// The getter is private, so only GetTemplatePath reads this flag.
        /// </summary>
        public bool IsTemplateInUse
        {
            private get;
            set;
        }

        public string DefaultTemplatePath
        {
            private get;
            set;
        }

        public DSTemplates.SrTemplateDataTable Templates
        {
            get
            {
                return _dsTemplates.SrTemplate;
            }
            set
            {
                // A null assignment is ignored. Otherwise the dataset is cleared and each row's
                // values are added as new rows, so the stored table holds its own rows rather than
                // those of the table passed in.
                if (value != null)
                {
                    _dsTemplates.Clear();
                    foreach (var r in value.Rows)
                    {
                        _dsTemplates.SrTemplate.Rows.Add(((DSTemplates.SrTemplateRow)r).ItemArray);
                    }
                }
            }
        }

        public IDictionary<string, string> TemplatePropertyList
        {
            get;
            set;
        }

        #endregion
    }
}
