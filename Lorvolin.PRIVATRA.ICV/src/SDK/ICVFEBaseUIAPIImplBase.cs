/*
 * Declares an abstract receiver with default bodies for the IICVFEBaseUIAPI members: one UI-to-FE
 * start request and a set of FE-to-UI asynchronous notifications. Every member is virtual and
 * takes the same two steps. It writes an empty trace entry through ICVApplication.AppLogger, then
 * throws NotImplementedException. The members share no state and the base enforces no call order.
 * A derived class takes over a member by overriding it, and any member left as is fails on its
 * first call after logging.
 */
using System;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.FE.Error;
using System.Windows;
using System.Windows.Forms;

// for FE Backward compatible 2019/11/18
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

using Lorvolin.PRIVATRA.ICV.APFW;
using Lorvolin.PRIVATRA.ICV.FE;
using System.Media;
using System.Windows.Threading;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// WPFからのUI制御I/F
    /// </summary>
    public abstract class ICVFEBaseUIAPIImplBase : ICVAPIReceiver, IICVFEBaseUIAPI
    {
        ///////////////////////////////////////////////////////////
        // UI to FE.APP                                          //
        ///////////////////////////////////////////////////////////
        #region UI to FE

        /// <summary>
        /// ステルスアプリケーション開始要求
        /// </summary>
        public virtual void StealthApplication_Start(StealthApplicationStartParam param)
        {
            // The trace entry comes before the throw, so the log records that the call reached
            // this default even though the request is never carried out here.
            ICVApplication.AppLogger.Trace("");
            // Nothing here triggers StealthApplication_ExecuteResponse, so a caller of this
            // default gets NotImplementedException and no later response.
            throw new NotImplementedException(); 
        }




        #endregion
        //End of UI to FE



        ///////////////////////////////////////////////////////////
        // FE.APP to UI(async)                                   //
        ///////////////////////////////////////////////////////////
        #region FE to UI(async)

        /// <summary>
        /// StealthApplication_Startの応答
        /// </summary>
        public virtual void StealthApplication_ExecuteResponse(bool result,ErrorCode code ,PcSetting pcsetting)
        {
            ICVApplication.AppLogger.Trace("");
            // result, code and pcsetting are not read, and the exception reaches whatever invoked
            // this notification.
            throw new NotImplementedException(); 
        }

        /// <summary>        
        /// Timeout時間の再設定依頼
        /// </summary>
        public virtual void StealthApplication_SettingAfterResponse()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// Callback 通知処理
        /// </summary>
        public virtual void StealthApplication_SDKNotifyCallback(NotifyCode code, object[] param)
        {
            ICVApplication.AppLogger.Trace("");
            // The param array is neither checked nor indexed, so a null or empty array leads to
            // the same exception as a full one.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// Loginリアルタイム認証応答
        /// </summary>
        public virtual void Login_BG_RealTimeAuthenticateOfficerResponse(ErrorCode result)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// SDKモード変更の非同期メソッド実行結果
        /// </summary>
        public virtual void StealthApplication_SetSDKModeASyncResult(ResultCode code, InternalMode mode)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// 5フィールドハッシュ値生成(非同期メソッド実行結果) ※BD/DVDの暗号化を標準で実施する場合に用いる
        /// </summary>
        /// <param name="resInfo"></param>
        public virtual void StealthApplication_GetFiveFieldsCodedASyncResult(FEDef.ASyncInfo_GetFiveFieldsCoded resInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // resInfo is ignored, so only an override can receive the result it carries.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// 同一論理IDを検出して外部へ通知
        /// </summary>
        /// <param name="info"></param>
        public virtual void StealthApplication_DetectSameOfficerBWC(BWCInfo4FE info)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ユーザログファイル切替
        /// </summary>
        public virtual bool StealthApplication_NextUserLogFile()
        {
            ICVApplication.AppLogger.Trace("");
            // No bool is returned because the throw ends the method before a value exists, so
            // callers cannot read false as a failed switch.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// VPU=BWCとのTime同期結果を外部に通知する。
        /// </summary>
        public virtual void StealthApplication_TimeSyncFEtoVPUResponse()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 別の論理IDを持ったBWC装着を検出し、外部に通知する。
        /// </summary>
        /// <param name="info"></param>
        public virtual void StealthApplication_DetectDifferentOfficerBWC(BWCInfo4FE info)
        {
            ICVApplication.AppLogger.Trace("");
            // Like StealthApplication_DetectSameOfficerBWC, info is dropped after the trace.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 手動でのBWC接続の際に、接続先BWCの情報を外部へ通知する。
        /// </summary>
        /// <param name="info"></param>
        public virtual void StealthApplication_SetBWCConnectInfo(BWCConnectInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// BWCスキャン(ブロードキャスト)の非同期結果通知
        /// </summary>
        public virtual void BwcUI_ScanBroadCastAsyncResult(BWCScanInfo result)
        {
            ICVApplication.AppLogger.Trace("");
            // The scan result is not stored anywhere, so BwcUI_ScanBroadCastAsyncCanceled has no
            // state to clear if it is called later.
            throw new NotImplementedException();
        }

        /// <summary>
        /// BWCスキャン(ブロードキャスト)のキャンセル通知
        /// </summary>
        public virtual void BwcUI_ScanBroadCastAsyncCanceled()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        #endregion
        //End of FE to UI
    }
}
