/*
 * Collects, for one content-allocation response, the content IDs grouped as callable, executable
 * and deletable, plus the MP4 content IDs derived from each parent content ID. Callers reset it
 * with Init, fill it through the Add methods, then read distinct counts or a one-line log text.
 * The three ID lists keep duplicates as added. The count methods collapse duplicates, while
 * getLogStr prints every entry. MP4 IDs appear in the log only beside a parent ID that is also in
 * one of the three lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// Object Storeにコンテンツデータ割当要求で返却する、実行情報を保持するクラス
	/// </summary>
	public class AllocateContentsResponseInfo
	{
		/*==============================
		 * Private Members
		 =============================*/
		/// <summary>CALL可能コンテンツIDリスト</summary>
		private List<int> callCoutentsIDList = new List<int>();
		/// <summary>EXEC可能コンテンツIDリスト</summary>
		private List<int> execCoutentsIDList = new List<int>();
		/// <summary>DEL可能コンテンツIDリスト</summary>
		private List<int> delContentsIDList = new List<int>();
        /// <summary>AVSでMP4に変換したコンテンツIDリスト</summary>
        private Dictionary<int, List<int>> mp4ContentsIDDict = new Dictionary<int, List<int>>();

		/*==============================
		 * Constractor
		 =============================*/
		public AllocateContentsResponseInfo()
		{
		}

		/*==============================
		 * Public Method
		 =============================*/
		/// <summary>
		/// 保持データの初期化
		/// </summary>
		public void Init()
		{
			// Clears all four collections so the instance can be reused for another response; the
			// MP4 dictionary must be cleared too, or old parent entries would still decorate
			// matching IDs in the next log text.
			callCoutentsIDList.Clear();
			execCoutentsIDList.Clear();
			delContentsIDList.Clear();
            mp4ContentsIDDict.Clear();
		}

		/// <summary>
		/// CALL可能コンテンツIDの追加
		/// </summary>
		/// <param name="eContentsID">追加するコンテンツID</param>
		public void AddCallContensID(int eContentsID)
		{
			callCoutentsIDList.Add(eContentsID);
		}

		/// <summary>
		/// EXEC可能コンテンツIDの追加
		/// </summary>
		/// <param name="eContentsID">追加するコンテンツID</param>
		public void AddExecuteContensID(int eContentsID)
		{
			execCoutentsIDList.Add(eContentsID);
		}

		/// <summary>
		/// DEL可能コンテンツIDの追加
		/// </summary>
		/// <param name="eContentsID">追加するコンテンツID</param>
		public void AddDeletedContensID(int eContentsID)
		{
			delContentsIDList.Add(eContentsID);
		}


        /// <summary>
        /// AVSでMP4に変換したコンテンツIDの追加
        /// </summary>
        /// <param name="parentContentsID">MP4コンテンツの元となったコンテンツID</param>
        /// <param name="mp4ContentsIDList">追加するmp4コンテンツIDのリスト</param>
        public void AddMP4ContentsID(int parentContentsID, List<int> mp4ContentsIDList)
        {
            // Merges rather than replaces: calling twice for parent 5 with [10] and then [11]
            // leaves 5 mapped to [10, 11], and repeated IDs are kept.
            if (!mp4ContentsIDDict.ContainsKey(parentContentsID))
            {
                mp4ContentsIDDict.Add(parentContentsID, new List<int>());
            }

            mp4ContentsIDDict[parentContentsID].AddRange(mp4ContentsIDList);
        }


        /// <summary>
		/// CALL可能コンテンツIDの数を返却
		/// </summary>
		/// <returns>CALL可能コンテンツIDの数</returns>
		public int GetCallContentsCount()
		{
			// Distinct makes the count ignore repeats: after adding 3, 3 and 7 this returns 2.
			return callCoutentsIDList.Distinct().Count();
		}
		
		/// <summary>
		/// EXEC可能コンテンツIDの数を返却
		/// </summary>
		/// <returns>EXEC可能コンテンツIDの数</returns>
		public int GetExecuteContentsCount()
		{
			return execCoutentsIDList.Distinct().Count();
		}

		/// <summary>
		/// DEL可能コンテンツIDの数を返却
		/// </summary>
		/// <returns>DEL可能コンテンツIDの数</returns>
		public int GetDeletedContentsCount()
		{
			return delContentsIDList.Distinct().Count();
        }

        /// <summary>
        /// ログ出力用の文字列を取得する
        /// </summary>
        /// <returns>ログ出力用文字列</returns>
        public string getLogStr()
        {
            try
            {
                StringBuilder strBld = new StringBuilder();
                // Sections always come in the order Called, Execute, Deleted, and entries inside a
                // section are joined with no separator; with callable IDs 1 (mapped to MP4 4 and
                // 5) and 2 and the other lists empty, the text is "Called=[id=1-mp4<4,5>id=2]
                // Execute=[-nl-]  Deleted=[-nl-] ".
                strBld.Append(_getLogStrSub("Called", callCoutentsIDList));
                strBld.Append(" ");
                strBld.Append(_getLogStrSub("Execute", execCoutentsIDList));
                strBld.Append(" ");
                strBld.Append(_getLogStrSub("Deleted", delContentsIDList));

                return strBld.ToString();
            }
            catch (Exception ex)
            {
                // 出力に失敗してもとにかく文字列を返却する
                return string.Format("AllocateContentsResponseInfo.getLogStr: exception occured. ex={0}", ex.ToString());
            }
        }

        private string _getLogStrSub(string name, List<int> cIDList)
        {
            StringBuilder strBld = new StringBuilder();
            strBld.Append(string.Format("{0}=[", name));
            // A null or empty list prints the placeholder -nl- between the brackets.
            if ((cIDList == null) || (cIDList.Count == 0))
            {
                strBld.Append("-nl-");
            }
            else
            {
                foreach (int cid in cIDList)
                {
                    strBld.Append(string.Format("id={0}", cid));
                    // Each listed ID is looked up as a parent in the MP4 dictionary; with 1 mapped
                    // to [4, 5] the entry becomes id=1-mp4<4,5>.
                    if (mp4ContentsIDDict.ContainsKey(cid))
                    {
                        var mp4List = mp4ContentsIDDict[cid];
                        strBld.Append(string.Format("-mp4<{0}>", string.Join(",", mp4List.Select(item => item.ToString()).ToArray())));
                    }

                }
            }
            strBld.Append("] ");

            return strBld.ToString();
        }
    }
}
