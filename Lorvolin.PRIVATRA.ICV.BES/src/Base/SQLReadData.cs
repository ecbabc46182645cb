using System;
using System.Collections;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// One row read from the database: column name to value (DBNull becomes null).
    /// </summary>
    [Serializable]
    public class SQLReadData
    {
        public Hashtable data;
    }
}
