/*
 * Declares the calls the main UI exposes to the framework, each tagged with an ICVAPI attribute
 * that binds it to an APIID value and a MsgSyncType. They cover search and property results,
 * thumbnail and lock-information display, shortcut and error notices, reloads of the export, DVD,
 * WMV and MP4 screens, history and category updates, and OSD control. Playback, delete, export and
 * verify progress each come as a Start, Stat and End set. Delete and export take two maxima in
 * Start and have two Stat calls. Most calls are synchronous. SetThumbnail, SetDAInfo,
 * ConfirmMessageBox, the OSD calls and ChangeVideo are asynchronous, and the OSD calls and
 * ChangeVideo return BesErrorID.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// mainui 形式 UI API
    /// </summary>
    [Obfuscation(Feature="-rename", Exclude = false)]
    [ICVApplicationAPI]
    public interface IICVBECMainUIAPI
    {
        /// <summary>
        ///　検索結果表示
        /// </summary>
        /// <param name="namelist">object = <see cref="List<string>"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.SearchNamesComplete, MsgSyncType.Synchronous)]
        void SearchNamesComplete(List<string> namelist, ShowErrorInfo resinfo);

        /// <summary>
        ///　検索結果表示
        /// </summary>
        /// <param name="searchinfo">object = <see cref="SearchResult"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.SearchComplete, MsgSyncType.Synchronous)]
        void SearchComplete(SearchResult searchinfo);

        /// <summary>
        ///　サムネイル表示
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.SetThumbnail, MsgSyncType.Asynchronous)]
        void SetThumbnail(string contentsID, string thumbnailFile, bool canPlay, bool? existsFile);

        /// <summary>
        ///　サムネイル表示終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.SetThumbnailEnd, MsgSyncType.Synchronous)]
        void SetThumbnailEnd();

        /// <summary>
        ///　錠前情報表示
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.SetDAInfo, MsgSyncType.Asynchronous)]
        void SetDAInfo(ContentsGetDAInfoW info);

        /// <summary>
        ///　錠前情報表示終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.SetDAInfoEnd, MsgSyncType.Synchronous)]
        void SetDAInfoEnd();

        /// <summary>
        ///　ショートカット登録終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.ShortcutChangeComplete, MsgSyncType.Synchronous)]
        void ShortcutChangeComplete(ShowErrorInfo resinfo);

        /// <summary>
        ///　ショートカット削除終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.ShortcutDeleteComplete, MsgSyncType.Synchronous)]
        void ShortcutDeleteComplete(ShowErrorInfo resinfo);

        /// <summary>
        ///　エラーメッセージ表示
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.ErrorMessage, MsgSyncType.Synchronous)]
        void ErrorMessage(ShowErrorInfo resinfo);

        /// <summary>
        ///　再生中プログレス表示開始
        /// </summary>
        /// <param name="max">object = <see cref="int"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.PlayVideoProgressStart, MsgSyncType.Synchronous)]
        void PlayVideoProgressStart(int max, string avvcontrol);

        /// <summary>
        ///　再生中プログレス表示
        /// </summary>
        /// <param name="value">object = <see cref="int"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.PlayVideoProgressStat, MsgSyncType.Synchronous)]
        void PlayVideoProgressStat(int value);

        /// <summary>
        ///　再生中プログレス表示終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.PlayVideoProgressEnd, MsgSyncType.Synchronous)]
        void PlayVideoProgressEnd(bool hidewindow);

        /// <summary>
        ///　再生終了通知
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.PlayVideoExited, MsgSyncType.Synchronous)]
        void PlayVideoExited();

        /// <summary>
        ///　削除プログレス表示開始
        /// </summary>
        /// <param name="max1">object = <see cref="int"/></param>
        /// <param name="max2">object = <see cref="int"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.DeleteVideoProgressStart, MsgSyncType.Synchronous)]
        void DeleteVideoProgressStart(int max1, int max2);

        /// <summary>
        ///　削除プログレス表示
        /// </summary>
        /// <param name="value">object = <see cref="int"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.DeleteVideoProgressStat1, MsgSyncType.Synchronous)]
        void DeleteVideoProgressStat1(int value);

        /// <summary>
        ///　削除プログレス表示終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.DeleteVideoProgressEnd, MsgSyncType.Synchronous)]
        void DeleteVideoProgressEnd();

        /// <summary>
        ///　削除終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.DeleteVideoComplete, MsgSyncType.Synchronous)]
        void DeleteVideoComplete(List<string> contentsidList);

        /// <summary>
        ///　ベリファイ時のダイアログ表示要求
        /// </summary>
        /// <param name="infolist">object = <see cref="List<VerifyInfo>"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.VerifyFormShow, MsgSyncType.Synchronous)]
        void VerifyFormShow(List<VerifyInfo> infolist);

        /// <summary>
        ///　ベリファイ結果表示
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.VerifyResult, MsgSyncType.Synchronous)]
        void VerifyResult(string contentsiID, BesErrorID besErrID, DBErrorInfo resinfo);

        /// <summary>
        ///　エクスポートプログレス表示開始
        /// </summary>
        /// <param name="max1">object = <see cref="int"/></param>
        /// <param name="max2">object = <see cref="int"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.ArchiveProgressStart, MsgSyncType.Synchronous)]
        void ArchiveProgressStart(int max1, int max2);

        /// <summary>
        ///　エクスポートプログレス表示
        /// </summary>
        /// <param name="value">object = <see cref="int"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.ArchiveProgressStat1, MsgSyncType.Synchronous)]
        void ArchiveProgressStat1(int value);

        /// <summary>
        ///　エクスポートプログレス表示終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.ArchiveProgressEnd, MsgSyncType.Synchronous)]
        void ArchiveProgressEnd();

        /// <summary>
        ///　エクスポート終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.ArchiveComplete, MsgSyncType.Synchronous)]
        void ArchiveComplete(List<string> contentsidList);

        /// <summary>
        ///　エラーメッセージ表示
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.MainError, MsgSyncType.Synchronous)]
        void MainError(ShowErrorInfo resinfo);

        /// <summary>
        ///　デイスク容量エラー終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.MainChange, MsgSyncType.Synchronous)]
        void MainChange();

        /// <summary>
        ///　プロパティ表示
        /// </summary>
        /// <param name="filenamelist">object = <see cref="List<string>"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.PropertyShow, MsgSyncType.Synchronous)]
        void PropertyShow(List<string> filenamelist, PropertyInfo pinfo);

        /// <summary>
        /// ベリファイ（ラベルチェック）プログレス表示開始
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.VerifyProgressStart, MsgSyncType.Synchronous)]
        void VerifyProgressStart(int max, ContentsStatus status);

        /// <summary>
        /// ベリファイ（ラベルチェック）プログレス表示
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.VerifyProgressStat, MsgSyncType.Synchronous)]
        void VerifyProgressStat(int value);

        /// <summary>
        /// ベリファイ（ラベルチェック）プログレス表示終了
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.VerifyProgressEnd, MsgSyncType.Synchronous)]
        void VerifyProgressEnd();

        /// <summary>
        ///　削除プログレス表示（2つめのプログレスバー表示）
        /// </summary>
        /// <param name="recdate">object = string</param>
        /// <param name="value">object = <see cref="int"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.DeleteVideoProgressStat2, MsgSyncType.Synchronous)]
        void DeleteVideoProgressStat2(string recdate, int value);

        /// <summary>
        ///　エクスポートプログレス表示（ディスクへ出力させたファイル数を表示）
        /// </summary>
        /// <param name="recdate">object = string</param>
        /// <param name="value">object = <see cref="int"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.ArchiveProgressStat2, MsgSyncType.Synchronous)]
        void ArchiveProgressStat2(string recdate, int value);

        /// <summary>
        /// タグのメッセージボックス表示
        /// </summary>
        /// <param name="msgid">メッセージリソースの識別子(文言タグ)</param>
        /// <param name="msgstr">外部から引数が必要なメッセージの文字列</param>
        /// <param name="captionid">キャプションのリソース識別子(文言タグ)</param>
        /// <param name="button">メッセージダイアログに表示するボタン</param>
        /// <param name="icon">メッセージダイアログに表示するアイコン</param>
        /// <param name="defbutton">初期設定のボタン</param>
        /// <returns>DialogResult</returns>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)(APIID.ConfirmMessageBox), MsgSyncType.Asynchronous)]
        DialogResult ConfirmMessageBox(string msgid, string msgstr, string captionid, 
            MessageBoxButtons button, MessageBoxIcon icon, DefaultButton defbutton);

        /// <summary>
        /// ファイルプロパティ表示
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.PropertyFileShow, MsgSyncType.Synchronous)]
        void PropertyFileShow(PropertyInfo pinfo);
        
        /// <summary>
        /// エクスポート画面再読み込み
        /// </summary>
        /// <param name="contentsinfoList">object = <see cref="List<ContentsDetailInfoW>"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.ExportScreenChange, MsgSyncType.Synchronous)]
        void ExportScreenChange(List<ContentsDetailInfoW> contentsinfoList);

        /// <summary>
        /// DVD-BURN画面再読み込み
        /// </summary>
        /// <param name="contentsinfoList">object = <see cref="List<ContentsDetailInfoW>"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.DVDBurnScreenChange, MsgSyncType.Synchronous)]
        void DVDBurnScreenChange(List<ContentsDetailInfoW> contentsinfoList);

        /// <summary>
        /// WMV/Flash作成画面再読み込み
        /// </summary>
        /// <param name="contentsinfoList">object = <see cref="List<ContentsDetailInfoW>"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.WMVScreenChange, MsgSyncType.Synchronous)]
        void WMVScreenChange(List<ContentsDetailInfoW> contentsinfoList);

        /// <summary>
        /// MP4作成画面再読み込み
        /// </summary>
        /// <param name="contentsinfoList">object = <see cref="List<ContentsDetailInfoW>"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.MP4ScreenChange, MsgSyncType.Synchronous)]
        void MP4ScreenChange(List<ContentsDetailInfoW> contentsinfoList);

        /// <summary>
        /// 再生履歴更新
        /// </summary>
        /// <param name="tag">object = string</param>
        /// <param name="historylist">object = <see cref="List<string>"/></param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.UpdateHistoryList, MsgSyncType.Synchronous)]
        void UpdateHistoryList(string tag, List<string> historylist);

        /// <summary>
        /// 追加したカテゴリを一覧に反映させる
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.UpdateClassify, MsgSyncType.Synchronous)]
        void UpdateClassify(ContentsDetailInfo info);

        /// <summary>
        /// OSD動作を開始する
        /// </summary>
        /// <param name="osdInfo">OSD表示情報</param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.StartOSDWH, MsgSyncType.Asynchronous)]
        BesErrorID StartOSDWH(OSDInfoWH osdInfo);

        /// <summary>
        /// OSDフォントを変更する
        /// </summary>
        /// <param name="fontNo">フォント番号</param>
        /// <param name="updateView">ウィンドウ表示更新有無</param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.SetOsdFontInfo, MsgSyncType.Asynchronous)]
        BesErrorID SetOsdFontInfo(int fontNo, bool updateView);

        /// <summary>
        /// OSD位置情報を設定する
        /// </summary>
        /// <param name="osdPos">表示位置</param>
        /// <param name="updateView">ウィンドウ表示更新有無</param>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.SetOsdPosition, MsgSyncType.Asynchronous)]
        BesErrorID SetOsdPosition(OSDPosition osdPos, bool updateView);

        /// <summary>
        /// OSD動作を停止する
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.StopOSD, MsgSyncType.Asynchronous)]
        BesErrorID StopOSD();

        /// <summary>
        /// Hands a list of OSDDataInfo entries to the UI side under APIID.SetOsdDataInfo. Like
        /// StartOSDWH, SetOsdFontInfo, SetOsdPosition and StopOSD, it is registered as asynchronous
        /// and reports its outcome as a BesErrorID rather than returning void.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.SetOsdDataInfo, MsgSyncType.Asynchronous)]
        BesErrorID SetOsdDataInfo(List<OSDDataInfo> osddatalist);

        /// <summary>
        /// Registered as asynchronous and returning BesErrorID, like the OSD calls above. The int
        /// select has no range fixed by this declaration, so an implementation has to decide how to
        /// handle values it does not recognise. The updateVideo flag is passed through unchanged
        /// for the implementation to interpret.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.ChangeVideo, MsgSyncType.Asynchronous)]
        BesErrorID ChangeVideo(int select, bool updateVideo);

        /// <summary>
        ///　再生結果受取り
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.PlayVideoResult, MsgSyncType.Synchronous)]
        void PlayVideoResult(bool result, string control);

        /// <summary>
        /// Synchronous and void, so a caller gets no result back beyond completion of the call. The
        /// whole BECRetentionSimurateInfo object is passed as one argument.
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [ICVAPI((int)APIID.NotifyRetentionInfo, MsgSyncType.Synchronous)]
        void NotifyRetentionInfo(BECRetentionSimurateInfo rsInfo);

    }
}
