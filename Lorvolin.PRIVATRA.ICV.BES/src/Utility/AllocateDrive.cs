/*
 * Describes storage drives and offers static helpers for the host process. AllocateDrive holds the
 * connection fields and checks free space, and its two subclasses fill those fields from different
 * sources. LogicalAllocateDrive builds a chain of next drives and a tree of sub-drives, and it can
 * detect a chain that loops back on itself. PhysicalAllocateDrive is usually built from a logical
 * drive plus a concrete path or contents ID. BesOutsideInfo keeps a write-once system ID and a CPU
 * average kept up to date by a background thread that must be started and stopped in pairs, and it
 * forwards XML bookmark and meta parsing to BesUtil.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// 実態ドライブ情報として利用するクラス
    /// </summary>
    public class PhysicalAllocateDrive : AllocateDrive
    {
        /// <summary>
        /// 比較処理用のクラス
        /// </summary>
        public class DriveIdComparer :
        System.Collections.Generic.IEqualityComparer<PhysicalAllocateDrive>
        {
            /// <summary>
            /// Equality depends on driveID alone, so drives with the same ID but different paths or
            /// contents IDs count as equal. Neither argument may be null, since both are
            /// dereferenced.
            /// </summary>
            public bool Equals(PhysicalAllocateDrive x, PhysicalAllocateDrive y)
            {
                if (x.driveID != y.driveID)
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// The hash is the driveID itself, which agrees with Equals, so Distinct or a HashSet
            /// using this comparer merges drives that share an ID.
            /// </summary>
            public int GetHashCode(PhysicalAllocateDrive obj)
            {
                return obj.driveID;
            }
        }

        /// <summary>
        /// ContentsDriveDetailを元に初期化する
        /// </summary>
        /// <param name="contentsDrive"></param>
        public PhysicalAllocateDrive(ContentsDetailInfo.ContentsDriveDetail contentsDrive)
        {
            // Copies every field from the contents detail, including contentsID. A null
            // deletionMethod becomes the enum's default value, and a missing timeout is replaced
            // by a new FileAccessTimeout.
            this.driveID = contentsDrive.driveID;
            this.fullPath = contentsDrive.fullPath;
            this.account = contentsDrive.account;
            this.password = contentsDrive.password;
            this.path = contentsDrive.path;
            this.protocol = contentsDrive.protocol;
            this.deletetype = contentsDrive.deletionMethod.GetValueOrDefault();
            this.serveraddress = contentsDrive.serveraddress;
            this.filetimeout = (contentsDrive.filetimeout != null) ? contentsDrive.filetimeout.Clone() : new FileAccessTimeout();
            this.attr = contentsDrive.attr;
            this.contentsID = contentsDrive.contentsID;
        }

        /// <summary>
        /// Takes the connection data from the logical drive but the path from the caller.
        /// contentsID keeps its default of 0, and Priority and the chain links are not carried
        /// over.
        /// </summary>
        public PhysicalAllocateDrive(LogicalAllocateDrive drive, string path)
        {
            this.driveID = drive.driveID;
            this.account = drive.account;
            this.password = drive.password;
            this.path = path;
            this.fullPath = drive.fullPath;
            this.protocol = drive.protocol;
            this.deletetype = drive.deletetype;
            this.serveraddress = drive.serveraddress;
            this.filetimeout = (drive.filetimeout != null) ? drive.filetimeout.Clone() : new FileAccessTimeout();
            this.attr = drive.attr;
        }

        /// <summary>
        /// Reuses the previous constructor with the logical drive's own path, then sets contentsID,
        /// which that constructor leaves at 0.
        /// </summary>
        public PhysicalAllocateDrive(int contentsid, LogicalAllocateDrive drive)
            : this(drive, drive.path)
        {
            this.contentsID = contentsid;
        }

        /// <summary>
        /// Builds a bare File-protocol drive whose whole location is in fullPath. driveID and
        /// contentsID stay 0, and account, password and filetimeout stay null.
        /// </summary>
        public PhysicalAllocateDrive(string path)
        {
            this.fullPath = path;
            this.path = string.Empty;
            this.protocol = Protocol.File;
        }

        /// <summary>
        /// Shows only the ID, for example "DriveID = 3".
        /// </summary>
        public override string ToString()
        {
            return string.Format("DriveID = {0}", this.driveID);
        }
    }

    /// <summary>
    /// DataArchiverの情報を保持するクラス
    /// </summary>
    public class DataArchiverInfo : object
    {
        public List<Magazine> MagazineList;
        public string UnitName;
        public string UnitSerialNo;

        /// <summary>
        /// Magazine is a struct, so reading an item from MagazineList returns a copy; after
        /// changing a field, the item must be written back into the list.
        /// </summary>
        public struct Magazine
        {
            public string No;
            public string BarCode;
        }
    }

    /// <summary>
    /// 論理ドライブ情報として利用するクラス
    /// </summary>
    public class LogicalAllocateDrive : AllocateDrive
    {
        /// <summary>
        /// When null, PriorityComparer orders this drive by driveID instead.
        /// </summary>
        public int? Priority;
        /// <summary>
        /// NextDrive and BeforeDrive form a doubly linked chain. Only the AttachDrive constructor
        /// sets BeforeDrive, and NextDrive may point back to an earlier drive when the definition
        /// loops.
        /// </summary>
        public LogicalAllocateDrive NextDrive;
        public LogicalAllocateDrive BeforeDrive;
        /// <summary>
        /// Starts as an empty list so Contains and ContainsPath can call Exists without a null
        /// check. Constructors replace it when the source has sub-drives.
        /// </summary>
        public List<LogicalAllocateDrive> SubDrives = new List<LogicalAllocateDrive>();

        /// <summary>
        /// Walks backwards through BeforeDrive links starting at befDrive, returning the first
        /// drive with a matching ID, or null once the start of the chain is passed. The recursion
        /// depth equals the number of predecessors.
        /// </summary>
        private LogicalAllocateDrive searchBeforeDrive(LogicalAllocateDrive befDrive, int driveID)
        {
            if (befDrive == null)
                return null;
            if (befDrive.driveID == driveID)
                return befDrive;
            return searchBeforeDrive(befDrive.BeforeDrive, driveID);
        }

        /// <summary>
        /// Builds the head of a chain, which has no predecessor.
        /// </summary>
        public LogicalAllocateDrive(ContentsEvidenceRuleAttachResult.AttachDrive attachDrive)
            : this(attachDrive, null)
        {
        }

        /// <summary>
        /// Builds the whole next chain recursively from the attach result. Predecessor links let a
        /// repeated drive ID reuse the existing object instead of recursing forever. Example: A(1)
        /// has next B(2), and B's next is ID 1. B is built with befDrive A, the search finds A, so
        /// B.NextDrive = A and the chain becomes a cycle.
        /// </summary>
        public LogicalAllocateDrive(ContentsEvidenceRuleAttachResult.AttachDrive attachDrive, LogicalAllocateDrive befDrive)
        {
            this.driveID = attachDrive.driveID;
            this.fullPath = attachDrive.fullPath;
            this.account = attachDrive.account;
            this.password = attachDrive.password;
            this.path = attachDrive.path;
            this.Priority = attachDrive.Priority;
            this.protocol = attachDrive.protocol;
            this.deletetype = attachDrive.deletionMethod.GetValueOrDefault();
            this.serveraddress = attachDrive.serveraddress;
            this.filetimeout = (attachDrive.filetimeout != null) ? attachDrive.filetimeout.Clone() : new FileAccessTimeout();
            this.attr = attachDrive.attr;
            this.BeforeDrive = befDrive;
            this.NextDrive = null;
            if (attachDrive.next != null)
            {
                // Only predecessors are searched, starting at befDrive. When none matches, the
                // next drive is built with this as its BeforeDrive, and the recursion continues
                // down the chain.
                LogicalAllocateDrive search = searchBeforeDrive(befDrive, attachDrive.next.driveID);
                if (search == null)
                    this.NextDrive = new LogicalAllocateDrive(attachDrive.next, this);
                else
                    this.NextDrive = search;
            }
            if (attachDrive.SubDrives != null)
            {
                // Sub-drives use the one-argument constructor, so each one starts its own chain
                // with no BeforeDrive. They are then ordered by PriorityComparer.
                this.SubDrives = attachDrive.SubDrives.ConvertAll(
                                                            delegate(ContentsEvidenceRuleAttachResult.AttachDrive item)
                                                            {
                                                                return new LogicalAllocateDrive(item);
                                                            });
                this.SubDrives.Sort(new PriorityComparer());
            }
        }

        /// <summary>
        /// DriveDetailInfoを元に初期化する
        /// </summary>
        /// <param name="info"></param>
        public LogicalAllocateDrive(DriveDetailInfo info)
        {
            this.driveID = info.driveID;
            // fullPath is composed from the drive and path parts here rather than copied.
            // NextDrive and BeforeDrive stay null in this constructor.
            this.fullPath = PathEx.Combine(info.drive, info.path);
            this.account = info.account;
            this.password = info.password;
            this.path = info.path;
            this.Priority = info.Priority;
            this.protocol = info.Protocol;
            this.deletetype = info.DeletionMethod;
            this.serveraddress = info.Serveraddress;
            this.filetimeout = (info.filetimeout != null) ? info.filetimeout.Clone() : new FileAccessTimeout();
            this.attr = info.attribute;

            if (info.SubDrives != null)
            {

                // Converts nested sub-drives recursively, so a whole DriveDetailInfo tree becomes
                // LogicalAllocateDrive objects sorted by priority at every level.
                this.SubDrives = info.SubDrives.ConvertAll(
                                    delegate(DriveDetailInfo item)
                                    {
                                        return new LogicalAllocateDrive(item);
                                    });
                this.SubDrives.Sort(new PriorityComparer());
            }
        }

        public class DriveIdComparer :
        System.Collections.Generic.IEqualityComparer<LogicalAllocateDrive>
        {
            /// <summary>
            /// Matches drives by driveID only, in the same way as the physical comparer.
            /// </summary>
            public bool Equals(LogicalAllocateDrive x, LogicalAllocateDrive y)
            {
                if (x.driveID != y.driveID)
                {
                    return false;
                }
                return true;
            }
            public int GetHashCode(LogicalAllocateDrive obj)
            {
                return obj.driveID;
            }
        }

        public class PriorityComparer :
        System.Collections.Generic.IComparer<LogicalAllocateDrive>
        {
            /// <summary>
            /// If either priority is missing, or both are equal, drives are ordered by ascending
            /// driveID; otherwise the lower priority value comes first. Example: priorities 2 and 5
            /// give -3, so x sorts first. Priority null against 1 falls back to comparing driveIDs.
            /// </summary>
            public int Compare(LogicalAllocateDrive x, LogicalAllocateDrive y)
            {
                if (!x.Priority.HasValue || !y.Priority.HasValue || x.Priority.Value == y.Priority.Value)
                    return x.driveID - y.driveID;
                return x.Priority.Value - y.Priority.Value;
            }
        }

        /// <summary>
        /// DriveDetailInfo、次NextDriveを元に初期化する
        /// </summary>
        /// <param name="info"></param>
        /// <param name="nextInfo"></param>
        public LogicalAllocateDrive(DriveDetailInfo info, LogicalAllocateDrive nextInfo) : this(info)
        {
            // Runs after the DriveDetailInfo constructor has filled the fields.
            // nextInfo.BeforeDrive is not set, so chains built this way have no backward links.
            this.NextDrive = nextInfo;
        }

        /// <summary>
        /// ContentsDriveDetailを元に初期化する
        /// </summary>
        /// <param name="contentsDrive"></param>
        public LogicalAllocateDrive(ContentsDetailInfo.ContentsDriveDetail contentsDrive)
        {
            // Unlike the physical counterpart, this does not copy contentsID. Priority stays null
            // and SubDrives stays empty.
            this.driveID = contentsDrive.driveID;
            this.fullPath = contentsDrive.fullPath;
            this.account = contentsDrive.account;
            this.password = contentsDrive.password;
            this.path = contentsDrive.path;
            this.protocol = contentsDrive.protocol;
            this.deletetype = contentsDrive.deletionMethod.GetValueOrDefault();
            this.serveraddress = contentsDrive.serveraddress;
            this.filetimeout = (contentsDrive.filetimeout != null) ? contentsDrive.filetimeout.Clone() : new FileAccessTimeout();
            this.attr = contentsDrive.attr;
        }

        /// <summary>
        /// Searches this drive and then its sub-drive tree depth first; NextDrive links are not
        /// followed. Example: a drive 1 with sub-drive 4, which has sub-drive 7, returns true for
        /// 7.
        /// </summary>
        public bool Contains(int driveId)
        {
            if (driveId == this.driveID) return true;
            return this.SubDrives.Exists((LogicalAllocateDrive item) => item.Contains(driveId));
        }

        /// <summary>
        /// Uses string.StartsWith with its default culture-sensitive, case-sensitive comparison
        /// against this drive's fullPath, then checks each sub-drive recursively.
        /// </summary>
        public bool ContainsPath(string FullPath)
        {
            if (FullPath.StartsWith(this.fullPath)) return true;
            return this.SubDrives.Exists((LogicalAllocateDrive item) => item.ContainsPath(FullPath));
        }

        /// <summary>
        /// ループした割り当てドライブ定義か判定する
        /// </summary>
        /// <returns></returns>
        public bool CheckNextDriveIsLoopDriveSetting()
        {
            // A drive without a next drive cannot form a loop.
            if (this.NextDrive == null)
                return false;

            // Looks up the next drive's ID among the predecessors, starting at BeforeDrive.
            // Example: for the chain A(1) to B(2) to C(3), where C's next is ID 1, the walk from C
            // visits B, then A, finds a match and returns true.
            return _checkLoop(this.NextDrive.driveID, this.BeforeDrive);
        }

        /// <summary>
        /// Walks the same backward links as searchBeforeDrive but returns only whether a match was
        /// found.
        /// </summary>
        private bool _checkLoop(int aDriveID, LogicalAllocateDrive befDrive)
        {
            if (befDrive == null)
                return false;
            if (befDrive.driveID == aDriveID)
                return true;
            return _checkLoop(aDriveID, befDrive.BeforeDrive);
        }

        /// <summary>
        /// 録画フレーム毎のドライブ定義にループしたドライブ定義がないかチェックする
        /// </summary>
        /// <param name="saveDriveIDList">録画フレーム単位に保存したドライブ定義リスト</param>
        /// <param name="loopDriveCheckList">辿り済みのドライブ定義リスト</param>
        /// <returns></returns>
        public bool CheckExistDriveInDriveTree(ref List<int> saveDriveIDList, ref Dictionary<int, LogicalAllocateDrive> loopDriveCheckList)
        {
            // Follows NextDrive links from this drive and returns true when any visited ID is
            // already in saveDriveIDList. It returns false at the end of the chain or on a
            // revisit.
            if (saveDriveIDList.Contains(this.driveID))
            {
                return true;
            }

            //ドライブ定義の次の定義を辿るためリストに無かったら追加しておく
            if (loopDriveCheckList.ContainsKey(this.driveID))
            {
                return false;
            }
            loopDriveCheckList.Add(this.driveID, this);

            if (this.NextDrive == null)
            {
                return false;
            }

            return this.NextDrive.CheckExistDriveInDriveTree(ref saveDriveIDList, ref loopDriveCheckList);
        }
    }

    /// <summary>
    /// BESのドライブ情報を格納するクラス
    /// </summary>
    public class AllocateDrive : object
    {
        /// <summary>
        /// This key drives the comparers, chain lookups and loop checks in this file.
        /// </summary>
        public int driveID;
        public string fullPath;
        public string account;
        public string password;
        public string path;
        public Protocol protocol;
        public DeletionMethod deletetype;
        public string serveraddress;
        public FileAccessTimeout filetimeout;
        public DriveAttribute attr;
        /// <summary>
        /// Set only by constructors that take contents information; otherwise it stays 0.
        /// </summary>
        public int contentsID;

        /// <summary>
        /// Returns true only when the share holds strictly more than required plus marginSize
        /// bytes, measured at a root derived from fullPath. A failed size query also returns false.
        /// </summary>
        public bool HasAvailableFreeSpace(ulong required, ulong marginSize)
        {
            string root;
            if (this.protocol == Protocol.DataArchiver)
            {
                // For a UNC DataArchiver path, the fifth backslash-separated part is used.
                // Example: \\srv\share\vol\x splits into "", "", srv, share, vol, x, giving vol.
                // \\srv\share has only four parts, giving its last part, share.
                if (this.fullPath.ToString().StartsWith(@"\\"))
                {
                    var parts = this.fullPath.Split('\\');
                    if (parts.Count() > 4)
                        root = parts[4];
                    else
                        root = parts[parts.Count() - 1];
                }
                else
                    root = this.fullPath.Split('\\')[1];
            }
            else
                root = Path.GetPathRoot(this.fullPath) ?? fullPath;

            // The used and total sizes are discarded. A failed query counts as not enough space.
            if (!BesErrorUtl.IsSuccess(BesUtil.FWrapGetDriveSize(new WrapperParam(this), root, this.account, this.password, out ulong availableSpace, out _, out _)))
                return false;

            // The subtraction is done in signed long so a shortfall goes negative instead of
            // wrapping. Example: 100 available, margin 10, required 90 gives 0 and false; required
            // 89 gives 1 and true.
            if (0 >= ((long)availableSpace - (long)marginSize - (long)required))
                return false;
            return true;
        }
    }

    /// <summary>
    /// BES用汎用関数(BESの外部から利用可能な物)
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class BesOutsideInfo
    {
        /// <summary>
        /// このサーバ毎に一意の商品ID
        /// </summary>
        public static Int16 SystemID
        {
            get { return BesEnviroment.SystemID; }

            // Only the first assignment is accepted; any later one throws, even with the same
            // value, because the static change flag is never reset.
            set
            {
                //一度だけ設定可能と心得よ
                if (change == false)
                {
                    BesEnviroment.SystemID = value;
                    change = true;
                }
                else
                    throw new Exception();
            }
        }

        /// <summary>
        /// 非常時優先を行うコンテンツID取得
        /// </summary>
        public static Int32 EmergencyID
        {
            // Narrows the environment value to Int32.
            get { return (Int32)BesEnviroment.EmergencyID; }
        }

        /// <summary>
        /// コマンドライン引数
        /// </summary>
        public static string[] StartArgs
        {
            // Stores the array reference as given, and the setter has no restrictions.
            get { return startArgs; }
            set { startArgs = value; }
        }

        /// <summary>
        /// CPU使用率平均値
        /// </summary>
        public static Int32 AverageProcessVal
        {
            // This is the latest rolling average written by the background thread. It is 0 before
            // the first sample and keeps its last value after the thread stops.
            get { return aveProcessVal; }
        }


        /// <summary>
        /// The private constructor keeps the class static-only.
        /// </summary>
        private BesOutsideInfo()
        {
            //何もしない
        }

        static protected bool change = false;
        static protected string[] startArgs;

        static protected int aveProcessVal;
        /// <summary>
        /// Serves both as the 5-second tick timer of the sampling thread and as its stop signal.
        /// </summary>
        static protected System.Threading.AutoResetEvent processCalEvent;
        static protected System.Threading.Thread processCalThread;


        private class ProcessCalcInfo
        {
            /// <summary>
            /// Default window in milliseconds; StartAveProcess always overwrites it.
            /// </summary>
            public int sampleTime = 60000;
        }

        /// <summary>
        /// Samples total CPU every 5 seconds and keeps a running average over a window of
        /// sampleTime/5000 samples, with a minimum of 2. Example: 60000 ms gives a 12-sample
        /// window, and the minimum accepted 10000 ms gives 2.
        /// </summary>
        private static void ProcessCalcThread(object param)
        {
            if (param == null)
                return;

            ProcessCalcInfo info = (ProcessCalcInfo)param;
            System.Diagnostics.PerformanceCounter counter = null;
            List<int> valueList = new List<int>();
            int value = 0;
            int Total = 0;
            int SampleNum = info.sampleTime / 5000;
            int i = 0;
            if (SampleNum <= 1) SampleNum = 2;

            //スレッド起動処理----->
            BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.ProcessorCalcThread", info.sampleTime), true);

            // WaitOne returns false on timeout, so the loop continues, and true once EndAveProcess
            // sets the event. The first sample is taken only after the first 5-second wait.
            while (!processCalEvent.WaitOne(5000))
            {
                try
                {
                    // The counter is created lazily inside try, so a creation failure is logged
                    // and retried on the next tick. Its first NextValue is 0, which counts in the
                    // average until it rolls out.
                    if (counter == null)
                        counter = new System.Diagnostics.PerformanceCounter("Processor", "% Processor Time", "_Total");
                    // Once the window is full, the oldest value leaves both the list and the
                    // running total, and i stays at SampleNum as the divisor. Example with
                    // SampleNum 2 and readings 10, 30, 50: the averages are 10, then 20, then
                    // (30+50)/2 = 40.
                    if (i >= SampleNum)
                    {
                        Total -= valueList[0];
                        valueList.RemoveAt(0);
                    }
                    else
                    {
                        i++;
                    }
                    value = (int)counter.NextValue();
                    Total += value;
                    valueList.Add(value);
                    // Integer division truncates, so an average of 33.9 is stored as 33.
                    aveProcessVal = Total / i;
                }
                catch (Exception ex)
                {
                    // Any failure is logged and the loop continues with the next tick.
                    BesOutputLog.OutputBECEventLog(ex.Message, false);
                }
            }

            BesOutputLog.OutputElseEventLog("<RES>BESExtendServerClass.End.ProcessorCalcThread", true);
        }

        /// <summary>
        /// CPU使用率平均値の監視スレッドを起動
        /// </summary>
        /// <param name="sampleTime"></param>
        /// <returns></returns>
        public static BesErrorID StartAveProcess(int sampleTime)
        {
            //引数チェック
            if (sampleTime < 10 * 1000)
            {
                // Rejects windows shorter than 10000 ms.
                return BesErrorID.ErrorGenericParam;
            }
            //稼動中の場合はエラー
            if (processCalThread != null && processCalThread.IsAlive)
            {
                // Only one sampling thread may run; a live thread must be stopped with
                // EndAveProcess first.
                return BesErrorID.ErrorGenericBusy;
            }

            try
            {
                ProcessCalcInfo info = new ProcessCalcInfo();
                info.sampleTime = sampleTime;

                if (processCalEvent != null)
                {
                    // Closes an event left over from an earlier run before a new one replaces it.
                    processCalEvent.Close();
                    processCalEvent = null;
                }

                processCalThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ProcessCalcThread));
                processCalThread.Name = "Process Calc Thread (BesOutsideInfo)";
                // The event is created before Start so the thread's first WaitOne finds it
                // assigned.
                processCalEvent = new System.Threading.AutoResetEvent(false);
                processCalThread.Start(info);
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception ex)
            {
                // On failure the event is discarded. A thread object that was never started is not
                // alive, so a later start is still allowed.
                if (processCalEvent != null)
                {
                    processCalEvent.Close();
                    processCalEvent = null;
                }
                BesOutputLog.OutputBECEventLog(ex.Message, false);
                return BesErrorID.ErrorGenericStandby;
            }
        }

        /// <summary>
        /// CPU使用率平均値の監視スレッドを停止
        /// </summary>
        /// <returns></returns>
        public static BesErrorID EndAveProcess()
        {
            try
            {
                if ((processCalThread != null) && processCalThread.IsAlive)
                {
                    if (processCalEvent != null)
                    {
                        // Wakes the thread's WaitOne so its loop exits.
                        processCalEvent.Set();
                    }
                    // Waits up to 15 seconds for the thread to end, then aborts it.
                    if (!processCalThread.Join(15000))
                    {
                        //強制終了
                        processCalThread.Abort();
                    }
                }
                return BesErrorID.ErrorSuccess;
            }
            finally
            {
                // Always clears the thread and the event, so the next StartAveProcess starts
                // fresh. Success is returned even when no thread was running.
                processCalThread = null;

                if (processCalEvent != null)
                {
                    processCalEvent.Close();
                    processCalEvent = null;
                }
            }
        }

        /// <summary>
        /// LinkEP　　xmlブックマークファイルの読み込み
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="isLocal">ローカルタイムかどうか？</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <returns>成功：ERROR_ID.ERROR_SUCCESS</returns>
        private static BesErrorID ParseXmlBookmark(string xmlPath, string account, string password, bool isLocal, string timeZone, string timeDiff, out XMLBookmarkData data)
        {
            // The private shorthand passes a null WrapperParam.
            return FWrapParseXmlBookmark(null, xmlPath, account, password, isLocal, timeZone, timeDiff, out data);
        }

        /// <summary>
        /// LinkEP　　xmlブックマークファイルの読み込み
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="isLocal">ローカルタイムかどうか？</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <returns>成功：ERROR_ID.ERROR_SUCCESS</returns>
        public static BesErrorID FWrapParseXmlBookmark(WrapperParam wparam, string xmlPath, string account, string password, bool isLocal, string timeZone, string timeDiff, out XMLBookmarkData data)
        {
            // Passes a fixed false as BesUtil's eighth argument.
            return BesUtil.FWrapParseXmlBookmark(wparam, xmlPath, account, password, isLocal, timeZone, timeDiff, false, out data);
        }

        /// <summary>
        /// LinkEP　　xmlブックマークファイルの読み込み
        ///           ローカルタイム解釈 (bec用で使用)
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="isLocal">ローカルタイムかどうか？</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <returns>成功：ERROR_ID.ERROR_SUCCESS</returns>
        private static BesErrorID ParseXmlBookmarkFromBEC(string xmlPath, string account, string password, bool isLocal, string timeZone, string timeDiff, out XMLBookmarkData data)
        {
            return FWrapParseXmlBookmarkFromBEC(null, xmlPath, account, password, isLocal, timeZone, timeDiff, out data);
        }

        /// <summary>
        /// LinkEP　　xmlブックマークファイルの読み込み
        ///           ローカルタイム解釈 (bec用で使用)
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="isLocal">ローカルタイムかどうか？</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <returns>成功：ERROR_ID.ERROR_SUCCESS</returns>
        public static BesErrorID FWrapParseXmlBookmarkFromBEC(WrapperParam wparam, string xmlPath, string account, string password, bool isLocal, string timeZone, string timeDiff, out XMLBookmarkData data)
        {
            // Also passes a fixed false as BesUtil's eighth argument, like the non-BEC variant.
            return BesUtil.FWrapParseXmlBookmarkFromBEC(wparam, xmlPath, account, password, isLocal, timeZone, timeDiff, false, out data);
        }

        /// <summary>
        /// xmlブックマークファイルの書き込み
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <param name="isLocal">ローカルタイムかどうか？</param>
        /// <returns></returns>
        private static BesErrorID WriteXmlBookmark(string xmlPath, XMLBookmarkData data, bool isLocal)
        {
            return FWrapWriteXmlBookmark(null, xmlPath, data, isLocal);
        }

        /// <summary>
        /// xmlブックマークファイルの書き込み
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <param name="isLocal">ローカルタイムかどうか？</param>
        /// <returns></returns>
        public static BesErrorID FWrapWriteXmlBookmark(WrapperParam wparam, string xmlPath, XMLBookmarkData data, bool isLocal)
        {
            // Forwards the call as it is; the overload below additionally passes createFile and
            // copyKind.
            return BesUtil.FWrapWriteXmlBookmark(wparam, xmlPath, data, isLocal);
        }

        /// <summary>
        /// xmlブックマークファイルの書き込み
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <param name="isLocal">ローカルタイムかどうか？</param>
        /// <returns></returns>
        public static BesErrorID FWrapWriteXmlBookmark(WrapperParam wparam, string xmlPath, XMLBookmarkData data, bool isLocal, bool createFile, ContentsKind copyKind)
        {
            return BesUtil.FWrapWriteXmlBookmark(wparam, xmlPath, data, isLocal, createFile, copyKind);
        }

        /// <summary>
        /// xmlメタファイルの読み込み
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <returns>成功：ERROR_ID.ERROR_SUCCESS</returns>
        private static BesErrorID ParseXmlMeta(string xmlPath, string account, string password, out XMLMetaData data)
        {
            return FWrapParseXmlMeta(null, xmlPath, account, password, out data);
        }

        /// <summary>
        /// xmlメタファイルの読み込み
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <returns>成功：ERROR_ID.ERROR_SUCCESS</returns>
        public static BesErrorID FWrapParseXmlMeta(WrapperParam wparam, string xmlPath, string account, string password, out XMLMetaData data)
        {
            // Takes the local-time choice from BesUtil.IsLocalTimeMeta(xmlPath) instead of from
            // the caller.
            return BesUtil.FWrapParseXmlMeta(wparam, xmlPath, account, password, BesUtil.IsLocalTimeMeta(xmlPath), out data);
        }

        /// <summary>
        /// xmlメタファイルの読み込み
        ///           ローカルタイム解釈　(bec用に使用)
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <returns>成功：ERROR_ID.ERROR_SUCCESS</returns>
        private static BesErrorID ParseXmlMetaFromBEC(string xmlPath, string account, string password, out XMLMetaData data)
        {
            return FWrapParseXmlMetaFromBEC(null, xmlPath, account, password, out data);
        }

        /// <summary>
        /// xmlメタファイルの読み込み
        ///           ローカルタイム解釈　(bec用に使用)
        /// </summary>
        /// <param name="xmlPath">xmlファイルパス</param>
        /// <param name="data">読み込んだ内容が格納されるオブジェクト</param>
        /// <returns>成功：ERROR_ID.ERROR_SUCCESS</returns>
        public static BesErrorID FWrapParseXmlMetaFromBEC(WrapperParam wparam, string xmlPath, string account, string password, out XMLMetaData data)
        {
            // Derives local time from the path, in the same way as FWrapParseXmlMeta.
            return BesUtil.FWrapParseXmlMetaFromBEC(wparam, xmlPath, account, password, BesUtil.IsLocalTimeMeta(xmlPath), out data);
        }

        /// <summary>
        /// 除外対象フォルダ名一覧取得
        /// </summary>
        /// <returns>除外対象フォルダ名一覧</returns>
        public static void GetIgnoreFolder(out List<string> ignFolder)
        {
            // Forwards to BesUtil, which fills ignFolder.
            BesUtil.GetIgnoreFolder(out ignFolder);
        }
    }
}
