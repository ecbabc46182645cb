/*
 * Splits error reporting into building a serializable record and showing it later. Error_CTRL
 * creates a MsgBoxInfo holding only the type, code and arguments, and logs the resolved text for
 * errors. Error_UI takes such a record, resolves the text again through Error.CodeToMessage and
 * shows a dialog. ErrorDialogShow and WarnDialogShow show caller-supplied text with no code
 * lookup.
 */
using System.Runtime.Serialization;
using System.Reflection;
using System.Text;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FE
{
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class MsgBoxInfo
    {
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public MsgBoxType MsgBoxType { get; set; }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int ErrCode { get; set; }

        /// <summary>
        /// Arguments travel as object[]; under data-contract serialization, any element type beyond
        /// the built-in primitives must be declared as a known type or serialization fails.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public object[] Param { get; set; }

        public MsgBoxInfo(MsgBoxType msgBoxType, int errCode, params object[] param)
        {
            this.MsgBoxType = msgBoxType;
            this.ErrCode    = errCode;
            this.Param      = param;
        }
    }

    public static class Error_CTRL
    {
        #region メッセージボックス用情報作成

        /// <summary>
        /// エラーMsgBox用の引数作成
        /// </summary>
        public static MsgBoxInfo CreateMessageBoxInfo(int errCode, params object[] param)
        {
            // The text is resolved here only for the log and is not stored; display resolves it
            // again from the same code and arguments.
            string errorMessage = Error.CodeToMessage(errCode, param);

            if (ICVApplication.AppLogger != null)
            {
                ICVApplication.AppLogger.Error(errorMessage);
            }
            return new MsgBoxInfo(MsgBoxType.Error, errCode, param);
        }

        /// <summary>
        /// 警告MsgBox用の引数作成
        /// </summary>
        public static MsgBoxInfo CreateWarnMessageBoxInfo(int errCode, params object[] param)
        {
            // Warnings are not logged, matching Error.WarnMessageBox.
            return new MsgBoxInfo(MsgBoxType.Warning, errCode, param);
        }
        #endregion
    }

    public static class Error_UI
    {
        #region メッセージボックス表示処理

        /// <summary>
        /// メッセージボックス表示
        /// </summary>
        public static void DisplayMessageBox(MsgBoxInfo msgBoxInfo)
        {
            // Only Error and Warning are handled; any other MsgBoxType value shows nothing, and a
            // null msgBoxInfo throws NullReferenceException here.
            switch (msgBoxInfo.MsgBoxType)
            {
                case MsgBoxType.Error:
                    {
                        MessageBox(msgBoxInfo.ErrCode, msgBoxInfo.Param);
                        break;
                    }
                case MsgBoxType.Warning:
                    {
                        WarnMessageBox(msgBoxInfo.ErrCode, msgBoxInfo.Param);
                        break;
                    }
            }
        }

        /// <summary>
        /// エラーメッセージの表示（コードから文言生成）
        /// </summary>
        private static void MessageBox(int errCode, params object[] param)
        {
            string title = ICVResource.GetString("Msg.Error.Title");
            string errMsgCode = Error.CodeToMessage(errCode, param);

            // Unlike Error.MessageBox, the code number is always appended regardless of
            // FEUICommonData.isAVViewer, and nothing is logged here; CreateMessageBoxInfo does the
            // logging.
            errMsgCode += "\n" + ICVResource.GetString("Msg.Error.Code") + " " + errCode.ToString();
            ErrorDialog.Show(title, errMsgCode, ErrorDialog.Buttons.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// 警告メッセージの表示（コードから文言生成）
        /// </summary>
        private static void WarnMessageBox(int errCode, params object[] param)
        {
            string title = ICVResource.GetString("Msg.Warning.Title");
            string warnMessage = Error.CodeToMessage(errCode, param);

            ErrorDialog.Show(title, warnMessage, ErrorDialog.Buttons.OK, MessageBoxImage.Warning);
        }

        public static void ErrorDialogShow(string title, string msg)
        {
            ErrorDialog.Show(title, msg, ErrorDialog.Buttons.OK, MessageBoxImage.Error);
        }

        public static void WarnDialogShow(string title, string msg)
        {
            ErrorDialog.Show(title, msg, ErrorDialog.Buttons.OK, MessageBoxImage.Warning);
        }
        #endregion

    }
}
