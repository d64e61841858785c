/*
 * Carries one set of change data as eight independent read-write values. These are a changed flag,
 * a start and character count with text, a selection start and count, and a visible start and
 * count. No setter checks or links any values. HaveChanges therefore stays false until a caller
 * sets it, even after Text or the counts change.
 */
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Logging;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Contains the changed information
    /// </summary>
    public sealed class GetChangesInformation
    {
        /// <summary>
        /// A new instance reports no changes, with every position and count zero.
        /// </summary>
        private bool _haveChanges = false;
        private int _start = 0;
        private int _numChars = 0;
        /// <summary>
        /// Text starts as an empty string rather than null, but the setter accepts any value, null
        /// included.
        /// </summary>
        private string _text = "";

        private int _selStart = 0;
        private int _selNumChars = 0;

        private int _visibleStart = 0;
        private int _visibleNumChars = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        public GetChangesInformation()
        {
          // The constructor only logs; the field initializers supply the defaults.
          Trace.LogEnter("GetChangesInformation", "GetChangesInformation");
        }

        #region "Properties"

        /// <summary>
        /// Have changes
        /// </summary>
        public bool HaveChanges
        {
            get
            {
                return _haveChanges;
            }
            set
            {
                _haveChanges = value;
            }
        }
        /// <summary>
        /// Start position
        /// </summary>
        public int Start
        {
            get
            {
                return _start;
            }
            // Start is stored as given, with no check against NumChars or Text. For example, Start
            // 10 with NumChars 3 and Text "ab" is kept as is.
            set
            {
                _start = value;
            }
        }
        /// <summary>
        /// Number of characters
        /// </summary>
        public int NumChars
        {
            get
            {
                return _numChars;
            }
            set
            {
                _numChars = value;
            }
        }
        /// <summary>
        /// Texts
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            // Setting Text does not update NumChars or HaveChanges.
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Selected start position
        /// </summary>
        public int SelStart
        {
            get
            {
                return _selStart;
            }
            // Selection values are independent of Start and NumChars, and nothing keeps them
            // inside the changed range.
            set
            {
                _selStart = value;
            }
        }

        /// <summary>
        /// Selected number of characters
        /// </summary>
        public int SelNumChars
        {
            get
            {
                return _selNumChars;
            }
            set
            {
                _selNumChars = value;
            }
        }

        /// <summary>
        /// Visible start position
        /// </summary>
        public int VisibleStart
        {
            get
            {
                return _visibleStart;
            }
            // The visible range is likewise stored unchecked, so negative values are kept.
            set
            {
                _visibleStart = value;
            }
        }

        /// <summary>
        /// Visible number of characters
        /// </summary>
        public int VisibleNumChars
        {
            get
            {
                return _visibleNumChars;
            }
            set
            {
                _visibleNumChars = value;
            }
        }

        #endregion "Properties"

    }
}
