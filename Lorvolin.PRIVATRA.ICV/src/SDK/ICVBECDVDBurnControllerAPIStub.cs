/*
 * Gives callers a typed interface for the DVD burn controller in which each call becomes a message
 * instead of doing work itself. Each public method logs a trace entry and gets its own MethodInfo
 * through a private delegate with the same signature. It then packs its arguments into an object
 * array in declared order, builds a message with CreateMessageData from the base ICVAPISender, and
 * hands the message to SMsg. The ICVAPI attribute on each method carries an index from 0 to 13 and
 * a sync type: 0 to 9 are marked Sync and 10 to 13 Async. Only GetWindowHandle reads the response
 * returned by SMsg, copying its out data back into its out parameters; every other method discards
 * it.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICVBECDVDBurnControllerをラップしたAPI
    /// </summary>
    [Obfuscation(Feature = "-rename", Exclude = false)]
    public class ICVBECDVDBurnControllerAPIStub : ICVAPISender, IICVBECDVDBurnControllerAPI
    {

        #region コンストラクタ (0)
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="processId"></param>
        public ICVBECDVDBurnControllerAPIStub(string processId) : base(processId) { }
        #endregion

        #region API

        #region 出力DVD選択
        /// <summary>
        /// Each private delegate type exists only to capture the MethodInfo of the public method
        /// with the same signature; if a method's parameters change, its delegate must change with
        /// it, or the delegate construction inside that method will not compile.
        /// </summary>
        private delegate void ExportDVDListDelegate(List<string> contentsidlist);

        /// <summary>
        /// 出力対象のコンテンツIDリストを送信する
        /// </summary>
        ///<param name="contentsidlist" type="List"> コンテンツIDリスト </param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(0, MsgSyncType.Sync)]
        public void ExportDVDList(List<string> contentsidlist)
        {
            // Trace is called with an empty string in every method of this class, so the entry
            // carries no text of its own.
            ICVApplication.AppLogger.Trace("");
            // Creating a delegate bound to this method and reading its Method property yields the
            // MethodInfo of ExportDVDList itself, which CreateMessageData receives alongside the
            // argument array.
            MethodInfo apiSyncMethod = new ExportDVDListDelegate(this.ExportDVDList).Method;

            // The list reference, not its elements, goes into the array; a null list becomes a
            // null element.
            object[] parameters = { contentsidlist };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            // The ICVAPIResponse returned by SMsg is not kept here, so no result reaches the
            // caller.
            this.SMsg(msg);
        }
        #endregion

        #region DVD書き込み予約プレビュー開始
        private delegate void ExportDVDPreviewDelegate(PreviewAreaInfo prevAreaInfo);

        /// <summary>
        /// プレビュー開始要求を送信する
        /// </summary>
        ///<param name="prevAreaInfo" type="PreviewAreaInfo"> DVD　画像プレビュー領域 </param>
        [ICVAPI(1, MsgSyncType.Sync)]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public void ExportDVDPreview(PreviewAreaInfo prevAreaInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new ExportDVDPreviewDelegate(this.ExportDVDPreview).Method;

            // prevAreaInfo is the single element, matching the one parameter of
            // ExportDVDPreviewDelegate.
            object[] parameters = { prevAreaInfo };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region DVD書き込み予約プレビュー画面-前へボタン押下時処理
        /// <summary>
        /// ExportDVDPreview_Before and ExportDVDPreview_Next have the same signature; their
        /// separate delegates bind different methods, so each sends its own MethodInfo, and their
        /// attribute indexes are 2 and 3.
        /// </summary>
        private delegate void ExportDVDPreview_BeforeDelegate(bool isStabilize);

        /// <summary>
        /// 「前へ」ボタン押下時の要求を送信する
        /// </summary>
        ///<param name="isStabilize" type="bool"> 安定化フラグ </param>
        [ICVAPI(2, MsgSyncType.Sync)]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public void ExportDVDPreview_Before(bool isStabilize)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new ExportDVDPreview_BeforeDelegate(this.ExportDVDPreview_Before).Method;

            // The bool is boxed into the array, so the value sent is the one held at call time.
            object[] parameters = { isStabilize };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region DVD書き込み予約プレビュー画面-次へボタン押下時処理
        private delegate void ExportDVDPreview_NextDelegate(bool isStabilize);

        /// <summary>
        /// 「次へ」ボタン押下時の要求を送信する
        /// </summary>
        ///<param name="isStabilize" type="bool"> 安定化フラグ </param>
        [ICVAPI(3, MsgSyncType.Sync)]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public void ExportDVDPreview_Next(bool isStabilize)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new ExportDVDPreview_NextDelegate(this.ExportDVDPreview_Next).Method;

            object[] parameters = { isStabilize };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region DVD書き込み予約-「書き込みを開始」処理
        private delegate void ExportDVDPreview_SettingDelegate(PreviewVideoCH selRadioVCH, OSDPosition pos, List<OSDDataInfo> osddatalist, bool isStabilize);

        /// <summary>
        /// プレビュー画面の設定（映像CH/OSD設定）を送信する
        /// </summary>
        ///<param name="selRadioVCH" type="PreviewVideoCH"> VC設定情報 </param>
        ///<param name="pos" type="OSDPosition"> OSD表示位置 </param>
        ///<param name="osddatalist" type="List"> OSD項目リスト </param>
        ///<param name="isStabilize" type="bool"> 安定化フラグ </param>
        [ICVAPI(4, MsgSyncType.Sync)]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public void ExportDVDPreview_Setting(PreviewVideoCH selRadioVCH,
                                             OSDPosition pos,
                                             List<OSDDataInfo> osddatalist,
                                             bool isStabilize)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new ExportDVDPreview_SettingDelegate(this.ExportDVDPreview_Setting).Method;

            // Element order must follow the declared parameter order of ExportDVDPreview_Setting,
            // because the array is paired with that method's MethodInfo; for example isStabilize
            // is element 3 and osddatalist element 2.
            object[] parameters = { selRadioVCH, pos, osddatalist, isStabilize };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region DVD書き込み処理
        /// <summary>
        /// Unlike the methods around it, ExportDVDOutput has no summary; it sends the drive name
        /// text as element 0 and the setting object as element 1, under index 5.
        /// </summary>
        private delegate void ExportDVDOutputDelegate(string txtDriveName, ExportDVDWMVSettingInfo uiSetInfo);

        [ICVAPI(5, MsgSyncType.Sync)]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public void ExportDVDOutput(string txtDriveName, ExportDVDWMVSettingInfo uiSetInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new ExportDVDOutputDelegate(this.ExportDVDOutput).Method;

            object[] parameters = { txtDriveName, uiSetInfo };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region 画面終了
        private delegate void ExportDVDViewCloseDelegate();

        /// <summary>
        /// 画面終了要求を送信する
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(6, MsgSyncType.Sync)]
        public void ExportDVDViewClose()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new ExportDVDViewCloseDelegate(this.ExportDVDViewClose).Method;

            // Methods without parameters still pass an empty array, not null, to
            // CreateMessageData.
            object[] parameters = { };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region DVD書き込み予約「書き込み中」画面キャンセルボタン押下時処理
        /// <summary>
        /// ExportDVDViewClose and ExportDVDProgressCancel both take no arguments; each binds its
        /// own delegate so the message carries the MethodInfo of the method actually called.
        /// </summary>
        private delegate void ExportDVDProgressCancelDelegate();

        /// <summary>
        /// 書き込み中のキャンセル要求を送信する
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(7, MsgSyncType.Sync)]
        public void ExportDVDProgressCancel()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new ExportDVDProgressCancelDelegate(this.ExportDVDProgressCancel).Method;

            object[] parameters = { };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region 確認ダイアログ結果応答
        private delegate void ExportDVDConfirmMessageResultDelegate(ICVMsgBoxResult result);

        /// <summary>
        /// メッセージボックスの結果を渡す
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(8, MsgSyncType.Sync)]
        public void ExportDVDConfirmMessageResult(ICVMsgBoxResult result)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new ExportDVDConfirmMessageResultDelegate(this.ExportDVDConfirmMessageResult).Method;

            // The ICVMsgBoxResult value is boxed as the single element.
            object[] parameters = { result };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region 出力開始応答
        private delegate void ExportDVDOutput_StartHandlerResponseDelegate();

        /// <summary>
        /// Index 9, marked Sync, with no summary; like the other parameterless methods it sends an
        /// empty array and ignores the response.
        /// </summary>
        [ICVAPI(9, MsgSyncType.Sync)]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public void ExportDVDOutput_StartHandlerResponse()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new ExportDVDOutput_StartHandlerResponseDelegate(this.ExportDVDOutput_StartHandlerResponse).Method;

            object[] parameters = { };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region WindowHandleを取得する
        /// <summary>
        /// The out modifiers belong to the signature, so this delegate must declare both parameters
        /// as out int to bind GetWindowHandle.
        /// </summary>
        private delegate void GetWindowHandleDelegate(out int mainHandle, out int subHandle);

        /// <summary>
        /// WindowHandleを取得する
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(10, MsgSyncType.Async)]
        public void GetWindowHandle(out int mainHandle, out int subHandle)
        {
            ICVApplication.AppLogger.Trace("");
            // Out parameters must be assigned before they can be read; zeroing them here lets the
            // array below box them, so the values sent are always 0 and 0.
            mainHandle = 0;
            subHandle = 0;
            MethodInfo apiSyncMethod = new GetWindowHandleDelegate(this.GetWindowHandle).Method;

            object[] parameters = { mainHandle, subHandle };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            // Unlike the other methods, the response is kept, because its ApiOutData holds the
            // handles to return.
            ICVAPIResponse res = this.SMsg(msg);
            // CreateResponseOutParam lays ApiOutData out against the same MethodInfo, so element 0
            // maps to mainHandle and element 1 to subHandle, following the declared parameter
            // order.
            object[] paramOut = this.CreateResponseOutParam(res.ApiOutData, apiSyncMethod);
            // The cast unboxes; an element that is not a boxed int throws InvalidCastException and
            // a null element throws NullReferenceException, in which case the caller's variables
            // keep the 0 assigned above for any handle not yet set.
            mainHandle = (int)paramOut[0];
            subHandle = (int)paramOut[1];
        }
        #endregion

        #region 画面を非表示にする
        private delegate void HideWindowDelegate(int handleId);

        /// <summary>
        /// 画面を非表示にする
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(11, MsgSyncType.Async)]
        public void HideWindow(int handleId)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new HideWindowDelegate(this.HideWindow).Method;

            // handleId is boxed as the only element; HideWindow and ShowWindow send the same shape
            // of data and differ only in MethodInfo and attribute index, 11 and 12.
            object[] parameters = { handleId };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region 画面を表示する
        private delegate void ShowWindowDelegate(int handleId);

        /// <summary>
        /// 画面を表示する
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(12, MsgSyncType.Async)]
        public void ShowWindow(int handleId)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new ShowWindowDelegate(this.ShowWindow).Method;

            object[] parameters = { handleId };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #region 画面の位置とサイズを変更する
        private delegate void MoveWindowDelegate(int handleId, int x, int y, int width, int height);

        /// <summary>
        /// 画面の位置とサイズを変更する
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI(13, MsgSyncType.Async)]
        public void MoveWindow(int handleId, int x, int y, int width, int height)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo apiSyncMethod = new MoveWindowDelegate(this.MoveWindow).Method;

            // The five ints go in declared order; a call MoveWindow(1, 10, 20, 640, 480) produces
            // the array {1, 10, 20, 640, 480}, with handleId first and height last.
            object[] parameters = { handleId, x, y, width, height };
            ICVAPIMessage msg = this.CreateMessageData(parameters, apiSyncMethod);
            this.SMsg(msg);
        }
        #endregion

        #endregion
    }
}
