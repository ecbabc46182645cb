/*
 * Forwards each call of this ActiveX-facing API as a synchronous message and turns the reply back
 * into the method's declared return type. Every method follows one pattern. It traces, takes its
 * own MethodInfo through a delegate over itself, and packs its arguments into an object array in
 * signature order. It then builds an ICVAPIMessage with CreateMessageData, sends it through SMsg,
 * and converts the response's ApiReturn with DataContractUtil.toObject to mi.ReturnType. The
 * methods that return nothing discard the response, and the single out-parameter method reads its
 * result from ApiOutData instead. The ICVAPI attributes in this part carry the consecutive numbers
 * 153 through 184, each with MsgSyncType.Sync.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICVActiveXAPI
    /// ActiveX API 連絡用 Stub
    /// </summary>
    public partial class ICVActiveXAPIStub : ICVAPISender, IICVActiveXAPI
    {
        /// <summary>
        /// SaveThumbnailMP4
        /// </summary>
        /// <param name="actXKey">key</param>
        /// <param name="instance_id">instance ID</param>
        /// <param name="process_time">時刻(サムネイル画像を保存する録画時刻)</param>
        /// <param name="file_name">保存先ファイル名(指定n日ファイルが存在した場合は上書きする)</param>
        /// <param name="format">フォーマット(0 : JPEG, 1 : BMP)</param>
        /// <returns>成否</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(153, MsgSyncType.Sync)]
        public bool SaveThumbnailMP4(string actXKey, int instance_id, string process_time, string file_name, int format)
        {
            // The trace entry has an empty message and is written before any message is built, so
            // it appears even when sending or converting fails later in the method.
            ICVApplication.AppLogger.Trace("");
            // Wrapping the method group in its delegate and reading Method yields this very
            // method's MethodInfo. The message and the return conversion are therefore tied to
            // this signature without a name string, and a rename of the method changes what mi
            // reports along with it.
            MethodInfo mi = (new SaveThumbnailMP4Delegate(this.SaveThumbnailMP4)).Method;
            // Arguments go in declared parameter order, which matches the order in which mi lists
            // its parameters. Swapping two entries of the same type, such as process_time and
            // file_name, would still compile, so the order here must be checked by hand.
            object[] param = new object[] { actXKey, instance_id, process_time, file_name, format };
            // CreateMessageData receives both the values and the metadata, so the same helper
            // serves every method in this class regardless of its arity.
            ICVAPIMessage data = CreateMessageData(param, mi);
            // mi.ReturnType is System.Boolean here, so toObject is asked for a bool. The unboxing
            // cast throws NullReferenceException if the converted value is null, and
            // InvalidCastException if it is boxed as another type; it never quietly yields false.
            return (bool)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// PlaySyncJumpMP4
        /// </summary>
        /// <param name="actXKey">key</param>
        /// <param name="instance_id">instance ID</param>
        /// <param name="jump_time">再生スタート時刻</param>
        /// <returns>成否</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(154, MsgSyncType.Sync)]
        public bool PlaySyncJumpMP4(string actXKey, int instance_id, string jump_time)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new PlaySyncJumpMP4Delegate(this.PlaySyncJumpMP4)).Method;
            // jump_time passes through as the caller gave it; this layer does no parsing or format
            // check of the time string.
            object[] param = new object[] { actXKey, instance_id, jump_time };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (bool)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// PlayByTimeMP4
        /// </summary>
        /// <param name="actXKey">Key</param>
        /// <param name="instance_id">Instance ID</param>
        /// <param name="process_time">再生時刻</param>
        /// <returns>成否</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(155, MsgSyncType.Sync)]
        public bool PlayByTimeMP4(string actXKey, int instance_id, string process_time)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new PlayByTimeMP4Delegate(this.PlayByTimeMP4)).Method;
            // This has the same three-slot shape as PlaySyncJumpMP4. Only the method that mi names
            // differs, so the two calls are told apart by metadata rather than by their argument
            // values.
            object[] param = new object[] { actXKey, instance_id, process_time };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (bool)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// SetPlayTimeRangeMP4
        /// </summary>
        /// <param name="actXKey">Key</param>
        /// <param name="instance_id">Instance ID</param>
        /// <param name="play_end">再生終了時刻</param>
        /// <returns>成否</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(156, MsgSyncType.Sync)]
        public bool SetPlayTimeRangeMP4(string actXKey, int instance_id, string play_end)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new SetPlayTimeRangeMP4Delegate(this.SetPlayTimeRangeMP4)).Method;
            // Only the end time is sent; this signature has no start argument.
            object[] param = new object[] { actXKey, instance_id, play_end };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (bool)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// GetPlayTimeRangeMP4
        /// </summary>
        /// <param name="actXKey">KEY</param>
        /// <param name="instance_id">インスタンスId</param>
        /// <returns>再生時間</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(157, MsgSyncType.Sync)]
        public string GetPlayTimeRangeMP4(string actXKey, int instance_id)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new GetPlayTimeRangeMP4Delegate(this.GetPlayTimeRangeMP4)).Method;
            object[] param = new object[] { actXKey, instance_id };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // For string results the cast is a reference conversion. A null from toObject
            // therefore reaches the caller as null instead of throwing, unlike the bool, int and
            // long methods in this class.
            return (string)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// PlayTimeMP4
        /// </summary>
        /// <param name="actXKey">key</param>
        /// <param name="instance_id">instance ID</param>
        /// <returns>現在の再生時刻</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(158, MsgSyncType.Sync)]
        public string PlayTimeMP4(string actXKey, int instance_id)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new PlayTimeMP4Delegate(this.PlayTimeMP4)).Method;
            // Two slots only: the key and the instance ID select the player whose current position
            // is asked for.
            object[] param = new object[] { actXKey, instance_id };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (string)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// GetStartTimeMP4
        /// </summary>
        /// <param name="actXKey">key</param>
        /// <param name="instance_id">instance ID</param>
        /// <returns>映像の開始時刻＝イベントタイムスタート</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(159, MsgSyncType.Sync)]
        public string GetStartTimeMP4(string actXKey, int instance_id)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new GetStartTimeMP4Delegate(this.GetStartTimeMP4)).Method;
            object[] param = new object[] { actXKey, instance_id };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // The time comes back as a string in whatever form the receiving side produced; no
            // conversion to DateTime happens here.
            return (string)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// GetEndTimeMP4
        /// </summary>
        /// <param name="actXKey">KEY</param>
        /// <param name="instance_id">インスタンスId</param>
        /// <returns>映像の終了時刻＝イベントタイムストップ</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(160, MsgSyncType.Sync)]
        public string GetEndTimeMP4(string actXKey, int instance_id)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new GetEndTimeMP4Delegate(this.GetEndTimeMP4)).Method;
            object[] param = new object[] { actXKey, instance_id };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (string)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// GetSnapShotTimeMP4
        /// </summary>
        /// <param name="actXKey">KEY</param>
        /// <param name="instance_id">インスタンスId</param>
        /// <returns>スナップショット再生時の再生時刻</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(161, MsgSyncType.Sync)]
        public string GetSnapShotTimeMP4(string actXKey, int instance_id)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new GetSnapShotTimeMP4Delegate(this.GetSnapShotTimeMP4)).Method;
            object[] param = new object[] { actXKey, instance_id };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (string)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// GetWindowHandleMP4
        /// </summary>
        /// <param name="mp4Handle">mp4Handle</param>
        /// <returns>なし</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(162, MsgSyncType.Sync)]
        public void GetWindowHandleMP4(out int mp4Handle)
        {
            ICVApplication.AppLogger.Trace("");
            // An out parameter must be definitely assigned before it is read, and the next lines
            // read mp4Handle into the array. It is therefore set to 0 first, and that 0 is what
            // travels in the message. Because out is by reference, the caller's variable already
            // holds 0 from this point on.
            mp4Handle = 0;
            MethodInfo mi = (new GetWindowHandleMP4Delegate(this.GetWindowHandleMP4)).Method;
            object[] param = new object[] { mp4Handle };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // The response is kept in a variable because the result lies in ApiOutData, not in
            // ApiReturn, which this method does not read.
            ICVAPIResponse res = this.SMsg(data);
            // CreateResponseOutParam turns ApiOutData into an object array with the help of mi.
            // The handle is taken from index 0, the position of mp4Handle as the only parameter.
            object[] result = CreateResponseOutParam(res.ApiOutData, mi);
            // Unboxing to int throws if that slot is null or holds another boxed type, such as a
            // long. In that case the exception propagates and the caller's variable keeps the 0
            // assigned above.
            mp4Handle = (int)result[0];
        }

        /// <summary>
        /// VPUNet_GetFEIPAddress
        /// </summary>
        /// <returns>IPアドレス</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(163, MsgSyncType.Sync)]
        public string VPUNet_GetFEIPAddress()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new VPUNet_GetFEIPAddressDelegate(this.VPUNet_GetFEIPAddress)).Method;
            // With no arguments the array is empty but not null, so CreateMessageData still
            // receives a real array of length zero.
            object[] param = new object[] { };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (string)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// EvScanAuthEx
        /// 認証コード取得指示
        /// </summary>
        /// <param name="actXKey">Key</param>
        /// <param name="ip">ネットワークカメラの ip アドレス</param>
        /// <param name="port_no">ネットワークカメラの ポート番号</param>
        /// <param name="systemname">システム名 制御にて認証コードを取得したい場合は
        /// AUTHCODE_VPUCONTROL_SYSTEM。
        /// Web System にて認証コードを取得したい場合は
        /// AUTHCODE_VPUWEB_SYSTEM。</param>
        /// <returns>エラーコード</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(164, MsgSyncType.Sync)]
        public int EvScanAuthEx(string actXKey, string ip, int port_no, string systemname)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new EvScanAuthExDelegate(this.EvScanAuthEx)).Method;
            // ip, port_no and systemname are sent as given. Nothing here checks the port range or
            // the system name, so any check happens only on the receiving side, if at all.
            object[] param = new object[] { actXKey, ip, port_no, systemname };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // mi.ReturnType is System.Int32 here, so ApiReturn must convert to a boxed int for the
            // unboxing cast to succeed.
            return (int)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// EvGetChallengeCodeEx
        /// エラーコード確認
        /// (認証コード取得に成功した場合は確認できます)
        /// </summary>
        /// <param name="actXKey">Key</param>
        /// <returns>認証コード</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(165, MsgSyncType.Sync)]
        public string EvGetChallengeCodeEx(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new EvGetChallengeCodeExDelegate(this.EvGetChallengeCodeEx)).Method;
            // Only the key is sent, so this call carries no address or system name of its own.
            object[] param = new object[] { actXKey };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (string)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// EvConnectServerEx_Auth
        /// EverfocusServerとの認証付き接続
        /// </summary>
        /// <param name="actXKey">Key</param>
        /// <param name="ip">ネットワークカメラの ip アドレス 通信が行われるのでタイムアウト時間を超過することがある。</param>
        /// <param name="port_no">ネットワークカメラの ポート番号</param>
        /// <param name="systemname">システム名 制御で接続したい場合は
        /// SYSTEM_VPUCONTROL。
        /// Web System で接続したい場合は
        /// SYSTEM_VPUWEB。</param>
        /// <param name="rcode">取得した認証コード</param>
        /// <returns>結果コード</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(166, MsgSyncType.Sync)]
        public int EvConnectServerEx_Auth(string actXKey, string ip, int port_no, string systemname, string rcode)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new EvConnectServerEx_AuthDelegate(this.EvConnectServerEx_Auth)).Method;
            // Five slots in signature order, with rcode last; ip and systemname are both strings,
            // so misplacing one of them would not be caught at compile time.
            object[] param = new object[] { actXKey, ip, port_no, systemname, rcode };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (int)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// EvRegisterAuthEx
        /// 認証コード登録指示
        /// </summary>
        /// <param name="actXKey">KEY</param>
        /// <param name="ip">ネットワークカメラのＩＰアドレス</param>
        /// <param name="port_no">ネットワークカメラのポート番号１～６５５３５</param>
        /// <param name="systemname">システム名
        /// 制御にて認証コードを取得したい場合は
        /// AUTHCODE_VPUCONTROL_SYSTEM。
        /// Web System にて認証コードを取得したい場合は
        /// AUTHCODE_VPUWEB_SYSTEM。</param>
        /// <returns>エラーコード</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(167, MsgSyncType.Sync)]
        public int EvRegisterAuthEx(string actXKey, string ip, int port_no, string systemname)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new EvRegisterAuthExDelegate(this.EvRegisterAuthEx)).Method;
            // This has the same four-slot shape as EvScanAuthEx; the two messages differ only
            // through mi and the number on the attribute.
            object[] param = new object[] { actXKey, ip, port_no, systemname };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (int)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// VpuEvControl_EVScanAuth
        /// 認証コード取得指示
        /// </summary>
        /// <param name="actXKey">Key</param>
        /// <returns>エラーコード</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(168, MsgSyncType.Sync)]
        public long VpuEvControl_EVScanAuth(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new VpuEvControl_EVScanAuthDelegate(this.VpuEvControl_EVScanAuth)).Method;
            object[] param = new object[] { actXKey };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // This family returns long, so mi.ReturnType is System.Int64 and the cast needs a
            // boxed long. For example, a value of 5 boxed as int would throw InvalidCastException
            // here even though it fits in a long.
            return (long)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// VpuEvControl_EVGetChallengeCode
        /// 認証コード取得指示
        /// </summary>
        /// <param name="actXKey">Key</param>
        /// <returns>認証コード</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(169, MsgSyncType.Sync)]
        public string VpuEvControl_EVGetChallengeCode(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new VpuEvControl_EVGetChallengeCodeDelegate(this.VpuEvControl_EVGetChallengeCode)).Method;
            object[] param = new object[] { actXKey };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // The string cast lets a null code through to the caller unchanged.
            return (string)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// VpuEvControl_EVConnectServerAuth
        /// EverfocusServerとの認証付き接続
        /// </summary>
        /// <param name="actXKey">KEY</param>
        /// <param name="rcode">取得した認証コード</param>
        /// <returns>結果コード</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(170, MsgSyncType.Sync)]
        public long VpuEvControl_EVConnectServerAuth(string actXKey, string rcode)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new VpuEvControl_EVConnectServerAuthDelegate(this.VpuEvControl_EVConnectServerAuth)).Method;
            // Unlike EvConnectServerEx_Auth, no address, port or system name is sent; the message
            // holds only the key and rcode.
            object[] param = new object[] { actXKey, rcode };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (long)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// VpuEvControl_EVRegisterAuth
        /// 認証コード登録指示
        /// </summary>
        /// <param name="actXKey">Key</param>
        /// <returns>エラーコード</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(171, MsgSyncType.Sync)]
        public long VpuEvControl_EVRegisterAuth(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new VpuEvControl_EVRegisterAuthDelegate(this.VpuEvControl_EVRegisterAuth)).Method;
            object[] param = new object[] { actXKey };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // The result is converted to long in the same way as VpuEvControl_EVScanAuth, so the
            // same boxed-type requirement applies.
            return (long)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// CreateBWCNet
        /// </summary>
        /// <param name="clientType">ClientType</param>
        /// <param name="actXKey">技術標準化の非同期でAPI操作を行う為のキー</param>
        ///<returns>BlueWorksCloud利用フラグ</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(172, MsgSyncType.Sync)]
        public bool CreateBWCNet(ClientType clientType, string actXKey)
        {
            ICVApplication.AppLogger.Trace("");
            // The method group is written without "this.", which binds to the same instance
            // method, so mi is obtained exactly as in the other methods.
            MethodInfo mi = (new CreateBWCNetDelegate(CreateBWCNet)).Method;
            // clientType comes first and actXKey second, as declared. This is the reverse of the
            // other key-taking methods, where the key leads.
            object[] param = new object[] { clientType, actXKey };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (bool)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }
        /// <summary>
        /// セットイベントメソッド。
        /// IsDisposeに値を設定します。
        /// </summary>
        /// <param name="flg">Disposeしたいかのフラグ</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(173, MsgSyncType.Sync)]
        public void BWCNet_SetIsDispose(bool flg)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_SetIsDisposeDelegate(this.BWCNet_SetIsDispose)).Method;
            object[] param = new object[] { flg };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // SMsg's response is discarded, so nothing about success or failure reaches the caller
            // through a return value.
            this.SMsg(data);
        }
        /// <summary>
        /// 接続先検索を開始します。
        /// </summary>
        /// <param name="authInfo">認証情報</param>
        /// <param name="broadCastAddress">ブロードキャストアドレス</param>
        /// <param name="piSearchTime">検索間隔(sec)※0のときはデフォルト(10秒)</param>
        /// <param name="boNoLog">ログ出力フラグ</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(174, MsgSyncType.Sync)]
        public void BWCNet_SearchDevice(Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo, string broadCastAddress, int piSearchTime, bool boNoLog)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_SearchDeviceDelegate(this.BWCNet_SearchDevice)).Method;
            // piSearchTime is passed as is, 0 included; no default value is substituted in this
            // method. authInfo travels as a single element of the array.
            object[] param = new object[] { authInfo, broadCastAddress, piSearchTime, boNoLog };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // Starting a search returns nothing here; the outcome has to be requested separately
            // through BWCNet_GetSearchResult, which sends its own message.
            this.SMsg(data);
        }

        /// <summary>
        /// 接続先検索の結果を返却します。
        /// </summary>
        /// <param name="boNoLog">ログ出力フラグ</param>
        /// <returns>検索結果</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(175, MsgSyncType.Sync)]
        public BWCScanInfo BWCNet_GetSearchResult(bool boNoLog)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_GetSearchResultDelegate(this.BWCNet_GetSearchResult)).Method;
            object[] param = new object[] { boNoLog };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // BWCScanInfo is recovered from ApiReturn through mi.ReturnType. The cast then
            // requires toObject to produce exactly that type or a type derived from it.
            return (BWCScanInfo)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// BlueWorksCloud認証を行います。
        /// </summary>
        /// <param name="authInfo">認証情報</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(176, MsgSyncType.Sync)]
        public void BWCNet_RegisterAuth(Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_RegisterAuthDelegate(this.BWCNet_RegisterAuth)).Method;
            object[] param = new object[] { authInfo };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // As with the other methods that return nothing, the response is discarded after the
            // send.
            this.SMsg(data);
        }

        /// <summary>
        /// 対象デバイスに接続します
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="authInfo">認証情報</param>
        /// <returns>接続結果</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(177, MsgSyncType.Sync)]
        public VPUNetConnectRetCD BWCNet_Connect(string ipAddress, Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_ConnectDelegate(this.BWCNet_Connect)).Method;
            object[] param = new object[] { ipAddress, authInfo };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // The target type is read from mi.ReturnType, so the conversion and the cast always
            // agree with the declared VPUNetConnectRetCD.
            return (VPUNetConnectRetCD)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// 対象デバイスから切断します。
        /// </summary>
        /// <returns>成否 true：成功 fasle：失敗</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(178, MsgSyncType.Sync)]
        public bool BWCNet_Disconnect()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_DisconnectDelegate(this.BWCNet_Disconnect)).Method;
            object[] param = new object[] { };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // A parameterless call: the empty array is sent and the reply is converted to bool,
            // with the same unboxing rules as SaveThumbnailMP4.
            return (bool)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// 対象デバイスに対して疎通が、取れているかを返却します。
        /// </summary>
        /// <returns>成否 true：成功 fasle：失敗</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(179, MsgSyncType.Sync)]
        public bool BWCNet_IsAliveBWC()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_IsAliveBWCDelegate(this.BWCNet_IsAliveBWC)).Method;
            object[] param = new object[] { };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // This is shaped exactly like BWCNet_Disconnect; only mi and the attribute number set
            // the two apart.
            return (bool)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// 対象デバイスに通信リクエストを送信し通信結果を返却します。
        /// </summary>
        /// <param name="request">通信リクエスト</param>
        /// <returns>通信結果</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(180, MsgSyncType.Sync)]
        public string[] BWCNet_SendRequest(string[] request)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_SendRequestDelegate(this.BWCNet_SendRequest)).Method;
            // The whole string array becomes one element of param. If request were passed directly
            // where an object[] is expected, array covariance would treat each string as a
            // separate argument.
            object[] param = new object[] { request };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // The cast to string[] lets null through but throws if toObject returns, for instance,
            // an object[] that holds strings.
            return (string[])DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// 対象デバイスのファイルリストを取得します。
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <returns>ファイルリスト</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(181, MsgSyncType.Sync)]
        public string[] BWCNet_GetFileList(string ipAddress)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_GetFileListDelegate(this.BWCNet_GetFileList)).Method;
            object[] param = new object[] { ipAddress };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // The file list comes back as a string array converted through mi.ReturnType, like
            // BWCNet_SendRequest.
            return (string[])DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// 対象デバイスのブックマークファイルをダウンロードします。
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="eventName">カメラ名.イベント名</param>
        /// <param name="filename">ファイル名</param>
        /// <returns>成否</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(182, MsgSyncType.Sync)]
        public bool BWCNet_DownloadBookMarkFile(string ipAddress, string eventName, string filename)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_DownloadBookMarkFileDelegate(this.BWCNet_DownloadBookMarkFile)).Method;
            // ipAddress, eventName and filename are all strings, so only their position in this
            // array tells them apart on the other side.
            object[] param = new object[] { ipAddress, eventName, filename };
            ICVAPIMessage data = CreateMessageData(param, mi);
            return (bool)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// 対象デバイスのストリーム設定を取得します。
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <returns>ストリーム設定</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(183, MsgSyncType.Sync)]
        public BWCStreamSetting BWCNet_GetStreamSetting(string ipAddress)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_GetStreamSettingDelegate(this.BWCNet_GetStreamSetting)).Method;
            object[] param = new object[] { ipAddress };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // The stream settings come back as the type named by mi.ReturnType, so no separate
            // type argument has to be kept in step.
            return (BWCStreamSetting)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }
        /// <summary>
        /// 対象デバイスの時刻設定を取得します。
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <returns>時刻設定情報</returns>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(184, MsgSyncType.Sync)]
        public BWCTimeSetting BWCNet_GetTimeSetting(string ipAddress)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo mi = (new BWCNet_GetTimeSettingDelegate(this.BWCNet_GetTimeSetting)).Method;
            object[] param = new object[] { ipAddress };
            ICVAPIMessage data = CreateMessageData(param, mi);
            // This follows the same pattern, with BWCTimeSetting as the conversion target and
            // ipAddress as the only slot.
            return (BWCTimeSetting)DataContractUtil.toObject(this.SMsg(data).ApiReturn, mi.ReturnType);
        }

    }
}
