/*
 * Backs the editor window for a single autotext. The base constructor runs first: it wires the
 * window's events and creates the command executor. This class then titles the window, loads the
 * autotext into the window's RTF editor through the session, and makes itself the window's data
 * context. Saving writes the property panel data first, then the editor session, and only then
 * raises SaveRequested. Only bold, italic, underline, spell check and find are reported as enabled
 * RTF commands.
 */
namespace SpeechExec.Recognition.SpeechKit.UI.ViewModels
{
    using System;
    using System.ComponentModel;
    using ValdeZa.SpeechExec;
    using ValdeZa.SpeechExec.Core;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    using SpeechExec.Recognition.Common.Data.SpeechMagic;
    using SpeechExec.Recognition.Common.Interfaces.SpeechKit;
    using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
    using SpeechExec.Recognition.SpeechKit.UI.Helpers;
    using SpeechExec.Recognition.SpeechKit.UI.Interfaces;
    using SpeechExec.Recognition.SpeechKit.UI.ViewModels.AutotextProperties;
    using SpeechExec.Recognition.UI.Common.Enums;
    using SpeechExec.Recognition.UI.Common.Helpers;

    public class SpeechKitAutotextEditorVM : SpeechKitEditorVMBase
    {
        /// <summary>
        /// This event fires before a jumppoint is added
        /// </summary>
        public event Action<string> BeforeJumppointAdded;

        public event Action SaveRequested;

        /// <summary>
        /// Passes null for the dictation properties view model. The base constructor runs its own
        /// parameterless Initialize before this body calls Initialize(autotext), so window events
        /// and the command executor already exist when the autotext is opened.
        /// </summary>
        public SpeechKitAutotextEditorVM(Autotext autotext, ISpeechKitRecorderSession session, ISpeechKitRecorderWindow window) : base(session, window, null)
        {
            Trace.LogEnter("SpeechKitAutotextEditorVM", "SpeechKitAutotextEditorVM");
            Initialize(autotext);
        }

        /// <summary>
        /// This is an overload, not an override of the base Initialize(), so the virtual call made
        /// from the base constructor never reaches it.
        /// </summary>
        protected virtual void Initialize(Autotext autotext)
        {
            Trace.LogEnter("SpeechMagicAutotextEditorVM", "Initialize");

            Title = Properties.Resources.TitleAutotextEditor;

            // The preserver is disposed when the open call returns or throws, because it is scoped
            // to the using block.
            using (new ClipboardPreserver())
            {
                AutotextEditorSession.OpenAutotextInUIThread(Window.RtfEditor, autotext);
            }

            // The data context is set last, so bindings first see the window with the title
            // already assigned.
            Window.DataContext = this;
        }

        internal override EditorType EditorType => EditorType.DictationAutotext;


        /// <summary>
        /// Gets the autotext editor session
        /// </summary>
        /// <value>The autotext editor session.</value>
        public IAutotextEditorSession AutotextEditorSession
        {
            get
            {
                // The as-cast yields null when the session does not implement
                // IAutotextEditorSession. Initialize and Save both call through this property, so
                // they rely on a session that does.
                return Session as IAutotextEditorSession;
            }
        }

        /// <summary>
        /// Gets or sets SynchronizeInvokeObject
        /// </summary>
        [NotNotifyProperty]
        public ISynchronizeInvoke SynchronizeInvokeObject { get; set; }

        #region PropertyPanelDatacontext
        /// <summary>
        /// gets or sets the autotext property we viewmodel
        /// </summary>
        [NotNotifyProperty]
        public AutotextPropertiesVM AutotextProperties { get; private set; }


        /// <summary>
        /// property exposed to show the dirty status of the data edited in the 
        /// AutotextPropertyPanel
        /// </summary>
        [NotNotifyProperty]
        public bool IsDirty
        {
            get
            {
                // There is no backing field here; reads and writes go straight to the property
                // panel view model.
                return AutotextProperties.IsDirty;
            }

            set
            {
                AutotextProperties.IsDirty = value;
            }
        }
        #endregion PropertyPanelDatacontext
        internal override bool IsRtfCommandEnabled(RtfCommand tool)
        {
            Trace.LogEnter("SpeechMagicAutotextEditorVM", "IsRtfToolEnabled", "{0}", tool);
            ObjectFactory.GetInstance<ToolbarHelper>(false);
            // Acts as a whitelist: these five commands return true, and every other RtfCommand
            // value falls through to false.
            switch (tool)
            {
            case RtfCommand.RtfBold:
            case RtfCommand.RtfItalic:
            case RtfCommand.RtfUnderline:
            case RtfCommand.SpellCheck:
            case RtfCommand.Find:
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves the content back to the server
        /// </summary>
        public virtual void Save()
        {
            Trace.LogEnter("SpeechMagicAutotextEditorVM", "Save");
            // Property panel data is saved before the editor content, and the session save runs
            // while the clipboard preserver is in scope.
            AutotextProperties.Save();
            using (new ClipboardPreserver())
            {
                AutotextEditorSession.Save();
            }

            // Listeners are raised only when both saves returned without throwing; with no
            // subscribers, nothing happens.
            SaveRequested?.Invoke();
        }
    }
}
