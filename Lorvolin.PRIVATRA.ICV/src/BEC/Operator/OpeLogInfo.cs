/*
 * Carries one operation-log entry: the kind of operation, picked from the nested OpePlayer enum,
 * and two free string parameters, parA and parB, which start as empty strings rather than null.
 */
namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    /// <summary>
    /// 操作ログ情報
    /// </summary>
    public class OpeLogInfo
    {
        /// <summary>
        /// オペレータ-
        /// </summary>
        public OpePlayer ope;

        /// <summary>
        /// パラメータA
        /// </summary>
        public string parA = string.Empty;

        /// <summary>
        /// パラメータB
        /// </summary>
        public string parB = string.Empty;

        public enum OpePlayer
        {
            play,
            BM_Create,
            BM_Update,
            BM_Delete,
            FI_Update,

            SS_Create,
            SS_Update,
            SS_Delete,
        }
    }
}
