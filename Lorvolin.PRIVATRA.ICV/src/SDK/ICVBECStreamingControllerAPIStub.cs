/*
 * Forwards each call of the streaming controller interface to another process as a message,
 * instead of running it here. Every method follows the same path. It writes an empty trace entry,
 * gets its own MethodInfo through a matching private delegate, and packs its arguments into an
 * object array in signature order. It then builds a message with CreateMessageData and sends it
 * with the inherited SMsg. Void methods drop the response. Methods with a return value convert
 * ApiReturn to the MethodInfo's return type, and methods with out parameters also unpack
 * ApiOutData through CreateResponseOutParam. The class declares no fields, so each call stands
 * alone apart from whatever the base sender keeps for the process id.
 */
using System;
using System.Reflection;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	//=======================================================================
	// STUB Program
	//=======================================================================
	[Obfuscation(Exclude=false, Feature="-rename")]
	public class ICVBECStreamingControllerAPIStub : ICVAPISender, IICVBECStreamingControllerAPI
	{
		/// <summary>
		/// The process id is handed to ICVAPISender, which addresses every message this stub sends;
		/// one stub instance talks to one target process.
		/// </summary>
		public ICVBECStreamingControllerAPIStub(string processId) : base(processId)
		{
		}


		/// <summary>
		/// Each stub method carries a numeric id in ICVAPIAttribute; the ids run 0 to 64 with no
		/// gaps or duplicates here, and the receiving side must use the same numbering, so
		/// renumbering or reusing an id breaks the pairing between the two processes.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(0,MsgSyncType.SyncNoWait)]
		public void GetVPU()
		{
			// Every stub method starts with this same Trace call with an empty string. No argument
			// values are passed to the logger, so a log entry never records the stream key or
			// other inputs of the call.
			ICVApplication.AppLogger.Trace("");
			// The delegate exists only to obtain this method's MethodInfo without a name string;
			// CreateMessageData reads the ICVAPIAttribute on it, so the delegate signature must
			// match the method exactly or this line will not compile.
			MethodInfo method = new GetVPUDelegate(this.GetVPU).Method;
			// The parameter array order must match the declared parameter order, because the
			// receiving side rebinds the values by position to the same method signature.
			object[] param = { };
			// Empty array because GetVPU takes no parameters; adding a parameter to the signature
			// requires adding it here in the same position.
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			// SyncNoWait: the reply, if any, is discarded and nothing is returned to the caller,
			// so callers cannot learn whether the request was accepted.
			SMsg(tmsg);

		}
		/// <summary>
		/// StreamingPlay is id 1 and SyncNoWait, so it returns before playback is known to have
		/// started. IsStreamingPlaying (id 53) is the Sync call in this class that returns a
		/// Boolean about playing state.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(1,MsgSyncType.SyncNoWait)]
		public void StreamingPlay(System.Int32 sysID, System.Int32 machineID)
		{
			ICVApplication.AppLogger.Trace("");
			// StreamingPlay is the only call keyed by system and machine ids rather than a stream
			// key.
			MethodInfo method = new StreamingPlayDelegate(this.StreamingPlay).Method;
			// Int32 values are boxed into the object array; their order here, sysID then
			// machineID, must match the signature.
			object[] param = { sysID, machineID };
			// The MethodInfo is the only argument that names the call. The boxed values carry no
			// identity of their own, so the same two Int32 values sent with another method's
			// MethodInfo would go out as that other call.
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			// The ICVAPIResponse that SMsg returns is ignored, as it is in every SyncNoWait method
			// of this class.
			SMsg(tmsg);

		}
		/// <summary>
		/// Ids 2 to 27 form a run of queries that each take only a stream key, return void and are
		/// SyncNoWait. They differ only in delegate type and attribute id, and none of them hands a
		/// value back to its caller.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(2,MsgSyncType.SyncNoWait)]
		public void GetTargetLocale(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			// Most of the Get delegates share the signature void(string). Pairing this method with
			// the wrong delegate name would still compile, bind MethodInfo to the other method and
			// send its id with no error at any point.
			MethodInfo method = new GetTargetLocaleDelegate(this.GetTargetLocale).Method;
			// No null or empty check is made on streamKey. A null key is stored as a null element
			// at position 0 and handed on to CreateMessageData as it is.
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		/// <summary>
		/// Id 3 is the only query here that carries recording in its name. StartRec (34) and
		/// StopRec (63) act on recording with the same kind of stream key.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(3,MsgSyncType.SyncNoWait)]
		public void GetCameraRecordingChannel(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			// The delegates are declared at the end of the class sorted by name, not by id. This
			// delegate therefore appears well away from its method when they are compared.
			MethodInfo method = new GetCameraRecordingChannelDelegate(this.GetCameraRecordingChannel).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		/// <summary>
		/// GetGPIConfig (4) and GetGPI (7) are separate ids with identical signatures. Only the
		/// delegate and the attribute id tell the two messages apart.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(4,MsgSyncType.SyncNoWait)]
		public void GetGPIConfig(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetGPIConfigDelegate(this.GetGPIConfig).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		/// <summary>
		/// GetOfficerInfo has the same single stream key argument as the other queries. Nothing in
		/// the stub itself relates it to GetOperationUser (26) or GetOperatordataContainer (49).
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(5,MsgSyncType.SyncNoWait)]
		public void GetOfficerInfo(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetOfficerInfoDelegate(this.GetOfficerInfo).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(6,MsgSyncType.SyncNoWait)]
		public void GetSpeedUnit(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			// GetSpeedUnit is one of several queries, together with GetRadarGun (8) and
			// GetRadarGunConfig (10), whose reply, if any, does not come back through this method.
			MethodInfo method = new GetSpeedUnitDelegate(this.GetSpeedUnit).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(7,MsgSyncType.SyncNoWait)]
		public void GetGPI(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetGPIDelegate(this.GetGPI).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(8,MsgSyncType.SyncNoWait)]
		public void GetRadarGun(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetRadarGunDelegate(this.GetRadarGun).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(9,MsgSyncType.SyncNoWait)]
		public void GetGPSConfig(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			// GetGPSConfig builds the same one-element array as its neighbours. Adding a parameter
			// to this query means changing the method, its delegate and this array together, or
			// the code will not compile.
			MethodInfo method = new GetGPSConfigDelegate(this.GetGPSConfig).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(10,MsgSyncType.SyncNoWait)]
		public void GetRadarGunConfig(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			// The delegate is named GetRadarGunConfigDelegate, which sorts before
			// GetRadarGunDelegate in the list at the end of the class.
			MethodInfo method = new GetRadarGunConfigDelegate(this.GetRadarGunConfig).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(11,MsgSyncType.SyncNoWait)]
		public void GetEnableChannel(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetEnableChannelDelegate(this.GetEnableChannel).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		/// <summary>
		/// GetCameraSelect (12) has a blocking counterpart, SetCameraSelect (30). The getter
		/// returns nothing, while the setter waits for a BesErrorID.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(12,MsgSyncType.SyncNoWait)]
		public void GetCameraSelect(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetCameraSelectDelegate(this.GetCameraSelect).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(13,MsgSyncType.SyncNoWait)]
		public void GetCamConnectState(System.String streamKey)
		{
			// GetCamConnectState (13) is fire-and-forget. GetConfigCameraConnection (52) is the
			// Sync call that returns camera connection data through an out array.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetCamConnectStateDelegate(this.GetCamConnectState).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(14,MsgSyncType.SyncNoWait)]
		public void GetBitrate(System.String streamKey)
		{
			// GetBitrate, GetResolution and GetFrameRate (14 to 16) pair by name with SetBitrate,
			// SetResolution and SetFramerate (42 to 44). The last setter is spelled with a
			// lower-case r, so a search for one spelling misses the other.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetBitrateDelegate(this.GetBitrate).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(15,MsgSyncType.SyncNoWait)]
		public void GetResolution(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetResolutionDelegate(this.GetResolution).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(16,MsgSyncType.SyncNoWait)]
		public void GetFrameRate(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetFrameRateDelegate(this.GetFrameRate).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(17,MsgSyncType.SyncNoWait)]
		public void GetIR(System.String streamKey)
		{
			// GetIR (17) pairs by name with SetIR (31), which sends a StrmIROption and waits for
			// the reply.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetIRDelegate(this.GetIR).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(18,MsgSyncType.SyncNoWait)]
		public void GetCameraMode(System.String streamKey)
		{
			// GetCameraMode (18) has a setter, SetCameraMode (32), that takes only the stream key
			// and no mode value.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetCameraModeDelegate(this.GetCameraMode).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(19,MsgSyncType.SyncNoWait)]
		public void GetBacklight(System.String streamKey)
		{
			// GetBacklight (19) pairs with SetBacklight (58), which sends a Boolean switch and
			// blocks for a BesErrorID.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetBacklightDelegate(this.GetBacklight).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(20,MsgSyncType.SyncNoWait)]
		public void GetAutoExposure(System.String streamKey)
		{
			// GetAutoExposure (20) pairs with SetAutoExposure (41), whose argument is a
			// StrmAEShift.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetAutoExposureDelegate(this.GetAutoExposure).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(21,MsgSyncType.SyncNoWait)]
		public void GetEnableAudioChannel(System.String streamKey)
		{
			// GetEnableAudioChannel (21) mirrors GetEnableChannel (11) for audio. Both are plain
			// stream-key queries with no setter in this class.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetEnableAudioChannelDelegate(this.GetEnableAudioChannel).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(22,MsgSyncType.SyncNoWait)]
		public void GetAudioSelect(System.String streamKey)
		{
			// GetAudioSelect (22) pairs with SetAudioSelect (35), and GetConfigAudioSelect (51)
			// returns two audio arrays synchronously.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetAudioSelectDelegate(this.GetAudioSelect).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(23,MsgSyncType.SyncNoWait)]
		public void GetAudioMute(System.String streamKey)
		{
			// GetAudioMute (23) pairs with SetAudioMute_ActiveX (59). That setter returns
			// ShowErrorInfo instead of BesErrorID.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetAudioMuteDelegate(this.GetAudioMute).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(24,MsgSyncType.SyncNoWait)]
		public void GetImageEnhance(System.String streamKey)
		{
			// GetImageEnhance (24) pairs with SetImageEnhance (60), whose shift argument is a
			// StrmIEShift, a different type from the StrmAEShift of auto exposure.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetImageEnhanceDelegate(this.GetImageEnhance).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(25,MsgSyncType.SyncNoWait)]
		public void GetStreamingConfig(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetStreamingConfigDelegate(this.GetStreamingConfig).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(26,MsgSyncType.SyncNoWait)]
		public void GetOperationUser(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetOperationUserDelegate(this.GetOperationUser).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(27,MsgSyncType.SyncNoWait)]
		public void GetTargetStatus(System.String streamKey)
		{
			// GetTargetStatus (27) is the last of the plain stream-key queries. Ids 28 and 29 that
			// follow carry extra arguments.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new GetTargetStatusDelegate(this.GetTargetStatus).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		/// <summary>
		/// Id 28 sends a date-time as text together with a Boolean flag. The stub does not parse or
		/// check the string, so any format reaches the receiver as given.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(28,MsgSyncType.SyncNoWait)]
		public void ActX_OnUTCChanged(System.String streamKey, System.String datetime, System.Boolean utc)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new ActX_OnUTCChangedDelegate(this.ActX_OnUTCChanged).Method;
			// The three values are sent in signature order: stream key, date-time text, then the
			// UTC flag.
			object[] param = { streamKey, datetime, utc };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		/// <summary>
		/// Id 29 is SyncNoWait, so the error code and message are sent without waiting and the
		/// caller gets no confirmation of delivery.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(29,MsgSyncType.SyncNoWait)]
		public void ActX_OnErrorMessage(System.String streamKey, System.Int32 error_code, System.String message)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new ActX_OnErrorMessageDelegate(this.ActX_OnErrorMessage).Method;
			// The error code is boxed as Int32 between the stream key and the message text; keep
			// this order in step with the signature.
			object[] param = { streamKey, error_code, message };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		/// <summary>
		/// From id 30 the setters use MsgSyncType.Sync, so the caller blocks until the other
		/// process replies and the result can be returned.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(30,MsgSyncType.Sync)]
		public BesErrorID SetCameraSelect(System.String streamKey, StrmVideoChannel videoCh)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetCameraSelectDelegate(this.SetCameraSelect).Method;
			// videoCh is boxed into the object array. The array alone no longer records its
			// declared type StrmVideoChannel, which is one reason the MethodInfo travels with it
			// to CreateMessageData.
			object[] param = { streamKey, videoCh };
			// The message is built before anything is sent. If CreateMessageData throws, no
			// request leaves this process and the setter returns nothing.
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			// The reply's ApiReturn is converted back to the declared return type taken from
			// MethodInfo; changing the return type here changes what DataContractUtil deserializes
			// to, so both sides must change together.
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(31,MsgSyncType.Sync)]
		public BesErrorID SetIR(System.String streamKey, StrmIROption IRopt)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetIRDelegate(this.SetIR).Method;
			object[] param = { streamKey, IRopt };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			// SMsg is called inline inside the conversion. The BesErrorID result exists only once
			// the reply arrives, and method.ReturnType here is BesErrorID, which matches the cast.
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(32,MsgSyncType.Sync)]
		public BesErrorID SetCameraMode(System.String streamKey)
		{
			// SetCameraMode takes only the stream key; the mode is not passed as an argument.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetCameraModeDelegate(this.SetCameraMode).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			// With only the stream key to send, the one-element array is the same shape as the
			// queries. The differences are the Sync attribute and the converted return value.
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(33,MsgSyncType.Sync)]
		public BesErrorID AutoZoom(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			// AutoZoom (33), AutoFocus (39) and ZoomStop (57) take no time value, unlike ZoomIn,
			// ZoomOut, NearFocus and FarFocus, which each send an Int32 after the key.
			MethodInfo method = new AutoZoomDelegate(this.AutoZoom).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(34,MsgSyncType.Sync)]
		public BesErrorID StartRec(System.String streamKey, StrmVideoChannel videoCh)
		{
			ICVApplication.AppLogger.Trace("");
			// StartRec sends a video channel, but StopRec (63) sends only the stream key. The stop
			// request does not name which channel it refers to.
			MethodInfo method = new StartRecDelegate(this.StartRec).Method;
			object[] param = { streamKey, videoCh };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(35,MsgSyncType.Sync)]
		public BesErrorID SetAudioSelect(System.String streamKey, StrmAudioChannel audioCh)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetAudioSelectDelegate(this.SetAudioSelect).Method;
			// audioCh is a StrmAudioChannel, boxed at position 1 after the stream key.
			object[] param = { streamKey, audioCh };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(36,MsgSyncType.Sync)]
		public BesErrorID ZoomOut(System.String streamKey, System.Int32 time)
		{
			// The time value is forwarded unchanged; no range check is done on this side, so zero
			// or negative values reach the receiver as given.
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new ZoomOutDelegate(this.ZoomOut).Method;
			object[] param = { streamKey, time };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(37,MsgSyncType.Sync)]
		public BesErrorID ZoomIn(System.String streamKey, System.Int32 time)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new ZoomInDelegate(this.ZoomIn).Method;
			// ZoomIn and ZoomOut have identical signatures and differ only in id (37 versus 36). A
			// swapped delegate here would compile and send the opposite zoom direction.
			object[] param = { streamKey, time };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(38,MsgSyncType.Sync)]
		public BesErrorID NearFocus(System.String streamKey, System.Int32 time)
		{
			ICVApplication.AppLogger.Trace("");
			// The focus calls are not numbered as a block. NearFocus is 38, AutoFocus 39 and
			// FarFocus 40, and NearFocus and FarFocus share the (string, int) signature.
			MethodInfo method = new NearFocusDelegate(this.NearFocus).Method;
			object[] param = { streamKey, time };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(39,MsgSyncType.Sync)]
		public BesErrorID AutoFocus(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new AutoFocusDelegate(this.AutoFocus).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(40,MsgSyncType.Sync)]
		public BesErrorID FarFocus(System.String streamKey, System.Int32 time)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new FarFocusDelegate(this.FarFocus).Method;
			object[] param = { streamKey, time };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(41,MsgSyncType.Sync)]
		public BesErrorID SetAutoExposure(System.String streamKey, StrmAEShift shift)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetAutoExposureDelegate(this.SetAutoExposure).Method;
			// The value named shift is a StrmAEShift here but a StrmIEShift in SetImageEnhance.
			// Because of this, the two setters need separate delegate types even though their
			// argument names match.
			object[] param = { streamKey, shift };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(42,MsgSyncType.Sync)]
		public BesErrorID SetBitrate(System.String streamKey, StrmBitrate bitrate)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetBitrateDelegate(this.SetBitrate).Method;
			// bitrate is a StrmBitrate value boxed after the key. Any conversion to a wire form
			// happens inside CreateMessageData.
			object[] param = { streamKey, bitrate };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(43,MsgSyncType.Sync)]
		public BesErrorID SetResolution(System.String streamKey, StrmResolution rslt)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetResolutionDelegate(this.SetResolution).Method;
			// rslt is a StrmResolution, sent at position 1 like the other single-option setters.
			object[] param = { streamKey, rslt };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(44,MsgSyncType.Sync)]
		public BesErrorID SetFramerate(System.String streamKey, StrmFramerate frate)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetFramerateDelegate(this.SetFramerate).Method;
			// frate is a StrmFramerate. The matching query is GetFrameRate (16), spelled with an
			// upper-case R.
			object[] param = { streamKey, frate };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		/// <summary>
		/// Unlike the other void calls, this one is marked Sync, so the caller waits for the reply
		/// even though nothing is returned.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(45,MsgSyncType.Sync)]
		public void SetWindowsResize(System.String streamKey, System.Int32 width, System.Int32 height)
		{
			ICVApplication.AppLogger.Trace("");
			// SetWindowsResize (45) blocks but sends no window handle. SetStreamWindowInfo (55)
			// sends a handle plus size and does not wait.
			MethodInfo method = new SetWindowsResizeDelegate(this.SetWindowsResize).Method;
			// width and height are boxed Int32 values with no range check. Zero or negative sizes
			// are forwarded as given.
			object[] param = { streamKey, width, height };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			// The response is discarded; Sync here only makes the call blocking.
			SMsg(tmsg);

		}
		/// <summary>
		/// StreamingRefresh (46) and StreamingClose (47) return to the SyncNoWait style after the
		/// blocking SetWindowsResize (45).
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(46,MsgSyncType.SyncNoWait)]
		public void StreamingRefresh(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new StreamingRefreshDelegate(this.StreamingRefresh).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(47,MsgSyncType.SyncNoWait)]
		public void StreamingClose(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new StreamingCloseDelegate(this.StreamingClose).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		/// <summary>
		/// StreamingStart (48) takes no arguments at all, so, like GetVPU and StreamingForceClose,
		/// it is not tied to any one stream key.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(48,MsgSyncType.SyncNoWait)]
		public void StreamingStart()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new StreamingStartDelegate(this.StreamingStart).Method;
			object[] param = { };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		/// <summary>
		/// Out parameters need a round trip, so this call is Sync and reads back ApiOutData as well
		/// as ApiReturn.
		/// </summary>
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(49,MsgSyncType.Sync)]
		public bool GetOperatordataContainer(System.String streamKey, out OperatordataContainerInfo datainfo)
		{
			ICVApplication.AppLogger.Trace("");
			// The out parameter must be assigned before use in C#, and a value is needed to fill
			// the parameter array; the placeholder is replaced by the reply's data.
			datainfo = new OperatordataContainerInfo();
			MethodInfo method = new GetOperatordataContainerDelegate(this.GetOperatordataContainer).Method;
			// The placeholder sits at position 1, so the array still mirrors the full signature,
			// out parameter included, when it is passed to CreateMessageData.
			object[] param = { streamKey, datainfo };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			
			// The response is kept in res because both ApiOutData and ApiReturn are read from it.
			// Calling SMsg a second time would send the request again.
			ICVAPIResponse res = SMsg(tmsg);
			// CreateResponseOutParam returns only the out parameters, in declared order, so index
			// 0 is datainfo, not the stream key.
			object[] output_param = CreateResponseOutParam(res.ApiOutData, method);
			// The cast fails if the reply does not carry an OperatordataContainerInfo in the first
			// out slot.
			datainfo = (OperatordataContainerInfo)output_param[0];

			// The Boolean return is read from ApiReturn after the out data has been copied.
			return (Boolean)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(50,MsgSyncType.Sync)]
		public bool GetConfigAudioInput(System.String streamKey, out Lorvolin.PRIVATRA.ICV.FESDK.AudioInputSource[] audioSrc)
		{
			ICVApplication.AppLogger.Trace("");
			// A zero-length array is the placeholder sent out; the caller sees the array from the
			// reply, not this one.
			audioSrc = new Lorvolin.PRIVATRA.ICV.FESDK.AudioInputSource[0];
			MethodInfo method = new GetConfigAudioInputDelegate(this.GetConfigAudioInput).Method;
			object[] param = { streamKey, audioSrc };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			
			ICVAPIResponse res = SMsg(tmsg);
			// Both arrays go through the same MethodInfo. If the out parameter list changes, the
			// index used below must change with it.
			object[] output_param = CreateResponseOutParam(res.ApiOutData, method);
			// If the reply carried no array, whatever CreateResponseOutParam produced for that
			// slot is assigned to audioSrc as is.
			audioSrc = (Lorvolin.PRIVATRA.ICV.FESDK.AudioInputSource[])output_param[0];

			// Because out writes straight into the caller's variable, a failed cast above leaves
			// the caller holding the empty placeholder array, and this Boolean is never read.
			return (Boolean)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(51,MsgSyncType.Sync)]
		public bool GetConfigAudioSelect(System.String streamKey, out Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[] audioSel, out System.Boolean[] camAudioSel)
		{
			ICVApplication.AppLogger.Trace("");
			// Both out arrays start empty so the parameter array has a value for every position in
			// the signature.
			audioSel = new Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[0];
			// camAudioSel is a Boolean array, sent empty at position 2 so the array has one entry
			// per declared parameter.
			camAudioSel = new System.Boolean[0];
			MethodInfo method = new GetConfigAudioSelectDelegate(this.GetConfigAudioSelect).Method;
			object[] param = { streamKey, audioSel, camAudioSel };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			
			ICVAPIResponse res = SMsg(tmsg);
			// Two out parameters come back in declared order: slot 0 is audioSel and slot 1 is
			// camAudioSel.
			object[] output_param = CreateResponseOutParam(res.ApiOutData, method);
			// Slot 0 must hold a SwitchValue array. GetConfigCameraConnection also uses
			// SwitchValue arrays, but for a different out parameter.
			audioSel = (Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[])output_param[0];
			// Swapping these indexes would make the casts throw, because the slot types differ.
			camAudioSel = (System.Boolean[])output_param[1];

			return (Boolean)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(52,MsgSyncType.Sync)]
		public bool GetConfigCameraConnection(System.String streamKey, out Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[] camCon)
		{
			ICVApplication.AppLogger.Trace("");
			// A zero-length placeholder, replaced by the reply's array.
			camCon = new Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[0];
			MethodInfo method = new GetConfigCameraConnectionDelegate(this.GetConfigCameraConnection).Method;
			// camCon is placed at position 1 even though it is an out parameter, keeping positions
			// aligned with the signature.
			object[] param = { streamKey, camCon };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			
			ICVAPIResponse res = SMsg(tmsg);
			object[] output_param = CreateResponseOutParam(res.ApiOutData, method);
			// Slot 0 holds the only out parameter, camCon.
			camCon = (Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[])output_param[0];

			return (Boolean)DataContractUtil.toObject(res.ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(53,MsgSyncType.Sync)]
		public bool IsStreamingPlaying()
		{
			ICVApplication.AppLogger.Trace("");
			// IsStreamingPlaying takes no stream key. Unlike StreamingPlay, it is Sync, so the
			// caller blocks until the Boolean comes back.
			MethodInfo method = new IsStreamingPlayingDelegate(this.IsStreamingPlaying).Method;
			object[] param = { };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			// Sync with no parameters; the answer comes solely from the other process's ApiReturn.
			return (Boolean)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(54,MsgSyncType.SyncNoWait)]
		public void ClearImage(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			// ClearImage (54) is fire-and-forget. The caller cannot tell from this call whether
			// the image was cleared.
			MethodInfo method = new ClearImageDelegate(this.ClearImage).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(55,MsgSyncType.SyncNoWait)]
		public void SetStreamWindowInfo(System.String streamKey, System.Int64 wndhandle, System.Int32 width, System.Int32 height)
		{
			ICVApplication.AppLogger.Trace("");
			// wndhandle is declared Int64, so a caller holding an IntPtr must convert it before
			// calling. The stub sends the number as it is given.
			MethodInfo method = new SetStreamWindowInfoDelegate(this.SetStreamWindowInfo).Method;
			// The window handle travels as Int64 so it fits a 64-bit handle; width and height
			// follow in signature order.
			object[] param = { streamKey, wndhandle, width, height };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(56,MsgSyncType.Sync)]
		public ShowErrorInfo ScreenChange()
		{
			ICVApplication.AppLogger.Trace("");
			// ScreenChange takes no arguments and blocks for a ShowErrorInfo reply, the same
			// return type as SetAudioMute_ActiveX.
			MethodInfo method = new ScreenChangeDelegate(this.ScreenChange).Method;
			object[] param = { };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			// ScreenChange returns ShowErrorInfo rather than BesErrorID, so the conversion targets
			// a different type from most setters.
			return (ShowErrorInfo)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(57,MsgSyncType.Sync)]
		public BesErrorID ZoomStop(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			// ZoomStop (57) is Sync, so a caller that issued ZoomIn or ZoomOut gets a BesErrorID
			// back for the stop as well.
			MethodInfo method = new ZoomStopDelegate(this.ZoomStop).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(58,MsgSyncType.Sync)]
		public BesErrorID SetBacklight(System.String streamKey, System.Boolean sw)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetBacklightDelegate(this.SetBacklight).Method;
			// sw is a Boolean switch boxed after the key. SetBacklight is one of the setters that
			// return BesErrorID rather than ShowErrorInfo.
			object[] param = { streamKey, sw };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(59,MsgSyncType.Sync)]
		public ShowErrorInfo SetAudioMute_ActiveX(System.String streamKey, System.Boolean mute)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetAudioMute_ActiveXDelegate(this.SetAudioMute_ActiveX).Method;
			// mute is boxed as a Boolean at position 1. The reply is converted to ShowErrorInfo
			// using method.ReturnType.
			object[] param = { streamKey, mute };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			// The mute setter returns ShowErrorInfo, unlike SetBacklight and the other setters,
			// which return BesErrorID.
			return (ShowErrorInfo)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(60,MsgSyncType.Sync)]
		public BesErrorID SetImageEnhance(System.String streamKey, StrmIEShift shift)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new SetImageEnhanceDelegate(this.SetImageEnhance).Method;
			// SetImageEnhance (60) follows the same Sync pattern as SetAutoExposure (41), but with
			// StrmIEShift as its argument type.
			object[] param = { streamKey, shift };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(61,MsgSyncType.SyncNoWait)]
		public void StreamingForceClose()
		{
			// Takes no stream key, unlike StreamingClose, so it is not tied to one stream.
			ICVApplication.AppLogger.Trace("");
			// StreamingForceClose (61) is SyncNoWait with an empty array. The caller does not
			// learn when, or whether, streams were closed.
			MethodInfo method = new StreamingForceCloseDelegate(this.StreamingForceClose).Method;
			object[] param = { };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(62,MsgSyncType.SyncNoWait)]
		public void StreamingSetPlayOSD(System.String streamKey, System.Boolean isShow)
		{
			ICVApplication.AppLogger.Trace("");
			// isShow is sent without waiting. StreamingSetPlayOSDSetting (64), which sends a full
			// StreamingOSDInfo, is Sync and returns BesErrorID.
			MethodInfo method = new StreamingSetPlayOSDDelegate(this.StreamingSetPlayOSD).Method;
			object[] param = { streamKey, isShow };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			SMsg(tmsg);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(63,MsgSyncType.Sync)]
		public BesErrorID StopRec(System.String streamKey)
		{
			ICVApplication.AppLogger.Trace("");
			// StopRec blocks for a BesErrorID, as StartRec does, so both ends of recording report
			// a result.
			MethodInfo method = new StopRecDelegate(this.StopRec).Method;
			object[] param = { streamKey };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}
		[Obfuscation(Exclude=false, Feature="-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(64,MsgSyncType.Sync)]
		public BesErrorID StreamingSetPlayOSDSetting(System.String streamKey, StreamingOSDInfo streamOSDInfo)
		{
			ICVApplication.AppLogger.Trace("");
			// streamOSDInfo is passed by reference into the array and is not copied here, so the
			// message is built from the object as it stands when CreateMessageData runs.
			MethodInfo method = new StreamingSetPlayOSDSettingDelegate(this.StreamingSetPlayOSDSetting).Method;
			object[] param = { streamKey, streamOSDInfo };
			ICVAPIMessage tmsg = CreateMessageData(param, method);
			// The OSD settings object is serialized as a whole into the message; its type must be
			// serializable by the message layer on both sides.
			return (BesErrorID)DataContractUtil.toObject(SMsg(tmsg).ApiReturn, method.ReturnType);

		}

		/// <summary>
		/// Private delegates are used only to resolve MethodInfo for each stub method; each
		/// signature must exactly match its method, including out modifiers, or the delegate
		/// creation will not compile.
		/// </summary>
		private delegate void ActX_OnErrorMessageDelegate(System.String streamKey, System.Int32 error_code, System.String message);
		/// <summary>
		/// Ordinal name order puts ActX_OnErrorMessage before ActX_OnUTCChanged, even though their
		/// ids are 29 and 28.
		/// </summary>
		private delegate void ActX_OnUTCChangedDelegate(System.String streamKey, System.String datetime, System.Boolean utc);
		/// <summary>
		/// AutoFocusDelegate and AutoZoomDelegate share the signature BesErrorID(string) with
		/// SetCameraModeDelegate, StopRecDelegate and ZoomStopDelegate. The compiler cannot catch
		/// one of these used in place of another.
		/// </summary>
		private delegate BesErrorID AutoFocusDelegate(System.String streamKey);
		private delegate BesErrorID AutoZoomDelegate(System.String streamKey);
		private delegate void ClearImageDelegate(System.String streamKey);
		private delegate BesErrorID FarFocusDelegate(System.String streamKey, System.Int32 time);
		/// <summary>
		/// GetAudioMuteDelegate through GetCameraSelectDelegate all have the signature
		/// void(string), so only the names keep each stub bound to its own MethodInfo.
		/// </summary>
		private delegate void GetAudioMuteDelegate(System.String streamKey);
		private delegate void GetAudioSelectDelegate(System.String streamKey);
		private delegate void GetAutoExposureDelegate(System.String streamKey);
		private delegate void GetBacklightDelegate(System.String streamKey);
		private delegate void GetBitrateDelegate(System.String streamKey);
		private delegate void GetCamConnectStateDelegate(System.String streamKey);
		private delegate void GetCameraModeDelegate(System.String streamKey);
		private delegate void GetCameraRecordingChannelDelegate(System.String streamKey);
		private delegate void GetCameraSelectDelegate(System.String streamKey);
		/// <summary>
		/// The out modifiers must be repeated here so the delegate binds to the method with out
		/// parameters.
		/// </summary>
		private delegate bool GetConfigAudioInputDelegate(System.String streamKey, out Lorvolin.PRIVATRA.ICV.FESDK.AudioInputSource[] audioSrc);
		private delegate bool GetConfigAudioSelectDelegate(System.String streamKey, out Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[] audioSel, out System.Boolean[] camAudioSel);
		/// <summary>
		/// GetConfigCameraConnectionDelegate has one out SwitchValue array.
		/// GetConfigAudioSelectDelegate has a SwitchValue array and a Boolean array, so the two
		/// cannot be confused.
		/// </summary>
		private delegate bool GetConfigCameraConnectionDelegate(System.String streamKey, out Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue[] camCon);
		private delegate void GetEnableAudioChannelDelegate(System.String streamKey);
		private delegate void GetEnableChannelDelegate(System.String streamKey);
		private delegate void GetFrameRateDelegate(System.String streamKey);
		private delegate void GetGPIConfigDelegate(System.String streamKey);
		private delegate void GetGPIDelegate(System.String streamKey);
		private delegate void GetGPSConfigDelegate(System.String streamKey);
		private delegate void GetIRDelegate(System.String streamKey);
		private delegate void GetImageEnhanceDelegate(System.String streamKey);
		private delegate void GetOfficerInfoDelegate(System.String streamKey);
		private delegate void GetOperationUserDelegate(System.String streamKey);
		/// <summary>
		/// The out modifier on datainfo must match the method's signature, or the delegate will not
		/// bind to GetOperatordataContainer.
		/// </summary>
		private delegate bool GetOperatordataContainerDelegate(System.String streamKey, out OperatordataContainerInfo datainfo);
		private delegate void GetRadarGunConfigDelegate(System.String streamKey);
		private delegate void GetRadarGunDelegate(System.String streamKey);
		private delegate void GetResolutionDelegate(System.String streamKey);
		private delegate void GetSpeedUnitDelegate(System.String streamKey);
		private delegate void GetStreamingConfigDelegate(System.String streamKey);
		private delegate void GetTargetLocaleDelegate(System.String streamKey);
		private delegate void GetTargetStatusDelegate(System.String streamKey);
		/// <summary>
		/// GetVPUDelegate, StreamingStartDelegate and StreamingForceCloseDelegate are all void with
		/// no parameters and could be swapped without a compile error.
		/// </summary>
		private delegate void GetVPUDelegate();
		/// <summary>
		/// IsStreamingPlayingDelegate is the only delegate here that returns bool with no
		/// parameters.
		/// </summary>
		private delegate bool IsStreamingPlayingDelegate();
		private delegate BesErrorID NearFocusDelegate(System.String streamKey, System.Int32 time);
		/// <summary>
		/// ScreenChangeDelegate and SetAudioMute_ActiveXDelegate are the two delegates returning
		/// ShowErrorInfo.
		/// </summary>
		private delegate ShowErrorInfo ScreenChangeDelegate();
		private delegate ShowErrorInfo SetAudioMute_ActiveXDelegate(System.String streamKey, System.Boolean mute);
		private delegate BesErrorID SetAudioSelectDelegate(System.String streamKey, StrmAudioChannel audioCh);
		private delegate BesErrorID SetAutoExposureDelegate(System.String streamKey, StrmAEShift shift);
		private delegate BesErrorID SetBacklightDelegate(System.String streamKey, System.Boolean sw);
		private delegate BesErrorID SetBitrateDelegate(System.String streamKey, StrmBitrate bitrate);
		private delegate BesErrorID SetCameraModeDelegate(System.String streamKey);
		/// <summary>
		/// SetCameraSelectDelegate and StartRecDelegate have the same signature. Using one for the
		/// other would send id 34 where 30 was meant, or the reverse.
		/// </summary>
		private delegate BesErrorID SetCameraSelectDelegate(System.String streamKey, StrmVideoChannel videoCh);
		private delegate BesErrorID SetFramerateDelegate(System.String streamKey, StrmFramerate frate);
		private delegate BesErrorID SetIRDelegate(System.String streamKey, StrmIROption IRopt);
		private delegate BesErrorID SetImageEnhanceDelegate(System.String streamKey, StrmIEShift shift);
		private delegate BesErrorID SetResolutionDelegate(System.String streamKey, StrmResolution rslt);
		/// <summary>
		/// The Int64 handle parameter here must stay Int64 to match SetStreamWindowInfo. Changing
		/// either side alone stops the delegate from binding.
		/// </summary>
		private delegate void SetStreamWindowInfoDelegate(System.String streamKey, System.Int64 wndhandle, System.Int32 width, System.Int32 height);
		private delegate void SetWindowsResizeDelegate(System.String streamKey, System.Int32 width, System.Int32 height);
		private delegate BesErrorID StartRecDelegate(System.String streamKey, StrmVideoChannel videoCh);
		private delegate BesErrorID StopRecDelegate(System.String streamKey);
		private delegate void StreamingCloseDelegate(System.String streamKey);
		private delegate void StreamingForceCloseDelegate();
		/// <summary>
		/// StreamingPlayDelegate is the only delegate taking two Int32 values and no stream key.
		/// </summary>
		private delegate void StreamingPlayDelegate(System.Int32 sysID, System.Int32 machineID);
		private delegate void StreamingRefreshDelegate(System.String streamKey);
		private delegate void StreamingSetPlayOSDDelegate(System.String streamKey, System.Boolean isShow);
		/// <summary>
		/// StreamingOSDInfo appears in this delegate alone, so this binding cannot be confused with
		/// another.
		/// </summary>
		private delegate BesErrorID StreamingSetPlayOSDSettingDelegate(System.String streamKey, StreamingOSDInfo streamOSDInfo);
		private delegate void StreamingStartDelegate();
		/// <summary>
		/// ZoomInDelegate and ZoomOutDelegate share BesErrorID(string, int) with NearFocusDelegate
		/// and FarFocusDelegate. All four rely on their names alone to stay paired with the right
		/// method.
		/// </summary>
		private delegate BesErrorID ZoomInDelegate(System.String streamKey, System.Int32 time);
		private delegate BesErrorID ZoomOutDelegate(System.String streamKey, System.Int32 time);
		/// <summary>
		/// ZoomStopDelegate ends the sorted list. A new stub method needs its own delegate added
		/// here with the exact same signature.
		/// </summary>
		private delegate BesErrorID ZoomStopDelegate(System.String streamKey);


	}
}
