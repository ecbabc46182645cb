/*
 * Carries one import request as a data contract. It holds a selected path, a list of ListItem
 * entries, and search criteria in two shapes: one kind plus one value for a single search, or a
 * list of strings for a multiple search. No member has an initializer, so any list a caller does
 * not set arrives as null and not empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 取込用リクエストデータ
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ImportRequestData
    {
        /// <summary>
        /// selectPath is a plain string with no checks here. Any path validation falls to whoever
        /// reads the request.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string selectPath {get;set;}
        /// <summary>
        /// 全てリスト選択を文字列で表す
        /// ListItem.ToStringで記入した文字列
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<ListItem> itemlist { get; set; }
        /// <summary>
        /// 単体検索取込のデータ種類
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MetaInfoDataKind d_kind { get; set; }
        /// <summary>
        /// 単体検索取込
        /// データ種類がファイル名or事件番号のいずれか
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string d_item { get; set; }
        /// <summary>
        /// 複数検索取込
        /// ファイル名　複数
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> d_list { get; set; }

    }
}
