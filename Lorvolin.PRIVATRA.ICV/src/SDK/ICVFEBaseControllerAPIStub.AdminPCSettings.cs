/*
 * Wraps a block of synchronous configuration and radar-gun calls so that each public method turns
 * its own invocation into an ICVAPIMessage and returns the ResultCode carried in the reply. Every
 * method follows one path: get its own MethodInfo through a matching delegate, pack its parameters
 * in declaration order into an object array, and build the message with CreateMessageData. It then
 * passes the message to SMsg and, if it has out parameters, unpacks them with
 * CreateResponseOutParam before decoding ApiReturn against Method.ReturnType. Get and Set methods
 * come in adjacent pairs over one data type, each method with its own ICVAPI number from 117 to
 * 138, and none of them reads or writes fields of this class.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.Util;
    using Lorvolin.PRIVATRA.ICV.SDK;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using System.Reflection;

    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {
        /// <summary>
        /// オフィサー情報を設定する
        /// </summary>
        [ICVAPI(117, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetOfficerInfo(FEBase.OfficerInfo info)
        {
            // The trace entry is written before any message is built, so it appears even when
            // building or sending the message throws.
            ICVApplication.AppLogger.Trace("");
            // Creating a delegate from the method group yields this very method's MethodInfo, so
            // the parameter list and return type used to build and decode the message always match
            // the real signature; the delegate type must share that signature or the line does not
            // compile.
            MethodInfo Method = new VpuControl_ConfigIF_SetOfficerInfoDelegate
                (VpuControl_ConfigIF_SetOfficerInfo).Method;
            // The array is filled in the same order as the parameters, because Method, whose
            // parameter list follows declaration order, goes into CreateMessageData alongside it.
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            // The response is read on the very next line, so SMsg is used as a blocking request
            // and reply, matching MsgSyncType.SYNC on the attribute.
            ICVAPIResponse res = SMsg(Param);

            // ApiReturn is decoded with Method.ReturnType, which is ResultCode, and then cast; a
            // Set method has no out parameters, so nothing else is taken from the response.
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }


        /// <summary>
        /// ネットワーク情報を取得する
        /// </summary>
        [ICVAPI(118, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetNetworkInfo(bool dhcp, out NetworkInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            // C# forbids reading an out parameter before it is assigned, so info is set to null
            // only to let it be copied into Args; the value sent for it is this placeholder, never
            // caller data.
            info = null;
            MethodInfo Method = new VpuControl_ConfigIF_GetNetworkInfoDelegate
                (VpuControl_ConfigIF_GetNetworkInfo).Method;
            // dhcp is the only real input; info is the null placeholder so that Args still holds
            // one entry per parameter, two in all.
            object[] Args = { dhcp, info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            // ApiOutData is unpacked using Method, so the result follows this method's own out
            // parameters.
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // Index 0 is info although info is the second parameter, so the array read here counts
            // out parameters only and dhcp has no slot in it.
            info = (NetworkInfo)OutParam[0];

            // info has already been assigned whatever code comes back, so callers must check the
            // returned ResultCode before relying on info.
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// ネットワーク情報を設定する
        /// </summary>
        [ICVAPI(119, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetNetworkInfo(NetworkInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo Method = new VpuControl_ConfigIF_SetNetworkInfoDelegate
                (VpuControl_ConfigIF_SetNetworkInfo).Method;
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// 分類タグ設定情報を取得する
        /// </summary>
        [ICVAPI(120, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetClassifyTagList(out ClassifyTagList tagList, out DefaultClassifyTag defTag)
        {
            ICVApplication.AppLogger.Trace("");
            // Both out parameters start as null for the same reason as in the other getters: they
            // must be assigned before being copied into Args.
            tagList = null;
            defTag = null;
            MethodInfo Method =
                new VpuControl_ConfigIF_GetClassifyTagListDelegate(VpuControl_ConfigIF_GetClassifyTagList).Method;
            // There are no inputs at all; the array holds only the two placeholders, tagList first
            // and defTag second, in signature order.
            object[] Args = { tagList, defTag };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // Indexes 0 and 1 follow the order of the out parameters in the signature; reordering
            // them in the declaration means swapping these indexes too, or the casts fail on
            // non-null values of the other type.
            tagList = (ClassifyTagList)OutParam[0];
            defTag = (DefaultClassifyTag)OutParam[1];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// 分類タグ初期値を取得する
        /// </summary>
        [ICVAPI(121, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetDefaultClassifyTag(out DefaultClassifyTag defTag)
        {
            ICVApplication.AppLogger.Trace("");
            defTag = null;
            MethodInfo Method = new VpuControl_ConfigIF_GetDefaultClassifyTagDelegate
                (VpuControl_ConfigIF_GetDefaultClassifyTag).Method;
            object[] Args = { defTag };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // The same DefaultClassifyTag type is the second out value of GetClassifyTagList, but
            // here it is the only out parameter and so sits at index 0.
            defTag = (DefaultClassifyTag)OutParam[0];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// CFNルールテーブルファイルを取得する
        /// </summary>
        [ICVAPI(122, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetCFNRuleFile(out CFNRule rule)
        {
            ICVApplication.AppLogger.Trace("");
            rule = null;
            MethodInfo Method = new VpuControl_ConfigIF_GetCFNRuleFileDelegate
                (VpuControl_ConfigIF_GetCFNRuleFile).Method;
            object[] Args = { rule };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // A reference-type cast passes a null element through unchanged, so rule can come back
            // null without an exception, while an object of another type raises
            // InvalidCastException.
            rule = (CFNRule)OutParam[0];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// レーダガンの設定を取得する
        /// </summary>
        [ICVAPI(123, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_LiveOpeIF_GetRadarGunSpeed(out int target, out int own)
        {
            ICVApplication.AppLogger.Trace("");
            // int out parameters take 0 rather than null as placeholders, and these zeros are what
            // Args carries for target and own.
            target = 0;
            own = 0;
            MethodInfo Method = new VpuControl_LiveOpeIF_GetRadarGunSpeedDelegate
                (VpuControl_LiveOpeIF_GetRadarGunSpeed).Method;
            object[] Args = { target, own };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // These are unboxing casts: a null element throws NullReferenceException, and a boxed
            // value of another numeric type, such as a long, raises InvalidCastException instead
            // of being converted.
            target = (int)OutParam[0];
            own = (int)OutParam[1];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// レーダガンの設定を設定する
        /// </summary>
        [ICVAPI(124, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_LiveOpeIF_SetRadarGunSpeed(int target, int own)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo Method = new VpuControl_LiveOpeIF_SetRadarGunSpeedDelegate
                (VpuControl_LiveOpeIF_SetRadarGunSpeed).Method;
            // The two ints are boxed in the same order the getter returns them, so a pair read by
            // GetRadarGunSpeed, say 60 and 40, can be passed straight back as target 60 and own
            // 40.
            object[] Args = { target, own };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// 管理情報を取得する
        /// </summary>
        [ICVAPI(125, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetAdminInfo(out AdminInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo Method = new VpuControl_ConfigIF_GetAdminInfoDelegate
                (VpuControl_ConfigIF_GetAdminInfo).Method;
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // AdminInfo is a different type from AdminSetInfo used further down, and each pair has
            // its own ICVAPI numbers, so the two cannot be swapped for one another.
            info = (AdminInfo)OutParam[0];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// 管理情報を設定する
        /// </summary>
        [ICVAPI(126, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetAdminInfo(AdminInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo Method = new VpuControl_ConfigIF_SetAdminInfoDelegate
                (VpuControl_ConfigIF_SetAdminInfo).Method;
            // info is not checked here; a null argument reaches CreateMessageData as a null
            // element of Args.
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// パトカー情報を取得する
        /// </summary>
        [ICVAPI(127, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetPCSetInfo(out PCSetInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo Method = new VpuControl_ConfigIF_GetPCSetInfoDelegate
                (VpuControl_ConfigIF_GetPCSetInfo).Method;
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // The cast target PCSetInfo must match the out type in the signature, since Method and
            // this cast both come from the same declaration.
            info = (PCSetInfo)OutParam[0];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// パトカー情報を設定する
        /// </summary>
        [ICVAPI(128, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetPCSetInfo(PCSetInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo Method = new VpuControl_ConfigIF_SetPCSetInfoDelegate
                (VpuControl_ConfigIF_SetPCSetInfo).Method;
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            // The response is used only for its return code; any out data it might carry is not
            // read by a Set method.
            ICVAPIResponse res = SMsg(Param);

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// パトカー情報（2.5対応版）を取得する
        /// </summary>
        [ICVAPI(129, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetPCSetInfoVer25(out PCSetInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo Method = new VpuControl_ConfigIF_GetPCSetInfoVer25Delegate
                (VpuControl_ConfigIF_GetPCSetInfoVer25).Method;
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // The Ver25 getter yields PCSetInfoVer25, a type separate from PCSetInfo, so callers
            // pick the pair that matches the data type they hold.
            info = (PCSetInfoVer25)OutParam[0];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// パトカー情報（2.5対応版）を設定する
        /// </summary>
        [ICVAPI(130, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetPCSetInfoVer25(PCSetInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo Method = new VpuControl_ConfigIF_SetPCSetInfoVer25Delegate
                (VpuControl_ConfigIF_SetPCSetInfoVer25).Method;
            // The Ver25 setter sends the same one-element array shape as SetPCSetInfo; only the
            // delegate, and therefore Method, differs.
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// 管理者設定情報を取得する
        /// </summary>
        [ICVAPI(131, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetAdminSetInfo(out AdminSetInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo Method = new VpuControl_ConfigIF_GetAdminSetInfoDelegate
                (VpuControl_ConfigIF_GetAdminSetInfo).Method;
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // The cast to AdminSetInfo is the only type check on the unpacked value before it
            // reaches the caller.
            info = (AdminSetInfo)OutParam[0];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// 管理者設定情報を設定する
        /// </summary>
        [ICVAPI(132, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetAdminSetInfo(AdminSetInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo Method = new VpuControl_ConfigIF_SetAdminSetInfoDelegate
                (VpuControl_ConfigIF_SetAdminSetInfo).Method;
            // As with every setter here, the object is sent without local validation, and the
            // ResultCode is the only feedback.
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// 管理者設定情報（2.5対応版）を取得する
        /// </summary>
        [ICVAPI(133, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetAdminSetInfoVer25(out AdminSetInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo Method = new VpuControl_ConfigIF_GetAdminSetInfoVer25Delegate
                (VpuControl_ConfigIF_GetAdminSetInfoVer25).Method;
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // Unpacking mirrors the non-Ver25 getter, index 0 for the single out parameter, with
            // AdminSetInfoVer25 as the cast type.
            info = (AdminSetInfoVer25)OutParam[0];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// 管理者設定情報（2.5対応版）を設定する
        /// </summary>
        [ICVAPI(134, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetAdminSetInfoVer25(AdminSetInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo Method = new VpuControl_ConfigIF_SetAdminSetInfoVer25Delegate
                (VpuControl_ConfigIF_SetAdminSetInfoVer25).Method;
            // The array holds the caller's object itself, and CreateMessageData receives it
            // together with this method's MethodInfo.
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// ビデオ容量割当情報を取得する
        /// </summary>
        [ICVAPI(135, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetVideoAllocationInfo(out VideoAllocationInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo Method = new VpuControl_ConfigIF_GetVideoAllocationInfoDelegate
                (VpuControl_ConfigIF_GetVideoAllocationInfo).Method;
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // VideoAllocationInfo arrives as the sole out value at index 0; a null element leaves
            // info null without an exception.
            info = (VideoAllocationInfo)OutParam[0];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// ビデオ容量割当情報を設定する
        /// </summary>
        [ICVAPI(136, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetVideoAllocationInfo(VideoAllocationInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo Method = new VpuControl_ConfigIF_SetVideoAllocationInfoDelegate
                (VpuControl_ConfigIF_SetVideoAllocationInfo).Method;
            // Same shape as the matching getter's argument list, except that the caller's object
            // replaces the null placeholder.
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// ビデオ容量割当情報（2.5対応版）を取得する
        /// </summary>
        [ICVAPI(137, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_GetVideoAllocationInfoVer25(out VideoAllocationInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            MethodInfo Method = new VpuControl_ConfigIF_GetVideoAllocationInfoVer25Delegate
                (VpuControl_ConfigIF_GetVideoAllocationInfoVer25).Method;
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);
            object[] OutParam = CreateResponseOutParam(res.ApiOutData, Method);
            // A non-null element of a different type, for example a plain VideoAllocationInfo,
            // fails this cast with InvalidCastException.
            info = (VideoAllocationInfoVer25)OutParam[0];

            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }

        /// <summary>
        /// ビデオ容量割当情報（2.5対応版）を設定する
        /// </summary>
        [ICVAPI(138, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode VpuControl_ConfigIF_SetVideoAllocationInfoVer25(VideoAllocationInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo Method = new VpuControl_ConfigIF_SetVideoAllocationInfoVer25Delegate
                (VpuControl_ConfigIF_SetVideoAllocationInfoVer25).Method;
            object[] Args = { info };
            ICVAPIMessage Param = CreateMessageData(Args, Method);

            ICVAPIResponse res = SMsg(Param);

            // The decoded ApiReturn is cast to ResultCode and is this setter's whole result, since
            // it has no out parameters.
            return (ResultCode)DataContractUtil.toObject(res.ApiReturn, Method.ReturnType);
        }
    }
}
