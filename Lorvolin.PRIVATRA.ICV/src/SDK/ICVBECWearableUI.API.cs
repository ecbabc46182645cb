using System.Collections.Generic;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICV Backend Controller API WearableUI
    /// </summary>
    [ICVApplicationAPIAttribute()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public interface IICVBECWearableUIAPI
    {
        /// <summary>
        /// Wearable Upload list Clear.
        /// サーバ削除通知（ドッキング時）
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableUIAPIDef.WearableUploadListClear, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void WearableUploadListClear();
        
        /// <summary>
        /// Wearable Upload list Set
        /// WC接続通知
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableUIAPIDef.WearableUploadListSet, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void WearableUploadListSet(List<WCamInfo> wcamlist);

        /// <summary>
        /// Upload error message.
        /// アップロードエラー
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableUIAPIDef.ErrorMessage, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void ErrorMessage(ShowErrorInfo resinfo);

        //■BWC対応
        /// <summary>
        /// Wearable Upload list Clear.
        /// サーバ削除通知（固定BWC）
        /// BWC手順書.pdf #_4_4_1_9
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableUIAPIDef.BWCUSBUploadListClear, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCUSBUploadListClear();

        /// <summary>
        /// Wearable Upload list Set
        /// WC接続通知（固定BWC）
        /// BWC手順書.pdf #_4_4_1_7
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableUIAPIDef.BWCUSBUploadListSet, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCUSBUploadListSet(List<BWCInfo4BEC> bwclist);

        /// <summary>
        /// Upload error message BWCUSB.
        /// アップロードエラー（固定BWC）
        /// BWC手順書.pdf #_4_4_1_5
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableUIAPIDef.ErrorMessageBWCUSB, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void ErrorMessageBWCUSB(ShowErrorInfo resinfo);

        /// <summary>
        /// Wearable Upload list Clear.
        /// サーバ削除通知（ワイヤレスBWC）
        /// BWC手順書.pdf #_4_4_2_3
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableUIAPIDef.BWCWirelessUploadListClear, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCWirelessUploadListClear();
        
        /// <summary>
        /// Wearable Upload list Set
        /// WC接続通知（ワイヤレスBWC）
        /// BWC手順書.pdf #_4_4_2_1
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableUIAPIDef.BWCWirelessUploadListSet, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCWirelessUploadListSet(List<BWCInfo4BEC> bwclist);
        
        /// <summary>
        /// Upload error message BWCWireless.
        /// アップロードエラー（ワイヤレスBWC）
        /// </summary>
        [ICVAPIAttribute((int)IICVBECWearableUIAPIDef.ErrorMessageBWCWireless, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void ErrorMessageBWCWireless(ShowErrorInfo resinfo);
        
    }
}
