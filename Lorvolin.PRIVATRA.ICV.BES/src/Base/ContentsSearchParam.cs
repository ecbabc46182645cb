/*
 * Builds the conditions for a content search. ContentsSearchItemID numbers every field a condition
 * can target, in blocks that start at explicit values such as 100, 200 and 300, and each member
 * after an explicit value counts up by one. Callers create single conditions only through the
 * static Set* factories. Each factory fills an internal ContentsSearchItem and returns it as an
 * IContentsSearchItem with an item ID, up to two values and a string collation. Those items go
 * into the orItems and andItems lists of lists. betweenListPattern, the limit, the status and the
 * optional flags complete the request, and unset optional fields keep their declared defaults.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// コンテンツ検索条件クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsSearchParam
    {
        /// <summary>項目指定ID</summary>
        public enum ContentsSearchItemID
        {
            // 全文検索
            /// <summary>全文検索</summary>
            FullText					= 0,

            // 情報
            /// <summary>（情報）システムID</summary>
            SystemID					= 100,						//数値
            /// <summary>（情報）コンテンツ種別</summary>
            EntityContentsKind			= 102,					//数値
            /// <summary>（情報）レコーダバージョン</summary>
            EntityRecorderVersion		= 103,					//文字列
            /// <summary>（情報）メタバージョン</summary>
            EntityMetaVersion			= 104,					//文字列
            /// <summary>（情報）TVシステム</summary>
            EntityTVSystem				= 105,					//文字列
            /// <summary>
            /// Gets 106 implicitly, one past EntityTVSystem's explicit 105. Inserting a member
            /// above it in this block changes this number and every later one up to
            /// EntityInsertTime.
            /// </summary>
            EntityTitle,																		//文字列
            /// <summary>
            /// Implicitly 107; like EntityTitle it has no summary of its own.
            /// </summary>
            EntityNote,																			//文字列
            /// <summary>（情報）ライブラリ登録日時</summary>
            EntityAddtoLibDate,								//日時のみ
            /// <summary>
            /// Implicitly 109, right after EntityAddtoLibDate at 108, so the Date, Time and
            /// DateTime members take three consecutive numbers, 108 to 110.
            /// </summary>
            EntityAddtoLibTime,								//日時のみ
            /// <summary>
            /// Implicitly 110.
            /// </summary>
            EntityAddtoLibDateTime,							//日時のみ
            /// <summary>
            /// Implicitly 111.
            /// </summary>
            EntityAddtoLibSource,															//文字列
            /// <summary>
            /// Implicitly 112; EntityKey2 and EntityKey3 follow at 113 and 114.
            /// </summary>
            EntityKey1,																		//文字列
            /// <summary>
            /// Implicitly 113.
            /// </summary>
            EntityKey2,																		//文字列
            /// <summary>
            /// Implicitly 114, so EntityPreContentsID below becomes 115 and EntityNextContentsID
            /// becomes 116.
            /// </summary>
            EntityKey3,																		//文字列
            /// <summary>（情報）前の情報ID</summary>
            EntityPreContentsID,															//数値
            /// <summary>（情報）次の情報ID</summary>
            EntityNextContentsID,															//数値
            /// <summary>（情報）登録日時</summary>
            EntityInsertDate,								//日時のみ
            /// <summary>
            /// Implicitly 118, the last member of this block. EntityParameterNo restarts at an
            /// explicit 170, which leaves 119 to 169 free, so members appended here do not collide
            /// with the parameter block.
            /// </summary>
            EntityInsertTime,								//日時のみ
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの分類1</summary>
            EntityParameterNo			= 170,			//数値
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの属性1</summary>
            EntityParameterParam1,														//文字列
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの属性2</summary>
            EntityParameterParam2,														//文字列
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの属性3</summary>
            EntityParameterParam3,														//文字列
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの属性4</summary>
            EntityParameterParam4,														//文字列
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの属性5</summary>
            EntityParameterParam5,														//文字列
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの属性6</summary>
            EntityParameterParam6,														//文字列
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの属性7</summary>
            EntityParameterParam7,														//文字列
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの属性8</summary>
            EntityParameterParam8,														//文字列
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの属性9</summary>
            EntityParameterParam9,														//文字列
            /// <summary>（情報）カスタム項目：Entity.Parameterテーブルの属性10</summary>
            EntityParameterParam10,														//文字列

            // ドライブ
            /// <summary>（ドライブ）ドライブ</summary>
            DrivePath					= 200,						//文字列
            /// <summary>（ドライブ）ドライブID</summary>
            DriveID,																		//数値

            // 標識
            /// <summary>（標識）フィールド４</summary>
            BookmarkField4				= 300,					//文字列
            /// <summary>（標識）フィールド５</summary>
            BookmarkField5,																	//文字列
            /// <summary>（標識）タイムスタンプ</summary>
            BookmarkTimeStampDate,							//日時のみ
            /// <summary>
            /// Implicitly 303, after BookmarkField5 at 301 and BookmarkTimeStampDate at 302.
            /// </summary>
            BookmarkTimeStampTime,							//日時のみ
            /// <summary>
            /// Implicitly 304; BookmarkEventKind then takes 305, BookmarkEventDesc 306,
            /// BookmarkFrame 307 and BookmarkMD5Key 308.
            /// </summary>
            BookmarkTimeStampDateTime,						//日時のみ
            /// <summary>（標識）イベント種別</summary>
            BookmarkEventKind,																//文字列
            /// <summary>（標識）イベント説明</summary>
            BookmarkEventDesc,																//文字列
            /// <summary>（標識）フレーム位置</summary>
            BookmarkFrame,																	//数値
            /// <summary>（標識）MD５キー</summary>
            BookmarkMD5Key,				//文字列

            // 分類タグ
            /// <summary>（分類タグ）分類項目番号</summary>
            ClaasifyType				= 350,					//文字列
            /// <summary>
            /// Implicitly 351, following the explicit 350 of ClaasifyType.
            /// </summary>
            ClassifyDesc,																	//文字列

            // ファイル情報
            /// <summary>（ファイル情報）種別</summary>
            FilesFileKind				= 400,						//数値
            /// <summary>（ファイル情報）識別情報</summary>
            FilesFileKey,																	//文字列
            /// <summary>（ファイル情報）ファイル名</summary>
            FilesFileName,																	//文字列
            /// <summary>（ファイル情報）完納状態</summary>
            FilesFileStatus,																//数値
            /// <summary>（ファイル情報）完納開始日時</summary>
            FilesRegistStartDate,							//日時のみ
            /// <summary>
            /// Implicitly 405. FilesRegistStartDate is 404, after FilesFileKind 400, FilesFileKey
            /// 401, FilesFileName 402 and FilesFileStatus 403.
            /// </summary>
            FilesRegistStartTime,							//日時のみ
            /// <summary>
            /// Implicitly 406.
            /// </summary>
            FilesRegistStartDateTime,						//日時のみ
            /// <summary>（ファイル情報）完納終了日時</summary>
            FilesRegistEndDate,								//日時のみ
            /// <summary>
            /// Implicitly 408, with FilesRegistEndDate at 407.
            /// </summary>
            FilesRegistEndTime,								//日時のみ
            /// <summary>
            /// Implicitly 409.
            /// </summary>
            FilesRegistEndDateTime,							//日時のみ
            /// <summary>
            /// Implicitly 410.
            /// </summary>
            FilesRegistSource,																//文字列
            /// <summary>
            /// Implicitly 411, the last value of this block; CaseFileName restarts at 500.
            /// </summary>
            FilesCompleteSize,                              //数値

            // 事件ファイル
            /// <summary>（事件ファイル）事件ファイル名</summary>
            CaseFileName				= 500,					//文字列
            /// <summary>（事件ファイル）事件ファイル番号</summary>
            CaseFileNumber,																	//文字列

            // ファイル情報
            /// <summary>（ファイル情報）ファイル名</summary>
            FileInfoFName				= 600,					//文字列
            /// <summary>（ファイル情報）タイムゾーン</summary>
            FileInfoTimeZone,																//文字列
            /// <summary>（ファイル情報）記録開始トリガ</summary>
            FileInfoEV,																		//文字列
            /// <summary>（ファイル情報）記録終了トリガ</summary>
            FileInfoStopEV,																	//文字列
            /// <summary>（ファイル情報）プリ記録開始日時</summary>
            FileInfoPreSTDate,								//日時のみ
            /// <summary>
            /// Implicitly 605, after FileInfoFName 600, FileInfoTimeZone 601, FileInfoEV 602,
            /// FileInfoStopEV 603 and FileInfoPreSTDate 604.
            /// </summary>
            FileInfoPreSTTime,								//日時のみ
            /// <summary>
            /// Implicitly 606.
            /// </summary>
            FileInfoPreSTDateTime,							//日時のみ
            /// <summary>（ファイル情報）記録開始日時</summary>
            FileInfoRecSTDate,								//日時のみ
            /// <summary>
            /// Implicitly 608, with FileInfoRecSTDate at 607.
            /// </summary>
            FileInfoRecSTTime,								//日時のみ
            /// <summary>
            /// Implicitly 609.
            /// </summary>
            FileInfoRecSTDateTime,							//日時のみ
            /// <summary>（ファイル情報）記録終了日時</summary>
            FileInfoRecETDate,								//日時のみ
            /// <summary>
            /// Implicitly 611, with FileInfoRecETDate at 610.
            /// </summary>
            FileInfoRecETTime,								//日時のみ
            /// <summary>
            /// Implicitly 612; the members after it run on from FileInfoRecDR at 613 to
            /// FileInfoNextLink at 638, below Officer1First's explicit 700.
            /// </summary>
            FileInfoRecETDateTime,							//日時のみ
            /// <summary>（ファイル情報）記録解像度</summary>
            FileInfoRecDR,																	//数値
            /// <summary>（ファイル情報）記録レート</summary>
            FileInfoRecRate,																//文字列
            /// <summary>（ファイル情報）デュアル記録：コマ落とし記録モード</summary>
            FileInfoRecModeInterval,														//数値
            /// <summary>（ファイル情報）デュアル記録：インターバル記録モード</summary>
            FileInfoRecModeLoop,															//数値
            /// <summary>（ファイル情報）VCH1</summary>
            FileInfoVCH1,																	//文字列
            /// <summary>（ファイル情報）VCH2</summary>
            FileInfoVCH2,																	//文字列
            /// <summary>（ファイル情報）VCH3</summary>
            FileInfoVCH3,																	//文字列
            /// <summary>（ファイル情報）VCH4</summary>
            FileInfoVCH4,																	//文字列
            /// <summary>（ファイル情報）VCH5</summary>
            FileInfoVCH5,																	//文字列
            /// <summary>（ファイル情報）タイムゾーン変動開始</summary>
            FileInfoShiftSTD,																//文字列
            /// <summary>（ファイル情報）タイムゾーン変動終了</summary>
            FileInfoShiftETD,																//文字列
            /// <summary>（ファイル情報）映像カスタムOSD：SW</summary>
            FileInfoOsdSW,																	//文字列
            /// <summary>（ファイル情報）映像カスタムOSD：GPIO</summary>
            FileInfoOsdGpio,																//文字列
            /// <summary>（ファイル情報）映像カスタムOSD：日時</summary>
            FileInfoOsdDate,																//文字列
            /// <summary>（ファイル情報）映像カスタムOSD：位置</summary>
            FileInfoOsdPos,																	//文字列
            /// <summary>（ファイル情報）レーダ情報付加：対速度</summary>
            FileInfoRadSpeedTarget,															//数値
            /// <summary>（ファイル情報）レーダ情報付加：自車速</summary>
            FileInfoRadSpeedOwn,															//数値
            /// <summary>（ファイル情報）レーダ情報付加：距離</summary>
            FileInfoRadSpeedUnit,															//文字列
            /// <summary>（ファイル情報）表示フィールド1</summary>
            FileInfoField1,																	//文字列
            /// <summary>（ファイル情報）表示フィールド2</summary>
            FileInfoField2,																	//文字列
            /// <summary>（ファイル情報）表示フィールド3</summary>
            FileInfoField3,																	//文字列
            /// <summary>（ファイル情報）表示フィールド4</summary>
            FileInfoField4,																	//文字列
            /// <summary>（ファイル情報）表示フィールド5</summary>
            FileInfoField5,																	//文字列
            /// <summary>（ファイル情報）リンクの真正性の根拠：メタ情報</summary>
            FileInfoLinkSource,																//数値
            /// <summary>（ファイル情報）結ばれているコンテンツのプリレコーディングリンク</summary>
            FileInfoPreLink,																//数値
            /// <summary>（ファイル情報）結ばれているコンテンツのフォローアップレコーディングリンク</summary>
            FileInfoNextLink,																//数値

            // 担当者１
            /// <summary>（担当者１）姓</summary>
            Officer1First				= 700,					//文字列
            /// <summary>（担当者１）ミドルネーム</summary>
            Officer1Middle,																	//文字列
            /// <summary>（担当者１）名</summary>
            Officer1Last,																	//文字列
            /// <summary>（担当者１）ユーザID</summary>
            Officer1UID,																	//文字列
            /// <summary>（担当者１）ユーザ名</summary>
            Officer1Name,																	//文字列

            // 担当者２
            /// <summary>（担当者２）姓</summary>
            Officer2First				= 750,					//文字列
            /// <summary>（担当者２）ミドルネーム</summary>
            Officer2Middle,																	//文字列
            /// <summary>（担当者２）名</summary>
            Officer2Last,																	//文字列
            /// <summary>（担当者２）ユーザID</summary>
            Officer2UID,																	//文字列
            /// <summary>（担当者２）ユーザ名</summary>
            Officer2Name,																	//文字列

            // イベント情報
            /// <summary>（イベント情報）タイムスタンプ</summary>
            EventsTimeStampDate			= 800,		//日時のみ
            /// <summary>
            /// Implicitly 801, after EventsTimeStampDate's explicit 800.
            /// </summary>
            EventsTimeStampTime,										//日時のみ
            /// <summary>
            /// Implicitly 802; EventsGStatus continues at 803.
            /// </summary>
            EventsTimeStampDateTime,									//日時のみ
            /// <summary>（イベント情報）本体の状態</summary>
            EventsGStatus,																	//数値
            /// <summary>（イベント情報）対速度</summary>
            EventsRadTarget,																//数値
            /// <summary>（イベント情報）自車速</summary>
            EventsRadOwn,																	//数値
            /// <summary>（イベント情報）GPS（自車）</summary>
            EventsGPSOwn,
            /// <summary>（イベント情報）GPS緯度（%0.8f）</summary>
            EventsGPSLatitude,																//文字列
            /// <summary>（イベント情報）GPS経度（%0.8f）</summary>
            EventsGPSLongitude,																//文字列
            /// <summary>（イベント情報）VCH</summary>
            EventsVCH,																		//文字列
            /// <summary>（イベント情報）タイムスタンプ同期記録開始</summary>
            EventsTimeSyncDate,								//日時のみ
            /// <summary>
            /// Implicitly 811, after EventsTimeSyncDate at 810; EventsSpeed follows at 812.
            /// </summary>
            EventsTimeSyncTime,								//日時のみ
            /// <summary>（イベント情報）GPS推算速度</summary>
            EventsSpeed,																	//数値

            // GPIO情報
            /// <summary>（GPIO情報）GPIOポート番号</summary>
            GPIOPortNo			= 900,					//数値
            /// <summary>（GPIO情報）GPIOポートON/OFF</summary>
            GPIOPortSW,																		//文字列
            /// <summary>（GPIO情報）GPIO起因イベント</summary>
            GPIOAsnEV,																		//数値
            /// <summary>（GPIO情報）GPIOポート名称</summary>
            GPIOName,																		//文字列
            /// <summary>（GPIO情報）GPIOポート強制通知イベント</summary>
            GPIOPortOsd,																	//数値
            /// <summary>（GPIO情報）記録開始終了をGPIOポート内容に紐付け</summary>
            GPIOAndFileInfoEv,																//数値

     /// <summary>再生用クリップ作成日時</summary>
            ClipRedactDate = 1000,						//日時のみ
            /// <summary>
            /// Implicitly 1001. PublishExportDate is pinned to 1002 explicitly, so a member added
            /// between them would also get 1002. C# accepts duplicate enum values, and the two
            /// names would then compare equal.
            /// </summary>
            ClipRedactTime,									//日時のみ
            /// <summary>証拠品化日時</summary>
            PublishExportDate		= 1002,			//日時のみ
            /// <summary>
            /// Implicitly 1003; the display block restarts at GroupID = 10000, with DayCountFromRec
            /// at 10001.
            /// </summary>
            PublishExportTime,								//日時のみ

            // ディスプレイ用項目
            /// <summary>グループID</summary>
            GroupID					= 10000,					//数値
            /// <summary>DayCount</summary>
            DayCountFromRec,                                                                //数値

        };

        /// -------------------------------------------------------------
        /// <summary>
        /// コンテンツ検索条件クラス（検索アイテム)
        /// </summary>
        /// -------------------------------------------------------------
        [Serializable()]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        internal class ContentsSearchItem : ContentsSearchParam.IContentsSearchItem
        {
            /// <summary>
            /// The field this condition targets, readable and writable through ItemID.
            /// </summary>
            public ContentsSearchItemID		itemID;
            /// <summary>
            /// First search value as passed to the factory, boxed if it was a value type; exposed
            /// read-only as Item1.
            /// </summary>
            public object					item1;
            /// <summary>
            /// Second search value; the bool and string factories leave it null.
            /// </summary>
            public object					item2;
            /// <summary>
            /// Starts at GeneralCS. Only SetStringValue and the four-argument SetAnyValue replace
            /// it, so items from every other factory carry this default.
            /// </summary>
            public StringCollate collate = StringCollate.GeneralCS;

            #region IContentsSearchItem メンバ

            // 項目ID
            /// <summary>項目ID</summary>
            public ContentsSearchItemID ItemID
            {
                // ItemID is the only interface member with a setter. Code holding an
                // IContentsSearchItem can point an existing item at another field while its values
                // and collation stay as built.
                get { return this.itemID; }
                // Writes straight to itemID, so the field and the property always agree.
                set { this.itemID = value; }
            }

            // 検索値１
            /// <summary>検索値</summary>
            public object Item1
            {
                // Returns item1 as stored, which depends on the factory that built the item. It
                // can be null, a boxed short, int, long, decimal or DateTime, a string, or
                // BesUtil.BoolValue's result. Readers must unbox to that exact type, because
                // unboxing a boxed short as int throws InvalidCastException.
                get { return this.item1; }
            }

            // 検索値２
            /// <summary>検索値</summary>
            public object Item2
            {
                // Returns item2. It is null for items from SetBoolValue and SetStringValue, and
                // whenever a factory received null as its second value.
                get { return this.item2; }
            }

            // 照合処理
            /// <summary>照合処理</summary>
            public StringCollate Collate
            {
                // Items from the numeric, date and bool factories report GeneralCS here, the
                // field's default.
                get { return this.collate; }
            }

            #endregion
        };

        /// <summary>検索項目リスト間ＯＲ条件</summary>
        public List<List<IContentsSearchItem>> orItems = new List<List<IContentsSearchItem>>();
        /// <summary>検索項目リスト間ＡＮＤ条件</summary>
        public List<List<IContentsSearchItem>> andItems = new List<List<IContentsSearchItem>>();
        /// <summary>取得最大件数</summary>
        public Int32? maxLimit;

        /// <summary>検索条件リストの間にあるＡＮＤ／ＯＲ条件</summary>
        public SearchPattern betweenListPattern;

        /// <summary>検索目当てコンテンツステータス</summary>
        public ContentsStatus? contStatus;

        /// <summary>検索結果を分納基準で分割するか否か
        ///  （分納系コンテンツと分納基準となれる親コンテンツは、分納基準が有り・なしとも親の情報を返す）
        ///  true: 分納基準で分割する, false/null:分割しない（デフォルト）</summary>
        [OptionalField(VersionAdded = 4)]
        public bool? canDevideResult;

        /// <summary>抽出対象とする分納コンテンツ親ID</summary>
        /// IDの指定があればこの条件に合う分納コンテンツは対象とする
        /// IDの指定がなければ全ての分納コンテンツを対象とする
        /// 指定するIDは事前にBES.Entity.GetAssignedEntityIDで分納元IDのみ指定して取得すること
        [OptionalField(VersionAdded = 4)]
        public List<int> devideTargetIDs;

        /// <summary>分納エビデンスを除外して取得</summary>
        [OptionalField(VersionAdded = 5)]
        public bool excludeDevideUnmanaged;

        /// <summary>AV3ドライブ対象とする</summary>
        [OptionalField(VersionAdded = 2)]
        public bool? searchAv3 = true;

        /// <summary>MP4コンテンツを検索対象とする(デフォルトOFF)</summary>
        [OptionalField(VersionAdded = 3)]
        public bool? searchMP4 = false;

        /// <summary>ドライブ上の本体ファイルと実データファイルを除くコンテンツ情報を対象にするかのフラグ</summary>
        /// <remarks>
        /// 映像エレメントが本フラグを設定することは事実上ありえないため上記ファイルを除くでコントロールする
        /// また脱着可能CDの対策で、前記のファイル設定なしで未配置エビデンスに該当するCompleteを除くで対応すると
        /// 他アプリとの可ンフリクトもありえないので分納コンテンツのみに有効
        /// </remarks>
        [OptionalField(VersionAdded = 6)]
        public bool? boSplitIncludeCtrlFlag = false;

        /// --------------------------------------------
        /// <summary>
        /// コンテンツ検索項目(bool)
        /// </summary>
        /// <param name="itemID">検索項目ID</param>
        /// <param name="param">検索値1</param>
        /// <returns></returns>
        /// --------------------------------------------
        public static IContentsSearchItem SetBoolValue(
                                        ContentsSearchItemID	itemID,
                                        Boolean					param
        )
        {
            // Each factory call allocates a new item, so two conditions share an instance only if
            // the caller adds the same returned object twice.
            ContentsSearchItem	item = new ContentsSearchItem();

            // The item ID is taken as given; nothing ties it to a field whose values are booleans.
            item.itemID		= itemID;
            // Stores what BesUtil.BoolValue returns for param rather than the bool itself, so that
            // helper decides Item1's runtime type.
            item.item1		= BesUtil.BoolValue(param);
            // Same as the field's default null: a bool condition carries only one value.
            item.item2		= null;

            // Returned as IContentsSearchItem because ContentsSearchItem is internal, so outside
            // callers see only the interface members.
            return item;
        }

        /// --------------------------------------------
        /// <summary>
        /// コンテンツ検索項目(Int16)
        /// </summary>
        /// <param name="itemID">検索項目ID</param>
        /// <param name="param1">検索値1</param>
        /// <param name="param2">検索値2</param>
        /// <returns></returns>
        /// --------------------------------------------
        public static IContentsSearchItem SetInt16Value(
                                        ContentsSearchItemID	itemID,
                                        Int16?					param1,
                                        Int16?					param2
        )
        {
            // The nullable parameters let either value be omitted.
            ContentsSearchItem	item = new ContentsSearchItem();

            item.itemID		= itemID;
            // A null argument stores a null reference, and a present value is boxed as a plain
            // Int16, not Int16?. Example: SetInt16Value(SystemID, 3, null) gives Item1 = (short)3
            // and Item2 = null.
            item.item1		= param1;
            // Same rule as param1: either null or a boxed Int16.
            item.item2		= param2;

            return item;
        }

        /// --------------------------------------------
        /// <summary>
        /// コンテンツ検索項目(int)
        /// </summary>
        /// <param name="itemID">検索項目ID</param>
        /// <param name="param1">検索値1</param>
        /// <param name="param2">検索値2</param>
        /// <returns></returns>
        /// --------------------------------------------
        public static IContentsSearchItem SetInt32Value(
                                        ContentsSearchItemID	itemID,
                                        Int32?					param1,
                                        Int32?					param2
        )
        {
            ContentsSearchItem	item = new ContentsSearchItem();

            item.itemID		= itemID;
            // Boxed as Int32 when present. Example: SetInt32Value(DriveID, 5, 9) gives Item1 = 5
            // and Item2 = 9, both readable with (int) but not with (short) or (long).
            item.item1		= param1;
            item.item2		= param2;

            return item;
        }

        /// --------------------------------------------
        /// <summary>
        /// コンテンツ検索項目(Int64)
        /// </summary>
        /// <param name="itemID">検索項目ID</param>
        /// <param name="param1">検索値1</param>
        /// <param name="param2">検索値2</param>
        /// <returns></returns>
        /// --------------------------------------------
        public static IContentsSearchItem SetInt64Value(
                                        ContentsSearchItemID	itemID,
                                        Int64?					param1,
                                        Int64?					param2
        )
        {
            ContentsSearchItem	item = new ContentsSearchItem();

            item.itemID		= itemID;
            // Stored as a boxed Int64 or null; unboxing it with (int) throws, so readers must cast
            // to long.
            item.item1		= param1;
            item.item2		= param2;

            return item;
        }

        /// --------------------------------------------
        /// <summary>
        /// コンテンツ検索項目(decimal)
        /// </summary>
        /// <param name="itemID">検索項目ID</param>
        /// <param name="param1">検索値1</param>
        /// <param name="param2">検索値2</param>
        /// <returns></returns>
        /// --------------------------------------------
        public static IContentsSearchItem SetDecimalValue(
                                        ContentsSearchItemID	itemID,
                                        decimal?				param1,
                                        decimal?				param2
        )
        {
            ContentsSearchItem	item = new ContentsSearchItem();

            item.itemID		= itemID;
            // Stored as a boxed decimal or null, keeping the scale of the passed value.
            item.item1		= param1;
            item.item2		= param2;

            return item;
        }

        /// --------------------------------------------
        /// <summary>
        /// コンテンツ検索項目(DateTime)
        /// </summary>
        /// <param name="itemID">検索項目ID</param>
        /// <param name="param1">検索値1</param>
        /// <param name="param2">検索値2</param>
        /// <returns></returns>
        /// --------------------------------------------
        public static IContentsSearchItem SetDateTimeValue(
                                        ContentsSearchItemID	itemID,
                                        DateTime?				param1,
                                        DateTime?				param2
        )
        {
            ContentsSearchItem	item = new ContentsSearchItem();

            item.itemID		= itemID;
            // Stored as a boxed DateTime or null; boxing keeps the Kind of the passed value
            // unchanged.
            item.item1		= param1;
            // Passing null leaves Item2 empty. For example, SetDateTimeValue(EntityInsertDate, d,
            // null) carries only the first date.
            item.item2		= param2;

            return item;
        }

        /// --------------------------------------------
        /// <summary>
        /// コンテンツ検索項目(string)
        /// </summary>
        /// <param name="itemID">検索項目ID</param>
        /// <param name="param">検索値1</param>
        /// <param name="collate">照合処理</param>
        /// <returns></returns>
        /// --------------------------------------------
        public static IContentsSearchItem SetStringValue(
                                            ContentsSearchItemID	itemID,
                                            String					param,
                                            StringCollate collate
        )
        {
            // The only typed factory that takes a collation.
            ContentsSearchItem item = new ContentsSearchItem();

            item.itemID		= itemID;
            // param is stored as given, including null or an empty string; no trimming or case
            // change happens here.
            item.item1		= param;
            // Text conditions have no second value.
            item.item2		= null;
            // Overrides the GeneralCS default, and Collate reports the caller's choice back.
            item.collate	= collate;

            return item;
        }

        /// --------------------------------------------
        /// <summary>
        /// コンテンツ検索項目(any)
        /// </summary>
        /// <param name="itemID">検索項目ID</param>
        /// <param name="param1">検索値1</param>
        /// <param name="param2">検索値2</param>
        /// <returns></returns>
        /// --------------------------------------------
        public static IContentsSearchItem SetAnyValue(
                                        ContentsSearchItemID	itemID,
                                        Object					param1,
                                        Object					param2,
                                        StringCollate           collate
        )
        {
            // Accepts any objects without type checks. The values reach Item1 and Item2 exactly as
            // passed, already boxed if the caller boxed them.
            ContentsSearchItem	item = new ContentsSearchItem();

            item.itemID		= itemID;
            item.item1		= param1;
            item.item2		= param2;
            // Sets collate as SetStringValue does, whatever the value types are.
            item.collate = collate;

            return item;
        }
        /// <summary>
        /// Same as the four-argument overload except that collate stays at GeneralCS, so it equals
        /// calling that overload with StringCollate.GeneralCS.
        /// </summary>
        public static IContentsSearchItem SetAnyValue(
                                        ContentsSearchItemID	itemID,
                                        Object					param1,
                                        Object					param2
        )
        {
            ContentsSearchItem	item = new ContentsSearchItem();

            item.itemID		= itemID;
            item.item1		= param1;
            item.item2		= param2;

            return item;
        }

        /// -------------------------------------------------------------
        /// <summary>
        /// コンテンツ検索条件クラス（検索アイテム)
        /// </summary>
        /// -------------------------------------------------------------
        public interface IContentsSearchItem
        {
            // 項目ID
            /// <summary>項目ID</summary>
            ContentsSearchItemID ItemID { get; set; }

            // 検索値１
            /// <summary>検索値</summary>
            object Item1 { get; }

            // 検索値２
            /// <summary>検索値</summary>
            object Item2 { get; }

            // 照合処理
            /// <summary>照合処理</summary>
            StringCollate Collate { get; }
        }
    }
}
