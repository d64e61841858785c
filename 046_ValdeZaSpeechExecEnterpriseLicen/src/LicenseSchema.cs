/*
 * An int-backed license model: Unknown (0), Concurent, WorkstationBased or WindowsUserBased.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseClient;

public enum LicenseSchema : int
{
    Unknown = 0,
    Concurent = 1,
    WorkstationBased = 2,
    WindowsUserBased = 3

}
