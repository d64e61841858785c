/*
 * Entity for one master data row, holding an ID, nine text labels, five nullable integers and five
 * nullable date-times. MasterDataDatabase exposes these rows as its
 * MasterDataItemsForSpeechExecEnterprise set. GetMasterDataRecord converts a row into the
 * MasterDataRecord type from Enterprise.ServiceCommon.MasterData.
 */
namespace SEEConfigServiceForIIS.MasterData.Model
{
    using Enterprise.ServiceCommon.MasterData;
    using System;
    
    public partial class MasterDataItemsForSpeechExecEnterprise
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
        public Nullable<int> Int01 { get; set; }
        public Nullable<int> Int02 { get; set; }
        public Nullable<int> Int03 { get; set; }
        public Nullable<int> Int04 { get; set; }
        public Nullable<int> Int05 { get; set; }
        public Nullable<System.DateTime> Datetime01 { get; set; }
        public Nullable<System.DateTime> Datetime02 { get; set; }
        public Nullable<System.DateTime> Datetime03 { get; set; }
        public Nullable<System.DateTime> Datetime04 { get; set; }
        public Nullable<System.DateTime> Datetime05 { get; set; }
    
        /// <summary>
        /// Copies each of the twenty properties one to one into a new record, nulls included. The
        /// result is a separate object, so later property changes on this entity do not reach it.
        /// </summary>
        public MasterDataRecord GetMasterDataRecord()
        {
            return new MasterDataRecord()
            {
                ID = this.ID,
                Label01 = this.Label01,
                Label02 = this.Label02,
                Label03 = this.Label03,
                Label04 = this.Label04,
                Label05 = this.Label05,
                Label06 = this.Label06,
                Label07 = this.Label07,
                Label08 = this.Label08,
                Label09 = this.Label09,
                Int01 = this.Int01,
                Int02 = this.Int02,
                Int03 = this.Int03,
                Int04 = this.Int04,
                Int05 = this.Int05,
                Datetime01 = this.Datetime01,
                Datetime02 = this.Datetime02,
                Datetime03 = this.Datetime03,
                Datetime04 = this.Datetime04,
                Datetime05 = this.Datetime05
            };
        }
    }
}
