/*
 * Pairs an OSDTag with its display name for use in a check list. ToString returns the name, so any
 * control that shows items through ToString displays that name.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// OSDタグ情報用CheckListItemクラス
    /// </summary>
    public class OSDTagCheckListItem
    {
        #region 変数定義

        /// <summary>
        /// OSDタグ情報
        /// </summary>
        public OSDTag tag;

        /// <summary>
        /// OSDタグ名称
        /// </summary>
        public string tagName;

        #endregion 変数定義

        #region インスタンス化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OSDTagCheckListItem(OSDTag aTag, string aTagName)
        {
            tag = aTag;
            tagName = aTagName;
        }

        #endregion インスタンス化

        #region メソッド

        public override string ToString()
        {
            // Returns the stored name unchanged, including null if null was passed to the
            // constructor.
            return tagName;
        }

        #endregion メソッド
    }
}
