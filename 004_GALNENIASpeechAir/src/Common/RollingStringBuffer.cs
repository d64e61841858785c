using System.Collections.Generic;

namespace GALNENIA.SpeechAir.Common
{
    /// <summary>
    /// Keeps the last lines added, up to a fixed count; the oldest line is dropped first.
    /// </summary>
    internal class RollingStringBuffer
    {
        private readonly Queue<string> _Lines;
        private readonly int _Capacity;
        private readonly object _Lock = new object();

        public RollingStringBuffer(int capacity)
        {
            _Capacity = capacity;
            _Lines = new Queue<string>(capacity);
        }

        public void Add(string line)
        {
            lock (_Lock)
            {
                if (_Lines.Count == _Capacity)
                    _Lines.Dequeue();
                _Lines.Enqueue(line);
            }
        }

        /// <summary>Returns a copy of the kept lines, oldest first.</summary>
        public IList<string> GetAllLines()
        {
            lock (_Lock)
            {
                return _Lines.ToArray();
            }
        }
    }
}
