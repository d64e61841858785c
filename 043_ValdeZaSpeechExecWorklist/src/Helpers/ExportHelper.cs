/*
 * Exports recognised text either to the clipboard or to a file, and reports every failure as a
 * DragonSessionExportException. Export picks the target by mode. File-level exceptions are first
 * mapped to specific localized messages, and the outer handler then prefixes them with a general
 * export error text. Any other exception gets the general text alone.
 */
using System;
using System.IO;
using System.Security;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.Enums;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Core.Exceptions;
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    public static class ExportHelper
    {
        /// <summary>
        /// Modes other than the three handled do nothing. rtfContent is what gets written to files;
        /// plainText is used only for the clipboard.
        /// </summary>
        public static void Export(SRFinishExportMode option, string rtfContent, string plainText, string exportPath)
        {
            Trace.LogEnter("ExportHelper", "Export");
            
            try
            {
                switch (option)
                {
                    case SRFinishExportMode.ExportToClipboard:
                        // Both the plain text and the RTF form go onto the clipboard.
                        RTFManager.CopyTextToClipboard(plainText, rtfContent);
                        break;
                    case SRFinishExportMode.ExportToDoc:
                    // Doc and Rtf share this branch, so a doc export writes the same RTF content,
                    // only under whatever name exportPath gives it.
                    case SRFinishExportMode.ExportToRtf:
                        // The specific handlers come before the IOException handler because
                        // PathTooLongException, DirectoryNotFoundException and
                        // FileNotFoundException derive from IOException. Each rethrows with an
                        // English technical text and a localized user message.
                        try
                        {
                            string strExportTargetDirectoryPath = Path.GetDirectoryName(exportPath);

                            // Missing folders are created first, so WriteAllText does not fail
                            // with DirectoryNotFoundException.
                            if (!DirectoryHelper.directoryExistsWithTimeout(strExportTargetDirectoryPath))
                                DirectoryHelper.createDirectorySafe(strExportTargetDirectoryPath);

                            // Overwrites any existing file. File.WriteAllText writes UTF-8 without
                            // a byte order mark.
                            File.WriteAllText(exportPath, rtfContent);
                        }
                        catch (PathTooLongException ex)
                        {
                            throw new DragonSessionExportException(
                                "The path or name is longer than the system-defined maximum length.",
                                CommonErrorStrings.ERROR_PATH_OR_NAME_IS_TOO_LONG, ex);
                        }
                        catch (ArgumentException ex)
                        {
                            // Covers path errors such as an empty path or one with invalid
                            // characters; ArgumentNullException also lands here, since it derives
                            // from ArgumentException.
                            throw new DragonSessionExportException(
                                "The specified file name is invalid.", CommonErrorStrings.SPX_E_INVALIDFILENAME, ex);
                        }
                        catch (DirectoryNotFoundException ex)
                        {
                            throw new DragonSessionExportException(
                                "The destination directory is inaccessible or does not exist.",
                                CommonErrorStrings.ERROR_DEST_DIR_INACCESSIBLE_OR_NOT_EXIST, ex);
                        }
                        catch (NotSupportedException ex)
                        {
                            throw new DragonSessionExportException(
                                "The specified file name is invalid.",
                                CommonErrorStrings.SPX_E_INVALIDFILENAME, ex);
                        }
                        catch (FileNotFoundException ex)
                        {
                            throw new DragonSessionExportException(
                                "The specified file does not exist.",
                                CommonErrorStrings.SPX_E_INVALIDFILE, ex);
                        }
                        catch (IOException ex)
                        {
                            throw new DragonSessionExportException(
                                "An input/output error occurred while accessing the specified file.",
                                CommonErrorStrings.SPX_E_IO, ex);
                        }
                        catch (SecurityException ex)
                        {
                            throw new DragonSessionExportException(
                                "Access to the path is denied.",
                                CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED,
                                ex);
                        }
                        break;
                }
            }
            catch (DragonSessionExportException ex)
            {
                // Exceptions thrown by the inner handlers are caught here because they are raised
                // inside the outer try. The user text becomes the export error text, a space and
                // the errors-occurred text, then the specific message on a new line. The original
                // cause is kept as the inner exception.
                string strExportErrorMsg = WLStrings.MESSAGE_ERROR_IN_EXPORT + " " +
                    CommonErrorStrings.ERROR_FOLLOWING_ERRORS_OCCURED + Environment.NewLine +
                    ex.LocalizedMessage;

                throw new DragonSessionExportException("Error in the Export", strExportErrorMsg, ex.InnerException);
            }
            catch (Exception ex)
            {
                // Anything else, such as a clipboard failure, gets only the general export
                // message.
                throw new DragonSessionExportException("Error in the Export", WLStrings.MESSAGE_ERROR_IN_EXPORT, ex);
            }
        }
    }
}
