using System.Collections.Generic;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <typeparam name="K1">key one</typeparam>
    /// <typeparam name="K2">key two</typeparam>
    /// <typeparam name="V">value</typeparam>
    internal class MultikeyDictionary<K1, K2, V> : Dictionary<KeyValuePair<K1, K2>, V>
    {
        /// <summary>
        /// Multi key indexer;
        /// </summary>
        /// <param name="index1">the first index to key on</param>
        /// <param name="index2">the second index to key on</param>
        /// <returns>The resulting dictionary value</returns>
        public V this[K1 index1, K2 index2]
        {
            get
            {
                // A missing pair throws KeyNotFoundException, as the base indexer does.
                return this[new KeyValuePair<K1, K2>(index1, index2)];
            }
            set
            {
                this[new KeyValuePair<K1, K2>(index1, index2)] = value;
            }
        }

        /// <summary>
        /// Removes the key from the list
        /// </summary>
        /// <param name="index1">the first index to key on</param>
        /// <param name="index2">the second index to key on</param>
        /// <returns></returns>
        public bool Remove(K1 index1, K2 index2)
        {
            return this.Remove(new KeyValuePair<K1, K2>(index1, index2));
        }
        /// <summary>
        /// Add a key value to the dictionary
        /// </summary>
        /// <param name="index1">the first index to key on</param>
        /// <param name="index2">the second index to key on</param>
        /// <param name="value">they value for the combined keys</param>
        public void Add(K1 index1, K2 index2, V value)
        {
            // A pair already present makes Add throw ArgumentException.
            this.Add(new KeyValuePair<K1, K2>(index1, index2), value);
        }
    }
}
