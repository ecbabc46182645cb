using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// 7.2 ラインチェック
    /// </summary>
    public interface IIntegrityChecker
    {
        /// <summary>
        /// ストリームファイルのチェック結果
        /// </summary>
        BesErrorID CheckStreamFile { get; }

        /// <summary>
        /// メタファイルのチェック結果
        /// </summary>
        BesErrorID CheckMetaFile { get; }

        /// <summary>
        /// ブックマークファイルのチェック結果
        /// </summary>
        BesErrorID CheckBookMarkFile { get; }

        /// <summary>
        /// ストリームファイル
        /// </summary>
        string StreamFile { get; }

        /// <summary>
        /// メタファイル
        /// </summary>
        string MetaFile { get; }

        /// <summary>
        /// ブックマークファイル
        /// </summary>
        string BookMarkFile { get; }

        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <param name="stream">ストリームファイル</param>
        void SetInfo(string stream);

        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <param name="stream">ストリームファイル</param>
        /// <param name="meta">メタファイル</param>
        void SetInfo(string stream, string meta);

        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <param name="stream">ストリームファイル</param>
        /// <param name="meta">メタファイル</param>
        /// <param name="bookmark">ブックマークファイル</param>
        void SetInfo(string stream, string meta, string bookmark);

        /// <summary>
        /// ファイルの整合性を確認する。
        /// </summary>
        /// <param name="check">整合性確認パターン</param>
        BesErrorID Check(AddtoLibCheck check);

        /// <summary>
        /// ファイルの整合性を確認し、結果を返す。非同期の場合は確実に結果を返す方法がないので推奨しない。
        /// </summary>
        /// <param name="check">整合性確認パターン</param>
        /// <param name="key1">鍵1</param>
        /// <param name="key2">鍵2</param>
        /// <param name="key3">鍵3</param>
        BesErrorID Check(AddtoLibCheck check, out string key1, out string key2, out string key3, out long fileSize);

        /// <summary>
        /// Here the caller supplies two keys, while the overload above hands three keys out.
        /// fileSize is out, so it is always assigned.
        /// </summary>
        BesErrorID Check(AddtoLibCheck check, string key1, string key2, out long fileSize);

        BesErrorID Check(List<string> wcamFileList, string metaFile, string bookmark);

        /// <summary>
        /// This overload has no retrysync flag; the overload below adds the fallback from a sync
        /// call to async.
        /// </summary>
        void StartAsyncHashCreate(string stream);

        void AbortAsyncHashCreate();

        void ResetHashCreator();

        void WaitCompleteAsyncHashCreate();

        /// <summary>
        /// 同期ファンクション呼び出しを非同期へフォールバックできるようにする
        /// </summary>
        void StartAsyncHashCreate(string stream, bool retrysync);

        bool IsAbortAsyncHashCreate();

        /// <summary>
        /// additionalExt is for when a contents ID is also given, as described on SetInfoNonAV.
        /// </summary>
        void SetInfo(string stream, string meta, string bookmark, string additionalExt);

        /// <summary>
        /// Returns bool rather than BesErrorID. SetAsyncHashCreate builds its files from what this
        /// sets, so call this first.
        /// </summary>
        bool Initialize();

        /// <summary>
        /// 不正チェックファイルをコンテンツ毎に作成するための準備API ※引数のstreamは利用しないので使わなくても良し。
        /// Initializeで設定された内容に則って不正チェックファイルを作成する
        /// </summary>
        /// <param name="cKind">ファイル化するコンテンツ</param>
        /// <param name="stream">ストリームファイルの配列</param>
        void SetAsyncHashCreate(ContentsKind cKind, string[] stream);

        /// <summary>
        /// 非同期に不正チェックファイルを作成のトリガーとして使う方法
        /// SetAsyncHashCreate をコールした後に使う。
        /// </summary>
        void StartAsyncHashCreate(ContentsKind cKind, string[] stream);

        void SetInfo(ContentsKind cKind, string[] stream, string[] meta, string bookmark);

        /// <summary>
        /// The cKind overloads take arrays of stream and meta files but only a single bookmark.
        /// </summary>
        void SetInfo(ContentsKind cKind, string[] stream, string[] meta, string bookmark, string additionalExt);

        /// <summary>
        /// Returns bool. Results are polled rather than returned, as the Check comment below
        /// states.
        /// </summary>
        bool StartAsyncCheck();

        /// <summary>
        /// 不正チェックを行う（リザルトの進捗状況をポーリングすること）戻り値はtrueと同義を示す。
        /// </summary>
        /// <param name="checkSize"></param>
        /// <param name="fileSize"></param>
        /// <returns></returns>
        BesErrorID Check(bool checkSize, out long[] fileSize);

        BesErrorID ReadHashInfo();

        BesErrorID CheckNextStream();

        BesErrorID CheckNextMeta();

        BesErrorID CheckEvent();

        int GetProgress();

        bool IsComplete();

        /// <summary>
        /// 入力パラメーター　ストリーム（Ex)FIXED/data/BESDK/FixedSecurityCheckTest/_a001_20161102_1413329167640.AVIFile[Start,End]
        /// </summary>
        /// <param name="stream"></param>
        void SetInfoNonAV(string[] stream, string bookmark, bool isFixedSecurity);

        /// <summary>
        /// コンテンツIDも指定する場合に使用する。
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="bookmark"></param>
        /// <param name="isFixedSecurity"></param>
        /// <param name="additionalExt"></param>
        void SetInfoNonAV(string[] stream, string bookmark, bool isFixedSecurity, string additionalExt);

        /// <summary>
        /// 不正チェックを行う（リザルトの進捗状況をポーリングすること）
        /// </summary>
        bool StartAsyncCheckNonAV();

        /// <summary>
        /// 入力パラメーター　ストリーム（Ex)FIXED/data/BESDK/FixedSecurityCheckTest/_a001_20161102_1413329167640.AVIFile[Start,End]
        /// 不正チェックファイルを作成する。リザルトの進捗状況をポーリングすること）
        /// </summary>
        /// <param name="stream"></param>
        void StartAsyncNonAVHashCreate(string[] stream);

        /// <summary>
        /// These are the NonAV counterparts of ReadHashInfo, Check, CheckNextStream, GetProgress
        /// and IsComplete, for files given through SetInfoNonAV.
        /// </summary>
        BesErrorID ReadHashInfoNonAV();

        /// <summary>
        /// fileSize is out, so it is assigned on every return. checkSize is the same switch as in
        /// Check(bool, out long[]).
        /// </summary>
        BesErrorID CheckNonAV(bool checkSize, out long[] fileSize);

        BesErrorID CheckNonAVNextStream();

        int GetProgressNonAV();

        bool IsCompleteNonAV();

        /// <summary>
        /// ブックマークファイルとストリームファイルを指定して不正チェックを書き込む
        /// ファイルが存在しているときはそのまま、無い場合は新規作成する
        /// </summary>
        /// <param name="bookmarkPath">ブックマークファイルのパス</param>
        /// <param name="streamPath" >ストリームファイルのパス</param>
        /// <returns></returns>
        BesErrorID WriteOtherHash(string bookmarkPath, string streamPath);

        /// <summary>
        /// 固定セキュリティの不正チェック結果ファイルを作成する。
        /// </summary>
        /// <param name="bookmarkPath">インポートのbookmark.aip</param>
        /// <param name="streamPath">インポートしたstream</param>
        /// <returns></returns>
        BesErrorID WriteFixedSecurityHash(string bookmarkPath, List<string> streamPath);
    }
}
