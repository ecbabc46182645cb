using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.Utility
{
    /// <summary>
    /// A queue that any thread may fill and empty; every operation holds the queue's lock.
    /// </summary>
    public abstract class ThreadBasedQueueManager<T>
    {
        private readonly object sync = new object();
        private Queue<T> queue = new Queue<T>();

        /// <summary>
        /// Empties the queue.
        /// </summary>
        public virtual void InitializeQueue()
        {
            lock (sync) { queue = new Queue<T>(); }
        }

        public virtual void EnQueue(T item)
        {
            lock (sync) { queue.Enqueue(item); }
        }

        /// <summary>
        /// Takes every item off the queue, oldest first.
        /// </summary>
        protected List<T> DeQueueAll()
        {
            lock (sync)
            {
                List<T> items = new List<T>(queue);
                queue.Clear();
                return items;
            }
        }
    }
}
