namespace Enterprise.ServiceCommon.MasterData
{
    /// <summary>
    /// Answer of the master-data service to a query for one record (sent as JSON): the status,
    /// the record when one was found, and for errors the incident number of the server's log.
    /// </summary>
    public class MasterDataResponse
    {
        public MasterDataResponse()
        {
        }

        public MasterDataResponse(MasterDataQueryStatus status, string additionalInfo, MasterDataRecord record)
        {
            Status = status;
            AdditionalInfo = additionalInfo;
            Record = record;
        }

        public MasterDataQueryStatus Status { get; set; }
        public string AdditionalInfo { get; set; }
        public MasterDataRecord Record { get; set; }
        public string IncidentNumber { get; set; }
    }
}
