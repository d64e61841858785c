// Stand-in for SocketTools' FtpClient: the members the delivery's FTP controller calls, each handed on to FluentFTP; a failed call returns false and leaves LastError and ResultString.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Fluent = FluentFTP;

namespace SocketTools
{
    public class FtpClient
    {
        public enum FtpOptions { FTP_OPTION_NONE = 0, FTP_OPTION_PASSIVE = 1, FTP_OPTION_SECURE_IMPLICIT = 2 }

        public enum FtpTransferOptions { FTP_TRANSFER_DEFAULT = 0 }

        public enum FtpProxyType { FTP_PROXY_NONE = 0 }

        public enum ErrorCode { FTP_ERROR_NONE = 0, FTP_ERROR_INVALID_LOGIN = 530, FTP_ERROR_INVALID_PASSWORD = 531, FTP_ERROR_FILE_READ = 550, FTP_ERROR_FAILED = 1 }

        public class FileInformation
        {
            public string FileName;
            public long FileSize;
            public DateTime FileDate;
            public string FileOwner;
            public string FileGroup;
            public int FilePerms;
            public bool IsDirectory;
        }

        private Fluent.FtpClient _client;
        private Queue<Fluent.FtpListItem> _listing;

        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int RemotePort { get; set; } = 21;
        /// <summary>Seconds.</summary>
        public int Timeout { get; set; } = 20;
        public bool Passive { get; set; } = true;
        public bool Secure { get; set; }
        /// <summary>
        /// In this stub Connect reads only Passive and Secure and never this property, so
        /// FTP_OPTION_PASSIVE or FTP_OPTION_SECURE_IMPLICIT set here changes nothing, unlike
        /// SocketTools, where these options select passive mode and implicit TLS.
        /// </summary>
        public FtpOptions Options { get; set; }
        public bool KeepAlive { get; set; }
        /// <summary>
        /// In this stub Connect uses none of the proxy properties, so it always connects straight
        /// to HostName, unlike SocketTools, whose client connects through the proxy these
        /// properties name.
        /// </summary>
        public string ProxyHost { get; set; }
        public FtpProxyType ProxyType { get; set; }
        public string ProxyUser { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyPassword { get; set; }
        public int LastError { get; private set; }
        public string ResultString { get; private set; } = "";

        /// <summary>The runtime key the caller hands in; the stand-in keeps it and checks nothing.</summary>
        public bool Initialize(string runtimeLicenseKey)
        {
            return true;
        }

        public bool Connect()
        {
            return Run(() =>
            {
                _client = new Fluent.FtpClient(HostName, new NetworkCredential(UserName, Password), RemotePort);
                _client.Config.ConnectTimeout = Timeout * 1000;
                _client.Config.ReadTimeout = Timeout * 1000;
                _client.Config.DataConnectionType = Passive ? Fluent.FtpDataConnectionType.AutoPassive : Fluent.FtpDataConnectionType.AutoActive;
                _client.Config.EncryptionMode = Secure ? Fluent.FtpEncryptionMode.Implicit : Fluent.FtpEncryptionMode.None;
                _client.Config.SocketKeepAlive = KeepAlive;
                _client.Connect();
            });
        }

        public bool Disconnect()
        {
            return Run(() => { _client?.Disconnect(); _client?.Dispose(); _client = null; });
        }

        public bool ChangeDirectory(string path) => Run(() => _client.SetWorkingDirectory(path));

        public bool MakeDirectory(string path) => Run(() => Check(_client.CreateDirectory(path), path));

        public bool RemoveDirectory(string path) => Run(() => _client.DeleteDirectory(path));

        public bool DeleteFile(string path) => Run(() => _client.DeleteFile(path));

        public bool PutFile(string localFile, string remoteFile, FtpTransferOptions options)
        {
            return Run(() => Check(_client.UploadFile(localFile, remoteFile) == Fluent.FtpStatus.Success, remoteFile));
        }

        public bool GetFile(string localFile, string remoteFile, FtpTransferOptions options)
        {
            return Run(() => Check(_client.DownloadFile(localFile, remoteFile) == Fluent.FtpStatus.Success, remoteFile));
        }

        public bool OpenDirectory(string path)
        {
            return Run(() => _listing = new Queue<Fluent.FtpListItem>(_client.GetListing(path)));
        }

        /// <summary>
        /// In this stub it only takes the next queued entry, so calling it after GetNextFile does
        /// not start the listing over, unlike SocketTools, where it returns the first entry of the
        /// listing.
        /// </summary>
        public bool GetFirstFile(ref FileInformation fileInfo) => GetNextFile(ref fileInfo);

        /// <summary>False after the last entry, with LastError FTP_ERROR_FILE_READ as the end of the listing.</summary>
        public bool GetNextFile(ref FileInformation fileInfo)
        {
            if (_listing == null || _listing.Count == 0)
            {
                LastError = (int)ErrorCode.FTP_ERROR_FILE_READ;
                ResultString = "No more files";
                return false;
            }
            Fill(fileInfo, _listing.Dequeue());
            return true;
        }

        public bool CloseDirectory()
        {
            _listing = null;
            return true;
        }

        public bool GetFileStatus(string remoteFile, ref FileInformation fileInfo)
        {
            var info = fileInfo;
            return Run(() =>
            {
                var item = _client.GetObjectInfo(remoteFile);
                Check(item != null, remoteFile);
                Fill(info, item);
            });
        }

        private static void Fill(FileInformation fileInfo, Fluent.FtpListItem item)
        {
            fileInfo.FileName = item.Name;
            fileInfo.FileSize = item.Size;
            fileInfo.FileDate = item.Modified;
            fileInfo.FileOwner = item.RawOwner;
            fileInfo.FileGroup = item.RawGroup;
            fileInfo.FilePerms = item.Chmod;
            fileInfo.IsDirectory = item.Type == Fluent.FtpObjectType.Directory;
        }

        private static void Check(bool ok, string path)
        {
            if (!ok)
            {
                throw new InvalidOperationException("The server refused " + path);
            }
        }

        private bool Run(Action action)
        {
            try
            {
                action();
                LastError = 0;
                ResultString = "";
                return true;
            }
            catch (Exception ex)
            {
                var reply = ex as Fluent.Exceptions.FtpCommandException ?? ex.InnerException as Fluent.Exceptions.FtpCommandException;
                int code;
                LastError = reply != null && int.TryParse(reply.CompletionCode, out code) ? code : (int)ErrorCode.FTP_ERROR_FAILED;
                ResultString = ex.Message;
                return false;
            }
        }
    }
}
