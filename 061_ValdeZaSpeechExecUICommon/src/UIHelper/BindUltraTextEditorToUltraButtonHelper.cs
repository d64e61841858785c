/*
 * Pressing Enter in an UltraTextEditor clicks an UltraButton, through one shared instance reached
 * via I. Bind records each editor-to-button pair and hooks the editor's KeyDown and Disposed
 * events. textBox_KeyDown looks up the sender and clicks its button on Enter. textBox_Disposed
 * unhooks both events and drops the entry. An editor is bound to only one button at a time.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.UICommon;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Binds UltraTextEditor's TextKey.Enter to UltraButton's PerformClick()
    /// Usage: BindUltraTextEditorToUltraButtonHelper.I.Bind(new UltraTextEditor[] {ultraTextEditor1, ultraTextEditor2}, ultraButton1);
    /// </summary>
    public class BindUltraTextEditorToUltraButtonHelper
    {
        /// <summary>
        /// Maps each bound editor to the button its Enter key clicks; a key being present also
        /// means that editor's handlers are attached.
        /// </summary>
        private Dictionary<UltraTextEditor, UltraButton> m_controlBindings;
        static BindUltraTextEditorToUltraButtonHelper m_instance;

        static BindUltraTextEditorToUltraButtonHelper()
        {
            if (m_instance == null)
            {
                m_instance = new BindUltraTextEditorToUltraButtonHelper();
            }
        }

        private BindUltraTextEditorToUltraButtonHelper()
        {
            m_controlBindings = new Dictionary<UltraTextEditor, UltraButton>();
        }

        /// <summary>
        /// Singleton.
        /// </summary>
        public static BindUltraTextEditorToUltraButtonHelper I
        {
            get { return m_instance; }
        }

        /// <summary>
        /// For each text editor fires its click on the KeyEvent.Enter.
        /// </summary>
        public void Bind(UltraTextEditor[] textBoxes, UltraButton button)
        {
            Trace.LogEnter("BindTextBoxToButtonHelper", "AddSelectorGroup");

            foreach (UltraTextEditor textEditor in textBoxes)
            {
                Bind(textEditor, button);
            }
        }

        /// <summary>
        /// Fires the buttons click on Enter key released in the text box.
        /// </summary>
        public void Bind(UltraTextEditor textBox, UltraButton button)
        {
            Trace.LogEnter("BindTextBoxToButtonHelper", "AddSelectorGroup");

            // A later Bind of the same editor, even to a different button, is ignored, so the
            // handlers are never attached twice.
            if (!m_controlBindings.ContainsKey(textBox))
            {
                m_controlBindings.Add(textBox, button);

                textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
                textBox.Disposed += new System.EventHandler(textBox_Disposed);
            }
        }

        private void textBox_Disposed(object sender, System.EventArgs e)
        {
            UltraTextEditor textBox = (UltraTextEditor)sender;
            // A new delegate for the same instance method compares equal, so this detaches the
            // handler that Bind added.
            textBox.KeyDown -= new KeyEventHandler(textBox_KeyDown);
            textBox.Disposed -= new System.EventHandler(textBox_Disposed);
            // Removing the entry stops the shared dictionary from keeping a reference to the
            // disposed editor and its button.
            m_controlBindings.Remove(textBox);
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter("BindTextBoxToButtonHelper", "textBox_KeyDown");

            UltraTextEditor textBox = sender as UltraTextEditor;

            // Only Enter clicks the button; every other key passes through.
            if (m_controlBindings.ContainsKey(textBox) && e.KeyCode == Keys.Enter)
            {
                m_controlBindings[textBox].PerformClick();
            }
        }
    }
}
