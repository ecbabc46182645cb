namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 回転ラジオボタンの状態（radioDegree）
    /// </summary>
    public enum DegreeKind
    {
        None,
    }
}
