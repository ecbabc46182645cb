/*
 * Stores and reads machine, machine group, offload-rule group, software, released software and
 * install records by sending each request to a named stored procedure. Each public method claims
 * the shared procExe busy flag, checks its argument, calls ProcInit, and loads a ProcInfo with a
 * ProcID and the request object. It then hands that ProcInfo to a protected worker, which runs
 * CommonExecuteSQL; the GetQuery override turns the ProcID into a procedure name and parameter
 * list. Workers map returned rows or output parameters into result classes in direct-DB mode, and
 * failures surface as a BesErrorID plus a DBErrorInfo, with EndServer run in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Lorvolin.PRIVATRA.ICV;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using System.Net.NetworkInformation;
using Lorvolin.PRIVATRA.ICV.FESDK;
using SSDStatus = Lorvolin.PRIVATRA.ICV.NETWORK.Base.SSDStatus;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Machine情報管理Class
    /// </summary>
    /// <remarks>
    /// </remarks>
    internal class MachineManager : BaseManager, IMachineManager
    {
        // カメラ情報のDB項目列名一覧
        public string[] camPortStrList = new string[] { "Camera0Port", "Camera1Port", "Camera2Port", "Camera3Port", "Camera4Port" };
        public string[] camCameraModelStrList = new string[] { "Camera0CameraModel", "Camera1CameraModel", "Camera2CameraModel", "Camera3CameraModel", "Camera4CameraModel" };
        public string[] camFw1VersionStrList = new string[] { "Camera0Fw1Version", "Camera1Fw1Version", "Camera2Fw1Version", "Camera3Fw1Version", "Camera4Fw1Version" };
        public string[] camFw2VersionStrList = new string[] { "Camera0Fw2Version", "Camera1Fw2Version", "Camera2Fw2Version", "Camera3Fw2Version", "Camera4Fw2Version" };
        public string[] camFw1FilenameStrList = new string[] { "Camera0Fw1Filename", "Camera1Fw1Filename", "Camera2Fw1Filename", "Camera3Fw1Filename", "Camera4Fw1Filename" };
        public string[] camFw2FilenameStrList = new string[] { "Camera0Fw2Filename", "Camera1Fw2Filename", "Camera2Fw2Filename", "Camera3Fw2Filename", "Camera4Fw2Filename" };

        // カメラソフトIDリスト
        private SoftwareID[] cameraSoftIdList = new SoftwareID[]
        {
                SoftwareID.CameraWVVC30FW1,
                SoftwareID.CameraWVVC30FW2,
                SoftwareID.CameraWVVC31FW1,
                SoftwareID.CameraWVVC32FW1,
                SoftwareID.CameraWVVC35FW1
        };

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="useInfo">True-Use wcfComponent / False-Use xmlComponent</param>
        public MachineManager(bool useInfo) : base(useInfo) { }

        /// <summary>
        /// Machin情報登録
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-2_Rev1.00
        /// </remarks>
        /// <param name="machineSet">Machine登録情報</param>
        /// <param name="machineID">Machine ID[Out]</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID AddMachine(MachineSet machineSet, out int machineID, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            // Both out values are set before the busy check, so every early return, Busy included,
            // hands back a non-null DBErrorInfo and a machineID of 0.
            err = new DBErrorInfo();
            machineID = 0;

            // procExe serves as the lock object and SyncFlag as its busy marker. Testing and
            // setting the flag inside one lock means two concurrent calls on this manager cannot
            // both pass; the second one returns ErrorGenericBusy at once instead of waiting. Every
            // public method in this class checks the same flag, so a running search also turns
            // away an add, a delete or another search on the same instance.
            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // Both the MachineSet and its reqInfo are required here, because MachineAddParam reads
            // type, name and confirm from reqInfo without checking it first.
            if (machineSet == null || machineSet.reqInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                // This return happens before the try block, so the finally that calls EndServer is
                // not reached. The flag set a few lines above is therefore cleared here by hand;
                // left set, each later call on this manager would be refused as Busy.
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            // iRet starts as success, and the catch block relies on that. If a worker failed, iRet
            // already holds the worker's own code and is kept. If something threw before or
            // outside a worker call, iRet is still success and is replaced by the method's generic
            // failure code, here ErrorMachineSetAdd.
            BesErrorID iRet = BesErrorID.ErrorSuccess;
            // pi carries the request into the worker and brings back retData and err. It is
            // declared outside the try block so the catch block can still read pi.err after an
            // exception.
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                // GetQuery switches on this ProcID to pick MachineAddParam and the gsp_MachineAdd
                // procedure, so pi.proc and the type of object placed in pi.obj must agree or the
                // builder's cast fails.
                pi.proc = ProcID.MachineSetAdd;
                pi.obj = machineSet;

                // MachineAdd runs the procedure and, in direct-DB mode, copies the @HardwareID
                // output parameter into pi.retData for the cast below.
                iRet = this.MachineAdd(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    // Throwing turns a worker failure into the same catch path as unexpected
                    // exceptions, so logging and err filling happen in one place; iRet keeps the
                    // worker's own error code.
                    throw new Exception("Add machine info err");
                }

                // This is an unboxing cast, so retData must hold a boxed int. A null or
                // differently typed retData makes the cast throw; the catch block then reports
                // ErrorMachineSetAdd and machineID keeps its initial 0.
                machineID = (int)pi.retData;
            }
            catch (Exception ex)
            {
                // err now reflects what the worker and ExecuteSQL recorded in pi.err. The
                // exception text fills err.err only when that is empty, so a message coming from
                // the database path takes priority over generic text such as "Add machine info
                // err".
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorMachineSetAdd;
                }
            }
            finally
            {	// Clean up
                // EndServer runs on every path that entered the try block, whether the worker
                // failed, the cast threw, or the call succeeded.
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Machin情報更新
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-10_Rev1.00
        /// </remarks>
        /// <param name="machineSet">Machine登録情報</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        /// <remarks>Machine複数情報を更新するインターフェイス。<br/> 
        /// UpdateMachine(List)メソッド。
        /// </remarks>
        public BesErrorID UpdateMachine(List<MachineSet> machineSet, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // Only a null list is rejected. An empty list still goes to the database:
            // MachineUpdateParam then builds an XML document with a Root element and no Args rows.
            if (machineSet == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                // MachineInfoUpdateをコール
                pi.proc = ProcID.MachineInfoUpdate;
                // The whole list travels as pi.obj. MachineUpdateParam later writes every
                // MachineSet into one XML value for gsp_MachineListUpdate, so all machines in the
                // list are updated by a single procedure call.
                pi.obj = machineSet;

                // MachineUpdate returns only a status code; no result object comes back for the
                // updated machines.
                iRet = this.MachineUpdate(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Update machine info err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorMachineSetAdd;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Machin処理フラグ更新
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="changeInfo">Machine登録情報</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID UpdateMachineListProcessFlag(MachineChangeInfo changeInfo, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // No null check is made here, unlike most entry points. A null changeInfo reaches
            // MachineUpdateProcessFlagParam when GetQuery builds the query, and that builder
            // records InvalidParam and throws.
            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                // MachineInfoUpdateProcessFlagをコール
                pi.proc = ProcID.MachineInfoUpdateProcessFlag;
                // MachineUpdateProcessFlagParam reads reqInfo.type and optInfo.ipAddress,
                // addProcessFlag and delProcessFlag, so the caller must fill both reqInfo and
                // optInfo. addProcessFlag is sent as @ProcessFlag and delProcessFlag as
                // @BeforeProcessFlag.
                pi.obj = changeInfo;

                // The worker name differs from the public method, but the ProcID set above is what
                // decides the query; this worker only runs it.
                iRet = this.MachineUpdateProcessFlag(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Change machine information err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorMachineSetChange;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Machin情報削除
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-4_Rev1.00
        /// </remarks>
        /// <param name="machineDel">Machine番号</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID DelMachine(MachineDel machineDel, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // A null request never reaches DeleteMachineQuery. Only machineID is read from the
            // request; the configured SystemID and procUserID are added by the builder.
            if (machineDel == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineSetDel;
                pi.obj = machineDel;

                // MachineDel sets no retData, so success is judged from the BesErrorID alone.
                iRet = this.MachineDel(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Delete machine info err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorMachineSetDel;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Machine Group情報削除
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-9_Rev1.00
        /// </remarks>
        /// <param name="machineGroupDel">Machine Group番号</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID DelMachineGroup(MachineGroupDel machineGroupDel, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (machineGroupDel == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineGroupDel;
                // gsp_MachineGroupDel receives the group number as @GroupID, together with the
                // configured SystemID and the acting user.
                pi.obj = machineGroupDel;

                // The worker shares its name with the group-delete ProcID but takes ref ProcInfo;
                // GetQuery reaches the query builder DeleteMachineGroupQuery instead.
                iRet = this.MachineGroupDel(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Delete machine group info err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorMachineGroupDel;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Machin Groupっ情報登録
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-8_Rev1.00
        /// </remarks>
        /// <param name="groupSet">Machine登録情報</param>
        /// <param name="groupID">Machine groupID[Out]</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID AddMachineGroup(MachineGroupSet groupSet, out int groupID, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();
            // groupID keeps 0 on every failure path, including Busy and a null groupSet.
            groupID = 0;

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (groupSet == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineGroupSetAdd;
                pi.obj = groupSet;

                // MachineGroupAdd fills retData from the @InstGroupID output parameter in
                // direct-DB mode, and from retObject outside it.
                iRet = this.MachineGroupAdd(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Add machine group info err");
                }

                // As in AddMachine, this is an unboxing cast: retData must hold a boxed int, or
                // the cast throws and the call reports ErrorMachineGroupSetAdd.
                groupID = (int)pi.retData;
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorMachineGroupSetAdd;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Machine情報検索
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-3_Rev1.00
        /// </remarks>
        /// <param name="param">Parameter of search</param>
        /// <param name="result">Result[Out]</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID SearchMachine(MachineSearchParam param, out MachineSearchResult result, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();
            // result starts as an empty MachineSearchResult, so callers get a non-null object even
            // on Busy or on failure.
            result = new MachineSearchResult();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // param is not checked for null here. The BWC test below tolerates null, and
            // MachineSetSearch records InvalidParam and throws for a null param when the query is
            // built.
            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineSetSearch;

                // BWC以外のデータを検出するか
                if (param != null && param.bwcFiltering == true
                    && (param.type == MachineType.WV || param.type == MachineType.TornadoWV))
                {
                    //BWCの撮影開始停止ボタンを活性化するかを判定する。
                    param.install = true;
                }

                // When BWC filtering is requested for WV or TornadoWV machines, param.install was
                // just forced to true, and MachineSetSearch sends it as @ValidInstall. The write
                // goes into the caller's own param object, so the caller sees install set after
                // the call. Other machine types keep whatever install value the caller gave.
                pi.obj = param;

                // MachineSearch can return an empty list early for streaming rule searches. For
                // each row it finds, it can issue further install searches; see
                // machineSearchDataSet.
                iRet = this.MachineSearch(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Search machine info err");
                }

                // In direct-DB mode retData is the MachineSearchResult built by MachineSearch.
                // Outside it, retData is retObject, and the cast requires that object to be a
                // MachineSearchResult.
                result = (MachineSearchResult)pi.retData;
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorMachineSetSearch;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Machineグループ情報検索
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-7_Rev1.00
        /// </remarks>
        /// <param name="param">Parameter of search</param>
        /// <param name="result">Result[Out]</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID SearchMachineGroup(MachineGroupSearchParam param, out MachineGroupSearchResult result, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();
            result = new MachineGroupSearchResult();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineGroupSetSearch;
                pi.obj = param;

                // MachineGroupGet assigns retData only when DBAccess is non-null. Otherwise the
                // cast below reads whatever ExecuteSQL left in retData.
                iRet = this.MachineGroupGet(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Get machine group summary err");
                }

                // A group search with no matching rows yields a result whose info list is empty,
                // not null, because MachineGroupGet adds rows to the list the result already
                // holds.
                result = (MachineGroupSearchResult)pi.retData;
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorMachineGroupSetSearch;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// オフロードルール機器グループ情報検索
        /// </summary>
        /// <param name="param">Parameter of search</param>
        /// <param name="result">Result[Out]</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID SearchOffloadRuleMachineGroup(OffloadRuleMachineGroupSearchParam param, out OffloadRuleMachineGroupSearchResult result, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();
            result = new OffloadRuleMachineGroupSearchResult();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.OffloadRuleMachineGroupSetSearch;
                // The request supplies serialNo, machineType and sysID.
                // OffloadRuleMachineGroupSetSearch maps these to @SerialNumber, @HardType and
                // @SystemID.
                pi.obj = param;

                // On success in direct-DB mode, retData holds an
                // OffloadRuleMachineGroupSearchResult with one entry per returned row.
                iRet = this.OffloadRuleMachineGroupGet(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Get offload rule machine group summary err");
                }

                result = (OffloadRuleMachineGroupSearchResult)pi.retData;
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorOffloadRuleMachineGroupSetSearch;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// オフロードルール機器グループ更新
        /// </summary>
        /// <param name="param">Parameter of search</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID UpdateOffloadRuleMachineGroup(OffloadRuleMachineGroupUpdateParam param, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.OffloadRuleMachineGroupSetUpdate;
                // param.infoList becomes one XML document via CreateOffloadRuleUpdateXML, so every
                // rule in the list is updated by a single gsp_OffloadRuleMachineGroupUpdate call.
                // A null infoList sends a null @OffloadRuleList.
                pi.obj = param;

                // The worker returns only a status code; the caller learns nothing about which
                // groups changed.
                iRet = this.OffloadRuleMachineGroupInfoChange(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Update offload rule machine group err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorOffloadRuleMachineGroupSetUpdate;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Machine情報変更
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-5_Rev1.00
        /// </remarks>
        /// <param name="changeInfo">Parameter of change machine</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID ChangeMachineInfo(MachineChangeInfo changeInfo, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // No null check is made before the try block. The MachineInfoChange query builder
            // rejects a null changeInfo or a missing reqInfo with InvalidParam while GetQuery
            // runs.
            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineInfoChange;
                // Setting reqInfo.setLastUpdate or setLastUpload makes the query builder stamp
                // optInfo with DateTime.Now, so callers need not fill those times themselves.
                pi.obj = changeInfo;

                // Two methods share the name MachineInfoChange. The ref ProcInfo argument selects
                // this worker, while GetQuery passes ref GetQueryArgs and reaches the query
                // builder.
                iRet = this.MachineInfoChange(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Change machine information err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorMachineSetChange;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Machine Group情報変更
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-11_Rev1.00
        /// </remarks>
        /// <param name="changeInfo">Parameter of change machine</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID ChangeMachineGroupInfo(MachineGroupChangeInfo changeInfo, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // No null check is made here; MachineGroupInfoChange's query builder rejects a null
            // changeInfo or reqInfo. Without optInfo, only @SystemID, @InstGroupID and @ProcUserID
            // are sent.
            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineGroupInfoChange;
                // The group to change is named by reqInfo.groupID. optInfo, when present, supplies
                // the new name and note.
                pi.obj = changeInfo;

                iRet = this.MachineGroupInfoChange(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Change machine group information err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorMachineGroupInfoChange;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// ソフトウェア登録
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-13_Rev1.00
        /// </remarks>
        /// <param name="softSet">Software information for regist</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID RegistSoftware(SoftwareSet softSet, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (softSet == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineSoftwareRegist;
                // SoftwareAddParam has no null check of its own and reads softwareID and name
                // straight from this object, so the check above is the guard for a null
                // SoftwareSet.
                pi.obj = softSet;

                // SoftwareRegist returns only the status code; nothing is placed in retData.
                iRet = this.SoftwareRegist(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Register software information err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorSoftwareRegist;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// ソフトウェア削除
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-16_Rev1.00
        /// </remarks>
        /// <param name="softUnreg">Unregist software information</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID UnregistSoftware(SoftwareUnreg softUnreg, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (softUnreg == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineSoftwareUnreg;
                // gsp_SoftwareDel receives only softwareID, as @SoftwareID, plus SystemID and the
                // acting user.
                pi.obj = softUnreg;

                iRet = this.SoftwareUnreg(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Unregist Software err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorSoftwareUnreg;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// リリースソフトウェア登録
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-21_Rev1.00
        /// </remarks>
        /// <param name="releasedSet">ReleasedSoftware information for regist</param>
        /// <param name="working">FailOverが無効処理コールバック</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
		public BesErrorID RegistSoftwareReleased(
            SoftwareReleasedSet releasedSet, 
            ManagerSendingProgressHandler sending, 
            ManagerWorkingProgressHandler working,
            out DBErrorInfo err
            )
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (releasedSet == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();
				// The progress callbacks are stored in manager fields rather than passed to the
				// worker. They are assigned on every call, so a null handler replaces any handler
				// left by an earlier call.
				workingHdl = working;
                sendingHdl = sending;

                pi.proc = ProcID.MachineReleasedSoftwareRegist;
                pi.obj = releasedSet;
                // Outside direct-DB mode a local module file goes with the request. A non-empty
                // modulePath must exist on disk, or the call stops before the worker runs; the
                // catch block then reports ErrorReleasedSoftwareRegist, because iRet is still
                // success. A null or empty path passes the check and is handed on unchanged.
                if (IsDBUse == false)
                {	// WCFの場合はファイル情報を受け渡し
                    if (String.IsNullOrEmpty(releasedSet.modulePath) == false)
                    {
                        if (File.Exists(releasedSet.modulePath) == false)
                        {
                            err.errID = DBErrorID.MachineReleasedFileNotFind;
                            throw new Exception("Upload file module not exists");
                        }
                    }
                    // pi.fileObj names the file to send with this request. In direct-DB mode it is
                    // not set, and modulePath only reaches the procedure as @UpdateFile.
                    pi.fileObj = releasedSet.modulePath;
                }

                iRet = this.ReleasedSoftwareRegist(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    // A failed registration after the file was accepted still reports the worker's
                    // own code, since iRet is no longer success when the catch block runs.
                    throw new Exception("Register software release information err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorReleasedSoftwareRegist;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// リリースソフト削除
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-24_Rev1.00
        /// </remarks>
        /// <param name="releasedUnreg">Delete releasedSoftware information</param>
        /// <param name="working">FailOverが無効処理コールバック</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID UnregistSoftwareReleased(SoftwareReleasedUnreg releasedUnreg, ManagerWorkingProgressHandler working, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (releasedUnreg == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                // Only the working handler is replaced here; sendingHdl keeps whatever an earlier
                // call stored.
                workingHdl = working;

                pi.proc = ProcID.MachineSoftwareReleasedUnreg;
                // gsp_SoftwareReleasedDel is keyed on softwareID and version together, so one call
                // removes a single release of one piece of software.
                pi.obj = releasedUnreg;

                iRet = this.SoftwareReleasedUnreg(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Unregist SoftwareReleased err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorSoftwareReleasedUnreg;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// ソフトウェア検索
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-14_Rev1.00
        /// </remarks>
        /// <param name="param">Parameter of search</param>
        /// <param name="result">Result[Out]</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID SearchSoftware(SoftwareSearchParam param, out SoftwareSearchResult result, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();
            // Unlike the other search entry points, result starts as null. On Busy, a null param
            // or any failure, the caller therefore receives null rather than an empty result.
            result = null;

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.SoftwareSearch;
                pi.obj = param;

                // SoftwareGet publishes retData only when IsDBUse is true. Otherwise the cast
                // below reads whatever ExecuteSQL left there.
                iRet = this.SoftwareGet(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Get software summary err");
                }

                result = (SoftwareSearchResult)pi.retData;
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorSoftwareGet;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// リリースソフトウェア検索
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-22_Rev1.00
        /// </remarks>
        /// <param name="param">Parameter of search</param>
        /// <param name="result">Result[Out]</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID SearchSoftwareReleased(SoftwareReleasedSearchParam param, out SoftwareReleasedSearchResult result, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();
            result = new SoftwareReleasedSearchResult();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.ReleasedSoftwareSearch;
                pi.obj = param;

                // In direct-DB mode ReleasedSoftwareSearch also sets IsSupportBatchUpdate on the
                // result it builds.
                iRet = this.ReleasedSoftwareSearch(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Get software release summary information err");
                }

                result = (SoftwareReleasedSearchResult)pi.retData;
                //mk25対応フラグ有効にして返却する
                result.IsSupportMk25 = true;
                // Together with IsSupportMk25 just above, these flags are set on every successful
                // result, whatever rows came back. A failure never reaches these lines, so an
                // error leaves the empty result created at entry without these settings.
                result.IsSupportCameraUpdate = true;
                result.IsSupportMk40 = true;
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorReleasedSoftwareSearch;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// ソフトウェア情報変更
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-15_Rev1.00
        /// </remarks>
        /// <param name="changeInfo">Parameter of change software</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID ChangeSoftwareInfo(SoftwareChangeInfo changeInfo, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (changeInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.SoftwareInfoChange;
                // gsp_SoftwareInfoChange takes softwareID as the key and the name as the new
                // @SoftName value.
                pi.obj = changeInfo;

                iRet = this.SoftwareInfoChange(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Change software information err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorSoftwareInfoChange;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// リリースソフトウェア情報変更
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-3_Rev1.00
        /// </remarks>
        /// <param name="changeInfo">Parameter of change releasedSoftware</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
		public BesErrorID ChangeSoftwareReleasedInfo(
            SoftwareReleasedChangeInfo changeInfo, 
            ManagerSendingProgressHandler sending, 
            ManagerWorkingProgressHandler working,
            out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (changeInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();
				// Both handlers are overwritten on every call, including with null.
				workingHdl = working;
                sendingHdl = sending;

                pi.proc = ProcID.ReleasedSoftwareInfoChange;
                pi.obj = changeInfo;
                // The file check works as in RegistSoftwareReleased, but the path lives in
                // optInfo. With no optInfo the check is skipped and pi.fileObj becomes null, so no
                // file goes with the request.
                if (IsDBUse == false)
                {	// WCFの場合はファイル情報を受け渡し
                    if (changeInfo.optInfo != null && String.IsNullOrEmpty(changeInfo.optInfo.modulePath) == false)
                    {
                        if (File.Exists(changeInfo.optInfo.modulePath) == false)
                        {
                            err.errID = DBErrorID.MachineReleasedFileNotFind;
                            throw new Exception("Upload file module not exists");
                        }
                    }
                    // Outside direct-DB mode, an optInfo whose modulePath is null or empty also
                    // sets pi.fileObj to that value unchanged.
                    pi.fileObj = (changeInfo.optInfo != null) ? changeInfo.optInfo.modulePath : null;
                }

                iRet = this.ReleasedSoftwareInfoChange(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Change software release information err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorReleasedSoftwareInfoChange;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Install情報登録
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-17_Rev1.00
        /// </remarks>
        /// <param name="instSet">Install information for regist</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID AddInstall(InstallSet instSet, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // instSet is not checked for null before the try block. InstallAddParam rejects a null
            // instSet or reqInfo with InvalidParam while GetQuery builds the query.
            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineInstallAdd;
                // reqInfo.machineID and softwareID are the required pair. optInfo fields are sent
                // only when optInfo is present.
                pi.obj = instSet;

                iRet = this.InstallAdd(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Add install information err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorInstallAdd;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Install情報削除
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-20_Rev1.00
        /// </remarks>
        /// <param name="instDel">Install information for regist</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID DelInstall(InstallDel instDel, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (instDel == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.MachineInstallDel;
                // gsp_InstallDel identifies one install row by machineID and softwareID together.
                pi.obj = instDel;

                iRet = this.InstallDelete(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Delete install err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorInstallDel;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }
        
        /// <summary>
        /// Install情報検索
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-18_Rev1.00
        /// </remarks>
        /// <param name="param">Parameter of search</param>
        /// <param name="result">Result[Out]</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID SearchInstall(InstallSearchParam param, out InstallSearchResult result, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();
            result = new InstallSearchResult();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.InstallSearch;
                pi.obj = param;

                // InstallSearch filters rows through CheckSoftwareID, so fewer entries than the
                // procedure returned can come back. Rows are filtered when param.softwareID is
                // CameraFirmwareAll, a single camera firmware ID, or a non-camera ID; a null
                // softwareID keeps every row.
                iRet = this.InstallSearch(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Search install information err");
                }

                // Outside direct-DB mode this cast applies to retObject, which InstallSearch
                // passes through without filtering.
                result = (InstallSearchResult)pi.retData;
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorInstallSearch;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// Install情報変更
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-19_Rev1.00
        /// </remarks>
        /// <param name="changeInfo">Parameter of change install information</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID ChangeInstallInfo(InstallChangeInfo changeInfo, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // reqInfo is required here, and not only by the query builder, because
            // outputInstallSetLog reads machineID, machineIdList and softwareID from it after the
            // change.
            if (changeInfo == null || changeInfo.reqInfo == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                pi.proc = ProcID.InstallInfoChange;
                pi.obj = changeInfo;

                iRet = this.InstallInfoChange(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Change install information err");
                }
                // DB直アクセスの場合、BWCにより自動更新した際に事象記録としてOperationLogを画面更新へ送信する
                if (IsDBUse == true)
                {
                    // The log is written only after a successful change. outputInstallSetLog
                    // swallows its own exceptions, so a logging problem cannot turn a completed
                    // change into a reported failure.
                    outputInstallSetLog(changeInfo);
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorInstallInfoChange;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        /// <summary>
        /// アップデートモジュールのファイル取得
        /// </summary>
        /// <remarks>
        /// BES-3-0-0-0-25_Rev1.00
        /// </remarks>
        /// <param name="param">Parameter of download update module file</param>
        /// <param name="receiving">FailOverが無効処理コールバック</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID GetUpdateModuleFile(UpdateModuleParam param, ManagerReceivingProgressHandler receiving, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            if (param == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();
                // recvingHdl is the download progress callback; it is overwritten on every call,
                // null included.
                recvingHdl = receiving;

                pi.proc = ProcID.MachineReleasedSoftwareDLModule;
                pi.obj = param;

                // GetReleasedModule refuses to run in direct-DB mode. Otherwise it downloads to
                // param.localPath and honours param.overWrite; see that method for the file rules.
                iRet = this.GetReleasedModule(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Get released modules err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    iRet = BesErrorID.ErrorDLUpdateModule;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }
        #region Query

        /// <summary>
        /// Query--GetQueryイベント処理
        /// </summary>
        /// <remarks>
        /// ServerManager.GetQueryのイベント。<br/>
        /// ProcInfo.objで渡されたクラスから各ストアドプロシージャを作成して、ProcInfo.queryへ設定する。<br/>
        /// ProcInfoの情報からServerManagerのExecuteSQLメソッドを利用してDB処理を実施するため、基本的な処理のみ<br/>
        /// 記述しExecuteSQLを呼んでください。<br/>
        /// XMLコンポーネントで利用するための処理は記述しないでください。<br/>
        /// ServerManagerで共通化を実施して処理が実施されます。
        /// </remarks>
        /// <param name="sender">イベント送信クラスオブジェクト</param>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <returns>処理結果(True-正常/False-失敗)</returns>
        protected override bool GetQuery(object sender, ref GetQueryArgs e)
        {
            // e.Query is cleared first, so an unrecognised ProcID leaves it null while the method
            // still returns true.
            e.Query = null;

            // param and query are created fresh on each call, so each builder fills one
            // QueryParameter and wraps it in a one-item list. paramList is passed as null, and
            // each builder creates its own list.
            QueryParameter param = new QueryParameter();
            List<QueryParameter> query = new List<QueryParameter>();
            List<SQLParameter> paramList = null;

            // Each branch calls the builder for one ProcID. Several builders share names with the
            // ref ProcInfo workers and are told apart only by the ref GetQueryArgs parameter. Most
            // builders record e.ErrID and throw when their request object is null.
            if (e.ID == ProcID.MachineSetAdd)
            {		// Machine信情報登録
                this.MachineAddParam(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineSetSearch)
            {		// Machine信情報検索
                this.MachineSetSearch(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineInfoChange)
            {		// Machine情報変更
                this.MachineInfoChange(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineGroupSetAdd)
            {		// Machine Group登録
                this.MachineGroupAddParam(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineGroupSetSearch)
            {		// Machine Group情報検索
                this.MachineGroupSetSearch(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineGroupInfoChange)
            {	    // Machine Group情報変更
                this.MachineGroupInfoChange(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineSoftwareRegist)
            {       // ソフトウェア登録
                this.SoftwareAddParam(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.SoftwareSearch)
            {		// ソフトウェア情報検索
                this.SoftwareGet(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.SoftwareInfoChange)
            {       // ソフトウェア情報変更
                this.SoftwareInfoChange(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineReleasedSoftwareRegist)
            {		// リリースソフトウェア登録
                this.ReleasedSoftwareRegist(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.ReleasedSoftwareSearch)
            {       // リリースソフトウェア情報検索
                this.ReleasedSoftwareSearch(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.ReleasedSoftwareInfoChange)
            {       // リリースソフトウェア情報変更
                this.ReleasedSoftwareInfoChange(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineInstallAdd)
            {       // Install情報登録
                this.InstallAddParam(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.InstallSearch)
            {       // Install情報検索
                this.InstallSearch(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.InstallInfoChange)
            {       // Install情報変更
                this.InstallInfoChange(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineSetDel)
            {       // Machine情報削除
                this.DeleteMachineQuery(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineGroupDel)
            {       // Machine Group情報削除
                this.DeleteMachineGroupQuery(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineSoftwareUnreg)
            {       // ソフトウェア情報削除
                this.UnregistSoftwareQuery(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineSoftwareReleasedUnreg)
            {       // リリースソフトウェア情報削除
                this.UnregistSoftwareReleasedQuery(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineInstallDel)
            {       // Install情報削除
                this.DeleteInstallQuery(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.OffloadRuleMachineGroupSetSearch)
            {       // オフロードルール機器グループ情報情報検索
                this.OffloadRuleMachineGroupSetSearch(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.OffloadRuleMachineGroupSetUpdate)
            {       // オフロードルール機器グループ更新
                this.OffloadRuleMachineGroupSetUpdate(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineInfoUpdate)
            {       // Machine機器情報複数更新
                // UpdateMachine and UpdateMachineList both use MachineInfoUpdate, so both land in
                // MachineUpdateParam and the same list-update procedure.
                this.MachineUpdateParam(ref e, param, paramList, query);
            }
            else if (e.ID == ProcID.MachineInfoUpdateProcessFlag)
            {       // Machine機器処理フラグ情報複数更新
                this.MachineUpdateProcessFlagParam(ref e, param, paramList, query);
            }
            // The return value does not depend on the branch taken, even when no branch matched.
            return true;
        }

        /// <summary>
        /// クラスDispose時の終了処理を行う。
        /// </summary>
        /// <remarks></remarks>
        /// <param name="disposing"></param>
        /// <returns>処理結果</returns>
        protected override bool Dispose(bool disposing)
        {
            // Only a true disposing argument releases resources through Disposing. A false
            // argument does nothing, and the method returns true either way.
            if (disposing == true)
            {
                Disposing();
            }
            return true;
        }
        #endregion

        #region MachineInfo
        /// <summary>
        /// Machin情報登録処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for machine add</param>
        /// <returns>Result</returns>
        protected BesErrorID MachineAdd(ref ProcInfo info)
        {
            // CommonExecuteSQL clears info.err.err, runs the query that GetQuery builds for
            // info.proc, and logs the given text on failure. A failure code is returned to the
            // entry point unchanged.
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Add Machine err");
            if (BesErrorUtl.IsSuccess(iRet) == false)
            {
                // 共通エラー処理へ移行
                return iRet;
            }

            // DBアクセスの場合尾は、出力された戻り値を戻す
            if (IsDBUse == true && IsNullEmptyHashTable(ref info.output) == false)
            {
                // info.output[0] is the first output set. retData is assigned only when it
                // contains @HardwareID; outside direct-DB mode, or without that key, this method
                // leaves retData as ExecuteSQL left it.
                if (info.output[0].data.Contains("@HardwareID") == true)
                {
                    info.retData = info.output[0].data["@HardwareID"];
                }
            }

            return iRet;
        }

        /// <summary>
        /// Machin複数情報更新処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for machine add</param>
        /// <returns>Result</returns>
        protected BesErrorID MachineUpdate(ref ProcInfo info)
        {
            // The whole list was already folded into one XML parameter by MachineUpdateParam, so a
            // single execution covers every machine.
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Update Machine err");

            return iRet;
        }

        /// <summary>
        /// Machin処理フラグ更新処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for machine add</param>
        /// <returns>Result</returns>
        protected BesErrorID MachineUpdateProcessFlag(ref ProcInfo info)
        {
            // Same shape as MachineUpdate, and it even logs the same text. The procedure differs
            // only through the ProcID GetQuery sees: MachineInfoUpdateProcessFlag leads to
            // gsp_MachineListUpdateProcessFlag.
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Update Machine err");

            return iRet;
        }

        /// <summary>
        /// Machin情報検索処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter of search</param>
        /// <returns>Result</returns>
        protected BesErrorID MachineSearch(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Search Machine error");
            if (BesErrorUtl.IsSuccess(iRet) == false)
            {
                // 共通エラー処理へ移行
                return iRet;
            }

            // result.info starts as null and is replaced either by the mapped list or, for a
            // filtered streaming search, by an empty list.
            MachineSearchResult result = new MachineSearchResult();
            result.info = null;
            // A non-null DBAccess marks direct database access: rows are mapped here. Otherwise
            // retObject is passed through unchanged, without the streaming filter or row mapping.
            if (this.DBAccess != null)
            {
                // A successful call with no row list is treated as a request error, not an empty
                // result. An empty row list, by contrast, maps to zero machines.
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }

                // The cast assumes info.obj is a MachineSearchParam. SearchMachine ensures this by
                // putting its param into pi.obj.
                MachineSearchParam prm = (MachineSearchParam)info.obj;
                //BESストリーミングのルール検索中は該当型番以外を除外する
                if (prm.becForStreaming != null && prm.becForStreaming == true)
                {
                    // updateTerminal is static, so the terminal kind is fetched once and shared by
                    // every MachineManager instance. It is fetched again only while the cached
                    // value is still empty.
                    if (String.IsNullOrEmpty(updateTerminal))
                    {
                        updateTerminal = BesUtil.GetUpdateTerminal();
                    }

                    // The search is mapped only for two cases: the terminal is not "VPU" and the
                    // type is FrontEndStream, or the terminal is not "FE" and the type is
                    // VPUStream. Comparison ignores case, and && binds tighter than ||. Example:
                    // terminal "fe" with FrontEndStream passes the first pair, so rows are mapped.
                    // Terminal "VPU" with FrontEndStream fails both pairs, giving an empty list.
                    // Any other machine type also gets the empty list.
                    if (!(String.Compare("VPU", updateTerminal, ignoreCase: true) != 0
                        && prm.type == MachineType.FrontEndStream
                        || String.Compare("FE", updateTerminal, ignoreCase: true) != 0
                        && prm.type == MachineType.VPUStream))
                    {
                        // An empty list with a success code is returned rather than null, so
                        // callers can iterate it. The rows the procedure already returned are
                        // discarded.
                        result.info = new List<MachineDetailInfo>();
                        info.retData = result;
                        return BesErrorID.ErrorSuccess;
                    }
                }
                // Each row triggers extra InstallSearch calls inside machineSearchDataSet: one for
                // camera firmware, plus one for the VPU configuration count when requested. N
                // machines therefore mean N or 2N further procedure runs.
                result.info = machineSearchDataSet(info, prm.boWithGetVPUConfigCount, prm.boWithGetSDFormat);
                // isSupportInstallSearch is set on every mapped direct-DB result, but not on the
                // empty streaming-filter result returned above.
                result.isSupportInstallSearch = true;
                //バッテリー更新許可値を取得し取得できなければディフォルトを設定する。
                result.bwcFirmwareUpdateBatteryValue = BesUtil.GetBWCFirmwareUpdateBatteryValue();
                info.retData = result;
            }
            else
            {
                // retObject is handed over as it stands, so SearchMachine's cast depends on it
                // being a MachineSearchResult.
                info.retData = retObject;
            }
            return BesErrorID.ErrorSuccess;
        }

        protected List<MachineDetailInfo> machineSearchDataSet(ProcInfo info, bool boWithGetVPUConfigCount, bool boWithGetSDFormat)
        {
            List<MachineDetailInfo> data = new List<MachineDetailInfo>();
            MachineDetailInfo mInfo;
            // One MachineDetailInfo is built per returned row, in row order. An empty row list
            // yields an empty list, and no install searches run.
            int cnt = info.data.Count;
            for (int i = 0; i < cnt; i++)
            {
                mInfo = new MachineDetailInfo();
                // Column names here must match the result set of gsp_MachineSearch exactly. The
                // 16, 32, 1 and 64 arguments select the width ConvertInt converts to.
                mInfo.sysID = (Int16)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                mInfo.machineID = (int)BesUtil.ConvertInt(info.data[i].data["HardwareID"], 32);
                mInfo.version = BesUtil.ConvertString(info.data[i].data["HardVersion"]);
                // Confirmation is cast to a plain bool, while ValidInstall and RemoteLog are cast
                // to bool? and may stay null.
                mInfo.confirm = (bool)BesUtil.ConvertInt(info.data[i].data["Confirmation"], 1);
                mInfo.type = (MachineType)BesUtil.ConvertInt(info.data[i].data["HardType"], 32);
                mInfo.install = (bool?)BesUtil.ConvertInt(info.data[i].data["ValidInstall"], 1);
                mInfo.name = BesUtil.ConvertString(info.data[i].data["HardwareName"]);
                mInfo.hardUID = BesUtil.ConvertString(info.data[i].data["HardUID"]);
                mInfo.address = BesUtil.ConvertString(info.data[i].data["MACaddress"]);
                mInfo.address2 = BesUtil.ConvertString(info.data[i].data["MACaddress2"]);
                mInfo.ipAddress = BesUtil.ConvertString(info.data[i].data["IPaddress"]);
                mInfo.lastUpdate = BesUtil.ParseDateTime(info.data[i].data["LastApplying"]);
                mInfo.officer1 = BesUtil.ConvertString(info.data[i].data["Officer1"]);
                mInfo.officer2 = BesUtil.ConvertString(info.data[i].data["Officer2"]);
                mInfo.field1 = BesUtil.ConvertString(info.data[i].data["Field1"]);
                mInfo.field2 = BesUtil.ConvertString(info.data[i].data["Field2"]);
                mInfo.field3 = BesUtil.ConvertString(info.data[i].data["Field3"]);
                mInfo.field4 = BesUtil.ConvertString(info.data[i].data["Field4"]);
                mInfo.field5 = BesUtil.ConvertString(info.data[i].data["Field5"]);
                mInfo.recVersion = BesUtil.ConvertString(info.data[i].data["RecVersion"]);
                mInfo.micVersion = BesUtil.ConvertString(info.data[i].data["MicVersion"]);
                mInfo.biosCreateDate = BesUtil.ConvertString(info.data[i].data["BiosCreateDate"]);
                mInfo.cpVersion = BesUtil.ConvertString(info.data[i].data["CPVersion"]);
                mInfo.sdCtrlVersion = BesUtil.ConvertString(info.data[i].data["SDCtrlVersion"]);
                mInfo.serialNumber = BesUtil.ConvertString(info.data[i].data["SerialNumber"]);
                mInfo.model = BesUtil.ConvertString(info.data[i].data["Model"]);
                mInfo.lastUpload = BesUtil.ParseDateTime(info.data[i].data["LastUpload"]);
                mInfo.groupID = (int?)BesUtil.ConvertInt(info.data[i].data["InstGroupID"], 32);
                mInfo.logCollection = (bool?)BesUtil.ConvertInt(info.data[i].data["RemoteLog"], 1);
                // InsertDate gets a non-nullable DateTime cast, so each row must carry it.
                // LastApplying and LastUpload stay nullable.
                mInfo.insertDate = (DateTime)BesUtil.ParseDateTime(info.data[i].data["InsertDate"]);
                mInfo.validPeriodTime = (int?)BesUtil.ConvertInt(info.data[i].data["ValidTime"], 32);
                mInfo.processFlag = (int?)BesUtil.ConvertInt(info.data[i].data["ProcessFlag"], 32);
                mInfo.processFlagVTime = (int?)BesUtil.ConvertInt(info.data[i].data["ProcessFlagVTime"], 32);
                mInfo.comment = BesUtil.ConvertString(info.data[i].data["HardwareComment"]);
                mInfo.vpuField5 = BesUtil.ConvertString(info.data[i].data["VpuField5"]);
                // カメラ情報の取得
                for (int j = 0; j < 5; ++j)
                {
                    // A null camera port is stored as 0, while the other camera fields keep null.
                    // Slot j reads the columns named by the arrays; for example, j = 3 reads
                    // Camera3Fw2Filename into fw2Filename.
                    mInfo.CameraHardwareInfo[j].port = (int?)(BesUtil.ConvertInt(info.data[i].data[camPortStrList[j]], 32) ?? 0);
                    mInfo.CameraHardwareInfo[j].cameraModel = BesUtil.ConvertString(info.data[i].data[camCameraModelStrList[j]]);
                    mInfo.CameraHardwareInfo[j].fw1Version = BesUtil.ConvertString(info.data[i].data[camFw1VersionStrList[j]]);
                    mInfo.CameraHardwareInfo[j].fw2Version = BesUtil.ConvertString(info.data[i].data[camFw2VersionStrList[j]]);
                    mInfo.CameraHardwareInfo[j].fw1Filename = BesUtil.ConvertString(info.data[i].data[camFw1FilenameStrList[j]]);
                    mInfo.CameraHardwareInfo[j].fw2Filename = BesUtil.ConvertString(info.data[i].data[camFw2FilenameStrList[j]]);
                }

                // The VPU configuration count costs an extra install search per row, so it is
                // fetched only when the caller asks for it.
                if (boWithGetVPUConfigCount == true)
                {
                    mInfo.vpuConfigCount = GetInstallVPUConfig(mInfo);
                }

                // Camera firmware details are fetched for every row, one install search each. A
                // null value means the search failed or found no camera firmware rows.
                mInfo.InstallCameraFw = GetInstallCameraFw(mInfo);

                // installSoft comes from install columns joined into the same machine row, not
                // from a separate query. It is null when those columns cannot be read.
                mInfo.installSoft = convertMachineSearchDataToInstallDetailInfo(info.data[i]);

                // for BWC (mk48対応)
                mInfo.bwcCameraID = BesUtil.ConvertString(info.data[i].data["BwcCameraID"]);
                // bwcCameraID and cameraID are read from two separate columns, BwcCameraID and
                // CameraID, and mapped independently.
                mInfo.cameraID = BesUtil.ConvertString(info.data[i].data["CameraID"]);

                // ステータス取得
                if (info.data[i].data["UploadingStatus"] != null)
                {
                    // The status block is created only when UploadingStatus is present. A row
                    // without it gets a null hardwareStatus, even if its Charge or FreeSpace
                    // columns hold values.
                    mInfo.hardwareStatus = new HardwareStatus();
                    mInfo.hardwareStatus.Charge = (int?)BesUtil.ConvertInt(info.data[i].data["Charge"], 32);
                    // FreeSpace and TotalCapacity are read as 64-bit values into long?, while the
                    // other numeric status fields use 32 bits.
                    mInfo.hardwareStatus.FreeSpace = (long?)BesUtil.ConvertInt(info.data[i].data["FreeSpace"], 64);
                    mInfo.hardwareStatus.Remain = (int?)BesUtil.ConvertInt(info.data[i].data["Remain"], 32);
                    mInfo.hardwareStatus.TimeAdjustment = BesUtil.ConvertString(info.data[i].data["TimeAdjustment"]);
                    mInfo.hardwareStatus.TotalCapacity = (long?)BesUtil.ConvertInt(info.data[i].data["TotalCapacity"], 64);
                    mInfo.hardwareStatus.UploadingStatus = (int)BesUtil.ConvertInt(info.data[i].data["UploadingStatus"], 32);
                    // SD format details are attached only on request. MachineID is copied from the
                    // machine already parsed, so the nested object carries its owner's ID.
                    if (boWithGetSDFormat == true)
                    {
                        mInfo.hardwareStatus.SdFormat = new SDFormat();
                        mInfo.hardwareStatus.SdFormat.MachineID = mInfo.machineID;
                        mInfo.hardwareStatus.SdFormat.Flag = (int?)BesUtil.ConvertInt(info.data[i].data["SdFormat_flag"], 32);
                        mInfo.hardwareStatus.SdFormat.Result = BesUtil.ConvertString(info.data[i].data["SdFormat_Result"]);
                        mInfo.hardwareStatus.SdFormat.Count = (int?)BesUtil.ConvertInt(info.data[i].data["SdFormat_Count"], 32);
                        mInfo.hardwareStatus.SdFormat.DateBES = BesUtil.ParseDateTime(info.data[i].data["SdFormat_Date_BES"]);
                        mInfo.hardwareStatus.SdFormat.DateBWC = BesUtil.ParseDateTime(info.data[i].data["SdFormat_Date_BWC"]);
                        mInfo.hardwareStatus.SdFormat.Ver = BesUtil.ConvertString(info.data[i].data["SdFormat_Ver"]);
                    }

                    //SSD適用要求
                    Int32? applyStatus = (Int32?)BesUtil.ConvertInt(info.data[i].data["ApplyStatus"], 32);
                    // Enum.ToObject accepts any integer, so a stored value with no matching
                    // SSDApplyStatus member still becomes an enum value instead of failing. A null
                    // column leaves SSDApplyStatus unset.
                    if (applyStatus != null)
                    {
                        mInfo.hardwareStatus.SSDApplyStatus = (SSDApplyStatus?)Enum.ToObject(typeof(SSDApplyStatus), applyStatus);
                    }
                    //SSD状態（SSD1）
                    Int32? SSDStatus1 = (Int32?)BesUtil.ConvertInt(info.data[i].data["SSDStatus1"], 32);
                    if (SSDStatus1 != null)
                    {
                        // SSDStatus here is the NETWORK.Base type named by the using alias at the
                        // top of the file; SSDStatus1 and SSDStatus2 follow the same null rule as
                        // ApplyStatus.
                        mInfo.hardwareStatus.SSDStatus1 = (SSDStatus?)Enum.ToObject(typeof(SSDStatus), SSDStatus1);
                    }
                    //SSD状態（SSD2）
                    Int32? SSDStatus2 = (Int32?)BesUtil.ConvertInt(info.data[i].data["SSDStatus2"], 32);
                    if (SSDStatus2 != null)
                    {
                        mInfo.hardwareStatus.SSDStatus2 = (SSDStatus?)Enum.ToObject(typeof(SSDStatus), SSDStatus2);
                    }
                }
                else
                {
                    mInfo.hardwareStatus = null;
                }

                data.Add(mInfo);
            }
            return data;
        }

        private InstallSearchResult.InstallDetailInfo convertMachineSearchDataToInstallDetailInfo(SQLReadData data)
        {
            InstallSearchResult.InstallDetailInfo dInfo = new InstallSearchResult.InstallDetailInfo();

            try
            {
                // The install fields are read under the prefixed names found in the machine row,
                // such as SoftVersion, SoftNewVersion, SoftValidInstall and SoftLastApplying.
                // InstallSearch reads the same fields as Version, NewVersion, ValidInstall and
                // LastApplying from its own result set.
                dInfo.sysID = (Int16)BesUtil.ConvertInt(data.data["SystemID"], 16);
                dInfo.machineID = (int)BesUtil.ConvertInt(data.data["HardwareID"], 32);
                dInfo.softwareID = (SoftwareID)BesUtil.ConvertInt(data.data["SoftID"], 32);
                dInfo.version = BesUtil.ConvertString(data.data["SoftVersion"]);
                dInfo.newVersion = BesUtil.ConvertString(data.data["SoftNewVersion"]);
                dInfo.install = (bool?)BesUtil.ConvertInt(data.data["SoftValidInstall"], 1);
                dInfo.lastUpdate = BesUtil.ParseDateTime(data.data["SoftLastApplying"]);
                dInfo.status = (InstallStatus?)BesUtil.ConvertInt32Null(data.data["UpdateStatus"]);
                dInfo.installDate = (DateTime)BesUtil.ParseDateTime(data.data["InstallDate"]);
                dInfo.installComment = BesUtil.ConvertString(data.data["InstallComment"]);
            }
            catch
            {	// ERRORの場合は情報が無い可能性あり
                // Any exception during mapping turns into null. A machine whose install columns
                // cannot be read still appears in the search, just without installSoft.
                return null;
            }

            return dInfo;
        }

        private int GetInstallVPUConfig(MachineDetailInfo detailInfo)
        {
            InstallSearchResult result;

            try
            {
                InstallSearchParam prm = new InstallSearchParam();
                // sysID and machineID from the parsed row limit the search to this machine.
                // softwareID stays unset, so CheckSoftwareID keeps every install row.
                prm.sysID = detailInfo.sysID;
                prm.machineID = detailInfo.machineID;

                ProcInfo info = new ProcInfo(0);
                // ProcInit runs again while the outer search is still in progress. The nested
                // InstallSearch call goes straight to the worker, so it neither checks nor changes
                // procExe's busy flag, which the outer public method still holds.
                base.ProcInit();
                info.proc = ProcID.InstallSearch;
                info.obj = prm;

                BesErrorID iRet = this.InstallSearch(ref info);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Search install information err");
                }

                result = (InstallSearchResult)info.retData;
            }
            catch
            {	// ERRORの場合は情報が無い可能性あり
                // Failures are swallowed: a machine whose install search fails reports 0, the same
                // as a machine with no installs.
                return 0;
            }

            if (result.info == null)
            {
                return 0;
            }
            // The count is every install row for the machine; for example, three rows give
            // vpuConfigCount 3.
            return result.info.Count;
        }

        private MachineDetailInfo.InstallCameraFwSearchResult GetInstallCameraFw(MachineDetailInfo detailInfo)
        {
            InstallSearchResult result;

            try
            {
                InstallSearchParam prm = new InstallSearchParam();
                prm.sysID = detailInfo.sysID;
                prm.machineID = detailInfo.machineID;
                // CameraFirmwareAll makes InstallSearch keep only rows whose SoftID is in
                // cameraSoftIdList or equals CameraFirmwareAll itself, so the result holds camera
                // firmware entries only.
                prm.softwareID = SoftwareID.CameraFirmwareAll;

                ProcInfo procInfo = new ProcInfo(0);
                base.ProcInit();
                procInfo.proc = ProcID.InstallSearch;
                procInfo.obj = prm;

                BesErrorID iRet = this.InstallSearch(ref procInfo);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Search install information err");
                }

                result = (InstallSearchResult)procInfo.retData;
            }
            catch
            {	// ERRORの場合は情報が無い可能性あり
                return null;
            }

            // null rather than an empty list stands both for a failed search and for a machine
            // with no camera firmware rows.
            if (result.info == null || result.info.Count <= 0)
            {
                return null;
            }

            MachineDetailInfo.InstallCameraFwSearchResult spec;
            InstallCameraFwDetailInfo info;
            spec = new MachineDetailInfo.InstallCameraFwSearchResult();
            spec.info = new List<InstallCameraFwDetailInfo>();

            foreach (InstallSearchResult.InstallDetailInfo item in result.info)
            {
                info = new InstallCameraFwDetailInfo();
                // Only the ID, last applying time, status and version are carried over; the
                // install row's lastUpdate becomes CameraFwLastUpload.
                info.SoftwareID = item.softwareID;
                info.CameraFwLastUpload = item.lastUpdate;
                info.CameraFwStatus = item.status;
                info.CameraFwVersion = item.version;
                spec.info.Add(info);
            }

            return spec;
        }

        /// <summary>
        /// Machin情報変更処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for machine add</param>
        /// <returns>Result</returns>
        protected BesErrorID MachineInfoChange(ref ProcInfo info)
        {
            // Changes go out through gsp_MachineChange; this worker only reports the status code.
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Change MachineInfo Err");

            return iRet;
        }

        /// <summary>
        /// Machin情報削除処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter for delete procedure</param>
        /// <returns>Result</returns>
        protected BesErrorID MachineDel(ref ProcInfo info)
        {
            // The request's machineID is the only key sent for deletion.
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Delete Machine err");

            return iRet;
        }

        /// <summary>
        /// Machin Group情報登録処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for machine group add</param>
        /// <returns>Result</returns>
        protected BesErrorID MachineGroupAdd(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Add MachineGroup err");
            if (BesErrorUtl.IsSuccess(iRet) == false)
            {
                // 共通エラー処理へ移行
                return iRet;
            }

            // The direct-DB branch reads the new group ID from the @InstGroupID output parameter.
            if (IsDBUse == true && IsNullEmptyHashTable(ref info.output) == false)
            {
                if (info.output[0].data.Contains("@InstGroupID") == true)
                {
                    info.retData = info.output[0].data["@InstGroupID"];
                }
            }
            else if (IsDBUse == false)
            {
                // Outside direct-DB mode retData comes from retObject, so AddMachineGroup's int
                // cast applies to that object.
                info.retData = retObject;
            }
            return iRet;
        }

        /// <summary>
        /// Machin Group情報検索処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter of search for machine group</param>
        /// <returns>Result</returns>
        protected BesErrorID MachineGroupGet(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Search MachineGroup err");
            if (BesErrorUtl.IsSuccess(iRet) == false)
            {
                // 共通エラー処理へ移行
                return iRet;
            }

            // result is created before the mode check, but it is published in retData only in
            // direct-DB mode.
            MachineGroupSearchResult result = new MachineGroupSearchResult();
            if (this.DBAccess != null)
            {
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }

                MachineGroupSearchResult.MachineGroupDetailInfo detailInfo;
                int count = info.data.Count;
                for (int i = 0; i < count; i++)
                {
                    detailInfo = new MachineGroupSearchResult.MachineGroupDetailInfo();
                    detailInfo.sysID = (Int16)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                    detailInfo.groupID = (int)BesUtil.ConvertInt(info.data[i].data["InstGroupID"], 32);
                    detailInfo.name = BesUtil.ConvertString(info.data[i].data["GroupName"]);
                    detailInfo.note = BesUtil.ConvertString(info.data[i].data["Note"]);

                    // Rows are added to result.info without creating the list here, so
                    // MachineGroupSearchResult must provide a non-null info list when it is
                    // constructed.
                    result.info.Add(detailInfo);
                }

                info.retData = result;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// オフロードルール機器グループ情報検索処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter of search for machine group</param>
        /// <returns>Result</returns>
        protected BesErrorID OffloadRuleMachineGroupGet(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Search OffloadRuleMachineGroup err");
            if (BesErrorUtl.IsSuccess(iRet) == false)
            {
                // 共通エラー処理へ移行
                return iRet;
            }

            if (this.DBAccess != null)
            {
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }

                // The result is built only in direct-DB mode; outside it, retData is left as
                // ExecuteSQL set it.
                OffloadRuleMachineGroupSearchResult result = new OffloadRuleMachineGroupSearchResult();

                OffloadRuleMachineGroupInfo detailInfo;
                int count = info.data.Count;
                for (int i = 0; i < count; i++)
                {
                    detailInfo = new OffloadRuleMachineGroupInfo();
                    detailInfo.sysID = (Int16)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                    detailInfo.groupID = (int)BesUtil.ConvertInt(info.data[i].data["InstGroupID"], 32);
                    detailInfo.groupName = BesUtil.ConvertString(info.data[i].data["GroupName"]);
                    // The classified and unclassified values are read as nullable ints; a null
                    // stays null, and CreateOffloadRuleUpdateXML leaves such values out when they
                    // come back in an update.
                    detailInfo.classifiedValue = BesUtil.ConvertInt32Null(info.data[i].data["OffloadClassifiedValue"]);
                    detailInfo.unclassifiedValue = BesUtil.ConvertInt32Null(info.data[i].data["OffloadUnclassifiedValue"]);
                    detailInfo.machineType = (MachineType)BesUtil.ConvertInt(info.data[i].data["HardType"], 32);

                    result.infoList.Add(detailInfo);
                }

                info.retData = result;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// オフロードルール機器グループ情報変更処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter of search for machine group</param>
        /// <returns>Result</returns>
        protected BesErrorID OffloadRuleMachineGroupInfoChange(ref ProcInfo info)
        {
            // The per-group values travel inside the @OffloadRuleList XML built by the query
            // builder; this worker only executes it.
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Change OffloadRuleMachineGroupInfo Err");

            return iRet;
        }

        /// <summary>
        /// Machin Group情報変更情報検索処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for change machine group</param>
        /// <returns>Result</returns>
        protected BesErrorID MachineGroupInfoChange(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Change MachineGroupInfo Err");

            return iRet;
        }

        /// <summary>
        /// Machin情報削除処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter for delete procedure</param>
        /// <returns>Result</returns>
        protected BesErrorID MachineGroupDel(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Delete Machine group err");

            return iRet;
        }

        /// <summary>
        /// SoftWare情報登録処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for install add</param>
        /// <returns>Result</returns>
        protected BesErrorID SoftwareRegist(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Add Software err");

            return iRet;
        }

        /// <summary>
        /// Software情報検索処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter of search for father machine</param>
        /// <returns>Result</returns>
        protected BesErrorID SoftwareGet(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Search Software err");
            if (BesErrorUtl.IsSuccess(iRet) == false)
            {
                // 共通エラー処理へ移行
                return iRet;
            }

            // This worker tests IsDBUse, where the machine and install searches test DBAccess.
            // Outside direct-DB mode retData is left untouched.
            SoftwareSearchResult result = new SoftwareSearchResult();
            //DBアクセス直
            if (IsDBUse == true)
            {
                // As in the other searches, a successful call with no row list counts as
                // ErrorDBRequest, and an empty list gives an empty result.
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }
                SoftwareSearchResult.SoftwareDetailInfo detailInfo;
                int count = info.data.Count;
                for (int i = 0; i < count; i++)
                {
                    detailInfo = new SoftwareSearchResult.SoftwareDetailInfo();
                    detailInfo.sysID = (Int16)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                    detailInfo.softwareID = (SoftwareID)BesUtil.ConvertInt(info.data[i].data["SoftID"], 32);
                    detailInfo.name = BesUtil.ConvertString(info.data[i].data["Softname"]);
                    detailInfo.insertDate = (DateTime)BesUtil.ParseDateTime(info.data[i].data["InsertDate"]);

                    result.info.Add(detailInfo);
                }

                info.retData = result;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// SoftWare情報変更処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for install add</param>
        /// <returns>Result</returns>
        protected BesErrorID SoftwareInfoChange(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Change SoftwareInfo Err");

            return iRet;
        }

        /// <summary>
        /// SoftWare情報削除処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter for delete procedure</param>
        /// <returns>Result</returns>
        protected BesErrorID SoftwareUnreg(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Unregist Software err");

            return iRet;
        }

        /// <summary>
        /// ReleasedSoftware情報登録処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for releasedInstall add</param>
        /// <returns>Result</returns>
        protected BesErrorID ReleasedSoftwareRegist(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Regist ReleasedSoftware err");

            return iRet;
        }

        /// <summary>
        /// ReleasedSoftware情報検索処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter of search for releaedInstall</param>
        /// <returns>Result</returns>
        protected BesErrorID ReleasedSoftwareSearch(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Search ReleasedSoftware error");
            if (BesErrorUtl.IsSuccess(iRet) == false)
            {
                // 共通エラー処理へ移行
                return iRet;
            }

            SoftwareReleasedSearchResult result = new SoftwareReleasedSearchResult();
            //DB直アクセス
            if (IsDBUse == true)
            {
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }

                SoftwareReleasedSearchResult.SoftwareReleasedDetailInfo detailInfo;
                int count = info.data.Count;
                for (int i = 0; i < count; i++)
                {
                    detailInfo = new SoftwareReleasedSearchResult.SoftwareReleasedDetailInfo();
                    detailInfo.sysID = (Int16)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                    detailInfo.softwareID = (SoftwareID)BesUtil.ConvertInt(info.data[i].data["SoftID"], 32);
                    detailInfo.version = BesUtil.ConvertString(info.data[i].data["Version"]);
                    // The UpdateFile column holds the module path that registration sent as
                    // @UpdateFile.
                    detailInfo.modulePath = BesUtil.ConvertString(info.data[i].data["UpdateFile"]);
                    detailInfo.comment = BesUtil.ConvertString(info.data[i].data["ReleaseComment"]);
                    detailInfo.insertDate = (DateTime)BesUtil.ParseDateTime(info.data[i].data["InsertDate"]);
                    detailInfo.updateDate = BesUtil.ParseDateTime(info.data[i].data["UpdateDate"]);
                    detailInfo.hash = BesUtil.ConvertString(info.data[i].data["Hash"]);
                    result.info.Add(detailInfo);
                }
                // IsSupportBatchUpdate is set only on direct-DB results, while
                // SearchSoftwareReleased adds its own support flags to every successful result.
                result.IsSupportBatchUpdate = true;
                info.retData = result;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// ReleasedSoftware情報変更処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for releasedInstall change</param>
        /// <returns>Result</returns>
        protected BesErrorID ReleasedSoftwareInfoChange(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Change ReleasedSoftwareInfo Err");

            return iRet;
        }

        /// <summary>
        /// ReleasedSoftware取得処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for releasedInstall search</param>
        /// <returns>Result</returns>
        protected BesErrorID GetReleasedModule(ref ProcInfo info)
        {
            // Module download exists only on the remote path. In direct-DB mode the request is
            // refused with Nosupport in info.err, which GetUpdateModuleFile copies into its err
            // output.
            if (IsDBUse == true)
            {
                info.err.errID = DBErrorID.Nosupport;
                return BesErrorID.ErrorGenericSupport;
            }

            BesErrorID iRet;
            UpdateModuleParam prm = (UpdateModuleParam)info.obj;

            // Check
            if (File.Exists(prm.localPath) == true)
            {
                // An existing target file is replaced only when overWrite is true. Otherwise the
                // call ends with ErrorFileCopyExists and no request is sent.
                if (prm.overWrite == false)
                {
                    return BesErrorID.ErrorFileCopyExists;
                }
                try
                {
                    // The old file is deleted before the request, so a file found at the target
                    // after ExecuteSQL must have been written by this call, not left over.
                    File.Delete(prm.localPath);
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputError(ex.Message);
                    return BesErrorID.ErrorFileDelete;
                }
            }

            // retFile is set to the target path before ExecuteSQL runs; the check below reads the
            // path back from info.
            info.retFile = prm.localPath;

            // 処理結果取得
            iRet = this.CommonExecuteSQL(ref info, "Released software modules getting error");
            if (BesErrorUtl.IsSuccess(iRet) == false)
            {
                BesOutputLog.OutputError("Released software modules getting error 2");
                return iRet;
            }

            // A successful call that produced no file at retFile still counts as a failure,
            // reported as ErrorFileWrite.
            if (File.Exists(info.retFile) == false)
            {
                return BesErrorID.ErrorFileWrite;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// SoftWaRelease情報削除処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter for delete procedure</param>
        /// <returns>Result</returns>
        protected BesErrorID SoftwareReleasedUnreg(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Unregist SoftwareReleased err");

            return iRet;
        }

        /// <summary>
        /// Install情報登録処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for install add</param>
        /// <returns>Result</returns>
        protected BesErrorID InstallAdd(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Add Install err");

            return iRet;
        }

        /// <summary>
        /// Install情報検索処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter of search for install</param>
        /// <returns>Result</returns>
        protected BesErrorID InstallSearch(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Search Install error");
            if (BesErrorUtl.IsSuccess(iRet) == false)
            {
                // 共通エラー処理へ移行
                return iRet;
            }

            InstallSearchResult result = new InstallSearchResult();

            if (this.DBAccess != null)
            {	// DBの場合取得情報をリストで返却
                if (info.data == null)
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }

                InstallSearchResult.InstallDetailInfo detailInfo;
                // prm is the request's InstallSearchParam; its softwareID decides which mapped
                // rows survive CheckSoftwareID.
                InstallSearchParam prm = (InstallSearchParam)info.obj;

                int count = info.data.Count;
                for (int i = 0; i < count; i++)
                {
                    detailInfo = new InstallSearchResult.InstallDetailInfo();
                    detailInfo.sysID = (Int16)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
                    detailInfo.machineID = (int)BesUtil.ConvertInt(info.data[i].data["HardwareID"], 32);
                    detailInfo.softwareID = (SoftwareID)BesUtil.ConvertInt(info.data[i].data["SoftID"], 32);
                    detailInfo.version = BesUtil.ConvertString(info.data[i].data["Version"]);
                    detailInfo.newVersion = BesUtil.ConvertString(info.data[i].data["NewVersion"]);
                    detailInfo.install = (bool?)BesUtil.ConvertInt(info.data[i].data["ValidInstall"], 1);
                    detailInfo.lastUpdate = BesUtil.ParseDateTime(info.data[i].data["LastApplying"]);
                    detailInfo.status = (InstallStatus?)BesUtil.ConvertInt32Null(info.data[i].data["UpdateStatus"]);
                    detailInfo.installDate = (DateTime)BesUtil.ParseDateTime(info.data[i].data["InstallDate"]);
                    detailInfo.installComment = BesUtil.ConvertString(info.data[i].data["InstallComment"]);
                    detailInfo.confirm = (bool?)BesUtil.ConvertInt(info.data[i].data["Confirmation"], 1);
                    detailInfo.hardwareName = BesUtil.ConvertString(info.data[i].data["HardwareName"]);

                    // カメラファームである場合に、最新ファーム以外を取得対象とする
                    if (CheckSoftwareID(prm.softwareID, detailInfo.softwareID) == true)
                    {
                        // Rows that fail the check are dropped after mapping, so result.info can
                        // be shorter than info.data.
                        result.info.Add(detailInfo);
                    }
                }

                info.retData = result;
            }
            else
            {	// WCFの場合はダミー
                // Outside direct-DB mode retObject passes through unfiltered; CheckSoftwareID
                // applies only to rows mapped here.
                info.retData = retObject;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Install情報検索時にカメラファーム情報の最新ファーム以外を取得対象とするか判定する
        /// </summary>
        /// <param name="searchReqSoftID">検索条件に指定するソフトウェアID</param>
        /// <param name="resultSoftID">検索結果のソフトウェアID</param>
        /// <returns></returns>
        protected bool CheckSoftwareID(SoftwareID? searchReqSoftID, SoftwareID resultSoftID)
        {
            // Apart from the two early returns, the answer comes from the switch below; this false
            // value is what the single camera-firmware cases return.
            bool bConfirmOldFirm = false;

            // 検索条件にソフトウェアIDが指定されていない場合は全件検索
            if (searchReqSoftID == null)
            {
                // A null request ID keeps every row, which GetInstallVPUConfig relies on to count
                // all installs of a machine.
                return true;
            }
            // 検索条件のソフトウェアIDと、検索結果のソフトウェアIDが等しい場合には最新ファームがヒットしたことになる
            if (searchReqSoftID == resultSoftID)
            {
                // An exact match is kept whatever kind of software it is, camera firmware
                // included.
                return true;
            }

            // 最新ファームではない目的で検索した場合
            switch (searchReqSoftID)
            {
                // Example: a request for CameraFirmwareAll with a row of CameraWVVC31FW1 finds it
                // in cameraSoftIdList, so the row is kept. A row with any ID outside the list
                // stays false and is dropped.
                case SoftwareID.CameraFirmwareAll:  // カメラファーム情報全体を取得する場合
                    // 旧ファームのソフトウェアID(カメラファーム情報のみ判定し、最新FWに該当しない場合は本体ソフトウェアの可能性がある。)
                    // として設定されているか確認する
                    foreach (SoftwareID item in cameraSoftIdList)
                    {
                        if (item == resultSoftID)
                        {
                            bConfirmOldFirm = true;
                            break;
                        }
                    }
                    break;
                // A request for one camera firmware ID keeps only exact matches, which already
                // returned true above. For example, a request for CameraWVVC30FW1 with a row of
                // CameraWVVC30FW2 gives false.
                case SoftwareID.CameraWVVC30FW1:    // 上記以外のカメラファームを検索する場合は不要ない想定データのため
                case SoftwareID.CameraWVVC30FW2:    // 当判定メソッドでは対象外とする
                case SoftwareID.CameraWVVC31FW1:
                case SoftwareID.CameraWVVC32FW1:
                case SoftwareID.CameraWVVC35FW1:
                    bConfirmOldFirm = false;
                    break;

                default:
                    // カメラソフト以外のソフトウェアID指定時は最新ファームのみ判定することと
                    // カメラファーム情報が設定されていないと想定するが、
                    // 万が一取得されてしまった場合にのみ配信対象外とするため、旧ファームのソフトウェアID
                    // として設定されているか確認する
                    bConfirmOldFirm = true;
                    // Example: for a request with a non-camera ID, a row with the same ID returned
                    // true earlier. A row of CameraWVVC35FW1 is in the list, so it gives false and
                    // is dropped; a row with another non-camera ID gives true and is kept.
                    foreach (SoftwareID item in cameraSoftIdList)
                    {
                        if (item == resultSoftID)
                        {
                            bConfirmOldFirm = false;
                            break;
                        }
                    }
                    break;
            }

            return bConfirmOldFirm;
        }

        /// <summary>
        /// Install情報変更処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Information for install change</param>
        /// <returns>Result</returns>
        protected BesErrorID InstallInfoChange(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Change InstallInfo Err");

            return iRet;
        }

        /// <summary>
        /// Install情報削除処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Parameter for delete procedure</param>
        /// <returns>Result</returns>
        protected BesErrorID InstallDelete(ref ProcInfo info)
        {
            BesErrorID iRet = this.CommonExecuteSQL(ref info, "Delete InstallInfo Err");

            return iRet;
        }

        #endregion

        #region QueryParameter_Service
        /// <summary>
        /// Machinetool情報登録時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void MachineAddParam(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            // e.Info carries the object the public method put in pi.obj. A non-null object of
            // another type under this ProcID makes the cast throw InvalidCastException.
            MachineSet prm = (MachineSet)e.Info;
            SQLParameter paramItem = new SQLParameter();

            // The error ID is recorded on e before the throw stops query building.
            if (prm == null || prm.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            // Every builder in this file sets Stored and ErrorCheck to true and e.Transaction to
            // false; they differ only in Command and the parameter list.
            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_MachineAdd";

            // A fresh list replaces the null argument. The caller's variable stays null, so the
            // list reaches GetQuery only through param.Parameter.
            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            // The shared helper appends the machine fields between @SystemID and @ProcUserID.
            // MachineUpdateParam uses it too, so a field added there also appears as an attribute
            // in the update XML.
            MachineAddParam(prm, ref paramList);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            // 結果取得
            paramItem.param = "@HardwareID";
            // For this output entry, value holds SqlDbType.Int instead of data; MachineAdd later
            // reads the result back from info.output under the @HardwareID key.
            paramItem.value = SqlDbType.Int;
            paramItem.output = true;
            paramItem.next = true;
            paramList.Add(paramItem);
            paramItem.next = false;
            paramItem.output = false;

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Machinetool情報登録/更新時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="prm">MachineSet</param>
        /// <param name="paramList">List of SQLParameter</param>
        private void MachineAddParam(MachineSet prm, ref List<SQLParameter> paramList)
        {
            SQLParameter paramItem = new SQLParameter();

            // 必須
            paramItem.param = "@HardType";
            // The reqInfo fields are added on every call, with type sent as its int value.
            paramItem.value = (int)prm.reqInfo.type;
            paramList.Add(paramItem);
            paramItem.param = "@HardwareName";
            paramItem.value = prm.reqInfo.name;
            paramList.Add(paramItem);
            paramItem.param = "@Confirm";
            paramItem.value = prm.reqInfo.confirm;
            paramList.Add(paramItem);

            // 指定のみ
            if (prm.optInfo != null)
            {
                // Without optInfo only @HardType, @HardwareName and @Confirm come from this
                // helper, so registration works with the required fields alone.
                paramItem.param = "@Version";
                paramItem.value = prm.optInfo.version;
                paramList.Add(paramItem);
                paramItem.param = "@ValidInstall";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.install, 1);
                paramList.Add(paramItem);
                paramItem.param = "@MACaddress";
                if (prm.optInfo.address != null)
                {
                    // MAC addresses are upper-cased before being stored; for example, "0a:1b"
                    // becomes "0A:1B". A null address passes through as null.
                    paramItem.value = prm.optInfo.address.ToUpper();
                }
                else
                {
                    paramItem.value = prm.optInfo.address;
                }
                paramList.Add(paramItem);
                paramItem.param = "@MACaddress2";
                if (prm.optInfo.address2 != null)
                {
                    paramItem.value = prm.optInfo.address2.ToUpper();
                }
                else
                {
                    paramItem.value = prm.optInfo.address2;
                }
                paramList.Add(paramItem);
                paramItem.param = "@IPaddress";
                paramItem.value = prm.optInfo.ipAddress;
                paramList.Add(paramItem);
                paramItem.param = "@LastApplying";
                // lastUpdate is sent as @LastApplying after passing through BesUtil.ParseDateTime.
                paramItem.value = BesUtil.ParseDateTime(prm.optInfo.lastUpdate);
                paramList.Add(paramItem);
                paramItem.param = "@Officer1";
                paramItem.value = prm.optInfo.officer1;
                paramList.Add(paramItem);
                paramItem.param = "@Officer2";
                paramItem.value = prm.optInfo.officer2;
                paramList.Add(paramItem);
                paramItem.param = "@Field1";
                paramItem.value = prm.optInfo.field1;
                paramList.Add(paramItem);
                paramItem.param = "@Field2";
                paramItem.value = prm.optInfo.field2;
                paramList.Add(paramItem);
                paramItem.param = "@Field3";
                paramItem.value = prm.optInfo.field3;
                paramList.Add(paramItem);
                paramItem.param = "@Field4";
                paramItem.value = prm.optInfo.field4;
                paramList.Add(paramItem);
                paramItem.param = "@Field5";
                paramItem.value = prm.optInfo.field5;
                paramList.Add(paramItem);

                paramItem.param = "@RecVersion";
                paramItem.value = prm.optInfo.recVersion;
                paramList.Add(paramItem);
                paramItem.param = "@MicVersion";
                paramItem.value = prm.optInfo.micVersion;
                paramList.Add(paramItem);
                paramItem.param = "@BiosCreateDate";
                paramItem.value = prm.optInfo.biosCreateDate;
                paramList.Add(paramItem);
                paramItem.param = "@CPVersion";
                paramItem.value = prm.optInfo.cpVersion;
                paramList.Add(paramItem);
                paramItem.param = "@SDCtrlVersion";
                paramItem.value = prm.optInfo.sdCtrlVersion;
                paramList.Add(paramItem);
                paramItem.param = "@SerialNumber";
                paramItem.value = prm.optInfo.serialNumber;
                paramList.Add(paramItem);
                paramItem.param = "@Model";
                paramItem.value = prm.optInfo.model;
                paramList.Add(paramItem);
                paramItem.param = "@LastUpload";
                paramItem.value = prm.optInfo.lastUpdate;
                paramList.Add(paramItem);
                paramItem.param = "@InstGroupID";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.groupID, 32);
                paramList.Add(paramItem);
                paramItem.param = "@RemoteLog";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.logCollection, 1);
                paramList.Add(paramItem);
                paramItem.param = "@HardUID";
                paramItem.value = prm.optInfo.hardUID;
                paramList.Add(paramItem);
                paramItem.param = "@ValidTime";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.validPeriodTime, 32);
                paramList.Add(paramItem);

                paramItem.param = "@ProcessVTime";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.processFlagVTime, 32);
                paramList.Add(paramItem);

                paramItem.param = "@HardwareComment";
                paramItem.value = prm.optInfo.comment;
                paramList.Add(paramItem);

                paramItem.param = "@ProcessFlag";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.processFlag, 32);// プロセス中フラグ
                paramList.Add(paramItem);

                paramItem.param = "@VpuField5";
                paramItem.value = prm.optInfo.vpuField5;
                paramList.Add(paramItem);

                // カメラ情報登録
                for (int i = 0; i < 5; ++i)
                {
                    // Parameter names are built from the column-name arrays, giving @Camera0Port
                    // through @Camera4Fw2Filename. CameraHardwareInfo must hold five entries, or
                    // index 4 is out of range.
                    paramItem.param = "@" + camPortStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].port;
                    paramList.Add(paramItem);
                    paramItem.param = "@" + camCameraModelStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].cameraModel;
                    paramList.Add(paramItem);
                    paramItem.param = "@" + camFw1VersionStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].fw1Version;
                    paramList.Add(paramItem);
                    paramItem.param = "@" + camFw2VersionStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].fw2Version;
                    paramList.Add(paramItem);
                    paramItem.param = "@" + camFw1FilenameStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].fw1Filename;
                    paramList.Add(paramItem);
                    paramItem.param = "@" + camFw2FilenameStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].fw2Filename;
                    paramList.Add(paramItem);
                }

                // for BWC (mk48対応)
                paramItem.param = "@BwcCameraID";
                paramItem.value = prm.optInfo.bwcCameraID;
                paramList.Add(paramItem);
                paramItem.param = "@CameraID";
                paramItem.value = prm.optInfo.cameraID;
                paramList.Add(paramItem);

                // ステータス情報登録
                paramItem.param = "@HardwareStatus";
                if (prm.optInfo.hardwareStatus != null)
                {
                    // The status object is converted into a single value by
                    // ConvertDataClassXml.ConvertHardwareStatus; a null status sends a null
                    // @HardwareStatus.
                    paramItem.value = ConvertDataClassXml.ConvertHardwareStatus(prm.optInfo.hardwareStatus);
                }
                else
                {
                    paramItem.value = null;
                }
                paramList.Add(paramItem);
            }
        }

        /// <summary>
        /// Machinetool情報検索時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void MachineSetSearch(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            MachineSearchParam prm = (MachineSearchParam)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_MachineSearch";

            paramList = new List<SQLParameter>();

            paramItem.param = "@SystemID";
            // The search's @SystemID is the result of BesUtil.IsNullEmpty with prm.sysID and
            // BesEnviroment.SystemID, while the add and change builders send
            // BesEnviroment.SystemID directly.
            paramItem.value = BesUtil.IsNullEmpty(prm.sysID, BesEnviroment.SystemID);
            paramList.Add(paramItem);
            paramItem.param = "@HardwareID";
            paramItem.value = prm.machineID;
            paramList.Add(paramItem);
            paramItem.param = "@HardType";
            paramItem.value = prm.type;
            paramList.Add(paramItem);
            paramItem.param = "@Version";
            paramItem.value = prm.version;
            paramList.Add(paramItem);
            paramItem.param = "@Confirm";
            paramItem.value = prm.confirm;
            paramList.Add(paramItem);
            paramItem.param = "@ValidInstall";
            paramItem.value = BesUtil.ConvertInt(prm.install, 1);
            paramList.Add(paramItem);
            paramItem.param = "@HardwareName";
            paramItem.value = prm.name;
            paramList.Add(paramItem);
            paramItem.param = "@MACaddress";
            paramItem.value = prm.address;
            paramList.Add(paramItem);
            paramItem.param = "@MACaddress2";
            paramItem.value = prm.address2;
            paramList.Add(paramItem);
            paramItem.param = "@IPaddress";
            paramItem.value = prm.ipAddress;
            paramList.Add(paramItem);
            paramItem.param = "@LastApplying";
            paramItem.value = BesUtil.ParseDateTime(prm.lastUpdate);
            paramList.Add(paramItem);
            paramItem.param = "@Officer1";
            paramItem.value = prm.officer1;
            paramList.Add(paramItem);
            paramItem.param = "@Officer2";
            paramItem.value = prm.officer2;
            paramList.Add(paramItem);
            paramItem.param = "@Field1";
            paramItem.value = prm.field1;
            paramList.Add(paramItem);
            paramItem.param = "@Field2";
            paramItem.value = prm.field2;
            paramList.Add(paramItem);
            paramItem.param = "@Field3";
            paramItem.value = prm.field3;
            paramList.Add(paramItem);
            paramItem.param = "@Field4";
            paramItem.value = prm.field4;
            paramList.Add(paramItem);
            paramItem.param = "@Field5";
            paramItem.value = prm.field5;
            paramList.Add(paramItem);
            paramItem.param = "@RecVersion";
            paramItem.value = prm.recVersion;
            paramList.Add(paramItem);
            paramItem.param = "@MicVersion";
            paramItem.value = prm.micVersion;
            paramList.Add(paramItem);
            paramItem.param = "@BiosCreateDate";
            paramItem.value = prm.biosCreateDate;
            paramList.Add(paramItem);
            paramItem.param = "@CPVersion";
            paramItem.value = prm.cpVersion;
            paramList.Add(paramItem);
            paramItem.param = "@SDCtrlVersion";
            paramItem.value = prm.sdCtrlVersion;
            paramList.Add(paramItem);
            paramItem.param = "@SerialNumber";
            paramItem.value = prm.serialNumber;
            paramList.Add(paramItem);
            paramItem.param = "@Model";
            paramItem.value = prm.model;
            paramList.Add(paramItem);
            paramItem.param = "@InstGroupID";
            paramItem.value = BesUtil.ConvertInt(prm.groupID, 32);
            paramList.Add(paramItem);
            paramItem.param = "@RemoteLog";
            paramItem.value = BesUtil.ConvertInt(prm.logCollection, 1);
            paramList.Add(paramItem);
            paramItem.param = "@HardUID";
            paramItem.value = prm.hardUID;
            paramList.Add(paramItem);
            paramItem.param = "@Collate";
            // collate is cast to Int16 for @Collate; MachineGroupSetSearch does the same, while
            // the software and released-software searches cast it to int.
            paramItem.value = (Int16)prm.collate;
            paramList.Add(paramItem);
            paramItem.param = "@ValidTime";
            paramItem.value = BesUtil.ConvertInt(prm.validPeriodTimeEnable, 1);
            paramList.Add(paramItem);
            paramItem.param = "@ProcessFlag";
            paramItem.value = BesUtil.ConvertInt(prm.processFlag, 32);// プロセス中フラグ
            paramList.Add(paramItem);
            paramItem.param = "@ProcessVTime";
            paramItem.value = BesUtil.ConvertInt(prm.processFlagVTimeEnable, 1);// プロセス中フラグ判定期間検索フラグ
            paramList.Add(paramItem);
            paramItem.param = "@HardwareComment";
            paramItem.value = prm.comment;
            paramList.Add(paramItem);
            // @InstallSoftID is added only when installSoftID has a value, so the parameter count
            // varies between calls and gsp_MachineSearch is sometimes called without it.
            if (prm.installSoftID.HasValue)
            {
                paramItem.param = "@InstallSoftID";
                paramItem.value = prm.installSoftID.Value;
                paramList.Add(paramItem);
            }

            // for BWC (mk48対応)
            paramItem.param = "@CameraID";
            paramItem.value = prm.cameraID;
            paramList.Add(paramItem);

            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            paramItem.param = "@BecUserID";
            // The BEC user ID, the streaming-rule flag and the old serial flag come last and are
            // sent whatever their values, null included.
            paramItem.value = prm.becUserId;
            paramList.Add(paramItem);

            paramItem.param = "@boStreamingRuleSearch";
            paramItem.value = BesUtil.ConvertInt(prm.boStreamingRuleSearch, 1);
            paramList.Add(paramItem);

            // 重複型番検索対応
            paramItem.param = "@oldSameSerial";
            paramItem.value = prm.sameOldSerial;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Machinetool情報変更時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void MachineInfoChange(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            MachineChangeInfo prm = (MachineChangeInfo)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null || prm.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_MachineChange";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@HaradwareID";
            paramItem.value = BesUtil.ConvertInt(prm.reqInfo.machineID, 32);
            paramList.Add(paramItem);
            paramItem.param = "@HardwareIdList";
            // machineIdList lets one call change several machines. CreateChangeInstallIdListXML
            // turns it into the @HardwareIdList value, and the install change builder uses the
            // same helper.
            paramItem.value = this.CreateChangeInstallIdListXML(prm.reqInfo.machineIdList);
            paramList.Add(paramItem);
            paramItem.param = "@AutoDelete";
            paramItem.value = BesUtil.ConvertInt(prm.reqInfo.autoDeleteForFlagZero, 1);
            paramList.Add(paramItem);
            paramItem.param = "@NoPermCheck";
            paramItem.value = BesUtil.ConvertInt(prm.reqInfo.noPermCheck, 1);
            paramList.Add(paramItem);

            // Both stamps are written into prm.optInfo before the parameters below are read, so
            // the procedure receives DateTime.Now. Both need optInfo; without it the stamp
            // requests have no effect.
            if (prm.reqInfo.setLastUpdate == true && prm.optInfo != null)
            {
                prm.optInfo.lastUpdate = DateTime.Now;
            }
            if (prm.reqInfo.setLastUpload == true && prm.optInfo != null)
            {
                prm.optInfo.lastUpload = DateTime.Now;
            }

            // Without optInfo only the key, ID list, flags and user go to gsp_MachineChange, so a
            // change can consist of those alone.
            if (prm.optInfo != null)
            {
                paramItem.param = "@ValidInstall";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.install, 1);
                paramList.Add(paramItem);
                paramItem.param = "@Hardwarename";
                paramItem.value = prm.optInfo.name;
                paramList.Add(paramItem);
                paramItem.param = "@Version";
                paramItem.value = prm.optInfo.version;
                paramList.Add(paramItem);
                paramItem.param = "@Confirm";
                paramItem.value = prm.optInfo.confirm;
                paramList.Add(paramItem);
                paramItem.param = "@MACaddress";
                if (prm.optInfo.address != null)
                {
                    paramItem.value = prm.optInfo.address.ToUpper();
                }
                else
                {
                    paramItem.value = prm.optInfo.address;
                }
                paramList.Add(paramItem);
                paramItem.param = "@MACaddress2";
                if (prm.optInfo.address2 != null)
                {
                    paramItem.value = prm.optInfo.address2.ToUpper();
                }
                else
                {
                    paramItem.value = prm.optInfo.address2;
                }
                paramList.Add(paramItem);
                paramItem.param = "@IPaddress";
                paramItem.value = prm.optInfo.ipAddress;
                paramList.Add(paramItem);
                paramItem.param = "@LastApplying";
                paramItem.value = BesUtil.ParseDateTime(prm.optInfo.lastUpdate);
                paramList.Add(paramItem);
                paramItem.param = "@Officer1";
                paramItem.value = prm.optInfo.officer1;
                paramList.Add(paramItem);
                paramItem.param = "@Officer2";
                paramItem.value = prm.optInfo.officer2;
                paramList.Add(paramItem);
                paramItem.param = "@Field1";
                paramItem.value = prm.optInfo.field1;
                paramList.Add(paramItem);
                paramItem.param = "@Field2";
                paramItem.value = prm.optInfo.field2;
                paramList.Add(paramItem);
                paramItem.param = "@Field3";
                paramItem.value = prm.optInfo.field3;
                paramList.Add(paramItem);
                paramItem.param = "@Field4";
                paramItem.value = prm.optInfo.field4;
                paramList.Add(paramItem);
                paramItem.param = "@Field5";
                paramItem.value = prm.optInfo.field5;
                paramList.Add(paramItem);

                paramItem.param = "@RecVersion";
                paramItem.value = prm.optInfo.recVersion;
                paramList.Add(paramItem);
                paramItem.param = "@MicVersion";
                paramItem.value = prm.optInfo.micVersion;
                paramList.Add(paramItem);
                paramItem.param = "@BiosCreateDate";
                paramItem.value = prm.optInfo.biosCreateDate;
                paramList.Add(paramItem);
                paramItem.param = "@CPVersion";
                paramItem.value = prm.optInfo.cpVersion;
                paramList.Add(paramItem);
                paramItem.param = "@SDCtrlVersion";
                paramItem.value = prm.optInfo.sdCtrlVersion;
                paramList.Add(paramItem);
                paramItem.param = "@SerialNumber";
                paramItem.value = prm.optInfo.serialNumber;
                paramList.Add(paramItem);
                paramItem.param = "@Model";
                paramItem.value = prm.optInfo.model;
                paramList.Add(paramItem);
                paramItem.param = "@LastUpload";
                paramItem.value = prm.optInfo.lastUpload;
                paramList.Add(paramItem);
                paramItem.param = "@InstGroupID";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.groupID, 32);
                paramList.Add(paramItem);
                paramItem.param = "@RemoteLog";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.logCollection, 1);
                paramList.Add(paramItem);
                paramItem.param = "@HardUID";
                paramItem.value = prm.optInfo.hardUID;
                paramList.Add(paramItem);
                paramItem.param = "@ValidTime";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.validPeriodTime, 32);
                paramList.Add(paramItem);
                paramItem.param = "@AddProcessFlag";
                // The process flag is sent as two values, one to add and one to delete, where
                // MachineAddParam sends a single @ProcessFlag.
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.addProcessFlag, 32);
                paramList.Add(paramItem);
                paramItem.param = "@DelProcessFlag";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.delProcessFlag, 32);
                paramList.Add(paramItem);
                paramItem.param = "@ProcessVTime";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.processFlagVTime, 32);
                paramList.Add(paramItem);

                paramItem.param = "@HardwareComment";
                paramItem.value = prm.optInfo.comment;
                paramList.Add(paramItem);
                paramItem.param = "@VpuField5";
                paramItem.value = prm.optInfo.vpuField5;
                paramList.Add(paramItem);

                // カメラ情報登録
                for (int i = 0; i < 5; ++i)
                {
                    paramItem.param = "@" + camPortStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].port;
                    paramList.Add(paramItem);
                    paramItem.param = "@" + camCameraModelStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].cameraModel;
                    paramList.Add(paramItem);
                    paramItem.param = "@" + camFw1VersionStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].fw1Version;
                    paramList.Add(paramItem);
                    paramItem.param = "@" + camFw2VersionStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].fw2Version;
                    paramList.Add(paramItem);
                    paramItem.param = "@" + camFw1FilenameStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].fw1Filename;
                    paramList.Add(paramItem);
                    paramItem.param = "@" + camFw2FilenameStrList[i];
                    paramItem.value = prm.optInfo.CameraHardwareInfo[i].fw2Filename;
                    paramList.Add(paramItem);
                }

                // for BWC (mk48対応)
                paramItem.param = "@BwcCameraID";
                paramItem.value = prm.optInfo.bwcCameraID;
                paramList.Add(paramItem);
                paramItem.param = "@CameraID";
                paramItem.value = prm.optInfo.cameraID;
                paramList.Add(paramItem);

                // ステータス情報が設定されている場合のみ更新させる
                paramItem.param = "@HardwareStatus";
                if (prm.optInfo.hardwareStatus != null)
                {
                    paramItem.value = ConvertDataClassXml.ConvertHardwareStatus(prm.optInfo.hardwareStatus);
                }
                else
                {
                    paramItem.value = null;
                }
                paramList.Add(paramItem);
            }

            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Machin情報削除時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void DeleteMachineQuery(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            MachineDel prm = (MachineDel)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_MachineDel";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@HardwareID";
            // Only one machine is removed per call; no ID list is offered here, unlike the change
            // builder.
            paramItem.value = prm.machineID;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Machine情報更新時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void MachineUpdateParam(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            List<MachineSet> prmList = (List<MachineSet>)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prmList == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_MachineListUpdate";

            paramList = new List<SQLParameter>();

            // Example of one element: a MachineSet with HardType 3 and HardwareName "A" becomes
            // <Args HardType='3' HardwareName='A' ... SoftId='n' SoftVer='v' />. Attribute names
            // are the parameter names without "@".
            StringBuilder xmlStr = new StringBuilder();
            xmlStr.Append("<Root>" + Environment.NewLine);
            foreach (MachineSet prm in prmList)
            {
                List<SQLParameter> paramXmlList = new List<SQLParameter>();

                // Reusing MachineAddParam keeps the XML attributes identical to the parameters of
                // a single add.
                MachineAddParam(prm, ref paramXmlList);

                xmlStr.AppendFormat("<Args ");
                foreach (SQLParameter item in paramXmlList)
                {
                    // Null values are left out, so the procedure must treat a missing attribute as
                    // no value. Other values are escaped; for example HardwareName "A&B" becomes
                    // HardwareName='A&amp;B'.
                    if (item.value != null)
                    {
                        xmlStr.AppendFormat("{0}='{1}' ", item.param.Replace("@", ""), System.Security.SecurityElement.Escape(item.value.ToString()));
                    }
                }
                // SoftId and SoftVer are read from prm.optInfo outside MachineAddParam's null
                // check, so each MachineSet in the list must carry optInfo.
                xmlStr.AppendFormat("SoftId='{0}' ", (int)prm.optInfo.softwareID);
                xmlStr.AppendFormat("SoftVer='{0}' ", System.Security.SecurityElement.Escape(prm.optInfo.softwareVer));
                xmlStr.Append("/>" + Environment.NewLine);
            }
            xmlStr.Append("</Root>");

            // The XML travels in @Param, alongside @SystemID and @ProcUserID, which apply to every
            // machine in the list.
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);
            paramItem.param = "@Param";
            paramItem.value = xmlStr.ToString();
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Machine処理フラグ更新時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void MachineUpdateProcessFlagParam(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            MachineChangeInfo prm = (MachineChangeInfo)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_MachineListUpdateProcessFlag";

            paramList = new List<SQLParameter>();

            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);
            paramItem.param = "@HardType";
            // reqInfo.type is read here without a null check, so the caller must provide reqInfo
            // as well as the request object.
            paramItem.value = (int)prm.reqInfo.type;
            paramList.Add(paramItem);
            paramItem.param = "@IPaddress";
            paramItem.value = prm.optInfo.ipAddress;
            paramList.Add(paramItem);
            paramItem.param = "@ProcessFlag";
            // @ProcessFlag and @BeforeProcessFlag receive addProcessFlag and delProcessFlag as
            // they stand, with no ConvertInt step.
            paramItem.value = prm.optInfo.addProcessFlag;
            paramList.Add(paramItem);
            paramItem.param = "@BeforeProcessFlag";
            paramItem.value = prm.optInfo.delProcessFlag;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// MachineGroup情報登録時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void MachineGroupAddParam(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            MachineGroupSet prm = (MachineGroupSet)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_MachineGroupAdd";

            paramList = new List<SQLParameter>();

            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@GroupName";
            paramItem.value = prm.name;
            paramList.Add(paramItem);
            paramItem.param = "@Note";
            paramItem.value = prm.note;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            // 結果取得
            paramItem.param = "@InstGroupID";
            // The output @InstGroupID is read back by MachineGroupAdd as the new group number.
            paramItem.value = SqlDbType.Int;
            paramItem.output = true;
            paramItem.next = true;
            paramList.Add(paramItem);
            paramItem.next = false;
            paramItem.output = false;

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Machinetool情報検索時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void MachineGroupSetSearch(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            MachineGroupSearchParam prm = (MachineGroupSearchParam)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_MachineGroupSearch";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            // name and note are passed unchanged; @Collate below carries prm.collate as an Int16.
            paramItem.value = BesUtil.IsNullEmpty(prm.sysID, BesEnviroment.SystemID);
            paramList.Add(paramItem);
            paramItem.param = "@GroupID";
            paramItem.value = prm.groupID;
            paramList.Add(paramItem);
            paramItem.param = "@Name";
            paramItem.value = prm.name;
            paramList.Add(paramItem);
            paramItem.param = "@Note";
            paramItem.value = prm.note;
            paramList.Add(paramItem);
            paramItem.param = "@Collate";
            paramItem.value = (Int16)prm.collate;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = ProcessUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// オフロードルール機器グループ情報検索時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void OffloadRuleMachineGroupSetSearch(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            OffloadRuleMachineGroupSearchParam prm = (OffloadRuleMachineGroupSearchParam)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_OffloadRuleMachineGroupSearch";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesUtil.IsNullEmpty(prm.sysID, BesEnviroment.SystemID);
            paramList.Add(paramItem);
            paramItem.param = "@SerialNumber";
            // @SerialNumber receives prm.serialNo and @HardType the machine type.
            paramItem.value = prm.serialNo;
            paramList.Add(paramItem);
            paramItem.param = "@HardType";
            paramItem.value = prm.machineType;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = ProcessUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// オフロードルール機器グループ情報更新時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void OffloadRuleMachineGroupSetUpdate(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            OffloadRuleMachineGroupUpdateParam prm = (OffloadRuleMachineGroupUpdateParam)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_OffloadRuleMachineGroupUpdate";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesUtil.IsNullEmpty(prm.sysID, BesEnviroment.SystemID);
            paramList.Add(paramItem);
            paramItem.param = "@OffloadRuleList";
            // The list of rules is sent as one XML string; see CreateOffloadRuleUpdateXML for its
            // format.
            paramItem.value = this.CreateOffloadRuleUpdateXML(prm.infoList);
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = ProcessUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// 取得したデータをXML文字列化する
        /// </summary>
        /// <param name="list"></param>
        /// <remarks></remarks>
        /// <returns>status no. Xml</returns>
        private object CreateOffloadRuleUpdateXML(List<OffloadRuleMachineGroupInfo> list)
        {
            if (list == null)
            {
                return null;
            }

            // A null list returned null above. An empty list gives a Root element with no Args
            // rows.
            StringBuilder xmlStr = new StringBuilder();
            xmlStr.Append("<Root>" + Environment.NewLine);
            foreach (OffloadRuleMachineGroupInfo item in list)
            {
                xmlStr.Append("<Args ");
                // 必須項目
                xmlStr.Append(string.Format(" InsGrpID='{0}'", item.groupID));
                // 任意項目
                if (item.classifiedValue.HasValue)
                {
                    // Optional values are written only when set. Example: groupID 12 with
                    // classifiedValue 5 and no unclassified value gives <Args  InsGrpID='12'
                    // CLVal='5' />.
                    xmlStr.Append(string.Format(" CLVal='{0}'", item.classifiedValue.Value));
                }
                if (item.unclassifiedValue.HasValue)
                {
                    xmlStr.Append(string.Format(" UnCLVal='{0}'", item.unclassifiedValue.Value));
                }
                xmlStr.Append(" />");
                xmlStr.Append(Environment.NewLine);
            }
            // Values are numbers, so no escaping is applied, unlike the machine update XML.
            xmlStr.Append("</Root>");
            return xmlStr.ToString();
        }

        /// <summary>
        /// MachineGoup情報変更時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void MachineGroupInfoChange(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            MachineGroupChangeInfo prm = (MachineGroupChangeInfo)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null || prm.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_MachineGroupChange";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@InstGroupID";
            // The group to change is passed as @InstGroupID, converted through ConvertInt with 32
            // bits.
            paramItem.value = BesUtil.ConvertInt(prm.reqInfo.groupID, 32);
            paramList.Add(paramItem);

            // 指定の場合のみ
            if (prm.optInfo != null)
            {
                // Name and note are sent only with optInfo; a null name or note inside optInfo is
                // still sent as null.
                paramItem.param = "@GroupName";
                paramItem.value = prm.optInfo.name;
                paramList.Add(paramItem);
                paramItem.param = "@Note";
                paramItem.value = prm.optInfo.note;
                paramList.Add(paramItem);
            }

            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Machin情報削除時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void DeleteMachineGroupQuery(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            MachineGroupDel prm = (MachineGroupDel)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_MachineGroupDel";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@GroupID";
            // @GroupID receives prm.groupID; no other group field is sent.
            paramItem.value = prm.groupID;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// SoftWare情報登録時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void SoftwareAddParam(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            SoftwareSet prm = (SoftwareSet)e.Info;
            SQLParameter paramItem = new SQLParameter();

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_SoftwareAdd";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@SoftID";
            // softwareID is sent as its int value; RegistSoftware's null check is the only guard
            // before prm is read here.
            paramItem.value = (int)prm.softwareID;
            paramList.Add(paramItem);
            paramItem.param = "@Softname";
            paramItem.value = prm.name;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            paramItem.next = false;
            paramItem.output = false;

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Software情報検索時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void SoftwareGet(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            SoftwareSearchParam prm = (SoftwareSearchParam)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_SoftwareSearch";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesUtil.IsNullEmpty(prm.sysID, BesEnviroment.SystemID);
            paramList.Add(paramItem);
            paramItem.param = "@SoftwareID";
            // A null softwareID is sent as null; otherwise its int value is sent.
            paramItem.value = prm.softwareID == null ? null : (int?)prm.softwareID;
            paramList.Add(paramItem);
            paramItem.param = "@Name";
            paramItem.value = prm.name;
            paramList.Add(paramItem);
            paramItem.param = "@Collate";
            paramItem.value = (int)prm.collate;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = ProcessUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Software情報変更時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void SoftwareInfoChange(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            SoftwareChangeInfo prm = (SoftwareChangeInfo)e.Info;
            SQLParameter paramItem = new SQLParameter();

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_SoftwareInfoChange";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@SoftID";
            // Like SoftwareAddParam, this builder reads prm without a null check;
            // ChangeSoftwareInfo rejects a null changeInfo before this point.
            paramItem.value = (int)prm.softwareID;
            paramList.Add(paramItem);
            paramItem.param = "@SoftName";
            paramItem.value = prm.name;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }


        /// <summary>
        /// SoftWare情報削除時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void UnregistSoftwareQuery(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            SoftwareUnreg prm = (SoftwareUnreg)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_SoftwareDel";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@SoftwareID";
            // The ID is sent as an int under @SoftwareID, the same name the install delete builder
            // uses.
            paramItem.value = (int)prm.softwareID;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// ReleasedSoftware情報登録時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void ReleasedSoftwareRegist(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            SoftwareReleasedSet prm = (SoftwareReleasedSet)e.Info;
            SQLParameter paramItem = new SQLParameter();

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_ReleasedSoftwareAdd";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@SoftID";
            paramItem.value = (int)prm.softwareID;
            paramList.Add(paramItem);
            paramItem.param = "@Version";
            paramItem.value = prm.version;
            paramList.Add(paramItem);
            paramItem.param = "@UpdateFile";
            // modulePath is stored as @UpdateFile. On the remote path, RegistSoftwareReleased also
            // attached the same file as pi.fileObj.
            paramItem.value = prm.modulePath;
            paramList.Add(paramItem);
            paramItem.param = "@ReleaseComment";
            paramItem.value = prm.comment;
            paramList.Add(paramItem);
            paramItem.param = "@UpdateDate";
            paramItem.value = prm.updateDate;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// ReleasedSoftware情報検索時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void ReleasedSoftwareSearch(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            SoftwareReleasedSearchParam prm = (SoftwareReleasedSearchParam)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_ReleasedSoftwareSearch";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesUtil.IsNullEmpty(prm.sysID, BesEnviroment.SystemID);
            paramList.Add(paramItem);
            paramItem.param = "@SoftID";
            // softwareID passes through BesUtil.IsNull with null as the second argument before
            // being sent.
            paramItem.value = BesUtil.IsNull(prm.softwareID,null);
            paramList.Add(paramItem);
            paramItem.param = "@Version";
            paramItem.value = prm.version;
            paramList.Add(paramItem);
            paramItem.param = "@UpdateFile";
            paramItem.value = prm.moduleuPath;
            paramList.Add(paramItem);
            paramItem.param = "@ReleaseComment";
            paramItem.value = prm.comment;
            paramList.Add(paramItem);
            paramItem.param = "@Collate";
            paramItem.value = (int)prm.collate;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// ReleasedSoftware情報変更時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void ReleasedSoftwareInfoChange(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            SoftwareReleasedChangeInfo prm = (SoftwareReleasedChangeInfo)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null || prm.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_ReleasedSoftChange";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@SoftID";
            // The release is identified by softwareID and version; the new version, if any, comes
            // from optInfo.
            paramItem.value = (int)prm.reqInfo.softwareID;
            paramList.Add(paramItem);
            paramItem.param = "@Version";
            paramItem.value = prm.reqInfo.version;
            paramList.Add(paramItem);
            // 任意の場合のみ
            if (prm.optInfo != null)
            {
                paramItem.param = "@NewVersion";
                paramItem.value = prm.optInfo.newVersion;
                paramList.Add(paramItem);
                paramItem.param = "@UpdateFile";
                paramItem.value = prm.optInfo.modulePath;
                paramList.Add(paramItem);
                paramItem.param = "@ReleaseComment";
                paramItem.value = prm.optInfo.comment;
                paramList.Add(paramItem);
                // @UpdateDate is added only when updateDate is set, so a change without it omits
                // the parameter entirely.
                if (prm.optInfo.updateDate != null)
                {
                    paramItem.param = "@UpdateDate";
                    paramItem.value = prm.optInfo.updateDate;
                    paramList.Add(paramItem);
                }
                // @Hash is sent unless noMakeParam_Hash is exactly true; when sent, a null hash
                // goes as null.
                if (prm.optInfo.noMakeParam_Hash != true)
                {
                    paramItem.param = "@Hash";
                    paramItem.value = prm.optInfo.hash;
                    paramList.Add(paramItem);
                }
            }
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// ReleasedSoftWare情報削除時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void UnregistSoftwareReleasedQuery(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            SoftwareReleasedUnreg prm = (SoftwareReleasedUnreg)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_SoftwareReleasedDel";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@SoftwareID";
            // A release is identified by software ID and version together, matching the search
            // columns SoftID and Version.
            paramItem.value = (int)prm.softwareID;
            paramList.Add(paramItem);
            paramItem.param = "@Version";
            paramItem.value = prm.version;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }


        /// <summary>
        /// Install情報登録時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void InstallAddParam(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            InstallSet prm = (InstallSet)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null || prm.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_InstallAdd";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@HardwareID";
            // reqInfo.machineID and softwareID identify the install row to create.
            paramItem.value = prm.reqInfo.machineID;
            paramList.Add(paramItem);
            paramItem.param = "@SoftID";
            paramItem.value = (int)prm.reqInfo.softwareID;
            paramList.Add(paramItem);

            // 指定分は任意
            if (prm.optInfo != null)
            {
                // With optInfo present, all six optional fields are sent, null values included.
                paramItem.param = "@Version";
                paramItem.value = prm.optInfo.version;
                paramList.Add(paramItem);
                paramItem.param = "@NewVersion";
                paramItem.value = prm.optInfo.newVersion;
                paramList.Add(paramItem);
                paramItem.param = "@LastApplying";
                paramItem.value = prm.optInfo.lastUpdate;
                paramList.Add(paramItem);
                paramItem.param = "@ValidInstall";
                paramItem.value = BesUtil.ConvertInt(prm.optInfo.install, 1);
                paramList.Add(paramItem);
                paramItem.param = "@UpdateStatus";
                // status passes through BesUtil.IsNull with null as the second argument before
                // being sent.
                paramItem.value = BesUtil.IsNull(prm.optInfo.status,null);
                paramList.Add(paramItem);
                paramItem.param = "@InstallComment";
                paramItem.value = prm.optInfo.installComment;
                paramList.Add(paramItem);
            }
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Machinetool情報検索時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void InstallSearch(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            InstallSearchParam prm = (InstallSearchParam)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_InstallSearch";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesUtil.IsNullEmpty(prm.sysID, BesEnviroment.SystemID);
            paramList.Add(paramItem);
            paramItem.param = "@HardwareID";
            paramItem.value = prm.machineID;
            paramList.Add(paramItem);
            paramItem.param = "@SoftID";
            // A missing softwareID is sent as null, and otherwise as its int value; the filtering
            // against camera firmware happens afterwards, in InstallSearch.
            if (prm.softwareID.HasValue == false)
            {
                paramItem.value = null;
            }
            else
            {
                paramItem.value = (int)prm.softwareID.Value;
            }
            paramList.Add(paramItem);
            paramItem.param = "@ValidInstall";
            paramItem.value = BesUtil.ConvertInt(prm.install, 1);
            paramList.Add(paramItem);
            paramItem.param = "@NewVersion";
            paramItem.value = prm.newVersion;
            paramList.Add(paramItem);
            paramItem.param = "@Version";
            paramItem.value = prm.version;
            paramList.Add(paramItem);
            paramItem.param = "@LastApplying";
            paramItem.value = prm.lastUpdate;
            paramList.Add(paramItem);
            paramItem.param = "@UpdateStatus";
            paramItem.value = prm.status;
            paramList.Add(paramItem);
            paramItem.param = "@InstallComment";
            paramItem.value = prm.installComment;
            paramList.Add(paramItem);
            paramItem.param = "@StrCol";
            // collate is sent unchanged under the name @StrCol.
            paramItem.value = prm.collate;
            paramList.Add(paramItem);
            paramItem.param = "@InstallDate";
            paramItem.value = prm.installDate;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Install情報変更情報変更時のクエリパラメーターの作成
        /// </summary>
        /// <remarks></remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void InstallInfoChange(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            InstallChangeInfo prm = (InstallChangeInfo)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null || prm.reqInfo == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_InstallInfoChange";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@HardwareID";
            paramItem.value = prm.reqInfo.machineID;
            paramList.Add(paramItem);
            paramItem.param = "@HardwareIdList";
            paramItem.value = this.CreateChangeInstallIdListXML(prm.reqInfo.machineIdList);
            paramList.Add(paramItem);
            paramItem.param = "@NoPermCheck";
            paramItem.value = BesUtil.ConvertInt(prm.reqInfo.noPermCheck, 1);
            paramList.Add(paramItem);

            // Each requested stamp is written into optInfo before the parameters are built, so the
            // procedure receives the current time; without optInfo the requests have no effect.
            if (prm.reqInfo.setLastUpdate == true && prm.optInfo != null)
            {
                prm.optInfo.lastUpdate = DateTime.Now;
            }

			if (prm.reqInfo.setInstallDate == true && prm.optInfo != null)
            {
                prm.optInfo.installDate = DateTime.Now;
            }
			
			if (prm.reqInfo.boCreateComment == true && prm.optInfo != null)
			{
				// The generated comment replaces any installComment the caller supplied and
				// carries the current time.
				prm.optInfo.installComment = InstallComment.CreateComment(prm.optInfo.newVersion, prm.optInfo.newVersion, DateTime.Now);
			}

            // With optInfo null, only the key fields, the ID list, the permission flag, @SoftID
            // and the user are sent.
            paramItem.param = "@SoftID";
            paramItem.value = (int)prm.reqInfo.softwareID;
            paramList.Add(paramItem);
            if (prm.optInfo != null)
            {
                paramItem.param = "@ValidInstall";
                paramItem.value = prm.optInfo.install;
                paramList.Add(paramItem);
                paramItem.param = "@NewVersion";
                paramItem.value = prm.optInfo.newVersion;
                paramList.Add(paramItem);
                paramItem.param = "@Version";
                paramItem.value = prm.optInfo.version;
                paramList.Add(paramItem);
                paramItem.param = "@LastApplying";
                paramItem.value = prm.optInfo.lastUpdate;
                paramList.Add(paramItem);
                paramItem.param = "@UpdateStatus";
                paramItem.value = prm.optInfo.status == null ? null : (int?)prm.optInfo.status;
                paramList.Add(paramItem);
                paramItem.param = "@InstallDate";
                paramItem.value = prm.optInfo.installDate;
                paramList.Add(paramItem);
                paramItem.param = "@InstallComment";
                paramItem.value = prm.optInfo.installComment;
                paramList.Add(paramItem);
                paramItem.param = "@Valid";
                paramItem.value = prm.optInfo.valid;
                paramList.Add(paramItem);
            }
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }

        /// <summary>
        /// Install情報削除時のクエリパラメーターの作成
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="e">GetQueryArgsクラス</param>
        /// <param name="param">QueryParameter</param>
        /// <param name="paramList">List of SQLParameter</param>
        /// <param name="query">List of QueryParameter</param>
        protected void DeleteInstallQuery(ref GetQueryArgs e, QueryParameter param, List<SQLParameter> paramList, List<QueryParameter> query)
        {
            InstallDel prm = (InstallDel)e.Info;
            SQLParameter paramItem = new SQLParameter();

            if (prm == null)
            {
                e.ErrID = DBErrorID.InvalidParam;
                throw new Exception("Invalid param");
            }

            // 設定
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;
            param.Command = "gsp_InstallDel";

            paramList = new List<SQLParameter>();
            paramItem.param = "@SystemID";
            paramItem.value = BesEnviroment.SystemID;
            paramList.Add(paramItem);
            paramItem.param = "@HardwareID";
            // An install row is removed by machineID together with softwareID.
            paramItem.value = prm.machineID;
            paramList.Add(paramItem);
            paramItem.param = "@SoftwareID";
            paramItem.value = (int)prm.softwareID;
            paramList.Add(paramItem);
            paramItem.param = "@ProcUserID";
            paramItem.value = procUserID;
            paramList.Add(paramItem);

            param.Parameter = paramList;

            query.Add(param);

            e.Query = query;
        }


        /// <summary>
        /// 汎用的な処理
        /// </summary>
        /// <remarks></remarks>
        /// <param name="info">Proc information class</param>
        /// <param name="strErr">Error string</param>
        /// <returns>Result</returns>
        protected BesErrorID CommonExecuteSQL(ref ProcInfo info, string strErr)
        {
            // Clearing err.err first means a message left by an earlier call on the same ProcInfo
            // cannot be taken for this call's. The entry points test err.err to decide whether to
            // fill in the exception text.
            info.err.err = null;

            BesErrorID iRet = BesErrorID.ErrorSuccess;

            iRet = this.ExecuteSQL(ref info);

            if (BesErrorUtl.IsSuccess(iRet) == false)
            {
                // The caller-specific text is logged here, which is why each worker passes its own
                // message; the code from ExecuteSQL is returned unchanged.
                BesOutputLog.OutputError(strErr);
                return iRet;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Install更新成功時の処理
        /// </summary>
        /// <remarks></remarks>
        private void outputInstallSetLog(InstallChangeInfo changeInfo)
        {
            // Both the change and its reqInfo are needed for the hardware and software IDs in the
            // log text; without them nothing is logged.
            if (changeInfo == null || changeInfo.reqInfo == null)
            {
                return;
            }
            try
            {
                string optInfoLog = string.Empty;
                if (changeInfo.optInfo != null && changeInfo.optInfo.status != null)
                {
                    // The status is logged as its int value; for example, a status of 2 adds
                    // "UpdateStatus = 2".
                    optInfoLog += string.Format("UpdateStatus = {0} \r\n", (int)changeInfo.optInfo.status);
                }
                if (changeInfo.optInfo != null)
                {
                    if (changeInfo.optInfo.version != null || changeInfo.optInfo.newVersion != null)
                    {
                        // Either version being set is enough. A missing one prints as "null"; for
                        // example, version "1.0" with no newVersion gives "Version = 1.0,
                        // NewVersion = null".
                        optInfoLog += string.Format("Version = {0}, NewVersion = {1} \r\n", changeInfo.optInfo.version ?? "null",
                                                    changeInfo.optInfo.newVersion ?? "null");
                    }
                }

                if (!string.IsNullOrEmpty(optInfoLog))
                {
                    string dataInfo = string.Empty;
                    if (changeInfo.reqInfo.machineIdList != null && 0 < changeInfo.reqInfo.machineIdList.Count)
                    {
                        // A non-empty ID list takes precedence over the single machineID; for
                        // example, IDs 3 and 4 give "3,4".
                        dataInfo = string.Join(",", changeInfo.reqInfo.machineIdList.ConvertAll(item => item.ToString()).ToArray());
                    }
                    else
                    {
                        dataInfo = changeInfo.reqInfo.machineID.ToString();
                    }
                    // The final line names the targets, for example "(HardwareID:3,4 /
                    // SoftID:...)", and the text is written only when a status or version line was
                    // produced.
                    optInfoLog += string.Format("(HardwareID:{0} / SoftID:{1})\r\n" , dataInfo, changeInfo.reqInfo.softwareID);
                    BesOutputLog.OutputElseEventLog(optInfoLog, true);
                }
            }
            catch { }//記録の失敗は処理を止めない。
        }

        #endregion

        #region 一斉更新実験ソース

        /// <summary>
        /// Machin複数情報更新
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="machineSet">Machine登録情報リスト</param>
        /// <param name="err">Error information when failure</param>
        /// <returns>Result</returns>
        public BesErrorID UpdateMachineList(List<MachineSet> machineSet, out DBErrorInfo err)
        {
            ThrowDisposeExcept();

            err = new DBErrorInfo();

            lock (this.procExe)
            {
                if (this.procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return BesErrorID.ErrorGenericBusy;
                }
                this.procExe.SyncFlag = true;
            }

            // Only a null list is rejected; an empty list is sent as an XML document with no rows.
            if (machineSet == null)
            {
                err.errID = DBErrorID.InvalidParam;
                this.procExe.SyncFlag = false;
                return BesErrorID.ErrorGenericParam;
            }

            BesErrorID iRet = BesErrorID.ErrorSuccess;
            ProcInfo pi = new ProcInfo(0);

            // Procedure execute
            try
            {
                // Initial
                base.ProcInit();

                // Uses the same ProcID as UpdateMachine, so both reach MachineUpdateParam and
                // gsp_MachineListUpdate.
                pi.proc = ProcID.MachineInfoUpdate;
                pi.obj = machineSet;

                iRet = this.MachineUpdate(ref pi);
                if (BesErrorUtl.IsSuccess(iRet) == false)
                {
                    throw new Exception("Update machine info err");
                }
            }
            catch (Exception ex)
            {
                err = pi.err;
                BesOutputLog.OutputError(ex.Message);
                if (String.IsNullOrEmpty(err.err))
                {
                    err.err = ex.Message;
                }
                if (BesErrorUtl.IsSuccess(iRet))
                {
                    // A failure outside the worker is reported here as ErrorMachineSetChange.
                    iRet = BesErrorID.ErrorMachineSetChange;
                }
            }
            finally
            {	// Clean up
                base.EndServer();
            }

            return iRet;
        }

        #endregion

        #region Member variables
        //BESストリーミングサーバーへ配信設定の更新対象か検索する判定に使用する(各型番の場合のみ更新を拒否する供給元の種別は除外する)
        private static string updateTerminal = String.Empty;
        #endregion Member variables
    }
}
