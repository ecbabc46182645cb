/*
 * Defines an abstract base class that implements the file-operation controller interface by giving
 * every interface member a virtual body that logs a trace call and then throws
 * NotImplementedException. A subclass overrides only the members its feature extension supports,
 * and calls to the rest fail loudly instead of returning a default. The base holds no fields, so
 * nothing is shared between members and no call order is required here. The aliases and the static
 * import of FEBase let the signatures use short names for nested FEBase types next to types of the
 * same name from COMMON and FESDK.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;

using static Lorvolin.PRIVATRA.ICV.SDK.FEBase;
using MetaInfo = Lorvolin.PRIVATRA.ICV.SDK.FEBase.MetaInfo;
using SnapshotList = Lorvolin.PRIVATRA.ICV.SDK.FEBase.SnapshotList;
using Snapshot = Lorvolin.PRIVATRA.ICV.SDK.FEBase.Snapshot;
using StreamFiles = Lorvolin.PRIVATRA.ICV.SDK.FEBase.StreamFiles;
using PlayTimeInfo = Lorvolin.PRIVATRA.ICV.SDK.FEBase.PlayTimeInfo;
using Bookmark = Lorvolin.PRIVATRA.ICV.COMMON.Bookmark;
using Classify = Lorvolin.PRIVATRA.ICV.COMMON.Classify;
using CardInfo = Lorvolin.PRIVATRA.ICV.FESDK.CardInfo;
using TimeInfo = Lorvolin.PRIVATRA.ICV.FESDK.TimeInfo;

namespace Lorvolin.PRIVATRA.ICV.SDK {
	/// <summary>
	/// IICVFEFileControllerAPIの実装です。Feature Extensionが対応していないAPIはNotImplementedExceptionをThrowします。
	/// 応用IFAPIに実装したくないAPIがあった場合、これをオーバーライドし、NotImplementedExceptionをThrowするように上書きすればいいです。
	/// </summary>
	public abstract class ICVFEFileControllerAPIImplBase : ICVAPIReceiver, IICVFEFileControllerAPI
	{
		#region IICVFEFileControllerAPI メンバ
		/// <summary>
		/// Every member below follows the same two steps, so this one shows the pattern. Because
		/// the method ends in a throw, the out parameter is never assigned and the ResultCode is
		/// never returned. A caller gets an exception rather than an error code, so it must either
		/// catch NotImplementedException or be sure the subclass in use overrides this member.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_GetMetaInfo(string file, MetaInfo info, out MetaInfo outInfo)
		{
			ICVApplication.AppLogger.Trace();
			// The trace runs before the throw, so the attempted call is logged even though it then
			// fails. An override replaces this whole body, and calling base from an override would
			// rethrow.
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This is a separate virtual member from GetMetaInfo, so overriding one leaves the other
		/// still throwing.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_GetMetaInfoWithBM(string file, MetaInfo info, string anotherBookmark, out MetaInfo outInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// A bool-returning member gets no default false here. Code that polls whether playback is
		/// running will see an exception rather than "not playing" until this is overridden.
		/// </summary>
		public virtual bool VpuControl_FileOpeIF_IsPlaying()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_Play(int streamId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_Pause(int streamId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_PrevFrame(int streamId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_NextFrame(int streamId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// speed and jumptime are not checked at this level, so any range rules for them belong to
		/// the override.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_BackwardPlay(int streamId, int speed, string jumptime)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_ForwardPlay(int streamId, int speed, string jumptime)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_SlowBackwardPlay(int streamId, int speed)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_SlowForwardPlay(int streamId, int speed)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_AudioMute(int audioInCh, AudioOutputMode mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Even this version check throws in the base, so a caller cannot call it to find out which
		/// features are supported without an override in place.
		/// </summary>
		public virtual bool VpuControl_FileOpeIF_IsVpuVer30_30(string firmwareVersion)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_SetBookmark(Bookmark bookmark)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_SetSeek(int streamId, string dt)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetSeek(int streamId, out string dt)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetBookmarkList(out BookmarkList list)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetClassifyList(out ClassifyList list)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// FEBase.SnapshotList here is the same type as the SnapshotList alias above, so an
		/// override may use either spelling.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_GetSnapshotList(out FEBase.SnapshotList list)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_DeleteBookmark(string dt)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_DeleteClassify(string dt)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_SetSnapshot(FEBase.Snapshot snapshot)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The fully qualified COMMON.Classify is the same type as the Classify alias.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_SetClassify(Lorvolin.PRIVATRA.ICV.COMMON.Classify classify, bool force, string url)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetCaseFileNumber(out string number)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetCaseFileNumberList(out Dictionary<string, string> numberList)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_DeleteCaseFileNumber()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_SetCaseFileNumber(string number)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// A snapshot is identified by both a time string and a frame number, which is the pair
		/// SnapShotFile below hands back through its out parameters.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_DeleteSnapshot(string dt, int frame)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_SetUserTag(string id, string tag)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetWcamExists(out bool isExist)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_ChangeArchiveCameraToSingle(int channelNumber)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_ChangeArchiveCameraToDouble()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_ChangeArchiveOneCamera(VideoWindowType type, int channelNumber)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetConnectedCameraFromFile(out ConnectingStatus[] cameraStatus)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetSelectFile(out string url)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// For a void member, the exception is the only way the base can signal that the call was
		/// not handled.
		/// </summary>
		public virtual void VpuControl_FileOpeIF_SetSelectFile(string url, StreamFiles streamFiles)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This uses FEBase.OfficerInfo. The officer-list members further down use
		/// COMMON.OfficerInfo, a different type, which is why each use is written with its
		/// qualifier.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_GetFileOfficerInfo(out FEBase.OfficerInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetPlayTimeInfo(out PlayTimeInfo playTimeInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetUrlList(int slotNo, out string[] urlList)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The base stores no usage value, so the SetSSDUsage and GetSSDUsage pair should be
		/// overridden together. Overriding only the setter still leaves the getter throwing.
		/// </summary>
		public virtual void VpuControl_FileOpeIF_SetSSDUsage(int slot, SSDUsage usage)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual SSDUsage VpuControl_FileOpeIF_GetSSDUsage(int slot)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetCardInfo(out CardInfo cardInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_FileOpeIF_IsImporting()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No empty list is returned by default, so a caller converting URLs gets an exception
		/// rather than an empty result.
		/// </summary>
		public virtual List<StreamFiles> VpuControl_FileOpeIF_ConvertUrlList25(List<string> urls)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetClassifyCaseFileInfo(string filePath, out string classify, out string number)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetFileSize(string urls, out long size)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// StartImporting, StopImporting and IsImporting share no state in the base. An override
		/// that starts an import needs its own state for IsImporting to report.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_StartImporting(string[] url, string[] localPath, long totalSize)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_StopImporting()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_DeleteFile(string url)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_SnapShotFile(int streamId, string folderPath, out string dt, out int frame)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// None of the four out parameters is assigned before the throw. An override must assign
		/// every one of them on every path for the method to compile.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_SnapShotFileVer25(string folderPath, bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid, out string dt, out int mainCh, out int subCh, out int frame)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// TimeZoom is written fully qualified as the nested type inside FESDK.TimeInfo, separate
		/// from the TimeInfo alias imported above.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_GetBWCTimeInfo(out Lorvolin.PRIVATRA.ICV.FESDK.TimeInfo.TimeZoom info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetViewChannelId(out int[] channel)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_GetCardInfoBWC(out CardInfo cardInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_SetStabilizationMode(bool mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// COMMON.OfficerInfo is qualified because the static import of FEBase also brings an
		/// OfficerInfo into scope.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_GetOfficerListFromBookmark(string bm, out List<Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo> officerInfoList)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The different brace placement on this and a few later members changes nothing, because
		/// the body is the same trace-then-throw pattern.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_MicBFAngle(int instance_id, double dAngleH, double dAngleV, int directionNo) {
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_SetNoiseReductionMode(bool mode, int instance_id) {
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This reports three results from one bookmark string, and all three out parameters stay
		/// unassigned in the base.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_GetOfficerListWithClassifyCaseFileFromBM(string bm, out List<Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo> officerInfoList, out string classify, out string caseFile)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// A string-returning member has no null or empty default here, so a version query always
		/// ends in the exception until it is overridden.
		/// </summary>
		public virtual string VpuControl_FileOpeIF_GetFEVerInVPU()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string VpuControl_FileOpeIF_GetCPVerInVPU()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// FECPFirmLock and FECPFirmUnLock are separate virtual members. Overriding only the lock
		/// leaves the unlock still throwing, so a subclass that locks should override both.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_FECPFirmLock() {
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_FileOpeIF_FECPFirmUnLock() {
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This is the last member of the interface region. A new member added to the interface
		/// needs a matching virtual body here, or every concrete subclass would have to implement
		/// it.
		/// </summary>
		public virtual ResultCode VpuControl_FileOpeIF_ChangeArchiveViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		#endregion
	}
}
