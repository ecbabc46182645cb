/*
 * Forwards each VPU, BE and FE control call as a message through the inherited ICVAPISender and
 * turns the reply back into the declared return type and out values. It covers file upload to an
 * FE, camera, wireless and LPR status, HW settings and several VPU state flags. Every method runs
 * the same sequence: trace, take its own MethodInfo from a delegate bound to itself, put all
 * parameters into an object array in signature order, build the message with CreateMessageData,
 * send it with SMsg, and convert ApiReturn with DataContractUtil.toObject against the MethodInfo's
 * return type. Methods with out parameters also pass ApiOutData through CreateResponseOutParam and
 * copy each element back to its out parameter by position.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// VPU、BE、FE制御機能提供APIスタブクラス
    /// </summary>
    public partial class ICVFEBaseControllerAPIStub : ICVAPISender,    IICVFEBaseControllerAPI
    {
        /// <summary>
        /// 指定ファイルのバックアップキー値を取得する関数。<br></br>
        /// ファイル送信の前に本関数で匿名キーを取得して、
        /// 該当キー値をFE向けにファイル送信APIを実行する。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <param name="file">指定されたファイル名<br></br>値が必要</param>
        /// <returns>キー値4桁<br></br>該当のファイルが無い場合には空欄を返す。</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(91)]
        public string VpuControl_BECommIF_GetFileKey(String file)
        {
            // The trace is written before any marshalling, so it appears even when building or
            // sending the message later throws.
            ICVApplication.AppLogger.Trace("");
            // The delegate is bound to this same method, so .Method yields this method's own
            // MethodInfo. CreateMessageData and the return conversion both take their parameter
            // and return type information from it. The delegate type must stay
            // signature-compatible with the method, or this line stops compiling.
            MethodInfo targetMethod = new VpuControl_BECommIF_GetFileKeyDelegate(VpuControl_BECommIF_GetFileKey).Method;
            // One slot per parameter of targetMethod, in declaration order. The file name is
            // forwarded as given, with no check for null or empty here.
            object[] objParams = new object[] { file };
            
            // The message is built from both the argument values and the MethodInfo, so the two
            // must describe the same parameter list.
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // SMsg sends the message and returns the response. ApiReturn is converted to
            // targetMethod.ReturnType, which is string here, so the cast only narrows the static
            // type.
            return (string)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// WLAN伝送路を利用して指定FEへファイル送信を開始する関数。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <param name="ipAddress">指定FEのIP Adress<br></br>（IPv4のみ：”xxx.xxx.xxx.xxx”）</param>
        /// <param name="port">指定FE側で用意されているファイル受信待ち受けポート番号</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(92)]
        public ResultCode VpuControl_BECommIF_StartFileUpload(String ipAddress, int port)
        {
            // As in the other stubs, tracing comes first so the call is logged even if the send
            // fails.
            ICVApplication.AppLogger.Trace("");
            MethodInfo targetMethod = new VpuControl_BECommIF_StartFileUploadDelegate(VpuControl_BECommIF_StartFileUpload).Method;
            // The address string and the boxed port go in signature order. This stub does not
            // check the IPv4 format or the port range; both are passed on exactly as received.
            object[] objParams = new object[] { ipAddress, port };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The converted object is unboxed to ResultCode. That works because toObject is told
            // the target type is the method's declared ResultCode return type.
            return (ResultCode)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// ファイル送信を停止する関数。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <param name="waitupload">OUT:指定されたパラメタで終了が正常終了するかの情報<br></br>True：true<br></br>False：false</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(93)]
        public ResultCode VpuControl_BECommIF_StopFileUpload_WithPrm(out bool waitupload)
        {
            ICVApplication.AppLogger.Trace("");
            // C# requires an out parameter to be assigned before it is read, and the next lines
            // read it to fill objParams. So false is only a placeholder, and the reply overwrites
            // it below.
            waitupload = false;
            MethodInfo targetMethod = new VpuControl_BECommIF_StopFileUpload_WithPrmDelegate(VpuControl_BECommIF_StopFileUpload_WithPrm).Method;
            // The out parameter still takes its slot, so the array has one entry per parameter of
            // targetMethod, even though it carries only the placeholder value.
            object[] objParams = new object[] { waitupload };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The response is kept in a local because two parts of it are used: ApiOutData for the
            // out value and ApiReturn for the result code.
            ICVAPIResponse response = SMsg(stubMessage);
            
            // CreateResponseOutParam maps ApiOutData onto targetMethod's out parameters. Element 0
            // corresponds to the first out parameter, here waitupload.
            object[] rsp = CreateResponseOutParam(response.ApiOutData, targetMethod);
            // The cast unboxes, so element 0 has to be a boxed bool. Any other value raises an
            // exception before the result code is read.
            waitupload = (bool)rsp[0];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// 録画のためのバッファリング終了を送信するための関数。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(94)]
        public ResultCode VpuControl_BECommIF_StopBuffering()
        {
            ICVApplication.AppLogger.Trace("");
            // No parameters means an empty argument array. It is still built so that
            // CreateMessageData receives the same shape of input as every other stub.
            MethodInfo targetMethod = new VpuControl_BECommIF_StopBufferingDelegate(VpuControl_BECommIF_StopBuffering).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The result code is the only data returned. Nothing is read from ApiOutData, because
            // this method has no out parameters.
            return (ResultCode)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// VPUに接続されたカメラの物理状態と、Wifiカメラのオーディオの有無情報を問い合わせる関数。<br></br>
        /// アプリのモデルIDが確認できない場合には、ResultCodeErrorCertification：0x08000002を返す<br></br>
        /// Taboo情報が存在して且つ、アプリのモデルに対応できない場合には、ResultCodeErrorCertification：0x08000002を返す<br></br>
        /// 起動完了通知受信前やオペレーションモードによって本関数が使用できない状態と判定された場合には、ResultCodeERR_PROHIBITION：0x91110002を返す
        /// </summary>
        /// <param name=""/>回答時間<br></br>10秒以内</param>
        /// <param name="cameraStatus">OUT:各カメラ・ポートの状態配列[NUM]<br></br>CAM1 外部入力1 = [0]<br></br>CAM2 外部入力2 = [1]<br></br>CAM3 リモートカメラ1 = [2]<br></br>CAM4 リモートカメラ2 = [3]<br></br>CAM5 オフィサーカメラ1 = [4]<br></br>CAM6 オフィサーカメラ2 = [5]<br></br>CAM7 ズーカメ1 = [6]<br></br>CAM8 ズーカメ2 = [7]<br></br>CAM9 オフィサーカメラ3 = [8]<br></br>CAM10 リモートカメラ3 = [9]</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(95)]
        public ResultCode VpuControl_LiveOpeIF_GetPhysicalConnectedCameraAudio(out ConnectingStatus[] cameraStatus)
        {
            ICVApplication.AppLogger.Trace("");
            // The null placeholder satisfies the definite-assignment rule for the out parameter,
            // which is read on the next lines.
            cameraStatus = null;
            MethodInfo targetMethod = new VpuControl_LiveOpeIF_GetPhysicalConnectedCameraAudioDelegate(VpuControl_LiveOpeIF_GetPhysicalConnectedCameraAudio).Method;
            // The null array fills the out slot, keeping positions aligned with targetMethod's
            // single parameter.
            object[] objParams = new object[] { cameraStatus };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            ICVAPIResponse response = SMsg(stubMessage);
            
            object[] rsp = CreateResponseOutParam(response.ApiOutData, targetMethod);
            // This is a reference cast, not an unboxing. A null element yields a null cameraStatus
            // rather than an exception, so callers should test for null as well as reading the
            // result code.
            cameraStatus = (ConnectingStatus[])rsp[0];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// VPU URの検出結果を取得する。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>【URの有気無】<br></br>URあり：true<br></br>URなし：false</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(96)]
        public Boolean VpuControl_GetVpuUR()
        {
            ICVApplication.AppLogger.Trace("");
            // The delegate is bound to this method, so the MethodInfo sent describes a call with
            // no arguments and a Boolean return.
            MethodInfo targetMethod = new VpuControl_GetVpuURDelegate(VpuControl_GetVpuUR).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The unboxing cast needs a non-null boxed bool from toObject. A null would raise
            // NullReferenceException here instead of producing false.
            return (bool)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// 録画管理FEのアップロード中の録画を可変制御可能状態を確認する。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>【録画管理FEのアップロード中の録画を可変制御可能状態】<br></br>ON：3<br></br>OFF：0</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(97)]
        public SwitchValueDefaultOff VpuControl_GetUploadDuringRec()
        {
            ICVApplication.AppLogger.Trace("");
            // Same parameterless pattern as the other queries; targetMethod carries
            // SwitchValueDefaultOff as the return type.
            MethodInfo targetMethod = new VpuControl_GetUploadDuringRecDelegate(VpuControl_GetUploadDuringRec).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // toObject is given SwitchValueDefaultOff as the target type, so the returned object
            // is unboxed directly to that enum without a separate lookup.
            return (SwitchValueDefaultOff)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// コントロールボックスの表示品質服を問い合わせる。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>【映像遅延】<br></br>低遅延：0<br></br>高品質：1</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(98)]
        public ViewQuality VpuControl_GetViewQuality()
        {
            ICVApplication.AppLogger.Trace("");
            // Only the delegate and the return type differ from the neighbouring parameterless
            // queries.
            MethodInfo targetMethod = new VpuControl_GetViewQualityDelegate(VpuControl_GetViewQuality).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The reply is converted to ViewQuality through targetMethod.ReturnType. No check is
            // made that the value is a defined member of the enum.
            return (ViewQuality)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// メインカメラのフレームレートを問い合わせる。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>【伝送レート】<br></br>30fps：0<br></br>25fps：1</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(99)]
        public FrameRate VpuControl_GetFrameRate()
        {
            ICVApplication.AppLogger.Trace("");
            // Like the other parameterless queries, the request carries nothing but the method
            // identity taken from this delegate.
            MethodInfo targetMethod = new VpuControl_GetFrameRateDelegate(VpuControl_GetFrameRate).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The FrameRate value comes back exactly as converted. Casting a value that is not a
            // defined member does not fail in C#; it just gives an unnamed enum value.
            return (FrameRate)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// HW設定値を取得する。
        /// </summary>
        /// <param name=""/>回答時間<br></br>10秒以内</param>
        /// <param name="forceGet">【要求設定値取得】<br></br>型番情報・インストールオプション情報設定値を取得要求する:0</param>
        /// <param name="vpuGetFlag">【VPUから設定値を取得するか否か】<br></br>Renew:true<br></br>NoRenew:false</param>
        /// <param name="feGetFlag">【FEから設定値を取得するか否か】<br></br>Renew:true<br></br>NoRenew:false</param>
        /// <param name="vpuData">OUT:VPU内部HW設定値</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(100)]
        public ResultCode VpuControl_ConfigIF_GetVpuInfo(Boolean forceGet, Boolean vpuGetFlag, Boolean feGetFlag, out VPUSettingData vpuData)
        {
            ICVApplication.AppLogger.Trace("");
            // vpuData is set to null because it is read into objParams below. The reply replaces
            // it.
            vpuData = null;
            MethodInfo targetMethod = new VpuControl_ConfigIF_GetVpuInfoDelegate(VpuControl_ConfigIF_GetVpuInfo).Method;
            // The order mirrors the signature: the three flags sit at positions 0 to 2 and the
            // vpuData placeholder at 3. Swapping any two flags would send them under the wrong
            // parameter.
            object[] objParams = new object[] { forceGet, vpuGetFlag, feGetFlag, vpuData };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // Both ApiOutData and ApiReturn are needed, so the response is held rather than read
            // inline.
            ICVAPIResponse response = SMsg(stubMessage);
            
            // Only the out values come back in rsp, so the single out parameter is at index 0 even
            // though it is the fourth parameter of the method.
            object[] rsp = CreateResponseOutParam(response.ApiOutData, targetMethod);
            // A reference cast, so a null element leaves vpuData null without throwing.
            vpuData = (VPUSettingData)rsp[0];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// HW設定値を設定する。
        /// </summary>
        /// <param name=""/>回答時間<br></br>10秒以内</param>
        /// <param name="eachInfo">渡されたeachInfo[]とconfigData内のSetResult情報に基づき設定されます</param>
        /// <param name="configData">設定値のdefaultに値を設定されます</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(101)]
        public ResultCode VpuControl_ConfigIF_SetVpuInfo(object[] eachInfo, ConfigApplication configData)
        {
            ICVApplication.AppLogger.Trace("");
            // The MethodInfo here describes an object[] parameter followed by a ConfigApplication
            // parameter.
            MethodInfo targetMethod = new VpuControl_ConfigIF_SetVpuInfoDelegate(VpuControl_ConfigIF_SetVpuInfo).Method;
            // The array literal nests eachInfo as element 0 instead of spreading it. objParams
            // therefore always has exactly two entries, whatever the length of eachInfo and even
            // when it is null or empty.
            object[] objParams = new object[] { eachInfo, configData };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // Only a result code is returned. Whether the settings were applied has to be judged
            // from that code.
            return (ResultCode)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
           
        /// <summary>
        /// コンフィグレーションアプリケーション情報を更新する.
        /// </summary>
        /// <param name=""/>回答時間<br></br>10秒以内</param>
        /// <param name="configData">以下の項目で予め格納された設定値構造体のポインタ</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(102)]
        public ResultCode VpuControl_ConfigIF_SetConfigApplicationInfo(ConfigApplication configData)
        {
            ICVApplication.AppLogger.Trace("");
            // This is the same send path as SetVpuInfo, but with configData as the only argument.
            MethodInfo targetMethod = new VpuControl_ConfigIF_SetConfigApplicationInfoDelegate(VpuControl_ConfigIF_SetConfigApplicationInfo).Method;
            // configData is forwarded as given. Neither null nor content is checked on this side.
            object[] objParams = new object[] { configData };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The reply's ApiReturn is converted through targetMethod.ReturnType and unboxed to
            // ResultCode.
            return (ResultCode)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// ワイヤレス子機デバイス情報を問い合わせる。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <param name="wlan1Device">OUT:【ワイヤレス子機#1番不能状態】<br></br>State：WLAN1情報 State.GetErrorFlag()で判定出来ます<br></br><br></br>Host Pair：1<br></br>Host Pairing：2<br></br>Host Unpaired：3<br></br>Client Pair：4<br></br>Client Paring：5<br></br>Client Broken：6<br></br>Client Absent：7<br></br>Client Module Changed：8 <br></br>None：0</param>
        /// <param name="wlan2Device">OUT:【ワイヤレス子機#2端末情報】<br></br>無し：0<br></br>AXオフィサー#1：3<br></br>AXオフィサー#2：4<br></br>AMマルチカメラ：5<br></br>AMオフィサー#3：16<br></br>その他不明：-1</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(103)]
        public ResultCode VpuControl_GetWirelessDeviceInfo(out WLAN1Device wlan1Device, out WLAN2Device wlan2Device)
        {
            ICVApplication.AppLogger.Trace("");
            // Both out parameters need a value before they are read into objParams. NONE serves as
            // the placeholder for each, and the reply overwrites both.
            wlan1Device = WLAN1Device.NONE;
            wlan2Device = WLAN2Device.NONE;
            MethodInfo targetMethod = new VpuControl_GetWirelessDeviceInfoDelegate(VpuControl_GetWirelessDeviceInfo).Method;
            // wlan1Device goes at position 0 and wlan2Device at position 1, matching their order
            // in the signature.
            object[] objParams = new object[] { wlan1Device, wlan2Device };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            ICVAPIResponse response = SMsg(stubMessage);
            
            // rsp lists the out values in signature order, which is why the next two lines read
            // indexes 0 and 1.
            object[] rsp = CreateResponseOutParam(response.ApiOutData, targetMethod);
            wlan1Device = (WLAN1Device)rsp[0];
            // If the two index reads were swapped, the values would fail to unbox into the other
            // enum type, or come out under the wrong device.
            wlan2Device = (WLAN2Device)rsp[1];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// VPUの5fieldsかどうかを返す。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>VPUが5fieldsのときはtrue、各VPUがと非5fieldsのときはfalse</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(104)]
        public Boolean VpuControl_IsVpuFiveFields()
        {
            ICVApplication.AppLogger.Trace("");
            // This is a parameterless query whose only distinguishing input is the MethodInfo
            // taken here.
            MethodInfo targetMethod = new VpuControl_IsVpuFiveFieldsDelegate(VpuControl_IsVpuFiveFields).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The Boolean is unboxed directly from the converted reply.
            return (bool)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// 現在のLPRモードを取得する。
        /// </summary>
        /// <param name=""/>回答時間<br></br>10秒以内</param>
        /// <param name="lprMode">OUT:【カメラ画像の収録状態】<br></br>待機中：0<br></br>大画面表示中：1</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(105)]
        public ResultCode VpuControl_LiveOpeIF_GetLPRMode(out LPRModeType lprMode)
        {
            ICVApplication.AppLogger.Trace("");
            // The out parameter must be assigned before it is put into objParams. LPRModeType.LPR
            // is only the placeholder sent; the received mode replaces it.
            lprMode = LPRModeType.LPR;
            MethodInfo targetMethod = new VpuControl_LiveOpeIF_GetLPRModeDelegate(VpuControl_LiveOpeIF_GetLPRMode).Method;
            // The single slot carries the placeholder so that positions stay aligned with
            // targetMethod's one out parameter.
            object[] objParams = new object[] { lprMode };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            ICVAPIResponse response = SMsg(stubMessage);
            
            object[] rsp = CreateResponseOutParam(response.ApiOutData, targetMethod);
            // The out value is unboxed to LPRModeType from element 0, the first and only out
            // parameter.
            lprMode = (LPRModeType)rsp[0];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// 現在カメラ画像で表示中の画像カメラのシャッタースピードのステータスを取得する。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <param name="mode">【カメラ画像の収録状態】<br></br>待機中：0<br></br>大画面表示中：1</param>
        /// <param name="speed">OUT:カメラシャッタータイム・シャッタースピードAUTO<br></br>Auto(1/50,1/60 取得不可):0<br></br>1/100<br></br>1/250<br></br>1/500<br></br>1/1000</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(106)]
        public ResultCode VpuControl_LiveOpeIF_GetCameraSutterSpeed(LPRModeType mode, out ShutterSpeedValue speed)
        {
            ICVApplication.AppLogger.Trace("");
            // Auto is the placeholder that satisfies definite assignment; the value from the reply
            // overwrites it.
            speed = ShutterSpeedValue.Auto;
            MethodInfo targetMethod = new VpuControl_LiveOpeIF_GetCameraSutterSpeedDelegate(VpuControl_LiveOpeIF_GetCameraSutterSpeed).Method;
            // mode is an input and goes at position 0. The speed placeholder follows at position
            // 1.
            object[] objParams = new object[] { mode, speed };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            ICVAPIResponse response = SMsg(stubMessage);
            
            // rsp holds only out values, so speed, the second parameter, is read from rsp[0] and
            // not rsp[1].
            object[] rsp = CreateResponseOutParam(response.ApiOutData, targetMethod);
            // Unboxed directly to ShutterSpeedValue; no mapping to the listed shutter times
            // happens on this side.
            speed = (ShutterSpeedValue)rsp[0];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// 現在カメラ画像で表示中の画像カメラのズーム倍率を取得する。
        /// CameraZoomCurMagnification:カメラズーム状態をI/Fで問い合わせ<br></br>
        /// CameraZoomNextMagnification:ボタンで上下設定した場合の値で利用<br></br>
        /// 更新イベントが振られていた場合は新しい情報の49番を使う<br></br>
        /// CameraZoomTargetMagnification:ボタンで上下設定にしか利用しない<br></br>
        /// LiveSWControl.shigh=2から最初に上下設定ボタンを押された場合に限り利用
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <param name="mode">【カメラ画像の収録状態】<br></br>待機中：0<br></br>大画面表示中：1</param>
        /// <param name="magnification">OUT:過去目標値格納変数:46<br></br>range：0～999</param>
        /// <returns>処理受付結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(107)]
        public ResultCode VpuControl_LiveOpeIF_GetCameraZoomTarget(LPRModeType mode, out int magnification)
        {
            ICVApplication.AppLogger.Trace("");
            // The zero placeholder is required by the definite-assignment rule before
            // magnification is read into objParams.
            magnification = 0;
            MethodInfo targetMethod = new VpuControl_LiveOpeIF_GetCameraZoomTargetDelegate(VpuControl_LiveOpeIF_GetCameraZoomTarget).Method;
            // mode is at position 0 and the magnification placeholder at position 1, as in the
            // signature.
            object[] objParams = new object[] { mode, magnification };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            ICVAPIResponse response = SMsg(stubMessage);
            
            object[] rsp = CreateResponseOutParam(response.ApiOutData, targetMethod);
            // The int is unboxed as received. This stub applies no clamping or range check to the
            // magnification value.
            magnification = (int)rsp[0];
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// VPU従属バージョンかどうかを返す。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>30.12従属のときはtrue、従属でないときはfalse</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(108)]
        public Boolean VpuControl_IsVpuVer30_12()
        {
            ICVApplication.AppLogger.Trace("");
            // The three version queries differ only in this delegate, so any distinction in the
            // request comes from targetMethod alone.
            MethodInfo targetMethod = new VpuControl_IsVpuVer30_12Delegate(VpuControl_IsVpuVer30_12).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The reply is converted and unboxed to bool in the same way as the other flag
            // queries.
            return (bool)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
        
        /// <summary>
        /// VPU従属バージョンかどうかを返す。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>30.20従属のときはtrue、従属でないときはfalse</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(109)]
        public Boolean VpuControl_IsVpuVer30_20()
        {
            ICVApplication.AppLogger.Trace("");
            // Only the bound method identity differs from the 30_12 and 30_30 queries; the empty
            // argument array is identical.
            MethodInfo targetMethod = new VpuControl_IsVpuVer30_20Delegate(VpuControl_IsVpuVer30_20).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // Same Boolean conversion path. A non-bool object from toObject would make the
            // unboxing throw.
            return (bool)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
        
        /// <summary>
        /// VPU従属バージョンかどうかを返す。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>30.30従属のときはtrue、従属でないときはfalse</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(110)]
        public Boolean VpuControl_IsVpuVer30_30()
        {
            ICVApplication.AppLogger.Trace("");
            // The third of the version checks. The MethodInfo taken here is what sets it apart in
            // the message.
            MethodInfo targetMethod = new VpuControl_IsVpuVer30_30Delegate(VpuControl_IsVpuVer30_30).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            return (bool)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
        
        /// <summary>
        /// VPUが3系・4系取得できたかどうかを返す
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>3系・4系取得できたときtrue、取得できてないときfalse</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(111)]
        public Boolean VpuControl_IsVpuVerGet()
        {
            ICVApplication.AppLogger.Trace("");
            // This query also carries no arguments; the request is identified only by
            // targetMethod.
            MethodInfo targetMethod = new VpuControl_IsVpuVerGetDelegate(VpuControl_IsVpuVerGet).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The returned flag is unboxed exactly as received, with no caching, so each call goes
            // through SMsg again.
            return (bool)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// VPU録画状態を取得する。
        /// </summary>
        /// <returns>【オペレーションモード状態名称】<br></br>録画中：True<br></br>録画停止：False</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(112)]
        public Boolean VpuControl_LiveOpeIF_IsRecording()
        {
            ICVApplication.AppLogger.Trace("");
            // Each call builds and sends a new message; the recording state is never stored in
            // this class.
            MethodInfo targetMethod = new VpuControl_LiveOpeIF_IsRecordingDelegate(VpuControl_LiveOpeIF_IsRecording).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The Boolean recording state is taken straight from ApiReturn through the declared
            // return type.
            return (bool)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// VPU再生中状態を取得する。
        /// </summary>
        /// <returns>【オペレーションモード状態名称】<br></br>再生中：True<br></br>再生中ではない：False</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(113)]
        public Boolean VpuControl_RestoreIF_IsRestoring()
        {
            ICVApplication.AppLogger.Trace("");
            // The same send path as IsRecording; only the bound method differs.
            MethodInfo targetMethod = new VpuControl_RestoreIF_IsRestoringDelegate(VpuControl_RestoreIF_IsRestoring).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // Unboxed from the converted ApiReturn. There is no out data to read.
            return (bool)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// VPU BE VPU->FE転送処理中か取得する。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>【同期受付】<br></br>True：アップロード中<br></br>False：アップロード停止中</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(114)]
        public Boolean VpuControl_BECommIF_IsUploading()
        {
            ICVApplication.AppLogger.Trace("");
            // The MethodInfo of this parameterless query is all the request carries.
            MethodInfo targetMethod = new VpuControl_BECommIF_IsUploadingDelegate(VpuControl_BECommIF_IsUploading).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // Each call queries the upload state anew through SMsg; nothing is remembered between
            // calls.
            return (bool)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// VPUのDVD状態を取得する。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <returns>DVD状態</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(115)]
        public ResultCode VpuControl_DVDOpeIF_LastError()
        {
            ICVApplication.AppLogger.Trace("");
            // Although this is a status query, the return type is ResultCode, and
            // targetMethod.ReturnType tells toObject which type to build.
            MethodInfo targetMethod = new VpuControl_DVDOpeIF_LastErrorDelegate(VpuControl_DVDOpeIF_LastError).Method;
            object[] objParams = new object[] { };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            // The last-error value comes back as a ResultCode, converted in the same way as the
            // result codes of the other calls.
            return (ResultCode)DataContractUtil.toObject(SMsg(stubMessage).ApiReturn, targetMethod.ReturnType);
        }
       
        /// <summary>
        /// VPUのオフィサー情報を取得する。
        /// </summary>
        /// <param name=""/>回答時間<br></br>5秒以内</param>
        /// <param name="info">OUT:オフィサー情報【パーソナルイベント記録用】</param>
        /// <returns>結果コード</returns>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(116)]
        public ResultCode VpuControl_LiveOpeIF_GetOfficerInfo(out FEBase.OfficerInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            // The null placeholder satisfies the definite-assignment rule. OfficerInfo is
            // qualified with FEBase, and the same qualified type is used in the cast below.
            info = null;
            MethodInfo targetMethod = new VpuControl_LiveOpeIF_GetOfficerInfoDelegate(VpuControl_LiveOpeIF_GetOfficerInfo).Method;
            // The single slot holds the null placeholder, keeping positions aligned with the one
            // out parameter of targetMethod.
            object[] objParams = new object[] { info };
            
            ICVAPIMessage stubMessage = CreateMessageData(objParams, targetMethod);
            ICVAPIResponse response = SMsg(stubMessage);
            
            object[] rsp = CreateResponseOutParam(response.ApiOutData, targetMethod);
            // A reference cast from rsp[0], so a null element leaves info null rather than
            // throwing. Callers should check info as well as the result code.
            info = (FEBase.OfficerInfo)rsp[0];
            // The out value is assigned first, then the result code is converted from ApiReturn
            // and returned.
            return (ResultCode)DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }
    }
}
