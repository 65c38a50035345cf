using System;

namespace Dalnolio.Utilities
{
    /// <summary>
    /// A growable set of bit flags kept in Int32 words: bit n is bit (n % 32) of word (n / 32). The
    /// words are what travels on the wire, so they round-trip unchanged.
    /// </summary>
    public class BigFlags
    {
        private int[] _words;

        /// <summary>
        /// An empty set with room for capacity bits; 0 gives no words at all.
        /// </summary>
        public BigFlags(int capacity)
        {
            _words = new int[(capacity + 31) / 32];
        }

        public static BigFlags CreatBigFlagsByInt32RawData(int[] rawData)
        {
            var flags = new BigFlags(0);
            flags._words = (int[])rawData.Clone();
            return flags;
        }

        public int[] GetInt32RawData()
        {
            return (int[])_words.Clone();
        }

        /// <summary>
        /// A bit beyond the stored words is clear.
        /// </summary>
        public bool HasFlag(int bit)
        {
            int word = bit / 32;
            return word < _words.Length && (_words[word] & (1 << (bit % 32))) != 0;
        }

        /// <summary>
        /// Setting a bit beyond the stored words grows them; clearing one there changes nothing.
        /// </summary>
        public void SetFlag(int bit, bool flag)
        {
            int word = bit / 32;
            if (word >= _words.Length)
            {
                if (!flag)
                    return;
                Array.Resize(ref _words, word + 1);
            }
            if (flag)
                _words[word] |= 1 << (bit % 32);
            else
                _words[word] &= ~(1 << (bit % 32));
        }
    }
}
