/*
 * Keeps the streaming server's in-memory registries of targets, their viewers, running streaming
 * objects and hosts that need FE encryption, and starts the server's worker processes. TargetList
 * maps a target IP address to a TargetElement. Each TargetElement holds the parameters it was
 * built with, its live streaming settings, a RequestList of viewers and the one operator who
 * currently holds operation rights. StreamingObjectList maps an IP address to a running
 * StreamingObjectBase, and FEEncryptRequiredList is a static table, shared by every caller, that
 * maps a host to an encryption flag. Each collection is a Hashtable locked on itself, and most
 * methods catch exceptions, log them and return an error code, null or zero instead of throwing.
 * StreamingServerObject.Start creates these lists, hands the same instances to the event
 * processor, and then starts the timer, open/finish and command-receive processes in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// Streamingサーバクラス
	/// </summary>
    internal partial class StreamingServer : BesDisposable, IStreamingServer
	{
        #region "TargetElement"
        /// <summary>
        /// Streamingのtarget情報を管理する
        /// </summary>
        protected partial class TargetElement
        {
            #region "struct OperationInfo"
            /// <summary>
            /// 操作権の情報
            /// </summary>
            protected struct OperationInfo
            {
                /// <summary>
                /// IP address of the owner
                /// </summary>
                public string ipaddress;
                /// <summary>
                /// User ID of the owner
                /// </summary>
                public int usrID;
                /// <summary>
                /// User Number of the owner
                /// </summary>
                public string usrNumber;
                /// <summary>
                /// time of the operating
                /// </summary>
                public DateTime time;
            }
            #endregion
            #region "struct Parameter"
            /// <summary>
            /// construct parameter
            /// </summary>
            public struct Parameter
            {
                /// <summary>
                /// whether VPU or not
                /// </summary>
                public bool vpu;
                /// <summary>
                /// IP Address of the target
                /// </summary>
                public string ipAddress;
                /// <summary>
                /// HDD information of the target
                /// </summary>
                public NETWORK.Base.HardwareInfo? hdInfo;
                /// <summary>
                /// TimeZone information
                /// </summary>
                public string timeZone;
                /// <summary>
                /// the status of the target
                /// </summary>
                public StrmTargetStatus stat;
                /// <summary>
                /// the version of the target
                /// </summary>
                public string recVersion;
                /// <summary>
                /// whether a video streaming is started only in recording
                /// </summary>
                public bool strmVideoOnlyWhileRec;
                /// <summary>
                /// whether a audio streaming is started only in recording
                /// </summary>
                public bool strmAudioOnlyWhileRec;
                /// <summary>
                /// whether target can remotely start recording
                /// </summary>
                public bool strmRemoteRec;
                /// <summary>
                /// list of target
                /// </summary>
                public TargetList targetList;
                /// <summary>
                /// initial video streaming bitrate
                /// </summary>
                public StrmBitrate bitrate;
                /// <summary>
                /// initial video streaming resolution
                /// </summary>
                public StrmResolution resolution;
                /// <summary>
                /// initial video sreaming framerate
                /// </summary>
                public StrmFramerate framerate;
                /// <summary>
                /// whether target can remotely stop recording
                /// </summary>
                public bool strmRemoteRecStop;
            }
            #endregion
            #region "struct StreamingConfig"
            /// <summary>
            /// streaming information of target
            /// </summary>
            public struct StreamingConfig
            {
                /// <summary>
                /// チェンネル
                /// </summary>
                public StrmVideoChannel vch;
                /// <summary>
                /// Video channel displayed on ViewClient main display
                /// </summary>
                public StrmVideoChannel vchMain;
                /// <summary>
                /// Audio channel
                /// </summary>
                public StrmAudioChannel ach;
                /// <summary>
                /// bitrate of video
                /// </summary>
                public StrmBitrate bitrate;
                /// <summary>
                /// framerate of video
                /// </summary>
                public StrmFramerate framerate;
                /// <summary>
                /// resolution of video
                /// </summary>
                public StrmResolution resolution;
                /// <summary>
                /// zoom ratio
                /// </summary>
                public float zoom;
                /// <summary>
                /// focus ratio
                /// </summary>
                public float focus;
                /// <summary>
                /// connecting status of the camera
                /// </summary>
                public FESDK.StreamingCameraStatus[] connectStat;
                /// <summary>
                /// IPCamera,Back-SGV,Pan-SGVのmodeState
                /// </summary>
                public int modeState;
                /// <summary>
                /// video streaming port
                /// </summary>
                public int videoPort;
                /// <summary>
                /// audio streaming port
                /// </summary>
                public int audioPort;
                /// <summary>
                /// port number to receive metadata
                /// </summary>
                public int metaPort;
                /// <summary>
                /// the channel of the video streaming to send VPU
                /// </summary>
                public StrmVideoChannel vchForVPU;
                /// <summary>
                /// the channel of the audio streaming to send VPU
                /// </summary>
                public StrmAudioChannel achForVPU;
                /// <summary>
                /// whether to be able to choose the camera video
                /// </summary>
                public bool[] camConfig;
                /// <summary>
                /// whether the camera video is used in streaming
                /// </summary>
                public bool[] camStrmConfig;
                /// <summary>
                /// whether to be able to choose the camera audio
                /// </summary>
                public bool[] audioConfig;
                /// <summary>
                /// whether the camera audio is used in streaming
                /// </summary>
                public bool[] audioStrmConfig;
                /// <summary>
                /// whether to be able to choose the camera video and audio
                /// </summary>
                public bool[] camAudioConfig;
                /// <summary>
                /// whether the camera video and audio is used in streaming
                /// </summary>
                public bool[] camAudioStrmConfig;
                /// <summary>
                /// whether audio is muted
                /// </summary>
                public bool[] audioMuteStatus;
                /// <summary>
                /// whether the combination of video and audio is muted
                /// </summary>
                public bool[] camAudioMuteStatus;
                /// <summary>
                /// whether video channel is displayed with nomal
                /// </summary>
                public bool[] camRecordingChannel;
                /// <summary>
                /// whether audio channel is displayed with nomal
                /// </summary>
                public bool[] audioRecordingChannel;
                /// <summary>
                /// Combined video-and-audio counterpart of camRecordingChannel and
                /// audioRecordingChannel; InitConfig does not set it, so it keeps its last assigned
                /// value, or null.
                /// </summary>
                public bool[] camAudioRecordingChannel;
                /// <summary>
                /// whether connection has been approved for each cameras
                /// </summary>
                public bool[] camConnectStatus;
                /// <summary>
                /// the user ID list of the target
                /// </summary>
                public string loginInfoXML;
                /// <summary>
                /// the streaming setting of the target
                /// </summary>
                public string streamSettingsXML;
                /// <summary>
                /// the setting of the recording trigger of the target
                /// </summary>
                public string triggerSettingsXML;
                /// <summary>
                /// the setting of the speed recording trigger of the target
                /// </summary>
                public string speedTriggerSettingsXML;
                /// <summary>
                /// Time settings XML of the target, held as a raw string like the other XML fields;
                /// InitConfig does not reset it.
                /// </summary>
                public string timeSettingsXML;
                /// <summary>
                /// the system version of the target
                /// </summary>
                public string deviceInformationXML;
                /// <summary>
                /// whether IR-LED cut filter operation is OK
                /// </summary>
                public bool cameraIROperation;
                /// <summary>
                /// whether Night Eye is used
                /// </summary>
                public bool nightEye;
                /// <summary>
                /// whether Super Dynamic is used
                /// </summary>
                public bool superDynamic;
                /// <summary>
                /// the value of the shaping region
                /// </summary>
                public object[] paramInitViewData;
            }
            #endregion
            #region "constructor"
            /// <summary>
            /// the guest list of target
            /// </summary>
            protected RequestList guest = new RequestList();
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="param">パラメータ</param>
            public TargetElement(Parameter param)
            {
                // 初期化
                this.lastUpdate = DateTime.MaxValue;
                // Parameter is a struct, so its fields are copied here and later changes to the
                // caller's variable do not reach this element. AllowRemoteRecStop and the Init*
                // properties read straight from this copy.
                this.config = param;
                // InitConfig resets the live streaming settings and the operator record, so a new
                // element starts with no channel selected, zoom and focus at 1.0, and no operator.
                this.InitConfig();

                // ゲストリストへターゲットの情報をセット
                this.guest.TargetIPAddress = param.ipAddress;
                // The back-reference, together with TargetIPAddress, ties the guest list to this
                // target, so code holding only the RequestList can reach its owning TargetElement.
                this.guest.TargetElementObject = this;
            }
            #endregion
            #region "public method"
            /// <summary>
            /// 設定情報を初期化する
            /// </summary>
            public void InitConfig()
            {
                // Nothing marks a channel or video setting as not yet chosen.
                // UpdateCameraConnectStatus returns early while vch is Nothing, so no NoSignal
                // state is derived until a channel is set.
                strmConfig.vch = StrmVideoChannel.Nothing;
                strmConfig.ach = StrmAudioChannel.Nothing;
                strmConfig.bitrate = StrmBitrate.Nothing;
                strmConfig.framerate = StrmFramerate.Nothing;
                strmConfig.resolution = StrmResolution.Nothing;
                // Zoom and focus restart at 1.0, not 0. Other StreamingConfig fields, such as
                // vchMain, the per-camera arrays, the ports and the XML strings, are left
                // untouched.
                strmConfig.zoom = 1.0f;
                strmConfig.focus = 1.0f;
                // A negative usrID is the no-operator marker that OperationPermission and
                // ChkTimeOutOperationUser test. opeInfo.ipaddress is not cleared here, but while
                // usrID is -1, OperationPermission returns before it compares addresses.
                this.opeInfo.usrID = -1;
                this.opeInfo.usrNumber = null;
                this.opeInfo.time = DateTime.MinValue;
            }
            /// <summary>
            /// 遠隔での録画停止が許可されているか
            /// </summary>
            public bool AllowRemoteRecStop
            {
                get
                {
                    // Fixed at construction from Parameter.strmRemoteRecStop; InitConfig does not
                    // change it.
                    return this.config.strmRemoteRecStop;
                }
            }
            /// <summary>
            /// 初期ビットレート
            /// </summary>
            public StrmBitrate InitBitrate
            {
                get
                {
                    // Returns the bitrate given when the target was added. This is not the live
                    // strmConfig.bitrate, which InitConfig resets to Nothing.
                    return this.config.bitrate;
                }
            }
            /// <summary>
            /// 初期解像度
            /// </summary>
            public StrmResolution InitResolution
            {
                get
                {
                    // Comes from the construction parameters, like InitBitrate, and is independent
                    // of the live strmConfig.resolution.
                    return this.config.resolution;
                }
            }
            /// <summary>
            /// 初期フレームレート
            /// </summary>
            public StrmFramerate InitFramerate
            {
                get
                {
                    // Comes from the construction parameters, like InitBitrate, and is independent
                    // of the live strmConfig.framerate.
                    return this.config.framerate;
                }
            }
            /// <summary>
            /// 新しい視聴者を対象リストへ追加する
            /// </summary>
            /// <param name="guest">リクエスト</param>
            public BesErrorID AddNewGuest(RequestElement guest, BesErrorID? err, StrmVideoChannel nowVCh)
            {
                try
                {
                    // Locking the RequestList serializes all guest operations on this target.
                    // TargetList calls into these methods while holding its own table lock, so the
                    // locks are taken table first, then guest list.
                    lock (this.guest)
                    {
                        // A failed result from RequestList.AddNewGuest is turned into an exception
                        // so it shares the catch path with real exceptions. Both are logged and
                        // reported as ErrorGenericElse, so the caller cannot tell them apart.
                        if (!this.guest.AddNewGuest(guest, err, nowVCh).IsSuccess())
                        {
                            throw new Exception("Cannot add new guest information.");
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// 視聴者のリストを消去する
            /// </summary>
            public BesErrorID RemoveGuestAll(BesErrorID? err, StrmVideoChannel nowVCh)
            {
                try
                {
                    lock (this.guest)
                    {
                        // The RequestList result is not checked here, so only an exception
                        // produces ErrorGenericElse. err and nowVCh are passed through unchanged.
                        this.guest.RemoveGuestAll(err, nowVCh);
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// 指定された視聴者を対象リストから削除する
            /// </summary>
            /// <param name="guest">リクエスト</param>
            public BesErrorID RemoveGuest(RequestElement guest, BesErrorID? err, StrmVideoChannel nowVCh)
            {
                try
                {
                    lock (this.guest)
                    {
                        // Unlike RemoveGuestAll, a failure result from RequestList.RemoveGuest is
                        // turned into an exception, logged and reported as ErrorGenericElse.
                        if (!this.guest.RemoveGuest(guest, err, nowVCh).IsSuccess())
                        {
                            throw new Exception("Cannot remove guest information.");
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// 視聴者リストの配列を取得する
            /// </summary>
            /// <returns>視聴者リストの配列</returns>
            public RequestElement[] GetGuestList()
            {
                try
                {
                    lock (this.guest)
                    {
                        // The array comes from RequestList.GetGuestList and is returned while the
                        // guest lock is still held. A caught exception is logged and yields null,
                        // so callers must handle null.
                        return this.guest.GetGuestList();
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return null;
                }
            }
            /// <summary>
            /// 視聴者を取得する
            /// </summary>
            /// <param name="ipaddress">視聴者のIPアドレス</param>
            /// <returns>視聴者情報</returns>
            public RequestElement GetGuest(string ipaddress)
            {
                try
                {
                    lock (this.guest)
                    {
                        RequestElement req;
                        // The second argument is passed as false. If the lookup fails, the
                        // exception message carries the requested IP address into the log and the
                        // method returns null.
                        if (!this.guest.GetGuest(ipaddress, false, out req).IsSuccess())
                        {
                            throw new Exception("Cannot get guest information. / " + ipaddress);
                        }
                        return req;
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return null;
                }
            }
            /// <summary>
            /// 指定されたIPのオペレーション権を剥奪する
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            public void ClearOperationPermission(string ipaddress)
            {
                // Only the current holder, matched by IP address, loses the right; a call for any
                // other address leaves the holder unchanged.
                if (this.opeInfo.ipaddress != ipaddress)
                    return;
                // Clearing all four fields gives the same no-operator state that
                // ChkTimeOutOperationUser leaves on expiry.
                this.opeInfo.usrID = -1;
                this.opeInfo.usrNumber = null;
                this.opeInfo.ipaddress = null;
                this.opeInfo.time = DateTime.MinValue;
            }
            /// <summary>
            /// オペレーション権限を持っているか
            /// </summary>
            /// <param name="usrID">ユーザID</param>
            /// <returns>(true):権限あり (false):権限なし</returns>
            public bool OperationPermission(int usrID, string ipaddress)
            {
                // 経過時間を確認する
                this.ChkTimeOutOperationUser();

                // 権限をチェックする
                if (0 > usrID)
                    return false;
                // The timeout check above has already cleared an expired holder. With no holder,
                // any caller with a non-negative ID is allowed. This check grants nothing by
                // itself, because only SetOperationInfo records a holder.
                if (0 > this.opeInfo.usrID)
                    return true;
                // When there is a holder, both IP address and user ID must match. Example: holder
                // at address A with ID 3. Caller (3, A) gets true, while caller (3, B) or (4, A)
                // gets false.
                if (this.opeInfo.ipaddress != ipaddress)
                    return false;
                if (this.opeInfo.usrID != usrID)
                    return false;
                return true;
            }
            /// <summary>
            /// 操作者のタイムアウトになっているか確認する
            /// </summary>
            public void ChkTimeOutOperationUser()
            {
                try
                {
                    // There is nothing to expire when no operator is recorded; this also avoids
                    // measuring elapsed time from DateTime.MinValue.
                    if (0 > opeInfo.usrID)
                        return;

                    // opeSecond gives the timeout length in whole seconds. Example: with opeSecond
                    // 60 and opeInfo.time 10:00:00, a check at 10:00:59 keeps the holder, and a
                    // check at 10:01:00 clears it, since the test uses >=.
                    TimeSpan _time = new TimeSpan(0, 0, opeSecond);
                    // Elapsed time is measured against DateTime.Now, so the time passed to
                    // SetOperationInfo must be local time. A recorded time in the future gives a
                    // negative span, and the holder is kept.
                    if ((DateTime.Now - opeInfo.time) >= _time)
                    {
                        opeInfo.usrID = -1;
                        opeInfo.usrNumber = null;
                        opeInfo.ipaddress = null;
                        opeInfo.time = DateTime.MinValue;
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                }
            }
            /// <summary>
            /// 視聴者の数を取得する
            /// </summary>
            /// <returns>視聴者の数</returns>
            public int GetGuestNum()
            {
                try
                {
                    lock (this.guest)
                    {
                        // Counts viewers through RequestList under the guest lock. On an exception
                        // the catch logs and returns 0, which looks the same as a target with no
                        // viewers.
                        return this.guest.GetGuestNum();
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return 0;
                }
            }
            /// <summary>
            /// 操作者の情報をセットする
            /// </summary>
            /// <param name="ipaddress">IPアドレス</param>
            /// <param name="userID">ログインユーザID</param>
            /// <param name="userNumber">ログインユーザー番号</param>
            /// <param name="time">操作日時</param>
            public void SetOperationInfo(string ipaddress, int userID, string userNumber, DateTime time)
            {
                // Overwrites any current holder without consulting OperationPermission, so
                // exclusive rights depend on callers testing that first. The time given here
                // starts the timeout measured by ChkTimeOutOperationUser.
                this.opeInfo.ipaddress = ipaddress;
                this.opeInfo.usrID = userID;
                this.opeInfo.usrNumber = userNumber;
                this.opeInfo.time = time;
                // The log line shows the values exactly as stored. A null usrNumber or ipaddress
                // becomes empty text in the string concatenation.
                BesOutputLog.OutputStreamingEventLog("Set Operation Info / " + this.opeInfo.ipaddress + " " + this.opeInfo.usrID.ToString() + " " + this.opeInfo.usrNumber + " " + this.opeInfo.time.ToString(), true);
            }
            /// <summary>
            /// 現在の状態を Status に設定する
            /// </summary>
            public void UpdateCameraConnectStatus()
            {
                // Does nothing until connection states are known and a video channel is selected.
                if (strmConfig.connectStat == null)
                    return;

                if (StrmVideoChannel.Nothing == strmConfig.vch)
                    return;

                // A channel maps to the array slot one below its numeric value, so the channel
                // whose value is 1 reads connectStat[0]. connectStat must have at least (int)vch
                // entries, or the uncaught indexer throws. A status of 0 assigns NoSignal to
                // StatusOn, and any other status assigns it to StatusOff.
                if ((int)(strmConfig.connectStat[(int)strmConfig.vch - 1]) == 0)
                {
                    this.StatusOn = StrmTargetStatus.NoSignal;
                }
                else
                {
                    this.StatusOff = StrmTargetStatus.NoSignal;
                }
            }
            /// <summary>
            /// 操作時に操作者をログに表示するための情報
            /// </summary>
            public OfficerInfoForStreamingLog officerInfoForStreamingLog { get; set; }
            #endregion
        }
        #endregion
        #region FEEncryptRequiredList
        /// <summary>
        /// FE暗号化措置が必要の対象リストを管理する
        /// </summary>
        public class FEEncryptRequiredList
        {
            /// <summary>
            /// The constructor does nothing. Every member is static and works on the one shared
            /// table, so all instances and callers see the same entries.
            /// </summary>
            public FEEncryptRequiredList() { }

            /// <summary>
            /// リストに含まれているか
            /// </summary>
            /// <param name="host">IPアドレス</param>
            /// <returns>含まれているか</returns>
            public static bool Contains(string host)
            {
                try
                {
                    // Hashtable.Contains throws ArgumentNullException for a null key. The catch
                    // logs it and returns false, so a null host counts as not listed.
                    lock (target)
                    {
                        return target.Contains(host);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return false;
                }
            }
            /// <summary>
            /// リストに登録する
            /// </summary>
            /// <param name="host">IPアドレス</param>
            public static void Add(string host, bool status)
            {
                try
                {
                    // Removing an existing entry first makes Add replace the stored flag instead
                    // of throwing on a duplicate key. Example: Add(h, true) then Add(h, false)
                    // leaves IsUseEncrypt(h) returning false.
                    if (Contains(host))
                    {
                        Remove(host);
                    }
                    lock (target)
                    {
                        // A null host passes the Contains check as absent and then makes
                        // Hashtable.Add throw. The catch logs this, and nothing is added.
                        target.Add(host, status);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                }
            }
            /// <summary>
            /// リストから削除する
            /// </summary>
            /// <param name="host">IPアドレス</param>
            public static void Remove(string host)
            {
                try
                {
                    // Absent hosts are skipped, so removing an unlisted or null host does nothing.
                    if (Contains(host))
                    {
                        lock (target)
                        {
                            target.Remove(host);
                        }
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                }
            }
            /// <summary>
            /// FE暗号化措置が必要か
            /// </summary>
            /// <param name="host">IPアドレス</param>
            public static bool IsUseEncrypt(string host)
            {
                // Defaults to false, so any host not in the table, including a null host, is
                // reported as needing no encryption.
                bool stat = false;
                if (Contains(host))
                {
                    lock (target)
                    {
                        // The host is checked again under the same lock as the read.
                        if (target.Contains(host))
                            stat = (bool)target[host];
                    }
                }
                return stat;
            }

            /// <summary>
            /// リスト
            /// </summary>
            protected static Hashtable target = new Hashtable();
        }
        #endregion

        #region "StreamingObjectList"
        /// <summary>
        /// ストリーミングリストを管理する
        /// </summary>
        protected class StreamingObjectList : IDisposable
        {
            /// <summary>
            /// Maps each streaming object's IPAddress to the object itself; AddObject keeps this to
            /// at most one object per address.
            /// </summary>
            protected Hashtable objlist = new Hashtable();
            public StreamingObjectList() { }

            public void Dispose()
            {
                try
                {
                    // Every stored object is stopped and then the table is cleared, all under the
                    // lock. If one Stop throws, the loop ends there, Clear is skipped and the
                    // exception is only logged, so the remaining entries stay in the table.
                    lock (objlist)
                    {
                        foreach (string key in objlist.Keys)
                        {
                            (objlist[key] as StreamingObjectBase).Stop();
                        }
                        objlist.Clear();
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                }
            }

            /// <summary>
            /// リストに含まれているか
            /// </summary>
            /// <param name="host">ホスト</param>
            /// <returns>含まれているか</returns>
            public bool Contains(string host)
            {
                try
                {
                    lock (objlist)
                    {
                        // A null host makes Hashtable.Contains throw; after logging it is reported
                        // as false.
                        return objlist.Contains(host);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return false;
                }
            }
            /// <summary>
            /// ストリーミリオブジェクトを登録する
            /// </summary>
            /// <param name="strm">登録する対象</param>
            /// <returns>結果(BesErrorID)</returns>
            public BesErrorID AddObject(StreamingObjectBase strm)
            {
                try
                {
                    lock (objlist)
                    {
                        // A second object for the same address is refused with ErrorGenericBusy,
                        // and the stored one is kept. A null strm throws on strm.IPAddress and
                        // ends as ErrorGenericElse.
                        if (objlist.Contains(strm.IPAddress))
                            return BesErrorID.ErrorGenericBusy;

                        objlist.Add(strm.IPAddress, strm);
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// ストリーミングオブジェクトを削除する
            /// </summary>
            /// <param name="target">削除する対象のIPアドレス</param>
            /// <returns>結果(BesErrorID)</returns>
            public BesErrorID RemoveObject(string target)
            {
                try
                {
                    lock (objlist)
                    {
                        // Removing an unknown address succeeds with ErrorSuccessNoNeed. Unlike
                        // Dispose, this does not stop the removed object, so any Stop call is up
                        // to the caller.
                        if (!objlist.Contains(target))
                            return BesErrorID.ErrorSuccessNoNeed;

                        objlist.Remove(target);
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// 指定されたストリーミングオブジェクトの対象を取得する
            /// </summary>
            /// <param name="target">対象</param>
            /// <param name="delete">削除するか</param>
            public StreamingObjectBase GetTarget(string target, bool delete)
            {
                try
                {
                    lock (objlist)
                    {
                        // An unknown address and a caught exception both give null.
                        if (!objlist.Contains(target))
                            return null;

                        StreamingObjectBase _data = (StreamingObjectBase)objlist[target];
                        // With delete true, the lookup and removal happen under one lock, so two
                        // delete calls for the same address cannot both receive the object. Once
                        // removed, the address is free for a later AddObject.
                        if (delete)
                        {
                            objlist.Remove(target);
                        }
                        return _data;
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return null;
                }
            }
        }
        #endregion
        #region "TargetList"
        /// <summary>
        /// ターゲットリストを管理する
        /// </summary>
        protected class TargetList
        {
            /// <summary>
            /// Maps a target IP address to its TargetElement. This table is also the lock object,
            /// and it stays held while calls go down into an element's guest list.
            /// </summary>
            protected Hashtable target = new Hashtable();
            public TargetList() { }

            /// <summary>
            /// リストに含まれているか
            /// </summary>
            /// <param name="host">ホスト</param>
            /// <returns>含まれているか</returns>
            public bool Contains(string host)
            {
                try
                {
                    lock (target)
                    {
                        return target.Contains(host);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return false;
                }
            }
            /// <summary>
            /// ターゲットを追加する
            /// </summary>
            public BesErrorID AddTarget(string target, bool vpu, string recVersion,
                bool strmVideoOnlyWhileRec, bool strmAudioOnlyWhileRec, bool strmRemoteRec, bool strmRemoteRecStop, StrmBitrate bitrate, StrmResolution resolution, StrmFramerate framerate)
            {
                try
                {
                    lock (this.target)
                    {
                        // An existing target is left as it is, and ErrorSuccessAlready is
                        // returned; the parameters passed in this call are then ignored, even if
                        // they differ.
                        if (this.target.Contains(target))
                        {
                            return BesErrorID.ErrorSuccessAlready;
                        }
                        else
                        {
                            // ターゲットの情報を登録する
                            TargetElement.Parameter param = new TargetElement.Parameter();
                            param.ipAddress = target;
                            // A new target starts as Disconnect, with no time zone or hardware
                            // information yet.
                            param.stat = StrmTargetStatus.Disconnect;
                            param.timeZone = null;
                            param.hdInfo = null;
                            param.vpu = vpu;
                            param.recVersion = recVersion;
                            param.strmVideoOnlyWhileRec = strmVideoOnlyWhileRec;
                            param.strmAudioOnlyWhileRec = strmAudioOnlyWhileRec;
                            param.strmRemoteRec = strmRemoteRec;
                            param.bitrate = bitrate;
                            param.resolution = resolution;
                            param.framerate = framerate;
                            param.strmRemoteRecStop = strmRemoteRecStop;
                            // The element is built and stored while the table lock is held, so a
                            // concurrent AddTarget for the same address sees it and returns
                            // ErrorSuccessAlready.
                            this.target.Add(target, new TargetElement(param));
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// 指定されたターゲットをターゲットリストから削除する
            /// </summary>
            /// <param name="target">対象</param>
            /// <param name="err">エラーコード</param>
            public BesErrorID RemoveTarget(string target, BesErrorID? err)
            {
                try
                {
                    lock (this.target)
                    {
                        if (!this.target.Contains(target))
                        {
                            // Removing an unknown target is reported as ErrorSuccessNoNeed, not as
                            // an error.
                            return BesErrorID.ErrorSuccessNoNeed;
                        }
                        else
                        {
                            // ゲストを全て解放する
                            if (err.HasValue)
                            {
                                // Guests are released only when an error code is supplied; then
                                // err and the element's current video channel go to
                                // RemoveGuestAll. With err null, the target is dropped without
                                // calling RemoveGuestAll.
                                TargetElement elm = (TargetElement)(this.target[target]);
                                StrmVideoChannel nowVCh = elm.VideoChannel;
                                // The result of RemoveGuestAll is not checked, so the target is
                                // still removed and ErrorSuccess is returned.
                                elm.RemoveGuestAll(err, nowVCh);
                            }
                            // ターゲットを削除する
                            this.target.Remove(target);
                            BesOutputLog.OutputStreamingEventLog("Remove target information from target list. / " + target, true);
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// 指定されたターゲット内にゲストを追加する
            /// </summary>
            /// <param name="target">対象のIPアドレス</param>
            /// <param name="guest">ゲスト情報</param>
            public BesErrorID AddGuest(string target, RequestElement guest, BesErrorID? err)
            {
                try
                {
                    lock (this.target)
                    {
                        if (!this.target.Contains(target))
                        {
                            // Unlike RemoveGuest, a missing target is an error here. It takes the
                            // exception path, which logs and returns ErrorGenericElse.
                            throw new Exception("Cannot search target information.");
                        }
                        TargetElement elm = (TargetElement)(this.target[target]);
                        // The element's current video channel is read under the table lock and
                        // passed along with the guest to the element's guest list.
                        StrmVideoChannel nowVCh = elm.VideoChannel;
                        // TargetElement.AddNewGuest already logs its own failures as
                        // ErrorGenericElse. This check turns that result into a second exception,
                        // so one failure is logged at both levels.
                        if (!elm.AddNewGuest(guest, err, nowVCh).IsSuccess())
                        {
                            throw new Exception("Cannot add guest information.");
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// 指定されたターゲット内のゲストを削除する
            /// </summary>
            /// <param name="target">対象のIPアドレス</param>
            /// <param name="guest">ゲスト情報</param>
            public BesErrorID RemoveGuest(string target, RequestElement guest, BesErrorID? err)
            {
                try
                {
                    lock (this.target)
                    {
                        if (!this.target.Contains(target))
                        {
                            // A guest of an unknown target needs no removal, so ErrorSuccessNoNeed
                            // is returned.
                            return BesErrorID.ErrorSuccessNoNeed;
                        }
                        TargetElement elm = (TargetElement)(this.target[target]);
                        StrmVideoChannel nowVCh = elm.VideoChannel;
                        // As in AddGuest, a failure is logged once inside
                        // TargetElement.RemoveGuest and again here before ErrorGenericElse is
                        // returned.
                        if (!elm.RemoveGuest(guest, err, nowVCh).IsSuccess())
                        {
                            throw new Exception("Cannot remove guest information.");
                        }
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// 指定されたターゲットを取得する
            /// </summary>
            /// <param name="target">対象のIPアドレス</param>
            /// <returns>対象情報</returns>
            public TargetElement GetTarget(string target)
            {
                try
                {
                    lock (this.target)
                    {
                        if (!this.target.Contains(target))
                        {
                            return null;
                        }
                        // Returns the stored element itself, not a copy, so callers work on the
                        // live object outside the table lock.
                        return (TargetElement)this.target[target];
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return null;
                }
            }
            /// <summary>
            /// ターゲットリストの配列を取得する
            /// </summary>
            public TargetElement[] GetTargetList()
            {
                try
                {
                    lock (target)
                    {
                        // An empty list gives null, not a zero-length array, so callers must check
                        // for null.
                        if (0 >= target.Count)
                        {
                            return null;
                        }
                        // The array is a snapshot taken under the lock. Targets added or removed
                        // later do not change it, but its entries are the live TargetElement
                        // objects.
                        TargetElement[] elm = new TargetElement[target.Count];
                        int cnt = 0;
                        foreach (string key in target.Keys)
                        {
                            elm[cnt++] = (TargetElement)target[key];
                        }
                        return elm;
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return null;
                }
            }
            /// <summary>
            /// 指定されたターゲットの視聴者リストの配列を取得する
            /// </summary>
            /// <param name="target">対象のIPアドレス</param>
            public RequestElement[] GetGuestList(string target)
            {
                try
                {
                    lock (this.target)
                    {
                        if (!this.target.Contains(target))
                        {
                            return null;
                        }
                        // The element takes its own guest-list lock inside this table lock. Null
                        // comes back for an unknown target or when the element's lookup fails.
                        return ((TargetElement)this.target[target]).GetGuestList();
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return null;
                }
            }
            /// <summary>
            /// 指定されたターゲットの視聴者の数を取得する
            /// </summary>
            /// <param name="target">対象のIPアドレス</param>
            public int GetGuestNum(string target)
            {
                try
                {
                    lock (this.target)
                    {
                        if (!this.target.Contains(target))
                        {
                            return 0;
                        }
                        // 0 covers both an unknown target and a target with no viewers.
                        return ((TargetElement)this.target[target]).GetGuestNum();
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return 0;
                }
            }
            /// <summary>
            /// 指定されたターゲットの視聴者を取得する
            /// </summary>
            /// <param name="target">ターゲットのIPアドレス</param>
            /// <param name="guest">視聴者のIPアドレス</param>
            public RequestElement GetGuest(string target, string guest)
            {
                try
                {
                    lock (this.target)
                    {
                        if (!this.target.Contains(target))
                        {
                            return null;
                        }
                        // Null covers both an unknown target and a viewer that
                        // TargetElement.GetGuest cannot find.
                        return ((TargetElement)this.target[target]).GetGuest(guest);
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return null;
                }
            }
        }
        #endregion
        #region "StreamingObject"
        /// <summary>
        /// ストリーミング管理クラス
        /// </summary>
        protected partial class StreamingServerObject
        {
            /// <summary>
            /// Settings given at construction; Start reads ports, keep-alive intervals and the FE
            /// command setting from it.
            /// </summary>
            protected Parameter config;
            /// <summary>
            /// This list, like the other collaborators below, is created anew by each call to Start
            /// and shared with the event processor.
            /// </summary>
            protected StreamingObjectList objList;
            protected OpenFinishProcess openfinishList;
            protected TargetList targetList;
            protected TransferStreamingData transferData;
            protected CommandReceive cmdRecieve;
            protected TimerProcess timerProc;
            protected StreamingEvent eventProc;

            /// <summary>
            /// Only stores the parameters; nothing is created or started until Start runs.
            /// </summary>
            public StreamingServerObject(Parameter param)
            {
                this.config = param;
            }

            /// <summary>
            /// 開始する
            /// </summary>
            public BesErrorID Start()
            {
                try
                {
                    // The process flag for the VPU stream machine type is written to the database
                    // before any other step, so it is written even if a later step fails.
                    DBHardwareManager.UpdateProcessFlag(MachineType.VPUStream, 2, null, 2, true);

                    // FE接続が空くまで解放しない
                    if (!TransferDataBase.StartFreeProcess())
                    {
                        // This failure, like every later one in this method, goes to the catch,
                        // which logs, calls Stop and returns ErrorGenericStandby.
                        throw new Exception("Cannot start free process");
                    }

                    // リストの初期化
                    objList = new StreamingObjectList();
                    // Gives SearchUdpPort a start and a maximum port for each of video, audio and
                    // metadata before any streaming object exists.
                    SearchUdpPort.Initialize(config.strmVideoDataPort, config.strmAudioDataPort, config.strmVideoDataPortMax, config.strmAudioDataPortMax, config.strmMetaDataPort, config.strmMetaDataPortMax);
                    targetList = new TargetList();
                    transferData = new TransferStreamingData();

                    CommandReceive.Parameter param = new CommandReceive.Parameter();
                    // Only the control port is set on the receive parameters; the received
                    // commands go to StrmEventHandler.
                    param.ctrlPort = this.config.ctrlPort;
                    // コマンドリシーブ
                    cmdRecieve = new CommandReceive(param, StrmEventHandler);

                    // タイマー
                    timerProc = new TimerProcess();

                    // オープンクローズ
                    openfinishList = new OpenFinishProcess();

                    // The event processor is given the same objList, openfinishList, targetList,
                    // transferData and timerProc instances created above, so they all share one
                    // state. It must therefore be built after all of them.
                    StreamingEvent.Parameter evparam = new StreamingEvent.Parameter();
                    evparam.ctrlPort = this.config.ctrlPort;
                    evparam.strmCommandForFE = this.config.strmCommandForFE;
                    evparam.keepAliveGuestInterval = this.config.keepAliveGuestInterval;
                    evparam.keepAliveTargetInterval = this.config.keepAliveTargetInterval;
                    evparam.chkKeepAliveInterval = this.config.chkKeepAliveInterval;
                    // The version comes from the static StreamingServer.evVersion, not from this
                    // instance's configuration.
                    evparam.evVersion = StreamingServer.evVersion;
                    evparam.vpuConnectPort = this.config.vpuConnectPort;
                    evparam.objList = objList;
                    evparam.openfinishList = openfinishList;
                    evparam.targetList = targetList;
                    evparam.transferData = transferData;
                    evparam.timerProc = timerProc;
                    evparam.handler = StrmEventHandler;
                    // イベント
                    eventProc = new StreamingEvent(evparam);

                    // タイマー開始
                    if (!timerProc.Start(StrmEventHandler, this.config.chkKeepAliveInterval).IsSuccess())
                    {
                        // The processes start in a fixed order: the timer with the keep-alive
                        // check interval, then open/finish, then command receive. Command
                        // receiving starts only after the other two have succeeded. eventProc is
                        // constructed here, but this method does not start it.
                        throw new Exception("Cannot start timer process");
                    }
                    // オープンクローズプロセス開始
                    if (!openfinishList.Start(StrmEventHandler).IsSuccess())
                    {
                        throw new Exception("Start opening and finishing process.");
                    }
                    // コマンドリシーブ開始
                    if (!cmdRecieve.Start().IsSuccess())
                    {
                        throw new Exception("Cannot start command recieve process.");
                    }
                    // Success is returned only after all three processes report success.
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    // Stop is called whichever step threw, so it can run while some of the fields
                    // above were never assigned. ErrorGenericStandby tells the caller that the
                    // server did not start.
                    this.Stop();
                    return BesErrorID.ErrorGenericStandby;
                }
            }
        }
        #endregion
    }
}
