using System;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEBase;
using Lorvolin.PRIVATRA.ICV.COMMON;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using MetaInfo = Lorvolin.PRIVATRA.ICV.SDK.FEBase.MetaInfo;
using SnapshotList = Lorvolin.PRIVATRA.ICV.SDK.FEBase.SnapshotList;
using Snapshot = Lorvolin.PRIVATRA.ICV.SDK.FEBase.Snapshot;
using StreamFiles = Lorvolin.PRIVATRA.ICV.SDK.FEBase.StreamFiles;
using PlayTimeInfo = Lorvolin.PRIVATRA.ICV.SDK.FEBase.PlayTimeInfo;
using Bookmark = Lorvolin.PRIVATRA.ICV.COMMON.Bookmark;
using Classify = Lorvolin.PRIVATRA.ICV.COMMON.Classify;
using CardInfo = Lorvolin.PRIVATRA.ICV.FESDK.CardInfo;
using TimeInfo = Lorvolin.PRIVATRA.ICV.FESDK.TimeInfo;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// It is interface for sending message that triggered from BackendEngine AP to FrontEnd AP.
    /// </summary>
    [global::System.Reflection.Obfuscation(Exclude = false,Feature="-rename")]
    public class ICVFEFileControllerAPIStub : ICVAPISender, IICVFEFileControllerAPI
    {
        /// <summary>
        /// Construct
        /// </summary>
        /// <param name="processId">Process Id</param>
        public ICVFEFileControllerAPIStub(string processId)
            : base(processId)
        {
        }

        /// <summary>
        /// <para lang="en">The method to get meta information list of motion data or image.</para>
        /// <para lang="ja">モーションデータ又は画像データのメタ情報リスト抽出メソッドです。</para>
        /// </summary>
        /// <param name="file">
        /// <para lang="en">Retrieving object file URL</para>
        /// <para lang="ja">抽出対象のファイルURL</para>
        /// </param>
        /// <param name="info">
        /// <para lang="en">Meta information of retrieving object</para>
        /// <para lang="ja">抽出するメタ情報</para>
        /// </param>
        /// <param name="outInfo">
        /// <para lang="en">[O]Extracted meta information list (refer to MetaInfo class)</para>
        /// <para lang="ja">[O]抽出したメタ情報リスト(MetaInfoクラスを参照)</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(0, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetMetaInfo(string file, MetaInfo info, out MetaInfo outInfo)
        {
            // Every stub logs an empty trace line on entry before building the message.
            ICVApplication.AppLogger.Trace("");
            // outInfo must be assigned before it can be placed into inparam. It takes the caller's
            // info as its starting value.
            outInfo = info;

            // The delegate is built only to get this method's MethodInfo. CreateMessageData and
            // CreateResponseOutParam read the parameter list and return type from it. The delegate
            // signature must therefore match this method exactly, or the line will not compile.
            MethodInfo mi = new VpuControl_FileOpeIF_GetMetaInfoDelegate(VpuControl_FileOpeIF_GetMetaInfo).Method;

 
            // Out parameters are sent too, in declaration order, so the array lines up with mi's
            // parameters. outInfo already holds info here, so the caller's meta information goes
            // out in two slots.
            object[] inparam = { file,info,outInfo};
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            // The returned out values are indexed by out-parameter position, not by overall
            // parameter position. Here the single out parameter is index 0.
            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            outInfo = (MetaInfo)outValues[0];

            // The reply's return value is converted to mi.ReturnType before the cast, so the cast
            // must match the declared return type.
            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType) ;
        }

        /// <summary>
        /// <para lang="en">The method to get meta information list of motion data or image.</para>
        /// <para lang="ja">モーションデータ又は画像データのメタ情報リスト抽出メソッドです。</para>
        /// </summary>
        /// <param name="file">
        /// <para lang="en">Retrieving object file URL</para>
        /// <para lang="ja">抽出対象のファイルURL</para>
        /// </param>
        /// <param name="info">
        /// <para lang="en">Meta information of retrieving object</para>
        /// <para lang="ja">抽出するメタ情報</para>
        /// </param>
        /// <param name="anotherBookmark">
        /// <para lang="en">Bookmark string of another stream(VPU01.00.32 and later)</para>
        /// <para lang="ja">別ストリームのブックマーク文字列(VPU01.00.32以降)</para>
        /// </param>
        /// <param name="outInfo">
        /// <para lang="en">[O]Extracted meta information list (refer to MetaInfo class)</para>
        /// <para lang="ja">[O]抽出したメタ情報リスト(MetaInfoクラスを参照)</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(1, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetMetaInfoWithBM(string file, MetaInfo info, string anotherBookmark, out MetaInfo outInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // This is the same early assignment as in the method above, so the out slot can be
            // sent.
            outInfo = info;

            MethodInfo mi = new VpuControl_FileOpeIF_GetMetaInfoWithBMDelegate(VpuControl_FileOpeIF_GetMetaInfoWithBM).Method;


            // anotherBookmark sits between info and outInfo here, matching the delegate order.
            // Moving it would shift every slot the message builder reads.
            object[] inparam = { file, info, anotherBookmark, outInfo };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            outInfo = (MetaInfo)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to know playing or not</para>
        /// <para lang="ja">再生中かどうかの取得メソッドです。</para>
        /// </summary>
        /// <returns>
        /// <para lang="en">[true] Playing / [false]Non Playing</para>
        /// <para lang="ja">[true] 再生中 / [false]非再生中</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(2, MsgSyncType.SignalMsg)]
        public bool VpuControl_FileOpeIF_IsPlaying ()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_IsPlayingDelegate(VpuControl_FileOpeIF_IsPlaying).Method;

            // Methods with no parameters still send an empty array so the message shape matches
            // mi.
            object[] inparam = { };
            var icvApiMsg = CreateMessageData(inparam, mi);

            // The reply goes straight into the bool cast. Unboxing throws if the return value
            // comes back null.
            return (bool)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to start playback.</para>
        /// <para lang="ja">再生開始メソッドです。</para>
        /// </summary>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(3, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_Play(int streamId)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_PlayDelegate(VpuControl_FileOpeIF_Play).Method;

            object[] inparam = { streamId };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to stop playback.</para>
        /// <para lang="ja">再生停止メソッドです。</para>
        /// </summary>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(4, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_Pause(int streamId)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_PauseDelegate(VpuControl_FileOpeIF_Pause).Method;

            object[] inparam = { streamId };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to move up for the previous frame(inter-frame).</para>
        /// <para lang="ja">１コマ前頭出しメソッドです。</para>
        /// </summary>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(5, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_PrevFrame(int streamId)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_PrevFrameDelegate (VpuControl_FileOpeIF_PrevFrame).Method;

            object[] inparam = { streamId };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to move up for the next frame(inter-frame).</para>
        /// <para lang="ja">１コマ後頭出しメソッドです。</para>
        /// </summary>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(6, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_NextFrame(int streamId)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_NextFrameDelegate(VpuControl_FileOpeIF_NextFrame).Method;

            object[] inparam = { streamId };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to start backward playback.</para>
        /// <para lang="ja">逆再生開始メソッドです。</para>
        /// </summary>
        /// <para lang="en">
        /// Specify the value of the following table in speed.
        /// ・relay:2
        /// ・pausing:3,6,12,-2,-3,-6,-12
        /// ・play:1,2
        /// ・playback fast-forwarding/rewinding:2,4
        /// ・double-speed playback / half-speed Rev.:2,4,-2,-4
        /// ・quad-speed/quarter speed Rev.:-2,+4,-4               
        /// ・eight speed replay / 1/8x play back 2,4,8,-2,-4,-8
        /// ・16x:2,-2
        /// </para>
        /// <para lang="ja">
        /// speedには以下の表の値を指定します。指定以外はエラー応答します。
        /// ・リレー:2
        /// ・一時停止:3,6,12,-2,-3,-6,-12
        /// ・等速再生:1,2
        /// ・早送り/早戻し:2,4
        /// ・倍速再生/半速逆送:2,4,-2,-4
        /// ・4倍速再生/4分の1速逆送:-2,+4,-4                
        /// ・8倍速再生/8分の1速逆種:2,4,8,-2,-4,-8
        /// ・16倍速再生:2,-2
        /// </para>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <param name="speed">
        /// <para lang="en">For the speed of playback, please specify an integer value from -5 to +5 using the factor of 0 as the standard.</para>
        /// <para lang="ja">再生の速度を0を基準の倍率とした-5～+5までの整数値を指定してください。</para>
        /// </param>
        /// <param name="jumptime">
        /// <para lang="en">Jump time</para>
        /// <para lang="ja">ジャンプ時間</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(7, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_BackwardPlay(int streamId,int speed,string jumptime)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_BackwardPlayDelegate(VpuControl_FileOpeIF_BackwardPlay).Method;

            // The speed values listed in the docs are not validated here. Any int is sent.
            object[] inparam = { streamId, speed, jumptime };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to start forward playback.</para>
        /// <para lang="ja">順再生開始メソッドです。</para>
        /// </summary>
        /// <para lang="en">
        /// Specify the value of the following table in speed.
        /// ・relay:2
        /// ・pausing:3,6,12,-2,-3,-6,-12
        /// ・play:1,2
        /// ・playback fast-forwarding/rewinding:2,4
        /// ・double-speed playback / half-speed Rev.:2,4,-2,-4
        /// ・quad-speed/quarter speed Rev.:-2,+4,-4               
        /// ・eight speed replay / 1/8x play back 2,4,8,-2,-4,-8
        /// ・16x:2,-2
        /// </para>
        /// <para lang="ja">
        /// speedには以下の表の値を指定します。指定以外はエラー応答します。
        /// ・リレー:2
        /// ・一時停止:3,6,12,-2,-3,-6,-12
        /// ・等速再生:1,2
        /// ・早送り/早戻し:2,4
        /// ・倍速再生/半速逆送:2,4,-2,-4
        /// ・4倍速再生/4分の1速逆送:-2,+4,-4                
        /// ・8倍速再生/8分の1速逆種:2,4,8,-2,-4,-8
        /// ・16倍速再生:2,-2
        /// </para>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <param name="speed">
        /// <para lang="en">For the speed of playback, please specify an integer value from -5 to +5 using the factor of 0 as the standard.</para>
        /// <para lang="ja">再生の速度を0を基準の倍率とした-5～+5までの整数値を指定してください。</para>
        /// </param>
        /// <param name="jumptime">
        /// <para lang="en">Jump time</para>
        /// <para lang="ja">ジャンプ時間</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(8, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_ForwardPlay(int streamId, int speed, string jumptime)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_ForwardPlayDelegate(VpuControl_FileOpeIF_ForwardPlay).Method;

            // The speed is sent without validation, as in the backward play method.
            object[] inparam = { streamId, speed, jumptime };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to start slow backward playback.</para>
        /// <para lang="ja">スローバックワード再生開始メソッドです。</para>
        /// </summary>
        /// <para lang="en">
        /// Specify the value of the following table in speed.
        /// ・relay:2
        /// ・pausing:3,6,12,-2,-3,-6,-12
        /// ・play:1,2
        /// ・playback fast-forwarding/rewinding:2,4
        /// ・double-speed playback / half-speed Rev.:2,4,-2,-4
        /// ・quad-speed/quarter speed Rev.:-2,+4,-4               
        /// ・eight speed replay / 1/8x play back 2,4,8,-2,-4,-8
        /// ・16x:2,-2
        /// </para>
        /// <para lang="ja">
        /// speedには以下の表の値を指定します。指定以外はエラー応答します。
        /// ・リレー:2
        /// ・一時停止:3,6,12,-2,-3,-6,-12
        /// ・等速再生:1,2
        /// ・早送り/早戻し:2,4
        /// ・倍速再生/半速逆送:2,4,-2,-4
        /// ・4倍速再生/4分の1速逆送:-2,+4,-4                
        /// ・8倍速再生/8分の1速逆種:2,4,8,-2,-4,-8
        /// ・16倍速再生:2,-2
        /// </para>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <param name="speed">
        /// <para lang="en">For the speed of playback, please specify an integer value from -5 to +5 using the factor of 0 as the standard.</para>
        /// <para lang="ja">再生の速度を0を基準の倍率とした-5～+5までの整数値を指定してください。</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(9, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SlowBackwardPlay(int streamId, int speed)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SlowBackwardPlayDelegate(VpuControl_FileOpeIF_SlowBackwardPlay).Method;

            // The speed is sent without validation.
            object[] inparam = { streamId, speed };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to start slow forward playback.</para>
        /// <para lang="ja">スローフォワード再生開始メソッドです。</para>
        /// </summary>
        /// <para lang="en">
        /// Specify the value of the following table in speed.
        /// ・relay:2
        /// ・pausing:3,6,12,-2,-3,-6,-12
        /// ・play:1,2
        /// ・playback fast-forwarding/rewinding:2,4
        /// ・double-speed playback / half-speed Rev.:2,4,-2,-4
        /// ・quad-speed/quarter speed Rev.:-2,+4,-4               
        /// ・eight speed replay / 1/8x play back 2,4,8,-2,-4,-8
        /// ・16x:2,-2
        /// </para>
        /// <para lang="ja">
        /// speedには以下の表の値を指定します。指定以外はエラー応答します。
        /// ・リレー:2
        /// ・一時停止:3,6,12,-2,-3,-6,-12
        /// ・等速再生:1,2
        /// ・早送り/早戻し:2,4
        /// ・倍速再生/半速逆送:2,4,-2,-4
        /// ・4倍速再生/4分の1速逆送:-2,+4,-4                
        /// ・8倍速再生/8分の1速逆種:2,4,8,-2,-4,-8
        /// ・16倍速再生:2,-2
        /// </para>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <param name="speed">
        /// <para lang="en">For the speed of playback, please specify an integer value from -5 to +5 using the factor of 0 as the standard.</para>
        /// <para lang="ja">再生の速度を0を基準の倍率とした-5～+5までの整数値を指定してください。</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(10, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SlowForwardPlay(int streamId, int speed)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SlowForwardPlayDelegate(VpuControl_FileOpeIF_SlowForwardPlay).Method;

            // The speed is sent without validation.
            object[] inparam = { streamId, speed };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to mute and unmute audio</para>
        /// <para lang="ja">音声ミュートメソッドです。</para>
        /// </summary>
        /// <param name="audioInCh">
        /// <para lang="en">Target channel of audio replay</para>
        /// <para lang="ja">再生する音声のチャンネル</para>
        /// </param>
        /// <param name="mode">
        /// <para lang="en">audio output mode[Mute / Unmute]</para>
        /// <para lang="ja">音声出力モード[ミュート/ミュート解除] </para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(11, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_AudioMute(int audioInCh, AudioOutputMode mode)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_AudioMuteDelegate(VpuControl_FileOpeIF_AudioMute).Method;

            object[] inparam = { audioInCh,mode };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">VPU firmware version 3.0 or less decision</para>
        /// <para lang="ja">VPUファームウェアバージョン3.0以下判定メソッドです。</para>
        /// </summary>
        /// <para lang="en">
        /// Check whether the firmware version is 3.0 or less.
        /// Call StartApp then run this method.
        /// </para>
        /// <para lang="ja">
        /// ファームウェアバージョンが3.0以下か判定します。
        /// StartApp後メソッド実行可能
        /// </para>
        /// <param name="firmwareVersion">
        /// <para lang="en">Firmware version of VPU</para>
        /// <para lang="ja">VPUのファームウェアバージョン</para>
        /// </param>
        /// <returns>
        /// <para lang="en">[true]: Firmware version 3.0 or less/[false]: Not greater than firmware version 3.0</para>
        /// <para lang="ja">[true]:ファームウェアバージョンが3.0以下の場合/[false]：ファームウェアバージョンが3.0より大きい場合</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(12, MsgSyncType.SignalMsg)]
        public bool VpuControl_FileOpeIF_IsVpuVer30_30 (string firmwareVersion)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_IsVpuVer30_30Delegate(VpuControl_FileOpeIF_IsVpuVer30_30).Method;

            object[] inparam = { firmwareVersion };
            var icvApiMsg = CreateMessageData(inparam, mi);

            // The same unboxing rule applies here. A null return value throws instead of giving
            // false.
            return (bool)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to set bookmark.</para>
        /// <para lang="ja">ブックマーク登録メソッドです。</para>
        /// </summary>
        /// <para lang="en">
        /// This can not be registered simultaneously from other processes during registering bookmarks. Please execute the registration of the book mark after the latest book mark acquisition execution and acquisition response. (The BM identifier which the response returns is set in the BM parameter inquired, and it attempts to register) 
        /// </para>
        /// <para lang="ja">
        /// ブックマーク登録中他プロセスからの同時登録はできません。最新のブックマーク取得実行と取得応答の後にブックマーク登録実行してください。（BMパラメータへ問い合わせした結果の応答された識別名称をセットして、登録を試みる）
        /// </para>
        /// <param name="bookmark">
        /// <para lang="en">Bookmark information</para>
        /// <para lang="ja">ブックマーク情報</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(13, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SetBookmark(Bookmark bookmark)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SetBookmarkDelegate(VpuControl_FileOpeIF_SetBookmark).Method;

            object[] inparam = { bookmark };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to seek a jump to the specified time playback point of time.</para>
        /// <para lang="ja">指定日時再生時点へのジャンプ シークメソッドです。</para>
        /// </summary>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <param name="dt">
        /// <para lang="en">Time to move to　(Please specify with the ISO8601 time/time zone specified format
        /// (YYYY-MM-DDTHH:MM:SSZ example:2012-07-12T17:30:30+09:00))</para>
        /// <para lang="ja">移動する時刻　(ISO8601時刻 時間帯指定書式で指定してください
        /// （YYYY-MM-DDTHH:MM:SSZ　例：　2012-07-12T17:30:30+09:00）)</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(14, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SetSeek(int streamId, string dt)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SetSeekDelegate(VpuControl_FileOpeIF_SetSeek).Method;

            // dt must already be in the documented ISO 8601 form with offset, because it is sent
            // as a raw string.
            object[] inparam = { streamId , dt };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get time of playback time.</para>
        /// <para lang="ja">再生時点の時刻情報取得メソッドです。</para>
        /// </summary>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <param name="dt">
        /// <para lang="en">[O]Playback time (Returns the response with ISO8601 time/time zone designated format
        /// (YYYY-MM-DDTHH:MM:SSZ , The format is same as specified parameter  example:2012-07-12T17:30:30+09:00)))</para>
        /// <para lang="ja">[O]再生時刻の応答(ISO8601時刻 時間帯指定書式で返答する
        /// （YYYY-MM-DDTHH:MM:SSZ　返答フォーマット指定パラメータと同様書式　例：　2012-07-12T17:30:30+09:00）)</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(15, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetSeek(int streamId, out string dt)
        {
            ICVApplication.AppLogger.Trace("");
            // dt is set to null so the out slot can be put into inparam. The real value comes from
            // the reply.
            dt = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetSeekDelegate(VpuControl_FileOpeIF_GetSeek).Method;

            // streamId comes first and dt second, matching the delegate order.
            object[] inparam = { streamId, dt};
            var icvApiMsg = CreateMessageData(inparam,mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            dt = (string)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get bookmark list .</para>
        /// <para lang="ja">ブックマーク一覧取得メソッドです。</para>
        /// </summary>
        /// <param name="list">
        /// <para lang="en">[O]Bookmark list</para>
        /// <para lang="ja">[O]ブックマーク一覧</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(16, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetBookmarkList(out BookmarkList list)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot. The reply's list replaces it, and null
            // may come back.
            list = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetBookmarkListDelegate(VpuControl_FileOpeIF_GetBookmarkList).Method;

            object[] inparam = { list };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            list = (BookmarkList)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get classification list.</para>
        /// <para lang="ja">分類一覧取得メソッドです。</para>
        /// </summary>
        /// <param name="list">
        /// <para lang="en">[O]Classification list</para>
        /// <para lang="ja">[O]分類一覧</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(17, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetClassifyList(out ClassifyList list)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot, replaced from the reply.
            list = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetClassifyListDelegate(VpuControl_FileOpeIF_GetClassifyList).Method;

            object[] inparam = { list };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            list = (ClassifyList)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get snapshot list.</para>
        /// <para lang="ja">静止画一覧情報取得メソッドです。</para>
        /// </summary>
        /// <param name="list">
        /// <para lang="en">[O]List of snapshots</para>
        /// <para lang="ja">[O]静止画一覧</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(18, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetSnapshotList(out SnapshotList list)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot, replaced from the reply.
            list = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetSnapshotListDelegate(VpuControl_FileOpeIF_GetSnapshotList).Method;

            object[] inparam = { list };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            list = (SnapshotList)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to delete designated bookmark.</para>
        /// <para lang="ja">指定ブックマーク削除メソッドです。</para>
        /// </summary>
        /// <param name="dt">
        /// <para lang="en">BM identifier to be deleted</para>
        /// <para lang="ja">削除対象のBM識別名称</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(19, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_DeleteBookmark(string dt)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_DeleteBookmarkDelegate(VpuControl_FileOpeIF_DeleteBookmark).Method;

			object[] inparam = { dt};
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }


        /// <summary>
        /// <para lang="en">The method to delete designated classification.</para>
        /// <para lang="ja">指定分類削除メソッドです。</para>
        /// </summary>
        /// <param name="dt">
        /// <para lang="en">Classification to be deleted (index)</para>
        /// <para lang="ja">削除対象の分類(インデックス)</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(20, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_DeleteClassify(string dt)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_DeleteClassifyDelegate(VpuControl_FileOpeIF_DeleteClassify).Method;

			object[] inparam = { dt};
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get a snapshot of designated frame.</para>
        /// <para lang="ja">指定フレームの静止画取得メソッドです。</para>
        /// </summary>
        /// <param name="snapshot">
        /// <para lang="en">Snapshot information</para>
        /// <para lang="ja">静止画情報</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(21, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SetSnapshot(Snapshot snapshot)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SetSnapshotDelegate(VpuControl_FileOpeIF_SetSnapshot).Method;

            object[] inparam = { snapshot };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to set category.</para>
        /// <para lang="ja">分類設定メソッドです。</para>
        /// </summary>
        /// <param name="classify">
        /// <para lang="en">Classification category and case file number</para>
        /// <para lang="ja">分類区分、事件番号</para>
        /// </param>
        /// <param name="force">
        /// <para lang="en">[false]:When there is a seize-resistant class setting，you can not set it／
        /// [true ]:There is a class setting that can be seized, it can be set</para>
        /// <para lang="ja">[false]:奪取監視できない分類設定がある場合、設定できない／
        /// [true ]:奪取監視できない分類設定がある場合、設定できる</para>
        /// </param>
        /// <param name="url">
        /// <para lang="en">Target file URL (When it is omitted, the designated for all frames)</para>
        /// <para lang="ja">対象のファイルURL（省略時、全フレームを対象指定）</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(22, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SetClassify(Classify classify, bool force, string url)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SetClassifyDelegate(VpuControl_FileOpeIF_SetClassify).Method;

            // A null url is passed through; the docs treat an omitted url as meaning all frames.
            object[] inparam = { classify, force, url };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get case file number.</para>
        /// <para lang="ja">事件番号取得メソッドです。</para>
        /// </summary>
        /// <param name="number">
        /// <para lang="en">[O]Case file number</para>
        /// <para lang="ja">[O]事件番号</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(23, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetCaseFileNumber(out string number)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot, replaced from the reply.
            number = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetCaseFileNumberDelegate(VpuControl_FileOpeIF_GetCaseFileNumber).Method;

            object[] inparam = { number };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            number = (string)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get case file number list.</para>
        /// <para lang="ja">事件番号一覧取得メソッドです。</para>
        /// </summary>
        /// <param name="numberList">
        /// <para lang="en">[O]Case file number list. The key is case file number, the value is its description</para>
        /// <para lang="ja">[O]事件番号一覧。keyが事件番号、valueがその説明文</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(24, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetCaseFileNumberList(out Dictionary<string, string> numberList)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot. The reply's dictionary replaces it.
            numberList = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetCaseFileNumberListDelegate(VpuControl_FileOpeIF_GetCaseFileNumberList).Method;

            object[] inparam = { numberList };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            numberList = (Dictionary<string, string>)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The server's case file number deletion method</para>
        /// <para lang="ja">事件番号削除メソッドです。</para>
        /// </summary>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(25, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_DeleteCaseFileNumber()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_DeleteCaseFileNumberDelegate(VpuControl_FileOpeIF_DeleteCaseFileNumber).Method;

            object[] inparam = { };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to set case file number.</para>
        /// <para lang="ja">事件番号設定メソッドです。</para>
        /// </summary>
        /// <remarks>
        /// <para lang="en">If it's multi stream, case file number is removed from the second stream.</para>
        /// <para lang="ja">マルチストリーム再生されていた場合、二番目のストリームの事件番号は削除されます。</para>
        /// </remarks>
        /// <param name="number">
        /// <para lang="en">Case file number</para>
        /// <para lang="ja">事件番号</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(26, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SetCaseFileNumber(string number)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SetCaseFileNumberDelegate(VpuControl_FileOpeIF_SetCaseFileNumber).Method;

            object[] inparam = { number };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to delete designated snapshot.</para>
        /// <para lang="ja">指定静止画削除メソッドです。</para>
        /// </summary>
        /// <param name="dt">
        /// <para lang="en">Time information of frame</para>
        /// <para lang="ja">フレームの時間情報</para>
        /// </param>
        /// <param name="frame">
        /// <para lang="en">Frame number of snapshot</para>
        /// <para lang="ja">静止画のフレーム番号</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(27, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_DeleteSnapshot(string dt, int frame)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_DeleteSnapshotDelegate(VpuControl_FileOpeIF_DeleteSnapshot).Method;

            object[] inparam = { dt, frame };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to set user tags.</para>
        /// <para lang="ja">ユーザータグ設定メソッドです。</para>
        /// </summary>
        /// <remarks>
        /// <para lang="en">If it's multi stream, case file number is removed from the second stream.</para>
        /// <para lang="ja">マルチストリーム再生されていた場合、二番目のストリームのタグは削除されます。</para>
        /// </remarks>
        /// <param name="id">
        /// <para lang="en">User ID</para>
        /// <para lang="ja">ユーザーID</para>
        /// </param>
        /// <param name="tag">
        /// <para lang="en">Tag name</para>
        /// <para lang="ja">タグ名</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(28, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SetUserTag(string id, string tag)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SetUserTagDelegate(VpuControl_FileOpeIF_SetUserTag).Method;

            object[] inparam = { id , tag };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get export camera existence information.</para>
        /// <para lang="ja">export対象カメラ存在情報取得メソッドです。</para>
        /// </summary>
        /// <param name="isExist">
        /// <para lang="en">[O]Export camera existence flag [true] present / [false] not present</para>
        /// <para lang="ja">[O]export対象カメラ存在フラグ[true] 存在 / [false] 非存在</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(29, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetWcamExists(out bool isExist)
        {
            ICVApplication.AppLogger.Trace("");
            isExist = false;

            MethodInfo mi = new VpuControl_FileOpeIF_GetWcamExistsDelegate(VpuControl_FileOpeIF_GetWcamExists).Method;

            object[] inparam = { isExist };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            // Unboxing to bool throws if the reply has null in this slot, so false is never
            // returned from here on such a reply.
            isExist = (bool)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to change connected camera to single camera</para>
        /// <para lang="ja">single camera切替えメソッドです。</para>
        /// </summary>
        /// <param name="channelNumber">
        /// <para lang="en">Channel number (from 0)</para>
        /// <para lang="ja">チャンネル番号(0から)</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(30, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_ChangeArchiveCameraToSingle (int channelNumber)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_ChangeArchiveCameraToSingleDelegate(VpuControl_FileOpeIF_ChangeArchiveCameraToSingle).Method;

            object[] inparam = { channelNumber };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to change connected camera to double camera</para>
        /// <para lang="ja">double camera切替えメソッドです。</para>
        /// </summary>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(31, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_ChangeArchiveCameraToDouble()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_ChangeArchiveCameraToDoubleDelegate(VpuControl_FileOpeIF_ChangeArchiveCameraToDouble).Method;

            object[] inparam = { };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to change connected camera to single camera1</para>
        /// <para lang="ja">single camera1切替えメソッドです。</para>
        /// </summary>
        /// <param name="type">
        /// <para lang="en">Please specified layout type ( please specify the type to be supported for each VPU )</para>
        /// <para lang="ja">レイアウトタイプを指定してください(VPU毎にサポートしているタイプを指定してください)</para>
        /// </param>
        /// <param name="channelNumber">
        /// <para lang="en">Channel number to be displayed (from 0 )</para>
        /// <para lang="ja">表示するチャンネル番号(0から)</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(32, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_ChangeArchiveOneCamera(VideoWindowType type,int channelNumber)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_ChangeArchiveOneCameraDelegate(VpuControl_FileOpeIF_ChangeArchiveOneCamera).Method;

            object[] inparam = { type,channelNumber };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get which camera is connected</para>
        /// <para lang="ja">該当ファイルに含まれるカメラ情報取得メソッドです。</para>
        /// </summary>
        /// <param name="cameraStatus">
        /// <para lang="en">[O]Connected camera  No Connecting = 0,FrontInCar = 1,RearInCar = 2,LeftInCar = 4,RightInCar = 8,FixedCamera = 1024</para>
        /// <para lang="ja">[O]接続中カメラ情報  No Connecting = 0,FrontInCar = 1,RearInCar = 2,LeftInCar = 4,RightInCar = 8,FixedCamera = 1024</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(33, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetConnectedCameraFromFile(out ConnectingStatus[] cameraStatus)
        {
            ICVApplication.AppLogger.Trace("");
            // The five-element array is only a placeholder so the out slot has a value when it is
            // sent. The reply's array replaces it, whatever its length.
            cameraStatus = new ConnectingStatus[5];

            MethodInfo mi = new VpuControl_FileOpeIF_GetConnectedCameraFromFileDelegate(VpuControl_FileOpeIF_GetConnectedCameraFromFile).Method;

            object[] inparam = { cameraStatus };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            cameraStatus = (ConnectingStatus[])outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get select file</para>
        /// <para lang="ja">再生fileが格納先ディレクトリメソッドです。</para>
        /// </summary>
        /// <param name="url">
        /// <para lang="en">[O]Selected file URL</para>
        /// <para lang="ja">[O]選択中ファイルURL</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(34, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetSelectFile(out string url)
        {
            ICVApplication.AppLogger.Trace("");
            // The placeholder here is "" rather than null. Either way it is replaced by the
            // reply's value.
            url = "";

            MethodInfo mi = new VpuControl_FileOpeIF_GetSelectFileDelegate(VpuControl_FileOpeIF_GetSelectFile).Method;

            object[] inparam = { url };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            url = (string)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to set select file</para>
        /// <para lang="ja">再生fileが格納先ディレクトリ指定メソッドです。</para>
        /// </summary>
        /// <param name="url">
        /// <para lang="en">Selected file URL</para>
        /// <para lang="ja">選択中ファイルURL</para>
        /// </param>
        /// <param name="streamFiles">
        /// <para lang="en">Play file list</para>
        /// <para lang="ja">再生対象ファイルリスト</para>
        /// </param>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(35, MsgSyncType.AsyncMsg)]
        public void VpuControl_FileOpeIF_SetSelectFile(string url,StreamFiles streamFiles)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SetSelectFileDelegate(VpuControl_FileOpeIF_SetSelectFile).Method;

            object[] inparam = { url,streamFiles };
            var icvApiMsg = CreateMessageData(inparam, mi);

            // This is the only call marked AsyncMsg, and it is the only one that neither reads nor
            // waits on a reply. The result of SMsg is dropped.
            SMsg(icvApiMsg);
        }

        /// <summary>
        /// <para lang="en">The method to get File OfficerInfo</para>
        /// <para lang="ja">再生するファイルのオフィサー情報取得メソッドです。</para>
        /// </summary>
        /// <param name="info">
        /// <para lang="en">[O]Officer information of reproduce file</para>
        /// <para lang="ja">[O]再生するファイルのオフィサー情報</para>
        /// </param>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(36, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetFileOfficerInfo(out FEBase.OfficerInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot, replaced from the reply.
            info = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetFileOfficerInfoDelegate(VpuControl_FileOpeIF_GetFileOfficerInfo).Method;

            object[] inparam = { info };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            info = (FEBase.OfficerInfo)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get play time information.</para>
        /// <para lang="ja">再生ファイルの再生可能時刻を取得するメソッドです。</para>
        /// </summary>
        /// <param name="playTimeInfo">
        /// <para lang="en">[O]The information related to play time</para>
        /// <para lang="ja">[O]再生可能時刻に関する情報</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(37, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetPlayTimeInfo(out PlayTimeInfo playTimeInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot, replaced from the reply.
            playTimeInfo = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetPlayTimeInfoDelegate(VpuControl_FileOpeIF_GetPlayTimeInfo).Method;

            object[] inparam = { playTimeInfo };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            playTimeInfo = (PlayTimeInfo)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">Get URL list of playback file of selected drive</para>
        /// <para lang="ja">選択ドライブの再生ファイルのURLリスト取得メソッドです。</para>
        /// </summary>
        /// <param name="slotNo">
        /// <para lang="en">Drive No[0: Master , 1: Slave]</para>
        /// <para lang="ja">ドライブ No[0:マスタ , 1:スレーブ]</para>
        /// </param>
        /// <param name="urlList">
        /// <para lang="en">URL list which can be played</para>
        /// <para lang="ja">再生可能なURL一覧</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(38, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetUrlList(int slotNo, out string[] urlList)
        {
            ICVApplication.AppLogger.Trace("");
            urlList = null;
            
            MethodInfo mi = new VpuControl_FileOpeIF_GetUrlListDelegate(VpuControl_FileOpeIF_GetUrlList).Method;

            // slotNo goes first and the null urlList placeholder second, matching the delegate.
            object[] inparam = { slotNo, urlList};
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            urlList = (string[])outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to set SSD-drive usage status.</para>
        /// <para lang="ja">SSDの使用状態設定メソッドです。</para>
        /// </summary>
        /// <remarks>
        /// <para lang="en">Use acceleration by SSD caching at PCMCIA-SSD drive usage status setting process</para>
        /// <para lang="ja">PCMCIA SSD搭載ドライブの使用状態設定処理でのSSD使用加速</para>
        /// </remarks>
        /// <param name="slot">
        /// <para lang="en">Slot No</para>
        /// <para lang="ja">スロット番号</para>
        /// </param>
        /// <param name="usage">
        /// <para lang="en">Non used [silent] / save is done at the same time</para>
        /// <para lang="ja">未使用状態[silent]/save同時結線処理</para>
        /// </param>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(39, MsgSyncType.SignalMsg)]
        public void VpuControl_FileOpeIF_SetSSDUsage(int slot, SSDUsage usage)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SetSSDUsageDelegate(VpuControl_FileOpeIF_SetSSDUsage).Method;

            object[] inparam = { slot, usage };
            var icvApiMsg = CreateMessageData(inparam, mi);

            // This call is marked SignalMsg like the others, but the method returns void, so the
            // reply is discarded and a failure on the far side is not reported.
            SMsg(icvApiMsg);
        }
        
        /// <summary>
        /// <para lang="en">The method to get SSD-drive usage status.</para>
        /// <para lang="ja">SSDの使用状態取得メソッドです。</para>
        /// </summary>
        /// <remarks>
        /// <para lang="en">Use acceleration by SSD caching at PCMCIA-SSD drive usage status setting process</para>
        /// <para lang="ja">PCMCIA SSD搭載ドライブの使用状態設定処理でのSSD使用加速</para>
        /// </remarks>
        /// <param name="slot">
        /// <para lang="en">Slot No</para>
        /// <para lang="ja">スロット番号</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Request result</para>
        /// <para lang="ja">要求結果</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(40, MsgSyncType.SignalMsg)]
        public SSDUsage VpuControl_FileOpeIF_GetSSDUsage(int slot)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_GetSSDUsageDelegate(VpuControl_FileOpeIF_GetSSDUsage).Method;

            object[] inparam = { slot };
            var icvApiMsg = CreateMessageData(inparam, mi);

            // SSDUsage is returned directly rather than as a ResultCode. Success or failure has to
            // be read from the value itself.
            return (SSDUsage)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get card information</para>
        /// <para lang="ja">カード情報取得メソッドです。</para>
        /// </summary>
        /// <param name="cardInfo">
        /// <para lang="en">[O]VP-G255 information storage AP card information of the actual owner</para>
        /// <para lang="ja">[O]VP-G255情報蓄積AP実履歴車載器のカード情報</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(41, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetCardInfo(out CardInfo cardInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot, replaced from the reply.
            cardInfo = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetCardInfoDelegate(VpuControl_FileOpeIF_GetCardInfo).Method;

            object[] inparam = { cardInfo };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            cardInfo = (CardInfo)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The import flag getting method</para>
        /// <para lang="ja">吸い出し中フラグ取得メソッドです。</para>
        /// </summary>
        /// <returns>
        /// <para lang="en">[True] : Getting out in/[false] : not getting out in</para>
        /// <para lang="ja">[True]:吸い出し中/[false]:吸い出し中でない</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(42, MsgSyncType.SignalMsg)]
        public bool VpuControl_FileOpeIF_IsImporting() 
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_IsImportingDelegate(VpuControl_FileOpeIF_IsImporting).Method;

            object[] inparam = { };
            var icvApiMsg = CreateMessageData(inparam, mi);

            // The bool unboxing throws on a null return value.
            return (bool)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

		/// <summary>
		/// <para lang="en">[API29-01] The list of stream File settings methods which it outputs</para>
		/// <para lang="ja">[API29-01]ストリームファイル設定を出力するメソッド</para>
		/// </summary>
		/// <remarks>
		/// <para lang="en">[API29-01] Processing of List which insert two streama, and issue them</para>
		/// <para lang="ja">[API29-01] リストを作成しストリームを２つ挿入し返却する処理</para>
		/// </remarks>
		/// <param name="urls">
		/// <para lang="en">URL [limit:256 byte]</para>
		/// <para lang="ja">URL [上限:256バイト]</para>
		/// </param>
		/// <returns>
		/// <para lang="en">List of stream files</para>
		/// <para lang="ja">ストリームファイルのリスト</para>
		/// </returns>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(43, MsgSyncType.SignalMsg)]
		public List<StreamFiles> VpuControl_FileOpeIF_ConvertUrlList25(List<string> urls)
		{
			ICVApplication.AppLogger.Trace("");

			MethodInfo mi = new VpuControl_FileOpeIF_ConvertUrlList25Delegate(VpuControl_FileOpeIF_ConvertUrlList25).Method;

			// The urls list is sent as one parameter, and the 256-byte limit in the docs is not
			// enforced here.
			object[] inparam = { urls };
			var icvApiMsg = CreateMessageData(inparam, mi);

			// The list is returned directly, so there is no separate result code for the caller to
			// check.
			return (List<StreamFiles>)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
		}

        /// <summary>
        /// <para lang="en">The method to get classification case file information.</para>
        /// <para lang="ja">分類事件ファイル情報取得メソッドです。</para>
        /// </summary>
        /// <param name="filePath">
        /// <para lang="en">File path [上限:256 byte]</para>
        /// <para lang="ja">ファイルパス [上限:256バイト]</para>
        /// </param>
        /// <param name="classify">
        /// <para lang="en">[O]Classification</para>
        /// <para lang="ja">[O]分類</para>
        /// </param>
        /// <param name="number">
        /// <para lang="en">[O]Case file number</para>
        /// <para lang="ja">[O]事件番号</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(44, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetClassifyCaseFileInfo(string filePath, out string classify, out string number)
        {
            ICVApplication.AppLogger.Trace("");
            classify = null;
            number = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetClassifyCaseFileInfoDelegate(VpuControl_FileOpeIF_GetClassifyCaseFileInfo).Method;

            object[] inparam = { filePath, classify, number };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            // Two out parameters give outValues[0] for classify and outValues[1] for number.
            // filePath is not counted.
            classify = (string)outValues[0];
            number = (string)outValues[1];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get file size</para>
        /// <para lang="ja">ファイルサイズ取得メソッドです。</para>
        /// </summary>
        /// <param name="urls">
        /// <para lang="en">URL [limit:256 byte]</para>
        /// <para lang="ja">URL [上限:256バイト]</para>
        /// </param>
        /// <param name="size">
        /// <para lang="en">[O]File size</para>
        /// <para lang="ja">[O]ファイルサイズ</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(45, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetFileSize(string urls, out long size)
        {
            ICVApplication.AppLogger.Trace("");
            size = 0;

            MethodInfo mi = new VpuControl_FileOpeIF_GetFileSizeDelegate(VpuControl_FileOpeIF_GetFileSize).Method;

            object[] inparam = { urls, size };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            // Unboxing to long throws on a null slot. size = 0 is seen only if the reply itself
            // sends 0.
            size = (long)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">Method to start copying.</para>
        /// <para lang="ja">ビデオ情報吸い出し開始メソッドです。</para> 
        /// </summary>
        /// <remarks>
        /// <para lang="en">Even while copying from memory card, it is possible to play video on VPU.Target only archived data including authenticated data.</para>
        /// <para lang="ja">メモリーカードコピー処理中にもVPU側での再生が可能。吸出し対象はアーカイブ化済みデータ（認証済みデータも含む）のみ。</para>
        /// </remarks>
        /// <param name="url">
        /// <para lang="en">The URL(up limit:256byte)</para>
        /// <para lang="ja">URL（上限:256バイト）</para>
        /// </param>
        /// <param name="localPath">
        /// <para lang="en">Local path of copy destination (including drive letter)(up limit:256byte)</para>
        /// <para lang="ja">コピー先のローカルパス（ドライブレター付き）（上限:256バイト）</para>
        /// </param>
        /// <param name="totalSize">
        /// <para lang="en">Total amount of specified local path files</para>
        /// <para lang="ja">指定ローカルパスファイルの総量</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(46, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_StartImporting(string[] url,string[] localPath,long totalSize)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_StartImportingDelegate(VpuControl_FileOpeIF_StartImporting).Method;

            // Both arrays and totalSize go out as given, with no length or consistency check on
            // this side.
            object[] inparam = { url , localPath , totalSize };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">Method to stop copying.</para>
        /// <para lang="ja">ビデオ情報吸い出し停止メソッドです。</para>
        /// </summary>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(47, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_StopImporting()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_StopImportingDelegate(VpuControl_FileOpeIF_StopImporting).Method;

            object[] inparam = { };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">File delete</para>
        /// <para lang="ja">ファイル削除メソッドです。</para>
        /// </summary>
        /// <para lang="en">
        /// <para>Delete specified file and Archived History corrected upon deletion of files recorded in memory cards and HDD</para>
        /// <para>Motion data can only delete files recorded in memory cards and HDD and cannot be deleted from DB</para>
        /// <para>Archived history specified by deletion of files attached with markers must be deleted mutually</para>
        /// </para>
        /// <para lang="ja">
        /// 指定ファイル削除を行うとともにメモリーカード・HDDに記録したファイルを削除に伴い、修正したAH記録を削除
        /// <para>モーションデータの場合はDBに登録されたデータの削除は行わずメモリーカード・HDDに記録したファイルの削除のみ</para>
        /// <para>マーカー付きファイルの指定削除の場合、AH記録は相互に削除する必要あり</para>
        /// </para>
        /// <param name="url">
        /// <para lang="en">URL(up limit:256byte)</para>
        /// <para lang="ja">URL（上限:256バイト）</para>
        /// </param>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(48, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_DeleteFile(string url)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_DeleteFileDelegate(VpuControl_FileOpeIF_DeleteFile).Method;

            object[] inparam = { url };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get a snapshot of designated frame.</para>
        /// <para lang="ja">指定フレームの静止画取得メソッドです。(1ストリームファイル時)</para>
        /// </summary>
        /// <remarks>
        /// <para lang="en">
        /// When being less than display at the specified time, frame nearest at previous time is issued in frame
        /// </para>
        /// <para lang="ja">
        /// 指定時刻に表示が無い場合、その前の最も近い時刻のフレームをframeに返却
        /// （再生中の静止画取得の場合、再生一時停止状態を解除する（リレー再生への設定は未実施）
        /// </para>
        /// </remarks>
        /// <param name="streamId">
        /// <para lang="en">Stream ID</para>
        /// <para lang="ja">ストリームID</para>
        /// </param>
        /// <param name="folderPath">
        /// <para lang="en">Folder path(up limit:256byte)</para>
        /// <para lang="ja">フォルダーパス（上限：256byte）</para>
        /// </param>
        /// <param name="dt">
        /// <para lang="en">Time information of frame</para>
        /// <para lang="ja">フレームの時間情報</para>
        /// </param>
        /// <param name="frame">
        /// <para lang="en">Frame number of snapshot</para>
        /// <para lang="ja">静止画のフレーム番号</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(49, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SnapShotFile(int streamId,string folderPath,out string dt,out int frame)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a culture-dependent placeholder string, used only because the out slot needs
            // a value. The reply overwrites it.
            dt = default(DateTime).ToString();
            frame = 0;

            MethodInfo mi = new VpuControl_FileOpeIF_SnapShotFileDelegate(VpuControl_FileOpeIF_SnapShotFile).Method;

            // Out placeholders follow the two inputs in declaration order.
            object[] inparam = { streamId, folderPath, dt, frame };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            dt = (string)outValues[0];
            // Unboxing to int throws if the reply carries null in this slot. The order dt then
            // frame follows the out parameters.
            frame = (int)outValues[1];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">
        /// The method to get a snapshot of designated frame.</para>
        /// <para lang="ja">
        /// 指定日時のフレームの静止画（複数静止画指定可）取得メソッドです。</para>
        /// </summary>
        /// <remarks>
        /// <para lang="en">
        /// When playing multiple streams, snapshot of the first stream is acquired
        /// When being less than display at the specified time, frame nearest at previous time is issued in frame
        /// </para>
        /// <para lang="ja">
        /// マルチストリーム再生時は 1つ目のストリームの静止画が取得される
        /// 指定時刻に表示が無い場合、その前の最も近い時刻のフレームをframeに返却
        /// （再生中の静止画取得の場合、再生一時停止状態を解除する（リレー再生への設定は未実施）
        /// </para>
        /// </remarks>
        /// <param name="folderPath">
        /// <para lang="en">Folder path(up limit:256byte)</para>
        /// <para lang="ja">フォルダーパス（上限:256byte）</para>
        /// </param>
        /// <param name="isStabilize">
        /// <para lang="en">Stabilized snapshot acquisition (true:need/false:don't need)</para>
        /// <para lang="ja">補正後静止画の取得(true:必要/false:不要)</para>
        /// </param>
        /// <param name="datetime">
        /// <para lang="en">Flag that attaches time to image (true:Attach/false:Do not attach)</para>
        /// <para lang="ja">画像への時刻の付与を行うフラグ(true:付与する/false:付与しない)</para>
        /// </param>
        /// <param name="trigger">
        /// <para lang="en">Flag that attaches event trigger to image (true:Attach/false:Do not attach)</para>
        /// <para lang="ja">画像へのイベントトリガーの付与を行うフラグ(true:付与する/false:付与しない)</para>
        /// </param>
        /// <param name="vehicleid">
        /// <para lang="en">Flag that attaches vehicle ID image (true:Attach/false:Do not attach)</para>
        /// <para lang="ja">画像への車両IDの付与を行うフラグ(true:付与する/false:付与しない)</para>
        /// </param>
        /// <param name="officerid">
        /// <para lang="en">Flag that attaches officer ID to image (true:Attach/false:Do not attach)</para>
        /// <para lang="ja">画像へのオフィサーIDの付与を行うフラグ(true:付与する/false:付与しない)</para>
        /// </param>
        /// <param name="cameraid">
        /// <para lang="en">Flag that attaches camera ID to image(true:Attach/false:Do not attach)</para>
        /// <para lang="ja">画像へのカメラIDの付与を行うフラグ(true:付与する/false:付与しない)</para>
        /// </param>
        /// <param name="dt">
        /// <para lang="en">Time information of frame</para>
        /// <para lang="ja">フレームの時間情報</para>
        /// </param>
        /// <param name="mainCh">
        /// <para lang="en">Channel number of fixed camera image</para>
        /// <para lang="ja">固定画像のチャンネル番号</para>
        /// </param>
        /// <param name="subCh">
        /// <para lang="en">Snapshot acquisition channel number of wearable camera</para>
        /// <para lang="ja">ウェアラブルカメラのスナップショット取得チャンネル番号</para>
        /// </param>
        /// <param name="frame">
        /// <para lang="en">Snapshot Frame number</para>
        /// <para lang="ja">スナップショットのフレーム番号</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(50, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SnapShotFileVer25(string folderPath,bool isStabilize,bool datetime,bool trigger,bool vehicleid,bool officerid,bool cameraid,out string dt,out int mainCh,out int subCh,out int frame)
        {
            ICVApplication.AppLogger.Trace("");
            // This placeholder is overwritten from the reply, like the three integer slots below
            // it.
            dt = default(DateTime).ToString();
            mainCh = 0;
            subCh = 0;
            frame = 0;

            MethodInfo mi = new VpuControl_FileOpeIF_SnapShotFileVer25Delegate(VpuControl_FileOpeIF_SnapShotFileVer25).Method;

            // All eleven parameters are sent: seven inputs first, then four out placeholders.
            object[] inparam = { folderPath,isStabilize,datetime,trigger,vehicleid,officerid,cameraid,dt,mainCh,subCh,frame };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            // Indexes 0–3 follow the order of the out parameters dt, mainCh, subCh and frame.
            // Reordering the signature changes which value lands where.
            dt = (string)outValues[0];
            mainCh = (int)outValues[1];
            subCh = (int)outValues[2];
            frame = (int)outValues[3];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get BWC time information.</para>
        /// <para lang="ja">BWC時刻情報取得メソッドです。</para>
        /// </summary>
        /// <param name="info">
        /// <para lang="en">[O]BWC time information</para>
        /// <para lang="ja">[O]BWC時刻情報</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(51, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetBWCTimeInfo(out FESDK.TimeInfo.TimeZoom info)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot, replaced from the reply.
            info = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetBWCTimeInfoDelegate(VpuControl_FileOpeIF_GetBWCTimeInfo).Method;

            object[] inparam = { info };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            info = (FESDK.TimeInfo.TimeZoom)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get recording object channel number & number of winter booth</para>
        /// <para lang="ja">再生対象録画チャンネル番号＆ブース数取得メソッドです。</para>
        /// </summary>
        /// <param name="channel">
        /// <para lang="en">[O]Recording object channel number [Number of array = 2] / Numbering for BWC is Main [0] / Sub [1]</para>
        /// <para lang="ja">[O]録画対象チャンネル番号 [配列数=2] / BWC用の採番 Main[0] / Sub[1]</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(52, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetViewChannelId(out int[] channel)
        {
            ICVApplication.AppLogger.Trace("");
            // The two-element array is a placeholder matching the documented Main[0] / Sub[1]
            // layout. The reply's array replaces it, and its length is not checked here.
            channel = new int[2];

            MethodInfo mi = new VpuControl_FileOpeIF_GetViewChannelIdDelegate(VpuControl_FileOpeIF_GetViewChannelId).Method;

            object[] inparam = { channel };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            channel = (int[])outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The BWC card information acquisition method</para>
        /// <para lang="ja">BWCカード情報取得メソッドです。</para>
        /// </summary>
        /// <param name="cardInfo">
        /// <para lang="en">[O]BWC recording unit card information</para>
        /// <para lang="ja">[O]BWC記録装置カード情報</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(53, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetCardInfoBWC(out CardInfo cardInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot, replaced from the reply.
            cardInfo = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetCardInfoBWCDelegate(VpuControl_FileOpeIF_GetCardInfoBWC).Method;

            object[] inparam = { cardInfo };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            cardInfo = (CardInfo)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to set video stabilization.</para>
        /// <para lang="ja">映像安定化設定メソッドです。</para>
        /// </summary>
        /// <param name="mode">
        /// <para lang="en">Correction mode [true]:The correcting [false]:Not correcting</para>
        /// <para lang="ja">補正モード [true]:補正する [false]:補正しない</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(54, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SetStabilizationMode(bool mode)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SetStabilizationModeDelegate(VpuControl_FileOpeIF_SetStabilizationMode).Method;

            object[] inparam = { mode };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get officer list.</para>
        /// <para lang="ja">オフィサー一覧取得メソッドです。</para>
        /// </summary>
        /// <param name="bm">
        /// <para lang="en">Bookmark specified parameters </para>
        /// <para lang="ja">ブックマーク指定パラメータ </para>
        /// </param>
        /// <param name="officerInfoList">
        /// <para lang="en">[O]List of officer information</para>
        /// <para lang="ja">[O]オフィサー情報リスト</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(55, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetOfficerListFromBookmark(string bm,out List<COMMON.OfficerInfo> officerInfoList)
        {
            ICVApplication.AppLogger.Trace("");
            // This is a null placeholder for the out slot, replaced from the reply.
            officerInfoList = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetOfficerListFromBookmarkDelegate(VpuControl_FileOpeIF_GetOfficerListFromBookmark).Method;

            object[] inparam = { bm,officerInfoList };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            officerInfoList = (List<COMMON.OfficerInfo>)outValues[0];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to set the beam form angle of microphone.</para>
        /// <para lang="ja">マイクの指向角度の設定メソッドです。</para>
        /// </summary>
        /// <param name="instance_id">
        /// <para lang="en">Instance id</para>
        /// <para lang="ja">Instance id</para>
        /// </param>
        /// <param name="dAngleH">
        /// <para lang="en">Horizontal angle [-180, 180]</para>
        /// <para lang="ja">水平角度。[-180, 180]</para>
        /// </param>
        /// <param name="dAngleV">
        /// <para lang="en">Vertical angle [-90, 90]</para>
        /// <para lang="ja">垂直角度。[-90, 90]</para>
        /// </param>
        /// <param name="directionNo">
        /// <para lang="en">Index[0-2] of designated beam form. Indexes correspond to each camera</para>
        /// <para lang="ja">指定するビームフォームのインデックス[0-2]。Inデックスとカメラ位置が対応する</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(56, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_MicBFAngle(int instance_id, double dAngleH, double dAngleV, int directionNo)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_MicBFAngleDelegate(VpuControl_FileOpeIF_MicBFAngle).Method;

            // The documented ranges of -180 to 180, -90 to 90 and 0 to 2 are not checked here.
            // Out-of-range values are sent as they are.
            object[] inparam = { instance_id, dAngleH, dAngleV, directionNo };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to set noise reduction mode</para>
        /// <para lang="ja">ノイズリダクションの設定メソッドです。</para>
        /// </summary>
        /// <param name="mode">
        /// <para lang="en">Noise reduction mode [true]:mode on [false]: mode off</para>
        /// <para lang="ja">ノイズリダクションのモード [true]:モードオン [false]:モードオフ</para>
        /// </param>
        /// <param name="instance_id">
        /// <para lang="en">Instance id</para>
        /// <para lang="ja">Instance id</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(57, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_SetNoiseReductionMode(bool mode, int instance_id)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_SetNoiseReductionModeDelegate(VpuControl_FileOpeIF_SetNoiseReductionMode).Method;

            object[] inparam = { mode, instance_id };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The method to get officer list and category·case file number from bookmark.</para>
        /// <para lang="ja">ブックマークからのオフィサー・分類・事件番号のリスト取得メソッド</para>
        /// </summary>
        /// <param name="bm">
        /// <para lang="en">Bookmark specified parameters </para>
        /// <para lang="ja">ブックマーク指定パラメータ </para>
        /// </param>
        /// <param name="officerInfoList">
        /// <para lang="en">[O]List of officer information</para>
        /// <para lang="ja">[O]オフィサー情報リスト</para>
        /// </param>
        /// <param name="classify">
        /// <para lang="en">[O]Classification</para>
        /// <para lang="ja">[O]分類</para>
        /// </param>
        /// <param name="caseFile">
        /// <para lang="en">[O]Case flie number</para>
        /// <para lang="ja">[O]事件番号</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(58, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_GetOfficerListWithClassifyCaseFileFromBM(string bm, out List<COMMON.OfficerInfo> officerInfoList, out string classify, out string caseFile)
        {
            ICVApplication.AppLogger.Trace("");
            officerInfoList = null;
            classify = null;
            caseFile = null;

            MethodInfo mi = new VpuControl_FileOpeIF_GetOfficerListWithClassifyCaseFileFromBMDelegate(VpuControl_FileOpeIF_GetOfficerListWithClassifyCaseFileFromBM).Method;

            object[] inparam = { bm, officerInfoList, classify, caseFile };
            var icvApiMsg = CreateMessageData(inparam, mi);

            var response = SMsg(icvApiMsg);

            var outValues = CreateResponseOutParam(response.ApiOutData, mi);
            // The out values come back in the order officerInfoList, classify, caseFile. bm is the
            // only input and takes no index.
            officerInfoList = (List<COMMON.OfficerInfo>)outValues[0];
            classify = (string)outValues[1];
            caseFile = (string)outValues[2];

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(response.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The FE firmware version acquisition method</para>
        /// <para lang="ja">FEファームウェアバージョン取得メソッドです。</para>
        /// </summary>
        /// <returns>
        /// <para lang="en">FE firmware version</para>
        /// <para lang="ja">FEファームウェアバージョン </para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(59, MsgSyncType.SignalMsg)]
        public string VpuControl_FileOpeIF_GetFEVerInVPU()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_GetFEVerInVPUDelegate(VpuControl_FileOpeIF_GetFEVerInVPU).Method;

            object[] inparam = {};
            var icvApiMsg = CreateMessageData(inparam, mi);

            // The version string is returned directly. Null passes through the cast unchanged.
            return (string)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// <para lang="en">The VPU cp firmware version acquisition method</para>
        /// <para lang="ja">VPU cpファームウェアバージョン取得メソッドです。  </para>
        /// </summary>
        /// <returns>
        /// <para lang="en">VPU cp firmware version</para>
        /// <para lang="ja">VPU cpファームウェアバージョン</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(60, MsgSyncType.SignalMsg)]
        public string VpuControl_FileOpeIF_GetCPVerInVPU()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_GetCPVerInVPUDelegate(VpuControl_FileOpeIF_GetCPVerInVPU).Method;

            object[] inparam = { };
            var icvApiMsg = CreateMessageData(inparam, mi);

            // The version string is returned directly. Null passes through the cast unchanged.
            return (string)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
		}

        /// <summary>
        /// <para lang="en">FECP fireware lock method</para>
        /// <para lang="ja">FECPファームウェアのロック(更新禁止）メソッドです。</para>
        /// </summary>
        /// <returns>
        /// <para lang="en">If successful, return 0; If NG, not 0</para>
        /// <para lang="ja">成功、0を返却。失敗、0以外</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(61, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_FECPFirmLock()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_FECPFirmLockDelegate(VpuControl_FileOpeIF_FECPFirmLock).Method;

            object[] inparam = { };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }
        
        /// <summary>
        /// <para lang="en">FECP fireware unlock method</para>
        /// <para lang="ja">FECPファームウェアのアンロック(更新許可）メソッドです。  </para>
        /// </summary>
        /// <returns>
        /// <para lang="en">If successful, return 0;If NG, not 0</para>
        /// <para lang="ja">成功、0を返却。失敗、0以外</para>
        /// </returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(62, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_FECPFirmUnLock()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_FECPFirmUnLockDelegate(VpuControl_FileOpeIF_FECPFirmUnLock).Method;

            object[] inparam = { };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }

        #region [ICVAPI(63) reserved for 3.51.37-02]
        /// <summary>
        /// <para lang="en">View mode changing method.</para>
        /// <para lang="ja">ビューモード変更メソッドです。</para>
        /// </summary>
        /// <param name="viewMode">
        /// <para lang="en">View mode type</para>
        /// <para lang="ja">ビューモードの種類</para>
        /// </param>
        /// <param name="movement">
        /// <para lang="en">Move direction and movement from original position</para>
        /// <para lang="ja">移動方向及び元位置から移動量</para>
        /// </param>
        /// <param name="executionFrag">
        /// <para lang="en">true : execution / false : only evaluate</para>
        /// <para lang="ja">true : 実行する / false : 動作可不可のみ評価</para>
        /// </param>
        /// <returns>
        /// <para lang="en">Result status</para>
        /// <para lang="ja">結果ステータス</para>
        /// </returns>
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(63, MsgSyncType.SignalMsg)]
        public ResultCode VpuControl_FileOpeIF_ChangeArchiveViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new VpuControl_FileOpeIF_ChangeArchiveViewAreaTypeDelegate(VpuControl_FileOpeIF_ChangeArchiveViewAreaType).Method;

            // Passing false for executionFrag asks only for an evaluation, per the docs. It uses
            // the same message path.
            object[] inparam = { viewMode, movement, executionFrag };
            var icvApiMsg = CreateMessageData(inparam, mi);

            return (ResultCode)Lorvolin.PRIVATRA.ICV.APFW.Util.DataContractUtil.toObject(SMsg(icvApiMsg).ApiReturn, mi.ReturnType);
        }
        #endregion

        /// <summary>
        /// Each of these private delegates exists only to obtain the MethodInfo of the public
        /// method with the same name. Parameter order and types must track that method.
        /// </summary>
        private delegate ResultCode VpuControl_FileOpeIF_AudioMuteDelegate(int audioInCh, AudioOutputMode mode);
        private delegate ResultCode VpuControl_FileOpeIF_BackwardPlayDelegate(int streamId, int speed, string jumptime);
        private delegate ResultCode VpuControl_FileOpeIF_ChangeArchiveCameraToDoubleDelegate();
        private delegate ResultCode VpuControl_FileOpeIF_ChangeArchiveCameraToSingleDelegate(int channelNumber);
        private delegate ResultCode VpuControl_FileOpeIF_ChangeArchiveOneCameraDelegate(VideoWindowType type, int channelNumber);
        private delegate ResultCode VpuControl_FileOpeIF_ChangeArchiveViewAreaTypeDelegate(ViewAreaType viewMode, int movement, bool executionFrag);
        private delegate List<StreamFiles> VpuControl_FileOpeIF_ConvertUrlList25Delegate(List<string> urls);
        private delegate ResultCode VpuControl_FileOpeIF_DeleteBookmarkDelegate(string dt);
        private delegate ResultCode VpuControl_FileOpeIF_DeleteCaseFileNumberDelegate();
        private delegate ResultCode VpuControl_FileOpeIF_DeleteClassifyDelegate(string dt);
        private delegate ResultCode VpuControl_FileOpeIF_DeleteFileDelegate(string url);
        private delegate ResultCode VpuControl_FileOpeIF_DeleteSnapshotDelegate(string dt, int frame);
        private delegate ResultCode VpuControl_FileOpeIF_FECPFirmLockDelegate();
        private delegate ResultCode VpuControl_FileOpeIF_FECPFirmUnLockDelegate();
        private delegate ResultCode VpuControl_FileOpeIF_ForwardPlayDelegate(int streamId, int speed, string jumptime);
        /// <summary>
        /// Out parameters in a delegate keep the same ByRef parameter types as the method, which
        /// the response unpacking depends on.
        /// </summary>
        private delegate ResultCode VpuControl_FileOpeIF_GetBWCTimeInfoDelegate(out FESDK.TimeInfo.TimeZoom info);
        private delegate ResultCode VpuControl_FileOpeIF_GetBookmarkListDelegate(out BookmarkList list);
        private delegate string VpuControl_FileOpeIF_GetCPVerInVPUDelegate();
        private delegate ResultCode VpuControl_FileOpeIF_GetCardInfoBWCDelegate(out CardInfo cardInfo);
        private delegate ResultCode VpuControl_FileOpeIF_GetCardInfoDelegate(out CardInfo cardInfo);
        private delegate ResultCode VpuControl_FileOpeIF_GetCaseFileNumberDelegate(out string number);
        private delegate ResultCode VpuControl_FileOpeIF_GetCaseFileNumberListDelegate(out Dictionary<string, string> numberList);
        private delegate ResultCode VpuControl_FileOpeIF_GetClassifyCaseFileInfoDelegate(string filePath, out string classify, out string number);
        private delegate ResultCode VpuControl_FileOpeIF_GetClassifyListDelegate(out ClassifyList list);
        private delegate ResultCode VpuControl_FileOpeIF_GetConnectedCameraFromFileDelegate(out ConnectingStatus[] cameraStatus);
        private delegate string VpuControl_FileOpeIF_GetFEVerInVPUDelegate();
        private delegate ResultCode VpuControl_FileOpeIF_GetFileOfficerInfoDelegate(out FEBase.OfficerInfo info);
        private delegate ResultCode VpuControl_FileOpeIF_GetFileSizeDelegate(string urls, out long size);
        private delegate ResultCode VpuControl_FileOpeIF_GetMetaInfoDelegate(string file, MetaInfo info, out MetaInfo outInfo);
        private delegate ResultCode VpuControl_FileOpeIF_GetMetaInfoWithBMDelegate(string file, MetaInfo info, string anotherBookmark ,out MetaInfo outInfo);
        private delegate ResultCode VpuControl_FileOpeIF_GetOfficerListFromBookmarkDelegate(string bm, out List<COMMON.OfficerInfo> officerInfoList);
        private delegate ResultCode VpuControl_FileOpeIF_GetOfficerListWithClassifyCaseFileFromBMDelegate(string bm, out List<COMMON.OfficerInfo> officerInfoList, out string classify, out string caseFile);
        private delegate ResultCode VpuControl_FileOpeIF_GetPlayTimeInfoDelegate(out FEBase.PlayTimeInfo playTimeInfo);
        private delegate SSDUsage VpuControl_FileOpeIF_GetSSDUsageDelegate(int slot);
        private delegate ResultCode VpuControl_FileOpeIF_GetSeekDelegate(int streamId, out string dt);
        private delegate ResultCode VpuControl_FileOpeIF_GetSelectFileDelegate(out string url);
        private delegate ResultCode VpuControl_FileOpeIF_GetSnapshotListDelegate(out SnapshotList list);
        private delegate ResultCode VpuControl_FileOpeIF_GetUrlListDelegate(int slotNo, out string[] urlList);
        private delegate ResultCode VpuControl_FileOpeIF_GetViewChannelIdDelegate(out int[] channel);
        private delegate ResultCode VpuControl_FileOpeIF_GetWcamExistsDelegate(out bool isExist);
        private delegate bool VpuControl_FileOpeIF_IsImportingDelegate();
        private delegate bool VpuControl_FileOpeIF_IsPlayingDelegate();
        private delegate bool VpuControl_FileOpeIF_IsVpuVer30_30Delegate(string firmwareVersion);
        private delegate ResultCode VpuControl_FileOpeIF_MicBFAngleDelegate(int instance_id, double dAngleH, double dAngleV, int directionNo);
        private delegate ResultCode VpuControl_FileOpeIF_NextFrameDelegate(int streamId);
        private delegate ResultCode VpuControl_FileOpeIF_PauseDelegate(int streamId);
        private delegate ResultCode VpuControl_FileOpeIF_PlayDelegate(int streamId);
        private delegate ResultCode VpuControl_FileOpeIF_PrevFrameDelegate(int streamId);
        private delegate ResultCode VpuControl_FileOpeIF_SetBookmarkDelegate(Bookmark bookmark);
        private delegate ResultCode VpuControl_FileOpeIF_SetCaseFileNumberDelegate(string number);
        private delegate ResultCode VpuControl_FileOpeIF_SetClassifyDelegate(Classify classify, bool force, string url);
        private delegate ResultCode VpuControl_FileOpeIF_SetNoiseReductionModeDelegate(bool mode, int instance_id);
        /// <summary>
        /// A void return type means the stub has no return value to convert, so those two methods
        /// skip the toObject step.
        /// </summary>
        private delegate void VpuControl_FileOpeIF_SetSSDUsageDelegate(int slot, SSDUsage usage);
        private delegate ResultCode VpuControl_FileOpeIF_SetSeekDelegate(int streamId, string dt);
        private delegate void VpuControl_FileOpeIF_SetSelectFileDelegate(string url, StreamFiles streamFiles);
        private delegate ResultCode VpuControl_FileOpeIF_SetSnapshotDelegate(Snapshot snapshot);
        private delegate ResultCode VpuControl_FileOpeIF_SetStabilizationModeDelegate(bool mode);
        private delegate ResultCode VpuControl_FileOpeIF_SetUserTagDelegate(string id, string tag);
        private delegate ResultCode VpuControl_FileOpeIF_SlowBackwardPlayDelegate(int streamId, int speed);
        private delegate ResultCode VpuControl_FileOpeIF_SlowForwardPlayDelegate(int streamId, int speed);
        private delegate ResultCode VpuControl_FileOpeIF_SnapShotFileDelegate(int streamId, string folderPath, out string dt, out int frame);
        private delegate ResultCode VpuControl_FileOpeIF_SnapShotFileVer25Delegate(string folderPath, bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid, out string dt, out int mainCh, out int subCh, out int frame);
        private delegate ResultCode VpuControl_FileOpeIF_StartImportingDelegate(string[] url, string[] localPath, long totalSize);
        private delegate ResultCode VpuControl_FileOpeIF_StopImportingDelegate();
    }
}
