/*
 * Exposes a set of ICV ActiveX operations as client-side stubs that forward each call as a
 * message. Each public method packs its arguments into an Object array, pairs it with its own
 * MethodInfo, and passes both to CreateMessageData inherited from ICVAPISender. The resulting
 * ICVAPIMessage goes to SMsg, and DataContractUtil.toObject turns the response's ApiReturn back
 * into the method's declared return type. The three methods with an out parameter also read
 * ApiOutData through CreateResponseOutParam. The private APIEnum constants link each method,
 * through its ICVAPIAttribute, to a number from the ICVActiveXAPI enumeration, and every method is
 * marked MsgSyncType.Send.
 */
using System;
using System.IO;
using System.Reflection;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW.Util;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    public partial class ICVActiveXAPIStub : ICVAPISender, IICVActiveXAPI
    {
        /// <summary>
        /// API番号（API.csのICVActiveXAPIの順）
        /// </summary>
        private static class APIEnum
        {
            /// <summary>
            /// Each constant holds, as an int, the ICVActiveXAPI member with the same name plus a
            /// leading underscore. Because it is const, it is a compile-time value and can be
            /// passed to ICVAPIAttribute on the matching method below. Its number changes whenever
            /// that enum member's value changes.
            /// </summary>
            public const int SetAspectRatio = (int)ICVActiveXAPI._SetAspectRatio;
            public const int SaveXML = (int)ICVActiveXAPI._SaveXML;
            /// <summary>
            /// Number for OpenURL. A constant whose enum member is missing stops this file
            /// compiling, so a renamed member is caught here.
            /// </summary>
            public const int OpenURL = (int)ICVActiveXAPI._OpenURL;
            public const int SetMetaFile = (int)ICVActiveXAPI._SetMetaFile;
            public const int SetVideoChannel = (int)ICVActiveXAPI._SetVideoChannel;
            /// <summary>
            /// Number for OpenRTP, whose stub sends three int port values after the key. The order
            /// of these lines has no effect on the values, which come from the enum.
            /// </summary>
            public const int OpenRTP = (int)ICVActiveXAPI._OpenRTP;
            /// <summary>
            /// Start of the VpuEvControl_ numbers. The methods that use them take the access key
            /// and never a connection handle.
            /// </summary>
            public const int VpuEvControl_SetParam = (int)ICVActiveXAPI._VpuEvControl_SetParam;
            public const int VpuEvControl_EVDisconnect = (int)ICVActiveXAPI._VpuEvControl_EVDisconnect;
            /// <summary>
            /// Number for VpuEvControl_EVIsAlive, whose stub differs from VpuEvControl_EVDisconnect
            /// only in this number and its delegate.
            /// </summary>
            public const int VpuEvControl_EVIsAlive = (int)ICVActiveXAPI._VpuEvControl_EVIsAlive;
            /// <summary>
            /// Number for the request stub whose result is returned as an untyped Object.
            /// </summary>
            public const int VpuEvControl_EVSendRequest = (int)ICVActiveXAPI._VpuEvControl_EVSendRequest;
            public const int VpuEvControl_EVSendNotify = (int)ICVActiveXAPI._VpuEvControl_EVSendNotify;
            /// <summary>
            /// Number for the one VpuEvControl_ stub that returns a string.
            /// </summary>
            public const int VpuEvControl_GetPIOpenAddr = (int)ICVActiveXAPI._VpuEvControl_GetPIOpenAddr;
            /// <summary>
            /// Start of the Ev...Ex numbers, which continue at EvConnectServerEx and
            /// EvDisconnectEx. Each stub using them, apart from EvConnectServerEx, sends an int
            /// handle after the key.
            /// </summary>
            public const int EvDisconnectServerEx = (int)ICVActiveXAPI._EvDisconnectServerEx;
            public const int EvSendNotifyEx = (int)ICVActiveXAPI._EvSendNotifyEx;
            /// <summary>
            /// Number for EvSendRequestEx, which, like VpuEvControl_EVSendRequest, returns Object.
            /// </summary>
            public const int EvSendRequestEx = (int)ICVActiveXAPI._EvSendRequestEx;
            public const int EvSendResponseEx = (int)ICVActiveXAPI._EvSendResponseEx;
            /// <summary>
            /// Number for VpuEvControl_EVConnectServer, whose stub returns long, while the
            /// EvConnectServerEx stub returns int.
            /// </summary>
            public const int VpuEvControl_EVConnectServer = (int)ICVActiveXAPI._VpuEvControl_EVConnectServer;
            public const int VpuEvControl_EVDisconnectServer = (int)ICVActiveXAPI._VpuEvControl_EVDisconnectServer;
            /// <summary>
            /// Number for EvConnectServerEx, the only Ev...Ex stub that takes an address and a port
            /// instead of a handle.
            /// </summary>
            public const int EvConnectServerEx = (int)ICVActiveXAPI._EvConnectServerEx;
            public const int EvDisconnectEx = (int)ICVActiveXAPI._EvDisconnectEx;
            /// <summary>
            /// Number for BWCSnapshot, whose stub sends an instance id rather than a connection
            /// handle.
            /// </summary>
            public const int BWCSnapshot = (int)ICVActiveXAPI._BWCSnapshot;
            /// <summary>
            /// Start of the four Fs numbers for the file-transfer stubs. FsWriteOpen and FsWrite
            /// among them also return a value through an out parameter.
            /// </summary>
            public const int FsWriteOpen = (int)ICVActiveXAPI._FsWriteOpen;
            public const int FsWriteClose = (int)ICVActiveXAPI._FsWriteClose;
            /// <summary>
            /// Number for FsWrite, the stub with five parameters, one of them out.
            /// </summary>
            public const int FsWrite = (int)ICVActiveXAPI._FsWrite;
            /// <summary>
            /// Number for FsWriteSeek, the only Fs stub that returns long instead of ResultCode.
            /// </summary>
            public const int FsWriteSeek = (int)ICVActiveXAPI._FsWriteSeek;
            /// <summary>
            /// Number for CreateVPUNet, whose stub puts clientType ahead of the access key.
            /// </summary>
            public const int CreateVPUNet = (int)ICVActiveXAPI._CreateVPUNet;
            /// <summary>
            /// Start of the VPUNet_ numbers. None of the stubs that use them take an access key.
            /// </summary>
            public const int VPUNet_SetPrecedeVPUConnectRoute = (int)ICVActiveXAPI._VPUNet_SetPrecedeVPUConnectRoute;
            public const int VPUNet_GetPrecedeVPUConnectRoute = (int)ICVActiveXAPI._VPUNet_GetPrecedeVPUConnectRoute;
            /// <summary>
            /// Number for the retry-interval setter, one of the three stubs here that return void.
            /// </summary>
            public const int VPUNet_SetConnectRetryInterval = (int)ICVActiveXAPI._VPUNet_SetConnectRetryInterval;
            public const int VPUNet_SetExitConnectLoop = (int)ICVActiveXAPI._VPUNet_SetExitConnectLoop;
            /// <summary>
            /// Number for VPUNet_Connect, last in this list and the only VPUNet_ stub with an out
            /// parameter.
            /// </summary>
            public const int VPUNet_Connect = (int)ICVActiveXAPI._VPUNet_Connect;
        }

        /// <summary>
        /// ICV Active Xのアスペクト比を設定します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="ratio">アスペクト比。
        /// 設定可能値範囲：0.1～3.0</param>
        /// <returns>処理結果。(0:処理成功 それ以外:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.SetAspectRatio, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool SetAspectRatio(String actXKey, Double ratio)
        {
            // Builds the call in the three steps that every stub below repeats. First, the
            // SetAspectRatioDelegate bound to this method yields its MethodInfo, and the
            // delegate's signature selects this exact overload. Next, CreateMessageData combines
            // that MethodInfo with the argument array. Finally, SMsg sends the message, and
            // toObject converts the response's ApiReturn to functionName.ReturnType, here
            // typeof(bool), before the unboxing cast. The ratio goes out as a boxed double and is
            // not range-checked here. The trace entry written first has an empty message, so the
            // arguments are not logged.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new SetAspectRatioDelegate(SetAspectRatio).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, ratio };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// 指定のコンテンツのコントローラの設定を書き出します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="url">URL（html？）</param>
        /// <param name="filename">生成するファイル名</param>
        /// <returns>処理結果。(0:処理成功 それ以外:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.SaveXML, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool SaveXML(String actXKey, String url, String filename)
        {
            // Follows the same pattern with three strings. actArg lists actXKey, url and filename
            // in signature order, since the array travels with the MethodInfo whose parameters
            // describe it. If the signature changes, SaveXMLDelegate must change with it, or the
            // delegate construction stops compiling. Because the result is unboxed with (bool), a
            // converted ApiReturn that is null throws NullReferenceException, and one that is not
            // a boolean throws InvalidCastException, instead of returning false.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new SaveXMLDelegate(SaveXML).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, url, filename };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// Web ページを表示します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="url">URL（html？）</param>
        /// <param name="timeoffset">Dummy</param>
        /// <returns>処理結果。(0:処理成功 それ以外:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.OpenURL, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool OpenURL(String actXKey, String url, String timeoffset)
        {
            // Sends url and timeoffset unchanged as strings, with no parsing or validation on this
            // side. An empty or null string is placed in actArg as given. For example,
            // OpenURL(key, page, "") yields a three-element actArg with the empty string last, and
            // the boolean result comes from the response alone.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new OpenURLDelegate(OpenURL).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, url, timeoffset };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// コントローラの設定を再設定します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="url">URL（html？）</param>
        /// <param name="charset">Dummy</param>
        /// <returns>処理結果。(0:処理成功 それ以外:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.SetMetaFile, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool SetMetaFile(String actXKey, String url, String charset)
        {
            // Has the same shape as OpenURL, three strings in and a bool out, but binds its own
            // SetMetaFileDelegate. The MethodInfo handed to CreateMessageData therefore describes
            // SetMetaFile. Copying another stub's body without changing the delegate would pass
            // the other method's description instead.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new SetMetaFileDelegate(SetMetaFile).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, url, charset };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// ビデオチャンネルの設定を行います。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="wd">（未使用）</param>
        /// <param name="channel">（未使用）</param>
        /// <returns>処理結果。(0:処理成功 それ以外:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.SetVideoChannel, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool SetVideoChannel(String actXKey, int wd, int channel)
        {
            // Boxes the two int arguments into actArg alongside the key, giving { actXKey, wd,
            // channel }, three elements. Neither number is checked here; what is done with them is
            // decided where the message is handled.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new SetVideoChannelDelegate(SetVideoChannel).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, wd, channel };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// RTPのポート番号を指定してコントローラを起動します。
        /// ※audio_port1は任意の数字を入力していますが、
        /// 　内部的には使用していません。
        /// 　音声をメインとした再生になります。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="audio_port1">音声読み込み用ポート番号１</param>
        /// <param name="audio_port2">音声読み書き用ポート番号２</param>
        /// <param name="video_port">映像読み込み用ポート番号</param>
        /// <returns>処理結果。(0:処理成功 それ以外:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.OpenRTP, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool OpenRTP(String actXKey, int audio_port1, int audio_port2, int video_port)
        {
            // Packs the ports in the order audio_port1, audio_port2, video_port. The array is
            // positional and all three are int, so swapping two elements would still compile and
            // would pair each value with the wrong parameter. No port range is checked, so zero or
            // negative values go into the message unchanged.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new OpenRTPDelegate(OpenRTP).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, audio_port1, audio_port2, video_port };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// EV SDKのクラッシュ回避のための機能パラメータ設定を行います。
        /// 初回のみ呼び出し数秒待つ。再設定時は不要、即EvConnectServerExを呼ぶ
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="name">"vpu_protect_crash"</param>
        /// <param name="value">"1"</param>
        /// <returns>処理結果。(0:処理成功 それ以外:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.VpuEvControl_SetParam, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool VpuEvControl_SetParam(string actXKey, string name, string value)
        {
            // Sends name and value as given strings. This stub adds no wait or retry of its own,
            // so any pause needed after the call must be made by the caller before going on to
            // connect.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VpuEvControl_SetParamDelegate(VpuEvControl_SetParam).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, name, value };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// VPUPanelのWWWに関わる全てのイベントを抑止する機能です。
        /// BWCのイベントは本関数の影響を受けません。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <returns>イベントコントロールの状態。(TRUE:回復　FALSE:抑止)</returns>
        [ICVAPIAttribute(APIEnum.VpuEvControl_EVDisconnect, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool VpuEvControl_EVDisconnect(string actXKey)
        {
            // Takes only the key, so actArg has one element. The returned bool is whatever state
            // comes back in ApiReturn; this stub never produces true or false on its own.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VpuEvControl_EVDisconnectDelegate(VpuEvControl_EVDisconnect).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// VPUPanelのWWWに関わる全てのイベントを回復させるための機能です。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <returns>イベントコントロールの状態。(TRUE:回復　FALSE:抑止)</returns>
        [ICVAPIAttribute(APIEnum.VpuEvControl_EVIsAlive, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool VpuEvControl_EVIsAlive(string actXKey)
        {
            // Has the same shape as VpuEvControl_EVDisconnect: key in, bool out. It builds and
            // sends a full message on every call, so its answer is never cached on this side.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VpuEvControl_EVIsAliveDelegate(VpuEvControl_EVIsAlive).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// コントローラからEV－VPUに対し、同期的にリクエストを発行します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="vaArgs">リクエストに対する引数列</param>
        /// <returns>リクエストに対する最終応答</returns>
        [ICVAPIAttribute(APIEnum.VpuEvControl_EVSendRequest, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public Object VpuEvControl_EVSendRequest(string actXKey, Object[] vaArgs)
        {
            // Returns Object, so the value from toObject is handed back with no cast and may be
            // null or whatever that conversion yields for typeof(object). vaArgs is stored as a
            // single element, giving actArg two entries, { actXKey, vaArgs }, rather than
            // spreading its items. A request with three arguments still makes a two-element
            // actArg.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VpuEvControl_EVSendRequestDelegate(VpuEvControl_EVSendRequest).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, vaArgs };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// コントローラからEV－VPUに対し、ノーティファイを通知します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="vaArgs">ノーティファイに対する引数列</param>
        /// <returns>処理結果。(TRUE:成功　FALSE:失敗)</returns>
        [ICVAPIAttribute(APIEnum.VpuEvControl_EVSendNotify, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool VpuEvControl_EVSendNotify(string actXKey, Object[] vaArgs)
        {
            // Packs arguments the same way as VpuEvControl_EVSendRequest, with the nested vaArgs
            // array as the second element, but unboxes the converted ApiReturn to bool. A null
            // vaArgs is still placed in actArg as a null second element.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VpuEvControl_EVSendNotifyDelegate(VpuEvControl_EVSendNotify).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, vaArgs };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// 公開用としてVPUPanel内に取り込んだEV-VPUが、APサーバとコネクト時, ひとつ前のパネルを送信相手として取り込み後, 
        /// 開放時に参照すべきIPアドレスを参照する機能を提供しています。
        /// 本メソッドはEvConnectServerExによって接続が確立された直後に使用が可能です。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <returns>IP-ADDRESS, EV_CONNECT_FAILED等</returns>
        [ICVAPIAttribute(APIEnum.VpuEvControl_GetPIOpenAddr, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string VpuEvControl_GetPIOpenAddr(string actXKey)
        {
            // Casts the result with (string), a reference conversion, so a null from toObject
            // comes back as null instead of throwing. This differs from the bool and numeric
            // stubs, so callers should be ready for null.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VpuEvControl_GetPIOpenAddrDelegate(VpuEvControl_GetPIOpenAddr).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (string)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// サーバとの接続を終了します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="ihandle">終了を指示するハンドル</param>
        /// <returns>処理結果。(TRUE:処理成功 FALSE:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.EvDisconnectServerEx, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool EvDisconnectServerEx(string actXKey, int ihandle)
        {
            // Sends the int handle as given. This stub keeps no record of open handles, so a stale
            // or zero handle is forwarded like any other, and the response alone decides the
            // result.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new EvDisconnectServerExDelegate(EvDisconnectServerEx).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, ihandle };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// 指定したハンドルに対してノーティファイを送信します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="ihandle">ノーティファイを送信する相手を指示するハンドル</param>
        /// <param name="vaArgs">ノーティファイに対する引数列</param>
        /// <returns>処理結果。(TRUE:処理成功 FALSE:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.EvSendNotifyEx, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool EvSendNotifyEx(string actXKey, int ihandle, Object[] vaArgs)
        {
            // actArg holds three entries, { actXKey, ihandle, vaArgs }, with vaArgs kept as one
            // nested array. For handle 5 and two notify arguments, the message still receives
            // three values, the last being that two-element array.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new EvSendNotifyExDelegate(EvSendNotifyEx).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, ihandle, vaArgs };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// EV-VPU にリクエストを送信し、応答が返ってくるまでスレッドはブロックされます。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="ihandle">リクエストを送信する相手を指示するハンドル</param>
        /// <param name="vaArgs">リクエストに対する引数列</param>
        /// <returns>リクエストに対する最終応答</returns>
        [ICVAPIAttribute(APIEnum.EvSendRequestEx, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public Object EvSendRequestEx(string actXKey, int ihandle, Object[] vaArgs)
        {
            // Like VpuEvControl_EVSendRequest, returns the converted ApiReturn as a plain Object
            // with no cast, after also sending the handle. Any waiting for a reply happens inside
            // SMsg, since this method does nothing after it except convert the result.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new EvSendRequestExDelegate(EvSendRequestEx).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, ihandle, vaArgs };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// EV-VPU にレスポンスを送信し、応答が返ってくるまでスレッドはブロックされます。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="ihandle">リクエストを送信する相手を指示するハンドル</param>
        /// <param name="code">レスポンスに対するステータスコード</param>
        /// <param name="vaArgs">リクエストに対する引数列</param>
        /// <returns>処理結果。(TRUE:処理成功 FALSE:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.EvSendResponseEx, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool EvSendResponseEx(string actXKey, int ihandle, int code, Object[] vaArgs)
        {
            // Carries four values in signature order: { actXKey, ihandle, code, vaArgs }. ihandle
            // and code are both int, so exchanging them in actArg would compile and would send the
            // status code in the handle's place.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new EvSendResponseExDelegate(EvSendResponseEx).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, ihandle, code, vaArgs };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// サーバとの接続を確立します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <returns>サーバと接続するためのハンドル</returns>
        [ICVAPIAttribute(APIEnum.VpuEvControl_EVConnectServer, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public long VpuEvControl_EVConnectServer(string actXKey)
        {
            // Declared to return long, so toObject is asked for typeof(long) and the result is
            // unboxed with (long). A boxed int would make that cast throw InvalidCastException.
            // Reading the target type from functionName.ReturnType keeps the conversion matched to
            // this cast. EvConnectServerEx, by contrast, returns int.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VpuEvControl_EVConnectServerDelegate(VpuEvControl_EVConnectServer).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (long)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// サーバとの接続を終了します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <returns>処理結果。(TRUE:処理成功 FALSE:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.VpuEvControl_EVDisconnectServer, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool VpuEvControl_EVDisconnectServer(string actXKey)
        {
            // Takes only the key and no handle, unlike EvDisconnectServerEx and EvDisconnectEx, so
            // actArg is the single-element { actXKey }.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VpuEvControl_EVDisconnectServerDelegate(VpuEvControl_EVDisconnectServer).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// サーバとの接続を指定した IP アドレスとポート番号で確立し、接続するためのハンドルを返します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="ip">接続するサーバのIPアドレス</param>
        /// <param name="port_no">接続するサーバのポート番号</param>
        /// <param name="systemname">Dummy</param>
        /// <returns>サーバと接続するためのハンドル</returns>
        [ICVAPIAttribute(APIEnum.EvConnectServerEx, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public int EvConnectServerEx(string actXKey, string ip, int port_no, string systemname)
        {
            // Sends ip and systemname as strings and port_no as a boxed int, so actArg is {
            // actXKey, ip, port_no, systemname }. Nothing here checks the address format or port
            // range. The result is unboxed with (int), matching the declared return type.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new EvConnectServerExDelegate(EvConnectServerEx).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, ip, port_no, systemname };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (int)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// サーバとの接続を終了します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="handle"> 終了を指示するハンドル</param>
        /// <returns>処理結果。(TRUE:処理成功 FALSE:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.EvDisconnectEx, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool EvDisconnectEx(string actXKey, int handle)
        {
            // Uses the same two-value packing as EvDisconnectServerEx, { actXKey, handle }. Only
            // the delegate and the APIEnum number on the attribute set the two stubs apart.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new EvDisconnectExDelegate(EvDisconnectEx).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, handle };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// Webブラウザのスナップショットを取得します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="instance_id"> WebブラウザのインスタンスID</param>
        /// <param name="url">画像ファイル出力先（UTF-8デコードし(localPath)あるいは(type=inline&data=)として参照する）</param>
        /// <param name="charset">（未使用）</param>
        /// <returns>処理結果。(TRUE:処理成功 FALSE:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.BWCSnapshot, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool BWCSnapshot(string actXKey, int instance_id, string url, string charset)
        {
            // Places instance_id between the key and url, so actArg is { actXKey, instance_id,
            // url, charset }. No encoding or decoding of url happens here; it is sent exactly as
            // received.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new BWCSnapshotDelegate(BWCSnapshot).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, instance_id, url, charset };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// EV-VPUに対し送信準備要求および EV-VPUからの受信準備要求を通知します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="path">転送対象のファイル名</param>
        /// <param name="dataLen">転送対象のデータサイズ（バイト数）</param>
        /// <returns>処理結果</returns>
        [ICVAPIAttribute(APIEnum.FsWriteOpen, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode FsWriteOpen(string actXKey, String path, out long dataLen)
        {
            // Entry trace for the file-open stub. From here the method makes one round trip and
            // reads both the return value and an out value from the same response.
            ICVApplication.AppLogger.Trace("");

            // An out parameter cannot be read before it is assigned, and the next step reads
            // dataLen to fill actArg, so it is set to 0 first. That 0 is what the message carries
            // in the dataLen slot; the caller gets the value read back from the response.
            dataLen = 0;

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new FsWriteOpenDelegate(FsWriteOpen).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, path, dataLen };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            ICVAPIResponse response = base.SMsg(message);

            //-------------------------------------------------------
            // OutParamをセットして返却する
            //-------------------------------------------------------
            Object[] outParam = base.CreateResponseOutParam(response.ApiOutData, functionName);
            // CreateResponseOutParam turns ApiOutData into an array of out values using this
            // MethodInfo. FsWriteOpen has one out parameter, so its value is element 0. The (long)
            // unboxing needs a boxed long: a boxed int throws InvalidCastException and a null
            // throws NullReferenceException. For example, an out array of { 2048L } sets dataLen
            // to 2048.
            dataLen = (long)outParam[0];

            // Reads the return value from the same response object, so SMsg runs only once.
            // Calling SMsg again to reach ApiReturn would send the message a second time. toObject
            // is asked for ResultCode, the declared return type, and the result is unboxed to it.
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// EV-VPUにファイルの送信完了を通知します。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="path">転送対象のファイル名</param>
        /// <returns>正常時:0</returns>
        [ICVAPIAttribute(APIEnum.FsWriteClose, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode FsWriteClose(string actXKey, String path)
        {
            // Sends only the key and path, with no descriptor, so actArg has two elements. The
            // ResultCode comes straight from ApiReturn without touching ApiOutData, since this
            // method declares no out parameter.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new FsWriteCloseDelegate(FsWriteClose).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, path };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (ResultCode)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// EV-VPUとの間で指定バイト数のファイルの送受信を行います。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="path">転送対象のファイル名</param>
        /// <param name="fd">ファイルディスクリプタ</param>
        /// <param name="len">送受信対象データサイズ（バイト数）</param>
        /// <param name="dataLen">転送したデータサイズ（バイト数）</param>
        /// <returns>処理結果</returns>
        [ICVAPIAttribute(APIEnum.FsWrite, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public ResultCode FsWrite(string actXKey, String path, int fd, int len, out int dataLen)
        {
            // Entry trace for the transfer stub. Like FsWriteOpen, it keeps the response in a
            // variable because two parts of it are read.
            ICVApplication.AppLogger.Trace("");

            // Assigned before it is read into actArg, as an out parameter must be. The array
            // becomes { actXKey, path, fd, len, 0 }: five elements matching the five parameters,
            // with the out slot last.
            dataLen = 0;

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new FsWriteDelegate(FsWrite).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, path, fd, len, dataLen };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            ICVAPIResponse response = base.SMsg(message);

            //-------------------------------------------------------
            // OutParamをセットして返却する
            //-------------------------------------------------------
            Object[] outParam = base.CreateResponseOutParam(response.ApiOutData, functionName);
            // dataLen is the only out parameter, so it is element 0 of the converted out array,
            // unboxed as int. For a call with len 4096 and an out array holding 1024, the caller
            // sees dataLen 1024 while len stays 4096. This stub does not compare the two values,
            // so the caller must detect a short transfer.
            dataLen = (int)outParam[0];

            // Taken from the response kept above, after dataLen has been set. The MethodInfo's
            // ReturnType is ResultCode, so toObject converts to that enum type, and both values
            // come from one SMsg round trip.
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// EV-VPUのファイル管理テーブルにおかれているファイル構造体の読み書きポインタの移動を行います。
        /// </summary>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <param name="path">対象のファイル名</param>
        /// <param name="offset">読み書きポインタを移動する対象の位置。移動する量はバイト単位。</param>
        /// <param name="origin">読み書きポインタを移動する際の参照位置</param>
        /// <returns>正常終了時は更新後の読み書きポインタにおける先頭からのオフセット(バイト数)</returns>
        [ICVAPIAttribute(APIEnum.FsWriteSeek, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public long FsWriteSeek(string actXKey, String path, long offset, SeekOrigin origin)
        {
            // Boxes offset as long and origin as a System.IO.SeekOrigin value, giving { actXKey,
            // path, offset, origin }. No local bounds check is made, so a negative offset is sent
            // as is. The result is unboxed with (long), the declared return type.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new FsWriteSeekDelegate(FsWriteSeek).Method;
            //変数引数
            Object[] actArg = new Object[] { actXKey, path, offset, origin };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (long)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// VPUをネットワークにつなぐ処理を実施します。
        /// EV-VPUの追加の際は、初めに本機能を使用してEV-VPUを
        /// ネットワークに繋ぎます。
        /// </summary>
        /// <param name="clientType">クライアントタイプ</param>
        /// <param name="actXKey">対象のICV Active Xをアクセスする為のアクセスキー。</param>
        /// <returns>処理結果。(0:処理成功 それ以外:処理失敗)</returns>
        [ICVAPIAttribute(APIEnum.CreateVPUNet, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool CreateVPUNet(ClientType clientType, string actXKey)
        {
            // This is the only stub that takes clientType before actXKey, and actArg follows that
            // order: { clientType, actXKey }. Putting the key first, as the other stubs do, would
            // break the match between the array and the signature. clientType is boxed as its
            // ClientType enum value.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new CreateVPUNetDelegate(CreateVPUNet).Method;
            //変数引数
            Object[] actArg = new Object[] { clientType, actXKey };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (bool)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// VPUPanelの直前のパネルの種類を設定します
        /// </summary>
        /// <param name="route">直前のVPUPanelの種類</param>
        [ICVAPIAttribute(APIEnum.VPUNet_SetPrecedeVPUConnectRoute, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void VPUNet_SetPrecedeVPUConnectRoute(VPUConnectRoute route)
        {
            // Has no actXKey, so actArg holds only the route. The SMsg response is not read and
            // the method returns void, so the caller learns nothing of the outcome. An exception
            // thrown inside SMsg still propagates, since nothing here catches it.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VPUNet_SetPrecedeVPUConnectRouteDelegate(VPUNet_SetPrecedeVPUConnectRoute).Method;
            //変数引数
            Object[] actArg = new Object[] { route };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            base.SMsg(message);
        }

        /// <summary>
        /// VPUPanel間の直前のパネルの種類確認し取得
        /// </summary>
        [ICVAPIAttribute(APIEnum.VPUNet_GetPrecedeVPUConnectRoute, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public VPUConnectRoute VPUNet_GetPrecedeVPUConnectRoute()
        {
            // Takes no arguments, so actArg is an empty array and CreateMessageData receives zero
            // values for a MethodInfo with zero parameters. The route is unboxed from ApiReturn as
            // VPUConnectRoute. It is fetched by a new message on every call rather than remembered
            // from VPUNet_SetPrecedeVPUConnectRoute.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VPUNet_GetPrecedeVPUConnectRouteDelegate(VPUNet_GetPrecedeVPUConnectRoute).Method;
            //変数引数
            Object[] actArg = new Object[] { };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            return (VPUConnectRoute)DataContractUtil.toObject(base.SMsg(message).ApiReturn, functionName.ReturnType);
        }

        /// <summary>
        /// 引数で復帰試行間隔を指定し、該当処理を実施します。
        /// </summary>
        /// <param name="interval">復帰試行間隔</param>
        [ICVAPIAttribute(APIEnum.VPUNet_SetConnectRetryInterval, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void VPUNet_SetConnectRetryInterval(int interval)
        {
            // Sends the interval as a boxed int with no check, so zero or a negative value reaches
            // the message unchanged; this stub sets no unit. As with the other void stubs, the
            // response is discarded.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VPUNet_SetConnectRetryIntervalDelegate(VPUNet_SetConnectRetryInterval).Method;
            //変数引数
            Object[] actArg = new Object[] { interval };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            base.SMsg(message);
        }

        /// <summary>
        /// 引数でTrueを指定し、復帰試行ループを抜けます。
        /// </summary>
        [ICVAPIAttribute(APIEnum.VPUNet_SetExitConnectLoop, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void VPUNet_SetExitConnectLoop(bool flg)
        {
            // Sends flg as given, so false is forwarded as well as true. This stub stops no loop
            // by itself; it only sends the flag and ignores the response.
            ICVApplication.AppLogger.Trace("");

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VPUNet_SetExitConnectLoopDelegate(VPUNet_SetExitConnectLoop).Method;
            //変数引数
            Object[] actArg = new Object[] { flg };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            base.SMsg(message);
        }

        /// <summary>
        /// サーバとの接続を確立します。
        /// </summary>
        /// <param name="evVersion">SSP-EV1xx</param>
        /// <param name="inIpAddress">サーバのIPアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <param name="systemName">未使用</param>
        /// <param name="client">クライアント種別</param>
        /// <param name="outIpAddress">サーバのIPアドレス</param>
        /// <returns>VPUの種別</returns>
        [ICVAPIAttribute(APIEnum.VPUNet_Connect, MsgSyncType.Send)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public VpuType VPUNet_Connect(String evVersion, String inIpAddress, int port, String systemName, ClientType client, out String outIpAddress)
        {
            // Entry trace for the connect stub, the only VPUNet_ method with an out parameter. It
            // sends six values and reads one back.
            ICVApplication.AppLogger.Trace("");

            // An out parameter must be assigned before actArg can read it, so string.Empty is
            // stored first. That empty string is what goes out in the last of the six slots: {
            // evVersion, inIpAddress, port, systemName, client, outIpAddress }.
            outIpAddress = string.Empty;

            //-------------------------------------------------------
            // メッセージ情報の取得
            //-------------------------------------------------------
            //引数情報を取得
            MethodInfo functionName = new VPUNet_ConnectDelegate(VPUNet_Connect).Method;
            //変数引数
            Object[] actArg = new Object[] { evVersion, inIpAddress, port, systemName, client, outIpAddress };

            //-------------------------------------------------------
            // データ生成
            //-------------------------------------------------------
            ICVAPIMessage message = base.CreateMessageData(actArg, functionName);

            //-------------------------------------------------------
            // 送受信、オブジェクトの結果取得
            //-------------------------------------------------------
            ICVAPIResponse response = base.SMsg(message);

            //-------------------------------------------------------
            // OutParamをセットして返却する
            //-------------------------------------------------------
            Object[] outParam = base.CreateResponseOutParam(response.ApiOutData, functionName);
            // The single out value is element 0 of the array built from ApiOutData. The (string)
            // cast is a reference conversion, so a null element leaves outIpAddress null rather
            // than the empty string set earlier, while a non-string element throws
            // InvalidCastException.
            outIpAddress = (string)outParam[0];

            // The VPU type comes from the same response as the address, so one SMsg call yields
            // both. It is unboxed as VpuType, the declared return type that toObject was asked
            // for.
            return (VpuType)DataContractUtil.toObject(response.ApiReturn, functionName.ReturnType);
        }
    }
}
