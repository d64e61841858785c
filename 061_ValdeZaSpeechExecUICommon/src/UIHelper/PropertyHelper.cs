using System;
using System.Text;
using System.Windows.Forms;
using SpExec.Common.Profiles;
using SpExec.Common.Environment;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpExec.Core.UI.Resources;
using SpExec.Core.UI;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class PropertyHelper
    {
        /// <summary>
        /// Next two constants define the delimiters that are used when property collection must be
        /// temporary stored as a string (in the clipboard)
        /// </summary>
        public static string CLIPBOARD_FIELD_DELIMITER = "\t";
        public static string CLIPBOARD_ROW_DELIMITER = Environment.NewLine;

        /// <summary>
        /// Builds one line per property, name and value separated by a tab, with rows joined by
        /// Environment.NewLine. For example, A=1 and B=2 give "A\t1", a newline, then "B\t2". An
        /// empty collection gives an empty string.
        /// </summary>
        public static string createClipboardStringFromPropertyCollection(PropertyColl coll)
        {
            StringBuilder bld = new StringBuilder();
            for (int count = 0; count < coll.Count; ++count)
            {
                // The row delimiter goes before every row except the first, so the result never
                // ends with a newline.
                if (count > 0)
                    bld.Append(CLIPBOARD_ROW_DELIMITER);

                bld.Append(createClipboardStringFromProperty(coll[count]));
            }
            return bld.ToString();
        }

        public static string createClipboardStringFromProperty(Property prop)
        {
            // Name and value are joined as they are, so a tab or newline inside either one ends up
            // unchanged in the text.
            return prop.Name + CLIPBOARD_FIELD_DELIMITER + prop.Value;
        }

        /// <summary>
        /// Stores the provided property collection (e.g the export filter info) in the windows clipboard with UnicodeText format.
        /// The caller can then also store the information in other Windows data formats.
        /// </summary>
        /// <param name="coll">The property collection to extract the data from and store in the clipboard</param>
        public static void putPropertyCollStringToClipboard(PropertyColl coll)
        {
            // Clipboard failures, such as another process holding the clipboard, are logged and
            // swallowed, so the caller gets no signal.
            try
            {
                string sClipboardString = createClipboardStringFromPropertyCollection(coll);
                // Passing true keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(new DataObject(DataFormats.UnicodeText, sClipboardString), true);
            }
            catch (Exception e)
            {
                Trace.LogError(StringConstants.ERR_CLIPBOARD_OPERATION_FAILED);
                Trace.LogError(e);
            }
        }

        /// <summary>
        /// Uses the Warning icon, while the directory and file dialogs use the Error icon.
        /// </summary>
        public static System.Windows.Forms.DialogResult showMissingRequiredPropertiesDialog(IWindow parentForm)
        {
            return MessageBox.Show(parentForm
                                , UICommonStrings.ERROR_ONE_REQUIRED_ATTRIBUTE_IS_MISSING
                                , Strings.ERROR_GENERIC_TITLE
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Warning);
        }

        public static DialogResult showProblematicDirectoryAndFilePropertiesDialog(IWin32Window parentForm)
        {
            // Falls back to the generic invalid directory-or-file message.
            return showProblematicDirectoryAndFilePropertiesDialog(parentForm, UICommonStrings.ERROR_DIR_OR_FILE_PROPERTY_IS_INVALID );
        }

        public static DialogResult showProblematicDirectoryAndFilePropertiesDialog(IWin32Window parentForm, string errorMessage)
        {
            return MessageBox.Show(parentForm
                                , errorMessage
                                , Strings.ERROR_GENERIC_TITLE
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Error);
        }
    }
}
