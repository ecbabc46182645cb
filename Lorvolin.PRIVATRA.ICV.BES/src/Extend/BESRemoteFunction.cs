/*
 * Passes remote-function requests for ObjectStore or BackupCenter between threads through shared
 * static state. A requester wraps the call in ExecuteFunctionInfo and hands it to
 * SetExecuteFunctionRequest, which stamps a new GUID key on it and queues it. A worker takes
 * requests in FIFO order through GetExecuteFunctionInfo, fills Result and ResultData, and returns
 * the object through PutExecuteFunctionResult. The requester then fetches it once by key with
 * GutExecuteFunctionResult. Separate dictionaries keyed by serial number hold each recorder's IP
 * address and execution state, and each collection is guarded by locking on itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// ObjectStore/BackupCenter向け実行関数情報を保持するクラス
    /// </summary>
    public class ExecuteFunctionInfo
    {
        /// <summary>
        /// リモート関数種別プロパティ
        /// </summary>
        /// <value>The type of the func.</value>
        public ExecuteFunctionType FuncType { get; private set; }

        /// <summary>
        /// IPアドレスプロパティ
        /// </summary>
        public string IPAddress { get; private set; }

        /// <summary>
        /// 実行引数プロパティ
        /// </summary>
        /// <value>The func param.</value>
        public object FuncParam { get; private set; }

        /// <summary>
        /// リモート実行要求時のキープロパティ
        /// </summary>
        public string ReqKey { get; internal set; }

        /// <summary>
        /// リモート処理の結果プロパティ
        /// </summary>
        public BesErrorID Result { get; set; }

        /// <summary>
        /// リモート処理の戻り値プロパティ
        /// </summary>
        public object ResultData { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="funcType">FUNC type.</param>
        /// <param name="ipAdrs">Ip adrs.</param>
        /// <param name="funcParam">func param.</param>
        public ExecuteFunctionInfo(ExecuteFunctionType funcType, string ipAdrs, object funcParam)
        {
            // ReqKey stays null until the request is queued; Result starts at ErrorGenericElse and
            // keeps that value until a worker overwrites it.
            this.FuncType = funcType;
            this.IPAddress = ipAdrs;
            this.FuncParam = funcParam;
            ReqKey = null;
            Result = BesErrorID.ErrorGenericElse;
            ResultData = null;
        }

        /// <summary>
        /// デバッグ用にメンバの値を返す
        /// </summary>
        /// <returns></returns>
        public string toDebugString()
        {
            return string.Format("FuncType={0}, IPAddress={1}, ReqKey={2}, Result={3}",
                FuncType, IPAddress, ReqKey, Result);
        }

    }

    /// <summary>
    /// ObjectStore/BackupCenter向け実行関数情報を管理するクラス
    /// </summary>
    public static class BESRemoteFunction
    {
        /// <summary>
        /// レコーダIP取得用Dictionary
        /// </summary>
        private static Dictionary<string, string> _recorderDict = new Dictionary<string, string>();

        /// <summary>
        /// レコーダ実行状態情報取得用Dictionary
        /// </summary>
        private static Dictionary<string, FunctionExecuteState> _recorderStateDict = new Dictionary<string, FunctionExecuteState>();

        /// <summary>
        /// リモート機能実行要求キュー
        /// </summary>
        private static Queue<ExecuteFunctionInfo> _funcQueue = new Queue<ExecuteFunctionInfo>();

        /// <summary>
        /// リモート機能結果格納Dictionary
        /// </summary>
        private static Dictionary<string, ExecuteFunctionInfo> _funcDict = new Dictionary<string, ExecuteFunctionInfo>();

        /// <summary>
        /// Per-recorder activity; any value other than None makes IsRecorderBusy return true.
        /// </summary>
        public enum FunctionExecuteState
        {
            None = 0,
            ExecFunc = 1,
            UploadUpdate = 2
        }

        /// <summary>
        /// UploadAgent向け　実行中レコーダIP情報格納
        /// </summary>
        /// <param name="serial">シリアルNo.</param>
        /// <param name="ipaddress">格納IP.</param>
        public static void PutRecorderIP(string serial, string ipaddress)
        {
            // Inserts or overwrites, so the latest IP stored for a serial wins.
            lock (_recorderDict)
            {
                if (_recorderDict.ContainsKey(serial))
                {
                    _recorderDict[serial] = ipaddress;
                    return;
                }
                _recorderDict.Add(serial, ipaddress);
            }
        }

        /// <summary>
        /// Uploadエージエント向けレコーダIP情報取得
        /// </summary>
        /// <returns>The recorder IP.</returns>
        public static string GetRecorderIP(string serial)
        {
            // Stays null for a serial that was never stored, and that null is what the caller
            // receives.
            string ipAdrs = null;

            lock (_recorderDict)
            {
                if (_recorderDict.ContainsKey(serial))
                {
                    ipAdrs = _recorderDict[serial];
                }
            }

            return ipAdrs;
        }

        /// <summary>
        /// レコーダの動作中状態を格納
        /// </summary>
        /// <param name="serial">シリアルNo.</param>
        /// <param name="state">格納状態.</param>
        public static void PutRecorderState(string serial, FunctionExecuteState state)
        {
            lock (_recorderStateDict)
            {
                if (_recorderStateDict.ContainsKey(serial))
                {
                    _recorderStateDict[serial] = state;
                    return;
                }
                _recorderStateDict.Add(serial, state);
            }
        }

        /// <summary>
        /// レコーダの動作中判定
        /// </summary>
        /// <returns>動作中であればtrue</returns>
        public static bool IsRecorderBusy(string serial)
        {
            // A serial with no stored state counts as None, so an unknown recorder is reported as
            // not busy.
            FunctionExecuteState state = FunctionExecuteState.None;

            lock (_recorderStateDict)
            {
                if (_recorderStateDict.ContainsKey(serial))
                {
                    state = _recorderStateDict[serial];
                }
            }

            BesOutputLog.OutputElseEventLog(
                string.Format("[DEBUG] isRecorderBusy(serial={0}) state={1}", serial, state), true);
            return state != FunctionExecuteState.None;
        }

        /// <summary>
        /// Uploadエージエント向けリモート実行要求の有無確認
        /// </summary>
        /// <returns><c>true</c>, if uploader execute request was existed, <c>false</c> otherwise.</returns>
        public static bool IsExistExecuteRecorderRequest()
        {
            lock (_funcQueue)
            {
                return _funcQueue.Count > 0;
            }
        }

        /// <summary>
        /// ObjectStore/BackupCenter向けリモート機能の実行要求を格納するメソッド
        /// </summary>
        /// <returns>The operation request.</returns>
        /// <param name="execFuncInfo">Exec func info.</param>
        public static string SetExecuteFunctionRequest(ExecuteFunctionInfo execFuncInfo)
        {
            //UUIDの発行
            string reqKey = Guid.NewGuid().ToString();

            //実行要求情報にキーを設定
            execFuncInfo.ReqKey = reqKey;

            // The key is assigned before the request is enqueued, so a worker that dequeues it
            // always sees its ReqKey.
            lock (_funcQueue)
            {
                //キューに実行要求を追加
                _funcQueue.Enqueue(execFuncInfo);

                BesOutputLog.OutputElseEventLog(
                    string.Format("[DEBUG] SetExecuteFunctionRequest( {0} )", execFuncInfo.toDebugString()), true);
            }

            return reqKey;
        }

        /// <summary>
        /// ObjectStore/BackupCenter向けリモート実行要求取得要求メソッド
        /// </summary>
        /// <returns>The execute function info.</returns>
        public static ExecuteFunctionInfo GetExecuteFunctionInfo()
        {
            ExecuteFunctionInfo execFuncInfo = null;

            lock (_funcQueue)
            {
                // Returns null when nothing is queued, so callers can poll without calling
                // IsExistExecuteRecorderRequest first; the count check and the dequeue happen
                // under one lock, so two workers cannot take the same request.
                if (_funcQueue.Count <= 0)
                {
                    return null;
                }

                //キューから要求情報を取得
                execFuncInfo = _funcQueue.Dequeue();

                BesOutputLog.OutputElseEventLog(
                    string.Format("[DEBUG] GetExecuteFunctionInfo( {0} )", execFuncInfo.toDebugString()), true);
            }

            return execFuncInfo;
        }

        /// <summary>
        /// リモート機能実行処理完了通知格納メソッド
        /// </summary>
        /// <param name="execFuncInfo">Exec func info.</param>
        public static void PutExecuteFunctionResult(ExecuteFunctionInfo execFuncInfo)
        {
            // The key is the one assigned by SetExecuteFunctionRequest; Dictionary.Add throws if
            // ReqKey is null or if a result with the same key is stored again before it has been
            // fetched.
            string reqKey = execFuncInfo.ReqKey;

            lock (_funcDict)
            {
                _funcDict.Add(reqKey, execFuncInfo);

                BesOutputLog.OutputElseEventLog(
                    string.Format("[DEBUG] PutExecuteFunctionResult( {0} )", execFuncInfo.toDebugString()), true);
            }
        }

        /// <summary>
        /// リモート機能実行結果情報の取得
        /// </summary>
        /// <returns>The execute function result.</returns>
        /// <param name="reqKey">Req key.</param>
        public static ExecuteFunctionInfo GutExecuteFunctionResult(string reqKey)
        {
            ExecuteFunctionInfo execFuncResult = null;

            lock (_funcDict)
            {
                // The entry is removed as it is read, so each result can be fetched only once; a
                // key whose result has not arrived yet yields null, and the caller can poll again.
                if (_funcDict.ContainsKey(reqKey))
                {
                    execFuncResult = _funcDict[reqKey];
                    _funcDict.Remove(reqKey);

                    BesOutputLog.OutputElseEventLog(
                        string.Format("[DEBUG] GutExecuteFunctionResult( {0} )", execFuncResult.toDebugString()), true);
                }
            }

            return execFuncResult;
        }

    }
}
