/*
 * Loads an autotext's stored content and metadata into a new editor document bound to an RTF
 * editor control, lets callers insert jump points and check for named ones, and writes the
 * document back into the same autotext on save. Opening runs on the control's own thread when
 * called from elsewhere, and each open first closes the previous document, so the session holds at
 * most one document at a time. Save and InsertJumppoint work on the document set by Open, so Open
 * must run first. Phonetic transcription requests pass straight through to a transcriber obtained
 * at construction.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;
using SpeechExec.Core.WinAPI;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Session.Helper;
using SpeechMagic.InterActive.Editor;
using SpeechMagic.InterActive.Editor.TextInterface;
using System;
using System.ComponentModel;
using System.Text;

namespace SpeechExec.Recognition.SpeechMagic.Session
{
    internal class AutotextEditorSession : SessionBase, IAutotextEditorSession
    {
        private PhoneticTranscriber _phoneticTranscriber;

        public AutotextEditorSession(IEditor editor) : base(editor)
        {
            Trace.LogEnter("AutotextEditorSession", "AutotextEditorSession");
            _phoneticTranscriber = ObjectFactory.GetInstance<PhoneticTranscriber>(false);
        }

        public override SessionType SessionType
        {
            get { return SessionType.AutotextOrSample; }
        }

        protected Autotext Autotext { get; set; }

        string[] IAutotextEditorSession.AvailableContexts { get { return _phoneticTranscriber.AvailableContexts; } }

        void IAutotextEditorSession.OpenAutotextInUIThread(IRtfEditor editorControl, Autotext autotext)
        {
            Trace.LogEnter("AutotextEditorSession", "OpenAutotextInUIThread");
            // Open reads the control's handle and sets its RTF, so it is routed to the thread that
            // owns the control.
            if (editorControl.InvokeRequired)
            {
                editorControl.Invoke(new Action<IRtfEditor, Autotext>(Open), new object[] { editorControl, autotext });
            }
            else
            {
                Open(editorControl, autotext);
            }
        }

        void IAutotextEditorSession.Save()
        {
            Trace.LogEnter("AutotextEditorSession", "Save");
            byte[] content, meta;
            // Content and metadata are stored as a pair because Open needs both to reload the
            // document.
            TextDocument.SaveToMemory(out content, out meta);
            Autotext.Content = content;
            Autotext.Metadata = meta;
        }

        void IAutotextEditorSession.InsertJumppoint(JumpPoint jumppoint)
        {
            Trace.LogEnter("AutotextEditorSession", "InsertJumppoint", "{0}", jumppoint);
            ISplitInfo splitInfo;
            IDeletionInfo deletionInfo;
            IArea jumppointsArea = TextDocument.InsertArea(AreaType.jumppoint, out splitInfo, out deletionInfo);
            // Unnamed jump points get no attributes, so HasAnyNamedJumppoint, which looks only for
            // GotoNAME, does not count them.
            if (jumppoint.IsNamed)
            {
                jumppointsArea["GotoNAME"] = jumppoint.Name;
                jumppointsArea["PhonTrans"] = jumppoint.PhoneticTranscription;
            }
            jumppointsArea.SetCursorToEnd();
        }

        GeneratedPhoneticTranscriptions IAutotextEditorSession.GeneratePhoneticTranscriptions(String text)
        {
            return _phoneticTranscriber.GeneratePhoneticTranscriptions(text);
        }

        GeneratedPhoneticTranscriptions IAutotextEditorSession.GeneratePhoneticTranscriptions(String context, String text)
        {
            return _phoneticTranscriber.GeneratePhoneticTranscriptions(context, text);
        }

        bool IAutotextEditorSession.HasAnyNamedJumppoint()
        {
            Trace.LogEnter("AutotextEditorSession", "HasAnyNamedJumppoint");
            // With no open document the answer is false rather than an error.
            if (TextDocument != null)
            {
                foreach (IArea jumppointArea in TextDocument.GetAreas(AreaType.jumppoint, false))
                {
                    if (jumppointArea["GotoNAME"] != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal override void Close()
        {
            Trace.LogEnter("AutotextEditorSession", "Close");
            if (TextDocument != null)
            {
                // The document is removed from the editor before its COM reference is released;
                // setting it to null makes a second Close do nothing.
                Editor.RemoveDocument(TextDocument.Id);
                ObjectFactory.GetInstance<UnmanagedFunctionality>(true).ReleaseComObject(TextDocument);
                TextDocument = null;
            }
        }

        internal virtual void Open(IRtfEditor editorControl, Autotext autotext)
        {
            Trace.LogEnter("AutotextEditorSession", "Open");
            // Any previous document is discarded without saving, so callers must call Save first
            // if they want to keep its changes.
            Close();
            Autotext = autotext;
            byte[] content = Autotext.Content;

            // Each open gets a fresh GUID string as its document id.
            String documentId = ObjectFactory.GetInstance<IdentifierGenerator>(true).GenerateGuid().ToString();

            // Null or empty content yields a blank document, and any stored metadata is ignored.
            if (content.IsNullOrEmpty())
            {
                TextDocument = Editor.NewDocument(documentId, editorControl.Handle, null);
            }
            else
            {
                byte[] meta = Autotext.Metadata;
                // The bytes are decoded as ASCII, so bytes above 127 show as '?' in the control.
                editorControl.SetRtf(new ASCIIEncoding().GetString(Autotext.Content));
                TextDocument = Editor.NewDocument(documentId, editorControl.Handle, null);
                TextDocument.LoadFromMemory(ref content, ref meta);
            }
        }
    }
}
