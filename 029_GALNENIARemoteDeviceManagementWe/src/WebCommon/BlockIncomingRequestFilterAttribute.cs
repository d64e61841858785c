/*
 * Holds incoming Web API requests while the server library asks for blocking. The static
 * constructor subscribes to BlockIncomingRequests.ChangeRequested, so the subscription exists once
 * this type is first used, which WebApiConfig does when it creates the filter. Enabling stores a
 * new TaskCompletionSource; every action awaits its task before running, and disabling completes
 * it so all held requests resume together. Changes are serialized by a lock, while readers take
 * the current source without locking.
 */
using NLog;
using GALNENIA.RemoteDeviceManagement.WebService.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace GALNENIA.RemoteDeviceManagement.WebService.WebCommon
{
    public class BlockIncomingRequestFilterAttribute : ActionFilterAttribute
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null means requests pass through; a non-null source means new requests wait on its task.
        /// </summary>
        private static TaskCompletionSource<bool> _ActiveBlocking = null;
        private static readonly object _ChangeBlockingLockObject = new object();

        static BlockIncomingRequestFilterAttribute()
        {
            GALNENIA.RemoteDeviceManagement.Server.BlockIncomingRequests.ChangeRequested += BlockIncomingRequest_ChangeRequested;
        }

        public override async Task OnActionExecutingAsync(HttpActionContext actionContext, CancellationToken cancellationToken)
        {
            // lock object may change any time but it should not be a problem here (at least right now when we support one maximum one blocking situation)
            // if later new situations are added (parallel whit different causes) the setter is also needed to be locked which makes it unnecessary to be lock here
            var blocker = _ActiveBlocking;
            // Reading the field once into a local keeps the null check and the await on the same
            // source even if blocking changes in between.
            var task = blocker?.Task;
            if (task != null)
            {
                await task;
            }
        }

        /// <summary>
        /// Activates and disables controller blocking. 
        /// </summary>
        /// <param name="enableBlocking">if set to <c>true</c> incoming controller requests will be hold (from the WEB API side) until they should serve to let servering threads
        /// to be sent back because of forbidden DB pg_dump.
        /// When <c>false</c> all blocked (held) tasks will be unblocked and new task are executed without holding (until next change requested to true).</param>
        private static void BlockIncomingRequest_ChangeRequested(bool enableBlocking)
        {
            logger.Enter(nameof(BlockIncomingRequest_ChangeRequested));

            lock (_ChangeBlockingLockObject)
            {
                // Repeated requests for the current state are ignored, so enabling twice keeps the
                // same blocker and its waiters.
                if (enableBlocking == (_ActiveBlocking != null))
                {
                    logger.Info("no change in blocking");
                    return;
                }

                if (enableBlocking)
                {
                    logger.Info("enabling blocking");
                    var newBlocker = new TaskCompletionSource<bool>();
                    Interlocked.Exchange(ref _ActiveBlocking, newBlocker);
                }
                else
                {
                    logger.Info("disabling blocking");
                    // Completing the task before clearing the field releases every request already
                    // waiting on it; requests that read the field afterwards see null and run
                    // straight through.
                    _ActiveBlocking.SetResult(true);
                    Interlocked.Exchange(ref _ActiveBlocking, null);
                }
            }
        }
    }
}
