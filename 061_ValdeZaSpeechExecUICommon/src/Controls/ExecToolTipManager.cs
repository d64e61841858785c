/*
 * Tooltip manager that word-wraps formatted tooltip text before handing it to the base manager.
 * SetUltraToolTip runs the text through WrapString using MaxLength, which both constructors set to
 * 100 and callers may change. Wrapping splits the text on spaces and keeps existing break tags as
 * line ends. It inserts a break tag whenever the next word would push the current line past the
 * limit.
 */
using System;
using System.ComponentModel;
using System.Text;
using Infragistics.Win.UltraWinToolTip;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecToolTipManager : UltraToolTipManager
    {
        public ExecToolTipManager()
        {
            Trace.LogEnter("ExecToolTipManager", "ExecToolTipManager");
            MaxLength = DefaultMaxLength;
        }

        public ExecToolTipManager(IContainer container) : base(container)
        {
            Trace.LogEnter("ExecToolTipManager", "ExecToolTipManager");
            MaxLength = DefaultMaxLength;
        }

        private static readonly int DefaultMaxLength = 100;

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int MaxLength { get; set; }

        #region Private Methods

        private string WrapString(string text, int maxLength)
        {
            Trace.LogEnter("ExecToolTipManager", "WrapString", "{0}, {1}", text, maxLength);

            // Null or empty text becomes an empty string, so Replace below is never called on
            // null.
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            // Each of the three spellings of the break tag becomes "<br/>" plus a space, so after
            // splitting the tag stays at the end of a word. When the first replacement's output is
            // matched again by the second, the doubled spaces it leaves are dropped by
            // RemoveEmptyEntries.
            text = text.Replace("<br>", "<br/> ");
            text = text.Replace("<br/>", "<br/> ");
            text = text.Replace("<br />", "<br/> ");

            string[] splittedWords = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            var resultBuilder = new StringBuilder();
            var sb = "";
            foreach (var word in splittedWords)
            {
                // A word ending in a break tag closes the current line as it is, with no length
                // check, and the next word starts a fresh line.
                if (word.EndsWith("<br/>"))
                {
                    StringHelper.addPostfixIfNotEmpty(ref sb, " "); 
                    sb += word;
                    resultBuilder.Append(sb);
                    sb = "";
                }
                else
                {
                    // The separator is not counted in this check. With maxLength 10, a
                    // 10-character line meets a 5-character word: 10 + 5 > 10, so the line is
                    // emitted with a break tag and the word starts a new line. A word longer than
                    // the limit is never split.
                    if ((sb.Length > maxLength) || (sb.Length + word.Length > maxLength))
                    {
                        resultBuilder.Append(sb);
                        resultBuilder.Append("<br/>");
                        sb = "";
                    }
                    StringHelper.addPostfixIfNotEmpty(ref sb, " "); 
                    sb += word;
                }
            }

            if (sb.Length > 0)
            {
                resultBuilder.Append(sb);
            }

            return resultBuilder.ToString();
        }

        #endregion

        /// <summary>
        /// This method has no override modifier, so wrapping happens only when the call is made
        /// through an ExecToolTipManager reference. It also rewrites the text on the caller's
        /// toolTipInfo object.
        /// </summary>
        public void SetUltraToolTip(Control control, UltraToolTipInfo toolTipInfo)
        {
            Trace.LogEnter("ExecToolTipManager", "SetUltraToolTip");

            toolTipInfo.ToolTipTextFormatted = this.WrapString(toolTipInfo.ToolTipTextFormatted, MaxLength);

            base.SetUltraToolTip(control, toolTipInfo);
        }
    }
}
