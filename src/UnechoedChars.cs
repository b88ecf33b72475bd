using System.Collections.Generic;

namespace ClearTerminal
{
    /// <summary>
    /// A bounded FIFO of sent bytes whose echo has not come back yet. CompareData counts the
    /// leading received bytes that echo the queue's head, in order, and removes them.
    /// </summary>
    class UnechoedChars
    {
        private const int MAX_UNECHOED = 4096;

        private Queue<byte> unechoed = new Queue<byte>();

        public void AddData(byte[] data)
        {
            foreach (byte b in data)
            {
                // The oldest bytes are dropped when the queue is full, since a peer that echoes
                // would have answered them by now.
                if (unechoed.Count >= MAX_UNECHOED) unechoed.Dequeue();
                unechoed.Enqueue(b);
            }
        }

        /// <summary>
        /// Returns how many leading bytes of data echo the queued bytes. When the first byte does
        /// not match, the peer does not echo, so the queue is emptied and 0 comes back.
        /// </summary>
        public int CompareData(byte[] data, int count)
        {
            int matched = 0;

            while (matched < count && unechoed.Count > 0 && unechoed.Peek() == data[matched])
            {
                unechoed.Dequeue();
                matched++;
            }

            if (matched == 0) unechoed.Clear();

            return matched;
        }
    }
}
