/*
 * Carries the result of a search for contents not yet sent. limitOver and hitCount describe the
 * search as a whole, and info holds one ContentsUnsentResultInfo per content. Each of those holds
 * ContentsUnsentResultDetailInfo entries, each pairing a path with the account, protocol, deletion
 * method, server and timeout that go with it. Each content also carries string lists of paths,
 * classification tags and case files.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// コンテンツ未送信一覧情報検索結果情報クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsUnsentResult
    {
        /// <summary>最大取得件数を超えているかの有無</summary>
        public	bool	limitOver;
        /// <summary>該当件数</summary>
        public	int		hitCount;
        /// <summary>各コンテンツの情報リスト</summary>
        public	List<ContentsUnsentResultInfo>	info = new List<ContentsUnsentResultInfo>();
    }

    /// -------------------------------------------------------------
    /// <summary>
    /// コンテンツ未送信一覧情報検索結果情報クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    public class ContentsUnsentResultInfo
    {
        /// <summary>Info項目</summary>
        public short sysID;				// システムID
        public int entityID;			// 情報ID
        public String officer1;			// 担当者1
        public String mainFile;
        /// <summary>
        /// Starts empty on construction, like the three string lists below, so callers can add
        /// entries without a null check.
        /// </summary>
        public List<ContentsUnsentResultDetailInfo>	contentsInfo = new List<ContentsUnsentResultDetailInfo>();	// パス・転送に必要な情報

        public List<String> pathList = new List<String>();
        public List<String> classifyTag = new List<String>();
        public List<String> caseFile = new List<String>();

    }

    /// -------------------------------------------------------------
    /// <summary>
    /// コンテンツ未送信一覧情報検索結果情報クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    public class ContentsUnsentResultDetailInfo
    {
        // パス・転送に必要な情報
        public String path;				// コンテンツのパス情報
        public String account;			// アカウント
        public String password;			// パスワード

        public Protocol protocol;		// 転送プロトコルタイプ
        /// <summary>
        /// deletetype is a non-nullable DeletionMethod here, while AttachDrive uses
        /// DeletionMethod?. This row therefore always holds a value, the type's default if never
        /// assigned.
        /// </summary>
        public DeletionMethod deletetype;	// 完了後のファイルの削除タイプ
        public String serveraddress;	// サーバ名
        public FileAccessTimeout filetimeout;	// タイムアウト値
    }
}
