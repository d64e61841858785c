// Stand-in for the zip library "Package.Zip" (no registry serves it): its zip stream, entry and folder zipper handed on to SharpZipLib.
using System.IO;

namespace Package.Zip
{
    public class ZipOutputStream : ICSharpCode.SharpZipLib.Zip.ZipOutputStream
    {
        public ZipOutputStream(Stream baseOutputStream) : base(baseOutputStream)
        {
        }
    }

    public class ZipEntry : ICSharpCode.SharpZipLib.Zip.ZipEntry
    {
        public ZipEntry(string name) : base(name)
        {
        }
    }

    public class FastZip : ICSharpCode.SharpZipLib.Zip.FastZip
    {
    }
}
