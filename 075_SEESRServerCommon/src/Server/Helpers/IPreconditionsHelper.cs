using System;
using System.Collections.Generic;
using SEESRServerCommon.Logging;

namespace SEESRServerCommon.Server.Helpers
{
    public interface IPreconditionsHelper
    {
        /// <summary>Runs the checks in order up to the first failure; false when one failed.</summary>
        bool CheckBlockingPreconditions(ILogger logger, IEnumerable<Func<Precondition>> preconditionFunctions);
    }
}
