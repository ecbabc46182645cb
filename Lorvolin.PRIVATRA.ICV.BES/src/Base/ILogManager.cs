/*
 * Declares a disposable manager for operation logs that searches entries and adds one, returning
 * its new log number. It deletes entries singly or in batch with a deleted count, adds rollover
 * logs, changes contents IDs for an entity and stops work in progress.
 */
using System;
using System.Data.SqlClient;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// オペレーションログの記録・削除
	/// </summary>
	public interface ILogManager : IBaseManager, IDisposable
	{
		BesErrorID Search(LogSearchParam param, out LogSearchResult result, out DBErrorInfo err);

		BesErrorID Add(LogSet logSet, out long logNo, out DBErrorInfo err);

		BesErrorID Del(LogDel logDel, out DBErrorInfo err);

		BesErrorID BatchDel(LogBatchDel logDel, out long delCnt, out DBErrorInfo err);

		BesErrorID AddRolloverLog(LogRolloverSet logSet, out DBErrorInfo err);

		BesErrorID ChangeContentsID(int entityID, out int updateCnt, out DBErrorInfo err);

		BesErrorID ProcStop();
	}
}
