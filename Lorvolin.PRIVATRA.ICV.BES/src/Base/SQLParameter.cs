using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// One parameter of a stored procedure call. A value type: the query builders fill one item,
    /// add it to the list and reuse it for the next parameter; a builder may also declare it
    /// without new and set only param and value. It is built as its own assembly
    /// (build/lib/BESSQLParameter), where the flags are private object fields, so such a
    /// declaration counts as assigned. DBAccess writes the values of output parameters back
    /// into the list after the call.
    /// </summary>
    [Serializable]
    public struct SQLParameter
    {
        /// <summary>Parameter name, with its leading @.</summary>
        public string param;

        /// <summary>
        /// Value; null is sent as DBNull. For an output parameter a SqlDbType gives its type.
        /// </summary>
        public object value;

        private object outputFlag;
        private object nextFlag;
        private object sizeValue;

        /// <summary>True for an output parameter.</summary>
        public bool output
        {
            get { return (outputFlag is bool) && (bool)outputFlag; }
            set { outputFlag = value; }
        }

        /// <summary>Size of an output parameter of a variable length type; 0 when not given.</summary>
        public int size
        {
            get { return (sizeValue is int) ? (int)sizeValue : 0; }
            set { sizeValue = value; }
        }

        /// <summary>True when the output value is read back after the call (set with output).</summary>
        public bool next
        {
            get { return (nextFlag is bool) && (bool)nextFlag; }
            set { nextFlag = value; }
        }
    }
}
