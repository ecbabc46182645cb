using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// SDK層でのメタ入力情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class Import_MetaInputData
    {

        #region 変数

        /// <summary>
        /// ファイル名
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// 撮影時間（yyyy/MM/dd HH:mm）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string StartDateTime { get; set; }

        /// <summary>
        /// 作成者１（表示名）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Officer1 { get; set; }

        /// <summary>
        /// 作成者１（表示名）のリスト
        /// 構造体としての作成者情報はもたない
        /// コンボボックスの表示名と対応させる
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> Officer1List { get; set; }

        /// <summary>
        /// 作成者２
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Officer2 { get; set; }

        /// <summary>
        /// 作成者２のリスト
        /// 構造体としての作成者情報はもたない
        /// コンボボックスの表示名と対応させる
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> Officer2List { get; set; }

        /// <summary>
        /// 任意1
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field1 { get; set; }

        /// <summary>
        /// 任意1のリスト
        /// コンボボックスに直接のせる
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> Field1List { get; set; }

        /// <summary>
        /// 任意2
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field2 { get; set; }

        /// <summary>
        /// 任意2のリスト
        /// コンボボックスに直接のせる
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> Field2List { get; set; }

        /// <summary>
        /// 任意3
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field3 { get; set; }

        /// <summary>
        /// 任意3のリスト
        /// コンボボックスに直接のせる
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> Field3List { get; set; }

        /// <summary>
        /// 任意4
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field4 { get; set; }

        /// <summary>
        /// 任意4のリスト
        /// コンボボックスに直接のせる
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> Field4List { get; set; }

        /// <summary>
        /// 任意5
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field5 { get; set; }

        /// <summary>
        /// 任意5のリスト
        /// コンボボックスに直接のせる
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> Field5List { get; set; }

        /// <summary>
        /// 分類
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Classify { get; set; }

        /// <summary>
        /// 事件番号
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string CaseFileNo { get; set; }
        /// <summary>
        /// S-00121 マルチ対策
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool sameBookmarkSettingCheckEnable { get; set; }
        /// <summary>
        /// チェックボックス - 同じメタ情報設定
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool SameBookmarkSettingCheck { get; set; }
     


        #endregion

    }
}
