/*
 * Defines camera model names in two forms, an application-side name and a VPU-side value, and
 * converts between them. Individual models use the same model string in both forms, while camera
 * groups have a display name on the application side and a short code on the VPU side. Instance
 * methods translate names through two parallel arrays by shared index and hand out fixed
 * per-instance lists. Static methods resolve a group name, a group code or a member model string
 * to a group name or code using static member lists. No member of the class writes to these arrays
 * after construction.
 */
using System;
using System.Linq;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// カメラ機種リスト
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class CameraList
    {
        /// <summary>
        /// アプリタイプ支給カメラ名定義(V3以降)
        /// </summary>
        public const string APP_ICV_VC30 = "WV-VC30";
        /// <summary>
        /// Each individual model has the same string as its matching VPU_ constant, so converting
        /// it between forms returns the same text; only the Cert group names differ between the two
        /// forms.
        /// </summary>
        public const string APP_ICV_VC31 = "WV-VC31";
        public const string APP_ICV_VC32 = "WV-VC32";
        public const string APP_ICV_VC35 = "WV-VC35";
        public const string APP_IPRO_SF549 = "WV-SF549";
        public const string APP_IPRO_SF335 = "WV-SF335";
        public const string APP_IPRO_SF346 = "WV-SF346";
        public const string APP_IPRO_SW115 = "WV-SW115";
        public const string APP_IPRO_SW158 = "WV-SW158";
        public const string APP_IPRO_GXE100 = "WJ-GXE100";
        public const string APP_IPRO_CertHDDome = "Cert HD Dome";
        public const string APP_IPRO_CertFullHDDome = "Cert Full HD Dome";
        public const string APP_IPRO_CertFullHDCompact = "Cert Full HD Compact";
        public const string APP_IPRO_CertHDCompact = "Cert HD Compact";

        /// <summary>
        /// VPU種類定義
        /// </summary>
        public const string VPU_ICV_VC30 = "WV-VC30";
        public const string VPU_ICV_VC31 = "WV-VC31";
        public const string VPU_ICV_VC32 = "WV-VC32";
        public const string VPU_ICV_VC35 = "WV-VC35";
        public const string VPU_ICV_VCF41P = "WV-VCF41P";
        public const string VPU_IPRO_SF549 = "WV-SF549";
        public const string VPU_IPRO_SF335 = "WV-SF335";
        public const string VPU_IPRO_SF346 = "WV-SF346";
        public const string VPU_IPRO_SW115 = "WV-SW115";
        public const string VPU_IPRO_SW158 = "WV-SW158";
        public const string VPU_IPRO_GXE100 = "WJ-GXE100";
        /// <summary>
        /// Group values are short codes rather than names; VPU_IPRO_GROUP_NONE is what
        /// getCameraGroupVPUValue returns when a name matches no group.
        /// </summary>
        public const string VPU_IPRO_GROUP_NONE = "0";
        public const string VPU_IPRO_CertHDDome = "1";
        public const string VPU_IPRO_CertFullHDDome = "2";
        public const string VPU_IPRO_CertFullHDCompact = "3";
        public const string VPU_MODEL_EMPTY = "";
        /// <summary>
        /// These private model strings never pass through the APP/VPU conversion; they appear only
        /// in the group member lists and in _AllCamList_forBEACameraModelName, so a name such as
        /// WV-SFR531 is resolved to its group only by the static group methods.
        /// </summary>
        private const string VPU_IPRO_SFN310A = "WV-SFN310A";
        private const string VPU_IPRO_SFR310A = "WV-SFR310A";
        private const string VPU_IPRO_SFR531 = "WV-SFR531";
        private const string VPU_IPRO_SFV130 = "WV-SFV130";

        /// <summary>
        /// アプリタイプ支給カメラ名定義（Carat6）
        /// </summary>
        public const string APP_IPRO_CertFullHDDome2 = "Cert Full HD Dome2";
        public const string VPU_IPRO_CertHDCompact = "4";
        public const string VPU_IPRO_CertFullHDDome2 = "5";
        private const string VPU_IPRO_S2110 = "WV-S2110";
        private const string VPU_IPRO_S2211L = "WV-S2211L";
        private const string VPU_IPRO_S2231L = "WV-S2231L";
        private const string VPU_IPRO_SFV110 = "WV-SFV110";
        private const string VPU_IPRO_S6130 = "WV-S6130";

        /// <summary>
        /// アプリタイプ支給カメラ名定義（Carat9）
        /// </summary>
        public const string APP_IPRO_CertFullHDCompact2 = "Cert Full HD Compact2";
        public const string VPU_IPRO_CertFullHDCompact2 = "6";
        private const string VPU_IPRO_S2531L = "WV-S2531L";
        private const string VPU_IPRO_S3511L = "WV-S3511L";
        private const string VPU_IPRO_S3531L = "WV-S3531L";

        /// <summary>
        /// アプリタイプ支給カメラ名リスト定義(Carat10)
        /// </summary>
        public const string APP_ICV_VCF41P = "WV-VCF41P";

        /// <summary>
        /// Returns the field's own array rather than a copy, so a caller that writes to an element
        /// changes the list seen by every later call on this instance; the other list properties
        /// behave the same way.
        /// </summary>
        public string[] FrontCamList
        {
            get
            {
                return _frontCamList;
            }
        }

        public string[] OtherCamList
        {
            get
            {
                return _otherCamList;
            }
        }

        /// <summary>
        /// Holds VPU-side values, including the group codes and WV-VCF41P, unlike FrontCamList and
        /// OtherCamList, which hold application names.
        /// </summary>
        public string[] AllCamList
        {
            get
            {
                return _AllCamList;
            }
        }

        /// <summary>
        /// Holds the application names of the individual models plus every group member model, but
        /// none of the group names or codes.
        /// </summary>
        public string[] AllCamList_forBEACameraModelName
        {
            get
            {
                return _AllCamList_forBEACameraModelName;
            }
        }

        /// <summary>
        /// Index 0 selects the front list, 1 through 4 select the other list, and any other value,
        /// including negatives, yields null, so callers must check for null; for example CamList(3)
        /// returns OtherCamList and CamList(5) returns null.
        /// </summary>
        public string[] CamList(int no)
        {
            if (no == 0)
            {
                return FrontCamList;
            }
            else if (no >= 1 && no <= 4)
            {
                return OtherCamList;
            }

            return null;
        }

        /// <summary>
        /// アプリ支給カメラ名からVPU支給カメラ名を獲得する
        /// </summary>
        /// <param name="name">カメラ名</param>
        /// <returns>名隊応答名</returns>
        public string CameraModelAPPtoVPU(string name)
        {
            // Linear search over _appList; the first index whose entry equals name picks the entry
            // at the same index in _vpuList, which is why both arrays must keep the same order and
            // length. For example "Cert Full HD Dome2" sits at index 12 in _appList and maps to
            // VPU_IPRO_CertFullHDDome2 at index 12 in _vpuList.
            for (var i = 0; i < _appList.Length; i++)
            {
                if (name == _appList[i])
                {
                    // Guards against _vpuList being shorter than _appList; an entry without a
                    // partner is skipped and the loop continues.
                    if (i < _vpuList.Length)
                    {
                        return _vpuList[i];
                    }
                }
            }
            // Names not in _appList, including null and member models such as WV-S2110, come back
            // unchanged.
            return name;
        }
        /// <summary>
        /// VPU種類定義からから、 アプリ支給カメラ名を獲得する
        /// </summary>
        /// <param name="name">カメラ名</param>
        /// <returns>名隊応答名</returns>
        public string CameraModelVPUtoAPP(string name)
        {
            // Mirror of CameraModelAPPtoVPU that searches _vpuList instead; the group code
            // VPU_IPRO_CertHDCompact at index 13 returns "Cert HD Compact" from index 13 of
            // _appList.
            for (var i = 0; i < _vpuList.Length; i++)
            {
                if (name == _vpuList[i])
                {
                    if (i < _appList.Length)
                    {
                        return _appList[i];
                    }
                }
            }
            // Unknown values, including WV-VCF41P and VPU_IPRO_GROUP_NONE, are returned as given.
            return name;
        }

        /// <summary>
        /// カメラグループかどうかをチェックする
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool isCameraGroupName(string name)
        {
            // Calling Equals on the constant rather than on name means a null name gives false
            // instead of throwing. Only the six group names and six group codes match; a member
            // model such as WV-SFR531 returns false even though getCameraGroupAPPName resolves it
            // to a group.
            if (APP_IPRO_CertHDDome.Equals(name)
                || VPU_IPRO_CertHDDome.Equals(name)
                || APP_IPRO_CertFullHDDome.Equals(name)
                || VPU_IPRO_CertFullHDDome.Equals(name)
                || APP_IPRO_CertFullHDCompact.Equals(name)
                || VPU_IPRO_CertFullHDCompact.Equals(name)
                || APP_IPRO_CertHDCompact.Equals(name)
                || VPU_IPRO_CertHDCompact.Equals(name)
                || APP_IPRO_CertFullHDDome2.Equals(name)
                || VPU_IPRO_CertFullHDDome2.Equals(name)
                || APP_IPRO_CertFullHDCompact2.Equals(name)
                || VPU_IPRO_CertFullHDCompact2.Equals(name))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// カメラグループ名をVPU用名称から返す（Carat6対応)
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string getCameraGroupAPPName(string name)
        {
            // Accepts a group name, its code or any member model string, and the first matching
            // branch wins. No string appears in two branches, so the order does not change
            // results. For example "WV-S3511L" is in _group4CamList, so the result is "Cert HD
            // Compact".
            if (APP_IPRO_CertHDDome.Equals(name) || VPU_IPRO_CertHDDome.Equals(name) || _group1CamList.Contains(name))
            {
                return APP_IPRO_CertHDDome;
            }
            else if (APP_IPRO_CertFullHDDome.Equals(name) || VPU_IPRO_CertFullHDDome.Equals(name) || _group2CamList.Contains(name))
            {
                return APP_IPRO_CertFullHDDome;
            }
            else if (APP_IPRO_CertFullHDCompact.Equals(name) || VPU_IPRO_CertFullHDCompact.Equals(name) || _group3CamList.Contains(name))
            {
                return APP_IPRO_CertFullHDCompact;
            }
            else if (APP_IPRO_CertHDCompact.Equals(name) || VPU_IPRO_CertHDCompact.Equals(name) || _group4CamList.Contains(name))
            {
                return APP_IPRO_CertHDCompact;
            }
            else if (APP_IPRO_CertFullHDDome2.Equals(name) || VPU_IPRO_CertFullHDDome2.Equals(name) || _group5CamList.Contains(name))
            {
                return APP_IPRO_CertFullHDDome2;
            }
            else if (APP_IPRO_CertFullHDCompact2.Equals(name) || VPU_IPRO_CertFullHDCompact2.Equals(name) || _group6CamList.Contains(name))
            {
                return APP_IPRO_CertFullHDCompact2;
            }

            // An empty string means no group, unlike getCameraGroupVPUValue, which returns
            // VPU_IPRO_GROUP_NONE for the same input.
            return "";
        }

        /// <summary>
        /// カメラグループ名をVPU用名から返す
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string getCameraGroupVPUValue(string name)
        {
            // VPU用値、APP用での名称双方が入ってくる可能性あり
            if (APP_IPRO_CertHDDome.Equals(name) || VPU_IPRO_CertHDDome.Equals(name) || _group1CamList.Contains(name))
            {
                return VPU_IPRO_CertHDDome;
            }
            else if (APP_IPRO_CertFullHDDome.Equals(name) || VPU_IPRO_CertFullHDDome.Equals(name) || _group2CamList.Contains(name))
            {
                return VPU_IPRO_CertFullHDDome;
            }
            else if (APP_IPRO_CertFullHDCompact.Equals(name) || VPU_IPRO_CertFullHDCompact.Equals(name) || _group3CamList.Contains(name))
            {
                return VPU_IPRO_CertFullHDCompact;
            }
            else if (APP_IPRO_CertHDCompact.Equals(name) || VPU_IPRO_CertHDCompact.Equals(name) || _group4CamList.Contains(name))
            {
                return VPU_IPRO_CertHDCompact;
            }
            else if (APP_IPRO_CertFullHDDome2.Equals(name) || VPU_IPRO_CertFullHDDome2.Equals(name) || _group5CamList.Contains(name))
            {
                // Example: "WV-S6130" is in _group5CamList, so this returns
                // VPU_IPRO_CertFullHDDome2, the same value CameraModelAPPtoVPU gives for "Cert
                // Full HD Dome2".
                return VPU_IPRO_CertFullHDDome2;
            }
            else if (APP_IPRO_CertFullHDCompact2.Equals(name) || VPU_IPRO_CertFullHDCompact2.Equals(name) || _group6CamList.Contains(name))
            {
                return VPU_IPRO_CertFullHDCompact2;
            }

            // Any unmatched input, including null, ends here, so callers compare the result with
            // VPU_IPRO_GROUP_NONE rather than with an empty string.
            return VPU_IPRO_GROUP_NONE;
        }

        /// <summary>
        /// _appList and _vpuList are parallel arrays read together by the two conversion methods;
        /// inserting a model into one without the other at the same position shifts every later
        /// mapping. Group entries sit at indexes 10 to 15 in both.
        /// </summary>
        private string[] _appList = new string[] {APP_ICV_VC30, APP_ICV_VC31, APP_ICV_VC32, APP_ICV_VC35, APP_IPRO_SF335, APP_IPRO_SF346, APP_IPRO_SF549, APP_IPRO_SW115, APP_IPRO_SW158, APP_IPRO_GXE100
                                                  ,APP_IPRO_CertHDDome,APP_IPRO_CertFullHDDome,APP_IPRO_CertFullHDDome2,APP_IPRO_CertHDCompact,APP_IPRO_CertFullHDCompact,APP_IPRO_CertFullHDCompact2 };

        private string[] _vpuList = new string[] {VPU_ICV_VC30, VPU_ICV_VC31, VPU_ICV_VC32, VPU_ICV_VC35, VPU_IPRO_SF335, VPU_IPRO_SF346, VPU_IPRO_SF549, VPU_IPRO_SW115, VPU_IPRO_SW158, VPU_IPRO_GXE100
                                                  ,VPU_IPRO_CertHDDome, VPU_IPRO_CertFullHDDome, VPU_IPRO_CertFullHDDome2, VPU_IPRO_CertHDCompact, VPU_IPRO_CertFullHDCompact, VPU_IPRO_CertFullHDCompact2 };

        /// <summary>
        /// Fourteen application names; VC30 and VC35 appear here but not in _otherCamList, while
        /// VC31 and VC32 appear only there.
        /// </summary>
        private string[] _frontCamList = new string[] { APP_ICV_VC30, APP_ICV_VC35, APP_IPRO_SF335, APP_IPRO_SF346, APP_IPRO_SF549, APP_IPRO_SW115, APP_IPRO_SW158, APP_IPRO_GXE100
                                                  ,APP_IPRO_CertHDDome,APP_IPRO_CertFullHDDome,APP_IPRO_CertFullHDDome2,APP_IPRO_CertHDCompact, APP_IPRO_CertFullHDCompact, APP_IPRO_CertFullHDCompact2 };

        /// <summary>
        /// Twelve entries; besides the VC difference it lacks Cert HD Compact and Cert Full HD
        /// Compact2, so those groups cannot be chosen from OtherCamList.
        /// </summary>
        private string[] _otherCamList = new string[] { APP_ICV_VC31, APP_ICV_VC32, APP_IPRO_SF335, APP_IPRO_SF346, APP_IPRO_SF549, APP_IPRO_SW115, APP_IPRO_SW158, APP_IPRO_GXE100
                                                  ,APP_IPRO_CertHDDome,APP_IPRO_CertFullHDDome,APP_IPRO_CertFullHDDome2,APP_IPRO_CertFullHDCompact };

        /// <summary>
        /// Seventeen VPU values; the group codes follow a different order than in _vpuList, which
        /// affects only listing order because no method indexes this array against another.
        /// </summary>
        private string[] _AllCamList = new string[] { VPU_ICV_VC30, VPU_ICV_VC31, VPU_ICV_VC32, VPU_ICV_VC35, VPU_ICV_VCF41P, VPU_IPRO_SF335, VPU_IPRO_SF346, VPU_IPRO_SF549, VPU_IPRO_SW115, VPU_IPRO_SW158, VPU_IPRO_GXE100
                                                  ,VPU_IPRO_CertHDDome, VPU_IPRO_CertFullHDDome, VPU_IPRO_CertFullHDCompact, VPU_IPRO_CertFullHDCompact2, VPU_IPRO_CertHDCompact, VPU_IPRO_CertFullHDDome2 };

        // FE側で表示用カメラ名に差し替えてCP通信するため
        private string[] _AllCamList_forBEACameraModelName = new string[] { APP_ICV_VC30, APP_ICV_VC31, APP_ICV_VC32, APP_ICV_VC35, APP_IPRO_SF335, APP_IPRO_SF346, APP_IPRO_SF549, APP_IPRO_SW115, APP_IPRO_SW158, APP_IPRO_GXE100, 
                                                  VPU_IPRO_SFN310A, VPU_IPRO_SFR310A, VPU_IPRO_SFR531, VPU_IPRO_SFV130, VPU_IPRO_S2110, VPU_IPRO_S2211L, VPU_IPRO_S2231L, VPU_IPRO_S6130, VPU_IPRO_SFV110, VPU_IPRO_S2531L, VPU_IPRO_S3511L, VPU_IPRO_S3531L};

        /// <summary>
        /// Static member lists shared by all instances and read only by the two static group
        /// methods; each of the twelve private model strings belongs to exactly one list, so a
        /// model always resolves to a single group.
        /// </summary>
        private static string[] _group1CamList = new string[] { VPU_IPRO_SFN310A, VPU_IPRO_SFR310A, VPU_IPRO_S2110, VPU_IPRO_S2211L };
        private static string[] _group2CamList = new string[] { VPU_IPRO_SFR531 };
        private static string[] _group3CamList = new string[] { VPU_IPRO_SFV130 };
        private static string[] _group4CamList = new string[] { VPU_IPRO_SFV110, VPU_IPRO_S3511L };
        private static string[] _group5CamList = new string[] { VPU_IPRO_S2231L, VPU_IPRO_S6130, VPU_IPRO_S2531L };
        private static string[] _group6CamList = new string[] { VPU_IPRO_S3531L };

    }
}
