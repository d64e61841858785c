namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.MobileServiceLicensing
{
    using ValdeZa.SpeechExec.Core.Threading;

    /// <summary>
    /// How long the calls to the mobile service's licence server may take.
    /// </summary>
    internal class TaskTimeoutProvider : ITaskHelperTaskTimeoutProvider
    {
        internal const int TaskTimeoutInMiliseconds = 30000;

        public int GetTaskTimeoutInMiliseconds()
        {
            return TaskTimeoutInMiliseconds;
        }
    }
}
