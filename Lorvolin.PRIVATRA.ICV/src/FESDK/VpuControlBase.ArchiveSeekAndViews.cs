/*
 * Controls archive playback on a partial class. It can seek to a time, read back the current
 * playback time, and switch which camera channels show in single or main/sub view. Each public
 * method checks that archive mode is active and that a file is selected, and returns a ResultCode
 * instead of throwing. Seeking clamps the target time to the playing file's range and then sends
 * it to inCarVideoX; the call and the time format depend on the VPU version and the BWCUSB caller
 * check. The camera-switch methods delegate to the five-argument ChangeArchiveCamera and, on
 * success, store the main and sub channels and the view mode in fields that SetSeek and later
 * switches read back.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.SDK;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// VpuControlクラス
    /// </summary>
    public abstract partial class VpuControlBase : IVpuControl, IView, IDisposable, ILiveOperation, IMetaInformation, IExternalInput, ISnapShot, IFileOperation, IRestore
    {
        #region ライブ・アーカイブ共通メソッド

        #region アーカイブメソッド

        #region アーカイブ固有のメソッド

        /// <summary>
        /// 任意のストリームにおけるシーク位置を設定する
        /// </summary>
        /// <param name="streamId">ストリームの識別ID</param>
        /// <param name="dt">
        /// シーク先の日時
        /// </param>
        /// <returns>成否の戻り値</returns>
        public ResultCode SetSeek(int streamId, DateTime dt)
        {
            //アーカイブモード中の時のみ処理する

            InternalMode mode = this.GetMode();
            // The mode check runs before anything else, so no call reaches the video control
            // outside archive mode.
            if (mode != InternalMode.ARCHIVE_MODE)
            {
                //アーカイブモード以外のとき
                ICVApplication.AppLogger.Debug("{0} {1}", ResultCode.NotPlayForNoArchive.ToString(), mode.ToString());
                return ResultCode.NotPlayForNoArchive;
            }

            //playingFilePathがnullの時、アーカイブ再生を処理しない
            if (this.playingFilePath == null)
            {
                //ファイル未選択の時
                ICVApplication.AppLogger.Debug(ResultCode.NotPlayForNoSelectFile.ToString());
                return (ResultCode.NotPlayForNoSelectFile);
            }

            // The start and end times of the playing file come from GetPlayTimeInfo; a failure
            // code from it is logged and returned unchanged.
            PlayTimeInfo currentInfo;
            ResultCode ret = GetPlayTimeInfo(out currentInfo);
            if (ret != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            //dtが開始時刻以前の場合

            if (dt < currentInfo.StartTime)
            {
                // The lower clamp applies on every version: with StartTime 10:00:00.000, a request
                // for 09:59:30 seeks to 10:00:00.000.
                dt = currentInfo.StartTime;
            }

            //dtが終了時刻以降の場合

            if (vpuVersion <= VpuType.Ver20 && !FECtrlCommonData.isCallerBWCUSB() && dt > currentInfo.EndTime) //BWCUSB用搬出ツールの場合を除外する
            {
                // The upper clamp applies only to Ver20 and below outside BWCUSB. On the other
                // path a time after EndTime reaches PlaySyncJump unchanged.
                dt = currentInfo.EndTime;
            }


            // The same version and caller condition as the upper clamp chooses the call: Jump with
            // the CnvFromDateTime string, or PlaySyncJump with the millisecond string built below.
            if (vpuVersion <= VpuType.Ver20 && !FECtrlCommonData.isCallerBWCUSB()) //BWCUSB用搬出ツールの場合を除外する
            {
                string strDt = FEBaseUtil.CnvFromDateTime(dt);
                //ICVActiveX VPUモード
                if (!this.inCarVideoX.Jump(activeActXKey(), -1, strDt))
                {
                    ICVApplication.AppLogger.Error(dt.ToString());
                    // A failed jump logs the requested time and returns FailedSeek; no field of
                    // this class has been changed by then.
                    return ResultCode.FailedSeek;
                }
            }
            else
            {
                // Each part is formatted on its own and the separators are appended as literal
                // text, so the current culture cannot replace "/" or ":". The result is
                // "yyyy/MM/dd HH:mm:ss:fff", with a colon before the milliseconds; 14:05:09.250
                // becomes "14:05:09:250" after the date.
                StringBuilder sb = new StringBuilder(); //フォーマット文字列作成
                sb.Append(dt.ToString("yyyy"));
                sb.Append("/");
                sb.Append(dt.ToString("MM"));
                sb.Append("/");
                sb.Append(dt.ToString("dd"));
                sb.Append(" ");
                sb.Append(dt.ToString("HH"));
                sb.Append(":");
                sb.Append(dt.ToString("mm"));
                sb.Append(":");
                sb.Append(dt.ToString("ss"));
                sb.Append(":");
                sb.Append(dt.ToString("fff"));

                // A sub channel of 0 marks single view, as ChangeArchiveCameraToSingle stores it.
                // Both views send the same PlaySyncJump call with 0 as the second argument.
                if (this.lastSubViewChannelForArchive == 0)
                {
                    //シングル表示
                    if (!this.inCarVideoX.PlaySyncJump(activeActXKey(), 0, sb.ToString()))
                    {
                        ICVApplication.AppLogger.Error(sb.ToString());
                        return ResultCode.FailedSeek;
                    }
                }
                else
                {
                    if (!this.inCarVideoX.PlaySyncJump(activeActXKey(), 0, sb.ToString()))
                    {
                        ICVApplication.AppLogger.Error(sb.ToString());
                        return ResultCode.FailedSeek;
                    }
                }
            }

            // Success is returned only after the jump call reports true.
            return ResultCode.Success;
        }

        /// <summary>
        /// 任意のストリームにおけるシーク位置を取得する
        /// </summary>
        /// <param name="streamId">ストリームの識別ID</param>
        /// <param name="dt">指定時刻の格納用</param>
        /// <returns>成否の戻り値</returns>
        public ResultCode GetSeek(int streamId, out DateTime dt)
        {
            // The out value is set to the default DateTime (DateTime.MinValue) first, so it is
            // assigned on every early return.
            dt = new DateTime();

            //アーカイブモード中の時のみ処理する
            InternalMode mode = this.GetMode();
            if (mode != InternalMode.ARCHIVE_MODE)
            {
                //アーカイブモード以外の時
                ICVApplication.AppLogger.Debug("{0} {1}", ResultCode.NotPlayForNoArchive.ToString(), mode.ToString());
                return ResultCode.NotPlayForNoArchive;
            }

            //playingFilePathがnullの時、アーカイブ再生を処理しない
            if (this.playingFilePath == null)
            {
                //ファイル未選択の時
                ICVApplication.AppLogger.Debug(ResultCode.NotPlayForNoSelectFile.ToString());
                return ResultCode.NotPlayForNoSelectFile;
            }

            // The control reports the playback time as a string, using the same -1 argument that
            // Jump takes.
            string strDt = inCarVideoX.PlayTime(activeActXKey(), -1);

            // DateTime.Parse uses the current culture and throws FormatException on a string it
            // cannot read, instead of returning a result code.
            dt = DateTime.Parse(strDt);

            return ResultCode.Success;
        }

        #endregion

        #region 録画制御メソッド

        /// <summary>
        /// アーカイブモード、録画モードに従ってカメラの切替を実行する
        /// シングル表示に変更する
        /// </summary>
        /// <param name="channelNumber">切替え先のチャンネル</param>
        /// <returns>成否の戻り値</returns>
        public ResultCode ChangeArchiveCameraToSingle(int channelNumber)
        {
            // The version check comes before the mode check, so on Ver20 and below (outside
            // BWCUSB) NotSupportMethod is returned even when archive mode is off.
            if (vpuVersion <= VpuType.Ver20 && !FECtrlCommonData.isCallerBWCUSB()) //BWCUSB用搬出ツールの場合を除外する
            {
                return ResultCode.NotSupportMethod;
            }

            InternalMode mode = this.GetMode();
            if (mode != InternalMode.ARCHIVE_MODE)
            {
                //アーカイブモード以外の時
                ICVApplication.AppLogger.Debug("{0} {1}", ResultCode.NotPlayForNoArchive.ToString(), mode.ToString());
                return ResultCode.NotPlayForNoArchive;
            }

            //playingFilePathがnullの時、アーカイブ再生を処理しない
            if (this.playingFilePath == null)
            {
                //ファイル未選択の時
                ICVApplication.AppLogger.Debug(ResultCode.NotPlayForNoSelectFile.ToString());
                return ResultCode.NotPlayForNoSelectFile;
            }

            int main = channelNumber;
            // A sub channel of 0 is what single view means to SetSeek and the other switch
            // methods.
            int sub = 0;

            // changeCamera is true and no URL is given; this forwards through the four-argument
            // overload.
            ResultCode ret = this.ChangeArchiveCamera(main, sub, true, null);
            if (ret != ResultCode.Success)
            {
                // On failure the view mode is still set to Single and archive mode is finalized,
                // but the stored channel numbers keep their earlier values.
                this.lastArchiveViewMode = LastStandardViewMode.Single; // 最後に指示したシングル表示モードを表わす項目を更新
                this.FinalizeArchiveMode();
                ICVApplication.AppLogger.Error("ChangeArchiveCamera = {0}", ret);
                return ret;
            }

            // These fields are read by SetSeek to pick the view and by ChangeArchiveOneCamera to
            // fill in the monitor that is not being changed.
            this.lastMainViewChannelForArchive = main;
            this.lastSubViewChannelForArchive = sub;

            this.lastArchiveViewMode = LastStandardViewMode.Single; // 最後に指示したシングル表示モードを表わす項目を更新

            // The GUI is notified only after the fields hold the new channels.
            this.GUINotify(NotifyCode.ChangeArchiveCameraChannel, main, sub);

            return ResultCode.Success;
        }

        /// <summary>
        /// アーカイブモード、録画モードに従ってカメラの切替を実行する
        /// </summary>
        /// <param name="type">モニター種別</param>
        /// <param name="channelNumber">切替え先のチャンネル</param>
        /// <returns>成否の戻り値</returns>
        /// <remarks>メインサブモニタ搬出方式の場合のみ対応</remarks>
        public ResultCode ChangeArchiveOneCamera(VideoWindowType type, int channelNumber)
        {
            if (vpuVersion <= VpuType.Ver20 && !FECtrlCommonData.isCallerBWCUSB()) //BWCUSB用搬出ツールの場合を除外する
            {
                return ResultCode.NotSupportMethod;
            }

            InternalMode mode = this.GetMode();
            if (mode != InternalMode.ARCHIVE_MODE)
            {
                //アーカイブモード以外の時
                ICVApplication.AppLogger.Debug("{0} {1}", ResultCode.NotPlayForNoArchive.ToString(), mode.ToString());
                return ResultCode.NotPlayForNoArchive;
            }

            //playingFilePathがnullの時、アーカイブ再生を処理しない
            if (this.playingFilePath == null)
            {
                //ファイル未選択の時
                ICVApplication.AppLogger.Debug(ResultCode.NotPlayForNoSelectFile.ToString());
                return ResultCode.NotPlayForNoSelectFile;
            }

            int main = 0;
            int sub = 0;

            // Only one monitor changes and the other keeps its last channel. With main 2 and sub 3
            // stored, switching SUB to 4 gives main 2, sub 4. Any type other than MAIN takes the
            // sub branch.
            if (type == VideoWindowType.MAIN)
            {
                //メインモニタ切替
                main = channelNumber;
                sub = this.lastSubViewChannelForArchive;
            }
            else
            {
                //サブモニタの場合
                main = this.lastMainViewChannelForArchive;
                sub = channelNumber;
            }

            ResultCode ret = ChangeArchiveCamera(main, sub, true, null);
            if (ret != ResultCode.Success)
            {
                // On failure the mode is recorded as Double and archive mode is finalized; the
                // channel fields stay as they were.
                this.lastArchiveViewMode = LastStandardViewMode.Double; // 最後に指示したダブル(メインサブ)表示を表わす項目を更新
                this.FinalizeArchiveMode();
                ICVApplication.AppLogger.Error("");
                return ret;
            }

            //ダブル表示が成功した場合のみ記録
            this.lastDoubleViewChannelsForArchive[0] = main;
            // The pair is stored so that ChangeArchiveCameraToDouble can restore it.
            this.lastDoubleViewChannelsForArchive[1] = sub;

            this.lastMainViewChannelForArchive = main;
            this.lastSubViewChannelForArchive = sub;

            this.lastArchiveViewMode = LastStandardViewMode.Double; // 最後に指示したダブル(メインサブ)表示を表わす項目を更新

            GUINotify(NotifyCode.ChangeArchiveCameraChannel, main, sub);

            return ResultCode.Success;
        }

        /// <summary>
        /// アーカイブモード、録画モードに従ってカメラの切替を実行する
        /// </summary>
        /// <returns>成否の戻り値</returns>
        /// <remarks>メインサブモニタ搬出方式の場合のみ対応</remarks>
        public virtual ResultCode ChangeArchiveCameraToDouble()
        {
            if (vpuVersion <= VpuType.Ver20 && !FECtrlCommonData.isCallerBWCUSB()) //BWCUSB用搬出ツールの場合を除外する
            {
                return ResultCode.NotSupportMethod;
            }

            InternalMode mode = this.GetMode();
            if (mode != InternalMode.ARCHIVE_MODE)
            {
                //アーカイブモード以外の時
                ICVApplication.AppLogger.Debug("{0} {1}", ResultCode.NotPlayForNoArchive.ToString(), mode.ToString());
                return ResultCode.NotPlayForNoArchive;
            }

            //playingFilePathがnullの時、アーカイブ再生を処理しない
            if (this.playingFilePath == null)
            {
                //ファイル未選択の時
                ICVApplication.AppLogger.Debug(ResultCode.NotPlayForNoSelectFile.ToString());
                return ResultCode.NotPlayForNoSelectFile;
            }

            int main = 0;
            int sub = 0;

            // A stored main channel above 0 means an earlier double view succeeded, so that pair
            // is reused. Otherwise the pair is derived from which channels have files.
            if (this.lastDoubleViewChannelsForArchive[0] > 0)
            {
                main = this.lastDoubleViewChannelsForArchive[0];
                sub = this.lastDoubleViewChannelsForArchive[1];
            }
            else
            {
                // Index i stands for channel i + 1, covering channels 1 to 5.
                SwitchValue[] switches = new SwitchValue[5] { SwitchValue.Off, SwitchValue.Off, SwitchValue.Off,
                    SwitchValue.Off, SwitchValue.Off };
                for (int i = 0; i < switches.Length; ++i)
                {
                    // A channel is switched On only when its play list is non-null and non-empty.
                    List<string> PlayPathArray = this.getPlayList(this._changeArchiveCameraToDoubleDataTypeList(), i + 1);
                    if (PlayPathArray != null && PlayPathArray.Count != 0)
                        switches[i] = SwitchValue.On;
                }

                int n = 0;
                // The first two channels with files, in LiveDisplayChannelOrder, become main and
                // sub; later ones are counted but ignored. If only channels 3 and 5 have files and
                // 3 comes first in the order, main is 3 and sub is 5. With a single channel sub
                // stays 0, and with none both stay 0. Entries must lie in 1 to 5 to index
                // switches.
                for (int i = 0; i < ConstDefine.LiveDisplayChannelOrder.Length; ++i)
                {
                    int plgNum = ConstDefine.LiveDisplayChannelOrder[i];
                    if (switches[plgNum - 1] == SwitchValue.Off)
                        continue;   // ファイルを含んでいないCH.

                    if (n == 0)
                    {
                        //メインモニタ切替
                        main = plgNum;
                    }
                    else if (n == 1)
                    {
                        //サブモニタの場合
                        sub = plgNum;
                    }
                    ++n;
                }
            }

            // This calls the five-argument overload directly, with null as the last argument.
            ResultCode ret = this.ChangeArchiveCamera(main, sub, true, null, null);
            if (ret != ResultCode.Success)
            {
                // The failure handling matches ChangeArchiveOneCamera: Double is recorded and
                // archive mode is finalized.
                this.lastArchiveViewMode = LastStandardViewMode.Double; // 最後に指示したダブル(メインサブ)表示を表わす項目を更新
                this.FinalizeArchiveMode();
                ICVApplication.AppLogger.Error("ChangeArchiveCamera = {0}", ret);
                return ret;
            }

            //ダブル表示が成功した場合のみ記録
            this.lastDoubleViewChannelsForArchive[0] = main;
            // Only a successful switch updates the remembered pair, so a failed attempt does not
            // replace the pair reused above.
            this.lastDoubleViewChannelsForArchive[1] = sub;

            this.lastMainViewChannelForArchive = main;
            this.lastSubViewChannelForArchive = sub;
            this.lastArchiveViewMode = LastStandardViewMode.Double; // 最後に指示したダブル(メインサブ)表示を表わす項目を更新

            this.GUINotify(NotifyCode.ChangeArchiveCameraChannel, main, sub);

            return ResultCode.Success;
        }

        /// <summary>
        /// メインサブ表示、シングル表示、全CH表示を切り分けてカメラ切り替えを呼び出す
        /// </summary>
        /// <param name="mainChannel">メインチャンネル</param>
        /// <param name="subChannel">サブチャンネル</param>
        /// <param name="changeCamera">カメラ(録画対象CH)を変えるかどうか</param>
        /// <param name="url">再生するファイル名、ネットワーク中継の場合はURL</param>
        /// <returns>成功した場合はSuccessを返す、ないときはファイル無し戻り値を返す</returns>
        protected ResultCode ChangeArchiveCamera(int mainChannel, int subChannel, bool changeCamera, string url)
        {
            // The four-argument form forwards to the five-argument overload with null as the fifth
            // argument.
            return ChangeArchiveCamera(mainChannel, subChannel, changeCamera, url, null);
        }

        #endregion

        #endregion

        #endregion
    }
}
