/*
 * Exposes a fixed set of speech-recognition command strings as static read-only properties. Each
 * one forwards, on every read, to the member of the same name on SRCommands, and a write-only
 * Language property assigns SRCommands.Culture. Nothing is cached, so a read made after Language
 * is set reaches SRCommands with the new Culture already assigned.
 */
using System.Windows.Forms;
using System.Globalization;
using ValdeZa.SpeechExec.SR.Resources;

namespace ValdeZa.SpeechExec.SR.Resources
{
    /// <summary>
    /// sets the current culture of ResSRCommands
    /// </summary>
    public sealed class ResSRCommands
    {
        /// <summary>
        /// Write-only. The value is a culture name handed to the CultureInfo constructor, so a null
        /// name throws ArgumentNullException and an unknown name throws CultureNotFoundException
        /// before SRCommands.Culture is touched. For example, "de-DE" assigns a German (Germany)
        /// CultureInfo. The field is static, so the change covers every later read through this
        /// class.
        /// </summary>
        public static string Language
        {
            set
            {
                SRCommands.Culture = new CultureInfo(value);
            }
        }

        /// <summary>
        /// Like every getter here, this returns whatever SRCommands yields at the moment of the
        /// call, with no local copy or fallback.
        /// </summary>
        public static string SRCOMMAND_NEWLINE
        {
            get
            {
                return SRCommands.SRCOMMAND_NEWLINE;
            }
        }
        /// <summary>
        /// This is a separate entry from SRCOMMAND_NEWLINE above, with its own SRCommands member,
        /// so a caller matching both spellings must read both.
        /// </summary>
        public static string SRCOMMAND_NEW_LINE
        {
            get
            {
                return SRCommands.SRCOMMAND_NEW_LINE;
            }
        }
        public static string SRCOMMAND_NEWPARAGRAPH
        {
            get
            {
                return SRCommands.SRCOMMAND_NEWPARAGRAPH;
            }
        }
        public static string SRCOMMAND_NEW_PARAGRAPH
        {
            get
            {
                return SRCommands.SRCOMMAND_NEW_PARAGRAPH;
            }
        }
        public static string SRCOMMAND_DELETE_THAT
        {
            get
            {
                return SRCommands.SRCOMMAND_DELETE_THAT;
            }
        }
        public static string SRCOMMAND_SCRATCH_THAT
        {
            get
            {
                return SRCommands.SRCOMMAND_SCRATCH_THAT;
            }
        }
        public static string SRCOMMAND_SPACE_BAR
        {
            get
            {
                return SRCommands.SRCOMMAND_SPACE_BAR;
            }
        }
        public static string SRCOMMAND_GOTO_BOTTOM
        {
            get
            {
                return SRCommands.SRCOMMAND_GOTO_BOTTOM;
            }
        }
        public static string SRCOMMAND_PASTE
        {
            get
            {
                return SRCommands.SRCOMMAND_PASTE;
            }
        }

        public static string SRCOMMAND_TAB
        {
            get
            {
                return SRCommands.SRCOMMAND_TAB;
            }
        }
        public static string SRCOMMAND_DASH
        {
            get
            {
                return SRCommands.SRCOMMAND_DASH;
            }
        }

        public static string SRCOMMAND_SPELL
        {
            get
            {
                return SRCommands.SRCOMMAND_SPELL;
            }
        }

        public static string SRCOMMAND_SPELL_THAT
        {
            get
            {
                return SRCommands.SRCOMMAND_SPELL_THAT;
            }
        }
    }
}
