/*
 * Declares four yes/no queries on whether a path or dictation is on a web drive and whether its
 * XML file exists.
 */
using System;

namespace ValdeZa.SpeechExec.DictController.WebDrive
{
    public interface IWebDriveHelper
    {
        Boolean IsWebDrivePath(String path);
        Boolean IsDictationOnWebDrive(IDictationProperty dictProp);
        Boolean IsDictationWebDrivenAndItsXmlExists(string filePath);
        bool IsDictationWebDrivenAndOnlyItsXmlExists(string soundFilePath);
    }
}
