using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.DictController.FileMan.WMF
{
    /// <summary>
    /// Header attribute access of the WMF metadata editor (WMVCore.dll). Bound by vtable slot, so the two
    /// methods before GetAttributeByName keep their places.
    /// </summary>
    [ComImport, Guid("15CC68E3-27CC-4ecd-B222-3F5D02D80BD5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWMHeaderInfo3
    {
        void GetAttributeCount([In] ushort wStreamNum, [Out] out ushort pcAttributes);

        void GetAttributeByIndex([In] ushort wIndex, [Out, In] ref ushort pwStreamNum, IntPtr pwszName, [Out, In] ref ushort pcchNameLen,
            [Out] out WMT_ATTR_DATATYPE pType, IntPtr pValue, [Out, In] ref ushort pcbLength);

        void GetAttributeByName([Out, In] ref ushort pwStreamNum, [In, MarshalAs(UnmanagedType.LPWStr)] string pszName,
            [Out] out WMT_ATTR_DATATYPE pType, [Out, In, MarshalAs(UnmanagedType.LPArray)] byte[] pValue, [Out, In] ref ushort pcbLength);
    }
}
