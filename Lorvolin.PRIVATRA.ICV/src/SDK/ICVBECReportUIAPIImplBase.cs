/*
 * Provides default bodies for IICVBECReportUIAPI on top of ICVAPIReceiver. Each member logs an
 * empty Trace entry and throws NotImplementedException, so a report screen subclass overrides the
 * callbacks it handles and must not call base.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;
using System;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	public abstract class ICVBECReportUIAPIImplBase : ICVAPIReceiver, IICVBECReportUIAPI
	{
		/// <summary>
		/// No maximum is kept here; an override that compares ReportProgressStat values with max
		/// must store it itself.
		/// </summary>
		public virtual void ReportProgressStart(int max)
		{
			ICVApplication.AppLogger.Trace("");
			throw new NotImplementedException();
		}

		public virtual void ReportProgressStat(int value)
		{
			ICVApplication.AppLogger.Trace("");
			throw new NotImplementedException();
		}

		public virtual void ReportProgressEnd()
		{
			ICVApplication.AppLogger.Trace("");
			throw new NotImplementedException();
		}

		public virtual void ReportSearchComplete(int totalReportCount, bool bMaxOver)
		{
			ICVApplication.AppLogger.Trace("");
			throw new NotImplementedException();
		}

		public virtual void ErrorMessage(ShowErrorInfo resinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new NotImplementedException();
		}

		public virtual void ReportOutputComplete()
		{
			ICVApplication.AppLogger.Trace("");
			throw new NotImplementedException();
		}

		/// <summary>
		/// viewHandle is a raw IntPtr window handle. The base neither stores nor checks it, so any
		/// null-handle handling is left to the override.
		/// </summary>
		public virtual void ReportViewShown(IntPtr viewHandle)
		{
			ICVApplication.AppLogger.Trace("");
			throw new NotImplementedException();
		}
	}
}
