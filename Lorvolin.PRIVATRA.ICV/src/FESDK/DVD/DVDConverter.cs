using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AuthorScript.SD;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using ManagerProgressArgs = Lorvolin.PRIVATRA.ICV.BES.Base.ManagerProgressArgs;
using BECDVDOutputLog = Lorvolin.PRIVATRA.ICV.FESDK.TinyBes.BECDVDOutputLog;
using Lorvolin.PRIVATRA.ICV.FESDK.TinyBes;
using Lorvolin.PRIVATRA.ICV.Utility;
using Sonic.ManagedStorage;
namespace Lorvolin.PRIVATRA.ICV.FESDK.DVD
{
    /// <summary>
    ///     DVD用ラッパークラスの実装体.
    /// </summary>
    /// <returns></returns>
#if !DEBUG
    [System.Reflection.Obfuscation(Exclude = false,Feature="-constants")]
#endif
    internal class DVDConverter : BesDisposable, IDVDConverter
    {
        private class progressCaller : ProgressHandler
        {
            private bool userCancel = false;
            private int lastProgress = 0;

            private ManagerWorkingProgressHandler progressHandler = null;
            public void SetProgressHandler(ManagerWorkingProgressHandler handler)
            {
                progressHandler = handler;
            }

            public bool UserCancel
            {
                get { return userCancel; }
            }

            public int ManualStep { get; set; }

            public bool OnProgress(double progress, Int32 step, Int32 count, string message)
            {
                ManagerDVDProgressArgs pa = new ManagerDVDProgressArgs();
                pa.Type = ManagerProgressArgs.ProgressType.Working;

                string lowerMessage = message.ToLower();
                if (lowerMessage.Length > 4 && lowerMessage.IndexOf(".wmv") > 0)
                {
                    message = "";
                }
                if (lowerMessage.Length > 4 && lowerMessage.IndexOf(".m2v") > 0)
                {
                    message = "";
                }
                if (lowerMessage.Length > 4 && lowerMessage.IndexOf(".ac3") > 0)
                {
                    message = "";
                }
                pa.ProgressString = message;
                step--;
                if (step < 0)
                {
                    step = 0;
                }
                pa.Step = step;
                pa.Count = (count == 0) ? 9 : count + 3;
                pa.Progress = (int)(progress * 100);
                pa.ProgressMode = 0;

                progressHandler(this, pa);
                if (pa.Type != ManagerProgressArgs.ProgressType.Working)
                {
                    if (step < 10)
                    {
                        userCancel = true;
                    }
                }
                return userCancel;
            }
            public bool CheckBurnig()
            {
                ManagerDVDProgressArgs pa = new ManagerDVDProgressArgs();
                pa.Type = ManagerProgressArgs.ProgressType.Working;
                pa.ProgressString = "";
                pa.Step = 9;                        //[BD][DVD][MPEG2][SD]書き込み中
                pa.Count = 12;
                pa.Progress = 0;
                pa.ProgressMode = -1;

                progressHandler(this, pa);
                if (pa.Type != ManagerProgressArgs.ProgressType.Working)
                {
                    return false;
                }
                return true;
            }
            public bool CheckVerify(bool useVerifyMessage)
            {
                ManagerDVDProgressArgs pa = new ManagerDVDProgressArgs();
                pa.Type = ManagerProgressArgs.ProgressType.Working;
                pa.ProgressString = ManualStep.ToString();
                pa.Step = 11;                        //[BD][DVD][MPEG2][SD]書き込み完了確認・ベリファイ中
                pa.Count = 12;
                pa.Progress = 0;
                pa.ProgressMode = ManualStep;   //追加確認用に設定
                pa.UseVerifyMessage = useVerifyMessage;

                progressHandler(this, pa);
                if (pa.Type != ManagerProgressArgs.ProgressType.Working)
                {
                    return false;
                }
                return true;
            }
            public bool CheckNextDisk()
            {
                ManagerDVDProgressArgs pa = new ManagerDVDProgressArgs();
                pa.Type = ManagerProgressArgs.ProgressType.Working;
                pa.IsNextDisk = true;

                progressHandler(this, pa);
                if (pa.Type != ManagerProgressArgs.ProgressType.Working)
                {
                    return false;
                }
                return true;
            }
            
            public bool UseBurnMessage { get; set; }

            private List<int> indexList = new List<int>();
            public void SetDVDMultiBurnProgressInfo( List<DVDBurnMovieInfo>   infoList  )
            {
                indexList.Clear();
                foreach( DVDBurnMovieInfo   info    in  infoList )
                {
                    if( !indexList.Contains( info.listIndex ) )
                    {
                        indexList.Add( info.listIndex );
                    }
                }
            }
            public void DispDVDMultiBurnProgressStatus(int statusValue)
            {
                Dictionary<Int32,Int32>  indexToStatus = new Dictionary<int,int>() ;
                foreach( Int32 listIndex    in  indexList )
                {
                    indexToStatus.Add( listIndex , statusValue );
                }

                ManagerDVDProgressArgs pa = new ManagerDVDProgressArgs();
                pa.Type = ManagerProgressArgs.ProgressType.Working;
                pa.IsNotifyDVDMultiBurnProgressStatus   = true  ;
                pa.NotifyDVDMultiBurnProgressStatus     = indexToStatus ;

                progressHandler(this, pa);
            }


            public void OnUserData(System.IntPtr userdata)
            {
            }
            public int DeviceCallback(System.IntPtr info, uint infoDword, IntPtr infoPtr, System.IntPtr callerUse)
            {
                Sonic.ManagedStorage.Device.Info infowk =  (Sonic.ManagedStorage.Device.Info)Marshal.ReadInt32(info);
                try
                {
                    if (infowk == Sonic.ManagedStorage.Device.Info.Progress)
                    {
                        ManagerDVDProgressArgs pa = new ManagerDVDProgressArgs();
                        pa.Type = ManagerProgressArgs.ProgressType.Working;
                        pa.ProgressString = ManualStep.ToString();
                        pa.Step = (ManualStep > 10) ? 11 : ManualStep;
                        pa.Count = 12;
                        pa.Progress = (int)infoDword;
                        pa.ProgressMode = 0;
                        pa.UseBurnMessage = UseBurnMessage;

                        progressHandler(this, pa);
                    }
                }
                catch { }

                return Sonic.ManagedStorage.StorageError.None;
            }
        }

