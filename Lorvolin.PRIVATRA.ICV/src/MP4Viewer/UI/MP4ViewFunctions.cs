/*
 * Drives MP4 playback for the viewer UI by forwarding play, pause, seek, frame-step, fast or slow
 * forward and rewind, and audio-mute requests to an archive controller API fetched in the
 * constructor. After successful playback calls it records the new mode and speed in the shared
 * FEUICommonData.mp4DataContainer, and it keeps the resume position in
 * FEUICommonData.mp4PlayingNowTime, which SetSeek writes and Play reads. Failed play, pause, seek
 * and speed commands are logged and broadcast as MP4ViewerError, and the shared state is left as
 * it was. The int-to-PlaySpeedType conversion reads PlayState, so the four fast and slow methods
 * set the state before converting the speed. Other members throw NotSupportedException, except
 * three busy checks that return false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;


using Lorvolin.PRIVATRA.ICV.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.FESDK.DVD;
using Lorvolin.PRIVATRA.ICV.COMMON;
using ThoughtWorks.QRCode.Codec;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.MP4Viewer.UI {
    /// <summary>
    /// Holds no playback state of its own apart from the controller handle. Position, mode and
    /// speed all live in FEUICommonData, so any other code that writes those fields changes what
    /// Play, SetSeek and the speed conversions see here.
    /// </summary>
    public class MP4ViewFunctions : IViewFunctions {
        /// <summary>
        /// Controller handle assigned only in the constructor. Every working MP4 method calls
        /// through it without a null check, so playback calls depend on the constructor having
        /// obtained a usable API.
        /// </summary>
        private IICVAVVArchiveControllerAPI ctrlApiArchive;

        public MP4ViewFunctions() {
            // Looked up through ICVApplication.GetApi with the key "ControllerProcess". What
            // happens when nothing is registered under that key depends on GetApi and is not
            // handled here.
            ctrlApiArchive = ICVApplication.GetApi<IICVAVVArchiveControllerAPI>("ControllerProcess");
        }



        #region [Not Support Apis]

        //archive以外はexceptionを返す
        public void SetNewClassify(Classify value) {
            // Classification is not available in this viewer. The setter throws before touching
            // any state, so a caller that expects the Classify value to be stored must catch
            // NotSupportedException.
            throw new NotSupportedException();
        }
        //archive以外はexceptionを返す
        public Classify GetNewClassify() {
            // Throws instead of returning null or a default Classify, so callers cannot test for
            // support by inspecting a return value.
            throw new NotSupportedException();
        }
        //archive以外はexceptionを返す
        public ResultCode GetPlayFileList(out List<string> fileList, int timeout) {
            // Throws before the out list is assigned, so no file list and no ResultCode ever reach
            // the caller. The timeout argument has no effect on this.
            throw new NotSupportedException();
        }

        //archive以外はexceptionを返す  #71 240
        public ResultCode GerRecStartType(string file, out RecStartType recType) {
            // Throws, so the out recType is never set and the caller receives no ResultCode.
            throw new NotSupportedException();
        }

        //archive以外はexceptionを返す
        public ResultCode SelectFile(string file) {
            // Neither SelectFile overload opens a file. Playback in this class always goes
            // directly to the controller's MP4 viewer, and every controller call here passes 0 as
            // its first argument.
            throw new NotSupportedException();
        }

        //archive以外はexceptionを返す
        public ResultCode SelectFile(string file, StreamFiles streamFiles) {
            // The StreamFiles overload behaves like the plain one: it throws regardless of its
            // arguments.
            throw new NotSupportedException();
        }
        #endregion

        #region [MP4Viewer IViewFunctions]

        /// <summary>
        /// mp4再生中かを返す
        /// </summary>
        /// <returns>True=mp4再生中、False=not mp4再生中</returns>
        public bool IsPlaying() {
            // Reads the controller's live status rather than mp4DataContainer.PlayState. The
            // answer therefore reflects the player even after a failed command has left the
            // container showing the previous mode.
            return ctrlApiArchive.MP4Viewer_IsPlaying();
        }

        /// <summary>
        /// mp4再生START
        /// 再生位置は保存値、もしくは#77 70指定時間で再生
        /// </summary>
        public void Play() {
            // The start point is the shared mp4PlayingNowTime, which SetSeek sets before it
            // resumes. As a result, Play called after a seek starts at the seek target rather than
            // at the old position.
            TimeSpan playStartTS = FEUICommonData.mp4PlayingNowTime;
            // Zero or negative positions are replaced by 33 ms, for example after a seek to tick
            // 0. The substitute is written back, so later readers of mp4PlayingNowTime also see 33
            // ms instead of zero.
            if (playStartTS.Ticks <= 0) {
                //0秒時には再生しない
                playStartTS = new TimeSpan(0, 0, 0, 0, 33);
                FEUICommonData.mp4PlayingNowTime = playStartTS;
            }

            // Playback is started by time through MP4Util.CnvFromTimeSpan, even when the player
            // was only paused. This means Play always re-positions the player to
            // mp4PlayingNowTime.
            ResultCode rtn = ctrlApiArchive.MP4Viewer_PlayByTime(0,
                    MP4Util.CnvFromTimeSpan(playStartTS)
                    );
            if (rtn == ResultCode.Success) {
                // A successful Play always shows state Play with speed X3. The reverse converter
                // maps X3 to controller value 1, but SetSeek does not use that value for state
                // Play; it calls Play again, which re-applies X3.
                FEUICommonData.mp4DataContainer.PlayState = PlayStateType.Play;
                FEUICommonData.mp4DataContainer.PlaySpeed = PlaySpeedType.X3;
            } else {
                // This is the failure pattern shared by the playback commands. The ResultCode name
                // is logged at Error level, then MP4ViewerError is broadcast with the numeric
                // code. PlayState and PlaySpeed are not touched, so the panel keeps showing the
                // mode from before the call.
                ICVApplication.AppLogger.Error(rtn.ToString());
                FEUICommonData.BroadCast(this, BroadcastEventType.MP4ViewerError, (int)rtn);
            }
        }

        /// <summary>
        /// mp4再生位置だけ変更
        /// </summary>
        public void QuickReplay(long position) {
            // Pause(false) is called first so that, if it succeeds, PlayState is already Pause.
            // SetSeek then takes its final branch and does not restart playback itself, which
            // leaves this method's Play as the only restart.
            Pause(false);
            // The position is a tick count (TimeSpan.FromTicks), for example 50,000,000 ticks = 5
            // s. SetSeek stores it in mp4PlayingNowTime, which is where the Play below reads its
            // start point.
            SetSeek(position);
            // Waits 100 ms while pumping UI messages between the seek and the restart. A
            // successful SetSeek has already waited 150 ms, so about 250 ms pass before Play.
            WPFUtil.SleepWithDoEvents(100);
            // Restarts from the new position at speed X3. A seek to tick 0 therefore starts at 33
            // ms, because of the substitution inside Play.
            Play();
        }

        /// <summary>
        /// mp4再生停止
        /// noStateChangeをfalseにしたらStateを停止状態にするけど、trueにしたらmp4viewer.dllで指定した倍速状態のままで
        /// </summary>
        /// <param name="noStateChange"></param>
        public void Pause(bool noStateChange) {
            // Only the controller pause is issued here. Whether the shared display state changes
            // depends on noStateChange and on the call succeeding.
            ResultCode rtn = ctrlApiArchive.MP4Viewer_Pause(0);
            if (ResultCode.Success == rtn) {
                // With noStateChange true, PlayState and PlaySpeed stay as they were, so a panel
                // showing FastForward at X4F keeps showing that after the player stops.
                if (noStateChange == false) {
                    FEUICommonData.mp4DataContainer.PlayState = PlayStateType.Pause;  //パネル表示の通常状態
                    // Pause with X2 is the resting pair for the container. Frame stepping and
                    // SetSeek's fallback branch write the same pair, and X2 is also what the int
                    // converter returns for 0 and for unknown values.
                    FEUICommonData.mp4DataContainer.PlaySpeed = PlaySpeedType.X2; //パネル表示の00倍速は通常
                }
            } else {
                // The failure path is the same as in Play. Even with noStateChange false, a failed
                // pause leaves the previous PlayState in place.
                ICVApplication.AppLogger.Error(rtn.ToString());
                FEUICommonData.BroadCast(this, BroadcastEventType.MP4ViewerError, (int)rtn);
            }
        }

        /// <summary>
        /// 再生中のファイルの一つ前の録画ファイルをmp4再生（archive以外はexception）
        /// </summary>
        /// <param name="file"></param>
        public void Previous(string file) {
            // Previous and Next, in both overloads, throw without contacting the controller.
            // Stepping between recorded files is not done by this MP4 viewer.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 再生中のファイルの一つ前の録画ファイルをmp4再生（archive以外はexception）
        /// </summary>
        /// <param name="file"></param>
        /// <param name="streamFiles"></param>
        public void Previous(string file, StreamFiles streamFiles) {
            // The StreamFiles variant ignores its arguments and throws like the single-file
            // variant.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 再生中のファイルの一つ先の録画ファイルをmp4再生（archive以外はexception）
        /// </summary>
        /// <param name="file"></param>
        public void Next(string file) {
            // Throws unconditionally; no next file is opened and the shared playback state is
            // untouched.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 再生中のファイルの一つ先の録画ファイルをmp4再生（archive以外はexception）
        /// </summary>
        /// <param name="file"></param>
        /// <param name="streamFiles"></param>
        public void Next(string file, StreamFiles streamFiles) {
            // Same as the other Next overload: NotSupportedException regardless of streamFiles.
            throw new NotSupportedException();
        }

        /// <summary>
        /// mp4再生でframe単位で戻る
        /// </summary>
        public void FrameRewind() {
            // Steps back one frame through the controller. On success the player is treated as
            // stopped, so the container gets the same Pause/X2 pair that Pause(false) writes.
            ResultCode rtn = ctrlApiArchive.MP4Viewer_PrevFrame(0);
            if (ResultCode.Success == rtn) {
                FEUICommonData.mp4DataContainer.PlayState = PlayStateType.Pause;  //frame単位で戻るから、0倍速になるよね
                FEUICommonData.mp4DataContainer.PlaySpeed = PlaySpeedType.X2; //0倍速は通常の2
            } else {
                ICVApplication.AppLogger.Error(rtn.ToString());
                FEUICommonData.BroadCast(this, BroadcastEventType.MP4ViewerError, (int)rtn);
            }
        }

        /// <summary>
        /// mp4再生でframe単位で進む
        /// </summary>
        public void FrameForward() {
            // Mirror of FrameRewind for one frame forward. The state written is identical, so the
            // panel cannot tell from the container which direction the last step went.
            ResultCode rtn = ctrlApiArchive.MP4Viewer_NextFrame(0);
            if (ResultCode.Success == rtn) {
                FEUICommonData.mp4DataContainer.PlayState = PlayStateType.Pause; //frame単位で進むから、0倍速になるよね
                FEUICommonData.mp4DataContainer.PlaySpeed = PlaySpeedType.X2; //0倍速は通常の2
            } else {
                ICVApplication.AppLogger.Error(rtn.ToString());
                FEUICommonData.BroadCast(this, BroadcastEventType.MP4ViewerError, (int)rtn);
            }
        }

        /// <summary>
        /// mp4再生で指定倍速で戻る
        /// </summary>
        /// <param name="speed">int額　0:x0、1:x1、2:x2、3:x3、4:x4、20:x20 の倍速</param>
        /// <param name="jumptime"></param>
        public void FastRewind(int speed, string jumptime) {
            // The speed value goes to the controller unchanged. Only the displayed PlaySpeedType
            // is derived from it afterwards.
            ResultCode rtn = ctrlApiArchive.MP4Viewer_BackwardPlay(0, speed);
            if (ResultCode.Success == rtn) {
                // PlayState must be written before ConvertIntToPlaySpeedType runs, because cases 2
                // and 4 branch on it. For example, speed 2 here yields X4F, while the same 2
                // through SlowRewind yields X4.
                FEUICommonData.mp4DataContainer.PlayState = PlayStateType.FastRewind;  //backward 再生
                FEUICommonData.mp4DataContainer.PlaySpeed = ConvertIntToPlaySpeedType(speed);
            } else {
                ICVApplication.AppLogger.Error(rtn.ToString());
                FEUICommonData.BroadCast(this, BroadcastEventType.MP4ViewerError, (int)rtn);
            }
        }

        /// <summary>
        /// mp4再生で指定倍速で進む
        /// </summary>
        /// <param name="speed">int額　0:x0、1:x1、2:x2、3:x3、4:x4、20:x20 の倍速</param>
        /// <param name="jumptime"></param>
        public void FastForward(int speed, string jumptime) {
            // Same flow as FastRewind but forward. The controller gets the raw speed; the
            // container gets FastForward plus the converted speed.
            ResultCode rtn = ctrlApiArchive.MP4Viewer_ForwardPlay(0, speed);
            if (ResultCode.Success == rtn) {
                // If this assignment came after the conversion, speed 4 requested from a paused
                // state would fall into neither branch of case 4 and display X2 instead of X20F.
                FEUICommonData.mp4DataContainer.PlayState = PlayStateType.FastForward;  //forward 再生
                FEUICommonData.mp4DataContainer.PlaySpeed = ConvertIntToPlaySpeedType(speed);
            } else {
                ICVApplication.AppLogger.Error(rtn.ToString());
                FEUICommonData.BroadCast(this, BroadcastEventType.MP4ViewerError, (int)rtn);
            }
        }

        /// <summary>
        /// mp4再生でスロー再生で戻る
        /// </summary>
        /// <param name="speed"></param>
        public void SlowRewind(int speed) {
            // Slow backward play with the raw speed passed through. The display state is again set
            // first so the conversion sees SlowRewind.
            ResultCode rtn = ctrlApiArchive.MP4Viewer_SlowBackwardPlay(0, speed);
            if (ResultCode.Success == rtn) {
                // Under SlowRewind, speed 2 converts to X4 and speed 4 to X8, not the fast-play
                // X4F and X20F.
                FEUICommonData.mp4DataContainer.PlayState = PlayStateType.SlowRewind; //slow backward
                FEUICommonData.mp4DataContainer.PlaySpeed = ConvertIntToPlaySpeedType(speed);
            } else {
                ICVApplication.AppLogger.Error(rtn.ToString());
                FEUICommonData.BroadCast(this, BroadcastEventType.MP4ViewerError, (int)rtn);
            }
        }

        /// <summary>
        /// mp4再生でスロー再生で進む
        /// </summary>
        /// <param name="speed"></param>
        public void SlowForward(int speed) {
            // Forward counterpart of SlowRewind. The controller call, state-before-speed order and
            // error handling are the same.
            ResultCode rtn = ctrlApiArchive.MP4Viewer_SlowForwardPlay(0, speed);
            if (ResultCode.Success == rtn) {
                // For example, SlowForward(4) succeeds, PlayState becomes SlowForward, and the
                // conversion then returns X8.
                FEUICommonData.mp4DataContainer.PlayState = PlayStateType.SlowForward; //slow forward
                FEUICommonData.mp4DataContainer.PlaySpeed = ConvertIntToPlaySpeedType(speed);
            } else {
                ICVApplication.AppLogger.Error(rtn.ToString());
                FEUICommonData.BroadCast(this, BroadcastEventType.MP4ViewerError, (int)rtn);
            }
        }

        /// <summary>
        /// fef.dll の int type倍速 を ICV Viewer .Exe であつかうPlaySpeedTypeに変更
        /// </summary>
        /// <param name="speed"></param>
        /// <returns></returns>
        private PlaySpeedType ConvertIntToPlaySpeedType(int speed) {
            //ICVと同じでありA003PJ7。CPLD起因で00倍速はしないのが前提。
            PlaySpeedType retSpeed = PlaySpeedType.X2;
            // Maps a controller speed to the displayed PlaySpeedType. Values 0, 1 and 20 map the
            // same way in every state; 2 and 4 depend on whether the current PlayState is a fast
            // or slow mode; anything else, including 3, falls back to X2.
            switch (speed) {
                case 0:
                    // 0 and the default case both give X2, the same value the Pause paths write,
                    // so an unknown speed displays as normal.
                    retSpeed = PlaySpeedType.X2;
                    break;
                case 1:
                    // 1 gives X3, the pair used by a successful Play.
                    retSpeed = PlaySpeedType.X3;
                    break;
                case 2:
                    // Fast modes give X4F, slow modes give X4. Any other state (Play, Pause)
                    // matches neither branch and keeps the X2 the method started with.
                    if ((FEUICommonData.mp4DataContainer.PlayState == PlayStateType.FastForward)
                        || (FEUICommonData.mp4DataContainer.PlayState == PlayStateType.FastRewind)) {
                        retSpeed = PlaySpeedType.X4F;
                    } else if ((FEUICommonData.mp4DataContainer.PlayState == PlayStateType.SlowForward)
                        || (FEUICommonData.mp4DataContainer.PlayState == PlayStateType.SlowRewind)) {
                        retSpeed = PlaySpeedType.X4;
                    }
                    break;
                case 4:
                    // Fast modes give X20F, slow modes give X8. As with case 2, a non-fast,
                    // non-slow state leaves X2.
                    if ((FEUICommonData.mp4DataContainer.PlayState == PlayStateType.FastForward)
                        || (FEUICommonData.mp4DataContainer.PlayState == PlayStateType.FastRewind)) {
                        retSpeed = PlaySpeedType.X20F;
                    } else if ((FEUICommonData.mp4DataContainer.PlayState == PlayStateType.SlowForward)
                        || (FEUICommonData.mp4DataContainer.PlayState == PlayStateType.SlowRewind)) {
                        retSpeed = PlaySpeedType.X8;
                    }
                    break;
                case 20:
                    // 20 gives S independent of PlayState.
                    retSpeed = PlaySpeedType.S;
                    break;
                default:  //通常とおなじ
                    retSpeed = PlaySpeedType.X2;
                    break;
            }

            return retSpeed;
        }

        /// <summary>
        /// PlaySpeedType を fef.dll の int type倍速 に変更
        /// </summary>
        /// <param name="speedType"></param>
        /// <returns></returns>
        private int ConvertIntToPlaySpeedType(PlaySpeedType speedType) {
            // Reverse mapping used by SetSeek to re-issue the pre-seek speed. It folds pairs
            // together: X4 and X4F both become 2, X8 and X20F both become 4. The enum is recovered
            // only because the int converter later re-reads the same fast or slow PlayState.
            int retSpeed = 0; //Parameter.SPEED_2 は 0
            switch (speedType) {
                // X2 maps to 0, which is also the result for any PlaySpeedType not listed below.
                case PlaySpeedType.X2:
                    retSpeed = 0; //fefLib.Parameter.SPEED_2
                    break;
                case PlaySpeedType.X3:
                    retSpeed = 1; //fefLib.Parameter.SPEED_3
                    break;
                case PlaySpeedType.X4:
                // Both 4x variants share controller value 2. Which one comes back depends on the
                // PlayState at the time of the int-to-enum conversion.
                case PlaySpeedType.X4F:
                    retSpeed = 2; //fefLib.Parameter.SPEED_4
                    break;
                case PlaySpeedType.X8:
                // X8 and X20F both send 4. For example, a captured X20F in FastRewind becomes 4,
                // then FastRewind sets state FastRewind and converts 4 back to X20F.
                case PlaySpeedType.X20F:  //ICVの表示はX20のはずだが、fef.dllだとX8なので、X20だったらX8にするしかない
                    retSpeed = 4; //fefLib.Parameter.SPEED_8_OR_3
                    break;
                case PlaySpeedType.S:
                    // S round-trips exactly: S to 20 here, and 20 back to S in every state.
                    retSpeed = 20; //fefLib.Parameter.SPEED_SMOOTH
                    break;
                default:
                    retSpeed = 0; //通常
                    break;
            }

            return retSpeed;
        }


        /// <summary>
        /// mp4再生中の音声を消すor復旧させる。
        /// </summary>
        /// <param name="audioInCh"></param>
        /// <param name="mode"></param>
        public void SelectAudioMute(int audioInCh, AudioOutputMode mode) {
            String text = String.Format(ICVResource.GetString("Log.Data_Audio"), (audioInCh + 1));
            // Channel and mode are passed straight to the controller. Nothing in mp4DataContainer
            // records the mute state, so the panel learns nothing from this call.
            ResultCode rtn = ctrlApiArchive.MP4Viewer_AudioMute(audioInCh, mode);
            // A failed mute is logged only at Debug level and is not broadcast. Unlike the
            // playback commands, it produces no MP4ViewerError for the UI.
            if (ResultCode.Success != rtn) {
                ICVApplication.AppLogger.Debug(rtn.ToString());
            }
        }
        #endregion

        #region [File IViewFunctions]
        /// <summary>
        /// growthだと、playing中に画面右クリック->add bookmarkすると、録画中のファイルで生成と再生中ファイルで生成(used in playing back)が可能になっているが、
        /// archiveだとできない。
        /// </summary>
        /// <param name="bookmark"></param>
        public void AddBookmarkAtArchive(Bookmark bookmark) {
            // Adding bookmarks is not supported in this viewer, whether during playback or
            // otherwise; any call throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growth追加じゃ
        /// </summary>
        /// <param name="classify"></param>
        public void AddClassify(Classify classify) {
            // Throws; no classification is added and no controller call is made.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growth追加じゃ
        /// </summary>
        /// <param name="urls"></param>
        /// <returns></returns>
        public List<StreamFiles> ConvertPlayFileList(List<string> urls) {
            // Throws instead of converting URLs. Callers get no StreamFiles list, not even an
            // empty one.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growth追加じゃ
        /// </summary>
        /// <param name="position"></param>
        public void SetSeek(long position) {
            // The pre-seek mode and speed are captured first, because the resume branches below
            // call methods that overwrite both fields.
            PlayStateType playState = FEUICommonData.mp4DataContainer.PlayState;
            PlaySpeedType playSpeed = FEUICommonData.mp4DataContainer.PlaySpeed;
            // position is interpreted as ticks of 100 ns. For example, 10,000,000 becomes 1 s.
            TimeSpan toPosTs = TimeSpan.FromTicks(position);
            // Stored before the controller call, so mp4PlayingNowTime holds the target even if the
            // seek fails. A later Play would then start from the requested point.
            FEUICommonData.mp4PlayingNowTime = toPosTs;
            //main stream file open function async
            ResultCode rtn = ctrlApiArchive.MP4Viewer_SetSeek(0, MP4Util.CnvFromTimeSpan(toPosTs));
            if (rtn == ResultCode.Success) {
                // On success, waits 150 ms while pumping UI messages before restarting the
                // previous mode.
                WPFUtil.SleepWithDoEvents(150);  //非同期の縛り。間に入れているが不要かも
                //fefでの再生状態を維持しているつもりだけど
                FEUICommonData.mp4DataContainer.PlaySpeed = playSpeed;
                if (playState == PlayStateType.Play) {
                    // A playing viewer restarts through Play, which starts at the new
                    // mp4PlayingNowTime and resets speed to X3.
                    Play();
                } else if (playState == PlayStateType.FastForward) {
                    // PlayState still holds the pre-seek FastForward here. A captured X4F
                    // therefore becomes 2 and converts back to X4F inside FastForward.
                    FastForward(ConvertIntToPlaySpeedType(FEUICommonData.mp4DataContainer.PlaySpeed), null);
                } else if (playState == PlayStateType.FastRewind) {
                    // Same round trip for rewinding. For example, X20F becomes 4, which becomes
                    // X20F again because FastRewind sets state FastRewind before converting.
                    FastRewind(ConvertIntToPlaySpeedType(FEUICommonData.mp4DataContainer.PlaySpeed), null);
                } else if (playState == PlayStateType.SlowForward) {
                    // Slow modes round-trip through the slow branches. For example, X8 becomes 4
                    // and comes back as X8.
                    SlowForward(ConvertIntToPlaySpeedType(FEUICommonData.mp4DataContainer.PlaySpeed));
                } else if (playState == PlayStateType.SlowRewind) {
                    // SlowRewind resumes the same way with the restored slow speed.
                    SlowRewind(ConvertIntToPlaySpeedType(FEUICommonData.mp4DataContainer.PlaySpeed));
                } else { //通常とおなじ
                    // Pause and any other state end paused at X2. No pause command is sent here,
                    // because the player is not restarted.
                    FEUICommonData.mp4DataContainer.PlayState = PlayStateType.Pause; //Pause
                    FEUICommonData.mp4DataContainer.PlaySpeed = PlaySpeedType.X2;
                }
            } else {
                // On a failed seek, the mode and speed stay as captured, but the stored position
                // has already moved to the target.
                ICVApplication.AppLogger.Error(rtn.ToString());
                FEUICommonData.BroadCast(this, BroadcastEventType.MP4ViewerError, (int)rtn);
            }

        }

        #endregion

        #region [FUNC-MEDIA MODEL]
        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public ResultCode GetSeek(out DateTime dt) {
            // Throws, so the out DateTime is never assigned. This viewer keeps its position only
            // as the TimeSpan in mp4PlayingNowTime.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="mark"></param>
        /// <returns></returns>
        public ResultCode CreateBookmark(Bookmark mark) {
            // Creating bookmarks, snapshots and card capacity queries all throw in this viewer,
            // with no controller involvement.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <returns></returns>
        public ResultCode CreateSnapShot() {
            // Neither CreateSnapShot overload captures anything; the flags of the longer one have
            // no effect.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <returns></returns>
        public ResultCode CreateSnapShot(bool isStabilize, bool datetime, bool trigger, bool vehicleid, bool officerid, bool cameraid) {
            // Throws whatever combination of isStabilize, datetime, trigger and id flags is
            // passed.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <returns></returns>
        public CapacityInfo GetCardCapacityInfo() {
            // Throws instead of returning an empty CapacityInfo.
            throw new NotSupportedException();
        }

        #endregion

        #region [SYS MODEL]
        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <returns></returns>
        public ResultCode ToOfficerMode() {
            // Mode switches and admin or officer queries from here down to
            // GetLocalTimeFromFilePath are not supported; each one throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <returns></returns>
        public ResultCode ToConfigModeForRemoteSetting() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <returns></returns>
        public ResultCode ToVPUForServerIP() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        public LoginPermission IsAdmin(string loginUser) {
            // Throws rather than reporting a LoginPermission, so no permission level can be read
            // through this viewer.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <returns></returns>
        public OfficerNameList GetAdminList() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <returns></returns>
        public bool IsContainCamera1() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="speed"></param>
        /// <returns></returns>
        public ResultCode SetRadarGunSpeed(int[] speed) {
            // The array overload of SetRadarGunSpeed throws; the int overload further down also
            // throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public ResultCode GetMetaInfo(ref MetaInfo info) {
            // All three GetMetaInfo overloads throw, so the ref MetaInfo argument comes back
            // exactly as the caller passed it.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same as the other overloads: the name is not looked up.
        /// </summary>
        public ResultCode GetMetaInfo(string name, ref MetaInfo info) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="name"></param>
        /// <param name="info"></param>
        /// <param name="anotherBookmark"></param>
        /// <returns></returns>
        public ResultCode GetMetaInfo(string name, ref MetaInfo info, string anotherBookmark) {
            // The anotherBookmark variant also throws before reading any argument.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="timeZone"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public ResultCode GetLocalTimeFromFilePath(string filePath, string timeZone, out DateTime dt) {
            // Throws, so the out DateTime is left unassigned and no time-zone conversion happens.
            throw new NotSupportedException();
        }
        #endregion

        #region [FILE PATH MODEL]
        public string GetRemoteSettingFile() {
            // No remote setting file path is produced; the call throws.
            throw new NotSupportedException();
        }
        #endregion

        #region [FORCE MODEL]
        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="fileFilter"></param>
        /// <returns></returns>
        public string OpenFileDialog(string fileFilter) {
            // None of the file or folder dialogs are shown from this class; each overload throws
            // before any UI appears.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws regardless of defaultFolder.
        /// </summary>
        public string OpenFolderDialog(string defaultFolder) {
            throw new NotSupportedException();
        }
        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="fileFilter"></param>
        /// <param name="defaultName"></param>
        /// <param name="defaultExt"></param>
        /// <returns></returns>
        public string SaveFileDialog(string fileFilter, string defaultName, string defaultExt) {
            // The three-argument save dialog throws.
            throw new NotSupportedException();
        }
        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="fileFilter"></param>
        /// <param name="defaultName"></param>
        /// <param name="defaultExt"></param>
        /// <param name="initDir"></param>
        /// <returns></returns>
        public string SaveFileDialog(string fileFilter, string defaultName, string defaultExt, string initDir) {
            // The overload with initDir throws as well.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <returns></returns>
        public void ForceCloseOpenFileFolderDialog() {
            // Since this class opens no dialogs, there is nothing to close; the call throws.
            throw new NotSupportedException();
        }
        #endregion

        #region [SNAP SHOT]
        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="auto"></param>
        public void AutoUpload(bool auto) {
            // Auto-upload cannot be toggled here in either direction.
            throw new NotSupportedException();
        }

        #endregion

        #region [VIEWER PLAYING]
        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <returns></returns>
        public int GetAddMsecWhenSortDuplicationAVFile(string url) {
            // Throws for every url; no millisecond offset is computed.
            throw new NotSupportedException();
        }

        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Object ExtendCommand(int id, Object param) {
            // Generic extension commands are not dispatched; any id throws.
            throw new NotSupportedException();
        }
        #endregion

        #region [Camera]
        /// <summary>
        /// growthじゃ
        /// </summary>
        /// <param name="dspflag"></param>
        public void SetClassifyDialogDsp(bool dspflag) {
            // Throws for both true and false.
            throw new NotSupportedException();
        }

        public bool CheckFilePath(string file) {
            // Path checks and key lookups are not performed by this viewer.
            throw new NotSupportedException();
        }

        public string GetFileKey(string file) {
            // Throws instead of deriving a key from the file name.
            throw new NotSupportedException();
        }


        /// <summary>
        /// 以下は、IICVAVVArchiveControllerAPIのGrowth追加Methodだから実装しない要素。
        /// </summary>

        public ResultCode SetAudioMuteAllOff() {
            // Audio-mute reset, camera IR initialisation and classify case-file lookups throw. For
            // audio, SelectAudioMute is the supported path in this class.
            throw new NotSupportedException();
        }
        public ResultCode SetCameraIRModeToInit() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The DefaultInfo overload of SetCameraIRModeToInit throws just like the parameterless
        /// one.
        /// </summary>
        public ResultCode SetCameraIRModeToInit(DefaultInfo defInfo) {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Throws, so neither out string is assigned.
        /// </summary>
        public ResultCode GetClassifyCaseFileInfo(string filePath, out string classify, out string number) {
            throw new NotSupportedException();
        }

        #endregion

        #region [VF]

        #region [VF DataTransfer]
        /// <summary>
        /// Everything in the VF region throws: uploads, buffering, SD listings, restore, recording
        /// status and the camera controls that follow.
        /// </summary>
        public ResultCode StartUploading(string ipAddress, int port) {
            throw new NotSupportedException();
        }

        public ResultCode StopUploading() {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF PlayControl]
        /// <summary>
        /// Throws; there is no buffering in this viewer to stop.
        /// </summary>
        public void StopBuffering() {
            throw new NotSupportedException();
        }

        #endregion

        #region [VF FileTransfer]
        /// <summary>
        /// Throws, so none of the four out arrays are assigned.
        /// </summary>
        public ResultCode GetFileListInSd(out StreamFiles[] list, out object[] bufStatus, out object[] upStatus, out long[] sizes) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF Restoration]
        /// <summary>
        /// Restore cannot be started or stopped through this viewer.
        /// </summary>
        public ResultCode StartRestore() {
            throw new NotSupportedException();
        }
        public ResultCode StopRestore() {
            throw new NotSupportedException();
        }

        #endregion

        #region [VF VFContorollImpl]
        /// <summary>
        /// Throws, while CheckIsRecording further down returns false. A caller asking about
        /// recording gets different behaviour depending on which member it uses.
        /// </summary>
        public bool IsRecording() {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF SnapShot]
        /// <summary>
        /// Live bookmarks are rejected like the archive variant.
        /// </summary>
        public void AddBookmarkAtLive() {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF LiveViewCustomize]
        /// <summary>
        /// Zoom, focus, backlight and IR controls throw; none of them reaches the controller.
        /// </summary>
        public void AutoZoom() {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF VidoControl]
        /// <summary>
        /// Each zoom member throws, including ZoomStop, so a caller cannot use ZoomStop to end a
        /// zoom here.
        /// </summary>
        public void ZoomIn() {
            throw new NotSupportedException();
        }
        public void ZoomOut() {
            throw new NotSupportedException();
        }
        public void ZoomStop() {
            throw new NotSupportedException();
        }

        #endregion

        #region [VF FocusControl]
        /// <summary>
        /// The focus start and stop members throw symmetrically.
        /// </summary>
        public void FocusNear() {
            throw new NotSupportedException();
        }

        public void FocusNearStop() {
            throw new NotSupportedException();
        }

        public void FocusFar() {
            throw new NotSupportedException();
        }
        public void FocusFarStop() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Auto focus also throws.
        /// </summary>
        public void FocusAuto() {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF LCD]
        /// <summary>
        /// Throws, so no backlight state is returned for either isOn value.
        /// </summary>
        public bool Backlight(bool isOn) {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Throws, so the out sw is never assigned.
        /// </summary>
        public ResultCode GetBacklight(out bool sw) {
            throw new NotSupportedException();
        }


        #endregion

        #region [VFModel3]
        /// <summary>
        /// IR mode queries throw rather than return a default IROption.
        /// </summary>
        public IROption IRMode() {
            throw new NotSupportedException();
        }

        public ResultCode GetIRMode(out IROption ir) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 推奨カメラウィンドウ？メタデータ？のCAMERA LED
        /// </summary>
        public void SetCameraLED() {
            // Camera LED setters and getters throw, for the general, front and back LEDs alike.
            throw new NotSupportedException();
        }
        public ResultCode GetCameraLED(out bool led) {
            throw new NotSupportedException();
        }

        public void SetFrontCameraLED() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// The front LED getter throws, so the out led is never set.
        /// </summary>
        public ResultCode GetFrontCameraLED(out bool led) {
            throw new NotSupportedException();
        }

        public void SetBackCameraLED() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// The back LED getter throws like the others.
        /// </summary>
        public ResultCode GetBackCameraLED(out bool led) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF ModeControl]
        /// <summary>
        /// Mode control throws; GetModeState never assigns the out mode.
        /// </summary>
        public void ChangeMode() {
            throw new NotSupportedException();
        }

        public ResultCode GetModeState(out int mode) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF AUTO EXPOSURE]
        /// <summary>
        /// The exposure, audio, LPR, shutter and zoom target members throw in both their set and
        /// get forms.
        /// </summary>
        public void SetAutoExposure(bool increment) {
            throw new NotSupportedException();
        }

        public ResultCode GetAutoExposure(out int exposureValue) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF AUDIO MUTE]
        /// <summary>
        /// Per-channel mute setting is not available here. SelectAudioMute is the member in this
        /// class that reaches the controller's audio mute.
        /// </summary>
        public void SetAudioMute(int ch) {
            throw new NotSupportedException();
        }
        public ResultCode GetAudioMute(int ch, out bool sw) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws for every channel and switch value.
        /// </summary>
        public void AudioTest(int ch, bool sw) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF AUDIO2 IN SELECT]
        public void SetAudio2InSelect() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Throws, so the out audioIn is left unassigned.
        /// </summary>
        public ResultCode GetAudio2InSelect(out AudioInputSource audioIn) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF AUTO EXPOSURE MASA]
        /// <summary>
        /// The image exposure variant throws like SetAutoExposure.
        /// </summary>
        public void SetImageAutoExposure(bool increment) {
            throw new NotSupportedException();
        }

        public ResultCode GetImageAutoExposure(out int exposureValue) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF LPR MODE SETUP]
        /// <summary>
        /// LPR mode cannot be set or read here.
        /// </summary>
        public void SetLPRMode(LPRModeType lpr) {
            throw new NotSupportedException();
        }
        public ResultCode GetLPRMode(out LPRModeType lpr) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF Shutter Speed]
        /// <summary>
        /// The shutter speed adjuster and getter both throw.
        /// </summary>
        public void SetShutterSpeed(bool increment) {
            throw new NotSupportedException();
        }

        public ResultCode GetShutterSpeed(LPRModeType mode, out ShutterSpeedValue shutterSpeed) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF  Zoom Target]
        /// <summary>
        /// The zoom target adjuster and getter both throw.
        /// </summary>
        public void SetZoomTarget(bool increment) {
            throw new NotSupportedException();
        }

        public ResultCode GetZoomTarget(LPRModeType mode, out int zoom) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF Rec Start Stop]
        /// <summary>
        /// Recording cannot be started or stopped; the postRec value has no effect.
        /// </summary>
        public void RecordStart() {
            throw new NotSupportedException();
        }

        public void RecordStop(bool postRec) {
            throw new NotSupportedException();
        }
        #endregion

        #region [Camera connect index method]
        /// <summary>
        /// Throws, so the out cameraStatus is never assigned.
        /// </summary>
        public void GetPhysicalConnectedCameraAudio(out ConnectingStatus[] cameraStatus) {
            throw new NotSupportedException();
        }
        #endregion

        #endregion

        #region [Error行き]
        /// <summary>
        /// DVD, OSD, message-hook and media-size members in this region all throw; none returns a
        /// default value.
        /// </summary>
        public string dvdTemporary() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws instead of returning false, so callers cannot read an empty drive list.
        /// </summary>
        public bool GetDvdDriveList(out List<string> dvdDriveList) {
            throw new NotSupportedException();
        }

        public void GetFields(out List<string> fields) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Window messages passed here are not processed; the call throws.
        /// </summary>
        public void callWndProc(ref Message m) {
            throw new NotSupportedException();
        }

        public bool isVersion2orOver() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, so neither out parameter is assigned.
        /// </summary>
        public ResultCode dvdDownloadThmbnail(string stream, string destStream, out string destMeta, out MetaInfo metaInfo) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Size and span queries throw rather than return 0 or TimeSpan.Zero.
        /// </summary>
        public long dvdNeedTemporarySize() {
            throw new NotSupportedException();
        }

        public long MediaByteSize() {
            throw new NotSupportedException();
        }

        public TimeSpan dvdDVDSpan() {
            throw new NotSupportedException();
        }

        public byte[] dvdDeviceError() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// All OSD start, stop and positioning calls throw.
        /// </summary>
        public ResultCode dvdStopOSD() {
            throw new NotSupportedException();
        }

        public ResultCode dvdStartOSDWH(BES.Base.OSDInfo info, int width, int height) {
            throw new NotSupportedException();
        }

        public ResultCode dvdChangeVideo(int select, bool updateView) {
            throw new NotSupportedException();
        }

        public ResultCode dvdSetOsdPosition(BES.Base.OSDPosition pos, bool updateView) {
            throw new NotSupportedException();
        }

        public ResultCode dvdSetOsdDataInfo(List<BES.Base.OSDDataInfo> osddatalist) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The DVD burn lifecycle from start to burn count throws, so the out dvd is never
        /// assigned.
        /// </summary>
        public ResultCode StartDVDBurn(Control sender, CurrentSetting settingDVD, out object dvd) {
            throw new NotSupportedException();
        }

        public ResultCode ContinueDVDBurn() {
            throw new NotSupportedException();
        }

        public ResultCode StopDVDBurn() {
            throw new NotSupportedException();
        }

        public ResultCode DVDBurnLastError() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The verify, next-disk and continue flags are not acted on.
        /// </summary>
        public void StartVerify(bool executeVerify) {
            throw new NotSupportedException();
        }

        public void ExecuteNextDisk(bool executeNextDisk) {
            throw new NotSupportedException();
        }

        public void ExecuteBurnContinue(bool executeBurnContinue) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws rather than reporting a count of 0.
        /// </summary>
        public int GetDVDBurnCount() {
            throw new NotSupportedException();
        }
        #endregion

        #region [CONFIG FILE]
        /// <summary>
        /// Every configuration setter in this region throws, so no settings object is ever passed
        /// on.
        /// </summary>
        public ResultCode SetVideoAllocationSettings(VideoAllocationInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetAudioAllocationSettings(AudioAllocationInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetTimeSettings(TimeInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetGPOSettings(GPOInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetRecordSettings(RecordInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetProgramRecordSettings(ProgramedRecordInfo info) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The OSD settings type here is the FESDK one; it is qualified to tell it apart from
        /// BES.Base.OSDInfo used above.
        /// </summary>
        public ResultCode SetOSDSettings(FESDK.OSDInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetCameraSettings(CameraInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetRadarGunSettings(RadarGunInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetGPSSettings(GPSInfo info) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 重要なメニューCONFIGURATIONのメソッド
        /// </summary>
        /// <returns></returns>
        public ResultCode SetPCSettings(PCSetInfo info) {
            // Throws like the other setters despite the summary.
            throw new NotSupportedException();
        }

        public ResultCode SetTriggerSettings(GPIInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetNetworkSettings(NetworkInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetWLANSettings(WLANInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetApplicationSettings(ConfigApplication info) {
            throw new NotSupportedException();
        }

        public ResultCode SetAdminSettings(AdminSetInfo info) {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Default, classify tag, CFN rule, BWC and trigger filter setters throw like the rest.
        /// </summary>
        public ResultCode SetDefaultSettings(DefaultInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetClassifyTag(ClassifyTagList info) {
            throw new NotSupportedException();
        }

        public ResultCode SetDefaultClassifyTag(DefaultClassifyTag info) {
            throw new NotSupportedException();
        }
        public ResultCode SetCFNRule(CFNRule info) {
            throw new NotSupportedException();
        }
        public ResultCode SetBWCInfo(BWCFEInfo info) {
            throw new NotSupportedException();
        }
        public ResultCode SetBWCModeInfo(BWCModeInfo info) {
            throw new NotSupportedException();
        }
        public ResultCode SetTriggerFilterInfo(TriggerFilterInfo info) {
            throw new NotSupportedException();
        }
        #endregion

        #region [SYS MODEL]
        /// <summary>
        /// System maintenance commands throw, from time sync through exporting recorder settings.
        /// </summary>
        public void SynchronizeTime() {
            throw new NotSupportedException();
        }

        public void DeleteAllFiles() {
            throw new NotSupportedException();
        }

        public void RegisterRadar() {
            throw new NotSupportedException();
        }

        public void VersionUp() {
            throw new NotSupportedException();
        }

        public void MenuCopy() {
            throw new NotSupportedException();
        }

        public void MenuRestore() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws before assigning boExecuted, so no outcome is reported.
        /// </summary>
        public void FactoryDefault(out bool boExecuted) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The private helpers in this region throw like the public members.
        /// </summary>
        private void ResetApplicationFile() {
            throw new NotSupportedException();
        }

        public void ClearPersonalInformation() {
            throw new NotSupportedException();
        }

        public void ServiceLog() {
            throw new NotSupportedException();
        }

        public void DetectVideoChannel(out SwitchValue[] on_off) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, so the out dlgCancel is never assigned.
        /// </summary>
        public ResultCode LoadMetaDefinition(MetaDefinition type, out bool dlgCancel) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Each private loader throws and leaves its out errInfo unassigned.
        /// </summary>
        private ResultCode LoadAdmin(string srcFilePath, out string errInfo) {
            throw new NotSupportedException();
        }

        private ResultCode LoadOfficer(string srcFilePath, out string errInfo) {
            throw new NotSupportedException();
        }

        private ResultCode LoadAgency(string srcFilePath, out string errInfo) {
            throw new NotSupportedException();
        }

        private ResultCode LoadUnit(string srcFilePath, out string errInfo) {
            throw new NotSupportedException();
        }

        private ResultCode LoadShift(string srcFilePath, out string errInfo) {
            throw new NotSupportedException();
        }

        private ResultCode LoadArea(string srcFilePath, out string errInfo) {
            throw new NotSupportedException();
        }

        private ResultCode LoadSource(string srcFilePath, out string errInfo) {
            throw new NotSupportedException();
        }

        private ResultCode LoadClassify(string srcFilePath, out string errInfo) {
            throw new NotSupportedException();
        }
        private ResultCode LoadCFNRule(string srcFilePath, out string errInfo) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Recorder setting export throws.
        /// </summary>
        public void ExportRecorderSetting() {
            throw new NotSupportedException();
        }
        #endregion

        #region [UDE]
        /// <summary>
        /// The UDE, SSD and SSL setters throw.
        /// </summary>
        public ResultCode SetUDESettings(UDEModeInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetSSDSetting(SSDInfo info) {
            throw new NotSupportedException();
        }

        public ResultCode SetSSLSetting(SSLInfo info) {
            throw new NotSupportedException();
        }

        #endregion

        #region [VERSION UP CAM]
        /// <summary>
        /// All camera and VPU version-up members throw, whatever dialog, model or file arguments
        /// they receive.
        /// </summary>
        public void VF_VersionUpSelectStart(WindowViewBase vupSelectDialog) {
            throw new NotSupportedException();
        }

        public void VF_VersionUpSelect(WindowViewBase vupSelectDialog) {
            throw new NotSupportedException();
        }

        public void VF_RegistRefresh(String ModelName, string[] FilePath) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, so neither out version string is set.
        /// </summary>
        public void VF_RegistCheck(string ModelName, out string fwRegistVersion1, out string fwRegistVersion2) {
            throw new NotSupportedException();
        }

        public void VF_RegistClear() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Update results and completion callbacks are not recorded.
        /// </summary>
        public void VF_CamUpdating_Result(ResultCode result, int port, string FileName) {
            throw new NotSupportedException();
        }

        public void VF_CamUpdating_Complete(ResultCode result, string Code) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws rather than returning whether the dialog closed.
        /// </summary>
        public bool VF_VersionUpSelectClose(WindowViewBase dialog) {
            throw new NotSupportedException();
        }

        public void VF_VPUVersionUPStart() {
            throw new NotSupportedException();
        }

        public void VF_VersionUPRegister(String Model) {
            throw new NotSupportedException();
        }

        public void VF_VersionUPRegister(WindowViewBase dialog) {
            throw new NotSupportedException();
        }

        public void VF_RegistCancel() {
            throw new NotSupportedException();
        }

        public void VF_CamVersionUPStart(WindowViewBase dialog) {
            throw new NotSupportedException();
        }

        public void VF_CamVersionUPComplete(WindowViewBase dialog) {
            throw new NotSupportedException();
        }
        #endregion

        #region [ FILE TRANSFER control ]
        /// <summary>
        /// File import, progress, deletion and size members throw. No handle is ever created, so
        /// StopImporting and GetProgress have nothing to act on.
        /// </summary>
        public ResultCode StartImporting(string[] url, string[] localPath, long totalSize) {
            throw new NotSupportedException();
        }

        public ResultCode StopImporting(object handle) {
            throw new NotSupportedException();
        }

        public ResultCode GetProgress(object handle, out IFileTransferProgress progress) {
            throw new NotSupportedException();
        }

        public ResultCode DeleteFile(string url) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, so the out size is never assigned.
        /// </summary>
        public ResultCode GetFileSize(string url, out long size) {
            throw new NotSupportedException();
        }

        #endregion

        #region [ オーバーロードだけど、Archiveの機能・挙動が、OperationWindowと異なるので模様を変える ]
        /// <summary>
        /// archiveはNot 実装
        /// </summary>
        /// <param name="classify"></param>
        /// <param name="caseFileNumber"></param>
        /// <param name="wCamLink"></param>
        /// <param name="caseFileNumberID"></param>
        /// <returns></returns>
        public ResultCode ForceClassify(Classify classify, string caseFileNumber, string wCamLink, string caseFileNumberID) {
            // Case-file, snapshot, bookmark, classify, officer and radar members in this region
            // throw. They share names or overloads with other implementations but do nothing here.
            throw new NotSupportedException();
        }

        public ResultCode AddCaseFileNumber(string number, string caseFileNumberID) {
            throw new NotSupportedException();
        }

        /// <summary>
        ///archiveの場合いきなり このメソッドは未実装。
        /// </summary>
        /// <param name="snapshot"></param>
        /// <returns></returns>
        public ResultCode UpdateSnapshot(Snapshot snapshot) {
            throw new NotSupportedException();
        }

        public ResultCode DeleteSnapshot(Snapshot snapshot) {
            throw new NotSupportedException();
        }

        public ResultCode EmailSnapshot() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The list getters throw, so their out lists stay unassigned.
        /// </summary>
        public ResultCode GetBookmarkList(out BookmarkList list) {
            throw new NotSupportedException();
        }

        public ResultCode GetClassifyList(out ClassifyList list) {
            throw new NotSupportedException();
        }

        public ResultCode GetSnapshotList(out SnapshotList list) {
            throw new NotSupportedException();
        }

        public ResultCode UpdateBookmark(Bookmark bookmark) {
            throw new NotSupportedException();
        }

        public ResultCode DeleteBookmark(DateTime dt) {
            throw new NotSupportedException();
        }

        public ResultCode DeleteClassify(DateTime dt) {
            throw new NotSupportedException();
        }

        public ResultCode UpdateClassify(Classify classify) {
            throw new NotSupportedException();
        }

        public ResultCode GetCaseFileNumber(out string number) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both GetCaseFileNumber overloads throw.
        /// </summary>
        public ResultCode GetCaseFileNumber(out Dictionary<string, string> numberList) {
            throw new NotSupportedException();
        }

        public ResultCode UpdateCaseFileNumber(string number) {
            throw new NotSupportedException();
        }

        public ResultCode SetOfficerInfo(OfficerInfo info) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The int overload of SetRadarGunSpeed throws like the array overload above.
        /// </summary>
        public ResultCode SetRadarGunSpeed(int target) {
            throw new NotSupportedException();
        }

        public ResultCode GetRadarGunSpeed(out int target) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, so no last error message is shown from this viewer, including for MP4ViewerError
        /// broadcasts.
        /// </summary>
        public void ShowLastErrorMessage() {
            throw new NotSupportedException();
        }

        public ResultCode AddClassify(Classify classify, string number) {
            throw new NotSupportedException();
        }

        public ResultCode EditClassify(Classify classify) {
            throw new NotSupportedException();
        }

        public ResultCode AddCaseFileNo() {
            throw new NotSupportedException();
        }

        public ResultCode AddCaseFileNo(string number) {
            throw new NotSupportedException();
        }

        public ResultCode EditCaseFileNo(string number, string infoID) {
            throw new NotSupportedException();
        }

        public ResultCode UpdateCaseFileNumber(string number, string infoID) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, so the out isExists is never assigned.
        /// </summary>
        public ResultCode GetWcamExists(out bool isExists) {
            throw new NotSupportedException();
        }

        public ResultCode AddWcamExists() {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Firmware version checks throw for any input string.
        /// </summary>
        public bool IsVer30_30Check(string firmwareVersion) {
            throw new NotSupportedException();
        }
        #endregion

        #region [VF中raとか帰りの意味すら分からんが、Arcviveでは使わないとかそういうのはみんなExption返しとく]
        /// <summary>
        /// The live and archive camera layout, mode switches, view quality and BWC members below
        /// throw. The three status checks are the exceptions.
        /// </summary>
        public bool SelectBWCSerialProperty() { throw new NotSupportedException(); }
        public void DisconnectBWC() { throw new NotSupportedException(); }
        public void SetBrightness(int brightness) { throw new NotSupportedException(); }
        public void ToggleDayNightView() { throw new NotSupportedException(); }
        public void ClearMetaInfo() { throw new NotSupportedException(); }
        public void ChangeLiveCameraToSimple(int channelNumber) { throw new NotSupportedException(); }
        public void ChangeLiveCameraToSingle(int channelNumber) { throw new NotSupportedException(); }
        public void ChangeLiveCameraToStandard(bool recordingStoppedInSimpleMode) { throw new NotSupportedException(); }
        public void ChangeLiveOneCamera(VideoWindowType type, int channelNumber) { throw new NotSupportedException(); }
        public void ChangeLiveTwoCameras(int mainChannelNumber, int subChannelNumber) { throw new NotSupportedException(); }
        public void GetPhysicalConnectedCamera(out ConnectingStatus[] cameraStatus) { throw new NotSupportedException(); }
        public void ChangeArchiveCameraToSingle(int channelNumber) { throw new NotSupportedException(); }
        public void ChangeArchiveCameraToDouble() { throw new NotSupportedException(); }
        public void ChangeArchiveOneCamera(VideoWindowType type, int channelNumber) { throw new NotSupportedException(); }
        public void GetConnectedCameraFromFile(out ConnectingStatus[] cameraStatus) { throw new NotSupportedException(); }
        public void GetCameraRecordingStatus(out SwitchValue[] recordingStatus) { throw new NotSupportedException(); }
        public void InitCameraChannelStates() { throw new NotSupportedException(); }
        public void ChangeViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag) { throw new NotSupportedException(); }
        public void ChangeArchiveViewAreaType(ViewAreaType viewMode, int movement, bool executionFrag) { throw new NotSupportedException(); }
        /// <summary>
        /// Mode changes through this viewer throw, whatever the isforce or adminCheck arguments.
        /// </summary>
        public ResultCode ToLiveMode() { throw new NotSupportedException(); }
        public ResultCode ToArchiveMode(bool isforce) { throw new NotSupportedException(); }
        public ResultCode ToArchiveMode() { throw new NotSupportedException(); }
        public ResultCode ToUploadMode() { throw new NotSupportedException(); }
        public ResultCode ToExportMode() { throw new NotSupportedException(); }
        public ResultCode ToDVDMode() { throw new NotSupportedException(); }
        public ResultCode ToConfigMode(bool adminCheck) { throw new NotSupportedException(); }
        public ResultCode ToRestoreMode() { throw new NotSupportedException(); }
        /// <summary>
        /// Returns false rather than throwing, so a caller asking whether a transfer is in progress
        /// gets a plain "no" from this viewer and can proceed.
        /// </summary>
        public bool CheckIsFileTransferring() { return false; }
        /// <summary>
        /// Restore status is likewise reported as false.
        /// </summary>
        public bool CheckIsRestoring() { return false; }
        /// <summary>
        /// Returns false whatever adminLockCheck holds, so this viewer never reports recording
        /// through this member.
        /// </summary>
        public bool CheckIsRecording(bool adminLockCheck) { return false; }
        public void ChangeVideoResolution() { throw new NotSupportedException(); }
        public void ChangeViewMode() { throw new NotSupportedException(); }
        public void ChangeVideoStream() { throw new NotSupportedException(); }
        public void ChangePcSettingVisible(bool show) { throw new NotSupportedException(); }
        public ViewQuality GetViewQuality() { throw new NotSupportedException(); }
        public FrameRate GetFrameRate() { throw new NotSupportedException(); }
        public void SetViewQuality(ViewQuality quality, FrameRate frameRate) { throw new NotSupportedException(); }
        public void ChangeBWCUsbModeVisible(bool show) { throw new NotSupportedException(); }
        public void ShowCameraControlView(bool show) { throw new NotSupportedException(); }
        public void SetCameraSelection() { throw new NotSupportedException(); }
        public void SetCameraSelection(int presetNo) { throw new NotSupportedException(); }
        public void GetCameraSelection(out int presetNo) { throw new NotSupportedException(); }
        /// <summary>
        /// StopIsUploadRecording throws, unlike the status checks above.
        /// </summary>
        public bool StopIsUploadRecording(bool adminLockCheck, bool recstopFlag) { throw new NotSupportedException(); }
        public bool SelectBWCSerial() { throw new NotSupportedException(); }
        #endregion


        /*
        * growthにはあるmethod
        */
        public void SetSeek(DateTime ds) {
            // Only the tick-based SetSeek(long) seeks. This DateTime overload throws without
            // touching mp4PlayingNowTime.
            throw new NotSupportedException();
        }

    }
}
