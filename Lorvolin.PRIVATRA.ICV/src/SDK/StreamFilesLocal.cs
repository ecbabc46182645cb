namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// サムネイル一覧の要素（MultiConvertInfoの実体一覧と同じ並びで保持する）
    /// </summary>
    public class StreamFilesLocal
    {
    }
}
