/*
 * Shared VPU control helpers that read video presets from metadata, gate features on the VPU type
 * and firmware version, pass camera and microphone settings to the inCarVideoX control, and build
 * lists of recorded files from VPU card slots or a BWC device. _getFileListFromVPU and
 * _getFileListFromBWC return raw file paths. The _getUrlList overloads turn those paths into URLs
 * or StreamFiles and sort them by trigger time. The code reads shared state: vpuVersion, the
 * ActiveX keys, the cached timeInfo and the static FECtrlCommonData. Several public members here
 * throw NotSupportedException, so version-specific subclasses have to supply them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.FESDK.Utility;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// VPUコントロールの共通処理クラス
    /// </summary>
    /// <remarks>
    /// VPUコントロールの共通処理クラス。全てのVPUバージョンのコントロールクラスはこのクラスを継承する。
    /// </remarks>
    public abstract partial class VpuControlBase : IVpuControl
    {
        #region 共通関数
        /// <summary>
        /// 再生中の動画情報(プリセット情報)を取得する
        /// </summary>
        /// <param name="flags">取得対象のプリセット情報の種類</param>
        /// <returns>プリセット情報</returns>
        protected VideoAllocationInfo.Preset GetPresetOfPlayingVideo(int flags)
        {
            // Returns null in three cases: an older VPU not playing over BWC USB, a failed
            // metadata read, or none of the three selection bits set in flags.
            MetaInfo metaInfo;

            // VPUがVer1.2以下でBWC USB経由の再生でない場合は再生情報は取得できないため何もしない
            if ((vpuVersion <= VpuType.Ver12) && (!FECtrlCommonData.isCallerBWCUSB()))
            {
                return null;
            }

            // The mask limits GetMetaInfo to the video settings, which is all the preset choice
            // below reads.
            metaInfo = new MetaInfo();
            metaInfo.Mask = MetaInfo.VIDEO_SETTING;
            ResultCode result = GetMetaInfo(null, ref metaInfo);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return null;
            }
            // The bits are tested in this order and the first one set wins. For example flags
            // 0x30000 holds both of the first two bits and gets preset index 0; the later bits are
            // then never looked at.
            if ((flags & 0x10000) != 0)
            {
                return metaInfo.VideoSetting.GetPreset(0); // 解像度を優先して取得
            }
            else if ((flags & 0x20000) != 0)
            {
                return metaInfo.VideoSetting.GetPreset(1); // フレームレートを優先して取得
            }
            else if ((flags & 0x40000) != 0)
            {
                return metaInfo.VideoSetting.GetPreset(2); // 撮影モードを優先して取得
            }
            // Reached only when none of the three selection bits is set, so no preset is chosen.
            ICVApplication.AppLogger.Error(result.ToString());
            return null;
        }

        /// <summary>
        /// サブ画像取得専用動画
        /// </summary>
        /// <param name="url">対象ファイルのURL</param>
        /// <returns>true : サブ画像のみで構成されている / false : それ以外</returns>
        protected bool IsOnlySubStream(string url)
        {
            // Reads the video settings of the file at url and inspects every preset it reports.
            MetaInfo metaInfo = new MetaInfo();
            metaInfo.Mask = MetaInfo.VIDEO_SETTING;
            ResultCode result = GetMetaInfo(url, ref metaInfo);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return false;
            }

            // One preset recording in 1ch, 2ch or 5ch mode is enough to return false. When none
            // do, including when MaxPreset is 0, the file counts as sub-stream only. A metadata
            // failure also returns false, the same answer as a file with a main stream.
            for (int i = 0; i < metaInfo.VideoSetting.MaxPreset; i++)
            {
                RecordingModeType recordMode = metaInfo.VideoSetting.GetPreset(i).RecordMode;
                if (recordMode == RecordingModeType.Record_1ch || recordMode == RecordingModeType.Record_2ch || recordMode == RecordingModeType.Record_5ch)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The base class gives no behaviour for these lock and unlock members; they throw
        /// NotSupportedException unless a subclass overrides them.
        /// </summary>
        public virtual ResultCode EventFileLock(string eventDir)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode EventFileUnlock()
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode FECPFirmLock(string type)
        {
            throw new NotSupportedException();
        }

        public virtual ResultCode FECPFirmUnlock(string type)
        {
            throw new NotSupportedException();
        }

        public virtual string toVpuFilePath(string filePath)
        {
            // Delegates to the shared Utility conversion with its second argument false;
            // subclasses may override this to map paths differently.
            return ConvertInternalPathToInCarVideoXPath(filePath, false);
        }

        public virtual List<StreamFiles> ConvertUrlList25(List<string> urls)
        {
            // No base conversion exists; subclasses that support this list format must override
            // it.
            throw new NotSupportedException();
        }
        #endregion

        #region VPUファーム比較判定
        // AVV連携：72.01以降 FWがver3.3.0.1以降に該当するかを判定する
        protected bool _isVpuVer30_30ForAVV(string firmwareVersion)
        {
            // Short-circuit shared by the AVV checks. When the caller is BWC USB, or startup play
            // files are present and form a BWC event, the firmware string is never examined. The
            // null test on startupPlayFiles comes first, so IsBWCEvent is never handed null.
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_30ForFE(firmwareVersion);
        }
        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：72.01以降 FWがver3.3.0.1以降に該当するかを判定する
        protected bool _isVpuVer30_30ForFE(string firmwareVersion)
        {
            // Both conditions must hold: the VPU type must be Ver25 or later, and the firmware
            // string, split on '.', must pass checkVPUVersion with the three numbers given. Those
            // numbers are the only difference between the FE checks below, and they rise from one
            // check to the next. A null firmwareVersion throws on Split.
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 4, 0)));
        }

        // AVV連携：78.10以降 FWがver3.3.0.10以降に該当するかを判定する
        protected bool _isVpuVer30_40ForAVV(string firmwareVersion)
        {
            // Same BWC short-circuit as above; only the FE check it falls back to differs.
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_40ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：78.10以降 FWがver3.3.0.10以降に該当するかを判定する
        protected bool _isVpuVer30_40ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 8, 0)));
        }

        // AVV連携：81.25以降 FWがver3.3.0.17以降に該当するかを判定する
        protected bool _isVpuVer30_50ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_50ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：81.25以降 FWがver3.3.0.17以降に該当するかを判定する
        protected bool _isVpuVer30_50ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 10, 0)));
        }

        // AVV連携：81.37以降 FWがver3.3.0.19以降に該当するかを判定する
        protected bool _isVpuVer30_51ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_51ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：81.37以降 FWがver3.3.0.19以降に該当するかを判定する
        protected bool _isVpuVer30_51ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 10, 3)));
        }

        // AVV連携：83.02以降 FWがver3.3.0.23以降に該当するかを判定する
        protected bool _isVpuVer30_60ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_60ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：83.02以降 FWがver3.3.0.23以降に該当するかを判定する
        protected bool _isVpuVer30_60ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 12, 1)));
        }

        // AVV連携：83.11以降 FWがver3.3.0.26以降に該当するかを判定する
        protected bool _isVpuVer30_70ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_70ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：83.11以降 FWがver3.3.0.26以降に該当するかを判定する
        protected bool _isVpuVer30_70ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 13, 1)));
        }

        // AVV連携：83.23以降 FWがver3.3.0.29以降に該当するかを判定する
        protected bool _isVpuVer30_80ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_80ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：83.23以降 FWがver3.3.0.29以降に該当するかを判定する
        protected bool _isVpuVer30_80ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 15, 0)));
        }

        // AVV連携：85.01以降 FWがver3.3.0.30以降に該当するかを判定する
        protected bool _isVpuVer30_90ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_90ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：85.01以降 FWがver3.3.0.30以降に該当するかを判定する
        protected bool _isVpuVer30_90ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 16, 0)));
        }

        // AVV連携：85.02以降 FWがver3.3.0.31以降に該当するかを判定する
        protected bool _isVpuVer30_100ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_100ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：85.02以降 FWがver3.3.0.31以降に該当するかを判定する
        protected bool _isVpuVer30_100ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 17, 0)));
        }

        // AVV連携：85.04以降 FWがver3.3.0.33以降に該当するかを判定する
        protected bool _isVpuVer30_110ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_110ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：85.04以降 FWがver3.3.0.33以降に該当するかを判定する
        protected bool _isVpuVer30_110ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 19, 0)));
        }

        // AVV連携：85.13以降 FWがver3.3.0.40以降に該当するかを判定する
        protected bool _isVpuVer30_120ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_120ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：85.13以降 FWがver3.3.0.40以降に該当するかを判定する
        protected bool _isVpuVer30_120ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 20, 0)));
        }

        // AVV連携：85.15以降 FWがver3.3.0.41以降に該当するかを判定する
        protected bool _isVpuVer30_130ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer30_130ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：85.15以降 FWがver3.3.0.41以降に該当するかを判定する
        protected bool _isVpuVer30_130ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 5, 21, 0)));
        }

        // AVV連携：92.03以降 FWがver4.0.0.0以降に該当するかを判定する
        protected bool _isVpu4000ForAVV(string firmwareVersion)
        {
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にtrue
                return true;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpu4000ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：92.03以降 FWがver4.0.0.0以降に該当するかを判定する
        protected bool _isVpu4000ForFE(string firmwareVersion)
        {
            // First threshold whose leading number is 6 rather than 5. The VPU type still has to
            // be Ver25 or later.
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 6, 0, 0)));
        }

        // AVV連携：93.01以降 FWがver4.0.2.0以降に該当するかを判定する
        protected bool _isVpuVer40_20ForAVV(string firmwareVersion)
        {
            // Unlike every other AVV check in this region, the BWC short-circuit answers false.
            // BWC playback is therefore never reported as reaching this level, whatever
            // firmwareVersion holds.
            if ((FECtrlCommonData.isCallerBWCUSB()) || ((FECtrlCommonData.startupPlayFiles != null) && AVVUtil.IsBWCEvent(FECtrlCommonData.startupPlayFiles)))
            {
                // BWCの場合は常にfalse
                return false;
            }
            // AVV連携時はFE用判定処理に任せる。
            return _isVpuVer40_20ForFE(firmwareVersion);
        }

        // FE連携（配線ｺﾝﾄﾛｰﾗ経由のみ）：93.01以降 FWがver4.0.2.0以降に該当するかを判定する
        protected bool _isVpuVer40_20ForFE(string firmwareVersion)
        {
            return ((vpuVersion >= VpuType.Ver25) && (VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), 6, 4, 0)));
        }

        #endregion

        /// <summary>
        /// IVpuControl.GetSSDUsage関数の仮想関数定義
        /// </summary>
        /// <param name="slot">SSDスロット番号</param>
        /// <returns>SSD用途</returns>
        /// <remarks>
        /// 子クラスで継承される。
        /// </remarks>
        public virtual SSDUsage GetSSDUsage(int slot)
        {
            // Base behaviour for slot usage: callers get NotSupportedException unless the concrete
            // VPU class overrides it.
            throw new NotSupportedException();
        }

        /// <summary>
        /// IVpuControl.SetSSDUsage関数の仮想関数定義
        /// </summary>
        /// <param name="slot">SSDスロット番号</param>
        /// <param name="usage">SSD用途</param>
        /// <remarks>
        /// 子クラスで継承される。
        /// </remarks>
        public virtual void SetSSDUsage(int slot, SSDUsage usage)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 再生用のOSDを設定する
        /// </summary>
        /// <remarks>
        /// OSDの各種設定を予め登録する。OSDファイルは時刻などを更新し続け再生に反映させるため定期的に更新する。
        /// </remarks>
        ///
        /// <param name="agency"> -1:本部名称 0:出力しない 1:出力する</param>
        /// <param name="unit"> -1:車両番号|機器固有ID 0:出力しない 1:出力する</param>
        /// <param name="shift"> -1:最大行数 0:出力しない</param>
        /// <param name="area"> -1:交番名 0:出力しない 1:出力する</param>
        /// <param name="vehicleID"> -1:車両ID 0:出力しない 1:出力する</param>
        /// <param name="officer1_ID"> -1:警官IDまたはペアリングID 0:出力しない 1:出力する</param>
        /// <param name="officer1_Name"> -1:名称DB置換え可能名称 0:出力しない 1:出力する</param>
        /// <param name="officer2_ID"> -1:警官ID(2) 0:出力しない 1:出力する</param>
        /// <param name="officer2_Name"> -1:名称DB置換え可能名称(2) 0:出力しない 1:出力する</param>
        /// <param name="camera_ID"> -1:カメラID 0:出力しない 1:出力する</param>
        /// <param name="gPS_LAT"> -1:緯度 0:出力しない 1:出力する</param>
        /// <param name="gPS_LON"> -1:経度 0:出力しない 1:出力する</param>
        /// <param name="gPS_SPD"> -1:速度 0:出力しない 1:出力する</param>
        /// <param name="radar_OWN"> -1:車速 0:出力しない 1:出力する</param>
        /// <param name="radar_TGT"> -1:対車速 0:出力しない 1:出力する</param>
        /// <param name="fiveFields"> -1:対象 0:出力しない 1:出力する (5用0:8人 1:10人 2:12人 3:16人)</param>
        /// <param name="fiveFields_BWC"> -1:対象 0:出力しない 1:出力する (5用 0:0人 1:8人 2:10人 3:12人 4:14人 5:16人 6:18人 7:10人 (ALL))</param>
        /// <param name="trigger"> -1:トリガー 0:出力しない 1:出力する</param>
        /// <param name="timeStamp"> -1:日付時刻 0:出力しない 1:出力する</param>
        /// <param name="textLine"> -1:任意文字 0:出力しない 1:出力する</param>
        /// <param name="strColor"> -1:文字色 0:出力しない 1:出力する (0:白 1:黄 2:青 3:黒 4:赤)</param>
        /// <param name="borderColor"> -1:周囲色 0:出力しない 1:出力する (0:黒  1:白 2:グレー)</param>
        /// <param name="strPos"> -1:文字位置 0:出力しない 1:出力する (0:左上 1:右上 2:左下 3:右下)</param>
        /// <param name="strFont"> -1:フォント 0:出力しない 1:出力する (0:Arial 1:Tohoma)</param>
        /// <param name="displayMode"> 0：設定の通りの状態で表示 1：任意文字列を点滅表示</param>
        /// <param name="displayOrder"> 0：通常の表示順（横に並べて表示） 1：変則表示順</param>
        /// <returns>成否</returns>
        public virtual bool SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON,
                                int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor,
                                int strPos, string strFont, int displayMode, int displayOrder)
        {
            // The base class has no OSD support; every argument is ignored and the call throws
            // unless a subclass overrides it.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 動画像の手振れ補正を行うかどうかを設定する
        /// </summary>
        /// <param name="mode">補正・非補正</param>
        public virtual ResultCode SetStabilizationMode(int mode)
        {
            // Only this StabilizationMode call decides the returned ResultCode; the DistortionMode
            // writes below never change it.
            bool ret = inCarVideoX.SetParam(activeActXKey(), "StabilizationMode", mode.ToString());
            // rs takes the distortion setting of the active caller type, checked in the order BEC
            // process, AVV, FE. If none matches, rs stays empty.
            string rs = "";
            if (FECtrlCommonData.isBecProcess)
            {
                rs = AppPropertiesSettings.DistortionMode;
            }
            else if (FECtrlCommonData.isCallerAVV())
            {
                rs = AppPropertiesSettings_AVV.DistortionMode;
            }
            else if (FECtrlCommonData.isCallerFE())
            {
                rs = AppPropertiesSettings_FE.DistortionMode;
            }
            // Only an exact "0" lets DistortionMode follow mode, so mode 0 writes "0" and mode 1
            // writes "1". An empty setting falls to the else branch and forces "1", just like any
            // other value.
            if (rs == "0")
            {
                inCarVideoX.SetParam(activeActXKey(), "DistortionMode", mode.ToString());
            }
            else
            {
                // 設定「動画の湾曲を行なう」有効時は、DistortionModeを常に1にする。
                inCarVideoX.SetParam(activeActXKey(), "DistortionMode", "1");
            }
            if (!ret) { return ResultCode.Error; }
            return ResultCode.Success;
        }

        /// <summary>
        /// マイク指向性の方向を制御する
        /// </summary>
        /// <param name="instance_id">制御対象のマイクインスタンス</param>
        /// <param name="dAngleH">水平角度(±180度)</param>
        /// <param name="dAngleV">垂直角度(0~90度)</param>
        /// <param name="directionNo">ビーム方向インデックス番号</param>
        public virtual ResultCode MicBFAngle(int instance_id, double dAngleH, double dAngleV, int directionNo)
        {
            // The angles and beam index go to the control unchanged on the active key, with no
            // range check here. A false return becomes ResultCode.Error.
            if (!inCarVideoX.MicBFAngle(activeActXKey(), instance_id, dAngleH, dAngleV, directionNo))
            {
                return ResultCode.Error;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// ノイズ低減機能の制御を行う
        /// </summary>
        /// <param name="effectMode">ノイズ低減状態 0:OFF, 1:ON</param>
        /// <param name="instance_id">制御対象のマイクインスタンス</param>
        public virtual ResultCode SetNoiseReductionMode(int effectMode, int instance_id)
        {
            // The control takes instance_id before effectMode, the reverse of this method's
            // parameter order.
            if (!inCarVideoX.NoiseReductionMode(activeActXKey(), instance_id, effectMode))
            {
                return ResultCode.Error;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Gives the BWC time difference used when sorting BWC lists. The start parameter's time
        /// info is cached in timeInfo on first use. If that info is null, the field stays null, the
        /// dereference throws and null is returned, so the lookup is tried again on the next call.
        /// Any other exception also yields null.
        /// </summary>
        protected string _getTimeZoneForSortUrlListFromBWC()
        {
            try
            {
                if (this.timeInfo == null)
                {
                    this.timeInfo = FECtrlCommonData.avvStartPrm.PrmBWCTimeInfo;
                }
                return this.timeInfo.CurrentTimeZone.TimeDifference;
            }
            catch { return null; }
        }

        protected ResultCode _getUrlListFromVPU(int slotNo, out string[] urlList, string vpuIPAddress, bool isVpuBackgroundRec)
        {
            // Shorthand for the data directory with data set to true, which keeps the live-mode
            // restriction active.
            return _getUrlListFromVPU(slotNo, "data", out urlList, vpuIPAddress, isVpuBackgroundRec, true);
        }
        protected ResultCode _getUrlListFromVPU(int slotNo, string dir, out string[] urlList, string vpuIPAddress, bool isVpuBackgroundRec, bool data)
        {
            // Collects URLs from one slot, or from every occupied slot when slotNo is negative. An
            // error in one slot does not stop the loop: URLs from the slots that worked are still
            // returned together with the last failing code.
            urlList = null;

            // VPUのバージョンがVer2.1以上の場合ライブモード中は取得できないようにする
            if (data && (vpuVersion > VpuType.Ver20) && (GetMode() == InternalMode.LIVE_MODE))
            {
                return ResultCode.NotGetURLListInCurrentMode;
            }

            // VpuVersionによるスロット数の上限チェック
            if (((vpuVersion <= VpuType.Ver12) && (slotNo >= 2)) || ((vpuVersion > VpuType.Ver20) && (slotNo >= 4)))
            {
                return ResultCode.InvalidArgument;
            }

            // カードの情報を取得
            CardInfo card;
            ResultCode result = GetCardInfo(out card);
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }

            // 指定スロットが負なら、カードが挿入されている全スロットから取得する
            List<int> slotList = new List<int>();
            // With background recording, occupancy comes from CardBG, otherwise from Card. The
            // loop length is always Card.Length. For example, Card = {P2, None, P2} without
            // background recording selects slots 0 and 2.
            if (slotNo < 0)
            {
                for (int i = 0; i < card.Card.Length; i++)
                {
                    if (isVpuBackgroundRec)
                    {
                        if (card.CardBG[i] != CardInfo.CardType.None)
                        {
                            slotList.Add(i);
                        }
                    }
                    else
                    {
                        if (card.Card[i] != CardInfo.CardType.None)
                        {
                            slotList.Add(i);
                        }
                    }
                }
            }
            else
            {
                // A non-negative slot is used as given, even if no card is inserted there; the
                // file listing then reports the outcome.
                slotList.Add(slotNo);
            }

            List<string> list = new List<string>();
            ResultCode returnResult = ResultCode.Success;

            foreach (int n in slotList)
            {
                // Ver1.2 lists only slots holding a P2 card that is formatted. Other slots are
                // skipped silently.
                if ((vpuVersion == VpuType.Ver12) && ((card.Card[n] != CardInfo.CardType.P2) || (card.Format[n] != CardInfo.FormatState.Formatted))) { continue; }

                string[] fileList;
                // A failing slot is remembered in returnResult, but any list it still produced is
                // added.
                result = _getFileListFromVPU(vpuIPAddress, n, dir, out fileList);
                if (result != ResultCode.Success)
                {
                    returnResult = result;
                }
                if (fileList == null) { continue; }
                // fileListToUrlList turns the slot's paths into URLs using the slot number, the
                // VPU type and the directory.
                list.AddRange(VpuControlCommon.fileListToUrlList(n, fileList, vpuVersion, dir));
            }
            // On this path urlList is non-null even if every slot failed; the early returns above
            // leave it null.
            urlList = list.ToArray();
            return returnResult;
        }

        protected ResultCode _getUrlListFromVPU(int slotNo, bool restoration, bool restorationfailure, out StreamFiles[] list, SortType sort, string timeZone, string vpuIPAddress, bool isVpuBackgroundRec)
        {
            // Builds sorted StreamFiles from the data directory of the VPU. Unlike the string
            // overload, it has no mode or slot-range check. A failed card lookup, or any slot
            // error other than CannotConnectSamba, aborts with list left null.
            list = null;

            // カードの情報を取得
            List<int> slotList = new List<int>();
            CardInfo card;
            ResultCode ret = GetCardInfo(out card);
            if (ret != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            if (slotNo < 0)
            {
                for (int i = 0; i < card.Card.Length; i++)
                {
                    if (isVpuBackgroundRec)
                    {
                        if (card.CardBG[i] != CardInfo.CardType.None)
                        {
                            slotList.Add(i);
                        }
                    }
                    else
                    {
                        if (card.Card[i] != CardInfo.CardType.None)
                        {
                            slotList.Add(i);
                        }
                    }
                }
            }
            else
            {
                slotList.Add(slotNo);
            }

            List<string> ret_url = new List<string>();
            foreach (int n in slotList)
            {
                // Same Ver12 rule as the string overload: only formatted P2 slots are read.
                if ((vpuVersion == VpuType.Ver12) && ((card.Card[n] != CardInfo.CardType.P2) || (card.Format[n] != CardInfo.FormatState.Formatted))) { continue; }

                string[] fileList;
                ret = _getFileListFromVPU(vpuIPAddress, n, out fileList);
                // CannotConnectSamba is tolerated so that the remaining slots are still listed.
                // Any other failure ends the whole call.
                switch (ret)
                {
                    case ResultCode.Success:
                    case ResultCode.CannotConnectSamba:
                        break;
                    default:
                        ICVApplication.AppLogger.Error(ret.ToString());
                        return ret;
                }
                // A slot that returned no list, such as after CannotConnectSamba, adds nothing.
                if (fileList == null) { continue; }
                ret_url.AddRange(VpuControlCommon.fileListToUrlList(n, fileList, vpuVersion, "data"));
            }
            SortedList<string, int> tmpList = new SortedList<string, int>();
            for (int i = 0; i < ret_url.Count; i++)
            {
                // URLs are lowercased in place, so the StreamFiles built next see lowercase paths.
                ret_url[i] = ret_url[i].ToLower();
                tmpList.Add(ret_url[i], 0);
            }

            // The restoration flags and the VPU type go to EventUtilityEx, which turns the URL
            // list into StreamFiles.
            List<StreamFiles> tmp = EventUtilityEx.GetUrlListByStremFiles(ret_url, restoration, restorationfailure, GetVpuVersion(), false);

            list = tmp.ToArray();
            sortUrlList(false, timeZone, ref list, sort);

            // ret holds the code from the last slot read. A CannotConnectSamba on that slot is
            // returned alongside a list built from the other slots.
            return ret;
        }

        private void sortUrlList(bool avvCall, string timeZone, ref StreamFiles[] list, SortType sort)
        {
            // For BWC lists or a Ver25 VPU, the time zone is applied through TimeZoneInfoEx before
            // ordering by LocalTriggerTime. OrderBy is stable, so entries with equal times keep
            // their listed order. A null list, or a SortType other than ascending or descending,
            // leaves the array unchanged.
            if (avvCall || GetVpuVersion() == VpuType.Ver25)
            {
                TimeZoneInfoEx.SetTimeZone(timeZone);
                if ((list != null) && sort == SortType.AscendingOrder)
                {
                    list = list.OrderBy(item => item.LocalTriggerTime).ToArray();
                }
                else if ((list != null) && sort == SortType.DescendingOrder)
                {
                    list = list.OrderByDescending(item => item.LocalTriggerTime).ToArray();
                }
            }
            else
            {
                // Other VPU types hand the time zone to the comparers instead. Array.Sort is not
                // stable, so entries with equal times may change places.
                if ((list != null) && sort == SortType.AscendingOrder)
                    Array.Sort(list, new SortUtl.StreamsAscendingComparer(timeZone));
                else if ((list != null) && sort == SortType.DescendingOrder)
                    Array.Sort(list, new SortUtl.StreamsDescendingComparer(timeZone));
            }
        }

        protected ResultCode _getFileListFromVPU(string vpuIPAddress, int slot, out string[] filePath)
        {
            // Default overload that reads the data directory.
            return _getFileListFromVPU(vpuIPAddress, slot, "data", out filePath);
        }
        protected ResultCode _getFileListFromVPU(string vpuIPAddress, int slot, string dir, out string[] filePath)
        {
            // Returns the file paths in one slot, using a different route for each VPU type.
            // Entries without an extension are dropped at the end. An exception not handled inside
            // returns FailedGetFileList with filePath null.
            filePath = null;
            string path = null;
            List<string> list = new List<string>();

            try
            {
                if (vpuVersion == VpuType.Ver12)
                {
                    // slotPathNameV12 holds the share folder for each slot; a missing entry means
                    // the slot cannot be listed.
                    if (this.slotPathNameV12[slot] == null)
                    {
                        return ResultCode.FailedGetFileList;
                    }
                    path = "\\\\Incarvideo_serv\\" + this.slotPathNameV12[slot];

                    string[] dirs = null;
                    try
                    {
                        // The share is read as one level of subfolders, whose files are gathered
                        // below; files lying directly in the share are not.
                        dirs = Directory.GetDirectories(path);
                    }
                    catch (Exception ex)
                    {
                        ICVApplication.AppLogger.Error(ex.Message);

                        // 再度ネットワークドライブへの割り当てを試みて、リトライ
                        Utility.WindowsAPI.NETRESOURCE stNet = new Utility.WindowsAPI.NETRESOURCE();
                        // After a failed listing, the UNC path is connected without a local drive
                        // letter, using credentials from the application settings or built-in
                        // defaults, and the listing is retried once. If the retry fails, the outer
                        // catch returns FailedGetFileList.
                        stNet.dwScope = 0;
                        stNet.dwDisplayType = 0;
                        stNet.dwUsage = 0;
                        stNet.dwType = 0;
                        stNet.lpLocalName = "";
                        stNet.lpRemoteName = path;
                        stNet.lpProvider = "";
                        string strPass = System.Configuration.ConfigurationManager.AppSettings["VpuShareV12Password"] ?? "pass";
                        string strUser = System.Configuration.ConfigurationManager.AppSettings["VpuShareV12User"] ?? "root";
                        int iRet = WindowsAPI.WNetAddConnection2(ref stNet, strPass, strUser, 0);

                        // WNetAddConnection2が失敗した場合
                        if (iRet != 0)
                        {
                            // A non-zero return is a Windows error code; it is logged before
                            // CannotConnectSamba is reported.
                            ICVApplication.AppLogger.Error("WNetAddConnection2 = {0}", iRet.ToString());
                            return ResultCode.CannotConnectSamba;
                        }

                        // リトライ
                        dirs = Directory.GetDirectories(path);
                    }
                    foreach (string d in dirs)
                    {
                        string[] files = Directory.GetFiles(d);
                        list.AddRange(files);
                    }
                }
                else if (vpuVersion <= VpuType.Ver20)
                {
                    // Ver20 and earlier fetch two separate lists for the data directory and
                    // concatenate them; dir is ignored in this branch. A null response adds
                    // nothing.
                    path = "http://" + vpuIPAddress + "/slot" + slot.ToString() + "/data:WT:filelist";
                    string fileList = this.inCarVideoX.FsGetURL(actXKey, path, "UTF-8");
                    if (null != fileList)
                    {
                        // Splitting on newline leaves an empty last entry when the text ends with
                        // one; the extension filter below removes it.
                        list.AddRange(fileList.Split('\n'));
                    }
                    path = "http://" + vpuIPAddress + "/slot" + slot.ToString() + "/data:LT:filelist";
                    fileList = this.inCarVideoX.FsGetURL(actXKey, path, "UTF-8");
                    if (null != fileList)
                    {
                        list.AddRange(fileList.Split('\n'));
                    }
                }
                else
                {
                    // Newer types fetch a single list from the requested dir.
                    path = "http://" + vpuIPAddress + "/slot" + slot.ToString() + "/" + dir + ":WT:filelist";
                    string fileList = this.inCarVideoX.FsGetURL(actXKey, path, "UTF-8");
                    if (null != fileList)
                    {
                        list.AddRange(fileList.Split('\n'));
                    }
                }

                // Removes entries that have no extension, and entries on which Path.HasExtension
                // throws. i is stepped back after each removal so the element shifted into that
                // index is also checked. For example "a", "b.mp4", "" keeps only "b.mp4".
                for (int i = 0; i < list.Count; i++)
                {
                    try
                    {
                        if (!Path.HasExtension(list[i]))
                        {
                            list.RemoveAt(i);
                            i--;
                        }
                    }
                    catch
                    {
                        list.RemoveAt(i);
                        i--;
                    }
                }

                filePath = list.ToArray();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Debug("_getFileListFromVPU(dir={0}) error. ex={1}",path, ex.Message);
                return ResultCode.FailedGetFileList;
            }
            return ResultCode.Success;
        }

        protected ResultCode _getUrlListFromBWC(out string[] urlList)
        {
            // With a BWC ActiveX key, only archive mode is required; without one, the VPU must
            // also be Ver25. For example, an empty key on a Ver20 VPU in archive mode gives
            // NotGetURLListInCurrentMode.
            urlList = null;

            // BWC ACTIVEXキーがない場合はVPUバージョンでもチェックする
            if (!string.IsNullOrEmpty(this.bwcActXKey))
            {
                if (GetMode() != InternalMode.ARCHIVE_MODE)
                {
                    return ResultCode.NotGetURLListInCurrentMode;
                }
            }
            else
            {
                if ((vpuVersion != VpuType.Ver25) || (GetMode() != InternalMode.ARCHIVE_MODE))
                {
                    return ResultCode.NotGetURLListInCurrentMode;
                }
            }
            List<string> ret_url = new List<string>();
            
            ResultCode ret = ResultCode.Success;
            string[] fileList;
            ResultCode result = _getFileListFromBWC(out fileList);
            // A failure is recorded, but whatever list was produced is still copied, so a caller
            // can get a partial list together with an error code.
            if (result != ResultCode.Success)
            {
                ret = result;
            }
            if (fileList != null)
            {
                ret_url.AddRange(fileList);
            }

            // urlList becomes an empty array, not null, when the BWC listing returns no paths.
            urlList = ret_url.ToArray();
            return ret;
        }

        protected ResultCode _getUrlListFromBWC(int slotNo, bool restoration, bool restorationfailure, out StreamFiles[] list, SortType sort, string timeZone)
        {
            // Builds sorted StreamFiles from the BWC files; slotNo is not used. A failed listing
            // aborts with list null, and sorting always takes the time-zone branch of sortUrlList.
            list = null;
            List<string> ret_url = new List<string>();

            string[] fileList;
            ResultCode ret = _getFileListFromBWC(out fileList);
            if (ret != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            if (fileList != null)
            {
                ret_url.AddRange(fileList);
            }
            SortedList<string, int> tmpList = new SortedList<string, int>();
            for (int i = 0; i < ret_url.Count; i++)
            {
                ret_url[i] = ret_url[i].ToLower();
                tmpList.Add(ret_url[i], 0);
            }

            List<StreamFiles> tmp = EventUtilityEx.GetUrlListByStremFiles(ret_url, restoration, restorationfailure, GetVpuVersion(), false);
            list = tmp.ToArray();
            sortUrlList(true, timeZone, ref list, sort);

            return ret;
        }

        protected ResultCode _getFileListFromBWC(out string[] filePath)
        {
            // Missing start parameters or USB path, or a USB path that does not exist, return
            // Success with filePath null. The callers here treat that as an empty list.
            filePath = null;
            string path = null;
            List<string> list = new List<string>();

            // パス情報がない場合は空で返却。
            if ((FECtrlCommonData.avvStartPrm == null) || (FECtrlCommonData.avvStartPrm.PrmBWCUSBPath == null))
            {
                return ResultCode.Success;
            }

            try
            {
                if (FECtrlCommonData.bwcConnectInfo.IsConnectLAN)
                {
                    // With a LAN connection, the list cached in bwcConnectInfo is returned as is,
                    // without the extension filter. A null cache counts as a failure, not as an
                    // empty list.
                    filePath = FECtrlCommonData.bwcConnectInfo.FileList;
                    if (filePath == null)
                    {
                        return ResultCode.FailedGetFileList;
                    }
                    return ResultCode.Success;
                }
                path = FECtrlCommonData.avvStartPrm.PrmBWCUSBPath;
                string[] dirs = null;
                try
                {
                    DirectoryInfo curInfo = new DirectoryInfo(path);
                    if (!curInfo.Exists)
                    {
                        // BWCが指定されたが未接続の場合
                        return ResultCode.Success;
                    }
                    dirs = Directory.GetDirectories(path);
                }
                catch (Exception ex)
                {
                    ICVApplication.AppLogger.Debug("GetDirectories(dir={0}) error. ex={1}", path, ex.Message);
                }

                // Only files one level below the USB path are collected; files lying directly in
                // it are skipped.
                foreach (string d in dirs)
                {
                    string[] files = Directory.GetFiles(d);
                    list.AddRange(files);
                }

                // Same extension filter as the VPU listing, with the same step-back after each
                // removal.
                for (int i = 0; i < list.Count; i++)
                {
                    try
                    {
                        if (!Path.HasExtension(list[i]))
                        {
                            list.RemoveAt(i);
                            i--;
                        }
                    }
                    catch
                    {
                        list.RemoveAt(i);
                        i--;
                    }
                }

                filePath = list.ToArray();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Debug("_getFileListFromBWC(dir={0}) error. ex={1}", path, ex.Message);
                return ResultCode.FailedGetFileList;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 【自アプリ】VPUにおける時刻情報の取得（BWC）
        /// </summary>
        /// <param name="timeinfo">【O】VPUの時刻情報</param>
        /// <returns>Successのみ。</returns>
        public ResultCode GetBWCTimeInfo(out TimeInfo.TimeZoom timeinfo)
        {
            // Takes the time zone from the first entry the mount information manager reports. With
            // no entry, the fields keep the defaults of a new TimeZoom, and the method returns
            // Success either way.
            timeinfo = new TimeInfo.TimeZoom();
            List<BWCInfo> bwcinfo = BWCMountInformationManagerForController.GetInstance().GetAllInfo(false);
            if (bwcinfo.Count > 0)
            {
                BWCInfo info = bwcinfo[0];
                timeinfo.LongAreaName = info.TzLongName;
                timeinfo.ShortAreaName = info.TzShortName;
                timeinfo.TimeDifference = info.TzRule;
            }
            return ResultCode.Success;
        }
    }
}
