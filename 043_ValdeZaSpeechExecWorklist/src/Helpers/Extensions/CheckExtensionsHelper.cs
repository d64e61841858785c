/*
 * Runs two checks against a dictation extension folder. Each uses a fresh extensibility object
 * that the factory creates in a new AppDomain and unloads afterwards. CheckExtensions counts
 * MetadataExchange extensions at the resolved path. It picks an icon and message by that count,
 * shows them in a modal detailed message box owned by the caller's parent window, and returns the
 * count. RetrieveDisplayedPropertyIDs discovers the MetadataExchange extension at a path and
 * returns its displayed property IDs as one comma-separated string.
 */
using System.Linq;

namespace ValdeZa.SpeechExec.Worklist.Helpers.Extensions
{
    /// <summary>
    /// CheckExtensionsHelper
    /// </summary>
    internal class CheckExtensionsHelper
    {
        /// <summary>
        /// 拡張機能をテストする
        /// </summary>
        /// <param name="e">e</param>
        /// <returns>int</returns>
        internal int CheckExtensions(UICommon.ViewModel.CheckExtensionsEventArgs e)
        {
            Trace.LogEnter("CheckExtensionsHelper", "CheckExtensions");

            //アプリで別ドメインで拡張機能をテストする
            ISpeechExecDictationExtensibility extensibility =
                DictationExtensibilityFactory.I.CreateNewDictationExtensibilityInNewAppDomain();

            extensibility.ExtensionPath = e.ExtensionPathResolved;
            int iValue = extensibility.GetExtensionCount(SpeechExecDictationExtensionType.MetadataExchange);
            // The extensibility is unloaded as soon as the count is read, before the dialog opens,
            // so its AppDomain is not kept loaded while the message is shown.
            DictationExtensibilityFactory.I.UnloadExtensibility(extensibility);

            System.Drawing.Icon icIcon = null;
            string strMessage;

            // The count selects the message: -1 gives the error text for an inaccessible or
            // missing directory, 0 a warning, and 1 an information message. Any other value, such
            // as 3, gives a warning whose text also receives the count as a second format
            // argument.
            switch (iValue)
            {
                case -1:
                    icIcon = System.Drawing.SystemIcons.Error;
                    strMessage = string.Format(
                        Common.Resources.CommonErrorStrings.ERROR_DEST_DIR_INACCESSIBLE_OR_NOT_EXIST,
                        Resources.WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
                    break;

                case 0:
                    icIcon = System.Drawing.SystemIcons.Warning;
                    strMessage = string.Format(
                        Resources.WLStrings.ExtensibilityTestNoExtensionFound,
                        Resources.WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
                    break;

                case 1:
                    icIcon = System.Drawing.SystemIcons.Information;
                    strMessage = string.Format(
                        Resources.WLStrings.ExtensibilityTestOneExtensionFound,
                        Resources.WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
                    break;

                default:
                    icIcon = System.Drawing.SystemIcons.Warning;
                    strMessage = string.Format(
                        Resources.WLStrings.ExtensibilityTestMoreThanOneExtensionFound,
                        Resources.WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, iValue);
                    break;
            }

            using (UICommon.Forms.FrmDetailedMessageBox dlg = new UICommon.Forms.FrmDetailedMessageBox(
                Resources.WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, strMessage, string.Empty))
            {
                dlg.MessageBoxIcon = icIcon;
                // ShowDialog blocks until the box is closed, so the count is returned only
                // afterwards; the using block disposes the form.
                dlg.ShowDialog(e.Parent);
            }

            return iValue;
        }

        /// <summary>
        /// 表示プロパティIDsの読み込み
        /// </summary>
        /// <param name="extensionPath">拡張パス</param>
        /// <returns>表示プロパティIDsのリスト</returns>
        internal string RetrieveDisplayedPropertyIDs(string extensionPath)
        {
            Trace.LogEnter("CheckExtensionsHelper", "RetrieveDisplayedPropertyIDs");

            ISpeechExecDictationExtensibility extensibility = null;
            try
            {
                extensibility = DictationExtensibilityFactory.I.CreateNewDictationExtensibilityInNewAppDomain();
                extensibility.ExtensionPath = extensionPath;
                if (extensibility.Discover(SpeechExecDictationExtensionType.MetadataExchange))
                {
                    string[] ids = extensibility.MetadataExchange.GetDisplayedPropertyIds();
                    // E.g. IDs {"Author","Priority"} give "Author,Priority"; an empty array gives
                    // an empty string, unlike the null returned when discovery fails.
                    return string.Join(",", ids);
                }
            }
            finally
            {
                // Runs on the early return and on an exception alike, so the extensibility is
                // unloaded on every path out of the try.
                DictationExtensibilityFactory.I.UnloadExtensibility(extensibility);
            }
            // Reached only when Discover returns false, so null means no MetadataExchange
            // extension was found at the path.
            return null;
        }
    }
}
