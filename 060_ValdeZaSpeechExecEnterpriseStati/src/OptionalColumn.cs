using System;

namespace ValdeZa.SpeechExec.Enterprise.StatisticsInterface
{
    /// <summary>
    /// A column that a report may show besides its fixed ones: the column's name in the result
    /// table and the resource id of its localized caption.
    /// </summary>
    [Serializable]
    public sealed class OptionalColumn
    {
        public OptionalColumn(string name, string resId)
        {
            Name = name;
            ResId = resId;
        }

        public string Name
        { get; private set; }

        public string ResId
        { get; private set; }
    }
}
