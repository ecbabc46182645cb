/*
 * Bundles the inputs and outcome of one query call: the query parameter list, the ProcID of the
 * procedure to run, a transaction flag, an untyped info object, error details and the isolation
 * level. ErrID and ErrString read and write the fields of whatever DBErrorInfo Err currently
 * holds, so assigning a new Err changes what those two properties report.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------------
    /// <summary>
    /// SQL取得クラス
    /// </summary>
    /// --------------------------------------------------------------------	
    public class GetQueryArgs
    {
        protected List<QueryParameter> query;
        protected ProcID id;
        protected bool transact;
        protected object info;
        /// <summary>
        /// Created with the object so ErrID and ErrString have an error record to read and write
        /// before any caller assigns Err.
        /// </summary>
        protected DBErrorInfo err = new DBErrorInfo();
        /// <summary>
        /// ReadCommitted applies unless a caller sets IsolationLevel; the transaction flag defaults
        /// to false.
        /// </summary>
        protected IsolationLevel isoLevel = IsolationLevel.ReadCommitted;

        public List<QueryParameter> Query
        {
            get { return this.query; }
            set { this.query = value; }
        }

        public ProcID ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public bool Transaction
        {
            get { return this.transact; }
            set { this.transact = value; }
        }

        public object Info
        {
            get { return info; }
            set { info = value; }
        }

        public DBErrorInfo Err
        {
            get { return err; }
            set { err = value; }
        }

        public DBErrorID ErrID
        {
            get { return err.errID; }
            set { err.errID = value; }
        }

        public String ErrString
        {
            get { return err.err; }
            set { err.err = value; }
        }

        public IsolationLevel IsolationLevel
        {
            get { return isoLevel; }
            set { isoLevel = value; }
        }
    };
}
