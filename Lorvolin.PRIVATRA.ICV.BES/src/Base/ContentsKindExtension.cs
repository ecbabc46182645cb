/*
 * Gives ContentsKind an extension check that picks out four of its members: AV3 input and UD, each
 * in its Live and Vod form.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    public static class ContentsKindExtension
    {
        public static bool IsAv3EventContents(this ContentsKind kind)
        {
            switch (kind)
            {
                case ContentsKind.eContentsAV3InputLive:
                case ContentsKind.eContentsUDLive:
                case ContentsKind.eContentsAV3InputVod:
                case ContentsKind.eContentsUDVod:
                    return true;
                // Every other value returns false, including a number cast to ContentsKind that
                // matches no named member.
                default:
                    return false;
            }
        }
    }
}
