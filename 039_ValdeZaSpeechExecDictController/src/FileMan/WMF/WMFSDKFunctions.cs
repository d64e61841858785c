/*
 * Declares the WMCreateEditor export of WMVCore.dll from the Windows Media Format SDK;
 * WMFMetaDataReader calls it to obtain a metadata editor.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.DictController.FileMan.WMF
{
  public class WMFSDKFunctions
  {
    [DllImport("WMVCore.dll", CallingConvention = CallingConvention.StdCall,
     CharSet = CharSet.Unicode, ExactSpelling = true,
     SetLastError = true)]
    public static extern UInt32 WMCreateEditor([MarshalAs(UnmanagedType.Interface)] out IWMMetadataEditor ppMetadataEditor);
  }
}
