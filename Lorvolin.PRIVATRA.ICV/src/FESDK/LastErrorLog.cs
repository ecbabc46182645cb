/*
 * Holds one error record: a type, a code, a message text and the time it occurred, all readable
 * and writable through properties.
 */
using System;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public class LastErrorLog
    {
        #region Variables

        private string type = null;
        private string code = null;
        private string msg = null;
        private DateTime dt = default(DateTime);
      
        #endregion

        #region Constructors
        /// <summary>
        /// Sets the same values the field initializers already give: null strings and
        /// DateTime.MinValue.
        /// </summary>
        public LastErrorLog()
        {
            type = null;
            code = null;
            msg = null;
            dt = default(DateTime);
        }
        /// <summary>
        /// The code parameter comes before the type parameter here, which is the reverse of the
        /// property order.
        /// </summary>
        public LastErrorLog(string errCode, string errType, string errMsg, DateTime errTime)
        {
            code = errCode;
            type = errType;
            msg = errMsg;
            dt = errTime;
        }


        #endregion

        #region Properties

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        public string Message
        {
            get { return msg; }
            set { msg = value; }
        }

        public DateTime TimeStamp
        {
            get { return dt; }
            set { dt = value; }
        }
        
      
        #endregion

       
    }
}
