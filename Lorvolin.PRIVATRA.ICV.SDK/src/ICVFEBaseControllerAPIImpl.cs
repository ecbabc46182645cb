/*
 * Answers the UI screens' controller calls in three ways. VpuControl_ calls go straight to the
 * static FECtrlCommonData.vpuControl, window moves and view resizes go through a private
 * ICVAVVArchiveControllerAPIImpl, and the brightness values and classification tag are held in
 * instance fields. All members except the getters and the two resize calls first log their
 * arguments at debug level. Nothing is saved: stored values last only as long as this object and
 * start at 0 or null.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Implement of the ICVFEBaseControllerAPI: the members that the UI process's screens call on the
    /// controller. The VpuControl_ members go to the shared FECtrlCommonData.vpuControl, the window to the
    /// ActiveX process; the last memory (LMem_) that is read back is kept by this receiver for the controller's
    /// life, the screens' display states are only logged.
    /// </summary>
    public class ICVFEBaseControllerAPIImpl : ICVFEBaseControllerAPIImplBase
    {
        /// <summary>再生ウィンドウの移動とビューのサイズ変更(AVViewerコントローラの受け手と同じ)</summary>
        private readonly ICVAVVArchiveControllerAPIImpl archive = new ICVAVVArchiveControllerAPIImpl();
        /// <summary>最終メモリ(映像の明るさ 昼/夜)</summary>
        private int dayBrightness;
        /// <summary>
        /// Like dayBrightness, it reads as 0 until the UI sets it; values are stored without range
        /// checks.
        /// </summary>
        private int nightBrightness;
        /// <summary>最終メモリ(強制分類のタグ)</summary>
        private string forceClassifyTag;

        public override void LMem_Set_ArcOpeView(LastMemoryData_ArcOpeView arcOpeView)
        {
            // The archive view state is only written to the debug log and not kept; this class has
            // no getter for it.
            ICVApplication.AppLogger.Debug("arcOpeView={0}", arcOpeView.toDbgStr());
        }

        public override void LMem_Set_BWCArcOpeView(LastMemoryData_BWCArcOpeView bwcArcOpeView)
        {
            ICVApplication.AppLogger.Debug("bwcArcOpeView={0}", bwcArcOpeView.toDbgStr());
        }

        public override int LMem_Get_VideoView_DayBrightness()
        {
            // Returns the last value set through this receiver, or 0 before any value has been
            // set.
            return this.dayBrightness;
        }

        public override void LMem_Set_VideoView_DayBrightness(int value)
        {
            ICVApplication.AppLogger.Debug("value={0}", value);
            this.dayBrightness = value;
        }

        public override int LMem_Get_VideoView_NightBrightness()
        {
            return this.nightBrightness;
        }

        public override void LMem_Set_VideoView_NightBrightness(int value)
        {
            ICVApplication.AppLogger.Debug("value={0}", value);
            this.nightBrightness = value;
        }

        public override string LMem_Get_ForceClassify_Tag()
        {
            // null until a tag has been set.
            return this.forceClassifyTag;
        }

        public override void LMem_Set_ForceClassify_Tag(string tag)
        {
            ICVApplication.AppLogger.Debug("tag={0}", tag);
            this.forceClassifyTag = tag;
        }

        /// <summary>
        /// QRコードのサイズ(QRコード画面の選択)を保持します。
        /// </summary>
        public override void StealthApplication_SetQRCodeSize(QRCodeSize qrCodeSize)
        {
            ICVApplication.AppLogger.Debug("qrCodeSize={0}", qrCodeSize);
            // Stored in the static common data rather than in a field, so it outlives this
            // receiver and can be read by other users of FECtrlCommonData.
            FECtrlCommonData.qrCodeSize = qrCodeSize;
        }

        /// <summary>
        /// ActiveXプロセスの再生ウィンドウを移動します。
        /// </summary>
        public override void MoveWindow(int handleId, int x, int y, int width, int height)
        {
            ICVApplication.AppLogger.Debug("handleId={0}, x={1}, y={2}, w={3}, h={4}", handleId, x, y, width, height);
            // Delegated to the private archive receiver; this class does not call the ActiveX API
            // itself.
            this.archive.MoveWindow(handleId, x, y, width, height);
        }

        public override void VpuControl_VideoViewMain_Resize(int width, int height)
        {
            // The resize calls are passed on without logging.
            this.archive.VpuControl_VideoViewMain_Resize(width, height);
        }

        public override void VpuControl_VideoViewSub_Resize(int width, int height)
        {
            this.archive.VpuControl_VideoViewSub_Resize(width, height);
        }

        public override ResultCode VpuControl_GetBWCState(out bool isConnectBwc1, out bool isConnectBwc2, out bool isConnectBLEBwc1,
            out bool isConnectBLEBwc2, out bool isConnectBLEBwc3, out bool isConnectBLEBwc4, out bool isConnectBLEBwc5,
            out bool isConnectBLEBwc6, out bool isConnectBLEBwc7, out bool isConnectBLEBwc8, out bool isConnectBLEBwc9,
            out bool isConnectBLEBwc10)
        {
            ICVApplication.AppLogger.Debug("");
            // vpuControl is used without a null check. A VPU control object must therefore be
            // stored in FECtrlCommonData.vpuControl: AVViewer_ExecuteRequest sets it and
            // AVViewer_UIStop clears it. Without it, a NullReferenceException follows.
            return FECtrlCommonData.vpuControl.GetBWCState(out isConnectBwc1, out isConnectBwc2, out isConnectBLEBwc1,
                out isConnectBLEBwc2, out isConnectBLEBwc3, out isConnectBLEBwc4, out isConnectBLEBwc5,
                out isConnectBLEBwc6, out isConnectBLEBwc7, out isConnectBLEBwc8, out isConnectBLEBwc9, out isConnectBLEBwc10);
        }

        public override ResultCode VpuControl_GetBWCNetworkInfo(out BWCNetworkList bwcNetworkList)
        {
            ICVApplication.AppLogger.Debug("");
            // Same precondition; the network list comes back through the out parameter.
            return FECtrlCommonData.vpuControl.GetBWCNetworkInfo(out bwcNetworkList);
        }

        public override ResultCode VpuControl_ClearParing()
        {
            ICVApplication.AppLogger.Debug("");
            // The SDK's result code is returned unchanged.
            return FECtrlCommonData.vpuControl.ClearParing();
        }

        public override ResultCode VpuControl_UIUnlockUDEUpload()
        {
            ICVApplication.AppLogger.Debug("");
            return FECtrlCommonData.vpuControl.UIUnlockUDEUpload();
        }

        public override void VpuControl_UIUnlockUDEUploadSkip()
        {
            ICVApplication.AppLogger.Debug("");
            // The skip call returns nothing, so no result reaches the UI.
            FECtrlCommonData.vpuControl.UIUnlockUDEUploadSkip();
        }
    }
}
