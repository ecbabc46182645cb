using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// One parameter of a stored procedure call. A value type: the query builders fill one item,
    /// add it to the list and reuse it for the next parameter. DBAccess writes the values of
    /// output parameters back into the list after the call.
    /// </summary>
    [Serializable]
    public struct SQLParameter
    {
        /// <summary>Parameter name, with its leading @.</summary>
        public string param;
        /// <summary>Value; null is sent as DBNull.</summary>
        public object value;
        /// <summary>True for an output parameter.</summary>
        public bool output;
    }
}
