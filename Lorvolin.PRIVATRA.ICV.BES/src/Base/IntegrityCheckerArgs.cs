/*
 * Declares an argument type with no members beyond a parameterless constructor, so its instances
 * carry no data.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// ----------------------------------------------
    /// <summary>
    /// 整合性Checkerクラス
    /// </summary>
    /// -----------------------------------------------
    public class IntegrityCheckerArgs
    {
        public IntegrityCheckerArgs() { }
    }
}
