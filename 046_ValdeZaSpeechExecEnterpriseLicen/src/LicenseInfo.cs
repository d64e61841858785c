/*
 * A serializable value type holding one license's details: its schema, session, expiry, license
 * and product ids with names, customer data, offline flag, and warning and error text.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient;

[Serializable()]
public struct LicenseInfo
{
    public LicenseSchema Schema;
    public ulong SessionId;
    public DateTime ValidUntil;
    public uint LicenseId;
    public string LicenseName;
    public uint ProductId;
    public string ProductName;
    public string CustomerName;
    public string CustomerAddress;
    public string WarningMessage;
    public bool Offline;
    public string ErrorMessage;
}
