/*
 * Looks up localized strings in a resource assembly, creates the ResourceManager on first use, and
 * turns every failure or missing entry into an empty string.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// BESDK用リソース取得用
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    internal class ICVResource
    {
        /// <summary>
        /// リソース
        /// </summary>
        private static ResourceManager stringResourceManager;

        /// <summary>
        /// リソースファイル
        /// </summary>
        private const string resourceFile = "BESDKRes";

        /// <summary>
        /// 文字リソース名
        /// </summary>
        private const string stringResourceRootName = "string";

        /// <summary>
        /// リソース
        /// </summary>
        /// <param name="file"></param>
        public static void ChangeResource(string file)
        {
            return;
        }

        /// <summary>
        /// 文字列リソース取得
        /// </summary>
        /// <param name="name">取得リソース名</param>
        /// <returns>リソース名に対応したリソース</returns>
        public static string GetString(string name)
        {
            string retStr;
            try
            {
                //リソース初期設定
                if (stringResourceManager == null)
                {
                    // Created on first use from the assembly named by resourceFile, with root name
                    // stringResourceRootName; if loading throws, the field stays null and the next
                    // call tries again.
                    stringResourceManager = new ResourceManager(stringResourceRootName, Assembly.Load(resourceFile));
                }

                //文字列リソース取得
                string currentCulture = CultureInfo.CurrentCulture.Name;
                // Only en-US and ja-JP use the default lookup, which follows the thread's current
                // UI culture; any other culture, such as fr-FR, is read with en-US resources.
                if ("en-US" == currentCulture || "ja-JP" == currentCulture)
                {
                    //PC地域情報指定
                    retStr = stringResourceManager.GetString(name);
                }
                else
                {
                    //英語指定
                    CultureInfo cul = new CultureInfo("en-US");
                    retStr = stringResourceManager.GetString(name, cul);
                }

                //値がnullの場合は空文字
                if (retStr == null)
                {
                    // A name with no entry gives an empty string, so callers never receive null.
                    retStr = String.Empty;
                }
            }
            catch
            {
                // Any failure, including an assembly that cannot be loaded, also gives an empty
                // string.
                retStr = String.Empty;
            }
            //変換文字列を返す
            return retStr;
        }
    }
}
