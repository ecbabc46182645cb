/*
 * Turns error resource IDs and exceptions into log entries and user-facing error dialogs. BECError
 * and BECErrorUI both resolve a resource ID into message text, an error ID and a caption part by
 * splitting the resource string on '/'. Both also log exceptions and return a key, a timestamp in
 * BECErrorUI's case. BECErrorUI.ShowError logs first, then resolves the message, optionally
 * appends database error text, looks up the caption and passes everything to ErrorDialog.Show with
 * the log key appended. BECError_UI shows prebuilt ShowErrorInfo objects, following their
 * nextShowErrorInfo links so several dialogs appear one after another. All shared state is static:
 * the resource prefixes, UserID and the global ICVLogging.RootPath, which BECError's logging
 * overloads reset before writing.
 */
using System;
using System.Text;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.LOG;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BEC
{
    /// <summary>
    /// ｴﾗｰｺﾝﾄﾛｰﾙｸﾗｽ
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")] 
    public class BECError
    {
        public static bool UseDebug = false;
        /// <summary>
        /// Prefix that GetErrorMessage checks for. An ID that starts with it and is longer than it
        /// is looked up unchanged. Any other ID gets the form name inserted after this prefix, so
        /// changing it changes which IDs count as already qualified.
        /// </summary>
        public static string PreResorceID = "ErrMsg.";
        /// <summary>
        /// User number that the single-string OutputErrorLog overload passes to the logger; it
        /// stays 0 unless a caller assigns it.
        /// </summary>
        public static uint UserID = 0u;
        public static string PreCaptionID = "ErrMsg.Caption.";
        /// <summary>
        /// BECError.GetDBErrorMessage builds its key from a literal with the same text rather than
        /// from this field, so changing this field does not affect that method.
        /// </summary>
        public static string PreDBErrorResourceID = "ErrMsg.DBErrorInfo.";

        /// <summary>
        /// ｴﾗｰに必要な情報を初期化する。
        /// </summary>
        /// <param name="rootFolder">ログルートフォルダのパス</param>
        public static void Init(string rootFolder)
        {
            // Sets the global log root, but both logging overloads below overwrite
            // ICVLogging.RootPath whenever they write, so this value only lasts until the next
            // error is logged.
            ICVLogging.RootPath = rootFolder;
        }

        /// <summary>
        /// エラーログ出力
        /// </summary>
        /// <param name="userID">
        /// ログイン中ユーザーのユーザー番号を指定します。
        /// </param>
        /// <param name="paramA">
        /// 追加情報Aを含む文字列を指定します。
        /// ※「0000:******」を除く内部処理での出力情報に含まれます。
        /// </param>
        /// <param name="paramB">
        /// 追加情報Bを含む文字列を指定します。
        /// ※ログ内部での文字列操作は行われませんので、参考情報を出力する際にご使用ください。
        /// </param>
        /// <param name="method">
        /// 外部クラスでの出力方法を指定します。
        /// "OutputErrLog":OutputErrLogを呼び出します。
        /// "OutputError":OutputErrを呼び出します。
        /// "ShowException":ShowExceptionを呼び出します。
        /// ※未対応IDを指定するとOutputErrLogで出力されます。
        /// </param>
        /// <returns></returns>
        public static string OutputErrorLog(uint userID, string paramA, string paramB, string method)
        {
            // BEでのログ出力
            var lg = new ICVLoggingForBE(userID, paramA, paramB);

            // -------------------------
            // ログ出力先の変更 ここから
            // -------------------------
            // ログ出力先を共通のログ出力フォルダに変更
            string dllFilePath = ICVApplication.GetAppExecFilePath();

            // StartsWith here is a case-sensitive, culture-sensitive string comparison, so only
            // executables under ProgramFiles\Lorvolin\ICV\FE with matching case are redirected.
            // For any other location the log root is the folder holding the executable, e.g. an
            // executable at C:\Apps\ICV\app.exe logs under C:\Apps\ICV.
            string com_FE_programFiles = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Lorvolin\\ICV\\FE");
            if (dllFilePath.StartsWith(com_FE_programFiles))
            {
                // Path.GetDirectoryName is applied to this path later, so the log root becomes the
                // parent "Lorvolin\ICV" folder, not ICV_FE.
                dllFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\ICV\\ICV_FE");
            }
            // ログ出力サブフォルダ名
            ICVLogging.RootPath = Path.GetDirectoryName(dllFilePath);
            // ↓これを追加しないとError情報が出力されない
            ICVLogging.EnableErrLog = true;
            // -------------------------
            // ログ出力先の変更 ここまで
            // -------------------------
            lg.OutputErrLog(method, "OutputErrLog", "OutputError");
            // OutputTime is read only after OutputErrLog has run, so the returned value belongs to
            // the entry just written.
            return lg.OutputTime;
        }

        /// <summary>
        /// エラーログ出力
        /// </summary>
        /// <param name="param">出力情報</param>
        /// <returns></returns>
        public static string OutputErrorLog(string param)
        {
            // Logs with the shared static UserID, an empty paramB and method "OutputError", so a
            // text such as "save failed" ends up as paramA.
            return OutputErrorLog(UserID, param, string.Empty,"OutputError");
        }

        /// <summary>
        /// エラーログ出力
        /// </summary>
        /// <param name="e">例外情報</param>
        /// <returns></returns>
        public static string OutputErrorLog(System.Exception e)
        {
            // The try also covers the delegated call below, so a failure in either logging path
            // becomes the fixed return value instead of propagating.
            try
            {
                // An exception that was constructed but never thrown has no stack trace. It is
                // logged as a plain message through the four-argument overload, with user 0 and
                // method "ShowError", rather than as an exception record.
                if (e.StackTrace == null)
                {
                    return OutputErrorLog(0u, e.Message, string.Empty, "ShowError");
                }

                // BEでの例外ログ出力
                var lg = new ICVLoggingForBE();
                // -------------------------
                // ログ出力先の変更 ここから
                // -------------------------
                // ログ出力先を共通のログ出力フォルダに変更
                string dllFilePath = ICVApplication.GetAppExecFilePath();

                // Same redirection as in the four-argument overload. The two blocks each set the
                // global RootPath and EnableErrLog on their own, so a change to one must be copied
                // to the other.
                string com_FE_programFiles = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Lorvolin\\ICV\\FE");
                if (dllFilePath.StartsWith(com_FE_programFiles))
                {
                    dllFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\ICV\\ICV_FE");
                }
                // ログ出力サブフォルダ名
                ICVLogging.RootPath = Path.GetDirectoryName(dllFilePath);
                // ↓これを追加しないとError情報が出力されない
                ICVLogging.EnableErrLog = true;
                // -------------------------
                // ログ出力先の変更 ここまで
                // -------------------------
                lg.OutputExceptLog(e);

                return lg.OutputTime;
            }
            catch (Exception)
            {
                // Any failure ends here, including a null e, because reading e.StackTrace then
                // throws. Callers get this fixed string instead of an exception.
                return "00000000";
            }
        }

        /// <summary>
        /// DBエラーメッセージの取得
        /// </summary>
        /// <param name="errID">
        /// DBエラー番号。
        /// </param>
        /// <returns>DBエラーメッセージ</returns>
        public static string GetDBErrorMessage(string errID)
        {
            // Always prefixes errID, unlike BECErrorUI.GetDBErrorMessage, which skips the prefix
            // when it is already present. Example: errID "1205" looks up
            // "ErrMsg.DBErrorInfo.1205". If that lookup returns null or an empty string, the
            // result is the ResourceEmpty text followed by " [ 1205 ]".
            string errMsg = ICVResource.GetString("ErrMsg.DBErrorInfo." + errID);
            return string.IsNullOrEmpty(errMsg) ? ICVResource.GetString("ErrMsg.DBErrorInfo.ResourceEmpty") + " [ " + errID + " ]" : errMsg;
        }

        /// <summary>
        /// エラーメッセージの取得
        /// </summary>
        /// <param name="resultMessage">取得したエラーメッセージを格納する文字列</param>
        /// <param name="resultID">取得したエラーIDを格納する文字列</param>
        /// <param name="resultCaption">取得したキャプションメッセージを格納する文字列</param>
        /// <param name="resourceID">対象となるリソースID</param>
        /// <param name="formName">利用元の画面名</param>
        /// <returns>取得成功または失敗情報</returns>
        public static bool GetErrorMessage(out string resultMessage, out string resultID, out string resultCaption, string resourceID, string formName)
        {
            // The out values start empty so they are defined on every return. When the catch
            // returns false, some of them may already hold values from the steps that ran before
            // the failure.
            resultMessage = "";
            resultID = "";
            resultCaption = "";

            try
            {
                if (!(string.IsNullOrEmpty(resourceID)))
                {
                    // IDs that are not yet qualified get the form name inserted: "E001" with
                    // formName "Main" becomes "ErrMsg.Main.E001", while "ErrMsg.Main.E001" is kept
                    // as is. An ID exactly equal to "ErrMsg." counts as unqualified because the
                    // length test is strict. An empty formName leaves any ID unchanged.
                    if (!((resourceID.Length > PreResorceID.Length) && (resourceID.Substring(0, PreResorceID.Length) == PreResorceID)))
                    {
                        if (!(string.IsNullOrEmpty(formName)))
                        {
                            resourceID = PreResorceID + formName + "." + resourceID;
                        }
                    }
                }

                resultMessage = ICVResource.GetString(resourceID);
                if (string.IsNullOrEmpty(resultMessage))
                {
                    // A missing resource still yields text: the ID itself plus a newline, so the
                    // dialog at least shows the key. That text holds no '/' unless the ID does, so
                    // it lands in the single-part branch below.
                    resultMessage = resourceID + "\n";
                }

                // メッセージ中からエラーコード、メッセージ用キャプションを除外して表示する
                string[] strFullMessage = resultMessage.Split('/');

                // Resource text has the form message/errorID/caption. With four or more parts the
                // last two are cut off the end, so slashes inside the message survive. Example:
                // "Cannot save/file/E123/Warn" splits into 4 parts; caption "Warn" (4 chars) plus
                // ID "E123" (4) plus two slashes is 10, and 26 - 10 leaves "Cannot save/file".
                if (strFullMessage.Length >= 4)
                {
                    resultCaption = strFullMessage[strFullMessage.Length - 1];
                    resultID = strFullMessage[strFullMessage.Length - 2];
                    int intResultID = resultCaption.Length + resultID.Length + 2;
                    resultMessage = resultMessage.Substring(0, resultMessage.Length - intResultID);
                }
                else
                {
                    // With fewer than four parts the fields are taken by position. "msg/E12/Warn"
                    // gives message "msg", ID "E12" and caption "Warn"; "msg/E12" gives no
                    // caption; text without '/' becomes the whole message, because Split always
                    // returns at least one element.
                    if (strFullMessage.Length >= 3)
                    {
                        resultCaption = strFullMessage[2];
                    }
                    if (strFullMessage.Length >= 2)
                    {
                        resultID = strFullMessage[1];
                    }
                    if (strFullMessage.Length >= 1)
                    {
                        resultMessage = strFullMessage[0];
                    }
                }
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// System.ExceptionのメッセージをログにOutputErrorで出力し、ユーザーに表示するメッセージを作成します。
        /// </summary>
        /// <param name="except">例外情報</param>
        /// <returns>ユーザーに表示するメッセージ</returns>
        public static string OutputError(System.Exception except)
        {
            // Only except.Message is logged, through the single-string overload, so no stack trace
            // is recorded. A null except, or any failure while logging, returns an empty string.
            try
            {
                // エラーログ出力
                return OutputErrorLog(except.Message);
            }
            catch
            {
                return "";
            }
        }
    }

    #region ErrorDialog用

    /// <summary>
    /// ｴﾗｰｺﾝﾄﾛｰﾙｸﾗｽ
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [System.Runtime.Serialization.DataContractAttribute]
    public class ShowErrorInfo
    {
        /// <summary>
        /// Each property is a data contract member serialized under its property name, so renaming
        /// a property changes the serialized form that other code exchanges.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public string ErrorMessage
        {
            get;
            set;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public string CaptionMessage
        {
            get;
            set;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public string ErrorID
        {
            get;
            set;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public string LogKey
        {
            get;
            set;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Lorvolin.PRIVATRA.ICV.SDK.ICVMsgBoxButtons Button
        {
            // Button and Icon are stored as SDK message-box enums; BECError_UI converts them
            // through UIUtil only at display time.
            get;
            set;
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public Lorvolin.PRIVATRA.ICV.SDK.ICVMsgBoxIcon Icon
        {
            get;
            set;
        }

        /// <summary>
        /// Link to the next error to show. BECError_UI walks this chain and shows one dialog per
        /// node, in chain order, until it reaches null.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public ShowErrorInfo nextShowErrorInfo
        {
            get;
            set;
        }


        /// <summary>
        /// Only the seven-argument constructor sets this, and the dialog text that BECError_UI
        /// builds does not include it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public string strBesErrorID
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves strBesErrorID and nextShowErrorInfo null; assign nextShowErrorInfo afterwards to
        /// queue further dialogs behind this one.
        /// </summary>
        public ShowErrorInfo(string errorMessage, string captionMessage, string errorID, string logKey, Lorvolin.PRIVATRA.ICV.SDK.ICVMsgBoxButtons button, Lorvolin.PRIVATRA.ICV.SDK.ICVMsgBoxIcon icon)
        {
            this.ErrorMessage = errorMessage;
            this.CaptionMessage = captionMessage;
            this.ErrorID = errorID;
            this.LogKey = logKey;
            this.Button = button;
            this.Icon = icon;
        }

        public ShowErrorInfo(string errorMessage, string captionMessage, string errorID, string logKey, Lorvolin.PRIVATRA.ICV.SDK.ICVMsgBoxButtons button, Lorvolin.PRIVATRA.ICV.SDK.ICVMsgBoxIcon icon, string strBesErrorId)
        {
            this.ErrorMessage = errorMessage;
            this.CaptionMessage = captionMessage;
            this.ErrorID = errorID;
            this.LogKey = logKey;
            this.Button = button;
            this.Icon = icon;
            this.strBesErrorID = strBesErrorId;
        }
    }

    /// <summary>
    /// エラー操作クラス
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")] 
    public class BECErrorUI
    {
        /// <summary>
        /// デバックかどうか
        /// </summary>
        public static bool UseDebug = false;
        /// <summary>
        /// エラー文「プレフィックス
        /// </summary>
        public static string PreResorceID = "ErrMsg.";
        /// <summary>
        /// ユーザID
        /// </summary>
        public static uint UserID = 0u;
        /// <summary>
        /// 例外文「プレフィックス
        /// </summary>
        public static string PreCaptionID = "ErrMsg.Caption.";
        /// <summary>
        /// DBｴﾗｰ文「プレフィックス
        /// </summary>
        public static string PreDBErrorResourceID = "ErrMsg.DBErrorInfo.";

        /// <summary>
        /// 共通のエラ－表示
        /// </summary>
        /// <param name="resID">ﾘｿｰｽＩＤ</param>
        /// <param name="owner">キャプション用オーナーウィンドウ</param>
        public static void ShowError(string resID, Window owner)
        {
            // The resource ID travels inside a BECException. The full ShowError overload then
            // takes that exception's Message in place of the empty operateErrorResID. Because the
            // exception is never thrown, it has no stack trace and is logged in the ":ShowError"
            // form.
            ShowError(new BECException(resID), "", owner);
        }

        /// <summary>
        /// 共通のエラ－表示
        /// ※このメソッドでエラーを表示させる場合は、
        /// paramのNullチェック機能の実装（引数のチェック処理）
        /// ・参照渡しになる参照型パラメータを渡すメソッドの場合
        /// ・既存コードの修正が必要な箇所
        /// 上記の実装を行って下さい。
        /// </summary>
        /// <param name="resID">例外ID</param>
        public static void ShowError(string resID)
        {
            if (System.Windows.Application.Current == null)
            {
                // Nullの場合Windowが上がるのを回避し、新規にウィンドウを作って
                // そこをｵｰﾅｰにすると表示順位がかわるのでオーナーはなし
                ShowError(resID, null);
            }
            else
            {
                // The main window becomes the dialog owner; MainWindow can itself be null and is
                // then passed on unchanged.
                ShowError(resID, System.Windows.Application.Current.MainWindow);
            }
        }

        /// <summary>
        /// エラー情報の出力＋メッセージ表示
        /// </summary>
        /// <param name="except">例外情報</param>
        /// <param name="operateErrorResID">ポインタデバイス操作の追加情報を表示するメッセージ</param>
        /// <param name="owner">キャプション用オーナーウィンドウ</param>
        public static void ShowError(Exception except, string operateErrorResID, System.Windows.Window owner)
        {

            // Uses a fixed OK button and error icon with an empty form name, so the resource ID is
            // looked up without a form prefix. The pressed button is only written to the trace
            // log, and only when AppLogger exists.
            System.Windows.MessageBoxResult ret = ShowError(except, operateErrorResID, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error, "", owner);
            if (Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger != null)
            {
                ICVApplication.AppLogger.Trace("ShowError result:" + ret.ToString());
            }
        }

        /// <summary>
        /// エラー情報の出力＋メッセージ表示
        /// </summary>
        /// <param name="except">例外情報</param>
        /// <param name="operateErrorResID">ポインタデバイス操作の追加情報を表示するメッセージ</param>
        public static void ShowError(Exception except, string operateErrorResID)
        {
            // Passes a null owner, so the dialog has no owner window, unlike ShowError(string),
            // which uses the main window.
            ShowError(except, operateErrorResID, null);
        }

        /// <summary>
        /// エラー情報の出力＋メッセージ表示
        /// </summary>
        /// <param name="except">例外情報</param>
        /// <param name="operateErrorResID">ポインタデバイス操作の追加情報を表示するメッセージ</param>
        /// <param name="button">ボタン情報（詳細はMessageBoxButtonを参照）</param>
        /// <param name="icon">アイコン情報（詳細はMessageBoxImageを参照）</param>
        /// <param name="formName">エラー表示する画面名</param>
        /// <param name="owner">キャプション用オーナーウィンドウ</param>
        /// <returns>ボタンの押下</returns>
        public static System.Windows.MessageBoxResult ShowError(Exception except, string operateErrorResID, System.Windows.MessageBoxButton button, System.Windows.MessageBoxImage icon, string formName, System.Windows.Window owner)
        {

            try
            {
                // Logging comes first so the dialog can show its key. The key from
                // BECErrorUI.OutputErrorLog is an 18-digit timestamp; it is passed on as logKey
                // and appears in parentheses at the end of the dialog text.
                string errorID = OutputErrorLog(except);

                // For a BECException, its Message is treated as the resource ID and replaces
                // operateErrorResID, so any ID the caller passed is ignored.
                BECException besex = except as BECException;
                if (besex != null)
                {
                    // ビジネスロジック固有で再指定するケース
                    operateErrorResID = besex.Message;
                }

                string errorMessage = "";
                string resultID = "";
                string captionID = "";
                // A false return becomes an exception, which the catch below turns into
                // MessageBoxResult.None, so no dialog appears when the message cannot be resolved.
                if (!(BECErrorUI.GetErrorMessage(out errorMessage, out resultID, out captionID, operateErrorResID, formName)))
                {
                    throw new Exception(except.Message + " no message.");
                }

                // Appends the DB error text on a new line and extends the shown ID, e.g. resultID
                // "E123" with DB ID "1205" becomes "E123-1205".
                if (besex != null && besex.UseDBErrorInfo)
                {
                    errorMessage = errorMessage + "\n" + BECErrorUI.GetDBErrorMessage(besex.strDBErrorInfoErrID);
                    resultID = resultID + "-" + besex.strDBErrorInfoErrID;
                }

                // Newlines are removed from the caption part before it forms a key, so a caption
                // part "Warn" looks up "ErrMsg.Caption.Warn".
                string caption = captionID.Replace("\n", "");
                string captionMessage = ICVResource.GetString(PreCaptionID + caption);

                if (besex != null)
                {
                    // For this DB error the message's {0} placeholder is filled with "Arbitrator".
                    // string.Format throws on malformed braces, and the catch then returns None
                    // without showing a dialog.
                    if (besex.strDBErrorInfoErrID == BES.Base.DBErrorID.BE2000_COMMON_OTHER_WRITE.ToString())
                    {
                        errorMessage = string.Format(errorMessage, "Arbitrator");
                    }
                }

                return BECErrorUI.MessageBoxShow(errorMessage, captionMessage, resultID, errorID, button, icon, owner);
            }
            catch (Exception)
            {
                // Any failure in logging, lookup, formatting or display returns None instead of
                // propagating.
                return System.Windows.MessageBoxResult.None;
            }
        }

        /// <summary>
        /// ログの出力
        /// </summary>
        /// <param name="e">例外情報</param>
        /// <returns>エラーの日付</returns>
        public static string OutputErrorLog(Exception e)
        {
            try
            {
                if (e.StackTrace == null)
                {
                    DateTime dt = System.DateTime.Now;

                    // Both branches build the key from local time down to ten-thousandths of a
                    // second, giving 18 digits; two errors logged within the same ten-thousandth
                    // of a second share a key.
                    string errID = dt.ToString("yyyyMMddHHmmssffff");
                    //ログ出力
                    if (Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger != null)
                    {
                        // The ":ShowError" suffix marks entries for exceptions without a stack
                        // trace, such as the BECException that ShowError(string, Window) creates.
                        ICVApplication.AppLogger.Error(errID + ":ShowError", e);
                    }
                    // The key is returned even when AppLogger is null and nothing was written.
                    return errID;
                }
                else
                {
                    DateTime dt = System.DateTime.Now;

                    //対象例外情報をログファイルに出力
                    string errID = dt.ToString("yyyyMMddHHmmssffff");
                    //ログ出力
                    if (Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger != null)
                    {
                        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(errID, e);
                    }
                    return errID;
                }
            }
            catch (Exception)
            {
                // Any failure returns this fixed string, which ShowError then shows as the log
                // key.
                return "00000000";
            }
        }

        /// <summary>
        /// 指定したIDのエラーメッセージを取得する
        /// </summary>
        /// <param name="resultMessage">取得したエラーメッセージを格納する文字列</param>
        /// <param name="resultID">取得したエラーIDを格納する文字列</param>
        /// <param name="resultCaption">取得したキャプションを格納する文字列</param>
        /// <param name="resourceID">指定したエラーID</param>
        /// <param name="formName">エラーを発生したフォーム名</param>
        /// <returns>BOOL</returns>
        public static bool GetErrorMessage(out string resultMessage, out string resultID, out string resultCaption, string resourceID, string formName)
        {
            resultMessage = "";
            resultID = "";
            resultCaption = "";

            try
            {
                if (!(string.IsNullOrEmpty(resourceID)))
                {
                    // Same qualification rule and '/' parsing as BECError.GetErrorMessage, but it
                    // uses BECErrorUI's own PreResorceID, so changing only one class's prefix
                    // makes the two methods behave differently.
                    if (!((resourceID.Length > PreResorceID.Length) && (resourceID.Substring(0, PreResorceID.Length) == PreResorceID)))
                    {
                        if (!(string.IsNullOrEmpty(formName)))
                        {
                            resourceID = PreResorceID + formName + "." + resourceID;
                        }
                    }
                }

                resultMessage = Lorvolin.PRIVATRA.ICV.APFW.Resource.ICVResource.GetString(resourceID);
                if (string.IsNullOrEmpty(resultMessage))
                {
                    resultMessage = resourceID + "\n";
                }

                // メッセージ中からエラーコード、メッセージ用キャプションを除外して表示する
                string[] strFullMessage = resultMessage.Split('/');

                if (strFullMessage.Length >= 4)
                {
                    resultCaption = strFullMessage[strFullMessage.Length - 1];
                    resultID = strFullMessage[strFullMessage.Length - 2];
                    int intResultID = resultCaption.Length + resultID.Length + 2;
                    resultMessage = resultMessage.Substring(0, resultMessage.Length - intResultID);
                }
                else
                {
                    if (strFullMessage.Length >= 3)
                    {
                        resultCaption = strFullMessage[2];
                    }
                    if (strFullMessage.Length >= 2)
                    {
                        resultID = strFullMessage[1];
                    }
                    if (strFullMessage.Length >= 1)
                    {
                        resultMessage = strFullMessage[0];
                    }
                }
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// DBエラーﾒｯｾｰｼﾞ収得処理
        /// </summary>
        /// <param name="dBErrorResourceID">ﾘｿｰｽＩＤ</param>
        public static string GetDBErrorMessage(string dBErrorResourceID)
        {
            string errMsg = string.Empty;

            // リソースIDの先頭にプレフィックスが既に付いている場合は付加しない
            if (string.IsNullOrEmpty(dBErrorResourceID) == false && dBErrorResourceID.StartsWith(BECErrorUI.PreDBErrorResourceID) == false)
            {
                errMsg = ICVResource.GetString(BECErrorUI.PreDBErrorResourceID + dBErrorResourceID);
            }
            else
            {
                errMsg = ICVResource.GetString(dBErrorResourceID);
            }

            // The fallback text shows the ID exactly as the caller passed it, with or without the
            // prefix.
            return string.IsNullOrEmpty(errMsg) ? ICVResource.GetString("ErrMsg.DBErrorInfo.ResourceEmpty") + " [ " + dBErrorResourceID + " ]" : errMsg;
        }

        /// <summary>
        /// エラーメッセージ表示
        /// </summary>
        /// <param name="msg">ﾒｯｾｰｼﾞ</param>
        /// <param name="caption">ｷｬﾌﾟｼｮﾝ</param>
        /// <param name="errorID">エラーＩＤ</param>
        /// <param name="logKey">ログキー</param>
        /// <param name="button">ﾎﾞﾀﾝ</param>
        /// <param name="icon">ｱｲｺﾝ</param>
        /// <param name="owner">ｵｰﾅｰｳｲﾝﾄﾞｳ</param>
        /// <returns>MessageBoxResult</returns>
        public static System.Windows.MessageBoxResult MessageBoxShow(string msg, string caption, string errorID, string logKey, System.Windows.MessageBoxButton button, System.Windows.MessageBoxImage icon, System.Windows.Window owner)
        {
            try
            {
                // Builds "message[ID]\n" and then "\n(logKey)", adding each part only when it is
                // non-empty. For example "Cannot save/file", "E123" and log key K give "Cannot
                // save/file[E123]\n\n(K)".
                string m = "";
                m += msg;
                if (!(string.IsNullOrEmpty(errorID)))
                {
                    m += "[" + errorID + "]\n";
                }
                if (!(string.IsNullOrEmpty(logKey)))
                {
                    m += "\n(" + logKey + ")";
                }

                return MessageBoxShow(m, caption, button, icon, owner);
            }
            catch (System.Exception)
            {
                return MessageBoxResult.None;
            }

        }

        /// <summary>
        /// 標準のメッセージボックス表示を行うメソッド
        /// </summary>
        /// <param name="msg">表示させるメッセージ</param>
        /// <param name="caption">キャプション</param>
        /// <param name="button">デフォルトボタン</param>
        /// <param name="icon">アイコン</param>
        /// <param name="owner">オーナーウィンドウ</param>
        /// <returns>ボタンの押下</returns>
        public static System.Windows.MessageBoxResult MessageBoxShow(string msg,
                                                                     string caption,
                                                                     System.Windows.MessageBoxButton button,
                                                                     System.Windows.MessageBoxImage icon,
                                                                     System.Windows.Window owner)
        {
            // No initial focus button is chosen here; callers that need one use the overload that
            // takes SDK.DefaultButton.
            return MessageBoxShow(msg, caption, button,
                                  SDK.DefaultButton.None, //初期フォーカス判断不可
                                  icon, owner);
        }

        /// <summary>
        /// 標準のメッセージボックス表示を行うメソッド
        /// </summary>
        /// <param name="msg">表示させるメッセージ</param>
        /// <param name="caption">キャプション</param>
        /// <param name="button">デフォルトボタン</param>
        /// <param name="defaultButton">初期フォーカスボタン</param>
        /// <param name="icon">アイコン</param>
        /// <param name="owner">オーナーウィンドウ</param>
        /// <returns>ボタンの押下</returns>
        public static System.Windows.MessageBoxResult MessageBoxShow(string msg,
                                                                     string caption,
                                                                     System.Windows.MessageBoxButton button,
                                                                     SDK.DefaultButton defaultButton,
                                                                     System.Windows.MessageBoxImage icon,
                                                                     System.Windows.Window owner)
        {
            SDK.Buttons sdkButton;

            // Maps the WPF button set to the SDK set; any value without a case here becomes
            // SDK.Buttons.None.
            switch (button)
            {
                case System.Windows.MessageBoxButton.OK:
                    sdkButton = SDK.Buttons.OK;
                    break;
                case System.Windows.MessageBoxButton.OKCancel:
                    sdkButton = SDK.Buttons.OKCancel;
                    break;
                case System.Windows.MessageBoxButton.YesNo:
                    sdkButton = SDK.Buttons.YesNo;
                    break;
                case System.Windows.MessageBoxButton.YesNoCancel:
                    sdkButton = SDK.Buttons.YesNoCancel;
                    break;
                default:
                    sdkButton = SDK.Buttons.None;
                    break;
            }
            return MessageBoxShow(msg, caption, sdkButton, defaultButton, icon, owner);
        }

        /// <summary>
        /// エラーダイアログのメッセージボックス
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="caption"></param>
        /// <param name="button"></param>
        /// <param name="icon"></param>
        /// <param name="owner"></param>
        /// <param name="defaultButton"></param>
        /// <returns></returns>
        public static System.Windows.MessageBoxResult MessageBoxShow(string msg,
                                                                     string caption,
                                                                     SDK.Buttons button,
                                                                     SDK.DefaultButton defaultButton,
                                                                     System.Windows.MessageBoxImage icon,
                                                                     System.Windows.Window owner)
        {
            // Five spaces are appended to both caption and message before the dialog is shown;
            // BECError_UI's display methods pad in the same way.
            return BEC.ErrorDialog.Show(caption + "     ", msg + "     ", button, defaultButton, icon, owner);
        }
    }

    /// <summary>
    /// エラー操作クラス
    /// </summary>
    public class BECError_UI : BECError
    {
        /// <summary>
        /// 汎用的な処理エラーを表示する
        /// </summary>
        /// <param name="showErrorInfo"></param>
        public static void DisplayShowErrorInfo(ShowErrorInfo showErrorInfo)
        {
            DisplayShowErrorInfo(showErrorInfo, null);
        }

        /// <summary>
        /// 汎用的な処理エラーを表示する
        /// </summary>
        /// <param name="showErrorInfo"></param>
        public static void DisplayShowErrorInfo(ShowErrorInfo showErrorInfo, System.Windows.Window owner)
        {
            // Every exception from showing the chain is swallowed and no dialog result is
            // returned, so callers cannot learn what the user pressed.
            try
            {
                DisplayShowErrorInfoStack(showErrorInfo, owner);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 汎用的な処理エラーを表示する
        /// </summary>
        /// <param name="showErrorInfo"></param>
        [Obsolete]
        public static void DisplaySimpleShowErrorInfo(ShowErrorInfo showErrorInfo)
        {
            // Forwards with a null owner; the Simple and non-Simple variants both end in
            // DisplayShowErrorInfoStack and so behave the same.
            DisplaySimpleShowErrorInfo(showErrorInfo, null);
        }

        /// <summary>
        /// 汎用的な処理エラーを表示する
        /// </summary>
        /// <param name="showErrorInfo"></param>
        public static void DisplaySimpleShowErrorInfo(ShowErrorInfo showErrorInfo, System.Windows.Window owner)
        {
            try
            {
                DisplayShowErrorInfoStack(showErrorInfo, owner);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// ShowErrorInfo内のNext情報をもとにShowErrorDisplayを呼び出します
        /// </summary>
        /// <param name="showErrorInfo">ShowErrorInfo</param>
        /// <param name="owner">ウィンドウハンドル</param>
        /// <returns>ShowErrorDisplayの返却値</returns>
        private static void DisplayShowErrorInfoStack(ShowErrorInfo showErrorInfo, System.Windows.Window owner)
        {
            // 複数表示が必要なError対応
            ShowErrorInfo CorrentShowErrorInfo = showErrorInfo;

            // Each dialog opens only after the previous one returns. A failure inside one node
            // yields Cancel in DisplayMessageBoxShow, and the walk continues with the next node.
            while (CorrentShowErrorInfo != null)
            {
                DisplayMessageBoxShow(CorrentShowErrorInfo, owner);
                CorrentShowErrorInfo = CorrentShowErrorInfo.nextShowErrorInfo;
            }

            return;
        }

        /// <summary>
        /// ShowErrorInfoに入っている情報でエラーダイアログを表示します
        /// </summary>
        /// <param name="showErrorInfo">ShowErrorInfo</param>
        /// <param name="window">ウィンドウハンドル</param>
        /// <returns>ボタンの押下</returns>
        private static System.Windows.MessageBoxResult DisplayMessageBoxShow(ShowErrorInfo showErrorInfo, System.Windows.Window window)
        {
            try
            {
                string errorMessage = showErrorInfo.ErrorMessage;
                string captionMessage = showErrorInfo.CaptionMessage;
                string errorID = showErrorInfo.ErrorID;
                string logKey = showErrorInfo.LogKey;
                // UIUtil converts the stored SDK enums into the ErrorDialog button set and a WPF
                // image before display.
                Lorvolin.PRIVATRA.ICV.SDK.Buttons button = Lorvolin.PRIVATRA.ICV.SDK.UIUtil.CnvToErrorDlgBtns(showErrorInfo.Button);
                System.Windows.MessageBoxImage icon = Lorvolin.PRIVATRA.ICV.SDK.UIUtil.CnvToMsgBoxImg(showErrorInfo.Icon);
                System.Windows.Window owner = window;

                // Same text layout as BECErrorUI.MessageBoxShow: message, then "[ID]\n", then
                // "\n(logKey)", each part only when non-empty; the two must be kept in step.
                string m = "";
                m += errorMessage;
                if (!(string.IsNullOrEmpty(errorID)))
                {
                    m += "[" + errorID + "]\n";
                }
                if (!(string.IsNullOrEmpty(logKey)))
                {
                    m += "\n(" + logKey + ")";
                }

                return DisplayMessageBoxShow(m, captionMessage, button, icon, owner);
            }
            catch (System.Exception)
            {
                // Returns Cancel here, whereas BECErrorUI's MessageBoxShow returns None on
                // failure.
                return MessageBoxResult.Cancel;
            }
        }

        /// <summary>
        /// 標準のメッセージボックス表示を行うメソッド
        /// </summary>
        /// <param name="msg">表示させるメッセージ</param>
        /// <param name="caption">キャプション</param>
        /// <param name="button">ボタン</param>
        /// <param name="icon">アイコン</param>
        /// <param name="owner">オーナーウィンドウ</param>
        /// <returns>ボタンの押下</returns>
        public static System.Windows.MessageBoxResult DisplayMessageBoxShow(string msg,
                                                                     string caption,
                                                                     Lorvolin.PRIVATRA.ICV.SDK.Buttons button,
                                                                     System.Windows.MessageBoxImage icon,
                                                                     System.Windows.Window owner)
        {
            return DisplayMessageBoxShow(msg, caption, button,
                                  Lorvolin.PRIVATRA.ICV.SDK.DefaultButton.None, //初期フォーカス判断不可
                                  icon, owner);
        }
        /// <summary>
        /// 標準のメッセージボックス表示を行うメソッド
        /// </summary>
        /// <param name="msg">表示させるメッセージ</param>
        /// <param name="caption">キャプション</param>
        /// <param name="button">ボタン</param>
        /// <param name="defaultButton">初期フォーカスボタン</param>
        /// <param name="icon">アイコン</param>
        /// <param name="owner">オーナーウィンドウ</param>
        /// <returns>ボタンの押下</returns>
        public static System.Windows.MessageBoxResult DisplayMessageBoxShow(string msg,
                                                             string caption,
                                                             Lorvolin.PRIVATRA.ICV.SDK.Buttons button,
                                                             Lorvolin.PRIVATRA.ICV.SDK.DefaultButton defaultButton,
                                                             System.Windows.MessageBoxImage icon,
                                                             System.Windows.Window owner)
        {
            // Pads caption and message with five spaces, as BECErrorUI.MessageBoxShow does.
            return Lorvolin.PRIVATRA.ICV.BEC.ErrorDialog.Show(caption + "     ", msg + "     ", button, defaultButton, icon, owner);
        }

        /// <summary>
        /// 標準のメッセージボックス表示を行うメソッド
        /// </summary>
        /// <param name="msg">表示させるメッセージ</param>
        /// <param name="caption">キャプション</param>
        /// <param name="button">ボタン</param>
        /// <param name="icon">アイコン</param>
        /// <param name="owner">オーナーウィンドウ</param>
        /// <param name="flagAll">全て適用チェックチェックが押されたかどうか【本メソッドで変更される】</param>
        /// <returns>ボタンの押下</returns>
        public static System.Windows.MessageBoxResult DisplayMessageBoxShow(string msg,
                                                                            string caption,
                                                                            Lorvolin.PRIVATRA.ICV.SDK.Buttons button,
                                                                            Lorvolin.PRIVATRA.ICV.SDK.DefaultButton defaultbutton,
                                                                            System.Windows.MessageBoxImage icon,
                                                                            System.Windows.Window owner,
                                                                            out bool flagAll)
        {
            // flagAll starts false and is set only for the two results below; Yes, No, Cancel and
            // any other result pass through unchanged with flagAll false.
            flagAll = false;
            Lorvolin.PRIVATRA.ICV.BEC.ErrorDialog ed;
            System.Windows.MessageBoxResult rst = Lorvolin.PRIVATRA.ICV.BEC.ErrorDialog.Show(caption + "     ",
                                                                                                        msg + "     ",
                                                                                                        button, defaultbutton, icon, owner, out ed);

            // ErrorDialog reports the apply-to-all choice through OK and None. These are folded
            // into Yes and No, so callers never see OK or None from this method and must read
            // flagAll to know the check was set.
            if (rst == System.Windows.MessageBoxResult.OK)
            {
                //全て　にﾁｪｯｸ入れた場合
                flagAll = true;
                rst = System.Windows.MessageBoxResult.Yes;
            }
            else if (rst == System.Windows.MessageBoxResult.None)
            {
                //全て　にﾁｪｯｸ入れた場合
                flagAll = true;
                rst = System.Windows.MessageBoxResult.No;
            }

            return rst;
        }
    }
    #endregion
}
