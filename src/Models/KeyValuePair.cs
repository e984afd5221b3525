namespace EvviLin.Models
{
    /// <summary>
    /// Declared in EvviLin.Models, so code in this namespace resolves KeyValuePair to this settable
    /// struct rather than the framework one.
    /// </summary>
    public struct KeyValuePair<K, V>
    {
        public K Key { get; set; }
        public V Value { get; set; }
        /// <summary>
        /// The this() call zeroes the struct before its auto-properties are assigned.
        /// </summary>
        public KeyValuePair (K k, V v) : this()
        {
            Key = k;
            Value = v;
        }
    }
}
