/*
 * Forwards each call on the DVD-burn UI interface IICVBECDVDBurnUIAPI as a message through the
 * ICVAPISender base, rather than doing the work here. Every method follows the same four steps. It
 * writes an empty trace entry, takes its own MethodInfo from a private delegate with an identical
 * signature, and boxes its arguments into an object array in parameter order. It then hands both
 * to CreateMessageData and sends the result with SMsg. The ICVAPIAttribute on each method gives it
 * a distinct index from 0 to 18 in declaration order and marks it SYNC. None of these methods
 * reads the ICVAPIResponse that SMsg returns. The class holds no fields of its own, and the
 * constructor's process id goes straight to the base.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    public class ICVBECDVDBurnUIAPIStub : ICVAPISender, IICVBECDVDBurnUIAPI
    {
		/// <summary>
		/// There is one private delegate type per public method, each with exactly that method's
		/// parameter list and return type. They are used only to bind to the method so its
		/// MethodInfo can be read. If a method's parameters change, the matching delegate must
		/// change too, or the delegate creation inside the method will not compile.
		/// </summary>
		private delegate void DVDBurnChangeDelegate(List<string> contentsIdList, ContentsKind kind, long dvdLimitSecondsMin);
		private delegate void ExportDVDList_ResultDelegate(bool result, ExportDVDListResultInfo resInfo, ShowErrorInfo showErrorInfo);
		private delegate void ExportDVDPreview_ResultDelegate(bool result, ExportDVDWMVPreviewResultInfo resInfo, ShowErrorInfo showErrorInfo);
		private delegate void ExportDVDOutput_ResultDelegate(bool result, ShowErrorInfo showErrorInfo);
		private delegate void ExportDVDDownload_ProgressStartDelegate(int max, DVDProgressType type);
		private delegate void ExportDVDDownload_ProgressStatus_Prg1ValueDelegate(int value);
		private delegate void ExportDVDDownload_ProgressStatus_Prg2ValueDelegate(int value);
		private delegate void ExportDVDDownload_ProgressStatus_LabelMsgDelegate(string lblMsg);
		private delegate void ExportDVDDownload_ProgressEndDelegate();
		/// <summary>
		/// This is spelled with the full namespace, but it is the same List&lt;DVDDriveInfo&gt;
		/// type that ExportDVDDriveList takes, so the delegate still binds to that method.
		/// </summary>
		private delegate void ExportDVDDriveListDelegate(System.Collections.Generic.List<DVDDriveInfo> driveList);
		private delegate void ExportDVDOutput_ProgressStartDelegate(int prg1Max, int prg2Max);
		private delegate void ExportDVDOutput_ProgressStatusDelegate(ExportDVDWMVOutputProgressInfo prgInfo);
		private delegate void ExportDVDOutput_ProgressCompletedDelegate();
		private delegate void ExportDVDOutput_ProgressEndDelegate();
		private delegate void ExportDVDOutput_ProgressCancelEnableDelegate(bool enable);
		private delegate void ExportDVDOutput_StartHandlerDelegate();
		/// <summary>
		/// The error id type is written fully qualified both here and in
		/// ExportDVDOutput_EndHandler. Both must name the same BesErrorID type for the delegate to
		/// bind.
		/// </summary>
		private delegate void ExportDVDOutput_EndHandlerDelegate(bool isCanceled, Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID errorID);
		private delegate void ExportDVDConfirmMessageDelegate(DVDConfirmMsgType msgType, DVDConfirmMsgParams msgPrms);
		private delegate void ErrorMessageDelegate(ShowErrorInfo resinfo);

		/// <summary>
		/// This only passes the process id on to ICVAPISender; no other setup happens in this
		/// class.
		/// </summary>
		public ICVBECDVDBurnUIAPIStub(string processId) : base(processId) { }

		/// <summary>
		/// This is index 0 in this interface, sent as SYNC. The indexes in this class run from 0 to
		/// 18 with no gaps or repeats, so a new method needs an index that is not already taken.
		/// </summary>
		[ICVAPIAttribute(0, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void DVDBurnChange(List<String> contentsIdList, ContentsKind kind, Int64 dvdLimitSecondsMin)
		{
			// Each method opens with this same trace call with an empty message, so the log
			// records that the call was entered but not its arguments.
			ICVApplication.AppLogger.Trace("");
			// Wrapping the method in its own delegate type yields the MethodInfo of exactly this
			// method without a lookup by name. List<String> here and List<string> in the delegate
			// are the same type, so the signatures match.
			System.Reflection.MethodInfo methodInfo = new DVDBurnChangeDelegate(DVDBurnChange).Method;
			// Arguments go in parameter order. The enum and the Int64 limit are boxed, and a null
			// list simply becomes a null element of the array.
			object[] methodArgs = new object[] { contentsIdList, kind, dvdLimitSecondsMin };
			// CreateMessageData gets the boxed values together with the MethodInfo whose parameter
			// list they follow.
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			// Because this method returns nothing, the ICVAPIResponse returned by SMsg is
			// discarded.
			base.SMsg(message);
		}

		/// <summary>
		/// This is index 1. This and every later method repeat the trace, MethodInfo, argument
		/// array and send sequence of DVDBurnChange; only the delegate type and the argument list
		/// differ.
		/// </summary>
		[ICVAPIAttribute(1, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDList_Result(bool result, ExportDVDListResultInfo resInfo, ShowErrorInfo showErrorInfo)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDList_ResultDelegate(ExportDVDList_Result).Method;
			// The bool result is boxed, while resInfo and showErrorInfo go into the array as the
			// references given.
			object[] methodArgs = new object[] { result, resInfo, showErrorInfo };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(2, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDPreview_Result(bool result, ExportDVDWMVPreviewResultInfo resInfo, ShowErrorInfo showErrorInfo)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDPreview_ResultDelegate(ExportDVDPreview_Result).Method;
			object[] methodArgs = new object[] { result, resInfo, showErrorInfo };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		/// <summary>
		/// This is index 3; it carries only the result flag and the error info, with no result-info
		/// object.
		/// </summary>
		[ICVAPIAttribute(3, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDOutput_Result(bool result, ShowErrorInfo showErrorInfo)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDOutput_ResultDelegate(ExportDVDOutput_Result).Method;
			object[] methodArgs = new object[] { result, showErrorInfo };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		/// <summary>
		/// This is index 4; max and type travel as a boxed int and a boxed enum, in that order.
		/// </summary>
		[ICVAPIAttribute(4, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDDownload_ProgressStart(int max, DVDProgressType type)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDDownload_ProgressStartDelegate(ExportDVDDownload_ProgressStart).Method;
			object[] methodArgs = new object[] { max, type };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		/// <summary>
		/// Indexes 5 and 6 share the same single-int signature but use separate delegate types, so
		/// each MethodInfo names its own method.
		/// </summary>
		[ICVAPIAttribute(5, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDDownload_ProgressStatus_Prg1Value(int value)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDDownload_ProgressStatus_Prg1ValueDelegate(ExportDVDDownload_ProgressStatus_Prg1Value).Method;
			object[] methodArgs = new object[] { value };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(6, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDDownload_ProgressStatus_Prg2Value(int value)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDDownload_ProgressStatus_Prg2ValueDelegate(ExportDVDDownload_ProgressStatus_Prg2Value).Method;
			object[] methodArgs = new object[] { value };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(7, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDDownload_ProgressStatus_LabelMsg(string lblMsg)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDDownload_ProgressStatus_LabelMsgDelegate(ExportDVDDownload_ProgressStatus_LabelMsg).Method;
			// The label text goes into the array as given, including null or an empty string.
			object[] methodArgs = new object[] { lblMsg };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(8, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDDownload_ProgressEnd()
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDDownload_ProgressEndDelegate(ExportDVDDownload_ProgressEnd).Method;
			// A method with no parameters still passes an empty array rather than null to
			// CreateMessageData.
			object[] methodArgs = new object[] { };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(9, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDDriveList(List<DVDDriveInfo> driveList)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDDriveListDelegate(ExportDVDDriveList).Method;
			object[] methodArgs = new object[] { driveList };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		/// <summary>
		/// This is index 10; the two maxima are sent as boxed ints in the order prg1Max, prg2Max.
		/// </summary>
		[ICVAPIAttribute(10, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDOutput_ProgressStart(int prg1Max, int prg2Max)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDOutput_ProgressStartDelegate(ExportDVDOutput_ProgressStart).Method;
			object[] methodArgs = new object[] { prg1Max, prg2Max };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(11, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDOutput_ProgressStatus(ExportDVDWMVOutputProgressInfo prgInfo)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDOutput_ProgressStatusDelegate(ExportDVDOutput_ProgressStatus).Method;
			object[] methodArgs = new object[] { prgInfo };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(12, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDOutput_ProgressCompleted()
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDOutput_ProgressCompletedDelegate(ExportDVDOutput_ProgressCompleted).Method;
			// This also sends an empty argument array, as ExportDVDDownload_ProgressEnd does.
			object[] methodArgs = new object[] { };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(13, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDOutput_ProgressEnd()
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDOutput_ProgressEndDelegate(ExportDVDOutput_ProgressEnd).Method;
			// No arguments are sent here either; only the MethodInfo distinguishes this message
			// from ExportDVDOutput_ProgressCompleted.
			object[] methodArgs = new object[] { };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(14, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDOutput_ProgressCancelEnable(bool enable)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDOutput_ProgressCancelEnableDelegate(ExportDVDOutput_ProgressCancelEnable).Method;
			object[] methodArgs = new object[] { enable };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(15, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDOutput_StartHandler()
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDOutput_StartHandlerDelegate(ExportDVDOutput_StartHandler).Method;
			// This is the empty argument array for the parameterless start handler.
			object[] methodArgs = new object[] { };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(16, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDOutput_EndHandler(bool isCanceled, Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorID errorID)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDOutput_EndHandlerDelegate(ExportDVDOutput_EndHandler).Method;
			// The values are ordered isCanceled then errorID to match the parameter order recorded
			// in the MethodInfo.
			object[] methodArgs = new object[] { isCanceled, errorID };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(17, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportDVDConfirmMessage(DVDConfirmMsgType msgType, DVDConfirmMsgParams msgPrms)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportDVDConfirmMessageDelegate(ExportDVDConfirmMessage).Method;
			object[] methodArgs = new object[] { msgType, msgPrms };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		/// <summary>
		/// This is index 18, the last one in this class.
		/// </summary>
		[ICVAPIAttribute(18, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ErrorMessage(ShowErrorInfo resinfo)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ErrorMessageDelegate(ErrorMessage).Method;
			object[] methodArgs = new object[] { resinfo };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}
    }
}
