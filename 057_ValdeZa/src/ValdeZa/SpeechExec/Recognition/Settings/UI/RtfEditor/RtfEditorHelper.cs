/*
 * Wraps two editor tasks. One runs a Tern control command only when the control reports it
 * enabled. The other checks that a file looks like RTF by searching its first 20 characters for
 * \rtf, read first with the reader's default encoding and then again as UTF-16.
 */
using SpeechExec.Recognition.Settings.UI.Exceptions;
using System;
using System.IO;
using System.Text;

namespace ValdeZa.SpeechExec.Recognition.Settings.UI.RtfEditor
{
    public class RtfEditorHelper
    {
        private const Int32 KeyLineDeleteId = 628;
        private const Int32 KeyFieldDeleteId = 630;

        /// <summary>
        /// Returns true only when the command was enabled, was run, and is one of the two delete
        /// ids; any other enabled command still runs but yields false.
        /// </summary>
        public virtual bool ExecuteTernCommand(SubSystems.TE.Tern ternControl, Int32 commandId)
        {
            Trace.LogEnter(nameof(RtfEditorHelper), nameof(ExecuteTernCommand), "{0}", commandId);
            
            if (ternControl.TerMenuEnable2(commandId))
            {
                ternControl.TerCommand(commandId);

                if (commandId == KeyLineDeleteId || KeyFieldDeleteId == commandId)
                {
                    return true;
                }
            }

            return false;
        }

        public virtual void ValidateRTFFile(string rtfFilePath)
        {
            Trace.LogEnter(nameof(RtfEditorHelper), nameof(ValidateRTFFile), "{0}", rtfFilePath);

            StreamReader sr = null;

            // Only RtfDocumentNotValidException leaves this method; any other failure, such as a
            // missing file, is logged and swallowed, so the call returns normally.
            try
            {
                // check if the template file is RTF file
                sr = new StreamReader(rtfFilePath);
                char[] header = new char[20];
                sr.ReadBlock(header, 0, header.Length);
                sr.Close();
                // A file starting "{\rtf1\ansi" passes on this first read; the text is lower-cased
                // first, so "\RTF" passes too.
                if (!(new string(header)).ToLower().Contains(@"\rtf"))
                {
                    sr = new StreamReader(rtfFilePath, Encoding.Unicode);
                    sr.ReadBlock(header, 0, header.Length);
                    sr.Close();

                    if (!(new string(header)).ToLower().Contains(@"\rtf"))
                    {
                        throw new RtfDocumentNotValidException(rtfFilePath);
                    }
                }
            }
            catch (RtfDocumentNotValidException)
            {
                throw;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }
    }
}
