/*
 * Runs one BWC session through the upload agent: Initialize reads hardware info, status and format
 * status, then builds the registration records that every later step reads. ExecuteUpdate and
 * ExecuteSetOfficer call those records, so Initialize must succeed first. ExecuteUpdate syncs time
 * and SD-format state, then sends firmware, uploads logs and applies settings, and may end early
 * with a restart result. ExecuteUpload narrows the camera's contents and checks each bookmark
 * against offload rules, orders the clips by classification, then pulls each clip with DB
 * registration, retries and deletion. Downloads are started through the communication singleton
 * and finish through events from _uploadEvent, whose handlers set shared flags (_isDeleteContents,
 * _ULICError, _isStop) and signal the reset events that the polling loops wait on. When nothing is
 * left to upload, unknown files are collected and an SD format may be requested.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Communication;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.OFFLOAD;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Events;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Events;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    [System.Reflection.Obfuscation(Exclude=false,Feature="-constants")]
    /// <summary>
    /// BWCのアップロード制御クラス
    /// </summary>
	internal partial class UploadAgentController : IDisposable
	{
        /// <summary>firmファイル拡張子</summary>
        private const string FIRMWARE_EXTENSION = ".bin";
        /// <summary>firmファイル拡張子</summary>
        private const string FIRMWARE_EXTENSION_BWCmk4 = ".img";
        /// <summary>リモートアップのファイル拡張子</summary>
        private const string SETTINGS_EXTENSION = ".xml";

        /// <summary>IPアドレス</summary>
        protected string _ipAddress;

		/// <summary>IoT 認証情報</summary>
		protected IoTAuthInfoCFG _authInfo { get; set; }

		/// <summary>ハードウェア情報</summary>
		protected Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response.HardwareInfo _hardwareInfo;
		
		/// <summary>ハードウェア情報</summary>
		public Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response.HardwareInfo HardwareInfo
		{
			get { return _hardwareInfo; }
			set { _hardwareInfo = value; }
		}

        /// <summary>ハードウェア状態</summary>
        protected Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response.HardwareStatus _hardwareStatus;

        /// <summary>ハードウェア状態</summary>
        public Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response.HardwareStatus HardwareStatus
        {
            get { return _hardwareStatus; }
            set { _hardwareStatus = value; }
        }

        /// <summary>ハードウェア状態2</summary>
        protected FormatStatus _formatStatus;

        /// <summary>ハードウェア状態2</summary>
        public FormatStatus FormatStatus
        {
            get { return _formatStatus; }
            set { _formatStatus = value; }
        }

		/// <summary>登録用ハードウェア情報</summary>
		protected Lorvolin.PRIVATRA.ICV.NETWORK.Base.HardwareInfo _registerHardwareInfo;

		/// <summary>登録用ハードウェア情報</summary>
		public Lorvolin.PRIVATRA.ICV.NETWORK.Base.HardwareInfo RegisterHardwareInfo
		{
			get { return _registerHardwareInfo; }
			set { _registerHardwareInfo = value; }
		}

		/// <summary>登録用ハードウェア状態情報</summary>
		protected Lorvolin.PRIVATRA.ICV.BES.Base.HardwareStatus _registerHardwareStatus;

		/// <summary>登録用ハードウェア状態情報</summary>
		public Lorvolin.PRIVATRA.ICV.BES.Base.HardwareStatus RegisterHardwareStatus
		{
			get { return _registerHardwareStatus; }
			set { _registerHardwareStatus = value; }
		}

        /// <summary>アップロードハンドラ</summary>
        protected FileUploadUpdateHandler _uploadhandler;

        /// <summary>
        /// Set by upload_FinishDownloadContents when the DB registration for a clip succeeded or
        /// reported an integrity error. After the retry loop in ExecuteUpload it decides whether
        /// the clip is deleted from the BWC. It is cleared before each download attempt and again
        /// after each clip.
        /// </summary>
        private bool _isDeleteContents;
        /// <summary>
        /// Reset before each contents download and set by upload_FinishDownloadContents;
        /// requestDownLoadContents polls it every 100 ms. ExecuteUpload's finally and Dispose both
        /// close it and set it to null.
        /// </summary>
        private ManualResetEvent _manualResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// The contents whose download is in progress; requestDownLoadContents sets it and clears
        /// it. The public StopDownloadContents cancels it only while it is non-null.
        /// </summary>
        private Contents _downloadingContents;
        /// <summary>
        /// DB registration state for the download in progress. preReadBookmark replaces it for each
        /// bookmark pre-read and registerDlFileListToDb replaces it for each clip attempt. The
        /// event handlers always work on whichever instance is current at the time.
        /// </summary>
        private UpdateDataInfo _updateDataInfo;
        /// <summary>
        /// Source of the disconnect, file, contents and unknown-file events for this controller's
        /// IP address.
        /// </summary>
        private UploadEventSubscriberWrapper _uploadEvent;
        /// <summary>
        /// Firmware version seen on the previous updateFirmware pass. A later pass with the same
        /// version skips sending the firmware and only logs that the version is the same.
        /// </summary>
        private string _bwcFirmUpdate;
        /// <summary>
        /// Becomes true after the first successful log upload, so later ExecuteUpdate calls on this
        /// instance skip the log step.
        /// </summary>
        private bool _isUploadLog;
        /// <summary>
        /// Stop flag tested by every contents and unknown-file loop. It is set by both stop methods
        /// and by a DownloadCancel result, and cleared only at the start of
        /// requestDownLoadContents.
        /// </summary>
        private bool _isStop;
        /// <summary>
        /// Set when a settings file was sent successfully; ExecuteUpdate then calls ReflectChanges.
        /// </summary>
        private bool _isPost;
		/// <summary>
		/// Set when firmware was sent successfully; ExecuteUpdate then asks the BWC to restart.
		/// </summary>
		private bool _isPostBWCfirm;
		/// <summary>
		/// Set to true by Initialize whatever its result. It is cleared by Disconnect and by the
		/// Disconnected event, and every wait loop ends once it is false.
		/// </summary>
		private bool _isConnected;

		/// <summary>接続状態</summary>
		public bool Connected { get { return _isConnected; } }

		/// <summary>
		/// Set by upload_FinishDownloadContents on ServerFileIntegrityComparingError. The clip
		/// retry loop repeats an attempt only while this is true.
		/// </summary>
		private bool _ULICError;

		/// <summary>
		/// 削除済みコンテンツS連絡用のResult
		/// </summary>
		private UploadControlResult _dlUnknownFileResult = UploadControlResult.CommunicationError;
		/// <summary>
		/// 削除済みコンテンツS取得用
		/// </summary>
		private ManualResetEvent _dlUnknownFileMRE = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="authInfo">IoT 認証情報</param>
        /// <param name="uploadhandler">アップロードハンドラ</param>
		public UploadAgentController(string ipAddress, IoTAuthInfoCFG authInfo, FileUploadUpdateHandler uploadhandler)
		{
			_ipAddress = ipAddress;
			_authInfo = authInfo;
			// ハンドラをコンストラクタからセット
			_uploadhandler = uploadhandler;
			// The wrapper is created per IP address and the disconnect handler is attached at
			// once, so a disconnect during any later step clears _isConnected. Dispose removes the
			// handler again.
			_uploadEvent = new UploadEventSubscriberWrapper(ipAddress);
			_uploadEvent.Disconnected += new EventHandler<DisconnectedEventArgs>(this.bwcDisconnect);
		}

		/// <summary>
		/// BWC切断
		/// </summary>
		private void bwcDisconnect(object sender, DisconnectedEventArgs param)
		{
			//BWC切断
			_isConnected = false;
			// The wait loops test _isConnected on each 100 ms pass, so a pending contents or
			// unknown-file wait ends soon after this handler clears the flag.
			string ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.Disconnected", _ipAddress);
			LogForUpdateRecorder.OutputEventLog(0, ss, true);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <returns>結果</returns>
		public UploadControlResult Initialize()
		{
			UploadControlResult result = UploadControlResult.CommunicationError;

			// The out parameters fill _hardwareInfo, _hardwareStatus and _formatStatus directly.
			// The registration records below are copied from them.
			result = UpAgentCommunicationManager.Instance.Initialize(_ipAddress, _authInfo, out _hardwareInfo, out _hardwareStatus, out _formatStatus);
			// The flag is set before the result is checked, so the controller counts as connected
			// even when initialization failed.
			_isConnected = true;
			if (result != UploadControlResult.Success)
			{
                string ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.InitProcessFail", result, _ipAddress);
                LogForUpdateRecorder.OutputEventLog(0, ss, false);
			}
			else
			{
				// The registration record is built only on success. The Execute methods read
				// RegisterHardwareInfo.macaddress, so they depend on Initialize having succeeded.
				// The class string is fixed and the MAC address is the key.
				_registerHardwareInfo = new Lorvolin.PRIVATRA.ICV.NETWORK.Base.HardwareInfo("BWC", _hardwareInfo.MacAddress);		// MachineClass 情報を使用しない為、定数定義
				_registerHardwareInfo.officer1 = _hardwareInfo.OfficerName;						// 職員番号、姓、名、ミドルネーム
				_registerHardwareInfo.officer2 = _hardwareInfo.AdministratorName;				// 最終管理者
				_registerHardwareInfo.field1   = _hardwareInfo.Field1;							// フィールド1～5
				_registerHardwareInfo.field2 = _hardwareInfo.Field2;
				_registerHardwareInfo.field3 = _hardwareInfo.Field3;
				_registerHardwareInfo.field4 = _hardwareInfo.Field4;
				_registerHardwareInfo.field5 = _hardwareInfo.Field5;
				_registerHardwareInfo.ipaddress = _ipAddress;									// IPアドレス
				_registerHardwareInfo.cameraId = _hardwareInfo.CameraId;						// カメラID
                // The BWC reports the time in UTC; it is converted to local time only when it is
                // present, otherwise the field keeps its default.
                if (_hardwareInfo.LastUploadDateTime != null)
                {
                    _registerHardwareInfo.lastUploadDateTime = TimeZoneInfo.ConvertTimeFromUtc(_hardwareInfo.LastUploadDateTime.Value, TimeZoneInfo.Local);    // 終了時間
                }
                _registerHardwareInfo.macaddress = _hardwareInfo.MacAddress;					// MACアドレス
				_registerHardwareInfo.serialNo = _hardwareInfo.SerialNumber;					// シリアルナンバー
				_registerHardwareInfo.modelname = _hardwareInfo.ModelName;						// モデル名
				_registerHardwareInfo.recorderVersion = _hardwareInfo.FirmwareVersion;			// レコーダーバージョン

				// Five slots are allocated, but only slot 0 is filled, with the video and audio
				// bit rates and the resolution placed in the firmware version and file name
				// fields.
				_registerHardwareInfo.cameraHardwareInfo = new CameraHardwareInfoNT[5];			// 上位との連結用に領域のみ用意
				_registerHardwareInfo.cameraHardwareInfo[0].fw1Version = _hardwareInfo.VideoBps;	// カメラハードウェア情報（使用用途未定）
				_registerHardwareInfo.cameraHardwareInfo[0].fw2Version = _hardwareInfo.AudioBps;
				_registerHardwareInfo.cameraHardwareInfo[0].fw1Filename = _hardwareInfo.VideoResolution;
				_registerHardwareInfo.cameraHardwareInfo[0].fw2Filename = "";

				// AzureRDNコンテナ登録用　（使用用途未定）
				_registerHardwareStatus = new Lorvolin.PRIVATRA.ICV.BES.Base.HardwareStatus();
				// Status values are copied one by one into the BES-side status type that is used
				// later when the DB hardware records are written.
				_registerHardwareStatus.Charge = _hardwareStatus.Charge;				// 充電状態（％）
				_registerHardwareStatus.FreeSpace = _hardwareStatus.FreeSpace;			// 空き容量（MB）
				_registerHardwareStatus.Remain = _hardwareStatus.Remain;				// 記録可能時間（分）
				_registerHardwareStatus.TimeAdjustment = _hardwareStatus.TimeAdjustment;// タイムアジャストメント
				_registerHardwareStatus.TotalCapacity = _hardwareStatus.TotalCapacity;	// 容量（MB）

				//BWCの追加情報(プロパティ：フィールド変数に統一のため作成）
                _registerHardwareInfo.fieldName1 = _hardwareInfo.FieldName1;			// フィールド1～5の名前
                // Field names, defaults and states are copied with the same numbering as field1 to
                // field5 above.
                _registerHardwareInfo.fieldName2 = _hardwareInfo.FieldName2;
                _registerHardwareInfo.fieldName3 = _hardwareInfo.FieldName3;
                _registerHardwareInfo.fieldName4 = _hardwareInfo.FieldName4;
                _registerHardwareInfo.fieldName5 = _hardwareInfo.FieldName5;
                _registerHardwareInfo.fieldDefault1 = _hardwareInfo.FieldDefault1;		// フィールド1～5のデフォルト値
                _registerHardwareInfo.fieldDefault2 = _hardwareInfo.FieldDefault2;
                _registerHardwareInfo.fieldDefault3 = _hardwareInfo.FieldDefault3;
                _registerHardwareInfo.fieldDefault4 = _hardwareInfo.FieldDefault4;
                _registerHardwareInfo.fieldDefault5 = _hardwareInfo.FieldDefault5;
                _registerHardwareInfo.fieldState1 = _hardwareInfo.FieldState1;			// フィールド1～5の状態
                _registerHardwareInfo.fieldState2 = _hardwareInfo.FieldState2;
                _registerHardwareInfo.fieldState3 = _hardwareInfo.FieldState3;
                _registerHardwareInfo.fieldState4 = _hardwareInfo.FieldState4;
                _registerHardwareInfo.fieldState5 = _hardwareInfo.FieldState5;
			}
			// On failure the registration records keep whatever they held before, which is null on
			// a first call.
			return result;
		}

		/// <summary>
		/// 切断
		/// </summary>
		/// <returns>結果</returns>
		public UploadControlResult Disconnect()
		{
			UploadControlResult result = UploadControlResult.CommunicationError;

			// _isConnected is cleared below even when the agent reports a failure.
			result = UpAgentCommunicationManager.Instance.Disconnect(_ipAddress);
			if (result != UploadControlResult.Success)
			{
                string ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.Finalize", result, _ipAddress);
                LogForUpdateRecorder.OutputEventLog(0, ss, false);
			}
			_isConnected = false;
			return result;
		}

		/// <summary>
		/// ファイナライザ
		/// </summary>
		~UploadAgentController()
		{
			// The finalizer passes false, and every release in Dispose(bool) is under the
			// disposing check, so a finalizer run releases nothing.
			Dispose(false);
		}

		/// <summary>
		/// Disposeメソッド
		/// </summary>
		public void Dispose()
        {
            // After an explicit Dispose the finalizer is suppressed, so Dispose(false) never runs
            // for this instance.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
		/// Disposeメソッド
		/// </summary>
		/// <param name="disposing">ファイナライザから呼ばれた場合は false</param>
		protected void Dispose(bool disposing)
        {
			// マネージリソースの開放(呼び出し側)
            if (disposing)
            {
                // ExecuteUpload's finally may already have closed and nulled this event, so the
                // null check keeps it from being closed twice.
                if (this._manualResetEvent != null)
                {
                    this._manualResetEvent.Close();
                    this._manualResetEvent = null;
                }
                if (_uploadEvent != null)
                {
					// A new delegate for the same target and method compares equal, so this
					// removes the handler attached in the constructor.
					_uploadEvent.Disconnected -= new EventHandler<DisconnectedEventArgs>(bwcDisconnect);
					_uploadEvent.Dispose();
                    _uploadEvent = null;
                }
            }
        }

		#region 公開メソッド
		/// <summary>
		/// 担当者情報設定処理を実行する
		/// </summary>
		/// <param name="id">職員番号</param>
		/// <param name="id_enc">復号不要な職員番号(=id_enc)</param>
		/// <param name="pwd">パスワード</param>
		/// <param name="first">姓</param>
		/// <param name="middle">名</param>
		/// <param name="last">ミドルネーム</param>
		/// <param name="field1">フィールド1</param>
		/// <param name="field2">フィールド2</param>
		/// <param name="field3">フィールド3</param>
		/// <param name="field4">フィールド4</param>
		/// <param name="field5">フィールド5</param>
		/// <returns>結果</returns>
		public UploadControlResult ExecuteSetOfficer(string id, string id_enc, string pwd, string first, string middle, string last,
													string field1, string field2, string field3, string field4, string field5)
		{
			// The licence check and the registration check below each return CommunicationError
			// without contacting the BWC.
			UploadControlResult result = UploadControlResult.CommunicationError;

			// Without the wearable-camera licence, only an event log entry is written.
			if (!WearableCameraLicense.IsWearableCameraLicense())
			{
				//Event送信
				string strMsg = BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.WcamLicenseInvalid");
				BesOutputLog.OutputUploadEventLog(strMsg, false);
				return (UploadControlResult.CommunicationError);
			}
			//登録済み機種check
			if (!DBHardwareManager.IsRegister(Lorvolin.PRIVATRA.ICV.BES.Base.MachineType.BWCFirm, RegisterHardwareInfo.macaddress))
			{
				//Event送信
				string strMsg = BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.Unregister", this._ipAddress, this._hardwareInfo.MacAddress);
				BesOutputLog.OutputUploadEventLog(strMsg, false);
				return (UploadControlResult.CommunicationError);
			}

			//更新
			result = UpAgentCommunicationManager.Instance.SetBWCInfoForSetOfficer(_ipAddress, id_enc, pwd, first, middle, last, field1, field2, field3, field4, field5);
			// The encrypted id is sent to the camera, while the plain id is stored locally.
			if (result == UploadControlResult.Success)
			{
				// The local officer string is rebuilt in the order id, first, middle, last; for
				// example id "12", first "A", middle "" and last "C" give "12,A,,C". The fields
				// are updated only when the camera accepted the change.
				_registerHardwareInfo.officer1 = id + "," + first + "," + middle + "," + last;
				_registerHardwareInfo.field1 = field1;
				_registerHardwareInfo.field2 = field2;
				_registerHardwareInfo.field3 = field3;
				_registerHardwareInfo.field4 = field4;
				_registerHardwareInfo.field5 = field5;

				//Event送信
				BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CanSetOfficerInfo", (int)(result), _ipAddress, HardwareInfo.MacAddress), true);
			}
			else
			{
				//Event送信
				BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotSetOfficerInfo", (int)(result), _ipAddress, HardwareInfo.MacAddress), false);
			}
			// A camera-side failure is returned unchanged, after the failure event is logged.
			return (result);
		}

		/// <summary>
		/// 更新処理を実行する
		/// </summary>
		/// <returns>結果</returns>
		public UploadControlResult ExecuteUpdate()
		{
			// Steps run in a fixed order: licence and registration checks, time sync, format
			// status, firmware, optional restart, logs, settings, and optional reflect.
			UploadControlResult result = UploadControlResult.CommunicationError;

			// Same licence gate as in the other public Execute methods.
			if (!WearableCameraLicense.IsWearableCameraLicense())
			{
				//Event送信
				string strMsg = BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.WcamLicenseInvalid");
				BesOutputLog.OutputUploadEventLog(strMsg, false);
				return (UploadControlResult.CommunicationError);
			}
			//登録済み機種check
			if (!DBHardwareManager.IsRegister(Lorvolin.PRIVATRA.ICV.BES.Base.MachineType.BWCFirm, RegisterHardwareInfo.macaddress))
			{
				//Event送信
				string strMsg = BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.Unregister", this._ipAddress, this._hardwareInfo.MacAddress);
				BesOutputLog.OutputUploadEventLog(strMsg, false);
				return (UploadControlResult.CommunicationError);
			}

			// 時刻同期
			// 全体の通信回数を削減するためにタイムアジャスメントが必要な場合にのみ申請する
			// 過去に時刻申請を終えている場合は申請しない
			syncTime();

            // The SD-format state reported by the BWC is written to the DB before any firmware or
            // settings change.
            updateFormatStatus();

            //共有フォルダからBWCレコーダーへファームウェア更新
            result = updateFirmware();
			// Comparing with the literal 0 means any result other than the enum's zero value
			// returns here, before the restart, log and settings steps run.
			if (result != 0)
			{
				//更新できなかった場合は終了
				return result;
			}

			//BWCに反映処理
			if (_isPostBWCfirm)
			{
				// After firmware was sent, a successful restart returns RestartDelayOK at once, so
				// logs and settings wait for a later session. If the restart fails, the code
				// continues to the log step.
				result = UpAgentCommunicationManager.Instance.BwcRestart(_ipAddress);
				if (result == UploadControlResult.Success)
				{
					return UploadControlResult.RestartDelayOK;				// 再起動伴うの為、早期終了切替条件含む
				}
			}

			// Logs are uploaded at most once per controller instance; a failure returns
			// immediately, so the settings step does not run.
			if (!_isUploadLog)
			{
				// The LOG phase is reported to the camera only for this one model.
				if ("WV-BWC4000".Equals(_hardwareInfo.ModelName))
				{
					//ログアップロードの開始をフェーズとして送る
					UpAgentCommunicationManager.Instance.UploadProgress(_ipAddress, "LOG", 0);
				}
				//BWCログアップロード
				result = uploadLogs();
				if (result == UploadControlResult.Success)
				{
					_isUploadLog = true;
				}
				else
				{
					return result;
				}
			}

			//共有フォルダからBWCレコーダーへリモートアップ
			result = updateSettingFile();
			// A settings failure returns here, so ReflectChanges is not attempted.
			if (result != UploadControlResult.Success)
			{
				return result;
			}

			// _isPost is set in updateSettingFileMain only after UpdateSetting succeeded.
			if (_isPost)
			{
				//BWCに反映処理
				result = UpAgentCommunicationManager.Instance.ReflectChanges(_ipAddress);
				if (result == UploadControlResult.Success)
				{
					return UploadControlResult.RestartDelayOK;				// 再起動伴うの為、早期終了切替条件含む
				}
			}
			// Reaching here means either no settings were applied, so the result is Success, or
			// ReflectChanges failed and its error is returned.
			return result;
		}

		/// <summary>
		/// Result is not returned; ExecuteUpdate goes on whether or not the sync worked.
		/// </summary>
		private void syncTime()
		{
			UploadControlResult result = UploadControlResult.CommunicationError;

            // The DB keeps a per-MAC done flag. Once a sync succeeds it is set to true and later
            // sessions skip the request; after a failure it stays false, so the next ExecuteUpdate
            // tries again.
            if (!DBHardwareManager.GetAdjustTimeState(this.HardwareInfo.MacAddress))
            {
                result = UpAgentCommunicationManager.Instance.SyncTime(_ipAddress);
                if (result == UploadControlResult.Success)
                {
                    DBHardwareManager.SetAdjustTimeState(this.HardwareInfo.MacAddress, true); // ここで更新状態を「完了」状態に更新しておく
                    //Event送信
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CanSyncTime", (int)(result), _ipAddress, HardwareInfo.MacAddress), true);
                    return;
                }
                //Event送信
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotSyncTime", (int)(result), _ipAddress, HardwareInfo.MacAddress), false);
            }
        }

		/// <summary>
		/// 共有フォルダからBWCレコーダーへファームウェア更新
		/// </summary>
		/// <returns>結果</returns>
		private UploadControlResult updateFirmware()
		{

			// Assigned through isVersionUpdate; they stay null if the handler throws, and the
			// catch log then shows a null version.
			string @file = null;
			string version = null;
			string tempDir = null;

			// Any exception from the handler, decompression, file listing or agent ends up as
			// CommunicationError; the temp folder is removed in finally.
			try
			{

				//ファームウェアのバージョンチェック
				UploadUpdateArgsOfVPUFirmwareForServer arg = new UploadUpdateArgsOfVPUFirmwareForServer(this._registerHardwareInfo, this._registerHardwareInfo.recorderVersion, 32);


				// The upload handler decides whether a newer firmware package exists and returns
				// its local path and version.
				if (isVersionUpdate(arg, out @file, out version))
				{
					//Tempディレクトリの作成。
					tempDir = TempManager.GetUniqTempFolder(System.IO.Path.Combine(TempManager.GetTempPath(), "BES\\Up"));

					//ファームウェアを解凍
					MGZip.Decompress(@file, tempDir);

					// The firmware file extension depends on the model: one model uses the .img
					// constant and all others use .bin.
					string[] fileList = null;
					if ("WV-BWC4000".Equals(_registerHardwareInfo.modelname))
					{
						//フォルダ内にファームウェアのファイルが有るか確認。
						fileList = System.IO.Directory.GetFiles(tempDir, "*" + FIRMWARE_EXTENSION_BWCmk4);
					}
					else
					{
						//フォルダ内にファームウェアのファイルが有るか確認。
						fileList = System.IO.Directory.GetFiles(tempDir, "*" + FIRMWARE_EXTENSION);
					}

					// If the package holds no matching file, nothing is sent, the version is not
					// recorded, and the method still returns Success.
					if (fileList != null && fileList.Length > 0)
					{
						//※BWCバージョンアップ後、VPUバージョンの通知がまた送られてくるため、２回目の送信ではバージョンアップをスルーさせる
						if (this._bwcFirmUpdate != version)
						{
							//ファームウェアをレコーダーへ更新
							if (UpAgentCommunicationManager.Instance.UpdateFirmware(fileList[0], _ipAddress) != UploadControlResult.Success)
							{
								// The handler is told about the failure before the event is
								// logged, so the server-side record shows the version as not
								// applied.
								completeVersionUpdate(new UploadUpdateArgsOfVPUFirmwareForServer(this._registerHardwareInfo, version, ULErrorID.BESInternalError));

                                // The literal 2 is passed to the message format as given.
                                string ss = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotUpdateFirmware", version, 2, _ipAddress, HardwareInfo.MacAddress);
                                BesOutputLog.OutputUploadEventLog(ss, false);

								return UploadControlResult.CommunicationError;
							}
							// Success is reported to the handler before _isPostBWCfirm is set,
							// which later triggers the restart in ExecuteUpdate.
							completeVersionUpdate(new UploadUpdateArgsOfVPUFirmwareForServer(this._registerHardwareInfo, version, ULErrorID.FirmwareUpdated));

							//BWC更新を登録.BWC側で記録されたか確認が困難なため、ここで登録とする
							this._isPostBWCfirm = true;
						}
						else
						{
							// Same-version path: nothing is sent, and a SamaVersion line is
							// written to the update log.
							BERemote.OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.BWCFirmware"), this._registerHardwareInfo, null, null, ULErrorID.SamaVersion, true, true);	//同一バージョンであった旨を出力
						}
						// The version is recorded whether it was sent or skipped. Example: the
						// first pass with version "V" sends it (the field was null); a second pass
						// on the same instance with "V" takes the branch above.
						this._bwcFirmUpdate = version;
					}
				}
			}
			catch (Exception ex)
			{

                // Failures log the exception message with the version and MAC address and return
                // CommunicationError.
                string ss = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", 2, version, _ipAddress, this._registerHardwareInfo.macaddress);
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(ss, ex.Message), false);
				return UploadControlResult.CommunicationError;
			}
			finally
			{
				// Runs on every path, including the one where no package existed and tempDir is
				// still null.
				DirFileUtil.DeleteDirectory(tempDir);
			}
			// Also returned when no update was offered.
			return UploadControlResult.Success;
		}

        /// <summary>
        /// BWCログアップロード
        /// </summary>
        /// <returns>結果</returns>
        private UploadControlResult uploadLogs()
        {
            // Audit logs are downloaded into a fresh temp folder, registered in the DB one file at
            // a time, and moved into dataInfo.savepath.
            string tmpDir = null;
            UpdateDataInfo dataInfo = null;

            try
            {
                // Every call gets its own unique folder under the BES temp path, so leftover files
                // from earlier runs do not mix in.
                tmpDir = TempManager.GetUniqTempFolder(System.IO.Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                // A null folder is reported as BESInternalError before any contact with the BWC.
                if (tmpDir == null)
                {
                    LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotDownloadLog", ((int)UploadControlResult.BESInternalError).ToString(), _ipAddress, RegisterHardwareInfo.macaddress), false);
                    return UploadControlResult.BESInternalError;
                }

                int listLength = 0;
                // The contents list is fetched only to decide whether to request the audit log.
                // With no contents the folder stays empty and the method reports success.
                Contents[] cont = getContentsList();
                if (cont != null) { listLength = cont.Length; }

                if (listLength > 0)
                {
                    // A failed log download is reported as ServerFileReadError, whatever error the
                    // agent gave.
                    UploadControlResult result = UpAgentCommunicationManager.Instance.DownloadAuditLog(tmpDir, _ipAddress);
                    if (result != UploadControlResult.Success)
                    {
                        LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotDownloadLog", ((int)UploadControlResult.ServerFileReadError).ToString(), _ipAddress, RegisterHardwareInfo.macaddress), false);
                        return UploadControlResult.ServerFileReadError;
                    }
                }

                // Only files that actually arrived are registered, whether or not the download was
                // requested.
                string[] tmpFiles = System.IO.Directory.GetFiles(tmpDir);
                if (tmpFiles != null && tmpFiles.Length > 0)
                {
                    // 一時フォルダ内のファイルサイズを取得する (BES側Temp)
                    long[] tmpFileSize = new long[tmpFiles.Length];
                    // Sizes are read before the files are moved, because the DB records need them
                    // and the temp paths stop being valid after the move.
                    for (int i = 0; i < tmpFiles.Length; i++)
                    {
                        FileInfo f = new FileInfo(tmpFiles[i]);
                        tmpFileSize[i] = f.Length;
                    }

                    // 更新情報を作成
                    dataInfo = new UpdateDataInfo(null, _registerHardwareInfo, tmpFiles, tmpFileSize, AddtoLibSrc.Center, _uploadhandler);

                    // ファイルリストを登録
                    if (!ULErrorUtl.IsSuccess(dataInfo.RegisterFileList(new UploadUpdateArgsOfLogListForServer())))
                    {
                        // If the file list cannot be registered, nothing is moved and
                        // DBInitializeError is returned.
                        LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotDownloadLog", ((int)UploadControlResult.DBInitializeError).ToString(), _ipAddress, RegisterHardwareInfo.macaddress), false);
                        return UploadControlResult.DBInitializeError;
                    }

                    // Each file goes through RequestFile, a move into savepath, RegisterFile with
                    // its size, then IndexInc. The index points RequestFile and RegisterFile at
                    // the next file, so the order must stay the same.
                    for (int i = 0; i < tmpFiles.Length; i++)
                    {
                        // 開始を登録
                        if (!ULErrorUtl.IsSuccess(dataInfo.RequestFile(new UploadUpdateArgsOfLogListForServer())))		// VPUのアプロードログ取得は、registerStartDlFileToDb()だが内容は共通の為、こちらを使用する
						{
                            // On a failed start the whole list registration is stopped, and
                            // dataInfo is nulled so it is not used again.
                            dataInfo.StopRegisterFileList(new UploadUpdateArgsOfLogListForServer());
                            dataInfo = null;
                            LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotDownloadLog", ((int)UploadControlResult.DBRequestFileError).ToString(), _ipAddress, RegisterHardwareInfo.macaddress), false);
                            return UploadControlResult.DBRequestFileError;
                        }

                        // 一時ファイルを保存フォルダへ移動する（BES側Archive）
                        System.IO.File.Move(tmpFiles[i], System.IO.Path.Combine(dataInfo.savepath, System.IO.Path.GetFileName(tmpFiles[i])));

                        // 完了を登録
                        if (!ULErrorUtl.IsSuccess(dataInfo.RegisterFile(new UploadUpdateArgsOfLogListForServer(), tmpFileSize[i], ULErrorID.Success)))		// VPUのアプロードログ取得は、registerFinishDlFileToDb()だが内容は共通の為、こちらを使用する
						{
                            // Failed completion also stops the list; files already moved stay in
                            // savepath.
                            dataInfo.StopRegisterFileList(new UploadUpdateArgsOfLogListForServer());
                            dataInfo = null;
                            LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotDownloadLog", ((int)UploadControlResult.DBRegisterFileError).ToString(), _ipAddress, RegisterHardwareInfo.macaddress), false);
                            return UploadControlResult.DBRegisterFileError;
                        }

                        //次のファイルのインデックスを上げる
                        dataInfo.IndexInc();
                    }

                    // 処理完了を登録
                    if (!ULErrorUtl.IsSuccess(dataInfo.CompleteProc(new UploadUpdateArgsOfLogListForServer())))
                    {
                        // If the final completion fails, the list is stopped and DBCompleteError
                        // is returned.
                        dataInfo.StopRegisterFileList(new UploadUpdateArgsOfLogListForServer());
                        dataInfo = null;
                        LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotDownloadLog", ((int)UploadControlResult.DBCompleteError).ToString(), _ipAddress, RegisterHardwareInfo.macaddress), false);
                        return UploadControlResult.DBCompleteError;
                    }
                }
                //Event送信
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CanDownloadLog", ((int)UploadControlResult.Success).ToString(), _ipAddress, RegisterHardwareInfo.macaddress), true);
                // Success is also returned when there were no contents or no files downloaded.
                return UploadControlResult.Success;
            }
            catch (Exception ex)
            {
                // Any exception, including from the file moves, becomes CommunicationError.
                string ss = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotDownloadLog", _ipAddress, RegisterHardwareInfo.macaddress);
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(ss, ex.Message), false);
                return UploadControlResult.CommunicationError;
            }
            finally
            {
                // Moved files are no longer in tmpDir, so this removes only files that were not
                // registered.
                DirFileUtil.DeleteDirectory(tmpDir);
            }
        }

		/// <summary>
		/// 共有フォルダからBWCレコーダーへリモートアップ
		/// </summary>
		/// <returns>結果</returns>
		private UploadControlResult updateSettingFile()
		{
			// Filled by isVersionUpdate and used in the catch message, where the version may still
			// be null.
			string @file = null;
			string version = null;

			try
			{
				//リモートアップのバージョンチェック
				UploadUpdateArgsOfVPUConfigForServer arg = new UploadUpdateArgsOfVPUConfigForServer(this._registerHardwareInfo, null, 32);
				// The settings request passes null as the current version, unlike the firmware
				// request, which passes the recorder version.
				if (isVersionUpdate(arg, out @file, out version))
				{
					// The result of the send is returned directly; a package with no .xml files
					// still gives Success.
					return updateSettingFileMain(@file, version);
				}
			}
			catch (Exception ex)
			{
				// Exceptions from the handler, or from updateSettingFileMain's finally block, are
				// logged and reported as CommunicationError.
				string ss = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotUpdateConfig", version, 2, this._ipAddress, this._registerHardwareInfo.macaddress);
				LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(ss, ex.Message), false);
				return UploadControlResult.CommunicationError;
			}
			// Success when no newer settings package was offered.
			return UploadControlResult.Success;
		}

		/// <summary>
		/// リモートアップデート処理
		/// </summary>
		/// <param name="file">リモートアップファイルのパス</param>
		/// <param name="version">リモートアップのバージョン</param>
		/// <returns>結果</returns>
		private UploadControlResult updateSettingFileMain(string file, string version)
		{
			// Extracts the settings package, sends every .xml file in it, reports the outcome to
			// the handler, and removes both the extract folder and the downloaded package folder.
			string tmpDir = null;

			try
			{
				//Tempディレクトリの作成。
				tmpDir = TempManager.GetUniqTempFolder(System.IO.Path.Combine(TempManager.GetTempPath(), "BES\\Up"));

				//リモートアップファイルを解凍
				MGZip.Decompress(file, tmpDir);

				// Every .xml in the extract folder is sent in a single call.
				string[] fileList = null;

				//フォルダ内にリモートアップのファイルが有るか確認。
				fileList = System.IO.Directory.GetFiles(tmpDir, "*" + SETTINGS_EXTENSION);

				// No .xml files means nothing is sent and _isPost stays false, but the success
				// event below is still logged.
				if (fileList != null && fileList.Length > 0)
				{
					//リモートアップを行う
					UploadControlResult result = UpAgentCommunicationManager.Instance.UpdateSetting(fileList, _ipAddress);
					// Only a successful send sets _isPost, which makes ExecuteUpdate call
					// ReflectChanges.
					if (result == UploadControlResult.Success)
					{
						// The version outcome is reported to the upload handler in both branches
						// so the server-side record is closed.
						completeVersionUpdate(new UploadUpdateArgsOfVPUConfigForServer(this._registerHardwareInfo, version, ULErrorID.Success));
						this._isPost = true;
					}
					else
					{
						completeVersionUpdate(new UploadUpdateArgsOfVPUConfigForServer(this._registerHardwareInfo, version, ULErrorID.BESInternalError));

						string ss = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotUpdateConfig", version, 2, _ipAddress, RegisterHardwareInfo.macaddress);
						LogForUpdateRecorder.OutputEventLog(0, ss, false);

						// The finally block still runs, so the folders are cleaned up on failure
						// too.
						return UploadControlResult.CommunicationError;
					}
				}
				//Event送信
				LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CanUpdateConfig", version, (int)(UploadControlResult.Success), _ipAddress, RegisterHardwareInfo.macaddress), true);

			}
			finally
			{
				//解凍フォルダ
				DirFileUtil.DeleteDirectory(tmpDir);

				//アップロード用の一時ファイルの削除
				try
				{
					// The whole folder holding the downloaded package is deleted, but only when it
					// lies under the temp path, compared without case. For example a package in
					// temp\X\pkg is removed with temp\X, while a package on a share elsewhere is
					// kept.
					FileInfo file_del = new FileInfo(file);
					if (file_del.DirectoryName.StartsWith(TempManager.GetTempPath(), StringComparison.OrdinalIgnoreCase))
					{
						DirFileUtil.DeleteDirectory(file_del.DirectoryName);
					}
				}
				catch
				{
					//RutUpファイルが取れなかった場合などは、削除をしない
				}
			}
			// Reached when the send succeeded or when there was nothing to send.
			return UploadControlResult.Success;
		}

		/// <summary>
		/// バージョンアップモジュールをupdateHandlerへ問い合わせる
		/// </summary>
		/// <param name="args">問い合わせる更新情報</param>
		/// <param name="file">モジュールのファイルパス</param>
		/// <param name="version">モジュールのバージョン</param>
		/// <returns>ファイルのあるモジュールが返された場合はtrue</returns>
		private bool isVersionUpdate(FileUploadUpdateArgs args, out string file, out string version)
		{
			// The handler may replace args by reference, so the response is read from the updated
			// variable.
			_uploadhandler(this, ref args);
			// The cast throws if the handler returned another argument type; every caller has a
			// try block that catches this.
			UploadUpdateArgsOfVersionUpForServer upArgs = (UploadUpdateArgsOfVersionUpForServer)args;
			file = upArgs.DownloadFileName;
			version = upArgs.Version;
			// The handler's answer decides whether the caller fetches and sends the package.
			return upArgs.IsVersionUp();
		}

		/// <summary>
		/// 一ファイルの転送が完了したことをupdateHandlerへ通知する
		/// </summary>
		/// <param name="args">通知する更新情報</param>
		private void completeVersionUpdate(FileUploadUpdateArgs args)
		{
			// The same handler receives the outcome args; its reply and any replaced args are
			// ignored.
			_uploadhandler(this, ref args);
		}

		#endregion //公開メソッド
		#region 個別メソッド
		#region 機能名：アップロード / 処理名：本線 / 処理区分：アップロード（BWCの情報を上位へ送る）
		///------------------------------------------------------------------
		/// <summary>
		///	アップロード（BWCの情報を上位へ送る）
		/// </summary>
		/// <returns>UploadControlResult 成功:Success/失敗:CommunicationError</returns>
		///------------------------------------------------------------------
		public UploadControlResult ExecuteUpload()
		{			
            // Local counters and the rule store must exist before the try, because the finally
            // block and the later loops use them.
            int listLength = 0;
            // Holds the offload rule info and one control record per clip, keyed by the clip's
            // first upload file path. Both the ordering pass and the upload pass look up that key.
            OffloadCtrlManager chkMngMem = new OffloadCtrlManager();

            try
            {
                //ライセンス取得
                if (!WearableCameraLicense.IsWearableCameraLicense())
                {
                    string strMsg = BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.WcamLicenseInvalid");
                    BesOutputLog.OutputUploadEventLog(strMsg, false);
                    return (UploadControlResult.CommunicationError);
                }
                //登録済み機種check
                if (!DBHardwareManager.IsRegister(Lorvolin.PRIVATRA.ICV.BES.Base.MachineType.BWCFirm, RegisterHardwareInfo.macaddress))
                {
                    string strMsg = BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.Unregister", this._ipAddress, this._hardwareInfo.MacAddress);
                    BesOutputLog.OutputUploadEventLog(strMsg, false);
                    return (UploadControlResult.CommunicationError);
                }

                // The start event is logged only after the licence and registration checks pass.
                string ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.StartContentsUpload", _ipAddress);
                LogForUpdateRecorder.OutputEventLog(0, ss, true);

                // Becomes Success only when some clip gets through registration. If every clip is
                // held back by the offload rule, fails its size refresh or fails registration,
                // CommunicationError is returned.
                UploadControlResult result = UploadControlResult.CommunicationError;
                // The handlers are attached per call and removed in finally; bookmark pre-reads
                // and clip downloads both rely on them.
                _uploadEvent.FileDownloadStarted    += new EventHandler<UploadEventArgs>(upload_StartDownloadFile);
                _uploadEvent.FileDownloadFinished   += new EventHandler<UploadEventArgs>(upload_FinishDownloadFile);
                _uploadEvent.ContentsDownloadFinished += new EventHandler<UploadEventArgs>(upload_FinishDownloadContents);

                //コンテンツ一覧の取得
                Contents[] cont = getContentsList();

                // A failed list request leaves cont null and is treated like an empty camera.
                if (cont != null){listLength = cont.Length;}

                // An empty camera is a normal case: unknown files are collected, connect info is
                // recorded, formatting may run, and Success is returned.
                if (listLength <= 0)
                {
                    procUploadContentsZero(false);
                    ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.NoVideoFile", this._ipAddress, this._hardwareInfo.MacAddress);		//View確認用
                    LogForUpdateRecorder.OutputEventLog(0, ss, true);		//MCがファイルをアップロードしていないのが正常の為、サーバー管理者用の情報の為True
                    return (UploadControlResult.Success);
                }
                
                //絞込み1(不要ファイルの除外）
                cont = choiceUploadContentsPart1(ref cont);

                // Every empty-after-filter case below goes through the same zero path and returns
                // Success.
                if (cont == null || cont.Length == 0)
                {
                    procUploadContentsZero(false);
                    ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.NoVideoFile", this._ipAddress, this._hardwareInfo.MacAddress);		//View確認用
                    LogForUpdateRecorder.OutputEventLog(0, ss, true);		//MCがファイルをアップロードしていないのが正常の為、サーバー管理者用の情報の為True
                    return (UploadControlResult.Success);
                }
                // From here on the count follows the filtered array.
                listLength = cont.Length;

                /** 絞込み3（動画無しはアップロードしない） */
                cont = choiceUploadContentsPart3(ref cont);

                // Contents with any zero or negative file size were dropped just before this
                // check.
                if (cont == null || cont.Length == 0)
                {
                    procUploadContentsZero(false);
                    ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.NoVideoFile", this._ipAddress, this._hardwareInfo.MacAddress);		//View確認用
                    LogForUpdateRecorder.OutputEventLog(0, ss, true);		//MCがファイルをアップロードしていないのが正常の為、サーバー管理者用の情報の為True
                    return (UploadControlResult.Success);
                }
                // The count now matches the list after the zero-size filter.
                listLength = cont.Length;

                /** オフロードルール情報取得 */
                OffloadRuleCheckInfo chkInfo = this.getOffloadRuleCheckInfo(this.RegisterHardwareInfo.serialNo);
                // A null result means the settings, machine group or classify lookup failed, and
                // the upload stops. An empty serial number throws instead; it passes through
                // finally and out of this method.
                if (null == chkInfo)
                {
                    return (UploadControlResult.CommunicationError);
                }
                // The rule info is kept with the per-clip control data so later steps read both
                // from one place.
                chkMngMem.chkInfo = chkInfo;

                // The classified and unclassified values are registered per serial number before
                // any clip is checked.
                UploadSuppressController.AddOffloadRuleValueInfo(this.RegisterHardwareInfo.serialNo, chkInfo.GetClassifiedValue(), chkInfo.GetUnclassifiedValue());

                /** 絞込み4（動画に付いているブックマーク情報から、オフロードルールを確認する） */
                //  ①ブックマークファイルを一時フォルダに部分コピーしてRecInf情報を読み込む
                //  ②録画終了日時(RP)を取得する
                //  ③分類情報に登録されている type を取得する
                List<Contents> errList = new List<Contents>();
                // Each clip gets a fresh size, then its bookmark is pre-read and checked against
                // the rules. Clips with bookmark errors are collected for removal, and every
                // checked clip gets a control record keyed by its first upload file.
                foreach (Contents one in cont)
                {
                    // Stopping or disconnecting ends the scan, and later steps use only the
                    // records gathered so far.
                    if (this._isStop || !_isConnected) { break; }

                    Contents chkCont = one;
                    // A clip whose size refresh fails gets no control record; the upload pass
                    // later skips it, because the lookup there fails.
                    if (!updateContentsSize(ref chkCont)) { continue; }

                    OffloadCtrlData ctrlDat = new OffloadCtrlData();
                    bool            isBMErr = false;

                    // The result says whether the rule allows the upload; isBMErr separately marks
                    // a bookmark that could not be read or parsed.
                    bool isUploadOK = this.checkOffloadRule(chkInfo, chkCont, ref ctrlDat, out isBMErr);
                    if (isBMErr)
                    {
                        errList.Add(one);
                    }
                    // The control record keeps the rule decision, and only clips marked allowed
                    // are downloaded later.
                    ctrlDat.OffloadUploadOK = isUploadOK;
                    // The key is the clip's first upload file path, which the ordering and upload
                    // passes look up again.
                    chkMngMem.offloadCtrlDict.Add(one.UploadFileList[0], ctrlDat);
                }

                /** 絞込み5（ブックマーク異常のものは外す） */
                cont = choiceUploadContentsPart2(ref cont, ref errList);
                // If every clip had a bookmark error, the zero path runs and Success is returned.
                if (cont == null || cont.Length == 0)
                {
                    procUploadContentsZero(false);
                    ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.NoVideoFile", this._ipAddress, this._hardwareInfo.MacAddress);		//View確認用
                    LogForUpdateRecorder.OutputEventLog(0, ss, true);		//MCがファイルをアップロードしていないのが正常の為、サーバー管理者用の情報の為True
                    return (UploadControlResult.Success);
                }
                // The list no longer holds the clips with bookmark errors.
                listLength = cont.Length;

                // ソート処理
                // かつ一番古い記録終了日時を求める
                DateTime	chkETMin_Classified		= DateTime.MaxValue;
                // Both minimums start at DateTime.MaxValue and keep that value when no clip falls
                // in their group.
                DateTime	chkETMin_Unclassified	= DateTime.MaxValue;

                // When stopped or disconnected, the list is left unsorted; the upload loop below
                // then stops at once anyway.
                if (this._isStop == false && this._isConnected)
                {
                    /** 絞込み＆ソート６（取得順序に書かれている分類順でマージソートを掛ける） */
                    {
                        // Clips are appended in the order of chkInfo.classifyOrderList; each is
                        // matched against the classification names read from its own bookmark.
                        List<Contents> wkCont = new List<Contents>();
                        foreach (string classifyName in chkInfo.classifyOrderList)
                        {
                            for (int i = 0; i < cont.Length; i++)
                            {
                                Contents one = cont[i];
                                string bookmarkFilePath = one.UploadFileList[0];
                                OffloadCtrlData ctrlDat;
                                // Clips without a control record are left for the tail pass below,
                                // which appends them.
                                if (!chkMngMem.offloadCtrlDict.TryGetValue(bookmarkFilePath, out ctrlDat)) { continue; }

                                // IsOrderChecked is tested before a clip is placed and set after
                                // it, so each pass skips clips already marked.
                                if (ctrlDat.IsOrderChecked) { continue; }
                                if (ctrlDat.ClassifyNameList.Contains(classifyName))
                                {
                                    wkCont.Add(one);
                                    ctrlDat.IsOrderChecked = true;							//複数存在する為、ここでチェック済みにしておく
                                    // Tracks the earliest recording end time among placed clips.
                                    // For example, end times of 10:00 and 09:00 give 09:00; with
                                    // no placed clips it stays at MaxValue.
                                    if (chkETMin_Classified > ctrlDat.UtcRecET) { chkETMin_Classified = ctrlDat.UtcRecET; }
                                }
                            }
                        }
                        //分類順の指定に無い分を付け加える。
                        for (int i = 0; i < cont.Length; i++)
                        {
                            Contents one = cont[i];
                            string bookmarkFilePath = one.UploadFileList[0];
                            OffloadCtrlData ctrlDat;
                            // Clips with no control record go at the end and do not change either
                            // minimum.
                            if (!chkMngMem.offloadCtrlDict.TryGetValue(bookmarkFilePath, out ctrlDat)) { wkCont.Add(one); continue; }

                            if (ctrlDat.IsOrderChecked) { continue; }
                            wkCont.Add(one);
                            ctrlDat.IsOrderChecked = true;							//2重チェック用（意味なし）
                            // The earliest end time among clips that match no name in the order
                            // list goes into a separate minimum.
                            if (chkETMin_Unclassified > ctrlDat.UtcRecET) { chkETMin_Unclassified = ctrlDat.UtcRecET; }
                        }
                        //最後に入れ替え
                        cont = wkCont.ToArray();
                    }
                }

                /** アップロード処理 */
                int index			= 0;
                //アップキャンセルモード、またはBESサービス停止時
                bool boForceEnqueue	= false;
                // Clips are downloaded in the sorted order, one at a time, each with up to ten
                // attempts.
                foreach (Contents cont2 in cont)
                {
                    // Stopping or disconnecting ends the whole pass; the connect-info step after
                    // the loop is skipped too.
                    if (this._isStop || !_isConnected) { break; }
                    if ("WV-BWC4000".Equals(_hardwareInfo.ModelName))
                    {
                        // The remaining count is the total minus the clips already counted as
                        // done; for example 5 clips with 2 done report 3.
                        UpAgentCommunicationManager.Instance.UploadProgress(_ipAddress, "REMAIN", cont.Length - index);
                    }

                    Contents target = cont2;
                    // Sizes are refreshed again just before the download; if that fails, the clip
                    // is skipped and not counted.
                    if (!updateContentsSize(ref target)) { continue; }

                    string chkFilePath = target.UploadFileList[0];
                    OffloadCtrlData chkCtrlDat;
                    // Only clips whose rule check allowed the upload are downloaded; the rest are
                    // left on the camera and stay out of index.
                    if (chkMngMem.offloadCtrlDict.TryGetValue(chkFilePath, out chkCtrlDat) && chkCtrlDat.OffloadUploadOK)
                    {
                        bool				retryFlag	= false;
                        ULErrorID			retRegDL	= ULErrorID.Success;
                        const int			MAX_RETRY	= 10;
                        // Each attempt registers a new DB list, downloads the clip, and repeats
                        // only when the finish event reported an integrity error.
                        for (int retryCount = 0; retryCount < MAX_RETRY; retryCount++)
                        {
                            if (this._isStop || !_isConnected) { break; }
                            // Only retries are logged; the first attempt is not.
                            if (retryCount != 0)
                            {
                                string strLog = String.Format("[BWC-DL-ICErr] ReTry[{0}] for Key={1}", retryCount, chkFilePath);
                                LogForUpdateRecorder.OutputEventLog(0, strLog, true);
                            }
                            //ダウンロード処理を登録 (FineName=B.xml)
                            retRegDL = registerDlFileListToDb(target);
                            // A registration failure sets retryFlag and leaves the loop, so the
                            // clip is neither deleted nor counted.
                            if (!ULErrorUtl.IsSuccess(retRegDL))
                            {
                                retryFlag = true;
                                break;
                            }
                            // Cleared before each download so a value left from an earlier clip or
                            // pre-read cannot trigger a delete.
                            _isDeleteContents = false;

                            /** ↑のUpdateDataInfoの生成失敗ステータスの場合はここでリトライを抜ける */
                            if (ULErrorID.SamaVersion == retRegDL)
                            {
                                // Reaching here with SamaVersion means ULErrorUtl.IsSuccess
                                // accepted it. The clip is already stored, so no download happens,
                                // and it is deleted below.
                                break;
                            }

                            //対象ファイルをダウンロードする
                            int retryCtrlValue = ((MAX_RETRY - 1) - retryCount);

                            // Counts down with each attempt: the first attempt gets 9 and the
                            // tenth gets 0.
                            _updateDataInfo.RetryCtrl = retryCtrlValue;
                            // Cleared before the download, so only the finish event of this
                            // attempt can ask for another.
                            _ULICError = false;
                            requestDownLoadContents(target);
                            // Any other outcome, including a start failure, a stop or a
                            // disconnect, ends the retries.
                            if (!_ULICError) { break; }     // 失敗がEventで通知された場合だけリトライする
                        }
                        // 登録失敗保存用は、ここで判定する
                        if (!retryFlag)
                        {
                            // Marks a clip whose delete failed, so it is not counted as done.
                            bool boFileFailer = false;
                            // A clip is deleted from the BWC when its DB registration completed,
                            // when it hit an integrity error on the last attempt, or when it was
                            // already stored.
                            if (_isDeleteContents || (ULErrorID.SamaVersion == retRegDL))
                            {
                                UploadControlResult delRet = UploadControlResult.CommunicationError;
                                delRet = UpAgentCommunicationManager.Instance.DeleteContents(_ipAddress, target);
                                // A failed delete makes the later connect-info entry ask for a
                                // forced enqueue, and index is not advanced.
                                if (delRet != UploadControlResult.Success)
                                {
                                    //アップロードのやり直しのため、同じクリップがあげられてしまうので、「D」は立てない
                                    boForceEnqueue = true;
                                    boFileFailer = true;
                                }
                                else
                                {
                                    // The status values that are written to the DB are adjusted to
                                    // match the deleted clip.
                                    Lorvolin.PRIVATRA.ICV.BES.Base.HardwareStatus hardtmp = RegisterHardwareStatus;				// ハンドが使用するステータス情報により退避
                                    // Remain drops by one per deleted clip; a null value stays
                                    // null.
                                    hardtmp.Remain = (hardtmp.Remain == null) ? null : hardtmp.Remain - 1;
                                    long sizetmp = 0;
                                    for (int i = 0; i < target.UploadFileList.Length; i++)
                                    {
                                        // Each file's size is divided by 1024 on its own, with
                                        // integer division. For example sizes of 2048 and 3000 add
                                        // 2 + 2 = 4 to FreeSpace.
                                        sizetmp += target.UploadSizeList[i] / 1024;
                                    }
                                    hardtmp.FreeSpace = (hardtmp.FreeSpace == null) ? null : hardtmp.FreeSpace + sizetmp;

                                    // The same hardware record and adjusted status are written
                                    // once under the firmware machine type.
                                    DBHardwareManager DbHardwareManagerBwcFirm = new DBHardwareManager(MachineType.BWCFirm, SoftwareID.Nothing, RegisterHardwareInfo, hardtmp, null);
                                    DbHardwareManagerBwcFirm.RegistHardwareInfo(null, false);

                                    // They are then written under the settings machine type.
                                    DBHardwareManager DbHardwareManagerBwcSetting = new DBHardwareManager(MachineType.BWCSetting, SoftwareID.Nothing, RegisterHardwareInfo, hardtmp, null);
                                    DbHardwareManagerBwcSetting.RegistHardwareInfo(null, false);
                                }
                            }
                            // Cleared after every clip so the next clip starts without a delete
                            // request.
                            _isDeleteContents = false;
                            if (!boFileFailer)
                            {
                                // Counts clips finished without a registration or delete failure;
                                // the check after the loop compares it with the list length.
                                index++;
                            }
                            // Success is set once registration went through, even if the download
                            // itself did not finish.
                            result = UploadControlResult.Success;
                        }
                    }
                }

                // The finish phase is sent to the camera for this one model, even when the loop
                // ended early.
                if ("WV-BWC4000".Equals(_hardwareInfo.ModelName)) { UpAgentCommunicationManager.Instance.UploadProgress(_ipAddress, "FINISH", 0); }

                // After a stop or disconnect, neither the zero path nor connect info is recorded.
                if (this._isStop == false && _isConnected)
                {
                    // Equal counts mean every clip was handled, so unknown files are collected and
                    // formatting may run. Any clip skipped by the rule, by a size failure or by a
                    // failed delete leads to the else branch instead.
                    if(cont.Length == index)
                    {
                        this.procUploadContentsZero(boForceEnqueue);
                    }
                    else
                    {
                        // Partial uploads record the scan time and both earliest end times; they
                        // stay MaxValue when no clip fell in a group.
                        UploadSuppressController.AddConnectInfo(new UploadSuppressController.ConnectManageTableRow()
                            {
                                IPAddress = RegisterHardwareInfo.ipaddress,
                                SerialNumber = RegisterHardwareInfo.serialNo,
                                BEScanDateTime = DateTime.UtcNow,
                                RecETMin_Classified = chkETMin_Classified,
                                RecETMin_Unclassified = chkETMin_Unclassified,
                                boForceEnqueue = boForceEnqueue,
                                LastUploadDateTime = DateTime.UtcNow,
                            }
                        );
                    }
                }
                // Returns CommunicationError when no clip got through registration.
                return result;
            }
            finally
            {
                // The handlers come off on every exit path, so a later call can attach them again
                // without doubling.
                _uploadEvent.FileDownloadStarted    -= new EventHandler<UploadEventArgs>(upload_StartDownloadFile);
                _uploadEvent.FileDownloadFinished   -= new EventHandler<UploadEventArgs>(upload_FinishDownloadFile);
                _uploadEvent.ContentsDownloadFinished-= new EventHandler<UploadEventArgs>(upload_FinishDownloadContents);
                //Handle破棄
                if (_manualResetEvent != null)
                {
                    // The wait handle is closed and nulled here; ExecuteUpload on the same
                    // instance reads and resets it later only through requestDownLoadContents.
                    _manualResetEvent.Close();
                    _manualResetEvent = null;
                }
                //未登録File削除
                if (_updateDataInfo != null)
                {
                    // A registration still open when the method ends is stopped, so the DB does
                    // not keep an unfinished list.
                    if (!_updateDataInfo.IsComplete())
                    {
                        this.registerStopDlContentsToDb();
                    }
                }
                //ログ
                string ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.FinishContentsUpload", _ipAddress);
                // The finish log is written on every path, including early returns and exceptions.
                LogForUpdateRecorder.OutputEventLog(0, ss, true);
            }
        }
        
        ///----------------------------------------------------------------------------
        ///	[アップロード対象コンテンツが０件の場合の処理]
        ///	不明ファイルを回収し、接続情報を登録してSDフォーマットを行う
        ///----------------------------------------------------------------------------
        private void procUploadContentsZero(bool boForceEnqueue)
        {
            // downloadUnknownFile runs first because the format permission it returns is passed to
            // formatSD below.
            bool boGoFormat = false;
            this.downloadUnknownFile(out boGoFormat);

            // With nothing uploaded, both earliest end times are recorded as DateTime.MaxValue.
            UploadSuppressController.AddConnectInfo(
                new UploadSuppressController.ConnectManageTableRow()
                {
                    IPAddress = RegisterHardwareInfo.ipaddress,
                    SerialNumber = RegisterHardwareInfo.serialNo,
                    BEScanDateTime = DateTime.UtcNow,
                    RecETMin_Classified		= DateTime.MaxValue,
                    RecETMin_Unclassified	= DateTime.MaxValue,
                    boForceEnqueue = boForceEnqueue,
                    LastUploadDateTime = DateTime.UtcNow,
                }
            );
            // Formatting happens only after the unknown files have been collected and possibly
            // deleted.
            formatSD(boGoFormat);
        }

        //-------------------------------------------------------------
        /// <summary>
        /// オフロードルール情報取得
        /// </summary>
        /// <param name="hardwareSerialNo">MobileClientのシリアルNo.</param>
        /// <returns>オフロードルールチェック情報</returns>
        //-------------------------------------------------------------
        private OffloadRuleCheckInfo getOffloadRuleCheckInfo(string hardwareSerialNo)
        {
            // An empty serial number throws instead of returning null; ExecuteUpload has no catch,
            // so the exception leaves that method.
            if (string.IsNullOrEmpty(hardwareSerialNo))
            {
                throw new ArgumentNullException();
            }
            OtherSetting otherSetting = null;
            // 1.BES共通情報の取得
            DateTime		bwcDateTimeUtcNow;
            // The common settings supply the reference time and the default rule values.
            using (ISettingsManager settingsManager = CreateBaseInstance.CreateSettingsManager(true))
            {
                DBErrorInfo dbErrInfo = null;
                // A lookup failure is logged with its return code and ends with null.
                var ret = settingsManager.GetOtherSetting(out otherSetting, out dbErrInfo);
                if (!BesErrorUtl.IsSuccess(ret))
                {// マスタ情報取得異常
                    BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] GetOtherSetting Failer. ret={0}", ret), false);
                    return null;
                }
                BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] Get BES Info. {0}", otherSetting.toStringOffloadSetting()), true);
            }
            // The stored reference time is parsed with the current culture; if it does not parse,
            // the result is null.
            if (!DateTime.TryParse(otherSetting.besDateTimeUtcNow, out bwcDateTimeUtcNow))
            {// 参照日時パース異常
                BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] BESDateTime Parse Failer. val={0}, ", otherSetting.besDateTimeUtcNow), false);
                return null;
            }

            // The rule check uses this reference time rather than the local clock.
            OffloadRuleCheckInfo chkInfo = new OffloadRuleCheckInfo(bwcDateTimeUtcNow);

            // Defaults come from the common settings, and the group values below are applied after
            // them.
            chkInfo.setDefaultValue(otherSetting);

            // 2.対象機材所属機材グループのオフロードルール情報取得
            using (IMachineManager machineMgr = CreateBaseInstance.CreateMachineSetting(true))
            {
                DBErrorInfo dbErrInfo = null;
				OffloadRuleMachineGroupSearchResult			offRuleMachineGrp;
				OffloadRuleMachineGroupSearchParam			offRuleMachineGrpParam	= new OffloadRuleMachineGroupSearchParam();
                offRuleMachineGrpParam.sysID        = Lorvolin.PRIVATRA.ICV.BES.Utility.BesEnviroment.SystemID;
                offRuleMachineGrpParam.serialNo     = hardwareSerialNo;
                // The machine group is found by system ID and the BWC serial number.
                BesErrorID ret = machineMgr.SearchOffloadRuleMachineGroup(offRuleMachineGrpParam, out offRuleMachineGrp, out dbErrInfo);
                if (!BesErrorUtl.IsSuccess(ret))
                {// マスタ情報取得異常
                    BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] GetOffloadInfo Failer. ret={0}", ret), false);
                    return null;
                }
                BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] Get GetOffloadInfo. {0}", offRuleMachineGrp.toStringOffloadSetting()), true);

                // The group values are applied after the defaults.
                chkInfo.setGroupValue(offRuleMachineGrp);
            }

            // 3.分類順序を取得
            using (IClassifyManager classifyMgr = CreateBaseInstance.CreateClassifyManager(true))
            {
                DBErrorInfo retErrInfo = null;
                ClassifySearchResult classifySearchResult = null;
                ClassifySearchParam param = new ClassifySearchParam();
                param.sysID = Lorvolin.PRIVATRA.ICV.BES.Utility.BesEnviroment.SystemID;
                // The full classify list for this system supplies the order used to sort clips in
                // ExecuteUpload.
                BesErrorID ret = classifyMgr.SearchList(param, out classifySearchResult, out retErrInfo);
                if (!BesErrorUtl.IsSuccess(ret))
                {// 分類マスタ取得異常
                    BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] ClassifySearchList Failer. ret={0}", ret), false);
                    return null;
                }

                // The order list set here is the one the sorting pass walks.
                chkInfo.setClassifyOrderList(classifySearchResult.info);
            }

            // Non-null only when all three lookups succeeded.
            return chkInfo;
        }

        //-------------------------------------------------------------
        /// <summary>
        /// データ毎のオフロードルールチェック
        /// </summary>
        /// <param name="chkInfo">オフロードルールチェック情報</param>
        /// <param name="cont">コンテンツ情報</param>
        /// <param name="ctrlDat">オフロードルールチェックのためのコントロール情報</param>
        /// <param name="isBMError">ブックマーク異常の有無</param>
        /// <returns>チェック結果</returns>
        //-------------------------------------------------------------
        private bool checkOffloadRule(OffloadRuleCheckInfo chkInfo, Contents cont, ref OffloadCtrlData ctrlDat, out bool isBMError)
        {
			// Cleared first so every path that returns true leaves it false.
			isBMError = false;

            // ブックマークファイル探索
            string bmBWCPath = string.Empty;
            // -1 marks that no bookmark file has been found yet; the size is passed on to the
            // pre-read.
            long bmSize = -1;


            // The first file whose name ends in b.xml, compared without case, is taken as the
            // bookmark.
            for (int i = 0; i < cont.UploadFileList.Length; i++)
            {
                if (cont.UploadFileList[i].EndsWith("b.xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    bmBWCPath = cont.UploadFileList[i];
					bmSize    = cont.UploadSizeList[i];
                    break;
                }
            }

            // A clip without a bookmark counts as a bookmark error, so it is removed from the list
            // later.
            if (string.IsNullOrEmpty(bmBWCPath))
            {
				isBMError = true;
                BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] BookmarkFile None.(Skip contents.) UniqueId={0}", cont.UniqueId), false);
                return false;
            }

            // When rules are off, every clip with a bookmark is allowed, and its end time is set
            // to MinValue.
            if (!chkInfo.isExecOffload())
            {// オフロードルール不使用
                ctrlDat.UtcRecET = DateTime.MinValue;
                return true;
            }

            // BWCからブックマークファイル取得し記録時刻と分類情報を取得
            if (false == preReadBookmark(cont, bmBWCPath, bmSize, ref ctrlDat, out isBMError))
            {// 動画ブックマーク事前取得異常(コンテンツ除外)
                // A failed pre-read excludes the clip; isBMError was already set by the pre-read
                // wherever parsing failed.
                return false;
            }

            // ①直近の記録終了日時を計算
            if (chkInfo.checkWithInPeriod(ctrlDat.UtcRecET, ctrlDat.NumClassify))
            {// オフロードルールにヒット（コンテンツ除外）
                // A clip inside the rule's period is held back, not counted as an error, and stays
                // on the camera.
                BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] Within The Period.(Skip contents.) UniqueId={0}", cont.UniqueId), true);
                return false;
            }

            // Allowed by the rule; the end time and classify names are now in ctrlDat.
            return true;
        }

        //-------------------------------------------------------------
        /// <summary>
        /// ブックマークファイルを事前取得しブックマーク情報を取得する
        /// </summary>
        /// <param name="cont"></param>
        /// <param name="bmBWCPath"></param>
        /// <param name="bmSize"></param>
        /// <param name="ctrlDat"></param>
        /// <param name="isBMError"></param>
        /// <returns></returns>
		//-------------------------------------------------------------
        private bool preReadBookmark(Contents cont, string bmBWCPath, long bmSize, ref OffloadCtrlData ctrlDat, out bool isBMError)
        {
			// Cleared first so only parse failures set it; a failed download leaves it false.
			isBMError = false;

            // The bookmark goes into a unique folder under the system temp path, not the BES temp
            // path used elsewhere.
            string tmpDir = TempManager.GetUniqTempFolder(System.IO.Path.GetTempPath());
            if (string.IsNullOrEmpty(tmpDir))
            {// テンポラリディレクトリ作成失敗
                BesOutputLog.OutputUploadEventLog(
                    string.Format("***[ClsChk] Can't create TmpDir. TmpDirBase={0}, bmBWCPath={1}, bmSize={2}"
                        , System.IO.Path.GetTempPath(), bmBWCPath, bmSize),
                    true
                );
                // Failure to create the folder excludes the clip without marking a bookmark error.
                return false;
            }

            // The .par suffix matches the suffix given to UpdateDataInfo and
            // StartDownloadContents, so this is where the downloaded bookmark lands.
            string bmTmpFile = Path.Combine(tmpDir, Path.GetFileName(bmBWCPath)) + ".par";
            try
            {
                // 取得用コンテンツ作成
                Contents targetContents = new Contents();
                // A one-file contents object is built so only the bookmark is transferred.
                targetContents.Type = cont.Type;
                targetContents.UniqueId = cont.UniqueId;
                targetContents.UploadFileList = new string[] { bmBWCPath };
                targetContents.UploadSizeList = new long[] { bmSize };

                // 更新情報を作成
                _updateDataInfo = new UpdateDataInfo(null, this._registerHardwareInfo, targetContents.UploadFileList, targetContents.UniqueId, targetContents.UploadSizeList, Lorvolin.PRIVATRA.ICV.NETWORK.Base.AddtoLibSrc.Center, true, false, new FileUploadUpdateHandler(BERemote.FileDownUploadHandler), ".par");
                // opt and savepath both point at the temp folder, so registerFinishDlFileToDb
                // checks the size there.
                _updateDataInfo.opt = tmpDir;
                _updateDataInfo.savepath = tmpDir;
                // While this is true, registerFinishDlContentsToDb skips CompleteProc and leaves
                // the DB list open.
                _updateDataInfo.bmFirstRead = true;

                BesOutputLog.OutputUploadEventLog(
                    string.Format("***[ClsChk] PreRead Start. bmBWCPath={0}, bmTmpPath={1}, bmSize={2}", bmBWCPath, tmpDir, bmSize),
                    true
                );

                // No retries for pre-reads, and the integrity flag is cleared before the transfer.
                _updateDataInfo.RetryCtrl = 0;
                _ULICError = false;
                // Uses the same download path and event handlers as full clips. This is why
                // ExecuteUpload attaches the handlers before the rule check loop.
                UploadControlResult res = requestDownLoadContents(targetContents);
                // Only a failure to start is seen here; a transfer that ends early still leads to
                // the parse step.
                if (res != UploadControlResult.Success)
                {
                    BesOutputLog.OutputUploadEventLog(
                        string.Format("***[ClsChk] PreRead Failer.(Skip contents.) res={0}, bmBWCPath={1}, bmTmpPath={2}, bmSize={3}", res, bmBWCPath, tmpDir, bmSize),
                        false
                    );
                    // A failed start is not counted as a bookmark error.
                    return false;
                }
                BesOutputLog.OutputUploadEventLog(
                    string.Format("***[ClsChk] PreRead Success. res={0}, bmBWCPath={1}, bmTmpPath={2}, bmSize={3}"
                        , res, bmBWCPath, tmpDir, bmSize),
                    true
                );

                // Cleared after the transfer so later finish events for this instance complete
                // normally.
                _updateDataInfo.bmFirstRead = false;

                /** XMLを解析し、記録情報、分類情報を取得する */
                ICV_XML_Parser f = new ICV_XML_Parser();
                // Parse failures set isBMError, so the clip is removed from the upload list.
                try
                {
                    // 読み込み開始
                    if (!f.Open(bmTmpFile))
                    {
                        //オフロードルールが無いと終了時刻(ET)が判らないのでBookmark異常
						isBMError = true;
                        // If the file cannot be opened, no end time is known, and the clip is
                        // excluded as a bookmark error.
                        BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] Open Failer.(Skip contents.) bmTmpFile={0}", bmTmpFile), false);
                        return false;
                    }

                    // 記録情報取得
                    Lorvolin.PRIVATRA.ICV.COMMON.RecInfo recInfo = null;
                    // Without recording info there is no end time to test against the rule period.
                    if (!f.GetRecInfo(out recInfo))
                    {
                        //オフロードルールが無いと終了時刻(ET)が判らないのでBookmark異常
						isBMError = true;
                        BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] GetRecInfo Failer.(Skip contents.) bmTmpFile={0}", bmTmpFile), false);
                        return false;
                    }
                    // A missing end time is also a bookmark error.
                    if (recInfo == null || recInfo.RecordET == null)
                    {//条件判定出来ない場合は、ブックマークファイル異常
						isBMError = true;
						BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] RecInfo None.(Skip contents.) bmTmpFile={0}", bmTmpFile), false);
                        return false;
                    }

                    // 記録情報をコントロール情報に格納
                    ctrlDat.UtcRecET = recInfo.RecordET.Value;

                    // 分類情報取得
                    Lorvolin.PRIVATRA.ICV.COMMON.ClassifyList clfList = null;
                    // A failure to read the classification list is a bookmark error, because the
                    // rule's type condition needs it.
                    if (!f.GetClassifyList(out clfList))
                    {
                        //オフロードルールのタイプ条件使用不可のためファイル異常
						isBMError = true;
						BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] GetClassifyList Failer.(Skip contents.) bmTmpFile={0}", bmTmpFile), false);
                        return false;
                    }
                    // A null list leaves NumClassify at its earlier value.
                    if (clfList != null)
                    {
                        // The count goes to the period check along with the end time.
                        ctrlDat.NumClassify = clfList.Count;
                    }

                    BesOutputLog.OutputUploadEventLog(
                        string.Format("***[ClsChk] Classify Num={0}, bmTmpFile={1}",ctrlDat.NumClassify, bmTmpFile),
                        true
                    );
                    // 分類種別をコントロール情報に格納
                    if (clfList != null)
                    {
                        // Event types are added once each, so repeated classifications do not
                        // duplicate names used by the ordering pass.
                        foreach (Lorvolin.PRIVATRA.ICV.COMMON.Classify clf in clfList.Values)
                        {
                            if (!ctrlDat.ClassifyNameList.Contains(clf.EventType))
                            {
                                ctrlDat.ClassifyNameList.Add(clf.EventType);
                            }
                        }
                    }
                    // Success leaves isBMError false and ctrlDat filled with the end time, count
                    // and names.
                    return true;
                }
                catch (System.Exception ex)
                {
					// Any parser exception excludes the clip as a bookmark error.
					isBMError = true;
					BesOutputLog.OutputUploadEventLog(string.Format("***[ClsChk] Error.(Skip contents.) bmTmpFile={0}, ex={1}", bmTmpFile, ex.Message), false);
                    return false;
                }
            }
            finally
            {
                // tmpDir配下を削除する
                DirFileUtil.DeleteDirectory(tmpDir);
            }
        }
		#endregion

		/// <summary>
		/// コンテンツのダウンロードを中止する
		/// </summary>
		public void StopDownloadContents()
		{
			// Cancels the clip being transferred, if any, and then any unknown-file transfer; both
			// paths set _isStop.
			if (_downloadingContents != null) { StopDownloadContents(_downloadingContents); }
			stopDownloadUnknownFile();
		}

		/// <summary>
		/// コンテンツリストを取得する
		/// </summary>
		/// <returns>コンテンツリスト</returns>
		private Contents[] getContentsList()
		{
			Contents[] result = null;

			// On failure the out value is returned as the agent left it, after the error is
			// logged.
			UploadControlResult errorCode = UpAgentCommunicationManager.Instance.GetUploadContentsList(_ipAddress, out result);
			if (errorCode != UploadControlResult.Success)
			{
                string ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.GetUploadContentsListFail", errorCode, _ipAddress);
                LogForUpdateRecorder.OutputEventLog(0, ss, false);
			}
			// Callers treat null the same as an empty camera.
			return result;
		}

		/// <summary>
		/// コンテンツのサイズ情報を更新する
		/// </summary>
		/// <param name="contents">コンテンツ</param>
		/// <returns>成功:true</returns>
		private bool updateContentsSize(ref Contents contents)
		{
			// The agent updates the passed contents, including UploadSizeList, through the
			// reference.
			UploadControlResult errorCode = UpAgentCommunicationManager.Instance.UpdateContentsSize(_ipAddress, ref contents);
			if (errorCode != UploadControlResult.Success)
			{
				string logStr = BesOutputLog.StringFormat("Cannot get contents size. (ErrorCode:{0} / IPAddress:{1})", errorCode, _ipAddress);
				LogForUpdateRecorder.OutputEventLog(0, logStr, false);
				// On failure the caller skips or keeps the clip; this method never throws for an
				// agent error.
				return false;
			}
			return true;
		}

        # region コンテンツダウンロード処理

        /// <summary>
        /// VPU動画ダウンロード用のDBテーブルにダウンロード処理を登録する
        /// </summary>
        /// <param name="contents">コンテンツ情報</param>
        /// <returns></returns>
        private ULErrorID registerDlFileListToDb(Contents contents)
        {
            try
            {
                ULErrorID ulErrID = ULErrorID.Success;
                // A new registration object is created for every attempt; the bookmark flag comes
                // from the contents type.
                _updateDataInfo = new UpdateDataInfo(null, _registerHardwareInfo, contents.UploadFileList, contents.UniqueId,
                    contents.UploadSizeList, AddtoLibSrc.Center, contents.Type == ContentsType.Bookmark, false, new FileUploadUpdateHandler(BERemote.FileDownUploadHandler), ".par");
                // Turns on the async integrity check whose failure comes back as
                // ServerFileIntegrityComparingError and triggers a retry.
                _updateDataInfo.enableAsyncIntegrityCheck = true;
                // Registering the list may itself report SamaVersion when the clip is already
                // stored.
                ulErrID = _updateDataInfo.RegisterFileList(new UploadUpdateArgsOfContentsListForServer());
                // opt is set to savepath only for a real new registration. SamaVersion is logged
                // with the failure message here but returned as is, and the caller treats it as
                // already stored.
                if (ULErrorUtl.IsSuccess(ulErrID) && (ULErrorID.SamaVersion != ulErrID))
                {
                    _updateDataInfo.opt = _updateDataInfo.savepath;
                }
                else
                {
                    string strLog = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.RegisterFileListFail", ulErrID, _ipAddress);
                    LogForUpdateRecorder.OutputEventLog(0, strLog, false);

                }
                // The caller reads both success and SamaVersion from this return value.
                return (ulErrID);
            }
            catch (Exception ex)
            {
                string ss = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.Exception", _ipAddress, _hardwareInfo.MacAddress, "NONE");
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(ss, ex.Message), false);
                // Exceptions become BESInternalError, which the caller treats as a registration
                // failure.
                return ULErrorID.BESInternalError;
            }
        }

        /// <summary>
        /// VPUから動画をダウンロードする処理を開始する ※一ファイルごと
        /// </summary>
		/// <note>※本処理は保持してあるデータ中のエラーが発生していた場合でも更新日時などを更新する都合上、エラー判定引数を廃止しています。
		/// 必要に応じてcompleteFileDownLoad、downLoadError関数などで補助ログを保持してください。</note>
		private void registerStartDlFileToDb()
        {
            try
            {
                // Events that arrive when no registration exists are ignored.
                if (_updateDataInfo == null) { return; }
				// Marks the current file as started; its result is not checked.
				_updateDataInfo.RequestFile(new UploadUpdateArgsOfContentsListForServer());
			}
            catch (Exception ex)
            {
                string ss = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", _ipAddress, _hardwareInfo.MacAddress, "NONE");
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(ss, ex.Message), false);
                // On an exception the whole list registration is stopped.
                _updateDataInfo.StopRegisterFileList(new UploadUpdateArgsOfContentsListForServer());
            }
        }
		/// <summary>
		/// VPUからダウンロード完了したことをDBへ登録する
		/// </summary>
		/// <note>※本処理は保持してあるデータ中のエラーが発生していた場合でも更新日時などを更新する都合上、エラー判定引数を廃止しています。
		/// 必要に応じてcompleteFileDownLoad、downLoadError関数などで補助ログを保持してください。</note>
		private void registerFinishDlFileToDb()
        {
            try
            {
                // A missing registration is sent to the catch through an exception.
                if (_updateDataInfo == null) { throw new InvalidOperationException(""); }

                long fileSize = 0;
                // GetFile returns the file at the current index, which IndexInc advances after
                // each good file.
                string fileName = System.IO.Path.GetFileName(_updateDataInfo.GetFile());
                string filePath = System.IO.Path.Combine(_updateDataInfo.opt.ToString(), fileName);
                // A missing file leaves the size at 0, which fails the check below unless the
                // expected size is also 0.
                if (System.IO.File.Exists(filePath))
                {
                    FileInfo fi = new FileInfo(filePath);
                    fileSize = fi.Length;
                }

                // サイズチェック
                ULErrorID errId = (fileSize == _updateDataInfo.GetSize()) ? ULErrorID.Success : ULErrorID.BESInternalError;
				// The file is registered first with its measured size and the result, so a
				// mismatch is recorded before the exception.
				ULErrorID chkErr = _updateDataInfo.RegisterFile(new UploadUpdateArgsOfContentsListForServer(), fileSize, errId);
				// The exception leads to the catch, which stops the list, so CompleteProc is never
				// reached for it.
				if (ULErrorID.BESInternalError == errId)
                {
                    // 処理用のエラーを発生させ、CompleteProcには行かないように制御する
                    throw new System.Exception("Not match file size.[" + filePath + ":" + _updateDataInfo.GetSize() + ":" + fileSize + "]");
                }

                // The index moves on only after a successful registration; the next start and
                // finish events then act on the next file.
                if (ULErrorUtl.IsSuccess(chkErr))
                {
                    // 次のファイルのインデックスを上げる
                    _updateDataInfo.IndexInc();
                }
            }
            catch (Exception ex)
            {
                string ss = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", _ipAddress, _hardwareInfo.MacAddress, "NONE");
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(ss, ex.Message), false);
                _updateDataInfo.StopRegisterFileList(new UploadUpdateArgsOfContentsListForServer());
            }
        }
		/// <summary>
		/// すべてのダウンロードが完了したことをDBへ登録する
		/// </summary>
		/// <returns>データベース更新結果</returns>
		private ULErrorID registerFinishDlContentsToDb()
        {
            ULErrorID result = ULErrorID.Success;
            try
            {
                // A missing registration becomes BESInternalError through the catch.
                if (_updateDataInfo == null) { throw new InvalidOperationException(); }
                // Success is the default so that a pre-read without CompleteProc still counts as
                // successful.
                result = ULErrorID.Success;                                         // ハンドの想定失敗IF対応

                // ブックマークファイルなし、または先に取得しているもの（事件単位先取）は、終了処理をいれない。
                // （状態を「作成中」のままにしておくことで、VPUのブックマーク情報が生成されたタイミングでこのあたりを呼んでもらう予定
                if (false == _updateDataInfo.bmFirstRead)
                {
                    // Only here does a full clip's registration complete, and its result decides
                    // deletion or retry.
                    result = _updateDataInfo.CompleteProc(new UploadUpdateArgsOfContentsListForServer());
                }
				// During a bookmark pre-read this returns Success without CompleteProc.
				return (result);
            }
            catch (Exception ex)
            {
                string ss = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", _ipAddress, _hardwareInfo.MacAddress, "NONE");
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(ss, ex.Message), false);
                return ULErrorID.BESInternalError;
            }
        }

        /// <summary>
        /// コンテンツのアップロードのキャンセル処理をDBへ登録する
        /// </summary>
        private void registerStopDlContentsToDb()
        {
            try
            {
                // Nothing is registered when there is no current registration.
                if (_updateDataInfo == null) { return; }
                // Exceptions are only logged, so callers in finally blocks and stop paths keep
                // running.
                _updateDataInfo.StopRegisterFileList(new UploadUpdateArgsOfContentsListForServer());
            }
            catch (Exception ex)
            {
                string ss = BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", _ipAddress, _hardwareInfo.MacAddress, "NONE");
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(ss, ex.Message), false);
            }
        }

        /// <summary>
        /// コンテンツのアップロードを実行させる
        /// </summary>
        /// <param name="cont">コンテンツ情報</param>
        /// <returns>実行結果</returns>
        private UploadControlResult requestDownLoadContents(Contents cont)
        {
            UploadControlResult result = UploadControlResult.CommunicationError;

            //コンテンツをアップロードさせる
            _downloadingContents = cont;
            // Reset before starting so an earlier Set cannot release the wait at once.
            _manualResetEvent.Reset();
            // Cleared so a stop from an earlier clip does not end this wait; the outer loops check
            // _isStop before calling.
            _isStop = false;
            // The file lands in the registration's savepath with the .par suffix.
            result = UpAgentCommunicationManager.Instance.StartDownloadContents(_ipAddress, cont, this._updateDataInfo.savepath, ".par" );
            if (result == UploadControlResult.Success)
            {
                // Waits in 100 ms steps until the contents-finished event sets the handle, a stop
                // is requested, or the BWC disconnects.
                while (!_isStop && _isConnected && !_manualResetEvent.WaitOne(100))
				{
                    Thread.Sleep(1);
                }
            }
            else
            {
                // A failed start cancels the transfer, stops the DB registration and sets _isStop.
                StopDownloadContents(cont);

                string ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.RequestDownloadFail", result, _ipAddress);
                LogForUpdateRecorder.OutputEventLog(0, ss, false);
            }
            // Cleared on every path so the public StopDownloadContents does nothing after this.
            _downloadingContents = null;

            // Success only means the transfer started; the outcome arrives through the event
            // flags.
            return result;
        }

		/// <summary>
		/// コンテンツのアップロードの中止処理を実行する
		/// </summary>
		/// <param name="cont">コンテンツ情報</param>
		private void StopDownloadContents(Contents cont)
		{
			UploadControlResult result = UploadControlResult.CommunicationError;

			// An agent error is logged, and the DB stop and the stop flag below still run.
			result = UpAgentCommunicationManager.Instance.StopDownloadContents(_ipAddress, cont);
			if (result != UploadControlResult.Success)
			{
                string ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.RequestStopDownloadFail", result, _ipAddress);
                LogForUpdateRecorder.OutputEventLog(0, ss, false);
			}
			//中止処理を登録
			registerStopDlContentsToDb();
			//処理中の収集を終了
			_isStop = true;
		}

		/// <summary>
		/// ファイルのダウンロードが開始されたことを反映する
		/// </summary>
		private void upload_StartDownloadFile(object sender, UploadEventArgs param)
        {
            // Marks the current file as started in the DB before logging the event.
            registerStartDlFileToDb();
            string logStr = BesOutputLog.StringFormat("Start to download the file.(Error Code: {0} / IPAddress:{1}, UniqueId:{2})", param.ControlResult, _ipAddress, param.UniqueId);
            LogForUpdateRecorder.OutputEventLog(6, logStr, true);
        }

		/// <summary>
		/// ファイルのダウンロードが終了したことを反映する
		/// </summary>
		private void upload_FinishDownloadFile(object sender, UploadEventArgs param)
        {
            // The size check and registration for the current file run inside this event.
            registerFinishDlFileToDb();
            string logStr = BesOutputLog.StringFormat("Finish to download the file.(Error Code: {0} / IPAddress:{1}, UniqueId:{2})", param.ControlResult, _ipAddress, param.UniqueId);
            LogForUpdateRecorder.OutputEventLog(6, logStr, true);
        }

		/// <summary>
		/// すべてのダウンロードが終了したことを反映する
		/// Eventハンドラの為、リターンで制御不可
		/// ※アップロード処理で失敗フラグを持たせるようにする。
		/// </summary>
		private void upload_FinishDownloadContents(object sender, UploadEventArgs param)
        {
            try
            {
                // Cleared at the start so that a failure below leaves no delete request.
                _isDeleteContents = false;

                //データベースにダウンロード結果を登録する。
                ULErrorID ulErrId = ULErrorID.BESInternalError; // デフォルトは失敗とする
				
				// Only a successful transfer tries to complete the registration; any other result
				// stops it and keeps the failure code.
				if(param.ControlResult== UploadControlResult.Success)
				{
					ulErrId = registerFinishDlContentsToDb();
				}
				else
				{
					// A failed transfer stops the registration, and ulErrId stays
					// BESInternalError.
					this.registerStopDlContentsToDb();
				}

                // During a bookmark pre-read this also sets _isDeleteContents, because completion
                // is skipped there; the upload loop clears it before each clip.
                if (ULErrorUtl.IsSuccess(ulErrId))
                {
                    // ハンドの成功ステータスの場合はBWCから消す
                    _isDeleteContents = true;
                }
                else if (ulErrId == ULErrorID.ServerFileIntegrityComparingError)
                {
                    // ハンドの整合性エラーが出た場合はリトライする
                    _ULICError = true;
                    // ただし保持しているファイルは削除をかける
                    _isDeleteContents = true;
                }
            }
            catch (Exception ex)
            {
                // Errors in this handler are only logged; the finally block still releases the
                // waiting loop.
                string ss = BesOutputLog.StringFormat("<RES>BwcUploadUpdateProcess.UploadWithBWC.UploadProcessSomeContentFail", _ipAddress);
                LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(ss, ex.Message), false);
            }
            finally
            {
                //CANCELボタンが押されたとき
				if (UploadControlResult.DownloadCancel == param.ControlResult) { _isStop = true; }
				//ハンドル
				_manualResetEvent.Set();
                //ログ
                string logStr = BesOutputLog.StringFormat("Finish to download the contents.(Error Code: {0} / IPAddress:{1}, UniqueId:{2})", param.ControlResult, _ipAddress, param.UniqueId);
                // The wait handle has been set and the cancel check done before this log line.
                LogForUpdateRecorder.OutputEventLog(6, logStr, true);
            }
        }

		#endregion //コンテンツダウンロード処理

        #region choice upload contents

		/// <summary>
		/// 絞込み（不要ファイルの削除）
		/// </summary>
		/// <param name="contentsList"></param>
		/// <returns></returns>
		private Contents[] choiceUploadContentsPart1(ref Contents[] contentsList)
        {
            // All three filters return the input unchanged for null or empty lists.
            if (contentsList == null || contentsList.Length == 0) { return (contentsList); }

            // モデル名チェック
            if (this._hardwareInfo == null) { return (contentsList); }
            // Filtering applies to two model names only; other models keep every clip.
            if (!"WV-TW370".Equals(this._hardwareInfo.ModelName) && !"WV-BWC4000".Equals(this._hardwareInfo.ModelName)) { return (contentsList); }

            // 動画受信箱存在チェック
            if (false == Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil.GetUploadVideoInboxNG()) { return (contentsList); }

            // Only runs when the video inbox check returns true; otherwise the list comes back
            // unchanged.
            List<Contents> newList = new List<Contents>();

            // Contents without a file list are kept, and non-video contents are dropped.
            foreach (Contents cont in contentsList)
            {
                // UploadFileList が存在しなかった場合は検索対象とし残す
                if (cont.UploadFileList == null || cont.UploadFileList.Length == 0) { newList.Add(cont); continue; }
                if (cont.Type != ContentsType.Video) { continue; }

                bool exist_w_av3 = false;
                bool exist_w_mp4 = false;
                int  cont_size = 0;
                int  exist_b = 0;
                int  exist_m = 0;

                // Counts media files and bookmark and meta files by name ending; other files are
                // ignored.
                for (int i = 0; i < cont.UploadFileList.Length; i++)
                {
                    string filePath = cont.UploadFileList[i];
                    if (string.IsNullOrEmpty(filePath)) { continue; }

                    // Lowercased so the endings match without case.
                    filePath = filePath.ToLower();
                    // Example: files ending w.mp4 and b.xml with no m.xml give cont_size 1 and
                    // exist_b 1, but the clip is dropped for the missing meta file. Files ending
                    // p.jpg and b.xml are kept.
                    if (filePath.EndsWith("w.mp4"))          { exist_w_mp4 = true;   cont_size++;}
                    else if (filePath.EndsWith("w.av3"))     { exist_w_av3 = true;   cont_size++;}
                    else if (filePath.EndsWith("p.jpg"))     {                       cont_size++;}
                    else if (filePath.EndsWith("b.xml"))     {                       exist_b    ++;}
                    else if (filePath.EndsWith("m.xml"))     {                       exist_m    ++;}
                }
                // 映像・静止画がない場合は除外
                // ブックマーク情報がない場合は除外
                // S映像が存在するがメタ情報がない場合は除外
                // H映像が存在するがメタ情報がない場合は除外

                if (cont_size == 0) {                                    continue; }
                // Clips with media but no bookmark are dropped, because the offload check needs a
                // bookmark.
                if (exist_b   == 0) {                                    continue; }

                // Video of either kind needs at least one meta file.
                if (exist_w_av3 != false && exist_m == 0) { continue; } // S有りでM無し要除外
                if (exist_w_mp4 != false && exist_m == 0) { continue; } // H有りでM無し要除外

                // 絞込み1
                newList.Add(cont);
            }
            // Returns a new array; the ref argument is not changed.
            return (newList.ToArray());
        }

        /// <summary>
        /// 絞込み（ブックマーク異常のものをはずす）
        /// </summary>
        /// <param name="contentsList">BWCから取得した情報</param>
        /// <param name="errList">絞込み対象リスト</param>
        /// <returns></returns>
        private Contents[] choiceUploadContentsPart2(ref Contents[] contentsList, ref List<Contents> errList)
        {
            // Nothing to remove when either list is empty.
            if (contentsList == null || contentsList.Length == 0) { return (contentsList); }
            if (errList == null || errList.Count == 0) { return (contentsList); }

            // モデル名チェック
            if (this._hardwareInfo == null) { return (contentsList); }
            // The same model gate as the first filter, so other models keep even clips with
            // bookmark errors.
            if (!"WV-TW370".Equals(this._hardwareInfo.ModelName) && !"WV-BWC4000".Equals(this._hardwareInfo.ModelName)) { return (contentsList); }

            // 動画受信箱存在チェック
            if (false == Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil.GetUploadVideoInboxNG()) { return (contentsList); }

            List<Contents> newList = new List<Contents>();
            foreach (Contents one in contentsList)
            {
                // errList holds the same objects taken from this array, so Contains finds them.
                if (errList.Contains(one))
                {// 除外情報含むコンテンツは除外する
                    continue;
                }
                newList.Add(one);
            }

            // Order is kept; only clips in the error list are left out.
            return (newList.ToArray());
        }

        /// <summary>
        /// 絞込み（動画無しはアップロードしない）
        /// </summary>
        /// <param name="contentsList"></param>
        /// <returns></returns>
        private Contents[] choiceUploadContentsPart3(ref Contents[] contentsList)
        {
            // The same null, model and inbox gates as the other filters.
            if (contentsList == null || contentsList.Length == 0) { return (contentsList); }

            // モデル名チェック
            if (this._hardwareInfo == null) { return (contentsList); }
            if (!"WV-TW370".Equals(this._hardwareInfo.ModelName) && !"WV-BWC4000".Equals(this._hardwareInfo.ModelName)) { return (contentsList); }

            // 動画受信箱存在チェック
            if (false == Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil.GetUploadVideoInboxNG()) { return (contentsList); }

            List<Contents> newList = new List<Contents>();

            foreach (Contents cont in contentsList)
            {
                // A stop or disconnect ends the scan and returns only the clips checked so far.
                if (this._isStop || !_isConnected) { break; }

                Contents chkCont = cont;
                // Sizes are refreshed from the BWC before the zero check.
                if (updateContentsSize(ref chkCont) != false)
                {
                    bool isZero = false;
                    for (int i = 0; i < chkCont.UploadSizeList.Length; i++)
                    {
                        // Any file with a size of 0 or less drops the whole clip.
                        if (chkCont.UploadSizeList[i] <= 0)
                        {
                            isZero = true;
                            break;
                        }
                    }
                    if (false == isZero)
                    {// 動画アップロード情報あり
                        newList.Add(cont);
                    }
                }
                else
                {// 情報取得失敗時は残してみる
                    // A clip whose sizes could not be refreshed is kept, and the upload loop
                    // refreshes it again.
                    newList.Add(cont);
                }
            }   // foreach (Contents cont in contentsList)

            // The kept clips come back in their original order.
            return (newList.ToArray());
        }

        #endregion

		/// <summary>
		/// 不明ファイルのダウンロード
		/// </summary>
		private void downloadUnknownFile(out bool boGoFormat)
		{
			// False until a download pass succeeds or there is nothing to fetch, so every early
			// return blocks formatting.
			boGoFormat		= false;
			// モデル名チェック
			if (this._hardwareInfo == null) { return; }
			ContentsKind kind = ContentsKind.Nothing;
			// Only two model names map to a contents kind; any other model returns without
			// collecting files.
			switch (this._hardwareInfo.ModelName)
			{
				case "WV-TW370":		kind = ContentsKind.Bwc2Contents;														break;
				case "WV-BWC4000":		kind = ContentsKind.Bwc4Contents;														break;
				default:				return;
			}
			// Unknown files are collected only when the inbox check passes.
			if (false == Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil.GetUploadVideoInboxNG())	{ return; }
			UploadControlResult res = UploadControlResult.CommunicationError;

			string[] unknownFiles;
			//BWCからコンテンツリストの取得を要求する
			try
			{
				// The list is filtered before res is checked. If the agent returned null, AddRange
				// throws, the outer catch logs it, and formatting stays blocked.
				res = UpAgentCommunicationManager.Instance.GetUnknownFileList(this._ipAddress, out unknownFiles);
				// For one contents kind only, paths are kept when the character before the last in
				// their third '/'-separated segment is '#'.
				if (ContentsKind.Bwc4Contents == kind)
				{
					//受け取ったファイルリストをリストにいれる
					List<string> wkUnknownFiles1 = new List<string>();
					wkUnknownFiles1.AddRange(unknownFiles);

					//3階層目の名前の末尾から2文字目を比較する
					foreach (string ff in unknownFiles)
					{
						try
						{
							string[] segments = ff.Split('/');
							// Example: "slot0/data/AB#1/x" has segment "AB#1", index 2 and
							// character '#', so it is kept. A path with fewer than three segments
							// throws and ends the whole method.
							int index = segments[2].Length - 2;
							string check = segments[2].Substring(index, 1);

							//#のみ有効
							switch (check)
							{
								case "#":
									break;
								default:
									wkUnknownFiles1.Remove(ff);
									break;
							}
						}
						catch (Exception ee)
						{
							// One bad path ends collection for every file, and the format
							// permission stays false.
							BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-GetUnknownFileList failer. ret={0}", res), false);
							return;
						}

					}
					// The filtered list replaces the original for the download and delete passes.
					unknownFiles = wkUnknownFiles1.ToArray();
				}

				// A failed list request returns here after filtering, with formatting blocked.
				if (res != UploadControlResult.Success)
				{
					BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-GetUnknownFileList failer. ret={0}", res), false);
					return;
				}
			}
			catch(Exception ex)
			{
				BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-GetUnknownFileList failer. ex={0}", ex.Message), false);
				return;
			}
			// With nothing to collect, formatting is allowed and no folders are deleted.
			if (unknownFiles == null || unknownFiles.Length == 0)
			{// ファイルがなければ終了
				boGoFormat	= true;
				return;
			}
			// ダウンロード保存パスの作成
			string savePathBase = DBServerSettingManager.CreateContentsPath(this._registerHardwareInfo, out _, out _, out ULErrorID chkError, kind, true);
			// Without a save path nothing is downloaded or deleted, and formatting stays blocked.
			if (chkError != ULErrorID.Success)
			{// 保存パス作成失敗
				BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-CreateContentsPath failer. ulErrID={0}", chkError), false);
				return;
			}
			// コンテンツをダウンロードする
			List<string> errFiles = new List<string>();
			// Any single failure below changes this to CommunicationError, but the loop keeps
			// going.
			res = UploadControlResult.Success;
			// Every file is tried; failures are collected for the delete decision below.
			for (int i = 0; i < unknownFiles.Length; i++)
			{
				string filePath = unknownFiles[i];
				bool status = this._downloadUnknownFileExecute(savePathBase, filePath);
				if (false == status)
				{// 失敗
					errFiles.Add(filePath);
					res = UploadControlResult.CommunicationError;
				}
			}   // for (int i = 0; i < unknownFiles.Length; i++)

			// Sets the permission and logs the success event; the delete pass below still sets the
			// final value.
			if (UploadControlResult.Success == res)
			{
				boGoFormat = true;
				BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CanDownloadUnknownFile", res, _ipAddress, HardwareInfo.MacAddress), true);
			}
			else
			{
				BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotDownloadUnknownFile", res, _ipAddress, HardwareInfo.MacAddress), false);
			}
			// Event-folder files are grouped by folder, with backslashes turned into '/' and a
			// leading "slot0/" removed, so one delete request covers each folder.
			Dictionary<string, List<string>> delList = new Dictionary<string, List<string>>();
			bool delERR = false;
			for (int i = 0; i < unknownFiles.Length; i++)
			{
				string filePath = unknownFiles[i];
				if (EventFolderInfo.IsEventFolder(filePath))
				{
					// Path.GetDirectoryName may return backslashes, which are turned back into '/'
					// before comparing with the agent paths.
					string delPath = Path.GetDirectoryName(filePath).Replace('\\', '/');
					if (delPath.StartsWith("slot0/"))
					{
						delPath	= delPath.Substring("slot0/".Length);
					}
					// Files directly under "data" are never deleted as a folder; a failed file
					// there still blocks formatting.
					if (delPath.Equals("data")) { if (errFiles.Contains(filePath)) { delERR = true; } continue; }
					if (false == delList.ContainsKey(delPath))
					{
						List<string> srcList = new List<string>();
						srcList.Add(filePath);
						delList.Add(delPath, srcList);
					}
					else
					{
						delList[delPath].Add(filePath);
					}
				}
				else if (errFiles.Contains(filePath))
				{
					// A failed file outside any event folder also blocks formatting.
					delERR = true;
				}
			}
			// A folder is deleted only when _isDelOKEventIDFolder allows it; a refused folder
			// blocks formatting.
			foreach (string delPath in delList.Keys)
			{
				List<string> dlSrcList = delList[delPath];
				if (this._isDelOKEventIDFolder(delPath, ref errFiles, ref dlSrcList) == false)
				{
					delERR = true;
					continue;
				}

				try
				{
					// The folder path is sent without the "slot0/" prefix.
					UploadControlResult delRet = UpAgentCommunicationManager.Instance.DeleteUnknownEvent(this._ipAddress, delPath);
					switch (delRet)
					{
						case UploadControlResult.Success:
						// A folder that is already gone counts as deleted.
						case UploadControlResult.DirectoryNotFound:
							break;
						// Other delete errors are logged but do not block formatting.
						default:
							BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-DeleteUnknownEvent failer. delRet={0}, delPath={1}", delRet, delPath), false);
							break;
					}
				}
				catch (Exception ex)
				{
					// Exceptions are logged the same way and do not set delERR.
					BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-DeleteUnknownEvent failer. ex={0}, delPath={1}", ex.Message, delPath), false);
				}
			}
			// The returned permission is set here from the folder-deletion check and from failed
			// downloads outside event folders, replacing the value chosen after the download loop.
			// A folder held back because it still has media with a failed download blocks the SD format.
			boGoFormat = !delERR;
		}
		/// <summary>
		/// Returns false when some failed download lies under "slot0/" plus this folder and the
		/// folder's file list holds media (w.av3, p.jpg or w.mp4). For example, a failed
		/// "slot0/data/EV1/x.xml" with "01w.mp4" in the list refuses the delete.
		/// </summary>
		private bool _isDelOKEventIDFolder(string delEventPath, ref List<string> dlErrFilePathList, ref List<string> delEventFileList)
		{
			// With no failed downloads, every folder may be deleted.
			if (dlErrFilePathList == null || dlErrFilePathList.Count == 0) { return true; }
			string chkStr = "slot0/" + delEventPath;
			foreach (string errpath in dlErrFilePathList)
			{
				if (false == errpath.StartsWith(chkStr)) { continue; }

				foreach (string chkFile in delEventFileList)
				{
					string lower = chkFile.ToLower();
					if (lower.EndsWith("w.av3")) { return false; }
					if (lower.EndsWith("p.jpg")) { return false; }
					if (lower.EndsWith("w.mp4")) { return false; }
				}
			}
			return true;
		}
		/// <param name="savePathBase"></param>
		/// <param name="unknownFilePath"></param>
		/// <returns>成功=true、失敗=false</returns>
		private bool _downloadUnknownFileExecute(string savePathBase, string unknownFilePath)
		{
			// Builds the local folder from the agent path, reads the remote size, then either
			// downloads the file or creates an empty one.
			string savePath = string.Empty;
			try
			{
				// Example: "slot0/data/EV1/a.mp4" gives the folder "slot0\data\EV1"; removing the
				// prefix and the leading separator leaves "EV1", so the file goes to
				// savePathBase\EV1.
				string cmpStr	= @"slot0\data";
				string dir		= Path.GetDirectoryName(unknownFilePath);
				if (dir.StartsWith(cmpStr))
				{
					dir = dir.Replace(cmpStr, "");
				}
				dir = dir.TrimStart(Path.DirectorySeparatorChar);
				if (false == string.IsNullOrEmpty(dir))
				{
					savePath = Path.Combine(savePathBase, dir);
					// The combined path must stay inside the base folder; paths that climb out
					// through ".." fail here.
					if (false == isInsideFolder(savePathBase, savePath))
					{
						BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-CreateSavePath failer. out of base folder, src=[{0}]", unknownFilePath), false);
						return false;
					}
					if (false == Directory.Exists(savePath))
					{
						// Folders are created on demand; files without a subfolder go straight
						// into the base path.
						Directory.CreateDirectory(savePath);
					}
				}
				else
				{
					savePath = savePathBase;
				}
			}
			catch (Exception ee)
			{
				BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-CreateSavePath failer. ex={0}, src=[{1}]", ee.Message, unknownFilePath), false);
				return false;
			}
			// Stays -1 if the size call fails, and the method then returns false.
			long fileSize = -1;
			try
			{
				//対象ファイルサイズを取得する
				UploadControlResult res = UpAgentCommunicationManager.Instance.GetUnknownFileSize(this._ipAddress, unknownFilePath, out fileSize);
				if (res != UploadControlResult.Success)
				{
					BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-GetUnknownFileSize failer. ret={0}, src=[{1}]", res, unknownFilePath), true);
					return false;
				}
			}
			catch (Exception ee)
			{
				BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-GetUnknownFileSize failer. ex={0}, src=[{1}]", ee.Message, unknownFilePath), false);
				return false;
			}
			// Files larger than 0 are downloaded; a size of 0 just creates an empty local file.
			if (fileSize > 0)
			{
				// ダウンロード
				try
				{
					// A handle left from an earlier call is closed before a new one is made.
					if (_dlUnknownFileMRE != null)
					{// あり得ないけど、Close処理
                        _dlUnknownFileMRE.Close();
						_dlUnknownFileMRE = null;
					}

					_dlUnknownFileMRE = new ManualResetEvent(false);
					_dlUnknownFileMRE.Reset();
					// Removes any earlier handlers first, so each finish event fires only once.
					this.addUnknownFileDownloadHander();
					// Starts as failure, so a wait ended by a stop or disconnect returns false.
					_dlUnknownFileResult = UploadControlResult.CommunicationError;
					UploadControlResult res = UpAgentCommunicationManager.Instance.StartDownloadUnknownFile(this._ipAddress, savePath, unknownFilePath);
					if (res == UploadControlResult.Success)
					{
						// Waits in 100 ms steps for the finish event, a stop or a disconnect.
						while (!_isStop && _isConnected && !_dlUnknownFileMRE.WaitOne(100)) { Thread.Sleep(1); }
						if (_dlUnknownFileResult == UploadControlResult.Success)
						{
							return true;
						}
						return false;
					}
					else
					{
						// A failed start also sends the stop request and sets _isStop.
						this.stopDownloadUnknownFile();

						BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-StartDownloadUnknownFile failer. ret={0}, src=[{1}]", res, unknownFilePath), true);
						return false;
					}
				}
				catch (Exception ex)
				{
					BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-StartDownloadUnknownFile failer. ex={0}, src=[{1}], dst=[{2}]", ex.Message, unknownFilePath, savePath, ex.Message), false);
					return false;
				}
				finally
				{
					// Handlers are removed and the handle is closed on every path, so later events
					// cannot signal a closed handle.
					this.removeUnknownFileDownloadHander();
					try
					{
						if (_dlUnknownFileMRE != null)
						{
							_dlUnknownFileMRE.Close();
							_dlUnknownFileMRE = null;
						}
					}
					catch { }
				}
			}
			else
			{
				// ０サイズの場合は空ファイルのみ作成しておく
				string dstFile = Path.Combine(savePath, Path.GetFileName(unknownFilePath));
				try
				{
					// File.Create replaces any existing file with an empty one.
					File.Create(dstFile).Dispose();
				}
				catch (Exception ex)
				{
					BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.downloadUnknownFile()-CreateEmplyFile failer. ex={0}, src=[{1}], dst=[{2}]", ex.Message, unknownFilePath, dstFile, ex.Message), false);
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Both paths are made full and given one trailing separator, so "C:\base" does not match
		/// "C:\base2\x" but does match "C:\base\x". An empty base means the current folder.
		/// </summary>
		private static bool isInsideFolder(string basePath, string path)
		{
			char[] seps = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
			string fullBase = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath).TrimEnd(seps) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(path).TrimEnd(seps) + Path.DirectorySeparatorChar;
			return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
		}
		private void addUnknownFileDownloadHander()
		{
			// Removing first keeps the same handler from being attached twice.
			removeUnknownFileDownloadHander();
			_uploadEvent.UnknownFileDownloadStarted		+= new EventHandler<UploadEventArgs>(_onStartDownloadUnknownFile);
			_uploadEvent.UnknownFileDownloadFinished	+= new EventHandler<UploadEventArgs>(_onFinishDownloadUnknownFile);
		}
		private void removeUnknownFileDownloadHander()
		{
			_uploadEvent.UnknownFileDownloadStarted		-= new EventHandler<UploadEventArgs>(_onStartDownloadUnknownFile);
			_uploadEvent.UnknownFileDownloadFinished	-= new EventHandler<UploadEventArgs>(_onFinishDownloadUnknownFile);
		}
		/// <summary>
		/// The start event is subscribed only so it can be removed again; it does nothing.
		/// </summary>
		private void _onStartDownloadUnknownFile(object sender, UploadEventArgs param)
		{
		}
		private void _onFinishDownloadUnknownFile(object sender, UploadEventArgs param)
		{
			// The result is stored before Set, so the waiting loop reads this event's outcome.
			_dlUnknownFileResult = param.ControlResult;
			if (_dlUnknownFileMRE != null)
			{
                _dlUnknownFileMRE.Set();
			}
		}

		private void stopDownloadUnknownFile()
		{
			UploadControlResult res = UploadControlResult.CommunicationError;
			// A failed stop request is logged, and _isStop is still set so the wait loops end.
			res = UpAgentCommunicationManager.Instance.StopDownloadUnknownFile(_ipAddress);
			if (res != UploadControlResult.Success)
			{
				BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.stopDownloadUnknownFile(). Result={0}, IP={1}", res, _ipAddress), true);
			}
			//処理中の収集を終了
			_isStop = true;
		}
		/// <summary>
		/// Runs only for the two supported models, when the firmware threshold is met, and when the
		/// DB holds a format request.
		/// </summary>
		private void formatSD(bool boGoFormat)
		{
			// モデル名チェック
			if (this._hardwareInfo == null) { return; }
			if (!"WV-TW370".Equals(this._hardwareInfo.ModelName) && !"WV-BWC4000".Equals(this._hardwareInfo.ModelName)) { return; }

			// ファームウェアバージョンチェック
			int lvf = -1;
			switch (_hardwareInfo.ModelName)
			{
				// checkVersionStr compares the firmware with a threshold string per model; a
				// negative result skips formatting.
				case "WV-TW370":    lvf = UtilFunc.checkVersionStr(this._hardwareInfo.FirmwareVersion, "2026M0007", 'M');	break;
				case "WV-BWC4000":  lvf = UtilFunc.checkVersionStr(this._hardwareInfo.FirmwareVersion, "0700M01", 'M');	break;
			}
			if (lvf < 0) { return; }

			// 動画受信箱存在チェック
			if (!Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil.GetUploadVideoInboxNG()) { return; }
			Lorvolin.PRIVATRA.ICV.BES.Base.HardwareStatus status;
			try
			{
				// A failed DB read ends without formatting.
				if (!DBHardwareManager.GetHardwareStatusForSDFormat(this.HardwareInfo.MacAddress, out status))
				{
					return;
				}
				SDFormat sdf = status.SdFormat;
				// A null or zero flag means no format was requested.
				if (sdf.Flag == null || sdf.Flag == 0)
				{// フォーマット指示がなければ実行しない
					return;
				}
				// A positive flag needs permission from the unknown-file step, while a negative
				// flag formats regardless. For example Flag -1 with boGoFormat false still
				// formats.
				if (sdf.Flag > 0 && false == boGoFormat)
				{// forceFlagがOFFなら実行しない
					return;
				}
			}
			catch (Exception ee)
			{
				BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.formatSD()-[init] failer. ex={0}", ee.Message), false);
				return;
			}
			DateTime? chkDt1 = null;
			UploadControlResult res = UploadControlResult.CommunicationError;
			try
			{
				// The time is taken before the call, so DateBES is stored even when the call
				// throws.
				chkDt1 = DateTime.Now;
				res = UpAgentCommunicationManager.Instance.FormatSD(this._ipAddress);
			}
			catch (Exception ee)
			{
				BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.formatSD()-[call] failer. ex={0}", ee.Message), false);
			}

			if (res == UploadControlResult.Success)
			{
				BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CanFormatSD", res, _ipAddress, HardwareInfo.MacAddress), true);
			}
			else
			{
				BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithBWC.CannotFormatSD", res, _ipAddress, HardwareInfo.MacAddress), false);
			}
			try
			{
				SDFormat sdf2 = status.SdFormat;
				switch (res)
				{
					// Success clears the stored result; updateFormatStatus fills it later from the
					// BWC report.
					case UploadControlResult.Success:
						sdf2.Result = null;
                        break;
					// NotSupport marks the result NG and clears the flag, so this model is not
					// asked again.
					case UploadControlResult.NotSupport:
						sdf2.Result = "NG";
						sdf2.Flag   = 0;	// 対応不可モデルであることは既知のためフラグを呼び出す必要もなくす
						break;
				}
				// Count restarts at 0 when it is null or at Int32.MaxValue, then goes up by one.
				// For example 5 becomes 6, and MaxValue becomes 1.
				if (sdf2.Count == null || sdf2.Count == Int32.MaxValue) { sdf2.Count = 0; }
				sdf2.Count	 = (sdf2.Count == null) ? null : sdf2.Count+1;     
				sdf2.DateBES = chkDt1;
				sdf2.Ver	 = this._hardwareInfo.FirmwareVersion;
				status.SdFormat = sdf2;
				// The record is written back after every attempt, successful or not.
				DBHardwareManager.SetHardwareStatusForSDFormat(this.HardwareInfo.MacAddress, status);
			}
			catch(Exception ee)
			{
				BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.formatSD()-[term] failer. ex={0}", ee.Message), false);
			}
		}
		/// <summary>
		/// BWCのSDフォーマット状態を機材データに反映する
		/// </summary>
		private void updateFormatStatus()
		{
			// モデル名チェック
			if (this._hardwareInfo == null) { return; }
			// The same model and firmware gates as formatSD, so both methods apply to the same
			// devices.
			if (!"WV-TW370".Equals(this._hardwareInfo.ModelName) && !"WV-BWC4000".Equals(this._hardwareInfo.ModelName)) { return; }

			// ファームウェアバージョンチェック
			int lvf = -1;
			switch (_hardwareInfo.ModelName)
			{
				case "WV-TW370":	lvf = UtilFunc.checkVersionStr(this._hardwareInfo.FirmwareVersion, "2026M0007", 'M');	break;
				case "WV-BWC4000":	lvf = UtilFunc.checkVersionStr(this._hardwareInfo.FirmwareVersion, "0700M01", 'M');	break;
			}
			if (lvf < 0) { return; }
			// Without a format status from Initialize there is nothing to copy.
			if (null == this._formatStatus) { return; }
			try
			{
				Lorvolin.PRIVATRA.ICV.BES.Base.HardwareStatus status;
				if (!DBHardwareManager.GetHardwareStatusForSDFormat(this.HardwareInfo.MacAddress, out status))
				{
					return;
				}
				SDFormat sdf = status.SdFormat;
				bool atUpdateF = false;
				// LastFormatResult 1 maps to "OK" and any other value to "NG"; a changed value
				// marks the record for writing.
				if (this._formatStatus.LastFormatResult != null)
				{
					string tmpSdf = sdf.Result;
					sdf.Result = (this._formatStatus.LastFormatResult == 1) ? "OK" : "NG";
					if (null == tmpSdf || !tmpSdf.Equals(sdf.Result))
					{// 前回値と一致しない場合は更新する
						atUpdateF = true;
					}
				}
				bool resetFlgF = false;
				if (this._formatStatus.LastFormatDateTime != null)
				{
					try
					{
						DateTime? tmpSdf = sdf.DateBWC;
						// The BWC date is in UTC and stored in local time. A new date means a
						// format took place on the BWC since the last check.
						sdf.DateBWC = TimeZoneInfo.ConvertTimeFromUtc(this._formatStatus.LastFormatDateTime.Value, TimeZoneInfo.Local);
						if (null == tmpSdf || !tmpSdf.Equals(sdf.DateBWC))
						{// 前回値と一致しない場合は更新する
							atUpdateF = true;
							resetFlgF = true;
						}
					}
					catch (System.Exception ee)
					{
						BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.updateFormatStatus() convert bwc date[{0}] failer. ex={1}", this._formatStatus.LastFormatDateTime, ee.Message), false);
					}
				}
				if (sdf.Flag != null)
				{
					int backFlg = (int)sdf.Flag;
					// A new format reduces a positive request by one, for example 2 becomes 1; a
					// zero or negative flag becomes 0.
					if (resetFlgF)				// フォーマットが行われた場合はフォーマット指示を減らす
					{
						if ((sdf.Flag >= 1))
						{
							sdf.Flag = (sdf.Flag == null) ? null : sdf.Flag - 1;
						}
						else
						{
							sdf.Flag = 0;
						}
					}
					// The record is written only when the flag actually changed.
					if (sdf.Flag != backFlg) { atUpdateF = true; }
				}
				// The firmware version at the last format is copied, and a change marks the record
				// for writing.
				if (this._formatStatus.LastFormatVersion != null)
				{
					string tmpSdf = sdf.Ver;
					sdf.Ver = this._formatStatus.LastFormatVersion;
					if (null == tmpSdf || !tmpSdf.Equals(sdf.Ver))
					{// 前回値と一致しない場合は更新する
						atUpdateF = true;
					}
				}
				// The DB is written only when something changed, which saves writes when the BWC
				// reports the same state.
				if (atUpdateF)
				{
					status.SdFormat = sdf;
					DBHardwareManager.SetHardwareStatusForSDFormat(this.HardwareInfo.MacAddress, status);
				}
			}
			catch (Exception ee)
			{
				// Any failure is logged, and ExecuteUpdate continues with the firmware step.
				BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteController.updateFormatStatus() failer. ex={0}", ee.Message), false);
			}
		}
		#endregion //個別メソッド
	}
}
