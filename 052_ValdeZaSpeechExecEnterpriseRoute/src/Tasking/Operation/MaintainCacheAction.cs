/*
 * Action of type MaintainCache that carries no data of its own, so Clone just creates a new
 * instance.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation
{
    /// <summary>
    /// Action descriping a MaintainCache action
    /// </summary>
    [Serializable]
    public class MaintainCacheAction : Action
    {
        public MaintainCacheAction() : base(ActionType.MaintainCache)
        {
            Trace.LogEnter("MaintainCacheAction", "MaintainCacheAction");
        }

        public override Action Clone()
        {
            Trace.LogEnter("MaintainCacheAction", "Clone");
            return new MaintainCacheAction();
        }
    }
}
