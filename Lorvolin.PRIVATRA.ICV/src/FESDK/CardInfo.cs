using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// SDカード，P2 Card の記録装置情報
    /// </summary>
    [Serializable()]
	[System.Reflection.Obfuscation(Exclude=false, Feature="-rename" )]
	public class CardInfo
    {
        /// <summary>
		/// スロットに入っているカードの種類
		/// </summary>
		public enum CardType{
            NONE = 0, //!< 未搭載
            /// <summary>
            /// The numeric order is fixed starting at NONE = 0, so inserting a member shifts every
            /// value after it.
            /// </summary>
            WARN,     //!< 警告(スロット1のSDカードにシリアル番号がない場合)
            VERSIONUP,//!< バージョンアップ中
            P2,       //!< P2 Card
            CF,       //!< CF Card
            SD,       //!< SD Card
            SDHC,     //!< SDHC Card
            SSD,      //!< SSD(スロット3時)
            NG,       //!< 異常
            CARD_EMMC,//!< eMMC(内蔵メモリ)
            None = NONE,
		};
		
		/// <summary>
		/// 各スロットの読込み専用かどうかのステータス
		/// </summary>
		public enum ReadWriteType{
			ReadOnly = 0,  //!< 読込み専用
            ReadWrite,     //!< 読込み／書込み可(READWRITE)
		};
		
		/// <summary>
		/// 各スロットのフォーマットされているかどうかのステータス
		/// </summary>
		public enum FormatState{
			Formatted = 0, //!< フォーマット済
			Unformatted ,  //!< 未フォーマット(UNFORMATTED)
			Reformatted,   //!< 再フォーマット要求
		};

        /// <summary>
        /// セキュリティエラーステータス
        /// </summary>
        public enum SecurityErrorStatus
        {
            Nothing = 0,
            UnSupport,      //< セキュリティ使用不可のカードが挿されている
            UnRegistrable,  //< セキュリティ使用可のカード。 ただし、IDは未登録
            UnLockFail      //< セキュリティ使用可のカード。 セキュリティIDは登録されているが、IDがロック解除に失敗しています。                            
        }

        /// <summary>
        /// カードの詳細状態。SDカードやP2カードの種類
        /// </summary>
        public enum DetailCardType
        {
            /// <summary>
            /// 書き込み不可
            /// </summary>
            NoWritable = 0,
            /// <summary>
            /// P2以外は書き込み可
            /// </summary>
            WritableExceptP2,
            /// <summary>
            /// P2 2G/4G/8Gカード
            /// </summary>
            P2_2G_4G_8G,
            /// <summary>
            /// 使用不可
            /// </summary>
            NotUsed,
            /// <summary>
            /// P2 16GC1/16GC2/16GC3カード
            /// </summary>
            P2_16RG,
            /// <summary>
            /// （スロットにカードが挿入されていない状態）
            /// </summary>
            None,
            /// <summary>
            /// EventRecカード
            /// </summary>
            EventRec,
            /// <summary>
            /// BackgroundRecカード
            /// </summary>
            BackgroundRec
        }

        /// <summary>
        /// 各スロットの再フォーマットが必要なカードの情報
        /// </summary>
        public enum DetailFormatState
        {
            /// <summary>
            /// 再フォーマット済み（フォーマット待ち状態も含む）
            /// </summary>
            Reformatted,
            /// <summary>
            /// P2 2G/4G/8G 未フォーマットカード(UNFORMATTEDP2A)
            /// </summary>
            P2_2G_4G_8G_Unformatted,
            /// <summary>
            /// P2 16GC1 C1フォーマット済みカード(FORMATTEDP2AC1)
            /// </summary>
            P2_16RG_C1Formatted,
            /// <summary>
            /// P2 16GC2 C2フォーマット済みカード(FORMATTEDP2AC2)
            /// </summary>
            P2_16RG_C2Formatted,
            /// <summary>
            /// P2 16GC3 C3フォーマット済みカード(FORMATTEDP2AC3)
            /// </summary>
            P2_16RG_C3Formatted,
            /// <summary>
            /// SD Cardフォーマット済みカード(FORMATTEDSD)
            /// </summary>
            SD_Formatted
        }

        /// <summary>
        /// 各カードの残り容量状態
        /// </summary>
        public enum DetailCardState
        {
            /// <summary>
            /// 検索済に入ると表示されるステータス
            /// </summary>
            Searched = 0,
            /// <summary>
            /// 「フルカード」と表示されるステータス
            /// </summary>
            CardFull,

            /// <summary>
            /// SDK専用ステータス
            /// </summary>
            Searching
        }


        /// <summary>
        /// The parameterless constructor leaves every array null, so MaxCard and the array getters
        /// fail or return null until the other constructor is used.
        /// </summary>
        public CardInfo() { }
        public CardInfo( int cardNum )
        {
            // Every per-slot array gets the same length, cardNum, so index i refers to the same
            // slot in all of them.
            card = new CardType[ cardNum ];
            readWrite = new ReadWriteType[ cardNum ];
            format = new FormatState[ cardNum ];
            totalCapacity = new long[ cardNum ];
            remainCapacity = new long[ cardNum ];
            detailCard = new DetailCardType[ cardNum ];
            detailFormat = new DetailFormatState[ cardNum ];
            needReplaceCard = new bool[ cardNum ];

            // Every entry starts at Searched, the enum's zero value.
            detailCardState = new DetailCardState[ cardNum ];

            cardBG = new CardType[ cardNum ];
            readWriteBG = new ReadWriteType[ cardNum ];
            formatBG = new FormatState[ cardNum ];
            totalCapacityBG = new long[ cardNum ];
            remainCapacityBG = new long[ cardNum ];
            // The security status array is sized with the foreground arrays, but it has no BG
            // counterpart.
            errorStatus = new SecurityErrorStatus[cardNum];
        }

        #region Variables
        /// <summary>
        /// SDCardのPlayback用全体の残り容量プロパティ[sec]
        /// </summary>
        private Int32 freeSpace;

        /// <summary>
        /// 記録装置使用状態プロパティ 
        /// 0:いずれか1つのカードだけに対して書き込み中
        /// 1:すべてのカードに対して書き込み中
        /// 2:カードが挿さっていない、指定なし
        /// </summary>
        private Int32 recordingSlot;

        /// <summary>
        /// スロットに挿入されているカードの種類プロパティ
        /// </summary>
        private CardType[] card;

        /// <summary>
        /// カードの読込み／書込み可能ステータスプロパティ
        /// </summary>
        private ReadWriteType[] readWrite;

        /// <summary>
        /// カードのフォーマット（初期化) ステータスプロパティ
        /// </summary>
        private FormatState[] format;

        /// <summary>
        /// カードのセキュリティ状態ステータスプロパティ
        /// </summary>
        private SecurityErrorStatus[] errorStatus;

        /// <summary>
        /// SDCardの全容量プロパティ
        /// </summary>
        private Int64[] totalCapacity;

        /// <summary>
        /// SDCardの残り容量プロパティ
        /// </summary>
        private Int64[] remainCapacity;

        /// <summary>
        /// エントリー番号プロパティ
        /// </summary>
        private Int32 entryNumber;

        /// <summary>
        /// エントリーテーブルのリストア要求プロパティ
        /// </summary>
        private Boolean needRestore;

        /// <summary>
        /// Playback用 ファイルの総数
        /// </summary>
        private Int32 numberOfPlaybackFiles;

        /// <summary>
        /// カードの詳細状態
        /// </summary>
        private DetailCardType[] detailCard;

        /// <summary>
        /// 残り容量
        /// </summary>
        private DetailCardState[] detailCardState;

        /// <summary>
        /// 詳細情報。再フォーマットが必要なカードの情報
        /// </summary>
        private DetailFormatState[] detailFormat;

        /// <summary>
        /// カードが交換必要
        /// </summary>
        private Boolean[] needReplaceCard;

        #endregion

        #region BGStatusPropaty

        /// <summary>
        /// SDCardのPlayback用全体の残り容量プロパティ
        /// </summary>
        private Int32 freeSpaceBG;

        /// <summary>
        /// 記録装置使用状態プロパティ 
        /// </summary>
        private Int32 recordingSlotBG;

        /// <summary>
        /// スロットに挿入されているカードの種類プロパティ
        /// </summary>
        private CardType[] cardBG;

        /// <summary>
        /// カードの読込み／書込み可能ステータスプロパティ
        /// </summary>
        private ReadWriteType[] readWriteBG;

        /// <summary>
        /// カードのフォーマット（初期化) ステータスプロパティ
        /// </summary>
        private FormatState[] formatBG;

        /// <summary>
        /// SDCardの全容量プロパティ
        /// </summary>
        private Int64[] totalCapacityBG;

        /// <summary>
        /// SDCardの残り容量プロパティ
        /// </summary>
        private Int64[] remainCapacityBG;

        /// <summary>
        /// バックグラウンド記録区間の総記録時間
        /// </summary>
        private Int64 totalRecTimeBG;

        #endregion

        #region Properties
        /// <summary>
        /// SDCardのPlayback用全体の残り容量プロパティ[sec]
        /// </summary>
        public int FreeSpace
        {
            get { return freeSpace; }
            set { freeSpace = value; }
        }

        /// <summary>
        /// 記録装置使用状態プロパティ
        /// 0:いずれか1つのカードだけに対して書き込み中
        /// 1:すべてのカードに対して書き込み中
        /// 2:カードが挿さっていない、指定なし
        /// その他:不正値
        /// </summary>
        public int RecordingSlot
        {
            get { return recordingSlot; }
            set { recordingSlot = value; }
        }

        /// <summary>
        /// 搭載しているカードの最大数
        /// （TG :３，３３）
        /// （CA : ２，２２）
        /// </summary>
        public int MaxCard
        {
            // This reads the card array length, so it throws NullReferenceException on an instance
            // built without a card count.
            get { return card.Length; }
        }

        /// <summary>
        /// スロットに挿入されているカードの種類プロパティ
        /// </summary>
        public CardType[] Card
        {
            // The getter returns the live array without a setter. Callers fill the values in place
            // by index.
            get { return card; }
        }

        /// <summary>
        /// カードの読込み／書込み可能ステータスプロパティ
        /// </summary>
        public ReadWriteType[] ReadWrite
        {
            get { return readWrite; }
        }

        /// <summary>
        /// カードのフォーマット（初期化) ステータスプロパティ
        /// </summary>
        public FormatState[] Format
        {
            get { return format; }
        }

        /// <summary>
        /// カードのセキュリティ状態ステータスプロパティ
        /// </summary>
        public SecurityErrorStatus[] ErrorStatus
        {
            get { return errorStatus; }
        }

        /// <summary>
        /// SDCardの全容量プロパティ
        /// </summary>
        public Int64[] TotalCapacity
        {
            get { return totalCapacity; }
        }

        /// <summary>
        /// SDCardの残り容量プロパティ
        /// </summary>
        public Int64[] RemainCapacity
        {
            get { return remainCapacity; }
        }

        /// <summary>
        /// エントリー番号プロパティ
        /// </summary>
        public int EntryNumber
        {
            get { return entryNumber; }
            set { entryNumber = value; }
        }

        /// <summary>
        /// エントリー２ 残量時間 (2010/10 200MHz仕様)
        /// 各スロットの残量で時間が少ないほうのカードの残量が返ってくる
        /// </summary>
        public int RemainMinutes
        {
            // RemainMinutes is stored as given and nothing here computes it from the per-slot
            // capacities.
            get { return remainMinutes; }
            set { remainMinutes = value; }
        }
        private int remainMinutes;

        /// <summary>
        /// エントリーテーブルのリストア要求プロパティ
        /// </summary>
        public bool NeedRestore
        {
            get { return needRestore; }
            set { needRestore = value; }
        }

        /// <summary>
        /// 記録ファイル総数
        /// </summary>
        public int NumberOfPlaybackFiles
        {
            get { return numberOfPlaybackFiles; }
            set { numberOfPlaybackFiles = value; }
        }


        /// <summary>
        /// カードの詳細状態
        /// </summary>
        public DetailCardType[] DetailCard
        {
            get { return detailCard; }
        }

        /// <summary>
        /// 詳細情報。再フォーマットが必要なカードの情報。
        /// DetailCardを見てP2以外なら不要。P2-A2Contが返ってくるけど、P2-Aが使われる。
        /// </summary>
        public DetailFormatState[] DetailFormat
        {
            get { return detailFormat; }
        }

        /// <summary>
        /// カード交換必要か
        /// </summary>
        public bool[] NeedReplaceCard
        {
            get { return needReplaceCard; }
        }
        #endregion

        //　背面ステータスは不要になった。
        #region BGProperty

        /// <summary>
        /// SDCardのPlayback用全体の残り容量プロパティ
        /// </summary>
        public Int32 FreeSpaceBG
        {
            get { return freeSpaceBG; }
            set { freeSpaceBG = value; }
        }

        /// <summary>
        /// 記録装置使用状態プロパティ
        /// </summary>
        public Int32 RecordingSlotBG
        {
            get { return recordingSlotBG; }
            set { recordingSlotBG = value; }
        }

        /// <summary>
        /// スロットに挿入されているカードの種類プロパティ
        /// </summary>
		public CardType[] CardBG { get { return cardBG; } set { cardBG = value; } }

        /// <summary>
        /// カードの読込み／書込み可能ステータスプロパティ
        /// </summary>
		public ReadWriteType[] ReadWriteBG { get { return readWriteBG; } set { readWriteBG = value; } }

        /// <summary>
        /// カードのフォーマット（初期化) ステータスプロパティ
        /// </summary>
		public FormatState[] FormatBG { get { return formatBG; } set { formatBG = value; } }

        /// <summary>
        /// SDCardの全容量プロパティ
        /// </summary>
        public Int64[] TotalCapacityBG
        {
            get { return totalCapacityBG; }
            set { totalCapacityBG = value; }
        }

        /// <summary>
        /// SDCardの残り容量プロパティ
        /// </summary>
        public Int64[] RemainCapacityBG
        {
            get { return remainCapacityBG; }
            set { remainCapacityBG = value; }
        }

        /// <summary>
        /// バックグラウンド記録区間の総記録時間
        /// </summary>
        public long TotalRecTimeBG
        {
            get { return totalRecTimeBG; }
            set { totalRecTimeBG = value; }
        }

        /// <summary>
        /// カードの詳細状態
        /// </summary>
        public DetailCardState[] DetailState
        {
            get { return detailCardState; }
        }
        #endregion

        #region DCUCard

        /// <summary>
        /// The slot strings turn null into "", so they are never null.
        /// </summary>
        private String slot1ModelName = "";
        public string Slot1ModelName {
            get {
                return slot1ModelName;
            }
            set {
                slot1ModelName = ( value == null ) ? "" : value;
            }
        }

        private String slot1SerialNo = "";
        public string Slot1SerialNo {
            get {
                return slot1SerialNo;
            }
            set {
                slot1SerialNo = ( value == null ) ? "" : value;
            }
        }

        private String slot2ModelName = "";
        public string Slot2ModelName {
            get {
                return slot2ModelName;
            }
            set {
                slot2ModelName = ( value == null ) ? "" : value;
            }
        }

        private String slot2SerialNo = "";
        public string Slot2SerialNo {
            get {
                return slot2SerialNo;
            }
            set {
                slot2SerialNo = ( value == null ) ? "" : value;
            }
        }


        #endregion


    }
}
