using System.Collections;
using System.Collections.Generic;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// A first-in first-out queue whose Dequeue gives the default value when it is empty; the
    /// recorder polls it from its worker and locks it while it uses it.
    /// </summary>
    internal class QueueSet<T> : IEnumerable<T>
    {
        private readonly Queue<T> _queue = new Queue<T>();

        public int Count
        {
            get { return _queue.Count; }
        }

        public void Enqueue(T item)
        {
            _queue.Enqueue(item);
        }

        /// <summary>The oldest item, or the default value when the queue is empty.</summary>
        public T Dequeue()
        {
            return _queue.Count == 0 ? default(T) : _queue.Dequeue();
        }

        public void Clear()
        {
            _queue.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _queue.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
