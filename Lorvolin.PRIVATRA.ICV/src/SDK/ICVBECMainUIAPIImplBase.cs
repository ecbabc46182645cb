/*
 * Supplies a default body for every member of IICVBECMainUIAPI on top of ICVAPIReceiver, so a
 * concrete main-screen class can derive from it and override only the callbacks it actually
 * handles. Each member writes an empty Trace entry through ICVApplication.AppLogger and then
 * throws NotImplementedException. Any callback a subclass leaves alone therefore compiles but
 * fails at the moment it is invoked. Several members come in Start, Stat, End and Complete groups
 * for progress reporting, but this class holds no state and enforces no order between them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	/// <summary>
	/// Because the class is abstract and its members are virtual, the interface counts as fully
	/// implemented, yet a subclass chooses which callbacks to replace.
	/// </summary>
	public abstract class ICVBECMainUIAPIImplBase : ICVAPIReceiver, IICVBECMainUIAPI
	{
		public virtual void SearchNamesComplete(List<string> namelist, ShowErrorInfo resinfo)
		{
			// Trace runs before the throw, so a log entry with an empty message is written even
			// though the call then fails; every member below repeats this two-step body.
			ICVApplication.AppLogger.Trace("");
			// An override that calls base.SearchNamesComplete reaches this throw too, so overrides
			// must not chain to the base for any member in this class.
			throw new System.NotImplementedException();
		}

		public virtual void SearchComplete(SearchResult searchinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// existsFile is a nullable bool, so an override has three cases to handle: true, false and
		/// null.
		/// </summary>
		public virtual void SetThumbnail(string contentsID, string thumbnailFile, bool canPlay, bool? existsFile)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Nothing here records whether any SetThumbnail call came before this one, so an override
		/// that needs that pairing must track it itself.
		/// </summary>
		public virtual void SetThumbnailEnd()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void SetDAInfo(ContentsGetDAInfoW info)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Like SetThumbnailEnd, this keeps no count of earlier SetDAInfo calls.
		/// </summary>
		public virtual void SetDAInfoEnd()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void ShortcutChangeComplete(ShowErrorInfo resinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void ShortcutDeleteComplete(ShowErrorInfo resinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void ErrorMessage(ShowErrorInfo resinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// No maximum is stored here, so an override that wants to check PlayVideoProgressStat
		/// values against max must keep max from this call.
		/// </summary>
		public virtual void PlayVideoProgressStart(int max, string avvcontrol)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void PlayVideoProgressStat(int value)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// hidewindow is passed straight to the override; the base reads no argument in any member.
		/// </summary>
		public virtual void PlayVideoProgressEnd(bool hidewindow)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void PlayVideoExited()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Two maxima arrive here. They line up by name with DeleteVideoProgressStat1, which takes
		/// only a value, and DeleteVideoProgressStat2, which adds recdate, so an override must keep
		/// both if it scales two bars.
		/// </summary>
		public virtual void DeleteVideoProgressStart(int max1, int max2)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void DeleteVideoProgressStat1(int value)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void DeleteVideoProgressEnd()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void DeleteVideoComplete(List<string> contentsidList)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void VerifyFormShow(List<VerifyInfo> infolist)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Both a BesErrorID and a DBErrorInfo are passed for one contents ID; an override decides
		/// which of the two to report.
		/// </summary>
		public virtual void VerifyResult(string contentsiID, BES.ErrorID.BesErrorID besErrID, DBErrorInfo resinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Archive progress has the same shape as delete progress: two maxima, then Stat1 with a
		/// value and ArchiveProgressStat2 with recdate and a value.
		/// </summary>
		public virtual void ArchiveProgressStart(int max1, int max2)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void ArchiveProgressStat1(int value)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void ArchiveProgressEnd()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void ArchiveComplete(List<string> contentsidList)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void MainError(ShowErrorInfo resinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void MainChange()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void PropertyShow(List<string> filenamelist, PropertyInfo pinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void VerifyProgressStart(int max, ContentsStatus status)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void VerifyProgressStat(int value)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void VerifyProgressEnd()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void DeleteVideoProgressStat2(string recdate, int value)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void ArchiveProgressStat2(string recdate, int value)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// This member is declared to return a DialogResult, but the throw means none is ever
		/// returned. A caller waiting for the user's choice gets NotImplementedException unless a
		/// subclass overrides it.
		/// </summary>
		public virtual DialogResult ConfirmMessageBox(string msgid, string msgstr, string captionid, MessageBoxButtons button, MessageBoxIcon icon, DefaultButton defbutton)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void PropertyFileShow(PropertyInfo pinfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Four screen-change members (Export, DVDBurn, WMV, MP4) take the same
		/// List&lt;ContentsDetailInfoW&gt; signature, so an override can route them through shared
		/// code.
		/// </summary>
		public virtual void ExportScreenChange(List<ContentsDetailInfoW> contentsinfoList)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void DVDBurnScreenChange(List<ContentsDetailInfoW> contentsinfoList)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void WMVScreenChange(List<ContentsDetailInfoW> contentsinfoList)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void MP4ScreenChange(List<ContentsDetailInfoW> contentsinfoList)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void UpdateHistoryList(string tag, List<string> historylist)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void UpdateClassify(ContentsDetailInfo info)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// This member and the next five return BesErrorID, yet the base never reaches a return, so
		/// a caller receives an exception instead of any error code.
		/// </summary>
		public virtual BES.ErrorID.BesErrorID StartOSDWH(OSDInfoWH osdInfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// updateView is handed to the override untouched. Whether the view refreshes right away is
		/// decided entirely there.
		/// </summary>
		public virtual BES.ErrorID.BesErrorID SetOsdFontInfo(int fontNo, bool updateView)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual BES.ErrorID.BesErrorID SetOsdPosition(OSDPosition osdPos, bool updateView)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual BES.ErrorID.BesErrorID StopOSD()
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual BES.ErrorID.BesErrorID SetOsdDataInfo(List<OSDDataInfo> osddatalist)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual BES.ErrorID.BesErrorID ChangeVideo(int select, bool updateVideo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// The result flag and control string are ignored here; an override gets them together with
		/// the outcome of the playback request.
		/// </summary>
		public virtual void PlayVideoResult(bool result, string control)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}

		public virtual void NotifyRetentionInfo(BECRetentionSimurateInfo rsInfo)
		{
			ICVApplication.AppLogger.Trace("");
			throw new System.NotImplementedException();
		}
	}
}
