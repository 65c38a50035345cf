namespace Dalnolio.Daldedor.ClientLibrary.Core.Utilities
{
    /// <summary>
    /// A key and a value held by reference, so either can be changed in place by whoever holds
    /// the pair.
    /// </summary>
    public class KeyValuePairClass<TKey, TValue>
    {
        public KeyValuePairClass(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }
}
