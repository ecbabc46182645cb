/*
 * Declares the calls a DVD burning front end makes: downloading thumbnail files, reading sizes,
 * spans and device errors, setting up the on-screen display, starting, continuing and stopping a
 * burn, choosing verify, next-disc and burn-continue, listing drives, setting up preview, reading
 * progress, and turning stream files into event data. The interface has no implementation. Every
 * member carries an ICVAPI attribute with its own index and the same MsgSyncType.SendWaitResp
 * setting.
 */
using System.Collections.Generic;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.FESDK.DVD;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// The member indices run from 0 to 25 in declaration order, with no gaps or repeats, so a new
    /// member needs an index that is not already used.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [ICVApplicationAPI]
    public interface IICVFEDVDBurnControllerAPI
    {
        // ----- Vpu -----

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.SendWaitResp)]
        ResultCode VpuControl_DVDOpeIF_DownloadThumbnailFiles(int limitSize, string source, string destination, out string metaFile, out FEBase.MetaInfo metaInfo);

        /// <summary>
        /// Both size queries return long rather than int, so byte counts above the int range can be
        /// reported.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.SendWaitResp)]
        long VpuControl_DVDOpeIF_NeedTemporarySize();

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.SendWaitResp)]
        long VpuControl_DVDOpeIF_MediaByteSize();

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.SendWaitResp)]
        string VpuControl_DVDOpeIF_DVDSpan();

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.SendWaitResp)]
        byte[] VpuControl_DVDOpeIF_DeviceError();

        /// <summary>
        /// The two OSD start and stop calls return a ResultCode, and StartOSDWH takes the display
        /// width and height together with the OSD info.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.SendWaitResp)]
        ResultCode VpuControl_DVDOpeIF_StopOSD();

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.SendWaitResp)]
        ResultCode VpuControl_DVDOpeIF_StartOSDWH(FEBase.DVD.OSDInfo info, int width, int height);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.SendWaitResp)]
        ResultCode VpuControl_DVDOpeIF_ChangeVideo(int select, bool updateView);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.SendWaitResp)]
        ResultCode VpuControl_DVDOpeIF_SetOsdPosition(OSDPosition pos, bool updateView);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.SendWaitResp)]
        ResultCode VpuControl_DVDOpeIF_SetOsdDataInfo(List<OSDDataInfo> osddatalist);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.SendWaitResp)]
        ResultCode VpuControl_DVDOpeIF_StartBurn(FEBase.DVD.CurrentSetting settingDVD);

        /// <summary>
        /// Returns void, so this call gives the caller no result code for failure, unlike StartBurn
        /// and StopBurn.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.SendWaitResp)]
        void VpuControl_DVDOpeIF_Continue();

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.SendWaitResp)]
        ResultCode VpuControl_DVDOpeIF_StopBurn(bool forceStop);

        /// <summary>
        /// This call and the next two take a single bool that decides whether the named step runs;
        /// none of them returns a result.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.SendWaitResp)]
        void VpuControl_DVDOpeIF_StartVerify(bool executeVerify);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(14, MsgSyncType.SendWaitResp)]
        void VpuControl_DVDOpeIF_ExecuteNextDisk(bool executeNextDisk);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(15, MsgSyncType.SendWaitResp)]
        void VpuControl_DVDOpeIF_ExecuteBurnContinue(bool executeBurnContinue);

        /// <summary>
        /// The temporary value comes back through the out parameter, and the ResultCode reports the
        /// outcome separately.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(16, MsgSyncType.SendWaitResp)]
        ResultCode VpuControl_DVDOpeIF_GetTemporary(out string temporary);
        
        /// <summary>
        /// Takes the same DVDBurnDeviceInformation type that EnumDeviceInfoList returns, so an
        /// entry from that list can be passed here.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(17, MsgSyncType.SendWaitResp)]
        string VpuControl_DVDOpeIF_DriveNameCreate(DVDBurnDeviceInformation info);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(18, MsgSyncType.SendWaitResp)]
        void VpuControl_DVDOpeIF_NotifyOwnerMessage(int hwnd, int uMsg, int wParam, int lParam);
        
        /// <summary>
        /// The device list is returned through the out parameter alongside a ResultCode.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(19, MsgSyncType.SendWaitResp)]
        ResultCode VpuControl_DVDOpeIF_EnumDeviceInfoList(out List<DVDBurnDeviceInformation> infoList);

        // ----- Preview-Ctrl -----

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(20, MsgSyncType.SendWaitResp)]
        bool SetupPreviewMk25(int handle, int width, int height, string streamName, int channelNo, string[] metaFiles, int[] osddata);

        /// <summary>
        /// Takes no arguments and returns nothing, so nothing about the close is reported back.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(21, MsgSyncType.SendWaitResp)]
        void CloseActiveX();

        // ----- ProgressCtrl -----

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(22, MsgSyncType.SendWaitResp)]
        int VpuControl_DVDOpeIF_GetCurrentFileProgress();

        /// <summary>
        /// Both progress queries return a plain int: one for the current file and one for the whole
        /// job.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(23, MsgSyncType.SendWaitResp)]
        int VpuControl_DVDOpeIF_GetTotalProgress();

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(24, MsgSyncType.SendWaitResp)]
        FEBase.EventData VpuControl_DVDFileOpeIF_ConvertStreamFilesToEventData(FEBase.StreamFiles streamFiles);

        /// <summary>
        /// Takes the FEBase.EventData type that ConvertStreamFilesToEventData returns, so that
        /// result can be passed straight in.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(25, MsgSyncType.SendWaitResp)]
        bool VpuControl_DVDFileOpeIF_CheckVPUSSDFile(FEBase.EventData eventData);

    }
}
