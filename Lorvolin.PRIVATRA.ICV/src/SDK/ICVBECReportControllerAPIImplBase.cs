/*
 * Gives default bodies for IICVBECReportControllerAPI on top of ICVAPIReceiver. Every member logs
 * an empty Trace entry and then throws NotImplementedException, so a subclass must override each
 * call it expects to receive.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	public abstract class ICVBECReportControllerAPIImplBase : ICVAPIReceiver, IICVBECReportControllerAPI
	{
		/// <summary>
		/// The throw comes before reportinfo is assigned, so the caller gets neither the out
		/// ReportInfo nor a ShowErrorInfo from this base.
		/// </summary>
		public virtual ShowErrorInfo ReportStart(List<string> contentsidList, out ReportInfo reportinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void ReportSearch(ReportInfo reportinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void ReportOutput()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void ReportOutputCancel()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual ShowErrorInfo ScreenChange()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}
	}
}
