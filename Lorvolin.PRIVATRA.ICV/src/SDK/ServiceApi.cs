using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.IO;
#if MAIN
#else
#endif
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.APFW.WinAPI;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVSSDServiceAPIStub : ICVAPISender, IICVSSDServiceAPI
    {
        public ICVSSDServiceAPIStub(String processId) : base(processId) { }

        delegate string[] GetUnlockFailedSSDDelegate();
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0)]
        public string[] GetUnlockFailedSSD()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new GetUnlockFailedSSDDelegate(this.GetUnlockFailedSSD).Method;
            object[] args = new object[] { };
            ICVAPIMessage msg = CreateMessageData(args, method);
            return ((string[])DataContractUtil.toObject(SMsg(msg).ApiReturn, method.ReturnType));
        }
    }

    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class LoginUserDetailInfo
    {
        [DataMember]
        public string adDomain;
        [DataMember]
        public string adGUID;
        [DataMember]
        public Boolean adLogin;
        [DataMember]
        public string adPassword;
        [DataMember]
        public Boolean adSync;
        [DataMember]
        public string email;
        [DataMember]
        public string first;
        [DataMember]
        public List<Int32> groups;
        [DataMember]
        public string insertDate;
        [DataMember]
        public string last;
        [DataMember]
        public string lastUpdatePW;
        [DataMember]
        public Boolean machineUser;
        [DataMember]
        public string middle;
        [DataMember]
        public string note;
        [DataMember]
        public string password;
        [DataMember]
        public List<Lorvolin.PRIVATRA.ICV.BES.Base.Permission> permission;
        [DataMember]
        public Int16 sysID;
        [DataMember]
        public Int32 userID;
        [DataMember]
        public string userName;
        [DataMember]
        public string userNum;
        [DataMember]
        public Boolean validFlag;

        /// <summary>
        /// コンストラクタ（KFW・BES型⇒DBレイヤー型変換）
        /// </summary>
        /// <param name="userinfo"></param>
        public LoginUserDetailInfo(UserDetailInfo userinfo)
        {
            if (userinfo != null)
            {
                this.adDomain = userinfo.adDomain;
                this.adGUID = userinfo.adGUID;
                this.adLogin = userinfo.adLogin;
                this.adPassword = userinfo.adPassword;
                this.adSync = userinfo.adSync;
                this.email = userinfo.email;
                this.first = userinfo.first;
                this.groups = userinfo.groups;
                this.insertDate = Convert.ToString(userinfo.insertDate);
                this.last = userinfo.last;
                this.lastUpdatePW = userinfo.lastUpdatePW.HasValue ? Convert.ToString(userinfo.lastUpdatePW) : "";
                this.machineUser = userinfo.machineUser;
                this.middle = userinfo.middle;
                this.note = userinfo.note;
                this.password = userinfo.password;
                this.permission = userinfo.permission;
                this.sysID = userinfo.sysID;
                this.userID = userinfo.userID;
                this.userName = userinfo.userName;
                this.userNum = userinfo.userNum;
                this.validFlag = userinfo.validFlag;
            }
        }
    }

    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ProgressInfo
    {
        [DataMember]
        public int max;
        [DataMember]
        public int value;
        [DataMember]
        public ListItem itemdata;
        [DataMember]
        public string filename;
        [DataMember]
        public bool cancel;
        [DataMember]
        public ImportStatus status;
        [DataMember]
        public string progtext;
    }

    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class BECCtrlCommonData
    {
        public static Int32 LoginUserID = -1;
        public static Int16 LoginSysID = 0;
        public static String LoginUserName;

        public static List<Permission> PermissionList;
        public static Dictionary<string, ContentsInfo> searchResultContentsDic = new Dictionary<string, ContentsInfo>();
        public static IntPtr SDAutoWindowHandle;
        public static string RawPassword;
        //Passwordが暗号化されているかどうか
        public static bool encPass = false;
        /// <summary>
        /// BECのFreeFileldInfo型変換
        /// </summary>
        /// <param name="info"></param>
        public static void freefieldToWorkConvert(FreeFieldResult.FreeFieldDetailInfo info)
        {
            Freefieldinfo.sysID = info.sysID;
            Freefieldinfo.field1 = info.field1;
            Freefieldinfo.field2 = info.field2;
            Freefieldinfo.field3 = info.field3;
            Freefieldinfo.field4 = info.field4;
            Freefieldinfo.field5 = info.field5;
            Freefieldinfo.insertDate = Convert.ToString(info.insertDate);
        }

        /// <summary>
        /// WorkerのFreeFileldInfo型変換
        /// </summary>
        /// <returns></returns>
        public static FreeFieldResult.FreeFieldDetailInfo freefieldFromWorkConvert()
        {
            FreeFieldResult.FreeFieldDetailInfo info = new FreeFieldResult.FreeFieldDetailInfo();

            info.sysID = Freefieldinfo.sysID;
            info.field1 = Freefieldinfo.field1;
            info.field2 = Freefieldinfo.field2;
            info.field3 = Freefieldinfo.field3;
            info.field4 = Freefieldinfo.field4;
            info.field5 = Freefieldinfo.field5;
            DateTime.TryParse(Freefieldinfo.insertDate, out info.insertDate);

            return info;
        }

        public static FreeFieldInfo Freefieldinfo = new FreeFieldInfo();

        /// <summary>
        /// サーバ終了処理
        /// </summary>
        public static void ForceClose()
        {
            try
            {
                ForceCancelImportProcessing();

                ICVApplication.AppCtx.AppExit();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// SD自動取込み処理強制中断
        /// </summary>
        public static void ForceCancelImportProcessing()
        {
            try
            {
                if (SDAutoWindowHandle != (IntPtr)0)
                {
                    uint WM_SDAUTO_CANCEL = 0x466;
                    WindowsAPI.SendMessage(SDAutoWindowHandle, WM_SDAUTO_CANCEL, 3, 1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// SD自動取込み処理中かどうかチェック
        /// </summary>
        /// <returns></returns>
        public static bool CheckAutoImportIsProcessing()
        {
            bool result = false;
            try
            {
                int AutoIsProcessing = 0;
                if (SDAutoWindowHandle != (IntPtr)0)
                {
                    uint WM_SDAUTO_CANCEL = 0x466;
                    AutoIsProcessing = WindowsAPI.SendMessage(SDAutoWindowHandle, WM_SDAUTO_CANCEL, 3, 0);
                }
                if (AutoIsProcessing != 0)
                {
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 複合キー文字列取得
        /// </summary>
        /// <param name="sysID"></param>
        /// <param name="entityID"></param>
        /// <returns></returns>
        public static String KeyString(int sysID, int entityID)
        {
            return sysID.ToString() + "-" + entityID.ToString();
        }

        /// <summary>
        /// 複合キー文字列からのSysID取得
        /// </summary>
        /// <param name="keyStr"></param>
        /// <returns></returns>
        public static int SysIDFromKeyString(string keyStr)
        {
            if (string.IsNullOrEmpty(keyStr) || keyStr.IndexOf("-") == -1)
            {
                throw new ArgumentException();
            }

            String[] splitKeyStr = keyStr.Split(new char[] { '-' });
            if (splitKeyStr.Length != 2)
            {
                throw new ArgumentException();
            }

            return Int32.Parse(splitKeyStr[0]);
        }

        /// <summary>
        /// 複合キー文字列からのEntityID取得
        /// </summary>
        /// <param name="keyStr"></param>
        /// <returns></returns>
        public static int EntityIDFromKeyString(string keyStr)
        {
            if (string.IsNullOrEmpty(keyStr) || keyStr.IndexOf("-") == -1)
            {
                throw new ArgumentException();
            }

            String[] splitKeyStr = keyStr.Split(new char[] { '-' });
            if (splitKeyStr.Length != 2)
            {
                throw new ArgumentException();
            }

            return Int32.Parse(splitKeyStr[1]);
        }

        /// <summary>
        /// mp4ファイルのview用URLを取得（サーバ側にて変換）
        /// </summary>
        /// <param name="convertinfo"></param>
        /// <param name="mp4TargetInfo"></param>
        /// <returns></returns>
        public static Lorvolin.PRIVATRA.ICV.FESDK.ResultCode GetMP4ViewerStreamFiles(MP4ConvertInfo convertinfo, ref AVVDef.MP4ViewerStreamFiles mp4TargetInfo)
        {
            try
            {
                String host = null;
                using (var setMgr = BES.Base.CreateBaseInstance.CreateSetManager())
                {
                    host = setMgr.OnlyHost.Trim();
                }

                foreach (MP4FileInfo finfo in convertinfo.files)
                {
                    string httpPortNo = convertinfo.isUseAzureProxyServer
                                ? System.Configuration.ConfigurationManager.AppSettings["APSHttpPortName"]
                                : System.Configuration.ConfigurationManager.AppSettings["HttpPortName"];

                    string mediaFilePath = PathEx.Combine(convertinfo.path, finfo.filename);

                    string mp4UrlStr = "http://" + host + ":" + httpPortNo + "/" + System.Web.HttpUtility.UrlEncode(mediaFilePath);

                    if (finfo.kind == Lorvolin.PRIVATRA.ICV.BES.Base.ContentsFileKind.MP4)
                    {
                        mp4TargetInfo.mp4List.Add(mp4UrlStr);
                    }
                    else if (finfo.kind == Lorvolin.PRIVATRA.ICV.BES.Base.ContentsFileKind.VTT)
                    {
                        //WebVttファイルパス
                        var ext = System.IO.Path.GetExtension(finfo.filename);
                        if (!string.IsNullOrEmpty(ext) && ".vtt".Equals(ext.ToLower()))
                        {
                            mp4TargetInfo.vttList.Add(mp4UrlStr);
                        }
                    }
                }

                mp4TargetInfo.mp4List.Sort();
                mp4TargetInfo.vttList.Sort();

                return FESDK.ResultCode.Success;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(e);
                return FESDK.ResultCode.FileError;
            }
        }

        /// <summary>
        /// BEC-WORK変換
        /// </summary>
        /// <param name="VdeoWList"></param>
        /// <param name="VideoList"></param>
        public static void ContentsInfoFromWorkConvert(List<ContentsDetailInfoW> VdeoWList, out List<ContentsInfo> VideoList)
        {
            VideoList = new List<ContentsInfo>();
            foreach (ContentsDetailInfoW detail in VdeoWList)
            {
                ContentsInfo entity = new ContentsInfo();

                entity.caseFile.AddRange(detail.caseFile);
                entity.classifyTag.AddRange(detail.classifyTag);
                entity.entityID = detail.entityID;
                entity.field1 = detail.field1;
                entity.field2 = detail.field2;
                entity.field3 = detail.field3;
                entity.field4 = detail.field4;
                entity.field5 = detail.field5;
                entity.isDuplicated = detail.isDuplicated;
                entity.kind = (BES.Base.ContentsKind)detail.kind;
                entity.linkID = detail.linkID;
                entity.linkSortNo = detail.linkSortNo;
                entity.mainFile = detail.mainFile;
                entity.mainVideo = detail.mainVideo;
                entity.nextEntityID = detail.nextEntityID;
                entity.officer1 = detail.officer1;
                entity.officer2 = detail.officer2;
                entity.Path = detail.Path;
                entity.recordDR = detail.recordDR;
                entity.recordED = FEBaseUtil.CnvToDateTime(detail.recordED);
                entity.recordInterval = detail.recordInterval;
                entity.recordPreST = FEBaseUtil.CnvToDateTime(detail.recordPreST);
                entity.recordRate = detail.recordRate;
                entity.recordST = FEBaseUtil.CnvToDateTime(detail.recordST);
                entity.subVideo = detail.subVideo;
                entity.sysID = detail.sysID;
                entity.timeZone = detail.timeZone;
                entity.timeZone2 = detail.timeZone2;
                entity.timeZoneGmt = detail.timeZoneGmt;
                entity.totalDurationSec1 = detail.totalDurationSec1;
                entity.totalDurationSec2 = detail.totalDurationSec2;
                entity.totalDurationSec3 = detail.totalDurationSec3;
                entity.totalDurationSec4 = detail.totalDurationSec4;
                entity.totalDurationSec5 = detail.totalDurationSec5;
                entity.uploadStartTime = FEBaseUtil.CnvToDateTime(detail.uploadStartTime).Value;
                entity.recVersion = detail.recVersion;

                VideoList.Add(entity);
            }
        }

        /// <summary>
        /// WORK-BEC変換
        /// </summary>
        /// <param name="VdeoList"></param>
        /// <param name="VideoWList"></param>
        public static void ContentsInfoToWorkConvert(List<ContentsInfo> VdeoList, out List<ContentsDetailInfoW> VideoWList)
        {
            VideoWList = new List<ContentsDetailInfoW>();
            foreach (ContentsInfo entity in VdeoList)
            {
                ContentsDetailInfoW detail = new ContentsDetailInfoW();

                detail.caseFile.AddRange(entity.caseFile);
                detail.classifyTag.AddRange(entity.classifyTag);
                detail.entityID = entity.entityID;
                detail.field1 = entity.field1;
                detail.field2 = entity.field2;
                detail.field3 = entity.field3;
                detail.field4 = entity.field4;
                detail.field5 = entity.field5;
                detail.isDuplicated = entity.isDuplicated;
                detail.kind = (ContentsDetailInfoW.ContentsKind)entity.kind;
                detail.linkID = entity.linkID;
                detail.linkSortNo = entity.linkSortNo;
                detail.mainFile = entity.mainFile;
                detail.mainVideo = entity.mainVideo;
                detail.nextEntityID = entity.nextEntityID;
                detail.officer1 = entity.officer1;
                detail.officer2 = entity.officer2;
                detail.Path = entity.Path;
                detail.recordDR = entity.recordDR;
                detail.recordED = FEBaseUtil.CnvFromDateTime(entity.recordED);
                detail.recordInterval = entity.recordInterval;
                detail.recordPreST = FEBaseUtil.CnvFromDateTime(entity.recordPreST);
                detail.recordRate = entity.recordRate;
                detail.recordST = FEBaseUtil.CnvFromDateTime(entity.recordST);
                detail.subVideo = entity.subVideo;
                detail.sysID = entity.sysID;
                detail.timeZone = entity.timeZone;
                detail.timeZone2 = entity.timeZone2;
                detail.timeZoneGmt = entity.timeZoneGmt;
                detail.totalDurationSec1 = entity.totalDurationSec1;
                detail.totalDurationSec2 = entity.totalDurationSec2;
                detail.totalDurationSec3 = entity.totalDurationSec3;
                detail.totalDurationSec4 = entity.totalDurationSec4;
                detail.totalDurationSec5 = entity.totalDurationSec5;
                detail.uploadStartTime = FEBaseUtil.CnvFromDateTime(entity.uploadStartTime);
                detail.recVersion = entity.recVersion;

                VideoWList.Add(detail);
            }
        }
    }

    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class SearchResult
    {
        [DataMember]
        public ContentsStatus contentsStat;
        [DataMember]
        public List<ContentsDetailInfoW> contInfo = new List<ContentsDetailInfoW>();
        [DataMember]
        public ShowErrorInfo resinfo;
    }

    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ContentsGetDAInfoW
    {
        [DataMember]
        public List<ContentsGetParamDAInfo> info = new List<ContentsGetParamDAInfo>();

        //建設業法対応 リマッピングのデータアーカイブ依頼を行うかどうか確認するための取得項目切り出し。
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class ContentsGetParamDAInfo
        {
            [DataMember]
            public Int16 sysID;
            [DataMember]
            public Int32 entityID;
            [DataMember]
            public Int32 status;
            [DataMember]
            public string mailaddress;
        }
    }

    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ContentsDetailInfoW
    {
        public enum ContentsKind : int
        {
            /// <summary> データなし </summary>
            Nothing = 0,
            /// <summary> AVファイル </summary>
            AVContents = 1,
            /// <summary> Else </summary>
            ElseContents = 2,
            /// <summary> WCAMファイル </summary>
            WCAMContents = 3,
            /// <summary> AV3.0ファイル </summary>
            AV3Contents = 4,
            /// <summary> BWC Mk2ファイル </summary>
            BWCMk2Contents = 5,
            /// <summary> 固定系セキュリティ </summary>
            FixedSecurityContents = 6,
            /// <summary> BWC4.0ファイル </summary>
            Bwc4Contents = 8,
            /// <summary> Mk4カメラ動画 </summary>
            Mk4Contents = 9
        };
        [DataMember]
        public string contentsID;
        [DataMember]
        public ContentsKind kind;
        [DataMember]
        public string mainFile;
        [DataMember]
        public string recordST;
        [DataMember]
        public string timeZone;
        [DataMember]
        public string officer1;
        [DataMember]
        public string officer2;
        [DataMember]
        public List<string> classifyTag = new List<string>();
        [DataMember]
        public string field1;
        [DataMember]
        public string field2;
        [DataMember]
        public string field3;
        [DataMember]
        public string field4;
        [DataMember]
        public string field5;
        [DataMember]
        public List<string> caseFile = new List<string>();
        [DataMember]
        public string uploadStartTime;
        [DataMember]
        public Int32? redactCount;
        [DataMember]
        public Int32? publishCount;
        [DataMember]
        public Int16 sysID;
        [DataMember]
        public Int32 entityID;
        [DataMember]
        public String recordPreST;
        [DataMember]
        public String recordED;
        [DataMember]
        public String timeZone2;
        [DataMember]
        public String timeZoneGmt;
        [DataMember]
        public String Path;
        [DataMember]
        public Boolean mainVideo;
        [DataMember]
        public Boolean subVideo;
        [DataMember]
        public Int32? preEntityID;
        [DataMember]
        public Int32? nextEntityID;
        [DataMember]
        public Int32 recordDR;
        [DataMember]
        public String recordRate;
        [DataMember]
        public Boolean recordInterval;
        [DataMember]
        public Boolean isDuplicated;
        [DataMember]
        public Int32? linkID;
        [DataMember]
        public Int32? linkSortNo;
        [DataMember]
        public double totalDurationSec1;
        [DataMember]
        public double totalDurationSec2;
        [DataMember]
        public double totalDurationSec3;
        [DataMember]
        public double totalDurationSec4;
        [DataMember]
        public double totalDurationSec5;
        [DataMember]
        public Boolean? isSplitFile;
        [DataMember]
        public int MP4FileCount;
        [DataMember]
        public VerifyNonAV verifyNonAV;
        #region DispDateTimeRegion

        [DataMember]
        public new int? storageProtocol;
        [DataMember]
        public new int? dataArchiveStatus;
        [DataMember]
        public new string dataArchiveMailAddress;

        #endregion DispDateTimeRegion

        [DataMember]
        public string recVersion;
        [DataMember]
        public int? contStatus;

        public int? DisplayRedactCount()
        {
            return getRedactPublishValue(redactCount);
        }

        public int? DisplayPublishCount()
        {
            return getRedactPublishValue(publishCount);
        }

        private int? getRedactPublishValue(int? value)
        {
            if (!value.HasValue || value == 0)
            {
                return null;
            }
            return value;
        }
    }
}
