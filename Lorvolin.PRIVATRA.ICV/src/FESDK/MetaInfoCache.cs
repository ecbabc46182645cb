/*
 * Keeps MetaInfo objects by string key in one dictionary; Find, Add, Delete and AllDelete each
 * lock on that dictionary, so several threads can share the cache.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    class MetaInfoCache : IDisposable
    {
        private Dictionary<string, MetaInfo> table = new Dictionary<string, MetaInfo>();
        public void Dispose()
        { 
            table.Clear();
        }
        public MetaInfo Find(string key)
        {
            // A null key returns null here instead of reaching TryGetValue, which would throw.
            if (key == null)
                return null;

            lock (table)
            {
                MetaInfo value;
                if (!table.TryGetValue(key, out value))
                    return null;
                return value;
            }
        }

        public void Add(string key, MetaInfo info)
        {
            lock (table)
            {
                try
                {
                    // A duplicate key throws and the catch swallows it, so the first MetaInfo
                    // stored under a key stays.
                    table.Add(key, info);
                }
                catch
                {}
            }
        }
        
        public void Delete(string key)
        {
            lock (table)
            {
                try
                {
                    table.Remove(key);
                }
                catch
                {}
            }
        }
        
        public void AllDelete()
        {
            lock (table)
            {
                table.Clear();
            }
        }
    }
}