        public class aleratCaller : AlertHandler
        {
            public ManagerWorkingProgressHandler progressHandler = null;
            public void SetProgressHandler(ManagerWorkingProgressHandler handler)
            {
                progressHandler = handler;
            }
            public bool IsError { get; set; }

            public bool OnAlertLevel(AlertHandler.Level alertlevel)
            {
                return true;
            }
            public bool OnAlertType(AlertHandler.Type type)
            {
                return true;
            }
            public AlertHandler.Bttn OnMessage(String message)
            {
                ManagerDVDProgressArgs pa = new ManagerDVDProgressArgs();
                pa.Type = ManagerProgressArgs.ProgressType.Working;
                pa.ProgressString = message;
                pa.Count = -1;
                pa.Step = -1;
                pa.Warning = true;

                progressHandler(this, pa);
                if (pa.Type != ManagerProgressArgs.ProgressType.Working)
                {
                    IsError = true;
                    return AlertHandler.Bttn.Cancel;
                }
                return AlertHandler.Bttn.OK;
            }
        }


        private string applicationName = null;
        private bool initializeAuthorScript = false;
        private bool isActive = false;
        public bool IsActive { get { return isActive; } }
        private bool cancelUpdate = false;
        private bool exclusiveAccess = false;
        private int progressRate;
        private const string ERROR_PARSE_AC3 = "error parsing ac3 audio stream";
        public byte[] deviceError { get; set; }

        private string LogFilePath = "";

        
        /// <summary>
        ///     ディスクのリミット：300MB 300*1024*1024
        /// </summary>
        public const long dvdLimitFreeSpaceMk25 = 314572800;    //300*1024*1024
        public const long dvdDiskSize = 4706074624;             //4.7GB Max

        private const int dvdWriteFileMax = 99 ;                //ライブラリのサムネイル画像数が99枚制限
        private const int dvdISOBuffer = 50 * 1024 * 1024 ;     // 制限付近へ及ばないように、77/99ファイルは52,428,800[Bytes] = 50MB

        private progressCaller caller = null;
        private aleratCaller alert = null;

        /// <summary>
        ///     SDKのプロパティ取得.
        /// </summary>
        /// <returns></returns>
        private Sonic.ManagedStorage.SDKProperties sdk = null;

        /// <summary>
        /// デバイスへの参照取得.
        /// </summary>
        /// <returns></returns>
        private Sonic.ManagedStorage.Device DeviceAD = null;

        private List<DVDBurnMovieInfo> outputFiles = null;

        /// <summary>
        ///     機器エラー表示言語. 
        /// </summary>
        /// <returns></returns>
        private int errorLanguageID = 0;

