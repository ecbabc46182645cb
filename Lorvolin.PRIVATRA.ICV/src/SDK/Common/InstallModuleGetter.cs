/*
 * Locates the installed BEC or FE executable under the Program Files folder and reads its product
 * version. It also compares a dotted version against the 2.9.50 threshold.
 * IsBECModuleBeforeUEMS1_3 combines both by reading the BEC version and negating the threshold
 * check. Failures are reported as null or false instead of exceptions.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.SDK.Common
{
    /// <summary>
    /// 端末にインストールされたバージョンを取得するサービスクラスです
    /// </summary>
    public class InstallModuleGetter
    {
        #region 使用箇所複数にて使用する列挙,静的値
        /// <summary>
        /// アプリケーションの種類を表す列挙
        /// </summary>
        public enum ApplicationKind
        {
            /// <summary>
            /// BEC(ファイル管理画面)
            /// </summary>
            BEC,
            /// <summary>
            /// FE(メイン画面)
            /// </summary>
            FE
        }
        #endregion

        #region フィールド
        /// <summary>
        /// 指定したBECもしくはFEのバージョンを取得します
        /// </summary>
        /// <param name="applicationKind">表したいアプリケーションの種類</param>
        /// <returns>バージョン</returns>
        public static string GetInstallVersion(ApplicationKind applicationKind)
        {
            // ICVのインストールフォルダを取得
            string BecPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Lorvolin\\ICV");
            // The resulting path is Program Files\Lorvolin\ICV\BEC\BEC.exe or Program
            // Files\Lorvolin\ICV\FE\ICV_FE.exe; in a 32-bit process on 64-bit Windows,
            // SpecialFolder.ProgramFiles resolves to the x86 folder.
            string fileName = null;
            string fileFullPath = null;
            //渡された引数でフォルダを判断する
            try
            {
                //指定のバージョンテキストを取得できるそうなファイルと場所の生成
                switch (applicationKind)
                {
                    //BECならbec.exeがある場所
                    case ApplicationKind.BEC:
                        BecPath = Path.Combine(BecPath, "BEC");
                        fileName = "BEC.exe";
                        fileFullPath = Path.Combine(BecPath, fileName);
                        break;
                    //FEならfe.exeがある場所
                    case ApplicationKind.FE:
                        BecPath = Path.Combine(BecPath, "FE");
                        fileName = "ICV_FE.exe";
                        fileFullPath = Path.Combine(BecPath, fileName);
                        break;
                    // Reached only for values cast from integers outside the two members.
                    default:
                        return null;
                }
                //そのファイルの取得
                FileVersionInfo productVersion =
                    FileVersionInfo.GetVersionInfo(fileFullPath);
                // A missing file throws and ends up as null below; a file without a version
                // resource can yield a null ProductVersion.
                return productVersion.ProductVersion;
            }
            catch
            {
                //取得できなかったらnullを返す
            }
            return null;
        }

        /// <summary>
        /// 指定したバージョンがUEMS-1.4以降かを判定する
        /// </summary>
        /// <param name="productVersion">バージョン</param>
        /// <returns>対象バージョンが1.4以降ならtrue</returns>
        public static bool IsModuleAfterUEMS1_4(string productVersion)
        {
            try
            {
                if (string.IsNullOrEmpty(productVersion))
                    return false;
                string[] versionSplits = productVersion.Split(new char[] { '.' });
                if (versionSplits == null || versionSplits.Length != 4)
                    return false;
                int majorVersion = int.Parse(versionSplits[0]);
                int minorVersion = int.Parse(versionSplits[1]);
                int patch = int.Parse(versionSplits[2]);
                if (majorVersion > 2) //3以降ならUEMS1.4以降
                    return true;
                else if (majorVersion == 2 && minorVersion > 9) //2.10以降ならUEMS1.4以降
                    return true;
                else if (majorVersion == 2 && minorVersion == 9 && patch >= 50) //2.9.50から1.4である
                    return true;
                else
                    return false;
            }
            catch
            {
                // int.Parse failures, e.g. "2.x.1.0" or a part too large for int, end here as
                // false.
                return false;
            }

        }

        /// <summary>
        /// インストールされたBECのバージョンがUEMS-1.3以前かどうか
        /// </summary>
        /// <returns>値の成否</returns>
        public static bool IsBECModuleBeforeUEMS1_3()
        {
            string BECVersion = GetInstallVersion(ApplicationKind.BEC);
            if (string.IsNullOrEmpty(BECVersion))
                return false;
            return !IsModuleAfterUEMS1_4(BECVersion);               
        }
        #endregion
    }
}
