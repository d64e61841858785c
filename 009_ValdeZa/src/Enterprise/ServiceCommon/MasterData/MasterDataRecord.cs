using System;

namespace Enterprise.ServiceCommon.MasterData
{
    /// <summary>
    /// One master-data record: its ID and the label, number and date fields that dictation
    /// properties can be filled from.
    /// </summary>
    public class MasterDataRecord
    {
        public string ID { get; set; }
        public string Label01 { get; set; }
        public string Label02 { get; set; }
        public string Label03 { get; set; }
        public string Label04 { get; set; }
        public string Label05 { get; set; }
        public string Label06 { get; set; }
        public string Label07 { get; set; }
        public string Label08 { get; set; }
        public string Label09 { get; set; }
        public int? Int01 { get; set; }
        public int? Int02 { get; set; }
        public int? Int03 { get; set; }
        public int? Int04 { get; set; }
        public int? Int05 { get; set; }
        public DateTime? Datetime01 { get; set; }
        public DateTime? Datetime02 { get; set; }
        public DateTime? Datetime03 { get; set; }
        public DateTime? Datetime04 { get; set; }
        public DateTime? Datetime05 { get; set; }
    }
}
