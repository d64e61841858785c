using System;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared.Exceptions;

using ValdeZa.SpeechExec.DictController.FileMan.WMF.Attributes;
using ValdeZa.SpeechExec.DictController.Exceptions;

namespace ValdeZa.SpeechExec.DictController.FileMan.WMF
{
    internal sealed class WMFHelper
    {
        internal static WMFQWordAttribute getDuration(string sFileName)
        {
            Trace.LogEnter("WMFHelper", "getDuration", "{0}" , new object [] {sFileName});
            WMFQWordAttribute wmfDuration = null;
            // The metadata reader needs COM access to the WMF library; if reading fails,
            // the error is logged and no duration is returned.
            try
            {

                // Every exception, including a COM failure, is caught below, so callers only see
                // null and must fall back.
                WMFMetaDataReader wmfMetaDataReader = new WMFMetaDataReader();
                wmfDuration = wmfMetaDataReader.GetDurationAttribute(sFileName);
            }
            catch(Exception ex)
            {
                Trace.LogError("WMFHelper.getDuration - Unable to get duration using WMF API:" + ex.Message);
                wmfDuration = null;
            }
            return wmfDuration;
        }
    }
}
