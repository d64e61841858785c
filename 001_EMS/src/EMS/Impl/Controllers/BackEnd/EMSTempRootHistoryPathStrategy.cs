/*
 * Supplies the dictation history folder as a fixed DictationHistory subfolder of the configured
 * temp root folder, worked out again on each read.
 */
using System.IO;
using ValdeZa.SpeechExec.BackEnd.BackEndProxy.DictationHistory;
using ValdeZa.SpeechExec.Core;
using EMS.Impl.Helpers;

namespace EMS.Impl.Controllers.BackEnd
{
    public class EMSTempRootHistoryPathStrategy: IHistoryPathStrategy
    {
        /// <summary>
        /// Gets the DictationHistory path below the configured temp root folder.
        /// </summary>
        public string HistoryFilesPath
        {
            get
            {
                // The helper is fetched from ObjectFactory on every get rather than kept in a
                // field.
                var configHelper = ObjectFactory.GetInstance<ConfigurationHelper>();
                return Path.Combine(configHelper.GetTempRootFolderPath(configHelper.TempRootFolderType), "DictationHistory");
            }
        }

    }
}
