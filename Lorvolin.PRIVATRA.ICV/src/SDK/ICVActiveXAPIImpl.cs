namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APL.ACTX;
    using Lorvolin.PRIVATRA.ICV.Authentication;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.Threading;
    using Lorvolin.PRIVATRA.ICV.SDK.SSD;
    using System.Windows.Forms;
    using UtilFunc = Lorvolin.PRIVATRA.ICV.COMMON.UtilFunc;

    /// <summary>
    /// ICVActiveXAPIImpl
    /// </summary>
    public class ICVActiveXAPIImpl : ICVActiveXAPIImplBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ICVActiveXAPIImpl" /> class.
        /// </summary>
        public ICVActiveXAPIImpl()
        {
        }

        #region ActiveX public method
        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <param name="actXKey">Key to be attached to the generated instance.</param>
        /// <param name="vputype">Value indicating VpuType.</param>
        /// <param name="screenType">Value indicating ScreenType.</param>
        /// <returns></returns>
        public override ResultCode CreateInstance(string actXKey, VpuType vputype, ScreenType screenType)
        {
            // Every entry point first pumps pending Windows Forms messages with DoEvents, so
            // queued UI and control callbacks run before the call. Keep this step ahead of the
            // instance lookup.
            ICVApplication.AppLogger.Debug("actXKey=" + actXKey + ", vputype=" + vputype + ", screenType=" + screenType);

            // Messages are pumped only after the debug line has been written, so the log records
            // the request even if a handler pumped here changes state.
            System.Windows.Forms.Application.DoEvents();
            try
            {
                // Whatever result the manager returns is passed through unchanged. Only an
                // exception is turned into API_FAIL.
                return ActXInterfaceManager.CreateInstance(actXKey, vputype, screenType);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return ResultCode.API_FAIL;
            }
        }

        /// <summary>
        /// Checks if the instance matches the received instance.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be checked.</param>
        /// <param name="vputype">Value indicating VpuType.</param>
        /// <returns>
        ///   <c>true</c> if instance exists; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsCreateInstance(string actXKey, VpuType vputype)
        {
            System.Windows.Forms.Application.DoEvents();

            // Most methods below follow the same contract. An unknown key is logged at debug level
            // and answered with a neutral value: false, -1, 0, an empty string or null. No
            // exception reaches the caller.
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // The type check is delegated to the instance. A thrown exception reads the same
                // as "not created".
                return instance.IsCreateInstance(vputype);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Destroys the instance matching the received key.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be destroyed.</param>
        public override void ReleaseInstance(string actXKey)
        {
            ICVApplication.AppLogger.Debug("actXKey=" + actXKey);

            System.Windows.Forms.Application.DoEvents();
            try
            {
                // Release failures are logged and swallowed, so the caller can't tell a failed
                // release from a successful one.
                ActXInterfaceManager.ReleaseInstance(actXKey);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
            }
        }

        /// <summary>
        /// Destroys all exsisting instances.
        /// </summary>
        public override void ReleaseInstanceAll()
        {
            ICVApplication.AppLogger.Debug(string.Empty);

            System.Windows.Forms.Application.DoEvents();
            try
            {
                // Same rule as the single release: exceptions are logged, never rethrown.
                ActXInterfaceManager.ReleaseInstanceAll();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
            }
        }

        /// <summary>
        /// Cleares the image.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be destroyed.</param>
        /// <param name="instance_id">VEI ID.</param>
        /// <returns>
        ///   <c>true</c> if image clear success; otherwise, <c>false</c>.
        /// </returns>
        public override bool ClearImage(string actXKey, int instance_id)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // VPU2.5 instances clear by VEI ID and report their own result. The other branch
                // has no per-instance ID and no result, so it counts as success unless it throws.
                if (instance.isVPU25())
                {
                    return instance.ClearImage(instance_id);
                }
                else
                {
                    instance.ClearImage20();
                }

                // Reached only on the non-VPU2.5 path.
                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Cancels the drawing screen by destroying the drawing window instance created earlier.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be destroyed.</param>
        /// <param name="instance_id">VEI ID.</param>
        /// <returns>
        ///   <c>true</c> drawing window instance deletion succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool RemoveVideoWindow(string actXKey, int instance_id)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // The result comes straight from the instance. Only a missing instance or an
                // exception is turned into false.
                return instance.RemoveVideoWindow(instance_id);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes the metadata list.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be deleted.</param>
        /// <returns>
        ///   <c>true</c> if metadata list deletion succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool DeleteMetaList(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.DeleteMetaList();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes the play list.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be deleted.</param>
        /// <param name="instance_id">Target VEI ID.</param>
        /// <returns>
        ///   <c>true</c> if play list deletion succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool DeletePlayList(string actXKey, int instance_id)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.DeletePlayList(instance_id);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes the RemovePlayModule.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be deleted.</param>
        /// <param name="instance_id">VEI Instance ID.</param>
        /// <returns>
        ///   <c>true</c> if RemovePlayModule deletion was successful; otherwise, <c>false</c>.
        /// </returns>
        public override bool RemovePlayModule(string actXKey, int instance_id)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.RemovePlayModule(instance_id);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the receiving method of binary meta.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set.</param>
        /// <param name="mode">The mode.</param>
        /// <returns>
        ///   <c>true</c> if binary meta reception method setting succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetRcvMetaBinary(string actXKey, int mode)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetRcvMetaBinary(mode);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the parameters.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set.</param>
        /// <param name="name">Paramater name.</param>
        /// <param name="value">Parameter value.</param>
        /// <returns>
        ///   <c>true</c> if parameter setting succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetParam(string actXKey, string name, string value)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetParam(name, value);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the playback OSD.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="agency">即OSD表示パラメータの「機関名称」項目.</param>
        /// <param name="unit">即OSD表示パラメータの「ユニット」項目.</param>
        /// <param name="shift">即OSD表示パラメータの「シフト」項目.</param>
        /// <param name="area">即OSD表示パラメータの「エリア」項目.</param>
        /// <param name="vehicleID">即OSD表示パラメータの「車両ID」項目.</param>
        /// <param name="officer1_ID">即OSD表示パラメータの「担当1」項目.</param>
        /// <param name="officer1_Name">即OSD表示パラメータの「担当1名」項目.</param>
        /// <param name="officer2_ID">即OSD表示パラメータの「担当2」項目.</param>
        /// <param name="officer2_Name">即OSD表示パラメータの「担当2名」項目.</param>
        /// <param name="camera_ID">即OSD表示パラメータの「カメラID」項目.</param>
        /// <param name="gPS_LAT">即OSD表示パラメータの「GPS緯度」項目.</param>
        /// <param name="gPS_LON">即OSD表示パラメータの「GPS経度」項目.</param>
        /// <param name="gPS_SPD">即OSD表示パラメータの「GPS速度」項目.</param>
        /// <param name="radar_OWN">即OSD表示パラメータの「レーダー速度」項目(OWN).</param>
        /// <param name="radar_TGT">即OSD表示パラメータの「レーダー速度」項目(TGT).</param>
        /// <param name="fiveFields">即OSD表示パラメータの「5項目」項目.</param>
        /// <param name="fiveFields_BWC">即OSD表示パラメータの「5項目上段1行固定」項目.</param>
        /// <param name="trigger">即OSD表示パラメータの「表示要因表示」項目</param>
        /// <param name="timeStamp">即OSD表示パラメータの「表示日時」項目(bit.1がレコーダ、bit.2がキャプチャサーバ、bit.4がPC)</param>
        /// <param name="textLine">即OSD表示パラメータの「情報テキスト行数」項目.</param>
        /// <param name="strColor">即OSD表示パラメータの「文字色」項目.</param>
        /// <param name="borderColor">即OSD表示パラメータの「縁取り色」項目.</param>
        /// <param name="strPos">即OSD表示パラメータの「表示位置 」項目.</param>
        /// <param name="strFont">即OSD表示パラメータの「フォント設定 」項目.</param>
        /// <param name="displayMode">即OSD表示パラメータの「表示方法 」項目.</param>
        /// <param name="displayOrder">即OSD表示パラメータの「表示順序 」項目.</param>
        /// <returns>
        ///   <c>true</c> if playback OSD setting succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetPlayOSD(string actXKey, int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // The arguments go through in the same order as the signature. Any reordering here
                // must match the instance's parameter list exactly, because every field except the
                // font is an int and a swap would still compile.
                return instance.SetPlayOSD(agency, unit, shift, area, vehicleID, officer1_ID, officer1_Name, officer2_ID, officer2_Name, camera_ID, gPS_LAT, gPS_LON, gPS_SPD, radar_OWN, radar_TGT, fiveFields, fiveFields_BWC, trigger, timeStamp, textLine, strColor, borderColor, strPos, strFont, displayMode, displayOrder);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #region vpu25

        /// <summary>
        /// Adds to play module.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="source_type">Type of original data to be played.</param>
        /// <param name="channel">The channel.</param>
        /// <returns>
        ///   VEI ID.
        /// </returns>
        public override int AddPlayModule(string actXKey, int source_type, int channel)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // -1 is the failure value for the VEI ID, so callers must treat any negative
                // return as "no play module".
                return -1;
            }

            try
            {
                // The instance's return value is the VEI ID that later calls pass as instance_id.
                return instance.AddPlayModule(source_type, channel);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Adds to play list.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be added.</param>
        /// <param name="instance_id">VEI ID.</param>
        /// <param name="file_no">File number.</param>
        /// <param name="file_path">File path.</param>
        /// <param name="file_start">File start.</param>
        /// <returns>
        ///   <c>true</c> if play list addition succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool AddPlayList(string actXKey, int instance_id, int file_no, string file_path, string file_start)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.AddPlayList(instance_id, file_no, file_path, file_start);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25
        /// <summary>
        /// Adds the metadata list.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be added.</param>
        /// <param name="idNo">File number.</param>
        /// <param name="url">File URL.</param>
        /// <param name="charset">The charset.</param>
        /// <returns>
        ///   <c>true</c> if metadata list addition succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool AddMetaList(string actXKey, int idNo, string url, string charset)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.AddMetaList(idNo, url, charset);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        #endregion
        /// <summary>
        /// Adds a video window.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be adde.</param>
        /// <param name="id">VEI ID.</param>
        /// <param name="hwnd">Value of the drawing destination window handle.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="left">The left.</param>
        /// <param name="top">The top.</param>
        /// <returns>
        ///   <c>true</c> if video window addition succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override int AddVideoWindow(string actXKey, int id, long hwnd, int width, int height, int left, int top)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return -1;
            }

            try
            {
                // The two recorder types take different arguments. VPU2.5 has no position, so left
                // and top are ignored on that path.
                if (instance.isVPU25())
                {
                    // The boolean VPU2.5 result is mapped to the int contract: true gives 0 and
                    // false gives -1. The other branch already returns an int and is passed
                    // through as it is.
                    return instance.AddVideoWindow(id, hwnd, width, height) == true ? 0 : -1;
                }
                else
                {
                    // The argument order differs from the public signature here: handle first,
                    // then the ID, then position before size.
                    return instance.AddVideoWindow(hwnd, id, left, top, width, height);
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Saves the thumbnail.
        /// </summary>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="utc_time">UTC time.</param>
        /// <param name="file_name">File name.</param>
        /// <param name="format">The format.</param>
        /// <returns>
        ///   <c>true</c> if thumbnail save success; otherwise, <c>false</c>.
        /// </returns>
        public override bool SaveThumbnail(string actXKey, int instanceId, string utc_time, string file_name, int format)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SaveThumbnail(instanceId, utc_time, file_name, format);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Redraws the window.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be added.</param>
        /// <param name="handle">Value of the video device window handle.</param>
        /// <returns>
        ///   <c>true</c> if redraw window succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool RedrawWindow(string actXKey, int handle)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // VPU2.5 redraws without a handle. The handle argument is used only on the other
                // path.
                if (instance.isVPU25())
                {
                    return instance.RedrawWindow();
                }
                else
                {
                    return instance.RedrawWindow(handle);
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Gets the aspect ratio.
        /// </summary>
        /// <param name="actXKey">Key of the instance to get an aspect ratio.</param>
        /// <returns>
        ///   Aspect ratio.
        /// </returns>
        public override double GetAspectRatio(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // 0 is the failure value, so a caller dividing by the ratio must check for it
                // first.
                return 0d;
            }

            try
            {
                return instance.GetAspectRatio();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return 0d;
            }
        }

        /// <summary>
        /// Sets video audio volumes.
        /// </summary>
        /// <param name="instance_id">VEI ID.</param>
        /// <param name="volume">Volume.</param>
        /// <param name="balance">Balance.</param>
        /// <returns>
        ///   <c>true</c> if audio volume setting succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetAudioVolume(string actXKey, int instance_id, int volume, int balance)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetAudioVolume(instance_id, volume, balance);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the drawing area of the instance.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="id">VEI ID.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="left">The left.</param>
        /// <param name="top">The top.</param>
        /// <returns>
        ///   <c>true</c> if instance drawing area setting succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetVideoRect(string actXKey, int id, int width, int height, int left, int top)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // The VPU2.5 path takes only a size. Left and top are dropped there.
                if (instance.isVPU25())
                {
                    return instance.SetVideoRect(id, width, height);
                }
                else
                {
                    // The non-VPU2.5 overload takes position before size, unlike the public
                    // signature.
                    return instance.SetVideoRect(id, left, top, width, height);
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Changes URL access methods (open).
        /// </summary>
        /// <param name="actXKey">Key of the instance to use file system API.</param>
        /// <param name="url">URL to be opened (PIs are http://192.168.0.155:19000/{@+relative path}, FEs are \\192.168.0.155\{@+relative path}).</param>
        /// <param name="openflag">Opening method (＿Enable open whether or not specified file exsists.Enables specification of V_IN_RDONLY, V_IN_WRONLY, V_IN_RDWR, V_IN_APPEND, V_IN_OVERWRITE, V_IN_APPENDEX, V_IN_RDONLYEX).</param>
        /// <param name="carset">Case format.</param>
        /// <returns>
        ///  fd value; 0 on failure.
        /// </returns>
        public override int FsOpen(string actXKey, string url, int openflag, string carset)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // 0 means "no fd" in both the not-found and the exception case, matching the
                // documented failure value.
                return 0;
            }

            try
            {
                return instance.FsOpen(url, openflag, carset);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Changes URL access methods (close).
        /// </summary>
        /// <param name="actXKey">Key of the instance to use file system API.</param>
        /// <param name="fd">fd.</param>
        public override void FsClose(string actXKey, int fd)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return;
            }

            try
            {
                // Close failures are only logged. The caller gets no signal.
                instance.FsClose(fd);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
            }
        }

        /// <summary>
        /// Changes URL access methods (get_size).
        /// </summary>
        /// <param name="actXKey">Key of the instance to use file system API.</param>
        /// <param name="url">URL to be opened (PIs are http://192.168.0.155:19000/{@+relative path}, FEs are \\192.168.0.155\{@+relative path}).</param>
        /// <returns>
        ///   File size.
        /// </returns>
        public override double FsGetSizeD(string actXKey, string url)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // A size of 0 also comes back on failure, so an empty file can't be told apart
                // from an error.
                return 0;
            }

            try
            {
                return instance.FsGetSizeD(url);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Changes URL access methods (read).
        /// </summary>
        /// <param name="actXKey">Key of the instance to use file system API.</param>
        /// <param name="fd">fd value returned by fs_open.</param>
        /// <param name="len">Number of bytes to read.</param>
        /// <returns>
        ///   File data that was read.
        /// </returns>
        public override byte[] FsRead(string actXKey, int fd, int len)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // null, not an empty array, marks failure. Callers must null-check before reading
                // the length.
                return null;
            }

            try
            {
                // The instance's result is cast to byte[]. A different runtime type throws
                // InvalidCastException, which is caught and returned as null.
                return (byte[])instance.FsRead(fd, len);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Changes URL access methods (seek).
        /// </summary>
        /// <param name="actXKey">Key of the instance to use file system API.</param>
        /// <param name="fd">fd value returned by fs_open.</param>
        /// <param name="offset">Read start position of open target.</param>
        /// <param name="whence">Movement start position of open target.</param>
        /// <returns>
        ///   <c>true</c> if fs seek's d succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool FsSeekD(string actXKey, int fd, double offset, int whence)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.FsSeekD(fd, offset, whence);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Changes URL access methods (get_url).
        /// </summary>
        /// <param name="actXKey">Key of the instance to use file system API.</param>
        /// <param name="url">URL to be opened (PIs are http://192.168.0.155:19000/{@+relative path}, FEs are \\192.168.0.155\{@+relative path}).</param>
        /// <param name="carset">Case format.</param>
        /// <returns>
        ///   Absolute URL or file path.
        /// </returns>
        public override string FsGetURL(string actXKey, string url, string carset)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // An empty string stands for failure, so an empty URL can't be told apart from an
                // error.
                return string.Empty;
            }

            try
            {
                return instance.FsGetURL(url, carset);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Changes URL access methods (Delete).
        /// </summary>
        /// <param name="actXKey">Key ot the instance to use file system API.</param>
        /// <param name="url">URL to be processed (PIs are http://192.168.0.155:19000/{@+relative path}, FEs are \\192.168.0.155\{@+relative path}).</param>
        /// <param name="status">Retains 0 on successful deletion and returns V_FS_RET_ERR_TARGETFILENONE.</param>
        /// <returns>
        ///   <c>true</c> if fs delete succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool FsDelete(string actXKey, string url, out int status)
        {
            // status is assigned before any early return so the out parameter is always set. It
            // stays 0 when the instance is missing or an exception is thrown.
            status = 0;

            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // The instance updates status by reference, so a value it writes before throwing
                // is still visible to the caller.
                return instance.FsDelete(url, ref status);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the background color alone.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="color">Color.</param>
        /// <returns>
        ///   <c>true</c> if background-color only setting succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetBackColor(string actXKey, int instanceId, int color)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetBackColor(instanceId, color);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Checks whether there are communications.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be checked.</param>
        /// <returns>
        ///   <c>true</c> If connected, returns true; if there has been a connection error, returns false.
        /// </returns>
        public override bool IsAlive(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // IsAlive and VpuEvControl_EVIsAlive forward to the same instance call.
                return instance.VpuEvControl_EVIsAlive();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #region vpu25

        /// <summary>
        /// Opens the RTP3.
        /// </summary>
        /// <param name="actXKey">Key of the instance for accepting RTP streaming distribution.</param>
        /// <param name="port_no">Reception port number.</param>
        /// <param name="range">Number of reception ports that can be used when opening.</param>
        /// <returns>
        ///   <c>true</c> if RTP3's open succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool OpenRTP3(string actXKey, int port_no, int range)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.OpenRTP3(port_no, range);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// (Only in ActxT;VCS) updates tables to display on screen.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="appType">Type of application status(0:Closed ,1:Process again).</param>
        /// <returns>
        ///   <c>true</c> if start of table update succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool VSStart(string actXKey, int appType)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.VSStart(appType);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// （Only in ActxT・VCS）ends the process to update tables to display on screen.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if streaming distribution stop succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool VSStop(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.VSStop();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs REW playback of a single frame.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="mode">Speed mode.</param>
        /// <param name="jumptime">Jump time.</param>
        /// <returns>
        ///   <c>true</c> if fast backward succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool FastBackward(string actXKey, int instanceId, int mode, string jumptime)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // Fast backward leaves archive play mode but keeps the unlock flag set. Both flags
                // are changed before the recorder-type branch, so they take effect on both paths.
                instance.SetArchivePlay(false);
                instance.SetArchivePlayUnlockFlag(true);
                if (instance.isVPU25())
                {
                    // A null jumptime means "rewind from where playback is now". Otherwise
                    // playback is paused and moved to jumptime before rewinding.
                    if (jumptime != null)
                    {
                        // Pause comes before the jump so the jump lands on a still frame. Neither
                        // call's result is checked.
                        instance.Pause(instanceId);
                        instance.PlaySyncJump(instanceId, jumptime);
                        // A 100 ms wait that keeps pumping messages, so the jump can settle before
                        // the rewind starts.
                        UtilFunc.SleepWithDoEvents(100);
                    }
                    return instance.FastBackward(instanceId, mode);
                }
                else
                {
                    // The non-VPU2.5 overload takes only the speed mode. instanceId and jumptime
                    // are ignored on that path.
                    return instance.FastBackward(mode);
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs FF playback of a single frame.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="mode">Speed mode.</param>
        /// <param name="jumptime">Jump time.</param>
        /// <returns>
        ///   <c>true</c> if fast forward succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool FastForward(string actXKey, int instanceId, int mode, string jumptime)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // Same flag handling as FastBackward: archive play off, unlock flag on.
                instance.SetArchivePlay(false);
                instance.SetArchivePlayUnlockFlag(true);
                if (instance.isVPU25())
                {
                    // Same rule as FastBackward: null skips the pause-and-jump step.
                    if (jumptime != null)
                    {
                        instance.Pause(instanceId);
                        instance.PlaySyncJump(instanceId, jumptime);
                        // Gives the jump 100 ms, with messages still pumped, before fast-forward
                        // begins.
                        UtilFunc.SleepWithDoEvents(100);
                    }
                    return instance.FastForward(instanceId, mode);
                }
                else
                {
                    return instance.FastForward(mode);
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Performs playback jump operation.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="utc_time">UTC time.</param>
        /// <returns>
        ///   <c>true</c> if jump succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool Jump(string actXKey, int instanceId, string utc_time)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // VPU2.5 takes the time string as it is. The other path needs a DateTime.
                if (instance.isVPU25())
                {
                    return instance.Jump(instanceId, utc_time);
                }
                else
                {
                    // .Value throws InvalidOperationException when the string can't be converted.
                    // That exception is caught below and reported as false.
                    var oknUtcTime = FEBaseUtil.CnvToDateTime(utc_time).Value;

                    return instance.Jump(oknUtcTime);
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #region vpu25

        /// <summary>
        /// performs 1 frame FF.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   <c>true</c> if next frame succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool NextFrame(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                if (instance.isVPU25())
                {
                    return instance.NextFrame(instanceId);
                }
                else
                {
                    // The non-VPU2.5 overload has no instance ID, so instanceId is ignored here.
                    return instance.NextFrame();
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs the frame stop playback operation.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   <c>true</c> Pause operation execution successful; otherwise false.
        /// </returns>
        public override bool Pause(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // Pause leaves archive play mode but keeps the unlock flag set, like the
                // trick-play methods.
                instance.SetArchivePlay(false);
                instance.SetArchivePlayUnlockFlag(true);
                if (instance.isVPU25())
                {
                    return instance.Pause(instanceId);
                }
                else
                {
                    // This overload returns nothing, so success is assumed unless it throws.
                    instance.Pause();
                    return true;
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs the operation to start playback.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   <c>true</c> if Play succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool Play(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // Play is the only trick-play method besides PlayByTime and PlayByTimeMP4 that
                // turns archive play mode on.
                instance.SetArchivePlay(true);
                instance.SetArchivePlayUnlockFlag(true);
                if (instance.isVPU25())
                {
                    return instance.Play(instanceId);
                }
                else
                {
                    return instance.Play();
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs the operation to start playback from specified time.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="utc_time">UTC time.</param>
        /// <returns>
        ///   <c>true</c> if play by time succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool PlayByTime(string actXKey, int instanceId, string utc_time)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // There is no recorder-type branch here. Both flags are set and the call always
                // uses the instance-ID overload.
                instance.SetArchivePlay(true);
                instance.SetArchivePlayUnlockFlag(true);
                return instance.PlayByTime(instanceId, utc_time);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs REW playback of a frame.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   <c>true</c> Current frame prize operation successful; otherwise false.
        /// </returns>
        public override bool PrevFrame(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                if (instance.isVPU25())
                {
                    return instance.PrevFrame(instanceId);
                }
                else
                {
                    return instance.PrevFrame();
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs slow replay operation.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="direction">Direction.</param>
        /// <param name="mode">Speed mode.</param>
        /// <returns>
        ///   <c>true</c> if slow play succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SlowPlay(string actXKey, int instanceId, int direction, int mode)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // Slow play leaves archive play mode and keeps the unlock flag set.
                instance.SetArchivePlay(false);
                instance.SetArchivePlayUnlockFlag(true);
                if (instance.isVPU25())
                {
                    return instance.SlowPlay(instanceId, direction, mode);
                }
                else
                {
                    // The non-VPU2.5 overload takes only the speed mode. Direction and instanceId
                    // are ignored.
                    return instance.SlowPlay(mode);
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs the snapshot operation.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="file_name">File name.</param>
        /// <param name="format">Image output format.</param>
        /// <returns>
        ///   <c>true</c> if snap shot succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SnapShot(string actXKey, int instanceId, string file_name, int format)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                if (instance.isVPU25())
                {
                    return instance.SnapShot(instanceId, file_name, format);
                }
                else
                {
                    // The non-VPU2.5 overload takes only the file name. The image format is
                    // ignored on that path.
                    return instance.SnapShot(file_name);
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs the operation to stop playback.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   <c>true</c> if Stop succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool Stop(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // Stop is the only playback method that clears the unlock flag as well as archive
                // play. Play or a trick-play call sets it again.
                instance.SetArchivePlay(false);
                instance.SetArchivePlayUnlockFlag(false);
                if (instance.isVPU25())
                {
                    return instance.Stop(instanceId);
                }
                else
                {
                    // This overload returns nothing, so success is assumed unless it throws.
                    instance.Stop();
                    return true;
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Gets the play list.
        /// </summary>
        /// <param name="actXKey">Key of the instance to get an play list.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="file_no">File number.</param>
        /// <returns>
        ///   File path and start time.
        /// </returns>
        public override string GetPlayList(string actXKey, int instanceId, int file_no)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.GetPlayList(instanceId, file_no);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Sets the play time range.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="play_start">Playback start position time.</param>
        /// <param name="play_end">Playback end position time.</param>
        /// <returns>
        ///   <c>true</c> if playback range specification succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetPlayTimeRange(string actXKey, int instanceId, string play_start, string play_end)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetPlayTimeRange(instanceId, play_start, play_end);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Gets the play time range.
        /// </summary>
        /// <param name="actXKey">Key of the instance for which you want to acquire the reproduction time.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="time_flg"><c>true</c> → Start, <c>false</c> → end.</param>
        /// <returns>
        ///   Reproduction time (starting or ending time).
        /// </returns>
        public override string GetPlayTimeRange(string actXKey, int instanceId, int time_flg)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.GetPlayTimeRange(instanceId, time_flg);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs replay jumping with jump time specification.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <param name="jumptime">Jump time.</param>
        /// <returns>
        ///   <c>true</c> if play sync jump succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool PlaySyncJump(string actXKey, int instanceId, string jumptime)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.PlaySyncJump(instanceId, jumptime);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs inqury about playback activity.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be checked.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   <c>true</c> if it is active; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsActive(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                if (instance.isVPU25())
                {
                    return instance.IsActive(instanceId);
                }
                else
                {
                    // The non-VPU2.5 overload takes no instance ID.
                    return instance.IsActive();
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs inquiry about replay mode.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be inquired.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns></returns>
        public override int PlayFlags(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // 0 is both the failure value and a possible flag value, so it can't tell an error
                // from "no flags set".
                return 0;
            }

            try
            {
                if (instance.isVPU25())
                {
                    return instance.PlayFlags(instanceId);
                }
                else
                {
                    return instance.PlayFlags();
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return 0;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs inquiry about playback time.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be checked.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   Playback time.
        /// </returns>
        public override string PlayTime(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                if (instance.isVPU25())
                {
                    return instance.PlayTime(instanceId);
                }
                else
                {
                    // The non-VPU2.5 path returns a DateTime. It is formatted as yyyy/MM/dd
                    // HH:mm:ss.fff, which is 23 characters with milliseconds, so both paths hand
                    // back a string.
                    return instance.PlayTime().ToString("yyyy/MM/dd HH:mm:ss.fff");
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// performs inquiry about replay start time.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be checked.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   Replay start time.
        /// </returns>
        public override string GetStartTime(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                if (instance.isVPU25())
                {
                    return instance.GetStartTime(instanceId);
                }
                else
                {
                    // Same fixed 23-character pattern as PlayTime, so start times from both
                    // recorder types compare the same way.
                    return instance.GetStartTime().ToString("yyyy/MM/dd HH:mm:ss.fff");
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Gets the end time.
        /// </summary>
        /// <param name="actXKey">Key of the instance to get an replay end time.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   Replay end time.
        /// </returns>
        public override string GetEndTime(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                if (instance.isVPU25())
                {
                    return instance.GetEndTime(instanceId);
                }
                else
                {
                    // Same fixed pattern as GetStartTime.
                    return instance.GetEndTime().ToString("yyyy/MM/dd HH:mm:ss.fff");
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Gets the snapshot time.
        /// </summary>
        /// <param name="actXKey">Key of the instance for which you want to acquire a snapshot time.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   Snapshot time.
        /// </returns>
        public override string GetSnapshotTime(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                if (instance.isVPU25())
                {
                    return instance.GetSnapshotTime(instanceId);
                }
                else
                {
                    // Unlike the time getters above, this uses ToString() with no format, so the
                    // text follows the current culture of the calling thread.
                    return instance.GetSnapShotTime().ToString();
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Gets the snap shot frame number.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="instanceId">VEI ID.</param>
        /// <returns>
        ///   Frame number.
        /// </returns>
        public override int GetSnapShotFrameNumber(string actXKey, int instanceId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // -1 marks failure for the frame number.
                return -1;
            }

            try
            {
                if (instance.isVPU25())
                {
                    return instance.GetSnapShotFrameNumber(instanceId);
                }
                else
                {
                    return instance.GetSnapShotFrameNumber();
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -1;
            }
        }
        #endregion

        /// <summary>
        /// Gets the frame rate.
        /// </summary>
        /// <param name="actXKey">Key of the instance to get frame rate.</param>
        /// <param name="ch">Channel.</param>
        /// <returns>
        ///   frame rate
        ///　-1：error.
        /// </returns>
        public override double GetFrameRate(string actXKey, int ch)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // -1.0 marks failure. A real frame rate is never negative, so a sign check is
                // enough.
                return -1.0;
            }

            try
            {
                return instance.GetFrameRate(ch);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -1.0;
            }
        }
        #region vpu25

        /// <summary>
        /// Starts the upload.
        /// </summary>
        /// <param name="actXKey">Key of instance to upload start.</param>
        /// <param name="id">VEI ID.</param>
        /// <param name="requestUri">Upload destination. ftp:// $$$YOUR_TARGET_FILE</param>
        /// <param name="filepath">Path of target file</param>
        /// <param name="options">Type of upload option.</param>
        /// <returns>
        ///   true if started successfully; otherwise false.
        /// </returns>
        public override bool UpStart(string actXKey, int id, string requestUri, string filepath, int options)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.UpStart(id, requestUri, filepath, options);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Stops the upload.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be checked.</param>
        /// <param name="id">VEI ID.</param>
        /// <param name="mode">Stop mode.</param>
        /// <returns>
        ///   <c>true</c> Upload stop successful; otherwise, <c>false</c>.
        /// </returns>
        public override bool UpStop(string actXKey, int id, int mode)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.UpStop(id, mode);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Gets the upload status.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be checked.</param>
        /// <param name="id">VEI ID.</param>
        /// <returns>
        ///  Upload status! 0：Stop (no upload), 1：Running, 2：Error
        /// </returns>
        public override int UpGetStatus(string actXKey, int id)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // -1 sits outside the documented 0, 1, 2 status range, so callers can tell a
                // lookup failure from an upload error (2).
                return -1;
            }

            try
            {
                return instance.UpGetStatus(id);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -1;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Gets the elements of XML.
        /// </summary>
        /// <param name="actXKey">Key of the instance to retrieve XML node elements.</param>
        /// <param name="url">Target URL.</param>
        /// <param name="tag">Target tag.</param>
        /// <returns>
        ///   XML node elements (series of \n-delimited strings).
        /// </returns>
        public override string GetXMLElement(string actXKey, string url, string tag)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.GetXMLElement(url, tag);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Gets the metadata list.
        /// </summary>
        /// <param name="actXKey">Key of the instance to get metadata list.</param>
        /// <param name="idNo">File number.</param>
        /// <returns>
        ///   Metadata.
        /// </returns>
        public override string GetMetaList(string actXKey, int idNo)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.GetMetaList(idNo);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }

        #endregion
        #region vpu25

        /// <summary>
        /// Closes the stream receive port
        /// </summary>
        /// <param name="actXKey">Key of the instance</param>
        /// <param name="instance_id">VEI ID</param>
        /// <returns>
        ///   <c>true</c> if port closed; otherwise, <c>false</c>.
        /// </returns>
        public override bool StreamingPortClose(string actXKey, int instance_id)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.StreamingPortClose(instance_id);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Opens the stream receive port.
        /// </summary>
        /// <param name="actXKey">Key of the instance.</param>
        /// <param name="instance_id">VEI ID.</param>
        /// <param name="port_no">Port number to open.</param>
        /// <returns>
        ///   <c>true</c> if port opened; otherwise, <c>false</c>.
        /// </returns>
        public override bool StreamingPortOpen(string actXKey, int instance_id, int port_no)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.StreamingPortOpen(instance_id, port_no);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Setting up the OSD.
        /// </summary>
        /// <param name="actXKey">Key of ActiveX.</param>
        /// <param name="loginInfo">Login info.</param>
        /// <param name="streamSettings">Setting information of the streming distribution banner.</param>
        /// <param name="triggerSettings">Setting information of the event banner.</param>
        /// <param name="speedTriggerSettings">Setting information about the display of the speed during triggering.</param>
        /// <param name="timeSettings">Setting information about the display of date and time.</param>
        /// <param name="deviceInformation">It is a device information displayed on OSD.</param>
        /// <returns>
        ///   <c>true</c> if OSD setting succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetOsdInfo(string actXKey, string loginInfo, string streamSettings, string triggerSettings, string speedTriggerSettings, string timeSettings, string deviceInformation)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetOsdInfo(loginInfo, streamSettings, triggerSettings, speedTriggerSettings, timeSettings, deviceInformation);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Opens the RTP2.
        /// </summary>
        /// <param name="actXKey">Key of the instance for accepting RTP streaming distribution.</param>
        /// <param name="audio_port1">Reception port number audio1.</param>
        /// <param name="audio_port2">Reception port number audio2.</param>
        /// <param name="audio_port3">Reception port number audio3.</param>
        /// <param name="audio_port4">Reception port number audio4.</param>
        /// <param name="video_port1">Reception port number video1.</param>
        /// <param name="video_port2">Reception port number video2.</param>
        /// <returns>
        ///   <c>true</c> if RTP2's open succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool OpenRTP2(string actXKey, int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.OpenRTP2(audio_port1, audio_port2, audio_port3, audio_port4, video_port1, video_port2);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Closes play module.
        /// </summary>
        /// <param name="actXKey">Key of the instance to get an replay end time.</param>
        /// <returns>
        ///   <c>true</c> if Close succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool Close(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                instance.SetArchivePlayUnlockFlag(false);
                instance.Close();
                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Selects the audio.
        /// </summary>
        /// <param name="actXKey">Key of the instance to select audio.</param>
        /// <param name="channel">Channel number.</param>
        /// <param name="mode">Display mode.</param>
        /// <returns>
        ///   <c>true</c> if audio select succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SelectAudio(string actXKey, int channel, int mode)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SelectAudio(channel, mode);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the aspect ratio.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be changed.</param>
        /// <param name="ratio">ratio.</param>
        /// <returns>
        ///   <c>true</c> if aspect ratio setting succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetAspectRatio(string actXKey, double ratio)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetAspectRatio(ratio);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #region vpu25

        /// <summary>
        /// performs XML storage operation.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be adde.</param>
        /// <param name="url">URL to be saved (PIs are http://192.168.0.155:19000/{path}, FEs are \\192.168.0.155\{path}).</param>
        /// <param name="filename">Storage path name (retains file path with \ in character code of MV).</param>
        /// <returns>
        ///   <c>true</c> if XML save succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SaveXML(string actXKey, string url, string filename)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SaveXML(url, filename);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Opens the URL.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be added.</param>
        /// <param name="url">URL.</param>
        /// <param name="timeoffset">URL method offset.</param>
        /// <returns>
        ///   <c>true</c> if URL open success; otherwise, <c>false</c>.
        /// </returns>
        public override bool OpenURL(string actXKey, string url, string timeoffset)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                DateTime timed;
                // The TryParse result is ignored. A string that can't be parsed leaves timed at
                // DateTime.MinValue, and that value is still passed to OpenURL.
                DateTime.TryParse(timeoffset, out timed);

                return instance.OpenURL(url, timed);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion
        #region vpu25

        /// <summary>
        /// Sets the meta file.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set.</param>
        /// <param name="url">The URL.</param>
        /// <param name="charset">The charset.</param>
        /// <returns>
        ///   <c>true</c> if meta file setting succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetMetaFile(string actXKey, string url, string charset)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetMetaFile(url, charset);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Sets the video channel.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set.</param>
        /// <param name="wd">The WD.</param>
        /// <param name="channel">The channel.</param>
        /// <returns>
        ///   <c>true</c> if video channel setting succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool SetVideoChannel(string actXKey, int wd, int channel)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetVideoChannel(wd, channel);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens the RTP.
        /// </summary>
        /// <param name="actXKey">Key of the instance to be opened.</param>
        /// <param name="audio_port1">The audio port1.</param>
        /// <param name="audio_port2">The audio port2.</param>
        /// <param name="video_port">The video port.</param>
        /// <returns>
        ///   <c>true</c> if RTP's open succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool OpenRTP(string actXKey, int audio_port1, int audio_port2, int video_port)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.OpenRTP(audio_port1, audio_port2, video_port);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 設定パラメータを設定する
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set.</param>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">パラメータ値</param>
        /// <returns></returns>
        public override bool VpuEvControl_SetParam(string actXKey, string name, string value)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.VpuEvControl_SetParam(name, value);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// PIからの切断、切断要求の送信を行う
        /// </summary>
        /// <param name="actXKey">Key of the instance to be connected.</param>
        /// <returns>
        ///   <c>true</c> if disconnect succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool VpuEvControl_EVDisconnect(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.VpuEvControl_EVDisconnect();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 通信状態確認処理を行う
        /// </summary>
        /// <param name="actXKey">Key of the instance to be connected.</param>
        /// <returns>
        ///   <c>true</c> if connect succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool VpuEvControl_EVIsAlive(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.VpuEvControl_EVIsAlive();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// ファイル一覧取得要求を送信する
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set</param>
        /// <param name="vaArgs">要求内容（key1名, value1, key2名, value2,...)</param>
        /// <returns></returns>
        public override object VpuEvControl_EVSendRequest(string actXKey, object[] vaArgs)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return null;
            }

            try
            {
                return instance.VpuEvControl_EVSendRequest(vaArgs);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// PIへ通知を送信する
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set</param>
        /// <param name="vaArgs">通知内容</param>
        /// <returns>
        ///   <c>true</c> if send notify succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool VpuEvControl_EVSendNotify(string actXKey, object[] vaArgs)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.VpuEvControl_EVSendNotify(vaArgs);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// PI接続情報を取得する
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set</param>
        /// <returns>IP address:port no</returns>
        public override string VpuEvControl_GetPIOpenAddr(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.VpuEvControl_GetPIOpenAddr();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// サーバから切断する
        /// </summary>
        /// <param name="actXKey">Key of the instance to be disconnected.</param>
        /// <param name="ihandle">ハンドル</param>
        /// <returns>
        ///   <c>true</c> if disconnect succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool EvDisconnectServerEx(string actXKey, int ihandle)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.EvDisconnectServerEx(ihandle);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 非同期リクエスト送信
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set.</param>
        /// <param name="ihandle">ハンドル</param>
        /// <param name="vaArgs">送信するメッセージ内容(key1名,valuse1,key3名,value3, ・・・)</param>
        /// <returns>
        ///   <c>true</c> if send notify succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool EvSendNotifyEx(string actXKey, int ihandle, object[] vaArgs)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.EvSendNotifyEx(ihandle, vaArgs);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 同期リクエスト送信
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set.</param>
        /// <param name="ihandle">ハンドル</param>
        /// <param name="vaArgs">送信するメッセージ内容(key1名,valuse1,key3名,value3, ・・・)</param>
        /// <returns>
        ///   Response; <c>false</c> on failure.
        /// </returns>
        public override object EvSendRequestEx(string actXKey, int ihandle, object[] vaArgs)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // This method returns object, so failure is the boxed value false rather than
                // null. Callers must type-test the response.
                return false;
            }

            try
            {
                return instance.EvSendRequestEx(ihandle, vaArgs);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 非同期リクエストに対する同期レスポンスを送信する
        /// </summary>
        /// <param name="actXKey">Key of the instance to be set.</param>
        /// <param name="ihandle">ハンドル</param>
        /// <param name="code">応答コード</param>
        /// <param name="vaArgs">応答する情報(key1名,value1,key2名,value2,...)</param>
        /// <returns>
        ///   <c>true</c> if send response succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool EvSendResponseEx(string actXKey, int ihandle, int code, object[] vaArgs)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.EvSendResponseEx(ihandle, code, vaArgs);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// PIへの接続を行う
        /// </summary>
        /// <param name="actXKey">Key of the instance to be connected.</param>
        /// <returns>result</returns>
        public override long VpuEvControl_EVConnectServer(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // 499 is the value returned both when the key is unknown and on an exception, so
                // callers should treat it as "no connection made".
                return 499L;
            }

            try
            {
                return instance.VpuEvControl_EVConnectServer();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return 499L;
            }
        }

        /// <summary>
        /// サーバから切断する
        /// </summary>
        /// <param name="actXKey">Key of the instance to be disconnected.</param>
        /// <returns>
        ///   <c>true</c> if disconnect succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool VpuEvControl_EVDisconnectServer(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.VpuEvControl_EVDisconnectServer();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// PIに接続を行う
        /// </summary>
        /// <param name="actXKey">Key of the instance to be connected.</param>
        /// <param name="ip">ip</param>
        /// <param name="port_no">ポート番号</param>
        /// <param name="systemname">システム名</param>
        /// <returns>
        ///   Handle; -1 on failure.
        /// </returns>
        public override int EvConnectServerEx(string actXKey, string ip, int port_no, string systemname)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // -1 means no handle. Don't pass it on to the disconnect or send methods.
                return -1;
            }

            try
            {
                return instance.EvConnectServerEx(ip, port_no, systemname);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// PIへの接続切断を行う
        /// </summary>
        /// <param name="actXKey">Key of the instance to be connected.</param>
        /// <param name="handle">ハンドル</param>
        /// <returns>
        ///   <c>true</c> if disconnect succeeded; otherwise, <c>false</c>.
        /// </returns>
        public override bool EvDisconnectEx(string actXKey, int handle)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.EvDisconnectEx(handle);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// BWC静止画データを取得し、ファイル生成を行う
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <param name="url"></param>
        /// <param name="charset"></param>
        /// <returns></returns>
        public override bool BWCSnapshot(string actXKey, int instance_id, string url, string charset)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.BWCSnapshot(instance_id, url, charset);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新/VUP配置ファイル(install_config.xml)ファイルを 読込port用に作成する。
        /// </summary>
        /// <param name="actXKey">キー名</param>
        /// <param name="path">install_config.xmlファイルパス</param>        
        /// <param name="dataLen">ファイルサイズを取得する。</param>
        /// <returns></returns>
        public override ResultCode FsWriteOpen(string actXKey, string path, out long dataLen)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // dataLen is assigned before the null check so the out parameter is always set, even
            // on the early return.
            dataLen = 0;
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // The not-created code is returned both for a missing instance and for an
                // exception thrown by the open.
                return ResultCode.API_ACTX_NOT_CREATED;
            }

            try
            {
                return instance.FsWriteOpen(path, out dataLen);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return ResultCode.API_ACTX_NOT_CREATED;
            }
        }

        /// <summary>
        /// 読込portを閉じる
        /// </summary>
        /// <param name="actXKey">キー名</param>
        /// <param name="path">パス名</param>
        /// <returns></returns>
        public override ResultCode FsWriteClose(string actXKey, string path)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return ResultCode.API_FAIL;
            }

            try
            {
                return instance.FsWriteClose(path);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return ResultCode.API_FAIL;
            }
        }

        /// <summary>
        /// 更新/VUP配置ファイル(install_config.xml)ファイルを送信する。
        /// </summary>
        /// <param name="actXKey">キー名</param>
        /// <param name="path">パス名</param>
        /// <param name="fd">アクセス識別子</param>
        /// <param name="len">送信するバイト数</param>
        /// <param name="dataLen">実際に送信したバイト数</param>
        /// <returns></returns>
        public override ResultCode FsWrite(string actXKey, string path, int fd, int len, out int dataLen)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // Assigned before any return so the out byte count is 0 on every failure path.
            dataLen = 0;
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return ResultCode.API_FAIL;
            }

            try
            {
                return instance.FsWrite(path, fd, len, out dataLen);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return ResultCode.API_FAIL;
            }
        }

        /// <summary>
        ///　読込ファイルの現在のアクセス位置を指定する。
        /// </summary>
        /// <param name="actXKey">キー名</param>
        /// <param name="path">パス名</param>
        /// <param name="offset">アクセス開始位置</param>
        /// <param name="origin">移動開始位置</param>
        /// <returns></returns>
        public override long FsWriteSeek(string actXKey, string path, long offset, System.IO.SeekOrigin origin)
        {
            System.Windows.Forms.Application.DoEvents();

            // ret starts at 0, so a missing instance or an exception both report position 0.
            long ret = 0;

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return ret;
            }

            try
            {
                ret = instance.FsWriteSeek(path, offset, origin);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return ret;
            }

            return ret;
        }
        #endregion
        #region VPUNet
        /// <summary>
        /// VPUNet を作成します。
        /// </summary>
        /// <param name="clientType">ClientType</param>
        /// <param name="actXKey">アクティベートAPI管理のキー</param>
        /// <returns></returns>
        public override bool CreateVPUNet(ClientType clientType, string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            try
            {
                // StartupInstance failures are logged at debug level only and reported as false.
                VPUNet.StartupInstance(clientType, actXKey);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Debug($"CreateVPUNet failed. exMsg={ex.Message}");
                return false;
            }
            return true;
        }

        /// <summary>
        /// PI接続を優先するルートを設定します
        /// </summary>
        /// <param name="route">DIRECT:直結、VIA_FE:FE経由</param>
        /// <remarks>
        /// PIに通信するルートが相手の状態、ネットワーク情報により、
        /// 直接通信するか、FE経由で通信するかを判断する実装になった為、
        /// この指定を行った場合はこの指定を優先する。
        /// 指定なしでMATRIXからの呼出しとした場合は、
        /// 直接接続モードで処理する。
        /// </remarks>
        public override void VPUNet_SetPrecedeVPUConnectRoute(VPUConnectRoute route)
        {
            System.Windows.Forms.Application.DoEvents();

            // The route set here takes precedence over the automatic choice between direct and
            // FE-routed connection.
            RecorderNet._vpuNet.PrecedeVPUConnectRoute = route;
        }
        /// <summary>
        /// PI接続を優先するルートを取得します
        /// </summary>
        /// <returns>DIRECT:直結、VIA_FE:FE経由</returns>
        /// <remarks>
        /// PIに通信するルートが相手の状態、ネットワーク情報により、
        /// 直接通信するか、FE経由で通信するかを判断する実装になった為、
        /// この指定を行った場合はこの指定を優先する。
        /// </remarks>
        public override VPUConnectRoute VPUNet_GetPrecedeVPUConnectRoute()
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._vpuNet.PrecedeVPUConnectRoute;
        }
        /// <summary>
        /// VPU 接続リトライ間隔設定
        /// </summary>
        /// <param name="interval">リトライ間隔(ms)</param>
        public override void VPUNet_SetConnectRetryInterval(int interval)
        {
            System.Windows.Forms.Application.DoEvents();

            // The interval is in milliseconds and is stored without range checking.
            RecorderNet._vpuNet.ConnectRetryInterval = interval;
        }

        /// <summary>
        /// 接続を大リトライ終了フラグの設定
        /// </summary>
        /// <param name="flg">mode(true-抜ける/false-抜けない)</param>
        public override void VPUNet_SetExitConnectLoop(bool flg)
        {
            System.Windows.Forms.Application.DoEvents();

            // VPU接続スレッドのリトライループ脱出を指示。
            SynchronizationContext.Current.Send(
                obj => RecorderNet._vpuNet.ExitConnectLoop = flg, null);
        }

        /// <summary>
        /// PI(Controller)と通信を確立を達成するまで繰り返す（エラー発生時はリトライ or 中断）
        /// イベントキューにレスポンスを登録する。
        /// </summary>
        /// <param name="authInfo">認証情報</param>
        /// <param name="evVersion">evVersion</param>
        /// <param name="inIpAddress">接続先PI・IPアドレス</param>
        /// <param name="port">接続先PI・ポート</param>
        /// <param name="systemName">システム名</param>
        /// <param name="client">接続元</param>
        /// <param name="isFirstCall">初回接続</param>
        public override void VPUNet_ConnectASync(IoTAuthInfoCFG authInfo, string evVersion, string inIpAddress, int port, string systemName, ClientType client, bool isFirstCall)
        {
            System.Windows.Forms.Application.DoEvents();

            // Parameters are logged only on the first call, which keeps retried connects out of
            // the log.
            if (isFirstCall)
            {
                ICVApplication.AppLogger.Debug($"evVersion={evVersion}, ipAddress={inIpAddress}, port={port}, systemName={systemName}, client={client}");
            }

            // Post queues the connect and returns at once. The result is delivered later through
            // VPUNet_ConnectASync_Response, not through the return value.
            SynchronizationContext.Current.Post((obj) =>
            {
                // IN OUT パラメータの初期化
                string ipAddress = inIpAddress;
                ResultCode resultCode = ResultCode.Success;
                VPUNetConnectRetCD retCd = VPUNetConnectRetCD.Success;
                // Connect may block while it retries. Running inside Post keeps this entry point
                // from waiting on it.
                VpuType connectedVPUType = RecorderNet._vpuNet.Connect(authInfo, evVersion, ref ipAddress, port, systemName, client, true, isFirstCall, out resultCode, out retCd);

                // The response goes to the parent process's receiver, looked up at completion time
                // rather than when the request was made.
                IICVActXAPLReceiverAPI api = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
                api.VPUNet_ConnectASync_Response(connectedVPUType, ipAddress, resultCode, retCd);
            },
            null);
        }

        /// <summary>
        /// PI(Controller)との通信を切断する
        /// </summary>
        /// <returns></returns>
        public override bool VPUNet_Disconnect()
        {
            System.Windows.Forms.Application.DoEvents();
            return RecorderNet._vpuNet.Disconnect();
        }

        /// <summary>
        /// PI(Controller)と通信活性確認を行う
        /// </summary>
        /// <returns></returns>
        public override bool VPUNet_IsAlive()
        {
            System.Windows.Forms.Application.DoEvents();
            return RecorderNet._vpuNet.IsAlive();
        }

        /// <summary>
        /// PI(Controller)へrequestを送信しresponseを返す
        /// </summary>
        /// <param name="request">IPRequestコマンドの場合は、[0]:コマンド名、[1]以降:引数</param>
        /// <returns></returns>
        public override string[] VPUNet_SendRequest(string[] request)
        {
            System.Windows.Forms.Application.DoEvents();
            return RecorderNet._vpuNet.SendRequest(request);
        }

        /// <summary>
        /// PI(Controller)へnotifyを送信する
        /// </summary>
        /// <param name="msg">[0]:コマンド名、[1]以降:引数</param>
        /// <returns></returns>
        public override bool VPUNet_SendNotify(string[] msg)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._vpuNet.SendNotify(msg);
        }

        /// <summary>
        /// VPU通信中の判定で使用しているFEのIPアドレスを取得する
        /// </summary>
        /// <returns>FEのIP</returns>
        public override string VPUNet_GetFEIPAddress()
        {
            // This getter does not pump messages, unlike its neighbours.
            return RecorderNet._vpuNet.FEIPAddress;
        }
        #endregion

        /// <summary>
        /// SG_ExportLog(log取得)
        /// </summary>
        /// <param name="client">接続元</param>
        /// <param name="readDestType">読出し先種別(1:OSD+EX、2:USB)</param>
        /// <param name="vpuLogType">01:イベントビューワログ 02:操作ログ 99:全て</param>
        /// <param name="exportLogFile"></param>
        /// <returns>処理結果</returns>
        public override ResultCode Notify_SGExportLog(ClientType client,
                                   ModuleReadDestination readDestType,
                                   RecorderLogType vpuLogType,
                                   out string exportLogFile)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_SGExportLog(client, readDestType, vpuLogType, out exportLogFile);
        }

        /// <summary>
        /// SG_DeleteLog(log削除)
        /// </summary>
        /// <param name="client">接続元</param>
        /// <param name="vpuLogType">01:イベントビューワログ02:操作ログ03:起動ログ04:運用ログ99:全て</param>
        /// <returns>処理結果</returns>
        public override ResultCode Notify_SGDeleteLog(ClientType client,
                                   RecorderLogType vpuLogType)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_SGDeleteLog(client, vpuLogType);
        }

        /// <summary>
        /// VS_SetBMxxx(機器設定/MV設定に用いる設定項目をPIに送信)
        /// </summary>
        /// <param name="client">接続元</param>
        /// <param name="param">PIに送信する情報</param>
        /// <returns>処理結果</returns>
        public override ResultCode Notify_VSSetBMxxx(ClientType client,
                                   string[] param)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_VSSetBMxxx(client, param);
        }

        /// <summary>
        /// NW_GetNetworkInfo(PIに情報を取得する)
        /// </summary>
        /// <param name="client">接続元</param>
        /// <param name="response">PIから取得した情報</param>
        /// <returns>処理結果</returns>
        public override ResultCode Notify_NWGetNetworkInfo(ClientType client,
                                   out string[] response)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_NWGetNetworkInfo(client, out response);
        }

        /// <summary>
        /// UINet_LoadAreaPC(AreaをPCから読込PIに要求する)
        /// </summary>
        /// <param name="client">接続元</param>
        /// <returns>処理結果</returns>
        public override ResultCode Notify_UINetLoadAreaPC(ClientType client)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_UINetLoadAreaPC(client);
        }

        /// <summary>
        /// WaitForPCStartedLive
        /// </summary>
        /// <param name="client"></param>
        /// <param name="notifyParam"></param>
        /// <returns></returns>
        public override ResultCode Notify_WaitForPCStartedLive(ClientType client, out string[] notifyParam)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_WaitForPCStartedLive(client, out notifyParam);
        }

        /// <summary>
        /// SG_CheckVUPModule
        /// </summary>
        /// <param name="client"></param>
        /// <param name="vpuVersion"></param>
        /// <param name="vupFile"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ResultCode Notify_SGCheckVUPModule(ClientType client, VpuType vpuVersion, string vupFile, out string[] param)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_SGCheckVUPModule(client, vpuVersion, vupFile, out param);
        }

        /// <summary>
        /// SG_StartVUP
        /// </summary>
        /// <param name="client"></param>
        /// <param name="vpuVersion"></param>
        /// <param name="vupFile"></param>
        /// <returns></returns>
        public override ResultCode Notify_SGStartVUP(ClientType client, VpuType vpuVersion, string vupFile)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_SGStartVUP(client, vpuVersion, vupFile);
        }

        /// <summary>
        /// SG_GetSystemInfo
        /// </summary>
        /// <param name="client"></param>
        /// <param name="vpuVersion"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ResultCode Notify_SGGetSystemInfo(ClientType client, VpuType vpuVersion, out string[] param)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_SGGetSystemInfo(client, vpuVersion, out param);
        }

        /// <summary>
        /// NotifyV25_SG_GetSystemInfo
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ResultCode NotifyV25_SGGetSystemInfo(ClientType client, out string[] param)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.NotifyV25_SGGetSystemInfo(client, out param);
        }

        /// <summary>
        /// SG_SambaVUP
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        public override ResultCode Notify_SGSambaVUP(ClientType client)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_SGSambaVUP(client);
        }

        /// <summary>
        /// UINet_LoadCopyPC(コピー時にPCからロードすべき情報の読込を要求)
        /// </summary>
        /// <param name="client">接続元</param>
        /// <returns>処理結果</returns>
        public override ResultCode Notify_UINetLoadCopyPC(ClientType client)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_UINetLoadCopyPC(client);
        }

        /// <summary>
        /// UINet_LoadRGunPC(RGUN情報をPCから読込要求)
        /// </summary>
        /// <param name="client">接続元</param>
        /// <returns>処理結果</returns>
        public override ResultCode Notify_UINetLoadRGunPC(ClientType client)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_UINetLoadRGunPC(client);
        }

        /// <summary>
        /// UINet_LoadVUPPC
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ResultCode Notify_UINetLoadVUPPC(ClientType client, out string[] param)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_UINetLoadVUPPC(client, out param);
        }

        /// <summary>
        /// UINet_StartVUPPC
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ResultCode Notify_UINetStartVUPPC(ClientType client, out string[] param)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_UINetStartVUPPC(client, out param);
        }

        /// <summary>
        /// UINet_LoadOfficerPC(官職情報のロードを要求)
        /// </summary>
        /// <param name="client">接続元</param>
        /// <returns>処理結果</returns>
        public override ResultCode Notify_UINetLoadOfficerPC(ClientType client)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_UINetLoadOfficerPC(client);
        }

        /// <summary>
        /// UINet_LoadSourcePC(組織情報のロードを要求)
        /// </summary>
        /// <param name="client">接続元</param>
        /// <returns>処理結果</returns>
        public override ResultCode Notify_UINetLoadSourcePC(ClientType client)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_UINetLoadSourcePC(client);
        }

        /// <summary>
        /// UINet_LoadShiftPC(シフト情報のロードを要求)
        /// </summary>
        /// <param name="client">接続元</param>
        /// <returns>処理結果</returns>
        public override ResultCode Notify_UINetLoadShiftPC(ClientType client)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Notify_UINetLoadShiftPC(client);
        }

        /// <summary>
        /// NotifyV25_xxUpdatedXML
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <param name="arg1"></param>
        /// <returns></returns>
        public override ResultCode NotifyV25_xxUpdatedXML(ClientType client, string param, out string arg1)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.NotifyV25_xxUpdatedXML(client, param, out arg1);
        }

        /// <summary>
        /// NotifyV25_xxUpdatedExtraConfig
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ResultCode NotifyV25_xxUpdatedExtraConfig(ClientType client, string param)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.NotifyV25_xxUpdatedExtraConfig(client, param);
        }

        /// <summary>
        /// NotifyV25_xxFinishedRemoteUpdate
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ResultCode NotifyV25_xxFinishedRemoteUpdate(ClientType client, string param)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.NotifyV25_xxFinishedRemoteUpdate(client, param);
        }

        /// <summary>
        /// NotifyV25_SG_SetSysDate
        /// </summary>
        /// <param name="client"></param>
        /// <param name="strTime"></param>
        /// <returns></returns>
        public override ResultCode NotifyV25_SGSetSysDate(ClientType client, string strTime)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.NotifyV25_SGSetSysDate(client, strTime);
        }

        /// <summary>
        /// NotifyV25_NW_GetNetworkInfo
        /// </summary>
        /// <param name="client"></param>
        /// <param name="response"></param>
        /// <param name="response2"></param>
        /// <returns></returns>
        public override ResultCode NotifyV25_NWGetNetworkInfo(ClientType client, out string[] response, out string[] response2)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.NotifyV25_NWGetNetworkInfo(client, out response, out response2);
        }

        /// <summary>
        /// NotifyV25_NW_GetNetworkExtraInfo
        /// </summary>
        /// <param name="client"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public override ResultCode NotifyV25_NWGetNetworkExtraInfo(ClientType client, out string[] response)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.NotifyV25_NWGetNetworkExtraInfo(client, out response);
        }

        /// <summary>
        /// NotifyV25_SG_GetSysDate
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ResultCode NotifyV25_SGGetSysDate(ClientType client, out string[] param)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.NotifyV25_SGGetSysDate(client, out param);
        }
        /// <summary>
        /// NotifyV25_SG_StartCAMVUP
        /// </summary>
        /// <param name="client"></param>
        /// <param name="clientType"></param>
        /// <param name="ResClientType"></param>
        /// <returns></returns>
        public override ResultCode NotifyV25_SGStartCAMVUP(ClientType client, string clientType, out string ResClientType)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.NotifyV25_SGStartCAMVUP(client, clientType, out ResClientType);
        }

        /// <summary>
        /// Request_VS_DeleteRecData(1分以上時間のかかる要求)指定ファイルを削除。
        /// </summary>
        /// <param name="client">接続元</param>
        /// <param name="vpuVersion">PIのバージョン</param>
        /// <param name="file">削除するファイル名</param>
        /// <returns>処理結果</returns>
        public override ResultCode Request_VSDeleteRecData(ClientType client, VpuType vpuVersion, string file)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Request_VSDeleteRecData(client, vpuVersion, file);
        }

        /// <summary>
        /// Request_VS_CancelToRecover(1分以上時間のかかる要求)指定ファイルを復元キャンセル。
        /// </summary>
        /// <param name="client">接続元</param>
        /// <returns>処理結果</returns>
        public override ResultCode Request_VSCancelToRecover(ClientType client)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Request_VSCancelToRecover(client);
        }

        /// <summary>
        /// Request_VS_DoP2Format(1分以上時間のかかる要求)
        /// </summary>
        /// <param name="client"></param>
        /// <param name="slot"></param>
        /// <param name="formatType"></param>
        /// <returns></returns>
        public override ResultCode Request_VSDoP2Format(ClientType client, string slot, string formatType)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Request_VSDoP2Format(client, slot, formatType);
        }

        /// <summary>
        /// Request_VS_DoFormat(1分以上時間のかかる要求)
        /// </summary>
        /// <param name="client"></param>
        /// <param name="slot"></param>
        /// <returns></returns>
        public override ResultCode Request_VSDoFormat(ClientType client, string slot)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Request_VSDoFormat(client, slot);
        }

        /// <summary>
        /// UI_SetBookmarkPC(象徴的なブックマーク確定要求)
        /// </summary>
        /// <param name="client"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public override ResultCode Request_UISetBookmarkPC(ClientType client, string[] request)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.Request_UISetBookmarkPC(client, request);
        }

        /// <summary>
        /// RequestV25_VS_DeleteRecData(1分以上時間のかかる要求)指定ファイルを削除。
        /// </summary>
        /// <param name="client"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        public override ResultCode RequestV25_VSDeleteRecData(ClientType client, string file)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.RequestV25_VSDeleteRecData(client, file);
        }

        /// <summary>
        /// RequestV25_VS_DoFormat(1分以上時間のかかる要求)
        /// </summary>
        /// <param name="client"></param>
        /// <param name="slot"></param>
        /// <returns></returns>
        public override ResultCode RequestV25_VSDoFormat(ClientType client, string slot)
        {
            System.Windows.Forms.Application.DoEvents();
            // The quick flag is fixed to true and a null timeout is passed, so this synchronous
            // format always runs quick with the callee's default timeout.
            return WaitNotifyFunction.RequestV25_VSDoFormat(client, slot, true, null);
        }

        /// <summary>
        /// VPUNet_GetBWCSearchResult
        /// </summary>
        /// <returns></returns>
        public override BWCScanInfo VPUNet_GetBWCSearchResult()
        {
            // 初期化し損ねた場合などの保護対応
            if (RecorderNet._vpuNet == null)
            {
                return new BWCScanInfo();
            }

            return RecorderNet._vpuNet.SearchedBWCInfo;
        }

        /// <summary>
        /// 特例対応でするためのメソッド。細かな経緯ではV25探索時間を変更したい場合に呼ばれるもの。
        /// 元々はdefineで固定されていたのですが、V25探索を調査用延ばしたいときに
        /// こちらのWPからデバッグ用に調査したいときがあります。
        /// やむを得ずの措置です。
        /// 3E対応用ではありません。
        /// </summary>
        /// <param name="timetout"></param>
        /// <returns></returns>
        public override bool VPUNet_SetPIScanTimeoutToV25(int timetout)
        {
            // 初期化し損ねた場合などの保護対応
            if (RecorderNet._vpuNet == null)
            {
                // false tells the caller the timeout was not stored because the connection object
                // doesn't exist.
                return false;
            }

            RecorderNet._vpuNet.PIScanTimeoutToV25 = timetout;
            return true;
        }

        /// <summary>
        /// VPUNet_SetIsDispose
        /// </summary>
        /// <param name="flg"></param>
        public override void VPUNet_SetIsDispose(bool flg)
        {
            System.Windows.Forms.Application.DoEvents();
            // The dispose flag is forwarded only when the connection object exists. Otherwise the
            // call does nothing.
            if (RecorderNet._vpuNet != null)
            {
                RecorderNet._vpuNet.SetIsDispose(flg);
            }
        }

        /// <summary>
        /// Request_SetIsDispose
        /// </summary>
        /// <param name="flg"></param>
        public override void Request_SetIsDispose(bool flg)
        {
            System.Windows.Forms.Application.DoEvents();
            WaitNotifyFunction.Request_SetIsDispose(flg);
        }
        /// <summary>
        /// Notify_SetIsDispose
        /// </summary>
        /// <param name="flg"></param>
        public override void Notify_SetIsDispose(bool flg)
        {
            System.Windows.Forms.Application.DoEvents();
            WaitNotifyFunction.Notify_SetIsDispose(flg);
        }


        /// <summary>
        /// ActiveXコンパネハンドル
        /// </summary>
        /// <param name="mainHandle">メイン画面ハンドル</param>
        /// <param name="subHandle">サブ画面ハンドル</param>
        public override void GetWindowHandle(out int mainHandle, out int subHandle)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterfaceManager.GetWindowHandle(out mainHandle, out subHandle);
        }
        /// <summary>
        /// (BWC専用)ActiveX制御部品をインスタンス生成し、ActiveX制御部品の初期化を行います。
        /// 製品機種対応でForceフラグ追加。
        /// </summary>
        /// <param name="actXKey">生成するインスタンスに付与するキー</param>
        /// <param name="vputype">VpuType</param>
        /// <param name="screenType">ScreenType</param>
        /// <param name="force">生成先が既にあった場合も強制的に生成を行う場合に使用</param>
        /// <returns>
        /// 処理結果
        ///     WARNING_VPU_SERVER_CONNECT_FORCE
        ///     API_MEMORY_ALLOCATE_ERR
        ///     API_FAIL
        ///     API_SUCCESS
        /// </returns>
        public override ResultCode CreateInstanceBWC(string actXKey, VpuType vputype, ScreenType screenType, bool force)
        {
            System.Windows.Forms.Application.DoEvents();

            // Unlike CreateInstance, this pumps messages before logging the request.
            ICVApplication.AppLogger.Debug($"actXKey={actXKey}, vputype={vputype}, screenType={screenType} force={force}");
            try
            {
                // force asks the manager to create the instance even when one already exists under
                // the key.
                return ActXInterfaceManager.CreateInstanceBWC(actXKey, vputype, screenType, force);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return ResultCode.API_FAIL;
            }
        }


        /// <summary>
        /// (BWC専用)指定した生成済みのActiveX制御部品をリリースし、インスタンスを削除します。
        /// actXKeyはCreateInstanceBWCメソッドがENUM_API_FAIL以外で返却された場合に使用します。<br />
        /// </summary>
        /// <param name="actXKey">削除するインスタンスを特定するキー</param>
        public override void ReleaseInstanceBWC(string actXKey)
        {
            ICVApplication.AppLogger.Debug($"actXKey={actXKey}");
            System.Windows.Forms.Application.DoEvents();
            try
            {
                ActXInterfaceManager.ReleaseInstanceBWC(actXKey);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
            }
        }

        /// <summary>
        /// FsWriteASync
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="path"></param>
        /// <param name="fd"></param>
        /// <param name="len"></param>
        /// <param name="callKey"></param>
        public override void FsWriteASync(string actXKey, string path, int fd, int len, string callKey)
        {
            System.Windows.Forms.Application.DoEvents();

            // fs_writeの非同期呼出し
            System.Threading.SynchronizationContext.Current.Post(
                (obj) =>
                {
                    // The defaults are API_FAIL and 0 bytes, so a missing instance or a thrown
                    // write is reported as a failed write with no data.
                    var rc = ResultCode.API_FAIL;
                    var dataLen = 0;

                    IICVActXAPLReceiverAPI api = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());

                    ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);
                    if (instance == null)
                    {
                        ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                        // The result callback still fires when the instance is missing, so the
                        // caller is never left waiting.
                        api.FsWriteASyncResult(actXKey, path, fd, len, dataLen, rc, callKey);
                    }
                    else
                    {

                        try
                        {
                            // LMSサーバーからファイル取得するため、戻り値が返却されるまで、時間がかかる
                            rc = instance.FsWrite(path, fd, len, out dataLen);
                        }
                        catch (Exception ex)
                        {
                            ICVApplication.AppLogger.Error(ex);
                        }
                        finally
                        {
                            // The finally block guarantees exactly one result callback, whether
                            // FsWrite returns or throws. An exception thrown by the callback
                            // itself is not caught here.
                            api.FsWriteASyncResult(actXKey, path, fd, len, dataLen, rc, callKey);
                        }
                    }
                },
                null);
        }

        /// <summary>
        /// Event＝Triggerログを出力するかどうかを設定します。
        /// </summary>
        /// <param name="actXKey">インスタンスキー</param>
        /// <param name="sw">true: Event=Triggerログの出力を行う、false: Event=Triggerログの出力を行わない</param>
        public override void SetOnMetaEventLogEnabled(string actXKey, bool sw)
        {
            ICVApplication.AppLogger.Debug($"SetOnMetaEventLogEnabled(sw={sw})");

            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return;
            }

            // This call has no try/catch, so an exception from the instance reaches the caller.
            instance.SetOnMetaEventLogEnabled(sw);
        }

        /// <summary>
        /// SetIntermittentRecord
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="isIntermittentRecord"></param>
        /// <returns></returns>
        public override bool SetIntermittentRecord(string actXKey, bool isIntermittentRecord)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // The setter returns nothing, so success means only that no exception was thrown.
                instance.SetIntermittentRecordPlay(isIntermittentRecord);
                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// HideWindow
        /// </summary>
        /// <param name="handleId"></param>
        public override void HideWindow(int handleId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterfaceManager.HideWindow(handleId);
        }

        /// <summary>
        /// ShowWindow
        /// </summary>
        /// <param name="handleId"></param>
        public override void ShowWindow(int handleId)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterfaceManager.ShowWindow(handleId);
        }
        /// <summary>
        /// MoveWindow
        /// </summary>
        /// <param name="handleId"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public override void MoveWindow(int handleId, int x, int y, int width, int height)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterfaceManager.MoveWindow(handleId, x, y, width, height);
        }

        /// <summary>
        /// SetWindowIgnoreEvent
        /// </summary>
        /// <param name="isIgnoreEvent"></param>
        public override void SetWindowIgnoreEvent(bool isIgnoreEvent)
        {
            // This method does not pump messages before the call, unlike the other window helpers.
            try
            {
                ActXInterfaceManager.SetWindowIgnoreEvent(isIgnoreEvent);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
            }
        }
        /// <summary>
        /// JumpMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <param name="process_time"></param>
        /// <returns></returns>
        public override bool JumpMP4(string actXKey, int instance_id, string process_time)
        {
            // The MP4 methods log their arguments at trace level and do not pump messages before
            // the call.
            ICVApplication.AppLogger.Trace($"actXKey={actXKey}, instance_id={instance_id}, process_time={process_time}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.JumpMP4(instance_id, process_time);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// AddPlayListMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <param name="file_no"></param>
        /// <param name="file_path"></param>
        /// <param name="file_start"></param>
        /// <returns></returns>
        public override bool AddPlayListMP4(string actXKey, int instance_id, int file_no, string file_path, string file_start)
        {
            ICVApplication.AppLogger.Trace($"actXKey={actXKey}, instance_id={instance_id}, file_no={file_no}, file_path={file_path}, file_start={file_start}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.AddPlayListMP4(instance_id, file_no, file_path, file_start);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// SaveThumbnailMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <param name="process_time"></param>
        /// <param name="file_name"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public override bool SaveThumbnailMP4(string actXKey, int instance_id, string process_time, string file_name, int format)
        {
            ICVApplication.AppLogger.Trace($"actXKey={actXKey}, instance_id={instance_id}, process_time={process_time}, file_name={file_name}, format={format}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SaveThumbnailMP4(instance_id, process_time, file_name, format);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// PlaySyncJumpMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <param name="jump_time"></param>
        /// <returns></returns>
        public override bool PlaySyncJumpMP4(string actXKey, int instance_id, string jump_time)
        {
            ICVApplication.AppLogger.Trace($"actXKey={actXKey}, instance_id={instance_id}, jump_time={jump_time}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.PlaySyncJumpMP4(instance_id, jump_time);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// PlayByTimeMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <param name="process_time"></param>
        /// <returns></returns>
        public override bool PlayByTimeMP4(string actXKey, int instance_id, string process_time)
        {
            ICVApplication.AppLogger.Trace($"actXKey={actXKey}, instance_id={instance_id}, process_time={process_time}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                // Same flags as PlayByTime: archive play on, unlock flag on.
                instance.SetArchivePlay(true);
                instance.SetArchivePlayUnlockFlag(true);
                return instance.PlayByTimeMP4(instance_id, process_time);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// SetPlayTimeRangeMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <param name="play_end"></param>
        /// <returns></returns>
        public override bool SetPlayTimeRangeMP4(string actXKey, int instance_id, string play_end)
        {
            ICVApplication.AppLogger.Trace($"actXKey={actXKey}, instance_id={instance_id}, play_end={play_end}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetPlayTimeRangeMP4(instance_id, play_end);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// GetPlayTimeRangeMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <returns></returns>
        public override string GetPlayTimeRangeMP4(string actXKey, int instance_id)
        {
            ICVApplication.AppLogger.Debug($"actXKey={actXKey}, instance_id={instance_id}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.GetPlayTimeRangeMP4(instance_id);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// PlayTimeMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <returns></returns>
        public override string PlayTimeMP4(string actXKey, int instance_id)
        {
            ICVApplication.AppLogger.Trace($"actXKey={actXKey}, instanceId={instance_id}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.PlayTimeMP4(instance_id);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// GetStartTimeMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <returns></returns>
        public override string GetStartTimeMP4(string actXKey, int instance_id)
        {
            ICVApplication.AppLogger.Trace($"actXKey={actXKey}, instance_id={instance_id}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.GetStartTimeMP4(instance_id);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// GetEndTimeMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <returns></returns>
        public override string GetEndTimeMP4(string actXKey, int instance_id)
        {
            ICVApplication.AppLogger.Trace($"actXKey={actXKey}, instanceId={instance_id}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.GetEndTimeMP4(instance_id);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// GetSnapShotTimeMP4
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <returns></returns>
        public override string GetSnapShotTimeMP4(string actXKey, int instance_id)
        {
            ICVApplication.AppLogger.Debug($"actXKey={actXKey}, instance_id={instance_id}");

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.GetSnapShotTimeMP4(instance_id);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// GetWindowHandleMP4
        /// </summary>
        /// <param name="mp4Handle"></param>
        public override void GetWindowHandleMP4(out int mp4Handle)
        {
            ICVApplication.AppLogger.Trace("");

            ActXInterfaceManager.GetWindowHandleMP4(out mp4Handle);
        }

        /// <summary>
        /// EvScanAuthEx
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="ip"></param>
        /// <param name="port_no"></param>
        /// <param name="systemname"></param>
        /// <returns></returns>
        public override int EvScanAuthEx(string actXKey, string ip, int port_no, string systemname)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // -11 is the failure value for a missing instance or an exception in the scan.
                return -11;
            }

            try
            {
                return instance.EvScanAuthEx(ip, port_no, systemname);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -11;
            }
        }

        /// <summary>
        /// EvGetChallengeCodeEx
        /// </summary>
        /// <param name="actXKey"></param>
        /// <returns></returns>
        public override string EvGetChallengeCodeEx(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.EvGetChallengeCodeEx();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// EvConnectServerEx_Auth
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="ip"></param>
        /// <param name="port_no"></param>
        /// <param name="systemname"></param>
        /// <param name="rcode"></param>
        /// <returns></returns>
        public override int EvConnectServerEx_Auth(string actXKey, string ip, int port_no, string systemname, string rcode)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                // -10 is the failure value for a missing instance or an exception in the
                // authenticated connect.
                return -10;
            }

            try
            {
                return instance.EvConnectServerEx_Auth(ip, port_no, systemname, rcode);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -10;
            }
        }

        /// <summary>
        /// EvRegisterAuthEx
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="ip"></param>
        /// <param name="port_no"></param>
        /// <param name="systemname"></param>
        /// <returns></returns>
        public override int EvRegisterAuthEx(string actXKey, string ip, int port_no, string systemname)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return -1;
            }

            try
            {
                return instance.EvRegisterAuthEx(ip, port_no, systemname);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// VpuEvControl_EVScanAuth
        /// </summary>
        /// <param name="actXKey"></param>
        /// <returns></returns>
        public override long VpuEvControl_EVScanAuth(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return -1;
            }

            try
            {
                return instance.VpuEvControl_EVScanAuth();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// VpuEvControl_EVGetChallengeCode
        /// </summary>
        /// <param name="actXKey"></param>
        /// <returns></returns>
        public override string VpuEvControl_EVGetChallengeCode(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return string.Empty;
            }

            try
            {
                return instance.VpuEvControl_EVGetChallengeCode();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// VpuEvControl_EVConnectServerAuth
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="rcode"></param>
        /// <returns></returns>
        public override long VpuEvControl_EVConnectServerAuth(string actXKey, string rcode)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return -1;
            }

            try
            {
                return instance.VpuEvControl_EVConnectServerAuth(rcode);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// VpuEvControl_EVRegisterAuth
        /// </summary>
        /// <param name="actXKey"></param>
        /// <returns></returns>
        public override long VpuEvControl_EVRegisterAuth(string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return -1;
            }

            try
            {
                return instance.VpuEvControl_EVRegisterAuth();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// CreateBWCNet
        /// </summary>
        /// <param name="clientType"></param>
        /// <param name="actXKey"></param>
        /// <returns></returns>
        public override bool CreateBWCNet(ClientType clientType, string actXKey)
        {
            System.Windows.Forms.Application.DoEvents();

            try
            {
                BWCNet.StartupInstance(clientType, actXKey);
            }
            catch (Exception ex)
            {
                // Failures are logged at debug level only and reported as false.
                ICVApplication.AppLogger.Debug($"CreateBWCNet failed. exMsg={ex.Message}");
                return false;
            }
            return true;
        }

        /// <summary>
        /// BWCNet_SetIsDispose
        /// </summary>
        /// <param name="flg"></param>
        public override void BWCNet_SetIsDispose(bool flg)
        {
            System.Windows.Forms.Application.DoEvents();
            // Same guard as VPUNet_SetIsDispose: there is nothing to flag when the BWC connection
            // object doesn't exist.
            if (RecorderNet._bwcNet != null)
            {
                RecorderNet._bwcNet.SetIsDispose(flg);
            }
        }


        /// <summary>
        /// BWCNet_SearchDevice
        /// </summary>
        /// <param name="authInfo"></param>
        /// <param name="broadCastAddress"></param>
        /// <param name="piSearchTime"></param>
        /// <param name="boNoLog"></param>
        public override void BWCNet_SearchDevice(IoTAuthInfoCFG authInfo, string broadCastAddress, int piSearchTime, bool boNoLog)
        {
            System.Windows.Forms.Application.DoEvents();

            RecorderNet._bwcNet.SearchDevice(authInfo, broadCastAddress, piSearchTime, boNoLog);
        }

        /// <summary>
        /// BWCNet_GetSearchResult
        /// </summary>
        /// <param name="boNoLog"></param>
        /// <returns></returns>
        public override BWCScanInfo BWCNet_GetSearchResult(bool boNoLog)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.GetSearchResult(boNoLog);
        }

        /// <summary>
        /// BWCNet_RegisterAuth
        /// </summary>
        /// <param name="authInfo"></param>
        public override void BWCNet_RegisterAuth(IoTAuthInfoCFG authInfo)
        {
            System.Windows.Forms.Application.DoEvents();

            RecorderNet._bwcNet.RegisterAuth(authInfo);
        }

        /// <summary>
        /// BWCNet_Connect
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="authInfo"></param>
        /// <returns></returns>
        public override VPUNetConnectRetCD BWCNet_Connect(string ipAddress, IoTAuthInfoCFG authInfo)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.Connect(ipAddress, authInfo);
        }

        /// <summary>
        /// BWCNet_Disconnect
        /// </summary>
        /// <returns></returns>
        public override bool BWCNet_Disconnect()
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.Disconnect();
        }

        /// <summary>
        /// BWCNet_IsAliveBWC
        /// </summary>
        /// <returns></returns>
        public override bool BWCNet_IsAliveBWC()
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.IsAliveBWC();
        }

        /// <summary>
        /// BWCNet_GetFileList
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public override string[] BWCNet_GetFileList(string ipAddress)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.GetFileList(ipAddress);
        }

        /// <summary>
        /// BWCNet_DownloadBookMarkFile
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="eventName"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public override bool BWCNet_DownloadBookMarkFile(string ipAddress, string eventName, string filename)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.DownloadBookMarkFile(ipAddress, eventName, filename);
        }

        /// <summary>
        /// BWCNet_FsOpen
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="eventName"></param>
        /// <param name="filename"></param>
        /// <param name="openflag"></param>
        /// <param name="charset"></param>
        /// <returns></returns>
        public override int BWCNet_FsOpen(string ipAddress, string eventName, string filename, int openflag, string charset)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.FsOpen(ipAddress, eventName, filename, openflag, charset);
        }

        /// <summary>
        /// BWCNet_SendRequest
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override string[] BWCNet_SendRequest(string[] request)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.SendRequest(request);
        }

        /// <summary>
        /// BWCNet_GetStreamSetting
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public override BWCStreamSetting BWCNet_GetStreamSetting(string ipAddress)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.GetStreamSetting(ipAddress);
        }

        /// <summary>
        /// BWCNet_GetTimeSetting
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public override BWCTimeSetting BWCNet_GetTimeSetting(string ipAddress)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.GetTimeSetting(ipAddress);
        }

        /// <summary>
        /// BWCNet_GetClassifyTagList
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public override ClassifyTagList BWCNet_GetClassifyTagList(string ipAddress)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.GetClassifyTagList(ipAddress);
        }

        /// <summary>
        /// NoiseReductionMode
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <param name="effectMode"></param>
        /// <returns></returns>
        public override bool NoiseReductionMode(string actXKey, int instance_id, int effectMode)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.NoiseReductionMode(instance_id, effectMode);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Mic専用フォーカス
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <param name="dAngleH"></param>
        /// <param name="dAngleV"></param>
        /// <param name="directionNo"></param>
        /// <returns></returns>
        public override bool MicBFAngle(
            string actXKey,
            int instance_id,
            double dAngleH,
            double dAngleV,
            int directionNo)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.MicBFAngle(
                    instance_id,
                    dAngleH,
                    dAngleV,
                    directionNo);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// RepSysBP用接続ライブラリの最後に接続確認したVPU情報を設定します
        /// 0:VPU3.x系,1:VPU2.5
        /// </summary>
        /// <param name="lastVPUType">VPU信号判別結果</param>
        public override void VPUNet_SetLastConnectVPUType(VpuType lastVPUType)
        {
            System.Windows.Forms.Application.DoEvents();

            RecorderNet._vpuNet.LastConnectVPUType = lastVPUType;
        }

        /// <summary>
        /// RepSysBP用接続ライブラリの最後に接続確認したVPU情報を取得します
        /// 0:VPU3.x系,1:VPU2.5
        /// </summary>
        /// <returns>VPU信号判別結果</returns>
        public override VpuType VPUNet_GetLastConnectVPUType()
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._vpuNet.LastConnectVPUType;
        }

        /// <summary>
        /// SetStreamFormat
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="instance_id"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public override bool SetStreamFormat(
            string actXKey,
            int instance_id,
            int format)
        {
            System.Windows.Forms.Application.DoEvents();

            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            if (instance == null)
            {
                ICVApplication.AppLogger.Debug($"ActXInterface({actXKey}) not found.");
                return false;
            }

            try
            {
                return instance.SetStreamFormat(instance_id, format);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// フォーマットの非同期要求
        /// 保存媒体のフォーマットをする。
        /// </summary>
        /// <param name="client">接続元</param>
        /// <param name="slot">記録媒体表示名称</param>
        /// <param name="quick">クイックフォーマット</param>
        /// <param name="timeoutSec">タイムアウト(秒)</param>
        public override void Request_VSDoFormatASync(ClientType client, string slot, bool quick, int timeoutSec)
        {
            System.Windows.Forms.Application.DoEvents();

            // 非同期呼出し用スレッド起動。
            SSDFormatInfo par = new SSDFormatInfo();
            par.client = client;
            par.slot = slot;
            par.quick = quick;
            par.timeoutSec = timeoutSec;
            // The format runs on its own named thread so this call returns at once. The thread
            // gets the application culture, so any text it produces matches the UI.
            var t = new System.Threading.Thread(VSDoFormatASync);
            t.CurrentCulture = ICVApplication.AppCtx.AppCultureInfo;
            t.CurrentUICulture = ICVApplication.AppCtx.AppCultureInfo;
            t.Name = "Format";
            // par is passed as the thread start argument and read back as SSDFormatInfo in
            // VSDoFormatASync.
            t.Start(par);
        }

        /// <summary>
        /// フォーマットの非同期呼出し用タスクメソッド
        /// 保存媒体のフォーマットをする。
        /// </summary>
        /// <param name="param">フォーマット情報</param>
        private void VSDoFormatASync(object param)
        {
            SSDFormatInfo info = (SSDFormatInfo)param;
            // This call blocks the worker thread until the format finishes or times out after
            // timeoutSec seconds.
            ResultCode resultCode = WaitNotifyFunction.RequestV25_VSDoFormat(info.client, info.slot, info.quick, info.timeoutSec);
            // The result always goes to the receiver named "ControllerProcessNTF", not to the
            // parent process that the other async results use.
            IICVActXAPLReceiverAPI api = ICVApplication.GetApi<IICVActXAPLReceiverAPI>("ControllerProcessNTF");
            api.Request_VSDoFormatASyncResult(resultCode);
        }

        /// <summary>
        /// pRepSysBPインターフェースのSetParamをOCX毎に実行し返却値のRequestIDを元に監視スレッドを開始する。
        /// ※30台設定・送信処理ループ向けのメソッド。
        /// （pRepSysBPは呼び出し側になる。）
        /// </summary>
        /// <param name="actXKey">>インスタンス格納リスト(キーはOCX番号文字列)</param>
        /// <param name="aPrmList">パラメータ名と設定値セット(SetParamDataリスト)</param>
        /// <param name="boNoLog">ログ開始/終了文字列非出力（ログ量削減用）</param>
        /// <returns>true:成功、false:失敗</returns>
        public override bool SetParams(string actXKey, List<SetParamData> aPrmList, bool boNoLog)
        {
            System.Windows.Forms.Application.DoEvents();

            // ActXInterfaceの取得
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // ActXInterfaceの存在チェック
            if (instance == null)
            {
                // This overload takes a format string with positional arguments, unlike the
                // interpolated logging used above.
                ICVApplication.AppLogger.Debug("ActXInterface({0}) not found.", actXKey);
                return false;
            }

            try
            {
                // SetParamを実行
                // 監視スレッドを回す(ForceVPUがNULLの場合は、VPU3.xとして動かす実装)
                return instance.SetParams(aPrmList, true, boNoLog);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// XCMSウィンドウ(VPU2.5)→XCMSウィンドウ(VPU3.x(XCMSを３画面分持たせない))に用いる時の
        /// 強制的にVPU2.5設定を行う為メソッド。
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="aPrmList"></param>
        /// <param name="boNoLog"></param>
        /// <returns></returns>
        public override bool VpuEvControl_SetParams(string actXKey, List<SetParamData> aPrmList, bool boNoLog)
        {
            System.Windows.Forms.Application.DoEvents();

            // ActXInterfaceの取得
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // ActXInterfaceの存在チェック
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug("ActXInterface({0}) not found.", actXKey);
                return false;
            }

            try
            {
                // 強制的にVPU2.5向けに値を送信する
                return instance.VpuEvControl_SetParams(aPrmList, true, boNoLog);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// BWCNet_GetConfigData
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public override BWCmk4ConfigData BWCNet_GetConfigData(string ipAddress)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.GetConfigData(ipAddress);
        }

        /// <summary>
        /// BWCNet_SendNotify
        /// </summary>
        /// <param name="notifyMsg"></param>
        /// <returns></returns>
        public override bool BWCNet_SendNotify(string[] notifyMsg)
        {

            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.SendNotify(notifyMsg);
        }

        /// <summary>
        /// ディレクトリ FolderType＝sub がSAMBAサーバに存在するかFile.Exists()で試行
        /// </summary>
        /// <param name="actXKey">インスタンスキー文字列</param>
        /// <param name="aUrl">探索対象ディレクトリ</param>
        /// <param name="judgeStatus">探索対象ディレクトリがDirectoryであるか</param>
        /// <returns></returns>
        public override bool JudgeNameIsDirectory(string actXKey, string aUrl, out bool judgeStatus)
        {
            System.Windows.Forms.Application.DoEvents();

            judgeStatus = false;

            // ActXInterfaceの取得
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // ActXInterfaceの存在チェック
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug("ActXInterface({0}) not found.", actXKey);
                return false;
            }

            try
            {
                // 探索実行
                var rtn = instance.IsDirectory(aUrl, out judgeStatus);

                return rtn;
            }
            catch (Exception ex)
            {
                // Errors in these file helpers are logged at debug level with only the message
                // text, not the full exception.
                ICVApplication.AppLogger.Debug(" BWC <LAN> JudgeNameIsDirectory error. url={0} ex={1}", aUrl, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ディレクトリ Directory.Existss()で試行
        /// </summary>
        /// <param name="actXKey">インスタンスキー文字列</param>
        /// <param name="aUrlList">探索対象ディレクトリリスト</param>
        /// <param name="judgeStatusList">探索対象ディレクトリがDirectoryであるかリスト</param>
        /// <returns></returns>
        public override bool JudgeNameListIsDirectory(string actXKey, List<string> aUrlList, out List<bool> judgeStatusList)
        {
            System.Windows.Forms.Application.DoEvents();

            // The out list is filled with false, one entry per URL, before anything else. That
            // keeps it the same length as the input on every return path, including a missing
            // instance.
            judgeStatusList = new List<bool>();
            for (var i = 0; i < aUrlList.Count; i++)
                judgeStatusList.Add(false);

            // ActXInterfaceの取得
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // ActXInterfaceの存在チェック
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug("ActXInterface({0}) not found.", actXKey);
                return false;
            }

            var allRtn = true;
            var errMsg = string.Empty;
            try
            {
                for (var i = 0; i < aUrlList.Count; i++)
                {
                    // 探索実行
                    errMsg = aUrlList[i];
                    // sts is per entry. It is copied into the list only when the check itself
                    // succeeded.
                    bool sts = false;
                    var rtn = instance.IsDirectory(aUrlList[i], out sts);

                    // ここでは対象URLの存在チェック NGはエラーとしていたが、
                    // a.ディレクト一覧を見てみるとカメラ１だけ無いでエラーになるケースと
                    // b.SG_CheckVUPModuleで抜けているファイルがあるとか色々なケースに対応するほう
                    // が良いの、上位にリターンして上位で確認するほうがよいと思われる。
                    // ここでは失敗してもタダ失敗とだっと返して上位で対応できるケアーする。
                    if (!rtn)
                    {
                        // The first failed check stops the loop. The remaining entries keep false
                        // and the method returns false.
                        allRtn = false;
                        break;
                    }

                    judgeStatusList[i] = sts;
                }

                return allRtn;
            }
            catch (Exception ex)
            {
                // errMsg holds the URL being checked when the exception occurred, so the log names
                // the failing entry.
                ICVApplication.AppLogger.Debug(" BWC <LAN> JudgeNameListIsDirectory error. url={0} ex={1}", errMsg, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ファイルの存在チェック File.Exists()で試行
        /// </summary>
        /// <param name="actXKey">インスタンスキー文字列</param>
        /// <param name="aUrl">探索対象ファイル</param>
        /// <param name="judgeStatus">探索対象ファイルID</param>
        /// <returns></returns>
        public override bool JudgeFileIsExist(string actXKey, string aUrl, out bool judgeStatus)
        {
            System.Windows.Forms.Application.DoEvents();

            judgeStatus = false;

            // ActXInterfaceの取得
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // ActXInterfaceの存在チェック
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug("ActXInterface({0}) not found.", actXKey);
                return false;
            }

            try
            {
                // 探索実行
                var rtn = instance.IsFileExist(aUrl, out judgeStatus);

                return rtn;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Debug(" BWC <LAN> JudgeFileIsExist error. url={0} ex={1}", aUrl, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ファイルの存在チェック File.Exists()で試行
        /// </summary>
        /// <param name="actXKey">インスタンスキー文字列</param>
        /// <param name="aUrlList">探索対象ファイルリスト</param>
        /// <param name="judgeStatusList">探索対象ファイルIDリスト</param>
        /// <returns></returns>
        public override bool JudgeFileListIsExist(string actXKey, List<string> aUrlList, out List<bool> judgeStatusList)
        {
            System.Windows.Forms.Application.DoEvents();

            // Pre-filled with false for the same reason as JudgeNameListIsDirectory: the list
            // always matches aUrlList in length.
            judgeStatusList = new List<bool>();
            for (var i = 0; i < aUrlList.Count; i++)
                judgeStatusList.Add(false);

            // ActXInterfaceの取得
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);
            // ActXInterfaceの存在チェック
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug("ActXInterface({0}) not found.", actXKey);
                return false;
            }

            var allRtn = true;
            var errMsg = string.Empty;
            try
            {
                for (var i = 0; i < aUrlList.Count; i++)
                {
                    errMsg = aUrlList[i];

                    // 探索実行
                    bool sts = false;
                    var rtn = instance.IsFileExist(aUrlList[i], out sts);

                    // ここでは対象URLの存在チェック NGはエラーとしていたが、
                    // a.ディレクト一覧を見てみるとカメラ１だけ無いでエラーになるケースと
                    // b.SG_CheckVUPModuleで抜けているファイルがあるとか色々なケースに対応するほう
                    // が良いの、上位にリターンして上位で確認するほうがよいと思われる。
                    // ここでは失敗してもタダ失敗とだっと返して上位で対応できるケアーする。
                    if (!rtn)
                    {
                        // Stops at the first failed check. Later entries stay false.
                        allRtn = false;
                        break;
                    }

                    judgeStatusList[i] = sts;
                }

                return allRtn;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Debug(" BWC <LAN> JudgeFileListIsExist error. url={0} ex={1}", errMsg, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ファイルの存在チェック File.ReadAllText()にて読出し、エラー時のExceptionで判断する。
        /// </summary>
        /// <param name="actXKey">インスタンスキー文字列</param>
        /// <param name="aUrl">ファイル絶対パス</param>
        /// <param name="xmlText">XMLファイルテキスト</param>
        /// <returns>true:正常 false:異常</returns>
        public override bool ReadXmlFromFile(string actXKey, string aUrl, out string xmlText)
        {
            System.Windows.Forms.Application.DoEvents();

            // xmlText is null on every failure path, including a missing instance.
            xmlText = null;

            // ActXInterfaceの取得
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // ActXInterfaceの存在チェック
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug("ActXInterface({0}) not found.", actXKey);
                return false;
            }

            try
            {
                // 探索実行
                var rtn = instance.ReadXMLFile(aUrl, out xmlText);

                return rtn;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Debug(" BWC <LAN> ReadXmlFromFile error. url={0} ex={1}", aUrl, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 日時合わせ
        /// </summary>
        /// <param name="client"></param>
        /// <param name="strTime"></param>
        /// <returns></returns>
        public override ResultCode BWCNotify_SGSetSysDate(ClientType client, string strTime)
        {
            ICVApplication.AppLogger.Debug($"BWCNotify_SGSetSysDate(client={client}, strTime={strTime})");
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.BWCNotify_SGSetSysDate(client, strTime);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ResultCode BWCNotify_xxFinishedRemoteUpdate(ClientType client, string param)
        {
            ICVApplication.AppLogger.Debug($"BWCNotify_xxFinishedRemoteUpdate(client={client}, param={param})");
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.BWCNotify_xxFinishedRemoteUpdate(client, param);
        }

        /// <summary>
        /// VS_DeleteRecData(録画/ブックマークイベント削除)
        /// </summary>
        /// <param name="client"></param>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public override ResultCode BWCRequest_VSDeleteRecData(ClientType client, string eventId)
        {
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.BWCRequest_VSDeleteRecData(client, eventId);
        }

        /// <summary>
        /// BWSDFormat(SDフォーマット)
        /// </summary>
        /// <param name="client"></param>
        /// <param name="boForce"></param>
        /// <returns></returns>
        public override ResultCode BWCRequest_BWSDFormat(ClientType client, bool boForce)
        {
            ICVApplication.AppLogger.Debug($"BWCRequest_BWSDFormat(client={client}, boForce={boForce})");
            System.Windows.Forms.Application.DoEvents();
            return WaitNotifyFunction.BWCRequest_BWSDFormat(client, boForce);
        }

        /// <summary>
        /// BWUploadProgress(定期アップロードプログレス(BWC中断機能 処理状況取得コマンド発行))
        /// </summary>
        /// <param name="client"></param>
        /// <param name="type"></param>
        /// <param name="remain"></param>
        /// <returns></returns>
        public override ResultCode BWCRequest_BWUploadProgress(ClientType client, BWCmk4ProgressType type, int remain)
        {
            System.Windows.Forms.Application.DoEvents();

            string[] response;
            // Only a progress update carries the remaining count. Every other type sends just the
            // command and the type name.
            if (type == BWCmk4ProgressType.REMAIN)
            {
                response = BWCNet_SendRequest(new string[] { "PIRequest", "BWUploadProgress", type.ToString(), remain.ToString() });
            }
            else
            {
                response = BWCNet_SendRequest(new string[] { "PIRequest", "BWUploadProgress", type.ToString() });
            }

            // response値検証
            if (response == null || response.Length == 0)
            {
                string lengthInfo = (response == null) ? "<null>" : response.Length.ToString();
                ICVApplication.AppLogger.Error("BWCRequest_BWUploadProgress response.Length={0} failer. {1}", lengthInfo, ResultCode.API_CONNECT_LAN.ToString());
                RecorderNet._bwcNet.Disconnect();
                return ResultCode.API_CONNECT_LAN;
            }
            // Only the first element, the status code, is examined. "200" is success, "400" and
            // "450" are known failures, and any other code is logged at fatal level and also
            // returned as API_FAIL.
            switch (response[0])
            {
                case "200":
                    return ResultCode.Success;
                case "400":
                case "450":
                    ICVApplication.AppLogger.Error("BWCRequest_BWUploadProgress response[0]={0} {1}", response[0], ResultCode.API_FAIL.ToString());
                    return ResultCode.API_FAIL;
                default:
                    // 途中で処理変更された時を考慮して、動きが分かる様にログエラー逍遥
                    ICVApplication.AppLogger.Fatal("BWCRequest_BWUploadProgress response[0]={0} {1}", response[0], ResultCode.API_FAIL.ToString());
                    return ResultCode.API_FAIL;
            }
        }

        /// <summary>
        /// BWCNet_PIAlive
        /// </summary>
        /// <param name="aTOmsBEF"></param>
        /// <param name="aTOmsAFT"></param>
        /// <param name="noLog"></param>
        /// <returns></returns>
        public override bool BWCNet_PIAlive(int aTOmsBEF, int aTOmsAFT, bool noLog)
        {
            System.Windows.Forms.Application.DoEvents();

            return RecorderNet._bwcNet.BWCNet_PIAlive(aTOmsBEF, aTOmsAFT, noLog);
        }

        /// <summary>
        ///  BWC専用ポート(6000ポート向け）Tcpでやり取りをする。
        /// fs_read関数と同様だが、FileStream.Length属性取得だとLANサーバからの参照時に例外になる事から
        /// ポインタ移動の際にLength値を取得してデータを使い回す実装としている。
        /// </summary>
        /// <param name="actXKey">キー名</param>
        /// <param name="fd">アクセス識別子(Stream.GetHashCode()で取得する値)</param>
        /// <param name="len">受信データ量</param>
        /// <param name="readLen">OUT 読込んだ長さ</param>
        /// <remarks>使用側で、Seek移動先まで到達したか、既にを読み込んでしまいを確認した上で呼出すこと
        /// その制御をしないとここのAPIではデータの後半(EOF至った時だけ)受信ではサイズ０で返る。
        /// つまりデータ受信が出来ない。
        /// </remarks>
        public override string FsReadEx(string actXKey, int fd, int len, out int readLen)
        {
            // readLen is set before anything else so it is 0 on every failure path.
            readLen = 0;
            System.Windows.Forms.Application.DoEvents();

            // ActXInterfaceの取得
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // ActXInterfaceの存在チェック
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug("ActXInterface({0}) not found.", actXKey);
                // null, not an empty string, marks failure.
                return null;
            }

            try
            {
                // BWSからの参照の際に File.Lengthが利用できない為、BWS側で別途取得した該当ファイルのLengthを用いる実装に暫定対処
                // (LANサーバからファイルにアクセスしながら処理を行うのでLength遠隔値へのアクセスが出来ない？)
                string txt = instance.FsReadEx(fd, len, out readLen);
                return txt;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// BWC専用ポート(6000ポート向け）Tcpでやり取りをする。
        /// fs_close関数と同様
        /// </summary>
        /// <param name="actXKey">キー名</param>
        /// <param name="fd">アクセス識別子</param>
        public override void FsCloseEx(string actXKey, int fd)
        {
            System.Windows.Forms.Application.DoEvents();

            // ActXInterfaceの取得
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // ActXInterfaceの存在チェック
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug("ActXInterface({0}) not found.", actXKey);
                return;
            }

            try
            {
                instance.FsCloseEx(fd);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
            }
        }

        /// <summary>
        /// カメラに対するMultiView配置・取得
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="scrollKey"></param>
        /// <param name="viewMode"></param>
        /// <param name="movement"></param>
        /// <param name="resolution"></param>
        /// <param name="executionFrag"></param>
        /// <param name="viewExecutionFrag"></param>
        /// <returns></returns>
        public override bool SetCameraViewMode(string actXKey, string scrollKey, ViewAreaType viewMode, int? movement, Resolution resolution, bool executionFrag,bool viewExecutionFrag)
        {
            // The requested layout is stored in the manager first, whether or not the recorder
            // call below runs. movement is passed by ref, so the manager may adjust it before it
            // is used here.
            if(viewExecutionFrag == true)                                            
            {
                ActXInterfaceManager.setCameraViewMode(actXKey, scrollKey, viewMode, ref movement, resolution);
            }

            // Returns true without contacting the instance. Only the stored view layout was
            // updated.
            if (!executionFrag)                             // 常時SetCameraViewModeの実行が必要な訳ではない場合
            {
                return true;
            }

            System.Windows.Forms.Application.DoEvents();

            // ActXInterfaceの取得
            ActXInterface instance = ActXInterfaceManager.GetInstance(actXKey);

            // ActXInterfaceの存在チェック
            if (instance == null)
            {
                ICVApplication.AppLogger.Debug("ActXInterface({0}) not found.", actXKey);
                return false;
            }

            try
            {
                // 配置分割モード
                int outViewMode = 0;
                // Full screen maps to 0. Both left-right split and rotated split map to 1. Any
                // other view type falls through with 0, the same as full screen.
                switch (viewMode)
                {
                    case ViewAreaType.Normal:             // 全画面
                        outViewMode = 0;
                        break;
                    case ViewAreaType.Panoramic:  // 左右分割
                    case ViewAreaType.VIEWAREATYPE_TWOHALF_ROTATE:    //　垂直は左右分割を利用することに制限変更
                        outViewMode = 1;
                        break;
                }
                // Casting movement from int? throws InvalidOperationException when it is still
                // null. That exception is caught below and reported as false.
                return instance.SetCameraViewMode(outViewMode, (int)movement);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// GetCameraViewMode
        /// </summary>
        /// <param name="main"></param>
        /// <param name="viewMode"></param>
        /// <param name="movement"></param>
        /// <returns></returns>
        public override bool GetCameraViewMode(bool main, out ViewAreaType viewMode, out int movement)
        {
            // Defaults are assigned first so the out values are defined even when the manager
            // throws.
            viewMode = default(ViewAreaType);
            movement = 0;

            try
            {
                ActXInterfaceManager.GetCameraViewMode(main, out viewMode, out movement);
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return false;
            }
            return true;
        }

    }

    
}
