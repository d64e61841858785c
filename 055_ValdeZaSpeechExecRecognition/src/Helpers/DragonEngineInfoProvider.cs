/*
 * Reads the engine's major, minor and build version once, at construction, through the IDgnEngine
 * interface of the engine control passed in, and exposes them read-only. If the query throws, the
 * error is logged and all three values are reset to -1.
 */
using System;
using DNSTools;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    public class DragonEngineInfoProvider
    {
        Int16 _dragonMajorVersion = -1;
        Int16 _dragonMinorVersion = -1;
        Int16 _dragonBuildVersion = -1;
        private DgnEngineControl _engine;

        public Int16 DragonMajorVersion { get { return _dragonMajorVersion; } }
        public Int16 DragonMinorVersion { get { return _dragonMinorVersion; } }
        public Int16 DragonBuildVersion { get { return _dragonBuildVersion; } }

        public DragonEngineInfoProvider(DNSTools.DgnEngineControl DragonEngine)
        {
            _engine = DragonEngine;
            try
            {
                ((DNSTools.IDgnEngine)_engine).GetEngineVersion(ref _dragonMajorVersion, ref _dragonMinorVersion, ref _dragonBuildVersion);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                _dragonMajorVersion = -1;
                _dragonMinorVersion = -1;
                _dragonBuildVersion = -1;
            }
        }

        /// <summary>
        /// Returns false only for major version 14 or above, so a -1 version from a failed query
        /// counts as supported.
        /// </summary>
        public bool IsGeneralTrainingSupported()
        {
            //general training supported untill 13 version.
            if (_dragonMajorVersion >= 14)
                return false;
            return true;
        }

    }
}
