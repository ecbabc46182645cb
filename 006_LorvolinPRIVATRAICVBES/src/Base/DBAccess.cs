using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// SQL Server access of the managers in server mode (System.Data.SqlClient). Every open
    /// instance is kept in a process-wide list (AllConnection, CloseAll). A manual transaction,
    /// once begun, carries every query of the instance until EndManualTransaction.
    /// SQL errors come back as DBErrorID.DBTryCatch with "number message" in err, which
    /// BaseManager.ConvertDBTryCatchKey turns into a DBErrorID.
    /// </summary>
    internal class DBAccess : IDBAccess
    {
        private static readonly List<DBAccess> openList = new List<DBAccess>();

        private SqlConnection connection;
        private SqlTransaction manualTransaction;
        private string manualName;
        private int timeout = 30;

        public bool AlreadyCheck { get; set; }
        /// <summary>Connection string used by Open() instead of the config file's.</summary>
        public string OnlyConnection { get; set; }
        /// <summary>False clears the connection pool of this connection when it closes.</summary>
        public bool SavePool { get; set; } = true;
        public bool IsManualTransaction { get { return manualTransaction != null; } }
        /// <summary>When set, read rows are handed to it (one ReadDBArgs per result set) instead of returned.</summary>
        public DBReadHandler Notify { get; set; }
        public int Timeout { get { return timeout; } set { timeout = value; } }

        public DBConnection State
        {
            get
            {
                if (connection == null) { return DBConnection.Nothing; }
                switch (connection.State)
                {
                    case ConnectionState.Broken: return DBConnection.Broken;
                    case ConnectionState.Closed: return DBConnection.Close;
                    default: return DBConnection.Open;
                }
            }
        }

        public BesErrorID Open()
        {
            string cnct = OnlyConnection;
            if (string.IsNullOrEmpty(cnct))
            {
                // The config holds user ID and password encoded with the pass key.
                cnct = BesUtil.ReadConfig("ServerConnectDBName");
                if (string.IsNullOrEmpty(cnct)) { return BesErrorID.ErrorDBOpen; }
                try
                {
                    SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(cnct);
                    if (!string.IsNullOrEmpty(b.UserID)) { b.UserID = StringConvert.DecodingString(b.UserID, BesEnviroment.PassKey); }
                    if (!string.IsNullOrEmpty(b.Password)) { b.Password = StringConvert.DecodingString(b.Password, BesEnviroment.PassKey); }
                    cnct = b.ConnectionString;
                }
                catch (Exception ex)
                {
                    BesOutputLogWrite(ex.Message);
                    return BesErrorID.ErrorDBOpen;
                }
            }
            return Open(cnct);
        }

        public BesErrorID Open(string cnctString)
        {
            DBErrorInfo err = new DBErrorInfo();
            return Open(cnctString, ref err);
        }

        public BesErrorID Open(string cnctString, ref DBErrorInfo err)
        {
            if (err == null) { err = new DBErrorInfo(); }
            try
            {
                Close();
                connection = new SqlConnection(cnctString);
                connection.Open();
                lock (openList) { openList.Add(this); }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex)
            {
                SetError(ex, DBErrorID.InvalidDBConnection, ref err);
                if (connection != null) { connection.Dispose(); connection = null; }
                return BesErrorID.ErrorDBOpen;
            }
        }

        public BesErrorID Close()
        {
            try
            {
                if (manualTransaction != null) { EndManualTransaction(false); }
                if (connection != null)
                {
                    lock (openList) { openList.Remove(this); }
                    if (!SavePool) { SqlConnection.ClearPool(connection); }
                    connection.Close();
                    connection.Dispose();
                    connection = null;
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex)
            {
                BesOutputLogWrite(ex.Message);
                connection = null;
                return BesErrorID.ErrorDBClose;
            }
        }

        public BesErrorID CloseAll()
        {
            DBAccess[] all;
            lock (openList) { all = openList.ToArray(); }
            BesErrorID ret = BesErrorID.ErrorSuccess;
            foreach (DBAccess db in all)
            {
                if (!BesErrorUtl.IsSuccess(db.Close())) { ret = BesErrorID.ErrorDBClose; }
            }
            return ret;
        }

        public string[] AllConnection()
        {
            List<string> list = new List<string>();
            lock (openList)
            {
                foreach (DBAccess db in openList)
                {
                    if (db.connection != null) { list.Add(db.connection.DataSource + "/" + db.connection.Database); }
                }
            }
            return list.ToArray();
        }

        public BesErrorID Query(bool stored, bool errCheck, ref string query, out List<SQLReadData> read, ref DBErrorInfo err)
        {
            List<SQLParameter> param = null;
            return Query(stored, errCheck, ref query, ref param, out read, ref err);
        }

        public BesErrorID Query(bool stored, bool errCheck, ref string query, ref List<SQLParameter> param, out List<SQLReadData> read, ref DBErrorInfo err)
        {
            read = null;
            if (err == null) { err = new DBErrorInfo(); }
            if (connection == null)
            {
                err.errID = DBErrorID.InvalidDBConnection;
                return BesErrorID.ErrorDBOpen;
            }
            try
            {
                read = Execute(stored, errCheck, query, param, manualTransaction, ref err);
                return err.IsSuccess() ? BesErrorID.ErrorSuccess : BesErrorID.ErrorDBRequest;
            }
            catch (Exception ex)
            {
                SetError(ex, DBErrorID.DBTryCatch, ref err);
                return BesErrorID.ErrorDBRequest;
            }
        }

        public BesErrorID QueryTransaction(bool stored, bool errCheck, ref string[] query, IsolationLevel level, ref DBErrorInfo err)
        {
            List<QueryParameter> list = new List<QueryParameter>();
            foreach (string q in query)
            {
                QueryParameter p = new QueryParameter();
                p.Stored = stored;
                p.ErrorCheck = errCheck;
                p.Command = q;
                list.Add(p);
            }
            return QueryTransaction(ref list, level, ref err);
        }

        public BesErrorID QueryTransaction(ref List<QueryParameter> query, IsolationLevel level, ref DBErrorInfo err)
        {
            if (err == null) { err = new DBErrorInfo(); }
            if (connection == null)
            {
                err.errID = DBErrorID.InvalidDBConnection;
                return BesErrorID.ErrorDBOpen;
            }
            // Inside a manual transaction the queries join it; otherwise they get their own.
            SqlTransaction tran = manualTransaction;
            bool own = (tran == null);
            try
            {
                if (own) { tran = connection.BeginTransaction(level); }
                foreach (QueryParameter q in query)
                {
                    List<SQLParameter> p = q.Parameter;
                    Execute(q.Stored, q.ErrorCheck, q.Command, p, tran, ref err);
                    if (!err.IsSuccess()) { break; }
                }
                if (own)
                {
                    if (err.IsSuccess()) { tran.Commit(); } else { tran.Rollback(); }
                }
                return err.IsSuccess() ? BesErrorID.ErrorSuccess : BesErrorID.ErrorDBTransact;
            }
            catch (Exception ex)
            {
                SetError(ex, DBErrorID.DBTryCatch, ref err);
                if (own && tran != null)
                {
                    try { tran.Rollback(); } catch { }
                }
                return BesErrorID.ErrorDBTransact;
            }
            finally
            {
                if (own && tran != null) { tran.Dispose(); }
            }
        }

        public BesErrorID BeginManualTransaction(IsolationLevel level, string name)
        {
            if (connection == null || manualTransaction != null) { return BesErrorID.ErrorDBTransact; }
            try
            {
                manualName = string.IsNullOrEmpty(name) ? "ManualTransaction" : name;
                manualTransaction = connection.BeginTransaction(level, manualName);
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex)
            {
                BesOutputLogWrite(ex.Message);
                manualTransaction = null;
                return BesErrorID.ErrorDBTransact;
            }
        }

        public BesErrorID SaveManualTransaction()
        {
            if (manualTransaction == null) { return BesErrorID.ErrorDBTransact; }
            try
            {
                manualTransaction.Save(manualName);
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex)
            {
                BesOutputLogWrite(ex.Message);
                return BesErrorID.ErrorDBTransact;
            }
        }

        public BesErrorID EndManualTransaction(bool commit)
        {
            if (manualTransaction == null) { return BesErrorID.ErrorDBTransact; }
            try
            {
                if (commit) { manualTransaction.Commit(); } else { manualTransaction.Rollback(); }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex)
            {
                BesOutputLogWrite(ex.Message);
                return BesErrorID.ErrorDBTransact;
            }
            finally
            {
                manualTransaction.Dispose();
                manualTransaction = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Runs one command. Output parameters are written back into param; with errCheck a stored
        /// procedure's return value other than 0 is taken as its DBErrorID.
        /// </summary>
        private List<SQLReadData> Execute(bool stored, bool errCheck, string query, List<SQLParameter> param, SqlTransaction tran, ref DBErrorInfo err)
        {
            List<SQLReadData> read = new List<SQLReadData>();
            using (SqlCommand cmd = new SqlCommand(query, connection, tran))
            {
                cmd.CommandType = stored ? CommandType.StoredProcedure : CommandType.Text;
                cmd.CommandTimeout = (timeout < 0) ? 0 : timeout;
                if (param != null)
                {
                    foreach (SQLParameter p in param)
                    {
                        SqlParameter sp;
                        if (p.output && p.value is SqlDbType)
                        {
                            // An output parameter names its SQL type in value.
                            sp = new SqlParameter(p.param, (SqlDbType)p.value);
                            sp.Direction = ParameterDirection.Output;
                            if (p.size > 0) { sp.Size = p.size; }
                            else if (sp.SqlDbType == SqlDbType.NVarChar || sp.SqlDbType == SqlDbType.VarChar || sp.SqlDbType == SqlDbType.Xml) { sp.Size = -1; }
                        }
                        else
                        {
                            sp = new SqlParameter(p.param, p.value ?? DBNull.Value);
                            if (p.output)
                            {
                                sp.Direction = ParameterDirection.InputOutput;
                                if (p.value == null || p.value is string) { sp.DbType = DbType.String; sp.Size = -1; }
                            }
                        }
                        cmd.Parameters.Add(sp);
                    }
                }
                SqlParameter ret = null;
                if (stored && errCheck)
                {
                    ret = new SqlParameter("@RETURN_VALUE", SqlDbType.Int);
                    ret.Direction = ParameterDirection.ReturnValue;
                    cmd.Parameters.Add(ret);
                }
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        List<SQLReadData> set = new List<SQLReadData>();
                        while (reader.Read())
                        {
                            SQLReadData row = new SQLReadData();
                            row.data = new Hashtable();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                object v = reader.GetValue(i);
                                row.data[reader.GetName(i)] = (v == DBNull.Value) ? null : v;
                            }
                            set.Add(row);
                        }
                        if (Notify != null)
                        {
                            ReadDBArgs args = new ReadDBArgs();
                            args.Data = set;
                            if (!Notify(this, args)) { break; }
                        }
                        else
                        {
                            read.AddRange(set);
                        }
                    } while (reader.NextResult());
                }
                if (param != null)
                {
                    for (int i = 0; i < param.Count; i++)
                    {
                        if (!param[i].output) { continue; }
                        SQLParameter p = param[i];
                        object v = cmd.Parameters[i].Value;
                        p.value = (v == DBNull.Value) ? null : v;
                        param[i] = p;
                    }
                }
                if (ret != null && ret.Value is int && (int)ret.Value != 0)
                {
                    err.errID = (DBErrorID)(ushort)(int)ret.Value;
                    err.err = query + " returned " + ret.Value;
                }
            }
            return read;
        }

        private static void SetError(Exception ex, DBErrorID id, ref DBErrorInfo err)
        {
            err.errID = id;
            SqlException sqlEx = ex as SqlException;
            err.err = (sqlEx != null) ? (sqlEx.Number + " " + sqlEx.Message) : ex.Message;
            BesOutputLogWrite(err.err);
        }

        private static void BesOutputLogWrite(string message)
        {
            Local.BesOutputLog.OutputError(message);
        }
    }
}
