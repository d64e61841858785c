/*
 * Lets code ask for incoming requests to be blocked or unblocked by raising ChangeRequested with
 * the flag.
 */
using System;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    internal static class BlockIncomingRequests
    {
        public static event Action<bool> ChangeRequested;

        public static void ChangeBlocking(bool enableBlocking)
        {
            Trace.LogEnter("BlockIncomingRequests", "ChangeBlocking", args: new object[] { enableBlocking });
            try
            {
                // An exception from a handler is logged and swallowed, and handlers later in the
                // invocation list are not run after it.
                ChangeRequested?.Invoke(enableBlocking);
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "ChangeBlocking (IGNORED)");
            }
        }
    }
}
