/*
 * Converts between a VPUSetting object tree and VPUSettingData in both directions. To write,
 * GetXML and WriteFile reset the held VPUSetting, reject a null infoList or one holding two
 * objects of the same runtime type, fill the VPUSetting through convertToVpu, and then hand it to
 * DataOperation for an XML string or a file. To read, ParseXML and ReadFile pass text or a path to
 * convertToInfoVer25Check. That method gets a SettingBase from DataOperation and dispatches on its
 * runtime type to converters that copy values into the shared _vpuSettingData. The converters
 * treat a null section as nothing to do and create the OfficerInfo, VideoAllocationInfo or
 * AudioAllocationInfo container they fill when it is still null.
 */
using System;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;
using Lorvolin.PRIVATRA.ICV.COMMON;
using System.Text.RegularExpressions;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public partial class VPUSettingConvert
    {
        /// 共通定数
        const string ON = "ON";
        /// <summary>
        /// ON is the only switch text treated as enabled: convertCameraInSetting compares
        /// CamAudio.Sw against it, so any other text counts as off.
        /// </summary>
        const string OFF = "OFF";
        /// <summary>
        /// Number of entries convertFieldSetting walks: positions 0 to 4 of the Field section.
        /// </summary>
        const int OPTIONOSD_FIELD5_DEFAULT_LENGTH = 5;
        const int OPTIONOSD_FIELD4_DEFAULT_LENGTH = 4;

        /// <summary>
        /// Holds the VPUSetting built by the most recent GetXML or WriteFile call; clearVpuSetting
        /// is called at the start of each.
        /// </summary>
        public Mk25VpuSettingLibrary.VPUSetting VpuSetting { get { return _vpuSetting; } }

        /// <summary>
        /// Target of the reading methods. ParseXML replaces it with the caller's object. ReadFile
        /// fills whatever object is already held here, so it must be set before ReadFile, because
        /// the converters dereference it without a null check.
        /// </summary>
        public VPUSettingData VpuSettingData { get { return _vpuSettingData; } set { _vpuSettingData = value; } }

        public bool ModelListExport { get; set; }

        #region XMLを文字列を取得する
        /// <summary>
        /// Returns null rather than an empty string when infoList is null, holds two objects of one
        /// runtime type, or convertToVpu fails. Otherwise it returns the XML text of the VPUSetting
        /// just built.
        /// </summary>
        public String GetXML(object[] infoList)
        {
            // Called before any validation, so the export starts from a reset VPUSetting instead
            // of the one left by the previous call, even when the list is then rejected.
            clearVpuSetting();

            //情報取得
            if (!convertToVpuCheck(infoList))
            {
                return null;
            }

            return DataOperation.GetXML(_vpuSetting);

        }
        #endregion

        #region XMLファイルを出力する
        /// <summary>
        /// Follows the same validation and build steps as GetXML. It gives false for a rejected
        /// list or a failed conversion; otherwise it returns whatever DataOperation.WriteFile
        /// reports for filePath.
        /// </summary>
        public bool WriteFile(object[] infoList, string filePath)
        {
            clearVpuSetting();

            //情報取得
            if (!convertToVpuCheck(infoList))
            {
                return false;
            }

            //出力処理
            return DataOperation.WriteFile(filePath, _vpuSetting);
        }
        #endregion

        #region ClassをチェックがOK？
        /// <summary>
        /// Compares every pair i &lt; j of non-null entries by exact runtime type, so each type may
        /// appear at most once; a subclass and its base class count as different types. Null
        /// entries are skipped, and lists of length 0 or 1 pass because the outer loop never runs.
        /// Example: {a, null, b}, with a and b both of type T, fails when i=0 and j=2.
        /// </summary>
        private bool checkInfoList(object[] infoList)
        {
            for (int i = 0; i < infoList.Length - 1; i++)
            {
                for (int j = i + 1; j < infoList.Length; j++)
                {
                    //同一Classがあった場合はエラー
                    if (infoList[i] != null && infoList[j] != null)
                    {
                        if (infoList[i].GetType() == infoList[j].GetType())
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        #endregion VPU情報取得チェック

        #region VpusettingInfoを文字列を取得する
        /// <summary>
        /// The order of the checks matters. The null test must come before checkInfoList, which
        /// reads infoList.Length. Duplicates are rejected before convertToVpu writes anything into
        /// the VPUSetting.
        /// </summary>
        private bool convertToVpuCheck(object[] infoList)
        {

            if (null == infoList)
            {
                return false;
            }

            //同一Classが重複している場合はエラー
            if (!checkInfoList(infoList))
            {
                return false;
            }

            //VPU情報取得
            if (!convertToVpu(infoList))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region XMLから情報を取得する
        /// <summary>
        /// vpuData is passed by ref and its object becomes the conversion target, so sections
        /// absent from the XML keep the values the caller already had. On a false result, vpuData
        /// is handed back as passed. An exception thrown during conversion leaves that object
        /// partly updated, because the converters write as they go. _vpuSettingData keeps referring
        /// to the caller's object after the call.
        /// </summary>
        public bool ParseXML(ref VPUSettingData vpuData, string xmlString)
        {
            _vpuSettingData = vpuData;

            //XML文字列からVpuSettingInfover25を取得
            if (!convertToInfoVer25Check(xmlString, ConvertType.TEXT))
            {
                return false;
            }

            vpuData = _vpuSettingData;

            return true;
        }

        #endregion

        #region XMLファイルをパースしVpuSettingDataに変換する
        /// <summary>
        /// XMLファイルを読み込みVpuSettingDataを作る
        /// </summary>
        /// <param name="vpuData">XMLファイルを読み込みVpuSettingDataへの参照値</param>
        /// <param name="filePath">VpuSetting.xmlのフルパス</param>
        /// <returns>成否</returns>
        public bool ReadFile(out VPUSettingData vpuData, string filePath)
        {
            // Assigned before any check so the out parameter is always set; every false return
            // leaves vpuData null.
            vpuData = null;

            if (!convertToInfoVer25Check(filePath, ConvertType.FILE))
            {
                return false;
            }

            // Hands out the held object itself, not a copy, so a later ReadFile on this instance
            // writes into the same object the caller received here.
            vpuData = _vpuSettingData;

            return true;
        }

        #endregion

        #region XMLから情報を取得する内部メソッド
        /// <summary>
        /// stringdata is a file path when type is FILE and XML text otherwise. Null or empty input
        /// gives false before DataOperation is called. A null SettingBase from DataOperation also
        /// ends as false through convertToInfoVer25.
        /// </summary>
        private bool convertToInfoVer25Check(string stringdata, ConvertType type)
        {
            SettingBase settingBase = null;

            if (string.IsNullOrEmpty(stringdata))
            {
                return false;
            }

            if (type == ConvertType.FILE)
            {
                //VpuSettingの情報取得
                settingBase = DataOperation.ReadFile(stringdata);
            }
            else
            {
                //VpuSettingの情報取得
                settingBase = DataOperation.ParseXML(stringdata);
            }

            if (!convertToInfoVer25(settingBase))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// XMLからVpuSettingInfoVer25へ変換後の処理
        /// </summary>
        private bool convertToInfoVer25(SettingBase settingBase)
        {
            // Dispatches on the runtime type of the parsed root. A full VPUSetting fans out to its
            // sections; any single section type is converted on its own. The checks run in order
            // and the first match wins. A root matching none of the types returns true without
            // touching _vpuSettingData. SSDSetting and SSLSetting are converted only as a root,
            // since convertVPUSettingSetting does not descend into them.
            if(null == settingBase)
            {
                return false;
            }

            if (settingBase is VPUSetting)
            {
                return convertVPUSettingSetting((VPUSetting)settingBase);
            }
            if (settingBase is LoginInfoSetting)
            {
                return convertLoginInfoSetting((LoginInfoSetting)settingBase);
            }
            if (settingBase is LoginSetting)
            {
                return convertLoginSetting((LoginSetting)settingBase);
            }
            if (settingBase is StreamSettingsSetting)
            {
                return convertStreamSettingsSetting((StreamSettingsSetting)settingBase);
            }
            if (settingBase is CameraSettingsSetting)
            {
                return convertCameraSettingsSetting((CameraSettingsSetting)settingBase);
            }
            if (settingBase is TimeSettingsSetting)
            {
                return convertTimeSettingsSetting((TimeSettingsSetting)settingBase);
            }
            if (settingBase is SystemSettingsSetting)
            {
                return convertSystemSettingsSetting((SystemSettingsSetting)settingBase);
            }
            if (settingBase is RecordingSettingsSetting)
            {
                return convertRecordingSettingsSetting((RecordingSettingsSetting)settingBase);
            }
            if (settingBase is NetworkSettingsSetting)
            {
                return convertNetworkSettingsSetting((NetworkSettingsSetting)settingBase);
            }
            if (settingBase is ProtocolSettingsSetting)
            {
                return convertProtocolSettingsSetting((ProtocolSettingsSetting)settingBase);
            }
            if (settingBase is WirelessSettingsSetting)
            {
                return convertWirelessSettingsSetting((WirelessSettingsSetting)settingBase);
            }
            if (settingBase is DeviceSettingsSetting)
            {
                return convertDeviceSettingsSetting((DeviceSettingsSetting)settingBase);
            }
            if (settingBase is DeviceInformationSetting)
            {
                return convertDeviceInfomationSetting((DeviceInformationSetting)settingBase);
            }
            if (settingBase is TriggerSettingsSetting)
            {
                return convertTriggerSettingsSetting((TriggerSettingsSetting)settingBase);
            }
            if (settingBase is SpeedTriggerSettingsSetting)
            {
                return convertSpeedTriggerSettings((SpeedTriggerSettingsSetting)settingBase);
            }
            if (settingBase is ServerSettingsSetting)
            {
                return convertServerSettingsSetting((ServerSettingsSetting)settingBase);
            }
            if (settingBase is BodyWornCameraSettingsSetting)
            {
                return convertBodyWornCameraSettingsSetting((BodyWornCameraSettingsSetting)settingBase);
            }
            if (settingBase is TriggerFilterSettingsSetting)
            {
                return convertTriggerFilterSettingsSetting((TriggerFilterSettingsSetting)settingBase);
            }
            if (settingBase is BodyWornCameraSettingsSettingVer40)
            {
                return convertBodyWornCameraSettingsSettingVer40((BodyWornCameraSettingsSettingVer40)settingBase);
            }
            if (settingBase is UEMS2SettingsSetting)
            {
                return convertUEMS2SettingsSetting((UEMS2SettingsSetting)settingBase);
            }
            if (settingBase is SSDSetting)
            {
                return convertSSDSetting((SSDSetting)settingBase);
            }
            if (settingBase is SSLSetting)
            {
                return convertSSLSetting((SSLSetting)settingBase);
            }  
            return true;
        }

        /// <summary>
        /// Runs the section converters in a fixed order and ignores their return values. It returns
        /// true unless an exception escapes, such as the one convertOfficerSetting throws when the
        /// officer Ids are incomplete.
        /// </summary>
        private bool convertVPUSettingSetting(VPUSetting vPUSetting)
        {
            if(null == vPUSetting)
            {
                return true;
            }

            convertLoginInfoSetting(vPUSetting.LoginInfo);
            convertStreamSettingsSetting(vPUSetting.StreamSettings);
            convertCameraSettingsSetting(vPUSetting.CameraSettings);
            convertTimeSettingsSetting(vPUSetting.TimeSettings);
            convertSystemSettingsSetting(vPUSetting.SystemSettings);
            convertRecordingSettingsSetting(vPUSetting.RecordingSettings);
            convertNetworkSettingsSetting(vPUSetting.NetworkSettings);
            convertProtocolSettingsSetting(vPUSetting.ProtocolSettings);
            convertWirelessSettingsSetting(vPUSetting.WirelessSettings);
            convertDeviceSettingsSetting(vPUSetting.DeviceSettings);
            convertDeviceInfomationSetting(vPUSetting.DeviceInformation);
            convertTriggerSettingsSetting(vPUSetting.TriggerSettings);
            convertSpeedTriggerSettings(vPUSetting.SpeedTriggerSettings);
            convertServerSettingsSetting(vPUSetting.ServerSettings);
            convertBodyWornCameraSettingsSetting(vPUSetting.BodyWornCameraSettings);
            convertTriggerFilterSettingsSetting(vPUSetting.TriggerFilterSettings);
            convertBodyWornCameraSettingsSettingVer40(vPUSetting.BodyWornCameraSettingsVer40);
            convertUEMS2SettingsSetting(vPUSetting.UEMS2Settings);
            return true;
        }

        /// <summary>
        /// A null LoginInfo, or a null Login inside it, is treated as absent rather than as an
        /// error.
        /// </summary>
        private bool convertLoginInfoSetting(LoginInfoSetting loginInfo)
        {
            if(null == loginInfo)
            {
                return true;
            }
            convertLoginSetting(loginInfo.Login);
            return true;
        }

        private bool convertLoginSetting(LoginSetting loginSetting)
        {
            if(null == loginSetting)
            {
                return true;
            }

            // OfficerInfo is created here, before Officers and Field are converted, because
            // convertOfficerSetting and convertFieldSetting dereference it without their own null
            // check.
            if (_vpuSettingData.OfficerInfo == null)
                _vpuSettingData.OfficerInfo = new Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo();
            _vpuSettingData.OfficerInfo.TimeStamp = convertTsSetting(loginSetting.Ts);
            convertOfficersSetting(loginSetting.Officers);
            convertFieldSetting(loginSetting.Field);
            convertAuthSetting(loginSetting.Auth);
            return true;
        }

        private bool convertOfficersSetting(OfficersSetting officers)
        {
            if (null == officers)
            {
                return true;
            }
            convertOfficerSetting(officers.Offcer);
            return true;
        }

        /// <summary>
        /// Expects two entries at indexes 0 and 1, one with Id 1 and one with Id 2, in either
        /// order. If either entry is null, the method returns true and leaves NameList as it was.
        /// If both exist but their Ids are not exactly 1 and 2, for example both 1 or one of them
        /// 3, it throws.
        /// </summary>
        private bool convertOfficerSetting(OfficerSetting officer)
        {
            if(officer == null)
            {
                return true;
            }
            if(officer[0] == null || officer[1] == null)
            {
                return true;
            }

            Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameInfo officerNameInfo1 = null;
            Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameInfo officerNameInfo2 = null;
            // NameList is replaced rather than appended to, so repeated conversions do not
            // duplicate names. The replacement happens before the Id check below, so a throw
            // leaves an empty list behind.
            _vpuSettingData.OfficerInfo.NameList = new Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameList();
            // Entries are routed by Id, not by position. Example: [Id 2, Id 1] still puts the Id 1
            // name first in NameList. If both entries carry Id 1, the second overwrites
            // officerNameInfo1, officerNameInfo2 stays null, and the check below throws.
            for (int i = 0; i < 2; i++)
            {
                if (1 == officer[i].Id.Value)
                {
                    officerNameInfo1 = new Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameInfo();

                    officerNameInfo1.FirstName = officer[i].First.ToString();
                    officerNameInfo1.MiddleName = officer[i].Middle.ToString();
                    officerNameInfo1.LastName = officer[i].Last.ToString();
                    officerNameInfo1.Id = officer[i].OID.ToString();
                }
                else if (2 == officer[i].Id.Value)
                {
                    officerNameInfo2 = new Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameInfo();

                    officerNameInfo2.FirstName = officer[i].First.ToString();
                    officerNameInfo2.MiddleName = officer[i].Middle.ToString();
                    officerNameInfo2.LastName = officer[i].Last.ToString();
                    officerNameInfo2.Id = officer[i].OID.ToString();
                }
            }

            if (officerNameInfo1 == null || officerNameInfo2 == null)
            {
                throw new Exception("Invalid input data");
            }

            _vpuSettingData.OfficerInfo.NameList.Add(officerNameInfo1);
            _vpuSettingData.OfficerInfo.NameList.Add(officerNameInfo2);

            return true;
        }

        /// <summary>
        /// Reads the five entries at positions 0 to 4 and routes each by its Id to field slot Id-1.
        /// Example: field[2] with Id 5 writes slot 4. An entry whose Id is outside 1 to 5 is
        /// skipped, and when two entries share an Id the later one wins. OfficerInfo must already
        /// exist; convertLoginSetting creates it first.
        /// </summary>
        private bool convertFieldSetting(FieldSetting field)
        {
            if(field == null)
            {
                return true;
            }

            for (int i = 0; i < OPTIONOSD_FIELD5_DEFAULT_LENGTH; i++)
            {
                if (1 == field[i].Id.Value)
                {
                    _vpuSettingData.OfficerInfo.SetFieldValue(0, field[i].Value.ToString());
                }
                else if (2 == field[i].Id.Value)
                {
                    _vpuSettingData.OfficerInfo.SetFieldValue(1, field[i].Value.ToString());
                }
                else if (3 == field[i].Id.Value)
                {
                    _vpuSettingData.OfficerInfo.SetFieldValue(2, field[i].Value.ToString());
                }
                else if (4 == field[i].Id.Value)
                {
                    _vpuSettingData.OfficerInfo.SetFieldValue(3, field[i].Value.ToString());
                }
                else if (5 == field[i].Id.Value)
                {
                    _vpuSettingData.OfficerInfo.SetFieldValue(4, field[i].Value.ToString());
                }
            }
            return true;
        }

        /// <summary>
        /// Reads two entries routed by Id: Id 1 fills FrontEndAuth and Id 2 fills ServerAuth. Each
        /// target gets the mode, ID and PW values copied directly. A null entry, or an entry with
        /// any other Id, leaves its target unchanged.
        /// </summary>
        private bool convertAuthSetting(AuthSetting auth)
        {
            if(auth == null)
            {
                return true;
            }
            if (_vpuSettingData.OfficerInfo == null)
                _vpuSettingData.OfficerInfo = new Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo();
            for (int i = 0; i < 2; i++)
            {
                if (auth[i] != null)
                {
                    if (1 == auth[i].Id.Value)
                    {
                        _vpuSettingData.OfficerInfo.FrontEndAuth._authMode = auth[i].AuthMode.Value;
                        _vpuSettingData.OfficerInfo.FrontEndAuth._authID = auth[i].AuthID.Value;
                        _vpuSettingData.OfficerInfo.FrontEndAuth._authPW = auth[i].AuthPW.Value;
                    }
                    else if (2 == auth[i].Id.Value)
                    {
                        _vpuSettingData.OfficerInfo.ServerAuth._authMode = auth[i].AuthMode.Value;
                        _vpuSettingData.OfficerInfo.ServerAuth._authID = auth[i].AuthID.Value;
                        _vpuSettingData.OfficerInfo.ServerAuth._authPW = auth[i].AuthPW.Value;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// CameraIn and Recording each create VideoAllocationInfo when it is missing, so either
        /// section may be absent from the XML without breaking the other.
        /// </summary>
        private bool convertStreamSettingsSetting(StreamSettingsSetting setting)
        {
            if (null == setting)
            {
                return true;
            }
            convertCameraInSetting(setting.CameraIn);
            convertRecordingSetting(setting.Recording);
            convertStreamingSetting(setting.Streaming);
            convertOsdSetting(setting.OSD);
            convertAudioInSetting(setting.AudioIn);
            convertRecAudioSetting(setting.RecAudio);
            return true;

        }

        /// <summary>
        /// Reads five entries and routes each by Id: Id 1 is the front camera and Ids 2 to 5 are
        /// the four other cameras, stored at CameraConnection[Id-1]. convertSwitchValue receives
        /// the current connection value as its second argument along with the Sw text.
        /// </summary>
        private bool convertCameraInSetting(CameraInSetting setting)
        {
            if (null == setting)
            {
                return true;
            }
            if(_vpuSettingData.VideoAllocationInfo == null)
                _vpuSettingData.VideoAllocationInfo = new VideoAllocationInfoVer25();

            for (int i = 0; i < 5; i++)
            {
                if (1 == setting[i].Id.Value)
                {
                    _vpuSettingData.VideoAllocationInfo.CameraConnection[0] = convertSwitchValue(setting[i].Sw.ToString(), _vpuSettingData.VideoAllocationInfo.CameraConnection[0]);
                    _vpuSettingData.VideoAllocationInfo.FrontCameraName = setting[i].Name.ToString();
                }
                else if (2 == setting[i].Id.Value)
                {
                    _vpuSettingData.VideoAllocationInfo.CameraConnection[1] = convertSwitchValue(setting[i].Sw.ToString(), _vpuSettingData.VideoAllocationInfo.CameraConnection[1]);
                    _vpuSettingData.VideoAllocationInfo.Other1CameraName = setting[i].Name.ToString();
                }
                else if (3 == setting[i].Id.Value)
                {
                    _vpuSettingData.VideoAllocationInfo.CameraConnection[2] = convertSwitchValue(setting[i].Sw.ToString(), _vpuSettingData.VideoAllocationInfo.CameraConnection[2]);
                    _vpuSettingData.VideoAllocationInfo.Other2CameraName = setting[i].Name.ToString();
                }
                else if (4 == setting[i].Id.Value)
                {
                    _vpuSettingData.VideoAllocationInfo.CameraConnection[3] = convertSwitchValue(setting[i].Sw.ToString(), _vpuSettingData.VideoAllocationInfo.CameraConnection[3]);
                    _vpuSettingData.VideoAllocationInfo.Other3CameraName = setting[i].Name.ToString();
                }
                else if (5 == setting[i].Id.Value)
                {
                    _vpuSettingData.VideoAllocationInfo.CameraConnection[4] = convertSwitchValue(setting[i].Sw.ToString(), _vpuSettingData.VideoAllocationInfo.CameraConnection[4]);
                    _vpuSettingData.VideoAllocationInfo.Other4CameraName = setting[i].Name.ToString();
                }

                // Created inside the loop so it exists before the camera-audio write below needs
                // it; the null test means it is created only once.
                if (_vpuSettingData.AudioAllocationInfo == null)
                    _vpuSettingData.AudioAllocationInfo = new AudioAllocationInfoVer25();


                // The model column gets either the group name or the model, as chosen by
                // _getCameraModelNameForVideoAllocationInfo; entries with any other Id are
                // ignored.
                switch (setting[i].Id.Value)
                {
                    case 1:
                        _vpuSettingData.VideoAllocationInfo.FrontCameraModelName = _getCameraModelNameForVideoAllocationInfo(setting[i]);
                        break;
                    case 2:
                        _vpuSettingData.VideoAllocationInfo.Other1CameraModelName = _getCameraModelNameForVideoAllocationInfo(setting[i]);
                        break;
                    case 3:
                        _vpuSettingData.VideoAllocationInfo.Other2CameraModelName = _getCameraModelNameForVideoAllocationInfo(setting[i]);
                        break;
                    case 4:
                        _vpuSettingData.VideoAllocationInfo.Other3CameraModelName = _getCameraModelNameForVideoAllocationInfo(setting[i]);
                        break;
                    case 5:
                        _vpuSettingData.VideoAllocationInfo.Other4CameraModelName = _getCameraModelNameForVideoAllocationInfo(setting[i]);
                        break;
                }

                // Only the other cameras, Ids 2 to 5, carry camera audio, and their flags go to
                // CameraAudioSelect[Id-2]. Example: Id 4 sets CameraAudioSelect[2], which becomes
                // true only when CamAudio.Sw is exactly "ON"; any other text, such as "OFF", gives
                // false.
                if (setting[i].Id.Value >= 2 && setting[i].Id.Value <= 5)
                {
                    //camaudioについて
                    if (setting[i].CamAudio.Sw.ToString() != null)
                    {
                        _vpuSettingData.AudioAllocationInfo.CameraAudioSelect[setting[i].Id.Value.Value - 2] = (ON == setting[i].CamAudio.Sw.ToString());
                    }
                    else
                    {
                        _vpuSettingData.AudioAllocationInfo.CameraAudioSelect[setting[i].Id.Value.Value - 2] = false;
                    }
                }

            }
            return true;
        }



        ///Model名かGroup名を返却する。
        ///Group名がReadonlyであったとしても、Groupの値でFlashを表示するため、
        /// Video欄にはModel名だけではなくGroup名を表示する。
        private string _getCameraModelNameForVideoAllocationInfo(CameraInSetting.CameraInValue camInVal)
        {
            // The group wins only when it is non-empty and CameraList.isCameraGroupName recognises
            // it; then CameraList's application-side name for it is returned. An empty or
            // unrecognised group falls back to the Model text.
            if (!String.IsNullOrEmpty(camInVal.Group.Value) && CameraList.isCameraGroupName(camInVal.Group.Value) )
            {
                return CameraList.getCameraGroupAPPName(camInVal.Group.Value);
            }
            else
            {
                return camInVal.Model.ToString();
            }
        }

        /// <summary>
        /// Uses the same Id routing as CameraIn: the resolution and bit rate for Id 1 go to the
        /// front-camera fields, and those for Ids 2 to 5 go to OtherCamera1 to OtherCamera4. Each
        /// converter receives the current field value as its second argument, and entries with any
        /// other Id are ignored.
        /// </summary>
        private bool convertRecordingSetting(RecordingSetting setting)
        {
            if (null == setting)
            {
                return true;
            }
            if (_vpuSettingData.VideoAllocationInfo == null)
                _vpuSettingData.VideoAllocationInfo = new VideoAllocationInfoVer25();

            for (int i = 0; i < 5; i++)
            {
                switch (setting[i].Id.Value)
                {
                    case 1:
                        _vpuSettingData.VideoAllocationInfo.ResolutionFrontCamera = convertResolution(setting[i].Resolution, _vpuSettingData.VideoAllocationInfo.ResolutionFrontCamera);
                        _vpuSettingData.VideoAllocationInfo.BitRateFrontCamera = convertBitRate(setting[i].Bps, _vpuSettingData.VideoAllocationInfo.BitRateFrontCamera);
                        break;
                    case 2:
                        _vpuSettingData.VideoAllocationInfo.ResolutionOtherCamera1 = convertResolution(setting[i].Resolution, _vpuSettingData.VideoAllocationInfo.ResolutionOtherCamera1);
                        _vpuSettingData.VideoAllocationInfo.BitRateOtherCamera1 = convertBitRate(setting[i].Bps, _vpuSettingData.VideoAllocationInfo.BitRateOtherCamera1);
                        break;
                    case 3:
                        _vpuSettingData.VideoAllocationInfo.ResolutionOtherCamera2 = convertResolution(setting[i].Resolution, _vpuSettingData.VideoAllocationInfo.ResolutionOtherCamera2);
                        _vpuSettingData.VideoAllocationInfo.BitRateOtherCamera2 = convertBitRate(setting[i].Bps, _vpuSettingData.VideoAllocationInfo.BitRateOtherCamera2);
                        break;
                    case 4:
                        _vpuSettingData.VideoAllocationInfo.ResolutionOtherCamera3 = convertResolution(setting[i].Resolution, _vpuSettingData.VideoAllocationInfo.ResolutionOtherCamera3);
                        _vpuSettingData.VideoAllocationInfo.BitRateOtherCamera3 = convertBitRate(setting[i].Bps, _vpuSettingData.VideoAllocationInfo.BitRateOtherCamera3);
                        break;
                    case 5:
                        _vpuSettingData.VideoAllocationInfo.ResolutionOtherCamera4 = convertResolution(setting[i].Resolution, _vpuSettingData.VideoAllocationInfo.ResolutionOtherCamera4);
                        _vpuSettingData.VideoAllocationInfo.BitRateOtherCamera4 = convertBitRate(setting[i].Bps, _vpuSettingData.VideoAllocationInfo.BitRateOtherCamera4);
                        break;
                }
            }
            return true;
        }

        private bool convertStreamingSetting(StreamingSetting setting)
        {
            return true;
        }
        #endregion
    }
}
