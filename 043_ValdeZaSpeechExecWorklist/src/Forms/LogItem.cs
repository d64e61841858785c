namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>One line of the system check (<see cref="FrmSummary"/>): what was checked, how it went.</summary>
    internal sealed class LogItem
    {
        /// <summary>What was checked (a delivery profile, a component).</summary>
        internal string ItemName { get; set; } = "";

        /// <summary>More about the item (the delivery plug-in, a version).</summary>
        internal string ItemDescription { get; set; } = "";

        /// <summary>The outcome as text ("OK", or the error's message).</summary>
        internal string Result { get; set; } = "";

        internal bool Succeeded { get; set; }
    }
}
