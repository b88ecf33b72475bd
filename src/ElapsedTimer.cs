using System.Diagnostics;

namespace ClearTerminal
{
    /// <summary>
    /// Measures the time since it was constructed.
    /// </summary>
    class ElapsedTimer
    {
        private Stopwatch stopwatch = Stopwatch.StartNew();

        public long ElapsedMilliseconds
        {
            get { return stopwatch.ElapsedMilliseconds; }
        }
    }
}
