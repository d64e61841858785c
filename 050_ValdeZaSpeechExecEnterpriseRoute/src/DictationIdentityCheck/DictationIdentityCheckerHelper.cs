/*
 * Supplies the single checks that DictationIdentityChecker combines. Each method returns true when
 * the file is missing or the dictations differ, so the caller can stop at the first true result.
 */
using System;
using System.IO;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Enterprise.Router.DictationIdentityCheck
{
    class DictationIdentityCheckerHelper
    {
        public DictationIdentityCheckerHelper()
        {
            Trace.LogEnter("DictationIdentityCheckerHelper", "DictationIdentityCheckerHelper");
        }

        internal virtual bool DoesDestinationFileNotExist(FileInfo fi)
        {
            Trace.LogEnter("DictationIdentityCheckerHelper", "DoesDestinationFileNotExist");
            return (! fi.Exists);
        }

        internal virtual void GetDictationProperty(DictationPropertyControl dictPropCtrl, String dictationFilePath, ref IDictationProperty dictProp)
        {
            Trace.LogEnter("DictationIdentityCheckerHelper", "GetDictationProperty", "{0}", dictationFilePath);
            dictPropCtrl.GetDictationProperty(dictationFilePath, ref dictProp, true);
        }

        internal virtual bool AreDictationsNotIdenticalByDictProps(IDictationProperty dictSource, IDictationProperty dictDest)
        {
            Trace.LogEnter("DictationIdentityCheckerHelper", "AreDictationsNotIdenticalByDictProps");
            // If either property set is missing, the dictations count as different. Otherwise
            // authors are compared ignoring case, creation times in whole seconds, and lengths
            // exactly. Both Author values must be non-null, because ToLower is called on them.
            if (dictSource == null || dictDest == null)
                return true;

            return ((dictSource.Author.ToLower() != dictDest.Author.ToLower()) ||
                    (this.GetDictationCreationTimesInSeconds(dictSource.CreationDateTime) != this.GetDictationCreationTimesInSeconds(dictDest.CreationDateTime)) ||
                    (dictSource.DictationLength != dictDest.DictationLength));
        }

        internal virtual bool AreDictationsNotIdenticalByContent(String sourceFilePath, String destFilePath)
        {
            Trace.LogEnter("DictationIdentityCheckerHelper", "AreDictationsNotIdenticalByContent", "{0}, {1}", sourceFilePath, destFilePath);
            // The result is negated because the directory helper reports equality, while this
            // method reports difference.
            return (! DirectoryHelper.fileCompareByContent(sourceFilePath, destFilePath, true));
        }

        private Int64 GetDictationCreationTimesInSeconds(DateTime date)
        {
            Trace.LogEnter("DictationIdentityCheckerHelper", "GetDictationCreationTimesInSeconds", "{0}", date);
            // A tick is 100 ns, so 10,000,000 ticks make one second, and integer division drops
            // the fraction. For example, 10:00:00.4 and 10:00:00.9 match, while 10:00:00.9 and
            // 10:00:01.1 do not.
            return date.Ticks / 10000000;
        }
    }
}
