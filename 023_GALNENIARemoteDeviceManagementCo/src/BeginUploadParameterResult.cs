/*
 * Data carriers for starting a file upload. The parameter describes the file by type, original
 * name, hash and size, with optional image, firmware or Android app details. The result reports
 * the assigned ids, a start position and whether the upload is complete.
 */
using System;
using GALNENIA.RemoteDeviceManagement.Common.Device;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    public class BeginUploadFileParameter
    {
        public string FileType { get; set; }
        public string OriginalName { get; set; }
        public byte[] Hash { get; set; }
        public long Size { get; set; }

        public ImageType ImageType { get; set; }

        public FirmwareFileDeviceType FirmwareType { get; set; }
        public string FirmwareVersion { get; set; }
        public AndroidApp AndroidApp { get; set; }
    }

    public class AndroidApp
    {
        public string PackageName { get; set; }
        public string DisplayName { get; set; }
        public string VersionName { get; set; }
        public long VersionCode { get; set; }
    }

    public class BeginUploadResult
    {
        public int FileId { get; set; }
        public long StartPosition { get; set; }
        /// <summary>
        /// Computed rather than stored: true exactly when CompletedFileName is neither null nor
        /// empty, so an empty string counts as not completed.
        /// </summary>
        public bool IsCompleted { get { return !String.IsNullOrEmpty(CompletedFileName); } }
        public string CompletedFileName { get; set; }
        public int ImageId { get; set; }

        public int FirmwareId { get; set; }
        public int AndroidAppId { get; set; }
    }
}
