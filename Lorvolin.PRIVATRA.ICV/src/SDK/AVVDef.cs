/*
 * Defines the data objects passed between the AV viewer and the code that launches it: a five-slot
 * string config with default labels, the kinds of caller, a start-parameter bag, UI startup info
 * that wraps those start parameters together with play files and view info, a PC setting stored as
 * XML, a log record, and MP4 viewer startup and stream-file objects. Every class here except
 * PcSetting is a DataContract type whose properties carry DataMember, so those classes travel
 * through DataContract serialization. PcSetting instead uses Serializable and XmlElement names.
 * The behaviour kept here is small: numbered access to the config slots, checks on the caller
 * kind, and values derived from the MP4 conversion info, namely play start and end times,
 * duration, and whether video or audio is present.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.APFW.Util.DrawUtil;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// AVV(AV Viewer用情報)
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class AVVDef
    {
        /// <summary>
        /// MP4再生時の鍵格納キー名
        /// </summary>
        public static string MP4PlayActXKey = "MP4Play";

        /// <summary>
        /// 設定ファイル
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Obfuscation(Exclude = false, Feature = "-constants")]
        [DataContract]
        public class AVViewerConfig
        {
            /// <summary>
            /// These five labels are what a newly constructed config holds in Field1 to Field5, in
            /// this order, and GetField returns them until SetField or an assigned value replaces
            /// them.
            /// </summary>
            public const string FLD1_DEF = "Agency";
            public const string FLD2_DEF = "Unit";
            public const string FLD3_DEF = "Shift";
            public const string FLD4_DEF = "Area";
            public const string FLD5_DEF = "VehicleID";

            /// <summary>
            /// FE中継付属情報1
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string Field1 { get; set; }

            /// <summary>
            /// FE中継付属情報2
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string Field2 { get; set; }

            /// <summary>
            /// FE中継付属情報3
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string Field3 { get; set; }

            /// <summary>
            /// FE中継付属情報4
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string Field4 { get; set; }

            /// <summary>
            /// FE中継付属情報5
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string Field5 { get; set; }

            /// <summary>
            /// 初期値コンストラクタ
            /// </summary>
            public AVViewerConfig()
            {
                // Every slot receives its matching default, so GetField(1) on a new object returns
                // "Agency" rather than null.
                Field1 = FLD1_DEF;
                Field2 = FLD2_DEF;
                Field3 = FLD3_DEF;
                Field4 = FLD4_DEF;
                Field5 = FLD5_DEF;
            }

            /// <summary>
            /// FEサーバー経由で受け取った付属情報をメンバー変数に格納
            /// </summary>
            /// <param name="no">付属情報の設定番号</param>
            /// <param name="value">付属情報の値</param>
            public void SetField(int no, string value)
            {
                // Slot numbers are 1-based and only 1 to 5 are mapped. Any other number, such as 0
                // or 6, falls to default and the call changes nothing, without raising an error. A
                // null value is stored as given.
                switch (no)
                {
                    case 1:
                        Field1 = value;
                        break;
                    case 2:
                        Field2 = value;
                        break;
                    case 3:
                        Field3 = value;
                        break;
                    case 4:
                        Field4 = value;
                        break;
                    case 5:
                        Field5 = value;
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// メンバー変数からFEサーバーに送信する付属情報を取得
            /// </summary>
            /// <param name="no">付属情報の設定番号</param>
            /// <returns>付属情報</returns>
            public string GetField(int no)
            {
                // Starts as the empty string, so an unmapped slot number returns "" instead of
                // null. For slots 1 to 5 the stored value is returned as is, which is null if null
                // was set.
                string rtValue = string.Empty;
                switch (no)
                {
                    case 1:
                        rtValue = Field1;
                        break;
                    case 2:
                        rtValue = Field2;
                        break;
                    case 3:
                        rtValue = Field3;
                        break;
                    case 4:
                        rtValue = Field4;
                        break;
                    case 5:
                        rtValue = Field5;
                        break;
                    default:
                        break;
                }
                return rtValue;
            }
        }

        /// <summary>
        /// 起動タイプ
        /// </summary>
        public enum AVViewerCaller
        {
            /// <summary>単独起動</summary>
            StandAlone = 0,
            /// <summary>BECの管理者モード起動</summary>
            BEC_Mode,
            /// <summary>BECの管理者モード起動（再生情報有）</summary>
            BEC_Play,
            /// <summary>FE起動</summary>
            USB_FE,
            /// <summary>FE起動</summary>
            USB_BEC,
            /// <summary>BECの検索画面の前後イベント起動</summary>
            BEC_Play2,
            /// <summary>
            /// The members from here on have no explicit values and are numbered in declaration
            /// order after StandAlone = 0, so BEC_Live is 6 and EVTER_BWC_USB is 21. Inserting or
            /// reordering a member shifts the number of every member after it, which changes any
            /// caller kind stored or passed as an integer.
            /// </summary>
            BEC_Live,
            SD_BEC,
            BWC_USB,
            BWC_TransferPC,
            AVV_CD,
            AVVMAIN,
            Normal,
            Preview,
            AVVCallerUSB,
            AVF,
            BWC,
            BWD,
            RegisterConfImageList,
            RegisterConfTagList,
            ReplayRegisterList,
            EVTER_BWC_USB,
        }

        /// <summary>
        /// AVV起動パラメータ
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class AVViewerStartParam
        {
            /// <summary>
            /// AVViewer.exe起動済か？
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool AvvExeStart { get; set; }

            /// <summary>
            /// 呼出元
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public AVViewerCaller AvvCaller { get; set; }

            /// <summary>
            /// 設定情報
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public AVViewerConfig AvvCfg { get; set; }

            /// <summary>
            /// 起動パラメータファイル名(BE Client PC⇔AV Viewer間とのデータ受け渡し用)
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string PrmFileName { get; set; }

            /// <summary>
            /// USBドライブのパス
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string PrmBWCUSBPath { get; set; }

            /// <summary>
            /// 起動時の再生ファイル(呼出元のAVViewerUIStartupInfo.playFiles、コントローラがUIへ渡す)
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public FEBase.StreamFiles PrmPlayFiles { get; set; }

            /// <summary>
            /// BWCからのイベント開始、終了時間情報
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public TimeInfo PrmBWCTimeInfo { get; set; }

            /// <summary>
            /// メッセージ表示文字列用シリアル番号
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string PrmBWCSerial { get; set; }

            /// <summary>
            /// 分類キーリスト
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<string> PrmBWCClassifyList { get; set; }

            /// <summary>
            /// 初期分類キー
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string PrmBWCDefaultClassify { get; set; }

            /// <summary>
            /// 分類移動ルール
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public CFNRule PrmBWCCfnRule { get; set; }

            /// <summary>
            /// スナップショット画像のサイズ指定
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public ImageSize? PrmBWCSnapshotImageSize { get; set; }

            /// <summary>
            /// フォームがReadOnly状態か(メディアトランスファーから)
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isReadOnlyMT { get; set; }

            /// <summary>
            /// フォームがReadOnly状態か(BewMailから)
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isReadOnlyBM { get; set; }

            /// <summary>
            /// フォームがReadOnly状態か(BECConfirmationから)
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isReadOnlyCL { get; set; }

            /// <summary>
            /// フォームがReadOnly状態か(BECSSDStorageから)
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isReadOnlySS { get; set; }

            /// <summary>
            /// メッセージを表示しない
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool boNoMsgDisp { get; set; }

            /// <summary>
            /// Azureプロキシサーバを使用するかどうか
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isUseAzureProxyServer { get; set; }

            /// <summary>
            /// Azureプロキシサーバのアドレス
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string azureProxyIP { get; set; }

            /// <summary>
            /// Azureプロキシサーバのポート番号
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string azureProxyPort { get; set; }

            /// <summary>
            /// BECからのバッファリング時間設定値(APS環境)
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string bufferingOnOff { get; set; }
            /// <summary>
            /// BECからのバッファリング時間設定値(APS環境)
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int bufferingTime { get; set; }

            /// <summary>
            /// Azure制御キー
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string ControlKey { get; set; }
            /// <summary>
            /// BECからのバッファリング時間設定値(BE環境)
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string bufferingOnOffNoAPS { get; set; }
            /// <summary>
            /// BECからのバッファリング時間設定値(BE環境)
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int bufferingTimeNoAPS { get; set; }

            /// <summary>
            /// AVV編集機能が有効な起動元かどうか
            /// </summary>
            /// <returns></returns>
            public bool isAvvEditEnableCaller()
            {
                // Only StandAlone and BEC_Play disable editing. Every other caller kind, including
                // BEC_Mode, BEC_Play2 and any member added to the enum later, is treated as
                // edit-enabled unless it is added to this condition.
                if (AvvCaller == AVViewerCaller.StandAlone || AvvCaller == AVViewerCaller.BEC_Play)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// BWCUSBからのAVVCaller値かどうか
            /// </summary>
            /// <returns></returns>
            public bool isAvvBWCUSBCaller()
            {
                // Only USB_FE and USB_BEC count here. Other USB-related members such as BWC_USB,
                // AVVCallerUSB and EVTER_BWC_USB return false.
                if (AvvCaller == AVViewerCaller.USB_FE || AvvCaller == AVViewerCaller.USB_BEC)
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// AVV起動パラメータ
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class AVViewerUIStartupInfo
        {
            /// <summary>
            /// 画面(1面)表示か？
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isOnePlay { get; set; }

            /// <summary>
            /// 起動パラメータ
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public FEBase.StreamFiles playFiles { get; set; }

            /// <summary>
            /// メインビュー情報
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public FEDef.VideoViewInfo mainViewInfo { get; set; }

            /// <summary>
            /// サブビュー情報
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public FEDef.VideoViewInfo subViewInfo { get; set; }

            /// <summary>
            /// AVV起動パラメータ
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public AVViewerStartParam AvvStartPrm { get; set; }
            /// <summary>
            /// 初期値コンストラクタ
            /// </summary>
            public AVViewerUIStartupInfo()
            {
            }
        }

        /// <summary>
        /// 設定ファイル
        /// </summary>
        [Serializable]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public class PcSetting
        {
            /// <summary>
            /// ViewQuality starts as Middle. XmlSerializer creates the object through the
            /// parameterless constructor, so an XML file that lacks this element keeps Middle. The
            /// property has no XmlElement attribute, so its element name is the property name.
            /// </summary>
            private ViewQuality quality = ViewQuality.Middle;
            /// <summary>
            /// Starts as an empty list, so reading BFAngle on a new object gives an empty
            /// collection instead of null. With XmlElement on a list property, each entry is
            /// written as a repeated BFAngle element with no wrapping array element.
            /// </summary>
            List<BFAngle> bfAngle = new List<BFAngle>();

            /// <summary>
            /// Stays false when the Stabilization element is absent.
            /// </summary>
            private bool stabilization;

            /// <summary>
            /// Created up front so OSDSetting is non-null on a new object. The setter accepts any
            /// replacement, including null.
            /// </summary>
            AVVOSDSetting osd = new AVVOSDSetting();

            /// <summary>
            /// 画質
            /// </summary>
            public ViewQuality ViewQuality
            {
                get { return quality; }
                set { quality = value; }
            }

            /// <summary>
            /// 背面モード
            /// </summary>
            [XmlElement("BFAngle")]
            public List<BFAngle> BFAngle
            {
                get { return bfAngle; }
                set { bfAngle = value; }
            }

            /// <summary>
            /// スタビライゼーション
            /// </summary>
            [XmlElement("Stabilization")]
            public bool Stabilization
            {
                get { return stabilization; }
                set { stabilization = value; }
            }

            /// <summary>
            /// OSD表示
            /// </summary>
            [XmlElement("OSDSetting")]
            public AVVOSDSetting OSDSetting
            {
                get { return osd; }
                set { osd = value; }
            }
        }
        /// <summary>
        /// ログ追加情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class BWCLogInfo
        {
            /// <summary>
            /// 機能名
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string name { get; set; }

            /// <summary>
            /// 操作
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public COMMON.OperationKind ope { get; set; }

            /// <summary>
            /// 操作対象ID
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int? entityID { get; set; }

            /// <summary>
            /// 操作対象データ
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string data { get; set; }

            /// <summary>
            /// 対象の種別
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string type { get; set; }

            /// <summary>
            /// 引数A
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string parA { get; set; }

            /// <summary>
            /// 引数B
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string parB { get; set; }

            /// <summary>
            /// ステータス結果
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool success { get; set; }

            /// <summary>
            /// エラーコード
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int? errorID { get; set; }

            /// <summary>
            /// 削除日時
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string deleteDate { get; set; }
        }

        #region ストリーム情報

        /// <summary>
        /// MP4ビューワに渡す起動パラメータ情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class MP4ViewerUIStartupInfo
        {
            /// <summary>
            /// コンテンツID
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string contentsId { get; set; }

            /// <summary>
            /// トリミング情報
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public MP4ConvertInfo mp4SelInfo { get; set; }

            /// <summary>
            /// ビューワ用情報
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public FEDef.VideoViewInfo viewInfo { get; set; }


            /// <summary>
            /// Returns the trimming start as a DateTime. It returns null when there is no trimming
            /// info or when startTime is null or empty. Otherwise the result is whatever
            /// FEBaseUtil.CnvToDateTime yields for the string.
            /// </summary>
            public DateTime? GetSDateTime()
            {
                // Only null or empty is rejected here, so a string of spaces still reaches the
                // converter.
                if (mp4SelInfo == null || String.IsNullOrEmpty(mp4SelInfo.startTime))
                {
                    return null;
                }
                return FEBaseUtil.CnvToDateTime(mp4SelInfo.startTime);
            }

            /// <summary>
            /// Same rule as GetSDateTime, applied to endTime.
            /// </summary>
            public DateTime? GetEDateTime()
            {
                if (mp4SelInfo == null || String.IsNullOrEmpty(mp4SelInfo.endTime))
                {
                    return null;
                }
                return FEBaseUtil.CnvToDateTime(mp4SelInfo.endTime);
            }

            /// <summary>
            /// True only when trimming info exists and both startTime and endTime are non-empty. It
            /// checks presence only: it does not check that the strings convert or that the end
            /// comes after the start.
            /// </summary>
            public bool IsExistPlayTimeInfo()
            {
                if (mp4SelInfo == null || String.IsNullOrEmpty(mp4SelInfo.startTime) ||
                    String.IsNullOrEmpty(mp4SelInfo.endTime))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// 再生時間を返却
            /// </summary>
            /// <returns></returns>
            public TimeSpan GetDuration()
            {
                // Missing times give a zero-length span rather than null, so the result can always
                // be compared or added.
                if (!IsExistPlayTimeInfo())
                {
                    return new TimeSpan(0);
                }
                // Duration is end minus start, so an end earlier than the start gives a negative
                // span; for example, start 10:00:05 and end 10:00:00 give minus 5 seconds. If
                // CnvToDateTime yields no value for a non-empty string, .Value throws
                // InvalidOperationException.
                DateTime startTime = FEBaseUtil.CnvToDateTime(mp4SelInfo.startTime).Value;
                return FEBaseUtil.CnvToDateTime(mp4SelInfo.endTime).Value - startTime;
            }

            public PlayTimeInfo GetPlayTimeInfo()
            {
                // Returns null, not an object with default times, when either time string is
                // missing, so callers have to check for null.
                if (!IsExistPlayTimeInfo())
                {
                    return null;
                }

                // Both strings are converted again here and inside GetDuration. All three values
                // therefore come from the same two strings, and Duration always equals EndTime
                // minus StartTime.
                return new PlayTimeInfo() { StartTime = GetSDateTime().Value, EndTime = GetEDateTime().Value, Duration = GetDuration() };
            }

        }

        /// <summary>
        /// Stream情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class MP4ViewerStreamFiles
        {
            /// <summary>
            /// MP4ファイルリスト
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<string> mp4List { get; set; }

            /// <summary>
            /// メタデータファイルリスト
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<string> vttList { get; set; }

            /// <summary>
            /// MP4情報字幕（単画面・シリアル番号表示用情報）
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public MP4ConvertInfo mp4Info { get; set; }

            /// <summary>
            /// 映像有りかどうか
            /// </summary>
            public bool isExistVideo
            {
                get
                {
                    // Without MP4 info the stream is reported as having no video.
                    if (mp4Info == null)
                    {
                        return false;
                    }

                    // Any nonzero videoChannel counts as video present; only 0 means none.
                    return mp4Info.videoChannel != 0;
                }
            }
            /// <summary>
            /// 音声有りかどうか
            /// </summary>
            public bool isExistAudio
            {
                get
                {
                    // Without MP4 info there is no audio either, whatever the lists would have
                    // said.
                    if (mp4Info == null)
                    {
                        return false;
                    }

                    // Returns on the first true entry, checking the normal audio channels before
                    // the camera audio channels, and a null array is skipped rather than causing a
                    // failure. Example: audioChannel {false, false} with camAudioChannel {false,
                    // true} gives true on the second camera entry.
                    if (mp4Info.audioChannel != null)
                    {
                        foreach (bool bResult in mp4Info.audioChannel)
                        {
                            if (bResult)
                            {
                                // 音声有りだったら、そこで処理終了
                                return true;
                            }
                        }
                    }
                    if (mp4Info.camAudioChannel != null)
                    {
                        // The camera channels are reached only when no normal audio channel is
                        // set, so either source on its own is enough to report audio.
                        foreach (bool bResult in mp4Info.camAudioChannel)
                        {
                            if (bResult)
                            {
                                // カメラ音声有りだったら、そこで処理終了
                                return true;
                            }
                        }
                    }

                    // Reached when both arrays are null, empty or all false.
                    return false;
                }
            }
            /// <summary>
            /// 初期値コンストラクタ
            /// </summary>
            public MP4ViewerStreamFiles()
            {
                // Both lists start empty, so paths can be added to a new object without a null
                // check.
                mp4List = new List<string>();
                vttList = new List<string>();
            }
        }
        #endregion
    }
}
