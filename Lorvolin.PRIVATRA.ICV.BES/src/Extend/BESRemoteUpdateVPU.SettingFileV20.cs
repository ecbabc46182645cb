using System;
using System.IO;                        // FileInfo 追加

using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// VPU一括更新用サーバークラスです。
    /// </summary>
    #if DEBUG
    partial class BESRemoteUpdateVPU : BESRemoteUpdateBase 
    #else
    internal partial class BESRemoteUpdateVPU : BESRemoteUpdateBase
    #endif
    {
        /// <summary>
        /// VPU更新のデータ管理クラスです。
        /// </summary>
        private partial class VPUUploadUpdateProcess : IUploadUpdateProcess
        {
            #region [UpdateSettingFile_V20] 設定ファイルをVPUへ反映する
            /// <summary>
            /// 設定ファイル(config.zip)を展開し、その内容をVPUへ反映します。
            /// </summary>
            /// <param name="feobj">VPU接続用オブジェクト</param>
            /// <param name="list">設定ファイルのパス一覧です</param>
            /// <param name="tmp">展開先のディレクトリです</param>
            /// <param name="ret">最後に実行したVPU操作の戻り値</param>
            /// <param name="version">ログ出力用のバージョン文字列です</param>
            /// <returns>すべての反映に成功した場合はtrue</returns>
            private bool updateSettingFile_V20(BESRemoteUpdateVPU.FEObject feobj, string[] list, string tmp, ref ResultCode ret, string version)
            {
                object[] setting;
                string[] fieldresultxml;
                string[] fieldfile;

                bool vpuUpdateSuccessFlg = true;

                try
                {
                    // 設定ファイルを展開する
                    ConfigZip.Decompress(list[0], tmp, out setting, out fieldresultxml, out fieldfile);

                    // フィールドファイルをVPUへ送信する
                    if (fieldfile != null)
                    {
                        string[] filter;
                        getFieldFile(fieldfile, out filter);

                        for (int i = 2; i < filter.Length; i++)
                        {
                            if (filter[i] != null)
                            {
                                ret = feobj.VPUControl.GetConfigInterface().SendFileToVpu(filter[i], null);
                                if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                {
                                    vpuUpdateSuccessFlg = false;
                                    LogForUpdateRecorder
                                        .OutputEventLog(0, BesOutputLog
                                            .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", Path.GetFileName(filter[i]), version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                }
                                else
                                {
                                    LogForUpdateRecorder
                                        .OutputEventLog(0, BesOutputLog
                                            .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanSendConfig", Path.GetFileName(filter[i]), version, ipaddress, macaddress, evstat.GetStatus()), true);
                                }
                            }
                        }
                    }

                    // フィールド結果XMLをVPUへ送信する
                    if (fieldresultxml != null)
                    {
                        for (int i = 0; i < fieldresultxml.Length; i++)
                        {
                            ret = feobj.VPUControl.GetConfigInterface().SendFileToVpu(fieldresultxml[i], null);
                            if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                            {
                                vpuUpdateSuccessFlg = false;
                                LogForUpdateRecorder
                                    .OutputEventLog(0, BesOutputLog
                                        .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", Path.GetFileName(fieldresultxml[i]), version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                            }
                            else
                            {
                                LogForUpdateRecorder
                                    .OutputEventLog(0, BesOutputLog
                                        .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanSendConfig", Path.GetFileName(fieldresultxml[i]), version, ipaddress, macaddress, evstat.GetStatus()), true);
                            }
                        }
                    }

                    // 設定情報をVPUへ反映する
                    if (fieldresultxml != null || fieldfile != null || setting != null)
                    {
                        if (vpuUpdateSuccessFlg && setting != null)
                        {
                            object networkInfo = null;
                            object wlanInfo = null;
                            object audioAllocationInfo = null;
                            object configApplication = null;
                            object defaultInfo = null;
                            for (int i = 0; i < setting.Length; i++)
                            {
                                ret = ResultCode.Success;

                                // 更新が中止された場合
                                if (!evstat.IsUpdateVpuConfigAdmin())
                                {
                                    throw new Exception("VPU Configuration : Cancel VPU Configuration.");
                                }

                                // 反映対象外
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.DefaultClassifyTag" == setting[i].GetType().ToString() || "Lorvolin.PRIVATRA.ICV.FESDK.CFNRule" == setting[i].GetType().ToString())
                                {
                                }
                                // 時刻設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.TimeInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetTimeInfo((TimeInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "TimeInfo",
                                                version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "TimeInfo",
                                                version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // 管理者情報
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.AdminInfo" == setting[i].GetType().ToString())
                                {
                                    // 管理者リストの更新が有効な場合のみ反映する
                                    if (BesUtil.GetOfficerAdminListUpdateEnabled())
                                    {
                                        ret = feobj.VPUControl.GetConfigInterface().SetAdminInfo((AdminInfo)setting[i]);
                                        if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                        {
                                            vpuUpdateSuccessFlg = false;
                                            LogForUpdateRecorder
                                                .OutputEventLog(0, BesOutputLog
                                                    .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "AdminInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                        }
                                        else
                                        {
                                            LogForUpdateRecorder
                                                .OutputEventLog(0, BesOutputLog
                                                    .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "AdminInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                        }
                                    }
                                }
                                // PC設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.PCSetInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetPCSetInfo((PCSetInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "PCSetInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "PCSetInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // 録画設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.RecordInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetRecordInfo((RecordInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "RecordInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "RecordInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // 管理設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.AdminSetInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetAdminSetInfo((AdminSetInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "AdminSetInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "AdminSetInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // GPI設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.GPIInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetGPIInfo((GPIInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "GPIInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "GPIInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // GPO設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.GPOInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetGPOInfo((GPOInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "GPOInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "GPOInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // OSD設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.OSDInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetOSDInfo((OSDInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "OSDInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "OSDInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // カメラ設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.CameraInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetCameraInfo((CameraInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "CameraInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "CameraInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // レーダーガン設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.RadarGunInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetRadarGunInfo((RadarGunInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "RadarGunInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "RadarGunInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // GPS設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.GPSInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetGPSInfo((GPSInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "GPSInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "GPSInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // ネットワーク設定（後でまとめて反映する）
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.NetworkInfo" == setting[i].GetType().ToString())
                                {
                                    networkInfo = setting[i];
                                }
                                // 無線LAN設定（後でまとめて反映する）
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.WLANInfo" == setting[i].GetType().ToString())
                                {
                                    wlanInfo = setting[i];
                                }
                                // デフォルト設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.DefaultInfo" == setting[i].GetType().ToString())
                                {
                                    defaultInfo = setting[i];
                                    ret = feobj.VPUControl.GetConfigInterface().SetDefaultInfo((DefaultInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "DefaultInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "DefaultInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // 映像割り当て設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.VideoAllocationInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetVideoAllocationInfo((VideoAllocationInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "VideoAllocationInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "VideoAllocationInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // 音声割り当て設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.AudioAllocationInfo" == setting[i].GetType().ToString())
                                {
                                    audioAllocationInfo = setting[i];
                                    ret = feobj.VPUControl.GetConfigInterface().SetAudioAllocationInfo((AudioAllocationInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "AudioAllocationInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "AudioAllocationInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // 分類タグ
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.ClassifyTagList" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().RegisterClassify((ClassifyTagList)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "ClassifyTagList", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "ClassifyTagList", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // 機能切替設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.ConfigApplication" == setting[i].GetType().ToString())
                                {
                                    configApplication = setting[i];
                                    ret = feobj.VPUControl.GetConfigInterface().SetConfigApplicationInfo((ConfigApplication)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success
                                        && ret != ResultCode.InvalidArgument)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "ConfigApplication", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "ConfigApplication", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // BWC設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.BWCFEInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetBWCFEInfo((BWCFEInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "BWCFEInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "BWCFEInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                                // トリガーフィルタ設定
                                else if ("Lorvolin.PRIVATRA.ICV.FESDK.TriggerFilterInfo" == setting[i].GetType().ToString())
                                {
                                    ret = feobj.VPUControl.GetConfigInterface().SetTriggerFilterInfo((TriggerFilterInfo)setting[i]);
                                    if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                    {
                                        vpuUpdateSuccessFlg = false;
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "TriggerFilterInfo", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                    }
                                    else
                                    {
                                        LogForUpdateRecorder
                                            .OutputEventLog(0, BesOutputLog
                                                .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "TriggerFilterInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                    }
                                }
                            }
                            // ネットワーク設定と無線LAN設定が揃っている場合はまとめて反映する
                            if (networkInfo != null && wlanInfo != null)
                            {
                                object obj = feobj.VPUControl.ExtendCommand((int)ExtendCommandType.SetNetworkSetting, new object[] { networkInfo, wlanInfo });
                                if (obj != null && (ResultCode)obj != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                {
                                    LogForUpdateRecorder
                                        .OutputEventLog(0, BesOutputLog
                                            .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "NetworkInfo/WLANInfo", version, ((int)(ResultCode)obj).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                }
                                else
                                {
                                    LogForUpdateRecorder
                                        .OutputEventLog(0, BesOutputLog
                                            .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "NetworkInfo/WLANInfo", version, ipaddress, macaddress, evstat.GetStatus()), true);
                                }
                            }

                            // 録音ミュート操作が無効な場合、VPU側の音声ミューを全て解除する
                            if (audioAllocationInfo != null
                                && configApplication != null
                                && (configApplication as ConfigApplication).RecMuteOperation == false
                                && feobj.VPUControl.GetVpuVersion().Equals(FESDK.VpuType.VPU_WCAMAGENT))
                            {
                                AudioAllocationInfo inf = (AudioAllocationInfo)audioAllocationInfo;
                                ret = feobj.VPUControl.GetConfigInterface().SetAudioMuteAllOff(inf);
                                if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                {
                                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "AudioMuteAllOff",
                                        version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                }
                                else
                                {
                                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "AudioMuteAllOff",
                                        version, ipaddress, macaddress, evstat.GetStatus()), true);
                                }
                            }

                            //カメラIRオペレーションOFFが有効な場合、VPU側のカメラIRモードを初期位置に戻す
                            if (defaultInfo != null
                                && configApplication != null
                                && (configApplication as ConfigApplication).CameraIROperation == false
                                && feobj.VPUControl.GetVpuVersion().Equals(FESDK.VpuType.VPU_WCAMAGENT))
                            {
                                DefaultInfo inf = (DefaultInfo)defaultInfo;
                                ret = feobj.VPUControl.GetConfigInterface().SetCameraIRModeToInit(inf);
                                if (ret != Lorvolin.PRIVATRA.ICV.FESDK.ResultCode.Success)
                                {
                                    LogForUpdateRecorder
                                        .OutputEventLog(0, BesOutputLog
                                            .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", "CameraIRModeToInit",
                                            version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus()), false);
                                }
                                else
                                {
                                    LogForUpdateRecorder
                                        .OutputEventLog(0, BesOutputLog
                                            .StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig", "CameraIRModeToInit",
                                            version, ipaddress, macaddress, evstat.GetStatus()), true);
                                }
                            }
                        }
                    }
                    return vpuUpdateSuccessFlg;
                }
                catch
                {
                    vpuUpdateSuccessFlg = false;
                    return vpuUpdateSuccessFlg;
                }
            }
            #endregion

            #region [getFieldFile] "field*.txt"を送信用のファイル名に変換
            /// <summary>
            /// "field*.txt"を送信用のファイル名に変換します。
            /// </summary>
            /// <param name="field_file">フィールドファイルのパス一覧です</param>
            /// <param name="send_files">変換後のファイルパス一覧です</param>
            /// <remarks>
            /// "field1.txt"～"field5.txt"をそれぞれ
            /// "wagency.txt"、"wunit.txt"、"wshift.txt"、"warea.txt"、"wsource.txt"へ移動します。
            /// </remarks>
            private void getFieldFile(string[] field_file, out string[] send_files)
            {
                send_files = new string[5];

                if(field_file == null)
                {
                    return;
                }

                // 変換後のファイル名
                string[] setname = new string[] { "wagency.txt", "wunit.txt", "wshift.txt", "warea.txt", "wsource.txt" };

                for (int i = 0; i < field_file.Length; i++)
                {
                    if (!string.IsNullOrEmpty(field_file[i]))
                    {
                        for (int j = 0; j < setname.Length; j++)
                        {
                            // "field{n}.txt"と一致するか確認する
                            if (string.Compare(Path.GetFileName(field_file[i]), "field" + (j+1).ToString() + ".txt") == 0)
                            {
                                send_files[j] = Path.Combine(Path.GetDirectoryName(field_file[i]), setname[j]);

                                // 送信用のファイル名へ移動する
                                File.Move(field_file[i], send_files[j]);
                                break;
                            }
                        }
                    }
                }
                return;
            }
            #endregion
        }
    }
}
