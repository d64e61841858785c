/*
 * Implements the web-drive checks as a no-op: every query answers false, so callers treat each
 * path and dictation as not on a web drive.
 */
namespace ValdeZa.SpeechExec.DictController.WebDrive
{
    public class DummyWebDriveHelper : IWebDriveHelper
    {
        public DummyWebDriveHelper()
        {

        }
        public bool IsWebDrivePath(string path)
        {
            return false;
        }
        public bool IsDictationOnWebDrive(IDictationProperty dictProp)
        {
            return false;
        }

        public bool IsDictationWebDrivenAndItsXmlExists(string filePath)
        {
            return false;
        }

        /// <summary>
        /// Returns false without inspecting the path, even when it is null or empty.
        /// </summary>
        public bool IsDictationWebDrivenAndOnlyItsXmlExists(string soundFilePath)
        {
            return false;
        }
    }
}
