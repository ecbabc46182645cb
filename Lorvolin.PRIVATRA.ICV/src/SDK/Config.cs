using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Windows; //調整用
using System.Resources;

using System.Xml.Serialization;

using System.Runtime.Serialization;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// CD/DVD ドライブ情報クラス
    /// </summary>
    [DataContract]
    public class DVDDriveInfo
    {
        /// <summary>
        /// ドライブ名称
        /// </summary>
        [DataMember]
        public string name { get; set; }

        /// <summary>
        /// 製造会社名称
        /// </summary>
        [DataMember]
        public string vender { get; set; }

        /// <summary>
        /// 品名 
        /// </summary>
        [DataMember]
        public string product { get; set; }
    }

    /// <summary>
    /// プレビューウインドウのサイズ設定クラス。
    /// Coreから、プレビューウインドウのサイズを受け取るために、UIUtility.VideoAreaの情報をまとめておくクラス。
    /// </summary>
    [DataContract]
    public class PreviewAreaInfo
    {
        /// <summary>
        /// プレビューウインドウのハンドル。
        /// </summary>
        [DataMember]
        public long hwnd { get; set; }

        /// <summary>
        /// プレビューウインドウの、幅。
        /// [備考]
        /// この値がマイナスならプレビューなし、とみなすので、プレビューウインドウなしで呼んだ場合には、マイナスにしなければなりません。
        /// </summary>
        [DataMember]
        public int width { get; set; }

        /// <summary>
        /// プレビューウインドウの、高さ。
        /// [備考]
        /// この値がマイナスならプレビューなし、とみなすので、プレビューウインドウなしで呼んだ場合には、マイナスにしなければなりません。
        /// </summary>
        [DataMember]
        public int height { get; set; }

        /// <summary>
        /// アスペクト比が 4:3 の時の横幅。
        /// </summary>
        [DataMember]
        public int widthNormal { get; set; }

        /// <summary>
        /// アスペクト比が 16:9 の時の横幅。
        /// </summary>
        [DataMember]
        public int widthWide { get; set; }
    }

    /// <summary>
    /// DVD,WMVを書き出す場合のリスト
    /// </summary>
    [DataContract]
    public class ExportDVDListResultInfo
    {
        /// <summary>
        /// 書き出すコンテンツの種別。
        /// </summary>
        [DataMember]
        public ConvKind dvdKind { get; set; }

        /// <summary>
        /// DVD書き込みの実行モード。
        /// </summary>
        [DataMember]
        public DVDBurnExecMode dvdBurnExecMode { get; set; }

        /// <summary>
        /// 書き出すリストを保持。
        /// </summary>
        [DataMember]
        public List<ContentsDetailInfoW> contentsDataList { get; set; }

        /// <summary>
        /// 初期値を入れたくないので必ずnewする。
        /// </summary>
        public ExportDVDListResultInfo()
        {

        }

        /// <summary>
        /// 種別、実行モード、リストを指定して生成する。
        /// </summary>
        public ExportDVDListResultInfo(ConvKind dvdKind, DVDBurnExecMode dvdBurnExecMode, List<ContentsDetailInfoW> contentsDataList)
        {
            // The list is stored by reference, so later changes the caller makes to it show up in
            // this object until it is serialized.
            this.dvdKind = dvdKind;
            this.dvdBurnExecMode = dvdBurnExecMode;
            this.contentsDataList = contentsDataList;
        }

        /// <summary>
        /// バージョン2.5モードのコンテンツかどうか。
        /// </summary>
        public bool isVer25
        {
            // "Version 2.5 mode" is found by comparing with ConvKind.VPUmk3, not with any 2.5
            // value. Only that one kind gives true.
            get { return dvdKind == ConvKind.VPUmk3; }
        }

        /// <summary>
        /// WCAMのコンテンツかどうか。
        /// </summary>
        public bool isWCAMContents
        {
            // Exactly one of isVer25, isWCAMContents and isBWCContents can be true, because each
            // compares dvdKind with a different single value. Any other kind makes all three
            // false.
            get { return dvdKind == ConvKind.WCAM; }
        }

        /// <summary>
        /// BWCのコンテンツかどうか。
        /// </summary>
        public bool isBWCContents
        {
            // This reads the same field as the other kind checks, so it changes whenever dvdKind
            // changes. It is a computed property and is not a DataMember, so it is not serialized.
            get { return dvdKind == ConvKind.BWC; }
        }
    }

    /// <summary>
    /// 拡張モードの情報も保持出来るクラス
    /// </summary>
    [DataContract]
    public class ExportWMVListResultInfo
    {
        /// <summary>
        /// MP4変換設定
        /// </summary>
        [DataMember]
        public MultiConvertMP4SettingInfo settingInfoMP4;

        /// <summary>
        /// WMV変換設定
        /// </summary>
        [DataMember]
        public MultiConvertWMVSettingInfo settingInfoWMV;

        /// <summary>
        /// 変換の種別
        /// </summary>
        [DataMember]
        public ConvKind dvdKind { get; set; }

        /// <summary>
        /// 通常モードで書き出すリストを保持。
        /// </summary>
        [DataMember]
        public List<ContentsDetailInfoW> contentsDataList { get; set; }

        /// <summary>
        /// バージョン3以降モードで書き出すリストを保持。
        /// </summary>
        [DataMember]
        public List<ContentsDetailInfoW> contentsDataListMK3 { get; set; }

        /// <summary>
        /// バージョン2以降モードで書き出すリストを保持。
        /// </summary>
        [DataMember]
        public List<ContentsDetailInfoW> contentsDataListMK2 { get; set; }

        /// <summary>
        /// BWCで書き出すリストを保持。
        /// </summary>
        [DataMember]
        public List<ContentsDetailInfoW> contentsDataListBWC { get; set; }

        /// <summary>
        /// 拡張モードのリストをクリアする。
        /// </summary>
        public virtual void ClearContentsDataList()
        {
            // Only the extended-mode lists are cleared. contentsDataList and both conversion
            // settings stay as they are, so the object can be reused for a normal-mode export.
            // Callers that read the MK3, MK2 or BWC lists after this must allow for null.
            contentsDataListMK3 = null;
            contentsDataListMK2 = null;
            contentsDataListBWC = null;
        }

        /// <summary>
        /// 初期値を入れたくないので必ずnewする。
        /// </summary>
        public ExportWMVListResultInfo()
        {

        }

        /// <summary>
        /// バージョン2.5モードかどうか。
        /// </summary>
        public bool isVer25
        {
            // ConvKind.VPUmk3 counts as version 2.5 mode here, which matches
            // ExportDVDListResultInfo.isVer25 using ConvKind.VPUmk3.
            get { return dvdKind == ConvKind.VPUmk3; }
        }

        /// <summary>
        /// BWCかどうか。
        /// </summary>
        public bool isBWCMk2
        {
            // This is true only for ConvKind.BWC, even though the name says Mk2. It is computed
            // from dvdKind and is not serialized.
            get { return dvdKind == ConvKind.BWC; }
        }
    }

    /// <summary>
    /// DVD,WMVプレビューからプレビュー結果を受け取るクラス.
    /// </summary>
    [DataContract]
    public class ExportDVDWMVPreviewResultInfo
    {

        /// <summary>
        /// プレビュー制御周辺情報
        /// </summary>
        [DataMember]
        public PreviewControlInfo ctrlInfo { get; set; }
        /// <summary>
        /// プレビューチャンネル情報
        /// </summary>
        [DataMember]
        public PreviewChannelInfo chInfo { get; set; }


        /// <summary>
        /// プレビューで、手ブレ補正チェックボックスがチェックされたかどうか。
        /// </summary>
        [DataMember]
        public StabilizeMode stmode { get; set; }
    }

    /// <summary>
    /// DVD,WMVプレビュー用のControl部のプロパティ
    /// </summary>
    [DataContract]
    public class PreviewControlInfo
    {
        /// <summary>
        /// 「次へ」ボタンのEnable属性
        /// </summary>
        [DataMember]
        public bool btnSkipNextEnabled { get; set; }
        /// <summary>
        /// 「最終へ」ボタンのEnable属性
        /// </summary>
        [DataMember]
        public bool btnSkipLastEnabled { get; set; }
        /// <summary>
        /// 現在合成対象となっている映像のインデックス番号(0～)
        /// </summary>
        [DataMember]
        public int loaderCurrentIndex { get; set; }
        /// <summary>
        /// 分割されていない単位の動画リスト数(1～)
        /// </summary>
        [DataMember]
        public int loaderCount { get; set; }
    }

    /// <summary>
    /// DVD,WMVプレビュー用のチャンネルリストの情報
    /// </summary>
    [DataContract]
    public class PreviewChannelInfo
    {
        /// <summary>
        /// 初回生成かどうかの旗
        /// </summary>
        [DataMember]
        public bool isFirst { get; set; }


        /// <summary>
        /// 実際のリスト数。
        /// 0 : 使われていない状態
        /// </summary>
        [DataMember]
        public int realListCount { get; set; }

        #region VCh1-5 が有効であれば true
        /// <summary>
        /// VCh1 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistVCh1 { get; set; }

        /// <summary>
        /// VCh2 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistVCh2 { get; set; }

        /// <summary>
        /// VCh3 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistVCh3 { get; set; }

        /// <summary>
        /// VCh4 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistVCh4 { get; set; }

        /// <summary>
        /// VCh5 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistVCh5 { get; set; }

        /// <summary>
        /// Ach1 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistACh1 { get; set; }

        /// <summary>
        /// Ach2 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistACh2 { get; set; }

        /// <summary>
        /// Ach3 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistACh3 { get; set; }

        /// <summary>
        /// Cch2 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistCACh2 { get; set; }

        /// <summary>
        /// Cch3 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistCACh3 { get; set; }

        /// <summary>
        /// Cch4 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistCACh4 { get; set; }

        /// <summary>
        /// Cch5 が有効であれば true
        /// </summary>
        [DataMember]
        public bool isExistCACh5 { get; set; }
        #endregion


        #region VCh1-5 解像度
        /// <summary>
        /// VCh1 解像度
        /// </summary>
        [DataMember]
        public FESDK.Resolution vCh1Resolution { get; set; }

        /// <summary>
        /// VCh2 解像度
        /// </summary>
        [DataMember]
        public FESDK.Resolution vCh2Resolution { get; set; }

        /// <summary>
        /// VCh3 解像度
        /// </summary>
        [DataMember]
        public FESDK.Resolution vCh3Resolution { get; set; }

        /// <summary>
        /// VCh4 解像度
        /// </summary>
        [DataMember]
        public FESDK.Resolution vCh4Resolution { get; set; }

        /// <summary>
        /// VCh5 解像度
        /// </summary>
        [DataMember]
        public FESDK.Resolution vCh5Resolution { get; set; }
        #endregion

        /// <summary>
        /// ここが true なら、WMV/DVDのプレビューでカメラ映像（Main)を表示する
        /// 映像1、映像2のどちらも表示してもらう場合は、 video1 と video2 を両方Trueに。
        /// </summary>
        [DataMember]
        public bool video1 { get; set; }

        /// <summary>
        /// ここが true なら、WMV/DVDのプレビューでBWC映像（Sub)を表示する
        /// 映像1、映像2のどちらも表示してもらう場合は、 video1 と video2 を両方Trueに。
        /// </summary>
        [DataMember]
        public bool video2 { get; set; }

        /// <summary>
        /// ここが true なら、WMV/DVDのプレビューで「音声」を表示する
        /// </summary>
        [DataMember]
        public bool audio { get; set; }


        /// <summary>
        /// 　映像2の長さが映像1より長いか否か。
        /// ここが true なら、WMV/DVDのプレビューで「映像2の長さが映像1より長い」場合。
        /// </summary>
        [DataMember]
        public bool v2over { get; set; }

        /// <summary>
        /// 初期化は、resolution では、Nothingで。
        /// </summary>
        public PreviewChannelInfo()
        {
            // The resolutions start as Nothing, not as the enum's zero value, so a channel that is
            // never filled in reads as having no resolution. This matters because the matching
            // isExistVChN flags start as false independently.
            vCh1Resolution = FESDK.Resolution.Nothing;
            vCh2Resolution = FESDK.Resolution.Nothing;
            vCh3Resolution = FESDK.Resolution.Nothing;
            vCh4Resolution = FESDK.Resolution.Nothing;
            vCh5Resolution = FESDK.Resolution.Nothing;

        }
    }

    /// <summary>
    /// DVD,WMV書き出しの設定情報
    /// </summary>
    [DataContract]
    public class ExportDVDWMVSettingInfo
    {
        [DataMember]
        public bool chkVideoChannel1Checked { get; set; }
        [DataMember]
        public bool chkVideoChannel2Checked { get; set; }
        [DataMember]
        public bool chkVideoChannel3Checked { get; set; }
        [DataMember]
        public bool chkVideoChannel4Checked { get; set; }
        [DataMember]
        public bool chkVideoChannel5Checked { get; set; }
        [DataMember]
        public bool chkVideoMainChecked { get; set; }
        [DataMember]
        public bool chkVideoSubChecked { get; set; }

        [DataMember]
        public bool chkAudioChannel1Checked { get; set; }
        [DataMember]
        public bool chkAudioChannel2Checked { get; set; }
        [DataMember]
        public bool chkAudioChannel3Checked { get; set; }
        [DataMember]
        public bool chkAudioChannel4Checked { get; set; }

        // Audio行の「カメラ」レイアウト
        [DataMember]
        public bool chkCameraAudio2Checked { get; set; }
        [DataMember]
        public bool chkCameraAudio3Checked { get; set; }
        [DataMember]
        public bool chkCameraAudio4Checked { get; set; }
        [DataMember]
        public bool chkCameraAudio5Checked { get; set; }


        /// <summary>
        /// 回転ラジオボタンの状態。
        /// </summary>
        [DataMember]
        public DegreeKind radioDegree { get; set; }

        /// <summary>
        /// 検証チェックボックスの状態。
        /// </summary>
        [DataMember]
        public bool chkVerifyChecked { get; set; }

        /// <summary>
        /// OSDの位置。
        /// </summary>
        [DataMember]
        public BES.Base.OSDPosition pos { get; set; }

        /// <summary>
        /// OSDの映像に表示する文字列と種別。
        /// </summary>
        [DataMember]
        public List<BES.Base.OSDDataInfo> osddatalist { get; set; }

        /// <summary>
        /// プレビューなどから、手ブレ補正チェックボックスがチェックされたかどうか。
        /// </summary>
        [DataMember]
        public bool chkStabilizeChecked { get; set; }


        /// <summary>
        /// ログ出力のための文字列を作成する。
        /// </summary>
        public string toDebugString()
        {
            StringBuilder sb = new StringBuilder();
            // Each group is written in a fixed order with a trailing comma. Log parsers that split
            // on the labels, such as v1-5, vM-S, a1-4 and c2-5, depend on this order. For example,
            // the video group prints as " v1-5=( True, False, False, False, False ),".
            sb.Append(string.Format(" v1-5=( {0}, {1}, {2}, {3}, {4} ),"
                    , chkVideoChannel1Checked, chkVideoChannel2Checked
                    , chkVideoChannel3Checked, chkVideoChannel4Checked
                    , chkVideoChannel5Checked
            ));
            sb.Append(string.Format(" vM-S=( {0}, {1} ),"
                    , chkVideoMainChecked, chkVideoSubChecked 
            ));
            sb.Append(string.Format(" a1-4=( {0}, {1}, {2}, {3} ),"
                    , chkAudioChannel1Checked, chkAudioChannel2Checked
                    , chkAudioChannel3Checked, chkAudioChannel4Checked 
            ));
            // Camera audio starts at 2 (c2-5). This matches the four chkCameraAudioNChecked
            // fields, since there is no camera audio 1 field to print.
            sb.Append(string.Format(" c2-5=( {0}, {1}, {2}, {3} ),"
                    , chkCameraAudio2Checked, chkCameraAudio3Checked
                    , chkCameraAudio4Checked, chkCameraAudio5Checked
            ));
            sb.Append(string.Format(" radD={0},", radioDegree));
            sb.Append(string.Format(" stb={0},", chkStabilizeChecked));
            sb.Append(string.Format(" vrfy={0},", chkVerifyChecked));
            sb.Append(string.Format(" pos={0},", pos));
            // Formatting the OSD list is handed to MultiConvertInfo.mkDbgStrOSDList. Any handling
            // of a null or empty osddatalist is therefore decided there, not here.
            sb.Append(string.Format(" osd=[ {0} ] "
                    , MultiConvertInfo.mkDbgStrOSDList(osddatalist)
            ));

            // The result starts with a space and ends with a space after the closing bracket, so
            // it can be appended directly after other log text.
            return sb.ToString();
        }

    }

    /// <summary>
    /// セーフビューの、進行状況表示用行の情報を表すクラス
    /// </summary>
    [DataContract]
    public class SafeViewItem
    {
        /// <summary>
        /// 出力対象の番号
        /// </summary>
        [DataMember]
        public int index { get; set; }

        /// <summary>
        /// ファイル名
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        [DataMember]
        public string Status { get; set; }
    }

    /// <summary>
    /// 出力の進行状況を保持するクラス.
    /// </summary>
    [DataContract]
    public class ExportDVDWMVOutputProgressInfo
    {
        /// <summary>
        /// 表示するメッセージ
        /// </summary>
        [DataMember]
        public string labelMsg { get; set; }

        /// <summary>
        /// プログレスバー1の状態。負は無効。
        /// </summary>
        [DataMember]
        public int prg1Val { get; set; }

        /// <summary>
        /// プログレスバー2の状態。負は無効。
        /// </summary>
        [DataMember]
        public int prg2Val { get; set; }


        /// <summary>
        /// セーフビューの情報。出力対象のリスト
        /// </summary>
        [DataMember]
        public List<SafeViewItem> localItems { get; set; }

        /// <summary>
        /// 現在出力中のリスト位置
        /// </summary>
        [DataMember]
        public int localViewCurrent { get; set; }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        [DataMember]
        public List<string> localTxtErrMsg { get; set; }

        /// <summary>
        /// 初期化を入れておく。
        /// </summary>
        public ExportDVDWMVOutputProgressInfo()
        {
            // These nulls are the same as the CLR defaults. They make it explicit that "no
            // message", "no list" and "no errors" are sent as null and not as empty values, so
            // receivers must check for null.
            labelMsg = null;
            // -1 marks progress bar 1 as not in use, as the field comment says negative means
            // invalid. A receiver that reads the default 0 from a new object would show an empty
            // bar instead of hiding it.
            prg1Val = -1;
            // -1 marks progress bar 2 as not in use, for the same reason as bar 1.
            prg2Val = -1;
            localItems = null;
            // -1 means no row of localItems is current yet. A valid value is a zero-based index
            // into localItems, so it is only meaningful once that list is set.
            localViewCurrent = -1;
            localTxtErrMsg = null;
        }

    }

    /// <summary>
    /// SDKを使用してVPUの取得されたリスト内容を表すクラスです。
    /// VPUまたはFrontEndの状態が表されます。
    /// </summary>
    [DataContract]
    public class VPUListInfo
    {
        /// <summary>
        /// システムID
        /// </summary>
        [DataMember]
        public int sysID;

        /// <summary>
        /// ユニットID
        /// </summary>
        [DataMember]
        public int machineID;

        /// <summary>
        /// 配信種類
        /// </summary>
        [DataMember]
        public StreamType type;

        /// <summary>
        /// 管理者
        /// </summary>
        [DataMember]
        public string officer1;

        /// <summary>
        /// 管理者
        /// </summary>
        [DataMember]
        public string officer2;

        /// <summary>
        /// VPUのステータス情報(録画情報)
        /// </summary>
        [DataMember]
        public string field1;

        /// <summary>
        /// VPUのステータス情報(LAN)
        /// </summary>
        [DataMember]
        public string field2;

        /// <summary>
        /// VPUのステータス情報(SD-Card)
        /// </summary>
        [DataMember]
        public string field3;

        /// <summary>
        /// VPUのステータス情報(温度)
        /// </summary>
        [DataMember]
        public string field4;

        /// <summary>
        /// VPUのステータス情報(ファン)
        /// </summary>
        [DataMember]
        public string field5;

        /// <summary>
        /// VPUのIPアドレス
        /// </summary>
        [DataMember]
        public string ipAddress;

        /// <summary>
        /// ログ収集
        /// </summary>
        [DataMember]
        public bool? logCollection;

        /// <summary>
        /// FrontEnd種別
        /// </summary>
        [DataMember]
        public Lorvolin.PRIVATRA.ICV.FESDK.VpuType vputype;

        /// <summary>
        /// シリアルナンバー
        /// </summary>
        [DataMember]
        public string serial;

        /// <summary>
        /// 配信種類を表します。
        /// </summary>
        public enum StreamType
        {
            /// <summary>
            /// なし
            /// </summary>
            Nothing,

            /// <summary>
            /// VPU
            /// </summary>
            VPU,

            /// <summary>
            /// FrontEnd
            /// </summary>
            FrontEnd,
        }
    }

    /// <summary>
    /// 配信開始時に必要な情報を保持するクラス。
    /// </summary>
    [DataContract]
    public class OperatordataContainerInfo
    {
        /// <summary>
        /// 画面の表示状態
        /// </summary>
        [DataMember]
        public ViewModeType viewMode;

        /// <summary>
        /// デイナイトの表示モードを表す値
        /// </summary>
        [DataMember]
        public int dayNightView;

        /// <summary>
        /// VPUタイプ
        /// </summary>
        [DataMember]
        public Lorvolin.PRIVATRA.ICV.FESDK.VpuType vpuType;

        /// <summary>
        /// 記録中のみ動画を流します
        /// </summary>
        [DataMember]
        public bool strmVideoOnlyWhileRec;

        /// <summary>
        /// 記録中のみ音声を流します
        /// </summary>
        [DataMember]
        public bool strmAudioOnlyWhileRec;

        /// <summary>
        /// リモートRECスタートの許可
        /// </summary>
        [DataMember]
        public bool strmAllowRemoteRec;

        /// <summary>
        /// リモートRECストップの許可
        /// </summary>
        [DataMember]
        public bool strmAllowRemoteRecStop;

        /// <summary>
        /// 配信のOSD設定
        /// </summary>
        [DataMember]
        public BES.Base.StreamingOSDInfo strmOSDSettingInfo;

        /// <summary>
        /// VPUが録画中かどうか
        /// </summary>
        [DataMember]
        public bool IsRecording;

        /// <summary>
        /// VPUを操作しているかどうか
        /// </summary>
        [DataMember]
        public bool IsOperationUser;

        /// <summary>
        /// VPUを操作しているユーザー名
        /// </summary>
        [DataMember]
        public string UserName;

        /// <summary>
        /// VPUを操作しているユーザーのシステムID
        /// </summary>
        [DataMember]
        public int UserID;

        /// <summary>
        /// VPUを操作しているユーザーのIPアドレス
        /// </summary>
        [DataMember]
        public string UserIPAddress;

        /// <summary>
        /// カメラの赤外線モード
        /// </summary>
        [DataMember]
        public bool cameraIROperation;

        /// <summary>
        /// ナイトアイ
        /// </summary>
        [DataMember]
        public bool nightEye;

        /// <summary>
        /// S.DYN
        /// </summary>
        [DataMember]
        public bool superDynamic;

        /// <summary>
        /// 操作中のユーザー名
        /// </summary>
        [DataMember]
        public string operationUserName = string.Empty;

        /// <summary>
        /// 操作している人のシステムID
        /// </summary>
        [DataMember]
        public int operationUserID = -1;

        /// <summary>
        /// 操作している端末のIPAddress
        /// </summary>
        [DataMember]
        public string operationIPAddress = string.Empty;

        /// <summary>
        /// 録画バージョン
        /// </summary>
        [DataMember]
        public string recVersion = string.Empty;

        /// <summary>
        /// OCX引数情報
        /// </summary>
        [DataMember]
        public ParamStreamInitData paramInitData = new ParamStreamInitData();

        /// <summary>
        /// 配信処理で必要となるパラメータをメンバーに持ちます。
        /// </summary>
        [DataMember]
        public BES.Extend.StrmAudioChannel AudioChannel;

        /// <summary>
        /// 配信処理で必要となるパラメータをメンバーに持ちます。
        /// </summary>
        [DataMember]
        public BES.Extend.StrmAudioChannel VPUAudioChannel;

        /// <summary>
        /// 配信処理で必要となるパラメータをメンバーに持ちます。
        /// </summary>
        [DataMember]
        public bool IsMute;

        /// <summary>
        /// 配信処理で必要となるパラメータをメンバーに持ちます。
        /// </summary>
        [DataMember]
        public bool AudioAfterRefresh;

        /// <summary>
        /// 配信処理で必要となるパラメータをメンバーに持ちます。
        /// </summary>
        [DataMember]
        public BES.Extend.StrmVideoChannel CameraChannel;

        /// <summary>
        /// 任意情報
        /// </summary>
        [DataMember]
        public FreeFieldInfo freeFieldInfo = new FreeFieldInfo();

        /// <summary>
        /// カメラ機種情報
        /// </summary>
        [DataMember]
        public string[] CameraModel;

        /// <summary>
        /// 画面の表示状態
        /// </summary>
        public enum ViewModeType
        {
            /// <summary>
            /// 標準表示
            /// </summary>
            Standard,

            /// <summary>
            /// 小型表示
            /// </summary>
            Small,
        }
    }
    /// <summary>
    /// オーディオの入力ソース情報格納クラス。
    /// </summary>
    [DataContract]
    public class AudioAllocInfo
    {
        /// <summary>
        /// チャンネル数。
        /// </summary>
        public virtual int MaxChannel
        {
            // This fixed value sets the array length in the constructor and the bounds in
            // SetAudioInput and GetAudioInput. A subclass that needs more channels must override
            // it rather than resize the array.
            get { return 4; }
        }

        /// <summary>
        /// オーディオソースの割当
        /// </summary>
        [DataMember]
        private FESDK.AudioInputSource[] audioSelect;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AudioAllocInfo()
        {
            // MaxChannel is virtual and is read here, while the constructor runs, so a subclass
            // override decides the array length; with the base value of 4, channels 0 to 3 exist.
            // Every slot starts as the enum's default (zero) value until SetAudioInput assigns it.
            audioSelect = new FESDK.AudioInputSource[MaxChannel];
        }

        /// <summary>
        /// AudioAllocInfo用のオーディオ入力割当設定.
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="input"></param>    
        /// <returns></returns>
        public bool SetAudioInput(int ch, FESDK.AudioInputSource input)
        {
            // Channels are zero-based, so valid values run from 0 to MaxChannel - 1; with the base
            // value of 4, ch = 4 or ch = -1 is rejected. A false return means nothing was stored
            // and the array is left as it was.
            if (ch < 0 || ch >= MaxChannel)
            {
                return false;
            }
            audioSelect[ch] = input;
            return true;
        }

        /// <summary>
        /// AudioAllocInfo用のオーディオ入力割当ソースを取り出す.
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public FESDK.AudioInputSource GetAudioInput(int ch)
        {
            // An out-of-range channel gives AudioInputSource.Unknown and no exception, so a caller
            // cannot tell a bad index from a slot that really holds Unknown. A slot that was never
            // set gives the enum's zero value.
            if (ch < 0 || ch >= MaxChannel)
            {
                return FESDK.AudioInputSource.Unknown;
            }
            // audioSelect is a private DataMember, so its whole length comes over the wire. If the
            // sender's MaxChannel differs from the receiver's, indexes below the receiver's
            // MaxChannel can still go past the end of the received array.
            return audioSelect[ch];
        }
    }

}
