/*
 * Defines the status codes a master data query can report, serialized to JSON by name rather than
 * by number through the string enum converter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Enterprise.ServiceCommon.MasterData
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum MasterDataQueryStatus
    {
        OK = 0,
        ERROR_NoDataFoundForID = 1,
        ERROR_MultipleDataFoundForID = 2,
        ERROR_DatabaseNotAvailable = 3,
        ERROR_DataNotReadable = 4,
        ERROR_IDIsEmpty = 5,
        /// <summary>
        /// These four names reuse the values above, so each alias compares equal to its older
        /// counterpart.
        /// </summary>
        ErrorRecordNotFound = ERROR_NoDataFoundForID,
        ErrorMultipleRecordsFound = ERROR_MultipleDataFoundForID,
        DatabaseGeneralError = ERROR_DatabaseNotAvailable,
        GeneralError = ERROR_DataNotReadable
    }
}
