/*
 * Defines an RTF editor that callers can marshal calls onto through ISynchronizeInvoke, and that
 * can load, replace or copy its content.
 */
using System;
using System.ComponentModel;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic {

    public interface IRtfEditor: ISynchronizeInvoke {

        IntPtr Handle {
            get;
        }

        void LoadDocument(string rtfFilePath);

        void SetRtf(string rtfContent);

        void CopyAllTextToClipboard();

    }

}
