/*
 * Opens one MySqlConnector connection per instance, from the OnlyConnection string or from the
 * config entry with its user ID and password decoded, and runs text commands or stored procedures
 * over it. Each command goes through Execute, which binds the parameters, fills the ones a
 * procedure call leaves out, turns every row into a column-name Hashtable and copies output values
 * back into the caller's list. Query runs one command and QueryTransaction runs a batch. The
 * manualTransaction field, when set, is the transaction both use. Close, CloseAll and Dispose end
 * any open manual transaction by rolling it back before releasing the connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MySqlConnector;

using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Database access of the managers in server mode. MariaDB stands in for SQL Server here
    /// (MySqlConnector); the connection string keeps the SqlConnectionStringBuilder form. Every
    /// open instance is kept in a process-wide list (AllConnection, CloseAll). A manual
    /// transaction, once begun, carries every query of the instance until EndManualTransaction.
    /// SQL errors come back as DBErrorID.DBTryCatch with "number message" in err, which
    /// BaseManager.ConvertDBTryCatchKey turns into a DBErrorID: a procedure raises 60000 + the
    /// DBErrorID (SIGNAL ... MYSQL_ERRNO), a duplicate key comes as SQL Server's 2601.
    /// </summary>
    internal class DBAccess : IDBAccess
    {
        /// <summary>
        /// Shared by all instances and guarded by locking on itself. Open adds the instance and
        /// Close removes it, so it holds exactly the instances whose connection is open.
        /// </summary>
        private static readonly List<DBAccess> openList = new List<DBAccess>();

        private MySqlConnection connection;
        /// <summary>
        /// When not null, every command of this instance runs inside this transaction, and
        /// QueryTransaction does not commit or roll back on its own.
        /// </summary>
        private MySqlTransaction manualTransaction;
        /// <summary>
        /// Savepoint name used by SaveManualTransaction, set by BeginManualTransaction.
        /// </summary>
        private string manualName;
        /// <summary>
        /// Seconds per command, passed to CommandTimeout in Execute. A negative value is sent as 0.
        /// </summary>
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
                // An instance that was never opened, or has been closed, reports Nothing rather
                // than Close.
                if (connection == null) { return DBConnection.Nothing; }
                switch (connection.State)
                {
                    case ConnectionState.Broken: return DBConnection.Broken;
                    case ConnectionState.Closed: return DBConnection.Close;
                    // Every other ADO.NET state, such as Connecting, Executing or Fetching, counts
                    // as Open.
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
                // A missing config entry fails before any connection is tried.
                if (string.IsNullOrEmpty(cnct)) { return BesErrorID.ErrorDBOpen; }
                try
                {
                    SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(cnct);
                    // Only non-empty values are decoded, so a string that uses integrated
                    // security, with no user ID or password, passes through unchanged.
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
                // Closing first keeps a reopened instance from holding two connections or
                // appearing twice in openList. It also rolls back any manual transaction that was
                // open.
                Close();
                connection = new MySqlConnection(cnctString);
                connection.Open();
                lock (openList) { openList.Add(this); }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex)
            {
                SetError(ex, DBErrorID.InvalidDBConnection, ref err);
                // On failure the half-built connection is dropped, so State reports Nothing and
                // the instance is not in openList.
                if (connection != null) { connection.Dispose(); connection = null; }
                return BesErrorID.ErrorDBOpen;
            }
        }

        public BesErrorID Close()
        {
            try
            {
                // An open manual transaction is rolled back, never committed, when the connection
                // closes.
                if (manualTransaction != null) { EndManualTransaction(false); }
                if (connection != null)
                {
                    lock (openList) { openList.Remove(this); }
                    // With SavePool false, the pooled physical connections for this connection
                    // string are cleared as well, not just this connection returned to the pool.
                    if (!SavePool) { MySqlConnection.ClearPool(connection); }
                    connection.Close();
                    connection.Dispose();
                    connection = null;
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex)
            {
                BesOutputLogWrite(ex.Message);
                // After an exception the reference is dropped anyway, so the next Open starts
                // clean.
                connection = null;
                return BesErrorID.ErrorDBClose;
            }
        }

        public BesErrorID CloseAll()
        {
            DBAccess[] all;
            // The list is copied under the lock because each Close removes its instance from
            // openList. Iterating the live list while doing that would fail.
            lock (openList) { all = openList.ToArray(); }
            BesErrorID ret = BesErrorID.ErrorSuccess;
            foreach (DBAccess db in all)
            {
                // All instances are still closed after a failure, and the result is ErrorDBClose
                // if any one of them failed.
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
                    // Entries read as "server/database", for example "dbhost/icv".
                    if (db.connection != null) { list.Add(db.connection.DataSource + "/" + db.connection.Database); }
                }
            }
            return list.ToArray();
        }

        public BesErrorID Query(bool stored, bool errCheck, ref string query, out List<SQLReadData> read, ref DBErrorInfo err)
        {
            List<SQLParameter> param = null;
            // The overload with no parameters. A null list skips all parameter binding and output
            // copy-back in Execute.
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
                read = Execute(stored, query, param, manualTransaction, ref err);
                // Execute reports a failed command through err, not by throwing, so the result is
                // taken from err.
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
            // Every command in the array gets the same stored and errCheck flags and no
            // parameters.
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
            MySqlTransaction tran = manualTransaction;
            bool own = (tran == null);
            try
            {
                if (own) { tran = connection.BeginTransaction(level); }
                foreach (QueryParameter q in query)
                {
                    List<SQLParameter> p = q.Parameter;
                    Execute(q.Stored, q.Command, p, tran, ref err);
                    // The first failing command stops the batch, and the commands after it are not
                    // run.
                    if (!err.IsSuccess()) { break; }
                }
                if (own)
                {
                    // Only a transaction begun here is committed or rolled back. Inside a manual
                    // transaction the work done so far stays pending until EndManualTransaction.
                    if (err.IsSuccess()) { tran.Commit(); } else { tran.Rollback(); }
                }
                return err.IsSuccess() ? BesErrorID.ErrorSuccess : BesErrorID.ErrorDBTransact;
            }
            catch (Exception ex)
            {
                SetError(ex, DBErrorID.DBTryCatch, ref err);
                if (own && tran != null)
                {
                    // A rollback failure is swallowed so the first error stays in err.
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
            // Manual transactions do not nest, and a second Begin fails while one is open.
            if (connection == null || manualTransaction != null) { return BesErrorID.ErrorDBTransact; }
            try
            {
                manualName = string.IsNullOrEmpty(name) ? "ManualTransaction" : name;
                manualTransaction = connection.BeginTransaction(level);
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
                // Sets a savepoint under manualName inside the open transaction. With no name
                // given to Begin, the name is "ManualTransaction".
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
                // The transaction is disposed and cleared even when Commit or Rollback throws, so
                // IsManualTransaction is false afterwards in every case.
                manualTransaction.Dispose();
                manualTransaction = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Runs one command. Output parameters are written back into param. A procedure named
        /// "dbo.name" is the procedure name of the connected database; the parameters a call
        /// leaves out go in as NULL. A procedure reports an error by raising it (no return value).
        /// </summary>
        private List<SQLReadData> Execute(bool stored, string query, List<SQLParameter> param, MySqlTransaction tran, ref DBErrorInfo err)
        {
            List<SQLReadData> read = new List<SQLReadData>();
            // Only stored calls lose the prefix, for example "dbo.gsp_ContentsInfoGet" runs as
            // "gsp_ContentsInfoGet". Text queries are sent exactly as given.
            string command = (stored && query.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) ? query.Substring(4) : query;
            using (MySqlCommand cmd = new MySqlCommand(command, connection, tran))
            {
                cmd.CommandType = stored ? CommandType.StoredProcedure : CommandType.Text;
                cmd.CommandTimeout = (timeout < 0) ? 0 : timeout;
                if (param != null)
                {
                    foreach (SQLParameter p in param)
                    {
                        MySqlParameter sp;
                        if (p.output && p.value is SqlDbType)
                        {
                            // An output parameter names its SQL Server type in value: the value
                            // read back is converted to the matching .NET type.
                            sp = new MySqlParameter(p.param, null);
                            // SqlParameter maps the SqlDbType to its DbType, for example
                            // SqlDbType.Int to DbType.Int32, which MySqlConnector then uses for
                            // the returned value.
                            sp.DbType = new SqlParameter(p.param, (SqlDbType)p.value).DbType;
                            sp.Direction = ParameterDirection.Output;
                            if (p.size > 0) { sp.Size = p.size; }
                        }
                        else
                        {
                            // A null input value is sent as DBNull. A non-type value marked output
                            // becomes InputOutput, so it is both sent and read back.
                            sp = new MySqlParameter(p.param, p.value ?? DBNull.Value);
                            if (p.output) { sp.Direction = ParameterDirection.InputOutput; }
                        }
                        cmd.Parameters.Add(sp);
                    }
                }
                if (stored)
                {
                    // SQL Server gives a left-out parameter its default; here it is NULL.
                    using (MySqlCommand proc = new MySqlCommand(command, connection, tran))
                    {
                        proc.CommandType = CommandType.StoredProcedure;
                        // Asks the server for the procedure's declared parameters. This costs one
                        // extra round trip per stored call.
                        MySqlCommandBuilder.DeriveParameters(proc);
                        foreach (MySqlParameter dp in proc.Parameters)
                        {
                            // The match is by name, so a caller's parameter must use the same name
                            // as the procedure declares for it to be recognised.
                            if (cmd.Parameters.Contains(dp.ParameterName)) { continue; }
                            MySqlParameter np = new MySqlParameter(dp.ParameterName, DBNull.Value);
                            // The direction is copied so that left-out OUT parameters are still
                            // registered as outputs.
                            np.Direction = dp.Direction;
                            cmd.Parameters.Add(np);
                        }
                    }
                }
                using (MySqlDataReader reader = cmd.ExecuteReader())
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
                                // Values are keyed by column name, so a later column with the same
                                // name overwrites an earlier one. DBNull is stored as null.
                                row.data[reader.GetName(i)] = (v == DBNull.Value) ? null : v;
                            }
                            set.Add(row);
                        }
                        if (Notify != null)
                        {
                            ReadDBArgs args = new ReadDBArgs();
                            args.Data = set;
                            // A false return from the handler stops reading further result sets.
                            // With Notify set, the returned list stays empty.
                            if (!Notify(this, args)) { break; }
                        }
                        else
                        {
                            // Without a handler, the rows of all result sets are appended into one
                            // flat list, with no marker between sets.
                            read.AddRange(set);
                        }
                    } while (reader.NextResult());
                }
                // The copy-back runs after the reader's using block has closed it, which is when
                // output values are filled in.
                if (param != null)
                {
                    for (int i = 0; i < param.Count; i++)
                    {
                        if (!param[i].output) { continue; }
                        SQLParameter p = param[i];
                        // The index is shared with param because the caller's parameters were
                        // added first and in order, and derived NULL parameters only come after
                        // them.
                        object v = cmd.Parameters[i].Value;
                        p.value = (v == DBNull.Value) ? null : v;
                        // The modified copy is stored back into the list, so the new value reaches
                        // the caller whether SQLParameter is a struct or a class.
                        param[i] = p;
                    }
                }
            }
            return read;
        }

        private static void SetError(Exception ex, DBErrorID id, ref DBErrorInfo err)
        {
            err.errID = id;
            MySqlException sqlEx = ex as MySqlException;
            // Exceptions that are not MySqlException carry only their message, with no leading
            // number.
            if (sqlEx == null) { err.err = ex.Message; }
            else
            {
                // MariaDB's duplicate key (1062, 1586) is SQL Server's 2601.
                int number = (sqlEx.Number == 1062 || sqlEx.Number == 1586) ? 2601 : sqlEx.Number;
                // The result is "number message", for example "2601 Duplicate entry ...". This is
                // the text that BaseManager.ConvertDBTryCatchKey reads.
                err.err = number + " " + sqlEx.Message;
            }
            BesOutputLogWrite(err.err);
        }

        private static void BesOutputLogWrite(string message)
        {
            Local.BesOutputLog.OutputError(message);
        }
    }
}
