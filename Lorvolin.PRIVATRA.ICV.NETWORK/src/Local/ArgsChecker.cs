/*
 * ArgsChecker's two static checks compare an argument's runtime type name with an expected full
 * type name.
 */
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.LOG;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Local
{
    /// <summary>
    /// アグスが受け取った引数が式に合うかどうか
    /// </summary>
    internal class ArgsChecker
    {

        private ArgsChecker()
        {
            
        }




        /// <summary>
        /// 引き数に合うかどうか
        /// </summary>
        /// <param name="obj">被判断オブジェクト</param>
        /// <param name="type">判断オブジェクト</param>
        /// <returns>が合うかどうか</returns>
        public static bool ArgsCheck(object obj, string type)
        {
            // Compares the exact runtime name, such as a full namespace-qualified class name, so a
            // subclass instance fails and so does a null object.
            if (obj == null ||
                obj.GetType().ToString() != type)
                return false;
            else
                return true;
        }



        /// <summary>
        /// 引き数の引数を調べる
        /// </summary>
        /// <param name="obj">被判断オブジェクト</param>
        /// <param name="type">判断オブジェクト</param>
        /// <returns>が合うかどうか</returns>
        public static bool ArgsCheck(ReceiveNetEventArgs obj, string type)
        {

            // A null args object is rejected before its members are read.
            if (obj == null)
                return false;


            //同一PC内なら
            if (!string.IsNullOrEmpty(obj.FilePath))
                return true;

            //通常の通信
            if (obj.DataPack == null ||
                obj.DataPack.DataObject == null ||
                obj.DataPack.DataObject.GetType().ToString() != type)
                return false;


            // Reached when a local file path was present, or when the payload object has exactly
            // the named type.
            return true;
        }

    }

}
