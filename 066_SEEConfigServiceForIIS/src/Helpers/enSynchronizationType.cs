/*
 * Lists the two synchronization types, CopyFile and CopyOneByOne.
 */
namespace SEEConfigServiceForIIS.Helpers
{
    public enum enSynchronizationType
    {
        CopyFile,
        CopyOneByOne,
    };
}
