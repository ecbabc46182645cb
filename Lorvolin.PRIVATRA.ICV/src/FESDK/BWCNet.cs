/*
 * Drives a networked recording device through a shared ActX interface that is looked up by a key.
 * It finds devices by broadcast search, authenticates and connects, checks liveness, lists and
 * downloads event files over HTTP, and reads and decodes configuration files. One instance is
 * created through StartupInstance and kept in the inherited static _bwcNet field. Several methods
 * create the ActX instance for actXKey on demand, then set device parameters before the command
 * that uses them, so parameter calls must come first. Files are written under _tempFolder, and
 * paths built from device-supplied names are checked with IsPathUnderFolder before writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Log;
using Lorvolin.PRIVATRA.ICV.APL.ACTX;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class BWCNet : RecorderNet
    {
        /// <summary>
        /// Resolved once per instance. GetConfig and DownloadTextFromURL write their intermediate
        /// files under it, and IsPathUnderFolder uses it as the containment root.
        /// </summary>
        readonly string _tempFolder = TempManager.GetTempPathNoThrowEx();
		/// <summary>
		/// Slot index that GetFileList passes to GetUrl, where it becomes the "/slotN/data" segment
		/// of the listing URL. DownloadBookMarkFile and FsOpen build "slot0" themselves instead of
		/// reading this field.
		/// </summary>
		readonly int _slot = 0;
        /// <summary>
        /// Creates the shared instance only on the first call. Later calls leave the existing
        /// instance as it is and ignore their arguments. The logger always comes from
        /// ICVApplication.AppLogger.
        /// </summary>
        public static void StartupInstance(ClientType paramClient, string paramActXKey)
        {
            if (_bwcNet == null) _bwcNet = new BWCNet(paramClient, paramActXKey, ICVApplication.AppLogger);
        }
        /// <summary>
        /// Starts true, is set to false by the constructor, and within this class changes only
        /// through SetIsDispose.
        /// </summary>
        public bool _isDispose = true;
        public void SetIsDispose(bool flg)
        {
            _isDispose = flg;
        }

        /// <summary>
        /// Private, so instances come only from StartupInstance. The receiver API for the parent
        /// process is resolved once, here.
        /// </summary>
        BWCNet(ClientType client, string actXKey, IICVApfwLogger debugLog)
        {
            this._isDispose = false;
            this.client = client;
            this.actXKey = actXKey;
            this.debugLog = debugLog;
            aplActXRcvr = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
        }

        public override bool IsAlive()
        {
            // Same check as IsAliveBWC, which creates the ActX instance when it is absent.
            return IsAliveBWC();
        }

        /// <summary>
        /// Only starts a broadcast search and returns nothing. GetSearchResult reads the results
        /// afterwards from the same ActX instance. The instance is created on demand, so a search
        /// can run before any Connect.
        /// </summary>
        public void SearchDevice(IoTAuthInfoCFG authInfo, string broadCastAddress, int piSearchTime, bool boNoLog)
        {
            if (ActXInterfaceManager.GetInstance(actXKey) == null)
            {
                ActXInterfaceManager.CreateInstance(actXKey, VpuType.InCarVideoXS, ScreenType.FE);
            }
            var inCarVideoX = ActXInterfaceManager.GetInstance(actXKey);

            // All search parameters go in one batch, so broadcast mode, address, port, duration
            // and credentials are in place before VpuEvControl_EVSearchDevice runs. The port value
            // matches the scan and open ports that Connect sets.
            var parameters = new List<SetParamData>()
                               {
                                   new SetParamData("PIScanBroadcast", "on"),
                                   new SetParamData("PISearchAddr", broadCastAddress),
                                   new SetParamData("PISearchPort", "50850"),
                                   new SetParamData("PISearchTime", piSearchTime.ToString()),
                                   new SetParamData("EVVersion", "Lorvolin.FE.5.30.000.0"),
                                   new SetParamData("SystemName", "Lorvolin.FE.5.30.000.0"),
                                   new SetParamData("SystemType", "1"),
                                   new SetParamData("EVAuthID", authInfo.GetAES_ID()),
                                   new SetParamData("EVAuthPW", authInfo.GetAES_PW()) };
            inCarVideoX.VpuEvControl_SetParams(parameters, true, boNoLog);
            inCarVideoX.VpuEvControl_EVSearchDevice(boNoLog);
        }

        /// <summary>
        /// Reads the number of found devices from the last search and keeps each entry whose result
        /// code is 300. Entries with any other code are dropped, so the list can be shorter than
        /// the count. Example: a count of 3 with codes 300, 500, 300 gives two entries.
        /// </summary>
        public BWCScanInfo GetSearchResult(bool boNoLog)
        {
            BWCScanInfo result = new BWCScanInfo();

            if (ActXInterfaceManager.GetInstance(actXKey) == null)
            {
                ActXInterfaceManager.CreateInstance(actXKey, VpuType.InCarVideoXS, ScreenType.FE);
            }
            var inCarVideoX = ActXInterfaceManager.GetInstance(actXKey);

            int enumerateIndex = inCarVideoX.VpuEvControl_GetEVSearchNum(boNoLog);
            for (int i = 0; i < enumerateIndex; i++)
            {
                string ipAddress = "";
                string macAddress = "";
                string deviceInfo = "";
                long resultSearchDeviceInfo = inCarVideoX.VpuEvControl_GetEVSearchResult(i, boNoLog, out ipAddress, out macAddress, out deviceInfo);
                // Escape characters are removed before the code check, so this also runs for
                // entries that are later discarded.
                deviceInfo = ICVUtil.RejectEscapeChar(deviceInfo);

                if (resultSearchDeviceInfo == 300)  // IsSuccess ok
                {
                    result.Add(ipAddress, macAddress, deviceInfo);
                }
            }
            return result;
        }

        /// <summary>
        /// 認証登録
        /// </summary>
        public void RegisterAuth(IoTAuthInfoCFG authInfo)
        {
            if (ActXInterfaceManager.GetInstance(actXKey) == null)
            {
                ActXInterfaceManager.CreateInstance(actXKey, VpuType.InCarVideoXS, ScreenType.FE);
            }
            var inCarVideoX = ActXInterfaceManager.GetInstance(actXKey);

            inCarVideoX.VpuEvControl_SetParam("EVAuthID", authInfo.GetAES_ID());
            inCarVideoX.VpuEvControl_SetParam("EVAuthPW", authInfo.GetAES_PW());

            // Registration uses the credentials set just above. Any return other than -1 is
            // followed by a server disconnect, so a registration does not leave the session open.
            long ret = inCarVideoX.VpuEvControl_EVRegisterAuth();
            if (ret != -1)
            {
                inCarVideoX.VpuEvControl_EVDisconnectServer();
            }
        }

        /// <summary>
        /// 接続する
        /// </summary>
        public VPUNetConnectRetCD Connect(string ipAddress, IoTAuthInfoCFG authInfo)
        {
            if (ActXInterfaceManager.GetInstance(actXKey) == null)
            {
                ActXInterfaceManager.CreateInstance(actXKey, VpuType.InCarVideoXS, ScreenType.FE);
            }
            var inCarVideoX = ActXInterfaceManager.GetInstance(actXKey);
            // Parameters are set one by one on the shared instance before BwcConnect. Scan
            // broadcast is off and the scan address is the given IP, so scan authentication
            // targets that one device rather than the broadcast used by SearchDevice.
            inCarVideoX.VpuEvControl_SetParam("ConnTimeout", "3000");
            inCarVideoX.VpuEvControl_SetParam("ConnRetry", "1");
            const int RECEIVE_TIMEOUT = 30000;
            inCarVideoX.VpuEvControl_SetParam("RecvTimeout", RECEIVE_TIMEOUT.ToString());
            inCarVideoX.VpuEvControl_SetParam("PIAliveInterval", "30000");
            inCarVideoX.VpuEvControl_SetParam("PIScanBroadcast", "off");
            inCarVideoX.VpuEvControl_SetParam("PIScanAddr", ipAddress);
            inCarVideoX.VpuEvControl_SetParam("PIScanPort", "50850");
            inCarVideoX.VpuEvControl_SetParam("PIOpenPort", "50850");
            inCarVideoX.VpuEvControl_SetParam("EVVersion", "Lorvolin.FE.5.30.000.0");
            inCarVideoX.VpuEvControl_SetParam("SystemName", "Lorvolin.FE.5.30.000.0");
            inCarVideoX.VpuEvControl_SetParam("SystemType", "1");
            inCarVideoX.VpuEvControl_SetParam("EVAuthID", authInfo.GetAES_ID());
            inCarVideoX.VpuEvControl_SetParam("EVAuthPW", authInfo.GetAES_PW());

            var result = default(VPUNetConnectRetCD);

            // 前回SDKから以下の改定
            // 1. 認証失敗時はスキャン認証失敗でEVSearchDevice/EVConnectServerを呼ばないように修正
            // 2. EVConnectServerAuthは検索した個体に対する処理であるため補足コメント
            // ※以下の処理で使用するEVConnectServerAuthは個体指定ではないため、ウィザードなどでユーザ操作がないバックグラウンドで
            //   呼び出した場合には意図しない内部ロックが発生する可能性があるため、
            //   FE SDKとしてはスキャン認証以外の手段でしか呼ばないようにする。
            result = this.BwcConnect(inCarVideoX, authInfo);

            // BwcConnect returns CCodeNone when no challenge code arrives or no response code can
            // be generated. Connect reports that as ConnectFail, so callers never receive
            // CCodeNone from here.
            if (result == VPUNetConnectRetCD.CCodeNone)
            {
                return VPUNetConnectRetCD.ConnectFail;
            }
            return result;
        }
        /// <summary>
        /// Runs scan authentication and branches on its code. 0 is a timeout; 405, 460 and 461 map
        /// to their own errors; 301 falls through to challenge-response. Any other positive code
        /// goes straight to a plain server connect, and negative codes become OtherError.
        /// </summary>
        private VPUNetConnectRetCD BwcConnect(ActXInterface inCarVideoX, IoTAuthInfoCFG authInfo)
        {
            // EV規格認証スキャンLANモードを行う
            var resultScanAuth = inCarVideoX.VpuEvControl_EVScanAuth();
            switch (resultScanAuth)
            {
                case 0: return VPUNetConnectRetCD.TimeOut;
                case 301: break;// チャレンジレスポンス認証で続行
                case 405: return VPUNetConnectRetCD.AuthError;
                case 460: return VPUNetConnectRetCD.LockConflict;
                case 461: return VPUNetConnectRetCD.ConnectFail;
                default:
                    if (resultScanAuth <= 0) return VPUNetConnectRetCD.OtherError;

                    // PIオープン/EV接続
                    inCarVideoX.VpuEvControl_SetParam("EVVersion", "Lorvolin.FE.5.28.000.0");
                    var resultConnect = inCarVideoX.VpuEvControl_EVConnectServer();
                    // Plain connect result: 300 means success and logs the PI open address, 0 is a
                    // timeout, 400 is an auth error, and anything else is OtherError.
                    switch (resultConnect)
                    {
                        case 0: return VPUNetConnectRetCD.TimeOut;
                        case 300:// 正常終了
                            string eventpass = inCarVideoX.VpuEvControl_GetPIOpenAddr();
                            ICVApplication.AppLogger.Debug(string.Format("PIOpen Address : {0}", eventpass));
                            return VPUNetConnectRetCD.Success;
                        case 400: return VPUNetConnectRetCD.AuthError;
                        default: return VPUNetConnectRetCD.OtherError;
                    }
            }

            // チャレンジコードから認証コードを生成して接続する
            var challengeCode = inCarVideoX.VpuEvControl_EVGetChallengeCode();
            if (string.IsNullOrEmpty(challengeCode)) return VPUNetConnectRetCD.CCodeNone;

            string responseCode;
            // Only the first space-separated token of the challenge is used; for example "ABC123
            // XYZ" gives "ABC123". It is combined with GetAuthPW, not the AES credentials set
            // earlier, and a failed generation yields CCodeNone.
            var auth = ChallengeResponseVPU.CreateResponseCode(challengeCode.Split(' ')[0], authInfo.GetAuthPW(), out responseCode);
            if (!auth) return VPUNetConnectRetCD.CCodeNone;// 認証コード生成失敗

            var resultConnectAuth = inCarVideoX.VpuEvControl_EVConnectServerAuth(responseCode);
            // 300 means success and logs the PI open address. 0 is a timeout, 461 is ConnectFail,
            // and anything else is OtherError.
            switch (resultConnectAuth)
            {
                case 0: return VPUNetConnectRetCD.TimeOut;
                case 300:// 正常終了
                    string eventpass = inCarVideoX.VpuEvControl_GetPIOpenAddr();
                    ICVApplication.AppLogger.Debug("PIOpen Address : {0}", eventpass);
                    return VPUNetConnectRetCD.Success;
                case 461: return VPUNetConnectRetCD.ConnectFail;
                default: return VPUNetConnectRetCD.OtherError;
            }
        }

        /// <summary>
        /// 切断する
        /// </summary>
        public override bool Disconnect()
        {
            // Uses the existing ActX instance without creating one. With no instance there is no
            // session to close, so it returns true.
            var act = ActXInterfaceManager.GetInstance(actXKey);
            if (act == null) return true;
            return act.VpuEvControl_EVDisconnectServer();
        }

        /// <summary>
        /// PIアライブスレッドが落ちていないかをチェック
        /// </summary>
        /// <returns>PIアライブスレッドが落ちていないか</returns>
        public bool IsAliveBWC()
        {
            // Unlike Disconnect, creates the ActX instance when it is absent, so the liveness
            // check can run before any connect.
            if (ActXInterfaceManager.GetInstance(actXKey) == null)
            {
                ActXInterfaceManager.CreateInstance(actXKey, VpuType.InCarVideoXS, ScreenType.FE);
            }
            var inCarVideoX = ActXInterfaceManager.GetInstance(actXKey);
            return inCarVideoX.VpuEvControl_EVIsAliveBWC();
        }

        /// <summary>
        /// 装置に保存されているファイル一覧を取得
        /// </summary>
        /// <returns></returns>
        public string[] GetFileList(string ipAddress)
        {
            var result = ResultCode.Success;

            BWCNetEventList eventList = null;
            // If the listing fails, an empty array is returned and nothing is downloaded.
            result = this.GetUrl(ipAddress, this._slot, out eventList);
            if (result != ResultCode.Success)
            {
                return new string[0];
            }

            List<string> files = new List<string>();
            // Each entry is {event name, full URL}. Bookmark files are downloaded with a BOM and
            // meta files without one. Stream files (mp4 or jpg) are not downloaded; their device
            // URL is returned as is, so the result mixes local temp paths and remote URLs. Failed
            // downloads and unrecognised files are left out.
            foreach (var urls in eventList.UrlList)
            {
                if (this.IsBookMarkFile(urls[1]))
                {
                    //ブックマーク
                    string outfile = "";
                    result = this.DownloadTextFromURL(urls[0], urls[1], this._tempFolder, true, out outfile);

                    if (result == ResultCode.Success)
                    {
                        files.Add(outfile);
                    }
                }
                else if (this.IsMetaFile(urls[1]))
                {
                    string outfile = "";
                    result = this.DownloadTextFromURL(urls[0], urls[1], this._tempFolder, false, out outfile);

                    if (result == ResultCode.Success)
                    {
                        files.Add(outfile);
                    }
                }
                else if (this.IsStreamFile(urls[1]))
                {
                    files.Add(urls[1]);
                }
                else
                {
                    // 対応しないファイル nop
                }
            }

            return files.ToArray();
        }

        /// <summary>
        /// ブックマークファイルをダウンロード
        /// </summary>
        /// <returns></returns>
        public bool DownloadBookMarkFile(string ipAddress, string eventName, string filename)
        {
            string url = string.Format("http://{0}/{1}/data/{2}/{3}",
                 ipAddress,
                 ("slot" + 0.ToString()),
                 eventName, Path.GetFileName(filename));

            string outfile = "";
            var result = this.DownloadTextFromURL(eventName, url, this._tempFolder, true, out outfile);

            if (result != ResultCode.Success)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the device file through the ActX file API and returns the handle unchanged. Unlike
        /// DownloadBookMarkFile, filename is used as given. The ActX instance must already exist,
        /// and closing the handle is left to the caller.
        /// </summary>
        public int FsOpen(string ipAddress, string eventName, string filename, int openflag, string charset)
        {
            string url = string.Format("http://{0}/{1}/data/{2}/{3}",
                ipAddress,
                ("slot" + 0.ToString()),
                eventName, filename);

            var twoWayControl = ActXInterfaceManager.GetInstance(actXKey);
            var ret = twoWayControl.FsOpen(url, openflag, charset);

            return ret;
        }


        public BWCStreamSetting GetStreamSetting(string ipAddress)
        {
            var stremSetting = new BWCStreamSetting();

            // These defaults stay when config3 cannot be read or has no streaming entries. Only
            // the first entry is used: Bps is taken as is, while AudioBps replaces the default
            // only when positive. Example: bps 2048 with audiobps 0 gives 2048 and 128.
            stremSetting.Bps = 4096;
            stremSetting.AudioBps = 128;

            var configData = GetConfig(ipAddress, "config2_", "config3.xml") as StreamSettingsConfig;
            if (configData != null &&
                configData.StreamSettings != null &&
                configData.StreamSettings.Streaming != null &&
                configData.StreamSettings.Streaming.Length != 0)
            {
                stremSetting.Bps = configData.StreamSettings.Streaming[0].bps;
                if (configData.StreamSettings.Streaming[0].audiobps > 0)
                {
                    stremSetting.AudioBps = configData.StreamSettings.Streaming[0].audiobps;
                }
            }

            return stremSetting;
        }

        public BWCTimeSetting GetTimeSetting(string ipAddress)
        {
            var timeSetting = new BWCTimeSetting();

            // These defaults stay when config5 cannot be read or has no TimeZone. When TimeZone
            // exists, all three fields are copied from it, null values included.
            timeSetting.TimeZoneShortName = "Eastern DST";
            timeSetting.TimeZoneLongName = "Eastern Daylight Saving Time";
            timeSetting.TimeZoneRule = "STD+05:00:00DST+04:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00";

            var configData = GetConfig(ipAddress, "config2_", "config5.xml") as TimeSettingsConfig;
            if (configData != null &&
                configData.TimeSettings != null &&
                configData.TimeSettings.TimeZone != null)
            {
                timeSetting.TimeZoneShortName = configData.TimeSettings.TimeZone.ShortName;
                timeSetting.TimeZoneLongName = configData.TimeSettings.TimeZone.LongName;
                timeSetting.TimeZoneRule = configData.TimeSettings.TimeZone.Rule;
            }

            return timeSetting;
        }

        /// <summary>
        /// config4を使用して分類タグリストを取得
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <returns>ID1 ～ID10の順にソートされたリスト</returns>
        public ClassifyTagList GetClassifyTagList(string ipAddress)
        {
            var resultList = new ClassifyTagList();
            var configData = GetConfig(ipAddress, "config2_", "config4.xml") as RecordingSettingsConfig;

            if (configData != null &&
                configData.RecordingSettings != null &&
                configData.RecordingSettings.Classify != null)
            {
                // Keeps only ids 1 to 10, and the first non-empty value for an id wins. Values
                // come out sorted by id with no gaps, so a position in the list does not equal its
                // id. Example: (3,"a"), (1,""), (1,"b"), (3,"c"), (11,"d") gives {1:"b", 3:"a"}
                // and the list ["b","a"], because the empty value does not reserve id 1.
                Dictionary<int, string> dic = new Dictionary<int, string>();
                foreach (var classifyValue in configData.RecordingSettings.Classify.ClassifyValues)
                {
                    // IDが範囲内かつ IDが重複してないか
                    if (classifyValue.id <= 0 || classifyValue.id > 10 || dic.ContainsKey(classifyValue.id)) continue; // スキップ

                    string val = classifyValue.value ?? "";

                    if (!string.IsNullOrEmpty(val))
                    {
                        dic.Add(classifyValue.id, val);
                    }
                }

                resultList.AddRange(dic.OrderBy(l => l.Key).Select(x => x.Value));
            }

            return resultList;
        }

		public BWCmk4ConfigData GetConfigData(string ipAddress)
		{
            // Reads raw config files from the export listing on port 81, with up to three
            // attempts. The same configData is passed by ref each time, and ReadConfigData skips
            // parts whose read-OK flag is already set, so a retry fetches only what is still
            // unread. Returns null if IsReadSuccess is still false after the attempts.
            var configData = new BWCmk4ConfigData();
            var inCarVideoX = ActXInterfaceManager.GetInstance(actXKey);

            string aConfigPathBase = string.Format("http://{0}:81/export/", ipAddress);
            bool readResult = false;

            for(int tryCount=0; tryCount<3; ++tryCount)
            {
                readResult = ReadConfigData(inCarVideoX, aConfigPathBase, ref configData);

                if (readResult) { break; }

                ICVApplication.AppLogger.Debug("###[BWCNet] ReadConfigData ReTring...({0})", tryCount + 1);
            }


            if (!readResult) ICVApplication.AppLogger.Debug("###[BWCNet] ReadConfigData ReTry Over");
            if (!configData.IsReadSuccess) return null;

			return configData;
		}

        //  現状はバイナリを取得するだけです。内容の解釈はしません。(3.測定プロデューサー側で実施するため)
        private bool ReadConfigData(ActXInterface inCarVideoX, string aConfigPathBase, ref BWCmk4ConfigData resInfo)
        {
            // The export URL returns newline-separated file names. A null listing fails this
            // attempt.
            string files = inCarVideoX.FsGetURL(aConfigPathBase, "UTF-8");
            if (files == null)
            {
                ICVApplication.AppLogger.Debug("ReadConfigData - FsGetURL return null. url={0}", aConfigPathBase);
                return false;
            }

            string[] fileList = files.Split('\n');
            foreach (var file in fileList)
            {
                if (string.IsNullOrEmpty(file)) continue;
                // Only .xml entries are used, each matched by prefix to one of four parts.
                // "config0a_" files never reach the first branch because they do not start with
                // "config0_". Other prefixes, and parts already marked as read, are skipped.
                if (Path.GetExtension(file) != ".xml") continue;

                string url = aConfigPathBase + file;

                //  先頭がconfig0_に一致し、まだ読み込んでいない場合は読む
                if (resInfo.IsReadOKConfig0 == false && file.StartsWith("config0_"))
                {
                    resInfo.Config0 = ReadConfigDataOne(inCarVideoX, url);
                }
                else if (resInfo.IsReadOKConfig0a == false && file.StartsWith("config0a_"))
                {
                    resInfo.Config0a = ReadConfigDataOne(inCarVideoX, url);
                }
                else if (resInfo.IsReadOKConfig1 == false && file.StartsWith("config1_"))
                {
                    resInfo.Config1 = ReadConfigDataOne(inCarVideoX, url);
                }
                else if (resInfo.IsReadOKConfig2 == false && file.StartsWith("config2_"))
                {
                    resInfo.Config2 = ReadConfigDataOne(inCarVideoX, url);
                }
                else
                { 
                    /* no-op */
                }
            }

            // The result is decided by IsReadSuccess on the data object, not by this loop.
            return resInfo.IsReadSuccess;
        }

        /// <summary>
        /// Returns the whole file as bytes, or null. A size of -1, an open handle of -1, a failed
        /// seek or any exception all give null. The size is cast to int for a single FsRead. The
        /// handle is closed in finally whenever it was opened, and close errors are swallowed so
        /// they cannot replace the result.
        /// </summary>
        private byte[] ReadConfigDataOne(ActXInterface inCarVideoX, string aUrl)
        {
            int handle = -1;

            try
            {
                double size = inCarVideoX.FsGetSizeD(aUrl);
                if (size == -1) return null;

                handle = inCarVideoX.FsOpen(aUrl, 5, "UTF-8");
                if (handle == -1) return null;

                bool isSeekOk = inCarVideoX.FsSeekD(handle, 0, 0);
                if (!isSeekOk) return null;

                var data = inCarVideoX.FsRead(handle, (int)size) as byte[];

                return data;
            }
            catch(Exception ex)
            {
                ICVApplication.AppLogger.Error(ex, "ReadConfigOne failer. url={0} ex={1}", aUrl, ex.Message);
                return null;
            }
            finally
            {
                if(handle != -1)
                {
                    try { inCarVideoX.FsClose(handle); }
                    catch {/* nop */ }
                }
            }
        }

        /// <summary>
        /// 装置に保存されているconfigファイルを読み出す
		/// config2_mk4xx/3.xmlの場合は下記のように指定する。
		///     filePrefix : config2_
		///     targetType : config3.xml
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="filePrefix">ファイル名のプレフィックス文字列</param>
        /// <param name="targetType">ファイル名のサフィックス文字列</param>
        /// <returns></returns>
        public object GetConfig(string ipAddress, string filePrefix, string targetType)
        {
			object ret = null;
			var act = ActXInterfaceManager.GetInstance(actXKey);
			string path = string.Format("http://{0}", ipAddress);
			string aConfigPathBase = path + ":81/export/";
			string NetFiels = null;
			NetFiels = act.FsGetURL(aConfigPathBase, "UTF-8");
			if (NetFiels == null) { return null; }
			string[] FilesList = NetFiels.Split('\n');


			foreach (var file in FilesList)
			{
				// A file qualifies when it is a non-empty .xml name whose lower-cased form
				// contains filePrefix, so filePrefix must be lower case to match anything. Every
				// qualifying file is processed in turn, and ret keeps the result of the last one
				// loaded.
				if ((!string.IsNullOrEmpty(file) && Path.GetExtension(file) == ".xml") && file.ToLower().Contains(filePrefix))
				{
					double filesize = act.FsGetSizeD(aConfigPathBase + file);
					// A size of -1 or an open handle of -1 skips this file. The handle is closed
					// in finally even when the read throws.
					if (filesize == -1) { continue; }
					var cfgdata = new byte[0];
					int pi = -1;
					try
					{
						pi = act.FsOpen(aConfigPathBase + file, 5, "UTF-8");
						if (pi == -1) { continue; }
						act.FsSeekD(pi, 0, 0);
						cfgdata = act.FsRead(pi, (int)filesize) as byte[];
					}
					finally
					{
						if (pi != -1) { act.FsClose(pi); }
					}
					/**************************************************************/
					//configファイル(.xml)をテンポラリファイル名の変更
					/**************************************************/
					string tempOrgFile = Path.Combine(_tempFolder, file);
					// Skips names that resolve outside the temp folder, such as "../x.xml".
					if (!IsPathUnderFolder(_tempFolder, tempOrgFile)) { continue; }
					try
					{
						if (!Directory.Exists(Path.GetDirectoryName(tempOrgFile)))
						{
							Directory.CreateDirectory(Path.GetDirectoryName(tempOrgFile));
						}
						// A write failure returns null for the whole call, discarding any config
						// loaded from earlier files.
						File.WriteAllBytes(tempOrgFile, cfgdata);
					}
					catch (Exception)
					{
						return null;
					}

					string aFilePath = ipAddress.Replace(".", "_");
					// The name is built from filePrefix and the IP with dots replaced. Example:
					// "config2_" with a.b.c.d gives "config2__a_b_c_d_decoded.xml".
					string tempOutFile = Path.Combine(_tempFolder, filePrefix + "_" + aFilePath + "_decoded.xml");
					try
					{
						/**************************************************************/
						//configファイル(.xml)をIpAddress名に変更
						/**************************************************/
						try
						{
							var imgPath = new DirectoryInfo(_tempFolder);
							if (!imgPath.Exists) { imgPath.Create(); }

							// Decrypts the raw file into tempOutFile, then the serializer parses
							// it as targetType. A failure in either step returns null.
							AesEncryption2.DecodeAesFileBWCMk4(tempOrgFile, tempOutFile);

							var serializer = new WAPConfigSerializer(_tempFolder, null);
							ret = serializer.Load(targetType, tempOutFile);
						}
						catch (Exception)
						{
							return null;
						}
					}
					finally
					{
						/**************************************************************/
						//configファイル(.xml) 存在する場合は削除
						/**************************************************/
						if (File.Exists(tempOrgFile))
						{
							File.Delete(tempOrgFile);
						}
						/**************************************************************/
						//IpAddress名でconfigファイルを作成された場合は削除
						/**************************************************************/
						if (File.Exists(tempOutFile))
						{
							File.Delete(tempOutFile);
						}
					}
				}
			}

			return ret;
		}

        /// <summary>
        /// 装置に保存されているイベントファイルの一覧を取得する
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="slot"></param>
        /// <param name="fileList">ファイル一覧</param>
        /// <returns>コード</returns>
        private ResultCode GetUrl(string ipAddress, int slot, out BWCNetEventList fileList)
        {
            var result = ResultCode.Success;

            fileList = new BWCNetEventList();

            var inCarVideoX = ActXInterfaceManager.GetInstance(actXKey);

            string path = "http://" + ipAddress + "/slot" + slot.ToString() + "/data";
            string aFileListPathBase = path + ":WT:filelist";

            // Timeout and retry are changed only around the listing call. Afterwards they are set
            // to 15 and 2, whatever they were before.
            inCarVideoX.SetParam("Timeout", "100");                 // HTTPタイムアウトを100秒に設定
            inCarVideoX.SetParam("RetryCount", "0");                // リトライは行わない
            string files = inCarVideoX.FsGetURL(aFileListPathBase, "UTF-8");
            inCarVideoX.SetParam("Timeout", "15");                  // HTTPタイムアウトを元に戻す
            inCarVideoX.SetParam("RetryCount", "2");                // リトライは行う

            if (files == null)
            {
                return ResultCode.VPUFailToFSNotAccess;
            }
            string[] allfiles = files.Split('\n').Where(dir => !string.IsNullOrEmpty(dir)).ToArray();
            fileList = new BWCNetEventList();
            foreach (var dir in allfiles)
            {
                var splDir = dir.Split('/');
                if (splDir.Length != 3) continue; // 期待していない形式
                string eventName = splDir[1];
                fileList.UrlList.Add(new string[] { eventName, path + dir });
            }

            return result;
        }

        /// <summary>
        /// 装置に保存されているファイルの内容をテンポラリフォルダに保存する
        /// </summary>
        /// <param name="eventName">フォルダ名</param>
        /// <param name="url">装置に保存されているファイルのパス</param>
        /// <param name="destDir">保存先フォルダ</param>
        /// <param name="bomRequired">BOMを付与するかどうか</param>
        /// <param name="filePath">保存したファイルパス</param>
        /// <returns>成功したかどうか</returns>
        private ResultCode DownloadTextFromURL(string eventName, string url, string destDir, bool bomRequired, out string filePath)
        {
            filePath = "";
            // コピー先のフォルダ作成
            string destEventPath = Path.Combine(destDir, eventName);
            string destPath = Path.Combine(destEventPath, Path.GetFileName(url));
            if (!IsPathUnderFolder(destDir, destPath))
            {
                return ResultCode.VPUFailToTempFolderFileOutput;
            }

            // ファイルを読み込む
            var inCarVideoX = ActXInterfaceManager.GetInstance(actXKey);
            string contentJson = inCarVideoX.FsGetURL(url, "UTF-8");
            // Null or empty content counts as an access failure, so empty remote files are never
            // saved.
            if (string.IsNullOrEmpty(contentJson))
            {
                return ResultCode.VPUFailToFSNotAccess;
            }

            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                try
                {
                    // テンポラリフォルダに対してフォルダの存在チェック
                    if (!Directory.Exists(Path.GetDirectoryName(destPath))) { Directory.CreateDirectory(Path.GetDirectoryName(destPath)); }
                    if (!Directory.Exists(Path.GetDirectoryName(destEventPath))) { Directory.CreateDirectory(Path.GetDirectoryName(destEventPath)); }
                }
                catch (UnauthorizedAccessException)
                {
                    return ResultCode.VPUFailToTempFolderAccessError;
                }

                try
                {
                    // ファイルをテンポラリフォルダに書き込む
                    stream = File.Open(destPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    writer = new StreamWriter(stream, new UTF8Encoding(bomRequired));
                    writer.Write(contentJson);
                }
                catch (Exception)
                {
                    return ResultCode.VPUFailToTempFolderFileOutput;
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Dispose();
                        writer = null;
                    }

                    if (stream != null)
                    {
                        stream.Dispose();
                        stream = null;
                    }
                }
            }
            catch (Exception)
            {
                return ResultCode.VPUFailToFSNotAccess;
            }

            // ファイルパスを返す
            filePath = destPath;
            return ResultCode.Success;
        }

        /// <summary>
        /// Metaファイルかどうか
        /// </summary>
        private bool IsMetaFile(string filename)
        {
            // Only the part after the last underscore is tested, and the match is case-insensitive
            // and not anchored at the start. Example: "ev_20_001m.xml" tests "001m.xml" and
            // matches, and "001M.XML" matches too. The bookmark and stream checks below use the
            // same shape with b.xml, w.mp4 and p.jpg.
            return isMatch(Path.GetFileName(filename).Split('_').Last(), @"(\d{3})([m]\.xml)$");
        }

        /// <summary>
        /// ブックマークか
        /// </summary>
        private bool IsBookMarkFile(string filename)
        {
            return isMatch(Path.GetFileName(filename).Split('_').Last(), @"(\d{3})([b]\.xml)$");
        }

        /// <summary>
        /// 対応するストリームファイルであるか
        /// </summary>
        private bool IsStreamFile(string filename)
        {
            if (isMatch(Path.GetFileName(filename).Split('_').Last(), @"(\d{3})([w]\.mp4)$") ||
                isMatch(Path.GetFileName(filename).Split('_').Last(), @"(\d{3})([p]\.jpg)$")) return true;
            else return false;
        }

        /// <summary>
        /// Resolves both paths to full form and requires the target to start with the root plus a
        /// trailing separator, ignoring case. Example: "C:\tmp" becomes "C:\tmp\", so "C:\tmp\..\x"
        /// resolves to "C:\x" and fails, and the separator keeps "C:\tmpx" out. An empty baseDir
        /// means the current directory, and any exception returns false.
        /// </summary>
        private static bool IsPathUnderFolder(string baseDir, string path)
        {
            try
            {
                string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) root += Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool isMatch(string fileName, string pattern)
        {
            // An empty name or pattern returns false. A new Regex is built on every call.
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(pattern)) return false;

            return (new Regex(pattern, RegexOptions.IgnoreCase)).IsMatch(fileName);
        }

        /// <summary>
        /// Sets RecvTimeout to aTOmsBEF before the alive message and to aTOmsAFT after it; either
        /// step is skipped when its value is negative. The message goes through the shared
        /// RecorderNet._bwcNet instance. Only a reply whose first element is "200" returns true;
        /// null or empty replies return false.
        /// </summary>
        public bool BWCNet_PIAlive(int aTOmsBEF, int aTOmsAFT, bool noLog)
        {
            var inCarVideoX = ActXInterfaceManager.GetInstance(actXKey);
            var actTO27 = new List<SetParamData>() { new SetParamData("RecvTimeout", aTOmsBEF.ToString()) };     // PIアライブ正常電文のタイムアウト
            var actTO340 = new List<SetParamData>() { new SetParamData("RecvTimeout", aTOmsAFT.ToString()) };     // PIアライブ正常電文のタイムアウト
            if (aTOmsBEF >= 0) inCarVideoX.VpuEvControl_SetParams(actTO27, true, noLog);
            var result = RecorderNet._bwcNet.SendPIAlive(noLog);

            if (aTOmsAFT >= 0) inCarVideoX.VpuEvControl_SetParams(actTO340, true, noLog);

            if (result == null || result.Length == 0) return false;

            switch (result[0])
            {
                case "200": return true;
                default: return false;
            }
        }
    }
}
