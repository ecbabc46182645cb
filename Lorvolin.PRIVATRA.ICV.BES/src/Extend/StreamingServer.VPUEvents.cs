/*
 * Handles notifications raised by VPU devices for the streaming server. EventProcess takes each
 * event under a shared lock, checks that the handler is still active and routes the event by type
 * to one handler method. Each handler looks up state for the event's IP address in the shared
 * config lists (target list, transfer data, timer process, object list and open/finish list). It
 * then updates the target element, forwards a change notice to that address's guests over TCP or
 * UDP, or starts finishing or reconnecting the target. Handlers catch and log their own exceptions
 * instead of passing them up. InitSettingComplete, in the common event class, copies the first
 * channel and stream settings into the target element and passes its no-signal state to the timer.
 */
using System;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    partial class StreamingServer
    {
        /// <summary>
        ///  共通用ストリーミングイベント
        /// </summary>
        protected partial class StreamingEventCommon : StreamingEventBase
        {
            /// <summary>
            /// 通知プロセス 初期設定完了
            /// </summary>
            protected BesErrorID InitSettingComplete( StreamingObjectBase strm , EventHandlerArgs e )
            {
                // A missing target is turned into an exception, so it is logged through the same
                // catch as a failed cast or any other error.
                try {    // VPUのみの処理
                    TargetElement element = config.targetList.GetTarget( e.config.ipaddress );
                    if ( element == null ) {
                        throw new Exception( "Cannot get target information." );
                    }
                    bool signal;
                    lock ( element ) {
                        // Each cast expects e.config.param to be an
                        // EventHandlerArgs.ParamInitSetting. A param of another type fails at the
                        // first cast, before any field of the element has been written, and the
                        // catch logs the error.
                        element.VideoChannel = ( ( EventHandlerArgs.ParamInitSetting ) e.config.param ).vch;
                        element.VideoMainChannel = ( ( EventHandlerArgs.ParamInitSetting ) e.config.param ).vchMain;
                        element.AudioChannel = ( ( EventHandlerArgs.ParamInitSetting ) e.config.param ).ach;
                        element.Bitrate = ( ( EventHandlerArgs.ParamInitSetting ) e.config.param ).bitrate;
                        element.Framerate = ( ( EventHandlerArgs.ParamInitSetting ) e.config.param ).framerate;
                        element.Resolution = ( ( EventHandlerArgs.ParamInitSetting ) e.config.param ).rslt;
                        // The connection status is recomputed only after all channels are set, and
                        // NoSignal is read after that, all under the element lock. The captured
                        // signal therefore matches the values just written.
                        element.UpdateCameraConnectStatus( );
                        signal = element.NoSignal;
                    }
                    // The timer is told about the signal outside the element lock, using the copy
                    // taken inside it.
                    config.timerProc.NoSignal( e.config.ipaddress , signal );
                    // The log line ends with the captured value. For example, an element with no
                    // signal logs "Init setting complete. / True".
                    BesOutputLog.OutputStreamingEventLog( "Init setting complete. / " + signal , true );
                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }

                // Success is returned whether or not the block above threw, because every
                // exception is logged and swallowed there.
                return BesErrorID.ErrorSuccess;
            }
        }

        /// <summary>
        /// VPU機器からのイベント処理クラス
        /// </summary>
        protected partial class StreamingEventVPU : StreamingEventBase
        {
            /// <summary>
            /// Holds the VPU parameter block given to the constructor. The shared Parameter goes to
            /// the base class instead.
            /// </summary>
            private ParameterVPU configVPU;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public StreamingEventVPU( ParameterVPU param , Parameter paramBase ) : base( paramBase )
            {
                configVPU = param;
            }

            /// <summary>
            /// VPU用イベントの対応状況判断
            /// </summary>
            public override bool IsSupport( EventHandlerArgs.EventType type )
            {
                // The check relies on the VPU event types being declared one after another in
                // EventType, from VPU_Disconnect to VPU_ChangeCamConnectState. A new VPU event
                // must lie inside that range to be accepted, and any non-VPU type declared inside
                // it would also pass.
                if ( EventHandlerArgs.EventType.VPU_Disconnect <= type && type <= EventHandlerArgs.EventType.VPU_ChangeCamConnectState ) {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// イベント処理メソッド
            /// </summary>
            /// <param name="sender">送信元インスタンス</param>
            /// <param name="e">イベントハンドラ引数クラス</param>
            public override bool EventProcess( object sender , EventHandlerArgs e )
            {
                BesErrorID error = BesErrorID.ErrorGenericElse;
                try {
                    // Every event handled by this instance runs one at a time under objLock, so
                    // events from different devices wait on each other. Active is checked only
                    // after the lock is taken.
                    lock ( objLock ) {
                        if ( !Active ) {
                            return false;
                        }

                        // 機器接続切断
                        if ( EventHandlerArgs.EventType.VPU_Disconnect == e.config.type ) {
                            Disconnect( e );
                        }
                        // 機器強制再接続
                        else if ( EventHandlerArgs.EventType.VPU_Reconnect == e.config.type ) {
                            Reconnect( e );
                        }
                        // クローズ要求（VPU終了）
                        else if ( EventHandlerArgs.EventType.VPU_RequestClose == e.config.type ) {
                            VPU_ReqClose( e );
                        }
                        // ビデオチャネルの状態変更
                        else if ( EventHandlerArgs.EventType.VPU_ChangeVideoChannel == e.config.type ) {
                            ChgVideoChannel( e );
                        }
                        // GPSの状態変更
                        else if ( EventHandlerArgs.EventType.VPU_UpdateGPSInfo == e.config.type ) {
                            ChgGPSInfo( e );
                        }
                        // GPIOの状態変更
                        else if ( EventHandlerArgs.EventType.VPU_UpdateGPIOInfo == e.config.type ) {
                            ChgGPIOInfo( e );
                        }
                        // Radar&Gunの状態変更
                        else if ( EventHandlerArgs.EventType.VPU_UpdateRadarGunInfo == e.config.type ) {
                            ChgRadarGunInfo( e );
                        }
                        // ネットワークタイムアウト
                        else if ( EventHandlerArgs.EventType.VPU_NetTimeout == e.config.type ) {
                            NetTimeout( e );
                        }
                        // ログインしている警察官ユニット番号が変更された
                        else if ( EventHandlerArgs.EventType.VPU_ChangeLoginOfficer == e.config.type ) {
                            ChgLoginOfficer( e );
                        }
                        // バックライト[On]/[Off]状態変更
                        else if ( EventHandlerArgs.EventType.VPU_ChangeBackLightState == e.config.type ) {
                            ChgBackLight( e );
                        }
                        // DSPエラー通知
                        else if ( EventHandlerArgs.EventType.VPU_DSPError == e.config.type ) {
                            DSPError( e );
                        }
                        // 赤外線モードの状態変更
                        else if ( EventHandlerArgs.EventType.VPU_ChangeIR == e.config.type ) {
                            ChgIR( e );
                        }
                        // シフト設定の状態変更
                        else if ( EventHandlerArgs.EventType.VPU_ChangeAEShift == e.config.type ) {
                            ChgAEShift( e );
                        }
                        // 絞り設定の状態変更
                        else if ( EventHandlerArgs.EventType.VPU_ChangeAdvancedAE == e.config.type ) {
                            ChgAdvancedAE( e );
                        }
                        // 装置機種情報の変更通知
                        else if ( EventHandlerArgs.EventType.VPU_ChangeUnit == e.config.type ) {
                            ChgUnit( e );
                        }
                        // 録画状態の変更通知
                        else if ( EventHandlerArgs.EventType.VPU_ChangeRecordingState == e.config.type ) {
                            ChgRecordingState( e );
                        }
                        // 鍵検知センサーの変更通知
                        else if ( EventHandlerArgs.EventType.VPU_ChangeLidOpen == e.config.type ) {
                            ChgLidOpen( e );
                        }
                        // ACC端子(アクセサリー電源)OFFの変更通知
                        else if ( EventHandlerArgs.EventType.VPU_ACCOff == e.config.type ) {
                            ACCOff( e );
                        }
                        // VPU機器情報の変更通知
                        else if ( EventHandlerArgs.EventType.VPU_ConnectInfomation == e.config.type ) {
                            UpdateConnectInfomation( e );
                        }
                        // カメラ位置の変更通知
                        else if ( EventHandlerArgs.EventType.VPU_CameraPositionUpdate== e.config.type ) {
                            UpdateCameraPositionUpdate( e );
                        }
                        // カメラ接続種別の変更通知
                        else if ( EventHandlerArgs.EventType.VPU_CameraConnectUpdate== e.config.type ) {
                            UpdateCameraConnectUpdate( e );
                        }
                        // 強制停止の変更通知
                        else if ( EventHandlerArgs.EventType.VPU_AbnormalStop == e.config.type ) {
                            AbnormalStop( e );
                        }
                        // [Over2000録画]2モード運用時(夜間録画時)に表示するモード情報の変更通知
                        else if ( EventHandlerArgs.EventType.VPU_ChangeModeState == e.config.type ) {
                            ChgModeState( e );
                        }
                        // 録画チャネルの変更通知
                        else if ( EventHandlerArgs.EventType.VPU_ChangeRecordingChannel == e.config.type ) {
                            ChgCameraRecordingStatus( e );
                        }
                        // 音声出力の変更通知
                        else if ( EventHandlerArgs.EventType.VPU_ChangeAudioMute == e.config.type ) {
                            ChgAudioMute( e );
                        }
                        // カメラ接続状態の変更通知
                        else if ( EventHandlerArgs.EventType.VPU_ChangeCamConnectState == e.config.type ) {
                            ChgCamConnectState( e );
                        }
                        else {
                            // A type that passes IsSupport but has no branch above ends here. The
                            // catch below logs it and false is returned.
                            throw new Exception( "Unknown event." );
                        }

                    }
                    return BesErrorUtl.IsSuccess( error );
                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }

                return false;
            }

            /// <summary>
            /// 通知プロセス カメラ位置の変更通知
            /// </summary>
            private BesErrorID UpdateCameraPositionUpdate( EventHandlerArgs e )
            {
                try {    // VPUのみの処理
                    // Like the other handlers, this method stops with a logged exception when the
                    // event's address has no target element.
                    TargetElement element = config.targetList.GetTarget( e.config.ipaddress );
                    if ( element == null ) {
                        throw new Exception( "Cannot get target information." );
                    }
                    // param must be an object[]. Its first entry must be a boxed float, because
                    // unboxing a boxed double or int to float throws and the method then returns
                    // ErrorGenericElse.
                    object[] param = ( object[] ) e.config.param;
                    lock ( element ) {
                        element.Zoom = ( float ) param[ 0 ];
                    }
                    return BesErrorID.ErrorSuccess;

                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }

                return BesErrorID.ErrorGenericElse;
            }

            /// <summary>
            /// 通知プロセス 強制停止の変更通知
            /// </summary>
            private void AbnormalStop( EventHandlerArgs e )
            {
                // The target is finished with ErrorStreamingAbnormalStop as the result code
                // carried in the close notice to guests.
                FinishTarget( e , BesErrorID.ErrorStreamingAbnormalStop , true );
            }


            /// <summary>
            /// 通知プロセス カメラ接続種別の変更通知
            /// </summary>
            private BesErrorID UpdateCameraConnectUpdate( EventHandlerArgs e )
            {
                try {    // VPUのみの処理
                    TargetElement element = config.targetList.GetTarget( e.config.ipaddress );
                    if ( element == null ) {
                        throw new Exception( "Cannot get target information." );
                    }
                    bool signal;
                    lock ( element ) {
                        // The whole camera status array is replaced from param[0]. The connection
                        // status is then recomputed before NoSignal is read, as in
                        // InitSettingComplete.
                        element.CameraConnectStatus = ( StreamingCameraStatus[] ) ( ( object[] ) e.config.param )[ 0 ];
                        element.UpdateCameraConnectStatus( );
                        signal = element.NoSignal;
                    }
                    // The timer is updated outside the element lock, using the signal copied
                    // inside it.
                    config.timerProc.NoSignal( e.config.ipaddress , signal );

                    return BesErrorID.ErrorSuccess;

                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }

                return BesErrorID.ErrorGenericElse;
            }

            /// <summary>
            /// 通知プロセス VPU機器情報の変更通知
            /// </summary>
            private BesErrorID UpdateConnectInfomation( EventHandlerArgs e )
            {
                try {    
                    // The first entry of param must be a ConnectionValue, otherwise the cast
                    // throws and is logged. The converted flag may be true, false or null.
                    bool? flag = VPUCommand.ConvertFEData( ( ConnectionValue ) ( ( object[] ) e.config.param ) [ 0 ] );
 
                    // A new HardwareInfo and DBHardwareManager are built for each event, keyed by
                    // the VPU stream machine type and the device address, so no state carries over
                    // between notifications.
                    HardwareInfo info = new HardwareInfo( "VPUStreaming" , "VPUStreaming" );
                    info.ipaddress = e.config.ipaddress;
                    DBHardwareManager manager = new DBHardwareManager( MachineType.VPUStream , SoftwareID.Nothing , info , null );
                    // LogCollection is set to null here so that a null flag reaches
                    // UpdateHardwareInfo as null rather than as a value chosen by this method.
                    manager.LogCollection = null;

                    // The flag maps in reverse: true sets LogCollection to false, false sets it to
                    // true, and null leaves it null.
                    if ( flag != null ) {
                        if ( flag.Value ) {
                            // ログの収集しない
                            manager.LogCollection = false;
                        }
                        else {
                            // ログの収集可否
                            manager.LogCollection = true;
                        }
                    }

                    manager.UpdateHardwareInfo( );
            
                    return BesErrorID.ErrorSuccess;

                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }

                return BesErrorID.ErrorGenericElse;
            }
         
            /// <summary>
            /// Shuts down streaming for one device address and, when notify is set, tells its
            /// guests that the stream closed, with result as the reason. When a reconnect or finish
            /// is already running for the address, the method throws at once only so that the case
            /// is logged, then returns ErrorGenericElse without touching anything.
            /// </summary>
            private BesErrorID FinishTarget( EventHandlerArgs e , BesErrorID result , bool notify )
            {
                try {    // VPUのみの処理
                    if ( config.openfinishList.IsReConnectingOrFinishing( e.config.ipaddress ) ) {
                        // 再接続処理が進行中なので終了する。
                        throw new Exception( "Reconnecting or Finishing host.(" + e.config.ipaddress + ")" );
                    }
                    // The guest list is read before any teardown step, so the close notice below
                    // goes to the guests that were known when finishing began.
                    RequestElement[] guestList = config.targetList.GetGuestList( e.config.ipaddress );
                    // Removing the address from transfer data and from the timer comes before the
                    // finish is registered, so no further received data or timer work is handled
                    // for it while it closes.
                    config.transferData.RemoveTarget( e.config.ipaddress );          // 閉じるので以降の受信はNG
                    config.timerProc.RemoveTarget( e.config.ipaddress );                // タイマー処理を中止
                    // The object fetched here, with true as second argument, is the instance
                    // handed to AddTargetFinishing below.
                    StreamingObjectBase objBase = config.objList.GetTarget( e.config.ipaddress , true ); // 先にオブジェクトを取り出しておく

                    // 終了処理登録
                    if ( !config.openfinishList.IsFinishing( e.config.ipaddress ) && !BesErrorUtl.IsSuccess( config.openfinishList.AddTargetFinishing( objBase ) ) ) {
                        // Registration is skipped when a finish is already recorded. A failed
                        // registration throws after the transfer and timer entries have already
                        // been removed; it skips the guest notice, and ErrorGenericElse is
                        // returned.
                        throw new Exception( "Cannot regist finishing process. /" + e.config.ipaddress );
                    }
                    if ( notify ) {
                        // The notice has its own try, so a send failure is only logged and the
                        // method still returns success once the finish is registered.
                        try {
                            StreamingNotify.ParamRequestClose param = new StreamingNotify.ParamRequestClose( );
                            StreamingNotify.Parameter notifyParam = new StreamingNotify.Parameter( );
                            notifyParam.type = StreamingCmndType.RequestClose;
                            notifyParam.cmdParam = param;
                            // The BesErrorID is sent as its integer value. For example, a network
                            // timeout sends ErrorStreamingTimeoutVPU, which tells guests why the
                            // stream closed.
                            notifyParam.result = (int)result;
                            CommandReceive.SendChgStateByTCP( guestList , notifyParam );
                        }
                        catch ( Exception ex ) {
                            BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                        }
                    }

                    return BesErrorID.ErrorSuccess;

                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }

                return BesErrorID.ErrorGenericElse;
            }

            /// <summary>
            /// Queues a reconnect for a VPU address: it reuses the address's current data ports and
            /// existing stream object, then switches the timer to reconnecting. If a reconnect is
            /// already running, or registration fails, the method returns ErrorGenericElse without
            /// switching the timer.
            /// </summary>
            private BesErrorID ReConnectTarget( EventHandlerArgs e , BesErrorID result )
            {
                try {    // VPUのみの処理
                    // 現在、再接続処理中なら何もせず戻る。
                    if ( config.openfinishList.IsReConnecting( e.config.ipaddress ) ) {
                        throw new Exception( "ReConnecting host.(" + e.config.ipaddress + ")" );
                    }

                    // These three values receive the ports currently registered for the address.
                    // They are reused so the reconnected stream keeps the same video, audio and
                    // meta data ports.
                    int videoDataPort;
                    int audioDataPort;
                    int metaDataPort;
                    // 現在登録されているポート情報取得
                    config.transferData.GetTargetPortInfo( e.config.ipaddress , out videoDataPort , out audioDataPort , out metaDataPort );

                    // 再接続前の設定を初期化
                    TargetElement reConnectElement;

                    // Resetting the old element is best effort. A missing element or a failed
                    // InitConfig is only logged, and the reconnect goes on with the new
                    // TargetElement built below.
                    try {
                        reConnectElement = config.targetList.GetTarget( e.config.ipaddress );
                        if ( reConnectElement == null ) {
                            throw new Exception( "Cannot get target information." );
                        }
                        lock ( reConnectElement ) {
                            reConnectElement.InitConfig( );
                        }
                    }
                    catch ( Exception ex ) {
                        BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                        //初期化が失敗としても、再接続処理を継続する。ログだけ収集する。
                    }
                  
                    // The new element is built only from the event's configuration, with vpu set
                    // to true. None of the old element's channel or stream settings are copied
                    // across.
                    TargetElement.Parameter param = new TargetElement.Parameter( );
                    param.ipAddress = e.config.ipaddress;
                    param.vpu = true;
                    param.recVersion = e.config.recVersion;
                    param.strmVideoOnlyWhileRec = e.config.strmVideoOnlyWhileRec;
                    param.strmAudioOnlyWhileRec = e.config.strmAudioOnlyWhileRec;
                    param.strmRemoteRec = e.config.strmRemoteRec;
                    param.strmRemoteRecStop = e.config.strmRemoteRecStop;

                    OpenFinishProcess.ParameterReConnectVPU reConnectParam = new OpenFinishProcess.ParameterReConnectVPU( );
                    reConnectParam.videoDataPort = videoDataPort;
                    reConnectParam.audioDataPort = audioDataPort;
                    // Ver.18対応箇所（ストリーミング）
                    //通常カメラの場合（Ver.19）
                    if ( 0 <= VersionComparer.CompareMain( e.config.recVersion , "5.00" ) ) {
                        // The event version depends on comparing recVersion with "5.00". A result
                        // of zero or more, for example when recVersion equals 5.00, selects
                        // evVersion, and a negative result selects evVersionV20.
                        reConnectParam.evVersion = evVersion;
                    }
                    //五方向カメラの場合（Ver.18）
                    else {
                        
                        reConnectParam.evVersion = evVersionV20;
                    }
                    // Ver.18対応箇所（ストリーミング）
                    reConnectParam.metaDataPort = metaDataPort;
                    // The VPU connect port comes from the shared config, not from the event.
                    reConnectParam.vpuConnectPort = config.vpuConnectPort;

                    // Here the stream object is fetched with false as second argument, whereas
                    // FinishTarget passes true. On a failed registration, whether it is null
                    // decides whether the target entry is removed.
                    reConnectParam.strmObj = config.objList.GetTarget( e.config.ipaddress , false );

                    // If registering the reconnect fails while a stream object exists, the target
                    // is first removed from the list with ErrorStreamingError; then the exception
                    // is logged and ErrorGenericElse is returned.
                    if ( !BesErrorUtl.IsSuccess( config.openfinishList.AddTargetReconnectingVPU( new TargetElement( param ) , reConnectParam ) ) ) {
                        if ( reConnectParam.strmObj != null ) {
                            // リストの削除
                            config.targetList.RemoveTarget( e.config.ipaddress , BesErrorID.ErrorStreamingError );
                        }
                        throw new Exception( "Cannot regist target information for reconnecting VPU process." );
                    }
                    // The timer enters reconnecting mode for the address only after the reconnect
                    // has been registered.
                    config.timerProc.ReConnecting( e.config.ipaddress , true );      // タイマー処理を中止

                    return BesErrorID.ErrorSuccess;

                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }

                return BesErrorID.ErrorGenericElse;
            }

            /// <summary>
            /// 通知プロセス 切断
            /// </summary>
            protected void Disconnect( EventHandlerArgs e )
            {
                // DBの状況も更新
                Lorvolin.PRIVATRA.ICV.BES.Local.DBHardwareManager.ClearMachineInfo( MachineType.VPUStream , e.config.ipaddress );

                // The DB machine info is cleared before FinishTarget runs. It is therefore cleared
                // even when FinishTarget returns early because a reconnect or finish is already in
                // progress for the address.
                FinishTarget( e , BesErrorID.ErrorStreamingDisconnectVPU , true );
            }

            /// <summary>
            /// 通知プロセス 再接続
            /// </summary>
            protected void Reconnect( EventHandlerArgs e )
            {
                // The outcome is not passed back to EventProcess; failures are only logged inside
                // ReConnectTarget.
                ReConnectTarget( e , BesErrorID.ErrorStreamingDisconnectVPU );
            }

            /// <summary>
            /// 通知プロセス クローズ要求（VPU機器からの終了）
            /// </summary>
            protected void VPU_ReqClose( EventHandlerArgs e )
            {
                // A close requested by the device is handled like a disconnect, but guests receive
                // ErrorStreamingReqClose as the reason, and the DB machine info is not cleared.
                FinishTarget( e , BesErrorID.ErrorStreamingReqClose , true );
            }

            /// <summary>
            /// 送信可能チャネルから送信するチャネルを選択
            /// </summary>
            private StrmVideoChannel GetMinChannel( string ipaddress , object param )
            {
                // Picks the channel to stream from the enabled list. The element's current
                // VideoChannel wins if it is in the list; otherwise the smallest listed value
                // wins. For example, with no current channel, the list {4, 2, 5} gives 2. If the
                // target element cannot be read, vch stays Nothing and the smallest channel is
                // chosen.
                try {    // VPUのみの処理
                    StrmVideoChannel vch = StrmVideoChannel.Nothing;
                    try {
                        TargetElement element = config.targetList.GetTarget( ipaddress );
                        if ( element == null ) {
                            throw new Exception( "Cannot get target information." );
                        }
                        lock ( element ) {
                            vch = element.VideoChannel;
                        }
                    }
                    catch ( Exception ex ) {
                        BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                    }

                    // param must be a StreamingNotify.ParamEnableChannel. Any other type throws,
                    // and the outer catch returns Nothing.
                    StreamingNotify.ParamEnableChannel enbCh = ( StreamingNotify.ParamEnableChannel ) param;
                    StrmVideoChannel lowCh = StrmVideoChannel.Nothing;

                    // Example: current channel 3 and list {2, 1, 3} gives 3; list {2, 1} gives 1.
                    // If the current channel is the first entry it still wins, since the search
                    // stops there. An empty list returns Nothing.
                    for ( int i = 0; i < enbCh.chlist.Length; i++ ) {
                        // The first entry becomes the candidate while lowCh is still Nothing.
                        // After that, a match with the current channel ends the search, and
                        // otherwise a smaller entry replaces the candidate.
                        if ( StrmVideoChannel.Nothing == lowCh ) {
                            lowCh = enbCh.chlist[ i ];
                            if ( StrmVideoChannel.Nothing != vch && vch == lowCh ) {
                                break;
                            }
                        }
                        else {
                            if ( vch == enbCh.chlist[ i ] ) {
                                lowCh = vch;
                                break;
                            }
                            else if ( lowCh > enbCh.chlist[ i ] ) {
                                lowCh = enbCh.chlist[ i ];
                            }
                        }
                    }

                    return lowCh;

                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                    return StrmVideoChannel.Nothing;
                }
            }

            /// <summary>
            /// 通知プロセス　ビデオチャネルの状態変更
            /// </summary>
            protected void ChgVideoChannel( EventHandlerArgs e )
            {
                try {    // VPUのみの処理
                    if ( config.openfinishList.IsActive( e.config.ipaddress ) ) {
                        // 再接続処理が進行中なので終了する。
                        return;
                    }

                    StrmVideoChannel oldVch = StrmVideoChannel.Nothing;
                    StrmVideoChannel newVch = StrmVideoChannel.Nothing;
                    bool signal;

                    // 送信可能チャネルの取得コマンド実行
                    StreamingCommand.ParamGetEnableChannel cmndParam = new StreamingCommand.ParamGetEnableChannel( );
                    // GetEnableChannel asks the device for its enabled channels. The response
                    // carries both the channel list and the device's main channel, and both are
                    // used below.
                    StreamingCommand cmnd = new StreamingCommand( );
                    cmnd.config.type = StreamingCmndType.GetEnableChannel;
                    cmnd.config.cmdParam = cmndParam;
                    object response = null;

                    // VPUについて、TCP遅延発生時に、コマンドのレスポンスが、イベントとして別のスレッドで処理されるため、
                    // デッドロック防止(Bug.0036666対応)
                    // ↓↓↓
                    StreamingObjectBase objectOfVpu = config.objList.GetTarget( e.config.ipaddress , false );

                    // If no stream object is registered for the address, lock throws
                    // ArgumentNullException. The outer catch then logs it, and no notice is sent
                    // and the element is left unchanged.
                    lock ( objectOfVpu ) {

                        if ( objectOfVpu.VPU ) {
                            // CommandProcMain fills response. A failed result throws before any
                            // notice is sent or the element is changed.
                            if ( !BesErrorUtl.IsSuccess( this.CommandProcMain( ( StreamingVPU ) objectOfVpu , cmnd , out response ) ) ) {
                                throw new Exception( "Cannot get enable video channel." );
                            }
                        } else {
                            // ここに来ることはない
                            throw new Exception( "Cannot direct streaming." );
                        }
                    }
                    // ↑↑↑

                    // 送信可能チャネルの中で、最小チャネルを求める。
                    newVch = GetMinChannel( e.config.ipaddress , ( ( StreamingNotify.Parameter ) response ).cmdParam );
                    // oldVch is the main channel reported by the device, stored below as
                    // VideoMainChannel. It is not the channel that was streamed before this event.
                    oldVch = ( ( StreamingNotify.ParamEnableChannel ) ( ( StreamingNotify.Parameter ) response ).cmdParam ).main;

                    // 取得したTCP GuestListにより、変更通知をTCP/UDPで送信
                    // （チャネル変更して、旧のカメラ位置更新パラメータをSBPが受領する可能性がある為、チャネル変更前に
                    //  現在位置の更新を送信する。）
                    try {
                        // The device's enable-channel response is forwarded to the TCP guests as
                        // received. A send failure is logged and does not stop the channel switch.
                        CommandReceive.SendChgStateByTCP( config.targetList.GetGuestList( e.config.ipaddress ) , ( StreamingNotify.Parameter ) response );
                    }
                    catch ( Exception ex ) {
                        BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                    }

                    // 送信カメラ変更
                    signal = true;
                    // signal starts as true. If the element cannot be found or updated, the timer
                    // is still told below that the address has no signal.
                    try {
                        TargetElement element = config.targetList.GetTarget( e.config.ipaddress );
                        if ( element == null ) {
                            throw new Exception( "Cannot get target information." );
                        }
                        lock ( element ) {
                            element.VideoChannel = newVch;
                            element.VideoMainChannel = oldVch;
                            element.UpdateCameraConnectStatus( );
                            signal = element.NoSignal;
                        }
                    }
                    catch ( Exception ex ) {
                        BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                    }

                    // 取得したTCP GuestListにより、変更通知をTCP/UDPで送信
                    try {
                        StreamingNotify.ParamCameraSelect prm = new StreamingNotify.ParamCameraSelect( );
                        prm.channel = newVch;
                        // main is true when the chosen channel is the device's main channel. For
                        // example, main 1 with chosen channel 1 gives true, and chosen channel 2
                        // gives false.
                        prm.main = ( oldVch == newVch );
                        StreamingNotify.Parameter notifyParam = new StreamingNotify.Parameter( );
                        notifyParam.type = StreamingCmndType.ChgCameraSelect;
                        notifyParam.cmdParam = prm;
                        notifyParam.result = 0;
                        // The camera-select notice is sent after the element update. It is still
                        // sent if that update failed, because each step has its own catch.
                        CommandReceive.SendChgStateByTCP( config.targetList.GetGuestList( e.config.ipaddress ) , notifyParam );
                    }
                    catch ( Exception ex ) {
                        BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                    }

                    // The timer update runs after both notices, whether or not either of them
                    // failed.
                    config.timerProc.NoSignal( e.config.ipaddress , signal );

                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }
            }

            /// <summary>
            /// 通知プロセス　GPSの状態変更
            /// </summary>
            protected void ChgGPSInfo( EventHandlerArgs e )
            {
                try {    // VPUのみの処理
                    // The check sits inside the outer try, so an exception raised by IsActive
                    // itself is logged and the event is dropped.
                    if ( config.openfinishList.IsActive( e.config.ipaddress ) ) {
                        // 再接続処理が進行中なので終了する。
                        return;
                    }

                    // GPSの状態変更パラメータのセットと配信(Command 08 06 05 01）
                    try {
                        StreamingNotify.ParamGPS prm = new StreamingNotify.ParamGPS( );
                        // param must be an object[] holding latitude, longitude and speed as
                        // strings at indexes 0 to 2. They are forwarded as text without parsing,
                        // and a non-string entry throws and is logged.
                        prm.lat = ( string ) ( ( object[] ) e.config.param )[ 0 ];
                        prm.lng = ( string ) ( ( object[] ) e.config.param )[ 1 ];
                        prm.speed = ( string ) ( ( object[] ) e.config.param )[ 2 ];
                        StreamingNotify.Parameter notifyParam = new StreamingNotify.Parameter( );
                        notifyParam.type = StreamingCmndType.ChgGPS;
                        notifyParam.cmdParam = prm;
                        notifyParam.result = 0;
                        // GPS updates go to guests over UDP, while the channel and close notices
                        // in this class use TCP.
                        CommandReceive.SendChgStateByUDP( config.targetList.GetGuestList( e.config.ipaddress ) , notifyParam );
                    }
                    catch ( Exception ex ) {
                        BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                    }
                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }
            }

            /// <summary>
            /// 通知プロセス　GPIOの状態変更
            /// </summary>
            protected void ChgGPIOInfo( EventHandlerArgs e )
            {
                try {    // VPUのみの処理
                    if ( config.openfinishList.IsActive( e.config.ipaddress ) ) {
                        // 再接続処理が進行中なので終了する。
                        return;
                    }

                    // GPIOの状態変更パラメータのセットと配信(Command 08 06 05 02）
                    try {
                        StreamingNotify.ParamGPI prm = new StreamingNotify.ParamGPI( );
                        // GPI port states are capped at 16 entries. A 20-element array sends its
                        // first 16 in a new array, while an array of 16 or fewer is passed on as
                        // the same instance.
                        if ( ( ( bool[] ) ( ( object[] ) e.config.param )[ 0 ] ).Length > 16 ) {
                            bool[] tmp = new bool[ 16 ];
                            for ( int i = 0 ; i < 16 ; i++ ) {
                                tmp[ i ] = ( ( bool[] ) ( ( object[] ) e.config.param )[ 0 ] )[ i ];
                            }
                            prm.port = tmp;
                        }
                        else {
                            prm.port = ( bool[] ) ( ( object[] ) e.config.param )[ 0 ];
                        }
                        StreamingNotify.Parameter notifyParam = new StreamingNotify.Parameter( );
                        notifyParam.type = StreamingCmndType.ChgGPI;
                        notifyParam.cmdParam = prm;
                        notifyParam.result = 0;

                        CommandReceive.SendChgStateByUDP( config.targetList.GetGuestList( e.config.ipaddress ) , notifyParam );
                    }
                    catch ( Exception ex ) {
                        BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                    }
                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }
            }

            /// <summary>
            /// 通知プロセス　Radar&Gunの状態変更
            /// </summary>
            protected void ChgRadarGunInfo( EventHandlerArgs e )
            {
                try {    // VPUのみの処理
                    if ( config.openfinishList.IsActive( e.config.ipaddress ) ) {
                        // 再接続処理が進行中なので終了する。
                        return;
                    }

                    // Radar&Gunの状態変更パラメータのセットと配信(Command 08 06 05 05）
                    try {
                        StreamingNotify.ParamRadarGun prm = new StreamingNotify.ParamRadarGun( );
                        // own and target are the first two entries of param, which must be
                        // strings. They are forwarded unchanged over UDP.
                        prm.own = ( string ) ( ( object[] ) e.config.param )[ 0 ];
                        prm.target = ( string ) ( ( object[] ) e.config.param )[ 1 ];
                        StreamingNotify.Parameter notifyParam = new StreamingNotify.Parameter( );
                        notifyParam.type = StreamingCmndType.ChgRadarGun;
                        notifyParam.cmdParam = prm;
                        notifyParam.result = 0;

                        CommandReceive.SendChgStateByUDP( config.targetList.GetGuestList( e.config.ipaddress ) , notifyParam );
                    }
                    catch ( Exception ex ) {
                        BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                    }
                }
                catch ( Exception ex ) {
                    BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception" , ex.Message ), false );
                }
            }

            /// <summary>
            /// 通知プロセス ネットワークタイムアウト
            /// </summary>
            protected void NetTimeout( EventHandlerArgs e )
            {
                // A network timeout finishes the target just like a disconnect, but guests receive
                // ErrorStreamingTimeoutVPU as the reason and the DB machine info is left as it is.
                FinishTarget( e , BesErrorID.ErrorStreamingTimeoutVPU , true );
            }
        }
    }
}
