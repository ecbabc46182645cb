/*
 * Describes the files of one playable item: stream, single meta, meta list and bookmark paths, a
 * stored CanPlay flag and an int attribute word, streamAttr. The four ReadOnly properties are
 * views over single bits of that word: 0x01 meta, 0x02 bookmark, 0x04 classify and 0x08 snapshot,
 * where a set bit means read-only. Assigning StreamAttr replaces every flag at once, while each
 * ReadOnly setter changes only its own bit and leaves the others, including any higher bits, as
 * they were.
 */
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    /// <summary>
    /// 各再生コンテンツファイルパス
    /// </summary>
    public class StreamFiles
    {
        /// <summary>
        /// ストリームファイル
        /// </summary>
        private string stream = string.Empty;
        /// <summary>
        /// メタ情報ファイル
        /// 孝行要素のみの場合に使用を想定して作成
        /// </summary>
        private string meta = string.Empty;

        /// <summary>
        /// 複数のメタ情報ファイル
        /// </summary>
        private List<string> metaList = new List<string>();
        /// <summary>
        /// ブックマーク情報ファイル
        /// </summary>
        private string bookmark = string.Empty;

        /// <summary>
        /// 参照元属性
        /// </summary>
        private int streamAttr;

        /// <summary>
        /// Stored flag only; it is not derived from the paths here, unlike PlayfileInfo.CanPlay,
        /// which computes its answer.
        /// </summary>
        private bool canPlay;

        /// <summary>
        /// 再生可能か
        /// </summary>
        public bool CanPlay
        {
            get { return canPlay; }
            set { canPlay = value; }
        }

        /// <summary>
        /// ストリームファイルのパス
        /// </summary>
        public string StreamFile
        {
            get
            {
                return stream;
            }
            set
            {
                stream = value;
            }
        }

        /// <summary>
        /// メタ情報ファイルのパス
        /// </summary>
        public string MetaFile
        {
            get
            {
                return meta;
            }
            set
            {
                meta = value;
            }
        }

        /// <summary>
        /// 複数のメタ情報ファイルのパス
        /// </summary>
        public List<string> MetaFileList
        {
            get
            {
                return metaList;
            }
            // Starts as an empty list, but the setter accepts any list, including null.
            set
            {
                metaList = value;
            }
        }


        /// <summary>
        /// ブックマーク情報ファイルのパス
        /// </summary>
        public string BookMarkFile
        {
            get
            {
                return bookmark;
            }
            set
            {
                bookmark = value;
            }
        }

        /// <summary>
        /// 参照ファイルの属性
        /// 他から取得したものをそのままパススルーするために取得するだけ
        /// </summary>
        public int StreamAttr
        {
            // The whole flag word; for example 0x05 makes the meta and classify files read-only
            // and leaves bookmark and snapshot editable.
            get
            {
                return this.streamAttr;
            }
            set
            {
                this.streamAttr = value;
            }
        }




        /// <summary>
        /// メタファイルが読み込み専用か
        /// 
        /// true  : 読み込み専用
        /// false : 編集可能
        /// 
        /// </summary>
        public bool ReadOnlyMetaFile
        {
            get
            {
                // Masks out bit 0x01 and compares with 1: attr 3 gives 1, so true; attr 2 gives 0,
                // so false.
                if (1 != (this.streamAttr & 0x01))
                    return false;
                return true;
            }
            set
            {
                // Set ORs the bit in, clear ANDs with its complement; from 0x0F, clearing gives
                // 0x0E.
                if (value)
                    this.streamAttr |= 0x01;
                else
                    this.streamAttr &= ~0x01;

            }
        }


        /// <summary>
        /// ブックマークファイルが読み込み専用か
        /// 
        /// true  : 読み込み専用
        /// false : 編集可能
        /// 
        /// </summary>
        public bool ReadOnlyBookMarkFile
        {
            get
            {
                // Same test on bit 0x02: attr 6 gives 6 & 2 = 2, so true.
                if (2 != (this.streamAttr & 0x02))
                    return false;
                return true;
            }
            set
            {
                if (value)
                    this.streamAttr |= 0x02;
                else
                    this.streamAttr &= ~0x02;

            }
        }

        //V2.6.0.0 スナップショットを追加
        /// <summary>
        /// 分類情報が読み込み専用か
        /// 
        /// true  : 読み込み専用
        /// false : 編集可能
        /// 
        /// </summary>
        public bool ReadOnlyClassifyFile
        {
            get
            {
                // Bit 0x04 test: attr 0x05 gives 4, so true.
                if (4 != (this.streamAttr & 0x04))
                    return false;
                return true;
            }
            set
            {
                if (value)
                    this.streamAttr |= 0x04;
                else
                    this.streamAttr &= ~0x04;

            }
        }

        /// <summary>
        /// スナップショット情報が読み込み専用か
        /// 
        /// true  : 読み込み専用
        /// false : 編集可能
        /// 
        /// </summary>
        public bool ReadOnlySnapShotFile
        {
            get
            {
                // Bit 0x08 test: attr 0x07 gives 0, so false.
                if (8 != (this.streamAttr & 0x08))
                    return false;
                return true;
            }
            set
            {
                // Setting true on 0x07 gives 0x0F; other bits are untouched.
                if (value)
                    this.streamAttr |= 0x08;
                else
                    this.streamAttr &= ~0x08;

            }
        }

    }
}
