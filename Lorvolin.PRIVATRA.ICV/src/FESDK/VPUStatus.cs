/*
 * Tracks a device connection and its operating modes as one bit-flag value that many threads can
 * query and change under a shared lock. Start records the client kind and a logger, Connect turns
 * on the FE or BE connection bit for that client kind, and SetMode and ClearMode turn other bits
 * on and off while keeping the live, archive and admin modes apart. Each Is method tests one bit
 * and answers false if anything throws. Disconnect drops every bit except an active DVD-burning
 * bit, and Stop detaches the logger so later errors go unreported.
 */
using System;
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public class VPUStatus
    {
        /// <summary>
        /// Guards status, client, log and vpu. C# lock is re-entrant on the same thread, so
        /// SetMode, ClearMode and Disconnect can call each other, and the Is methods, while already
        /// holding it.
        /// </summary>
        object lockObj = new object();
        #region enum
        /// <summary>
        /// Each member other than Disconnect is a single bit, so any mix of states is held at once
        /// in one value joined with the | operator. Disconnect is zero and can't be found by a bit
        /// test, which is why SetMode compares it with ==.
        /// </summary>
        public enum Status
        {
            /// <summary>
            /// 切断状態
            /// </summary>
            Disconnect = 0x00,
            /// <summary>
            /// BEに接続中
            /// </summary>
            ConnectBE = 0x01,
            /// <summary>
            /// FEに接続中
            /// </summary>
            ConnectFE = 0x02,
            /// <summary>
            /// ライブモード
            /// </summary>
            Live_Mode = 0x04,
            /// <summary>
            /// アーカイブモード
            /// </summary>
            Archive_Mode = 0x08,
            /// <summary>
            /// アップロード中(自動)
            /// </summary>
            AutoUpload = 0x10,
            /// <summary>
            /// アップロード中(手動)
            /// </summary>
            ManualUpload = 0x20,
            /// <summary>
            /// ヘッド部カメラ映像状態
            /// </summary>
            Streaming = 0x40,
            /// <summary>
            /// 録画開始からON
            /// </summary>
            Record = 0x80,
            /// <summary>
            /// 録画停止からOFF
            /// </summary>
            PostRecord = 0x100,
            /// <summary>
            /// 復元中
            /// </summary>
            Restore = 0x200,
            /// <summary>
            /// ACCオフから1分以内
            /// </summary>
            AccOff = 0x400,
            /// <summary>
            /// 設定反映中
            /// </summary>
            RegistConfig = 0x800,
            /// <summary>
            /// DVD書込み中
            /// </summary>
            DVDBurning = 0x1000,
            /// <summary>
            /// バージョンアップ中
            /// </summary>
            VersionUp = 0x2000,
            /// <summary>
            /// USBフォーマット中
            /// </summary>
            Format = 0x4000,
            /// <summary>
            /// 全ファイル削除中
            /// </summary>
            DelAllFile = 0x8000,
            /// <summary>
            /// 設定値復元中
            /// </summary>
            RestoreConfig = 0x10000,
            /// <summary>
            /// 初期化中
            /// </summary>
            FactoryDefault = 0x20000,
            /// <summary>
            /// カメラレンズロック解除中。
            /// </summary>
            LidOpen = 0x40000,
            ReqClose = 0x80000,
            /// <summary>
            /// 管理者モード
            /// </summary>
            Admin_Mode = 0x100000,
            /// <summary>
            /// ClearMode also clears this bit whenever ConnectBE is cleared, and IsStreamingBE
            /// reads it.
            /// </summary>
            StreamBE = 0x200000,
        }
        #endregion
        /// <summary>
        /// The current mix of Status bits. It starts at zero, the same value as Disconnect, so a
        /// new instance counts as disconnected until Connect or SetMode adds a connection bit.
        /// </summary>
        Status status;
        /// <summary>
        /// Null before Start and after Stop. While it is null, OutputLog writes nothing.
        /// </summary>
        ICVLoggingForFE log;
        /// <summary>
        /// Chooses the connection bit that Connect sets. It keeps the Frontend default if Connect
        /// is called before Start, and Stop leaves it unchanged.
        /// </summary>
        ClientType client = ClientType.Frontend;
        /// <summary>
        /// Stored by Connect and not read anywhere in this class.
        /// </summary>
        VpuType vpu;
        /// <summary>
        /// 開始を通知する.開始通知後は、必ず停止を通知しなければならない.
        /// </summary>
        /// <returns>成功すればTrue、失敗はFalse.</returns>
        public bool Start(ClientType type, ICVLoggingForFE log)
        {
            // The body only assigns two fields under the lock, so false comes back only if
            // something here throws.
            try
            {
                lock (lockObj)
                {
                    // Later Connect calls read this to choose between ConnectFE and ConnectBE.
                    this.client = type;
                    this.log = log;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 停止を通知する.
        /// </summary>
        /// <returns>成功すればTrue、失敗はFalse.</returns>
        public bool Stop()
        {
            try
            {
                lock (lockObj)
                {
                    // Only the logger is dropped. The status bits and client kind stay as they
                    // are, so queries keep working after Stop.
                    this.log = null;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="message">ログ</param>
        private void OutputLog(string message)
        {
            // Called from the catch blocks of the query and connect methods. It reads log and
            // status without taking the lock, and it swallows its own errors so logging can't
            // throw out of a catch handler.
            try
            {
                if (null == this.log)
                {
                    return;
                }
                // Status has no Flags attribute, so ToString gives a member name only when the
                // value matches one member exactly. A mix such as ConnectFE|Live_Mode (0x06) is
                // printed as its number, "6".
                this.log.OutputErrLogging(message + " / " + this.status.ToString());
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 切断状態の判定を行う
        /// </summary>
        /// <returns>切断状態ならTrue、接続中の場合はFalseを返却</returns>
        public bool IsDisconnect()
        {
            try
            {
                lock (this.lockObj)
                {
                    // Both connection bits must be absent for a true result. Other bits do not
                    // matter here, so a status holding only DVDBurning, as Disconnect can leave
                    // it, still counts as disconnected.
                    if (Status.ConnectBE == (Status.ConnectBE & this.status))
                    {
                        return false;
                    }
                    if (Status.ConnectFE == (Status.ConnectFE & this.status))
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                this.OutputLog( e.Message);
                // On failure this reports disconnected, which is the opposite default to the other
                // queries, where failure reports false.
                return true;
            }
        }
      /// <summary>
        /// BE接続中の判定を行う
        /// </summary>
        /// <returns>BE接続中はTrue、それ以外はFalseを返却</returns>
        public bool IsConnectBE()
        {
            try
            {
                lock (this.lockObj)
                {
                    // Only Connect for a non-Frontend client sets this bit on its own. SetMode
                    // with ConnectBE in the argument also sets it, and ClearMode(ConnectBE)
                    // removes it along with StreamBE.
                    if (Status.ConnectBE == (Status.ConnectBE & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }
        /// <summary>
        /// FE接続中の判定を行う
        /// </summary>
        /// <returns>FE接続中はTrue、それ以外はFalseを返却</returns>
        public bool IsConnectFE()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.ConnectFE == (Status.ConnectFE & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }
        /// <summary>
        /// ライブ画像の表示判定を行う
        /// </summary>
        /// <returns>ライブ画像の表示ならばTrue、表示以外ならFalseを返却</returns>
        public bool IsLive()
        {
            try
            {
                lock (this.lockObj)
                {
                    // Besides a direct SetMode, this bit is also set whenever ConnectFE is set. It
                    // is cleared when Archive_Mode or Admin_Mode is set through SetMode.
                    if (Status.Live_Mode == (Status.Live_Mode & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }
        /// <summary>
        /// アーカイブ画像の表示判定を行う
        /// </summary>
        public bool IsArchive()
        {
            try
            {
                lock (this.lockObj)
                {
                    // Setting Archive_Mode through SetMode clears Live_Mode and Admin_Mode first.
                    // A later Live_Mode or Admin_Mode set clears this bit again.
                    if (Status.Archive_Mode == (Status.Archive_Mode & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }
        /// <summary>
        /// イベント情報のアップロード中の判定を行う
        /// </summary>
        public bool IsAutoUpload()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.AutoUpload == (Status.AutoUpload & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }

        }

        /// <summary>
        /// 手動アップロード中の判定を行う
        /// </summary>
        public bool IsManualUpload()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.ManualUpload == (Status.ManualUpload & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }
        /// <summary>
        /// ベース部のストリーミング中の判定を行う
        /// </summary>
        public bool IsStreaming()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.Streaming == (Status.Streaming & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }

        /// <summary>
        /// 録画中の判定を行う
        /// </summary>
        /// <returns>録画中はTrue、録画中でない場合はFalseを返却</returns>
        public bool IsRecord()
        {
            try
            {
                lock (lockObj)
                {
                    if (Status.Record == (Status.Record & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }

        /// <summary>
        /// ポスト録画中の判定を行う
        /// </summary>
        /// <returns>ポスト録画中ならTrue、それ以外はFalseを返却</returns>
        public bool IsPostRecord()
        {
            try
            {
                lock (lockObj)
                {
                    if (Status.PostRecord == (Status.PostRecord & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message);
                return false;
            }
        }

        public bool IsRestore()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.Restore == (Status.Restore & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }

        public bool IsAccOff()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.AccOff == (Status.AccOff & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }

        public bool IsRegistConfig()
        {
            try
            {
                lock (this.lockObj)
                {
                    // Setting Live_Mode or Archive_Mode clears this bit. SetMode with an
                    // InternalMode value other than live, admin or archive also clears it. Setting
                    // Admin_Mode leaves it alone.
                    if (Status.RegistConfig == (Status.RegistConfig & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }

        public bool IsDVDBurning()
        {
            try
            {
                lock (this.lockObj)
                {
                    // This bit is the only one that survives Disconnect.
                    if (Status.DVDBurning == (Status.DVDBurning & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }

        public bool IsVersionUp()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.VersionUp == (Status.VersionUp & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }

        public bool IsFormat()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.Format == (Status.Format & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }

        public bool IsDelAllFile()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.DelAllFile == (Status.DelAllFile & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message);
                return false;
            }
        }

        public bool IsRestoreConfig()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.RestoreConfig == (Status.RestoreConfig & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message);
                return false;
            }
        }

        public bool IsFactoryDefault()
        {
            try
            {
                lock (this.lockObj)
                {
                    if (Status.FactoryDefault == (Status.FactoryDefault & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }

        public bool IsLidOpen()
        {
            try
            {
                lock (this.lockObj )
                {
                    if (Status.LidOpen == (Status.LidOpen & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
               this.OutputLog( e.Message );
                return false;
            }
        }
        public bool IsAdmin()
        {
            try
            {
                lock (this.lockObj)
                {
                    // Setting Admin_Mode clears Live_Mode and Archive_Mode. Setting either of
                    // those clears this bit in turn.
                    if (Status.Admin_Mode == (Status.Admin_Mode & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                this.OutputLog(e.Message);
                return false;
            }
        }
        public bool IsStreamingBE()
        {
            try
            {
                lock (this.lockObj)
                {
                    // This bit is cleared together with ConnectBE, so it cannot outlast a
                    // ClearMode call that removes the BE connection.
                    if (Status.StreamBE == (Status.StreamBE & this.status))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                this.OutputLog(e.Message);
                return false;
            }
        }
        public bool Connect(VpuType type)
        {
            try
            {
                lock (lockObj)
                {
                    // Stored before the bit change so the type is recorded even though SetMode
                    // below is what can fail.
                    this.vpu = type;
                    // The client kind comes from Start, or from the Frontend default if Start was
                    // never called.
                    if (ClientType.Frontend == this.client)
                    {
                        // Through SetMode, ConnectFE also switches on Live_Mode and clears admin,
                        // archive and config-apply. ConnectBE below gets no such extra bits.
                        SetMode(Status.ConnectFE);
                    }
                    else
                    {
                        SetMode(Status.ConnectBE);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                this.OutputLog(e.Message);
                return false;
            }
        }
        public bool Disconnect()
        {
            try
            {
                lock (lockObj)
                {
                    // IsDVDBurning takes the lock again. That is fine, because lock is re-entrant
                    // on the same thread.
                    if (IsDVDBurning())
                    {
                        // DVD焼き中ならDisconnectしない
                        this.status = Status.DVDBurning;
                    }
                    else
                    {
                        this.status = Status.Disconnect;
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                this.OutputLog(e.Message);
                return false;
            }
        }
        public bool SetMode(Status status)
        {
            try
            {
                lock (lockObj)
                {
                    // Passing exactly zero is treated as a full disconnect. Any other value is
                    // merged in bit by bit below, so several bits can be set in one call.
                    if (Status.Disconnect == status)
                    {
                        return Disconnect();
                    }
                    // Recurses with Live_Mode alone, so an FE connection first clears Admin_Mode,
                    // Archive_Mode and RegistConfig before both bits are added.
                    if (Status.ConnectFE == (Status.ConnectFE & status))
                    {
                        SetMode(Status.Live_Mode);
                    }
                    if (Status.Live_Mode == (Status.Live_Mode & status))
                    {
                        // ライブモードなら管理者モード、アーカイブモード、設定反映中モードを降ろす
                        ClearMode(Status.Admin_Mode);
                        ClearMode(Status.Archive_Mode);
                        ClearMode(Status.RegistConfig);
                    }
                    // The exclusion checks run in this fixed order against the argument. Even if
                    // the argument holds several of these modes, every bit in it is still set by
                    // the final OR, because the clears only remove bits already in status.
                    if (Status.Archive_Mode == (Status.Archive_Mode & status))
                    {
                        // アーカイブモードならライブモード、管理者モード、設定反映中モードを降ろす
                        ClearMode(Status.Live_Mode);
                        ClearMode(Status.Admin_Mode);
                        ClearMode(Status.RegistConfig);
                    }
                    // RegistConfig is not cleared here, unlike the live and archive cases.
                    if (Status.Admin_Mode == (Status.Admin_Mode & status))
                    {
                        // 管理者モードならライブモードとアーカイブモードを降ろす
                        ClearMode(Status.Live_Mode);
                        ClearMode(Status.Archive_Mode);
                    }
                    // Example: status ConnectFE|Archive_Mode (0x0A) with Admin_Mode (0x100000)
                    // passed in. Live_Mode and Archive_Mode are cleared, leaving 0x02, and the OR
                    // gives 0x100002.
                    this.status |= status;
                    return true;
                }
            }
            catch (Exception)
            {
                // Unlike the query methods, failures here are not logged.
                return false;
            }
        }
        public bool ClearMode(Status status)
        {
            try
            {
                lock (lockObj)
                {
                    // Dropping the BE connection also drops the BE streaming bit, and the
                    // recursion clears it before the main mask is applied.
                    if (Status.ConnectBE == (Status.ConnectBE & status))
                    {
                        ClearMode(Status.StreamBE);
                    }
                    // Several bits can be cleared in one call, and bits that are not set are left
                    // as they were. Example: status StreamBE|ConnectBE|Live_Mode (0x200005) with
                    // ConnectBE passed in gives 0x04.
                    this.status &= (~status);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Maps the three named InternalMode values onto the matching Status mode, so the same
        /// exclusion rules apply. Any other value clears all four display and config modes.
        /// </summary>
        public bool SetMode(InternalMode mode)
        {
            if (InternalMode.LIVE_MODE == mode)
            {
                return SetMode(Status.Live_Mode);
            }
            if (InternalMode.ADMIN_MODE == mode)
            {
                return SetMode(Status.Admin_Mode);
            }
            if (InternalMode.ARCHIVE_MODE == mode)
            {
                return SetMode(Status.Archive_Mode);
            }
            // Each ClearMode call takes the lock on its own, and the result is true no matter what
            // those calls return.
            ClearMode(Status.Live_Mode);
            ClearMode(Status.Admin_Mode);
            ClearMode(Status.Archive_Mode);
            ClearMode(Status.RegistConfig);
            return true;
        }
    }
}
