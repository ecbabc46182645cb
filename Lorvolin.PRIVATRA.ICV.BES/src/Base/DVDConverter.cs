//
//    BES : DLL of BurnEngine for FE : DVDConverter.cs
//
using AuthorScript.SD;
using Lorvolin.PRIVATRA.ICV.BES;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.LOG;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Sonic.ManagedStorage;
using Device = Sonic.ManagedStorage.Device;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    internal class DVDConverter : BesDisposable, IDVDConverter
    {
        /// <summary>
        /// Exception messages from the sizing step and the build step are searched for this text as
        /// a substring. A match returns ErrorWorkerMultiplexingParse instead of
        /// ErrorWorkerMultiplexing, so the text must match the authoring SDK's message exactly,
        /// including case.
        /// </summary>
        private const string ERROR_PARSE_AC3 = "error parsing ac3 audio stream";

        /// <summary>
        /// Set by Initialize. It is used as the owner name for exclusive drive access, as the name
        /// given to the authoring SDK, as the temp subfolder name and as the log file prefix.
        /// EnumDeviceInfoList refuses to run while it is null or empty.
        /// </summary>
        private string applicationName;
        /// <summary>
        /// Doubles as a busy guard. It is true while EnumDeviceInfoList runs and while a device is
        /// open through DeviceOpen. DeviceOpen returns busy while it is set, DeviceClose needs it
        /// set, and _startConvertFromAvToDVD refuses to build without it.
        /// </summary>
        private bool initializeAuthorScript;
        /// <summary>
        /// True while enumeration, sizing or a build is running. EnumDeviceInfoList returns
        /// ErrorGenericBusy while it is set.
        /// </summary>
        private bool isActive;
        /// <summary>
        /// Set by EnumDeviceCancel and read once per device during enumeration. Enumeration clears
        /// it both when it starts and when it ends.
        /// </summary>
        private bool cancelUpdate;
        /// <summary>
        /// Records that DeviceOpen asked for exclusive access, so DeviceClose knows to send a
        /// Release first. DeviceClose clears it before that call.
        /// </summary>
        private bool exclusiveAccess;
        private int progressRate;
        /// <summary>
        /// Both convert entry points replace this with a new instance, so its UserCancel flag and
        /// ManualStep start fresh for each run. _startConvertFromAvToDVD creates one only when it
        /// is still null.
        /// </summary>
        private progressCaller caller; // OnProgress callback
        /// <summary>
        /// Holds the list given to SetMovieList by reference. Both convert entry points iterate it,
        /// so SetMovieList must be called before either of them. dvdWritedDiskNo is written back
        /// into these same objects.
        /// </summary>
        private List<DVDBurnMovieInfo> outputFiles;
        /// <summary>
        /// A value of 1 makes the build ask the SDK for Japanese error messages. Any other value
        /// asks for English.
        /// </summary>
        private int errorLanguageID;


        /// <summary>32KB*9600=314572800(300MB)</summary>
        public const long dvdLimitFreeSpaceMk25 = 314572800;
        public const long dvdDiskSize = 4706074624;


        /// <summary>
        /// Caps the number of files placed on one disc in multi-disc mode. The 100th remaining file
        /// is not added and starts the next disc instead.
        /// </summary>
        private const int dvdWriteFileMax = 99;
        /// <summary>
        /// Reserve subtracted from the disc's free capacity before files are sized. 52428800 is 50
        /// × 1024 × 1024 bytes.
        /// </summary>
        private const int dvdISOBuffer = 52428800;


        /// <summary>
        /// Created by Initialize and disposed by Uninitialize. Calling Initialize again disposes
        /// the earlier instance first.
        /// </summary>
        Sonic.ManagedStorage.SDKProperties sdk;
        /// <summary>
        /// The drive opened by DeviceOpen, and the target of every tray, media, erase, burn and
        /// verify call. It is null when no device is open. GetMediaInformation, LockMedia and
        /// EjectMedia check it for null. GetDeviceStatus does not, so it ends in its catch and
        /// returns ErrorGeneric.
        /// </summary>
        Sonic.ManagedStorage.Device DeviceAD;
        /// <summary>
        /// Replaced for each build, so IsError reflects alerts from the current build only. It is
        /// read after the build to decide whether to burn.
        /// </summary>
        aleratCaller alert;
        /// <summary>
        /// The last tray state that LockMedia applied, where true means closed. DeviceOpen resets
        /// it to false, so the first LockMedia(true) after opening always sends the close command.
        /// </summary>
        private bool mediaLockFlag;

        #region PublicMethod
        /// <summary>
        /// Lets callers see whether enumeration, sizing or a build is in progress.
        /// </summary>
        public bool IsActive
        {
            get { return isActive; }
        }
        /// <summary>
        /// Holds the four sense bytes from a failed erase or copy, in the order cmd, key, code,
        /// qual. Initialize and the start of each build set it back to null, so null means no sense
        /// data was captured for the current run.
        /// </summary>
        public byte[] deviceError { get; set; }
        /// <summary>
        /// Creates a new SDKProperties and turns on error logging. Errors during that setup are
        /// swallowed, so this returns ErrorSuccess on every path that does not throw from
        /// ThrowDisposeExcept.
        /// </summary>
        public BesErrorID Initialize(string name)
        {
            ThrowDisposeExcept();

            deviceError = null;
            applicationName = name;

            // If the old instance throws while being disposed, the field is still overwritten by
            // the new instance a few lines below.
            if (sdk != null)
            {
                try
                {
                    sdk.Dispose();
                    sdk = null;
                }
                catch
                {
                }
            }
            sdk = new Sonic.ManagedStorage.SDKProperties();
            try
            {
                // The driver selection and the logging setup share one try. If selecting the
                // driver throws, the three logging settings are skipped.
                sdk.Driver = Sonic.ManagedStorage.SDKProperties.Driver_Pxhelp;
                ICVLogging.EnableErrLog = true;
                ICVLogging.FileErrLog = true;
                // Error logs are rooted in the folder that holds the running executable.
                ICVLogging.RootPath = Path.GetDirectoryName(Application.ExecutablePath);
            }
            catch
            {
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Set through SetLogFile. When it is empty, the build uses a log file in the temp folder,
        /// and only if that file already exists.
        /// </summary>
        private string LogFilePath = "";
        /// <summary>
        /// If Initialize was never called, or this already ran, sdk is null. The Dispose call then
        /// throws NullReferenceException into the catch, and the method returns ErrorSuccessNoNeed
        /// instead of ErrorSuccess.
        /// </summary>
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
        /// The value is only stored here. It is read when the next build selects the SDK error
        /// language.
        /// </summary>
        public BesErrorID SetErrorLanguage(int i)
        {
            errorLanguageID = i;
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Probes each device id in turn and lists the optical drives. The working handler gets a
        /// progress report before each id, and it can cancel by changing the report's Type. The out
        /// list is always non-null. On cancel or error it keeps the drives found up to that point.
        /// </summary>
        public BesErrorID EnumDeviceInfoList(out List<DVDBurnDeviceInformation> list, ManagerWorkingProgressHandler working)
        {
            ThrowDisposeExcept();
            list = new List<DVDBurnDeviceInformation>();

            // The guards run in order: busy, no application name, already initializing, device
            // open. Each one returns before any state is changed, so a refused call leaves every
            // flag as it was.
            if (isActive)
                return BesErrorID.ErrorGenericBusy;

            if (string.IsNullOrEmpty(applicationName))
                return BesErrorID.ErrorPathNoExists;

            if (initializeAuthorScript == true)
                return BesErrorID.ErrorGenericBusy;

            // Listing is refused while a device is open, because it opens every drive in turn.
            if (DeviceAD != null)
                return BesErrorID.ErrorGenericBusy;

            // A separate Device is used for probing. It is opened and closed for each id and
            // disposed in the finally block, so DeviceAD is never touched here.
            Sonic.ManagedStorage.Device localAD = new Sonic.ManagedStorage.Device();

            try
            {
                initializeAuthorScript = true;
                cancelUpdate = false;
                isActive = true;

                // ScanAll counts every kind of device, so non-optical ids are opened and then
                // skipped by the DeviceType check.
                uint selType = Sonic.ManagedStorage.Device.ScanAll;

                uint maxDevice = localAD.get_DeviceCount(selType);
                // The loop runs one step past the last device so that a final 100% progress report
                // is sent before the break. maxDevice of 0 would divide by zero, and the exception
                // is then swallowed, returning success with an empty list.
                for (uint id = 1; id <= maxDevice + 1; id++)
                {
                    ManagerProgressArgs progress = new ManagerProgressArgs();
                    // Integer division gives, for 4 devices, reports of 0, 25, 50 and 75 for ids 1
                    // to 4, and 100 for id 5, which then breaks.
                    progress.Progress = (int)(((id - 1) * 100) / maxDevice);
                    progress.Type = ManagerProgressArgs.ProgressType.Working;
                    working(this, progress);

                    if (id > maxDevice)
                    {
                        break;
                    }

                    // CANCEL CHECK
                    if (progress.Type != ManagerProgressArgs.ProgressType.Working)
                    {
                        return BesErrorID.ErrorGenericCancel;
                    }
                    if (cancelUpdate == true)
                    {
                        return BesErrorID.ErrorGenericCancel;
                    }
                    //
                    localAD.Open(id, "");
                    try
                    {
                        // Only devices that report the optical type are added. The speed list is
                        // left empty.
                        if (localAD.DeviceType == Sonic.ManagedStorage.Device.IsOptical)
                        {
                            DVDBurnDeviceInformation info = new DVDBurnDeviceInformation();
                            info.speed = new List<int>();
                            // ID is the 1-based id that Open took in this loop, which is the same
                            // kind of value DeviceOpen passes to Open.
                            info.ID = (int)id;
                            info.name = localAD.DeviceDrivePath;
                            info.product = localAD.DeviceProduct;
                            info.vender = localAD.DeviceVendor;
                            info.version = localAD.DeviceVersion;

                            list.Add(info);
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        try
                        {
                            // Close has its own try, so a failing close does not stop the loop
                            // from moving to the next id.
                            localAD.Close();
                        }
                        catch { }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                localAD.Dispose();
                localAD = null;

                // These resets are in finally, so a cancel, an exception or a normal end all leave
                // the converter idle again.
                initializeAuthorScript = false;
                cancelUpdate = false;
                isActive = false;
            }

            // Exceptions swallowed by the outer catch also reach here, so they return success with
            // whatever list had been filled.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Only sets the flag, which the enumeration loop reads before probing its next id.
        /// Enumeration clears the flag when it starts, so a cancel sent before enumeration begins
        /// has no effect.
        /// </summary>
        public BesErrorID EnumDeviceCancel()
        {
            ThrowDisposeExcept();
            cancelUpdate = true;
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// Opens the drive with the given id, waits for it to leave the busy state, requires it to
        /// be ready, then takes exclusive write access. Only that last step succeeding returns
        /// ErrorSuccess, and every other outcome returns ErrorGenericBusy. After a failure past the
        /// first guard, initializeAuthorScript stays set and DeviceAD stays assigned, so
        /// DeviceClose is needed before DeviceOpen can succeed again.
        /// </summary>
        public BesErrorID DeviceOpen(int currentDeviceId)
        {
            ThrowDisposeExcept();

            try
            {
                if (initializeAuthorScript == true)
                    return BesErrorID.ErrorGenericBusy;

                initializeAuthorScript = true;

                // open
                DeviceAD = new Sonic.ManagedStorage.Device();
                // The storage calls report success as StorageError.None, not as an exception.
                if (DeviceAD.Open((uint)currentDeviceId, "") == Sonic.ManagedStorage.StorageError.None)
                {
                    int cnt = 0;
                    // Waits up to 100 polls of 300 ms (about 30 s) for the drive to leave the busy
                    // state.
                    while (DeviceAD.DeviceState == Sonic.ManagedStorage.Device.State.DriveBusy)
                    {
                        cnt++;
                        // Kept the same as the reference code, so it is processed this way.
                        if (cnt >= 100) // 参照コードの為、このように処理
                            throw new Exception("time out");

                        Thread.Sleep(300);
                    }

                    // check
                    if (DeviceAD.DeviceState != Sonic.ManagedStorage.Device.State.DriveReady)
                    {
                        throw new Exception("Device busy.");
                    }

                    // Allow Exclusive Access (Write or Media Removal)...
                    string diagnosticMsg;
                    // Access is requested under applicationName, and DeviceClose releases it under
                    // the same name. The diagnostic message is not used.
                    int rc = DeviceAD.ExclusiveAccess(Sonic.ManagedStorage.Device.ExclusiveAccessType.Access_Simple_Write, applicationName, out diagnosticMsg);
                    // The flag is set even when the request fails, so DeviceClose always attempts
                    // a release.
                    exclusiveAccess = true;

                    // Finish Media Load...
                    mediaLockFlag = false;
                    if (rc == Sonic.ManagedStorage.StorageError.None)
                    {
                        // Setup Read and Write Speeds...
                        DeviceAD.MediaCurWriteSpeed = Sonic.ManagedStorage.Device.SpeedMax;
                        DeviceAD.MediaCurReadSpeed = Sonic.ManagedStorage.Device.SpeedMax;

                        return BesErrorID.ErrorSuccess;
                    }
                }
            }
            catch
            {
            }

            return BesErrorID.ErrorGenericBusy;
        }
        /// <summary>
        /// Releases exclusive access, then closes and disposes the device. ErrorGenericCreate means
        /// no device was opened through DeviceOpen. The finally block clears DeviceAD and the flag
        /// even if release or close throws, and the method then still returns ErrorSuccess.
        /// </summary>
        public BesErrorID DeviceClose()
        {
            ThrowDisposeExcept();

            try
            {
                // initializeAuthorScript here marks an open device; it is set in DeviceOpen and
                // cleared only by close or dispose.
                if (initializeAuthorScript == false)
                    return BesErrorID.ErrorGenericCreate;

                if (DeviceAD == null)
                    return BesErrorID.ErrorSuccessNoNeed;

                string diagnosticMsg;
                // The flag is cleared before the Release call, so a throwing Release is not
                // retried by a later close.
                if (exclusiveAccess)
                {
                    exclusiveAccess = false;
                    DeviceAD.ExclusiveAccess(Sonic.ManagedStorage.Device.ExclusiveAccessType.Release, applicationName, out diagnosticMsg);
                }
                DeviceAD.Close();
                DeviceAD.Dispose();
            }
            catch
            {
            }
            finally
            {
                DeviceAD = null;
                initializeAuthorScript = false;
            }

            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// Maps the tray and drive state to a DVDBurnDeviceState. An unknown tray status only sets
        /// Unknown and does not return, so the drive state read next can replace it. Drive states
        /// other than ready, no media and busy leave the value from the tray check.
        /// </summary>
        public BesErrorID GetDeviceStatus(out DVDBurnDeviceState state)
        {
            ThrowDisposeExcept();

            state = DVDBurnDeviceState.Unknown;

            try
            {
                // An open tray returns an error code with state TrayOpen, and the drive state is
                // not read.
                if (Sonic.ManagedStorage.Device.TrayStatusOpen == DeviceAD.DeviceTrayStatus)
                {
                    state = DVDBurnDeviceState.TrayOpen;
                    return BesErrorID.ErrorGeneric;
                }
                else if (Sonic.ManagedStorage.Device.TrayStatusUnknown == DeviceAD.DeviceTrayStatus)
                {
                    state = DVDBurnDeviceState.Unknown;
                }

                // readyをbusyの判断に先に切り替え　10/22 MedV6PS-42144
                // U-BOXのDLL v2.2.73.0以降 Busy状態のときReady変数を返すため
                Sonic.ManagedStorage.Device.State drvState = DeviceAD.DeviceState;
                if (drvState == Sonic.ManagedStorage.Device.State.DriveReady)
                {
                    state = DVDBurnDeviceState.Ready;
                }
                else if (drvState == Sonic.ManagedStorage.Device.State.DriveNoMediaPresent)
                {
                    state = DVDBurnDeviceState.MediaNotPresent;
                }
                else if (drvState == Sonic.ManagedStorage.Device.State.DriveBusy)
                {
                    state = DVDBurnDeviceState.Busy;
                }

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
            }
            return BesErrorID.ErrorGeneric;
        }
        /// <summary>
        /// true closes the tray and false opens it. With no device open this does nothing and
        /// returns success. The flag is updated only after both tray commands succeed, so a
        /// throwing command leaves the old state and the next call tries again.
        /// </summary>
        public BesErrorID LockMedia(bool mediaLock)
        {
            ThrowDisposeExcept();

            try
            {
                // The tray command is sent only when the requested state differs from the last one
                // applied, so repeated calls are no-ops.
                if (DeviceAD != null && mediaLockFlag != mediaLock)
                {
                    DeviceAD.TrayControl(mediaLock ? Sonic.ManagedStorage.Device.TrayCtrl.Close : Sonic.ManagedStorage.Device.TrayCtrl.Open);
                    // Issued twice as a workaround for a bug.
                    DeviceAD.TrayControl(mediaLock ? Sonic.ManagedStorage.Device.TrayCtrl.Close : Sonic.ManagedStorage.Device.TrayCtrl.Open); // バグ対応で２回発行
                    mediaLockFlag = mediaLock;
                }

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
            }

            return BesErrorID.ErrorGeneric;
        }
        /// <summary>
        /// The tray is ejected whatever mediaLockFlag says, and the flag is not changed. A later
        /// LockMedia call still compares against the state it last applied itself.
        /// </summary>
        public BesErrorID EjectMedia()
        {
            ThrowDisposeExcept();

            try
            {
                if (DeviceAD != null)
                {
                    DeviceAD.TrayControl(Sonic.ManagedStorage.Device.TrayCtrl.TrayEject);
                }

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
            }

            return BesErrorID.ErrorGeneric;
        }
        /// <summary>
        /// The flags start from the defaults of a new DVDBurnMediaInformation. With no device open
        /// the method returns success with those defaults. isWritable becomes true when any of the
        /// erasable, rewritable or writable bits is present.
        /// </summary>
        public BesErrorID GetMediaInformation(out DVDBurnMediaInformation information)
        {
            ThrowDisposeExcept();

            information = new DVDBurnMediaInformation();
            try
            {
                if (DeviceAD != null)
                {
                    UInt64 state = DeviceAD.MediaCurrentState;
                    // Erasable media is also reported as writable.
                    if ((state & Sonic.ManagedStorage.Device.MediaIsErasable) != 0)
                    {
                        information.isErasable = true;
                        information.isWritable = true;
                    }

                    if ((state & Sonic.ManagedStorage.Device.MediaIsBlank) != 0)
                    {
                        information.isBlank = true;
                    }
                    if ((state & Sonic.ManagedStorage.Device.MediaIsRewritable) != 0)
                    {
                        information.isWritable = true;
                    }
                    if ((state & Sonic.ManagedStorage.Device.MediaIsWritable) != 0)
                    {
                        information.isWritable = true;
                    }
                    // The media kind is compared against a fixed set of values. Any other kind
                    // gives Unknown.
                    information.type = GetStringFromMediaType(DeviceAD.MediaKind);
                    // Layer count is the only source of isDualLayer, because the dual-layer +R and
                    // -R kinds map to the same types as single layer.
                    if (DeviceAD.MediaNumLayers > 1)
                    {
                        information.isDualLayer = true;
                    }
                }

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
            }

            return BesErrorID.ErrorGeneric;
        }
        /// <summary>
        /// Reports the drive's media state and the formatted capacity in bytes. Unlike
        /// GetMediaInformation, the success return is inside the device check, so with no device
        /// open this returns ErrorGeneric with capacity 0 and state Unknown.
        /// </summary>
        public BesErrorID GetMediaStatus(out DVDBurnMediaState state, out UInt64 capacity)
        {
            ThrowDisposeExcept();

            capacity = 0;
            state = DVDBurnMediaState.Unknown;

            try
            {
                if (DeviceAD != null)
                {
                    // The formatted capacity is given in 2048-byte sectors and converted to bytes
                    // here.
                    capacity = DeviceAD.MediaFormatedCapacity * 2048;

                    Sonic.ManagedStorage.Device.State drvState = DeviceAD.DeviceState;
                    if (drvState == Sonic.ManagedStorage.Device.State.DriveReady)
                    {
                        state = DVDBurnMediaState.Ready;
                    }
                    else if (drvState == Sonic.ManagedStorage.Device.State.DriveNoMediaPresent)
                    {
                        state = DVDBurnMediaState.NotPresent;
                    }
                    else if (drvState == Sonic.ManagedStorage.Device.State.DriveBusy)
                    {
                        // A busy drive is reported as Unknown, not as not-ready.
                        // StartConvertFromAvToDVDMulti treats any state other than Ready as a
                        // reason to ask for a disc.
                        state = DVDBurnMediaState.Unknown;
                    }
                    // Write protection overrides every drive state set above.
                    if ((DeviceAD.MediaCurrentState & Sonic.ManagedStorage.Device.MediaIsProtected) != 0)
                    {
                        state = DVDBurnMediaState.WriteProtected;
                    }

                    return BesErrorID.ErrorSuccess;
                }
            }
            catch
            {
            }

            return BesErrorID.ErrorGeneric;
        }

        /// <summary>
        /// Writes every file in outputFiles to one disc, with no size split and no per-disc status.
        /// The new progressCaller has no handler until _startConvertFromAvToDVD sets one from
        /// working.
        /// </summary>
        public BesErrorID StartConvertFromAvToDVD(DVDBurnInfo info, ManagerWorkingProgressHandler working)
        {
            foreach (DVDBurnMovieInfo move in outputFiles)
            {
                move.dvdWritedDiskNo = 0;
            }
            caller = new progressCaller();
            return _startConvertFromAvToDVD(info, working, outputFiles, false);

        }

        /// <summary>
        /// ・DVDの空き容量よりも追加された動画の総サイズが大きい場合、MAXチャプター数(99個)に達した場合、別のディスクにライティング
        /// </summary>
        public BesErrorID StartConvertFromAvToDVDMulti(DVDBurnInfo info, ManagerWorkingProgressHandler working)
        {
            // id holds the result of the last step and is what the method returns once every file
            // has been placed on a disc.
            BesErrorID id = BesErrorID.ErrorSuccess;

            //初期化
            foreach (DVDBurnMovieInfo move in outputFiles)
            {
                move.dvdWritedDiskNo = 0;
            }
            caller = new progressCaller();
            // The handler is set here, not only in the build, because CheckNextDisk can prompt the
            // user before the first build runs.
            caller.SetProgressHandler(working);
            

            // sendIndex is the index in outputFiles of the first file not yet written.
            // writedDiscCount counts finished discs and numbers them from 1. needNextDisc forces a
            // disc change after each successful write.
            int sendIndex = 0;
            int writedDiscCount = 0;
            bool needNextDisc = false;
            //指定された動画すべてを書き終わるまでdoループ
            do
            {
                //---------------------------
                // DVD残容量取得
                //---------------------------
                ulong capacity;
                DVDBurnMediaState state;
                // Any failure here ends the whole run, including the case where no device is open.
                id = GetMediaStatus(out state, out capacity);
                if (id != BesErrorID.ErrorSuccess)
                {
                    this.OutputProcLogging(string.Format("GetMediaStatus={0}", id));
                    return id;
                }

                // When the disc is not ready, or a disc has just been written, the tray is opened
                // and the user is asked for the next disc. The tray is then closed and the loop
                // re-reads the status, so a non-blank or missing disc never reaches the write step.
                if (needNextDisc || state != DVDBurnMediaState.Ready)
                {
                    // The tray is unlocked before ejecting. LockMedia sends the open command only
                    // when it last applied a close.
                    LockMedia(false);

                    //DVDコンバートの実施結果として以下のメディア状態ではライト不可
                    int count = 0;
                    while (DeviceAD.DeviceTrayStatus == Sonic.ManagedStorage.Device.TrayStatusClosed)
                    {
                        EjectMedia();
                        count++;

                        // Ejecting stops after about 10 tries, or once the drive is no longer
                        // ready, so the loop cannot spin forever on a stuck tray.
                        if (count > 10 || DeviceAD.DeviceState != Sonic.ManagedStorage.Device.State.DriveReady)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                    // The handler is asked for the next disc with IsNextDisk set. Changing Type
                    // cancels the remaining discs, and discs already written keep their
                    // dvdWritedDiskNo.
                    if (caller.CheckNextDisk() == false)
                    {
                        return BesErrorID.ErrorSuccessCancel;
                    }
                   
                    needNextDisc = false;
                    //ドライブのドアを閉める
                    LockMedia(true);

                    count = 0;
                    // Waits up to about 10 seconds for the newly closed drive to stop being busy,
                    // then rechecks from the top whatever the outcome.
                    while (DeviceAD.DeviceState == Sonic.ManagedStorage.Device.State.DriveBusy)
                    {
                        count++;
                        if (count > 10)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }

                    // Restarting the loop re-reads status and capacity. If the drive is still not
                    // Ready, the user is prompted again, so this repeats until a ready disc is
                    // inserted or the user cancels.
                    continue;
                }
                else if (capacity < dvdLimitFreeSpaceMk25)
                {
                    this.OutputProcLogging(string.Format("DVD free size = {0}.", capacity));
                    return BesErrorID.ErrorGenericBusy;
                }

                //---------------------------
                // DVDに実際加えられるサイズを取得。
                //---------------------------
                //DVD許容範囲を求める
                UInt64 dvdRangeToStartCut = capacity - dvdISOBuffer;
                this.OutputProcLogging(string.Format("DVD Can use size = {0}.", dvdRangeToStartCut));

                UInt64 totalUse = 0;
                List<DVDBurnMovieInfo> sendList = new List<DVDBurnMovieInfo>();
                int chapterCount = 0;
                AuthorScript.SD.Project project = null;
                try
                {
                    // A new sizing project is made for each disc, so its estimate covers only the
                    // files considered for this disc.
                    project = calcWriteSizeInit(info.isAspect16x9);

                    //動画をDVDに書き込んでいってないか、かつ、DVDの書き込みサイズを超えていないかを計算
                    for (int i = sendIndex; i < outputFiles.Count; i++)
                    {
                        // The count is checked before the file is added, so at most 99 files are
                        // placed on one disc.
                        chapterCount++;
                        if (chapterCount > dvdWriteFileMax)
                        {
                            break;
                        }

                        sendList.Add(outputFiles[i]);
                        // The estimate is cumulative. With a limit of 4.64 GB and running totals
                        // of 2.0, 3.9 and 4.8 GB, the third file is removed, this disc gets two
                        // files with totalUse 3.9 GB, and the third file starts the next disc.
                        UInt64 size = calcWriteSize(info.isAspect16x9, project, outputFiles[i]);
                        //DVD書き込みサイズが足りない場合、追加した動画情報を削除し、
                        //今のDVDに書き込む動画リストで最後にする。
                        if (size > dvdRangeToStartCut)
                        {
                            // The file that overflowed is taken back out of the list and becomes
                            // the first file of the next disc, because sendIndex only advances by
                            // sendList.Count.
                            sendList.RemoveAt(sendList.Count - 1);
                            break;
                        }
                        // totalUse is used only for the log line below.
                        totalUse = size;
                    }
                }
                catch (Exception e)
                {
                    this.OutputProcLogging(e.Message);
                    BesOutputLog.OutputError(e.Message);

                    // Sizing errors map to the same result codes as build errors, so callers
                    // handle both the same way.
                    if (caller.UserCancel)//キャンセルの場合
                        return BesErrorID.ErrorUser;
                    else if (e.Message.Contains(ERROR_PARSE_AC3))
                        return BesErrorID.ErrorWorkerMultiplexingParse;
                    else
                        return BesErrorID.ErrorWorkerMultiplexing;
                }
                finally
                {
                    // Quitting the SDK here runs even after an exception. It must happen before
                    // _startConvertFromAvToDVD initializes the SDK again for the build.
                    calcWriteSizeTerm(project);
                    project = null;
                }
              
                // An empty list means the first remaining file alone does not fit in the usable
                // size, so no disc can ever take it.
                if (sendList.Count == 0)
                {
                    this.OutputProcLogging(string.Format("DVD Can use size = {0}. The next file does not fit.", dvdRangeToStartCut));
                    return BesErrorID.ErrorGeneric;
                }

                this.OutputProcLogging(string.Format("DVD[{0}] writting size={1}", writedDiscCount + 1, totalUse));

                //---------------------------
                // DVDの書き込み
                //---------------------------
                id = _startConvertFromAvToDVD(info, working, sendList, true);              


                // Any result other than ErrorSuccess ends the run. This includes
                // ErrorSuccessCancel and the ErrorSuccessNoNeed returned when the user stops
                // verification.
                if (id != BesErrorID.ErrorSuccess)
                {
                    return id;
                }

                sendIndex += sendList.Count;
                writedDiscCount++;
                needNextDisc = true;
                // dvdWritedDiskNo is 1-based. Files left at 0 were not written, because every
                // entry was reset at the start of the run.
                foreach (DVDBurnMovieInfo move in sendList)
                {
                    move.dvdWritedDiskNo = writedDiscCount;
                    this.OutputProcLogging(string.Format("Write to DVD[ {0} ] : {1}", writedDiscCount, move.srcPath));
                }

                
                // The loop ends once every file has been assigned to a disc. A file that is larger
                // than the disc by itself gives an empty sendList and ends the run above.
                if (sendIndex >= outputFiles.Count)
                {
                    break;
                }

            } while (true);

            return id;
        }

        /// <summary>
        /// Opens a throwaway AuthorScript project that is used only to estimate the size. It must
        /// be paired with calcWriteSizeTerm, which quits the SDK; this is needed before
        /// _startConvertFromAvToDVD initializes the SDK again.
        /// </summary>
        private AuthorScript.SD.Project calcWriteSizeInit(bool isAspect16x9)
        {
            GC.Collect();
            // calcWriteSizeTerm sets this back to false, and it runs from the caller's finally
            // block.
            isActive = true;
            AuthorScript.SD.AuthorScriptSD.Initialize(applicationName);

            // The sizing project uses the same temp folder as the real build and creates it when
            // missing.
            string tmpPath = Path.Combine(TempManager.GetTempPath(), applicationName);
            if (!Directory.Exists(tmpPath))
            {
                Directory.CreateDirectory(tmpPath);
            }
            // The project type, TV system and menu aspect match the build, so the size estimate
            // follows the same settings.
            AuthorScript.SD.Project project = AuthorScript.SD.AuthorScriptSD.CreateProject(tmpPath, AuthorScript.SD.Project.Type.VideoDVD, AuthorScript.SD.Project.TV.NTSC);
            if (isAspect16x9)
            {
                project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Ratio16x9, AuthorScript.SD.Menu.DisplayMode.DisplayWide);
            }
            else
            {
                project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Ratio4x3, AuthorScript.SD.Menu.DisplayMode.Normal);
            }
            return project;
        }

        /// <summary>
        /// Each step has its own try, so a failing CleanUp does not skip Close, and neither of them
        /// skips Quit.
        /// </summary>
        private void calcWriteSizeTerm(AuthorScript.SD.Project project)
        {
            this.isActive = false;
            try
            {
                if (project != null) { project.CleanUp(); }
            }
            catch { }

            try
            {
                if (project != null) { project.Close(false); }
            }
            catch { }

            // This clears only the local parameter. StartConvertFromAvToDVDMulti clears its own
            // reference after the call.
            project = null;

            try
            {
                AuthorScript.SD.AuthorScriptSD.Quit();
            }
            catch { }
        }

        /// <summary>
        /// Adds one file to the sizing project using the same streams and bitrates as the real
        /// build, so the estimate matches what will be written. The returned value covers every
        /// movie added to the project so far.
        /// </summary>
        private ulong calcWriteSize(bool isAspect16x9, AuthorScript.SD.Project project, DVDBurnMovieInfo movieInfo)
        {
            // One movie is made per file, as the build does. Streams that are neither video-only
            // nor audio-only are ignored.
            AuthorScript.SD.Movie movie = project.CreateMovie();

            StreamCollection streams = project.ImportMedia(movieInfo.srcPath).Streams;

            foreach (AuthorScript.SD.Stream stream in streams)
            {
                if (stream.StreamType == AuthorScript.SD.Stream.Type.AudioOnly)
                {
                    //音声無しでAddVideoMenuItemを呼び出した場合、Handler内でErrorが発生してしまう。このProjectでは使用しないが念のため。
                    if ((movieInfo.selAudio & SelectAudio.ChannelNULL) != SelectAudio.ChannelNULL)
                    {
                        AuthorScript.SD.Track track;
                        track = movie.CreateTrack(AuthorScript.SD.Track.Type.Audio);
                        Segment segment = stream.GetStreamSegment(new Seconds(0), stream.Duration);

                        track.AppendSegment(segment);
                    }
                }
                else if (stream.StreamType == AuthorScript.SD.Stream.Type.VideoOnly)
                {
                    Segment segment = stream.GetStreamSegment(new Seconds(0), stream.Duration);
                    if (isAspect16x9)
                    {
                        // This bitrate must stay equal to the one used in
                        // _startConvertFromAvToDVD, or the disc split will not match the built
                        // image.
                        stream.Video.VideoBitrate = 6000000;//BE_Comm.h
                    }
                    else
                    {
                        stream.Video.VideoBitrate = 4200000;//BE_Comm.h
                    }

                    movie.VideoTrack.AppendSegment(segment);
                }
            }

            // The estimate is read after this file's streams are added, so it includes every movie
            // added to the project so far.
            return project.EstimatedSize;
        }

        private void OutputProcLogging(string param)
        {
            // Process log entries are written with level 0 and an empty third argument.
            ICVLoggingForBE.OutputProcLogging(0, param, "");

        }
        /// <summary>
        /// DVD書き込み内部レイヤー
        /// </summary>
        /// <param name="writeFileList">アバランチで編集された、DVDに書き込みしたいファイル群</param>
        /// <param name="isMultiWriteMode">複数ディスクへの書き込みかどうか</param>
        private BesErrorID _startConvertFromAvToDVD(DVDBurnInfo info, ManagerWorkingProgressHandler working, List<DVDBurnMovieInfo> writeFileList, bool isMultiWriteMode)
        {
            // Sense bytes from an earlier run are dropped, so deviceError describes only this
            // build and burn.
            deviceError = null;
            ThrowDisposeExcept();

            if (writeFileList == null)
                return BesErrorID.ErrorGeneric;

            // A device must be open through DeviceOpen; this flag is set only while one is open.
            if (initializeAuthorScript == false)
                return BesErrorID.ErrorGeneric;

            AuthorScript.SD.Project project = null;
            // StartConvertFromAvToDVD and the multi path both create the caller before calling
            // here. This covers any call without one.
            if (caller == null)
                caller = new progressCaller();

            // A fresh alert handler is made for each build, so IsError reflects only this run.
            alert = new aleratCaller();

            string aCreatingPath;
            string createdDVDVideoFolderPath;
            try
            {
                // The catch branches and the final finally block both reset isActive, so every
                // exit leaves the converter idle.
                isActive = true;
                
                // DVD書き込みステータスリスト設定
                if (isMultiWriteMode)
                {
                    // The distinct list indexes of this disc are registered and shown as Waiting
                    // before the SDK starts.
                    caller.SetDVDMultiBurnProgressInfo(writeFileList);
                    caller.DispDVDMultiBurnProgressStatus((int)DVDBurnMultiStatus.Waiting);
                }
                 
                AuthorScript.SD.AuthorScriptSD.Initialize(applicationName);
                AuthorScript.SD.AuthorScriptSD.Handler = alert;
                try
                {
                    // The SDK's error languages are searched by name. If none matches, no language
                    // is set and the SDK keeps its own default.
                    string language = "English";
                    if (this.errorLanguageID == 1)
                    {
                        language = "Japanese";
                    }
                    for (int i = 0; i < AuthorScript.SD.AuthorScriptSD.ErrorLanguages.Count; i++)
                    {
                        if (AuthorScript.SD.AuthorScriptSD.ErrorLanguages[i].Name.CompareTo(language) == 0)
                        {
                            AuthorScript.SD.AuthorScriptSD.SetErrorLanguage(i);
                            break;
                        }
                    }

                    // A path given through SetLogFile takes priority over the temp log file.
                    if (!string.IsNullOrEmpty(this.LogFilePath))
                    {
                        AuthorScript.SD.AuthorScriptSD.SetLogFile(this.LogFilePath);
                    }
                    else
                    {
                        try
                        {
                            // Log出力する場合は、ユニークな名前にする。
                            string logFile = Path.Combine(TempManager.GetTempPath(), applicationName + "_File.log");
                            // The temp log file is used only when it already exists. It is never
                            // created here.
                            if (File.Exists(logFile))
                            {
                                AuthorScript.SD.AuthorScriptSD.SetLogFile(logFile);
                            }
                        }
                        catch { }
                    }
                }
                catch
                {
                }


                // The handlers are attached after the SDK and log setup. Setup failures are
                // swallowed, and the build goes on without them.
                caller.SetProgressHandler(working);
                alert.SetProgressHandler(working);

                // project folder
                aCreatingPath = Path.Combine(TempManager.GetTempPath(), applicationName);
                if (!Directory.Exists(aCreatingPath))
                {
                    Directory.CreateDirectory(aCreatingPath);
                }

                // Projects are always NTSC Video DVD, whatever the source files are.
                project = AuthorScript.SD.AuthorScriptSD.CreateProject(aCreatingPath, AuthorScript.SD.Project.Type.VideoDVD, AuthorScript.SD.Project.TV.NTSC);

                //Register progress callback
                project.SetProgressHandler(caller);
                if (info.isAspect16x9)
                {
                    project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Ratio16x9, AuthorScript.SD.Menu.DisplayMode.DisplayWide);
                }
                else
                {
                    project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Ratio4x3, AuthorScript.SD.Menu.DisplayMode.Normal);
                }

                // Output Files
                AuthorScript.SD.Movie preMovie = null;
                // Files with isBwcMk3 set the menu aspect from their own flag, and all other files
                // use the job's flag. The bitrate below always follows the job's flag, matching
                // calcWriteSize.
                foreach (DVDBurnMovieInfo move in writeFileList)
                {
                    // Entries with an empty source path are skipped entirely. They get no movie
                    // and are not linked into the play chain.
                    if (!string.IsNullOrEmpty(move.srcPath))
                    {
                        if (move.isBwcMk3)
                        {
                            if (move.isAspect16x9)
                            {
                                project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Ratio16x9, AuthorScript.SD.Menu.DisplayMode.DisplayWide);
                            }
                            else
                            {
                                project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Ratio4x3, AuthorScript.SD.Menu.DisplayMode.Normal);
                            }
                        }
                        else
                        {
                            if (info.isAspect16x9)
                            {
                                project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Ratio16x9, AuthorScript.SD.Menu.DisplayMode.DisplayWide);
                            }
                            else
                            {
                                project.SetMenuAspect(AuthorScript.SD.Menu.Aspect.Ratio4x3, AuthorScript.SD.Menu.DisplayMode.Normal);
                            }
                        }

                        AuthorScript.SD.Movie movie = project.CreateMovie();

                        StreamCollection streams = project.ImportMedia(move.srcPath).Streams;

                        foreach (AuthorScript.SD.Stream stream in streams)
                        {
                            if (stream.StreamType == AuthorScript.SD.Stream.Type.VideoOnly)
                            {
                                Segment segment = stream.GetStreamSegment(new Seconds(0), stream.Duration);
                                if (info.isAspect16x9)
                                {
                                    // 6,000,000 is used for 16:9 and 4,200,000 for 4:3. These are
                                    // the same two values calcWriteSize uses.
                                    stream.Video.VideoBitrate = 6000000;//BE_Comm.h
                                }
                                else
                                {
                                    stream.Video.VideoBitrate = 4200000;//BE_Comm.h
                                }

                                movie.VideoTrack.AppendSegment(segment);
                            }
                            else if (stream.StreamType == AuthorScript.SD.Stream.Type.AudioOnly)
                            {
                                if ((move.selAudio & SelectAudio.ChannelNULL) != SelectAudio.ChannelNULL)
                                {
                                    AuthorScript.SD.Track track;
                                    track = movie.CreateTrack(AuthorScript.SD.Track.Type.Audio);
                                    Segment segment = stream.GetStreamSegment(new Seconds(0), stream.Duration);

                                    track.AppendSegment(segment);
                                }
                            }



                        }

                        // Titles are chained so playback starts at the first movie and each one
                        // links to the next.
                        if (preMovie == null)
                        {
                            project.FirstPlay = movie;
                        }
                        else
                        {
                            preMovie.PostLink = movie;
                        }
                        preMovie = movie;
                    }
                }


                // The image and folder are named from the local time to the second, which keeps
                // names unique between successive discs.
                DateTime now = DateTime.Now; // 現在の日付と時刻 ※ローカル時刻を取得する
                // The format yields 14 digits from the year down to the second. The same text
                // names the output folder and is passed to BuildToFile.
                string isoName = now.ToString("yyyyMMddHHmmss"); // 日付＋時刻

                if (String.IsNullOrEmpty(isoName))
                    isoName = @"ICVDVD";

                // Audio is always encoded as 2-channel AC-3 at 128 kbps, whatever the source.
                project.Audio.AudioFormat = AuthorScript.SD.Audio.Format.AC3;
                project.Audio.Channels = 2;
                project.Audio.Ac3.AudioBitrate = AuthorScript.SD.Audio.AC3.Bitrate.Bitrate_128Kbps;

                createdDVDVideoFolderPath = Path.Combine(aCreatingPath, isoName);

                // The build reports progress through caller and alerts through alert. A cancel
                // from either handler or an SDK error shows up as an exception in the catch below.
                project.BuildToFile(createdDVDVideoFolderPath, isoName);
            }
            catch (Exception e)
            {
                BesOutputLog.OutputError(e.Message);

                // UserCancel is set only when the handler cancelled before step 10 during
                // OnProgress.
                if (caller.UserCancel)//キャンセルの場合
                {
                    isActive = false;
                    return BesErrorID.ErrorUser;
                }
                else//ERROR発生の場合
                {
                    //エラーメッセージの出力
                    ManagerDVDProgressArgs progress = new ManagerDVDProgressArgs();
                    progress.Type = ManagerProgressArgs.ProgressType.Working;
                    progress.ProgressString = e.Message;
                    progress.Count = -1;
                    progress.Step = -1;
                    progress.Warning = false;
                    working(this, progress);

                    isActive = false;
                    if (e.Message.Contains(ERROR_PARSE_AC3))
                        return BesErrorID.ErrorWorkerMultiplexingParse;
                    else
                        return BesErrorID.ErrorWorkerMultiplexing;
                }

            }
            finally
            {
                // This cleanup runs on every exit, including the returns in the catch. It closes
                // the project and quits the SDK before any burning starts.
                try
                {
                    if (project != null) { project.CleanUp(); }
                }
                catch { }

                try
                {
                    if (project != null) { project.Close(false); }
                }
                catch { }

                project = null;

                try
                {
                    AuthorScript.SD.AuthorScriptSD.Quit();
                }
                catch { }
            }

            // The catch always returns, so reaching this point means the build completed and
            // createdDVDVideoFolderPath is assigned.
            try
            {
                // If the user cancelled an SDK alert, the build may be incomplete, so burning is
                // skipped.
                if (alert != null && alert.IsError)
                {
                    return BesErrorID.ErrorSuccessCancel;
                }

                // caller is passed on, so device progress and the burn and verify prompts share
                // this run's handler and cancel state.
                BesErrorID result = ISO_Burning(info, createdDVDVideoFolderPath, caller, isMultiWriteMode);
                if (isMultiWriteMode && result == BesErrorID.ErrorSuccess)
                {
                    //MediaStatus=BurningCompletedを表示するジェスチャ
                    caller.DispDVDMultiBurnProgressStatus((int)DVDBurnMultiStatus.Complete);
                }
                return result;
            }
            finally
            {
                // isActive is cleared here, after the burn has returned.
                isActive = false;
            }

        }
        /// <summary>
        /// Asks the user to start the burn, erases rewritable media, and copies the built image to
        /// DeviceAD. It then optionally verifies, retrying at lower read speeds. The finally block
        /// closes the source, restores the read speed, tries to delete the image path and, when
        /// info.eject is set, ejects.
        /// </summary>
        private BesErrorID ISO_Burning(DVDBurnInfo info, string isoPath, progressCaller caller, bool isMultiWriteMode)
        {
            // This fixed pause runs before the user confirms burning; CheckBurnig returning false
            // cancels without touching the disc.
            System.Threading.Thread.Sleep(3000);
            if (!caller.CheckBurnig())
            {
                return BesErrorID.ErrorSuccessCancel;
            }

            //DVD MultiAvconvert書き込みステータスがWRITING状態にあることを表示するメソッドを呼び出す。MedV6XPS-12056で見つけた修正
            if (isMultiWriteMode)
            {
                caller.DispDVDMultiBurnProgressStatus((int)DVDBurnMultiStatus.Write);
            }

            int rc = 0;
            // The delegate is kept in a local for the whole method and passed to every erase and
            // copy. All device progress therefore goes through caller.DeviceCallback.
            Sonic.ManagedStorage.Device.Callback callbackInstance = new Sonic.ManagedStorage.Device.Callback(caller.DeviceCallback);

            Sonic.ManagedStorage.Device WebDVD = new Sonic.ManagedStorage.Device();
            // success is set only when the user stops verification through CheckVerify. Every
            // other exit, including a passed verify or a burn without verify, leaves it false, so
            // the finally block ejects those when info.eject is set.
            bool success = false;
            bool needVerifySpeedChange = false;
            int tempSpeed = 0;
            int speed;


            try
            {
                // Device id 0 together with a path opens the built image as the copy source.
                // DeviceAD stays the only target.
                WebDVD.Open(0, isoPath);

                // ManualStep tells the handler which phase is running. 9 is erase or preparation,
                // 10 is writing, 11 is the first verify, and 12 or 13 are verify retries.
                caller.ManualStep = 9;
                // The burn message is suppressed in multi-disc mode, where per-index status is
                // shown instead.
                caller.UseBurnMessage = !isMultiWriteMode;
                DVDBurnMediaType type;	//ブランクDVDかどうか確認する。
                type = this.GetStringFromMediaType(DeviceAD.MediaKind);

                // Rewritable discs are fully erased before writing. The erase can drop the
                // exclusive access taken in DeviceOpen, so it is taken again and the tray is
                // locked once more.
                if (type == DVDBurnMediaType.DVDPlusRW || type == DVDBurnMediaType.DVDDashRW)
                {
                    // A complete erase is used, with progress sent through the same callback as
                    // the copy.
                    rc = DeviceAD.EraseMedia(Sonic.ManagedStorage.Device.EraseType.Complete, callbackInstance, System.IntPtr.Zero);
                    if (rc != Sonic.ManagedStorage.StorageError.None)
                    {
                        // Sense
                        Sonic.ManagedStorage.Device.Error errInfo = new Sonic.ManagedStorage.Device.Error();
                        // senseRC is only written to the log. Whether sense data is stored depends
                        // on errInfo.valid alone.
                        int senseRC = DeviceAD.GetErrorSense(0, out errInfo);
                        if (errInfo.valid != 0)
                        {
                            // The four sense bytes are stored in the order cmd, key, code, qual,
                            // and callers read them through deviceError.
                            byte[] senseBytes = new byte[4];
                            senseBytes[0] = errInfo.cmd;
                            senseBytes[1] = errInfo.key;
                            senseBytes[2] = errInfo.code;
                            senseBytes[3] = errInfo.qual;
                            deviceError = senseBytes;

                            BECDVDOutputLog.OutputError(string.Format("Sense Error E: cmd = 0x{0:x2}, key = 0x{1:x2}, code = 0x{2:x2}, qual = 0x{3:x2}, senseRC = {4}", errInfo.cmd, errInfo.key, errInfo.code, errInfo.qual, senseRC));
                        }

                        // Returning here still runs the finally block. That closes the source,
                        // tries to delete the image path and ejects when info.eject is set.
                        return BesErrorID.ErrorOutput;
                    }
                    try
                    {
                        string diagnosticMsg;
                        DeviceAD.ExclusiveAccess(Sonic.ManagedStorage.Device.ExclusiveAccessType.Access_Simple_Write, applicationName, out diagnosticMsg);
                        // mediaLockFlag is cleared first so that LockMedia does not skip the
                        // tray-close call because of a stale flag.
                        mediaLockFlag = false;
                        LockMedia(true);
                    }
                    catch
                    {
                    }
                }

                caller.ManualStep = 10;
                // The same Copy call is reused for verify with CopyFlagsCompare. Only the flags
                // differ between writing and comparing.
                uint copyFlags = Sonic.ManagedStorage.Device.CopyFlagsWrite;
                // The copy takes an array of target devices. Only DeviceAD is ever placed in it,
                // so the count passed is 1.
                Sonic.ManagedStorage.Device[] writeDevice = new Sonic.ManagedStorage.Device[1];
                writeDevice.SetValue(DeviceAD, 0);
                OutputProcLogging("Burn Start. ISO=" + isoPath);
                // The copy writes the image opened in WebDVD to each target in writeDevice and
                // reports progress through callbackInstance.
                rc = WebDVD.Copy(Sonic.ManagedStorage.Device.FormatTypeOpticalDetect, copyFlags, 0, (UInt32)writeDevice.GetLength(0), writeDevice, callbackInstance, System.IntPtr.Zero);
                if (rc != Sonic.ManagedStorage.StorageError.None)
                {
                    OutputProcLogging("Burn End(Error). ISO="+isoPath);
                    // Sense
                    Sonic.ManagedStorage.Device.Error errInfo = new Sonic.ManagedStorage.Device.Error();
                    int senseRC = DeviceAD.GetErrorSense(0, out errInfo);
                    if (errInfo.valid != 0)
                    {
                        byte[] senseBytes = new byte[4];
                        senseBytes[0] = errInfo.cmd;
                        senseBytes[1] = errInfo.key;
                        senseBytes[2] = errInfo.code;
                        senseBytes[3] = errInfo.qual;
                        deviceError = senseBytes;

                        BECDVDOutputLog.OutputError(string.Format("Sense Error: cmd = 0x{0:x2}, key = 0x{1:x2}, code = 0x{2:x2}, qual = 0x{3:x2}, senseRC = {4}", errInfo.cmd, errInfo.key, errInfo.code, errInfo.qual, senseRC));
                    }
                    return BesErrorID.ErrorOutput;
                }
                OutputProcLogging("Burn End(Success). ISO=" + isoPath);

                // With verify turned off, a finished write returns success at once.
                if (info.checkVerifyAfterBurn == false)
                {
                    OutputProcLogging("Don't verify. ISO="+isoPath);
                    return BesErrorID.ErrorSuccess;
                }

                caller.ManualStep = 11;
                // Verify retries until a pass succeeds or the user declines through CheckVerify.
                // ManualStep 12 means the drive is ready but verify failed, and 13 means there is
                // no media; both values go to the handler as ProgressMode.
                while (true)
                {
                    int count = 0;
                    //Copy()で実際にトレイの開閉が発生。最初の開閉で状態を判定できなそうだったので追加。
                    if (caller.ManualStep > 11)
                    {
                        //CheckVerifyの前にトレイのロック解除
                        LockMedia(false);
                        //ジェスチャでトレイが開いた場合、トレイは閉じていない
                        while (DeviceAD.DeviceTrayStatus == Sonic.ManagedStorage.Device.TrayStatusClosed)
                        {
                            //2016/01/29 ベリファイtrayが閉まらない不具合を修正。
                            EjectMedia();
                            count++;

                            // The eject retry stops after about 100 tries at 300 ms each (roughly
                            // 30 s), or as soon as the drive reports no media.
                            if (count > 100 || DeviceAD.DeviceState == Sonic.ManagedStorage.Device.State.DriveNoMediaPresent)
                            {
                                break;
                            }
                            Thread.Sleep(300);
                        }

                        // エラーメッセージの確認
                        if (caller.CheckVerify(!isMultiWriteMode) == false)
                        {
                            // success is set so the finally block does not eject a second time
                            // after the user has stopped verification.
                            success = true;
                            return BesErrorID.ErrorSuccessNoNeed;
                        }

                        Thread.Sleep(1000);

                        //ベリファイ開始直前に、ドライブを閉める。
                        LockMedia(true);
                    }
                    else //初回はトレイが勝手に閉まるのでこれでいい。
                    {
                        // On the first pass the answer from CheckVerify is ignored, so verify
                        // always runs at least once.
                        caller.CheckVerify(!isMultiWriteMode);
                    }

                    // With no media present, the verify attempt is skipped and the code below sets
                    // step 13 before looping again.
                    if (DeviceAD.DeviceState != Sonic.ManagedStorage.Device.State.DriveNoMediaPresent)
                    {
                        // count carries over from the eject loop on retries. The busy wait and the
                        // eject attempts therefore share one limit of about 100 polls.
                        while (DeviceAD.DeviceState == Sonic.ManagedStorage.Device.State.DriveBusy)
                        {
                            count++;
                            if (count > 100)
                            {
                                break;
                            }
                            Thread.Sleep(300);
                        }
                        copyFlags = Sonic.ManagedStorage.Device.CopyFlagsCompare;
                        OutputProcLogging("Verify Start. ISO=" + isoPath);
                        if (isMultiWriteMode)
                        {
                            //DVD MultiAvconvert書き込みステータスがVerify状態にあることを表示するメソッドを呼び出す。
                            caller.DispDVDMultiBurnProgressStatus((int)DVDBurnMultiStatus.Verify);
                        }

                        //Verify開始
                        rc = StorageError.DeviceError;
                        if (DeviceAD.SetMediaObjectProperty(Device.MediaProp_Type.Read_ConstantRotation, Device.SpeedMax) != StorageError.None)
                        {
                            throw new Exception("Cannot set the Speed of Read.");
                        }
                        needVerifySpeedChange = false;
                        // The speed is read back, not assumed, because the drive may settle on a
                        // value other than the one requested.
                        tempSpeed = (int)(uint)DeviceAD.GetMediaObjectProperty(Device.MediaProp_Type.Read_ConstantRotation, 0, null);
                        // Each failed verify pass lowers the read speed in steps of 200 (speeds
                        // are x100, so 200 is 2X) until the drive reports the requested value or
                        // SpeedMin is reached. Example: 1600 fails, 1400 is set; if the drive
                        // rounds 1400 to 1200 the inner loop keeps stepping until the reported
                        // speed equals the request. When tempSpeed is at or below SpeedMin the
                        // loop ends with rc still holding the last failure.
                        while (tempSpeed > Device.SpeedMin)
                        {
                            OutputProcLogging(string.Format("Verifying at {0}X Speed(x100).", tempSpeed));
                            rc = WebDVD.Copy(Sonic.ManagedStorage.Device.FormatTypeOpticalDetect, copyFlags, 0, (UInt32)writeDevice.GetLength(0), writeDevice, callbackInstance, System.IntPtr.Zero);
                            if (rc == Sonic.ManagedStorage.StorageError.None)
                            {
                                break;
                            }
                            else
                            {
                                OutputProcLogging("Verify NG.");
                                needVerifySpeedChange = true;
                                speed = 0;
                                // speed starts at 0 so the body runs at least once. It exits only
                                // when the drive accepts the exact requested speed or tempSpeed
                                // falls to SpeedMin.
                                while (speed != tempSpeed)
                                {
                                    //Verify速度を遅くして再計算
                                    if (tempSpeed <= Device.SpeedMin)
                                    {
                                        break;
                                    }
                                    tempSpeed -= 200;
                                    if (DeviceAD.SetMediaObjectProperty(Device.MediaProp_Type.Read_ConstantRotation, (uint)tempSpeed) != StorageError.None)
                                    {
                                        throw new Exception("Cannot set the Speed of Read.");
                                    }
                                    speed = (int)(uint)DeviceAD.GetMediaObjectProperty(Device.MediaProp_Type.Read_ConstantRotation, 0, null);
                                }
                            }
                        }

                        // Only a passing Copy leaves rc at None, and that ends the retry loop.
                        if (rc == Sonic.ManagedStorage.StorageError.None)
                        {
                            OutputProcLogging("Verify End(Success). ISO=" + isoPath);
                            break;
                        }
                    }

                    // After a failed or skipped pass, the drive state selects step 12 or 13, and
                    // the next iteration prompts the user with that value.
                    if (DeviceAD.DeviceState == Sonic.ManagedStorage.Device.State.DriveReady)
                    { // Possible error...
                        caller.ManualStep = 12;
                        OutputProcLogging("Verify End(Error Step=12). ISO=" + isoPath);
                    }
                    else
                    { // No Media Inserted...
                        caller.ManualStep = 13;
                        OutputProcLogging("Verify End(Error Step=13). ISO=" + isoPath);
                    }
                }

                // Reached only after a verify pass succeeds.
                return BesErrorID.ErrorSuccess;
            }
            catch
            {
            }
            finally
            {
                try
                {
                    // The source image device is always closed here, whether the burn succeeded,
                    // failed or threw.
                    WebDVD.Close();
                    WebDVD.Dispose();
                    WebDVD = null;

                    // The read speed is set back to the maximum only when verify lowered it, so
                    // the drive does not keep the reduced speed for later reads.
                    if (needVerifySpeedChange)
                    {
                        DeviceAD.SetMediaObjectProperty(Device.MediaProp_Type.Read_ConstantRotation, Device.SpeedMax);
                    }
                }
                catch
                {
                }

                try
                {
                    // The image folder built by the build step is removed whatever the outcome, so
                    // temporary space is not left behind.
                    System.IO.File.Delete(isoPath);
                }
                catch
                {
                }

                // When verification does not complete, the tray is unlocked and ejected. This also
                // covers a write that fails after an exception.
                if(info.eject ==true && success != true)
                {
                    // The tray is unlocked before ejecting, so LockMedia records the open state
                    // for later calls.
                    LockMedia(false);
                    EjectMedia();
                }
            }

            // Reached only when an exception is swallowed by the empty catch above. Every normal
            // path returns inside the try.
            return BesErrorID.ErrorOutput;
        }
        #endregion

        #region Exposting Method
        /// <summary>
        /// The list is stored by reference before ThrowDisposeExcept runs. The converter later
        /// writes dvdWritedDiskNo into these same objects.
        /// </summary>
        public BesErrorID SetMovieList(List<DVDBurnMovieInfo> AVFiles)
        {
            this.outputFiles = AVFiles;
            ThrowDisposeExcept();
            return BesErrorID.ErrorSuccess;
        }

        public BesErrorID SetLogFile(string filePath)
        {
            ThrowDisposeExcept();
            // The path is read at the start of each later build.
            LogFilePath = filePath;
            return BesErrorID.ErrorSuccess;
        }
        #endregion
        /// <summary>
        /// The device is disposed without releasing exclusive access or closing it first.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            if (initializeAuthorScript == true && DeviceAD != null)
            {
                try
                {
                    DeviceAD.Dispose();
                }
                catch
                {
                }

                DeviceAD = null;
            }
            // The flag is cleared on every call, so a later DeviceClose on this instance returns
            // ErrorGenericCreate.
            initializeAuthorScript = false;
            return true;
        }

        /// <summary>
        /// Serves as the SDK progress handler, the device callback target and the source of the
        /// burn, verify and next-disc prompts. All of them report through progressHandler, and the
        /// handler answers by changing the Type of the args it receives. Nothing checks
        /// progressHandler for null, so SetProgressHandler must run before any report.
        /// </summary>
        private class progressCaller : AuthorScript.SD.ProgressHandler
        {
            /// <summary>
            /// Never reset inside the class. A fresh instance per convert call is what clears it.
            /// </summary>
            private bool userCancel;
            private int lastProgress;
            private ManagerWorkingProgressHandler progressHandler;
            /// <summary>
            /// Holds the distinct listIndex values of the files on the current disc, filled by
            /// SetDVDMultiBurnProgressInfo.
            /// </summary>
            private List<int> indexList = new List<int>();

            public void SetProgressHandler(ManagerWorkingProgressHandler handler)
            {
                this.progressHandler = handler;
            }

            public bool UserCancel
            {
                get { return userCancel; }
            }
            /// <summary>
            /// Set by ISO_Burning and read by CheckVerify and DeviceCallback.
            /// </summary>
            public int ManualStep{set; get;}
            /// <summary>
            /// Reports authoring progress. Step is shifted down by one, and Count is mapped so that
            /// a 0 shows as 9 total steps. Cancelling in the handler only counts as a user cancel
            /// before step 10. The returned value tells the SDK whether to stop.
            /// </summary>
            public bool OnProgress(double progress, int step, int count, string message)
            {
                ManagerDVDProgressArgs args = new ManagerDVDProgressArgs();
                args.Type = ManagerProgressArgs.ProgressType.Working;
                string msgBuf = message;
                // The lower-case copy is used only for matching. The original message is sent
                // unless it is blanked below.
                msgBuf = msgBuf.ToLower();
                // Messages that contain media file names are blanked so that long file lists do
                // not flood the display.
                if (msgBuf.Length > 4 && msgBuf.IndexOf(".wmv") > 0)//MediaConv2大量ファイル対応
                {
                    message = "";
                }
                if (msgBuf.Length > 4 && msgBuf.IndexOf(".m2v") > 0)
                {
                    message = "";

                }
                if (msgBuf.Length > 4 && msgBuf.IndexOf(".ac3") > 0)
                {
                    message = "";

                }

                args.ProgressString = message;
                // Example: step 1 becomes 0, and step 0 becomes -1, then is clamped to 0. A count
                // of 0 becomes 9, and a count of 5 becomes 8.
                step--;
                if (step < 0) step = 0;
                args.Step = step;
                args.Count = (count == 0) ? 9 : count + 3;
                // progress is a fraction, and the cast truncates, so 0.456 is reported as 45.
                args.Progress = (int)(progress * 100);
                args.ProgressMode = 0;
                progressHandler(this, args);
                if (args.Type != ManagerProgressArgs.ProgressType.Working)
                {
                    // The check uses the decremented step, so a cancel from the handler at SDK
                    // step 11 or later is ignored.
                    if (step < 10)
                    {
                        userCancel = true;
                    }
                }

                // Once set, userCancel is returned on every later call, so the SDK keeps being
                // told to stop.
                return userCancel;
            }

            /// <summary>
            /// Sent as step 9 of 12 with ProgressMode -1, which marks the burn confirmation. Any
            /// Type other than Working means the user declined.
            /// </summary>
            public bool CheckBurnig()
            {
                ManagerDVDProgressArgs args = new ManagerDVDProgressArgs();
                args.Type = ManagerProgressArgs.ProgressType.Working;
                args.ProgressString = "";
                args.Step = 9;
                args.Count = 12;
                args.Progress = 0;
                args.ProgressMode = -1;
                progressHandler(this, args);
                if (args.Type != ManagerProgressArgs.ProgressType.Working)
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// ProgressMode and the text both carry ManualStep (11, 12 or 13), so the handler can
            /// tell a first verify from a retry after an error or a missing disc.
            /// </summary>
            public bool CheckVerify(bool useVerifyMessage)
            {
                ManagerDVDProgressArgs args = new ManagerDVDProgressArgs();
                args.Type = ManagerProgressArgs.ProgressType.Working;
                args.ProgressString = ManualStep.ToString();
                args.Step = 11;
                args.Count = 12;
                args.Progress = 0;
                args.ProgressMode = (int)this.ManualStep;
                args.UseVerifyMessage = useVerifyMessage;
                progressHandler(this, args);
                if (args.Type != ManagerProgressArgs.ProgressType.Working)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Only IsNextDisk is set. The other fields keep their defaults, and a changed Type
            /// means the user declined to insert another disc.
            /// </summary>
            public bool CheckNextDisk()
            {
                ManagerDVDProgressArgs args = new ManagerDVDProgressArgs();
                args.Type = ManagerProgressArgs.ProgressType.Working;
                args.IsNextDisk = true;
                progressHandler(this, args);
                if (args.Type != ManagerProgressArgs.ProgressType.Working)
                {
                    return false;
                }
                return true;
            }

            public bool UseBurnMessage { get; set; }
            /// <summary>
            /// MultiDVD作成時に呼び出すもの。
            /// indexの数を渡す。
            /// </summary>
            public void SetDVDMultiBurnProgressInfo(List<DVDBurnMovieInfo> infoList)
            {
                // Clearing drops the previous disc's indexes. Duplicates are skipped because
                // DispDVDMultiBurnProgressStatus adds each index as a dictionary key, and Add
                // throws on a duplicate key.
                this.indexList.Clear();
                foreach (DVDBurnMovieInfo info in infoList)
                {
                    if (!this.indexList.Contains(info.listIndex))
                    {
                        this.indexList.Add(info.listIndex);
                    }
                }
            }

            /// <summary>
            /// Sends the same status for every distinct list index on the current disc.
            /// </summary>
            public void DispDVDMultiBurnProgressStatus(int statusValue)
            {
                //カレントなindexは、std::map<int,int>のstd::mapのfirstがindexでsecondがステータスのイメージ。
                System.Collections.Generic.Dictionary<int, int> currentMultiIndex = new System.Collections.Generic.Dictionary<int, int>();
                // A new dictionary is built on every call, so the handler always receives the full
                // set of indexes for the current disc.
                foreach (int index in this.indexList)
                {
                    currentMultiIndex.Add(index, statusValue);
                }

                ManagerDVDProgressArgs progress = new ManagerDVDProgressArgs();
                progress.Type = ManagerProgressArgs.ProgressType.Working;
                progress.IsNotifyDVDMultiBurnProgressStatus = true;
                progress.NotifyDVDMultiBurnProgressStatus = currentMultiIndex;
                progressHandler(this, progress);
            }

            /// <summary>
            /// User data from the SDK is ignored.
            /// </summary>
            public void OnUserData(System.IntPtr userdata)
            {

            }


            /// <summary>
            /// The first 32-bit value at info is the notification kind, and only burn progress is
            /// forwarded. ManualStep values above 10 are shown as step 11. Exceptions are swallowed
            /// and None is always returned, so the callback never aborts the copy.
            /// </summary>
            public int DeviceCallback(System.IntPtr info, uint infoDword, System.IntPtr infoPtr, System.IntPtr callerUse)
            {
                Sonic.ManagedStorage.Device.Info currentInfo = (Sonic.ManagedStorage.Device.Info)(Marshal.ReadInt32(info));

                try
                {
                    if (currentInfo == Sonic.ManagedStorage.Device.Info.BurnEngineProgress)
                    {
                        ManagerDVDProgressArgs progress = new ManagerDVDProgressArgs();
                        progress.Type = ManagerProgressArgs.ProgressType.Working;
                        progress.ProgressString = ManualStep.ToString();
                        // For example, ManualStep 9 and 10 are sent as is, while 11, 12 and 13 are
                        // all sent as 11. infoDword is passed through unchanged as the progress
                        // value.
                        progress.Step = (int)(ManualStep > 10 ? 11 : ManualStep);
                        progress.Count = 12;
                        progress.Progress = (int)infoDword;
                        progress.ProgressMode = 0;
                        progress.UseBurnMessage = UseBurnMessage;
                        progressHandler(this, progress);
                    }
                }
                catch
                {
                }

                return Sonic.ManagedStorage.StorageError.None;
            }

        }

        /// <summary>
        /// Receives the authoring SDK's alerts during a build and forwards each message to the
        /// handler as a warning. A cancel from the handler is kept in IsError, which
        /// _startConvertFromAvToDVD reads after the build to skip burning.
        /// </summary>
        public class aleratCaller : AuthorScript.SD.AlertHandler
        {
            /// <summary>
            /// A public field that SetProgressHandler also sets. OnMessage uses it without a null
            /// check.
            /// </summary>
            public ManagerWorkingProgressHandler progressHandler;

            public void SetProgressHandler(ManagerWorkingProgressHandler handler)
            {
                this.progressHandler = handler;
            }

            public bool IsError { get; set; }
            /// <summary>
            /// Every alert level and type is accepted, so every message reaches OnMessage.
            /// </summary>
            public bool OnAlertLevel(AuthorScript.SD.AlertHandler.Level alertlevel)
            {
                return true;
            }

            public bool OnAlertType(AuthorScript.SD.AlertHandler.Type type)
            {
                return true;
            }

            public AuthorScript.SD.AlertHandler.Bttn OnMessage(string message)
            {
                //エラーメッセージの出力
                ManagerDVDProgressArgs progress = new ManagerDVDProgressArgs();
                progress.Type = ManagerProgressArgs.ProgressType.Working;
                progress.ProgressString = message;
                progress.Count = -1;
                progress.Step = -1;
                progress.Warning = true;
                progressHandler(this, progress);

                // Any change to the type made by the handler is treated as cancel, and IsError
                // stays set for the rest of the run.
                if (progress.Type != ManagerProgressArgs.ProgressType.Working)
                {
                    IsError = true;
                    return AuthorScript.SD.AlertHandler.Bttn.Cancel;
                }
                else
                {
                    return AuthorScript.SD.AlertHandler.Bttn.Ok;
                }
            }
        }

        /// <summary>
        /// Dual-layer +R and -R map to the same types as single layer; the layer count comes from
        /// MediaNumLayers.
        /// </summary>
        private DVDBurnMediaType GetStringFromMediaType(UInt64 val)
        {
            // The value is compared for equality with each known kind, and the first match wins.
            if (val == Sonic.ManagedStorage.Device.MediaIsDvdpr)
            {
                return DVDBurnMediaType.DVDPlusR;
            }
            else if (val == Sonic.ManagedStorage.Device.MediaIsDvdprw)
            {
                return DVDBurnMediaType.DVDPlusRW;
            }
            else if (val == Sonic.ManagedStorage.Device.MediaIsDvdr)
            {
                return DVDBurnMediaType.DVDDashR;
            }
            else if (val == Sonic.ManagedStorage.Device.MediaIsDvdrw)
            {
                return DVDBurnMediaType.DVDDashRW;
            }
            else if (val == Sonic.ManagedStorage.Device.MediaIsDvdpr9)
            {
                return DVDBurnMediaType.DVDPlusR;
            }
            else if (val == Sonic.ManagedStorage.Device.MediaIsDvdr9)
            {
                return DVDBurnMediaType.DVDDashR;
            }
            return DVDBurnMediaType.Unknown;
        }
    }
}
