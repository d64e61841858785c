/*
 * Reads a dictation property configuration file and returns the descriptions of all its
 * properties, which DestinationPathVariableFactory then filters into path variables. The method is
 * virtual, so a derived helper can change how the array is produced.
 */
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Utility;

using ValdeZa.SpeechExec.DictController;

using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;


using ValdeZa.SpeechExec.Enterprise.Router.Common.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Settings;
using ValdeZa.SpeechExec.Enterprise.Router.DateTimeFormat;

namespace ValdeZa.SpeechExec.Enterprise.Router.DestinationPath
{
    public class DestinationPathVariableFactoryHelper
    {
        public DestinationPathVariableFactoryHelper()
        {
            Trace.LogEnter("DestinationPathVariableFactoryHelper", "DestinationPathVariableFactoryHelper");
        }

        public virtual IDictationPropertyInformation[] InitDictPropConfig(string dictPropConfigFilePath)
        {
            Trace.LogEnter("DestinationPathVariableFactoryHelper", "InitDictPropConfig", "{0}", dictPropConfigFilePath);

            DictationPropertyControl dictPropCtrl = new DictationPropertyControl();
            // The controller is initialized from the file before the configuration is requested
            // from it. The configuration then fills the array through its ref parameter; both
            // locals stay null until these calls assign them.
            dictPropCtrl.Initialize(dictPropConfigFilePath, false);
            IDictationPropertyConfiguration dictPropCfg = null;
            dictPropCtrl.GetDictationPropertyConfiguration(ref dictPropCfg);
            IDictationPropertyInformation[] dictPropInfos = null;
            dictPropCfg.GetDictationPropertyInformationForAll(ref dictPropInfos, true);

    		return dictPropInfos;
        }
    }
}
