/*
 * Implements the configuration interface for one recorder model. Typed settings objects become
 * comma-separated tag commands sent through the VPU control's request channel, and the
 * comma-separated replies are parsed back into objects. Setters check for admin mode, build text
 * such as "TAG,value,value" and send it with CASetData; getters call CAGetData, require one reply
 * line and split it on commas. Officer, classify and field lists are read from and written to
 * local text files in a shared settings folder, and the firmware update runs through the notify
 * channel and a host callback. Many interface members answer NotSupportMethod without contacting
 * the unit, and classifyMaxCount must be set before a frontend client reads or writes classify
 * lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using SPK=Lorvolin.PRIVATRA.ICV.SDK;

using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Holds the device link handed in at construction; most members are virtual, so a
    /// model-specific subclass can replace single commands. No device setting values are kept, and
    /// apart from classifyMaxCount all state is fixed in the constructor.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class Config_V12 :IConfig
    {
 
        protected string actXKey;
        /// <summary>
        /// Gateway to the unit. RequestCommand carries the tag set and get commands, NotifyCommand
        /// the system-info and firmware steps, and GetMode reports whether admin mode is active.
        /// </summary>
        protected IVpuControl vpuControl;
        protected Lorvolin.PRIVATRA.ICV.SDK.IICVActiveXAPI inCarVideoX;
        protected Lorvolin.PRIVATRA.ICV.FESDK.ICVLoggingForFE log;
        /// <summary>
        /// Upper bound on classify entries written or read when the client type is Frontend. It
        /// starts at 0, so until SetClassifyMaxCount is called such a client writes an empty
        /// classify file and reads no tags.
        /// </summary>
        protected int classifyMaxCount;

        /// <summary>
        /// Sets the cap used by RegisterClassifyLtoF and by the file-reading GetClassifyTagList. A
        /// negative value acts like 0 for a Frontend client, because both loops compare the current
        /// index or count with it using &gt;=.
        /// </summary>
        public void SetClassifyMaxCount( int maxCount )
        {
            classifyMaxCount = maxCount;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="vpu"></param>
        /// <param name="activeX"></param>
        /// <param name="actXKey"></param>
        public Config_V12(IVpuControl vpu, Lorvolin.PRIVATRA.ICV.SDK.IICVActiveXAPI activeX, string actXKey)
        {
            // 保存されたオブジェクトを作る
            this.actXKey = actXKey;
            // The control object is kept by reference, so admin mode, client type and unit version
            // are read from it on every call rather than captured here.
            this.vpuControl = vpu;
            this.inCarVideoX = activeX;
            this.log = FESDK.GetLogging();
        }

        /// <summary>
        ///　ロガー用一時フォルダ取得
        /// </summary>
        /// <returns></returns>
        protected string GetTempFolder()
        {
            // Builds a unique subfolder under the SDK temp path's Config folder. Any exception
            // from TempManager gives null instead of propagating, so callers must check for null
            // before combining paths.
            string tempFolder = null;

            try
            {
                tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "Config"));
            }
            catch
            {
                return null;
            }

            return tempFolder;
        }

        /// <summary>
        /// TagIDを指定し、systemconfig.xmlを設定してください。
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public virtual ResultCode SetConfigData(string tag)
        {
            // Passes the caller's text to CASetData unchanged and makes no admin-mode check. The
            // text must already be a full "TAG,value,..." command like those the SetConfig
            // overloads build.
            return this.vpuControl.RequestCommand.CASetData( tag );
        }

        /// <summary>
        /// TagIDを指定し、systemconfig.xmlを取得してください。
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public virtual ResultCode GetConfigData(string tag, out string[] response)
        {
            // Returns the raw reply lines of CAGetData without the one-line and field-count checks
            // that GetConfig applies.
            return this.vpuControl.RequestCommand.CAGetData( tag , out response);
        }

        #region SetConfig
        /// <summary>
        /// 管理者情報を設定します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetAdminInfo(AdminInfo info)
        {
            // Admin information cannot be set on this model. RemoteUpdateSetting treats this
            // NotSupportMethod as a failure, so an AdminInfo element ends its run.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されている管理者情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetAdminInfo(out AdminInfo info)
        {
            // info is set to null before NotSupportMethod is returned, so callers always get a
            // defined out value.
            info = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        ///　システムの日時、タイムゾーンを設定します。
        ///　管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetTimeInfo(TimeInfo info)
        {
            // Null is rejected before the mode check, so a null argument reports InvalidArgument
            // even outside admin mode.
            if (info == null) return ResultCode.InvalidArgument;

            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            // SetConfigを実行します。
            ResultCode result = this.SetConfig<TimeZoneValue>("TZone", info.TimeZone);

            //キャッシュを書きかえます。
            if (result == ResultCode.Success) this.vpuControl.SetTimeInfo(info);

            // Only TimeZone reaches the unit, as "TZone,<zone>". The cached TimeInfo in vpuControl
            // is replaced with the whole object only after the unit accepts the command, so a
            // failed send leaves the cache as it was.
            return result;
        }

        /// <summary>
        /// 当該FEに登録されている TimeInfo を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetTimeInfo(out TimeInfo info)
        {
            // info stays null on any failure. On success only TimeZone is filled, taken from a
            // "TZone,<value>" reply by the enum GetConfig, which also checks that the reply starts
            // with the tag.
            info = null;

            // The seed value is only a placeholder for the ref call. It is never returned, because
            // any failure returns before info is built.
            TimeZoneValue timezone = TimeZoneValue.PacificStandardTime;
            ResultCode result = this.GetConfig<TimeZoneValue>("TZone", ref timezone);
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }

            info = new TimeInfo();
            info.TimeZone = timezone;

            return ResultCode.Success;
        }

        /// <summary>
        /// ビデオ、オーディオの記録設定を行います。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetRecordInfo(RecordInfo info)
        {
            if (info == null) return ResultCode.InvalidArgument;

            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            // Seven separate commands are built, one per tag, and sent in this order. RecRate and
            // the two switches go through EnumToVPUString, while the four times are sent as plain
            // integers; for example, a VideoPreRecordTime of 10 becomes "PreTime,10".
            string[] request = new string[]{
				String.Concat("RecRate," , Utility.EnumToVPUString<RecordQualityValue>(info.RecordQuality)),
				String.Concat("P-Rec," , Utility.EnumToVPUString<SwitchValue>(info.PowerOnRecord)),
				String.Concat("PreTime," , info.VideoPreRecordTime.ToString()),
				String.Concat("PostTime," , info.VideoPostRecordTime.ToString()),
				String.Concat("APreRec," , info.AudioPreRecordTime.ToString()),
				String.Concat("APstRec," , info.AudioPostRecordTime.ToString()),
                String.Concat("A-CH2-REC,", Utility.EnumToVPUString<SwitchValue>(info.Audio2Record)),
            };

            // SendCASetData stops at the first Timeout and leaves later tags unsent. Otherwise it
            // sends every tag and returns the last non-success code, so a partly applied record
            // can come back as a failure.
            return SendCASetData(request);
        }

        /// <summary>
        /// 当該FEに登録されているRecordInfoを返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetRecordInfo(out RecordInfo info)
        {
            // result keeps the last non-timeout failure so that every tag is still tried. A
            // Timeout returns at once; because info is created before the first read, the caller
            // gets a partly filled object in both cases.
            ResultCode result = ResultCode.Success;
            info = new RecordInfo();

            SwitchValue P_Rec = SwitchValue.Off;
            // newValue is shared by the four integer reads. GetConfig leaves a ref value unchanged
            // when the read fails, so each field receives whatever newValue holds after its own
            // read.
            int newValue = 0;
            RecordQualityValue RecRate = RecordQualityValue.QVGA_512Kbps;
            // Each read below follows the same pattern: log the failure, return at once on
            // Timeout, otherwise remember the code and go on to the next tag.
            ResultCode tmpResult = this.GetConfig<SwitchValue>("P-Rec", ref P_Rec);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging( tmpResult.ToString() );
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.PowerOnRecord = P_Rec;

            tmpResult = this.GetConfig("PreTime", ref newValue);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging( tmpResult.ToString() );
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.VideoPreRecordTime = newValue;

            tmpResult = this.GetConfig("PostTime", ref newValue);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging( tmpResult.ToString() );
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.VideoPostRecordTime = newValue;

            tmpResult = this.GetConfig("APreRec", ref newValue);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging( tmpResult.ToString() );
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.AudioPreRecordTime = newValue;

            tmpResult = this.GetConfig("APstRec", ref newValue);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging( tmpResult.ToString() );
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.AudioPostRecordTime = newValue;

            tmpResult = this.GetConfig<RecordQualityValue>("RecRate", ref RecRate);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging( tmpResult.ToString() );
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.RecordQuality = RecRate;

            // P_Rec is reused as the buffer for the second audio channel switch, so it starts from
            // the PowerOnRecord value read above.
            tmpResult = this.GetConfig<SwitchValue>("A-CH2-REC", ref P_Rec);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging(tmpResult.ToString());
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.Audio2Record = P_Rec;
                        
            // Success only if all seven reads succeeded; otherwise the code of the last read that
            // failed without timing out.
            return result;
        }

        /// <summary>
        /// システム終了時間、ファイルアップロード方式を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetAdminSetInfo(AdminSetInfo info)
        {
            if (info == null) return ResultCode.InvalidArgument;

            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            // UploadType.Auto maps to true and every other upload mode maps to false.
            bool uploadMode;

            if (info.UploadMode == UploadType.Auto)
            {
                uploadMode = true;
            }
            else
            {
                uploadMode = false;
            }

            // The AutoUpload call's outcome is not checked. The upload mode is passed to the
            // back-end link before the power-off time is sent, so it changes even if that later
            // send fails.
            vpuControl.GetBECommunicationInterface().AutoUpload(uploadMode, null, null);

            // SetPowerOffTime repeats the admin check and sends "P-Off,<time>"; its code is the
            // only result the caller sees.
            return this.SetPowerOffTime(info.PowerOffTime);
        }

        /// <summary>
        /// 当該FEに登録されているSetSystemInfoを返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetAdminSetInfo(out AdminSetInfo info)
        {
            info = null;

            // Only PowerOffTime is read from the unit. Other AdminSetInfo members keep the
            // defaults of a new object, and info stays null if the read fails.
            int powerOffTime = 0;
            ResultCode result = this.GetPowerOffTime(ref powerOffTime);
            if (result != ResultCode.Success) { log.OutputErrLogging(result.ToString()); return result; }

            info = new AdminSetInfo();
            info.PowerOffTime = powerOffTime;

            return ResultCode.Success;
        }

        /// <summary>
        /// サーバーのIPアドレスを指定してサーバ設定を行います。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public virtual ResultCode SetServerAddr(string ipAddress)
        {
            // Server address settings are not available on this model, and the address getters
            // below return a null address.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されているサーバのIPアドレスを返却します。
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public virtual ResultCode GetServerAddr(out string ipAddress)
        {
            ipAddress = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// IsAsyncComm事象報告で指定する
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public virtual ResultCode GetServerAddrAndFlagOffForAdmin(out string ipAddress)
        {
            ipAddress = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// VPUのポーリング間隔を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="pollInterval"></param>
        /// <returns></returns>
        public virtual ResultCode SetPollInterval(int pollInterval, bool pollEnabled)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// VPUのポーリング間隔を取得します。
        /// </summary>
        /// <param name="pollInterval"></param>
        /// <param name="poolServerIsEnabled"></param>
        /// <returns></returns>
        public virtual ResultCode GetPollInterval(out int pollInterval, out bool poolServerIsEnabled)
        {
            // The out values 5 and true are set even though the call reports NotSupportMethod, so
            // a caller that ignores the code still sees them.
            pollInterval = 5;
            poolServerIsEnabled = true;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// VPUのポーリング間隔を取得します。(Admin不要バージョン)
        /// </summary>
        /// <param name="pollInterval"></param>
        /// <returns></returns>
        public virtual ResultCode GetPollIntervalAndFlagOffForAdmin(out int pollInterval, out bool poolServerIsEnabled)
        {
            // Same fixed out values as GetPollInterval; no admin state is read or changed.
            pollInterval = 5;
            poolServerIsEnabled = true;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// アプリケーション設定を行います。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetConfigApplicationInfo(ConfigApplication info)
        {
            // Application settings are not supported here. RemoteUpdateSetting tolerates this code
            // for ConfigApplication elements and continues with the next element.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// Coded5フィールドを設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="?"></param>
        /// <returns></returns>
        public virtual ResultCode SetFiveFieldsCoded(string[] fieldstate, string[] fielddefault)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// Coded5フィールドを取得します。
        /// </summary>
        /// <param name="fieldstate"></param>
        /// <param name="fielddefault"></param>
        /// <returns></returns>
        public virtual ResultCode GetFiveFieldsCoded(out string[] fieldstate, out string[] fielddefault)
        {
            // Both arrays are set to null, so callers must handle null before indexing.
            fieldstate = null;
            fielddefault = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// Coded5フィールドを取得します。
        /// </summary>
        /// <param name="fatr"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual bool GetFieldValueFromFiveFieldText(out string[] fatr, out string[] fdef)
        {
            // Returns false with both arrays null; no five-field text is read.
            fatr = null;
            fdef = null;
            return false;
        }

        /// <summary>
        /// Coded5フィールドの設定ファイル作成。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fatr"></param>
        /// <param name="fdef"></param>
        /// <returns></returns>
        public virtual ResultCode CreateFiveFieldTextFile(OfficerInfo info, string[] fatr, string[] fdef)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// システム終了時間を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public virtual ResultCode SetPowerOffTime(int time)
        {
            // 管理者モードのチェック
            if ( this.vpuControl.GetMode() != InternalMode.ADMIN_MODE ) return ResultCode.FailedForNoAdminMode;

            // Sends "P-Off,<time>" through the int SetConfig overload. No range check is made on
            // time here, so the unit decides whether the value is valid.
            return this.SetConfig( "P-Off", time );
        }

        /// <summary>
        /// システム終了時間を取得します。
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public virtual ResultCode GetPowerOffTime(ref int time)
        {
            // Expects a one-line reply "P-Off,<n>". On failure time keeps the caller's value,
            // because the int wrapper copies back the unchanged array element.
            return this.GetConfig( "P-Off", ref time );
        }

        /// <summary>
        /// 指定時記録の設定を行います。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetProgramedRecordInfo(ProgramedRecordInfo info)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 指定時記録の設定を取得します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetProgramedRecordInfo(out ProgramedRecordInfo info)
        {
            info = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// Trigger設定情報を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetGPIInfo(GPIInfo info)
        {
            // Null is checked before the mode. The per-channel validation below runs only when the
            // connected unit reports VpuType.Ver12; other versions get the request unvalidated.
            if (info == null) return ResultCode.InvalidArgument;

            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

			// トリガは８ch固定に対応
			if ((vpuControl.GetVpuVersion() == VpuType.Ver12))
			{
				//８ch固定
				if (IsGPIInfoValidate(info) == false)
				{
					return ResultCode.InvalidArgument;
				}
			}

            // Builds a single command: "GPIO,ON" or "GPIO,OFF", then ",8", then five fields per
            // channel (number, detection, name, printable flag and message).
            string request = "GPIO";
            request += !info.Enable ? ",OFF" : ",ON";

			//８ch固定
			request += ",8";

            // Channels are numbered from 1 in the text while GetGPI is zero-based, hence idx - 1.
            // The count field stays the literal 8 whatever MaxChannel is, and GetGPIInfo later
            // reads the count from the reply.
            for (int idx = 1; idx <= info.MaxChannel; idx++)
            {
                // An empty Printable is sent as "-" with flag OFF, and any other text is sent as
                // is with flag ON. For example, channel 1 with no text appends
                // ",1,<detection>,<name>,OFF,-".
                string message = info.GetGPI(idx - 1).Printable;
                string printable = "ON";
                if (message == "")
                {
                    message = "-";
                    printable = "OFF";
                }
                // The name is inserted as raw text, so it must not contain commas for GetGPIInfo
                // to split the reply back into five fields per channel.
                request += ',' + idx.ToString() 
					+ ',' + Utility.EnumToVPUString<TriggerDetection>(info.GetGPI(idx - 1).Detection)
					+ ',' + info.GetGPI(idx - 1).Name                                               //漢字入力はできない
					+ ',' + printable
					+ ',' + message;
            }

			return vpuControl.RequestCommand.CASetData(request);
        }

		/// <summary>
		/// Checks channels 0 to MaxChannel - 1 in order and stops at the first bad one, logging it
		/// by its 1-based number. For example, a wrong Action on index 2 logs "Trigger:3,
		/// Action:..." and returns false.
		/// </summary>
		public virtual bool IsGPIInfoValidate(GPIInfo info)
		{
			if (info == null)
			{
				this.log.OutputErrLogging("GPIInfo is null.");
				return false;
			}

			// チャンネル8固定
			for( int idx=0 ; idx < info.MaxChannel ; idx++ )
			{
				// A null slot fails validation rather than throwing later, when SetGPIInfo reads
				// its Printable.
				GPIInfo.GPI tmpGpi = info.GetGPI(idx);
				if (tmpGpi == null)
				{
					this.log.OutputErrLogging("Trigger:" + (idx + 1).ToString() + ", GPI is null.");
					return false;
				}
				// Every channel must use TriggerAction.RecordStart; no other action is accepted on
				// this model.
				if (tmpGpi.Action != TriggerAction.RecordStart)
				{
					this.log.OutputErrLogging("Trigger:" + (idx + 1).ToString() + ", Action:" + tmpGpi.Action.ToString());
					return false;
				}
				// Detection must be Off, High, Both or N. Any other enum value fails, even if
				// EnumToVPUString could convert it.
				if (tmpGpi.Detection != TriggerDetection.Off &&
					tmpGpi.Detection != TriggerDetection.High &&
					tmpGpi.Detection != TriggerDetection.Both &&
					tmpGpi.Detection != TriggerDetection.N) //N は内部処理で設定する
				{
					this.log.OutputErrLogging("Trigger:" + (idx + 1).ToString() + ", Detection:" + tmpGpi.Detection.ToString());
					return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Trigger設定情報を取得します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetGPIInfo(out GPIInfo info)
        {
            // info stays null on every failure path; it is created only after the field count has
            // been checked.
            info = null;

            string[] response;
            ResultCode result = vpuControl.RequestCommand.CAGetData("GPIO", out response);
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }

			// Reply lines are joined with a space and then split on commas, so a reply spread over
			// several lines is parsed as one field list.
			string[] param = JoinResponse(response).Split(',');

			int count;
			try
			{
				// At least tag, state and count must be present before param[2] is parsed as the
				// channel count.
				if (param.Length < 3)
				{
					log.OutputErrLogging(param.Length.ToString());
					return ResultCode.FatalError;
				}

				// An int.Parse failure on the count is reported as FailedGetConfig, while a wrong
				// field count is reported as FatalError.
				count = int.Parse(param[2]);

				// Each channel takes five fields after three header fields. For 8 channels the
				// reply must have exactly 8 * 5 + 3 = 43 fields, otherwise FatalError is returned.
				if (count * 5 + 3 != param.Length)
				{
					log.OutputErrLogging(param.Length.ToString());
					return ResultCode.FatalError;
				}

			}
            catch (System.ArgumentNullException) { log.OutputErrLogging("ArgumentNullException"); return ResultCode.FailedGetConfig; }
            catch (System.FormatException)		 { log.OutputErrLogging("FormatException");		return ResultCode.FailedGetConfig; }
            catch (System.OverflowException)     { log.OutputErrLogging("OverflowException");	return ResultCode.FailedGetConfig; }
			


			// The object is sized from the reply's count, not from a fixed 8.
			info = new GPIInfo(count);

			// Only the exact text "ON" enables triggers; any other text reads as disabled.
			info.Enable = (param[1] == "ON");

			// For channel i the fields are at i*5+3 (its number, skipped), i*5+4 (detection),
			// i*5+5 (name), i*5+6 (flag) and i*5+7 (message). For example, channel i = 1 reads
			// detection from param[9].
			for (int i = 0; i < count; i++)
			{
				TriggerDetection detection = TriggerDetection.High;
				// A detection string that does not map to the enum is logged, and the whole
				// channel is skipped with its defaults left in place; the method still returns
				// Success.
				if (Utility.VPUStringToEnum<TriggerDetection>(param[i * 5 + 1 + 3], ref detection) == false)
				{
					log.OutputErrLogging("");
					continue;
				}
				info.GetGPI(i).Detection = detection;
				info.GetGPI(i).Name = param[i * 5 + 2 + 3];
				// The message is kept only when the flag is "ON"; otherwise Printable becomes
				// empty, which SetGPIInfo turns back into "-" with OFF.
				info.GetGPI(i).Printable = param[i * 5 + 3 + 3].Equals("ON") ?
					param[i * 5 + 4 + 3] : "";
			}

            return ResultCode.Success;
        }

        /// <summary>
        /// OSD設定情報を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetOSDInfo(OSDInfo info)
        {
            if (info == null) return ResultCode.InvalidArgument;

            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            // The two switches are sent as the literal text ON or OFF, the same text GetOSDInfo
            // compares against when reading.
            string time = info.ShowTime ? "ON" : "OFF";
            string gpi = info.ShowGPI ? "ON" : "OFF";

            // Sends "OSD,<time>,<date style>,<gpi>,<position>". ShowMainOSD is not part of the
            // command; GetOSDInfo derives it from the two switches.
            string request = "OSD,"
				+ time + "," 
				+ Utility.EnumToVPUString<DateTimeStyle>(info.DateStyle) + ","
				+ gpi + ","
				+ Utility.EnumToVPUString<OSDDisplayPosition>(info.MainDisplayPosition);

			return vpuControl.RequestCommand.CASetData(request);
        }

        /// <summary>
        /// 当該FEに登録されているOSD情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetOSDInfo(out OSDInfo info)
        {
            // info is non-null even on failure and holds defaults plus whatever was parsed before
            // the failing step.
            info = new OSDInfo();

			string[] response;
            ResultCode result = vpuControl.RequestCommand.CAGetData("OSD", out response);
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }

            // Exactly one reply line is required, and it must split into exactly five comma fields
            // including the tag.
            if (response.Length != 1)
            {
                log.OutputErrLogging(response.Length.ToString());
                return ResultCode.FatalError;
            }

            string[] param = response[0].Split(',');

            if (param.Length != 5)
            {
                log.OutputErrLogging(param.Length.ToString());
                return ResultCode.FatalError;
            }
            info.ShowTime = ("ON" == param[1]);

            // An unknown date style or position string returns FatalError instead of falling back
            // to the seed value.
            DateTimeStyle dateStyle = DateTimeStyle.ISO;
            if (!Utility.VPUStringToEnum<DateTimeStyle>(param[2], ref dateStyle))
            {
                log.OutputErrLogging(param[2]);
                return ResultCode.FatalError;
            }
            info.DateStyle = dateStyle;

            info.ShowGPI = ("ON" == param[3]);
            OSDDisplayPosition position = OSDDisplayPosition._2LinesL_Upper;
            if (!Utility.VPUStringToEnum<OSDDisplayPosition>(param[4], ref position))
            {
                log.OutputErrLogging(param[4]);
                return ResultCode.FatalError;
            }
            info.MainDisplayPosition = position;

            // ShowMainOSD is true when either ShowTime or ShowGPI is on. For example, time OFF
            // with GPI ON gives true, and both OFF gives false.
            info.ShowMainOSD = ((info.ShowTime == false) && (info.ShowGPI == false)) ? false : true;

            return ResultCode.Success;
        }

        /// <summary>
        /// ROM読み書きを設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetGPOInfo(GPOInfo info)
        {
            // Output port settings are not supported here. RemoteUpdateSetting stops on this code
            // when it meets a GPOInfo element.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されているROM読み書きを返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetGPOInfo(out GPOInfo info)
        {
            info = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// カメラ設定を行います。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetCameraInfo(CameraInfo info)
        {
            if (info == null) return ResultCode.InvalidArgument;

            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            // Six settings are sent in a fixed order: auto zoom, zoom limit, IR level, IR time,
            // AGC and flip. Each helper repeats the admin check, and a Timeout from any of them
            // returns at once, so later settings are not sent.
            ResultCode result = ResultCode.Success;

            // Auto-Z Set
            ResultCode tmpResult = this.SetCameraAutoZoom(info.AutoZoomMagnification, info.AutoZoomTime);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging(tmpResult.ToString());
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }

            // Z-LIM Set
            tmpResult = this.SetCameraZoomLimit(info.ZoomLimit);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging(tmpResult.ToString());
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }

            // IR-Level Set
            tmpResult = this.SetCameraIRLevel(info.IRLevel);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging(tmpResult.ToString());
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }

            // IR-Time Set
            tmpResult = this.SetCameraIRTime(info.IRTime);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging(tmpResult.ToString());
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }

            // AGC Set
            tmpResult = this.SetCameraAGCLevel(info.AGCLevel);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging(tmpResult.ToString());
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }

            // Flip Set
            tmpResult = this.SetCameraFlip(info.Flip);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging(tmpResult.ToString());
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }

            // Success only if all six succeeded; otherwise the code of the last one that failed
            // without timing out.
            return result;
        }

        /// <summary>
        /// 当該FEに登録されているカメラ情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetCameraInfo(out CameraInfo info)
        {
            // Mirrors SetCameraInfo. Each value is read into its own local with a default seed, so
            // a failed read stores that seed; for example, ZoomLimit becomes 0 when Z-LIM cannot
            // be read.
            ResultCode result = ResultCode.Success;
            info = new CameraInfo();

            // AutoZoomMagnificationプロパティへの設定
            int newMagnification = 0;
            int newTime = 0;
            ResultCode tmpResult = this.GetCameraAutoZoom(ref newMagnification, ref newTime);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging( tmpResult.ToString() );
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.AutoZoomTime = newTime;
            info.AutoZoomMagnification = newMagnification;

            int newZoom = 0;
            tmpResult = this.GetCameraZoomLimit(ref newZoom);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging( tmpResult.ToString() );
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.ZoomLimit = newZoom;

            // IRLevel falls back to Low, and AGC and flip fall back to Off, when their reads fail
            // without a timeout.
            IRLevelValue newIRLevel = IRLevelValue.Low;
            tmpResult = this.GetCameraIRLevel(ref newIRLevel);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging( tmpResult.ToString() );
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.IRLevel = newIRLevel;

            int newIRTime = 0;
            tmpResult = this.GetCameraIRTime(ref newIRTime);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging( tmpResult.ToString() );
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.IRTime = newIRTime;

            AGCLevelValue newAgcLevel = AGCLevelValue.Off;
            tmpResult = this.GetCameraAGCLevel(ref newAgcLevel);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging(tmpResult.ToString());
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.AGCLevel = newAgcLevel;

            SwitchValue newFlip = SwitchValue.Off;
            tmpResult = this.GetCameraFlip(ref newFlip);
            if (tmpResult != ResultCode.Success)
            {
                log.OutputErrLogging(tmpResult.ToString());
                if (tmpResult == ResultCode.Timeout) return tmpResult;
                result = tmpResult;
            }
            info.Flip = newFlip;

            return result;
        }

        /// <summary>
        /// Sends both values in one command, "Auto-Z,&lt;magnification&gt;,&lt;time&gt;"; for
        /// example, 3 and 10 give "Auto-Z,3,10".
        /// </summary>
        public virtual ResultCode SetCameraAutoZoom(int magnification, int time)
        {
            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            return this.SetConfig("Auto-Z", magnification, time);
        }

        /// <summary>
        /// The two ref values are packed into a two-element array, so the int[] GetConfig requires
        /// exactly three reply fields. They are copied back even on failure, which leaves the
        /// inputs unchanged unless the first value parsed before the second failed.
        /// </summary>
        public virtual ResultCode GetCameraAutoZoom(ref int magnification, ref int time)
        {
            int[] retVal = { magnification, time };
            ResultCode result = this.GetConfig("Auto-Z", ref retVal);
            magnification = retVal[0];
            time = retVal[1];

            return result;
        }

        public virtual ResultCode SetCameraZoomLimit(int limit)
        {
            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            // Sends "Z-LIM,<limit>" as a single integer field.
            return this.SetConfig("Z-LIM", limit);
        }

        public virtual ResultCode GetCameraZoomLimit(ref int limit)
        {
            return this.GetConfig("Z-LIM", ref limit);
        }

        /// <summary>
        /// Enum settings go through SetConfig&lt;T&gt;, which converts the value with
        /// EnumToVPUString before appending it after the tag.
        /// </summary>
        public virtual ResultCode SetCameraIRLevel(IRLevelValue irLevel)
        {
            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            return this.SetConfig<IRLevelValue>("IR-Level", irLevel);
        }

        /// <summary>
        /// The enum GetConfig also requires the reply's first field to equal "IR-Level", which the
        /// int and string overloads do not check.
        /// </summary>
        public virtual ResultCode GetCameraIRLevel(ref IRLevelValue irLevel)
        {
            return this.GetConfig<IRLevelValue>("IR-Level", ref irLevel);
        }

        public virtual ResultCode SetCameraIRTime(int time)
        {
            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            // IR time is sent as a plain integer, with no unit conversion here.
            return this.SetConfig("IR-Time", time);
        }

        public virtual ResultCode GetCameraIRTime(ref int time)
        {
            return this.GetConfig("IR-Time", ref time);
        }

        public virtual ResultCode SetCameraAGCLevel(AGCLevelValue agcLevel)
        {
            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            return this.SetConfig<AGCLevelValue>("AGC", agcLevel);
        }

        public virtual ResultCode GetCameraAGCLevel(ref AGCLevelValue agcLevel)
        {
            return this.GetConfig<AGCLevelValue>("AGC", ref agcLevel);
        }

        /// <summary>
        /// Flip uses the same SwitchValue conversion as the P-Rec and A-CH2-REC record switches.
        /// </summary>
        public virtual ResultCode SetCameraFlip(SwitchValue on_off)
        {
            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            return this.SetConfig<SwitchValue>("Flip", on_off);
        }

        public virtual ResultCode GetCameraFlip(ref SwitchValue on_off)
        {
            return this.GetConfig<SwitchValue>("Flip", ref on_off);
        }

        /// <summary>
        /// レーダーガンを設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetRadarGunInfo(RadarGunInfo info)
        {
            if (info == null) return ResultCode.InvalidArgument;

            // 管理者モードのチェック
            if (this.vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            // Builds "R-Protocol,<baud>,<bits>,<stop>,<parity>,<delimiter>,<buffer>,<timeout>".
            // Only parity is converted through the enum mapping; the delimiter string is inserted
            // without conversion.
            string request = "R-Protocol"
                + ',' + info.BaudRate.ToString()
                + ',' + info.BitLength.ToString()
                + ',' + info.StopBit.ToString()
                + ',' + Utility.EnumToVPUString<SerialParity>(info.Parity)
                + ',' + info.Delimiter
                + ',' + info.BufferSize.ToString()
                + ',' + info.ReceiveTimeout.ToString();

			return vpuControl.RequestCommand.CASetData(request);
        }

        /// <summary>
        /// 当該FEの現在のレーダーガンを返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetRadarGunInfo(out RadarGunInfo info)
        {
            // info stays null if the request fails or the reply is not exactly one line.
            info = null;

			string[] response;
			ResultCode result = vpuControl.RequestCommand.CAGetData("R-Protocol", out response);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				return result;
			}

            if (response.Length != 1)
            {
                log.OutputErrLogging(response.Length.ToString());
                return ResultCode.FatalError;
            }

            // GetRadarGunInfo reads fields 1 to 7 in the same order SetRadarGunInfo writes them.
            string[] param = response[0].Split(',');

            try
            {
                // info is created inside the try, so a parse failure returns FailedGetConfig with
                // a partly filled object rather than null.
                info = new RadarGunInfo();

                info.BaudRate = int.Parse(param[1]);
                info.BitLength = int.Parse(param[2]);
                info.StopBit = int.Parse(param[3]);
                SerialParity parity = SerialParity.None;
                // The conversion result is ignored, so an unknown parity string leaves
                // SerialParity.None.
                Utility.VPUStringToEnum<SerialParity>(param[4], ref parity);
                info.Parity = parity;
                info.Delimiter = param[5];
                info.BufferSize = int.Parse(param[6]);
                info.ReceiveTimeout = int.Parse(param[7]);
            }
            catch
            {
                // Any exception, including a reply with fewer than eight fields or a non-numeric
                // value, is logged with the whole reply line.
                log.OutputErrLogging(response[0].ToString());
                return ResultCode.FailedGetConfig;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// レーダーガンの型番を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public virtual ResultCode SetRadarGunModel(string modelName)
        {
            // Radar gun model, speed unit, connection and speed-based camera selection are not
            // available here; each matching getter leaves its ref argument as passed.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEの現在のレーダーガンの型番を返却します。
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public virtual ResultCode GetRadarGunModel(ref string modelName)
        {
            return ResultCode.NotSupportMethod;
        }
        
        /// <summary>
        /// レーダーガンの速度単位を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public virtual ResultCode SetRadarGunSpeedUnit(SpeedUnit unit)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        ///　当該FEの現在のレーダーガンの速度単位を返却します。
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public virtual ResultCode GetRadarGunSpeedUnit(ref SpeedUnit unit)
        {
            return ResultCode.NotSupportMethod;
        }
        
        /// <summary>
        /// レーダーガン接続フラグを設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public virtual ResultCode SetRadarGunConnection(ConnectState state)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEの現在のレーダーガンの速度接続フラグを返却します。
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public virtual ResultCode GetRadarGunConnection(ref ConnectState state)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 速度連動切替設定を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        public virtual ResultCode SetCameraSelectionBySpeed(CameraSelectionBySpeed selection)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEの現在の速度連動切替の設定を返却します。
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        public virtual ResultCode GetCameraSelectionBySpeed(ref CameraSelectionBySpeed selection)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// GPS設定を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetGPSInfo(GPSInfo info)
        {
            // GPS, speed-linked and geodetic settings also report NotSupportMethod. Out arguments
            // are set to null, and ref arguments are left as passed.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEの現在のGPS情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetGPSInfo(out GPSInfo info)
        {
            info = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 速度連動設定を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetSSDInfo(SSDInfo info)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに現在のSSD連動情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetSSDInfo(out SSDInfo info)
        {
            info = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// GPSの収集時間を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="collectionTime"></param>
        /// <returns></returns>
        public virtual ResultCode SetGPSCollectionTime(int collectionTime)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 現在のGPSの収集時間を返却します。
        /// </summary>
        /// <param name="collectionTime"></param>
        /// <returns></returns>
        public virtual ResultCode GetGPSCollectionTime(ref int collectionTime)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// GPS接続フラグを設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public virtual ResultCode SetGPSConnect(ConnectState state)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 現在のGPSの接続フラグを返却します。
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public virtual ResultCode GetGPSConnect(ref ConnectState state)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 測地系を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="system"></param>
        /// <returns></returns>
        public virtual ResultCode SetGPSGeodeticSystem(GeodeticSystem system)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 現在の測地系を返却します。
        /// </summary>
        /// <param name="system"></param>
        /// <returns></returns>
        public virtual ResultCode GetGPSGeodeticSystem(ref GeodeticSystem system)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 警察官ID情報を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetOfficerInfo(OfficerInfo info)
        {
            // Four commands are sent in order: Officer, Shift, V-ID and Area. A Timeout aborts the
            // rest; other failures are logged, and the last such code is returned after all four
            // have been tried.
            ResultCode lastResult = ResultCode.Success;
            ResultCode result;
            string request = "";
			// Weekday names are formatted with the en-US culture, so the abbreviation is English,
			// for example "MON" after ToUpper, whatever the machine culture.
			System.Globalization.CultureInfo daycultureinfo = new System.Globalization.CultureInfo("en-US");

			// The command starts with the entry count, and each entry adds its index, first,
			// middle and last name and ID. Two officers therefore give 1 + 1 + 2 * 5 = 12 fields,
			// which is the count GetOfficerInfo expects.
			request = "Officer," + info.NameList.Count.ToString();
			for ( int i=1 ; i <= info.NameList.Count ; i++ )
			{
				//入力チェックはICVUIで行われている。
				//SDK開発者向けとして省略する。
				string firstName = (String.IsNullOrEmpty(info.NameList[i - 1].FirstName) ? "----" : info.NameList[i - 1].FirstName);
				// Empty parts are replaced by dash placeholders: four for first and last name, one
				// for middle name and eight for ID, so every entry keeps its five fields.
				string middleName = (String.IsNullOrEmpty(info.NameList[i - 1].MiddleName) ? "-" : info.NameList[i - 1].MiddleName);
				string lastName = (String.IsNullOrEmpty(info.NameList[i - 1].LastName) ? "----" : info.NameList[i - 1].LastName);
				string Id = (String.IsNullOrEmpty(info.NameList[i - 1].Id) ? "--------" : info.NameList[i - 1].Id);

				//Officer(VPUAgent)カンマ区切りの N番目
				//               ・NameListにNを割り当てている。
				//               ・ユーザー名の入力が不要な通信リストには、
				//                 ----、-、----、--------を割り当てる。
				//                 ＜例＞
                //                    (1,----,-,----)(2,A,B,C,12)(3,----,-,----)(4,---,-,----)(5,----,-,----)
                //

				request = request + ',' + i.ToString()
					+ ',' + firstName
					+ ',' + middleName
					+ ',' + lastName
					+ ',' + Id;
			}
			// A failed Officer send does not stop the Shift, V-ID and Area sends unless it was a
			// Timeout.
			result = vpuControl.RequestCommand.CASetData(request);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				if (result == ResultCode.Timeout) return result;
				lastResult = result;
			}


			//
			//Shiftタグの変更
			//Date項目は一つの文字列で渡せないためAdmin.exeからもらった
			//文字列を分割して設定する。ShiftStart,ShiftEndは
			//nullの可能性がある。
			//

			request = "Shift"
				+ "," + (info.ShiftStart.HasValue ? info.ShiftStart.Value.ToString("yyyy-MM-dd") : "----------")
				+ "," + (info.ShiftStart.HasValue ? info.ShiftStart.Value.ToString("ddd", daycultureinfo.DateTimeFormat).ToUpper() : "---")
				+ "," + (info.ShiftStart.HasValue ? info.ShiftStart.Value.ToString("HH:mm") : "--:--");

			// ShiftEnd is appended in the same three-part layout as ShiftStart: yyyy-MM-dd date,
			// upper-case weekday and HH:mm time. A missing value becomes "----------", "---" and
			// "--:--", so the field count never changes.
			request = request
				+ "," + (info.ShiftEnd.HasValue ? info.ShiftEnd.Value.ToString("yyyy-MM-dd") : "----------")
				+ "," + (info.ShiftEnd.HasValue ? info.ShiftEnd.Value.ToString("ddd", daycultureinfo.DateTimeFormat).ToUpper() : "---")
				+ "," + (info.ShiftEnd.HasValue ? info.ShiftEnd.Value.ToString("HH:mm") : "--:--");

			// Field value 2 closes the Shift command, or "----" when empty, giving eight fields
			// with the tag; GetOfficerInfo checks for exactly that count.
			request = request
				+ "," + ((!String.IsNullOrEmpty(info.GetFieldValue(2))) ? info.GetFieldValue(2) : "----");


			result = vpuControl.RequestCommand.CASetData(request);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				if (result == ResultCode.Timeout) return result;
				lastResult = result;
			}

			//
			//V-IDタグの変更
			//
			string tmpValue = info.GetFieldValue(4);
			// Field value 4 is carried by the V-ID tag, sent as eight dashes when empty.
			if (string.IsNullOrEmpty(tmpValue))
			{
				tmpValue = "--------";
			}
			result = vpuControl.RequestCommand.CASetData("V-ID," + tmpValue);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				if (result == ResultCode.Timeout) return result;
				lastResult = result;
			}

			//
			//Areaタグの変更
			//(エリアコード相当)
			//
			tmpValue = info.GetFieldValue(3);
			// Field value 3 is carried by the Area tag, sent as four dashes when empty.
			if (string.IsNullOrEmpty(tmpValue))
			{
				tmpValue = "----";
			}
			result = vpuControl.RequestCommand.CASetData("Area," + tmpValue );
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				if (result == ResultCode.Timeout) return result;
				lastResult = result;
			}

            // The back-end copy is updated only when all four sends succeeded and a back-end
            // communication object exists.
            if (ResultCode.Success == lastResult && this.vpuControl.BEComm != null)
            {
                this.vpuControl.BEComm.SetOfficerInfo(info);
            }

            return lastResult;
        }

        /// <summary>
        /// 当該FEに登録されている警察官ID情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetOfficerInfo(out OfficerInfo info)
        {
            // info is created first, so every early return hands back a partly filled object.
            info = new OfficerInfo();

			string[] response;
            string[] param;
            ResultCode result;
            int index;
            OfficerNameList nameList;

            //
            //フィールド名取得
            //
            string[] fieldName;
            // Five field names are taken from vpuControl and stored at indexes 0 to 4; the
            // returned array needs at least five entries for this loop.
            vpuControl.GetFiveFieldName(out fieldName);
            for (int i = 0; i < 5; i++)
            {
                info.SetFieldName(i, fieldName[i]);
            }
                
            //
            //警察官リスト情報取得
            //
			result = vpuControl.RequestCommand.CAGetData("Officer",  out response);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				return result;
			}

			// The reply lines are joined with spaces before splitting, as in GetGPIInfo.
			param = JoinResponse(response).Split(',');

            // The reply must be exactly 12 fields starting with "Officer": tag, count, then two
            // five-field entries. A list with any other number of entries fails with
            // FailedGetOfficer.
            if ((param.Length != 12 || param[0] != "Officer"))
            {
                log.OutputErrLogging(param.Length.ToString() + "," + param[0]);
                return ResultCode.FailedGetOfficer;
            }

            //
            //情報項目数 (1タグ名+1人数+5項目*2名=12)
            //

            index = 3;
            // Entries start at index 3, skipping each entry's own number, so entry 1 reads fields
            // 3 to 6 and entry 2 reads fields 8 to 11.
            nameList = new OfficerNameList();
            // The constructor gets param[index + 3], the fourth value of the entry, first, then
            // the first three values in order, then an empty string. This matches the first,
            // middle, last, ID order that SetOfficerInfo writes.
            for (int i = 0; i < int.Parse(param[1]); i++)
            {
                nameList.Add(new OfficerNameInfo(
                    param[index + 3],
                    param[index],
                    param[index + 1],
                    param[index + 2],
                    ""));
                // The same list object is assigned on every pass. When the count is 0, NameList
                // keeps the value a new OfficerInfo gave it.
                info.NameList = nameList;

                index = index + 5;
            }

            //
            //シフト情報取得
            //
			result = vpuControl.RequestCommand.CAGetData("Shift", out response);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				return result;
			}

			// The Shift reply must split into exactly eight fields starting with "Shift", the
			// layout SetOfficerInfo sends.
			param = JoinResponse(response).Split(',');

            //カンマ区切りの情報項目数 (1タグ名+7情報項目=8)
            if ((param.Length != 8 || param[0] != "Shift"))
            {
                log.OutputErrLogging(param.Length.ToString() + "," + param[0]);
                return ResultCode.FailedGetOfficer;
            }

            //＜例＞
            // "Shift,2014-12-01,MON,08:00,2014-12-01,MON,17:00,----"
            info.ShiftStart = Utility.ConvertStringToDateTime(param[1]
                + param[2] + param[3]);

            // Date, weekday and time are joined without separators before ConvertStringToDateTime;
            // the start uses fields 1 to 3 and the end uses fields 4 to 6.
            info.ShiftEnd = Utility.ConvertStringToDateTime(param[4]
                + param[5] + param[6]);
            // The eighth field goes back into field value 2, the same slot SetOfficerInfo reads
            // for the Shift command.
            info.SetFieldValue(2, param[7]);

            //
            //V-ID取得
            //
			result = vpuControl.RequestCommand.CAGetData("V-ID",out response);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				return result;
			}

			param = JoinResponse(response).Split(',');

            // V-ID and Area replies must be exactly two fields, tag and value.
            if ((param.Length != 2 || param[0] != "V-ID"))
            {
                log.OutputErrLogging(param.Length.ToString() + "," + param[0]);
                return ResultCode.FailedGetOfficer;
            }
            // Placeholders written by SetOfficerInfo, such as eight dashes, are stored as read;
            // they are not turned back into empty values.
            info.SetFieldValue(4, param[1]);

            //
            //Area取得
            //
            result = vpuControl.RequestCommand.CAGetData("Area", out response);

            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }

            param = JoinResponse(response).Split(',');

            if ((param.Length != 2 || param[0] != "Area"))
            {
                log.OutputErrLogging(param.Length.ToString() + "," + param[0]);
                return ResultCode.FailedGetOfficer;
            }
            // Field value 3 comes from Area, matching the slot SetOfficerInfo sends.
            info.SetFieldValue(3, param[1]);

            return ResultCode.Success;
        }

        /// <summary>
        /// VPUデフォルト値取得情報を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetDefaultInfo(DefaultInfo info)
        {
            // Unit default-value settings are not supported; RemoteUpdateSetting stops on this
            // code for a DefaultInfo element.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されているVPUデフォルト値取得情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetDefaultInfo(out DefaultInfo info)
        {
            info = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// カメラ初期設定のカメラ選択を設定します。
        /// </summary>
        /// <param name="videoInCh"></param>
        /// <returns></returns>
        public virtual ResultCode SetInitCameraSelect(InitCameraSelection videoInCh)
        {
            // The camera and audio initial-setting pairs below all report NotSupportMethod, and
            // their getters leave ref arguments as passed.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されているカメラ選択を返却します。
        /// </summary>
        /// <param name="videoInCh"></param>
        /// <returns></returns>
        public virtual ResultCode GetInitCameraSelect(ref InitCameraSelection videoInCh)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// カメラ初期設定のバックライトを設定します。
        /// </summary>
        /// <param name="backlight"></param>
        /// <returns></returns>
        public virtual ResultCode SetCameraInitBacklight(InitSwitchValue backlight)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されているバックライトを返却します。
        /// </summary>
        /// <param name="backlight"></param>
        /// <returns></returns>
        public virtual ResultCode GetCameraInitBacklight(ref InitSwitchValue backlight)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// カメラ初期設定のIRモードを設定します。
        /// </summary>
        /// <param name="irMode"></param>
        /// <returns></returns>
        public virtual ResultCode SetCameraInitIRMode(InitIROption irMode)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されているIRモードを返却します。
        /// </summary>
        /// <param name="irMode"></param>
        /// <returns></returns>
        public virtual ResultCode GetCameraInitIRMode(ref InitIROption irMode)
        {
            return ResultCode.NotSupportMethod;
        }
        
        /// <summary>
        /// カメラ初期設定のカメラLEDを設定します。
        /// </summary>
        /// <param name="led"></param>
        /// <returns></returns>
        public virtual ResultCode SetCameraInitCameraLED(InitSwitchValue led)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        ///  当該FEに登録されているカメラLEDを返却します。
        /// </summary>
        /// <param name="led"></param>
        /// <returns></returns>
        public virtual ResultCode GetCameraInitCameraLED(ref InitSwitchValue led)
        {
            return ResultCode.NotSupportMethod;
        }
        
        /// <summary>
        /// カメラ初期設定のAEシフトを設定します。
        /// </summary>
        /// <param name="shift"></param>
        /// <returns></returns>
        public virtual ResultCode SetCameraInitAEShift(InitAEShift shift)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されているAEシフトを返却します。
        /// </summary>
        /// <param name="shift"></param>
        /// <returns></returns>
        public virtual ResultCode GetCameraInitAEShift(ref InitAEShift shift)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// マルチオーディオ初期設定のマルチオーディオ選択を設定します。
        /// </summary>
        /// <param name="audio2Select"></param>
        /// <returns></returns>
		public virtual ResultCode SetInitAudio2InSelect(InitAudioInputSource audio2Select)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されているマルチオーディオ選択を返却します。
        /// </summary>
        /// <param name="audio2Select"></param>
        /// <returns></returns>
		public virtual ResultCode GetInitAudio2InSelect(ref InitAudioInputSource audio2Select)
        {
            return ResultCode.NotSupportMethod;
        }

		//Audio2AudioRecordリマインド一式　Start
        /// <summary>
        /// マルチオーディオ初期設定のマルチオーディオ記録ON/OFFを設定します。
        /// </summary>
        /// <param name="audio2Select"></param>
        /// <returns></returns>
		public virtual ResultCode SetInitAudio2Record(InitSwitchValue audio2Record)
		{
			// The second audio channel's initial record switch is not supported here, although the
			// live A-CH2-REC switch is handled by the record info methods.
			return ResultCode.NotSupportMethod;
		}

        /// <summary>
        /// 当該FEに登録されているマルチオーディオ記録ON/OFFを返却します。
        /// </summary>
        /// <param name="audio2Select"></param>
        /// <returns></returns>
		public virtual ResultCode GetInitAudio2Record(ref InitSwitchValue audio2Record)
		{
			return ResultCode.NotSupportMethod;
		}
		//Audio2AudioRecordリマインド一式　End

        /// <summary>
        /// カメラ初期設定のLPRモードを設定します。
        /// </summary>
        /// <param name="lprMode"></param>
        /// <returns></returns>
        public virtual ResultCode SetCameraInitLPRMode(InitLPRMode lprMode)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されているLPRモードを返却します。
        /// </summary>
        /// <param name="lprMode"></param>
        /// <returns></returns>
        public virtual ResultCode GetCameraInitLPRMode(ref InitLPRMode lprMode)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに接続しているシステム情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetSystemInfo(out SystemInfo info)
        {
			//SGは常時通信と共通処理ができないので個別に作成
            return vpuControl.NotifyCommand.SGGetSystemInfo(out info);
        }

        /// <summary>
        /// 当該FEに接続しているサーバサービス情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetServiceInfo(out ServiceInfo info)
        {
            info = null;

			string[] response;
			// Uses the dedicated CAGetService request instead of a tag, and leaves parsing of the
			// reply lines to ServiceInfo.SetData.
			ResultCode result = vpuControl.RequestCommand.CAGetService(out response);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				return result;
			}

			info = new ServiceInfo();

			// A parse failure returns FailedGetConfig with info still pointing to the new, partly
			// filled object.
			if (info.SetData(response) == false)
			{
				log.OutputErrLogging("");
				return ResultCode.FailedGetConfig;
			}

			return ResultCode.Success;
		}

        /// <summary>
        /// 当該FEにアクセスしている警察官ID情報リストを返却します。
        /// </summary>
        /// <param name="nameList"></param>
        /// <returns></returns>
        public virtual ResultCode GetOfficerList(out OfficerNameList nameList)
        {
            // Returns an empty list with Success; the unit is not queried.
            nameList = new OfficerNameList();

			return	ResultCode.Success;
        }

        /// <summary>
        /// 当該FEにアクセスしている警察官ID情報へ登録するための爝言ファイルから情報リスト
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <param name="nameList"></param>
        /// <param name="errMsg"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public virtual ResultCode GetOfficerList(string srcFilePath, out OfficerNameList nameList, out string errMsg, int max)
        {
            //入力チェック、サイズチェック等
            //バイナリ読み込み処理
            //警察官リスト(begin~end) => 人数、警察官情報リスト

            int[] maxLengthTable = { 10, 1, 12, 256, 8 }; //subset w/o classify

            // Field limits are first name 10, middle name 1, last name 12, password 256 and ID 8
            // characters; longer values are cut, not rejected. max caps how many distinct IDs are
            // kept.
            return ReadOfficerFile(srcFilePath, out nameList, out errMsg, maxLengthTable, max);
        }

        public virtual ResultCode ForceDisableSetting(List<string> disableSettings)
        {
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region OfficerSetterHelper
        /// <summary>
        /// Reads an officer file into a list keyed by ID. The source is first tried as a compressed
        /// package holding wofficer.bin, which XORCrypt decrypts into memory; if it does not
        /// decompress, the source file itself is read as plain text. The text is key=value lines,
        /// and each user ends at a Border= line or at end of file.
        /// </summary>
        protected ResultCode ReadOfficerFile(string srcFilePath, out OfficerNameList nameList, out string errMsg, int[] maxLengthTable, int max)
        {
            nameList = new OfficerNameList();
            // Keyed by ID, so a later entry with the same ID overwrites the earlier one instead of
            // adding a second.
            Dictionary<string, OfficerNameInfo> nameListDic = new Dictionary<string, OfficerNameInfo>();
            errMsg = "";

            // A missing source file returns InvalidFile before any temp folder is made.
            if (!File.Exists(srcFilePath))
            {
                log.OutputErrLogging("");
                return ResultCode.InvalidFile;
            }

            //----------------------------------------
            // Decompress&Decryption
            //----------------------------------------
            StreamReader sr = null;
            MemoryStream ms = null;
            FileStream fs = null;
            string tempDir = null;

            // The temp folder is created before it is known whether the file is compressed, and it
            // is removed on both paths.
            tempDir = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(),"FE"));
            // Success of Decompress decides the format: a compressed package must contain the
            // encrypted list, and anything else is read as plain text.
            if (SDK.MGZip.Decompress(srcFilePath, tempDir))
            {
                bool invalidFlag = false;
                // Only a file named wofficer.bin at the top of the extracted folder is used; if it
                // is missing, or decryption fails, the whole source is invalid.
                string[] filepaths = Directory.GetFiles(tempDir, "wofficer.bin");
                if (filepaths.Length != 0)
                {
                    if (!XORCrypt.XORDecrypt(filepaths[0], out ms))
                    {
                        invalidFlag = true;
                    }
                }
                else
                {
                    invalidFlag = true;
                }
                // Deletion errors are swallowed, so a folder that cannot be removed does not fail
                // an otherwise good read.
                try
                {
                    if (!string.IsNullOrEmpty(tempDir))
                    {
                        Directory.Delete(tempDir, true);
                    }
                }
                catch
                {
                    //do nothing
                }
                // InvalidFile is returned only after the temp folder cleanup has run.
                if (invalidFlag) return ResultCode.InvalidFile;

                sr = new StreamReader(ms);
            }
            else
            {
                // The original file is opened read-only with read sharing, so other readers are
                // not blocked while it is parsed.
                fs = new FileStream(srcFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                fs.Position = 0;
                sr = new StreamReader(fs);
                if (!string.IsNullOrEmpty(tempDir))
                {
                    DirFileUtil.DeleteDirectory(tempDir);
                }
            }
            //----------------------------------------

            string value = null;

            try
            {
                //"[USER]" "#" "FirstName" "MiddleName" "LastName" "WHour" "Border"
                //考えられるパターン
                //1."#",valueなし ：＃だからスルー
                //2."[USER]",valueなし ：USERだからスルー
                //3."First"Name/"Middle"Name/"Last"Name/"W"Hour/"B"order,valueあり ： 何か悪いことやらかしてるかも
                //4."User",valueなし ：知らない
                //5."Password"or"ID",valueあり ：いいデータ
                //6."Password"or"ID",valueなし：悪いデータ 

                OfficerNameInfo nameInfo = new OfficerNameInfo();
                bool isReadPassword = false;
                // lineno counts every physical line, blank and comment lines included, so error
                // messages point at the real line in the file.
                for (int lineno = 1; ; lineno++)
                {
                    // Reading stops as soon as max distinct IDs are stored, even if the file holds
                    // more users. Duplicate IDs do not raise the count.
                    if (nameListDic.Count >= max) break; //max人になるまで

                    // End of file closes the last user the same way a Border line does. An
                    // all-empty pending record is ignored, so a file that ends right after Border=
                    // is accepted.
                    string line = sr.ReadLine();
                    if (line == null)
                    { // EOF            

                        ResultCode ret = finishedReadUserParagraph(lineno, isReadPassword, ref nameInfo, ref nameListDic, out errMsg);
                        if (ret == ResultCode.Success) break; //ループ終了
                        else return ret; ;//エラー終了
                    }
                    // Only leading spaces and tabs are removed; trailing spaces remain in the
                    // value.
                    line = line.TrimStart(new char[] { ' ', '\t' });
                    if (string.IsNullOrEmpty(line)) continue; //空行は無視

                    // Lines beginning with '#' after the leading whitespace are comments and are
                    // skipped.
                    if (line[0] == '#') continue; //#は無視

                    // Keys are matched without regard to case, so "firstname=" also works, and the
                    // value is everything after the first '='.
                    if (line.StartsWith("FirstName=", StringComparison.OrdinalIgnoreCase))
                    {//FirstName
                        int pivot = line.IndexOf('=');
                        if (pivot < 0) { log.OutputErrLogging(line); continue; }

                        value = line.Substring(pivot + 1);
                        // For example, a 12-character first name is cut to its first 10 characters
                        // with the limits GetOfficerList passes.
                        nameInfo.FirstName = (value.Length > maxLengthTable[0]) ? value.Substring(0, maxLengthTable[0]) : value;//制限MaxLength以下になるまで文字を削り，警察官情報にセット
                    }
                    else if (line.StartsWith("MiddleName=", StringComparison.OrdinalIgnoreCase))
                    {//MiddleName
                        int pivot = line.IndexOf('=');
                        if (pivot < 0) { log.OutputErrLogging(line); continue; }

                        value = line.Substring(pivot + 1);
                        nameInfo.MiddleName = (value.Length > maxLengthTable[1]) ? value.Substring(0, maxLengthTable[1]) : value;//制限MaxLength以下になるまで文字を削り，警察官情報にセット
                    }
                    else if (line.StartsWith("LastName=", StringComparison.OrdinalIgnoreCase))
                    {//LastName
                        int pivot = line.IndexOf('=');
                        if (pivot < 0) { log.OutputErrLogging(line); continue; }

                        value = line.Substring(pivot + 1);
                        nameInfo.LastName = (value.Length > maxLengthTable[2]) ? value.Substring(0, maxLengthTable[2]) : value;//制限MaxLength以下になるまで文字を削り，警察官情報にセット
                    }
                    else if (line.StartsWith("Password=", StringComparison.OrdinalIgnoreCase))
                    {//Password
                        int pivot = line.IndexOf('=');
                        if (pivot < 0) { log.OutputErrLogging(line); continue; }

                        value = line.Substring(pivot + 1);
                        nameInfo.Password = (value.Length > maxLengthTable[3]) ? value.Substring(0, maxLengthTable[3]) : value;//制限MaxLength以下になるまで文字を削り，警察官情報にセット
                        // isReadPassword records that a Password line appeared at all, even with
                        // an empty value, and is stored on the user as IsPasswordFieldExist.
                        isReadPassword = true;
                    }
                    else if (line.StartsWith("ID=", StringComparison.OrdinalIgnoreCase))
                    {//ID
                        int pivot = line.IndexOf('=');
                        if (pivot < 0) { log.OutputErrLogging(line); continue; }

                        value = line.Substring(pivot + 1);
                        nameInfo.Id = (value.Length > maxLengthTable[4]) ? value.Substring(0, maxLengthTable[4]) : value;//制限MaxLength以下になるまで文字を削り，警察官情報にセット
                    }
                    else if (line.StartsWith("WHour=", StringComparison.OrdinalIgnoreCase))
                    {//WHour スルー
                        // WHour lines are accepted and ignored.
                        continue;
                    }
                    else if (line.StartsWith("Border=", StringComparison.OrdinalIgnoreCase))
                    {//Border
                        // Border= closes the current user: it is checked and stored, or the whole
                        // read fails with the returned code and errMsg.
                        ResultCode ret = finishedReadUserParagraph(lineno, isReadPassword, ref nameInfo, ref nameListDic, out errMsg);
                        if (ret != ResultCode.Success) return ret;//エラー終了

                        //次のユーザーのための準備
                        nameInfo = new OfficerNameInfo();
                        // A fresh record and flag start the next user, so no field carries over
                        // from the previous one.
                        isReadPassword = false; //初期値が特殊なので
                    }
                    else
                    { //"[USER]"など意図しないタグが出てきたら終了しておしまい
                        // Any other line, such as "[USER]" or an unknown key, ends the read with
                        // FailedRegisterFileForInvalidLine. errMsg holds the line number and the
                        // line or its key, for example "5,[USER]" or "7,Phone".
                        if (line.IndexOf('=') < 0)
                        {
                            errMsg = string.Format("{0},{1}", lineno.ToString(), line);
                        }
                        else
                        {
                            errMsg = string.Format("{0},{1}",  lineno.ToString(), line.Substring(0, line.IndexOf('=')));
                        }
                        return ResultCode.FailedRegisterFileForInvalidLine;
                    }
                }
            }
            finally
            {
                // The finally block closes the reader and streams on every exit, including early
                // returns from inside the loop, and ignores close errors.
                if (sr != null)
                {
                    try
                    {
                        sr.Close();
                    }
                    catch { }
                }
                if (ms != null)
                {
                    try
                    {
                        ms.Close();
                    }
                    catch { }
                }
                if (fs != null)
                {
                    try
                    {
                        fs.Close();
                    }
                    catch { }
                }

            }

            // Users are copied out of the dictionary only when the whole file was read without
            // error.
            foreach (KeyValuePair<string, OfficerNameInfo> pair in nameListDic)
            {
                nameList.Add(pair.Value);
            }
            // Success is also returned when the file has fewer than max users.
            return ResultCode.Success; //ファイルの最後にたどりついた 注意:maxまで行かなくてもたどり着く

        }

        /// <summary>
        /// Checks one user record and merges it into the dictionary; called at each Border= line
        /// and at end of file with the current line number.
        /// </summary>
        private ResultCode finishedReadUserParagraph(int lineno, bool isReadPassword, ref OfficerNameInfo nameInfo, ref Dictionary<string, OfficerNameInfo> nameList, out string errMsg)
        {
            errMsg = String.Empty;
            try
            {

                //invalid charを変換
                invalidCharacterToSpace(ref nameInfo);

                // A record with no ID, names or password is skipped as blank instead of being
                // reported as missing items.
                if (isAllItemNothing(nameInfo)) return ResultCode.Success; //ファイルに書かれてないラインは無視
                // ID, FirstName and LastName are required and are checked in that order. The first
                // missing one is named in errMsg with the closing line number, for example
                // "12,LastName".
                if (!isAllRequiredItemContain(nameInfo, lineno, out errMsg)) return ResultCode.FailedRegisterFileForNoRequiredItem;//require itemがない

                //passwordが要素としていただいたもの
                nameInfo.IsPasswordFieldExist = isReadPassword;

                OfficerNameInfo foundNameInfo = null;
                // For a duplicate ID the stored object's fields are overwritten in place, so the
                // last occurrence in the file wins.
                if (nameList.TryGetValue(nameInfo.Id, out foundNameInfo))
                {//found duplicate user //copyは処理が面倒なので
                    foundNameInfo.Id = nameInfo.Id;
                    foundNameInfo.FirstName = nameInfo.FirstName;
                    foundNameInfo.MiddleName = nameInfo.MiddleName;
                    foundNameInfo.LastName = nameInfo.LastName;
                    foundNameInfo.Password = nameInfo.Password;
                    foundNameInfo.IsPasswordFieldExist = nameInfo.IsPasswordFieldExist;
                }
                else
                {
                    nameList.Add(nameInfo.Id, nameInfo);
                }
                return ResultCode.Success;
            }
            catch
            {
                // Any exception while merging, such as from the character conversion, is reported
                // as FailedGetOfficer.
                return ResultCode.FailedGetOfficer;
            }
        }

        /// <summary>
        /// True only when ID, all three names and the password are all null or empty.
        /// </summary>
        private bool isAllItemNothing(OfficerNameInfo nameInfo)
        {
            if (string.IsNullOrEmpty(nameInfo.Id) &&
                string.IsNullOrEmpty(nameInfo.FirstName) &&
                string.IsNullOrEmpty(nameInfo.LastName) &&
                string.IsNullOrEmpty(nameInfo.MiddleName) &&
                string.IsNullOrEmpty(nameInfo.Password))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Password is optional; only ID, FirstName and LastName are required.
        /// </summary>
        private bool isAllRequiredItemContain(OfficerNameInfo nameInfo, int lineNo, out string errMsg)
        {
            errMsg = String.Empty;

            if (String.IsNullOrEmpty(nameInfo.Id))
            {
                errMsg = string.Format("{0},ID", lineNo.ToString());
                return false;
            }
            if (String.IsNullOrEmpty(nameInfo.FirstName))
            {
                errMsg = string.Format("{0},FirstName",lineNo.ToString());
                return false;
            }
            if (String.IsNullOrEmpty(nameInfo.LastName))
            {
                errMsg = string.Format("{0},LastName", lineNo.ToString());
                return false;
            }
            //Passwordは必須ではない
            return true;
        }

        /// <summary>
        /// Only the ID and the three names go through the character replacement; the password is
        /// left as read.
        /// </summary>
        private void invalidCharacterToSpace(ref OfficerNameInfo nameInfo)
        {
            nameInfo.Id = UtilFunc.IncorrectCharacterForVpuToSpace(nameInfo.Id);
            nameInfo.FirstName = UtilFunc.IncorrectCharacterForVpuToSpace(nameInfo.FirstName);
            nameInfo.MiddleName = UtilFunc.IncorrectCharacterForVpuToSpace(nameInfo.MiddleName);
            nameInfo.LastName = UtilFunc.IncorrectCharacterForVpuToSpace(nameInfo.LastName);
        }

        #endregion

        #region コマンド 未判定

        #region Vidoe・Audbio Allocation 設定（仕様変更のため未対応）
        /// <summary>
        /// Presetの組合せチェック。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual bool IsVideoAllocationInfoValidate(VideoAllocationInfo info)
        {
            // Accepts every preset combination without checks.
            return true;
        }
        /// <summary>
        /// ビデオ配分設定を行います。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetVideoAllocationInfo(VideoAllocationInfo info)
        {

			// Reports Success without sending anything to the unit.
			return ResultCode.Success;
        }

        /// <summary>
        /// 当該FEに登録されているビデオ配分情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetVideoAllocationInfo(out VideoAllocationInfo info)
        {
            // Returns a fixed two-preset layout that is not read from the unit: preset 0 streams
            // camera 1 and preset 1 streams camera 2, each with a full-screen sub view of camera
            // 0.
            info = new VideoAllocationInfo(2);
            info.GetPreset(0).MainStreamCamera = new int[] { 1 };
            info.GetPreset(0).SubVideoSplit = VideoSplitType.Full;
            info.GetPreset(0).SubStreamCamera = new int[1] { 0 };

            info.GetPreset(1).MainStreamCamera = new int[] { 2 };
            info.GetPreset(1).SubVideoSplit = VideoSplitType.Full;
            info.GetPreset(1).SubStreamCamera = new int[1] { 0 };

            return ResultCode.Success;
        }
        #endregion

        #region Audio Allocation 設定
        /// <summary>
        /// オーディオ配分設定を行います。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetAudioAllocationInfo(AudioAllocationInfo info)
        {
            // Audio allocation is not supported; RemoteUpdateSetting stops on this code for an
            // AudioAllocationInfo element.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該IFEに登録されているオーディオ配分情報を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetAudioAllocationInfo(out AudioAllocationInfo info)
        {
            info = null;

            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region Network 設定
        /// <summary>
        /// ネットワーク設定を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetNetworkInfo(NetworkInfo info)
        {
            // Network settings are not supported. RemoteUpdateSetting only logs this code for a
            // NetworkInfo element and continues with the next element.
            return ResultCode.NotSupportMethod;
        }
        
        /// <summary>
        /// 当該FEに登録されているネットワーク設定を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetNetworkInfo(out NetworkInfo info , bool dhcp)
        {
            info = null;

            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region PC設定
        /// <summary>
        /// PC設定を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetPCSetInfo(PCSetInfo info)
        {
            // PC settings are not supported; a PCSetInfo element stops RemoteUpdateSetting with
            // this code.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 当該FEに登録されているPC設定を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetPCSetInfo(out PCSetInfo info)
        {
            info = null;

            return ResultCode.NotSupportMethod;
        }
        #endregion

		#region WLAN設定
        /// <summary>
        /// WLAN機能の制御を設定します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode SetWLANInfo(WLANInfo info)
        {
			// WLAN control is not supported; a WLANInfo element stops RemoteUpdateSetting with
			// this code.
			return ResultCode.NotSupportMethod;
		}

        /// <summary>
        /// 当該FEに登録されているWLAN機能の制御を返却します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual ResultCode GetWLANInfo(out WLANInfo info)
        {
			info = null;
			return ResultCode.NotSupportMethod;
		}

        #endregion

        #region 日時 設定

        /// <summary>
        /// 当該FEのシステム日時を現在のUTC日時に合わせる。
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode SynchronizeTime(bool ajustTimeZone)
        {
            // Uses UTC, not local time, and formats it as ten digits, a dot and two seconds
            // digits, the layout the TD command expects.
            DateTime now = DateTime.UtcNow;
            string parameter = now.ToString("MMddHHmmyy.ss");

            string[] param = new string[] { parameter };
			// The string SetConfig overload appends the text after a comma, giving "TD,<time>";
			// the mode is not checked here.
			return this.SetConfig("TD", param );

			/*
				 TD命令

				 概 要 : 	日時制御を行います。 
				 形 式 : 	TD,<Time>

				 パラメータ説明
				    <Time>	日時

						月日時分年.秒
						 ※入力形式は以下のとおりです。
						  MMddHHmmyy.ss( 10桁数)
						 
						    MM	月	2桁ずつの数字
						    dd	日	2桁ずつの数字
						    HH	時	2桁ずつの数字
						    mm	分	2桁ずつの数字
						    yy	年	西暦下2桁
						    ss	秒	2桁ずつの数字

			   */

        }
        #endregion

        #region 情報　削除

        /// <summary>
        /// すべての情報削除を行います。
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode DeleteAllFiles()
        {
            // Deleting all files is not supported here.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 指定したメディアスロット番のフォーマットを行います。
        ///　この処理は非常に時間がかかる事が予想されます。
        /// </summary>
        /// <param name="slot"></param>
        /// <returns></returns>
        public virtual ResultCode FormatMedia(string slot)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 指定したメディアスロット番の完全フォーマットを行います。フォーマット完了後にイベント(IICVFrontEndEvent.VSDoFormatASyncComplete)が通知されます。
        ///　管理者モードでなければならない。
        /// </summary>
        /// <param name="timeoutms"></param>
        public virtual void FullFormatMedia(string slot, int timeoutms)
        {
            // Throws NotSupportedException instead of returning a code, unlike the other
            // unsupported members.
            throw new NotSupportedException();
        }
        #endregion
        #region 等速データ登録

        /// <summary>
        /// レーダーガンデータを登録します。
        /// </summary>
        /// <param name="srcFilePath"></param>
        public virtual ResultCode RegisterRadarGun(string[] srcFilePath)
        {
            // Radar gun data registration is not supported here.
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region VPUファームウェア更新
        /// <summary>
        /// VPUのファーム更新処理を行います。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <returns></returns>
        public virtual ResultCode UpdateVPUFirmware(string srcFilePath)
		{
            // The admin check runs before the file check, so outside admin mode a missing file is
            // not reported.
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE) return ResultCode.FailedForNoAdminMode;

            // A missing source returns InvalidFile before IsVersionUp is set or any callback
            // fires.
            if (!File.Exists(srcFilePath))
            {
                log.OutputErrLogging("");
                return ResultCode.InvalidFile;
            }


            try
            {
                // IsVersionUp stays true for the whole update and is cleared in the finally on
                // every exit, including the cancel and error returns.
                vpuControl.IsVersionUp = true;
                if (vpuControl.Callback != null)
                {
                    // The host callback is told StartVPUUpdate first; every later failure reports
                    // CompleteVPUUpdate with the failing code.
                    vpuControl.Callback.Invoke(NotifyCode.VPUUpdating, ResultCode.StartVPUUpdate);
                }


                // SGSambaVUP must succeed before the file is copied to the unit.
                ResultCode result = vpuControl.NotifyCommand.SGSambaVUP();
				if (result != ResultCode.Success)
				{
					// 呼び出し元処理 VPUDYGetVPUStatusWork
					if (vpuControl.Callback != null)
					{
						vpuControl.Callback.Invoke(NotifyCode.VPUUpdating, ResultCode.CompleteVPUUpdate, result);
					}
					log.OutputErrLogging(result.ToString());
					return result;
				}

				// The target is the versionup share on the unit's IP address; for example, a
				// source "C:\fw\img.bin" is copied to \\<IP>\versionup\img.bin.
				string target = "\\\\" + vpuControl.IPAddress + "\\versionup\\";
				string filename = Path.GetFileName(srcFilePath);
				if (String.IsNullOrEmpty(filename) == false)
				{
					target += filename;
				}
                try
                {
                    // File.Copy without overwrite fails when a file with the same name is already
                    // on the share, and any copy error becomes FailedSendFirmware.
                    File.Copy(srcFilePath, target);
                }
                catch
                {
                    if (vpuControl.Callback != null)
                    {
                        vpuControl.Callback.Invoke(NotifyCode.VPUUpdating, ResultCode.CompleteVPUUpdate, ResultCode.FailedSendFirmware);
                    }
                    log.OutputErrLogging("");
                    return ResultCode.FailedSendFirmware;
                }

				VersionUpInfo info;
				// The module is checked by its bare file name on the unit, and the returned
				// VersionUpInfo is what the host is asked to confirm.
				result = vpuControl.NotifyCommand.SGCheckVUPModule(filename, out info);
				if (result != ResultCode.Success)
				{
					// 呼び出し元処理 VPUDYGetVPUStatusWork
					if (vpuControl.Callback != null)
					{
						vpuControl.Callback.Invoke(NotifyCode.VPUUpdating, ResultCode.CompleteVPUUpdate, result);
					}
					log.OutputErrLogging(result.ToString());
					return result;
				}

				if (vpuControl.Callback != null)
				{
					// Only a boxed true continues. Null, false or any non-bool return cancels
					// through SGStopVUP and still reports Success. With no callback registered,
					// the update goes ahead without confirmation.
					object retVal = vpuControl.Callback.Invoke(NotifyCode.VPUUpdating, ResultCode.ConfirmeVPUUpdate, info);
					if (!(retVal is bool) || (bool)retVal == false)
					{
                        vpuControl.NotifyCommand.SGStopVUP();//cancelled
                        return ResultCode.Success;
					}
				}

				//VPU更新開始
				result = vpuControl.NotifyCommand.SGStartVUP(filename);


				// 呼び出し元処理 VPUDYGetVPUStatusWork
				if (vpuControl.Callback != null)
				{
					// The SGStartVUP result is passed to the callback but not returned, and the
					// reboot request is sent whatever that result was.
					vpuControl.Callback.Invoke(NotifyCode.VPUUpdating, ResultCode.CompleteVPUUpdate, result);
				}


				//VPU再起動
				result = vpuControl.NotifyCommand.SGRebootVUP();

				// The caller receives the reboot result.
				return result;
			}
            finally
            {
                vpuControl.IsVersionUp = false;
            }
		}
		#endregion

        /// <summary>
        /// 当該FEに登録されている現在設定しているconfigを返却します。
        /// </summary>
        /// <param name="dstFolder"></param>
        /// <param name="dstFilePath"></param>
        /// <returns></returns>
        public virtual ResultCode SaveConfigToUSB(string dstFolder,out string dstFilePath)
        {
            // Saving config to USB is not supported; dstFilePath is set to null.
            dstFilePath = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 指定したconfig情報をFEとレコーダに設定します。
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <returns></returns>
        public virtual ResultCode RestoreConfigFromUSB(string srcFilePath)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// レコーダをデフォルト状態にリストアする。
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode FactoryDefault()
        {
            return ResultCode.NotSupportMethod;
        }


        /// <summary>
        /// 個人情報をクリアする。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode ClearPersonalInformation()
        {
            // Clearing personal information is not supported here, so no admin check is made.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// サービスログを取得します。
        /// </summary>
        /// <param name="dstFolder"></param>
        /// <param name="dstFilePath"></param>
        /// <returns></returns>
        public virtual ResultCode SaveServiceLog(string dstFolder, out string dstFilePath)
        {
            dstFilePath = null;

            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// サービスログを削除します。
        /// 管理者モードでなければなりません。
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode DeleteServiceLog()
        {
			// Deleting the service log is not supported here.
			return ResultCode.NotSupportMethod;
        }


        /// <summary>
        /// ビデオチャンネル有無チェック
        /// </summary>
        /// <param name="on_off"></param>
        /// <returns></returns>
        public virtual ResultCode DetectVideoChannel(out SwitchValue[] on_off)
        {
            // on_off is null, so callers must not index it.
            on_off = null;
            return ResultCode.NotSupportMethod;
        }


		/// <summary>
		/// アプリケーションを共通設定ファイルにエクスポートします
		/// </summary>
		/// <param name="items">アプリケーション特有の設定項目をObjectの配列で渡す</param>
		/// <param name="dstFile"></param>
		/// <returns></returns>
        public virtual ResultCode ExportRecorderSettingForBE(object[] items, string dstFile)
		{
			// Exporting recorder settings for the back end is not supported here.
			return ResultCode.NotSupportMethod;
		}
		#region 警察官または住民に登録する
		/// <summary>
		/// 管理者情報を登録する
		/// </summary>
		/// <returns></returns>
        public virtual ResultCode RegisterAdmin()
        {
            // Admin and officer registration and officer list loading all report NotSupportMethod
            // on this model.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 警察官情報をファイルから登録する。
        /// </summary>
        /// <param name="nameList"></param>
        /// <returns></returns>
        public virtual ResultCode RegisterOfficer(string srcFilePath, out string errMsg)
        {
            errMsg = "";
            // errMsg is set to an empty string so callers can print it without a null check.
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// 警察官情報リストを登録する。
        /// </summary>
        /// <param name="nameList"></param>
        /// <returns></returns>
        public virtual ResultCode RegisterOfficer(OfficerNameList nameList)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// OFFICERLISTに設定する
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode LoadOfficerList(bool isDynamicUpdate)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// The overload with forceIdle also reports NotSupportMethod.
        /// </summary>
        public virtual ResultCode LoadOfficerList(bool isDynamicUpdate, bool forceIdle) { return ResultCode.NotSupportMethod; }
        #endregion

        #region AdminInfo取得
        /// <summary>
        /// 管理者情報の爝言ファイルから管理者情報を取得する
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <param name="classifyTagList"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual ResultCode GetAdminInfo(string srcFilePath, out AdminInfo adminInfo, out string errMsg)
        {
            // Both out values are set before NotSupportMethod is returned.
            adminInfo = null;
            errMsg = "";
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region Classify a to l 処理
        /// <summary>
        /// Classify登録を行います。
        /// </summary>
        /// <param name="tagList"></param>
        /// <returns></returns>
        public virtual ResultCode RegisterClassifyLtoF(ClassifyTagList tagList)
        {
            // Delegates with a null path, which selects classify.txt in the settings folder.
            return RegisterClassifyLtoF( tagList, null );
        }

        // FE2.9ビルドアップにより作成
        public virtual ResultCode RegisterClassifyLtoF(ClassifyTagList tagList, string path)
        {
            // A null list returns InvalidArgument before any file is created or truncated.
            if (tagList == null)
            {
                log.OutputErrLogging("");
                return ResultCode.InvalidArgument;
            }

            try
            {
                // 格納先はユーザーAPで作成する。
                if (string.IsNullOrEmpty(path))
                {
                    // GetConfigDirectory can return null; Path.Combine then throws, and the catch
                    // reports FailedResigterClassify.
                    path = Path.Combine(this.GetConfigDirectory(), "classify.txt");
                }

                // The new file grants full control to the well-known World SID, so other accounts
                // on the machine can read and replace it.
                FileSecurity fileSecurity = new FileSecurity();
                FileSystemAccessRule rule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
                fileSecurity.AddAccessRule(rule);

                // File.Create overwrites an existing file, so the old list is replaced, not
                // merged.
                using (StreamWriter sw = new StreamWriter(File.Create(path, 4096, FileOptions.Asynchronous, fileSecurity)))
                {
                    for (int i = 0; i < tagList.Count; i++)
                    {
                        // Only for the Frontend client type is the list capped at
                        // classifyMaxCount; other client types write every entry.
                        if (ClientType.Frontend == vpuControl.GetClientType() && i >= classifyMaxCount)
                        {
                            break;
                        }

                        // Null or empty tags are skipped but still count toward the cap, because
                        // the cap is on the index i.
                        if (string.IsNullOrEmpty(tagList[i]) == false)
                        {
                            string value = tagList[i];
                            // Tags longer than 99 characters are cut to 99, the same limit the
                            // reader applies.
                            if (value.Length > 99)
                            {
                                value = tagList[i].Substring(0, 99);
                            }
                            // Each tag is written as "Classify=<tag>", the only key
                            // GetClassifyTagList accepts.
                            sw.WriteLine(string.Format("{0}={1}", "Classify", value));
                        }
                    }
                }
            }
            catch
            {
                log.OutputErrLogging("");
                return ResultCode.FailedResigterClassify;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Same as RegisterClassifyLtoF with the default path.
        /// </summary>
        public virtual ResultCode RegisterClassify(ClassifyTagList tagList)
        {
            return RegisterClassifyLtoF(tagList);
        }

		/// <summary>
		/// 爝言ファイルからClassify登録を行う
		/// </summary>
        /// <param name="path"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual ResultCode RegisterClassify(string path, out string errMsg)
        {
            // Reads and cleans the given file with GetClassifyTagList, then rewrites the list into
            // the default classify.txt, so the Frontend cap applies to both steps.
            errMsg = "";

            if (!File.Exists(path))
            {
                log.OutputErrLogging("");
                return ResultCode.InvalidFile;
            }

            ClassifyTagList tagList;
            // A read error is returned without touching the existing classify.txt.
            ResultCode result = GetClassifyTagList(path, out tagList, out errMsg);
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }

            return RegisterClassify(tagList);

        }

        public virtual ResultCode GetClassifyTagList(out ClassifyTagList tagList)
        {
            // A missing classify.txt is not an error: an empty list and Success are returned.
            tagList = new ClassifyTagList();

            //classify.txtを開いてデータを読み込む。存在しなかったらそのまま返す。
            string path = Path.Combine(this.GetConfigDirectory(), "classify.txt");// FE2.9で配置場所変更
            if (File.Exists(path))
            {
                string errMsg;
                return GetClassifyTagList(path, out tagList, out errMsg);
            }
            else
            {
                return ResultCode.Success;
            }
        }

        public virtual ResultCode GetClassifyTagList(string path, out ClassifyTagList tagList, out DefaultClassifyTag defaultClassify, out string errMsg)
        {
            tagList = new ClassifyTagList();
            errMsg = "";
            // defaultClassify is always null; only the tag list is read.
            defaultClassify = null;
            return  GetClassifyTagList(path, out tagList, out errMsg);
        }

		/// <summary>
		/// Parses a classify file. Leading spaces and tabs are removed, blank and '#' lines are
		/// skipped, and every other line must begin with "Classify=" in any letter case.
		/// </summary>
		public virtual ResultCode GetClassifyTagList(string path, out ClassifyTagList tagList , out string errMsg)
        {
            tagList = new ClassifyTagList();
            errMsg = "";

            //ファイルが間違っていた場合はinvalidFileかえして終了
            if (!File.Exists(path))
            {
                log.OutputErrLogging("");
                return ResultCode.InvalidFile;
            }

            //using構文
            using (StreamReader sr = File.OpenText(path))
            {
                int lineno = 0;
                string lineText = null;
                string value = null;
                // The loop ends at end of file or, for a Frontend client, once classifyMaxCount
                // distinct tags are held. Later lines, even invalid ones, are then never read.
                while ((lineText = sr.ReadLine()) != null && (false == (ClientType.Frontend == vpuControl.GetClientType() && tagList.Count >= classifyMaxCount)))
                {
                    lineno++;
                    lineText = lineText.TrimStart(new char[] { ' ', '\t' });
                    if (string.IsNullOrEmpty(lineText)) continue; 
                    if (lineText[0] == '#') continue; 

                    // A line with another key stops the read with
                    // FailedRegisterFileForInvalidLine, and the tags read so far stay in tagList.
                    // errMsg gets the line number and key, for example "3,Tag" for "Tag=x".
                    if (!lineText.StartsWith("Classify=", StringComparison.OrdinalIgnoreCase))
                    { 
                        if (lineText.IndexOf('=') < 0)
                        {
                            errMsg = string.Format("{0},{1}", lineno.ToString(), lineText);
                        }
                        else
                        {
                            errMsg = string.Format("{0},{1}",  lineno.ToString(), lineText.Substring(0, lineText.IndexOf('=')));
                        }
                        return ResultCode.FailedRegisterFileForInvalidLine;
                    }
                    int pivot = lineText.IndexOf('=');
                    if (pivot < 0) { log.OutputErrLogging(lineText); continue; }

                    value = lineText.Substring(pivot + 1);
                    // Empty values are skipped without error.
                    if (string.IsNullOrEmpty(value)) continue;

                    // Values are cut to 99 characters before cleaning, matching the writer's
                    // limit.
                    if (value.Length > 99)
                    {
                        value = value.Substring(0, 99);
                    }

                    // Invalid characters become spaces, then UtilFunc.TrimAllSpace runs, and the
                    // duplicate check uses the cleaned text, so two raw values that clean to the
                    // same text are kept once.
                    value = UtilFunc.InvalidCharacterToSpace(value);
                    value = UtilFunc.TrimAllSpace(value);

                    int i;
                    // Duplicate check is an exact, case-sensitive linear scan; the first
                    // occurrence wins and keeps its position.
                    for (i = 0; i < tagList.Count; i++)
                    {
                        if (tagList[i] == value)
                        {
                            break;//scanしていて、同じ値が見つかったら重複しているのでbreak;
                        }
                    }
                    if (i == tagList.Count)
                    {//重複していないので追加
                        tagList.Add(value);
                    }
                }
            }
            return ResultCode.Success;
        }
        #endregion//Classify
        #region CFN Rule取得
        /// <summary>
        /// CFN Rule爝言ファイルからCFNルール情報を取得する
        /// </summary>
        /// <param name="path"></param>
        /// <param name="rule"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual ResultCode GetCFNRuleFile(string path, out CFNRule rule, out string errMsg)
        {
            // CFN rule files are not read on this model.
            rule = null;
            errMsg = "";
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// Policeが指定したcomboboxの数の情報に置き換えて、UIに渡すためのもの
        /// </summary>
        /// <param name="rule"></param>
        /// <param name="infoList"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual ResultCode GetCFNRuleInfo(CFNRule rule, out List<Info> infoList, out string errMsg)
        {
            // infoList is null, not an empty list.
            infoList = null;
            errMsg = "";
            return ResultCode.NotSupportMethod;
        }
        #endregion//CFNRule

        #region Field 処理
        /// <summary>
        /// フィールドの登録を行います。
        /// </summary>
        /// <param name="source"></param>
        /// <param name="fieldNo"></param>
        /// <returns></returns>
        public virtual ResultCode RegisterField(int fieldNo, FieldList list)
        {
            // A null list returns InvalidArgument before the field number is checked.
            if (list == null)
            {
                return ResultCode.InvalidArgument;
            }


            //モデルごとに長さが違う。
            //agency , unit , shift,area , source
            int[] maxLengthTable = { 50, 50, 10, 10, 50 };
            // Value length limits per field number are 50, 50, 10, 10 and 50, and entry count
            // limits are 100, 100, 100, 100 and 1000. For example, field 4 (Source) keeps up to
            // 1000 entries of at most 50 characters.
            int[] fieldListLengthTable = { 100, 100, 100, 100, 1000 };

            // Only 0 to 4 are valid, matching the five tables and file names.
            if (fieldNo < 0 || fieldNo >= 5)
            {
                log.OutputErrLogging(fieldNo.ToString());
                return ResultCode.InvalidArgument;
            }

            // The file name comes from GetFieldFilename; for example, field 2 writes wshift.txt in
            // the settings folder.
            string path = Path.Combine(this.GetConfigDirectory(), GetFieldFilename(fieldNo));
            return this.CreateFieldFile(fieldNo, list, path, maxLengthTable, fieldListLengthTable);
        }

        /// <summary>
        /// フィールドの登録を行います。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="errMsg"></param>
        /// <param name="fieldNo"></param>
        /// <returns></returns>
        public virtual ResultCode RegisterField(int fieldNo, string path, out string errMsg)
        {
            errMsg = "";
            FieldList list;
            // The read applies the length limit and removes duplicates, then RegisterField writes
            // the cleaned list to the field's own file.
            ResultCode result = GetFieldList(fieldNo, path, out list, out errMsg);
            if (result != ResultCode.Success)
            {
                log.OutputErrLogging(result.ToString());
                return result;
            }
            return RegisterField(fieldNo, list);
        }

        /// <summary>
        /// 登録済みのフィールドを取得する。
        /// </summary>
        /// <param name="fieldNo"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public virtual ResultCode GetFieldList(int fieldNo, out FieldList list)
        {
            list = null;

            //フィールド番号の範囲チェック
            if (fieldNo < 0 || fieldNo >= 5)
            {
                log.OutputErrLogging(fieldNo.ToString());
                return ResultCode.InvalidArgument;
            }

            string path = Path.Combine(this.GetConfigDirectory(), GetFieldFilename(fieldNo));
            String errMsg;
            // Reads the registered file. InvalidFile comes back, not an empty list, if the file
            // has not been written yet.
            return GetFieldList(fieldNo, path, out list, out errMsg);
        }

        /// <summary>
        /// 爝言ファイルからフィールドの登録を行います。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="path"></param>
        /// <param name="errMsg"></param>
        /// <param name="fieldNo"></param>
        /// <returns></returns>
        public virtual ResultCode GetFieldList(int fieldNo, string path, out FieldList list, out string errMsg)
        {
            //モデルごとに長さが違う。
            //agency , unit , shift,area , source
            int[] maxLengthTable = { 50, 50, 10, 10, 50 };

            // Only value lengths are limited when reading; the entry count limit is applied when
            // writing.
            return ReadFieldFile(fieldNo, out list, out errMsg, path, maxLengthTable);
        }
        #endregion//Field

        #region SendFileToVpu 処理
        /// <summary>
        /// 画像ファイルをコピーを行います
        /// </summary>
        /// <param name="path"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public virtual ResultCode SendFileToVpu(string path ,string url)
        {
            // Copying image files to the unit is not supported here.
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region ConfigData 登録

        /// <summary>
        /// 設定情報ファイルを登録します。
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode RegisterConfigData()
        {
            // Registering config data is not supported here.
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region ネットワーク＋WLAN 設定

        /// <summary>
        /// ネットワーク設定＋WLAN設定を一つのxml形式のファイルに保存する。
        /// ＦＥのＲＷ配下のディレクトリに一時的に作られる。呼んだユーザーが削除する責務がある。
        /// </summary>
        /// <param name="networkInfo"></param>
        /// <param name="wlanInfo"></param>
        /// <returns></returns>
        public virtual ResultCode SetNetworkInfo(NetworkInfo networkInfo, WLANInfo wlanInfo)
        {
            // The combined network and WLAN save is not supported on this model.
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region フィールド操作ヘルパー
        /// <summary>
        /// 与えらえたリストを爝葉ファイルに登録する。
        /// フィールドの長さが上限を超えていたら、最後を捨てる。
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        protected virtual ResultCode CreateFieldFile(int fieldNo, FieldList list, string path, int[] maxLengthTable, int[] fieldListLengthTable)
        {
            // Null list or empty path returns InvalidArgument before any file is touched.
            if (list == null || string.IsNullOrEmpty(path)) return ResultCode.InvalidArgument;

            // Key prefix per field number; each line written is prefix plus value, for example
            // "Area=<value>" for field 3.
            string[] fieldText = { "Agency=", "Unit=", "Shift=", "Area=", "Source=" };

            try
            {
                FileSecurity fileSecurity = new FileSecurity();
                FileSystemAccessRule rule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
                fileSecurity.AddAccessRule(rule);

                // As with classify.txt, the file is recreated from scratch and grants full control
                // to the World SID.
                using (StreamWriter sw = new StreamWriter(File.Create(path, 4096, FileOptions.Asynchronous, fileSecurity)))
                {
                    //フィールドへ登録
                    int newCount = 0;
                    foreach (string fieldString in list)
                    {
                        // newCount counts only non-empty values written, so empty entries do not
                        // use up the limit.
                        if (newCount >= fieldListLengthTable[fieldNo]) break;//最大値の数以上になったら無視する。

                        if (!string.IsNullOrEmpty(fieldString))
                        {
                            string value = fieldString;

                            //制限MaxLengthにする
                            if (fieldString.Length > maxLengthTable[fieldNo])
                            {
                                // Values over the field's length limit are cut, not rejected; for
                                // field 2 at most 10 characters remain.
                                value = fieldString.Substring(0, maxLengthTable[fieldNo]);
                            }
                            try
                            {
                                sw.WriteLine("{0}{1}", fieldText[fieldNo], value);
                            }
                            catch
                            {
                                // A write error inside the loop returns FileError, and the using
                                // block still closes the file.
                                return ResultCode.FileError;
                            }
                            newCount++;
                        }
                    }
                }
                // No duplicate removal is done when writing; a list with repeated values is
                // written as given.
                return ResultCode.Success;
            }
            catch
            {
                log.OutputErrLogging(path);
                return ResultCode.FileError;
            }
        }

        /// <summary>
        /// フィールド爝言ファイル経由で、フィールドリストを取得する。
        /// </summary>
        /// <param name="fieldNo"></param>
        /// <param name="list"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        protected ResultCode ReadFieldFile(int fieldNo, out FieldList list, out string errMsg, string path, int[] maxLengthTable)
        {
            // Reads one field's values from a file that may also hold lines for the other four
            // fields.
            string[] fieldText = { "Agency=", "Unit=", "Shift=", "Area=", "Source=" };
            errMsg = "";
            list = new FieldList();

            try
            {
                if (!File.Exists(path))
                {
                    log.OutputErrLogging("");
                    return ResultCode.InvalidFile;
                }

                //using構文
                using (StreamReader sr = File.OpenText(path))
                {
                    int lineno = 0;
                    string lineText = null;
                    while ((lineText = sr.ReadLine()) != null)
                    {
                        lineno++;
                        lineText = lineText.TrimStart(new char[] { ' ', '\t' });
                        if (string.IsNullOrEmpty(lineText)) continue; //空行なら無視する
                        if (lineText[0] == '#') continue;//コメント行なら無視する

                        int i = 0;
                        bool strIsDifferentField = false; //さがしてたフィールドと違ったらtrueが入る
                        // Each line's prefix is compared, without regard to case, with all five
                        // keys. A match with the requested field is kept, a match with another
                        // field is skipped silently, and no match is an error; for field 2,
                        // "Unit=X" is skipped, "Shift=Night" is kept and "Name=Y" fails.
                        for (i = 0; i < fieldText.Length; i++)
                        {
                            if (lineText.StartsWith(fieldText[i], StringComparison.OrdinalIgnoreCase))
                            {
                                if (fieldNo == i) break; //期待通り //<-この場合iはfieldNo
                                strIsDifferentField = true;
                                break;
                            }
                        }
                        if (strIsDifferentField) continue; //違ったら無視(他のフィールドの可能性が考えられる)
                        // errMsg holds the line number and the key before '=', or the whole line
                        // when it has no '='.
                        if (i == fieldText.Length)
                        {
                            if (lineText.IndexOf('=') < 0)
                            {
                                errMsg = string.Format("{0},{1}", lineno.ToString(), lineText);
                            }
                            else
                            {
                                errMsg = string.Format("{0},{1}",  lineno.ToString(), lineText.Substring(0, lineText.IndexOf('=')));
                            }
                            return ResultCode.FailedRegisterFileForInvalidLine; //どれにも当てはまらなかったら異常
                        }
                        //期待通りだったから
                        int pivot = lineText.IndexOf('=');
                        if (pivot < 0) { log.OutputErrLogging(lineText); continue; }//無視する

                        string value = lineText.Substring(pivot + 1);
                        // Empty values are ignored without error.
                        if (string.IsNullOrEmpty(value)) continue; //存在しない値は見なかったことにする

                        //削る
                        if (value.Length > maxLengthTable[fieldNo])
                        {
                            value = value.Substring(0, maxLengthTable[fieldNo]);
                        }
                        // Values are cut before the character replacement, and duplicates are
                        // compared afterwards. Unlike classify tags, spaces are not trimmed here.
                        value = UtilFunc.InvalidCharacterToSpace(value);
                        i = 0;
                        // Exact, case-sensitive duplicate check; the first occurrence is kept.
                        for (i = 0; i < list.Count; i++)
                        {
                            if (list[i] == value)
                            {
                                break;//scanしていて、同じ値が見つかったら重複しているのでbreak;
                            }
                        }
                        if (i == list.Count)
                        {//重複していないので追加
                            list.Add(value);
                        }
                    }
                }
                return ResultCode.Success;
            }
            catch
            {
                // Any I/O or other exception is logged with the path and reported as the generic
                // Error code.
                log.OutputErrLogging(path);
                return ResultCode.Error;
            }
        }
        /// <summary>
        /// フィールド番号から登録すべきファイル名を作成する
        /// </summary>
        /// <param name="fieldNo"></param>
        /// <returns></returns>
        protected string GetFieldFilename(int fieldNo)
        {
            // Index 0 to 4 maps to wagency.txt, wunit.txt, wshift.txt, warea.txt and wsource.txt.
            // Any other index throws IndexOutOfRangeException, so callers check the range first.
            return (new string[] { "wagency.txt", "wunit.txt", "wshift.txt", "warea.txt", "wsource.txt" })[fieldNo];
        }
        #endregion


        #region Fatal Eroor History Collection
        public virtual ResultCode GetLastErrorLog(out LastErrorLog[] lastError)
        {
            lastError = null;
            // lastError is null alongside NotSupportMethod.
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region Helper
        /// <summary>
        /// コレクションから、文字列連結して返しておきます。
        /// カンマで結合しない点に注意しましょう
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private string JoinResponse(string[] param)
        {
            // Joins reply lines with a single space, not a comma; for example, {"GPIO,ON", "8"}
            // gives "GPIO,ON 8". Null or empty input gives an empty string.
            string retVal = "";
            if (param == null || param.Length == 0) return "";
            try
            {
                int i;
                for (i = 0; i < param.Length - 1; i++)
                {
                    retVal += param[i] + " ";
                }
                // After the loop i equals Length - 1, so the last element is appended without a
                // trailing space; a one-element array is returned as that element.
                retVal += param[i];
            }
            catch
            {
                log.OutputErrLogging("");
            }
            return retVal;
        }



        /// <summary>
        /// Sends each command in order. A Timeout returns at once and leaves later commands unsent;
        /// other failures are logged, and the last one is returned after the rest have been sent.
        /// </summary>
        protected ResultCode SendCASetData(string[] request)
        {
            if (request == null) return ResultCode.InvalidArgument;

            ResultCode lastResult = ResultCode.Success;
            for (int i = 0; i < request.Length; i++)
            {
                ResultCode result = vpuControl.RequestCommand.CASetData(request[i]);
                if (result != ResultCode.Success)
                {
                    log.OutputErrLogging(result.ToString());
                    // The same Timeout rule is used by the multi-step setters, which treat a
                    // timed-out unit as unreachable for the remaining commands.
                    if (result == ResultCode.Timeout) return result;
                    lastResult = result;
                }
            }
            return lastResult;
		}

        #endregion

		#region ConfigData　Set/Get
		/// <summary>
		/// Appends each enum value converted by EnumToVPUString after a comma. With no values, the
		/// bare tag is sent.
		/// </summary>
		public ResultCode SetConfig<EnumType>(string tag, params EnumType[] configValue)
		{
			string configData = tag;

			foreach (EnumType item in configValue)
			{
				configData = configData
					+ "," + Utility.EnumToVPUString<EnumType>(item);
			}

			return vpuControl.RequestCommand.CASetData(configData);
		}

		/// <summary>
		/// Values are appended as given, so a value containing a comma adds fields to the command.
		/// </summary>
		public ResultCode SetConfig(string tag, params string[] configValue)
		{
			string configData = tag;

			foreach (string item in configValue)
			{
				configData = configData + "," + item;
			}

			return vpuControl.RequestCommand.CASetData(configData);
		}

		/// <summary>
		/// Each integer is appended with ToString; for example, SetConfig("Z-LIM", 4) sends
		/// "Z-LIM,4", and two values 3 and 10 for "Auto-Z" send "Auto-Z,3,10".
		/// </summary>
		public virtual ResultCode SetConfig(string tag, params int[] configValue)
		{
			string configData = tag;

			foreach (int item in configValue)
			{
				configData = configData + "," + item.ToString();
			}

			return vpuControl.RequestCommand.CASetData(configData);
		}



		/// <summary>
		/// Wraps the single value in a one-element array. On failure the array still holds the
		/// input, so configValue comes back unchanged.
		/// </summary>
		public ResultCode GetConfig(string tag, ref string configValue)
		{
			string[] tmpValue = new string[] { configValue };
			ResultCode result = this.GetConfig(tag, ref tmpValue);
			configValue = tmpValue[0];
			return result;
		}

		/// <summary>
		/// Requires exactly one reply line whose comma fields, tag included, number one more than
		/// the length of configValue. Unlike the enum overload, the first field is not compared
		/// with the tag.
		/// </summary>
		public virtual ResultCode GetConfig(string tag, ref string[] configValue)
		{
			string[] response;
			ResultCode result = vpuControl.RequestCommand.CAGetData(tag, out response);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				return result;
			}

			if (response.Length != 1)
			{
				log.OutputErrLogging(response.Length.ToString());
				return ResultCode.FatalError;
			}

			string[] param = response[0].Split(',');

			// For example, asking for two values needs a reply like "TAG,a,b" with three fields.
			if ((param.Length != configValue.Length + 1))
			{
				log.OutputErrLogging(param.Length.ToString());
				return ResultCode.FatalError;
			}

			// Values are copied as text, with no trimming, so any spaces around a field are kept.
			for (int i = 0; i < configValue.Length; i++)
			{
				configValue[i] = param[i + 1];
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// Single-value wrapper around the int[] overload; the caller's value survives a failed
		/// read.
		/// </summary>
		public ResultCode GetConfig(string tag, ref int configValue)
		{
			int[] tmpValue = new int[] { configValue };
			ResultCode result = this.GetConfig(tag, ref tmpValue);
			configValue = tmpValue[0];
			return result;
		}

		/// <summary>
		/// Same checks as the string version, then each field is parsed with int.Parse. A parse
		/// error returns FatalError, and values already parsed stay written into the array.
		/// </summary>
		public virtual ResultCode GetConfig(string tag, ref int[] configValue)
		{
			string[] response;
			ResultCode result = vpuControl.RequestCommand.CAGetData(tag, out response);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				return result;
			}

			if (response.Length != 1)
			{
				log.OutputErrLogging(response.Length.ToString());
				return ResultCode.FatalError;
			}

			string[] param = response[0].Split(',');

			if ((param.Length != configValue.Length + 1))
			{
				log.OutputErrLogging(param.Length.ToString());
				return ResultCode.FatalError;
			}

			try
			{
				for (int i = 0; i < configValue.Length; i++)
				{
					// For example, a reply "Auto-Z,3,x" writes 3 into the first element before
					// failing on the second.
					configValue[i] = int.Parse(param[i + 1]);
				}
			}
            catch (System.ArgumentNullException) { log.OutputErrLogging("");  return ResultCode.FatalError; }
            catch (System.FormatException)       { log.OutputErrLogging(""); return ResultCode.FatalError; }
            catch (System.OverflowException)     { log.OutputErrLogging("");	return ResultCode.FatalError; }

			return ResultCode.Success;
		}

		/// <summary>
		/// Single-value wrapper; on failure the seed passed in comes back unchanged.
		/// </summary>
		public ResultCode GetConfig<EnumType>(string tag, ref EnumType configValue)
		{
			EnumType[] tmpValue = new EnumType[] { configValue };
			ResultCode result = this.GetConfig<EnumType>(tag, ref tmpValue);
			configValue = tmpValue[0];
			return result;
		}

		/// <summary>
		/// Besides the line and field count checks, the first field must equal the tag exactly and
		/// with the same letter case; asking for "Flip" accepts "Flip,&lt;value&gt;" but not
		/// "FLIP,&lt;value&gt;".
		/// </summary>
		public ResultCode GetConfig<EnumType>(string tag, ref EnumType[] configValue)
		{
			string[] response;
			ResultCode result = vpuControl.RequestCommand.CAGetData(tag, out response);
			if (result != ResultCode.Success)
			{
				log.OutputErrLogging(result.ToString());
				return result;
			}

			if (response.Length != 1)
			{
				log.OutputErrLogging(response.Length.ToString());
				return ResultCode.FatalError;
			}

			string[] param = response[0].Split(',');

			if ((param.Length != configValue.Length + 1))
			{
				log.OutputErrLogging(param.Length.ToString());
				return ResultCode.FatalError;
			}

			// A tag mismatch returns FatalError without logging, unlike the other checks.
			if (param[0] != tag)
			{
				return ResultCode.FatalError;
			}

			for (int i = 0; i < configValue.Length; i++)
			{
				// Each field must convert through VPUStringToEnum. The first failure returns
				// FatalError, with earlier elements already converted.
				if (Utility.VPUStringToEnum<EnumType>(param[i + 1], ref configValue[i]) == false)
				{
					log.OutputErrLogging(param[1]);
					return ResultCode.FatalError;
				}
			}

			return ResultCode.Success;
		}
		#endregion

		#region アプリケーション系ヘルパ

        /// <summary>
        /// Returns CommonApplicationData combined with CONF_DIR_NAME and "Setting", creating the
        /// folder when it is missing. Any error, such as missing rights, returns null instead of
        /// throwing.
        /// </summary>
        public virtual string GetConfigDirectory()
        {
            string CONF_DIR_NAME = "Lorvolin\\ICV\\ICV_FE";

            string retVal = null;
            try
            {
                retVal = Path.Combine(Path.Combine( Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) , CONF_DIR_NAME),
				"Setting");
                if (!Directory.Exists(retVal))
                {
                    Directory.CreateDirectory(retVal);
                }
            }
            catch
            {
                // Callers that combine this result with a file name must expect null here.
                return null;
            }
            return retVal;
        }

		/// <summary>
		/// Applies a mixed list of settings objects in order, matching each element's exact runtime
		/// type name to a setter. The first failure returns its code and leaves later elements
		/// unapplied.
		/// </summary>
		protected ResultCode RemoteUpdateSetting(object[] objlist)
		{
			ResultCode retVal;
			if (objlist == null)
			{
				log.OutputErrLogging("");
				return ResultCode.InvalidArgument;
			}
			int		i;


			// Names are compared as full strings, so a subclass of a listed type, or any type not
			// listed, is passed over without error.
			for (i = 0; i < objlist.Length; i++)
			{
                if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.TimeInfo")
                {
                    retVal = SetTimeInfo((TimeInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.AdminInfo")
                {
                    // In this class the setters for AdminInfo, PCSetInfo, GPOInfo, GPSInfo,
                    // WLANInfo, DefaultInfo and AudioAllocationInfo return NotSupportMethod, and
                    // that code stops the loop.
                    retVal = SetAdminInfo((AdminInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.PCSetInfo")
                {
                    retVal = SetPCSetInfo((PCSetInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.RecordInfo")
                {
                    retVal = SetRecordInfo((RecordInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.AdminSetInfo")
                {
                    retVal = SetAdminSetInfo((AdminSetInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.GPIInfo")
                {
                    retVal = SetGPIInfo((GPIInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.GPOInfo")
                {
                    retVal = SetGPOInfo((GPOInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.OSDInfo")
                {
                    retVal = SetOSDInfo((OSDInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }

                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.CameraInfo")
                {
                    retVal = SetCameraInfo((CameraInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.RadarGunInfo")
                {
                    retVal = SetRadarGunInfo((RadarGunInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.GPSInfo")
                {
                    retVal = SetGPSInfo((GPSInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.NetworkInfo")
                {
                    // A NetworkInfo failure is only logged, and the loop goes on to the next
                    // element.
                    retVal = SetNetworkInfo((NetworkInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
						log.OutputErrLogging(retVal.ToString());
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.WLANInfo")
                {
                    retVal = SetWLANInfo((WLANInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.DefaultInfo")
                {
                    retVal = SetDefaultInfo((DefaultInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.VideoAllocationInfo")
                {
                    retVal = SetVideoAllocationInfo((VideoAllocationInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.AudioAllocationInfo")
                {
                    retVal = SetAudioAllocationInfo((AudioAllocationInfo)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.ClassifyTagList")
                {
                    retVal = RegisterClassify((ClassifyTagList)objlist[i]);
                    if (retVal != ResultCode.Success)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }
                }
				else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.ConfigApplication")
				{
					// For ConfigApplication, TriggerFilterInfo and BWCFEInfo, a NotSupportMethod
					// result is tolerated and the loop continues.
					retVal = SetConfigApplicationInfo((ConfigApplication)objlist[i]);
					if (retVal != ResultCode.Success && retVal != ResultCode.NotSupportMethod)
					{
						log.OutputErrLogging(retVal.ToString());
						return retVal;
					}
				}

				else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.TriggerFilterInfo")
				{
					retVal = SetTriggerFilterInfo((TriggerFilterInfo)objlist[i]);
					if (retVal != ResultCode.Success && retVal != ResultCode.NotSupportMethod)
					{
						log.OutputErrLogging(retVal.ToString());
						return retVal;
					}
				}

                else if (objlist[i].GetType().ToString() == "Lorvolin.PRIVATRA.ICV.FESDK.BWCFEInfo")
                {
                    retVal = SetBWCFEInfo((BWCFEInfo)objlist[i]);
                    if (retVal != ResultCode.Success && retVal != ResultCode.NotSupportMethod)
                    {
                        log.OutputErrLogging(retVal.ToString());
                        return retVal;
                    }

                }
            }

            // Success is returned when every element was applied, tolerated or skipped, which
            // includes an empty array.
            return ResultCode.Success;
        }

		#endregion

        #region SetListFile
        public virtual ResultCode SetListFile(string path, AppliName aplName, FileType fileType, bool keyFlag)
        {
            // List file upload is not supported, with or without the AES encoding variant below.
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode SetListFileNoEncodeForAES(string path, AppliName aplName, FileType fileType, bool keyFlag)
        {
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region GetListFile
        public virtual ResultCode GetListFile(AppliName aplName, FileType fileType, bool keyFlag, out string localPath)
        {
            // localPath is null, so callers must not open it.
            localPath = null;
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region StartRemoteUpdate

        public virtual ResultCode StartRemoteUpdate(string path, AppliName aplName)
        {
            // Remote update and FE setting update both report NotSupportMethod here.
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region FESettingUpdate

        public virtual ResultCode FESettingUpdate(string path, AppliName aplName)
        {
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region SetVpuInfo
        public virtual ResultCode SetVpuInfo(object[] eachInfo, ConfigApplication ConfigData)
        {
            // Bulk writing of unit settings is not supported here.
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region SetVpuInfo
        public virtual ResultCode GetVpuInfo(out VPUSettingData vpuData, bool vpuGetFlag, bool feGetFlag)
        {
            vpuData = null;
            // vpuData is null for both GetVpuInfo overloads, whatever the flags.
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode GetVpuInfo(out VPUSettingData vpuData, bool vpuGetFlag, bool feGetFlag,bool forceGet)
        {
            vpuData = null;
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region GetConfigXML
        public virtual ResultCode SetConfigXML(string xmlData)
        {
            // XML config set and get, including the extra config variants, report NotSupportMethod
            // here.
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region GetConfigXML
        public virtual ResultCode GetConfigXML(string desTag , out string getXmlData)
        {
            getXmlData = null;
            // getXmlData is null alongside NotSupportMethod.
            return ResultCode.NotSupportMethod;
        }
        #endregion
        #region GetExtraConfigXML
        public virtual ResultCode GetExtraConfigXML(string desTag, out string getXmlData)
        {
            getXmlData = null;
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region SetExtraConfigXML
        public virtual ResultCode SetExtraConfigXML(string xmlData)
        {
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region AudioMuteAllOff

        public virtual ResultCode SetAudioMuteAllOff(AudioAllocationInfo audioInfo)
        {
            // Muting all audio is not supported here.
            return ResultCode.NotSupportMethod;
        }

        #endregion

        #region IR Mode To Init
        public virtual ResultCode SetCameraIRModeToInit(DefaultInfo defaultInfo)
        {
            // Resetting the IR mode to its initial value is not supported here.
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region Classify

        public virtual ResultCode RegisterClassify(ClassifyTagList tagList, DefaultClassifyTag defTag)
        {
            // Registering classify tags together with a default tag is not supported. The plain
            // RegisterClassify overloads write the tag list only.
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode GetClassifyTagList(out ClassifyTagList tagList, out DefaultClassifyTag defTag)
        {
            defTag = null;
            // defTag is always null; the tag list comes from the default classify.txt, with the
            // Frontend cap applied.
            return this.GetClassifyTagList(out tagList);
        }

        public virtual ResultCode GetDefaultClassifyTag(out DefaultClassifyTag defTag)
        {
            defTag = null;
            // No default classify tag exists on this model.
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode SetDefaultClassifyTag(ref DefaultClassifyTag defTag)
        {
            return ResultCode.NotSupportMethod;
        }

        #endregion//Classify

        #region CFN Rule

        public virtual ResultCode RegisterCFNRule(ref CFNRule rule, AppliName aplName)
        {
            // CFN rule registration and retrieval report NotSupportMethod in all overloads.
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode RegisterCFNRule(ref CFNRule rule)
        {
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode GetCFNRuleFile(out CFNRule rule)
        {
            rule = null;
            return ResultCode.NotSupportMethod;
        }

        #endregion//CFN Rule

        #region Field

        public virtual ResultCode SetFieldName(string fieldnameFile)
        {
            // Setting field names from a file is not supported; GetOfficerInfo reads field names
            // from vpuControl instead.
            return ResultCode.NotSupportMethod;
        }
        #endregion

        /// <summary>
        /// Accepts and discards the value; no download retry count is kept.
        /// </summary>
        public virtual void SetDownloadListFileRetryMax(int max)
        {
            //共通処理が先に作成されていて、その部分から呼ばれるのでサブセットは無視していい。
            return;
        }

		#region LockAppFirm
		public virtual ResultCode LockAppFirm(string ClientType)
		{
			// Application firmware lock, unlock, delete and size check all report
			// NotSupportMethod.
			return ResultCode.NotSupportMethod;
		}
		#endregion

		#region UnLockAppFirm
        public virtual ResultCode UnLockAppFirm(string Type)
		{
			return ResultCode.NotSupportMethod;
		}
		#endregion

		#region DeleteAppFirmInVpu
        public virtual ResultCode DeleteAppFirmInVpu()
		{
			return ResultCode.NotSupportMethod;
		}
		#endregion

		#region CheckAppFirmSize
        public virtual ResultCode CheckAppFirmSize(long FileSize)
		{
			return ResultCode.NotSupportMethod;
		}
		#endregion

		#region CalculateCapacity
        public virtual long CalculateCapacity(string FolderPath)
		{
            // Returns 0 without reading the folder.
            return 0;
		}
		#endregion

		#region GetCameraFirmInfo
		public virtual ResultCode GetCameraFirmInfo(out CameraFirmDetailInfo[] camInfo)
        {
			// Returns five empty CameraFirmDetailInfo objects while reporting NotSupportMethod, so
			// callers can index the array without a null check.
			camInfo = new CameraFirmDetailInfo[5];
			for (int i = 0; i < 5; i++)
			{
				camInfo[i] = new CameraFirmDetailInfo();
			}
			return ResultCode.NotSupportMethod;
		}
		#endregion

		#region FinishedCamVup
        /// <summary>
        /// Does nothing for any finish type.
        /// </summary>
        public virtual void FinishedCamVup(CameraVersionUpFinishType FinishType)
		{
		}
		#endregion

		#region GetTimeCamVUP
		public virtual UInt16 GetTimeCamVUP()
		{
            // Returns 0.
            return 0;
		}
		#endregion

		#region UpdateCamFirmware
        public virtual void UpdateCamFirmware(string[] FilePath)
        {
            // Does nothing with the given paths.
            return;
        }
        #endregion

        #region CheckMsiInVPU
        public virtual ResultCode CheckMsiInVPU()
        {
            // Reports Success without checking the unit.
            return ResultCode.Success;
        }
        #endregion

		#region BWCFEInfo
        public virtual ResultCode GetBWCFEInfo(out BWCFEInfo info)
        {
            info = null;
            // BWC FE and mode information are not supported; getters return null.
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode SetBWCFEInfo(BWCFEInfo info)
        {
            return ResultCode.NotSupportMethod;
        }
        #endregion

        #region BWCModeInfo
        public virtual ResultCode GetBWCModeInfo(out BWCModeInfo info)
        {
            info = null;
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode SetBWCModeInfo(BWCModeInfo info)
        {
            return ResultCode.NotSupportMethod;
        }
        #endregion
		#region TriggerFilter
		/// <summary>
		/// FEのトリガフィルタ情報を取得します
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public virtual ResultCode GetTriggerFilterInfo(out TriggerFilterInfo info)
		{
			info = null;
            // Trigger filter settings are not supported; RemoteUpdateSetting tolerates this code
            // for TriggerFilterInfo elements.
            return ResultCode.NotSupportMethod;
		}
		/// <summary>
		/// FEのトリガフィルタ情報を設定します
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public virtual ResultCode SetTriggerFilterInfo(TriggerFilterInfo info)
		{
            return ResultCode.NotSupportMethod;
		}
		#endregion

		#region PermissionRule

		public virtual ResultCode GetPermissionRuleFile(out Permission permission)
		{
			permission = null;
			// permission is null alongside NotSupportMethod.
			return ResultCode.NotSupportMethod;
		}

		#endregion//Permission

        public virtual bool isPlainOfficerList(string localPath)
        {
            // Returns true for any path; the file is not opened.
            return true;
        }

        public virtual ResultCode GetUDEModeInfo(out UDEModeInfo info)
        {
            info = null;
            // UDE mode information and the UDE mode switch are not supported here.
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode SetUDEModeInfo(UDEModeInfo info)
        {
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode SetModeUDE(bool mode)
        {
            return ResultCode.NotSupportMethod;
        }

        public virtual void VSDoFormatASyncResult(ResultCode result)
        {
            // Ignores the format result.
            return;
        }

        public virtual ResultCode StartRemoteUpdate(string path, AppliName aplName, bool skipLidNotify)
        {
            // The overload with skipLidNotify also reports NotSupportMethod.
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode SetSSLInfo(SSLInfo info)
        {
            // SSL settings are not supported; the getter below returns null.
            return ResultCode.NotSupportMethod;
        }

        public virtual ResultCode GetSSLInfo(out SSLInfo info)
        {
            info = null;
            return ResultCode.NotSupportMethod;
        }
	}


        #endregion コマンド 未判定

}
