/*
 * Gives IICVBECWearableUIAPI a base implementation that inherits ICVAPIReceiver. Each interface
 * member is a public virtual void method that writes an empty Trace entry to
 * ICVApplication.AppLogger and then throws NotImplementedException, so a concrete UI class must
 * override every member it expects to receive. The members come in three sets (wearable camera,
 * USB BWC and wireless BWC), each with a list-clear, a list-set and an error-message method, and
 * no state is shared between them here.
 */
using System;

using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICVBECWearableUIAPI純粋仮想クラス
    /// </summary>
    [System.ComponentModel.Description("API実装ベースクラス(ICVBECWearableUIAPI)")]
    public abstract class ICVBECWearableUIAPIImplBase : ICVAPIReceiver, IICVBECWearableUIAPI
    {
        /// <summary>
        /// ウェアラブルカメラ取込リストをクリア
        /// </summary>
        [System.ComponentModel.Description("WearableUploadListClear()の実装が正しくありません")]
        public virtual void WearableUploadListClear()
        {
            // Clear and set are separate overrides, so a subclass that overrides only
            // WearableUploadListSet still throws when the list is cleared.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ウェアラブルカメラ取込リストを指定する
        /// </summary>
        /// <param name="wcamlist">ウェアラブルカメラ情報</param>
        [System.ComponentModel.Description("WearableUploadListSet()の実装が正しくありません")]
        public virtual void WearableUploadListSet(List<WCamInfo> wcamlist)
        {
            // wcamlist is a List<WCamInfo> passed by reference, so an override that keeps it
            // shares it with the caller; a null or empty list reaches the override unchecked.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        /// <param name="resinfo">画面表示用エラー情報(BSCU用)</param>
        [System.ComponentModel.Description("ErrorMessage()の実装が正しくありません")]
        public virtual void ErrorMessage(ShowErrorInfo resinfo)
        {
            // ErrorMessage here takes no streamKey, unlike the streaming UI base's ErrorMessage,
            // which takes one before the ShowErrorInfo.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// USB BWCインポートリストをクリア
        /// </summary>
        [System.ComponentModel.Description("BWCUSBUploadListClear()の実装が正しくありません")]
        public virtual void BWCUSBUploadListClear()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// USB BWCインポートリストを指定する
        /// </summary>
        /// <param name="bwclist">BWC情報(BEC用)</param>
        [System.ComponentModel.Description("BWCUSBUploadListSet()の実装が正しくありません")]
        public virtual void BWCUSBUploadListSet(List<BWCInfo4BEC> bwclist)
        {
            // The USB and wireless set methods take the same List<BWCInfo4BEC> type, so one helper
            // can serve both overrides as long as it keeps the two lists apart.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// USB BWCインポートのエラーメッセージ
        /// </summary>
        /// <param name="resinfo">画面表示用エラー情報(BSCU用)</param>
        [System.ComponentModel.Description("ErrorMessageBWCUSB()の実装が正しくありません")]
        public virtual void ErrorMessageBWCUSB(ShowErrorInfo resinfo)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// Wireless BWCインポートリストをクリア
        /// </summary>
        [System.ComponentModel.Description("BWCWirelessUploadListClear()の実装が正しくありません")]
        public virtual void BWCWirelessUploadListClear()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// Wireless BWCインポートリストを指定する
        /// </summary>
        /// <param name="bwclist">BWC情報(BEC用)</param>
        [System.ComponentModel.Description("BWCWirelessUploadListSet()の実装が正しくありません")]
        public virtual void BWCWirelessUploadListSet(List<BWCInfo4BEC> bwclist)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// Wireless BWCインポートのエラーメッセージ
        /// </summary>
        /// <param name="resinfo">画面表示用エラー情報(BSCU用)</param>
        [System.ComponentModel.Description("ErrorMessageBWCWireless()の実装が正しくありません")]
        public virtual void ErrorMessageBWCWireless(ShowErrorInfo resinfo)
        {
            // The USB and wireless error callbacks have the same signature, so which one is called
            // is the only thing that tells an override the source.
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }
    }
}
