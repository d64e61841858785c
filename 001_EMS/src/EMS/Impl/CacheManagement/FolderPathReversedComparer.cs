using System;
using System.Collections.Generic;

namespace EMS.Impl.CacheManagement
{
    /// <summary>
    /// Compare folder paths descending.
    /// Cannot use FileInfo.FullName because of different lengths, for example:
    /// C:\Root\User
    /// C:\Root\User\Sub
    /// C:\Root\User\Sub1
    /// </summary>
    public class FolderPathReversedComparer: IComparer<string>
    {
        public int Compare(string x, string y)
        {
            // Negating the comparison sorts descending, so C:\Root\User\Sub comes before its
            // parent C:\Root\User.
            return -String.Compare(x, y);
        }
    }
}
