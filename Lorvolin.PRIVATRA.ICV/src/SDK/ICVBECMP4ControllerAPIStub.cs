/*
 * Forwards calls on the MP4 controller interface as messages instead of doing the work locally.
 * Each public method follows the same steps: it logs a trace entry, gets its own MethodInfo
 * through a private delegate type with the same signature, packs its arguments into an object
 * array in parameter order, builds an ICVAPIMessage with the inherited CreateMessageData, and
 * hands it to SMsg. Most methods discard what SMsg returns. HasExportPermission deserializes
 * ApiReturn into its return type, and GetWindowHandle rebuilds its two out values from ApiOutData.
 * The class declares no fields, and each method's ICVAPIAttribute carries a distinct ordinal from
 * 0 to 39 plus a MsgSyncType.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Message building and sending come from ICVAPISender. Adding an interface member means adding
    /// a method here plus a delegate with an identical signature in the lower region, with its own
    /// new ordinal.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]    
	public class ICVBECMP4ControllerAPIStub : ICVAPISender, IICVBECMP4ControllerAPI
	{
		/// <summary>
		/// The process id goes unchanged to the base constructor. There are no fields of this class
		/// to initialize.
		/// </summary>
		public ICVBECMP4ControllerAPIStub(string processId)
			: base(processId) { }
		#region --------------------Don't fix this field!--------------------

        /// <summary>
        /// ExportMP4List
        /// </summary>
        /// <param name="multiConvertInfo">CONVERT情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(0, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4List(MultiConvertInfo multiConvertInfo)
		{
			// The trace call comes first, so the entry is logged even if building or sending the
			// message throws later. The message text is empty.
			ICVApplication.AppLogger.Trace("");
			// Wrapping ExportMP4List in its delegate type and reading Method gives the MethodInfo
			// of this very method without a name lookup by string. If the method signature
			// changes, compilation fails until the delegate is changed to match.
			MethodInfo methodInfo = new ExportMP4ListDelegate(ExportMP4List).Method;
			// Arguments are listed in parameter order. A null multiConvertInfo is stored as a null
			// element, not rejected.
			object[] _params = new object[] { 
				multiConvertInfo 
			};
			// The argument array and the MethodInfo describe the same call and travel together
			// into the message. This must happen before SMsg, which takes only the finished
			// message.
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    // The ICVAPIResponse returned here is dropped, so the caller gets no result. Only an
		    // exception raised inside SMsg would reach the caller.
		    SMsg(_msgData);
		}

        /// <summary>
        /// ExportMP4Preview
        /// </summary>
        /// <param name="prevAreaInfo">エリア情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(1, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4Preview(PreviewAreaInfo prevAreaInfo)
		{
			ICVApplication.AppLogger.Trace("");
			// Same steps as the list export, with a PreviewAreaInfo argument and ordinal 1.
			MethodInfo methodInfo = new ExportMP4PreviewDelegate(ExportMP4Preview).Method;
			object[] _params = new object[] { 
				prevAreaInfo 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        /// <summary>
        /// ExportMP4Preview_Setting
        /// </summary>
        /// <param name="selRadioVCH">プレビュー領域へ配置されている映像</param>
        /// <param name="pos">OSD位置情報</param>
        /// <param name="osddatalist">プレビューに表示するための属性一覧</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(2, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4Preview_Setting(PreviewVideoCH selRadioVCH, OSDPosition pos, List<OSDDataInfo> osddatalist)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new ExportMP4Preview_SettingDelegate(ExportMP4Preview_Setting).Method;
			// Three elements in declaration order: the video channel, the OSD position, then the
			// OSD list. The list is stored in the array by reference, not copied here.
			object[] _params = new object[] { 
				selRadioVCH, 
				pos, 
				osddatalist 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        /// <summary>
        /// ExportMP4Output
        /// </summary>
        /// <param name="txtDirectory">MP4ファイルの出力先ディレクトリ</param>
        /// <param name="uiSetInfo">UIで入力された情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(3, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4Output(string txtDirectory, ExportMP4SettingInfo uiSetInfo)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new ExportMP4OutputDelegate(ExportMP4Output).Method;
			// txtDirectory is passed as given. No path check or normalization happens on this
			// side.
			object[] _params = new object[] { 
				txtDirectory, 
				uiSetInfo 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        /// <summary>
        /// A parameterless method still builds and sends a full message.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(4, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4ViewClose()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new ExportMP4ViewCloseDelegate(ExportMP4ViewClose).Method;
			// The empty array has length 0, matching a MethodInfo with no parameters.
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(5, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4ProgressCancel()
		{
			ICVApplication.AppLogger.Trace("");
			// The method returns as soon as SMsg returns. Nothing in the response is examined.
			MethodInfo methodInfo = new ExportMP4ProgressCancelDelegate(ExportMP4ProgressCancel).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(6, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4ConfirmMessageResult(ICVMsgBoxResult result)
		{
			ICVApplication.AppLogger.Trace("");
			// The message box result is placed in the array as its single element.
			MethodInfo methodInfo = new ExportMP4ConfirmMessageResultDelegate(ExportMP4ConfirmMessageResult).Method;
			object[] _params = new object[] { 
				result 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(7, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4Output_StartHandlerResponse()
		{
			ICVApplication.AppLogger.Trace("");
			// The underscore in the name carries into the delegate type name, which must match
			// exactly for the delegate creation to compile.
			MethodInfo methodInfo = new ExportMP4Output_StartHandlerResponseDelegate(ExportMP4Output_StartHandlerResponse).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(8, MsgSyncType.MT_00_BES_1)]
		public void RedactPublishList(List<string> contentsidlist)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new RedactPublishListDelegate(RedactPublishList).Method;
			// An empty list and a null list give different array contents: a list with zero items
			// versus a null element.
			object[] _params = new object[] { 
				contentsidlist 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(9, MsgSyncType.MT_00_BES_1)]
		public void RedactPublishPreview()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new RedactPublishPreviewDelegate(RedactPublishPreview).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(10, MsgSyncType.MT_00_BES_1)]
		public void MP4ConvertRequest(List<MP4ConvertInfo> info, ClipHistoryInfo clipInfo)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new MP4ConvertRequestDelegate(MP4ConvertRequest).Method;
			// The convert list comes first and the single ClipHistoryInfo second.
			// DeleteHistoryRequest, by contrast, sends a whole list of ClipHistoryInfo.
			object[] _params = new object[] { 
				info, 
				clipInfo 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(11, MsgSyncType.MT_00_BES_1)]
		public void MP4StatusMonitorStart(string contentsid)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new MP4StatusMonitorStartDelegate(MP4StatusMonitorStart).Method;
			// The content id string is sent unchanged. No empty or null check is made.
			object[] _params = new object[] { 
				contentsid 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(12, MsgSyncType.MT_00_BES_1)]
		public void DeleteMP4(List<MP4ConvertInfo> info)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new DeleteMP4Delegate(DeleteMP4).Method;
			// Only the list is sent; no content id accompanies this delete.
			object[] _params = new object[] { 
				info 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(13, MsgSyncType.MT_00_BES_1)]
		public void GetMP4HistoryRequest(string contentsid, long requestid)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new GetMP4HistoryRequestDelegate(GetMP4HistoryRequest).Method;
			// requestid is a long, so it is boxed as Int64. An int argument at the call site is
			// widened to long before boxing.
			object[] _params = new object[] { 
				contentsid, 
				requestid 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(14, MsgSyncType.MT_00_BES_1)]
		public void MP4ExportOutput(string txtDirectory, string contentsid, List<MP4ConvertInfo> info)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new MP4ExportOutputDelegate(MP4ExportOutput).Method;
			// The directory comes first, then the content id, then the convert list. For example,
			// ("out", "c1", list) becomes a three-element array in that order.
			object[] _params = new object[] { 
				txtDirectory, 
				contentsid, 
				info 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(15, MsgSyncType.MT_00_BES_1)]
		public void MP4ExportOutputCancel()
		{
			ICVApplication.AppLogger.Trace("");
			// Like the other cancel methods here, this sends an empty argument array.
			MethodInfo methodInfo = new MP4ExportOutputCancelDelegate(MP4ExportOutputCancel).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(16, MsgSyncType.MT_00_BES_1)]
		public void MP4ExportOutputConformResult(ExportConfirmInfo resInfo)
		{
			ICVApplication.AppLogger.Trace("");
			// It takes the same ExportConfirmInfo type as RedactConformResult. Only the MethodInfo
			// and the ordinal (16 versus 28) tell the two messages apart.
			MethodInfo methodInfo = new MP4ExportOutputConformResultDelegate(MP4ExportOutputConformResult).Method;
			object[] _params = new object[] { 
				resInfo 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(17, MsgSyncType.MT_00_BES_1)]
		public void GetRequestType()
		{
			ICVApplication.AppLogger.Trace("");
			// Despite the name, the method returns void, and the SMsg response is not read.
			MethodInfo methodInfo = new GetRequestTypeDelegate(GetRequestType).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(18, MsgSyncType.MT_00_BES_1)]
		public void ChangeMP4EditInfo(MP4ConvertInfo info)
		{
			ICVApplication.AppLogger.Trace("");
			// A single MP4ConvertInfo is sent here, unlike the list-taking methods.
			MethodInfo methodInfo = new ChangeMP4EditInfoDelegate(ChangeMP4EditInfo).Method;
			object[] _params = new object[] { 
				info 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(19, MsgSyncType.MT_00_BES_1)]
		public void DeleteHistoryRequest(string contentsID, List<ClipHistoryInfo> clipInfo)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new DeleteHistoryRequestDelegate(DeleteHistoryRequest).Method;
			// contentsID is followed by a list of ClipHistoryInfo. The list is stored by
			// reference.
			object[] _params = new object[] { 
				contentsID, 
				clipInfo 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(20, MsgSyncType.MT_00_BES_1)]
		public void MP4PreparePlay(MP4ConvertInfo info)
		{
			ICVApplication.AppLogger.Trace("");
			// ExistMP4EditInfo also sends one MP4ConvertInfo; only ordinal and MethodInfo differ.
			MethodInfo methodInfo = new MP4PreparePlayDelegate(MP4PreparePlay).Method;
			object[] _params = new object[] { 
				info 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(21, MsgSyncType.MT_00_BES_1)]
		public void MP4StatusMonitorStop()
		{
			ICVApplication.AppLogger.Trace("");
			// Unlike MP4StatusMonitorStart, no content id is sent.
			MethodInfo methodInfo = new MP4StatusMonitorStopDelegate(MP4StatusMonitorStop).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(22, MsgSyncType.MT_00_BES_1)]
		public void GetPublishRuleInfo(string contentsID, int mp4contentsid,string ScreenType)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new GetPublishRuleInfoDelegate(GetPublishRuleInfo).Method;
			// The types are mixed: a string, an int boxed as Int32, then a string. For example,
			// ("A", 5, "B") becomes {"A", 5, "B"}.
			object[] _params = new object[] { 
				contentsID, 
				mp4contentsid,
				ScreenType
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(23, MsgSyncType.MT_00_BES_1)]
		public void AddPublishInfoRequest(PublishAddInfo addPublishInfo)
		{
			ICVApplication.AppLogger.Trace("");
			// The one PublishAddInfo object is the only element.
			MethodInfo methodInfo = new AddPublishInfoRequestDelegate(AddPublishInfoRequest).Method;
			object[] _params = new object[] { 
				addPublishInfo 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(24, MsgSyncType.MT_00_BES_1)]
		public void Redact(string contentsid, List<MP4ConvertInfo> info)
		{
			ICVApplication.AppLogger.Trace("");
			// Redact and ReIngest have identical signatures, so their argument arrays have the
			// same shape. The MethodInfo and the ordinal distinguish the two messages.
			MethodInfo methodInfo = new RedactDelegate(Redact).Method;
			object[] _params = new object[] { 
				contentsid, 
				info 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(25, MsgSyncType.MT_00_BES_1)]
		public void RedactCancel()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new RedactCancelDelegate(RedactCancel).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(26, MsgSyncType.MT_00_BES_1)]
		public void ReIngest(string contentsid, List<MP4ConvertInfo> info)
		{
			ICVApplication.AppLogger.Trace("");
			// Ordinal 26, two after Redact's 24, with the same content id and list layout.
			MethodInfo methodInfo = new ReIngestDelegate(ReIngest).Method;
			object[] _params = new object[] { 
				contentsid, 
				info 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(27, MsgSyncType.MT_00_BES_1)]
		public void ReIngestCancel()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new ReIngestCancelDelegate(ReIngestCancel).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(28, MsgSyncType.MT_00_BES_1)]
		public void RedactConformResult(ExportConfirmInfo resInfo)
		{
			ICVApplication.AppLogger.Trace("");
			// Confirmation result for the redact flow, sent the same way as the MP4 export
			// confirmation.
			MethodInfo methodInfo = new RedactConformResultDelegate(RedactConformResult).Method;
			object[] _params = new object[] { 
				resInfo 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(29, MsgSyncType.MT_00_BES_1)]
		public void MP4PlayTimerStart()
		{
			ICVApplication.AppLogger.Trace("");
			// Parameterless, like MP4PlayExit below.
			MethodInfo methodInfo = new MP4PlayTimerStartDelegate(MP4PlayTimerStart).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(30, MsgSyncType.MT_00_BES_1)]
		public void MP4PlayExit()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new MP4PlayExitDelegate(MP4PlayExit).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(31, MsgSyncType.MT_00_BES_1)]
		public void ExistMP4EditInfo(MP4ConvertInfo info)
		{
			ICVApplication.AppLogger.Trace("");
			// Same argument layout as ChangeMP4EditInfo and MP4PreparePlay.
			MethodInfo methodInfo = new ExistMP4EditInfoDelegate(ExistMP4EditInfo).Method;
			object[] _params = new object[] { 
				info 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        /// <summary>
        /// Ordinals 32 to 36 use MT_10_BES_0 instead of MT_00_BES_1. Of these, only
        /// HasExportPermission and GetWindowHandle read the response.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(32, MsgSyncType.MT_10_BES_0)]
		public ShowErrorInfo HasExportPermission(string contentsid)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new HasExportPermissionDelegate(HasExportPermission).Method;
			object[] _params = new object[] { 
				contentsid 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    // The response is kept here because the method returns a value.
		    ICVAPIResponse _response = SMsg(_msgData);
		    // toObject is asked for methodInfo.ReturnType, which is ShowErrorInfo. The cast then
		    // only fixes the static type and throws InvalidCastException if a different non-null
		    // type comes back.
		    return (ShowErrorInfo)DataContractUtil.toObject(
				_response.ApiReturn, methodInfo.ReturnType);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(33, MsgSyncType.MT_10_BES_0)]
		public void GetWindowHandle(out int mainHandle, out int subHandle)
		{
			ICVApplication.AppLogger.Trace("");
			// C# requires out parameters to be assigned before they are read, so both are set to
			// 0. Those zeros, not any value the caller held, go into the argument array.
			mainHandle = default(Int32);
			subHandle = default(Int32);
			MethodInfo methodInfo = new GetWindowHandleDelegate(GetWindowHandle).Method;
			// The array holds two Int32 zeros as placeholders, keeping its length equal to the
			// parameter count.
			object[] _params = new object[] { 
				mainHandle, 
				subHandle 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    ICVAPIResponse _response = SMsg(_msgData);
		    // The out values are rebuilt from ApiOutData using this method's signature. Element 0
		    // maps to mainHandle and element 1 to subHandle, in parameter order.
		    object[] _retval = CreateResponseOutParam(_response.ApiOutData, 
				methodInfo);
		    // Each cast unboxes, so an element that is not a boxed Int32 throws
		    // InvalidCastException. An array shorter than two elements throws
		    // IndexOutOfRangeException.
		    mainHandle = (Int32)_retval[0];
			subHandle = (Int32)_retval[1];
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(34, MsgSyncType.MT_10_BES_0)]
		public void HideWindow(int handleId)
		{
			ICVApplication.AppLogger.Trace("");
			// HideWindow shares the MT_10_BES_0 type with the permission check, but its response
			// is discarded.
			MethodInfo methodInfo = new HideWindowDelegate(HideWindow).Method;
			object[] _params = new object[] { 
				handleId 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(35, MsgSyncType.MT_10_BES_0)]
		public void ShowWindow(int handleId)
		{
			ICVApplication.AppLogger.Trace("");
			// ShowWindow has the same shape as HideWindow; the single handle id is the only
			// element.
			MethodInfo methodInfo = new ShowWindowDelegate(ShowWindow).Method;
			object[] _params = new object[] { 
				handleId 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(36, MsgSyncType.MT_10_BES_0)]
		public void MoveWindow(int handleId, int x, int y, int width, int height)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new MoveWindowDelegate(MoveWindow).Method;
			// The five ints are boxed in order. For example, MoveWindow(7, 10, 20, 640, 480) sends
			// {7, 10, 20, 640, 480}. No range check is made on the width or height.
			object[] _params = new object[] { 
				handleId, 
				x, 
				y, 
				width, 
				height 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        /// <summary>
        /// From here the ordinals return to MT_00_BES_1.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(37, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4Preview_Before()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new ExportMP4Preview_BeforeDelegate(ExportMP4Preview_Before).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(38, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4Preview_Next()
		{
			ICVApplication.AppLogger.Trace("");
			// Ordinal 38 follows ExportMP4Preview_Before's 37; neither sends arguments.
			MethodInfo methodInfo = new ExportMP4Preview_NextDelegate(ExportMP4Preview_Next).Method;
			object[] _params = new object[] { 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(39, MsgSyncType.MT_00_BES_1)]
		public void ExportMP4TabChange(ExportMP4SettingInfo uiSetInfo, ConvKind kind)
		{
			ICVApplication.AppLogger.Trace("");
			// The settings object comes first, then the ConvKind value.
			MethodInfo methodInfo = new ExportMP4TabChangeDelegate(ExportMP4TabChange).Method;
			object[] _params = new object[] { 
				uiSetInfo, 
				kind 
			};
			ICVAPIMessage _msgData = CreateMessageData(_params, methodInfo);
		    SMsg(_msgData);
		}

		
		#endregion
		
		#region --------------------Don't add API below--------------------
		
		/// <summary>
		/// Each delegate type mirrors exactly one method's signature. It is used only to obtain
		/// that method's MethodInfo and is never invoked.
		/// </summary>
		private delegate void ExportMP4ListDelegate(MultiConvertInfo multiConvertInfo);
		private delegate void ExportMP4PreviewDelegate(PreviewAreaInfo prevAreaInfo);
		private delegate void ExportMP4Preview_SettingDelegate(PreviewVideoCH selRadioVCH, OSDPosition pos, List<OSDDataInfo> osddatalist);
		private delegate void ExportMP4OutputDelegate(string txtDirectory, ExportMP4SettingInfo uiSetInfo);
		private delegate void ExportMP4ViewCloseDelegate();
		private delegate void ExportMP4ProgressCancelDelegate();
		private delegate void ExportMP4ConfirmMessageResultDelegate(ICVMsgBoxResult result);
		private delegate void ExportMP4Output_StartHandlerResponseDelegate();
		private delegate void RedactPublishListDelegate(List<string> contentsidlist);
		private delegate void RedactPublishPreviewDelegate();
		private delegate void MP4ConvertRequestDelegate(List<MP4ConvertInfo> info, ClipHistoryInfo clipInfo);
		private delegate void MP4StatusMonitorStartDelegate(string contentsid);
		private delegate void DeleteMP4Delegate(List<MP4ConvertInfo> info);
		private delegate void GetMP4HistoryRequestDelegate(string contentsid, long requestid);
		private delegate void MP4ExportOutputDelegate(string txtDirectory, string contentsid, List<MP4ConvertInfo> info);
		private delegate void MP4ExportOutputCancelDelegate();
		private delegate void MP4ExportOutputConformResultDelegate(ExportConfirmInfo resInfo);
		private delegate void GetRequestTypeDelegate();
		private delegate void ChangeMP4EditInfoDelegate(MP4ConvertInfo info);
		private delegate void DeleteHistoryRequestDelegate(string contentsID, List<ClipHistoryInfo> clipInfo);
		private delegate void MP4PreparePlayDelegate(MP4ConvertInfo info);
		private delegate void MP4StatusMonitorStopDelegate();
		private delegate void GetPublishRuleInfoDelegate(string contentsID, int mp4contentsid,string ScreenType);
		private delegate void AddPublishInfoRequestDelegate(PublishAddInfo addPublishInfo);
		private delegate void RedactDelegate(string contentsid, List<MP4ConvertInfo> info);
		private delegate void RedactCancelDelegate();
		private delegate void ReIngestDelegate(string contentsid, List<MP4ConvertInfo> info);
		private delegate void ReIngestCancelDelegate();
		private delegate void RedactConformResultDelegate(ExportConfirmInfo resInfo);
		private delegate void MP4PlayTimerStartDelegate();
		private delegate void MP4PlayExitDelegate();
		private delegate void ExistMP4EditInfoDelegate(MP4ConvertInfo info);
		/// <summary>
		/// The return type must be ShowErrorInfo, or binding HasExportPermission to this delegate
		/// fails to compile.
		/// </summary>
		private delegate ShowErrorInfo HasExportPermissionDelegate(string contentsid);
		/// <summary>
		/// The out modifiers must match the method's, or the delegate creation does not compile.
		/// </summary>
		private delegate void GetWindowHandleDelegate(out int mainHandle, out int subHandle);
		private delegate void HideWindowDelegate(int handleId);
		private delegate void ShowWindowDelegate(int handleId);
		/// <summary>
		/// The five int parameters must match MoveWindow in count and order.
		/// </summary>
		private delegate void MoveWindowDelegate(int handleId, int x, int y, int width, int height);
		private delegate void ExportMP4Preview_BeforeDelegate();
		private delegate void ExportMP4Preview_NextDelegate();
		/// <summary>
		/// It mirrors ExportMP4TabChange, including the ConvKind parameter.
		/// </summary>
		private delegate void ExportMP4TabChangeDelegate(ExportMP4SettingInfo uiSetInfo, ConvKind kind);
		
		#endregion
	}
}
