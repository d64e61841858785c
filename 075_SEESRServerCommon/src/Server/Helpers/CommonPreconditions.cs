using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;

namespace SEESRServerCommon.Server.Helpers
{
    /// <summary>
    /// The start-up checks that every engine's SR server needs: the SEERoot share is set in the registry and
    /// is a valid SEERoot.
    /// </summary>
    public class CommonPreconditions
    {
        private readonly string _seeRoot;

        /// <param name="seeRoot">The SEERoot to check; null reads it from the registry.</param>
        public CommonPreconditions(string seeRoot)
        {
            _seeRoot = seeRoot;
        }

        public IEnumerable<Func<Precondition>> GetCommonPreconditionFunctions()
        {
            return new Func<Precondition>[] { CheckSEERootInRegistry, CheckSEERootValidity };
        }

        private string SEERoot => _seeRoot ?? CommonRegistrySettings.CommonInstance.SEERoot;

        private Precondition CheckSEERootInRegistry()
        {
            var name = "Check presence and value of SEERoot key in Registry";
            CommonRegistrySettings.initialize(false, WorklistAppType.SRSERVER, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            return new Precondition(name, !string.IsNullOrEmpty(SEERoot));
        }

        private Precondition CheckSEERootValidity()
        {
            var name = "Check validity and integrity of SEERoot";
            try
            {
                SEERootDirHelper.ValidateSEERootDirectoryElement(SEERoot, SEERootDirElementEnum.SEE_ROOT_DIRECTORY, 15);
            }
            catch (Exception ex)
            {
                return new Precondition(name, false, ex);
            }

            return new Precondition(name, true);
        }
    }
}
