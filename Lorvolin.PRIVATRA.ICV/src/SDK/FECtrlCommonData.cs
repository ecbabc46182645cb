/*
 * Process-wide static settings and references shared by the controller side: Azure proxy and
 * buffering options, BWC login details, viewer startup parameters and the VPU and BWC control
 * instances. Nothing here synchronizes access, so each value is whatever the last writer stored.
 * All four isCaller methods read avvStartPrm.AvvCaller to tell how the viewer was launched. When
 * avvStartPrm is null, only isCallerFE answers true. The groups overlap: USB_BEC counts as both an
 * AVV and a BEC caller.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Xml.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Static class, so every field and property has one value for the whole process. Each starts
    /// at the initializer shown or at its type's default.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "-constants", Exclude = false)]
    public static class FECtrlCommonData
    {
        #region
        /// <summary>
        /// azure proxy Server
        /// </summary>
        public static bool isUseAzureProxyServer = false;

        /// <summary>
        /// azure proxy Server IP
        /// </summary>
        public static string azureProxyIP = null;

        /// <summary>
        /// azure proxy Server Port
        /// </summary>
        public static string azureProxyPort = null;
        #endregion

        /// <summary>
        /// BWCチャンネルバッファリングの有無
        /// </summary>
        public static string bufferingOnOff = null;
        /// <summary>
        ///  BWCチャンネルバッファリングの時間
        /// </summary>
        public static int bufferingTime = 0;


        /// <summary>
        /// Buffering on/off setting used when the Azure proxy server is not in use, paired with
        /// bufferingTimeNoAPS below.
        /// </summary>
        public static string bufferingOnOffNoAPS = null;
        /// <summary>
        /// BWCチャンネルバッファリングの時間。Azure Proxyサーバを使用しない場合。
        /// </summary>
        public static int bufferingTimeNoAPS = 0;


        /// <summary>
        /// BECから起動したかどうか
        /// </summary>
        public static bool isBecProcess = false;

        /*VICS登録（FES変更案対応）*/
        /// <summary>
        /// Viewer/FEにてBWCログイン情報設定済みかどうか
        /// </summary>
        public static bool isSetLoginInfoIntoBWC = true;

        /// <summary>
        /// BWC接続情報
        /// </summary>
        public static BWCConnectInfo bwcConnectInfo = BWCConnectInfo.GetInstance();

        /// <summary>
        /// 終了するか
        /// </summary>
        public static bool isExit { get; set; }
        /// <summary>
        /// VPU制御に使用するVPU制御クラスのインスタンス
        /// </summary>
        public static IVpuControl vpuControl { get; set; }

        /// <summary>
        /// 単押し再生か
        /// </summary>
        public static bool isOnePlay { get; set; }

        /// <summary>
        /// AVVサブ画面起動パラメータ
        /// </summary>
        public static AVVDef.AVViewerStartParam avvStartPrm { get; set; }

        /// <summary>
        /// AVVサブ画面メイン画面起動時のアップロードファイル情報
        /// </summary>
        public static StreamFiles startupPlayFiles { get; set; }

        /// <summary>
        /// BWC起動時、ログイン情報
        /// </summary>
        public static String bwcLoginOfficerID { get; set; }
        /// <summary>
        /// BWC起動時、ログイン情報
        /// </summary>
        public static String bwcLoginPassword { get; set; }

        /// <summary>
        /// AVVMP4起動パラメータ
        /// </summary>
        public static AVVDef.MP4ViewerUIStartupInfo mp4ViewerUIStartupInfo { get; set; }
        /// <summary>
        /// AVVMP4サブ画面メイン画面起動時のアップロードファイル情報
        /// </summary>
        public static AVVDef.MP4ViewerStreamFiles mp4ViewerPlayFiles { get; set; }
        /// <summary>
        /// Bwc制御に使用するVPU制御クラスのインスタンス
        /// </summary>
        public static BwcControl bwcControl { get; set; }

        /// <summary>
        /// BF動径方向補正角リストデータ
        /// </summary>
        public static List<BFAngle> bfAngle { get; set; }
        /// <summary>
        /// QRサイズ種別
        /// </summary>
        public static QRCodeSize qrCodeSize { get; set; }

        /// <summary>
        /// ParamSetup 応答確認時間
        /// </summary>
        public static int piScanTimeout { get; set; }

        /// <summary>
        /// 設定データ送信応答確認時間
        /// </summary>
        public static int sendDeviceRetrySeconds { get; set; }

        /// <summary>
        /// 設定データ受信応答確認時間
        /// </summary>
        public static int receiveVerupRetrySeconds { get; set; }

        /// <summary>
        /// パラメータとしてえBWC起動か
        /// </summary>
        /// <returns></returns>
        public static bool isCallerBWCUSB()
        {
            // With no startup parameters the caller is unknown, so this is not treated as a BWC
            // launch.
            if(avvStartPrm == null) return false;

            AVVDef.AVViewerCaller caller = avvStartPrm.AvvCaller;
            // Both the direct USB connection and the transfer-PC route count as a BWC launch;
            // every other caller value gives false.
            if (caller == AVVDef.AVViewerCaller.BWC_USB || caller == AVVDef.AVViewerCaller.BWC_TransferPC)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// パラメータとしてAVV再生画面から起動か
        /// </summary>
        /// <returns></returns>
        public static bool isCallerAVV()
        {
            if (avvStartPrm == null) return false;

            AVVDef.AVViewerCaller caller = avvStartPrm.AvvCaller;
            // The <= test relies on the enum's declared order: every caller value at or below
            // AVV_CD counts as the playback screen, and USB_BEC is added on top of that range.
            // Reordering the enum members changes this result.
            if (caller <= AVVDef.AVViewerCaller.AVV_CD
                || caller == AVVDef.AVViewerCaller.USB_BEC)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// パラメータとしてFEとして起動か
        /// </summary>
        /// <returns></returns>
        public static bool isCallerFE()
        {
            //Param未設定の場合はFE扱い
            if (avvStartPrm == null) return true;                           

            // Only USB_FE counts here, while missing parameters were already treated as FE above.
            // Any other caller, including the BEC ones, gives false.
            if (avvStartPrm.AvvCaller == AVVDef.AVViewerCaller.USB_FE)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// パラメータとしてBECら起動か
        /// </summary>
        /// <returns></returns>
        public static bool isCallerBEC()
        {
            if (avvStartPrm == null) return false;

            AVVDef.AVViewerCaller caller = avvStartPrm.AvvCaller;
            // Both SD and USB BEC launches count. USB_BEC is also accepted by isCallerAVV, so both
            // methods can be true at once.
            if (caller == AVVDef.AVViewerCaller.SD_BEC || caller == AVVDef.AVViewerCaller.USB_BEC)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
