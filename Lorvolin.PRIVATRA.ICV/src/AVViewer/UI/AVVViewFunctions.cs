/*
 * Implements the viewer's file-playback side of IViewFunctions by passing requests to a file
 * controller API fetched from the application host. It then mirrors each outcome into a shared
 * data container (playing file, play state, speed) and announces it through FEUICommonData
 * broadcasts. Bookmark, classify and snapshot entry points read the existing lists and reject
 * entries within two seconds of one another. They then either write through the controller or hand
 * the data to a dialog in a broadcast. Snapshot creation clears a temp folder, has the controller
 * write images there, renames them to local-time names and moves them to paths picked in save
 * dialogs. One helper routes user-operation logs by caller kind, and SelectFile must register a
 * file before Play, Previous or Next start it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using ICVAPFW = Lorvolin.PRIVATRA.ICV.APFW;
using ICVSDK = Lorvolin.PRIVATRA.ICV.SDK;
using ICVFE_41 = Lorvolin.PRIVATRA.ICV.FE;
using ICVFE_43 = Lorvolin.PRIVATRA.ICV.FE;
using ICVFESDK = Lorvolin.PRIVATRA.ICV.FESDK;
using ICVFE_42 = Lorvolin.PRIVATRA.ICV.FE;
using ICVFE_46x = Lorvolin.PRIVATRA.ICV.FE.UI;
using ICVCOMMON = Lorvolin.PRIVATRA.ICV.COMMON;
using ICVUTILITY = Lorvolin.PRIVATRA.ICV.Utility;
using ICVEVENT = Lorvolin.PRIVATRA.ICV.EventPathLib;
using BroadcastEventType = Lorvolin.PRIVATRA.ICV.FE.BroadcastEventType;
namespace Lorvolin.PRIVATRA.ICV.AVViewer.UI
{
    /// <summary>
    /// Playback, metadata and annotation operations for the archive viewer. Every method that talks
    /// to the player goes through ctrlApiFile and reports failures the same way: an application log
    /// entry plus an OutputMessageToStatus broadcast carrying the numeric result code. Container
    /// state such as PlayState and PlaySpeed changes only after the controller reports Success.
    /// </summary>
    public class AVVViewFunctions : ICVFE_41.IViewFunctions
    {
        /// <summary>
        /// Shared container taken from FEUICommonData at construction. It holds the selected file,
        /// play state and speed, stream files, VpuVersion and the officer info that the bookmark,
        /// classify and snapshot code reads. Because only the reference is stored, a later
        /// reassignment of FEUICommonData.dataContainer is not seen through this field. Some
        /// methods read FEUICommonData.dataContainer directly instead.
        /// </summary>
        private ICVFE_43.IDataContainer dataContainer;
        /// <summary>
        /// Logging facade used only by bwc_OutputUserLogging when the viewer was started by the
        /// BWC_USB caller.
        /// </summary>
        private ICVFESDK.ICVLoggingForFE log;
        /// <summary>
        /// Archive controller API, used here only to read and set view quality.
        /// </summary>
        private ICVSDK.IICVAVVArchiveControllerAPI ctrlApiBase;
        /// <summary>
        /// File-operation controller API that carries nearly every call in this class: play
        /// control, seek, metadata, bookmark, classify, snapshot and case-file-number reads and
        /// writes.
        /// </summary>
        private ICVSDK.IICVFEFileControllerAPI ctrlApiFile;
        /// <summary>
        /// Classify staged by SetNewClassify. AddBookmarkAtArchive and AddClassify add it to their
        /// local copy of the classify list before the overlap and count checks, so a classify that
        /// has not been written yet still blocks a bookmark or classify within two seconds of it.
        /// Nothing in this class clears it; passing null to SetNewClassify does.
        /// </summary>
        private COMMON.Classify newClassify;
        /// <summary>
        /// Both controller interfaces are requested under the same "ControllerProcess" name.
        /// Construction must happen after FEUICommonData.dataContainer has been set, because the
        /// reference is captured once here.
        /// </summary>
        public AVVViewFunctions()
        {
            this.ctrlApiBase = ICVAPFW.Core.ICVApplication.GetApi<ICVSDK.IICVAVVArchiveControllerAPI>("ControllerProcess");
            this.ctrlApiFile = ICVAPFW.Core.ICVApplication.GetApi<ICVSDK.IICVFEFileControllerAPI>("ControllerProcess");
            this.dataContainer = ICVSDK.FEUICommonData.dataContainer;
            this.log = ICVSDK.FECommon.GetLogging();
        }
        /// <summary>
        /// テンポラリファイル名
        /// </summary>
        private const string tempSnapshotFileName = "epby2h5q.bmp";
        /// <summary>
        /// OPENファイルダイアログ
        /// </summary>
        private ICVFE_46x.OpenFileDialogEx fileDialog;
        /// <summary>
        /// SAVEファイルダイアログ
        /// </summary>
        private ICVFE_46x.SaveFileDialogEx saveFileDialog;
        /// <summary>
        /// FOLDERファイルダイアログ
        /// </summary>
        private ICVFE_42.FolderBrowser folderDialog;
        /// <summary>
        /// AV表示領域の変更に伴う処理を実行する
        /// </summary>
        /// <param name="viewMode">SX/DX</param>
        /// <param name="movement">PreviousFrame/NextFrame</param>
        /// <param name="executionFrag">エラー通知の実施有無</param>
        public void ChangeViewAreaType(ICVFESDK.ViewAreaType viewMode, int movement, bool executionFrag)
        {
            throw new System.NotSupportedException() { };
        }
        /// <summary>
        /// Archive画面のAV表示領域の変更に伴う処理を実行する
        /// </summary>
        /// <param name="viewMode">SX/DX</param>
        /// <param name="movement">PreviousFrame/NextFrame</param>
        /// <param name="executionFrag">エラー通知の実施有無</param>
        public void ChangeArchiveViewAreaType(ICVFESDK.ViewAreaType viewMode, int movement, bool executionFrag)
        {
            // Only this view-area call is passed to the controller; the container is left
            // unchanged. On failure the code writes an error log and shows the result code in the
            // status area, and nothing is returned to the caller.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_ChangeArchiveViewAreaType(viewMode, movement, executionFrag);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
            }
        }
        /// <summary>
        /// Routes a user-operation log entry by who launched the viewer. For BWC_USB the entry goes
        /// unchanged to the local logger, failures included. For EVTER_BWC_USB only successful
        /// operations are kept. They are mapped to a generic add or edit with a type label and sent
        /// as a BWCLogInfo to the import controller. Any other caller produces no log at all, so
        /// every bwc_OutputUserLogging call in this class is silent in that case.
        /// </summary>
        private void bwc_OutputUserLogging(COMMON.OperationKind ope, string data, string before, string after, bool res)
        {
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.BWC_USB)
            {
                this.log.OutputUserLogging(ope, data, before, after, res);
            }
            else if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.EVTER_BWC_USB)
            {
                // In the EVTER_BWC_USB path a failed operation is dropped here. All the calls in
                // this class that pass false are therefore recorded only for BWC_USB callers.
                bool is_success = res;
                if (is_success != true)
                {
                    return;
                }
                // USBログ出力
                COMMON.OperationKind up_ope = COMMON.OperationKind.OpeKindNothing;
                string up_type = string.Empty;
                // Kinds not listed, such as DATA_DELETE from the delete methods or ACCESS_ANALYSIS
                // from AddWcamExists, fall to the default and return without logging. The three
                // case-file-number kinds all map to the "Classify" type.
                switch (ope)
                {
                    case COMMON.OperationKind.DATA_EDIT:
                    case COMMON.OperationKind.DATA_ADD:
                        up_type = data;
                        break;
                    case COMMON.OperationKind.SNAPSHOT_CREATE:
                        up_ope = COMMON.OperationKind.DATA_ADD;
                        up_type = "SnapShot";
                        break;
                    case COMMON.OperationKind.SNAPSHOT_MEMO:
                        up_ope = COMMON.OperationKind.DATA_EDIT;
                        up_type = "SnapShot-Memo";
                        break;
                    case COMMON.OperationKind.BOOKMARK_ADD:
                        up_ope = COMMON.OperationKind.DATA_ADD;
                        up_type = "Bookmark";
                        break;
                    case COMMON.OperationKind.BOOKMARK_EDIT:
                        up_ope = COMMON.OperationKind.DATA_EDIT;
                        up_type = "Bookmark-Memo";
                        break;
                    case COMMON.OperationKind.CLASSIFY_ADD:
                        up_ope = COMMON.OperationKind.DATA_ADD;
                        up_type = "Classify";
                        break;
                    case COMMON.OperationKind.CLASSIFY_EVENT_EDIT:
                        up_ope = COMMON.OperationKind.DATA_EDIT;
                        // The data key decides the label. "Log.Data_ClassifyEvent" maps to
                        // "Classify", and any other key, including "Log.Data_ClassifyNote" and
                        // "Log.Data_Classify", maps to "Classify-Memo".
                        if ("Log.Data_ClassifyEvent" == data)
                        {
                            up_type = "Classify";
                        }
                        else
                        {
                            up_type = "Classify-Memo";
                        }
                        break;
                    case COMMON.OperationKind.CASEFILENUMBER_ADMIN_ADD:
                        up_ope = COMMON.OperationKind.DATA_ADD;
                        up_type = "Classify";
                        break;
                    case COMMON.OperationKind.CASEFILENUMBER_EDIT:
                        up_ope = COMMON.OperationKind.DATA_EDIT;
                        up_type = "Classify";
                        break;

                    default:
                        return;
                }

                // avvPlayFile is filled by SelectFile when the caller is a BWC USB caller. The
                // event ID is derived from the stream file name, and eventNum counts the entries
                // in its stream list.
                string streamFile = ICVSDK.FEUICommonData.avvPlayFile.StreamFile;
                string eventId = new ICVEVENT.EventFileInfo(streamFile).EventId;
                int eventNum = ICVSDK.FEUICommonData.avvPlayFile.StreamList.Count;

                var info = new ICVSDK.AVVDef.BWCLogInfo();
                info.name = null;                                           // start または end または写真名
                info.ope = up_ope;
                info.entityID = null;
                // Event ID and stream count are joined as "id(count)". A file whose stream list
                // has one entry therefore logs "id(1)".
                info.data = string.Format("{0}({1})", eventId, eventNum);   // .data = "180416_020003_0003(3)";
                info.type = up_type;                                        // .type = "SnapShot";
                info.parA = before;
                info.parB = after;
                info.success = res;
                info.errorID = null;
                info.deleteDate = null;

                // The import controller API is looked up on each log call rather than held in a
                // field.
                var api = ICVAPFW.Core.ICVApplication.GetApi<ICVSDK.IICVBECImportControllerAPI>("ControllerProcess");
                api.BWCAVViewerOutputUserLogging(info);
            }
        }
        /// <summary>
        /// 新規メモ登録退避データセット
        /// </summary>
        /// <param name="value">Classifyオブジェクト</param>
        public void SetNewClassify(COMMON.Classify value)
        {
            // Staging slot read back by GetNewClassify and merged into the classify list by the
            // two Add methods. It is overwritten on each call.
            this.newClassify = value;        
        }
        /// <summary>
        /// 新規メモ登録退避データ取得
        /// </summary>
        /// <returns>Classifyオブジェクト</returns>
        public COMMON.Classify GetNewClassify()
        {
            return this.newClassify;
        }
        /// <summary>
        /// 再生ファイル名一覧を取得する
        /// </summary>
        /// <param name="fileList">再生ファイル名のリスト</param>
        /// <param name="timeout">待ち時間(ミリ秒)</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetPlayFileList(out List<string> fileList, int timeout)
        {
            // Shows a wait cursor on the main view while the list is fetched. When no BWC USB path
            // is configured it returns Success with an empty list. Otherwise it polls the
            // controller until it hands back a non-null URL list or the timeout elapses. While
            // waiting it pumps paint messages so the window keeps repainting.
            System.Windows.Input.Cursor old_cursor = null;
            if (ICVSDK.FEUICommonData.mainView != null)
            {
                // The old cursor is saved only when mainView exists, and it is restored only when
                // both the view and the saved cursor are non-null.
                old_cursor = ((System.Windows.FrameworkElement)ICVSDK.FEUICommonData.mainView).Cursor;
                ((System.Windows.FrameworkElement)ICVSDK.FEUICommonData.mainView).Cursor = System.Windows.Input.Cursors.Wait;
            }

            // fileList is always a non-null list on return, even on the early exit and on timeout.
            fileList = new List<string>();

            // 読み込みパスを取得
            if (ICVSDK.FEUICommonData.avvPrm == null || string.IsNullOrEmpty(ICVSDK.FEUICommonData.avvPrm.PrmBWCUSBPath))
            {
                // The cursor must be restored on this early return too, or it stays in the wait
                // state.
                if ((ICVSDK.FEUICommonData.mainView != null) && (old_cursor != null))
                {
                    ((System.Windows.FrameworkElement)ICVSDK.FEUICommonData.mainView).Cursor = old_cursor;
                }
                // A missing parameter block or an empty USB path counts as nothing to list, not as
                // an error.
                return ICVFESDK.ResultCode.Success;
            }
            
            ICVFESDK.ResultCode result = ICVFESDK.ResultCode.Success;
            string[] urls = null;
            // Environment.TickCount wraps to negative after about 24.8 days of uptime. The loop
            // conditions mask the values and their difference with int.MaxValue to clear the sign
            // bit, so elapsed time stays correct across a wrap.
            var start = System.Environment.TickCount & int.MaxValue;
            // The body runs at least once, so even a zero or negative timeout makes one controller
            // request. Each failed attempt is followed by about 2000 ms of message pumping before
            // the timeout is checked. With timeout 5000, attempts fall near 0, 2000 and 4000 ms.
            // The next check, near 6000 ms, ends the loop, so the wait can run past the timeout by
            // up to one pause.
            do
            {
                // Cleared on every pass so that a later attempt never appends to entries left by
                // an earlier one.
                fileList.Clear();

                //応答があるまでループする
		        result = this.ctrlApiFile.VpuControl_FileOpeIF_GetUrlList(-1, out urls);
                // Both Success and a non-null array are required. A Success with a null array
                // keeps polling. If the time then runs out, the method returns Success with an
                // empty list.
                if (result == ICVFESDK.ResultCode.Success && urls != null) 
                {
                    fileList.AddRange(urls);
			        break;
		        }     

                // Measures the pause between attempts with the same sign-bit masking as the outer
                // loop, so it also survives a TickCount wrap.
                var start_timeout = System.Environment.TickCount & int.MaxValue;
                while ((((System.Environment.TickCount & int.MaxValue) - start_timeout) & int.MaxValue) < 2000)
                {
                    ICVAPFW.WinAPI.WindowsAPI.MSG msg = new ICVAPFW.WinAPI.WindowsAPI.MSG();
                    // Window handle 0 with message filter 0..0 and PM_QS_PAINT limits this to
                    // paint messages, removed from the queue, so the window repaints during the
                    // wait. Other queued input is left for later.
                    if (ICVAPFW.WinAPI.WindowsAPI.PeekMessage(ref msg, 0,
                                                        0, 0,
                                                        ICVAPFW.WinAPI.WindowsAPI.PeekMsgOption.PM_REMOVE | ICVAPFW.WinAPI.WindowsAPI.PeekMsgOption.PM_QS_PAINT))
                    {
                        ICVAPFW.WinAPI.WindowsAPI.TranslateMessage(ref msg);
                        ICVAPFW.WinAPI.WindowsAPI.DispatchMessage(ref msg);
                    }
                    // The 10 ms sleep keeps the pump from spinning a core at full speed during the
                    // two-second pause.
                    System.Threading.Thread.Sleep(10);
                }
                
            } while ((((System.Environment.TickCount & int.MaxValue) - start) & int.MaxValue) < timeout);

            // タイムアウト時
            if (result != ICVFESDK.ResultCode.Success)
            {
                fileList.Clear();   // キャンセル時は返却リストの中を空にして返す
            }

            // Restores the cursor on the normal and timeout paths alike.
            if ((ICVSDK.FEUICommonData.mainView != null) && (old_cursor != null))
            {
                ((System.Windows.FrameworkElement)ICVSDK.FEUICommonData.mainView).Cursor = old_cursor;
            }
            
            // After a timeout this is the code from the last controller attempt, not a dedicated
            // timeout code.
            return result;
        }
        /// <summary>
        /// 指定ファイルのメタデータに記録されている起動種別を取得する
        /// </summary>
        /// <param name="file">記録起動の起動種別を取得するファイル</param>
        /// <param name="recType">記録起動の起動種別を格納するパラメータ列挙型</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GerRecStartType(string file, out ICVFESDK.RecStartType recType)
        {
            // The mask asks the controller only for the record-trigger field of the named file.
            // The struct is converted to the controller's form and back.
            ICVFESDK.MetaInfo info = new ICVFESDK.MetaInfo();
            info.Mask = ICVFESDK.MetaInfo.RECORD_TRIGGER;
            ICVSDK.FEBase.MetaInfo metainfo;

            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_GetMetaInfo(file, ICVSDK.FEBaseUtil.CnvToMetaInfo(info), out metainfo);
            info = ICVSDK.FEBaseUtil.CnvFromMetaInfo(metainfo);
            // recType is assigned from whatever came back even when result is not Success, so
            // callers must check the result before trusting it.
            recType = info.RecordTrigger;
            return result;
        }
        /// <summary>
        /// ファイルを申請する
        /// </summary>
        /// <param name="file">ファイル名</param>
        /// <returns></returns>
        public ICVFESDK.ResultCode SelectFile(string file)
        {
            // Passes null stream files. SelectFile then stores null in the container's
            // StreamFiles, and in avvPlayFile for BWC USB callers, whenever the file differs from
            // the one playing.
            return SelectFile(file, null);
        }
        /// <summary>
        /// ファイルを申請する
        /// </summary>
        /// <param name="file">ファイル名</param>
        /// <param name="streamFiles">StreamFiles</param>
        /// <returns></returns>
        public ICVFESDK.ResultCode SelectFile(string file, ICVFESDK.StreamFiles streamFiles)
        {
            // 再生中のファイルが指定された場合は何もしない
            if (file != this.dataContainer.PlayingFile)
            {
                // Forces a full garbage collection before the new file is registered. This runs
                // only when the selection actually changes.
                GC.Collect();

                // withBWC 2023/01/26 カメラ追加対応 -STT-
                // 必要となる情報が不足していたため、追加した
                // 現行のバージョンでは ICVFESDK.StreamFiles は同じものでしたが、
                // 再生するファイルが変更になると ICVFESDK.StreamFiles も変わるため、
                // AVVが扱うことになった段階でデータを取得するように変更した
                if (ICVSDK.FEUICommonData.isCallerBWCUSB)
                {
                    // Only BWC USB callers store avvPlayFile here. bwc_OutputUserLogging and the
                    // EVTER timezone lookups read it later.
                    ICVSDK.FEUICommonData.avvPlayFile = streamFiles;    // BWCではAVVが直接読むことがないので、こちらで値を登録
                }
                
                // AVVが直接読めるように値を登録
                this.dataContainer.StreamFiles = streamFiles;
                // withBWC 2023/01/26 カメラ追加対応 -END-

                this.dataContainer.PlayingFile = file;
                // Only records the selection; nothing is played. The comparison is an ordinal
                // string match, so the same path in different letter case counts as a different
                // file.
                return ICVFESDK.ResultCode.Success;
            }
            else
            {
                // Reselecting the playing file leaves StreamFiles and PlayingFile untouched and
                // reports Error_FileAlreadyPlaying.
                return ICVFESDK.ResultCode.Error_FileAlreadyPlaying;
            }
        }
        /// <summary>
        /// ファイルを再生しているかを返す
        /// </summary>
        /// <returns>判定結果(true:再生している,false:再生していない)</returns>
        public bool IsPlaying()
        {
            // Asks the controller directly instead of reading the container's PlayState.
            return ctrlApiFile.VpuControl_FileOpeIF_IsPlaying();
        }
        /// <summary>
        /// ファイルの先頭から再生を開始する
        /// </summary>
        public void Play()
        {
            // Broadcasts PlayStart only when leaving a paused state, so listeners are told once
            // playback resumes. Other states, such as fast forward, switch to normal play without
            // that broadcast.
            if (this.dataContainer != null)
            {
                // 停止時は処理なし
                if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.Pause)
                {
                    // 再生中にする
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.PlayStart);
                }
            }

            // Plays from the current position at normal speed. If this fails, the container keeps
            // its previous state, so the UI does not claim to be playing.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_Play(0);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return;
            }
            // Normal play always resets speed to one, whatever speed fast or slow play had set.
            this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Play;
            this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.one;
        }
        /// <summary>
        /// クイック再生を開始する
        /// </summary>
        /// <param name="position">再生位置</param>
        public void QuickReplay(long position)
        {
            // Performs pause, seek, play in that order. Pause(false) marks the container as
            // paused. SetSeek then sees Pause and keeps the player paused after the seek. Play
            // then broadcasts PlayStart and starts at normal speed from the new position, so quick
            // replay always ends in normal play.
            if (this.dataContainer != null)
            {
                // 停止時は処理なし
                if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.Pause)
                {
                    // 再生中にする
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.PlayStart);
                }
            }
            // A missing selection is reported after the possible PlayStart broadcast above, and no
            // pause, seek or play is attempted.
            if (string.IsNullOrEmpty(this.dataContainer.PlayingFile))
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(ICVFESDK.ResultCode.NotPlayForNoSelectFile.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)ICVFESDK.ResultCode.NotPlayForNoSelectFile);
                return;
            }
            // 一時停止中にしておく
            this.Pause(false);
            // シークする
            SetSeek(position);
            // 再生する
            this.Play();
        }
        /// <summary>
        /// ファイルの再生を一時停止する
        /// </summary>
        /// <param name="noStateChange">V1.0.1 状態を変化しないで一時停止する</param>
        public void Pause(bool noStateChange)
        {
            // With noStateChange true the controller pauses, but the container keeps its previous
            // PlayState and PlaySpeed. On failure the container is not touched either.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_Pause(0);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return;
            }
            // V1.0.1 Previous/Nextの発動時は内部状態を変更しないフラグが立つので一時停止にする
            // 他の発動時は変更する（クイック再生開始など）
            if (noStateChange == false)
            {
                // Only this branch marks the container as paused at speed zero, and SetSeek reads
                // that state afterwards.
                this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Pause;
                this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.zero;
            }
        }
        /// <summary>
        /// 前のファイルに移動して再生 ※先頭ファイルの場合は指定したファイルを先頭から再生
        /// </summary>
        /// <param name="file">ファイル名 空文字列の場合は再生状態を変更しない</param>
        public void Previous(string file)
        {
            // Delegates with null stream files, which clears the container's StreamFiles as
            // described for SelectFile.
            Previous(file, null);
        }
        /// <summary>
        /// 前のファイルに移動して再生 ※先頭ファイルの場合は指定したファイルを先頭から再生
        /// </summary>
        /// <param name="file">ファイル名 空文字列の場合は再生状態を変更しない</param>
        /// <param name="streamFiles">StreamFiles</param>
        public void Previous(string file, ICVFESDK.StreamFiles streamFiles)
        {
            // The SelectFile result is replaced by the Play result. Playback is therefore
            // requested even when SelectFile reports that the file is already playing.
            ICVFESDK.ResultCode result = SelectFile(file, streamFiles);
            result = this.ctrlApiFile.VpuControl_FileOpeIF_Play(0);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return;
            }
            // Only a successful play marks the container as playing at speed one.
            this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Play;
            this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.one;
        }
        /// <summary>
        /// 次のファイルに移動して再生 ※最終ファイルの場合は指定したファイルを先頭から再生
        /// </summary>
        /// <param name="file">ファイル名 空文字列の場合は再生状態を変更しない</param>
        public void Next(string file)
        {
            // Delegates with null stream files, as Previous(string) does.
            Next(file, null);
        }
        /// <summary>
        /// 次のファイルに移動して再生 ※最終ファイルの場合は指定したファイルを先頭から再生
        /// </summary>
        /// <param name="file">ファイル名 空文字列の場合は再生状態を変更しない</param>
        /// <param name="streamFiles">StreamFiles</param>
        public void Next(string file, ICVFESDK.StreamFiles streamFiles)
        {
            // Same steps as Previous: which file plays is decided only by the argument, and the
            // SelectFile result is replaced by the Play result.
            ICVFESDK.ResultCode result = SelectFile(file, streamFiles);
            result = this.ctrlApiFile.VpuControl_FileOpeIF_Play(0);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return;
            }
            this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Play;
            this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.one;
        }
        /// <summary>
        /// 1フレーム戻して再生する
        /// </summary>
        public void FrameRewind()
        {
            // After a single-frame step the container is always left paused at speed zero, since
            // stepping ends any continuous playback.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_PrevFrame(0);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return;
            }
            this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Pause;
            this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.zero;
        }
        /// <summary>
        /// 1フレーム進めて再生する
        /// </summary>
        public void FrameForward()
        {
            // Frame stepping forward leaves the container paused at speed zero, the same as
            // FrameRewind.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_NextFrame(0);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return;
            }
            this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Pause;
            this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.zero;
        }
        /// <summary>
        /// 早戻し再生する
        /// </summary>
        /// <param name="speed">再生速度</param>
        /// <param name="jumptime">連続再生ファイルを跨いだ場合に戻すべき秒数を格納したParamter化された文字列</param>
        public void FastRewind(int speed,string jumptime)
        {
            // Broadcasts PlayStart only when coming out of Pause, as Play does. jumptime is passed
            // to the controller unchanged; SetSeek and the channel-change methods pass null.
            if (this.dataContainer != null)
            {
                // 停止時は処理なし
                if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.Pause)
                {
                    // 再生中にする
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.PlayStart);
                }
            }
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_BackwardPlay(0,speed, jumptime);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return;
            }
            // PlayState must be set before ConvertIntToPlaySpeedType runs, because the converter
            // reads it to tell fast from slow. With speed 2 the state is already FastRewind, so
            // the stored speed becomes two rather than half.
            this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.FastRewind;
            this.dataContainer.PlaySpeed = ConvertIntToPlaySpeedType(speed);
        }
        /// <summary>
        /// 早送り再生する
        /// </summary>
        /// <param name="speed">再生速度</param>
        /// <param name="jumptime">連続再生ファイルを跨いだ場合に戻すべき秒数を格納したParamter化された文字列</param>
        public void FastForward(int speed, string jumptime)
        {
            if (this.dataContainer != null)
            {
                // 停止時は処理なし
                if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.Pause)
                {
                    // 再生中にする
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.PlayStart);
                }
            }
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_ForwardPlay(0, speed, jumptime);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return;
            }
            // Set before the speed conversion, as in FastRewind. Speed 4 here is stored as four,
            // not quarter.
            this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.FastForward;
            this.dataContainer.PlaySpeed = ConvertIntToPlaySpeedType(speed);
        }
        /// <summary>
        /// コマ送り再生する
        /// </summary>
        /// <param name="speed">再生速度</param>
        public void SlowRewind(int speed)
        {
            if (this.dataContainer != null)
            {
                // 停止時は処理なし
                if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.Pause)
                {
                    // 再生中にする
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.PlayStart);
                }
            }
            ICVFESDK.ResultCode result = ctrlApiFile.VpuControl_FileOpeIF_SlowBackwardPlay(0, speed);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return ;
            }
            // Because the state is SlowRewind when the converter runs, speed 2 is stored as half
            // and speed 4 as quarter.
            this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.SlowRewind;
            this.dataContainer.PlaySpeed = ConvertIntToPlaySpeedType(speed);
        }
        /// <summary>
        /// コマ送り再生する
        /// </summary>
        /// <param name="speed">再生速度</param>
        public void SlowForward(int speed)
        {
            if (this.dataContainer != null)
            {
                if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.Pause)
                {
                    // 再生中にする
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.PlayStart);
                }
            }
            ICVFESDK.ResultCode result = ctrlApiFile.VpuControl_FileOpeIF_SlowForwardPlay(0, speed);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return;
            }
            // Slow forward follows the same order: with the state SlowForward, 2 becomes half and
            // 4 becomes quarter.
            this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.SlowForward;
            this.dataContainer.PlaySpeed = ConvertIntToPlaySpeedType(speed);
        }
        /// <summary>
        /// 速度をIntからPlaySpeedTypeへ変換
        /// </summary>
        /// <param name="speed"></param>
        private ICVSDK.FEDef.PlaySpeedType ConvertIntToPlaySpeedType(int speed)
        {
            // Maps a controller speed to the container enum. 0, 1 and 20 map directly. 2 and 4
            // depend on the current PlayState: fast modes give two and four, slow modes give half
            // and quarter. Any other state, and 3 or any unlisted value, leaves the default zero.
            ICVSDK.FEDef.PlaySpeedType play_speed_type = ICVSDK.FEDef.PlaySpeedType.zero;

            switch (speed)
            {
                case 0:
                    play_speed_type = ICVSDK.FEDef.PlaySpeedType.zero;
                    break;
                case 1:
                    play_speed_type = ICVSDK.FEDef.PlaySpeedType.one;
                    break;
                case 2:
                    // Callers must already have set PlayState to the mode being entered, or speed
                    // 2 falls through as zero.
                    if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.FastForward || this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.FastRewind)
                    {
                        play_speed_type = ICVSDK.FEDef.PlaySpeedType.two;
                    }
                    else if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.SlowForward || this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.SlowRewind)
                    {
                        play_speed_type = ICVSDK.FEDef.PlaySpeedType.half;
                    }
                    break;
                case 4:
                    if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.FastForward || this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.FastRewind)
                    {
                        play_speed_type = ICVSDK.FEDef.PlaySpeedType.four;
                    }
                    else if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.SlowForward || this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.SlowRewind)
                    {
                        play_speed_type = ICVSDK.FEDef.PlaySpeedType.quarter;
                    }
                    break;

                case 20:
                    play_speed_type = ICVSDK.FEDef.PlaySpeedType.twenty;
                    break;
                case 3:
                    break;
                default:
                    break;
            }

            return play_speed_type;
        }
        /// <summary>
        /// Reverse mapping used to re-issue a saved mode. Half and two both give 2, quarter and
        /// four both give 4. Feeding the result back through the int-to-enum converter restores the
        /// original enum only if PlayState is set to the same mode first. SlowForward does that, so
        /// a saved half under SlowForward returns as half.
        /// </summary>
        private int ConvertIntToPlaySpeedType(ICVSDK.FEDef.PlaySpeedType speedType)
        {
            int ret = 0;
            switch (speedType)
            {
                // 停止
                case ICVSDK.FEDef.PlaySpeedType.zero:
                    ret = 0;
                    break;
                // 等倍速
                case ICVSDK.FEDef.PlaySpeedType.one:
                    ret = 1;
                    break;
                // 高速再生、スロー再生の倍速
                case ICVSDK.FEDef.PlaySpeedType.half:
                case ICVSDK.FEDef.PlaySpeedType.two:
                    ret = 2;
                    break;
                // 高速再生、スロー再生の倍速
                case ICVSDK.FEDef.PlaySpeedType.quarter:
                case ICVSDK.FEDef.PlaySpeedType.four:
                    ret = 4;
                    break;
                // 20倍速
                case ICVSDK.FEDef.PlaySpeedType.twenty:
                    ret = 20;
                    break;
                default:
                    break;  
            }
            return ret;
        }
        /// <summary>
        /// オーディオのミュートを設定する
        /// </summary>
        /// <param name="audioInCh">オーディオのインチャンネル番号</param>
        /// <param name="mode">ミュートの状態</param>
        public void SelectAudioMute(int audioInCh, ICVFESDK.AudioOutputMode mode)
        {
            string data = string.Format(ICVAPFW.Resource.ICVResource.GetString("Log.Data_Audio"), audioInCh + 1);
            // A failed mute is only written at debug level; no status message is shown.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_AudioMute(audioInCh, mode);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Debug(result.ToString());
            }
        }
        /// <summary>
        /// ブックマークをファイルに書き込む（ブックマーク登録時用）
        /// </summary>
        /// <param name="bookmark">保存するブックマーク</param>
        /// <returns>メソッドの実行結果</returns>
        public void AddBookmarkAtArchive(COMMON.Bookmark bookmark)
        {
            //既に記載されているブックマークを取得
            COMMON.BookmarkList bookmarkL;
            // Adds a bookmark after rejecting any that fall within two seconds of an existing
            // bookmark or classify, the staged newClassify included. CreateBookmark then writes
            // it, and the success is logged by caller kind. For the EVTER_BWC_USB caller the
            // timezone is resolved first so that the log can show local time.
            ICVFESDK.ResultCode bookmarkresult = GetBookmarkList(out bookmarkL);
            //既に記載されているクラシファイ情報も取得
            COMMON.ClassifyList classifyL;
            ICVFESDK.ResultCode classifyresult = GetClassifyList(out classifyL);

            // Failing to read either list, or getting a null list, aborts with a
            // FailedReadBookmark message box before anything is written.
            if (bookmarkresult != ICVFESDK.ResultCode.Success || classifyresult != ICVFESDK.ResultCode.Success || bookmarkL == null || classifyL == null)
            {
                // The failure is logged as CLASSIFY_ADD with the bookmark key. Because res is
                // false, bwc_OutputUserLogging drops it for the EVTER caller.
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Bookmark", "", "", false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(bookmarkresult.ToString() + "," + classifyresult.ToString());
                ICVFE_41.Error.MessageBox((int)ICVFESDK.ResultCode.FailedReadBookmark);
                return;
            }

            // Stays null for callers other than EVTER_BWC_USB and is used only in that caller's
            // success log at the end.
            string timezone = null;
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.EVTER_BWC_USB)
            {
                if (ICVSDK.AVVUtil.IsSnapshot(ICVSDK.FEUICommonData.avvPlayFile.StreamFile))
                {
                    // スナップショットはメタから取れないので、接続タイムゾーンを設定する
                    timezone = ICVSDK.FEUICommonData.avvPrm.PrmBWCTimeInfo.CurrentTimeZone.TimeDifference;
                }
                else
                {
                    // Requests only the time-zone field of the currently selected file's metadata.
                    var info = new ICVFESDK.MetaInfo();
                    info.Mask = ICVFESDK.MetaInfo.TIME_ZONE;
                    ICVFESDK.ResultCode result = this.GetMetaInfo(ref info);
                    if (result != ICVFESDK.ResultCode.Success)
                    {
                        this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Bookmark", "", "", false);
                        ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                        ICVFE_41.Error.MessageBox((int)ICVFESDK.ResultCode.FailedReadBookmark);
                        return;
                    }
                    timezone = info.TimeZone;
                }
            }

            //新規ブックマークが退避されている場合は先に追加しておく
            if (newClassify != null)
            {
                // Added only to this local list, so the staged classify takes part in the overlap
                // check below; nothing is written to the file.
                classifyL.Add(this.newClassify.TimeStamp, this.newClassify);
            }

            //ブックマークチェック
            foreach (COMMON.Bookmark _bookmark in bookmarkL.Values)
            {
                // The window is open at both ends. A bookmark 1.9 s away is rejected, while one
                // exactly 2.0 s away is allowed.
                TimeSpan target = _bookmark.TimeStamp - bookmark.TimeStamp;
                if (-2 < target.TotalSeconds && 2 > target.TotalSeconds)
                {
                    //既に記載されている±2秒以内のブックマークがあるのでエラー扱い
                    bookmarkresult = ICVFESDK.ResultCode.NotSameBookmarkTS;
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Bookmark", "", "", false);
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(bookmarkresult.ToString());
                    ICVFE_41.Error.WarnMessageBox((int)bookmarkresult);
                    return;
                }
            }

            //クラシファイチェック
            bool BWCEvent_flag = ICVSDK.AVVUtil.IsBWCEvent(ICVSDK.FEUICommonData.dataContainer.StreamFiles);
            foreach (COMMON.Classify _classify in classifyL.Values)
            {
                // BID is read as a millisecond count and subtracted. BID "250" moves a stored time
                // 250 ms earlier before the comparison. A non-numeric BID makes double.Parse throw
                // out of this method.
                if (BWCEvent_flag && !string.IsNullOrEmpty(_classify.BID))
                {
                    // BWCEvent Classifyのみ
                    // Classify情報の時刻はBIDでずれるので修正
                    _classify.TimeStamp = _classify.TimeStamp.AddMilliseconds(double.Parse(_classify.BID) * (-1));
                }

                // Compared against the shifted classify time, using the same open two-second
                // window as for bookmarks.
                TimeSpan target = _classify.TimeStamp - bookmark.TimeStamp;
                if (-2 < target.TotalSeconds && 2 > target.TotalSeconds)
                {
                    bookmarkresult = ICVFESDK.ResultCode.NotSameClassifyTS;//既に記載されている±2秒以内のクラシファイ情報があるのでエラー扱い
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Bookmark", "", "", false);
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(bookmarkresult.ToString());
                    ICVFE_41.Error.WarnMessageBox((int)bookmarkresult);
                    return;
                }
            }

            //ブックマークファイルに追記
            bookmarkresult = this.CreateBookmark(bookmark);
            if (bookmarkresult != ICVFESDK.ResultCode.Success)
            {
                // Only the log entry is added here; CreateBookmark has already shown any message.
                this.bwc_OutputUserLogging(COMMON.OperationKind.BOOKMARK_ADD, "Log.Data_Bookmark", "", "", false);
                return;
            }

            //ユーザーログ追記
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.BWC_USB)
            {
                // BWC_USB callers get two entries, one carrying the timestamp and one carrying the
                // note.
                this.bwc_OutputUserLogging(COMMON.OperationKind.BOOKMARK_ADD, "Log.Data_Bookmark", "", bookmark.TimeStamp.ToString(), true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.BOOKMARK_ADD, "Log.Data_BookmarkNote", "", bookmark.Note, true);
            }
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.EVTER_BWC_USB)
            {
                // The stored bookmark time is treated as UTC and converted with the resolved
                // timezone, so the EVTER log shows local time with the note as the after value.
                DateTime info = ICVCOMMON.TimeZoneInfoEx.ConvertTimeFromUtc(bookmark.TimeStamp, timezone);
                this.bwc_OutputUserLogging(COMMON.OperationKind.BOOKMARK_ADD, "Log.Data_Bookmark", info.ToString(), bookmark.Note, true);
            }
        }
        /// <summary>
        /// クラシファイをファイルに書き込む（クラシファイ登録時用）
        /// </summary>
        /// <param name="classify">保存するクラシファイ</param>
        /// <returns>メソッドの実行結果</returns>
        public void AddClassify(COMMON.Classify classify)
        {
            //既に記載されているブックマークを取得
            COMMON.BookmarkList bookmarkL;
            // Validates a new classify and then opens the classify dialog through a broadcast.
            // Nothing is written here; AddClassify(classify, number) performs the write. The
            // checks are a count limit for BWC USB callers on VpuVersion 3 or above, an optional
            // two-second classify overlap check and an unconditional bookmark overlap check.
            // Failures log, warn and return.
            ICVFESDK.ResultCode bookmarkresult = GetBookmarkList(out bookmarkL);
            //既に記載されているクラシファイ情報も取得
            COMMON.ClassifyList classifyL;
            ICVFESDK.ResultCode classifyresult = GetClassifyList(out classifyL);
            if (bookmarkresult != ICVFESDK.ResultCode.Success || classifyresult != ICVFESDK.ResultCode.Success || bookmarkL == null || classifyL == null)
            {
                // Read failures are reported with the bookmark-read message, the same as in
                // AddBookmarkAtArchive.
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Classify", "", "", false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(bookmarkresult.ToString() + "," + classifyresult.ToString());
                ICVFE_41.Error.MessageBox((int)ICVFESDK.ResultCode.FailedReadBookmark);
                return;
            }

            //新規ブックマークが退避されている場合は先に追加しておく
            if (newClassify != null)
            {
                // Counted from here on, so a staged classify uses up one of the allowed slots
                // below.
                classifyL.Add(this.newClassify.TimeStamp, this.newClassify);
            }


            bool bWCEventFlag;
            bool verLowerFlag;
            int overRideNumber;
            bool BWCEvent_flag;

            // withbwcbug7 2023/03/07 カメラ追加対応 院内評価指摘 -STR-
            if (ICVSDK.FEUICommonData.isCallerBWCUSB && (int)this.dataContainer.VpuVersion >= 3)
            {
                // A snapshot allows one classify and a video allows three. With three classifies
                // already present on a video, including a staged one, the dialog broadcast goes
                // out with no payload and a failed add is logged.
                if (classifyL.Count >= (isBwcUsbSelectedSnapshot() ? 1 : 3)) // -withbwc 2023/01/26 カメラ追加対応
                {
                    // もしクラシファイが3件以上登録されている場合はエラー扱いにする
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OpenClassifyDlg_bWC);
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Classify", classify.TimeStamp.ToString(), "", false);
                    return;
                }
            }

            //登録可能なクラシファイのチェック
            bWCEventFlag = true;
            overRideNumber = 1; // withbwc 2023/01/26 カメラ追加対応
            // BIDが入ってなくたら言うことを聞かないので、区別しておく
            if (this.dataContainer.IsVer30_30Check)
            {
                // GetMetaInfo is called with a freshly constructed MetaInfo only to read
                // FirmwareVersion for the check below.
                var info = new ICVFESDK.MetaInfo();
                ICVFESDK.ResultCode result = this.GetMetaInfo(ref info);
                if (result != ICVFESDK.ResultCode.Success)
                {
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                    return;
                }
                // The overlap check stays skipped only when this firmware test passes and every
                // existing classify carries a BID.
                verLowerFlag = this.ctrlApiFile.VpuControl_FileOpeIF_IsVpuVer30_30(info.FirmwareVersion);
                if (verLowerFlag)
                {
                    // A single classify without a BID turns the overlap check back on. An empty
                    // list keeps it skipped.
                    foreach (COMMON.Classify _classify in classifyL.Values)
                    {
                        if (string.IsNullOrEmpty(_classify.BID))
                        {
                            bWCEventFlag = false;
                            break;
                        }
                    }
                    // Under this firmware the dialog is told it may override up to one entry for a
                    // snapshot or three for a video.
                    overRideNumber = isBwcUsbSelectedSnapshot() ? 1 : 3; // -withbwc 2023/01/26 カメラ追加対応
                }
                else
                {
                    // Firmware that fails the test always runs the overlap check.
                    bWCEventFlag = false;
                }
            }
            else
            {
                // Without the IsVer30_30Check setting the overlap check always runs.
                bWCEventFlag = false;
            }

            //AvvsrvからコールしたときはBWCではないのでチェックしない
            //AVViewerがClassifyの再オープン不可対応でイベント編集ダイアログを開けないのでそれの対応
            if (ICVSDK.FEUICommonData.isAVViewer)
            {
                // In the AVViewer with the BWC USB mode hidden, the check runs even if the
                // firmware test passed.
                if (ICVSDK.FEUICommonData.dataContainer.BwcUsbModeVisible == false)
                {
                    bWCEventFlag = false;
                }
            }

            BWCEvent_flag = ICVSDK.AVVUtil.IsBWCEvent(ICVSDK.FEUICommonData.dataContainer.StreamFiles);

            // Reached unless every condition above held. For example, any classify lacking a BID
            // under a passing firmware lands here.
            if (!bWCEventFlag) {
                foreach (COMMON.Classify _classify in classifyL.Values)
                {
                    // Applies the same BID millisecond shift as AddBookmarkAtArchive before
                    // comparing. A non-numeric BID throws here as well.
                    if (BWCEvent_flag && !string.IsNullOrEmpty(_classify.BID))
                    {
                        // BWCEvent Classifyのみ
                        // Classify情報の時刻はBIDでずれるので修正
                        _classify.TimeStamp = _classify.TimeStamp.AddMilliseconds(double.Parse(_classify.BID) * (-1));
                    }

                    // The window is open at both ends: 1.5 s apart is rejected, exactly 2 s apart
                    // passes.
                    TimeSpan target = _classify.TimeStamp - classify.TimeStamp;

                    if (-2 < target.TotalSeconds && 2 > target.TotalSeconds)
                    {
                        classifyresult = ICVFESDK.ResultCode.Error_Classify_TimeOverlap_Classify;//既に記載されている±2秒以内のクラシファイ情報があるのでエラー扱い
                        this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Classify", "", "", false);
                        ICVAPFW.Core.ICVApplication.AppLogger.Error(classifyresult.ToString());
                        ICVFE_41.Error.WarnMessageBox((int)classifyresult);
                        return;
                    }
                }
            }

            // Bookmark overlap is checked whatever the flags above decided.
            foreach (COMMON.Bookmark _bookmark in bookmarkL.Values)
            {
                //クラシファイチェック
                TimeSpan target = _bookmark.TimeStamp - classify.TimeStamp;
                if (-2 < target.TotalSeconds && 2 > target.TotalSeconds)
                {
                    //既に記載されている±2秒以内のブックマークがあるのでエラー扱い
                    classifyresult = ICVFESDK.ResultCode.Error_Classify_BookmarkOverlap;
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Classify", "", "", false);
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(classifyresult.ToString());
                    ICVFE_41.Error.WarnMessageBox((int)classifyresult);
                    return;
                }
            }

            // Fills both fields from the file's officer info when either is empty, overwriting the
            // one that was set. If FileOfficerInfo is null they stay as they are.
            if (string.IsNullOrEmpty(classify.VehicleId) || string.IsNullOrEmpty(classify.Area))
            {
                var officerInfo = this.dataContainer.FileOfficerInfo;
                if (officerInfo != null)
                {
                    classify.VehicleId = officerInfo.GetFieldValue((int)Classes.fieldType.eTag);
                    classify.Area = officerInfo.GetFieldValue((int)Classes.fieldType.eArea);
                }
            }

            // The extended payload (classify, current list, case-file numbers, override count) is
            // sent for VpuVersion 3 or above outside the AVViewer, or for any BWC USB caller. For
            // a BWC USB caller with VpuVersion below 3, GetCaseFileNumber returns null, so the
            // dialog receives a null dictionary.
            if (((int)this.dataContainer.VpuVersion >= 3 && !ICVSDK.FEUICommonData.isAVViewer) || ICVSDK.FEUICommonData.isCallerBWCUSB) 
            {
                // イベント編集ダイアログ表示
                ICVFESDK.ResultCode result = this.GetCaseFileNumber(out Dictionary<string, string> numbers);
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OpenClassifyDlg_bWC, new object[] { classify, classifyL, numbers, overRideNumber });
            }
            else
            {
                // イベント編集ダイアログ表示
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OpenClassifyDlg_bWC, new object[] { classify });
            }


            // For BWC_USB these three success entries are written once the dialog has been
            // requested, even though the write itself happens later.
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.BWC_USB)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Classify", "", classify.TimeStamp.ToString(), true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_ClassifyEvent", "", classify.EventType, true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_ClassifyNote", "", classify.Note, true);
            }
        }
        /// <summary>
        /// URLからStreamFilesリストに変換する
        /// </summary>
        /// <param name="urls">URL</param>
        /// <returns>Pathリスト</returns>
        public List<ICVFESDK.StreamFiles> ConvertPlayFileList(List<string> urls)
        {
            // A null controller result gives an empty list, so callers can always iterate the
            // return value.
            List<ICVFESDK.StreamFiles> list = new List<ICVFESDK.StreamFiles>();
            List<ICVSDK.FEBase.StreamFiles> result = this.ctrlApiFile.VpuControl_FileOpeIF_ConvertUrlList25(urls);
            if (result != null)
            {
                foreach (ICVSDK.FEBase.StreamFiles streamFiles in result)
                {
                    list.Add(ICVSDK.FEBaseUtil.CnvFromStreamFiles(streamFiles));
                }
            }
            return list;
        }

        /// <summary>
        /// True only for a BWC USB caller whose current stream file is a snapshot. AddClassify uses
        /// it to pick a limit of 1 instead of 3.
        /// </summary>
        private bool isBwcUsbSelectedSnapshot()
        {
            var commonData = ICVSDK.FEUICommonData.dataContainer;
            var streamFiles = commonData.StreamFiles;
            if (ICVSDK.FEUICommonData.isCallerBWCUSB && streamFiles != null)
            {
                // -withbwc 2023/01/26 カメラ追加対応
                string fullpath = streamFiles.StreamFile;
                if (ICVSDK.AVVUtil.IsSnapshot(fullpath))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// シーク位置を設定する
        /// </summary>
        /// <param name="dt">年月日時分秒</param>
        public void SetSeek(DateTime dt)
        {
            // Saves the mode and speed before seeking. After a successful seek it re-issues the
            // same mode so playback carries on at the new position. Pause, and any state not
            // listed, end paused at speed zero. A failed seek leaves the container unchanged.
            ICVSDK.FEDef.PlayStateType backupPlayState = this.dataContainer.PlayState;
            ICVSDK.FEDef.PlaySpeedType backupPlaySpeed = this.dataContainer.PlaySpeed;
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_SetSeek(0, ICVSDK.FEBaseUtil.CnvFromDateTime(dt));
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return;
            }
            // Speed is restored first because the branches below read it back through the
            // enum-to-int converter.
            this.dataContainer.PlaySpeed = backupPlaySpeed;

            if (backupPlayState == ICVSDK.FEDef.PlayStateType.Play)
            {
                Play();
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.FastForward)
            {
                // Example: fast forward at four turns into 4, and FastForward sets the state
                // before converting 4 back to four. jumptime is null here.
                FastForward(ConvertIntToPlaySpeedType(dataContainer.PlaySpeed), null);
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.FastRewind)
            {
                FastRewind(ConvertIntToPlaySpeedType(dataContainer.PlaySpeed), null);
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.SlowForward)
            {
                SlowForward(ConvertIntToPlaySpeedType(dataContainer.PlaySpeed));
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.SlowRewind)
            {
                SlowRewind(ConvertIntToPlaySpeedType(dataContainer.PlaySpeed));
            }
            else
            {
                this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Pause;
                this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.zero;
            }
        }
        /// <summary>
        /// シーク位置を設定する
        /// </summary>
        /// <param name="position">再生位置</param>
        public void SetSeek(long position)
        {
            // position is a DateTime tick count, in 100 ns units from year 1. A value outside
            // DateTime's tick range makes the constructor throw ArgumentOutOfRangeException.
            DateTime dt = new DateTime(position);
            SetSeek(dt);
        }
        /// <summary>
        /// ファイルの現在位置を取得する
        /// </summary>
        /// <param name="dt">年月日時分秒</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetSeek(out DateTime dt)
        {

            string time;
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_GetSeek(0, out time);
            // A null conversion gives the default DateTime, so a failed call that returns no time
            // string still returns its error code.
            dt = ICVSDK.FEBaseUtil.CnvToDateTime(time).GetValueOrDefault();
            // dt is always assigned before this check, so callers get the default DateTime
            // together with the error.
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
            }
            return result;
        }
        /// <summary>
        /// ブックマークファイルにブックマークを追記する
        /// </summary>
        /// <param name="mark">追記するブックマークの指定</param>
        /// <returns>メソッドの結果</returns>
        public ICVFESDK.ResultCode CreateBookmark(COMMON.Bookmark mark)
        {
            // Outside ARCHIVE mode nothing is written, yet CreatedBookmark is still broadcast and
            // Success returned. Inside ARCHIVE the initial value is always replaced.
            ICVFESDK.ResultCode result = ICVFESDK.ResultCode.NotSameBookmarkTS;
            COMMON.OfficerInfo officer = null;
            if (this.dataContainer.GetSDKMode() == ICVSDK.FEDef.DisplayMode.ARCHIVE)
            {
                //ブックマークリストを取得
                COMMON.BookmarkList mlist;
                // A failed list read does not stop the write; only an actual overlap found in a
                // readable list does.
                result = this.GetBookmarkList(out mlist);
                if (result == ICVFESDK.ResultCode.Success && mlist != null && mlist.Values != null)
                {
                    //±2秒以下？
                    foreach (COMMON.Bookmark value in mlist.Values)
                    {
                        TimeSpan span = value.TimeStamp - mark.TimeStamp;
                        // Same open two-second window as the other overlap checks: 1.99 s apart is
                        // rejected, 2.0 s is allowed.
                        if (-2.0 < span.TotalSeconds && 2.0 > span.TotalSeconds)
                        {
                            result = ICVFESDK.ResultCode.NotSameBookmarkTS;
                            ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                            ICVFE_41.Error.WarnMessageBox((int)result);
                            return result;
                        }
                    }
                }
                // Fills both fields from the file's officer info when either is empty, as
                // AddClassify does.
                if (string.IsNullOrEmpty(mark.VehicleId) || string.IsNullOrEmpty(mark.Area))
                {
                    officer = this.dataContainer.FileOfficerInfo;
                    if (officer != null)
                    {
                        mark.VehicleId = officer.GetFieldValue((int)Classes.fieldType.eTag);
                        mark.Area = officer.GetFieldValue((int)Classes.fieldType.eArea);
                    }
                }
                result = this.ctrlApiFile.VpuControl_FileOpeIF_SetBookmark(mark);
                if (result != ICVFESDK.ResultCode.Success)
                {
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                    // The controller reports a classify overlap with this code. That case is shown
                    // as a warning box, and every other failure goes to the status area.
                    if (result == ICVFESDK.ResultCode.NotSameClassifyTS)
                    {
                        //既に±2秒以下のブックマークが存在するので登録を中止
                        ICVFE_41.Error.WarnMessageBox((int)result);
                    }
                    else
                    {
                        ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                    }
                    return result;
                }
            }
            // Listeners receive the bookmark object, including the VehicleId and Area filled in
            // above.
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.CreatedBookmark, mark);
            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// スナップショットを作成する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode CreateSnapShot()
        {
            // Creates a snapshot with every overlay and stabilize option off.
            return CreateSnapShot(false, false, false, false, false, false);
        }
        /// <summary>
        /// スナップショットを作成する（スナップショット情報付き）
        /// </summary>
        /// <param name="isStabilize">スタビライズ設定有りまたは無し(VPU 2.0のみ)</param>
        /// <param name="datetime">画像整形オプション指定  日時を追記用</param>
        /// <param name="trigger">画像整形オプション指定（イベントトリガー）(VPU 2.0のみ)</param>
        /// <param name="vehicleid">画像整形オプション指定（車両ID）(VPU 2.0のみ)</param>
        /// <param name="officerid">画像整形オプション指定（バッジ番号）(VPU 2.0のみ)</param>
        /// <param name="cameraid">画像整形オプション指定（カメラ番号）</param>
        /// <returns></returns>
        public ICVFESDK.ResultCode CreateSnapShot(bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid)
        {
            // Snapshots are created only in ARCHIVE mode.
            if (this.dataContainer.GetSDKMode() != ICVSDK.FEDef.DisplayMode.ARCHIVE)
            {
                return ICVFESDK.ResultCode.FailedCreateSnapshot;
            }

            ICVFESDK.ResultCode result = ICVFESDK.ResultCode.Success;
            DateTime utc;
            int frame = 0;

            if (ICVSDK.FEUICommonData.dataContainer == null)
            {
                return ICVFESDK.ResultCode.FailedCreateSnapshot;
            }

            TmpSSFileInfo ssFileInfo;
            // VpuVersion below 4 uses the bitmap path, which ignores the six option flags.
            // VpuVersion 4 and up uses the JPEG path, which passes them to the controller.
            if ((int)ICVSDK.FEUICommonData.dataContainer.VpuVersion < 4)
            {
                result = CreateSnapshotFile(out utc, out frame, out ssFileInfo);
                if (result != ICVFESDK.ResultCode.Success)
                {
                    return result;
                }
            }
            else
            {
                result = CreateSnapshotFileVer25(isStabilize, datetime, trigger, vehicleid, officerid, cameraid, out utc, out frame, out ssFileInfo);
                if (result != ICVFESDK.ResultCode.Success)
                {
                    return result;
                }
            }
            COMMON.SnapshotList existing_list;
            // Built locally from the capture time and frame, with empty note fields, and used to
            // look for an existing record.
            COMMON.Snapshot Snapshot = new COMMON.Snapshot(utc, frame, "", "", "");
            Snapshot.VehicleId = this.dataContainer.FileOfficerInfo.GetFieldValue((int)Classes.fieldType.eTag);
            DateTime SS_DateTime = Snapshot.TimeStamp;
            bool IsExist_flag = false;
            // Looks for a record of the same capture. VpuVersion 3 or below matches on the time to
            // the second plus the frame number. Higher versions match on the time to the
            // millisecond and ignore the frame. A failed read leaves IsExist_flag false, so the
            // record is written.
            result = this.GetSnapshotList(out existing_list);
            if (result == ICVFESDK.ResultCode.Success && existing_list != null && existing_list.Values != null)
            {
                // 同じフレームが記録されていない確認
                // すでに記録されていた場合はフレーム番号を変更する
                foreach (COMMON.Snapshot exi in existing_list.Values)
                {
                    if ((int)ICVSDK.FEUICommonData.dataContainer.VpuVersion <= 3)
                    {
                        string st = exi.TimeStamp.ToString("MM-dd-yyyy HH:mm:ss");
                        string dt = SS_DateTime.ToString("MM-dd-yyyy HH:mm:ss");
                        if (st == dt && exi.Frame == Snapshot.Frame)
                        {
                            IsExist_flag = true;
                            break;
                        }
                    }
                    else
                    {
                        string st = exi.TimeStamp.ToString("MM-dd-yyyy HH:mm:ss.fff");
                        string dt = SS_DateTime.ToString("MM-dd-yyyy HH:mm:ss.fff");
                        if (st == dt)
                        {
                            IsExist_flag = true;
                            break;
                        }
                    }

                }
            }

            // VpuVersion 4 and up saves JPEG, older versions save bitmaps. The filter text shown
            // in the dialog follows the extension.
            string fileFilter = string.Empty;
            string fileExtention = string.Empty;
            if ((int)ICVSDK.FEUICommonData.dataContainer.VpuVersion >= 4)
            {
                fileExtention = "jpg";
                fileFilter = string.Format("JPEG File (*.{0})|*.{0}", fileExtention);
            }
            else
            {
                fileExtention = "bmp";
                fileFilter = string.Format("Bitmap File (*.{0})|*.{0}", fileExtention);
            }
            // The user picks the save paths before anything is written to the metadata. Cancelling
            // returns FailedCreateSnapshot and leaves the temp images in the temp folder, which
            // the next snapshot call clears.
            if(!PutSSFileFunction(fileFilter, fileExtention, ssFileInfo))
            {
                return ICVFESDK.ResultCode.FailedCreateSnapshot;
            }

            // An existing record is not written again, but the file is still saved and the
            // broadcast below still goes out.
            if (!IsExist_flag)
            {
                result = this.ctrlApiFile.VpuControl_FileOpeIF_SetSnapshot(ICVSDK.FEBaseUtil.CnvToSnapshot(Snapshot));
                if (result != ICVFESDK.ResultCode.Success)
                {
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                    return result;
                }
            }
            // Re-reads the list so the broadcast carries the stored record, matched by the same
            // rule as above. If no match is found, the locally built Snapshot is broadcast
            // instead.
            result = this.GetSnapshotList(out existing_list);
            if (result == ICVFESDK.ResultCode.Success && existing_list != null && existing_list.Values != null)
            {
                //スナップショットをリストから取得する
                foreach (COMMON.Snapshot item in existing_list.Values)
                {
                    if ((int)ICVSDK.FEUICommonData.dataContainer.VpuVersion <= 3)
                    {
                        string st = item.TimeStamp.ToString("MM-dd-yyyy HH:mm:ss");
                        string dt = Snapshot.TimeStamp.ToString("MM-dd-yyyy HH:mm:ss");
                        if (st == dt  && item.Frame == Snapshot.Frame)
                        {
                            Snapshot = item;
                            break;
                        }
                    }
                    else
                    {
                        string st = item.TimeStamp.ToString("MM-dd-yyyy HH:mm:ss.fff");
                        string dt = Snapshot.TimeStamp.ToString("MM-dd-yyyy HH:mm:ss.fff");
                        if (st == dt)
                        {
                            Snapshot = item;
                            break;
                        }
                    }
                }
            }
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.CreatedSnapshot, Snapshot);
            // The return value is the result of the second list read. A failed re-read therefore
            // reports an error even though the file was saved and the broadcast sent.
            return result;
        }
        /// <summary>
        /// Asks for the main image path and then the sub image path. The sub dialog opens in the
        /// folder chosen for the main image, and each chosen folder is saved as the new default.
        /// Cancelling the main dialog moves nothing and returns false. Cancelling the sub dialog
        /// after a main path was chosen moves only the main image and returns that rename's result.
        /// The result of the sub rename itself is not checked.
        /// </summary>
        private bool PutSSFileFunction(string fileFilter, string fileExtention, TmpSSFileInfo tmpFileInfo)
        {
            string defaultSaveFolder = AVViewerUI.GetSnapshotFolder();
            string saveFileMain = string.Empty;
            string saveFileSub = string.Empty;

            // An empty main path, when the controller produced no main image, skips its dialog;
            // the sub dialog then starts in the saved snapshot folder.
            if (!string.IsNullOrEmpty(tmpFileInfo.saveFileMain))
            {
                // Mainのファイル保存
                string defaultFileName = Path.GetFileName(tmpFileInfo.saveFileMain);
                saveFileMain = SaveFileDialog(fileFilter, defaultFileName, fileExtention, defaultSaveFolder);
                if (string.IsNullOrEmpty(saveFileMain))
                {
                    return false;
                }
                defaultSaveFolder = System.IO.Path.GetDirectoryName(saveFileMain);
                AVViewerUI.SaveSnapshotFolder(defaultSaveFolder);
            }

            if (!string.IsNullOrEmpty(tmpFileInfo.saveFileSub))
            {
                // Subのファイル保存
                string defaultFileName = Path.GetFileName(tmpFileInfo.saveFileSub);
                saveFileSub = SaveFileDialog(fileFilter, defaultFileName, fileExtention, defaultSaveFolder);
                if (string.IsNullOrEmpty(saveFileSub))
                {
                    // If neither image was given a path, nothing is moved and false is returned.
                    if (!string.IsNullOrEmpty(saveFileMain))
                    {
                        // Sub保存中止の場合は、メインだけ変更して正常終了
                        string resultMessage = string.Empty;
                        return ICVUTILITY.DirFileUtil.RenameFile(tmpFileInfo.saveFileMain, saveFileMain, out resultMessage);
                    }
                    return false;
                }
                defaultSaveFolder = System.IO.Path.GetDirectoryName(saveFileSub);
                AVViewerUI.SaveSnapshotFolder(defaultSaveFolder);
            }

            // ファイルに書き出し
            if (!string.IsNullOrEmpty(saveFileMain))
            {
                string resultMessage = string.Empty;
                if (!ICVUTILITY.DirFileUtil.RenameFile(tmpFileInfo.saveFileMain, saveFileMain, out resultMessage))
                {
                    return false;
                }
            }
            if (!string.IsNullOrEmpty(saveFileSub))
            {
                string resultMessage = string.Empty;
                ICVUTILITY.DirFileUtil.RenameFile(tmpFileInfo.saveFileSub, saveFileSub, out resultMessage);
            }
            return true;
        }


        /// <summary>
        /// Produces the bitmap snapshot for VpuVersion below 4. It clears the temp folder and, for
        /// VpuVersion 3 and up, picks the main channel from preset 0's record mode. The controller
        /// writes the image into temp, and the image is renamed to a local-time name. The chosen
        /// paths go into ssFileInfo for PutSSFileFunction. If no file was renamed,
        /// FailedCreateSnapshotFile is returned.
        /// </summary>
        private ICVFESDK.ResultCode CreateSnapshotFile(out DateTime utc, out int frame, out TmpSSFileInfo ssFileInfo)
        {
            ssFileInfo = new TmpSSFileInfo();
            utc = new DateTime();
            frame = 0;

            // Tempフォルダパスを取得
            string tempPath = ICVUTILITY.TempManager.GetTempPath();
            // Clearing first means the pattern searches below find only images written after this
            // point.
            if (!ICVUTILITY.DirFileUtil.DeleteDirectoryContents(tempPath))
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(string.Format("DeleteDirectoryContents({0}) Error.", tempPath));
                return ICVFESDK.ResultCode.FailedCreateSnapshotFile;
            }

            // Stays -1 for VpuVersion below 3 and for record modes other than UD1 and UD2. UD1
            // selects channel 0 and UD2 selects channel 1.
            int mainChannel = -1;

            //メタ情報チェック（この段階でエラーになるのはプログラムの不具合以外なさそう）
            if ((int)this.dataContainer.VpuVersion >= 3)
            {
                var info = new ICVFESDK.MetaInfo();
                info.Mask = ICVFESDK.MetaInfo.VIDEO_SETTING;
                ICVFESDK.ResultCode metaresult = this.GetMetaInfo(ref info);
                if (metaresult != ICVFESDK.ResultCode.Success)
                {
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(metaresult.ToString());
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)metaresult);
                    return metaresult;
                }
                // Only the first video-setting preset decides the channel.
                ICVFESDK.RecordingModeType recordmode = info.VideoSetting.GetPreset(0).RecordMode;
                if (recordmode == ICVFESDK.RecordingModeType.UNKNOWN)
                {
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(ICVFESDK.ResultCode.FailedCreateSnapshotFile.ToString());
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)ICVFESDK.ResultCode.FailedCreateSnapshotFile);
                    return ICVFESDK.ResultCode.FailedCreateSnapshotFile;
                }

                if (recordmode == ICVFESDK.RecordingModeType.UD1)
                {
                    mainChannel = 0;
                }
                else if (recordmode == ICVFESDK.RecordingModeType.UD2)
                {
                    mainChannel = 1;
                }
            }

            //スナップショットの生成
            string localtime = string.Empty;

            // The returned time string is converted into utc and later treated as UTC. frame is
            // also returned by the controller.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_SnapShotFile(mainChannel, tempPath, out localtime, out frame);
            // A null conversion gives the default DateTime, so a failed call that returns no time
            // string still returns its error code.
            utc = ICVSDK.FEBaseUtil.CnvToDateTime(localtime).GetValueOrDefault();

            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return result;
            }

            //SnapShot名を生成
            string tsltime = DateTimeFrameToSnapshotNameWithoutException(utc, frame);

            //ファイル名をタイムゾーン情報を使ってリネームして日時表現に変更してコピーする
            string convertedTimeZone = string.Empty;
            // In ARCHIVE mode the offset comes from the file's metadata; in other modes it comes
            // from the current time settings.
            if ((this.dataContainer.GetSDKMode() == ICVSDK.FEDef.DisplayMode.ARCHIVE))
            {
                //Archive再生中はMetaのTimeZone情報を取得する
                var minfo = new ICVFESDK.MetaInfo();
                minfo.Mask = ICVFESDK.MetaInfo.TIME_ZONE;
                result = this.GetMetaInfo(ref minfo);
                if (result != ICVFESDK.ResultCode.Success)
                {
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                    return result;
                }
                convertedTimeZone = minfo.TimeZone;
            }
            else
            {
                //Live?再生中は現在のタイムゾーン情報を取得する
                convertedTimeZone = this.dataContainer.TimeSettings.CurrentTimeZone.TimeDifference;
            }

            int rename_cnt = 0;
            try
            {
                // Local capture time, used to build the user-facing file names.
                DateTime ctime = ICVCOMMON.TimeZoneInfoEx.ConvertTimeFromUtc(utc, convertedTimeZone);
                string ftime = DateTimeFrameToSnapshotNameWithoutException(ctime, frame);

                // VpuVersion 2 or below: the files are ordered by last-write time. The new name is
                // placed in the folder of the oldest file, and the newest file is moved there. Two
                // files with the same write time make SortedList.Add throw. The outer catch turns
                // that into FailedCreateSnapshotFile.
                if ((int)this.dataContainer.VpuVersion <= 2)
                {
                    // 2.0は出力日時（最終更新日）で並び替えをする
                    var files = Directory.GetFiles(tempPath, "????-??-??_??-??-??.bmp", System.IO.SearchOption.TopDirectoryOnly);
                    var sortlist = new SortedList<DateTime, string>();
                    foreach (var file in files)
                    {
                        var iinfo = new FileInfo(file);
                        DateTime datetime = iinfo.LastWriteTimeUtc;
                        sortlist.Add(datetime, file);
                    }
                    if (sortlist != null && sortlist.Count > 0)
                    {
                        string path = System.IO.Path.Combine(Utility.DirFileUtil.GetDirectoryName(sortlist.Values[0]), ftime + ".bmp");
                        if (path != null)
                        {
                            int sort = 1;
                            try
                            {
                                // Adds a numeric suffix until the name is free: "name.bmp" becomes
                                // "name-1.bmp", then "name-2.bmp". The first suffix is added while
                                // the name still has the plain pattern length; after that the text
                                // from the last hyphen is replaced.
                                while (File.Exists(path))
                                {
                                    if (Path.GetFileName(path).Length <= "????-??-??_??-??-??.bmp".Length)
                                    {
                                        path = path.Replace(".bmp", "-" + sort + ".bmp");
                                    }
                                    else
                                    {
                                        int idx = path.LastIndexOf("-");
                                        if (idx > 0)
                                        {
                                            path = path.Replace(path.Substring(idx), "-" + sort + ".bmp");
                                        }
                                    }
                                    sort++;
                                }
                                // Recorded before the move. If the move fails, the catch deletes
                                // the source and rename_cnt stays 0, so the method still returns
                                // FailedCreateSnapshotFile despite this path being set.
                                ssFileInfo.saveFileMain = path;
                                File.Move(sortlist.Values[sortlist.Count - 1], path);
                                rename_cnt++;
                            }
                            catch 
                            {
                                // An exception from this delete is caught by the outer handler.
                                File.Delete(sortlist.Values[sortlist.Count - 1]);
                            }
                        }
                    }
                }
                else 
                {
                    //3.0以降は名前そのものに日時情報を入れて出力してくる
                    // rename
                    var mainFiles = Directory.GetFiles(tempPath, "????-??-??_??-??-??-??_Main.bmp", System.IO.SearchOption.TopDirectoryOnly);
                    // Main and sub images carry a two-digit frame field; only names equal to
                    // tsltime plus the suffix are renamed.
                    var subFiles = Directory.GetFiles(tempPath, "????-??-??_??-??-??-??_Sub.bmp", System.IO.SearchOption.TopDirectoryOnly);

                    List<string> fileList = new List<string>(mainFiles);
                    fileList.AddRange(subFiles);
                    // Other files that match the pattern are left in place and do not count.
                    foreach (var file in fileList.ToArray())
                    {
                        string fileName = Path.GetFileName(file);
                        string dirPath = Utility.DirFileUtil.GetDirectoryName(file);
                        if (!string.IsNullOrEmpty(dirPath))
                        {
                            string newpath = null;
                            if (fileName == tsltime + "_Sub.bmp") 
                            {
                                newpath = System.IO.Path.Combine(dirPath, ftime + "_Sub.bmp");
                                ssFileInfo.saveFileSub = newpath;
                            }
                            else if (fileName == tsltime + "_Main.bmp")
                            { 
                                newpath = System.IO.Path.Combine(dirPath, ftime + "_Main.bmp");
                                ssFileInfo.saveFileMain = newpath;
                            }

                            if(newpath != null)
                            {
                                rename_cnt++;
                                // If the local-time name already exists, that file is kept, the
                                // new temp image is deleted, and the rename is still counted.
                                if (!File.Exists(newpath))
                                {
                                    File.Move(file, newpath);
                                }
                                else
                                {
                                    File.Delete(file);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(e.Message);
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus,
                    (int)ICVFESDK.ResultCode.Error_CreateSnapShot_TempFileCreate
                );
                return ICVFESDK.ResultCode.FailedCreateSnapshotFile;
            }

            // Zero means the controller's image was not found under the expected name.
            if (rename_cnt <= 0)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error("rename_cnt <= 0");
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus,
                    (int)ICVFESDK.ResultCode.Error_CreateSnapShot_TempFileCreate
                );
                return ICVFESDK.ResultCode.FailedCreateSnapshotFile;
            }

            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// Formats a snapshot name as year-MM-dd_HH-mm-ss with two-digit fields, adding a two-digit
        /// frame for VpuVersion 3 and up. For example, 09:05:07 at frame 3 ends in "_09-05-07-03".
        /// The year is not padded, and frames of 100 or more take three digits.
        /// </summary>
        private string DateTimeFrameToSnapshotNameWithoutException(DateTime dt, int frame)
        {
            string str = string.Empty;
            // With no container the frame is left out, giving the older name form.
            if ((this.dataContainer != null) && ((int)this.dataContainer.VpuVersion >= 3))
            {
                str = dt.Year.ToString() + @"-" + string.Format(@"{0:00}", dt.Month) + @"-" + string.Format(@"{0:00}", dt.Day) + "_" +
                        string.Format(@"{0:00}", dt.Hour) + @"-" + string.Format(@"{0:00}", dt.Minute) + @"-" + string.Format(@"{0:00}", dt.Second) + @"-" + string.Format(@"{0:00}", frame);
            }
            else
            {
                str = dt.Year.ToString() + @"-" + string.Format(@"{0:00}", dt.Month) + @"-" + string.Format(@"{0:00}", dt.Day) + "_" +
                        string.Format(@"{0:00}", dt.Hour) + @"-" + string.Format(@"{0:00}", dt.Minute) + @"-" + string.Format(@"{0:00}", dt.Second);

            }
            return str;
        }
        /// <summary>
        /// Produces the JPEG snapshot for VpuVersion 4 and up. It clears temp, reads the file's
        /// timezone first and, in ARCHIVE mode, shows a wait dialog while the controller writes
        /// fixed-named main and sub images. Those images are then renamed to local-time names
        /// tagged with the channel each came from. Exceptions while renaming are swallowed, so only
        /// a zero rename count fails the call.
        /// </summary>
        private ICVFESDK.ResultCode CreateSnapshotFileVer25(bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid, out DateTime utc, out int frame, out TmpSSFileInfo ssFileInfo)
        {
            ICVFESDK.ResultCode result = ICVFESDK.ResultCode.Success;
            ssFileInfo = new TmpSSFileInfo();
            utc = new DateTime();
            frame = 0;

            // Tempフォルダパスを取得
            string tempPath = ICVUTILITY.TempManager.GetTempPath();

            if(!ICVUTILITY.DirFileUtil.DeleteDirectoryContents(tempPath))
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(string.Format("DeleteDirectoryContents({0}) Error.", tempPath));
                return ICVFESDK.ResultCode.FailedCreateSnapshotFile;
            }

            //メタ情報はTimeZoneを変換するのに必要なので最初に取得する
            var metainfo = new ICVFESDK.MetaInfo();
            metainfo.Mask = ICVFESDK.MetaInfo.TIME_ZONE;
            // The timezone is read before the controller call so that a metadata failure stops the
            // process before any images are produced.
            result = this.GetMetaInfo(ref metainfo);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return result;
            }

            string timezone = metainfo.TimeZone;

            //スナップショットの生成
            int mainChannel = 0;
            // Both channel numbers are supplied by the controller call below. The checks after
            // renaming read mainChannel 0 and subChannel -1 as missing channels.
            int subChannel = 0;
            string localtime = string.Empty;

            ICVFE_41.UI.ErrorDialog wait = null;
            // The modal wait dialog is shown only in ARCHIVE mode.
            if (this.dataContainer.GetSDKMode() == ICVSDK.FEDef.DisplayMode.ARCHIVE)
            {
                // BWCFEはIFDがないので出す
                string title = ICVAPFW.Resource.ICVResource.GetString("Msg.Information");
                string message = ICVAPFW.Resource.ICVResource.GetString("Msg.Wait");
                wait = new ICVFE_41.UI.ErrorDialog(title, message, ICVFE_41.UI.ErrorDialog.Buttons.None, System.Windows.MessageBoxImage.Information);
                ICVSDK.FEUICommonData.ShowModalDialog(wait, ICVSDK.FEDef.ModalDialogCloseFlag.ON_CLOSING_USERDIALOG_INDENPENDENT);
            }

            ICVFESDK.ResultCode snapshotResult = this.ctrlApiFile.VpuControl_FileOpeIF_SnapShotFileVer25(tempPath, isStabilize, datetime, trigger, vehicleid, officerid, cameraid, out localtime, out mainChannel, out subChannel, out frame);
            // A null conversion gives the default DateTime, so the wait dialog below is always closed.
            utc = ICVSDK.FEBaseUtil.CnvToDateTime(localtime).GetValueOrDefault();

            // The wait dialog is closed before snapshotResult is checked, so it closes on failure as
            // well.
            if (wait != null)
            {
                ICVSDK.FEUICommonData.CloseModalDialog(wait);
                wait = null;
            }

            if (snapshotResult != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(snapshotResult.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)snapshotResult);
                return snapshotResult;
            }

            //SnapShot名を生成
            int rename_cnt = 0;
            try
            {
                DateTime ctime = ICVCOMMON.TimeZoneInfoEx.ConvertTimeFromUtc(utc, timezone);
                // Example: a local time with 45 ms on channel 2 gives
                // "yyyy-MM-dd-HH-mm-ss-045_CH2.jpg". Main and sub differ only in the channel
                // number.
                string mftime = DateTimeChannelToSnapshotNameWithoutExceptionVer25(ctime, mainChannel);
                string sftime = DateTimeChannelToSnapshotNameWithoutExceptionVer25(ctime, subChannel);

                // The controller always writes these two fixed names, so exact names are searched
                // rather than patterns.
                var mainFiles = Directory.GetFiles(tempPath, "tmp_snapshot_main.jpg", System.IO.SearchOption.TopDirectoryOnly);
                var subFiles = Directory.GetFiles(tempPath, "tmp_snapshot_sub.jpg", System.IO.SearchOption.TopDirectoryOnly);

                List<string> fileList = new List<string>(mainFiles);
                fileList.AddRange(subFiles);
                foreach (var file in fileList.ToArray())
                {
                    string fileName = Path.GetFileName(file);
                    string dirPath = Utility.DirFileUtil.GetDirectoryName(file);
                    if (!string.IsNullOrEmpty(dirPath))
                    {
                        string newpath = null;
                        if (fileName == "tmp_snapshot_sub.jpg")
                        {
                            newpath = System.IO.Path.Combine(dirPath, sftime);
                            ssFileInfo.saveFileSub = newpath;
                        }
                        else if (fileName == "tmp_snapshot_main.jpg")
                        {
                            newpath = System.IO.Path.Combine(dirPath, mftime);
                            ssFileInfo.saveFileMain = newpath;
                        }

                        if (newpath != null)
                        {
                            rename_cnt++;
                            // An existing destination is kept and the temp image deleted, but the
                            // rename still counts.
                            if (!File.Exists(newpath))
                            {
                                File.Move(file, newpath);
                            }
                            else
                            {
                                File.Delete(file);
                            }
                        }
                    }
                }
            }
            catch
            {
                // DB用ファイル名を名前で保存しているためエラーが起きても動作は継続する
            }

            // These channel checks only post a status message; they do not change the returned
            // code.
            if (mainChannel == 0)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error("mainChannel == 0");
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus,
                    (int)ICVFESDK.ResultCode.Error_CreateSnapShot_TempFileCreate
                );
            }
            if (subChannel == -1)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error("subChannel == -1");
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus,
                    (int)ICVFESDK.ResultCode.Error_CreateSnapShot_TempFileCreate
                );
            }

            // If one rename succeeded before an exception was swallowed, the call still returns
            // Success.
            if (rename_cnt <= 0)
            {
                return ICVFESDK.ResultCode.FailedCreateSnapshotFile;
            }
            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// Formats the local time to the millisecond, followed by "_CH" and the channel number and
        /// the .jpg extension.
        /// </summary>
        private string DateTimeChannelToSnapshotNameWithoutExceptionVer25(DateTime dt, int channelId)
        {
            string str = string.Empty;
            str = dt.ToString("yyyy-MM-dd-HH-mm-ss-fff") + string.Format("_CH{0}.jpg", channelId);
            return str;
        }


        /// <summary>
        /// カードの容量情報を返す
        /// </summary>
        /// <returns>カードの容量情報(ICVFE.CapacityInfo)を返します</returns>
        public ICVFE_41.CapacityInfo GetCardCapacityInfo()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// 警察官優先モードに変更する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToOfficerMode()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// カメラ設定用Configモードに変更する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToConfigModeForRemoteSetting()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// VPUにサーバIP情報を送る
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToVPUForServerIP()
        {
            // Reports success without contacting the controller.
            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// 管理者モードなどのログインユーザがAdministratorか判別
        /// </summary>
        /// <param name="loginUser">管理者モードなどのログインユーザ名</param>
        /// <returns>true: Administratorである false: Administratorでない</returns>
        public ICVSDK.FEDef.LoginPermission IsAdmin(string loginUser)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// 管理者メンバー一覧を取得する
        /// </summary>
        /// <returns>管理者メンバー一覧(ICVCOMMON.OfficerNameList)</returns>
        public ICVCOMMON.OfficerNameList GetAdminList()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// 接続している機器にカメラ1が含まれるか調かを判定する
        /// </summary>
        /// <returns>カメラ1を含むか判定結果 true:含む false:含まない</returns>
        public bool IsContainCamera1()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// レーダーガンで計測を実施した際の速度を設定する
        /// </summary>
        /// <param name="speed">速度 単位：km/h</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode SetRadarGunSpeed(int[] speed)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// 指定ファイルのメタデータを取得する
        /// </summary>
        /// <param name="info">メタ情報を格納するパラメータ</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetMetaInfo(ref ICVFESDK.MetaInfo info)
        {
            ICVSDK.FEBase.MetaInfo npInfo;
            // Passes null as the file name, unlike the overloads that take one. The mask in info
            // selects the fields. info is replaced by the converted reply even when the call
            // fails.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_GetMetaInfo(null, ICVSDK.FEBaseUtil.CnvToMetaInfo(info), out npInfo);
            info = ICVSDK.FEBaseUtil.CnvFromMetaInfo(npInfo);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }
            return result;
        }
        /// <summary>
        /// ブックマークが指定されていない時、指定ファイルのメタデータを取得する
        /// </summary>
        /// <param name="name">メタ情報を取得するファイル</param>
        /// <param name="info">メタ情報を格納するパラメータ</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetMetaInfo(string name, ref ICVFESDK.MetaInfo info)
        {
            ICVSDK.FEBase.MetaInfo npInfo;
            // Same as GetMetaInfo(ref info) but reads the named file.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_GetMetaInfo(name, ICVSDK.FEBaseUtil.CnvToMetaInfo(info), out npInfo);
            info = ICVSDK.FEBaseUtil.CnvFromMetaInfo(npInfo);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }
            return result;
        }
        /// <summary>
        /// ブックマークが指定されている時、指定ファイルのメタデータを取得する
        /// ※通常取得と別メソッドにする。用途が違う。
        /// </summary>
        /// <param name="name">メタ情報を取得するファイル</param>
        /// <param name="info">メタ情報を格納するパラメータ</param>
        /// <param name="anotherBookmark">指定がされていないブックマークファイル</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetMetaInfo(string name, ref ICVFESDK.MetaInfo info, string anotherBookmark)
        {
            ICVSDK.FEBase.MetaInfo npInfo;
            // Variant that also passes another bookmark file name to the controller; info is
            // replaced even on failure.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_GetMetaInfoWithBM(name, ICVSDK.FEBaseUtil.CnvToMetaInfo(info), anotherBookmark, out npInfo);
            info = ICVSDK.FEBaseUtil.CnvFromMetaInfo(npInfo);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
            }
            return result;
        }
        /// <summary>
        /// ファイルパスからファイルに記録された時間を抜き出し録画した時間を取得する
        /// </summary>
        /// <param name="filePath">日時情報を含むファイル名</param>
        /// <param name="timeZone">タイムゾーン情報</param>
        /// <returns>ファイルから抜き出した時間</returns>
        public ICVFESDK.ResultCode GetLocalTimeFromFilePath(string filePath, string timeZone, out DateTime dt)
        {
            // Reads the capture time from the path segment between the last two '/' characters.
            // Characters 0-3 are the year, 4-5 the month, 6-7 the day, character 8 is skipped,
            // 9-14 are hours, minutes and seconds. Character 15 set to 'l' or 'L' means the time
            // is already local; any other letter means UTC, converted with timeZone. Paths using
            // only backslashes have no '/' and fail.
            try
            {
                int idx = filePath.LastIndexOf('/');
                if (idx == -1)
                {
                    dt = new DateTime();
                    return ICVFESDK.ResultCode.Error_FileNameFormatIncorrect;
                }

                // When the only '/' is the first character, LastIndexOf is given -1 and throws;
                // the catch turns that into Error_FileNameFormatIncorrect.
                idx = filePath.LastIndexOf('/', idx - 1);
                if (idx == -1)
                {
                    dt = new DateTime();
                    return ICVFESDK.ResultCode.Error_FileNameFormatIncorrect;
                }

                int year = int.Parse(filePath.Substring(idx + 1, 4));
                int month = int.Parse(filePath.Substring(idx + 5, 2));
                int day = int.Parse(filePath.Substring(idx + 7, 2));
                int hour = int.Parse(filePath.Substring(idx + 10, 2));
                int min = int.Parse(filePath.Substring(idx + 12, 2));
                int sec = int.Parse(filePath.Substring(idx + 14, 2));

                // Invalid fields, such as month 13, make this constructor throw and are reported
                // as a bad file name.
                dt = new DateTime(year, month, day, hour, min, sec);

                if (filePath[idx + 16] != 'l' && filePath[idx + 16] != 'L')
                {
                    // タイムゾーンを考慮して記録した時間を求める
                    dt = ICVCOMMON.TimeZoneInfoEx.ConvertTimeFromUtc(dt, timeZone);
                }
            }
            catch (System.Exception e)
            {
                dt = new DateTime();
                ICVAPFW.Core.ICVApplication.AppLogger.Error(e.Message);
                return ICVFESDK.ResultCode.Error_FileNameFormatIncorrect;
            }

            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// 設定ファイルを取得するメソッド（ブラウザを使って画面上に表示するため使用しない）
        /// </summary>
        /// <returns>設定ファイルの中身</returns>
        public string GetRemoteSettingFile()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// 指定のフィルタでOpenのファイルダイアログを開いてユーザーが選択したパスを返す
        /// </summary>
        /// <param name="fileFilter">ファイルフィルタ</param>
        /// <returns>開いたファイル名</returns>
        public string OpenFileDialog(string fileFilter)
        {
            // Returns null when the dialog is cancelled. The dialog is disposed and the field
            // cleared afterwards; the null check covers the case where
            // ForceCloseOpenFileFolderDialog already did this.
            string filepath = null;
            this.fileDialog = new ICVFE_46x.OpenFileDialogEx();
            this.fileDialog.Filter = fileFilter;
            if (this.fileDialog.ShowDialog(ICVSDK.FEUICommonData.mainView) == System.Windows.Forms.DialogResult.OK)
            {
                filepath = this.fileDialog.FileName;
            }

            if (this.fileDialog != null)
            {
                this.fileDialog.Dispose();
                this.fileDialog = null;
            }
            return filepath;
        }
        /// <summary>
        /// フォルダ選択ダイアログを開きユーザーが選択したパスを返す
        /// </summary>
        /// <param name="defaultFolder">フォルダ選択ダイアログを開く際にあらかじめ選択しておくフォルダ最後に選択したフォルダを表示する場合はnullを指定</param>
        /// <returns>開いたフォルダ名</returns>
        public string OpenFolderDialog(string defaultFolder)
        {
            string folderPath = null;

            this.folderDialog = new ICVFE_42.FolderBrowser();
            if (defaultFolder != null)
            {
                this.folderDialog.SelectFolder = defaultFolder;
            }
            // ShowDialog is given mainView cast to a WPF Window, so mainView must be a Window
            // here.
            System.Windows.Forms.DialogResult result = this.folderDialog.ShowDialog((System.Windows.Window)ICVSDK.FEUICommonData.mainView);
            // A null field after ShowDialog means ForceCloseOpenFileFolderDialog disposed the
            // dialog, and the selection is ignored.
            if (this.folderDialog == null)
            {
                return null;
            }
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                folderPath = this.folderDialog.DirectoryPath;
            }

            if (this.folderDialog != null)
            {
                this.folderDialog.Dispose();
                this.folderDialog = null;
            }
            return folderPath;

        }
        /// <summary>
        /// 指定のフィルタ、指定の初期名でのSaveのファイルダイアログを開いてユーザーが選択したパスを返す
        /// </summary>
        /// <param name="fileFilter">ファイルフィルタ</param>
        /// <param name="defaultName">初期表示ファイル名</param>
        /// <param name="defaultExt">デフォルトの拡張子</param>
        /// <returns>保存ファイル名</returns>
        public string SaveFileDialog(string fileFilter, string defaultName, string defaultExt)
        {
            // Opens in the dialog's default folder, because the initial directory is null.
            return SaveFileDialog(fileFilter, defaultName, defaultExt, null);
        }
        /// <summary>
        /// 指定のフィルタ、指定の初期名、初期表示フォルダでのSaveのファイルダイアログを開いてユーザーが選択したパスを返す
        /// </summary>
        /// <param name="fileFilter">ファイルフィルタ</param>
        /// <param name="defaultName">初期表示ファイル名</param>
        /// <param name="defaultExt">デフォルトの拡張子</param>
        /// <param name="initDir">初期表示フォルダ</param>
        /// <returns>保存ファイル名</returns>
        public string SaveFileDialog(string fileFilter, string defaultName, string defaultExt, string initDir)
        {
            // Returns null on cancel, which PutSSFileFunction treats as the user cancelling.
            // InitDir is set only when non-empty.
            string savepath = null;
            this.saveFileDialog = new ICVFE_46x.SaveFileDialogEx();
            if (!string.IsNullOrEmpty(initDir))
            {
                this.saveFileDialog.InitDir = initDir;
            }
            this.saveFileDialog.Filter = fileFilter;
            this.saveFileDialog.FileName = defaultName;
            this.saveFileDialog.DefaultExt = defaultExt;
            if (this.saveFileDialog.ShowDialog(ICVSDK.FEUICommonData.mainView) == System.Windows.Forms.DialogResult.OK)
            {
                savepath = this.saveFileDialog.FileName;
            }

            if (this.saveFileDialog != null)
            {
                this.saveFileDialog.Dispose();
                this.saveFileDialog = null;
            }
            return savepath;
        }
        /// <summary>
        /// 各種ダイアログを強制的に閉じる
        /// </summary>
        public void ForceCloseOpenFileFolderDialog()
        {
            // Disposes whichever of the three dialogs is open and clears the fields. The Open and
            // Folder methods check those fields to notice an early close.
            if (this.fileDialog != null)
            {
                this.fileDialog.Dispose();
                this.fileDialog = null;
            }
            if (this.saveFileDialog != null)
            {
                this.saveFileDialog.Dispose();
                this.saveFileDialog = null;
            }
            if (this.folderDialog != null)
            {
                this.folderDialog.Dispose();
                this.folderDialog = null;
            }
        }
        /// <summary>
        /// バックグラウンドで転送開始
        /// </summary>
        /// <param name="auto">自動再生する true:自動再生する false:自動再生しない</param>
        public void AutoUpload(bool auto)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// AV転送用アドレスから、同一秒で時間重複しないよう、msを返す
        /// </summary>
        /// <param name="url">アドレス</param>
        /// <returns>時間重複しないmsの値</returns>
        public int GetAddMsecWhenSortDuplicationAVFile(string url)
        {
            // Derives a millisecond offset from a URL's file name so that files with equal
            // timestamps sort apart. It adds 100 when the name's seventh character is 'l', adds
            // (digit + 1) * 10 when the eighth is a digit, and adds the digit after the first
            // "slot" plus one. For example, a seventh character 'l' with "slot0" gives 101; a
            // digit '2' with "slot1" gives 32.
            int retValue = 0;
            // A null URL throws here, before the try block.
            string url_lower = url.ToLower();

            try
            {
                int localp = url_lower.LastIndexOf("/");
                if ((localp + 7) < url_lower.Length && url_lower[localp + 7] == 'l')
                {
                    retValue += 100;        // _Local
                }
                // Localだと"BWChxx_"がないため、ここでは取らない
                if (('0' <= url_lower[localp + 8] && url_lower[localp + 8] <= '9'))
                {
                    int bwcheader = (int)(url_lower[localp + 8] - '0') + 1;
                    retValue += bwcheader * 10;   // BWChxx_をmsに換算
                }
                // BWCの場合は1から
                // Localの場合は2から
                // スロットは0から
                int p = url_lower.IndexOf("slot") + 4;
                int slot = (int.Parse(url_lower.Substring(p, 1))) + 1;
                retValue += slot;      // Slotxをmsに換算
            }
            catch
            {
                // Any exception resets the whole value to 0, discarding parts already added.
                retValue = 0;
            }
            return retValue;
        }
        /// <summary>
        /// 汎用コマンドを実行する
        /// </summary>
        /// <param name="id">処理ID</param>
        /// <param name="param">パラメータ</param>
        /// <returns>戻り値</returns>
        public object ExtendCommand(int id, object param)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Classifyダイアログの表示をブロックする
        /// </summary>
        public void SetClassifyDialogDsp(bool dspflag)
        {
            throw new System.NotSupportedException();
        }
        // まだ使われてない機能
        #region まだ使われてない機能
            /// <summary>
            /// URLからNOTAMPDFのパスを返す
            /// </summary>
            /// <param name="file">URL</param>
            /// <returns>Pathリスト</returns>
            public bool CheckFilePath(string file)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// URLからNOTAMPDFのパスを返す
            /// </summary>
            /// <param name="file">URL</param>
            /// <returns>Pathリスト</returns>
            public string GetFileKey(string file)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// すべての音声をミュートする
            /// </summary>
            /// <returns></returns>
            public ICVFESDK.ResultCode SetAudioMuteAllOff()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// SetCameraIRModeToInitからの呼び出しを受けるためのものだが、引数が存在しないので何かの手違いで残ってるだけだと思う。
            /// </summary>
            /// <returns></returns>
            public ICVFESDK.ResultCode SetCameraIRModeToInit()
            {
                throw new System.NotSupportedException();
            }

            /// <summary>
            /// カメラのIRモードをを初期化する
            /// </summary>
            /// <param name="defInfo">初期化値</param>
            /// <returns>メソッドの実行結果</returns>
            public ICVFESDK.ResultCode SetCameraIRModeToInit(ICVFESDK.DefaultInfo defInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// ファイルのクラシファイタグとCFNを取得する
            /// </summary>
            /// <param name="filepath">ファイルパス</param>
            /// <param name="classify">クラシファイタグ</param>
            /// <param name="number">CFN</param>
            /// <returns>成功ならSuccess、失敗ならファイルエラー種別</returns>
            public ICVFESDK.ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number)
            {
                // Failure is written as two log lines without a status broadcast; the out values
                // are whatever the controller returned.
                ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_GetClassifyCaseFileInfo(filePath, out classify, out number);
                if (result != ICVFESDK.ResultCode.Success)
                {
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                    ICVAPFW.Core.ICVApplication.AppLogger.Error("GetClassifyCaseFileInfo Failed. FilePath: " + filePath);
                }
                return result;
            }
            /// <summary>
            /// 指定したURLへの転送を開始する
            /// バックグラウンドでの動作は行なっていない
            /// </summary>
            /// <param name="ipAddress">着信IP</param>
            /// <param name="port">着信ポート</param>
            /// <returns>メソッドの実行結果</returns>
            public ICVFESDK.ResultCode StartUploading(string ipAddress, int port)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 実行中の転送を中断する
            /// </summary>
            /// <returns>メソッドの実行結果</returns>
            public ICVFESDK.ResultCode StopUploading()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// AVViewer Windowが閉じられたときバッファ終了を立てる
            /// </summary>
            public void StopBuffering()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// スロット内のファイル一覧を取得する（接続先を自動判別）
            /// </summary>
            /// <param name="list">ファイル一覧が入っているStreamFilesクラスのリスト</param>
            /// <param name="bufStatus">ファイルの転送作認状況</param>
            /// <param name="upStatus">ファイルアップロード状況</param>
            /// <param name="sizes">ファイルサイズ</param>
            /// <returns>メソッドの実行結果</returns>
            public ICVFESDK.ResultCode GetFileListInSd(
                                        out ICVFESDK.StreamFiles[] list,
                                        out object[] bufStatus,
                                        out object[] upStatus,
                                        out long[] sizes)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 接続ＨＤＤへ録画データの復元を開始する
            /// </summary>
            /// <returns>メソッドの実行結果</returns>
            public ICVFESDK.ResultCode StartRestore()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 実行中の復元を中断する
            /// </summary>
            ///  <returns>メソッドの実行結果</returns>
            public ICVFESDK.ResultCode StopRestore()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 録画中か返す
            /// </summary>
            /// <returns>判定結果(true:録画中、false:録画中でない)</returns>
            public bool IsRecording()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// ブックマークをファイルに書き込む（Live再生中の処理）
            /// </summary>
            public void AddBookmarkAtLive()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 望遠側に連続光制御を開始する
            /// </summary>
            public void AutoZoom()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 望遠・監視同時撮影ONモードに変更する。
            /// </summary>
            public void ZoomIn()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 望遠・監視同時撮影OFFモードに変更する。
            /// </summary>
            public void ZoomOut()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// ズーム動作を停止する
            /// </summary>
            public void ZoomStop()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// フォーカスを近側に駆動する
            /// </summary>
            public void FocusNear()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// フォーカスを近側に駆動する
            /// </summary>
            public void FocusNearStop()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// フォーカスを遠側に駆動する
            /// </summary>
            public void FocusFar()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// フォーカスを遠側に駆動する
            /// </summary>
            public void FocusFarStop()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// フォーカスをオートに制御する
            /// </summary>
            public void FocusAuto()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// guiによるバックライト制御
            /// </summary>
            public bool Backlight(bool isOn)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// バックライトの状態を取得する
            /// </summary>
            public ICVFESDK.ResultCode GetBacklight(out bool sw)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// IRモードを切り替える
            /// </summary>
            public ICVFESDK.IROption IRMode()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// IRモードを取得する
            /// </summary>
            public ICVFESDK.ResultCode GetIRMode(out ICVFESDK.IROption ir)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 各カメラのＬＥＤ（Hi/Low）に、個別にＬＥＤ切替のメソッドを呼び出す。
            /// </summary>
            public void SetCameraLED()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 各カメラのＬＥＤ（Hi/Low）を取得する。
            /// </summary>
            public ICVFESDK.ResultCode GetCameraLED(out bool led)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// フロントカメラのＬＥＤ（Hi/Low）を制御する。
            /// </summary>
            public void SetFrontCameraLED()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// フロントカメラのＬＥＤ（Hi/Low）を取得する。
            /// </summary>
            public ICVFESDK.ResultCode GetFrontCameraLED(out bool led)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// バックカメラのＬＥＤ（Hi/Low）を制御する。
            /// </summary>
            public void SetBackCameraLED()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// バックカメラのＬＥＤ（Hi/Low）を取得する。
            /// </summary>
            public ICVFESDK.ResultCode GetBackCameraLED(out bool led)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 顔認証用モードの切り替えを行う
            /// </summary>
            public void ChangeMode()
            {
                throw new System.NotSupportedException();

            }
            /// <summary>
            /// 顔認証用モードの状態を取得する
            /// </summary>
            public ICVFESDK.ResultCode GetModeState(out int mode)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 人物用自動露出のインクリメント/デクリメントを行う
            /// </summary>
            public void SetAutoExposure(bool increment)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 人物用自動露出状態を取得する。
            /// </summary>
            public ICVFESDK.ResultCode GetAutoExposure(out int exposureValue)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 指定のオーディオチャンネルのミュートを制御する
            /// </summary>
            /// <remarks>
            /// パワーオン初期状態はMute OFF
            /// </remarks>
            public void SetAudioMute(int ch)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 指定のオーディオチャンネルのミュート状態を返す
            /// </summary>
            /// <remarks>
            /// パワーオン初期状態はMute OFF
            /// </remarks>
            public ICVFESDK.ResultCode GetAudioMute(int ch, out bool sw)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 指定のオーディオのテストサウンド出力を制御する
            /// </summary>
            public void AudioTest(int ch, bool sw)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// audio2inの音声を選択する
            /// </summary>
            public void SetAudio2InSelect()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// audio2inの音声の選択状態を返す
            /// </summary>
            public ICVFESDK.ResultCode GetAudio2InSelect(out ICVFESDK.AudioInputSource audioIn)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 自動露出のインクリメント/デクリメントを行う
            /// </summary>
            public void SetImageAutoExposure(bool increment)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 自動露出状態を取得する。
            /// </summary>
            public ICVFESDK.ResultCode GetImageAutoExposure(out int exposureValue)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// LPR用モードを設定する
            /// </summary>
            public void SetLPRMode(ICVFESDK.LPRModeType lpr)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// LPR用モードを取得する
            /// </summary>
            public ICVFESDK.ResultCode GetLPRMode(out ICVFESDK.LPRModeType lpr)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// LPR用モードに合せたシャッター速度のインクリメント/デクリメントを行う
            /// </summary>
            public void SetShutterSpeed(bool increment)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 現在のモードにおける、シャッター速度を取得する。
            /// </summary>
            public ICVFESDK.ResultCode GetShutterSpeed(ICVFESDK.LPRModeType mode, out ICVFESDK.ShutterSpeedValue shutterSpeed)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 現在のモードに合せたズーム倍率のインクリメント/デクリメントを行う
            /// </summary>
            public void SetZoomTarget(bool increment)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 現在のモードにおける、ズーム倍率を取得する。
            /// </summary>
            public ICVFESDK.ResultCode GetZoomTarget(ICVFESDK.LPRModeType mode, out int zoom)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// マニュアル録画開始
            /// </summary>
            public void RecordStart()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// マニュアル録画停止
            /// </summary>
            public void RecordStop(bool postRec)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 接続されている物理カメラと音声の接続状況を通知する関数
            /// 
            /// プレビュー
            /// </summary>
            public void GetPhysicalConnectedCameraAudio(out ICVFESDK.ConnectingStatus[] cameraStatus)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// DVDドライブ判別
            /// </summary>
            /// <returns>DVDドライブ名</returns>
            public string dvdTemporary()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// DVDドライブ判別
            /// </summary>
            /// <returns>DVDドライブ一覧</returns>
            public bool GetDvdDriveList(out List<String> dvdDriveList)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// OSDファイルから送られてきたベース文字列を分割し、
            /// OSD設定に必要なフィールド名をリストにして返す
            /// </summary>
            /// <returns>OSDファイルから送られてきたベース文字列を分割しリストにしたもの</returns>
            public void GetFields(out List<String> fields)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// callWndProcを呼ぶ
            /// </summary>
            /// <returns></returns>
            public void callWndProc(ref Message m)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// VPU Ver2以上かを確認する
            /// </summary>
            /// <returns>true:VPU Ver2以上</returns>
            public bool isVersion2orOver()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// サムネイルをダウンロードする
            /// </summary>
            /// <param name="orgStreams">ダウンロード元ファイル名</param>
            /// <param name="destStreams">内部ストレージ保存ファイル名</param>
            /// <returns>ResultCode</returns>
            public ICVFESDK.ResultCode dvdDownloadThmbnail(string stream, string destStream, out string destMeta, out ICVFESDK.MetaInfo metaInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 焼付に必要な領域のサイズを返す
            /// </summary>
            /// <returns>現在焼き付けを行うために必要な一時保存領域のサイズ</returns>
            public long dvdNeedTemporarySize()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// ログファイルからメディアのバイト数を返す（DVD焼付時に使用）
            /// </summary>
            /// <returns>ログファイルから取得したメディアのバイト数</returns>
            public long MediaByteSize()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// ログファイルから書込みバイト数末尾（最終書込み位置）を取り出し、DVDドライブ取出し時間（書込み終了に要する時間）を計算する
            /// </summary>
            /// <returns>ログファイルから取得した書込み終了時間</returns>
            public TimeSpan dvdDVDSpan()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// デバイスが異常を報告しているか確認する
            /// </summary>
            /// <returns>エラーの場合はnull ※正常時は41で返します</returns>
            public byte[] dvdDeviceError()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// VPUにOSD動画描画の停止を要求する
            /// </summary>
            /// <returns>成功ならSuccess、失敗ならエラー研修</returns>
            public ICVFESDK.ResultCode dvdStopOSD()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// OSD情報、領域オーバーレイをVPUに送信する
            /// </summary>
            /// <param name="info">OSD情報</param>
            /// <returns>成功ならSuccess、失敗ならエラー研修</returns>
            public ICVFESDK.ResultCode dvdStartOSDWH(BES.Base.OSDInfo info,int width, int height)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 映像選択をVPUに送信する
            /// </summary>
            /// <param name="select">選択肢コード</param>
            /// <returns>成功ならSuccess、失敗ならエラー研修</returns>
            public ICVFESDK.ResultCode dvdChangeVideo(int select, bool updateView)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// OSDの位置情報をVPUに送信する
            /// </summary>
            /// <param name="select">位置情報</param>
            /// <returns>成功ならSuccess、失敗ならエラー研修</returns>
            public ICVFESDK.ResultCode dvdSetOsdPosition(BES.Base.OSDPosition pos, bool updateView)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// OSDのデータ情報（OSDで使用する文字列の設定）を送る
            /// </summary>
            /// <param name="pos"></param>
            /// <param name="updateView"></param>
            /// <returns></returns>
            public ICVFESDK.ResultCode dvdSetOsdDataInfo(List<BES.Base.OSDDataInfo> osddatalist)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// DVD焼付を開始する
            /// </summary>
            /// <param name="sender">焼き付けを行っているDVDMakeView</param>
            /// <param name="settingDVD">DVD焼付の設定情報</param>
            /// <param name="dvd">内部的に使うオブジェクトが入ってきます。nullの場合、別のDVDが入ってきているので対処してください</param>
            /// <returns></returns>
            public ICVFESDK.ResultCode StartDVDBurn(System.Windows.Forms.Control sender, ICVFESDK.DVD.CurrentSetting settingDVD, out object dvd)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 途中でストップした時DVD焼付を再開する
            /// </summary>
            /// <returns>ResultCode</returns>
            public ICVFESDK.ResultCode ContinueDVDBurn()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// DVD焼付を途中停止する
            /// </summary>
            /// <returns>ResultCode</returns>
            public ICVFESDK.ResultCode StopDVDBurn()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// エラーを報告する
            /// </summary>
            /// <returns></returns>
            public ICVFESDK.ResultCode DVDBurnLastError()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// VerifyをSend
            /// </summary>
            /// <returns>なし</returns>
            public void StartVerify(bool executeVerify)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 焼き付けの次の動画を焼く送る
            /// </summary>
            /// <param name="executeNextDisk"></param>
            public void ExecuteNextDisk(bool executeNextDisk)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// バッファーの開放
            /// </summary>
            /// <param name="executeBurnContinue"></param>
            public void ExecuteBurnContinue(bool executeBurnContinue)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// いくつ焼こうとしてたか
            /// </summary>
            /// <returns></returns>
            public int GetDVDBurnCount()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// ビデオ割当設定を変えられる
            /// </summary>
            /// <param name="info">ビデオの情報</param>
            /// <returns></returns>
            public ICVFESDK.ResultCode SetVideoAllocationSettings(ICVFESDK.VideoAllocationInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// オーディオの割当設定を変えられる
            /// </summary>
            /// <param name="info">オーディオ割当情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetAudioAllocationSettings(ICVFESDK.AudioAllocationInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 時刻設定を変えられる
            /// </summary>
            /// <param name="info">時刻設定情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetTimeSettings(ICVFESDK.TimeInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// GPO設定を変えられる
            /// </summary>
            /// <param name="info">GPO設定情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetGPOSettings(ICVFESDK.GPOInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 記録設定を変えられる
            /// </summary>
            /// <param name="info">記録設定情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetRecordSettings(ICVFESDK.RecordInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// プログラム記録設定を変えられる
            /// </summary>
            /// <param name="info">プログラム記録設定情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetProgramRecordSettings(ICVFESDK.ProgramedRecordInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// OSD設定を変えられる
            /// </summary>
            /// <param name="info">OSD設定情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetOSDSettings(ICVFESDK.OSDInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// カメラ設定を変えられる
            /// </summary>
            /// <param name="info">カメラ情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetCameraSettings(ICVFESDK.CameraInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// レーダー化の設定を変えられる
            /// </summary>
            /// <param name="info">レーダーガン情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetRadarGunSettings(ICVFESDK.RadarGunInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// GPS設定を変えられる
            /// </summary>
            /// <param name="info">GPS情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetGPSSettings(ICVFESDK.GPSInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// PC Setting設定を変えられる
            /// </summary>
            /// <param name="info">PCSet情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetPCSettings(ICVFESDK.PCSetInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// トリガー設定を変えられる
            /// </summary>
            /// <param name="info">GPI情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetTriggerSettings(ICVFESDK.GPIInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// GPS設定を変えられる
            /// </summary>
            /// <param name="info">GPS情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetNetworkSettings(ICVFESDK.NetworkInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// GPS設定を変えられる
            /// </summary>
            /// <param name="info">GPS情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetWLANSettings(ICVFESDK.WLANInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 一般設定を変えられる
            /// </summary>
            /// <param name="info">一般設定情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetApplicationSettings(ICVFESDK.ConfigApplication info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 管理者設定を変えられる
            /// </summary>
            /// <param name="info">管理者設定情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetAdminSettings(ICVFESDK.AdminSetInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// デフォルト設定を変えられる
            /// </summary>
            /// <param name="info">デフォルト設定情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetDefaultSettings(ICVFESDK.DefaultInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// タグ一覧設定を変えられる
            /// </summary>
            /// <param name="info">タグ一覧情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetClassifyTag(ICVFESDK.ClassifyTagList info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// デフォルトのClassifyを変えられる
            /// </summary>
            /// <param name="info">Classify情報</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetDefaultClassifyTag(ICVFESDK.DefaultClassifyTag info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// センターファイルナンバー情報を変えられる
            /// </summary>
            /// <param name="info">センターファイルナンバー情報構造体</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetCFNRule(ICVFESDK.CFNRule info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            ///BWC設定情報を変えられる
            /// </summary>
            /// <param name="info">BWC設定情報構造体</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetBWCInfo(ICVFESDK.BWCFEInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            ///BWC設定情報を変えられる
            /// </summary>
            /// <param name="info">BWC設定情報構造体</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetBWCModeInfo(ICVFESDK.BWCModeInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// トリガーフィルター設定情報を変えられる
            /// </summary>
            /// <param name="info">トリガーフィルター設定情報構造体</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetTriggerFilterInfo(ICVFESDK.TriggerFilterInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 時刻同期
            /// </summary>
            public void SynchronizeTime()
            {
                throw new System.NotSupportedException();
            }
            // AddCaseFilenumberを作る前はファイルはあっても動かしもしない状態だった
            /// <summary>
            /// ファイルを削除する(AVViewer以外は使われておらず、AVV側でAPIを呼ぶように処理が変更になった)
            /// </summary>
            public void DeleteAllFiles()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// レーダー設定を有効にする
            /// </summary>
            public void RegisterRadar()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Version-Upを行う
            /// </summary>
            public void VersionUp()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 設定情報コピー
            /// </summary>
            public void MenuCopy()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 設定情報リストア
            /// </summary>
            public void MenuRestore()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 2.0 コンフィグモードに変更する
            /// </summary>
            public void FactoryDefault(out bool boExecuted)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// factoryDefaultで実行するアプリ設定初期化
            /// </summary>
            private void ResetApplicationFile()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 個人情報削除
            /// </summary>
            public void ClearPersonalInformation()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// サービスログ
            /// </summary>
            public void ServiceLog()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 映像入力の検知を行う
            /// </summary>
            /// <param name="on_off"> on or off 配列で返答する </param>
            public void DetectVideoChannel(out ICVFESDK.SwitchValue[] on_off)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// メタデータ定義ファイルを読み込む
            /// </summary>
            /// <param name="type">定義ファイルの種別</param>
            /// <param name="dlgCancel">定義ファイルダイアログના設定(true:キャンセル,false:OKボタン押下)</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode LoadMetaDefinition(ICVSDK.FEDef.MetaDefinition type, out bool dlgCancel)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 管理者設定を読み込み一般設定へ登録する
            /// </summary>
            /// <param name="srcFile">読み込みファイル名/param>
            /// <param name="errInfo">OUT エラー情報</param>
            /// <returns>メソッドの実行結果</returns>
            private ICVFESDK.ResultCode LoadAdmin(string srcFilePath, out string errInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 連携対象データ「警察官」を読み込み一般設定へ登録する
            /// </summary>
            /// <param name="srcFile">読み込みファイル名/param>
            /// <param name="errInfo">OUT エラー情報</param>
            /// <returns>メソッドの実行結果</returns>
            private ICVFESDK.ResultCode LoadOfficer(string srcFilePath, out string errInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 連携対象データ「部局」を読み込み一般設定へ登録する
            /// </summary>
            /// <param name="srcFile">読み込みファイル名/param>
            /// <param name="errInfo">OUT エラー情報</param>
            /// <returns>メソッドの実行結果</returns>
            private ICVFESDK.ResultCode LoadAgency(string srcFilePath, out string errInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 連携対象データ「隊」を読み込み一般設定へ登録する
            /// </summary>
            /// <param name="srcFile">読み込みファイル名/param>
            /// <param name="errInfo">OUT エラー情報</param>
            /// <returns>メソッドの実行結果</returns>
            private ICVFESDK.ResultCode LoadUnit(string srcFilePath, out string errInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 連携対象データ「勤務形態」を読み込み一般設定へ登録する
            /// </summary>
            /// <param name="srcFile">読み込みファイル名/param>
            /// <param name="errInfo">OUT エラー情報</param>
            /// <returns>メソッドの実行結果</returns>
            private ICVFESDK.ResultCode LoadShift(string srcFilePath, out string errInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 連携対象データ「地域」を読み込み一般設定へ登録する
            /// </summary>
            /// <param name="srcFile">読み込みファイル名/param>
            /// <param name="errInfo">OUT エラー情報</param>
            /// <returns>メソッドの実行結果</returns>
            private ICVFESDK.ResultCode LoadArea(string srcFilePath, out string errInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 連携対象データ「情報源名」を読み込み一般設定へ登録する
            /// </summary>
            /// <param name="srcFile">読み込みファイル名/param>
            /// <param name="errInfo">OUT エラー情報</param>
            /// <returns>メソッドの実行結果</returns>
            private ICVFESDK.ResultCode LoadSource(string srcFilePath, out string errInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 連携対象データ「イベントクラシファイ」を読み込み一般設定へ登録する
            /// </summary>
            /// <param name="srcFile">読み込みファイル名/param>
            /// <param name="errInfo">OUT エラー情報</param>
            /// <returns>メソッドの実行結果</returns>
            private ICVFESDK.ResultCode LoadClassify(string srcFilePath, out string errInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 連携対象データ「センターファイル番号」を読み込み一般設定へ登録する
            /// </summary>
            /// <param name="srcFile">読み込みファイル名/param>
            /// <param name="errInfo">OUT エラー情報</param>
            /// <returns>メソッドの実行結果</returns>
            private ICVFESDK.ResultCode LoadCFNRule(string srcFilePath, out string errInfo)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 設定HTMLファイルを取得するメソッド
            /// </summary>
            /// <returns>設定ファイルの中身</returns>
            public void ExportRecorderSetting()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// UDEモードの設定を変えられる
            /// </summary>
            /// <param name="info">UDEMode情報構造体</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetUDESettings(ICVFESDK.UDEModeInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// SSD設定情報を変えられる
            /// </summary>
            /// <param name="SSDInfoを渡す">SSD設定情報構造体</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetSSDSetting(ICVFESDK.SSDInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// SSL設定情報を変えられる
            /// </summary>
            /// <param name="SSLInfoを渡す">SSL設定情報構造体</param>
            /// <returns>成功ならResultCodeのSuccess</returns>
            public ICVFESDK.ResultCode SetSSLSetting(ICVFESDK.SSLInfo info)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Versionアップダイアログ表示の開始
            /// </summary>
            public void VF_VersionUpSelectStart(ICVAPFW.UI.WindowViewBase vupSelectDialog)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Version-Upを行う
            /// </summary>
            public void VF_VersionUpSelect(ICVAPFW.UI.WindowViewBase vupSelectDialog)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Version-Up用のファイルのパスファイル情報を取得する
            /// Version-Upダイヤログがオープン時にコールする関数
            /// </summary>
            /// <param name="ModelName"></param>
            /// <param name="FilePath"></param>
            public void VF_RegistRefresh(string ModelName, string[] FilePath)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Version-Up実行するか
            /// Version-Upダイヤログの実行ボタン押下時にコールする関数
            /// </summary>
            /// <param name="fwRegistVersion1">変更前のVPUファームウェアバージョン</param>
            /// <param name="fwRegistVersion2">変更後のVPUファームウェアバージョン</param>
            public void VF_RegistCheck(string ModelName, out string fwRegistVersion1, out string fwRegistVersion2)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Version-Up用のファイルのパスファイル情報をクリア
            /// Version-Upダイヤログがクローズ時にコールする関数
            /// </summary>
            public void VF_RegistClear()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Version-Update結果時のメッセージ出力
            /// </summary>
            /// <param name="required">結果</param>
            /// <param name="port">カメラポート番号</param>
            /// <param name="FileName">処理しようとしている生成物の名前（FIN修正）</param>
            public void VF_CamUpdating_Result(ICVFESDK.ResultCode result, int port, string FileName)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Version-Update完了時のメッセージ出力
            /// </summary>
            /// <param name="required">結果</param>
            /// <param name="port">カメラポート番号</param>
            /// <param name="FileName">処理しようとしている生成物の名前（FIN修正）</param>
            public void VF_CamUpdating_Complete(ICVFESDK.ResultCode result, string Code)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Version-Upダイアログを閉じる時に、Versionアップ処理中かどうかの判定
            /// VS006_Version-Upダイアログがクローズ前にコールする関数
            /// </summary>
            /// <param name="dialog">Version-Upダイアログ</param>
            /// <returns>処理選択結果 true:クローズする false:クローズを拒否する</returns>
            public bool VF_VersionUpSelectClose(ICVAPFW.UI.WindowViewBase dialog)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// VPUのVersion-Up開始時の処理
            /// Version-Upダイヤログの実行ボタン押下時で、実行の場合にコールする関数
            /// </summary>
            public void VF_VPUVersionUPStart()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// VPUのVersion-Up実行
            /// VersionUPStart()からコールされる関数
            /// </summary>
            /// <param name="Model">機種</param> 
            public void VF_VersionUPRegister(string Model)
            {
                throw new System.NotSupportedException();

            }
            /// <summary>
            /// カメラのVersion-Up実行（関数に関してはDVDMakeにある同名の関数を参照してください）
            /// リモート設定画面から直接コールされる関数
            /// </summary>
            /// <param name="dialog">Version-Upダイアログ</param>
            public void VF_VersionUPRegister(ICVAPFW.UI.WindowViewBase dialog)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Version-Upキャンセル
            /// CameraVersionUPStart中に、完了せずクローズされた場合にコールされる関数
            /// </summary>
            public void VF_RegistCancel()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// カメラのVersion-Up開始の報告（関数に関してはDVDMakeにある同名の関数を参照してください）
            /// VersionUPRegister(ICVFE_41.WindowViewBase dialog)からコールされる関数
            /// </summary>
            /// <param name="dialog">Version-Upダイアログ</param>
            public void VF_CamVersionUPStart(ICVAPFW.UI.WindowViewBase dialog)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// カメラのVersion-Up完了の報告（関数に関してはDVDMakeにある同名の関数を参照してください）
            /// VersionUPRegister(ICVFE_41.WindowViewBase dialog)からコールされる関数
            /// </summary>
            /// <param name="dialog">Version-Upダイアログ</param>
            public void VF_CamVersionUPComplete(ICVAPFW.UI.WindowViewBase dialog)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 指定パスのファイルをプラグインへ取得開始する
            /// </summary>
            /// <param name="src">ネットワークパス</param>
            /// <param name="dest">プラグイン保存先のパス</param>
            /// <param name="totalSize">src配列に入ってるファイルの全てのサイズ</param>
            /// <returns>取得処理に必要なハンドル。</returns>
            public ICVFESDK.ResultCode StartImporting(string[] url, string[] localPath, long totalSize)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 指定のファイルの取得処理を中断し、一時ファイルを削除する
            /// </summary>
            /// <param name="handle">プラグインで取得処理に必要に使うハンドル</param>
            public ICVFESDK.ResultCode StopImporting(object handle)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// window系登録機能
            /// 指定のファイルの進捗状況を確認する。
            /// </summary>
            /// <param name="handle">プラグインで取得処理に必要に使うハンドル</param>
            /// 
            public ICVFESDK.ResultCode GetProgress(object handle, out ICVFESDK.IFileTransferProgress progress)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            ///  指定パスのファイルを削除する。
            /// </summary>
            /// <param name="url"></param>
            public ICVFESDK.ResultCode DeleteFile(string url)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 指定パスのファイルのサイズを取得する。
            /// </summary>
            /// <param name="url">入出力元(パス名)</param>
            /// <param name="size">url配列に入ってるファイルの全てのサイズ</param>
            public ICVFESDK.ResultCode GetFileSize(string url, out long size)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// 新規ブックマーク登録  /イベントクラシファイ指定
            /// </summary>
            /// <param name="classify">Classifyデータ</param>
            /// <param name="caseFileNumber">CaseFileNumberデータ</param>
            /// <param name="wCamLink">WcamLinkコマンドをイベントトリガーに記録するかを格納したParamter化された文字列 "true"でイベントトリガーに記録する。</param>
            /// <param name="caseFileNumberID">CaseFileNumber Id番号</param>
            public ICVFESDK.ResultCode ForceClassify(COMMON.Classify classify, string caseFileNumber, string wCamLink, string caseFileNumberID)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// CaseFileNumberの追加API
            /// </summary>
            /// <param name="number">CaseFileNumber</param>
            /// <param name="caseFileNumberID">CaseFileNumber Id番号</param>
            public ICVFESDK.ResultCode AddCaseFileNumber(string number, string caseFileNumberID)
            {
                throw new System.NotSupportedException();
            }
        #endregion
        /// <summary>
        /// スナップショットファイルをファイルに書き込む
        /// </summary>
        /// <param name="snapshot">保存するスナップショットファイル</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode UpdateSnapshot(COMMON.Snapshot snapshot)
        {
            // Reads the old note of the snapshot with the same timestamp so the log can show
            // before and after. A failed read or a missing key leaves the old note empty. The
            // snapshot is then written, and a failure is logged, reported and returned.
            COMMON.SnapshotList existing_list;
            string note = "";
            ICVFESDK.ResultCode ret = this.GetSnapshotList(out existing_list);
            if (ret == ICVFESDK.ResultCode.Success)
            {
                try
                {
                    // Lookup by timestamp only; the exception from a missing key is swallowed.
                    note = existing_list[snapshot.TimeStamp].Note;
                }
                catch { }
            }

            ICVSDK.FEBase.Snapshot feBaseSnapshot = ICVSDK.FEBaseUtil.CnvToSnapshot(snapshot);
            ret = this.ctrlApiFile.VpuControl_FileOpeIF_SetSnapshot(feBaseSnapshot);
            if (ret != ICVFESDK.ResultCode.Success)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.SNAPSHOT_MEMO, "Log.Data_Snapshot", "", "", false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(ret.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)ret);
                return ret;
            }

            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.BWC_USB)
            {
                // BWC_USB logs the timestamp and frame joined by a dot, then the note change.
                this.bwc_OutputUserLogging(COMMON.OperationKind.SNAPSHOT_MEMO, "Log.Data_Snapshot", "", 
                    snapshot.TimeStamp.ToString() + "." + snapshot.Frame.ToString(), true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.SNAPSHOT_MEMO, "Log.Data_SnapshotNote", note, snapshot.Note, true);
            }
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.EVTER_BWC_USB)
            {
                // EVTER logs only the note change; SNAPSHOT_MEMO maps to a DATA_EDIT of type
                // "SnapShot-Memo".
                this.bwc_OutputUserLogging(COMMON.OperationKind.SNAPSHOT_MEMO, "Log.Data_SnapshotNote", note, snapshot.Note, true);
            }
            return ret;
        }
        /// <summary>
        /// スナップショット情報を削除する
        /// </summary>
        /// <param name="snapshot">削除先のスナップショット</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode DeleteSnapshot(COMMON.Snapshot snapshot)
        {
            ICVFESDK.ResultCode result;
            // Deletes by timestamp and frame. Only a failure is broadcast, and no deleted-snapshot
            // event is sent.
            result = this.ctrlApiFile.VpuControl_FileOpeIF_DeleteSnapshot(ICVSDK.FEBaseUtil.CnvFromDateTime(snapshot.TimeStamp), snapshot.Frame);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
            }
            // Logged whatever the result. For EVTER callers DATA_DELETE is not mapped and is
            // dropped.
            this.bwc_OutputUserLogging(COMMON.OperationKind.DATA_DELETE, "Log.Data_Snapshot", "", snapshot.TimeStamp.ToString(), result == ICVFESDK.ResultCode.Success);
            return result;
        }
        /// <summary>
        /// スナップショットをメール送信用に変換する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode EmailSnapshot()
        {
            // Collects snapshot images and opens a mail client with them attached. In LIVE mode it
            // takes the newest image in the configured snapshot folder, plus its pair when the
            // names match. In ARCHIVE mode it creates a new snapshot in temp and attaches the
            // files named after it. Other modes return InvalidArgument.
            string log = null;//ログ
            COMMON.OperationKind logop;
            // In LIVE mode log stays null, so every log entry from this method carries a null data
            // field.
            if (this.dataContainer.GetSDKMode() == ICVSDK.FEDef.DisplayMode.LIVE)
            {
                logop = COMMON.OperationKind.SNAPSHOT_EMAILSEND;
            }
            else if (this.dataContainer.GetSDKMode() == ICVSDK.FEDef.DisplayMode.ARCHIVE)
            {
                //ASF2213 2021/05/31 スナップショットメール送信ログ -STR-
                log = string.Format(ICVAPFW.Resource.ICVResource.GetString("Log.Data_SnapshotEmail"), this.dataContainer.PlayingFile);
                // ASF2213 2021/05/31 スナップショットメール送信ログ -END-

                logop = COMMON.OperationKind.SNAPSHOT_CREATE;
            }
            else
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(ICVFESDK.ResultCode.InvalidArgument.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)ICVFESDK.ResultCode.InvalidArgument);
                return ICVFESDK.ResultCode.InvalidArgument;
            }



            var appInfo = this.dataContainer.ApplicationSettings;
            if (appInfo == null)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error("appInfo is null");
                this.bwc_OutputUserLogging(logop, log, "", "", false);
                // A missing settings object is reported as Error_FileNameFormatIncorrect.
                return ICVFESDK.ResultCode.Error_FileNameFormatIncorrect;
            }
            List<string> files = new List<string>();
            if (this.dataContainer.GetSDKMode() == ICVSDK.FEDef.DisplayMode.LIVE)
            {
                if (!Directory.Exists(appInfo.SnapshotFolder))
                {
                    ICVFE_41.Error.MessageBox((int)ICVFESDK.ResultCode.Error_Email_ImportSnapshotSettingError);//フォルダが指定されていません
                    this.bwc_OutputUserLogging(logop, log, "", "", false);
                    return ICVFESDK.ResultCode.FailedCreateSnapshot;
                }

                string[] snapshots = null;
                // The search patterns follow the name forms written by the snapshot code: JPEG
                // with channel for VpuVersion 4 and up, Main/Sub bitmaps for Ver30, and plain or
                // suffixed bitmaps otherwise.
                if ((int)this.dataContainer.VpuVersion >= 4)
                {
                    // 2.5は最新スナップショットのファイル名を探して、日時文字列を取得
                    snapshots = System.IO.Directory.GetFiles(appInfo.SnapshotFolder, "????-??-??-??-??-??-???_CH?.jpg", System.IO.SearchOption.TopDirectoryOnly);
                }
                else
                {
                    if (dataContainer.VpuVersion == ICVFESDK.VpuType.Ver30)
                    {
                        // ASF3.0-正式対応
                        var fileMain = System.IO.Directory.GetFiles(appInfo.SnapshotFolder, "????-??-??_??-??-??-??_Main.bmp", System.IO.SearchOption.TopDirectoryOnly);
                        var fileSub = System.IO.Directory.GetFiles(appInfo.SnapshotFolder, "????-??-??_??-??-??-??_Sub.bmp", System.IO.SearchOption.TopDirectoryOnly);
                        snapshots = new string[fileMain.Length + fileSub.Length];
                        int idx = 0;
                        foreach (var fm in fileMain)
                        {
                            snapshots[idx] = fm;
                            ++idx;
                        }
                        foreach (var fs in fileSub)
                        {
                            snapshots[idx] = fs;
                            ++idx;
                        }
                    }
                    else
                    {
                        snapshots = System.IO.Directory.GetFiles(appInfo.SnapshotFolder, "????-??-??_??-??-??.bmp", System.IO.SearchOption.TopDirectoryOnly);
                        var file2n = System.IO.Directory.GetFiles(appInfo.SnapshotFolder, "????-??-??_??-??-??-*.bmp", System.IO.SearchOption.TopDirectoryOnly);
                        List<string> list = new List<string>(snapshots);
                        list.AddRange(file2n);
                        snapshots = list.ToArray();
                    }
                }

                // An empty folder shows a not-found message and returns without opening the
                // mailer.
                if (snapshots.Length == 0)
                {
                    ICVFE_41.Error.MessageBox((int)ICVFESDK.ResultCode.Error_Email_SnapshotNotFound);//該当するスナップショットファイルがありません。
                    this.bwc_OutputUserLogging(logop, log, "", "", false);
                    return ICVFESDK.ResultCode.FailedCreateSnapshot;
                }

                //出力日時（最終更新日）で並び替えをする
                SortedList<DateTime, string> sortlist = new SortedList<DateTime, string>();
                foreach (var file in snapshots)
                {
                    //ベースのDLLがFileCreationTimeで取ってるのでDVDの場合は同じ時間で取得される
                    //なのでLastWriteTimeUtcで取ることにする。
                    var iinfo = new FileInfo(file);
                    DateTime datetime = iinfo.LastWriteTimeUtc;
                    try
                    {
                        sortlist.Add(datetime, file);
                    }
                    catch (ArgumentException)
                    {
                        // 時間重複している場合は、発生した場合のみms単位（1/1000秒）を加算する
                        datetime = datetime.AddMilliseconds(1);
                        try
                        {
                            sortlist.Add(datetime, file);
                        }
                        catch { }
                    }
                    catch { }
                }
                // The newest file is always attached.
                files.Add(sortlist.Values[sortlist.Count - 1]);
                // Compares the first 23 characters of the two newest names. That length covers the
                // whole time stamp of a JPEG name, including milliseconds, so equal prefixes mean
                // one capture and both are attached. A name shorter than 23 characters throws in
                // Substring, and only the newest file is attached.
                if ((int)this.dataContainer.VpuVersion >= 3  && sortlist.Count >= 2)
                {
                    // 3.0はイメージが２種類作られるので最新ファイルの日時を取得してもうひとつも探して取得するようにする（取得してないイメージは表示すらしないので処理を採用しない）
                    string filenameLatest = System.IO.Path.GetFileName(sortlist.Values[sortlist.Count - 1]);
                    string filenameSecondLatest = System.IO.Path.GetFileName(sortlist.Values[sortlist.Count - 2]);
                    try
                    {
                        if (filenameLatest.Substring(0, 23) == filenameSecondLatest.Substring(0, 23))
                        {
                            files.Add(sortlist.Values[sortlist.Count - 2]);
                        }
                    }
                    catch  {
                    }
                }
                else if(dataContainer.VpuVersion == ICVFESDK.VpuType.Ver30 && sortlist.Count >= 2)
                {
                    // ASF3.0-正式対応
                    string filenameLatest = System.IO.Path.GetFileName(sortlist.Values[sortlist.Count - 1]);
                    string filenameSecondLatest = System.IO.Path.GetFileName(sortlist.Values[sortlist.Count - 2]);
                    try
                    {
                        // Ver30 names carry their time and frame in the first 22 characters, so 22
                        // characters are compared to pair the Main and Sub images.
                        if (filenameLatest.Substring(0, 22) == filenameSecondLatest.Substring(0, 22))
                        {
                            files.Add(sortlist.Values[sortlist.Count - 2]);
                        }
                    }
                    catch  {
                    }
                }
            }
            else if (this.dataContainer.GetSDKMode() == ICVSDK.FEDef.DisplayMode.ARCHIVE)
            {
                ICVFESDK.ResultCode result = ICVFESDK.ResultCode.Success;
                DateTime utc;
                int frame;

                TmpSSFileInfo ssFileInfo;
                if ((int)this.dataContainer.VpuVersion >= 4)
                {
                    // The new snapshot is created with all options off. Its images stay in temp;
                    // no save dialog is shown.
                    result = CreateSnapshotFileVer25(false, false, false, false, false, false, out utc, out frame, out ssFileInfo);
                }
                else
                {
                    result = CreateSnapshotFile(out utc, out frame, out ssFileInfo);
                }
                if (result != ICVFESDK.ResultCode.Success)
                {
                    this.bwc_OutputUserLogging(logop, log, "", "", false);
                    return result;
                }

                //メタ情報はTimeZoneを変換するのに必要なので取得する
                var metainfo = new ICVFESDK.MetaInfo();
                metainfo.Mask = ICVFESDK.MetaInfo.TIME_ZONE;
                result = this.GetMetaInfo(ref metainfo);

                if (result != ICVFESDK.ResultCode.Success)
                {
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                    this.bwc_OutputUserLogging(logop, log, "", "", false);
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                    return result;
                }

                // The files were renamed to local time in the temp folder and are searched for
                // there.
                DateTime ctime = ICVCOMMON.TimeZoneInfoEx.ConvertTimeFromUtc(utc, metainfo.TimeZone);
                // Rebuilds the local-time name that the create methods gave to the renamed files.
                string ftime = null;
                string[] snapshots = null;
                if ((int)this.dataContainer.VpuVersion >= 4)
                {
                    // Keeps the 23-character time part and drops "_CH1.jpg", so any channel from
                    // CH1 to CH5 matches below.
                    ftime = DateTimeChannelToSnapshotNameWithoutExceptionVer25(ctime, 1).Substring(0, 23); // Main決め打ち・OSD問わず
                    snapshots = System.IO.Directory.GetFiles(ICVUTILITY.TempManager.GetTempPath(), "*.jpg", System.IO.SearchOption.TopDirectoryOnly);
                }
                else
                {
                    // The bitmap name includes the frame only for VpuVersion 3 and up, matching
                    // the renaming done by CreateSnapshotFile.
                    ftime = DateTimeFrameToSnapshotNameWithoutException(ctime, frame);
                    snapshots = System.IO.Directory.GetFiles(ICVUTILITY.TempManager.GetTempPath(), "*.bmp", System.IO.SearchOption.TopDirectoryOnly);
                }

                foreach (var file in snapshots)
                {
                    string localFileName = System.IO.Path.GetFileName(file);
                    if ((int)this.dataContainer.VpuVersion >= 4)
                    {
                        if (localFileName == ftime + "_CH1.jpg" || 
                            localFileName == ftime + "_CH2.jpg" ||
                            localFileName == ftime + "_CH3.jpg" ||
                            localFileName == ftime + "_CH4.jpg" ||
                            localFileName == ftime + "_CH5.jpg" )
                        {
                            files.Add(file);
                        }
                    }
                    else if (dataContainer.VpuVersion == ICVFESDK.VpuType.Ver30)
                    {
                        // ASF3.0-正式対応
                        if (localFileName == ftime + "_Main.bmp")
                        {
                            files.Add(file);
                        }
                        else if (localFileName == ftime + "_Sub.bmp")
                        {
                            files.Add(file);
                        }
                    }
                    else
                    {
                        if (localFileName == ftime + ".bmp")
                        {
                            files.Add(file);
                        }
                    }
                }
            }

            // With no matching files, Success is returned without opening a mailer or writing a
            // log entry.
            if (files.Count > 0)
            {
                // Sorted so that Main comes before Sub and CH1 before CH2 in the attachment list.
                files.Sort();
                ICVCOMMON.MAPI mapi = new ICVCOMMON.MAPI();
                if (!mapi.StartMailer(string.Empty, string.Empty, files.ToArray()))
                {
                    ICVFE_41.Error.MessageBox((int)ICVFESDK.ResultCode.Error_Email_SendSnapshotError);//メール連携設定から起動できません。
                    this.bwc_OutputUserLogging(logop, log, "", "", false);
                    return ICVFESDK.ResultCode.FailedCreateSnapshot;
                }
                else
                {
                    // 2つ合わせる場合はロギングも二つに
                    string loggingInfo = files.Count == 2 ? files[0] + ", " + files[1] : files[0];
                    // loggingInfo names both files when there are exactly two. With one, or with
                    // three to five channel images, only the first is named.
                    this.bwc_OutputUserLogging(logop, log, "", loggingInfo, true);
                }
            }
            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// ブックマーク情報全てを取得する
        /// </summary>
        /// <param name="list">ブックマークリスト</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetBookmarkList(out COMMON.BookmarkList list)
        {
            // Returns the controller's bookmark list as is; callers check it for null themselves.
            return this.ctrlApiFile.VpuControl_FileOpeIF_GetBookmarkList(out list);
        }
        /// <summary>
        /// クラシファイ情報全てを取得する
        /// </summary>
        /// <param name="list">クラシファイリスト</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetClassifyList(out COMMON.ClassifyList list)
        {
            return this.ctrlApiFile.VpuControl_FileOpeIF_GetClassifyList(out list);
        }
        /// <summary>
        /// スナップショット情報全てを取得する
        /// </summary>
        /// <param name="list">スナップショットリスト</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetSnapshotList(out COMMON.SnapshotList list)
        {
            // VpuVersion 2 or below outside the AVViewer gets an empty list and
            // Error_SnapshotListError without a controller call. CreateSnapShot then treats the
            // new snapshot as not yet recorded.
            if (this.dataContainer != null)
            {
                if((int)this.dataContainer.VpuVersion <= 2 && ICVSDK.FEUICommonData.isAVViewer == false)
                {
                    // 2.0以下だった時は
                    list = new COMMON.SnapshotList();
                    return ICVFESDK.ResultCode.Error_SnapshotListError;
                }
            }
            ICVSDK.FEBase.SnapshotList feSL;
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_GetSnapshotList(out feSL);
            // The list is converted even on failure, so callers must check result before using it.
            list = ICVSDK.FEBaseUtil.CnvFromSnapshotList(feSL);
            return result;
        }
        /// <summary>
        /// ブックマークファイルにブックマークを修正する
        /// </summary>
        /// <param name="bookmark">修正する情報</param>
        /// <returns>メソッドの結果</returns>
        public ICVFESDK.ResultCode UpdateBookmark(COMMON.Bookmark bookmark)
        {
            // Reads the old note for the log, writes the bookmark, and logs by caller kind. A
            // missing old entry leaves the note empty.
            COMMON.BookmarkList mlist;
            string note = "";
            ICVFESDK.ResultCode ret = this.GetBookmarkList(out mlist);
            if (ret == ICVFESDK.ResultCode.Success)
            {
                try
                {
                    // Lookup by timestamp; the exception from a missing key is swallowed.
                    note = mlist[bookmark.TimeStamp].Note;
                }
                catch { }
            }

            ret = this.ctrlApiFile.VpuControl_FileOpeIF_SetBookmark(bookmark);
            if (ret != ICVFESDK.ResultCode.Success)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.BOOKMARK_EDIT, "Log.Data_Bookmark", "", bookmark.TimeStamp.ToString(), false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(ret.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)ret);
                return ret;
            }

            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.BWC_USB)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.BOOKMARK_EDIT, "Log.Data_Bookmark", "", bookmark.TimeStamp.ToString(), true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.BOOKMARK_EDIT, "Log.Data_BookmarkNote", note, bookmark.Note, true);
            }
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.EVTER_BWC_USB)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.BOOKMARK_EDIT, "Log.Data_BookmarkNote", note, bookmark.Note, true);
            }
            return ret;
        }
        /// <summary>
        /// ブックマーク情報を削除する
        /// </summary>
        /// <param name="dt">削除先のブックマーク情報</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode DeleteBookmark(DateTime dt)
        {
            // Unlike DeleteSnapshot, only a successful delete is logged, and it is followed by a
            // DeletedBookmark broadcast carrying the time.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_DeleteBookmark(ICVSDK.FEBaseUtil.CnvFromDateTime(dt));
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return result;
            }
            this.bwc_OutputUserLogging(COMMON.OperationKind.DATA_DELETE, "Log.Data_Bookmark", "", dt.ToString(), true);
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.DeletedBookmark, dt);
            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// クラシファイ情報を削除する
        /// </summary>
        /// <param name="dt">削除先のクラシファイ情報</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode DeleteClassify(DateTime dt)
        {
            // Deletes by timestamp only, so every classify stored under that time is matched by
            // the controller's rule, whatever its BID.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_DeleteClassify(ICVSDK.FEBaseUtil.CnvFromDateTime(dt));
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return result;
            }
            this.bwc_OutputUserLogging(COMMON.OperationKind.DATA_DELETE, "Log.Data_Classify", "", dt.ToString(), true);
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.DeletedClassify, dt);
            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// クラシファイ情報を修正する
        /// </summary>
        /// <param name="classify">修正するクラシファイ</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode UpdateClassify(COMMON.Classify classify)
        {
            //もともと書き込んである値を取得
            COMMON.ClassifyList cList;
            // Reads the old event type and note for the log. A classify without BID is looked up
            // by timestamp; a classify with BID is looked up by timestamp and BID, because BWC
            // classifies can share a timestamp. Any lookup failure leaves both values empty.
            string event_ = "";
            string note_ = "";
            ICVFESDK.ResultCode results = this.GetClassifyList(out cList);
            if (results == ICVFESDK.ResultCode.Success)
            {
                try
                {
                    // BWC系のクラシファイはBIDを見ないとタイムスタンプが一緒だと区別がつかなくて取れない
                    if (string.IsNullOrEmpty(classify.BID))
                    {
                        event_ = cList[classify.TimeStamp].EventType;
                        note_ = cList[classify.TimeStamp].Note;
                    }
                    else
                    {
                        event_ = cList.Find(classify.TimeStamp, classify.BID).EventType;
                        note_ = cList.Find(classify.TimeStamp, classify.BID).Note;
                    }
                }
                catch { }
            }

            // Resolved only for EVTER_BWC_USB: a snapshot uses the connection's current timezone,
            // a video uses its metadata.
            string timezone = null;
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.EVTER_BWC_USB)
            {
                if (ICVSDK.AVVUtil.IsSnapshot(ICVSDK.FEUICommonData.avvPlayFile.StreamFile))
                {
                    // スナップショットはメタから取れないので、接続タイムゾーンを設定する
                    timezone = ICVSDK.FEUICommonData.avvPrm.PrmBWCTimeInfo.CurrentTimeZone.TimeDifference;
                }
                else
                {
                    var info = new ICVFESDK.MetaInfo();
                    info.Mask = ICVFESDK.MetaInfo.TIME_ZONE;
                    ICVFESDK.ResultCode result = this.GetMetaInfo(ref info);
                    if (result != ICVFESDK.ResultCode.Success)
                    {
                        this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_Classify", "", classify.TimeStamp.ToString(), false);
                        ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                        ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                        // ChangedClassify is broadcast on this failure path and on every later
                        // exit, so the edit dialog is always told the edit has ended.
                        ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangedClassify);
                        return result;
                    }
                    timezone = info.TimeZone;
                }
            }

            // Written with false and null as the extra arguments, as in AddClassify(classify,
            // number).
            ICVFESDK.ResultCode setClassifyResult = this.ctrlApiFile.VpuControl_FileOpeIF_SetClassify(classify, false, null);
            if (setClassifyResult != ICVFESDK.ResultCode.Success)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_Classify", "", classify.TimeStamp.ToString(), false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(setClassifyResult.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)setClassifyResult);
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangedClassify);
                return setClassifyResult;
            }

            // イベント編集ダイアログ終了
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangedClassify);

            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.BWC_USB)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_Classify", "", classify.TimeStamp.ToString(), true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_ClassifyEvent", event_, classify.EventType, true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_ClassifyNote", note_, classify.Note, true);
            }
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.EVTER_BWC_USB)
            {
                // An empty old event type is taken to mean a new entry and logged as CLASSIFY_ADD
                // with local time. Otherwise only changed fields are logged: a changed note with
                // an unchanged event gives a single note entry.
                if (string.IsNullOrEmpty(event_))
                {
                    DateTime info = ICVCOMMON.TimeZoneInfoEx.ConvertTimeFromUtc(classify.TimeStamp, timezone);
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Classify", info.ToString(), classify.EventType, true);
                }
                else
                {
                    if (event_ != classify.EventType)
                    {
                        this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_ClassifyEvent", event_, classify.EventType, true);
                    }
                    if (note_ != classify.Note)
                    {
                        this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_ClassifyNote", note_, classify.Note, true);
                    }
                }
            }

            return setClassifyResult;
        }
        /// <summary>
        /// CaseFileNumberを取得する
        /// </summary>
        /// <param name="number">情報を格納して渡すstring型</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetCaseFileNumber(out string number)
        {

            // Case file numbers are not read for VpuVersion below 3; an empty string is returned
            // with Success. With no container the controller is always asked.
            if ((this.dataContainer != null) && ((int)this.dataContainer.VpuVersion < 3))
            {
                number = "";
                return ICVFESDK.ResultCode.Success;
            }

            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_GetCaseFileNumber(out number);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
            }
            return result;
        }
        /// <summary>
        /// CaseFileNumberのリストを取得する
        /// </summary>
        /// <param name="number">情報を格納して渡すstring型</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetCaseFileNumber(out Dictionary<string, string> numberList)
        {

            // For VpuVersion below 3 the dictionary is null while the result is Success, so
            // callers must check for null.
            if ((this.dataContainer != null) && ((int)this.dataContainer.VpuVersion < 3))
            {
                numberList = null;
                return ICVFESDK.ResultCode.Success;
            }

            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_GetCaseFileNumberList(out numberList);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
            }
            return result;
        }
        /// <summary>
        /// リストに表示しているメモを修正する  CaseFileNumberを修正する
        /// </summary>
        /// <param name="number">修正するCaseFileNumber 空文字列でCaseFileNumberを削除する</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode UpdateCaseFileNumber(string number)
        {
            // withBWC
            if ((this.dataContainer != null) && ((int)this.dataContainer.VpuVersion <= 2) || ICVSDK.FEUICommonData.isCallerBWCUSB == false) // 後者はAVViewer用に出ていた残り
            {
                // The condition is (container present and VpuVersion 2 or below) OR not a BWC USB
                // caller, because && binds tighter than ||. Any caller that is not a BWC USB
                // caller returns Success without writing.
                number = "";
                return ICVFESDK.ResultCode.Success;
            }

            //もともと書き込んである値を取得
            string cFnumber;
            // The previous number is read only for the log; a failed read is logged as an empty
            // before value.
            ICVFESDK.ResultCode result = this.GetCaseFileNumber(out cFnumber);
            if (result != ICVFESDK.ResultCode.Success)
            {
                cFnumber = ""; // 変更前情報がない場合は空文字扱い
            }

            //保存一か削除する
            if (string.IsNullOrEmpty(number))
            {
                // An empty number deletes the case file number instead of writing an empty one.
                result = ctrlApiFile.VpuControl_FileOpeIF_DeleteCaseFileNumber();
            }
            else
            {
                result = ctrlApiFile.VpuControl_FileOpeIF_SetCaseFileNumber(number);
            }

            if (result != ICVFESDK.ResultCode.Success)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_EDIT, "", "", "", false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return result;
            }

            //これを経由しないとNoteInfoDialogの更新が起こらないので追加-STT-
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangedClassify);
            // -END-
            
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.BWC_USB)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_EDIT, "", cFnumber, number, true);
            }
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.EVTER_BWC_USB)
            {
                // For EVTER callers, going from no number to a number is logged as an admin add,
                // other changes as an edit, and an unchanged number not at all. Clearing a number
                // logs an edit with an empty after value.
                if (string.IsNullOrEmpty(cFnumber) && !string.IsNullOrEmpty(number))
                {
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_ADMIN_ADD, "", "", number, true);
                }
                else if (cFnumber != number)
                {
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_EDIT, "", cFnumber, number, true);
                }
            }

            return result;
        }
        /// <summary>
        /// ログイン情報をメタ情報に記録する
        /// </summary>
        /// <param name="info">ログオフィサー情報構造体</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode SetOfficerInfo(COMMON.OfficerInfo info)
        {
            // ログイン情報を更新
            this.dataContainer.LoginOfficerInfo = info;
            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// レーダーガンで計測を実施した際の速度を設定する
        /// </summary>
        /// <param name="speed">速度値</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode SetRadarGunSpeed(int target)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// レーダーガンの設定を返す
        /// </summary>
        /// <param name="target">速度値の参照渡し</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode GetRadarGunSpeed(out int target)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// 直前に取得したエラーコードを取得する
        /// GetErrorCode()メソッドを使わない場合は本メソッドで取得する
        /// </summary>
        public void ShowLastErrorMessage()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// クラシファイをVPUファイルに登録する
        /// ※VPU ver2.5時点でGetCaseFileNumber()とセットで使っているが、方の不備を防ぐために片方をこのメソッドを記載してある
        /// </summary>
        /// <param name="classify">登録するイベントクラシファイの情報</param>
        /// <param name="number">登録するセンターファイル番号</param>
        /// <returns>メソッドの実行結果を返す</returns>
        public ICVFESDK.ResultCode AddClassify(COMMON.Classify classify, string number)
        {
            // Writes a classify and, if given, a case file number. With IsVer30_30Check set and a
            // passing firmware, the classify gets a new BID one above the largest numeric BID
            // present. A classify write failure is returned in preference to a case-number
            // failure. After metadata is read, ChangedClassify is always broadcast.
            ICVFESDK.MetaInfo metainfo = new ICVFESDK.MetaInfo();
            ICVFESDK.ResultCode ret = this.GetMetaInfo(ref metainfo);
            if (ret != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(ret.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)ret);
                return ret;
            }
            else
            {
                if (this.dataContainer.IsVer30_30Check)
                {
                    if (this.ctrlApiFile.VpuControl_FileOpeIF_IsVpuVer30_30(metainfo.FirmwareVersion))
                    {
                        //最新BIDを取得
                        int nowMaxBID = 0;
                        // 最新クラシファイリストを取得
                        COMMON.ClassifyList classifyL;
                        ret = this.GetClassifyList(out classifyL);
                        if (ret == ICVFESDK.ResultCode.Success)
                        {
                            foreach (COMMON.Classify _classify in classifyL.Values)
                            {
                                try
                                {
                                    // Non-numeric BIDs are skipped. With BIDs "1", "4" and "x" the
                                    // maximum is 4, so the new classify gets "5"; an empty or
                                    // unreadable list gives "1".
                                    int temp = int.Parse(_classify.BID);
                                    if (temp > nowMaxBID)
                                    {
                                        nowMaxBID = temp;
                                    }
                                }
                                catch { }
                            }
                        }
                        // Overwrites any BID the caller already set.
                        classify.BID = (nowMaxBID + 1).ToString();
                    }
                }
            }

            ret = this.ctrlApiFile.VpuControl_FileOpeIF_SetClassify(classify, false, null);
            if (ret != ICVFESDK.ResultCode.Success)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Classify", classify.TimeStamp.ToString(), "", false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(ret.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)ret);
            }
            else
            {
                if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.BWC_USB)
                {
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Classify", classify.TimeStamp.ToString(), "", true);
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_ClassifyEvent", classify.EventType, "", true);
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_ClassifyNote", classify.Note, "", true);
                }
                if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.EVTER_BWC_USB)
                {
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Data_Classify", classify.TimeStamp.ToString(), classify.EventType, true);
                }
            }

            ICVFESDK.ResultCode result = ICVFESDK.ResultCode.Success;
            // The case file number is written even if the classify write failed.
            if (!string.IsNullOrEmpty(number))
            {
                result = ctrlApiFile.VpuControl_FileOpeIF_SetCaseFileNumber(number);
                if (result != ICVFESDK.ResultCode.Success)
                {
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_EDIT, "", number, "", false);
                    ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                }
                else
                {
                    this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_EDIT, "", number, "", true);
                }
                // A case-number failure becomes the return value only when the classify write
                // succeeded.
                if (ret == ICVFESDK.ResultCode.Success)
                {
                    ret = result;
                }
            };

            //これを経由しないとNoteInfoDialogの更新が起こらないので追加
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangedClassify);

            return ret;
        }
        /// <summary>
        /// クラシファイをVPUファイルに編集する
        /// ※VPU ver2.5時点でGetCaseFileNumber()とセットで使っているが、方の不備を防ぐために片方をこのメソッドを記載してある
        /// </summary>
        /// <param name="classify">編集するイベントクラシファイの情報</param>
        /// <returns>メソッドの実行結果を返す</returns>
        public ICVFESDK.ResultCode EditClassify(COMMON.Classify classify)
        {

            // ダイアログの開閉が無理矢理 変更直前の情報が必要
            COMMON.ClassifyList beforclist;
            // Writes nothing. It sends the classify together with the list as it is now, so the
            // dialog can compare old and new values when its button is pressed. A failed read
            // shows a query-failure box and returns that code.
            ICVFESDK.ResultCode rrcde = this.GetClassifyList(out beforclist);
            if ((rrcde != ICVFESDK.ResultCode.Success) || (beforclist == null))
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_ADD, "Log.Archive_ClassifyUpdate", "", "", false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(rrcde.ToString());
                ICVFE_41.Error.MessageBox((int)ICVFESDK.ResultCode.Error_Classify_QueryFailure);
                return rrcde;
            }

            // 変更する必要のある以前のイベント情報を渡しておく（ボタン押下時に比較するのに必要）
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.BeforeEditClassify_bWC, classify, beforclist);

            // The before values are logged as successful edits as soon as editing starts.
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.BWC_USB)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_Classify", classify.TimeStamp.ToString(), "", true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_ClassifyEvent", classify.EventType, "", true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_ClassifyNote", classify.Note, "", true);
            }
            if (ICVSDK.FEUICommonData.avvPrm.AvvCaller == ICVSDK.AVVDef.AVViewerCaller.EVTER_BWC_USB)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_Classify", classify.TimeStamp.ToString(), "", true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_ClassifyEvent", classify.EventType, "", true);
                this.bwc_OutputUserLogging(COMMON.OperationKind.CLASSIFY_EVENT_EDIT, "Log.Data_ClassifyNote", classify.Note, "", true);
            }

            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// CaccaseFileNumberを登録した際に行う処理
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode AddCaseFileNo()
        {
            // Announces a new classify and logs an admin case-number add with no values; nothing
            // is written.
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.CreatedClassify);
            this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_ADMIN_ADD, "Log.Data_CaseFileNumber", "", "", true);

            return ICVFESDK.ResultCode.Success;
        }
        /// <summary>
        /// CaseFileNumberを登録AVViewerから登録する登録
        /// clss020で確認したロジックによって保存するようにした
        /// </summary>
        /// <param name="number">CaseFileNumber</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode AddCaseFileNo(string number)
        {
            // Writes the number directly. ChangedClassify is broadcast on failure and on success
            // so that dependent views refresh either way.
            ICVFESDK.ResultCode result = ctrlApiFile.VpuControl_FileOpeIF_SetCaseFileNumber(number);
            if (result != ICVFESDK.ResultCode.Success)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_EDIT, "", "", "", false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangedClassify);
                return result;
            }
            //ASF3.0.12-STR
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangedClassify);
            //ASF3.0.12-END

            this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_EDIT, "", "", number, true);
            return result;
        }
        /// <summary>
        /// CaseFileNumberを編集する
        /// 編集するためにはNUMBER IDが必要
        /// </summary>
        /// <param name="number">number</param>
        /// <param name="infoID">ID</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode EditCaseFileNo(string number, string infoID)
        {
            // Broadcasts the number and its ID to the edit dialog and logs the edit as successful;
            // nothing is written here.
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.EditEndClassifyCaseFileCompleted, number, infoID);
            this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_EDIT, "Log.Data_CaseFileNumber", number, "", true);

            return ICVFESDK.ResultCode.Success;
        }

        /// <summary>
        /// AVViewer専用
        /// CFN編集共有メソッドを実行できないのでCFNに対する操作をしてくる内容を記述しても
        /// メタは更新できない制限がある（管理者モードがほんの流用できませんからね）
        /// </summary>
        /// <param name="number">number</param>
        /// <param name="infoID">ID</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode UpdateCaseFileNumber(string number, string infoID)
        {
            // Looks up the current number for infoID so the log can show it. It then writes the
            // new number as a user tag under that ID and broadcasts ChangedClassify in every case.
            // A missing list or ID logs an empty before value.
            string oldnumber = string.Empty;

            // 失敗したとき以前の情報が必要
            Dictionary<string, string> numberList;
            ICVFESDK.ResultCode numberListResult = GetCaseFileNumber(out numberList);
            if ((numberListResult == ICVFESDK.ResultCode.Success) && numberList != null && numberList.ContainsKey(infoID))
            {
                oldnumber = numberList[infoID];
            }

            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_SetUserTag(infoID, number);
            if (result != ICVFESDK.ResultCode.Success)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_EDIT, "Log.Data_CaseFileNumber", "", "", false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangedClassify);
                return result;
            }
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangedClassify);
            this.bwc_OutputUserLogging(COMMON.OperationKind.CASEFILENUMBER_EDIT, "", oldnumber, number, true);

            return result;
        }

        /// <summary>
        /// Wcamがリンクされてるかを取得する
        /// </summary>
        /// <returns>リンクの結果</returns>
        public ICVFESDK.ResultCode GetWcamExists(out bool isExists)
        {
            // isExists is the controller's answer; on failure it is still returned together with
            // the error code.
            ICVFESDK.ResultCode result = ctrlApiFile.VpuControl_FileOpeIF_GetWcamExists(out isExists);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
            }
            return result;
        }
        /// <summary>
        /// Wcamがリンクを要求する
        /// </summary>
        /// <returns>リンクの結果</returns>
        public ICVFESDK.ResultCode AddWcamExists()
        {
            // Sets the WCAMEXISTS user tag with a null value. ACCESS_ANALYSIS entries are not
            // logged for EVTER callers.
            ICVFESDK.ResultCode result = ctrlApiFile.VpuControl_FileOpeIF_SetUserTag("WCAMEXISTS", null);
            if (result != ICVFESDK.ResultCode.Success)
            {
                this.bwc_OutputUserLogging(COMMON.OperationKind.ACCESS_ANALYSIS, "Log.Archive_WcamExistsAdd", "", "WCAMEXISTS", false);
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                return result;
            }
            this.bwc_OutputUserLogging(COMMON.OperationKind.ACCESS_ANALYSIS, "Log.Archive_WcamExistsAdd", "", "WCAMEXISTS", true);
            return result;
        }
        /// <summary>
        /// 選択したファイルのVersion3.0-3.0以下かを調べる
        /// ※26後期以降の判定は汎用プロセスではなく各プロダクトで行う
        /// さすがにクラスで判定する分には共通でも支障はないはずだし24の汎用機能として作成したので、基本プロダクト内で判定するようにする
        /// なのでこの機能は非推奨
        /// </summary>
        /// <returns>3.0-3.0未満の判定</returns>
        public bool IsVer30_30Check(string firmwareVersion)
        {
            // Passes the firmware string straight to the controller's check.
            return ctrlApiFile.VpuControl_FileOpeIF_IsVpuVer30_30(firmwareVersion);
        }
        /// <summary>
        /// BWCの状態を変更する
        /// </summary>
        /// <returns>処理が終了したか</returns>
        public bool SelectBWCSerialProperty()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// BWCの状態を変更する
        /// </summary>
        /// 
        public void DisconnectBWC()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Live画面に移行する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToLiveMode()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Archive画面に移行する
        /// </summary>
        /// <param name="isforce">PlaylistFilesのチェック処理をスキップする：true</param>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToArchiveMode(bool isforce)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// 簡易モードに移行する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToArchiveMode()
        {
            ICVSDK.FEDef.DisplayMode beforeMode = this.dataContainer.GetSDKMode();
            // ModeChangePrepare is broadcast before the mode switch. SetSDKMode's result is
            // returned whether or not it succeeded.
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ModeChangePrepare, ICVFESDK.InternalMode.ARCHIVE_MODE);//チャンネル状境変更中にする（誤操作防止）

            ICVFESDK.ResultCode result = this.dataContainer.SetSDKMode(ICVSDK.FEDef.DisplayMode.ARCHIVE);
            if (result != ICVFESDK.ResultCode.Success)
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// 書き出し設定画面に移行する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToUploadMode()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 上書き設定画面に移行する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToExportMode()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// DVD設定画面に移行する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToDVDMode()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 設定画面に移行する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToConfigMode(bool adminCheck)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// リストア画面に移行する
        /// </summary>
        /// <returns>メソッドの実行結果</returns>
        public ICVFESDK.ResultCode ToRestoreMode()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 記録画像の転送中、カード不足（書込禁止）でないか判定する
        /// </summary>
        /// <returns>判定結果(true:録画中でない)</returns>
        /// <remarks>
        /// 管理者で、かつ１クリップ記録中ならメッセージを出力する
        /// </remarks>
        public bool CheckIsFileTransferring()
        {
            // Always reports false, so callers never see a transfer in progress in this viewer.
            return false;
        }

        /// <summary>
        /// 録画中か判定する
        /// </summary>
        /// <returns>判定結果(true:録画中でない)</returns>
        public bool CheckIsRestoring()
        {
            // Always false, so restore checks never block an operation here.
            return false;
        }

        /// <summary>
        /// 録画中か判定する
        /// </summary>
        /// <param name="adminLockCheck">管理者排他チェック実施有無</param>
        /// <returns>判定結果(true:録画中でない)</returns>
        public bool CheckIsRecording(bool adminLockCheck)
        {
            // Always false whatever adminLockCheck is, so recording checks never block an
            // operation here.
            return false;
        }

        /// <summary>
        /// 高解像度と低解像度を切り替える
        /// </summary>
        /// <remarks>
        /// DataContainerも影響するので、外部からも呼べるクラスで実装する
        /// </remarks>
        public void ChangeVideoResolution()
        {
            // Toggles QVGA to VGA; any value other than QVGA becomes QVGA.
            if (this.dataContainer.VideoResolition == ICVSDK.FEDef.VideoResolutionType.QVGA)
            {
                this.dataContainer.VideoResolition = ICVSDK.FEDef.VideoResolutionType.VGA; ;
            }
            else
            {
                this.dataContainer.VideoResolition = ICVSDK.FEDef.VideoResolutionType.QVGA;
            }
        }

        /// <summary>
        /// VIEW変更する
        /// </summary>
        /// <remarks>
        /// DataContainerも影響するので、外部からも呼べるクラスで実装する
        /// </remarks>
        public void ChangeViewMode()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// 映像ストリームを切り替える
        /// </summary>
        /// <remarks>
        /// RT720
        /// </remarks>
        public void ChangeVideoStream()
        {
            // Toggles only between Sub and Main; any other stream type is left unchanged.
            if (this.dataContainer.VideoStream == ICVSDK.FEDef.VideoStreamType.Sub)
            {
                this.dataContainer.VideoStream = ICVSDK.FEDef.VideoStreamType.Main;
            }
            else if (this.dataContainer.VideoStream == ICVSDK.FEDef.VideoStreamType.Main)
            {
                this.dataContainer.VideoStream = ICVSDK.FEDef.VideoStreamType.Sub;
            }
        }
        /// <summary>
        /// 「config申請しない」設定を切り替える
        /// （線・再送）BWC導入による機能ロジック修正対応
        /// </summary>
        /// <remarks>
        /// DataContainerも影響するので、外部からも呼べるクラスで実装する
        /// </remarks>
        public void ChangePcSettingVisible(bool show)
        {
            // Stores the flag only in the container; whatever reads PcSettingVisible picks it up.
            this.dataContainer.PcSettingVisible = show;
        }
        /// <summary>
        /// 表示画質を取得する
        /// </summary>
        /// <returns>表示画質戻り値</returns>
        public ICVFESDK.ViewQuality GetViewQuality()
        {
            // Read from the archive controller, not the file controller.
            return this.ctrlApiBase.VpuControl_GetViewQuality();
        }

        /// <summary>
        /// フレームレートを取得
        /// </summary>
        /// <returns>フレームレート</returns>
        public ICVFESDK.FrameRate GetFrameRate()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// 表示画質とフレームレートを制御する
        /// </summary>
        /// <param name="quality">画質</param>
        /// <param name="frameRate">フレームレート</param>
        public void SetViewQuality(ICVFESDK.ViewQuality quality, ICVFESDK.FrameRate frameRate)
        {
            ICVSDK.FEDef.DisplayMode mode = this.dataContainer.GetSDKMode();
            // The quality is applied in every mode. In ARCHIVE mode, channel-change preparation is
            // broadcast next, then the quality is read back and applied again.
            this.ctrlApiBase.VpuControl_SetViewQualityForAVV(quality);

            // プレビューは再生の再スタートが掛かるのでそれの対応
            if (mode == ICVSDK.FEDef.DisplayMode.ARCHIVE)
            {
                bool all = true;
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ModeChangePrepare, ICVFESDK.InternalMode.ARCHIVE_MODE);//チャンネル状境変更中にする（誤操作防止）
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangeCameraChannel, all);
                ICVFESDK.ViewQuality backupPlayState = this.ctrlApiBase.VpuControl_GetViewQuality();
                this.ctrlApiBase.VpuControl_SetViewQualityForAVV(backupPlayState);
            }

        }

        /// <summary>
        /// BWC用USBモードの設定を切り替える
        /// </summary>
        /// <remarks>
        /// DataContainerも影響するので、外部からも呼べるクラスで実装する
        /// </remarks>
        public void ChangeBWCUsbModeVisible(bool show)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// カメラ選択表示の切り替え
        /// </summary>
        /// <remarks>
        /// dbus通知のAPIをようするのでICVSDKに実装する。
        /// </remarks>
        public void ShowCameraControlView(bool show)
        {
            // Dbus層のMVP修正
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ShowCameraControlView, show);
        }

        /// <summary>
        /// カメラ選択情報をctrlに送る
        /// 本当はSetCameraSelection(int presetNo)が使われたのだけど
        /// 引数にAVVDefを使いたかった背景からオーバーロードで登録
        /// </summary>
        /// <remarks>
        /// dbus通知のAPIをようするのでICVSDKに実装する。
        /// </remarks>
        public void SetCameraSelection()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// カメラ選択情報をctrlに送る
        /// </summary>
        /// <remarks>
        /// dbus通知のAPIをようするのでICVSDKに実装する。
        /// </remarks>
        public void SetCameraSelection(int presetNo)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// カメラ選択情報をctrlに送る
        /// </summary>
        public void GetCameraSelection(out int presetNo)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// アップロードの停止
        /// </summary>
        /// <param name="adminLockCheck">管理者排他チェック実施有無</param>
        /// <param name="recstopFlag">記録停止をしないかのフラグ</param>
        /// <returns>処理が正常か</returns>
        public bool StopIsUploadRecording(bool adminLockCheck, bool recstopFlag)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// BWC 接続先カメラを明確にする
        /// </summary>
        /// <returns>処理が終了したか</returns>
        public bool SelectBWCSerial()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 映像検知情報をV1.0.8対応でViewerから呼ぶ
        /// </summary>
        /// <param name="brightness">brithness値</param>
        public void SetBrightness(int brightness)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 昼間夜間の表示を反転する（暫定）
        /// </summary>
        public void ToggleDayNightView()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// GPS取得時刻、緯度・経度、方位、認証情報をクリアする
        /// </summary>
        public void ClearMetaInfo()
        {
            // Resets the displayed badge position and GPS fields to dash placeholders and sends 16
            // false channel statuses.
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.SetBadgeNo, "--.--------", "---.--------", "---");
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ChangedGPSInfo, "---", "---");
            ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.SetChannelStatus, new bool[16]);
        }

        /// <summary>
        /// 単映像：2子画面表示にする
        /// V1.0.8への対応
        /// </summary>
        /// <param name="channelNumber">サブ画面に表示するchannel</param>
        public void ChangeLiveCameraToSimple(int channelNumber)
        {
            throw new System.NotSupportedException();
        }

        // 単映像：１子画面表示にする （３カメラ以上・システムカメラが含まれる場合）
        // 単映像：１子画面表示にする （２カメラ以下、あるいはシステムカメラが含まれない場合）
        /// <summary>
        /// 単映像：１子画面表示にする
        /// V1.0.8への対応
        /// </summary>
        /// <param name="channelNumber">サブ画面に表示するchannel</param>
        public void ChangeLiveCameraToSingle(int channelNumber)
        {
            throw new System.NotSupportedException();
        }

        // 標準：４子画面表示にする（プログラム記録停止解除、自動記録OFF判定有り）
        // 標準：４子画面表示にする（プログラム記録停止解除、自動記録OFF判定無し）
        /// <summary>
        /// 標準：４子画面表示にする
        /// V1.0.8への対応
        /// </summary>
        /// <param name="autoRecordFlg">プログラム記録停止中の記録停止解除、自動記録OFF判定（true:判定無し false:判定有り）</param>
        public void ChangeLiveCameraToStandard(bool recordingStoppedInSimpleMode)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// ライブ用１カメラ表示変更
        /// </summary>
        /// <param name="no">チャンネル番号 0-4</param>
        public void ChangeLiveOneCamera(ICVFESDK.VideoWindowType type, int channelNumber)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// ライブ用２カメラ表示変更
        /// </summary>
        /// <param name="main">メイン画面に表示するチャンネル番号 0-4</param>
        /// <param name="sub">サブ画面に表示するチャンネル番号 0-4</param>
        public void ChangeLiveTwoCameras(int mainChannelNumber, int subChannelNumber)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Live再生中に接続している機器の状態を返す
        /// 設定デバイスの無い場合はPluggedOut
        /// </summary>
        public void GetPhysicalConnectedCamera(out ICVFESDK.ConnectingStatus[] cameraStatus)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// アーカイブ用チャンネル選択 単一チャンネル
        /// </summary>
        /// <param name="channelNumber">選択するcamera番号 1-23 0は未サポート</param>
        public void ChangeArchiveCameraToSingle(int channelNumber)
        {
            // Saves the mode and speed, switches to one camera and re-issues the saved mode, as
            // SetSeek does. On failure the container is forced to Pause at speed zero and
            // ArchiveSeek is broadcast with -1, -1.
            ICVSDK.FEDef.PlayStateType backupPlayState = this.dataContainer.PlayState;
            ICVSDK.FEDef.PlaySpeedType backupPlaySpeed = this.dataContainer.PlaySpeed;

            if (this.dataContainer != null)
            {
                // 停止時は処理なし
                if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.Pause)
                {
                    // 再生中にする
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.PlayStart);
                }
            }

            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_ChangeArchiveCameraToSingle(channelNumber);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Pause;
                this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.zero;
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ArchiveSeek, -1, -1);
                return;
            }

            // Restored before re-issuing. The branches below convert backupPlaySpeed directly, so
            // they do not depend on this assignment.
            this.dataContainer.PlaySpeed = backupPlaySpeed;

            if (backupPlayState == ICVSDK.FEDef.PlayStateType.Play)
            {
                Play();
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.FastForward)
            {
                // Example: a saved FastForward at two gives 2, and FastForward sets its state
                // before converting 2 back to two.
                FastForward(ConvertIntToPlaySpeedType(backupPlaySpeed), null);
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.FastRewind)
            {
                FastRewind(ConvertIntToPlaySpeedType(backupPlaySpeed), null);
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.SlowForward)
            {
                SlowForward(ConvertIntToPlaySpeedType(backupPlaySpeed));
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.SlowRewind)
            {
                SlowRewind(ConvertIntToPlaySpeedType(backupPlaySpeed));
            }
            else
            {
                this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Pause;
                this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.zero;
            }
        }
        /// <summary>
        /// アーカイブ用チャンネル選択 ２チャンネル同時選択
        /// </summary>
        public void ChangeArchiveCameraToDouble()
        {
            // Same save, switch and restore steps as ChangeArchiveCameraToSingle, but showing two
            // channels.
            ICVSDK.FEDef.PlayStateType backupPlayState = this.dataContainer.PlayState;
            ICVSDK.FEDef.PlaySpeedType backupPlaySpeed = this.dataContainer.PlaySpeed;

            if (this.dataContainer != null)
            {
                // 停止時は処理なし
                if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.Pause)
                {
                    // 再生中にする
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.PlayStart);
                }
            }

            // On failure the container is forced to paused at speed zero and ArchiveSeek -1, -1 is
            // broadcast, as in the single-camera change.
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_ChangeArchiveCameraToDouble();
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Pause;
                this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.zero;
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ArchiveSeek, -1, -1);
                return;
            }

            this.dataContainer.PlaySpeed = backupPlaySpeed;

            if (backupPlayState == ICVSDK.FEDef.PlayStateType.Play)
            {
                Play();
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.FastForward)
            {
                FastForward(ConvertIntToPlaySpeedType(backupPlaySpeed), null);
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.FastRewind)
            {
                FastRewind(ConvertIntToPlaySpeedType(backupPlaySpeed), null);
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.SlowForward)
            {
                SlowForward(ConvertIntToPlaySpeedType(backupPlaySpeed));
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.SlowRewind)
            {
                SlowRewind(ConvertIntToPlaySpeedType(backupPlaySpeed));
            }
            else
            {
                this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Pause;
                this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.zero;
            }
        }
        /// <summary>
        /// アーカイブ用チャンネル選択 １子画面
        /// </summary>
        /// <param name="type">再生画面サイズ1子（大）画面か2子（小）画面か</param>
        /// <param name="channelNumber">選択するcamera番号 1-23 0は未サポート</param>
        public void ChangeArchiveOneCamera(ICVFESDK.VideoWindowType type, int channelNumber)
        {
            //外でもこれとおんなじ記述が書かれてたので引数のために書き込む
            //icvse-6834c001 startCheck
            ICVSDK.FEDef.PlayStateType backupPlayState = this.dataContainer.PlayState;
            // Same save and restore as the other channel changes; type chooses the large or small
            // window for the selected channel.
            ICVSDK.FEDef.PlaySpeedType backupPlaySpeed = this.dataContainer.PlaySpeed;

            if (this.dataContainer != null)
            {
                // 停止時は処理なし
                if (this.dataContainer.PlayState == ICVSDK.FEDef.PlayStateType.Pause)
                {
                    // 再生中にする
                    ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.PlayStart);
                }
            }
            //icvse-6834c001 endCheck
            
            ICVFESDK.ResultCode result = this.ctrlApiFile.VpuControl_FileOpeIF_ChangeArchiveOneCamera(type, channelNumber);
            // A failed change leaves playback paused, with ArchiveSeek -1, -1 broadcast, rather
            // than restoring the saved mode.
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
                this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Pause;
                this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.zero;
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.ArchiveSeek, -1, -1);
                return;
            }

            //icvse-6834c001 startCheck
            this.dataContainer.PlaySpeed = backupPlaySpeed;

            if (backupPlayState == ICVSDK.FEDef.PlayStateType.Play)
            {
                Play();
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.FastForward)
            {
                FastForward(ConvertIntToPlaySpeedType(backupPlaySpeed),null);
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.FastRewind)
            {
                FastRewind( ConvertIntToPlaySpeedType(backupPlaySpeed), null);
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.SlowForward)
            {
                SlowForward(ConvertIntToPlaySpeedType(backupPlaySpeed));
            }
            else if (backupPlayState == ICVSDK.FEDef.PlayStateType.SlowRewind)
            {
                SlowRewind(ConvertIntToPlaySpeedType(backupPlaySpeed));
            }
            else
            {
                this.dataContainer.PlayState = ICVSDK.FEDef.PlayStateType.Pause;
                this.dataContainer.PlaySpeed = ICVSDK.FEDef.PlaySpeedType.zero;
            }
            //icvse-6834c001 endCheck
        }

        /// <summary>
        /// ファイルから接続１１機器の状態を取得します。
        /// </summary>
        /// <param name="type">接続機器の状態を配列に入れて返す</param>
        public void GetConnectedCameraFromFile(out ICVFESDK.ConnectingStatus[] cameraStatus)
        {
            // cameraStatus is whatever the controller returned, even on failure; the error is only
            // logged and broadcast.
            ICVFESDK.ResultCode result = ctrlApiFile.VpuControl_FileOpeIF_GetConnectedCameraFromFile(out cameraStatus);
            if (result != ICVFESDK.ResultCode.Success)
            {
                ICVAPFW.Core.ICVApplication.AppLogger.Error(result.ToString());
                ICVSDK.FEUICommonData.BroadCast(this, BroadcastEventType.OutputMessageToStatus, (int)result);
            }
        }
        /// <summary>
        /// カメラの記録状態を取得する
        /// </summary>
        /// <param name="type">接続機器の状態を配列に入れて返す</param>
        public void GetCameraRecordingStatus(out ICVFESDK.SwitchValue[] recordingStatus)
        {
            throw new System.NotSupportedException();
        }

        public void InitCameraChannelStates()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// スナップショット一時ファイルの情報を持つクラス
        /// </summary>
        private class TmpSSFileInfo
        {
            /// <summary>
            /// SS一時作成ファイルのメイン保存ファイル名
            /// </summary>
            public string saveFileMain { get; set; }
            /// <summary>
            /// SS一時作成ファイルのサブ保存ファイル名
            /// </summary>
            public string saveFileSub { get; set; }
        }
    }
}
