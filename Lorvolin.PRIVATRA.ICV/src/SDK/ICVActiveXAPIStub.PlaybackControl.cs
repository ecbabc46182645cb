/*
 * Forwards the ActiveX interface's playback, snapshot, upload, streaming-port, on-screen-display
 * and audio calls as synchronous messages through the ICVAPISender base. Every method runs the
 * same steps in order: it writes a trace entry, gets its own MethodInfo through a delegate of
 * matching signature, packs its parameters into an object array in declaration order, and passes
 * both to CreateMessageData. The message goes to SMsg. DataContractUtil.toObject converts the
 * reply's ApiReturn to the method's declared return type, and the method casts it back before
 * returning. None of these methods reads or writes a field, so the only state involved lives in
 * the base class.
 */
using System;
using System.ServiceModel;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Stub class(ActiveX I/F API)
    /// </summary>
    public partial class ICVActiveXAPIStub : ICVAPISender, IICVActiveXAPI
    {
        // Write your API below
        //#####################################################################

		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(33, MsgSyncType.SYNC)]
        public bool FastBackward(string actXKey, int instanceId, int mode, string jumptime){ 
// The empty message records only that FastBackward was entered; none of the four arguments is
// written to the log, so the trace cannot show what was sent.
ICVApplication.AppLogger.Trace("");
            // Constructing the delegate does not call FastBackward, so there is no recursion here.
            // The delegate only binds the method so that .Method returns its MethodInfo, including
            // the API number 33 and SYNC attributes. FastBackwardDelegate must match this
            // signature exactly or the line will not compile.
            MethodInfo methodInfo = new FastBackwardDelegate(FastBackward).Method;
            // The elements follow the parameter order of methodInfo: actXKey, instanceId, mode,
            // jumptime. Swapping mode and instanceId would still compile, because both are int and
            // the array is object[], but each value would be sent in the other's position.
            object[] args = new object[] { actXKey, instanceId, mode, jumptime };
            var apiMsg = CreateMessageData(args, methodInfo);
            // methodInfo.ReturnType is System.Boolean, so the converted value is unboxed here. If
            // toObject returns null, the unboxing throws NullReferenceException instead of
            // yielding false. If it returns a boxed value of any other type, the cast throws
            // InvalidCastException.
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		/// <summary>
		/// FastForward matches FastBackward parameter for parameter. Only the delegate type and the
		/// API number differ: 34 here against 33. Across this file the numbers run from 33 to 65
		/// with no gaps or repeats.
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(34, MsgSyncType.SYNC)]
        public bool FastForward(string actXKey, int instanceId, int mode, string jumptime){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new FastForwardDelegate(FastForward).Method;
            object[] args = new object[] { actXKey, instanceId, mode, jumptime };
            // The message is built from FastForward's own MethodInfo, not FastBackward's, even
            // though the argument arrays have the same shape.
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		/// <summary>
		/// Jump takes a single time string and no mode, so its argument array has three elements
		/// instead of four.
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(35, MsgSyncType.SYNC)]
        public bool Jump(string actXKey, int instanceId, string utc_time){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new JumpDelegate(Jump).Method;
            // utc_time goes into the message exactly as given. Nothing here parses, trims or
            // checks it, so an empty or badly formatted time still produces a message.
            object[] args = new object[] { actXKey, instanceId, utc_time };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		/// <summary>
		/// NextFrame, Pause, Play, PrevFrame, Stop and IsActive all use the two-argument form
		/// (actXKey, instanceId), so their argument arrays have the same shape. Only the MethodInfo
		/// distinguishes one request from another.
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(36, MsgSyncType.SYNC)]
        public bool NextFrame(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            // The delegate must name NextFrame itself. Copying a neighbouring line without
            // changing both the delegate type and the method group would send another API's
            // identity with these arguments.
            MethodInfo methodInfo = new NextFrameDelegate(NextFrame).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(37, MsgSyncType.SYNC)]
        public bool Pause(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new PauseDelegate(Pause).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(38, MsgSyncType.SYNC)]
        public bool Play(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new PlayDelegate(Play).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		/// <summary>
		/// PlayByTime has the same parameter shape as Jump but uses number 39 and its own delegate,
		/// so the two calls stay distinct.
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(39, MsgSyncType.SYNC)]
        public bool PlayByTime(string actXKey, int instanceId, string utc_time){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new PlayByTimeDelegate(PlayByTime).Method;
            object[] args = new object[] { actXKey, instanceId, utc_time };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(40, MsgSyncType.SYNC)]
        public bool PrevFrame(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new PrevFrameDelegate(PrevFrame).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		/// <summary>
		/// SlowPlay takes direction before mode, and that order must be kept in the array below
		/// because both are int.
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(41, MsgSyncType.SYNC)]
        public bool SlowPlay(string actXKey, int instanceId, int direction, int mode){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new SlowPlayDelegate(SlowPlay).Method;
            // The array follows SlowPlay's declaration exactly. Passing mode ahead of direction
            // would compile but send the values reversed.
            object[] args = new object[] { actXKey, instanceId, direction, mode };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		/// <summary>
		/// SnapShot sends file_name and format untouched. Nothing here checks that the file name is
		/// non-empty or that format is in any particular range.
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(42, MsgSyncType.SYNC)]
        public bool SnapShot(string actXKey, int instanceId, string file_name, int format){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new SnapShotDelegate(SnapShot).Method;
            object[] args = new object[] { actXKey, instanceId, file_name, format };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(43, MsgSyncType.SYNC)]
        public bool Stop(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new StopDelegate(Stop).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		/// <summary>
		/// GetPlayList is the first method in this file whose result is a string rather than a
		/// bool.
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(44, MsgSyncType.SYNC)]
        public string GetPlayList(string actXKey, int instanceId, int file_no){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new GetPlayListDelegate(GetPlayList).Method;
            object[] args = new object[] { actXKey, instanceId, file_no };
            var apiMsg = CreateMessageData(args, methodInfo);
            // The cast to String passes null through unchanged, so unlike the bool methods this
            // call can return null to the caller instead of throwing. A non-string result still
            // throws InvalidCastException.
            return (String)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		/// <summary>
		/// play_start and play_end are both strings, so reversing them in the array would compile
		/// silently. Their order in args must follow the declaration.
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(45, MsgSyncType.SYNC)]
        public bool SetPlayTimeRange(string actXKey, int instanceId, string play_start, string play_end){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new SetPlayTimeRangeDelegate(SetPlayTimeRange).Method;
            object[] args = new object[] { actXKey, instanceId, play_start, play_end };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(46, MsgSyncType.SYNC)]
        public string GetPlayTimeRange(string actXKey, int instanceId, int time_flg){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new GetPlayTimeRangeDelegate(GetPlayTimeRange).Method;
            object[] args = new object[] { actXKey, instanceId, time_flg };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (String)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(47, MsgSyncType.SYNC)]
        public bool PlaySyncJump(string actXKey, int instanceId, string jumptime){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new PlaySyncJumpDelegate(PlaySyncJump).Method;
            object[] args = new object[] { actXKey, instanceId, jumptime };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(48, MsgSyncType.SYNC)]
        public bool IsActive(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new IsActiveDelegate(IsActive).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		/// <summary>
		/// PlayFlags returns int, so the converted value must be a boxed Int32. A null result
		/// throws NullReferenceException on unboxing, and a boxed long or short throws
		/// InvalidCastException.
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(49, MsgSyncType.SYNC)]
        public int PlayFlags(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new PlayFlagsDelegate(PlayFlags).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (int)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		/// <summary>
		/// PlayTime, GetStartTime, GetEndTime and GetSnapshotTime all take (actXKey, instanceId)
		/// and return string, so each may return null.
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(50, MsgSyncType.SYNC)]
        public string PlayTime(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new PlayTimeDelegate(PlayTime).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (String)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(51, MsgSyncType.SYNC)]
        public string GetStartTime(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new GetStartTimeDelegate(GetStartTime).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (String)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(52, MsgSyncType.SYNC)]
        public string GetEndTime(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new GetEndTimeDelegate(GetEndTime).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (String)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(53, MsgSyncType.SYNC)]
        public string GetSnapshotTime(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new GetSnapshotTimeDelegate(GetSnapshotTime).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (String)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(54, MsgSyncType.SYNC)]
        public int GetSnapShotFrameNumber(string actXKey, int instanceId){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new GetSnapShotFrameNumberDelegate(GetSnapShotFrameNumber).Method;
            object[] args = new object[] { actXKey, instanceId };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (int)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(55, MsgSyncType.SYNC)]
        public bool UpStart(string actXKey, int id, string requestUri, string filepath, int options){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new UpStartDelegate(UpStart).Method;
            // requestUri and filepath are both strings, and options follows them as an int. All
            // five values are passed as given, with no checks on the path or URI.
            object[] args = new object[] { actXKey, id, requestUri, filepath, options };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(56, MsgSyncType.SYNC)]
        public bool UpStop(string actXKey, int id, int mode){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new UpStopDelegate(UpStop).Method;
            object[] args = new object[] { actXKey, id, mode };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(57, MsgSyncType.SYNC)]
        public int UpGetStatus(string actXKey, int id){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new UpGetStatusDelegate(UpGetStatus).Method;
            object[] args = new object[] { actXKey, id };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (int)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(58, MsgSyncType.SYNC)]
        public string GetXMLElement(string actXKey, string url, string tag){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new GetXMLElementDelegate(GetXMLElement).Method;
            object[] args = new object[] { actXKey, url, tag };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (String)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(59, MsgSyncType.SYNC)]
        public string GetMetaList(string actXKey, int idNo){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new GetMetaListDelegate(GetMetaList).Method;
            object[] args = new object[] { actXKey, idNo };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (String)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(60, MsgSyncType.SYNC)]
        public bool StreamingPortClose(string actXKey, int instance_id){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new StreamingPortCloseDelegate(StreamingPortClose).Method;
            object[] args = new object[] { actXKey, instance_id };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(61, MsgSyncType.SYNC)]
        public bool StreamingPortOpen(string actXKey, int instance_id, int port_no){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new StreamingPortOpenDelegate(StreamingPortOpen).Method;
            object[] args = new object[] { actXKey, instance_id, port_no };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(62, MsgSyncType.SYNC)]
        public bool SetOsdInfo(string actXKey, string loginInfo, string streamSettings, string triggerSettings, string speedTriggerSettings, string timeSettings, string deviceInformation){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new SetOsdInfoDelegate(SetOsdInfo).Method;
            object[] args = new object[] { actXKey, loginInfo, streamSettings, triggerSettings, speedTriggerSettings, timeSettings, deviceInformation };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(63, MsgSyncType.SYNC)]
        public bool OpenRTP2(string actXKey, int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new OpenRTP2Delegate(OpenRTP2).Method;
            // The array has seven elements, actXKey plus six ports, to match the seven parameters
            // in methodInfo.
            object[] args = new object[] { actXKey, audio_port1, audio_port2, audio_port3, audio_port4, video_port1, video_port2 };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(64, MsgSyncType.SYNC)]
        public bool Close(string actXKey){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new CloseDelegate(Close).Method;
            object[] args = new object[] { actXKey };
            var apiMsg = CreateMessageData(args, methodInfo);
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(65, MsgSyncType.SYNC)]
        public bool SelectAudio(string actXKey, int channel, int mode){ 
ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new SelectAudioDelegate(SelectAudio).Method;
            object[] args = new object[] { actXKey, channel, mode };
            var apiMsg = CreateMessageData(args, methodInfo);
            // This is the last API in the numbered range, at 65. A method added after it follows
            // the same steps with its own delegate, number and argument order.
            return (Boolean)DataContractUtil.toObject(SMsg(apiMsg).ApiReturn, methodInfo.ReturnType);
        }
		//#####################################################################
    }
}
