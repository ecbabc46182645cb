/*
 * Provides stub calls, each marked MsgSyncType.Sync, that read and write device configuration
 * records: audio allocation, time, camera, record, radar gun and GPS settings, each in a plain and
 * a Ver25 form. Every method takes the same path: it gets its own MethodInfo through a matching
 * delegate, packs its arguments into an object array, builds a message with
 * base.CreateMessageData, passes it to base.SMsg, and converts the response's ApiReturn to a
 * ResultCode with DataContractUtil.toObject. Read methods also decode ApiOutData through
 * base.CreateResponseOutParam and cast its first element into the out parameter. No fields are
 * declared here, so each call stands alone. The ICVAPI numbers run from 139 to 161, odd for reads
 * and even for writes.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.Util;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using System.Reflection;
#pragma warning disable 108

    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {
        /// <summary>
        /// Number 139 identifies this read. Each record's read and write use consecutive numbers
        /// with the read first, so 139 reads and 140 writes the audio allocation record.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(139, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetAudioAllocationInfo(out AudioAllocationInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            // C# forbids reading an out parameter before it is assigned, and the next steps put
            // info into prms. The null only fills that slot until the response supplies the real
            // value.
            info = null;
            // Building a delegate on this same method and taking its Method gives the MethodInfo
            // for exactly this overload. CreateMessageData and CreateResponseOutParam both receive
            // it, so the request and the decoded reply are described by this method's own
            // metadata.
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetAudioAllocationInfoDelegate(this.VpuControl_ConfigIF_GetAudioAllocationInfo).Method;
            // The array holds one slot per parameter in declaration order. Here that is the single
            // out parameter, which is still null.
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            // The message is handed to base.SMsg. ApiOutData and ApiReturn are read from the
            // response it returns, and if it throws, info stays null.
            ICVAPIResponse response = base.SMsg(aPIMsg);
            // The raw out data is turned into an object array guided by the method's parameters.
            // Element 0 corresponds to info.
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            // The cast throws InvalidCastException if element 0 is another type and
            // IndexOutOfRangeException if the array is empty. A null element simply leaves info
            // null.
            info = (AudioAllocationInfo) aPIOutParams[0];
            // ApiReturn is converted to the return type taken from the MethodInfo, so the result
            // code comes from the response and not from anything computed locally.
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// This is the write counterpart of 139. The caller's record is sent as the only parameter,
        /// and the response is used only for ApiReturn because a write has no out data to decode.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(140, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetAudioAllocationInfo(AudioAllocationInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetAudioAllocationInfoDelegate(this.VpuControl_ConfigIF_SetAudioAllocationInfo).Method;
            // info is packed exactly as passed. A null argument becomes a null element, with no
            // check in this method.
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            // The response object is not kept. Only its ApiReturn reaches the caller, as the
            // ResultCode.
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }


        /// <summary>
        /// This follows the same read path as 139, but for the Ver25 record type under number 141.
        /// The plain and Ver25 types travel as separate messages and are not converted into one
        /// another here.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(141, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetAudioAllocationInfoVer25(out AudioAllocationInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetAudioAllocationInfoVer25Delegate(this.VpuControl_ConfigIF_GetAudioAllocationInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            // Element 0 must hold an AudioAllocationInfoVer25. A plain AudioAllocationInfo there
            // would fail the cast.
            info = (AudioAllocationInfoVer25) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Writes the Ver25 audio allocation record under number 142, mirroring 140 for the newer
        /// type.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(142, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetAudioAllocationInfoVer25(AudioAllocationInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            // The delegate type has to match this method's exact signature for the line to
            // compile, so every method here names its own delegate type.
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetAudioAllocationInfoVer25Delegate(this.VpuControl_ConfigIF_SetAudioAllocationInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Reads the time settings under number 143, following the read path of 139 with TimeInfo
        /// as the out type.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(143, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetTimeInfo(out TimeInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetTimeInfoDelegate(this.VpuControl_ConfigIF_GetTimeInfo).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            // The result relies on CreateResponseOutParam placing a TimeInfo in slot 0.
            info = (TimeInfo) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Writes TimeInfo under number 144, the write half of the 143 pair.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(144, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetTimeInfo(TimeInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetTimeInfoDelegate(this.VpuControl_ConfigIF_SetTimeInfo).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }


        /// <summary>
        /// Ver25 time read under number 145, using the same message, response and cast steps as the
        /// plain read.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(145, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetTimeInfoVer25(out TimeInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetTimeInfoVer25Delegate(this.VpuControl_ConfigIF_GetTimeInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            // The out type here is TimeInfoVer25, so the reply must carry the Ver25 form rather
            // than TimeInfo.
            info = (TimeInfoVer25) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Ver25 time write under number 146. Only the ResultCode comes back; the record is not
        /// read back.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(146, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetTimeInfoVer25(TimeInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetTimeInfoVer25Delegate(this.VpuControl_ConfigIF_SetTimeInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Camera settings read under number 147, with CameraInfo as the single out parameter.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(147, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetCameraInfo(out CameraInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetCameraInfoDelegate(this.VpuControl_ConfigIF_GetCameraInfo).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            // As in the other reads, info receives whatever slot 0 holds after decoding, which may
            // be null.
            info = (CameraInfo) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Camera settings write under number 148, which sends the caller's CameraInfo unchanged.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(148, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetCameraInfo(CameraInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetCameraInfoDelegate(this.VpuControl_ConfigIF_SetCameraInfo).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }


        /// <summary>
        /// Ver25 camera read under number 149.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(149, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetCameraInfoVer25(out CameraInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetCameraInfoVer25Delegate(this.VpuControl_ConfigIF_GetCameraInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            // A CameraInfo in slot 0 would fail this cast because the declared type is
            // CameraInfoVer25.
            info = (CameraInfoVer25) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Ver25 camera write under number 150, paired with read 149.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(150, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetCameraInfoVer25(CameraInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetCameraInfoVer25Delegate(this.VpuControl_ConfigIF_SetCameraInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Recording settings read under number 151, with RecordInfo as the out type.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(151, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetRecordInfo(out RecordInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetRecordInfoDelegate(this.VpuControl_ConfigIF_GetRecordInfo).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            // The response is kept in a local here because both ApiOutData and ApiReturn are
            // needed, unlike the write methods, which read only ApiReturn.
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            info = (RecordInfo) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Recording settings write under number 152.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(152, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetRecordInfo(RecordInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetRecordInfoDelegate(this.VpuControl_ConfigIF_SetRecordInfo).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }


        /// <summary>
        /// Ver25 recording read under number 153.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(153, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetRecordInfoVer25(out RecordInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetRecordInfoVer25Delegate(this.VpuControl_ConfigIF_GetRecordInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            // The cast type must stay in step with the out parameter's declared type, or the
            // assignment does not compile.
            info = (RecordInfoVer25) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Ver25 recording write under number 154, the write half of the 153 pair.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(154, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetRecordInfoVer25(RecordInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetRecordInfoVer25Delegate(this.VpuControl_ConfigIF_SetRecordInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }
        /// <summary>
        /// Radar gun settings read under number 155, following the same read path as 139.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(155, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetRadarGunInfo(out RadarGunInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetRadarGunInfoDelegate(this.VpuControl_ConfigIF_GetRadarGunInfo).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            // A mismatched element type in slot 0 throws here, after the response has already been
            // received.
            info = (RadarGunInfo) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Radar gun settings write under number 156.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(156, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetRadarGunInfo(RadarGunInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetRadarGunInfoDelegate(this.VpuControl_ConfigIF_SetRadarGunInfo).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }


        /// <summary>
        /// Ver25 radar gun read under number 157.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(157, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetRadarGunInfoVer25(out RadarGunInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetRadarGunInfoVer25Delegate(this.VpuControl_ConfigIF_GetRadarGunInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            info = (RadarGunInfoVer25) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Ver25 radar gun write under number 158, paired with read 157.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(158, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetRadarGunInfoVer25(RadarGunInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetRadarGunInfoVer25Delegate(this.VpuControl_ConfigIF_SetRadarGunInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// GPS settings read under number 159, with GPSInfo as the out type.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(159, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetGPSInfo(out GPSInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetGPSInfoDelegate(this.VpuControl_ConfigIF_GetGPSInfo).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            // Slot 0 is the only out value, since GPSInfo is the method's single parameter.
            info = (GPSInfo) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// GPS settings write under number 160, which returns only the ResultCode taken from
        /// ApiReturn.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(160, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_SetGPSInfo(GPSInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo aPIMethod = new VpuControl_ConfigIF_SetGPSInfoDelegate(this.VpuControl_ConfigIF_SetGPSInfo).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            return (ResultCode) DataContractUtil.toObject(base.SMsg(aPIMsg).ApiReturn, aPIMethod.ReturnType);
        }

        /// <summary>
        /// Ver25 GPS read under number 161, the highest number used in this part of the class.
        /// </summary>
        [Obfuscation(Exclude=false, Feature="-rename")]
		[ICVAPI(161, MsgSyncType.Sync)]
        public ResultCode VpuControl_ConfigIF_GetGPSInfoVer25(out GPSInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo aPIMethod = new VpuControl_ConfigIF_GetGPSInfoVer25Delegate(this.VpuControl_ConfigIF_GetGPSInfoVer25).Method;
            object[] prms = new object[] { info };
            ICVAPIMessage aPIMsg = base.CreateMessageData(prms, aPIMethod);
            ICVAPIResponse response = base.SMsg(aPIMsg);
            object[] aPIOutParams = base.CreateResponseOutParam(response.ApiOutData, aPIMethod);
            // As in every read here, the out value is assigned before the result code is
            // converted, so info is already set if the ResultCode conversion throws.
            info = (GPSInfoVer25) aPIOutParams[0];
            return (ResultCode) DataContractUtil.toObject(response.ApiReturn, aPIMethod.ReturnType);
        }
	}
#pragma warning restore 108
}
