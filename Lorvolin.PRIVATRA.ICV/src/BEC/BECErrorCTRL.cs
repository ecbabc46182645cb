using System;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BEC
{
    /// <summary>
    /// ｴﾗｰｺﾝﾄﾛｰﾙｸﾗｽ
    /// </summary>
   public class BECErrorCTRL
   {
       /// <summary>
       /// ObjectのException情報
       /// </summary>
       public static Exception exceptuion;

       /// <summary>
       /// ｴﾗｰﾘｿｰｽID
       /// </summary>
       public static string errorResID;

       /// <summary>
       /// ｵﾍﾟﾚｰｼｮﾝｴﾗｰﾘｿｰｽID
       /// </summary>
       public static string operateErrorResID;

       /// <summary>
       /// BESｴﾗｰID
       /// </summary>
       public static BesErrorID besErrorID;

       /// <summary>
       /// DBｴﾗｰ情報
       /// </summary>
       public static DBErrorInfo dbErrorInfo;

       /// <summary>
       /// エラーIDを初期化する。
       /// </summary>
       public static void InitErrorID()
       {
           // Resets all the error state held in static fields. Call this before an operation whose
           // errors IsError should report, otherwise values left from an earlier call remain.
           errorResID = string.Empty;
           operateErrorResID = string.Empty;
           besErrorID = BesErrorID.None;
           dbErrorInfo = new DBErrorInfo();
           exceptuion = null;
       }

       /// <summary>
       /// エラーＩＤが入っているか確認する。
       /// </summary>
       /// <returns>本メソッドで抜けなかったら、エラーIDが設定されている</returns>
       public static bool IsError()
       {
           // A pending error is either a resource ID or DB error info. besErrorID and
           // operateErrorResID on their own are not counted.
           if (string.IsNullOrEmpty(errorResID) == true &&
               string.IsNullOrEmpty(GetDBErrorResID()) == true)
           {
               return false;
           }
           return true;
       }

       /// <summary>
       /// エラーリソースIDを取得する。
       /// </summary>
       public static string GetErrorResID()
       {
           return GetErrorResID("");
       }

       /// <summary>
       /// エラーリソースIDを取得する。
       /// </summary>
       /// <param name="PreResorceID">プレフィックスID</param>
       public static string GetErrorResID(string PreResorceID)
       {
           // Sources are checked in order of priority: explicit resource ID, then operation
           // resource ID, then the business error enum name with the given prefix.
           if (string.IsNullOrEmpty(errorResID) == false)
           {
               return errorResID;
           }
           if (string.IsNullOrEmpty(operateErrorResID) == false)
           {
               return operateErrorResID;
           }
           if (besErrorID != BesErrorID.None)
           {
               return PreResorceID + besErrorID.ToString();
           }
           return "";
       }

       /// <summary>
       /// DBエラーリソースIDを取得する。
       /// </summary>
       public static string GetDBErrorResID()
       {
           if (dbErrorInfo == null)
           {
               return "";
           }
           if (string.IsNullOrEmpty(dbErrorInfo.err) == false)
           {
               // Presence is tested on err, but the key is built from errID.
               return "ErrMsg.DBErrorInfo." + dbErrorInfo.errID;
           }
           return "";
       }

       /// <summary>
       /// 共通のエラ－表示
       /// ※このメソッドでエラーを表示させる場合は、
       /// paramのNullチェック機能の実装（引数のチェック処理）
       /// ・参照渡しになる参照型パラメータを渡すメソッドの場合
       /// ・既存コードの修正が必要な箇所
       /// 上記の実装を行って下さい。
       /// </summary>
       /// <param name="resID">ｴﾗｰID</param>
       public static void ShowError(string resID)
       {
           // This class shows nothing. Each ShowError overload only records the error in static
           // fields for the caller to read and display later. Static state is shared by all
           // callers and threads.
           errorResID = resID;
       }

       /// <summary>
       /// 共通のエラ－表示
       /// </summary>
       /// <param name="resID">ｴﾗｰID</param>
       /// <param name="owner"> オーナー</param>
       public static void ShowError(string resID, IWin32Window owner)
       {
           errorResID = resID;
       }

       /// <summary>
       /// 共通のエラ－表示
       /// </summary>
       /// <param name="resID">ｴﾗｰID</param>
       /// <param name="dbErrID">DBエラー情報</param>
       /// <param name="besErrID">ビジネスエラー情報</param>
       /// <param name="owner"> オーナー</param>
       public static void ShowError(string resID, DBErrorInfo dbErrID, BesErrorID besErrID, IWin32Window owner)
       {
           errorResID = resID;
           dbErrorInfo = dbErrID;
           besErrorID = besErrID;
       }

       /// <summary>
       /// 共通のエラ－表示
       /// </summary>
       /// <param name="resID">ｴﾗｰID</param>
       /// <param name="dbErrID">DBエラー情報</param>
       /// <param name="besErrID">ビジネスエラー情報</param>
       public static void ShowError(string resID, DBErrorInfo dbErrID, BesErrorID besErrID)
       {
           errorResID = resID;
           dbErrorInfo = dbErrID;
           besErrorID = besErrID;
       }

       /// <summary>
       /// エラー情報の出力＋メッセージ表示
       /// </summary>
       /// <param name="except">例外</param>
       /// <param name="operateErrorResID">ポインタデバイス操作の追加情報を表示するメッセージ</param>
       /// <param name="owner"> オーナー</param>
       public static void ShowError(Exception except, string operateErrorResID, IWin32Window owner)
       {
           errorResID = operateErrorResID;
           exceptuion = except;
       }

       /// <summary>
       /// エラー情報の出力＋メッセージ表示
       /// </summary>
       /// <param name="except">例外情報</param>
       /// <param name="operateErrorResID">ポインタデバイス操作の追加情報を表示するメッセージ</param>
       public static void ShowError(Exception except, string operateErrorResID)
       {
           errorResID = operateErrorResID;
           exceptuion = except;
       }

       /// <summary>
       /// メッセージボックスを表示する
       /// </summary>
       /// <param name="resID">メッセージの元になる文字列のリソースＩＤ</param>
       /// <param name="button">ボタンの種類</param>
       /// <param name="icon">アイコンの種類</param>
       /// <returns></returns>
       public static DialogResult ShowError(string resID, MessageBoxButtons button, MessageBoxIcon icon, IWin32Window owner)
       {
           errorResID = resID;
           // No dialog is shown, so None is always returned whatever buttons are requested.
           return DialogResult.None;
       }

       /// <summary>
       /// メッセージボックスを表示する
       /// </summary>
       /// <param name="resID">メッセージの元になる文字列のリソースＩＤ</param>
       /// <param name="button">ボタンの種類</param>
       /// <param name="icon">アイコンの種類</param>
       /// <returns></returns>
       public static DialogResult ShowError(string resID, MessageBoxButtons button, MessageBoxIcon icon)
       {
           errorResID = resID;
           return DialogResult.None;
       }

       /// <summary>
       /// Exceptionエラーログ出力
       /// </summary>
       /// <param name="ex">Exceptionエラーログ出力</param>
       public static void OutputErrorLog(Exception ex)
       {
           exceptuion = ex;
       }
   }
}
