using System.Collections.Generic;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Utility class to binding the press of Enter to trigger click event of a button
    /// </summary>
    public class BindTextBoxToButtonHelper
    {
        private Dictionary<TextBox, Button> m_controlBindings;
        private static BindTextBoxToButtonHelper m_instance = null;

        /// <summary>
        /// The single instance is built once in the type initializer and lives for the whole
        /// process.
        /// </summary>
        static BindTextBoxToButtonHelper()
        {
            if (m_instance == null)
            {
                m_instance = new BindTextBoxToButtonHelper();
            }
        }

        private BindTextBoxToButtonHelper()
        {
            m_controlBindings = new Dictionary<TextBox, Button>();
        }
        
        /// <summary>
        /// The shared instance keeps every bound TextBox and Button in its dictionary until the
        /// TextBox is disposed.
        /// </summary>
        public static BindTextBoxToButtonHelper I
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Bind a group of text boxes to a button
        /// </summary>
        /// <param name="textBoxes"></param>
        /// <param name="button"></param>
        public void Bind(TextBox[] textBoxes, Button button)
        {
            Trace.LogEnter(@"BindTextBoxToButtonHelper", @"AddSelectorGroup");
            foreach (TextBox textBox in textBoxes)
            {
                Bind(textBox, button);
            }
        }

        /// <summary>
        /// Bind a text box to a button
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="button"></param>
        public void Bind(TextBox textBox, Button button)
        {
            Trace.LogEnter(@"BindTextBoxToButtonHelper", @"AddSelectorGroup");
            // A text box already bound keeps its first button. Binding it again to another button
            // does nothing.
            if (!m_controlBindings.ContainsKey(textBox))
            {
                m_controlBindings.Add(textBox, button);
                textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
                textBox.Disposed += new System.EventHandler(textBox_Disposed);
            }
        }

        private void textBox_Disposed(object sender, System.EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            textBox.KeyDown -= new KeyEventHandler(textBox_KeyDown);
            textBox.Disposed -= new System.EventHandler(textBox_Disposed);
            m_controlBindings.Remove(textBox);
        }

        /// <summary>
        /// Handler of KeyDown of the textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter(@"BindTextBoxToButtonHelper", @"textBox_KeyDown");
            // A text box that is not bound to any button is ignored here.
            if (m_controlBindings.ContainsKey(sender as TextBox))
            {
                // Only Enter triggers the click. The key is not marked handled, so the text box
                // still receives it.
                if (e.KeyCode == Keys.Return)
                {
                    m_controlBindings[sender as TextBox].PerformClick();
                }
            }
        }
    }
}
