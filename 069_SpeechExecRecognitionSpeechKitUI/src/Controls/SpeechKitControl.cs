/*
 * Hosts a borderless RichTextBox that fills the control. It exposes the box directly as
 * RtfControlAsRichTextBox and through the private RichTextEditor adapter as RtfEditor. Setting
 * DataContext moves the PropertyChanged subscription from the old view model to the new one and
 * applies its zoom at once; later RtfZoomFactor changes reapply it. The adapter forwards loading,
 * RTF text, clipboard copy and the Invoke family to that same box, so code on another thread can
 * marshal its work onto the control's thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechKit.UI.ViewModels;

namespace SpeechExec.Recognition.SpeechKit.UI.Controls
{
    /// <summary>
    /// The SpeechKit editor's content: the document in a rich text control, which the recognition session writes to
    /// through RtfEditor, shown at the zoom of the editor's view model.
    /// </summary>
    public class SpeechKitControl : UserControl
    {
        private readonly RichTextBox _rtf = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
        private SpeechKitEditorVMBase _dataContext;

        public SpeechKitControl()
        {
            Controls.Add(_rtf);
            // Created once here and never replaced, so RtfEditor can be handed out before any view
            // model is set.
            RtfEditor = new RichTextEditor(_rtf);
        }

        public IRtfEditor RtfEditor { get; private set; }

        public RichTextBox RtfControlAsRichTextBox
        {
            get { return _rtf; }
        }

        public SpeechKitEditorVMBase DataContext
        {
            get { return _dataContext; }
            set
            {
                // Unsubscribing the previous model keeps it from changing the zoom of a control it
                // no longer drives.
                if (_dataContext != null)
                {
                    _dataContext.PropertyChanged -= DataContext_PropertyChanged;
                }
                _dataContext = value;
                if (_dataContext != null)
                {
                    _dataContext.PropertyChanged += DataContext_PropertyChanged;
                    // Setting null leaves the current zoom as it is.
                    ApplyZoom();
                }
            }
        }

        /// <summary>The control has no tools of its own that take a tool tip.</summary>
        public void ApplyToolTips(IToolTipProvider toolTipProvider)
        {
        }

        private void DataContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the zoom is followed; other property changes are ignored.
            if (e.PropertyName == "RtfZoomFactor")
            {
                ApplyZoom();
            }
        }

        private void ApplyZoom()
        {
            // A zero or negative factor is skipped and the current zoom stays.
            if (_dataContext.RtfZoomFactor > 0)
            {
                _rtf.ZoomFactor = (float)_dataContext.RtfZoomFactor;
            }
        }

        /// <summary>The rich text control as the recognition session's editor.</summary>
        private sealed class RichTextEditor : IRtfEditor
        {
            private readonly RichTextBox _rtf;

            public RichTextEditor(RichTextBox rtf)
            {
                _rtf = rtf;
            }

            public IntPtr Handle
            {
                // Reading Handle creates the window handle if it does not exist yet.
                get { return _rtf.Handle; }
            }

            public bool InvokeRequired
            {
                get { return _rtf.InvokeRequired; }
            }

            public void LoadDocument(string rtfFilePath)
            {
                _rtf.LoadFile(rtfFilePath, RichTextBoxStreamType.RichText);
            }

            public void SetRtf(string rtfContent)
            {
                _rtf.Rtf = rtfContent;
            }

            public void CopyAllTextToClipboard()
            {
                // The text is selected only for the copy; afterwards nothing is selected, whatever
                // was selected before.
                _rtf.SelectAll();
                _rtf.Copy();
                _rtf.DeselectAll();
            }

            public IAsyncResult BeginInvoke(Delegate method, object[] args)
            {
                return _rtf.BeginInvoke(method, args);
            }

            public object EndInvoke(IAsyncResult result)
            {
                return _rtf.EndInvoke(result);
            }

            /// <summary>
            /// Invoke blocks until the delegate has run on the control's thread. BeginInvoke
            /// returns at once, and EndInvoke waits for its result.
            /// </summary>
            public object Invoke(Delegate method, object[] args)
            {
                return _rtf.Invoke(method, args);
            }
        }
    }
}
