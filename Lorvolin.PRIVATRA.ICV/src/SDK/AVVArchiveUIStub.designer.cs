namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using System.Collections.Generic;
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.Util;
    using Lorvolin.PRIVATRA.ICV.BEC;
    using static Lorvolin.PRIVATRA.ICV.FE.Error;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using System.Reflection;

    /// <summary>
    /// ICVAVVArchiveUIAPIStub × ラッパークラスです
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
    public class ICVAVVArchiveUIAPIStub : ICVAPISender, IICVAVVArchiveUIAPI
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="processId">メッセージ送信先プロセスID。</param>
        public ICVAVVArchiveUIAPIStub(string processId) : base(processId) { }

        /// <summary>
        /// 再生画面を開く
        /// </summary>
        /// <param name="prm">再生画面起動用付加情報</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(0, MsgSyncType.ASync)]
        public void AVViewer_Start(AVVDef.AVViewerStartParam prm)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new AVViewer_StartDelegate(AVViewer_Start)).Method;
            object[] args = new object[]
            {
                prm
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// SDK実行要求結果報告(再生開始)
        /// </summary>
        /// <param name="result">SDK実行要求結果</param>
        /// <param name="code">エラーコード</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(1, MsgSyncType.ASync)]
        public void AVViewer_ExecuteResponse(bool result,ErrorCode code)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new AVViewer_ExecuteResponseDelegate(AVViewer_ExecuteResponse)).Method;
            object[] args = new object[]
            {
                result,
                code
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// モード実行完了通知。
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(2, MsgSyncType.ASync)]
        public void AVViewer_SettingAfterResponse()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new AVViewer_SettingAfterResponseDelegate(AVViewer_SettingAfterResponse)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// モード遷移完了
        /// </summary>
        /// <param name="code">処理結果</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(3, MsgSyncType.ASync)]
        public void AVViewer_SetSDKModeASyncResult(ResultCode code)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new AVViewer_SetSDKModeASyncResultDelegate(AVViewer_SetSDKModeASyncResult)).Method;
            object[] args = new object[]
            {
                code
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// SDKイベント通知
        /// </summary>
        /// <param name="code">イベント種別</param>
        /// <param name="param">パラメータ</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(4, MsgSyncType.ASync)]
        public void AVViewer_SDKNotifyCallback(NotifyCode code, object[] param)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new AVViewer_SDKNotifyCallbackDelegate(AVViewer_SDKNotifyCallback)).Method;
            object[] args = new object[]
            {
                code,
                param
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// SDK実行要求結果報告
        /// </summary>
        /// <param name="result">SDK実行要求結果</param>
        /// <param name="aspect43">アスペクト比 4:3時にtrue</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(5, MsgSyncType.ASync)]
        public void MP4Viewer_ExecuteSetParamResponse(bool result, bool aspect43)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new MP4Viewer_ExecuteSetParamResponseDelegate(MP4Viewer_ExecuteSetParamResponse)).Method;
            object[] args = new object[]
            {
                result,
                aspect43
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// SDK実行要求結果報告
        /// </summary>
        /// <param name="result">SDK実行要求結果</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(6, MsgSyncType.ASync)]
        public void MP4Viewer_ExecuteSetPlayListResponse(bool result)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new MP4Viewer_ExecuteSetPlayListResponseDelegate(MP4Viewer_ExecuteSetPlayListResponse)).Method;
            object[] args = new object[]
            {
                result
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// SDK実行要求結果報告
        /// </summary>
        /// <param name="result">SDK実行要求結果</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(7, MsgSyncType.ASync)]
        public void MP4Viewer_ExecutePlayPauseResponse(bool result)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new MP4Viewer_ExecutePlayPauseResponseDelegate(MP4Viewer_ExecutePlayPauseResponse)).Method;
            object[] args = new object[]
            {
                result
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// 最終クリップの最終時間通知
        /// </summary>
        /// <param name="endTime">終端時刻</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(8, MsgSyncType.ASync)]
        public void MP4Viewer_NotifyEndTime(string endTime)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new MP4Viewer_NotifyEndTimeDelegate(MP4Viewer_NotifyEndTime)).Method;
            object[] args = new object[]
            {
                endTime
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        private delegate void AVViewer_ExecuteResponseDelegate(bool result,ErrorCode code);
        private delegate void AVViewer_SDKNotifyCallbackDelegate(NotifyCode code, object[] param);
        private delegate void AVViewer_SetSDKModeASyncResultDelegate(ResultCode code);
        private delegate void AVViewer_SettingAfterResponseDelegate();
        private delegate void AVViewer_StartDelegate(AVVDef.AVViewerStartParam prm);
        private delegate void MP4Viewer_ExecutePlayPauseResponseDelegate(bool result);
        private delegate void MP4Viewer_ExecuteSetParamResponseDelegate(bool result, bool aspect43);
        private delegate void MP4Viewer_ExecuteSetPlayListResponseDelegate(bool result);
        private delegate void MP4Viewer_NotifyEndTimeDelegate(string endTime);
    }

    /// <summary>
    /// ICVBECBaseControllerAPIStub × ラッパークラスです
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
    public class ICVBECBaseControllerAPIStub : ICVAPISender, IICVBECBaseControllerAPI
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="processId">メッセージ送信先プロセスID。</param>
        public ICVBECBaseControllerAPIStub(string processId) : base(processId) { }

        /// <summary>
        /// ログイン要求(用であって、ログイン済みの場合はコールしてはならない)
        /// </summary>
        /// <param name="adminMode">True 管理者モード（テキスト情報のみ取得可能）</param>
        /// <param name="userName">ユーザID</param>
        /// <param name="password">パスワード</param>
        /// <param name="hostName">サーバ名</param>
        /// <param name="port">ポート番号（デフォルトOK）</param>
        /// <returns>ログイン成功時にtrue、失敗時にfalseを返す</returns>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(0, MsgSyncType.Sync)]
        public bool Login(bool adminMode,string userName,string password,string hostName,int port)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo
 callBackInfo = (new LoginDelegate(Login)).Method;
            object[] args = new object[]
            {
                adminMode,
                userName,
                password,
                hostName,
                port
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            ICVAPIResponse response = SMsg(message);

            bool  ret = (bool )DataContractUtil.toObject(response.ApiReturn, callBackInfo.ReturnType);
            return ret;
        }


        
        /// <summary>
        /// ログアウト情報をDCへ通知&リソース解放（ ※ＳＤＫからのログアウトイベント通知用）
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(1, MsgSyncType.Sync)]
        public void Logout()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo
 callBackInfo = (new LogoutDelegate(Logout)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// クリップ分類情報を取得
        /// </summary>
        /// <returns>クリップ分類情報</returns>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(2, MsgSyncType.Sync)]
        public List<string> GetClassifyInfo()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo
 callBackInfo = (new GetClassifyInfoDelegate(GetClassifyInfo)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            ICVAPIResponse response = SMsg(message);

            List<string>  ret = (List<string> )DataContractUtil.toObject(response.ApiReturn, callBackInfo.ReturnType);
            return ret;
        }


        
        /// <summary>
        /// フリーフィールドの編集情報を取得
        /// </summary>
        /// <returns>フリーフィールドの編集情報</returns>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(3, MsgSyncType.Sync)]
        public FreeFieldInfo GetFreeFieldInfo()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo
 callBackInfo = (new GetFreeFieldInfoDelegate(GetFreeFieldInfo)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            ICVAPIResponse response = SMsg(message);

            FreeFieldInfo  ret = (FreeFieldInfo )DataContractUtil.toObject(response.ApiReturn, callBackInfo.ReturnType);
            return ret;
        }


        
        /// <summary>
        /// パスワードを変更（DBエラー発生含む）
        /// </summary>
        /// <param name="chgPasswd">チェンジパスワード</param>
        /// <param name="retypePasswd">リタイプパスワード</param>
        /// <returns>DBエラー時にエラーメッセージを返す</returns>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(4, MsgSyncType.Sync)]
        public string EditPassword(string chgPasswd,string retypePasswd)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo
 callBackInfo = (new EditPasswordDelegate(EditPassword)).Method;
            object[] args = new object[]
            {
                chgPasswd,
                retypePasswd
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            ICVAPIResponse response = SMsg(message);

            string  ret = (string )DataContractUtil.toObject(response.ApiReturn, callBackInfo.ReturnType);
            return ret;
        }


        
        /// <summary>
        /// パスワード変更画面フォーム(子画面)：破棄要求
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(5, MsgSyncType.Sync)]
        public void CancelPassword()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo
 callBackInfo = (new CancelPasswordDelegate(CancelPassword)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// ログイン用サーバのリストを取得
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(6, MsgSyncType.Sync)]
        public List<string> GetLoginServerList()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo
 callBackInfo = (new GetLoginServerListDelegate(GetLoginServerList)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            ICVAPIResponse response = SMsg(message);

            List<string>  ret = (List<string> )DataContractUtil.toObject(response.ApiReturn, callBackInfo.ReturnType);
            return ret;
        }


        
        /// <summary>
        /// ログインユーザ名リストを取得(自身およびguestユーザを除いたもの)
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(7, MsgSyncType.Sync)]
        public List<string> GetLoginUserNameList()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo
 callBackInfo = (new GetLoginUserNameListDelegate(GetLoginUserNameList)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            ICVAPIResponse response = SMsg(message);

            List<string>  ret = (List<string> )DataContractUtil.toObject(response.ApiReturn, callBackInfo.ReturnType);
            return ret;
        }


        
        /// <summary>
        /// アプリケーションの画面変更を行うそれにより、DCから指定された画面を開く
        /// SDKからでは呼び出さないこと
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(8, MsgSyncType.Sync)]
        public ShowErrorInfo ScreenChange(ScreenType type)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo
 callBackInfo = (new ScreenChangeDelegate(ScreenChange)).Method;
            object[] args = new object[]
            {
                type
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            ICVAPIResponse response = SMsg(message);

            ShowErrorInfo  ret = (ShowErrorInfo )DataContractUtil.toObject(response.ApiReturn, callBackInfo.ReturnType);
            return ret;
        }


        
        /// <summary>
        /// クリップ管理ソフトの自動インポート処理が有効な場合に、
        /// インポートの実行中かどうかを判定する
        /// </summary>
        /// <returns>自動インポート処理中ならtrue</returns>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(9, MsgSyncType.Sync)]
        public bool CheckAutoImportIsProcessing()
        {
             ICVApplication.AppLogger.Trace("");
 
             MethodInfo
  callBackInfo = (new CheckAutoImportIsProcessingDelegate(CheckAutoImportIsProcessing)).Method;
             object[] args = new object[]
             {
             };
 
             ICVAPIMessage message = CreateMessageData(args, callBackInfo);
             // メッセージを送信
             ICVAPIResponse response = SMsg(message);
 
             bool  ret = (bool )DataContractUtil.toObject(response.ApiReturn, callBackInfo.ReturnType);
             return ret;
        }


        
        /// <summary>
        /// OSに登録されている、対象ユーザのアカウントの表示名を返す。パスワードは必ずfalseで返す
        /// </summary>
        /// <returns>成功時にtrue</returns>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(10, MsgSyncType.Sync)]
        public bool GetOSUserInfo(string userName, out string outPasswd, out string outName)
        {
             ICVApplication.AppLogger.Trace("");
            outPasswd = string.Empty;
            outName = string.Empty;
            
             MethodInfo
  callBackInfo = (new GetOSUserInfoDelegate(GetOSUserInfo)).Method;
             object[] args = new object[]
             {
                userName,
                outPasswd,
                outName
             };
 
             ICVAPIMessage message = CreateMessageData(args, callBackInfo);
             ICVAPIResponse response = SMsg(message);
             
             object[] outParams = CreateResponseOutParam(response.ApiOutData, callBackInfo);
             outPasswd = (string)outParams[0];
             outName = (string)outParams[1];
 
            bool ret = (bool)DataContractUtil.toObject(response.ApiReturn, callBackInfo.ReturnType);
            return ret;
        }


        
        /// <summary>
        /// Iｎフォーマット用に、BWCの情報取得を開始するようにＢＥＣに指示を出す。
        /// その後はＢＥＣから各情報が出力されるのを待つ。
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(11, MsgSyncType.ASync)]
        public void GetBWCInfos()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new GetBWCInfosDelegate(GetBWCInfos)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// ファイルからのOSD情報の取得処理
        /// </summary>
        /// <returns>OSD情報</returns>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(12, MsgSyncType.Sync)]
        public MP4OSDConfigInfo GetOSDConfigSettings()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo
 callBackInfo = (new GetOSDConfigSettingsDelegate(GetOSDConfigSettings)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            ICVAPIResponse response = SMsg(message);

            MP4OSDConfigInfo  ret = (MP4OSDConfigInfo )DataContractUtil.toObject(response.ApiReturn, callBackInfo.ReturnType);
            return ret;
        }


        
        /// <summary>
        /// 未確認不正終了SSDを問い合わせる
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(13, MsgSyncType.ASync)]
        public void GetUnlockFailedSSD()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new GetUnlockFailedSSDDelegate(GetUnlockFailedSSD)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        private delegate void CancelPasswordDelegate();
        private delegate bool CheckAutoImportIsProcessingDelegate();
        private delegate string EditPasswordDelegate(string chgPasswd,string retypePasswd);
        private delegate void GetBWCInfosDelegate();
        private delegate List<string> GetClassifyInfoDelegate();
        private delegate FreeFieldInfo GetFreeFieldInfoDelegate();
        private delegate List<string> GetLoginServerListDelegate();
        private delegate List<string> GetLoginUserNameListDelegate();
        private delegate MP4OSDConfigInfo GetOSDConfigSettingsDelegate();
        private delegate bool GetOSUserInfoDelegate(string userName, out string outPasswd, out string outName);
        private delegate void GetUnlockFailedSSDDelegate();
        private delegate bool LoginDelegate(bool adminMode,string userName,string password,string hostName,int port);
        private delegate void LogoutDelegate();
        private delegate ShowErrorInfo ScreenChangeDelegate(ScreenType type);
    }

    /// <summary>
    /// ICVBECBaseUIAPIStub × ラッパークラスです
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
    public class ICVBECBaseUIAPIStub : ICVAPISender, IICVBECBaseUIAPI
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="processId">メッセージ送信先プロセスID。</param>
        public ICVBECBaseUIAPIStub(string processId) : base(processId) { }

        /// <summary>
        /// ログイン処理終了通知
        /// </summary>
        /// <param name="ErrorResID">リソースID（エラーメッセージ）</param>
        /// <param name="DBErrorResID">DBエラーリソースID</param>
        /// <param name="DBErrorID">DBエラー番号</param>
        /// <param name="info">ログインユーザ詳細情報</param>
        /// <param name="errinfo">エラー表示情報</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(0, MsgSyncType.ASync)]
        public void LoginEnd(string ErrorResID,string DBErrorResID,string DBErrorID,LoginUserDetailInfo info,ShowErrorInfo errinfo)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new LoginEndDelegate(LoginEnd)).Method;
            object[] args = new object[]
            {
                ErrorResID,
                DBErrorResID,
                DBErrorID,
                info,
                errinfo
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// ログイン処理キャンセル通知
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(1, MsgSyncType.ASync)]
        public void LoginCancel()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new LoginCancelDelegate(LoginCancel)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// パスワード表示
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(2, MsgSyncType.Sync)]
        public void PasswordShow()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new PasswordShowDelegate(PasswordShow)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// FEへのログインフォーム表示を要求するメッセージです。
        /// 管理者モードでログインする際にこのメソッドが呼び出されます。
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(3, MsgSyncType.ASync)]
        public void ShowLoginForm()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new ShowLoginFormDelegate(ShowLoginForm)).Method;
            object[] args = new object[]
            {
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// BWCストレージがGUIに接続された時に、DCから呼ばれる関数。
        /// </summary>
        /// <param name="bwcInfo">接続されたBWCストレージの情報</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(4, MsgSyncType.ASync)]
        public void DetectBWCMk2(BWCInfo4BEC bwcInfo)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new DetectBWCMk2Delegate(DetectBWCMk2)).Method;
            object[] args = new object[]
            {
                bwcInfo
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// FEがマウントしたBWCストレージを手動アンマウントした場合に、
        /// DCFEからBECに無効化を通知するために呼ばれる関数。
        /// </summary>
        /// <param name="serial">アンマウント対象のシリアル番号</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(5, MsgSyncType.ASync)]
        public void UnmountBWCMk2(string serial)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new UnmountBWCMk2Delegate(UnmountBWCMk2)).Method;
            object[] args = new object[]
            {
                serial
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        
        /// <summary>
        /// Iｎフォーマット用に、BWCの情報取得の完了を通知する
        /// </summary>
        /// <param name="result">配列長0でエラー。取得できたBWC情報はここに入る</param>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(6, MsgSyncType.ASync)]
        public void GetBWCInfosResult(BWCInfo4BEC[] result)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo callBackInfo = (new GetBWCInfosResultDelegate(GetBWCInfosResult)).Method;
            object[] args = new object[]
            {
                result
            };

            ICVAPIMessage message = CreateMessageData(args, callBackInfo);
            // メッセージを送信
            SMsg(message);

        }


        private delegate void DetectBWCMk2Delegate(BWCInfo4BEC bwcInfo);
        private delegate void GetBWCInfosResultDelegate(BWCInfo4BEC[] result);
        private delegate void LoginCancelDelegate();
        private delegate void LoginEndDelegate(string ErrorResID,string DBErrorResID,string DBErrorID,LoginUserDetailInfo info,ShowErrorInfo errinfo);
        private delegate void PasswordShowDelegate();
        private delegate void ShowLoginFormDelegate();
        private delegate void UnmountBWCMk2Delegate(string serial);
    }

}
