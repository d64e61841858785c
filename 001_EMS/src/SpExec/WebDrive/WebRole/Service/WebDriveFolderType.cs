/*
 * Kinds of web drive folder; Dictate is the only one defined.
 */
namespace SpExec.WebDrive.WebRole.Service
{
    public enum WebDriveFolderType
    {
        Dictate
    }
}
