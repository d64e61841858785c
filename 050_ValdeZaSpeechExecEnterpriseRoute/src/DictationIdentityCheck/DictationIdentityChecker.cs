/*
 * Decides whether a destination file already holds the same dictation as a source dictation. A
 * missing file gives DoesNotExist. A file whose dictation properties cannot be read, or whose
 * author, creation second or length differ, gives ExistsButDifferent. Only a file that also
 * matches the source byte for byte gives ExistsAndIdentical. Every check goes through a helper
 * from ObjectFactory whose methods are virtual.
 */
using System;
using System.IO;
using ValdeZa.SpeechExec.DictController;

using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.Router.DictationIdentityCheck
{
    class DictationIdentityChecker
    {
        private DictationIdentityCheckerHelper _helper;

        public DictationIdentityChecker()
        {
            Trace.LogEnter("DictationIdentityChecker", "DictationIdentityChecker");
            _helper = ObjectFactory.GetInstance<DictationIdentityCheckerHelper>(true);
        }

        internal virtual DictationIdentityCheckResult CheckDictationIdentity(IDictationProperty sourceDictProp, FileInfo destinationFileInfo)
        {
            Trace.LogEnter("DictationIdentityChecker", "CheckDictationIdentity");
            try
            {
                string fileName = Path.GetFileName(sourceDictProp.DictationFileName);
                if (_helper.DoesDestinationFileNotExist(destinationFileInfo))
                    return DictationIdentityCheckResult.DoesNotExist;

                String sDestinationFilePath = destinationFileInfo.FullName;

                IDictationProperty destinationDictProp = null;
                try
                {
                    // An ExSPCAPIError while reading the destination's properties is treated as a
                    // different dictation, not as an error.
                    _helper.GetDictationProperty(DictPropCtrl, sDestinationFilePath, ref destinationDictProp);
                }
                catch (ExSPCAPIError)
                {
                    return DictationIdentityCheckResult.ExistsButDifferent;
                }

                if (_helper.AreDictationsNotIdenticalByDictProps(sourceDictProp, destinationDictProp))
                    return DictationIdentityCheckResult.ExistsButDifferent;

                if (_helper.AreDictationsNotIdenticalByContent(sourceDictProp.DictationFileName, sDestinationFilePath))
                    return DictationIdentityCheckResult.ExistsButDifferent;

                return DictationIdentityCheckResult.ExistsAndIdentical;
            }
            catch (Exception ex)
            {
                // Any other exception is logged and passed on to the caller.
                Trace.LogError(ex);
                throw ex;
            }
        }

        private DictationPropertyControl DictPropCtrl
        {
            get
            {
                // A control is fetched from ObjectFactory on every access.
                return ObjectFactory.GetInstance<DictationPropertyControl>(true);
            }
        }

    }
}
