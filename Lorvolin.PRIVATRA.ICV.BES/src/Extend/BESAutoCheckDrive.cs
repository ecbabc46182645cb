/*
 * Watches the machine's logical drives on a background thread and reports newly attached drives
 * that hold a DATA folder to a caller-supplied CheckDriveHandler. A caller passes the handler to
 * Init, then Start launches DriveSearchThread. Every interval milliseconds that thread lists the
 * drives, drops vanished ones from the shared driveTable, and filters out A: and B:, volumes
 * labelled BWR or BWS, and non-removable drives unless GetInterfaceType reports a fixed USB disk.
 * It records each remaining ready drive once, and for drives first seen after the initial pass it
 * collects candidate folders with GetDirectoryList, runs a write test and invokes the handler
 * asynchronously with the result code. Stop, Dispose and Exit end the thread by clearing the
 * active flag and joining it; driveTable is locked on itself because the thread and Clear both
 * change it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lorvolin.PRIVATRA.ICV.BES.LOG;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>wUXJu[h̃h`FbN\Raé</summary>
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class BESAutoCheckDrive : Local.BesDisposable, IAutoCheckDrive
    {
        #region C
        /// <summary>h`sft[h</summary>
        protected CheckDriveHandler handler = null;
        /// <summary>dpXbh</summary>
        protected System.Threading.Thread searchThread = null;
        /// <summary>h`Tđs</summary>
        protected Boolean active = false;
        /// <summary>hCuTL</summary>
        protected System.Collections.Hashtable driveTable = new System.Collections.Hashtable();
        /// <summary>Tԗ(~b)</summary>
        protected Int32 interval = 5000;
        //*****189Œǉ start *****
        /// <summary>€f[^f[^zXԉʒu</summary>
        protected const String root = "DATA";
        //*****189Œǉ end *****
        //*****190Œǉ start *****
        /// <summary>[J;</summary>
        protected const String local = "LOCAL";
        //*****190Œǉ end *****
        //*****193Œǉ start *****
        /// <summary>zGbWf[Ώۂ̐</summary>
        protected const Int32 dirLength = 8;
        //*****193Œǉ end *****
        #endregion

        #region hCuCX^X̒ǉ
        //add 2016.10.08 II-VS-02GpƗpȉhCuAGN[uăBlT@C폜 start
        /// <summary>HDHDSSDnAhCu</summary>
        protected enum InterfaceType
        {
            /// <summary>m</summary>
            Unknown = 0,

            /// <summary>SCSI</summary>
            SCSI,

            /// <summary>ATAPI</summary>
            ATAPI,

            /// <summary>ATA</summary>
            ATA,

            /// <summary>1394</summary>
            IEEE1394,

            /// <summary>SSA</summary>
            SSA,

            /// <summary>Fibre</summary>
            Fibre,

            /// <summary>USB</summary>
            USB,

            /// <summary>RAID</summary>
            RAID,

            /// <summary>iSCSI</summary>
            iSCSI,

            /// <summary>SCSI_SAS</summary>
            SCSI_SAS,

            /// <summary>SATA</summary>
            SATA,

            /// <summary>SD</summary>
            SD,

            /// <summary>MMC</summary>
            MMC,

            /// <summary>RV</summary>
            Virtual,

            /// <summary>t@Cobput</summary>
            FileBackedVirtual,

            /// <summary>ő</summary>
            BusTypeMax,

            /// <summary>[UID</summary>
            BusTypeMaxReserved = 0x7F,
        }

        /// <summary>CDevice ID</summary>
        const uint FILE_DEVICE_MASS_STORAGE = 0x0000002d;

        /// <summary>[CDevice I/O R[h쐬</summary>
        const uint IOCTL_STORAGE_BASE = FILE_DEVICE_MASS_STORAGE;

        /// <summary>p@</summary>
        const uint METHOD_BUFFERED = 0;

        /// <summary>ɂãA</summary>
        const uint FILE_ANY_ACCESS = 0;

        /// <summary>[2ݕϐ`</summary>
        [StructLayout(LayoutKind.Sequential)]
        struct STORAGE_PROPERTY_QUERY
        {
            /// <summary>
            /// Mirrors the Windows STORAGE_PROPERTY_QUERY input, with sequential layout so the
            /// marshalled size and field order match what DeviceIoControl expects.
            /// </summary>
            public uint PropertyId;
            public uint QueryType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] AdditionalParameters;
        }

        /// <summary>X]Obt@t[</summary>
        [StructLayout(LayoutKind.Sequential)]
        struct STORAGE_DEVICE_DESCRIPTOR
        {
            /// <summary>
            /// Mirrors the Windows STORAGE_DEVICE_DESCRIPTOR output; GetInterfaceType reads only
            /// BusType from it after the call.
            /// </summary>
            public int Version;
            public int Size;
            public byte DeviceType;
            public byte DeviceTypeModifier;
            public byte RemovableMedia;
            public byte CommandQueueing;
            public Int32 VendorIdOffset;
            public Int32 ProductIdOffset;
            public Int32 ProductRevisionOffset;
            public Int32 SerialNumberOffset;
            /// <summary>
            /// Raw bus type number; GetInterfaceType casts it to InterfaceType only when it matches
            /// a defined member, so 7 becomes USB.
            /// </summary>
            public byte BusType;
            public Int32 RawPropertiesLength;

            /// <summary>
            /// The inline 10240-byte buffer (10 * 1024) makes Marshal.SizeOf of the descriptor
            /// large enough for the device to return the fixed part plus its variable data, which
            /// the offset fields point into.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10 * 1024)]
            public byte[] RawDeviceProperties;
        }

        /// <summary>~֐`</summary>
        /// <param name="fileName">gpt@CiEfBNgXܖjɂ̖O</param>
        /// <param name="desiredAccess">t@Iu[Ȃ̓I₨͏ENEꂩܕ͂ނ</param>
        /// <param name="shareMode">tȃt@Iu[ƋL̐ݒ</param>
        /// <param name="securityAttributes">tebvNf[^\ƃn̎qXym܂̓NJɂ</param>
        /// <param name="creationDisposition">ő݂ȂƎ邩邩</param>
        /// <param name="flagsAndAttributes">tȑ</param>
        /// <param name="templateFile">GNXebh[hł𖳌ȕξ\owi\L̏qɂȂ̂ŕő݂GNXebh[hw肷邱ƂĂ͂܂񂪖mȂ̂Ŏ悤ݒ肷̂܂Bj</param>
        /// <returns>gpƋma</returns>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern Microsoft.Win32.SafeHandles.SafeFileHandle CreateFile(
                string fileName,
                uint desiredAccess,
                [MarshalAs(UnmanagedType.U4)] System.IO.FileShare shareMode,
                IntPtr securityAttributes,
                [MarshalAs(UnmanagedType.U4)] System.IO.FileMode creationDisposition,
                [MarshalAs(UnmanagedType.U4)] System.IO.FileAttributes flagsAndAttributes,
                IntPtr templateFile);

        /// <summary>foCXbZỎ//summary>
        /// <param name="hDevice">foCXt@Cn</param>
        /// <param name="dwIoControlCode">foCX&O꿀C^XLF</param>
        /// <param name="lpInBuffer">̓obt@</param>
        /// <param name="nInBufferSize">̓obt@Tۂ̌^Tg</param>
        /// <param name="lpOutBuffer">̓obt@</param>
        /// <param name="nOutBufferSize">̓obt@Tۂ̌^Tg</param>
        /// <param name="lpBytesReturned">foCXuԂꂽoCg</param>
        /// <param name="lpOverlapped">IrWOҋ@GBlŖ</param>
        /// <returns>オgrA</returns>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = true)]
        static extern Boolean DeviceIoControl(
                Microsoft.Win32.SafeHandles.SafeFileHandle hDevice,
                uint dwIoControlCode,
                ref STORAGE_PROPERTY_QUERY lpInBuffer,
                uint nInBufferSize,
                ref STORAGE_DEVICE_DESCRIPTOR lpOutBuffer,
                uint nOutBufferSize,
                out uint lpBytesReturned,
                IntPtr lpOverlapped);

        //add 2016.10.08 II-VS-02GpƗpȉhCuAGN[uăBlT@C폜 end
        #endregion

        #region vpeBiboôj

        /// <summary>h`sĂ邩ǂ</summary>
        public Boolean IsActive
        {
            get
            {
                // The polling loop reads this flag once per pass, so Exit clearing it makes the
                // loop leave at its next check.
                return active;
            }
        }

        #endregion

        #region jㄎí̒
        //*****83Œǉ start*****
        /// <summary>jŏsB</summary>
        /// <param name="disposing">m܂̓tiSȂj</param>
        /// <returns>true</returns>
        protected override Boolean Dispose(Boolean disposing)
        {
            // Only the managed-dispose path stops the thread; Exit(true) also empties driveTable,
            // so a disposed instance keeps no drive records.
            if (disposing)
            {
                Exit(true);
            }

            return true;
        }
        //*****83Œǉ end*****
        #endregion

        #region CuśxAbvm
        /// <summary>䏈_^lbg[NI[vpXbhđs
        /// </summary>
        /// <param name="handler">𓀗\錋Ȃnhr̎sɗhsfp^̎</param>
        /// <returns>GN[ID</returns>
        public BesErrorID Init(CheckDriveHandler handler)
        {
            // N
            ThrowDisposeExcept();

            // d
            if (IsActive)
            {
                // A running monitor keeps its current handler; Init has to be called while
                // stopped.
                return BesErrorID.ErrorGenericBusy;
            }

            // NG[
            if (handler == null)
            {
                // A null handler is refused because the polling thread calls handler.BeginInvoke
                // for each reported drive, so Init must succeed before Start.
                return BesErrorID.ErrorGenericParam;
            }

            // CouCgۑ
            this.handler = handler;

            // 
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>䏈
        /// </summary>
        /// <param name="interval">^Ĵ</param>
        /// <returns>GN[ID</returns>
        public BesErrorID Start(Int32 interval)
        {
            // N
            ThrowDisposeExcept();

            // d
            if (IsActive)
            {
                // Returns Busy instead of starting a second polling loop.
                return BesErrorID.ErrorGenericBusy;
            }

            try
            {
                // Ĵ
                if (0 <= interval)
                {
                    // Negative intervals are ignored and the previous value (5000 ms by default)
                    // is kept; 0 is accepted, leaving Sleep(0) as the only pause between passes.
                    this.interval = interval;
                }

                // sۑ
                active = true;

                // Xbh@̏s
                if (searchThread == null)
                {
                    // A thread is created only when none is held; Exit sets searchThread to null
                    // after joining, so each Start after a Stop gets a fresh thread.
                    searchThread = new System.Threading.Thread(DriveSearchThread);
                    searchThread.Name = "Drive Search Thread (BESAutoCheckDrive)";
                }
                // Background status lets the process end even if Stop or Dispose is never called.
                searchThread.IsBackground = true;
                // active was set to true before this, so the loop's first IsActive check passes.
                searchThread.Start();

                // 
                return BesErrorID.ErrorSuccess;
            }
            catch
            {
                // On any failure creating or starting the thread, Exit(false) runs with driveTable
                // kept, and the caller receives ErrorGenericCreate.
                Exit(false);

                return BesErrorID.ErrorGenericCreate;
            }
        }

        /// <summary>䏈~
        /// </summary>
        /// <returns>GN[ID</returns>
        public BesErrorID Stop()
        {
            // N
            ThrowDisposeExcept();

            // rW㏈
            return Exit(false);
        }

        /// <summary>vo䏈
        /// </summary>
        /// <returns>GN[ID</returns>
        public BesErrorID DriveInfoClear()
        {
            // N
            ThrowDisposeExcept();

            // rW㏈
            return Clear();
        }
        #endregion

        #region vš
        /// <summary>vꗗ̃Af</summary>
        /// <returns>GN[ID</returns>
        protected BesErrorID Clear()
        {
            try
            {
                // Locks the table itself, the same object DecreaseDrives, DecreaseDrive and the
                // polling loop lock, so clearing cannot interleave with their updates.
                lock (driveTable)
                {
                    // After clearing, drives still attached count as new on the next pass and,
                    // once the initial pass is over, are reported again if they hold DATA.
                    driveTable.Clear();
                }

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>䏈I
        /// </summary>
        /// <param name="clrDriveInfo">hCu񃊃Zbg邩</param>
        /// <returns>GN[ID</returns>
        protected BesErrorID Exit(Boolean clrDriveInfo)
        {
            try
            {
                // Only a live thread is signalled and joined. Join can block for about one
                // interval, since the loop rechecks IsActive only after its Sleep.
                if (searchThread != null && searchThread.IsAlive)
                {
                    // sۑ
                    active = false;

                    // XbhI҂
                    searchThread.Join();

                    // rۑj
                    searchThread = null;
                }

                // hChvXg
                if (clrDriveInfo)
                {
                    // Stop passes false, so drive records survive and drives already seen are not
                    // reported again after a restart; Dispose passes true.
                    Clear();
                }

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
                // Exceptions from Join or Clear become ErrorGenericElse instead of propagating.
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>hCǔ̃hChvXg̏</summary>
        /// <param name="drives">h`̍XVۂ̍őhCulX</param>
        private void DecreaseDrives(ref String[] drives)
        {
            // Removes each remembered drive that is missing from the current GetLogicalDrives
            // result, so a drive that is unplugged and plugged back in is treated as new.
            lock (driveTable)
            {
                // Keys are copied into an ArrayList first because removing from a Hashtable while
                // enumerating its live Keys collection throws InvalidOperationException.
                foreach (String key in new System.Collections.ArrayList(driveTable.Keys))
                {
                    Boolean find = false;

                    for (Int32 i = 0; i < drives.Length; ++i)
                    {
                        // Plain string equality, so keys must have the same form GetLogicalDrives
                        // returns, such as E:\.
                        if (drives[i] == key)
                        {
                            find = true;

                            break;
                        }
                    }

                    if (!find)
                    {
                        driveTable.Remove(key);
                    }
                }
            }
        }

        /// <summary>w肵hCũhChvXg̏</summary>
        private void DecreaseDrive(String drive)
        {
            // Forgets a single drive so the next pass examines it again; a key that is not present
            // is ignored.
            lock (driveTable)
            {
                if (driveTable.Contains(drive))
                {
                    driveTable.Remove(drive);
                }
            }
        }

        /// <summary>O`FbNppőť_f[^f[^дΏۊO`FbN</summary>
        /// <param name="drive">h</param>
        /// <returns>true:fB݂̂f[^,false:f[^</returns>
        private Boolean IsExcludeFloppyDrive(String drive)
        {
            // Uppercases the first two characters, so a:\ gives A: and matches; a string shorter
            // than two characters throws, and the loop's outer catch absorbs it.
            String letter = drive.Substring(0, 2).ToUpper();

            if (0 == "A:".CompareTo(letter))
            {
                return true;
            }
            else if (0 == "B:".CompareTo(letter))
            {
                return true;
            }

            return false;
        }
        //add 2016.10.08 II-VS-02GpƗpȉhCuAGN[uăBlT@C폜 start
        /// <summary>obpuťA΃hChoɏobput炩̃f[^񎞂AhChoɊOꍇftHg܂B
        /// </summary>
        /// <param name="drive">h</param>
        /// <returns>true:obpuť,false:\obpuť</returns>
        private Boolean isBWCDrive(String drive)
        {
            try
            {
                // Keeps only the letter, so E:\ gives E, which DriveInfo accepts as a drive name.
                String letter = drive.Substring(0, 1).ToUpper();
                if (String.IsNullOrEmpty(letter))
                {
                    return false;
                }
                System.IO.DriveInfo driveInfo = new System.IO.DriveInfo(letter);
                // VolumeLabel throws on a drive that is not ready, and a label shorter than three
                // characters makes Substring throw; both end in the catch and count as not
                // excluded.
                String driveName = driveInfo.VolumeLabel;
                // A label starting with BWR or BWS in any case, such as bwr01, excludes the drive.
                // The loop skips such drives before recording them, so they stay out of driveTable
                // while the label matches.
                if (driveName.Substring(0, 3).ToUpper() == "BWR" || driveName.Substring(0, 3).ToUpper() == "BWS")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        //add 2016.10.08 II-VS-02GpƗpȉhCuAGN[uăBlT@C폜 end
        /// <summary>𓀗̃ReœsB</summary>
        /// <param name="ar">񓯊X̏</param>
        protected void EndReceiveThread(IAsyncResult ar)
        {
            // Completes the asynchronous handler call. The handler was passed as the state object
            // so it can be recovered here, and an exception thrown by the handler, which EndInvoke
            // rethrows, is swallowed.
            try
            {
                ((CheckDriveHandler)ar.AsyncState).EndInvoke(ar);
            }
            catch
            {
            }
        }

        /// <summary>wfBNg̎qfBNgXæ܂</summary>
        /// <param name="dir">vNVNfBNg</param>
        /// <returns>vNVŃfBNgX</returns>
        protected String[] GetDirectoryList(String dir)
        {
            // Gathers folders under a drive's DATA folder in two groups: first numbered folders in
            // DATA and in DATA\LOCAL, then event folders directly in DATA; the paths come back as
            // Directory.GetDirectories produced them.
            List<String> result = new List<String>();

            // local̉ڂӂ΂悤ɍ`
            List<String> dirs = new List<String>();

            // ʒuoo^
            dirs.Add(dir);

            //*****190Œǉ start*****
            uint unused;
            // Only the first LOCAL match is scanned; without one, only DATA itself is searched. IO
            // errors here propagate to the polling loop, which forgets the drive and retries next
            // pass.
            String[] localDirs = System.IO.Directory.GetDirectories(dir, local, System.IO.SearchOption.TopDirectoryOnly);
            if (localDirs != null && localDirs.Length > 0)
            {
                dirs.Add(localDirs[0]); //localbfBNgbh
            }
            //*****190Œǉ end*****

            for (Int32 i = 0; i < dirs.Count; ++i)
            {
                // wfBNgXĩfBNg𐮗
                String[] subdirs = System.IO.Directory.GetDirectories(dirs[i], "*", System.IO.SearchOption.TopDirectoryOnly);
                if (subdirs != null)
                {
                    // A folder qualifies when its name is exactly dirLength (8) characters and
                    // parses as an unsigned integer: 00001234 qualifies, while 1234567 (7
                    // characters) and abcd1234 do not. LOCAL itself is 5 characters, so it is
                    // never added.
                    for (Int32 l = 0; l < subdirs.Length; ++l)
                    {
                        //*****193Œǉ start*****
                        //fBNgӂ196fɂΎgC01ED
                        if (dirLength == System.IO.Path.GetFileName(subdirs[l]).Length)
                        {
                            if (uint.TryParse(System.IO.Path.GetFileName(subdirs[l]), out unused) == true)
                            {
                                result.Add(subdirs[l]);
                            }
                        }
                        //*****193Œǉ end*****
                    }
                }
            }

            //*****189Œǉ start*****
            // wfBNgX
            String[] dirList = System.IO.Directory.GetDirectories(dir, "*", System.IO.SearchOption.TopDirectoryOnly);
            if (dirList != null)
            {
                // Second group: event folders whose lower-cased name is 8 letters or digits, an
                // underscore, 14 digits, one of e # c r & $, and a final digit, 25 characters in
                // all.
                foreach (String subdir in dirList)
                {
                    String name = System.IO.Path.GetFileName(subdir).ToLower();

                    // pf[^`FbN
                    if (System.Text.RegularExpressions.Regex.IsMatch(name, @"^[a-z0-9]{8}_[0-9]{14}[e#cr&\$][0-9]$"))
                    {
                        // FbN͋ꗗԂ֐퓬ɍs
                        try
                        {
                            // Characters 9 to 22 are the 14-digit block. ParseExact with
                            // yyyyMMddHHmmss rejects digits that form no real timestamp, such as a
                            // month of 13; the parsed value itself is not kept.
                            DateTime dt = DateTime.ParseExact(name.Substring(9, 14), "yyyyMMddHHmmss", null);
                        }
                        catch (Exception ex)
                        {
                            // A bad name is logged with the exception message and skipped, so one
                            // folder cannot fail the whole list.
                            ICVLoggingForBE.OutputProcLogging(0UL, "Invalid EventFolderName[" + name + "]", ex.Message);
                            continue;
                        }

                        // Adds the original-case path, not the lower-cased name used for matching.
                        result.Add(subdir);
                    }
                }
            }
            //*****189Œǉ end*****

            // 
            return result.ToArray();
        }
        #endregion

        #region hChvXgXbht@ŌĂяo郊XbhΏ
        /// <summary>hChmXbht@</summary>
        protected void DriveSearchThread(Object param)
        {
            // init stays true only for the first pass, so drives already attached at Start are
            // recorded silently and only drives that appear later trigger the handler.
            Boolean init = true;

            while (IsActive)
            {
                try
                {
                    // SĂ̘_they[hChX
                    String[] drives = System.IO.Directory.GetLogicalDrives();
                    if (drives == null)
                    {
                        // A null drive list still ends the initial pass, so drives attached later
                        // are reported.
                        init = false;
                        System.Threading.Thread.Sleep(interval);
                        continue;
                    }

                    //gɐԂꂽhĂ,݂̂i[
                    DecreaseDrives(ref drives);

                    // Vanished drives were removed just above. Each drive now passes the filters
                    // in order: floppy letters, BWR or BWS labels, then drive type and bus.
                    for (Int32 i = 0; i < drives.Length; ++i)
                    {
                        //add 2016.10.08 II-VS-02GpƗpȉhCuAGN[uăBlT@C폜 start
                        //O`FbNοis/BeFiúj
                        if (IsExcludeFloppyDrive(drives[i]))
                        {
                            continue;
                        }
                        //add 2016.10.08 II-VS-02GpƗpȉhCuAGN[uăBlT@C폜 end
                        //add 2016.10.08 II-VS-02GpƗpȉhCuAGN[uăBlT@C폜 start
                        //O`FbN(isNûis/BeFiúj)
                        if (isBWCDrive(drives[i]))
                        {
                            continue;
                        }
                        // add 2016.10.08 II-VS-02GpƗpȉhCuAGN[uăBlT@C폜 end

                        String drive = drives[i];
                        Boolean linkDrive = false;
                        System.IO.DriveInfo info = new System.IO.DriveInfo(drive);

                        // Removable drives are accepted as they are and keep linkDrive false, so
                        // they get the write test.
                        if (info.DriveType == System.IO.DriveType.Removable)
                        {
                            //_oC
                        }
                        else
                        {
                            //hChinterface type擾
                            InterfaceType driveType = InterfaceType.Unknown;
                            // For any other drive type the bus is queried through DeviceIoControl;
                            // Unknown comes back when the device cannot be opened or queried.
                            driveType = GetInterfaceType(info);

                            // IořǋK MANU-086 Nēǉ start
                            //USBڑ̑oCƈ2TCiȏjȏ̃CɓĎMB
                            //̓nhfBXNEbv[jňꕔfȒʃGgGNX|[^EbgƔFłĂeʕʂ̕i͔F
                            if (info.DriveType == System.IO.DriveType.Fixed &&
                                driveType == InterfaceType.USB)
                            {
                                // Only a Fixed drive on a USB bus is kept, marked linkDrive so it
                                // skips the write test. Every other case, such as an internal SATA
                                // disk, a CD-ROM or a network drive, is forgotten and skipped.
                                linkDrive = true;
                            }
                            // IořǋK MANU-086 Nēǉ end
                            else
                            {
                                //TANU
                                DecreaseDrive(drive);

                                //ʐ_ۑRC ܁E1345 Nēǉ start
                                //Áiܔj̓hCũhChvXg֋Lڂ͂
                                continue;
                                //ʐ_ۑRC ܁E1345 Nēǉ end
                            }
                        }

                        //f_He[ňꎞIɋNƂ́A念_ő
                        if (!info.IsReady)
                        {
                            //hChۑȂ悤ɂ
                            DecreaseDrive(drive);
                            // A drive that is not ready, such as a card reader with no card, is
                            // forgotten so it is examined again once media is present.
                            continue;
                        }

                        try
                        {
                            // An empty string means no DATA folder; it is still stored, so the
                            // drive is not rescanned on each pass.
                            String dataDir = String.Empty;

                            //*****189Œǉ start*****
                            String[] dataDirs = System.IO.Directory.GetDirectories(drive, root, System.IO.SearchOption.TopDirectoryOnly);
                            // Takes the first DATA folder found at the drive root.
                            if (driveTable != null && dataDirs.Length != 0)
                            {
                                dataDir = dataDirs[0];
                            }
                            //*****189Œǉ end*****

                            lock (driveTable)
                            {
                                // Known drives are skipped; continue leaves the lock and moves on.
                                // A DATA folder created later on a known drive is therefore not
                                // noticed until the drive drops out of the table.
                                if (driveTable.Contains(drive))
                                {
                                    continue;
                                }
                                else
                                {
                                    // The drive is recorded before DATA is checked, so drives
                                    // without DATA are also remembered and skipped on later
                                    // passes.
                                    driveTable.Add(drive, dataDir);
                                }
                            }

                            if (String.IsNullOrEmpty(dataDir))
                            {
                                continue;
                            }

                            //fBNg𐮗
                            if (!init)
                            {
                                // Runs only after the first pass. GetDirectoryList runs before the
                                // write test, so an IO error while listing reaches the outer
                                // catch, which forgets the drive and retries next pass without
                                // notifying.
                                CheckDriveArgs arg = new CheckDriveArgs(drive, GetDirectoryList(dataDir));

                                try
                                {
                                    // hChǏݎԎsĂȂ̂ŁAt@Cǂݍݏs@\j
                                    // ̌»IhChɑĂ̂ŒȈՓIȋ@\ɂ
                                    //낤
                                    // lvP\Ȍj
                                    if (!linkDrive)
                                    {
                                        // Цꎞtt@C쐬폜s
                                        string AICTemporaryFile = drive + "\\AICFile.txt";

                                        // Write test at the drive root: an existing AICFile.txt is
                                        // only deleted; otherwise one is created, closed and
                                        // deleted. Any exception here, such as on write-protected
                                        // media, goes to the catch below and an ErrorFileReadOnly
                                        // report.
                                        if (System.IO.File.Exists(AICTemporaryFile))
                                        {
                                            // ʉꎞt@C폜
                                            System.IO.File.Delete(AICTemporaryFile);
                                        }
                                        else
                                        {
                                            // Цꎞtt@C쐬
                                            System.IO.File.Create(AICTemporaryFile).Close();
                                            // ʉꎞt@C폜
                                            System.IO.File.Delete(AICTemporaryFile);
                                        }
                                    }

                                    // 픻ʂɑOɐݒ
                                    arg.ErrID = BesErrorID.ErrorSuccess;
                                    // The handler receives this instance and the argument through
                                    // BeginInvoke, and EndReceiveThread completes the call, so a
                                    // slow handler does not hold up polling.
                                    handler.BeginInvoke(this, arg, new AsyncCallback(EndReceiveThread), handler);
                                }
                                catch
                                {
                                    //t@Cݏݍݏ݉\j
                                    // 픻ʂɑOɐݒ
                                    arg.ErrID = BesErrorID.ErrorFileReadOnly;
                                    // Same asynchronous report, but the error code tells the
                                    // handler the drive could not be written.
                                    handler.BeginInvoke(this, arg, new AsyncCallback(EndReceiveThread), handler);
                                }
                            }
                        }
                        catch
                        {
                            //h`ɓláĂ𖳎
                            DecreaseDrive(drive);
                        }
                    }

                    // Clearing init only after a full pass means every drive seen in this pass was
                    // recorded without a report.
                    init = false;

                    // Pause between passes; with the default 5000 ms, a newly inserted drive is
                    // reported within about five seconds plus the scan time.
                    System.Threading.Thread.Sleep(interval);
                }
                catch
                {
                    // An unexpected exception ends the pass early but keeps the loop running after
                    // the usual pause; drives not reached are examined on the next pass.
                    init = false;

                    System.Threading.Thread.Sleep(interval);
                }
            }
        }

        /// <summary>[foCXCX^Ct[XTcB
        /// </summary>
        /// <param name="driveInfo">hCu</param>
        /// <returns>[foCXCX^Ct[X</returns>
        protected InterfaceType GetInterfaceType(System.IO.DriveInfo driveInfo)
        {
            // ʃCX^tF[Xϐ
            InterfaceType driveType = InterfaceType.Unknown;

            // hCθtt@C𓮓I쐬
            Microsoft.Win32.SafeHandles.SafeFileHandle fileHandle = null;
            // Opens the volume device path, so drive name C:\ becomes \\.\C:, with zero desired
            // access, which Windows permits for querying device properties without read or write
            // rights.
            try
            {
                // foCXڍ\\.\C:
                fileHandle = CreateFile
                (
                    @"\\.\" + driveInfo.Name.Replace(@"\", string.Empty),
                    FILE_ANY_ACCESS,
                    System.IO.FileShare.ReadWrite,
                    IntPtr.Zero,
                    System.IO.FileMode.Open,
                    System.IO.FileAttributes.Normal,
                    IntPtr.Zero
                );
                // An invalid handle leaves the result Unknown; CreateFile reports failure this way
                // rather than by throwing.
                if (!fileHandle.IsInvalid)
                {
                    // IOCTL_STORAGE_QUERY_PROPERTY̒vCX^tF[X
                    uint dwIoControlCode = CTL_CODE(IOCTL_STORAGE_BASE, 0x500, METHOD_BUFFERED, FILE_ANY_ACCESS);

                    // 
                    STORAGE_PROPERTY_QUERY query = new STORAGE_PROPERTY_QUERY();
                    // PropertyId 0 (StorageDeviceProperty) with QueryType 0
                    // (PropertyStandardQuery) asks for the device descriptor. The control code
                    // built above is 0x2D1400: 0x2D << 16 gives 0x2D0000, 0x500 << 2 gives 0x1400,
                    // and method and access are 0.
                    query.PropertyId = 0;
                    query.QueryType = 0;

                    //X\XΌ肢̂DeviceIoControlɂoCXy͂̑ʂɃAN܂
                    STORAGE_DEVICE_DESCRIPTOR desc = new STORAGE_DEVICE_DESCRIPTOR();
                    // retSize receives the byte count the device returned; the result is judged by
                    // BusType alone.
                    uint retSize = 0u;

                    // IOCTL_STORAGE_QUERY_PROPERTYs
                    if (DeviceIoControl
                    (
                        fileHandle,
                        dwIoControlCode,
                        ref query,
                        (uint)Marshal.SizeOf(query),
                        ref desc,
                        (uint)Marshal.SizeOf(desc),
                        out retSize,
                        IntPtr.Zero
                    ))
                    {
                        //`FbN͂Ȃ̂ŁAHDD/SDD/HDĐ͂Ȃ
                        if (Enum.IsDefined(typeof(InterfaceType), (Int32)desc.BusType))
                        {
                            // A bus number with no InterfaceType member, such as 20, leaves
                            // Unknown. The enum follows the Windows STORAGE_BUS_TYPE numbering, in
                            // which USB is 7.
                            driveType = (InterfaceType)(desc.BusType);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                //n
                if (fileHandle != null)
                {
                    // The handle is closed on every path, including failed opens and exceptions.
                    fileHandle.Close();
                }
            }

            return driveType;
        }

        /// <summary>
        /// @\]
        /// </summary>
        /// <param name="DeviceType">foCXRs[l^̃C^tF[X</param>
        /// <param name="Function">Function</param>
        /// <param name="Method">Method</param>
        /// <param name="Access">Access</param>
        private uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            // Packs a Windows I/O control code: device type from bit 16 up, access in bits 14-15,
            // function in bits 2-13 and method in bits 0-1; GetInterfaceType passes 0x2D, 0x500, 0
            // and 0.
            return ((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method);
        }
        #endregion
    }
}
