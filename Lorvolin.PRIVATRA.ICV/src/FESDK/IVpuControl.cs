/*
 * Defines the contract the front end uses to drive a recorder unit connection, together with the
 * enums and delegates its members pass around. Callers switch the unit between InternalMode
 * values, fetch sub-interfaces for live view, files, configuration, restore and DVD work, move
 * files in both directions, and query firmware version flags. Notifications come back as a
 * NotifyCode plus a params object array through delegates such as NotifyDelegate, while methods
 * that take an actXKey string forward low-level events and window input into the implementation.
 * Chunked downloads run open, read, close: DownloadFile_Open returns an int id that
 * DownloadFile_Read and DownloadFile_Close then take. Many enums end with a Last member equal to
 * the number of options before it, and several declare alias names that share a value with an
 * earlier member.
 */
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// Because the interface extends IDisposable, whoever creates an implementation should call
	/// Dispose when done with it, for example through a using block, so that any resources it holds
	/// are released.
	/// </summary>
	public interface IVpuControl : IView, IDisposable
	{
		// Token: 0x06002474 RID: 9332
		ResultCode ChangeMode(InternalMode newMode);

		// Token: 0x06002475 RID: 9333
		InternalMode GetMode();

		// Token: 0x06002476 RID: 9334
		VpuType GetVpuVersion();

		// Token: 0x06002477 RID: 9335
		ILiveOperation GetLiveOperationInterface();

		// Token: 0x06002478 RID: 9336
		IFileOperation GetFileOperationInterface();

		// Token: 0x06002479 RID: 9337
		IConfig GetConfigInterface();

		// Token: 0x0600247A RID: 9338
		IBECommunication GetBECommunicationInterface();

		// Token: 0x0600247B RID: 9339
		IRestore GetRestoreInterface();

		// Token: 0x0600247C RID: 9340
		void RegisterCallback(NotifyDelegate callback);

		// Token: 0x0600247D RID: 9341
		ResultCode UnlockSDK();

		// Token: 0x0600247E RID: 9342
		bool SetAutoPowerOffTimeout(int timeout);

		// Token: 0x0600247F RID: 9343
		object ExtendCommand(int id, object param);

		// Token: 0x06002480 RID: 9344
		IDVDBurn GetDvdOperationInterface();

		// Token: 0x06002481 RID: 9345
		bool IsOpenFrontLid();

		// Token: 0x06002482 RID: 9346
		bool GetVpuUR();

		// Token: 0x06002483 RID: 9347
		void SetVpuUR(bool isVpuUR);

		// Token: 0x06002484 RID: 9348
		SwitchValueDefaultOff GetUploadDuringRec();

		// Token: 0x06002485 RID: 9349
		UploadType GetAutoUploadMode();

		// Token: 0x06002486 RID: 9350
		void SetAutoUploadMode(UploadType isAutoUploadMode);

		// Token: 0x06002487 RID: 9351
		bool IsVpuFiveFields();

		bool IsVpuServerRang();

		// Token: 0x06002488 RID: 9352
		ResultCode GetRecorderStatus(out RecorderStatus recorderStatus);

		// Token: 0x06002489 RID: 9353
		bool IsVpuBackgroundRec();

		// Token: 0x0600248A RID: 9354
		bool IsVpuVer30_12();

		// Token: 0x0600248B RID: 9355
		bool IsVpuVer30_20();

		// Token: 0x0600248C RID: 9356
		bool IsVpuVer30_30();

		// Token: 0x0600248D RID: 9357
		bool IsVpuVer30_40();

		// Token: 0x0600248E RID: 9358
		bool IsVpuVer30_50();

		// Token: 0x0600248F RID: 9359
		bool IsVpuVer30_51();

		// Token: 0x06002490 RID: 9360
		bool IsVpuVer30_60();

		// Token: 0x06002491 RID: 9361
		bool IsVpuVer20_60();

		// Token: 0x06002492 RID: 9362
		bool IsVpuVer30_70();

		// Token: 0x06002493 RID: 9363
		bool IsVpuVer30_80();

		// Token: 0x06002494 RID: 9364
		bool IsVpuVer30_90();

		// Token: 0x06002495 RID: 9365
		bool IsVpuVer30_100();

		// Token: 0x06002496 RID: 9366
		bool IsVpuVer30_110();

		// Token: 0x06002497 RID: 9367
		bool IsVpuVer30_120();

		// Token: 0x06002498 RID: 9368
		bool IsVpuVer30_130();

		// Token: 0x06002499 RID: 9369
		VpuVer30_Detail Ver30_Detail();

		// Token: 0x0600249A RID: 9370
		bool IsVpu4000();

		// Token: 0x0600249B RID: 9371
		VpuVer40_Detail Ver40_Detail();

		// Token: 0x0600249C RID: 9372
		bool IsVpuVer40_20();

		// Token: 0x0600249D RID: 9373
		bool checkVPUVersion(string firmwareVersion, int first, int second, int third);

		// Token: 0x0600249E RID: 9374
		bool IsVpuVerGet();

		// Token: 0x0600249F RID: 9375
		void SetOfficerListDynamicUpdate(bool dynamic);

		// Token: 0x060024A0 RID: 9376
		ResultCode GetVpuDateInfo(out DateTime? dt);

		// Token: 0x060024A1 RID: 9377
		ViewQuality GetViewQuality();

		// Token: 0x060024A2 RID: 9378
		void SetViewQuality(ViewQuality quality, FrameRate frameRate, int transInterval);

		// Token: 0x060024A3 RID: 9379
		void SetViewQualityForAVV(ViewQuality quality);

		// Token: 0x060024A4 RID: 9380
		FrameRate GetFrameRate();

		// Token: 0x060024A5 RID: 9381
		ResultCode SetAudioMuteOff(int chNo);

		// Token: 0x060024A6 RID: 9382
		ResultCode SetCameraIRModeToInit(InitIROption newIROption);

		// Token: 0x060024A7 RID: 9383
		bool GetCameraIROperation();

		// Token: 0x060024A8 RID: 9384
		void SetCameraIROperation(bool info);

		/// <summary>
		/// C# requires both out values to be assigned on every normal return, even when the call
		/// fails, so check the ResultCode before trusting wlan1Device or wlan2Device.
		/// </summary>
		ResultCode GetWirelessDeviceInfo(out WLAN1Device wlan1Device, out WLAN2Device wlan2Device);

		/// <summary>
		/// Setter paired with GetPrecedeVPUConnectRoute below. The value set here is the one the
		/// getter is expected to read back.
		/// </summary>
		void SetPrecedeVPUConnectRoute(VPUConnectRoute value);

		VPUConnectRoute GetPrecedeVPUConnectRoute();

		/// <summary>
		/// Together with SetExitConnectLoop, this tunes connection retrying separately from any
		/// connect call. The int carries no unit in its signature, so check the implementation
		/// before picking a value.
		/// </summary>
		void SetConnectRetryInterval(int value);

		void SetExitConnectLoop(bool value);

		/// <summary>
		/// As with the other out-plus-ResultCode members, address is assigned even on failure, so
		/// read it only after checking the result.
		/// </summary>
		ResultCode GetBEServerAddress(out string address);

		/// <summary>
		/// Write side of the flag that GetRecheckStop returns.
		/// </summary>
		void SetRecheckStop(bool value);

		bool GetRecheckStop();

		// Token: 0x060024A9 RID: 9385
		Lorvolin.PRIVATRA.ICV.SDK.FEDef.VideoViewInfo MainViewInfo { get; }

		// Token: 0x060024AA RID: 9386
		Lorvolin.PRIVATRA.ICV.SDK.FEDef.VideoViewInfo SubViewInfo { get; }

		/// <summary>
		/// RequestCommand and NotifyCommand are read-only here, so callers receive these objects
		/// but cannot replace them through this interface.
		/// </summary>
		Request RequestCommand { get; }

		Notify NotifyCommand { get; }

		/// <summary>
		/// Has the same NotifyDelegate type that RegisterCallback accepts, so a caller can invoke
		/// it with a NotifyCode and any number of parameters, including none.
		/// </summary>
		NotifyDelegate Callback { get; }

		// Token: 0x060024AB RID: 9387
		ResultCode CheckCard();

		// Token: 0x060024AC RID: 9388
		void SetTimeInfo(TimeInfo timeinfo);

		// Token: 0x060024AD RID: 9389
		ResultCode StartLive();

		// Token: 0x060024AE RID: 9390
		ResultCode StopLive();

		// Token: 0x060024AF RID: 9391
		bool IsDVDBurning();

		// Token: 0x060024B0 RID: 9392
		// Token: 0x060024B1 RID: 9393
		bool IsAutoUploading { get; }

		// Token: 0x060024B2 RID: 9394
		// Token: 0x060024B3 RID: 9395
		bool ConfigToLiveFlag { get; set; }

		// Token: 0x060024B4 RID: 9396
		BECommunication BEComm { get; }

		// Token: 0x060024B5 RID: 9397
		object GUINotify(NotifyCode code, params object[] param);

		// Token: 0x060024B6 RID: 9398
		void ChangeModeOnlySDK(InternalMode newMode);

		// Token: 0x060024B7 RID: 9399
		ClientType GetClientType();

		// Token: 0x060024B8 RID: 9400
		/// <summary>
		/// ファイルをローカルにダウンロードする                                                                             
		/// URL 対象ファイルが存在するURL                                                                                    
		/// LOCAL ローカルファイルの保存先、絶対パス形式                                                                      
		/// </summary>
		/// <returns>CPTypes.Result.ERR_SUCCESS:ダウンロード成功                                                             
		/// CPTypes.Result.ERR_FILEACCESS:ローカル保存先へアクセスでない                                                     
		/// CPTypes.Result.ERR_INTERNAL:CP機の応答返り値にエラー                                                             
		/// CPTypes.Result.ERR_RESPONSE_TIMEOUT:CP機応答がタイムアウト                                                       
		/// CPTypes.Result.ERR_INVALIDDATA:CP機の応答返り値にエラー                                                          
		/// CPTypes.Result.ERR_OUTOFMEMORY:メモリーオーバー                                                                  
		/// CPTypes.Result.ERR_NOT_SELECTED_DATE:ファイルを指定せずに取得しようとした 
		/// CPTypes.Result.ERR_DIFFERENT_MK2_FILE:別型番機のファイルをダウンロードしようとした
		/// CPTypes.Result.ERR_OVER_MAX_VIDEO_RECORD_COUNT:ビデオ録画の最大ファイル数を超えた
		/// CPTypes.Result.ERR_CODEC_NEEDED:CODEC が必要</returns>
		ResultCode DownloadFile(string url, string local);

		// Token: 0x060024B9 RID: 9401
		// Token: 0x060024BA RID: 9402
		ResultCode DownloadFile(string url, string local, bool isPreventEvents);

		// Token: 0x060024BB RID: 9403
		byte[] DownloadFile(string source, long offset, int count);

		/// <summary>
		/// MK2のファイルからメタデータを取得します
		/// </summary>
		/// <param name="avFile">AVファイルのパス (URL)</param>
		/// <param name="info">メタデータ</param>
		/// <returns>取得処理の結果</returns>
		// Token: 0x060024BC RID: 9404
		ResultCode GetMetaInfo(string avFile, ref MetaInfo info);

		/// <summary>
		///  AVファイルに対応するメタファイルを、ローカルテンポラリファイルにダウンロードします。
		/// </summary>
		/// <param name="avFile">AVファイルパス</param>
		/// <param name="metaFile">ダウンロード先のパスを格納する</param>
		/// <returns>	取得処理の結果</returns>
		// Token: 0x060024BD RID: 9405
		ResultCode GetMetaFile(string avFile, out string metaFile);

		// Token: 0x060024BE RID: 9406
		int DownloadFile_Open(string source, string destination, out long length);

		// Token: 0x060024BF RID: 9407
		bool DownloadFile_Read(int fid, int count, string destination, out int readLen);

		// Token: 0x060024C0 RID: 9408
		void DownloadFile_Close(int fid, string destination);

		// Token: 0x060024C1 RID: 9409
		ResultCode GetFileSize(string url, out long size);

		// Token: 0x060024C2 RID: 9410
		ResultCode GetUrlList(int slotNo, out StreamFiles[] list, SortType sort);

		// Token: 0x060024C3 RID: 9411
		ResultCode GetUrlList(int slotNo, bool restoration, bool restorationfailure, out StreamFiles[] list,
			SortType sort);

		// Token: 0x060024C4 RID: 9412
		/// <summary>ビデオレコーダ内部で処理されているファイルパスを、在庫君で扱うURIファイルパスに変換する</summary>
		/// <param name="filePath">内部パス</param>
		/// <param name="isShort">変換後のパスを省略形（バックアップファイルを格納するフォルダ名に相当する部分以下）にするならtrue（5fieldテキスト用）</param>
		/// <returns>変換後のパス</returns>
		string ConvertInternalPathToInCarVideoXPath(string filePath, bool isShort);

		// Token: 0x060024C5 RID: 9413
		// Token: 0x060024C6 RID: 9414
		PowerOffChangeState IsPowerOffChangeState { get; }

		// Token: 0x060024C7 RID: 9415
		ResultCode GetCardInfo(out CardInfo cardInfo);

		// Token: 0x060024C8 RID: 9416
		// Token: 0x060024C9 RID: 9417
		SDKLockType SDKLock { get; set; }

		// Token: 0x060024CA RID: 9418
		// Token: 0x060024CB RID: 9419
		bool ChgLiveAfterAutoUploading { get; set; }

		// Token: [FE20]
		bool IsVpuSportCAMupdate(SystemInfo info);

		/// <summary>
		/// バージョンアップ中での呼び出しかを判別するフラグ
		/// </summary>
		/// <value>
		///     <c>true</c> if this instance is version up; otherwise, <c>false</c>.
		/// </value>
		// Token: 0x060024CC RID: 9420
		// Token: 0x060024CD RID: 9421
		bool IsVersionUp { get; set; }

		// Token: 0x060024CE RID: 9422
		string GetImportUrl();

		// Token: 0x060024CF RID: 9423
		bool GetOfficerListDynamicUpdate();

		/// <summary>
		/// Takes a whole batch of URLs but returns one ResultCode, so a failure does not say which
		/// entry failed.
		/// </summary>
		ResultCode DeleteFile(string[] urls);

		// Token: 0x060024D0 RID: 9424
		/// <summary>
		/// 現在ビデオレコーダが参照しているファイルサーバの IP-Address を返します。
		/// </summary>
		string IPAddress { get; }

		// Token: 0x060024D2 RID: 9426
		bool IsRecording();

		// Token: 0x060024D3 RID: 9427
		bool IsImporting();

		// Token: 0x060024D4 RID: 9428
		bool IsRestoring();

		// Token: 0x060024D5 RID: 9429
		ResultCode StopImporting(object handle);

		// Token: 0x060024D6 RID: 9430
		void SetFileShareName(string slot1, string slot2);

		// Token: 0x060024D8 RID: 9432
		// Token: 0x060024D9 RID: 9433
		bool IsFormatting { get; set; }

		/// <summary>currect image size argunments for audo zoom</summary>
		/// <param name="args"></param>
		/// <returns>ResultCode</returns>
		ResultCode CreateAutoZoomParam(out string[] args);

		/// <summary>
		/// Read-only snapshot property. NotifyCode also has an UpdateRadarGunInfo member for
		/// announcing changes of this kind.
		/// </summary>
		Lorvolin.PRIVATRA.ICV.COMMON.RadarGun RadarGunInfo { get; }

		/// <summary>
		/// Counterpart of InitLiveBE below. Both return a ResultCode that callers should check.
		/// </summary>
		ResultCode ExitLiveBE();

		/// <summary>
		/// Takes separate receive and send ports for audio, video and meta streams, six ports in
		/// all, followed by the video and audio channel numbers. Swapping a receive and a send
		/// argument still compiles because all of them are int, so keep the parameter order
		/// exactly.
		/// </summary>
		ResultCode InitLiveBE
			(string ipAddress, int rcvAudioPort, int rcvVideoPort, int rcvMetaPort, int sendAudioPort, int sendVideoPort,
				int sendMetaPort, int videoCh, int audioCh, bool viaFE);

		/// <summary>
		/// Parameterless overload. The one below takes a source file path instead. Both report
		/// names through an out string array.
		/// </summary>
		ResultCode GetFiveFieldName(out string[] fiveField);

		ResultCode GetFiveFieldName(string srcFilePath, out string[] fiveField);

		/// <summary>
		/// Returns the array directly with no ResultCode, so a caller cannot tell a failed listing
		/// apart from an empty one except through whatever the implementation returns.
		/// </summary>
		string[] GetFiles(string dir, string extention);

		/// <summary>
		/// The fatr and fdef arrays travel as a pair, matching the atrib and fdef pair that
		/// GetFiveFiledValue hands back, so keep them the same length and in the same order.
		/// </summary>
		ResultCode CreateFiveFieldTextFile(Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo info, string[] fatr, string[] fdef);

		/// <summary>
		/// Reports success as a bool rather than a ResultCode. The two out arrays are assigned even
		/// when it returns false.
		/// </summary>
		bool GetFiveFiledValue(out string[] atrib, out string[] fdef);

		string ChangeVpuString(string atr);

		/// <summary>
		/// The isDialogShow flag lets the caller choose whether disconnecting may show a dialog.
		/// The Ex variant below takes only the key.
		/// </summary>
		void VpuNet_Disconnect(string actXKey, bool isDialogShow);
		void VpuNet_DisconnectEx(string actXKey);

		/// <summary>
		/// Argument order is local first, then url, which is the reverse of DownloadFile(url,
		/// local). Mixing the two up compiles without error because both arguments are strings.
		/// </summary>
		ResultCode UploadFile(string local, string url);

		#region 在庫君 FE アクセス

		/// <summary>
		/// Export counterpart of GetImportUrl declared earlier in this interface.
		/// </summary>
		string GetExportUrl();

		#endregion

		/// <summary>
		/// These handlers all take actXKey first, naming the source of the event. Timestamps arrive
		/// as strings, so any parsing happens in the implementation.
		/// </summary>
		void InCarVideoX_OnMetaData(string actXKey, string strElements);
		void InCarVideoX_OnFrameReceived(string actXKey, string timestamp);
		void InCarVideoX_OnUpEvent(string actXKey, int id);
		void InCarVideoX_OnUTCChanged(string actXKey, string timestamp);
		void InCarVideoX_OnFlagsChanged(string actXKey, uint flags);
		/// <summary>
		/// totalFileNum and readedFileNum are long counters for a file-reading run, and strFileName
		/// names the current file.
		/// </summary>
		void InCarVideoX_OnReadFileEvent(string actXKey, int id, long totalFileNum, long readedFileNum, string strFileName);
		void InCarVideoX_OnErrorMessage(string actXKey, int error_code, string message);
		void InCarVideoX_OnTimeChangedMP4(string actXKey, string timestamp);

		/// <summary>
		/// SetRecvConfigAdmin and GetRecvConfigAdmin below form a plain setter and getter pair.
		/// </summary>
		bool IsVpuServerAddr();
		void SetRecvConfigAdmin(bool isRecvConfigAdmin);
		bool GetRecvConfigAdmin();

		/// <summary>
		/// Stops one or more streams at once, selected by id. The postRec flag is passed through
		/// with the request.
		/// </summary>
		ResultCode StopRecord(int[] streamId, bool postRec);

		/// <summary>
		/// Read-only, so streaming state can be observed here but not changed.
		/// </summary>
		bool IsStreaming { get; }

		void SetupDataOperationCmpV30Control();
		void BWCSnapshopReDraw();
		void ClearFileCache_Meta_Bookmark();
		/// <summary>
		/// The log comes back as a List through an out parameter, so the caller receives the list
		/// rather than supplying one to be filled.
		/// </summary>
		void GetBWCLastErrorLog(out System.Collections.Generic.List<string> errorlog);
		/// <summary>
		/// Start returns a ResultCode while the matching Stop returns nothing. Pass the same
		/// bwcActXKey to both.
		/// </summary>
		ResultCode BWCUsbModeForFE_Start(string bwcActXKey);
		void BWCUsbModeForFE_Stop(string bwcActXKey);
		/// <summary>
		/// Returns twelve out flags: two plain connection flags followed by ten BLE flags numbered
		/// 1 to 10. Every one of them is assigned on return, whatever the ResultCode says.
		/// </summary>
		ResultCode GetBWCState(out bool isConnectBwc1, out bool isConnectBwc2, out bool isConnectBLEBwc1,
			out bool isConnectBLEBwc2, out bool isConnectBLEBwc3, out bool isConnectBLEBwc4, out bool isConnectBLEBwc5,
			out bool isConnectBLEBwc6, out bool isConnectBLEBwc7, out bool isConnectBLEBwc8, out bool isConnectBLEBwc9,
			out bool isConnectBLEBwc10);

		/// <summary>
		/// The VPUNet_ methods take the actXKey first, like the InCarVideoX_ handlers, and route
		/// timeout, notification and indicator events into the implementation.
		/// </summary>
		void VPUNet_Timeout(string actXKey);
		void VPUNet_Notify(string actXKey, NotifyEventArgs args);
		void VPUNet_IndicatorNotify(string actXKey, NotifyCode code, object[] prm);
		/// <summary>
		/// Reports the outcome of an asynchronous connect attempt: the unit type, its address, a
		/// ResultCode and a more detailed VPUNetConnectRetCD.
		/// </summary>
		void VPUNet_ConnectASync_Response(VpuType type, string ipAddress, ResultCode resWaitNotify,
			Lorvolin.PRIVATRA.ICV.SDK.VPUNetConnectRetCD retDetail);
		/// <summary>
		/// Returns the scan result as a value, with no ResultCode attached.
		/// </summary>
		Lorvolin.PRIVATRA.ICV.SDK.BWCScanInfo GetBWCSearchResult();

		/// <summary>
		/// Each Form_ forwarder has a same-named VideoWindow_ member in NotifyCode, for example
		/// VideoWindow_DragDrop next to Form_DragDrop. The int type parameter is passed on without
		/// any meaning attached to it here.
		/// </summary>
		void Form_Click(int type);
		void Form_DoubleClick(int type);
		void Form_DragDrop(int type, string[] path);
		void Form_MouseUp(int type);
		void Form_EscapeKeyPressed(int type);
		void Form_AltF4KeyPressed(int type);

		/// <summary>
		/// Shares its name with NotifyCode.ReCreateActiveX.
		/// </summary>
		void ReCreateActiveX();
		/// <summary>
		/// WindowLock and WindowUnlock are a pair, so each lock should be matched by an unlock.
		/// </summary>
		void WindowLock();
		void WindowUnlock();

		/// <summary>
		/// RegistAuthInfo and SetAuthInfo take the same IoTAuthInfoCFG argument and each return a
		/// ResultCode.
		/// </summary>
		ResultCode RegistAuthInfo(Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo);
		ResultCode SetAuthInfo(Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG authInfo);
		/// <summary>
		/// Setter paired with GetLastConnectVPUType below.
		/// </summary>
		void SetLastConnectVPUType(VpuType value);
		VpuType GetLastConnectVPUType();
		ResultCode ClearParing();
		ResultCode GetBWCNetworkInfo(out Lorvolin.PRIVATRA.ICV.SDK.BWCNetworkList bwcNetworkList);

		/// <summary>
		/// Takes two strings with no result, so the caller cannot tell from the return whether the
		/// entry was added.
		/// </summary>
		void AddSkipNotify(string args1,string args2);

		/// <summary>
		/// The list comes through an out array together with a ResultCode. The upload URL below
		/// comes back as a plain string.
		/// </summary>
		ResultCode GetFECPFirmUrlList(out string[] list);
		string GetFECPUploadUrl();

		bool IsUEMSMode();
		void Send_PartialPosition(int movement);
		/// <summary>
		/// Returns a Resolution. Note that the numeric order of that enum does not follow image
		/// size.
		/// </summary>
		Resolution GetDecResolution(int mode,string anotherBookmarkFile);

		/// <summary>
		/// UDEモードがアクティブであるかどうか
		/// </summary>
		bool IsUDEMode { get; set; }
		/// <summary>
		/// The lock and unlock both return a ResultCode. The Skip variant below returns nothing.
		/// </summary>
		ResultCode UILockUDEUpload();
		ResultCode UIUnlockUDEUpload();
		void SetArchiveModeDetail(ArchiveDetailMode archiveDetailMode);
		void UIUnlockUDEUploadSkip();
	}

	/// <summary>
	/// Unlike NotifyDelegate it returns void, so a handler cannot send a value back. Its parameters
	/// match VPUNet_IndicatorNotify once the key is removed.
	/// </summary>
	public delegate void IndicatorNotifyDelegate(NotifyCode code, params object[] param);

	/// <summary>
	/// Values run from Plus2 at 0 down to Minus2 at 4, so a larger number means a more negative
	/// shift. Last is 5, the number of real options.
	/// </summary>
	public enum InitAEShift
	{
		Plus2 = 0,
		Plus1 = 1,
		Zero = 2,
		Minus1 = 3,
		Minus2 = 4,
		Last = 5,
	}

	/// <summary>
	/// Last is 3, one past the three sources, and can bound a range check on a cast int.
	/// </summary>
	public enum InitAudioInputSource
	{
		InCarMic = 0,
		WirelessMic = 1,
		LinkCam = 2,
		Last = 3,
	}

	/// <summary>
	/// UNDEFINED shares the value 0 with Non, so a switch cannot have case labels for both, and
	/// ToString may print either name.
	/// </summary>
	public enum InitBackRecPreset
	{
		Non = 0,
		Preset1 = 1,
		Preset2 = 2,
		Preset3 = 3,
		LAST = 4,
		/// <summary>未設定(2016年度以前の機種の設定には項目がない)</summary>
		UNDEFINED = Non,
	}

	/// <summary>
	/// Last is 3, the number of modes before it.
	/// </summary>
	public enum InitCameraMode
	{
		Off = 0,
		BLC = 1,
		SuperD = 2,
		Last = 3,
	}

	/// <summary>
	/// The digit in each name is one more than its value, for example _3 is 2.
	/// </summary>
	public enum InitCameraSelection
	{
		_1 = 0,
		_2 = 1,
		_3 = 2,
		Last = 3,
	}

	/// <summary>
	/// This is the type SetCameraIRModeToInit takes. Last is 4, after the four options.
	/// </summary>
	public enum InitIROption
	{
		On = 0,
		Off = 1,
		Auto = 2,
		Toggle = 3,
		Last = 4,
	}

	/// <summary>
	/// Has a single real option, so Last is 1.
	/// </summary>
	public enum InitLPRMode
	{
		FixedOff = 0,
		Last = 1,
	}

	/// <summary>
	/// Last is 4, after the four modes.
	/// </summary>
	public enum InitNightViewMode
	{
		Off = 0,
		_1 = 1,
		Night = 2,
		SuperD = 3,
		Last = 4,
	}

	/// <summary>
	/// On is 0 and Off is 1, the reverse of a bool cast to int, so casting 1 to this enum gives
	/// Off.
	/// </summary>
	public enum InitSwitchValue
	{
		On = 0,
		Off = 1,
		Last = 2,
	}

	/// <summary>
	/// Last is 3, after the three options.
	/// </summary>
	public enum InitThroughOut
	{
		_1 = 0,
		_3 = 1,
		Enc_Out = 2,
		Last = 3,
	}

	/// <summary>
	/// Used by ChangeMode and GetMode. GRAB has no explicit value and follows DVD_MODE at 9, so it
	/// is 10.
	/// </summary>
	public enum InternalMode
	{
		DISCONNECT_MODE = 0,
		LIVE_MODE = 1,
		ARCHIVE_MODE = 2,
		UPLOAD_MODE = 3,
		OFFICER_MODE = 4,
		RESTORE_MODE = 5,
		ADMIN_MODE = 6,
		IDLE_MODE = 7,
		EXPORT_MODE = 8,
		DVD_MODE = 9,
		// used by the UI (012)
		GRAB,
		// 別名
		NONE_MODE = DISCONNECT_MODE,
		/// <summary>
		/// The alias names share values with earlier members, so a switch may label only one name
		/// per value. For example, NONE_MODE and NOCONNECT_MODE are both 0.
		/// </summary>
		NOCONNECT_MODE = DISCONNECT_MODE,
		PLAY_MODE = ARCHIVE_MODE,
		MODE_SPECIAL = ADMIN_MODE,
		/// <summary>
		/// A member added after BUpdt with no explicit value would take 8, the same value as
		/// EXPORT_MODE.
		/// </summary>
		BUpdt = IDLE_MODE,
	}

	public enum KeyLockValue
	{
		On = 0,
		Off = 1,
		Stop = 2,
	}

	/// <summary>
	/// Values 0 to 9 are explicit, and the members after _1Sec count on from there.
	/// </summary>
	public enum LEDPatern
	{
		Off = 0,
		On = 1,
		Through = 2,
		Flush = 3,
		Flush25 = 4,
		Flush50 = 5,
		Flush75 = 6,
		Error = 7,
		Unset = 8,
		_1Sec = 9,
		// used by the UI (012)
		Blink_Slow,
		/// <summary>
		/// Blink_Slow follows _1Sec at 9, so it is 10, and the run ends with Alin_Double at 15.
		/// </summary>
		Blink_Fast,
		Blink_Double,
		Alin_Slow,
		Alin_Fast,
		Alin_Double,
	}

	/// <summary>
	/// Values have gaps (6 to 10, 14, 16 to 98), so looping over an int range would produce
	/// undefined LED types.
	/// </summary>
	public enum LEDType
	{
		RecordLED = 1,
		CameraRecordLED = 2,
		BusyLED = 3,
		ReadyLED = 4,
		ExternalRecordLED = 5,
		Audio2MuteLED = 11,
		LockLED = 12,
		ButtonLED = 13,
		UploadLED = 15,
		StreamingLED = 99,
	}

	public enum LPRModeType
	{
		LPR = 0,
		Patrol = 1,
	}

	/// <summary>
	/// Internal, so this type is only visible inside its own assembly.
	/// </summary>
	internal enum LastStandardViewMode
	{
		Init = 0,
		Double = 1,
		Single = 2,
	}

	/// <summary>
	/// Undefined is 0, the default for an unassigned field of this type.
	/// </summary>
	public enum Mk25FileType
	{
		Undefined = 0,
		Av3File = 1,
		MetaFile = 2,
		BookmarkFile = 3,
		JpegFile = 4,
	}

	public enum ModuleReadDestination
	{
		Net = 0,
		Local = 1,
	}

	/// <summary>
	/// Explicit values run from 0 to 105. Several alias names reuse existing values, so no two of
	/// those names can appear as case labels in the same switch.
	/// </summary>
	public enum NotifyCode
	{
		None = 0,
		Connect = 1,
		Disconnect = 2,
		Reconnect = 3,
		NetTimeout = 4,
		ChangeInternalMode = 5,
		NoticeRestoreFile = 6,
		RestoreStatus = 7,
		ShowErrorDialog = 8,
		HideErrorDialog = 9,
		NotifyError = 10,
		ChangeBackLightState = 11,
		UpdateCardInfo = 12,
		UpdateRadarGunInfo = 13,
		UpdateGPSInfo = 14,
		UpdateGPIOInfo = 15,
		UpdateFrontLidState = 16,
		UpdateLEDAll = 17,
		UpdateLEDSimple = 18,
		VPUUpdating = 19,
		Importing = 20,
		FileUpload = 21,
		UpdatePlayingTime = 22,
		Recording = 23,
		AutoUploading = 24,
		Streaming = 25,
		UpdateSetting = 26,
		AccOn = 27,
		AccOff = 28,
		VpuPowerOff = 29,
		ChangePresetOnPlaying = 30,
		CPRequestManualUpload = 31,
		ChangeSDKLock = 32,
		ChangeLoginOfficer = 33,
		BEConnectToVPU = 34,
		RequestUploadByAccOff = 35,
		DVDWriting = 36,
		ReceivedConfigDataFromServer = 37,
		CameraPosition = 38,
		ConnectionInfo = 39,
		UpdateStreamingCamStatusBE = 40,
		AbnormalStopStreaming = 41,
		UpdatedOfficerList = 42,
		ChangedFESearchIPAddress = 43,
		/// <summary>
		/// Equal to 43, the same as ChangedFESearchIPAddress.
		/// </summary>
		ChangedFEIpAddress = ChangedFESearchIPAddress,
		BackgroundRec = 44,
		UpdateCameraStatus = 45,
		UpdateMicStatus = 46,
		InitCameraChannel = 47,
		ChangeCameraChannel = 48,
		ChangeModeState = 49,
		InitArchiveCameraChannel = 50,
		ChangeArchiveCameraChannel = 51,
		UpdateArchiveCameraStatus = 52,
		RecordingCameraChanged = 53,
		UpdatedFileListViaAutoUpload = 54,
		UpdatedCameraModelName = 55,
		UpdateArchiveCamAudioStatus = 56,
		UpdateReadFileCount = 57,
		UpdateCamAudioStatus = 58,
		PCFinishedCAMVUP = 59,
		PCFinishedCAMVUPAll = 60,
		UpdatingCAMVUP = 61,
		UpdateCAMVUPFailed = 62,
		UpdateWirelessInfo = 63,
		ChangedUpdateVersionInfo = 64,
		UpdateDeletedRecData = 65,
		TrialVPUConnectRoute = 66,
		VPUOccupiedState = 67,
		ExportUpdateProgress = 68,
		DVDConverterFE_IsActiveChanged = 69,
		DVDConverterFE_IsBurningChanged = 70,
		DVDConverterFE_IsDVDActiveChanged = 71,
		VpuControl_InternalModeChanged = 72,
		VpuControl_CfgV25_VPUSettingDataChanged = 73,
		BWC_AMuteChanged = 74,
		BWC_CameraInChanged = 75,
		BWC_VPUConnected = 76,
		VideoWindow_Clicked = 77,
		VideoWindow_DoubleClicked = 78,
		VideoWindow_DragDrop = 79,
		VideoWindow_MouseUp = 80,
		VideoWindow_EscapeKeyPressed = 81,
		VideoWindow_AltF4KeyPressed = 82,
		Archive_SetSelectFile_Result = 83,
		/// <summary>
		/// Equal to 83, the same as Archive_SetSelectFile_Result.
		/// </summary>
		CpStreamFilesInfo = Archive_SetSelectFile_Result,
		ReCreateActiveX = 84,
		UpdatePlayingTimeMP4 = 85,
		UpdateReadFileCountMP4 = 86,
		BWCMounted = 87,
		BWCUnmounted = 88,
		BWCImportStart = 89,
		BWCImportEnd = 90,
		BWCStatusChanged = 91,
		BWCOfficerUpdated = 92,
		UpdateFileListFinishForFEUpload = 93,
		ChangeInitModeState = 94,
		RequestAuthInfo = 95,
		BWCMk4Disconnected = 96,
		PCDoneFormat = 97,
		ChangeViewAreaType = 98,
		ChangeViewAreaType_Archive = 99,
		SendPartialPosition = 100,
		UploadEventLockFailed = 101,
		UploadEventUnLockFailed = 102,
		BWCDetectNumUSB = 103,
		/// <summary>要求の結果(param[0]は要求名)</summary>
		RequestResult = 104,
		/// <summary>録画器の要求受付(param[0]はResultCodeのUnderUploadContents～FinishUpload)</summary>
		ReceiveRequestAccept = 105,
		// BE(ストリーミングサーバー)での呼び名
		ChangeIllumination = ChangeModeState,
		/// <summary>
		/// These aliases are 49 (ChangeIllumination), 53 and 40 respectively.
		/// </summary>
		NOTIFY_ChangeConnectState = RecordingCameraChanged,
		ChangeLightChange = UpdateStreamingCamStatusBE,
	}

	/// <summary>
	/// Returns object, so a receiver can hand a value back to whoever raised the notification.
	/// GUINotify has the same shape. The params array may be empty.
	/// </summary>
	[System.Reflection.Obfuscation]
	public delegate object NotifyDelegate(NotifyCode code, params object[] param);

	/// <summary>
	/// Uses the standard sender plus event-args shape with NotifyEventArgs, the same args type that
	/// VPUNet_Notify takes.
	/// </summary>
	public delegate void NotifyEventHandler(object sender, NotifyEventArgs e);

	/// <summary>
	/// Unlike the public delegates, it takes no NotifyCode, only the parameter array.
	/// </summary>
	internal delegate object NotifyHandler(params object[] param);

	/// <summary>
	/// Values come in groups of four by line count: 0 to 3 for one line, 4 to 7 for two, and 8 to
	/// 11 for three. Within the two- and three-line groups, left and right alternate, upper first.
	/// </summary>
	public enum OSDDisplayPosition
	{
		_1Line_Upper = 0,
		_1Line_UpperEnd = 1,
		_1Line_Bottom = 2,
		_1Line_BottomEnd = 3,
		_2LinesL_Upper = 4,
		_2LinesR_Upper = 5,
		_2LinesL_Bottom = 6,
		_2LinesR_Bottom = 7,
		_3LinesL_Upper = 8,
		_3LinesR_Upper = 9,
		_3LinesL_Bottom = 10,
		_3LinesR_Bottom = 11,
	}

	/// <summary>
	/// Daily is 7, placed after the seven single-day values 0 to 6.
	/// </summary>
	public enum ProgramRecordDay
	{
		Sunday = 0,
		Monday = 1,
		Thursday = 2,
		Wednesday = 3,
		Tuesday = 4,
		Friday = 5,
		Saturday = 6,
		Daily = 7,
	}

	public enum QRCodeSize
	{
		S = 0,
		M = 1,
		L = 2,
	}

	/// <summary>
	/// NONE at 0 is the default for an unassigned value.
	/// </summary>
	public enum RecAudioInValue
	{
		NONE = 0,
		AUDIO1 = 1,
		AUDIO2 = 2,
		INCARMIC = 3,
	}

	public enum RecLEDPatern
	{
		On = 0,
		Int = 1,
		Off = 2,
		Slow = 3,
		IntSlow = 4,
	}

	/// <summary>
	/// Off shares 0 with NormalRec. The background modes come in two runs of three slot sets, and
	/// the second run, at 5 to 7, is the 1fps variant.
	/// </summary>
	public enum RecMode
	{
		NormalRec = 0,
		IntermittentRec = 1,
		BackgroundSlot4 = 2,
		BackgroundSlot34 = 3,
		BackgroundSlot234 = 4,
		Background1fpsSlot4 = 5,
		Background1fpsSlot34 = 6,
		Background1fpsSlot234 = 7,
		EventEvent = 8,
		/// <summary>バックグラウンド記録なし</summary>
		Off = NormalRec,
	}

	public enum RecMuteOperation
	{
		Enable = 0,
		Disable = 1,
	}

	/// <summary>
	/// Values 2 to 26 have no member names, so an int in that range cast to this enum prints as a
	/// number. RecButton at 27 is the first value past that range.
	/// </summary>
	public enum RecStartType
	{
		Trigger = 0,
		/// <summary>GPIシンボルA～Z(1～26)の先頭</summary>
		GPISymbol_1 = 1,
		RecButton = 27,
		Speed = 28,
		PowerOn = 29,
		/// <summary>シンボルのないトリガー</summary>
		OtherTrigger = Trigger,
	}

	/// <summary>
	/// Several names share values: D1_HI equals VGA_2Mbps at 4, and D1_10 equals VGA_1Mbps at 3.
	/// NTSC has no explicit value and follows CIF at 6, so it is 7.
	/// </summary>
	public enum RecordQualityValue
	{
		Unknown = 0,
		QVGA_512Kbps = 1,
		QVGA_1Mbps = 2,
		VGA_1Mbps = 3,
		VGA_2Mbps = 4,
		D1_HI = 4,
		D1_STD = 5,
		D1_10 = 3,
		CIF = 6,
		// used by the UI (012)
		NTSC,
	}

	public enum RecorderLogType
	{
		System = 0,
		User = 1,
		All = 2,
	}

	/// <summary>
	/// Type of the out value from GetRecorderStatus. Unknown is 0, the default.
	/// </summary>
	public enum RecorderStatus
	{
		Unknown = 0,
		Init = 1,
		Live = 2,
		Recording = 3,
		PostRecording = 4,
		Config = 5,
		Restore = 6,
		Upload = 7,
		OpenSlot = 8,
		Closing = 9,
	}

	/// <summary>
	/// UNKNOWN follows Record_5ch at 4 and is 5. The implicit run continues up to MainNoneSubQuad
	/// at 13.
	/// </summary>
	public enum RecordingModeType
	{
		Record_None = 0,
		Record_1ch = 1,
		Record_2ch = 2,
		Record_4ch = 3,
		Record_5ch = 4,
		// used by the UI (012)
		UNKNOWN,
		Immediate,
		RecieveRec,
		UD1,
		UD2,
		MainFull,
		MainFullSubFull,
		MainFullSubQuad,
		MainNoneSubQuad,
	}

	/// <summary>
	/// Numeric order does not follow pixel size. For example, Resolution_1920x1080 is 0 while
	/// Resolution_320x180 is 3, so compare members by name, not with less-than.
	/// </summary>
	public enum Resolution
	{
		Resolution_1920x1080 = 0,
		Resolution_1280x720 = 1,
		Resolution_640x360 = 2,
		Resolution_320x180 = 3,
		Resolution_320x240 = 4,
		Resolution_1600x1200 = 5,
		Resolution_1280x960 = 6,
		Resolution_640x480 = 7,
		Resolution_3840x1080 = 8,
		Resolution_2560x720 = 9,
		Nothing = 10,
		RGB_1920_X_720 = 11,
		RGB_1888_X_720 = 12,
		/// <summary>どの解像度より大きい(4K等も判定できるように)</summary>
		ResolutionMax = 13,
		// W:ワイド映像 N:通常映像
		ResolutionW1920x1080 = Resolution_1920x1080,
		/// <summary>
		/// The W and N aliases reuse the base values, and ResolutionNothing and Undefine both equal
		/// Nothing at 10.
		/// </summary>
		ResolutionW1280x720 = Resolution_1280x720,
		ResolutionW640_360 = Resolution_640x360,
		ResolutionW320x180 = Resolution_320x180,
		ResolutionN320x240 = Resolution_320x240,
		ResolutionN1600x1200 = Resolution_1600x1200,
		ResolutionN1280x960 = Resolution_1280x960,
		ResolutionN640x480 = Resolution_640x480,
		ResolutionNothing = Nothing,
		Undefine = Nothing,
	}
}
