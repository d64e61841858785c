/*
 * Declares the operations a license server offers. AdminLogin and RequestLicense take an earlier
 * session id with workstation and Windows user identity, a password code, the client version and
 * the client clock, and return a ClientInfoDS. Most other members take a ulong session id for
 * license install or export, validation, freeing sessions and admin tasks. Delivery settings,
 * notification settings and EMS license info are read and written without a session id, with
 * delivery data passed as raw bytes.
 */
using System;


namespace ValdeZa.SpeechExec.Enterprise.LicenseClient;

public interface ILicenseServer
{
    ClientInfoDS AdminLogin(ulong oldSessionId, string workstationId, string workstationName,
        string windowsUserId, string windowsUserName, string passwordCode,
        Version clientVersion, DateTime clientDateTime);

    ServerInfoDS GetServerInfo(ulong sessionId);

    void InstallLicense(ulong sessionId, byte[] licenseFileBinary);
    byte[] ExportLicense(ulong sessionId);

    ClientInfoDS RequestLicense(ulong oldSessionId, string workstationId, string workstationName,
        string windowsUserId, string windowsUserName, uint licenseId, string passwordCode,
        Version clientVersion, DateTime clientDateTime);

    void ValidateLicense(ulong sessionId);
    void FreeSession(ulong sessionId);
    /// <summary>
    /// sessionId is the calling session and sessionIdToDelete is the one acted on.
    /// </summary>
    void AdminFreeSession(ulong sessionId, ulong sessionIdToDelete, bool deleteSession);
    void AdminChangePassword(ulong sessionId, string oldPasswordCode, string newPasswordCode);
    void InstallDemoLicense(ulong sessionId, String password);
    void EnablePurge(ulong sessionId, bool enable);
    ClientInfoDS GetClientInfo(ulong sessionId);
    Version Version { get; }

    byte[] GetDeliverySettings();
    void SetDeliverySettings(byte[] deliverySettings);
    string TestDeliveryProfile(byte[] deliveryProfile);

    LicenseNotificationSettings GetLicenseNotificationSettings();
    void SetLicenseNotificationSettings(LicenseNotificationSettings notificationSettings);

    EMSLicenseInfo GetEMSLicenseInfo();
    EMSLicenseResult SetEMSLicenseInfo(string[] currentUserList, string clientLicenseInfoVersion);
    bool GetLicenseExpirationNotificationSetting();
    void SetLicenseExpirationNotificationSetting(bool newValue);
    CommonLicenseInfo GetUserBasedLicenseInfo(ulong sessionId, LicenseClient.LicenseId licenseType);
    /// <summary>
    /// Pairs with GetUserBasedLicenseInfo, keyed by the same session and license type, and sends
    /// the caller's currentCount.
    /// </summary>
    CommonLicenseResult SetUserBasedLicenseInfo(ulong sessionId, LicenseClient.LicenseId licenseType, uint currentCount, string clientLicenseInfoVersion);
}
