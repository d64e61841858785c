using System;
using Microsoft.Win32;
using SpeechExec.Recognition.Common.Enums;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.SystemSettings;

namespace SEESRServerCommon.Server.Helpers
{
    /// <summary>
    /// Tells which engine the SR service runs: the common registry value SREngineType (the name or number of a
    /// RecognizerType); Dragon when it is not set.
    /// </summary>
    public class SREngineSelector
    {
        private const string REGVALUE_SR_ENGINE_TYPE = "SREngineType";

        public RecognizerType GetSREngineType()
        {
            var value = CommonRegistrySettings.CommonInstance.GetRegValue(Registry.LocalMachine, REGVALUE_SR_ENGINE_TYPE);
            RecognizerType type;
            if (value == null || !Enum.TryParse(value.ToString(), true, out type))
            {
                type = RecognizerType.Dragon;
            }

            Trace.LogUsage("SR engine: " + type);
            return type;
        }
    }
}
