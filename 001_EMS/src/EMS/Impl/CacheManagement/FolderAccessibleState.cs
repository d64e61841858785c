/*
 * States a folder's accessibility can take; only ReadyForDisplay exists.
 */
namespace EMS.Impl.CacheManagement
{
    public enum FolderAccessibleState
    {
        ReadyForDisplay
    }
}
