/*
 * Receives callbacks from the ActiveX process and passes each one to the static FESDK.FESDK
 * receiver for the same event. The class keeps no state: every call is a single forward, and
 * callbacks arrive in whatever order the ActiveX process sends them. Most callbacks keep their
 * arguments as they are; the few that reshape or drop them are noted where they occur.
 */
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ActiveXプロセスからの通知(IICVActXAPLReceiverAPI)の受信クラス。
    /// 通知はFESDKの受信口(FESDK.ActX_*等)から、作成済みのVPU制御SDK・BWC制御へ渡る。
    /// </summary>
    public class ICVActXAPLReceiverAPIImpl : ICVActXAPLReceiverAPIImplBase
    {
        public override void ActX_OnMetaData(string actXKey, int object_num, string timestamp, string strElements)
        {
            FESDK.FESDK.ActX_OnMetaData(actXKey, object_num, timestamp, strElements);
        }

        public override void ActX_OnFrameReceived(string actXKey, int object_num, string timestamp)
        {
            FESDK.FESDK.ActX_OnFrameReceived(actXKey, object_num, timestamp);
        }

        public override void ActX_OnFlagsChanged(string actXKey, int object_num, string timestamp, uint gpi, uint flags)
        {
            FESDK.FESDK.ActX_OnFlagsChanged(actXKey, object_num, timestamp, gpi, flags);
        }

        public override void ActX_OnUTCChanged(string actXKey, int object_num, string timestamp, uint gpi, uint flags)
        {
            FESDK.FESDK.ActX_OnUTCChanged(actXKey, object_num, timestamp, gpi, flags);
        }

        public override void ActX_OnUpEvent(string actXKey, int id, int code)
        {
            FESDK.FESDK.ActX_OnUpEvent(actXKey, id, code);
        }

        public override void ActX_OnVpuEvDisconnect(string actXKey, bool isDialogShow)
        {
            FESDK.FESDK.ActX_OnVpuEvDisconnect(actXKey, isDialogShow);
        }

        public override void ActX_OnVpuEvDisconnectEx(string actXKey, int handle)
        {
            FESDK.FESDK.ActX_OnVpuEvDisconnectEx(actXKey, handle);
        }

        public override void ActX_OnErrorMessage(string actXKey, int error_code, string message)
        {
            FESDK.FESDK.ActX_OnErrorMessage(actXKey, error_code, message);
        }

        public override void ActX_OnReadFile(string actXKey, int instance_id, string strFileName, int totalFileNum, int readedFileNum)
        {
            // The FESDK receiver has a different name, ActX_OnReadFileEvent; the file name and
            // file counts are passed through unchanged.
            FESDK.FESDK.ActX_OnReadFileEvent(actXKey, instance_id, strFileName, totalFileNum, readedFileNum);
        }

        public override void ActX_OnTimeChangedMP4(string actXKey, int object_num, string timestamp, uint gpi, uint flags)
        {
            FESDK.FESDK.ActX_OnTimeChangedMP4(actXKey, object_num, timestamp, gpi, flags);
        }

        public override void VPUNet_Timeout(string actXKey)
        {
            FESDK.FESDK.VPUNet_Timeout(actXKey);
        }

        public override void VPUNet_Notify(string actXKey, string[] msgs)
        {
            // The raw message strings are wrapped in NotifyEventArgs, the type the FESDK receiver
            // takes.
            FESDK.FESDK.VPUNet_Notify(actXKey, new NotifyEventArgs(msgs));
        }

        public override void VPUNet_IndicatorNotify_ConnectRoute(string actXKey, VPUConnectRoute route)
        {
            // The route is boxed as the only element of the parameter array and tagged
            // TrialVPUConnectRoute, so it sits at param[0].
            FESDK.FESDK.VPUNet_IndicatorNotify(actXKey, NotifyCode.TrialVPUConnectRoute, new object[] { route });
        }

        public override void VPUNet_IndicatorNotify_OccupiedState(string actXKey, VPUOccupiedState state)
        {
            // Same shape as the route notice: the state is the single element, tagged
            // VPUOccupiedState.
            FESDK.FESDK.VPUNet_IndicatorNotify(actXKey, NotifyCode.VPUOccupiedState, new object[] { state });
        }

        public override void VPUNet_ConnectASync_Response(VpuType vpuType, string ipAddress, ResultCode resWaitNotify, VPUNetConnectRetCD retDetail)
        {
            // Unlike the ActX_ callbacks, this one carries no actXKey; the connection is given by
            // VPU type and IP address.
            FESDK.FESDK.VPUNet_ConnectASync_Response(vpuType, ipAddress, resWaitNotify, retDetail);
        }

        public override void Form_Click(int type)
        {
            // The Form_ callbacks carry only a window type, plus the dropped files for
            // Form_DragDrop, and no actXKey.
            FESDK.FESDK.Form_Click(type);
        }

        public override void Form_DoubleClick(int type)
        {
            FESDK.FESDK.Form_DoubleClick(type);
        }

        public override void Form_DragDrop(int type, string[] files)
        {
            FESDK.FESDK.Form_DragDrop(type, files);
        }

        public override void Form_MouseUp(int type)
        {
            FESDK.FESDK.Form_MouseUp(type);
        }

        public override void Form_EscapeKeyPressed(int type)
        {
            FESDK.FESDK.Form_EscapeKeyPressed(type);
        }

        public override void Form_AltF4KeyPressed(int type)
        {
            FESDK.FESDK.Form_AltF4KeyPressed(type);
        }

        public override void FsWriteASyncResult(string actXKey, string path, int fd, int len, int dataLen, ResultCode result, string callKey)
        {
            // Forwarded to the ActX_-prefixed FESDK receiver; callKey and all lengths pass through
            // unchanged.
            FESDK.FESDK.ActX_FsWriteASyncResult(actXKey, path, fd, len, dataLen, result, callKey);
        }

        public override void ReCreateActiveX(string actXKey)
        {
            // actXKey is accepted but not passed on; this call and the WindowLock and WindowUnlock
            // calls below take no key on the FESDK side.
            FESDK.FESDK.ReCreateActiveX();
        }

        public override void WindowLock(string actXKey)
        {
            FESDK.FESDK.WindowLock();
        }

        public override void WindowUnlock(string actXKey)
        {
            FESDK.FESDK.WindowUnlock();
        }

        public override void Send_PartialPosition(int movement)
        {
            // movement is forwarded as it is, with no key.
            FESDK.FESDK.Send_PartialPosition(movement);
        }
    }
}
