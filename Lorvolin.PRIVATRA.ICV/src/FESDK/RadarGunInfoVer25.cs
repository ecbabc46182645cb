// @file RadarGunInfoVer25.cs
// @brief レーダー設定情報verver23クラスを定義する。
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// レーダー設定情報クラス(Ver23仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class RadarGunInfoVer25 : RadarGunInfo
    {
        private string _vendor;
        /// <summary>
        /// レーダーベンダー名称取得・設定する
        /// </summary>
        public string Vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }

        /// <summary>
        /// レーダー登録リスト(Ver23)
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        public class RadarLibList
        {
            /// <summary>
            /// Fixed capacity. The backing array is always created with this length.
            /// </summary>
            public const int MAX_REGIST = 25;
            private RadarLib[] _radarlib = new RadarLib[MAX_REGIST];
            /// <summary>
            /// ベンダー名称＋機種名称を返すプロパティ
            /// </summary>
            public RadarLib this[int index]
            {
                // An out-of-range get returns null and an out-of-range set is ignored. Null
                // therefore means either an empty slot or a bad index.
                get { return (0 <= index && index < MAX_REGIST) ? _radarlib[index] : null; }
                set { if (0 <= index && index < MAX_REGIST) _radarlib[index] = value; }
            }
            /// <summary>
            /// リストの件数を返すプロパティ
            /// </summary>
            public int Length
            {
                // Always 25, because _radarlib is only ever allocated with MAX_REGIST. It is not
                // the number of filled entries.
                get { return _radarlib.Length; }
            }
            /// <summary>
            /// 一時領域リストから反映するメソッド
            /// </summary>
            public void SetList(List<string> list)
            {
                // Clears every slot first, so a null list leaves an all-empty list and earlier
                // entries are always dropped.
                _radarlib = new RadarLib[MAX_REGIST];
                if (list == null) { return; }
                // Only the first 25 list items are read. Any extra items are ignored.
                for (int i = 0; i < MAX_REGIST && i < list.Count; i++)
                {
                    // Each line is split on commas. "VendorA,ModelX" fills Vendor and Model, while
                    // "A,B,C" keeps A and B and ignores C. A line without a comma leaves its slot
                    // null, so ["A,1","bad","B,2"] fills slots 0 and 2 and leaves slot 1 empty.
                    string[] record = list[i].Split(',');
                    if (2 <= record.Length)
                    {
                        this[i] = new RadarLib();
                        this[i].Vendor = record[0];
                        this[i].Model = record[1];
                    }
                }
            }
        }

        /// <summary>
        /// ベンダー・機種毎のレーダーＩＦライブラリ情報(Ver23)
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class RadarLib
        {
            private string _vendor;
            /// <summary>
            /// ベンダー名
            /// </summary>
            public string Vendor
            {
                get { return _vendor; }
                set { _vendor = value; }
            }

            private string _model;
            /// <summary>
            /// 機種名
            /// </summary>
            public string Model
            {
                get { return _model; }
                set { _model = value; }
            }
        }

        /// <summary>
        /// レーダー登録リスト(Ver23)
        /// </summary>
        private RadarLibList _radarlibList = new RadarLibList();
        /// <summary>
        /// Non-null after construction through the field initializer, but the setter accepts null.
        /// </summary>
        public RadarLibList RadarList
        {
            get { return _radarlibList; }
            set { _radarlibList = value; }
        }

        private SpeedSource _ownSpeedSource;
        /// <summary>
        /// 自車速度の算出ソース
        /// </summary>
        public SpeedSource OwnSpeedSource
        {
            get { return _ownSpeedSource; }
            set { _ownSpeedSource = value; }
        }
    }
}
