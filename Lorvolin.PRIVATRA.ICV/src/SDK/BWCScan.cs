/*
 * Declares classes marked for data-contract serialization: upload-service settings, startup
 * parameters and a snapshot of the last-used view settings. The upload-service settings hold
 * enable flags and lists of serial numbers sorted by upload stage (queued, in progress, cancelled,
 * finished). The startup parameters hold supported version numbers and two view handles.
 * StealthApplicationStartParam's constructor creates a LastMemoryData, whose own constructor
 * creates its three sub-objects, so a newly constructed parameter object is a complete tree of
 * default values. Each class's toDbgStr formats its own members, and the top-level call passes
 * down through LastMemoryData into the three sub-objects to build one nested debug line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    //MANTIS:0006035: 2014-10-07 MOD Start
    /// <summary>
    /// BWCから提供して頂くサービスで利用する情報を扱うクラスです。<br />
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]   //BladeWorks - BradWorks対応
    [DataContract]
    public class BWCUploadServiceInfo
    {
        /// <summary>
        /// SVCアップロード許可制御値
        /// </summary>
        [DataMember]
        public String SVCUploadMode { get; set; }
        /// <summary>
        /// FEアップロード許可制御値
        /// </summary>
        [DataMember]
        public String FEUploadMode { get; set; }
        /// <summary>
        /// FE動作モード
        /// </summary>
        [DataMember]
        public String FEOperationMode { get; set; }
        /// <summary>
        /// FE種別
        /// </summary>
        [DataMember]
        public String FEStartupType { get; set; }
        /// <summary>
        /// FE存在性
        /// </summary>
        [DataMember]
        public bool FEExist { get; set; }
        /// <summary>
        /// FEが予約検出を行うBWCのシリアルNo
        /// </summary>
        [DataMember]
        public String FEUseBWCSerial { get; set; }
        /// <summary>
        /// BWCマウント検出有効フラグ 常に管理
        /// </summary>
        [DataMember]
        public Boolean IsBWCMountDetectThreadEnable { get; set; }
        /// <summary>
        /// BWCネットワーク検出有効フラグ 4BWC用 0=無効
        /// </summary>
        [DataMember]
        public Boolean IsBWCNetworkDetectThreadEnable { get; set; }
        /// <summary>
        /// BWC機能実行有効フラグ 4BWC用 0=無効
        /// </summary>
        [DataMember]
        public Boolean IsBWCFunctionExecuteThreadEnable { get; set; }
        /// <summary>
        /// FEから最後に通信接続された日時 4BWC用
        /// </summary>
        [DataMember]
        public long LastFECommunicationDateTimeBinary { get; set; }
        /// <summary>
        /// 検知済BWC情報リスト
        /// </summary>
        [DataMember]
        public List<BWCInfo4FE> bwcInfoList { get; set; }
        /// <summary>
        /// アップロード予約済シリアル番号リスト
        /// </summary>
        [DataMember]
        public List<string> bwcQueueList { get; set; }
        /// <summary>
        /// アップロード中シリアル番号リスト
        /// </summary>
        [DataMember]
        public List<string> bwcTargetList { get; set; }
        /// <summary>
        /// 予約検出を除外する鍵束IPリスト
        /// </summary>
        [DataMember]
        public List<string> excludeScanAddressList { get; set; }
        /// <summary>
        /// キャンセルされたシリアル番号リスト
        /// </summary>
        [DataMember]
        public List<string> cancelList { get; set; }
        /// <summary>
        /// 完了済シリアル番号リスト
        /// </summary>
        [DataMember]
        public List<string> finishList { get; set; }
    }

    /// <summary>
    /// ステルスアプリケーション起動時に(FEから)与えられるパラメータ情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]   //BladeWorks - BradWorks対応
    [DataContract]
    public class StealthApplicationStartParam
    {
        /// <summary>
        /// 互換メジャー
        /// </summary>
        [DataMember]
        public Int64 SupportMajorVersion { get; set; }
        /// <summary>
        /// 互換マイナー
        /// </summary>
        [DataMember]
        public Int64 SupportMinorVersion { get; set; }
        /// <summary>
        /// FE最終メモリ情報
        /// </summary>
        [DataMember]
        public LastMemoryData LMemDat { get; set; }
        /// <summary>
        /// メインビューハンドル
        /// </summary>
        [DataMember]
        public int MainHandle { get; set; }
        /// <summary>
        /// サブビューハンドル
        /// </summary>
        [DataMember]
        public int SubHandle { get; set; }

        /// <summary>
        /// Creates LMemDat so the nested settings of a newly constructed instance can be read
        /// without a null check. LastMemoryData's own constructor fills in the objects inside it.
        /// </summary>
        public StealthApplicationStartParam()
        {
            // DataContractSerializer does not run this constructor when it materialises a
            // [DataContract] object. After deserialization, LMemDat holds whatever the payload
            // supplied, which may be null.
            LMemDat = new LastMemoryData();
        }

        // debug
        /// <summary>
        /// debug用文字列化
        /// </summary>
        /// <returns></returns>
        public String toDbgStr()
        {

            // Every entry, including the last, is written as "Name=value, ", so the result always
            // ends with a comma and a space. For example, versions 1 and 2 with zero handles give
            // "SupportMajorVersion=1, SupportMinorVersion=2, LMemDat=[ ... ], MainHandle=0,
            // SubHandle=0, ".
            StringBuilder sb = new StringBuilder();
            sb.Append(String.Format("SupportMajorVersion={0}, ", SupportMajorVersion));
            sb.Append(String.Format("SupportMinorVersion={0}, ", SupportMinorVersion));
            // LMemDat.toDbgStr is called directly, so LMemDat must be non-null here or a
            // NullReferenceException is thrown. Its text is wrapped in "[ " and " ]" to mark where
            // the nested part begins and ends.
            sb.Append(String.Format("LMemDat=[ {0} ], ", LMemDat.toDbgStr()));
            sb.Append(String.Format("MainHandle={0}, ", MainHandle));
            sb.Append(String.Format("SubHandle={0}, ", SubHandle));

            return sb.ToString();
        }
    }

    /// <summary>
    /// 最後に操作していたデータ情報

    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]   //BladeWorks - BradWorks対応
    [DataContract]
    public class LastMemoryData
    {
        /// <summary>FE最終DataContainer情報</summary>
        /// <remarks>メイン、サブ両方に保存されている</remarks>
        [DataMember]
        public LastMemoryData_DataContainer dtCntnr { get; set; }

        /// <summary>FE最終メモリArchiveOpernView情報</summary>
        /// <remarks>メインにのみ保存されている</remarks>
        [DataMember]
        public LastMemoryData_ArcOpeView arcOpeView { get; set; }

        /// <summary>FE最終メモリBWCArchiveOperationView情報</summary>
        /// <remarks>メインにのみ保存されている</remarks>
        [DataMember]
        public LastMemoryData_BWCArcOpeView bwcArcOpeView { get; set; }

        /// <summary>
        /// 最終メモリ情報初期化

        /// </summary>
        public LastMemoryData()
        {
            // All three sub-objects are created up front so toDbgStr can call each one. Per the
            // remarks, only dtCntnr is kept for both main and sub views, while the other two
            // belong to the main view only.
            dtCntnr = new LastMemoryData_DataContainer();
            arcOpeView = new LastMemoryData_ArcOpeView();
            bwcArcOpeView = new LastMemoryData_BWCArcOpeView();
        }

        // debug
        /// <summary>
        /// debug用文字列化
        /// </summary>
        /// <returns></returns>
        public String toDbgStr()
        {
            // Joins the three sub-object strings, each in brackets. Unlike the parent's format,
            // the last entry has no trailing comma. All three fields must be non-null when this
            // runs.
            StringBuilder sb = new StringBuilder();
            sb.Append(String.Format("DataContainer=[ {0} ], ", dtCntnr.toDbgStr()));
            sb.Append(String.Format("ArcOpeView=[ {0} ], ", arcOpeView.toDbgStr()));
            sb.Append(String.Format("BWCArcOpeView=[ {0} ]", bwcArcOpeView.toDbgStr()));
            return sb.ToString();
        }
    }

    /// <summary>
    /// DataContainer情報

    /// </summary>
    public class LastMemoryData_DataContainer
    {
        /// <summary>
        /// 表示解像度

        /// </summary>
        /// <remarks>
        /// FEDef.VideoResolutionTypeに該当する
        /// </remarks>
        [DataMember]
        public int VideoResolution { get; set; }

        /// <summary>
        /// 表示モード

        /// </summary>
        /// <remarks>
        /// FEDef.ViewModeTypeに該当する
        /// </remarks>
        [DataMember]
        public int ViewMode { get; set; }

        /// <summary>
        /// ビデオストリーム

        /// </summary>
        /// <remarks>
        /// FEDef.VideoStreamTypeに該当する
        /// </remarks>
        [DataMember]
        public int VideoStream { get; set; }

        /// <summary>
        /// 表示状態
        /// </summary>
        [DataMember]
        public string DayNightState { get; set; }

        /// <summary>
        /// debug用文字列化
        /// </summary>
        /// <returns></returns>
        public String toDbgStr()
        {
            // These integers print as raw numbers, not enum names. Per the remarks they map to
            // FEDef.VideoResolutionType, ViewModeType and VideoStreamType, so a default object
            // shows VideoResolution=0 (VGA), ViewMode=0 (Standard) and VideoStream=0 (Main).
            StringBuilder sb = new StringBuilder();
            sb.Append(String.Format("VideoResolution={0}, ", VideoResolution));
            sb.Append(String.Format("ViewMode={0}, ", ViewMode));
            sb.Append(String.Format("VideoStream={0}, ", VideoStream));
            // DayNightState is a string, so a null value prints as nothing after the equals sign.
            // Being the last entry, it gets no trailing separator.
            sb.Append(String.Format("DayNightState={0}", DayNightState));
            return sb.ToString();
        }
    }

    /// <summary>
    /// ArcOpeView情報

    /// </summary>
    public class LastMemoryData_ArcOpeView
    {
        /// <summary>
        /// 再生窓音声出力状態_CH1

        /// </summary>
        [DataMember]
        public Boolean audio1Output { get; set; }

        /// <summary>
        /// 再生窓音声出力状態_CH2

        /// </summary>
        [DataMember]
        public Boolean audio2Output { get; set; }

        /// <summary>
        /// 再生窓音声出力状態_CH3

        /// </summary>
        [DataMember]
        public Boolean audio3Output { get; set; }

        /// <summary>
        /// 再生窓音声出力状態_CH4

        /// </summary>
        [DataMember]
        public Boolean audio4Output { get; set; }

        /// <summary>
        /// 操作窓音声出力状態_CH1

        /// </summary>
        [DataMember]
        public Boolean camAudio1Output { get; set; }

        /// <summary>
        /// 操作窓音声出力状態_CH2

        /// </summary>
        [DataMember]
        public Boolean camAudio2Output { get; set; }

        /// <summary>
        /// 操作窓音声出力状態_CH3

        /// </summary>
        [DataMember]
        public Boolean camAudio3Output { get; set; }

        /// <summary>
        /// 操作窓音声出力状態_CH4

        /// </summary>
        [DataMember]
        public Boolean camAudio4Output { get; set; }

        /// <summary>
        /// 分類タブを開くかどうか

        /// </summary>
        [DataMember]
        public Boolean openClassifyTab { get; set; }

        /// <summary>
        /// debug用文字列化
        /// </summary>
        /// <returns></returns>
        public String toDbgStr()
        {
            // The four playback-window channel flags are packed into one group, channel 1 first,
            // e.g. "audioOutput=(True, False, False, False), ". The operation-window flags on the
            // next line follow the same channel order.
            StringBuilder sb = new StringBuilder();
            sb.Append(String.Format("audioOutput=({0}, {1}, {2}, {3}), ",audio1Output,audio2Output,audio3Output,audio4Output));
            sb.Append(String.Format("camAudioOutput=({0}, {1}, {2}, {3}), ", camAudio1Output, camAudio2Output, camAudio3Output, camAudio4Output));
            // This is the last entry, so it has no trailing separator, and the parent wraps the
            // whole result in brackets.
            sb.Append(String.Format("openClassifyTab={0}", openClassifyTab));
            return sb.ToString();
        }
    }

    /// <summary>
    /// BWCArcOpeView情報

    /// </summary>
    public class LastMemoryData_BWCArcOpeView
    {
        /// <summary>
        /// 再生窓音声出力状態

        /// </summary>
        [DataMember]
        public Boolean audio1Output { get; set; }

        /// <summary>
        /// BWC事件番号タブを開くかどうか
        /// </summary>
        [DataMember]
        public Boolean openCaseFileNumberTab { get; set; }

        /// <summary>
        /// 分類タブを開くかどうか
        /// </summary>
        [DataMember]
        public Boolean openClassifyTab { get; set; }

        /// <summary>
        /// スナップショットタブを開くかどうか
        /// </summary>
        [DataMember]
        public Boolean openSnapshotTab { get; set; }

        // debug
        /// <summary>
        /// debug用文字列化
        /// </summary>
        /// <returns></returns>
        public String toDbgStr()
        {
            // Formats the single audio flag and the three tab flags in declaration order. A
            // default instance yields "audio1Output=False, openCaseFileNumberTab=False,
            // openClassifyTab=False, openSnapshotTab=False".
            StringBuilder sb = new StringBuilder();
            sb.Append(String.Format("audio1Output={0}, ", audio1Output));
            sb.Append(String.Format("openCaseFileNumberTab={0}, ", openCaseFileNumberTab));
            sb.Append(String.Format("openClassifyTab={0}, ", openClassifyTab));
            sb.Append(String.Format("openSnapshotTab={0}", openSnapshotTab));
            return sb.ToString();
        }
    }
    //MANTIS:0006035: 2014-10-07 MOD End
}
