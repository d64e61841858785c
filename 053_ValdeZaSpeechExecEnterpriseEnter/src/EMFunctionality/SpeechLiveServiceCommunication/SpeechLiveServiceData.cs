namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
    /// <summary>
    /// A SpeechLive service of the SEE root as its settings keep it: name and address.
    /// </summary>
    public class SpeechLiveServiceData
    {
        public string Name { get; set; }

        public string Url { get; set; }
    }
}
