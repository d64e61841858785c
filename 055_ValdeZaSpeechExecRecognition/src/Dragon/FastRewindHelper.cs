using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Performs the fast rewind.
    /// </summary>
    public class FastRewindHelper
    {
        private static FastRewindHelper _instance;

        /// <summary>
        /// Event handler for fast rewind play back.
        /// </summary>
        public event PlayBackHandler FastRewind;
        /// <summary>
        /// Event handler for fast rewind start.
        /// </summary>
        public event EventHandler FastRewindStart;
        /// <summary>
        /// Event handler for fast rewind stop.
        /// </summary>
        public event EventHandler FastRewindStop;

        private List<FastRewindSegment> _lstRewindList = new List<FastRewindSegment>();
        /// <summary>
        /// Word segments are ordered from the word nearest the cursor back to the first word. Each
        /// timer tick takes the segment at index 0 and removes it.
        /// </summary>
        private List<FastRewindSegment> _fastRewindItems = new List<FastRewindSegment>();
        private Timer _rewindTimer;

        /// <summary>
        /// Guards OnFastRewindStop so that FastRewindStop fires, and the mic state change is
        /// re-enabled, at most once per start.
        /// </summary>
        private bool _isStarted;

        /// <summary>
        /// Initializes the fast rewind properties.
        /// </summary>
        protected FastRewindHelper()
        {
            Trace.LogEnter("FastRewindHelper", "FastRewindHelper");
            Initalize();
        }

        /// <summary>
        /// Method to initialize fast rewind properties.
        /// </summary>
        protected virtual void Initalize()
        {
            Trace.LogEnter("FastRewindHelper", "Initalize");
            _rewindTimer = new Timer();
            _rewindTimer.Tick += _rewindTimer_Tick;
            // Each tick selects one word, so the rewind moves back one word every 100 ms.
            _rewindTimer.Interval = 100;
        }

        /// <summary>
        /// Method to deinitialize rewind timer.
        /// </summary>
        public void Deinitialize()
        {
            Trace.LogEnter("FastRewindHelper", "Deinitialize");
            if (_rewindTimer != null)
            {
                _rewindTimer.Stop();
                _rewindTimer.Dispose();
                _rewindTimer = null;
            }
            // Clearing the singleton prevents later callers from getting an instance whose timer
            // has been disposed.
            _instance = null;
        }

        private void OnFastRewindStart()
        {
            Trace.LogEnter("FastRewindHelper", "OnFastRewindStart");
            _isStarted = true;
            if (FastRewindStart != null)
            {
                FastRewindStart.Invoke(this, null);
            }
        }

        private void OnFastRewindStop()
        {
            Trace.LogEnter("FastRewindHelper", "OnFastRewindStop");
            if (_isStarted)
            {
                if (FastRewindStop != null)
                {
                    FastRewindStop.Invoke(this, null);
                }
                // Mic state changes stay disabled for the whole rewind and are turned back on only
                // here, after a rewind that actually started.
                _isStarted = false;
                SingletonManager.DragonWrapper.IsMicstateChangeEnabled = true;
            }
        }

        private void OnFastRewind(FastRewindSegment rewindSegment)
        {
            if (FastRewind != null)
            {                
                // Hands the host the range of the word to select.
                FastRewind.Invoke(rewindSegment.SelectionStart, rewindSegment.SelectionLength);
            }
        }

        /// <summary>
        /// Starts the fast rewind process by starting the timer, hence, selects the items with interval of 100ms.
        /// </summary>
        public virtual void StartFastRewind()
        {
            Trace.LogEnter("FastRewindHelper", "StartFastRewind");
            // Must come before the timer starts. Otherwise a tick could run while mic state
            // updates are still enabled.
            SingletonManager.DragonWrapper.IsMicstateChangeEnabled = false;//before timer.start, to ensure that mic state is not updated when rewind is being done, especialy when no speech recog comamnds are there
            _rewindTimer.Start();
            OnFastRewindStart();
        }

        /// <summary>
        /// Stops the fast rewind process.
        /// </summary>
        public virtual void StopFastRewind()
        {
            Trace.LogEnter("FastRewindHelper", "StopFastRewind");
            // Stopping the timer before raising the event keeps any further tick from selecting a
            // word after listeners have seen the stop.
            _rewindTimer.Stop();
            OnFastRewindStop();
        }

        /// <summary>
        /// Prepares the Items by extracting the words to a list that will be used for dynamic selection.
        /// </summary>
        /// <param name="textBeforeCursor">Text extracted before cursor position.</param>
        public virtual void PrepareFastRewindingItems(string textBeforeCursor)
        {
            Trace.LogEnter("FastRewindHelper", "PrepareFastRewindingItems", "{0}", new string[] {textBeforeCursor});
            // Replaces the list instead of clearing it, so any list a caller got earlier from
            // FastRewindItems is left unchanged.
            _fastRewindItems = new List<FastRewindSegment>();
            CreateFastRewindSegments(textBeforeCursor);
        }

        /// <summary>
        /// Instantiates the object.
        /// </summary>
        public static FastRewindHelper I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FastRewindHelper();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        /// <summary>
        /// Returns the list of words used for fast rewind selection.
        /// </summary>
        public List<FastRewindSegment> FastRewindItems
        {
            get
            {
                return _fastRewindItems;
            }
        }

        /// <summary>
        /// Extracts the Words recognized before the cursor position.
        /// </summary>
        /// <param name="textBeforeCursor">Text extracted before cursor position.</param>
        private void CreateFastRewindSegments(string textBeforeCursor)
        {
            Trace.LogEnter("FastRewindHelper", "CreateFastRewindSegments", "{0}", new string[] { textBeforeCursor });

            // StringSplitOptions.None keeps empty entries. For example, "\r\n" gives an empty word
            // between the two separators, so each separator still moves the offset by exactly one
            // character.
            string[] words = textBeforeCursor.Split(new string[] { "\n", "\r", "\t", " " }, StringSplitOptions.None);
            // The +1 accounts for a virtual separator after the last word. For "ab cd" (length 5),
            // i is 6, the last word gets start 6-2-1=3, then i becomes 3 and "ab" gets start
            // 3-2-1=0.
            int i = textBeforeCursor.Length + 1 ;
            for (int j = words.Length - 1; j >= 0; j--)
            {
                FastRewindSegment rewindSegment = new FastRewindSegment(i - words[j].Length - 1, words[j].Length);
                // Empty entries produced by adjacent separators are skipped, but they still move
                // the offset on the next line.
                if (rewindSegment.SelectionLength != 0)
                {
                    _fastRewindItems.Add(rewindSegment);
                }
                i = i - words[j].Length - 1;
            }
        }

        private void _rewindTimer_Tick(object target, EventArgs e)
        {
            // The timer stops by itself once every word has been selected.
            if (_fastRewindItems.Count == 0)
            {
                StopFastRewind();                
                return;
            }
            FastRewindSegment currentSegment = _fastRewindItems[0];
            _fastRewindItems.RemoveAt(0);
            OnFastRewind(currentSegment);
        }
    }

    /// <summary>
    /// Encapsulates the segment  that contains the selection start and selection length of a word to be selected.
    /// </summary>
    public class FastRewindSegment
    {
        private int _selectionStart;
        private int _selectionLength;

        /// <summary>
        /// Initializes the Fast Rewind Segment.
        /// </summary>
        /// <param name="selectionStart">Selection Start.</param>
        /// <param name="selectionLength">Selection Length.</param>
        public FastRewindSegment(int selectionStart, int selectionLength)
        {
            Trace.LogEnter("FastRewindSegment", "FastRewindSegment", "{0}, {1}", selectionStart.ToString(), selectionLength.ToString());
            _selectionLength = selectionLength;
            _selectionStart = selectionStart;
        }
        /// <summary>
        /// The selected Startting Position.
        /// </summary>
        public int SelectionStart
        {
            get
            {
                return _selectionStart;
            }
        }
        /// <summary>
        /// The selected Length.
        /// </summary>
        public int SelectionLength
        {
            get
            {
                return _selectionLength;
            }
        }
    }
}
