using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// Orders times for the sorted file lists: ascending, or descending when asked.
    /// </summary>
    public class ComparerDateTime : IComparer<DateTime>
    {
        private readonly bool descending;

        public ComparerDateTime(bool descending)
        {
            this.descending = descending;
        }

        public int Compare(DateTime x, DateTime y)
        {
            return this.descending ? y.CompareTo(x) : x.CompareTo(y);
        }
    }
}
