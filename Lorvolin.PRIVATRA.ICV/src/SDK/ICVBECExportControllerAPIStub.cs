/*
 * Forwards each call on IICVBECExportControllerAPI as a message through the ICVAPISender base, in
 * the same way as the DVD-burn stub. Each method traces, takes its MethodInfo from a
 * same-signature private delegate, boxes its arguments in parameter order, builds the message and
 * sends it. Six of the seven methods (indexes 0 to 4 and 6) are SYNC and drop the response.
 * ScreenChange alone is SEND_RECV and converts the response's ApiReturn back into the
 * ShowErrorInfo it returns.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.APFW.Util;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    public class ICVBECExportControllerAPIStub : ICVAPISender, IICVBECExportControllerAPI
    {
		/// <summary>
		/// These private delegates mirror the public methods one for one. ScreenChangeDelegate also
		/// declares the ShowErrorInfo return type, which is what methodInfo.ReturnType reports
		/// inside ScreenChange.
		/// </summary>
		private delegate void ExportListDelegate(List<string> contentsIdList);
		private delegate void ExportListCancelDelegate();
		private delegate void ExportOutputDelegate(string directory, bool chkAVViewer, bool chkAVFilter, bool chkWearable, bool chkNDViewer);
		private delegate void ExportOutputCancelDelegate();
		private delegate void ExportCloseDelegate();
		private delegate Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo ScreenChangeDelegate();
		private delegate void ExportOutput_ConformResultDelegate(ExportConfirmInfo resInfo);

		/// <summary>
		/// This passes the process id straight to the base sender.
		/// </summary>
		public ICVBECExportControllerAPIStub(string processId) : base(processId) { }

		[ICVAPIAttribute(0, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportList(List<String> contentsIdList)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportListDelegate(ExportList).Method;
			object[] methodArgs = new object[] { contentsIdList };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(1, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportListCancel()
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportListCancelDelegate(ExportListCancel).Method;
			object[] methodArgs = new object[] { };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(2, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportOutput(string directory, bool chkAVViewer, bool chkAVFilter, bool chkWearable, bool chkNDViewer)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportOutputDelegate(ExportOutput).Method;
			// The directory comes first, then the four flags in declaration order. Reordering the
			// parameters means reordering this array and the delegate the same way.
			object[] methodArgs = new object[] { directory, chkAVViewer, chkAVFilter, chkWearable, chkNDViewer };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(3, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportOutputCancel()
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportOutputCancelDelegate(ExportOutputCancel).Method;
			object[] methodArgs = new object[] { };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		[ICVAPIAttribute(4, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportClose()
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportCloseDelegate(ExportClose).Method;
			object[] methodArgs = new object[] { };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}

		/// <summary>
		/// This is index 5, and it is the only method here marked SEND_RECV and the only one with a
		/// return value.
		/// </summary>
		[ICVAPIAttribute(5, MsgSyncType.SEND_RECV)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo ScreenChange()
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ScreenChangeDelegate(ScreenChange).Method;
			object[] methodArgs = new object[] { };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			// Unlike in the SYNC methods, the ICVAPIResponse is kept here so that its ApiReturn
			// can be converted.
			ICVAPIResponse responseMessage = base.SMsg(message);
			// The declared return type from the MethodInfo, ShowErrorInfo, is handed to
			// DataContractUtil.toObject, and the result is cast to that type. A non-null object of
			// another type would raise InvalidCastException at the cast.
			return (Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo)DataContractUtil.toObject(responseMessage.ApiReturn, methodInfo.ReturnType);
		}

		/// <summary>
		/// This is index 6, declared after ScreenChange, so the index order still follows
		/// declaration order.
		/// </summary>
		[ICVAPIAttribute(6, MsgSyncType.SYNC)]
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		public void ExportOutput_ConformResult(ExportConfirmInfo resInfo)
		{
			ICVApplication.AppLogger.Trace("");
			System.Reflection.MethodInfo methodInfo = new ExportOutput_ConformResultDelegate(ExportOutput_ConformResult).Method;
			object[] methodArgs = new object[] { resInfo };
			ICVAPIMessage message = base.CreateMessageData(methodArgs, methodInfo);
			base.SMsg(message);
		}
    }
}
