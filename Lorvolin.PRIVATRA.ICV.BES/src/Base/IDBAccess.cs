/*
 * Declares a disposable database access contract for opening and closing connections and for
 * running plain or stored queries whose rows come back as SQLReadData lists. It also covers
 * running several statements in one transaction at a chosen IsolationLevel and driving a
 * transaction that the caller controls. Every operation reports its outcome as a BesErrorID, and
 * where an overload offers it, database error detail comes back through a ref DBErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	public interface IDBAccess : IDisposable
    {
        bool AlreadyCheck { get; set; }
        string OnlyConnection { get; set; }

        bool SavePool { get; set; }
		bool IsManualTransaction { get; }
		DBConnection State { get; }
		DBReadHandler Notify { get; set; }
		int Timeout { get; set; }

		BesErrorID Open(string cnctString);
		BesErrorID Open(string cnctString, ref DBErrorInfo err);
		BesErrorID Open();
		BesErrorID Close();

		BesErrorID CloseAll();

		BesErrorID Query(bool stored, bool errCheck, ref string query, out List<SQLReadData> read, ref DBErrorInfo err);
		BesErrorID Query(bool stored, bool errCheck, ref string query, ref List<SQLParameter> param, out List<SQLReadData> read, ref DBErrorInfo err);

		BesErrorID QueryTransaction(bool stored, bool errCheck, ref string[] query, IsolationLevel level, ref DBErrorInfo err);
		BesErrorID QueryTransaction(ref List<QueryParameter> query, IsolationLevel level, ref DBErrorInfo err);

		BesErrorID BeginManualTransaction(IsolationLevel level, string name);
		BesErrorID SaveManualTransaction();
		BesErrorID EndManualTransaction(bool commit);
		string[] AllConnection();
	}
}
