/*
 * Stateless static helpers that turn search-result values into strings for lookup or display. The
 * list helpers sort the caller's list in place and return null, not an empty string, when there is
 * nothing to show.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BEC
{
    /// <summary>
    /// ICVビューワプラグインのメインサーチユーティリティ
    /// </summary>
    public class BECMainSearchUtility
    {
        /// <summary>
        /// SysIDとEntityIDをキーの形式に変換します。
        /// </summary>
        /// <param name="sysID">SysID</param>
        /// <param name="entityID">EntityID</param>
        /// <returns>キー</returns>
        public static string KeyString(int sysID, int entityID)
        {
            string strEntityID = string.Empty;

            try
            {
                // For example, sysID 3 and entityID 12 give "3-12".
                strEntityID = sysID.ToString() + "-" + entityID.ToString();
            }
            catch (Exception e)
            {
                // After the error is shown, the method returns the empty string it started with.
                BECErrorUI.ShowError(e, "ErrMsg.MainSearch.VideoInfoError");
            }

            return strEntityID;
        }

        /// <summary>
        /// ファイル名の表示文字列を取得します
        /// </summary>
        /// <param name="mainFile">メインファイル名</param>
        /// <param name="isDuplicated">重複データ情報か</param>
        /// <returns>表示文字列</returns>
        public static string GetFileNameDisplayString(string mainFile, bool isDuplicated)
        {
            // A duplicated "a.mp4" becomes "a.mp4*". A null name gives "*" when duplicated and an
            // empty string otherwise.
            return mainFile + (isDuplicated ? "*" : "");
        }

        /// <summary>
        /// 分類タグの表示文字列を取得します
        /// </summary>
        /// <param name="classifyTag">分類タグリスト</param>
        /// <returns>表示文字列</returns>
        public static string GetClassifyTagDisplayString(List<string> classifyTag)
        {
            string ret = null;

            if (classifyTag != null)
            {
                // Sorts the caller's own list in place with the default string comparer, so the
                // caller also sees the new order.
                classifyTag.Sort();
                foreach (string tag in classifyTag)
                {
                    // Appending to null starts from empty, so ["b","a"] gives "a\nb\n" with a
                    // trailing newline. A null or empty list returns null.
                    ret += tag + "\n";
                }
            }

            return ret;
        }

        /// <summary>
        /// 事件番号の表示文字列を取得します
        /// </summary>
        /// <param name="caseFile">事件番号リスト</param>
        /// <returns>表示文字列</returns>
        public static string GetCaseFileNumberDisplayString(List<string> caseFile)
        {
            string ret = null;

            if (caseFile != null)
            {
                // Like the tag helper, this reorders the caller's list and ends each number with a
                // newline.
                caseFile.Sort();
                foreach (string number in caseFile)
                {
                    ret += number + "\n";
                }
            }

            return ret;
        }

        /// <summary>
        /// 日時文字列を取得します
        /// </summary>
        /// <param name="strDate">日時</param>
        /// <returns>表示文字列</returns>
        public static string GetDateTimeDisplayString(string strDate)
        {
            if (string.IsNullOrEmpty(strDate))
            {
                return null;
            }

            // Parse uses the current culture and throws FormatException on text it cannot read,
            // and nothing in this method catches it.
            DateTime tempDate = DateTime.Parse(strDate);

            // The parameterless ToString prints in the current culture's format, which can differ
            // from the format of the input.
            return tempDate.ToString();
        }
    }
}