        /// <summary>
        ///     コンバータ初期化.
        /// </summary>
        /// <returns></returns>
        public BesErrorID Initialize(string name)
        {
            this.ThrowDisposeExcept();

            deviceError = null;

            applicationName = name;
            if (sdk != null)
            {
                try
                {
                    sdk.Dispose();
                    sdk = null;
                }
                catch { }
            }
            sdk = new Sonic.ManagedStorage.SDKProperties();
            try
            {
                sdk.Driver = Sonic.ManagedStorage.SDKProperties.Driver_Pxhelp;
                BECDVDOutputLog.EnableErrLog = true;
                BECDVDOutputLog.FileErrLog = true;
                BECDVDOutputLog.RootPath = Path.GetDirectoryName(Application.ExecutablePath);
            }
            catch { }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        ///     コンバータ終了.
        /// </summary>
        /// <returns></returns>
        public BesErrorID Uninitialize()
        {
            try
            {
                sdk.Dispose();
                sdk = null;
                return BesErrorID.ErrorSuccess;
            }
            catch { }
            return BesErrorID.ErrorSuccessNoNeed;
        }

        /// <summary>
        ///     エラー表示言語の設定.
        /// </summary>
        /// <returns></returns>
        public BesErrorID SetErrorLanguage(int i)
        {
            errorLanguageID = i;
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        ///     機器情報を列挙する.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="working"></param>
        /// <returns></returns>
        public BesErrorID EnumDeviceInfoList(out List<Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation> list, ManagerWorkingProgressHandler working)
        {
            this.ThrowDisposeExcept();

            list = new List<Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation>();

            if (isActive == true)
            {
                return BesErrorID.ErrorGenericBusy;
            }

            if (String.IsNullOrEmpty(this.applicationName) == true)
            {
                return BesErrorID.ErrorPathNoExists;
            }

            if (this.initializeAuthorScript == true)
            {
                return BesErrorID.ErrorGenericBusy;
            }

            if (this.DeviceAD != null)
            {
                return BesErrorID.ErrorGenericBusy;
            }

            Sonic.ManagedStorage.Device deviceDisk = new Sonic.ManagedStorage.Device();
            try
            {
                this.initializeAuthorScript = true;
                this.cancelUpdate = false;
                this.isActive = true;

                uint deviceFlags = Sonic.ManagedStorage.Device.ScanAll;
                uint deviceCount = deviceDisk.get_DeviceCount(deviceFlags);
                for (uint deviceID = 1; deviceID <= deviceCount + 1; deviceID++)
                {
                    ManagerProgressArgs progressInfo = new ManagerProgressArgs();
                    progressInfo.Progress = (int)(((deviceID - 1) * 100) / deviceCount);
                    progressInfo.Type = ManagerProgressArgs.ProgressType.Working;
                    working(this, progressInfo);
                    //+1はPCのドライブ数=InfernoのデバイスIDの数ということで、１台オーバーにシークさせて+1分のドライブがないのをチェックしている.
                    if (deviceID > deviceCount)
                    {
                        break;
                    }
                    if (progressInfo.Type != ManagerProgressArgs.ProgressType.Working)
                    {
                        return BesErrorID.ErrorGenericCancel;
                    }
                    if (this.cancelUpdate == true)
                    {
                        return BesErrorID.ErrorGenericCancel;
                    }

                    deviceDisk.Open(deviceID, "");
                    try
                    {
                        if (deviceDisk.DeviceType == Sonic.ManagedStorage.Device.IsOptical)
                        {
                            Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation info = new DVDBurnDeviceInformation();
                            info.speed = new List<Int32>();
                            info.ID = (int)deviceID;
                            info.name = deviceDisk.DeviceDrivePath;
                            info.product = deviceDisk.DeviceProduct;
                            info.vender = deviceDisk.DeviceVendor;
                            info.version = deviceDisk.DeviceVersion;
                            list.Add(info);
                        }
                    }
                    catch { }
                    finally
                    {
                        try
                        {
                            deviceDisk.Close();
                        }
                        catch { }
                    }
                }
            }
            catch { }
            finally
            {
                deviceDisk.Dispose();
                deviceDisk = null;
                initializeAuthorScript = false;
                cancelUpdate = false;
                isActive = false;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        ///     振り出し作業のキャンセル.
        /// </summary>
        /// <param name="none"></param>
        /// <returns></returns>
        public BesErrorID EnumDeviceCancel()
        {
            this.ThrowDisposeExcept();

            this.cancelUpdate = true;
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        ///     デバイスのオープン.
        /// </summary>
        /// <param name="int"></param>
        /// <returns></returns>
        public BesErrorID DeviceOpen(int currentDeviceId)
        {
            this.ThrowDisposeExcept();

            try
            {
                if (initializeAuthorScript == true)
                {
                    return BesErrorID.ErrorGenericBusy;
                }
                initializeAuthorScript = true;
                DeviceAD = new Sonic.ManagedStorage.Device();

                if (DeviceAD.Open((uint)currentDeviceId, "") == Sonic.ManagedStorage.StorageError.None)
                {
                    int timeoutCounter = 0;
                    while (DeviceAD.DeviceState
                        == Sonic.ManagedStorage.Device.State.DeviceTestingReady)
                    {
                        timeoutCounter++;
                        if (timeoutCounter >= 100)
                        {
                            throw new Exception("time out");
                        }
                        Thread.Sleep(300);
                    }
                    if (DeviceAD.DeviceState
                        != Sonic.ManagedStorage.Device.State.DeviceReady)
                    {
                        throw new Exception("Device busy.");
                    }

                    string excResult;
                    int result = DeviceAD.ExclusiveAccess(
                        Sonic.ManagedStorage.Device.ExclusiveAccessType.SharedAccess,
                        this.applicationName, out excResult);
                    exclusiveAccess = true;

                    mediaLockFlag = false;
                    if (result == Sonic.ManagedStorage.StorageError.None)
                    {
                        this.DeviceAD.MediaCurWriteSpeed = Sonic.ManagedStorage.Device.SpeedMax;
                        this.DeviceAD.MediaCurReadSpeed = Sonic.ManagedStorage.Device.SpeedMax;
                        return BesErrorID.ErrorSuccess;
                    }
                }
            }
            catch { }

            return BesErrorID.ErrorGenericBusy;
        }

        /// <summary>
        ///     デバイスのクローズ.
        /// </summary>
        /// <param name="None"></param>
        /// <returns></returns>
        public BesErrorID DeviceClose()
        {
            this.ThrowDisposeExcept();

            try
            {
                if (initializeAuthorScript == false)
                {
                    return BesErrorID.ErrorGenericCreate;
                }
                if (DeviceAD == null)
                {
                    return BesErrorID.ErrorSuccessNoNeed;
                }
                if (exclusiveAccess == true)
                {
                    exclusiveAccess = false;
                    string excResult;
                    DeviceAD.ExclusiveAccess(
                        Sonic.ManagedStorage.Device.ExclusiveAccessType.UnlockAccess,
                        this.applicationName, out excResult);
                }
                DeviceAD.Close();
                DeviceAD.Dispose();
            }
            catch { }
            finally
            {
                DeviceAD = null;
                initializeAuthorScript = false;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        ///     現在のオープン中デバイスの現在状態を取得.
        /// </summary>
        /// <param name="DVDDriveInformationState"></param>
        /// <returns></returns>
        public BesErrorID GetDeviceStatus(out Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceState state)
        {
            this.ThrowDisposeExcept();

            state = BES.Base.DVDBurnDeviceState.Unknown;

            try
            {
                if (Sonic.ManagedStorage.Device.TrayStatusOpen == DeviceAD.DeviceTrayStatus)
                {
                    state = BES.Base.DVDBurnDeviceState.TrayOpen;
                    return BesErrorID.ErrorGeneric;
                }
                if (Sonic.ManagedStorage.Device.TrayStatusUnknown == DeviceAD.DeviceTrayStatus)
                {
                    state = BES.Base.DVDBurnDeviceState.Unknown;
                }

                Sonic.ManagedStorage.Device.State temp = DeviceAD.DeviceState;
                if (temp == Sonic.ManagedStorage.Device.State.DeviceReady)
                {
                    state = BES.Base.DVDBurnDeviceState.Ready;
                }
                else if (temp == Sonic.ManagedStorage.Device.State.DeviceTestUnitNoMedia)
                {
                    state = BES.Base.DVDBurnDeviceState.MediaNotPresent;
                }
                else if (temp == Sonic.ManagedStorage.Device.State.DeviceTestingReady)
                {
                    state = BES.Base.DVDBurnDeviceState.Busy;
                }

                return BesErrorID.ErrorSuccess;
            }
            catch { }

            return BesErrorID.ErrorGeneric;
        }

        private bool mediaLockFlag = false;
        public BesErrorID LockMedia(bool mediaLock)
        {
            this.ThrowDisposeExcept();

            try
            {
                if (DeviceAD != null && mediaLockFlag != mediaLock)
                {
                    DeviceAD.TrayControl(mediaLock ? Sonic.ManagedStorage.Device.TrayCtrl.Lock : Sonic.ManagedStorage.Device.TrayCtrl.Unlock);
                    //入替１回目はロック解除できない場合がある
                    DeviceAD.TrayControl(mediaLock ? Sonic.ManagedStorage.Device.TrayCtrl.Lock : Sonic.ManagedStorage.Device.TrayCtrl.Unlock);
                    mediaLockFlag = mediaLock;
                }
                return BesErrorID.ErrorSuccess;
            }
            catch { }
                return BesErrorID.ErrorGeneric;
        }
        /// <summary>
        ///     メディアのイジェクト.
        /// </summary>
        /// <param name="None"></param>
        /// <returns></returns>
        public BesErrorID EjectMedia()
        {
            this.ThrowDisposeExcept();

            try
            {
                if (DeviceAD != null)
                {
                     DeviceAD.TrayControl(Sonic.ManagedStorage.Device.TrayCtrl.Eject);
                }
                return BesErrorID.ErrorSuccess;
            }
            catch { }
            return BesErrorID.ErrorGeneric;
        }

        /// <summary>
        ///     現在のデバイスにあるメディア情報を取得.
        /// </summary>
        /// <param name="DVDDriveInformationMedia"></param>
        /// <returns></returns>
        public BesErrorID GetMediaInformation(out Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnMediaInformation information)
        {
            this.ThrowDisposeExcept();

            information = new DVDBurnMediaInformation();
            try
            {
                if (DeviceAD != null)
                {
                    ulong mediacurrentState = DeviceAD.MediaCurrentState;

                    if ((mediacurrentState & (Sonic.ManagedStorage.Device.MediaIsErasable)) != 0)
                    {
                        information.isErasable = true;
                        information.isWritable = true;
                    }
                    if ((mediacurrentState & Sonic.ManagedStorage.Device.MediaIsBlank) != 0)
                    {
                        information.isBlank = true;
                    }
                    if ((mediacurrentState & Sonic.ManagedStorage.Device.MediaIsRewritable) != 0)
                    {
                        information.isWritable = true;
                    }
                    if ((mediacurrentState & Sonic.ManagedStorage.Device.MediaIsWritable) != 0)
                    {
                        information.isWritable = true;
                    }
                    information.type = GetStringFromMediaType(DeviceAD.MediaKind);
                    if (DeviceAD.MediaNumLayers > 1)
                    {
                        information.isDualLayer = true;
                    }
                }
                return BesErrorID.ErrorSuccess;
            }
            catch { }
            return BesErrorID.ErrorGeneric;
        }

        /// <summary>
        ///     現在のデバイスにあるメディアの状態を取得し、空き容量を算出する.
        /// </summary>
        /// <param name="DVDDriveInformationMedia"></param>
        /// <returns></returns>
        public BesErrorID GetMediaStatus(out Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnMediaState state, out ulong capacity)
        {
            this.ThrowDisposeExcept();

            capacity = 0;
            state = BES.Base.DVDBurnMediaState.Unknown;
            try
            {
                if (DeviceAD != null)
                {
                    capacity = DeviceAD.MediaFormatedCapacity * 2048;    //Blocksize:2048
                    Sonic.ManagedStorage.Device.State temp = DeviceAD.DeviceState;
                    if (temp == Sonic.ManagedStorage.Device.State.DeviceReady)
                    {
                        state = BES.Base.DVDBurnMediaState.Ready;
                    }
                    else if (temp == Sonic.ManagedStorage.Device.State.DeviceTestUnitNoMedia)
                    {
                        state = BES.Base.DVDBurnMediaState.NotPresent;
                    }
                    else if (temp == Sonic.ManagedStorage.Device.State.DeviceTestingReady)
                    {
                        state = BES.Base.DVDBurnMediaState.Unknown;
                    }
                    
                    if ((DeviceAD.MediaCurrentState & (Sonic.ManagedStorage.Device.MediaIsProtected)) != 0)
                    {
                        state = BES.Base.DVDBurnMediaState.WriteProtected;
                    }

                    return BesErrorID.ErrorSuccess;
                }
            }
            catch { }
            return BesErrorID.ErrorGeneric;
        }

        /// <summary>
        /// DVD作成
        /// </summary>
        /// <returns>result</returns>
        public BesErrorID StartConvertFromAvToDVD(DVDBurnInfo info, ManagerWorkingProgressHandler working)
        {
            foreach (DVDBurnMovieInfo bminfo in outputFiles)
            {
                bminfo.dvdWritedDiskNo = 0;
            }
            this.caller = new progressCaller();
            return this._StartConvertFromAvToDVD(info, working, outputFiles, false);
        }

        /// <summary>
        /// DVD作成(multi用)
        /// </summary>
        /// <returns>result</returns>
        public BesErrorID StartConvertFromAvToDVDMulti(DVDBurnInfo info, ManagerWorkingProgressHandler working)
        {
            BesErrorID result = BesErrorID.ErrorSuccess;
            int indexCounter;
            int diskCounter;

            foreach (DVDBurnMovieInfo bminfo in outputFiles)
            {
                bminfo.dvdWritedDiskNo = 0;
            }
            this.caller = new progressCaller();
            caller.SetProgressHandler(working);
            indexCounter = 0;
            diskCounter = 0;
            bool needNextDisc = false;

            while (true)
            {
                BES.Base.DVDBurnMediaState mediaState;
                ulong            mediaStateCapacity;
                result = this.GetMediaStatus(out mediaState, out mediaStateCapacity);
                if (result != BesErrorID.ErrorSuccess)
                {
                    OutputProcLogging(string.Format("GetMediaStatus={0}", result));
                    return result;
                }

                System.Exception    exErr = null ;
                if (needNextDisc || mediaState != BES.Base.DVDBurnMediaState.Ready)
                {
                    LockMedia(false);

                    int counter = 0;
                    while (DeviceAD.DeviceTrayStatus == (Sonic.ManagedStorage.Device.TrayStatusClosed))
                    {
                        EjectMedia();
                        counter++;
                        if (counter > 10 || DeviceAD.DeviceState != (Sonic.ManagedStorage.Device.State.DeviceReady))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }

                    if (this.caller.CheckNextDisk() == false)
                    {
                        result = BesErrorID.ErrorSuccessCancel;
                        return result;
                    }
                    needNextDisc = false;
                    LockMedia(true);
                    counter = 0;
                    while (DeviceAD.DeviceState == (Sonic.ManagedStorage.Device.State.DeviceTestingReady))
                    {
                        counter++;
                        if (counter > 10)
                        {
                            //予定通りのサイズにならないが、ディスクを入替えて再度バーニング
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                else
                {
                    if (mediaStateCapacity < dvdLimitFreeSpaceMk25)
                    {
                        OutputProcLogging(string.Format("DVD free size = {0}.", mediaStateCapacity));
                        return BesErrorID.ErrorGenericBusy;
                    }
                    ulong useCapacity = mediaStateCapacity - dvdISOBuffer;
                    OutputProcLogging(string.Format("DVD Can use size = {0}.", useCapacity));
                    ulong totalCapacity = 0;
                    List<DVDBurnMovieInfo> tempInfoList = new List<DVDBurnMovieInfo>();
                    int counter = 0;

                    AuthorScript.SD.Project calcProject = null;
                    try
                    {
                        calcProject = calcWriteSizeInit(info.isAspect16x9);

                        for (int index = indexCounter; index < outputFiles.Count; index++)
                        {
                        counter++;
                        if (counter > dvdWriteFileMax)
                        {
                            break;
                        }
                            tempInfoList.Add(outputFiles[index]);
                            ulong writeSize = calcWriteSize(info.isAspect16x9, calcProject, outputFiles[index]);

                            if (writeSize > useCapacity)
                            {
                            tempInfoList.RemoveAt(tempInfoList.Count - 1);
                            break;
                            }
                            totalCapacity = writeSize;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        OutputProcLogging(ex.Message);
                        BesOutputLog.OutputError(ex.Message);
                        exErr = ex ;
                    }
                    finally
                    {
                        calcWriteSizeTerm(calcProject);
                        calcProject = null;
                    }

                    if( exErr != null )
                    {
                        if (caller.UserCancel == true)
                        {
                            return BesErrorID.ErrorUser;
                        }
                        else
                        {
                            return exErr.Message.Contains(ERROR_PARSE_AC3) ? BesErrorID.ErrorWorkerMultiplexingParse : BesErrorID.ErrorWorkerMultiplexing;
                        }
                    }

                    if (tempInfoList.Count == 0)
                    {
                        return BesErrorID.ErrorGeneric;
                    }

                    OutputProcLogging(string.Format("DVD[{0}] writting size={1}", diskCounter + 1, totalCapacity));
                    result = this._StartConvertFromAvToDVD(info, working, tempInfoList, true);
                    if (result != BesErrorID.ErrorSuccess)
                    {
                        return result;
                    }

                    indexCounter += tempInfoList.Count;
                    diskCounter++;
                    needNextDisc = true;
                    foreach (DVDBurnMovieInfo bminfo in tempInfoList)
                    {
                        bminfo.dvdWritedDiskNo = diskCounter;
                        OutputProcLogging(string.Format("Write to DVD[ {0} ] : {1}", diskCounter,bminfo.srcPath));
                    }
                    
                    if (indexCounter >= outputFiles.Count)
                    {
                        break;
                    }
                }
            }
            return (result);
        }
        
        private AuthorScript.SD.Project calcWriteSizeInit(bool isAspect16x9)
        {
            GC.Collect();               // プロジェクト書庫ファイルの使用権がまだ解放されていないことがあるため

            isActive = true;
            // プロジェクト生成
            AuthorScript.SD.AuthorScriptSD.Initialize(applicationName);

            string projectPath = System.IO.Path.Combine(TempManager.GetTempPath(), applicationName);
            if (false == System.IO.Directory.Exists(projectPath))
            {
                System.IO.Directory.CreateDirectory(projectPath);
            }
            AuthorScript.SD.Project project = AuthorScript.SD.AuthorScriptSD.CreateProject(projectPath, AuthorScript.SD.Project.Type.Video, AuthorScript.SD.Project.TV.NTSC);
            if (isAspect16x9)
            {//Wide
                project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Wide, AuthorScript.SD.Menu.DisplayMode.Wide);
            }
            else
            {//Normal
                project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Standard, AuthorScript.SD.Menu.DisplayMode.Standard);
            }
            return (project);
        }
        private void calcWriteSizeTerm(AuthorScript.SD.Project project)
        {
            isActive = false;
            try
            {
                if (project != null)
                {
                    project.CleanUp();
                }
            }
            catch { }
            try
            {
                if (project != null)
                {
                    project.Close(false);
                }
            }
            catch { }
            project = null;

            try
            {
                AuthorScript.SD.AuthorScriptSD.Quit();
            }
            catch { }

        }
        private ulong calcWriteSize(bool isAspect16x9, AuthorScript.SD.Project project, DVDBurnMovieInfo movieInfo)
        {
            AuthorScript.SD.Movie movie = project.CreateMovie();

            foreach (AuthorScript.SD.Stream stream in project.ImportMedia(movieInfo.srcPath).Streams)
            {
                Segment streamSegment;
                switch (stream.StreamType)
                {
                    case AuthorScript.SD.Stream.Type.Audio:
                        if( (movieInfo.selAudio & SelectAudio.ChannelNULL) != SelectAudio.ChannelNULL )
                        {
                            Track    atrack = movie.CreateTrack(AuthorScript.SD.Track.Type.Audio);
                            streamSegment = stream.GetStreamSegment(new AuthorScript.SD.Seconds(0d), stream.Duration);
                            atrack.AppendSegment(streamSegment);
                        }
                        break;

                    case AuthorScript.SD.Stream.Type.Video:
                        streamSegment = stream.GetStreamSegment(new AuthorScript.SD.Seconds(0d), stream.Duration);
                        if (isAspect16x9)
                        {
                            stream.Video.VideoBitrate = 6000000;
                        }
                        else
                        {
                            stream.Video.VideoBitrate = 4200000;
                        }
                        movie.VideoTrack.AppendSegment(streamSegment);
                        break;

                    default:
                        break;
                }
            }
            return (project.EstimatedSize);
        }
        
        private void OutputProcLogging(string param)
        {
            // ログ出力
            FESDK.GetLogging().OutputProcLogging(param);
        }

        /// <summary>
        /// DVD作成
        /// </summary>
        /// <returns>result</returns>
        private BesErrorID _StartConvertFromAvToDVD(DVDBurnInfo info, ManagerWorkingProgressHandler working, List<DVDBurnMovieInfo> writeFileList, bool isMultiWriteMode )
        {
            this.deviceError = null;

            this.ThrowDisposeExcept();

            if (writeFileList == null)
            {
                return BesErrorID.ErrorGeneric;
            }
            if (this.initializeAuthorScript == false)
            {
                return BesErrorID.ErrorGeneric;
            }

            AuthorScript.SD.Project _project = null;
            if (caller == null)
            {
                caller = new progressCaller();
            }
            alert = new aleratCaller();
            string isoPath = null;
            try
            {
                this.isActive = true;

                if (isMultiWriteMode == true)
                {
                    caller.SetDVDMultiBurnProgressInfo(writeFileList);                 //全リスト内項目から、処理対象の出力リスト番号(バックアップリストのindexに対応)を取得
                    caller.DispDVDMultiBurnProgressStatus(1 /* "BurnWaitDisc" */ );    //処理対象の送りリスト番号に対し、ディスク待ちの状態を通知する
                }

                // プロジェクト生成
                AuthorScript.SD.AuthorScriptSD.Initialize(applicationName);
                AuthorScript.SD.AuthorScriptSD.Handler = alert;
                try
                {
                    String langWord = "English";
                    if (errorLanguageID == 1)
                    {
                        langWord = "Japanese";
                    }

                    for (int i = 0; i < AuthorScript.SD.AuthorScriptSD.ErrorLanguages.Count; i++)
                    {
                        if (AuthorScript.SD.AuthorScriptSD.ErrorLanguages[i].Name.CompareTo(langWord) == 0)
                        {
                            AuthorScript.SD.AuthorScriptSD.SetErrorLanguage(i);
                            break;
                        }
                    }

                    if (!String.IsNullOrEmpty(LogFilePath))
                    {
                        AuthorScript.SD.AuthorScriptSD.SetLogFile(LogFilePath);
                    }
                    else
                    {
                        try
                        {
                            string errWorkFile = System.IO.Path.Combine(TempManager.GetTempPath(), applicationName + "_File.log");
                            if (System.IO.File.Exists(errWorkFile))
                            {
                                AuthorScript.SD.AuthorScriptSD.SetLogFile(errWorkFile);
                            }
                        }
                        catch { }
                    }
                }
                catch { }
                
                caller.SetProgressHandler(working);
                alert.SetProgressHandler(working);

                string projectPath = System.IO.Path.Combine(TempManager.GetTempPath(), applicationName);
                if (false == System.IO.Directory.Exists(projectPath))
                {
                    System.IO.Directory.CreateDirectory(projectPath);
                }
                _project = AuthorScript.SD.AuthorScriptSD.CreateProject(projectPath, AuthorScript.SD.Project.Type.Video, AuthorScript.SD.Project.TV.NTSC);
                _project.SetProgressHandler(caller);

                if (info.isAspect16x9)
                {//Wide
                    _project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Wide, AuthorScript.SD.Menu.DisplayMode.Wide);
                }
                else
                {//Normal
                    _project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Standard, AuthorScript.SD.Menu.DisplayMode.Standard);
                }

                AuthorScript.SD.Program prePra = null;
                foreach (DVDBurnMovieInfo movieInfo in writeFileList)
                {
                    if (string.IsNullOrEmpty(movieInfo.srcPath) == false)
                    {
                        if (movieInfo.isBwcMk3)
                        {
                            if (movieInfo.isAspect16x9)
                            {//Wide
                                _project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Wide, AuthorScript.SD.Menu.DisplayMode.Wide);
                            }
                            else
                            {//Standard
                                _project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Standard, AuthorScript.SD.Menu.DisplayMode.Standard);
                            }
                        }
                        else
                        {
                            if (info.isAspect16x9)
                            {//Wide
                                _project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Wide, AuthorScript.SD.Menu.DisplayMode.Wide);
                            }
                            else
                            {//Normal
                                _project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Standard, AuthorScript.SD.Menu.DisplayMode.Standard);
                            }
                        }

                        AuthorScript.SD.Movie movie = _project.CreateMovie();

                        foreach (AuthorScript.SD.Stream stream in _project.ImportMedia(movieInfo.srcPath).Streams)
                        {
                            if (stream.StreamType == AuthorScript.SD.Stream.Type.Video)
                            {
                                Segment streamSegment = stream.GetStreamSegment(new AuthorScript.SD.Seconds(0d), stream.Duration);
                                if (info.isAspect16x9)
                                {
                                    stream.Video.VideoBitrate = 6000000;
                                }
                                else
                                {
                                    stream.Video.VideoBitrate = 4200000;
                                }
                                movie.VideoTrack.AppendSegment(streamSegment);
                            }
                            else if (stream.StreamType == AuthorScript.SD.Stream.Type.Audio && (movieInfo.selAudio & SelectAudio.ChannelNULL) != SelectAudio.ChannelNULL)
                            {
                                Track atrack = movie.CreateTrack(AuthorScript.SD.Track.Type.Audio);
                                Segment streamSegment = stream.GetStreamSegment(new AuthorScript.SD.Seconds(0d), stream.Duration);
                                atrack.AppendSegment(streamSegment);
                            }
                        }
                        if (prePra == null)
                        {
                            _project.FirstPlay = movie;
                        }
                        else
                        {
                            prePra.PostLink = movie;
                        }
                        prePra = movie;
                    }
                }
                DateTime now = DateTime.Now;
                string dVDTitle = now.ToString("yyyyMMddHHmmss");
                
                if (string.IsNullOrEmpty(dVDTitle))
                {
                    dVDTitle = "ICVDVD";
                }
                _project.Audio.AudioFormat = AuthorScript.SD.Audio.Format.AC3;
                _project.Audio.Channels = 2;
                _project.Audio.Ac3.AudioBitrate = AuthorScript.SD.Audio.AC3.Bitrate.Bitrate_128Kbps;
                isoPath = System.IO.Path.Combine(projectPath, dVDTitle);
                _project.BuildToFile(isoPath, dVDTitle);
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputError(ex.Message);
                if (caller.UserCancel == true)
                {
                    this.isActive = false;
                    return BesErrorID.ErrorUser;
                }

                ManagerDVDProgressArgs pa = new ManagerDVDProgressArgs();
                pa.Type = ManagerProgressArgs.ProgressType.Working;
                pa.ProgressString = ex.Message;
                pa.Count = -1;
                pa.Step = -1;
                pa.Warning = false;
                working(this, pa);


                this.isActive = false;
                return ex.Message.Contains(ERROR_PARSE_AC3) ? BesErrorID.ErrorWorkerMultiplexingParse : BesErrorID.ErrorWorkerMultiplexing;
            }
            finally
            {
                try
                {
                    _project.CleanUp();
                }
                catch { }
                try
                {
                    _project.Close(false);
                }
                catch { }
                _project = null;
                try
                {
                    AuthorScript.SD.AuthorScriptSD.Quit();
                }
                catch { }
            }
            try
            {
                if (alert != null && alert.IsError == true)
                {
                    //キャンセルしたビットを立てて返す
                    return BesErrorID.ErrorSuccessCancel;
                }
                BesErrorID result = ISO_Burning( info, isoPath,caller, isMultiWriteMode);
                
                if( isMultiWriteMode  &&  result == BesErrorID.ErrorSuccess )
                {
                    caller.DispDVDMultiBurnProgressStatus(4 /* "BurnAddBackupList" */ );
                }
                return( result );
            }
            finally
            {
                this.isActive = false;
            }
        }
        private BesErrorID ISO_Burning( DVDBurnInfo info, string isoPath, progressCaller caller,bool isMultiWriteMode)
        {
            //AuthorScriptのファイル削除が行われていない可能性があるため、3秒待つ
            System.Threading.Thread.Sleep(3000);

            if (caller.CheckBurnig() == false)
            {
                //キャンセルしたビットを立てて返す
                return BesErrorID.ErrorSuccessCancel;
            }

            // ディスクに書き込む処理
            if (isMultiWriteMode == true)
            {
                caller.DispDVDMultiBurnProgressStatus(2 /* "BurnWriting" */ );
            }

            int status = 0;

            Sonic.ManagedStorage.Device.Callback deviceCallBack =
                new Sonic.ManagedStorage.Device.Callback(caller.DeviceCallback);
            Sonic.ManagedStorage.Device oDev = new Sonic.ManagedStorage.Device();
            bool verifyCancelFlag = false;
            bool isSpeedChange = false;
            int curSpeed = 0;
            int lastSpeed = 0;
            try
            {
                oDev.Open(0, isoPath);
                caller.ManualStep = 9; // [BD][DVD][MPEG2][SD]書き込み中
                caller.UseBurnMessage = !isMultiWriteMode;  
                 
                BES.Base.DVDBurnMediaType mediaType = GetStringFromMediaType(DeviceAD.MediaKind);
                if (mediaType == BES.Base.DVDBurnMediaType.DVDPlusRW ||
                    mediaType == BES.Base.DVDBurnMediaType.DVDDashRW)
                {
                    //消去 デバイスにあるメディア情報を取得から引用
                    status = DeviceAD.EraseMedia(Sonic.ManagedStorage.Device.EraseType.Normal,
                        deviceCallBack, IntPtr.Zero);
                    if (status != Sonic.ManagedStorage.StorageError.None)
                    {
                        Sonic.ManagedStorage.Device.Error errorInfo = new Sonic.ManagedStorage.Device.Error();
                        int senseResult = DeviceAD.GetErrorSense(0, out errorInfo);
                        if( errorInfo.valid != 0 )
                        {
                            deviceError = new byte[4]{errorInfo.cmd, errorInfo.key, errorInfo.code, errorInfo.qual };
                            BECDVDOutputLog.OutputError(string.Format("Sense Error E: cmd = 0x{0:x2}, key = 0x{1:x2}, code = 0x{2:x2}, qual = 0x{3:x2}, senseRC = {4}", errorInfo.cmd, errorInfo.key, errorInfo.code, errorInfo.qual, senseResult));
                        }
                        return BesErrorID.ErrorOutput;
                    }
                    try
                    {
                        string excResult;
                        DeviceAD.ExclusiveAccess(
                            Sonic.ManagedStorage.Device.ExclusiveAccessType.SharedAccess,
                            this.applicationName, out excResult);
                        mediaLockFlag = false;
                        LockMedia(true);
                    }
                    catch { }
                }
                caller.ManualStep = 10;
                
                uint copyFlag = Sonic.ManagedStorage.Device.CopyFlagsWrite;
                Sonic.ManagedStorage.Device[] deviceArray = new Sonic.ManagedStorage.Device[1];
                deviceArray[0] = DeviceAD;
                OutputProcLogging("Burn Start. ISO=" + isoPath);

                // ディスクに書き込む
                status = oDev.Copy(Sonic.ManagedStorage.Device.FormatTypeOpticalDetect,
                    copyFlag, 0, (uint)deviceArray.GetLength(0), deviceArray, deviceCallBack,
                     IntPtr.Zero);
                if (status != Sonic.ManagedStorage.StorageError.None)
                {
                    OutputProcLogging("Burn End(Error). ISO=" + isoPath);
                    Sonic.ManagedStorage.Device.Error errorInfo = new Sonic.ManagedStorage.Device.Error();
                    int senseResult = DeviceAD.GetErrorSense(0, out errorInfo);
                    if( errorInfo.valid != 0 )
                    {
                        deviceError = new byte[4] { errorInfo.cmd, errorInfo.key, errorInfo.code, errorInfo.qual };
                        BECDVDOutputLog.OutputError(string.Format("Sense Error: cmd = 0x{0:x2}, key = 0x{1:x2}, code = 0x{2:x2}, qual = 0x{3:x2}, senseRC = {4}", errorInfo.cmd, errorInfo.key, errorInfo.code, errorInfo.qual, senseResult));
                    }
                    return BesErrorID.ErrorOutput;
                }

                OutputProcLogging("Burn End(Success). ISO=" + isoPath);

                if (info.checkVerifyAfterBurn == false)
                {
                    OutputProcLogging("Don't verify. ISO=" + isoPath);
                    return BesErrorID.ErrorSuccess;
                }

                caller.ManualStep = 11;
                
                while (true)
                {
                    int counter = 0;
                    if (caller.ManualStep > 11)
                    {                        
                        LockMedia(false);
                        while (DeviceAD.DeviceTrayStatus == (Sonic.ManagedStorage.Device.TrayStatusClosed))
                        {
                            EjectMedia();
                            counter++;
                            if (counter > 100 || DeviceAD.DeviceState == (Sonic.ManagedStorage.Device.State.DeviceTestUnitNoMedia))
                            {
                                break;
                            }
                            System.Threading.Thread.Sleep(300);
                        }
                        if (caller.CheckVerify(!isMultiWriteMode) == false)
                        {
                            verifyCancelFlag = true;
                             return BesErrorID.ErrorSuccessNoNeed;
                        }
                        System.Threading.Thread.Sleep(1000);

                        LockMedia(true);
                    }
                    else
                    {
                        caller.CheckVerify(!isMultiWriteMode);
                    }
                    
                    if (DeviceAD.DeviceState != (Sonic.ManagedStorage.Device.State.DeviceTestUnitNoMedia))
                    {

                        while (DeviceAD.DeviceState == (Sonic.ManagedStorage.Device.State.DeviceTestingReady))
                        {
                            counter++;
                            if (counter > 100)
                            {
                                 break;
                            }
                            System.Threading.Thread.Sleep(300);
                        }

                        // ディスク検証を行う
                        copyFlag = Sonic.ManagedStorage.Device.CopyFlagsCompare;
                        OutputProcLogging("Verify Start. ISO=" + isoPath);
                        if (isMultiWriteMode == true)
                        {
                            caller.DispDVDMultiBurnProgressStatus(3 /* "BurnVerifying" */ );
                        }
                        status = Sonic.ManagedStorage.StorageError.DeviceError;

                        if (DeviceAD.SetMediaObjectProperty(Sonic.ManagedStorage.Device.MediaProp_Type.CurReadSpeed, Sonic.ManagedStorage.Device.SpeedMax) != Sonic.ManagedStorage.StorageError.None)
                        {
                            throw new Exception("Cannot set the Speed of Read.");
                        }

                        isSpeedChange = false;
                        curSpeed = (int)(UInt32)DeviceAD.GetMediaObjectProperty(Sonic.ManagedStorage.Device.MediaProp_Type.CurReadSpeed, 0);
                        while (curSpeed > (long)Sonic.ManagedStorage.Device.SpeedMin)
                        {
                            OutputProcLogging(string.Format("Verifying at {0}X Speed(x100).", curSpeed));
                            status = oDev.Copy(Sonic.ManagedStorage.Device.FormatTypeOpticalDetect, copyFlag, 0, (uint)deviceArray.GetLength(0), 
                                deviceArray, deviceCallBack, IntPtr.Zero);

                            if (status == Sonic.ManagedStorage.StorageError.None)
                            {
                                break;
                            }
                            else
                            {
                                OutputProcLogging("Verify NG." );
                                isSpeedChange = true;
                                    lastSpeed = 0;
                                    while (lastSpeed != curSpeed && curSpeed > (long)Sonic.ManagedStorage.Device.SpeedMin)
                                    {
                                        curSpeed -= (200);
                                        if (DeviceAD.SetMediaObjectProperty(Sonic.ManagedStorage.Device.MediaProp_Type.CurReadSpeed, (UInt32)curSpeed)
                                            != Sonic.ManagedStorage.StorageError.None)
                                        {
                                            throw new Exception("Cannot set the Speed of Read.");
                                        }
                                        lastSpeed = (int)(UInt32)DeviceAD.GetMediaObjectProperty(Sonic.ManagedStorage.Device.MediaProp_Type.CurReadSpeed, 0);
                                    }
                                
                            }
                        }
                        if (status == Sonic.ManagedStorage.StorageError.None)
                        {
                            OutputProcLogging("Verify End(Success). ISO=" + isoPath);
                            break;
                        }
                    }
                    if (DeviceAD.DeviceState == (Sonic.ManagedStorage.Device.State.DeviceReady))
                    {
                        caller.ManualStep = 12;
                        OutputProcLogging("Verify End(Error Step=12). ISO=" + isoPath);
                    }
                    else
                    {
                        caller.ManualStep = 13;
                        OutputProcLogging("Verify End(Error Step=13). ISO=" + isoPath);
                    }	
                }
                //verify成功
                return BesErrorID.ErrorSuccess;
            }
            catch { }
            finally
            {
                try
                {
                    oDev.Close();
                    oDev.Dispose();
                    oDev = null;
                    if (isSpeedChange == true)
                    {
                        DeviceAD.SetMediaObjectProperty(Sonic.ManagedStorage.Device.MediaProp_Type.CurReadSpeed, Sonic.ManagedStorage.Device.SpeedMax);
                    }
                }
                catch { }
                try
                {
                    File.Delete(isoPath);
                }
                catch { }

                if (info.eject && verifyCancelFlag == false)
                {
                    LockMedia(false);
                    EjectMedia();
                }
            }
            return BesErrorID.ErrorOutput;
        }
        
		/// <summary>
        ///     出力対象ファイルのパスを指定.
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        public BesErrorID SetMovieList(List<DVDBurnMovieInfo> AVFiles)
        {
            outputFiles = AVFiles;
            this.ThrowDisposeExcept();
            return BesErrorID.ErrorSuccess;
        }

        public BesErrorID SetLogFile(string filePath)
        {
            this.ThrowDisposeExcept();
            LogFilePath = filePath;
            return BesErrorID.ErrorSuccess;
        }
        

        protected override bool Dispose(bool disposing)
        {

            if (this.initializeAuthorScript == true)
            {
                if (this.DeviceAD != null)
                {
                    try
                    {
                        this.DeviceAD.Dispose();
                    }
                    catch { }
                    this.DeviceAD = null;
                }
            }
            this.initializeAuthorScript = false;
            return true;
        }

        private BES.Base.DVDBurnMediaType GetStringFromMediaType(ulong val)
        {
            if (val == Sonic.ManagedStorage.Device.MediaIsDvdpr)
            {
                return BES.Base.DVDBurnMediaType.DVDPlusR;
            }
            if (val == Sonic.ManagedStorage.Device.MediaIsDvdprw)
            {
                return BES.Base.DVDBurnMediaType.DVDPlusRW;
            }
            if (val == Sonic.ManagedStorage.Device.MediaIsDvdr)
            {
                return BES.Base.DVDBurnMediaType.DVDDashR;
            }
            if (val == Sonic.ManagedStorage.Device.MediaIsDvdrw)
            {
                return BES.Base.DVDBurnMediaType.DVDDashRW;
            }
            if (val == Sonic.ManagedStorage.Device.MediaIsDvdpr9)
            {
                return BES.Base.DVDBurnMediaType.DVDPlusR;
            }
            if (val == Sonic.ManagedStorage.Device.MediaIsDvdr9)
            {
                return BES.Base.DVDBurnMediaType.DVDDashR;
            }
            return BES.Base.DVDBurnMediaType.Unknown;
        }
        
    }
}
