using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// モード変更クラス(V25)(BE)
    /// </summary>
    internal class ChangeMode_V25_BE : ChangeMode_V20_BE
    {
        /// <summary>
        /// インスタンス作成
        /// </summary>
        /// <param name="vpu"></param>
        public ChangeMode_V25_BE(IVpuControl vpu)
            : base(vpu)
        {
        }
    }
}
