using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.APFW
{
    /// <summary>
    /// サービス呼び出し時のイベントハンドラ
    /// </summary>
    public delegate void ICVServiceCallHandler(ICVProcessServiceEventArgs args);
}
